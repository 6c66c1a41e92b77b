/*
 * Sets up the main form's 3D workspace when it loads, handles its closing, puts context menus into
 * the chosen language, and turns viewport toolbar clicks into mouse, selection, projection and
 * simulation modes. On load, the viewport is initialized and child forms are created. Some child
 * forms are embedded as borderless, docked panels in navigation-bar containers, and the rest are
 * owned windows. All of them are collected in _Factory_Forms, and the context menus go into
 * _ListMenuStrip. Toolbar handlers are attached by button index and read the clicked button's
 * Pushed state to set shared fields such as _MouseState and _MouseSelectVertexMode. The
 * vertex-pick buttons at indices 10 to 16 act as one exclusive group: pushing one clears the
 * Pushed flag of the others.
 */
using System;
using System.Windows.Forms;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot;
using System.Threading;
using CMachine_part;
using Tag_Project;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 3D環境初始設定環

        #region Menu 語言

        /// <summary>
        /// Sets the text of every registered context menu to the given language, using
        /// _Menu_LanguageDictionary keyed by each menu item's Name. It walks the top-level items of
        /// each strip in _ListMenuStrip and one level of their drop-down items. Items whose Name is
        /// missing from the dictionary keep their current text, and so do items nested two or more
        /// levels deep. Any language other than the three named cases falls through to the
        /// simplified Chinese text, the same text as Chinese_CN. Separators and other non-menu
        /// items are skipped by the type checks.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetMenuStrip_Language(EnvironmentLanguage language)
        {
            // Only menus added to _ListMenuStrip are visited, so this has an effect only after
            // RoboxFrm_Load has filled that list.
            foreach (ContextMenuStrip mContextMenuStrip in _ListMenuStrip)
            {
                foreach (var obj in mContextMenuStrip.Items)
                {
                    // Strips can also hold separators, combo boxes and other ToolStripItem types;
                    // only ToolStripMenuItem carries translatable text here.
                    if (obj is ToolStripMenuItem)
                    {
                        ToolStripMenuItem mToolStripMenuItem = (ToolStripMenuItem)obj;
                        // The lookup is by the designer Name, not the displayed Text, so renaming
                        // a menu item in the designer breaks its translation unless the dictionary
                        // key changes too.
                        if (_Menu_LanguageDictionary.ContainsKey(mToolStripMenuItem.Name))
                        {
                            Menu_Language mMenu_Language = _Menu_LanguageDictionary[mToolStripMenuItem.Name];
                            // Chinese_HK selects the _chinese_cht text, and the default branch
                            // reuses _chinese, so an added enum value shows simplified Chinese
                            // until a case is added for it.
                            switch (language)
                            {
                                case EnvironmentLanguage.English:
                                    mToolStripMenuItem.Text = mMenu_Language._english;
                                    break;
                                case EnvironmentLanguage.Chinese_CN:
                                    mToolStripMenuItem.Text = mMenu_Language._chinese;
                                    break;
                                case EnvironmentLanguage.Chinese_HK:
                                    mToolStripMenuItem.Text = mMenu_Language._chinese_cht;
                                    break;
                                default:
                                    mToolStripMenuItem.Text = mMenu_Language._chinese;
                                    break;
                            }
                        }

                        // The submenu is scanned even when the parent item itself has no
                        // dictionary entry, so untranslated parents can still have translated
                        // children.
                        foreach (var obj1 in mToolStripMenuItem.DropDownItems)
                        {
                            if (obj1 is ToolStripMenuItem)
                            {
                                ToolStripMenuItem mToolStripMenuItem1 = (ToolStripMenuItem)obj1;
                                // Same Name-based lookup as the top level; a child missing from
                                // the dictionary is left unchanged.
                                if (_Menu_LanguageDictionary.ContainsKey(mToolStripMenuItem1.Name))
                                {
                                    Menu_Language mMenu_Language = _Menu_LanguageDictionary[mToolStripMenuItem1.Name];
                                    // This switch repeats the top-level language mapping, so a new
                                    // language has to be added in both places.
                                    switch (language)
                                    {
                                        case EnvironmentLanguage.English:
                                            mToolStripMenuItem1.Text = mMenu_Language._english;
                                            break;
                                        case EnvironmentLanguage.Chinese_CN:
                                            mToolStripMenuItem1.Text = mMenu_Language._chinese;
                                            break;
                                        case EnvironmentLanguage.Chinese_HK:
                                            mToolStripMenuItem1.Text = mMenu_Language._chinese_cht;
                                            break;
                                        default:
                                            mToolStripMenuItem1.Text = mMenu_Language._chinese;
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// Runs when the main form is about to close. It writes the two option flags to the
        /// application settings before asking for confirmation, so they are saved even when the
        /// user then cancels.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void RoboxFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // These two settings are read back near the end of RoboxFrm_Load, which makes the
            // options persist between sessions.
            Properties.Settings.Default.bPickMachine_Persist = _bPickMachine_Persist;
            Properties.Settings.Default.bWeld_LightOn = _bWeldingOn_LightOn;
            Properties.Settings.Default.Save();

            // A modal confirmation dialog decides the outcome; its message text comes from the
            // project resources.
            AreYouSureFrm _AreYouSureFrm = new AreYouSureFrm();
            _AreYouSureFrm.Content = Properties.Resources.Are_YouSure_Close_ER_Factory;

            // Only an OK result ends the application. Any other result, including closing the
            // dialog, sets e.Cancel and keeps the form open.
            if (DialogResult.OK == _AreYouSureFrm.ShowDialog())
            {
                // Lets the Eyeshot Autodesk translator release its resources before the process
                // ends.
                devDept.Eyeshot.Translators.ReadAutodesk.OnApplicationExit(sender, e);
                e.Cancel = false;
                // Environment.Exit ends the whole process with code 0 right away, so other open
                // forms and background threads stop without their own closing events.
                System.Environment.Exit(0);
            }
            else e.Cancel = true;
        }

        /// <summary>
        /// Builds the whole workspace when the main form loads. The main form stays hidden behind a
        /// splash screen while the viewport, 3D resources, tree view, child forms, menus, toolbar
        /// handlers and language are set up. After that it shows itself, opens _FilePath if one is
        /// set, scans add-ins, restores the saved options and dismisses the splash screen. The
        /// order matters, because several later steps read objects that earlier steps create.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RoboxFrm_Load(object sender, EventArgs e)
        {
            // The splash screen is shown first and the form is hidden, so the user does not see a
            // partly built form during setup.
            SplashScreen.ShowSplashScreen();
            this.Visible = false;
            // The viewports must exist before the 3D environment and resources are set up and
            // before the toolbar buttons are accessed further down.
            this.viewportLayout1.InitializeViewports();
            // An empty culture name gives the invariant culture, so UI resource lookups on this
            // thread use the neutral resources and not the operating system's UI language.
            System.Threading.Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("");
            

            Initialization3DEnvironment();
            Initialization3DResource();

            TreeViewInitial();

            // Keeps a reference to the UI thread. Other code in the class can compare it with the
            // current thread to tell UI calls apart from worker-thread calls.
            _MainThread = Thread.CurrentThread;

            //Manipulate
            _Manipulatefrm.Show();
            // Embedding pattern, repeated for each docked child form: remove the border, fill the
            // container, and set TopLevel to false. WinForms refuses to add a top-level form to
            // another control's Controls collection, so TopLevel must be false before the Add
            // call.
            _Manipulatefrm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _Manipulatefrm.Dock = System.Windows.Forms.DockStyle.Fill;
            _Manipulatefrm.TopLevel = false;
            navBarGroupControlContainer_Robox.Controls.Add(_Manipulatefrm);

            //Machine_part
            _machine_partDlg = new CMachine_part.Machine_Part_Frm(this.viewportLayout1, _MachinesRootNode);
            _machine_partDlg.Show();
            _machine_partDlg.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _machine_partDlg.Dock = System.Windows.Forms.DockStyle.Fill;
            _machine_partDlg.TopLevel = false;
            _machine_partDlg._FatherBlock = _MachineRootBlock;
            navBarGroupControlContainer_MotionLinks.Controls.Add(_machine_partDlg);

            // The options form is created hidden. Its check boxes are filled from the saved
            // settings only at the end of this method.
            _OptionFrm = new FrmOptions();
            _OptionFrm.Owner = this;
            _OptionFrm.Hide();

            // Forms that are given only an Owner are not embedded. They float above the main form,
            // minimize with it, and are shown by other code when needed.
            _DmtFile_DefineDlg = new DmtFileFrm(this.viewportLayout1);
            _DmtFile_DefineDlg.Owner = this;

            _DmtfileExploreFrm = new DmtfileExploreFrm();
            _DmtfileExploreFrm.Owner = this;
            _DmtfileExploreFrm.Hide();

            _Machine_JogFrm = new JogMachine_Frm();
            _Machine_JogFrm.Owner = this;

            _FlowFrm = new VR_Flow_Frm(viewportLayout1);
            _FlowFrm.Show();
            _FlowFrm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _FlowFrm.Dock = System.Windows.Forms.DockStyle.Fill;
            _FlowFrm.TopLevel = false;
            navBarGroupControlContainer_VRFlow.Controls.Add(_FlowFrm);

            _historyRecordDlg = new OperationRecordFrm();
            _historyRecordDlg.Show();
            _historyRecordDlg.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _historyRecordDlg.Dock = System.Windows.Forms.DockStyle.Fill;
            _historyRecordDlg.TopLevel = false;
            navBarGroupControlContainer_Information.Controls.Add(_historyRecordDlg);

            _machineFrm = new CMachine_part.Machine_Frm();
            _machineFrm.Show();
            _machineFrm.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            _machineFrm.Dock = System.Windows.Forms.DockStyle.Fill;
            _machineFrm.TopLevel = false;
            navBarGroupControlContainer_MachineTask.Controls.Add(_machineFrm);

            _humanFrm = new HumanFrm();
            _humanFrm.Owner = this;

            _monitorFrm = new MonitorFrm();
            _machineIOMonitorFrm = new Machine_IOMonitorFrm();
            _tcpSettingfrm = new TcpSettingFrm();
            _monitorFrm.Owner = this;
            _machineIOMonitorFrm.Owner = this;
            _tcpSettingfrm.Owner = this;

            // Remembers the executable's folder as the base path for system files.
            _strSystemFilePath = Application.StartupPath;

            _MillCAM_Frm = new CAM_Mill.MillFrm(viewportLayout1);
            _MillCAM_Frm.Owner = this;

            _PaintCAM_Frm = new CAM_Mill.Painting.PaintFrm(viewportLayout1);
            _PaintCAM_Frm.Owner = this;

            _calibrateDlg = new Calibration.Calibrate_PositionFrm();
            _calibrateDlg.Owner = this;

            _CollisionDlg = new Collision_DectectFrm();
            _CollisionDlg.Owner = this;

            _TagGroup_Frm = new TagGroupFrm();
            _TagGroup_Frm.Owner = this;
            _TagEdit_Frm = new Tag_Project.Tag.TagEditFrm();
            _TagEdit_Frm.Owner = this;

            // _Factory_Forms gathers the main form and every child form into one collection that
            // other code can walk as a group.
            _Factory_Forms.Add(this);
            _Factory_Forms.Add(_Manipulatefrm);
            _Factory_Forms.Add(_machine_partDlg);
            _Factory_Forms.Add(_DmtFile_DefineDlg);
            _Factory_Forms.Add(_DmtfileExploreFrm);
            _Factory_Forms.Add(_Machine_JogFrm);
            _Factory_Forms.Add(_FlowFrm);
            _Factory_Forms.Add(_historyRecordDlg);
            _Factory_Forms.Add(_machineFrm);
            _Factory_Forms.Add(_humanFrm);
            _Factory_Forms.Add(_monitorFrm);
            _Factory_Forms.Add(_machineIOMonitorFrm);
            _Factory_Forms.Add(_MillCAM_Frm);
            _Factory_Forms.Add(_PaintCAM_Frm);
            _Factory_Forms.Add(_calibrateDlg);
            _Factory_Forms.Add(_CollisionDlg);
            _Factory_Forms.Add(_tcpSettingfrm);
           
            _Factory_Forms.Add(_TagGroup_Frm);
            _Factory_Forms.Add(_TagEdit_Frm);

            _Factory_Forms.Add(_machineIOMonitorFrm);

            _Factory_Forms.Add(_OptionFrm);

            // The menus owned by this form come first. The last three belong to child forms, so
            // _machineFrm, _TagEdit_Frm and _historyRecordDlg must be created before these lines
            // run.
            _ListMenuStrip.Add(MachineMenu);
            _ListMenuStrip.Add(ConveyorMenu);
            _ListMenuStrip.Add(AgvMenu);
            _ListMenuStrip.Add(PnfMenu);
            _ListMenuStrip.Add(PieceMenu);
            _ListMenuStrip.Add(AccessoryMenu);
            _ListMenuStrip.Add(PictureMenu);
            _ListMenuStrip.Add(Main_ContextMenu);
            _ListMenuStrip.Add(AgvPathMenu);
            _ListMenuStrip.Add(BufferMenu);
            _ListMenuStrip.Add(TagGroupMenu);
            _ListMenuStrip.Add(StackMenu);
            _ListMenuStrip.Add(TaskMenu);
            _ListMenuStrip.Add(FenceMenu);
            _ListMenuStrip.Add(TcpMenu);
            _ListMenuStrip.Add(Axis_menu);
            _ListMenuStrip.Add(UserCoorMenu);
            _ListMenuStrip.Add(_machineFrm.TaskUnitMenu);
            _ListMenuStrip.Add(_TagEdit_Frm.TagEdit_ContextMenuStrip);
            _ListMenuStrip.Add(_historyRecordDlg.History_ContextMenuStrip);

            // The undo and redo buttons are updated and the images set only after all forms exist.
            Update_UndoRedo_Button();
            SetResourceImage();

            // Handlers are attached by position in the Eyeshot toolbar: 7 clipping plane, 8
            // simulation, 9 projection, 10 to 16 vertex-pick modes, 17 to 19 compass picks, 20
            // measurement. Reordering or inserting toolbar buttons moves these handlers onto the
            // wrong buttons, and it also breaks the fixed indices used later in this file.
            viewportLayout1.ToolBar.Buttons[7].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(ClippingPlane1_ON_OFF_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[8].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(Simulation_ON_OFF_ClickEventHandler);

            viewportLayout1.ToolBar.Buttons[9].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(ChangeProjection_ClickEventHandler);

            viewportLayout1.ToolBar.Buttons[10].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_SurfaceCenter_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[11].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_OnSurface_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[12].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_OnEdge_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[13].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_MidEdge_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[14].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_EndEdge_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[15].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectVertex_ArcCenter_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[16].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(SelectFaceUV_Point_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[17].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(TwoPtMid_Compass_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[18].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(ThreePt_Compass_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[19].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(ThreePtCenter_Compass_ClickEventHandler);
            viewportLayout1.ToolBar.Buttons[20].Click += new devDept.Eyeshot.ToolBarButton.ClickEventHandler(Measurement_ON_OFF_ClickEventHandler);

            // The translation table has to be loaded before the default language is applied, and
            // after _ListMenuStrip is complete.
            Load_Menu_LanguageDictionary();
            LoadDefaultLanguage();

            // The form is made visible only after its controls are set up. A project file, if any,
            // is then loaded into a visible form.
            this.Visible = true;

            // An empty _FilePath means no project was supplied at startup, so nothing is loaded.
            if (_FilePath != "")
            {
                Load_VrFile(_FilePath);
                // Shows only the file name in the ribbon. For example, "D:\work\line1.vr" gives a
                // last separator at index 7, and Substring(8) gives "line1.vr". With no separator,
                // LastIndexOfAny returns -1 and the whole string is kept.
                Current_ProjectBarItem.EditValue = _FilePath.Substring(_FilePath.LastIndexOfAny(new[] { '/', '\\' }) + 1);
            }
            Explore_Addins_Files();

            // The saved options are restored after the project loads and are copied into the
            // options form's check boxes, so both show the same values.
            _bPickMachine_Persist = Properties.Settings.Default.bPickMachine_Persist;
            _bWeldingOn_LightOn = Properties.Settings.Default.bWeld_LightOn;

            _OptionFrm.checkBox_Weld_LightOn.Checked = _bWeldingOn_LightOn;
            _OptionFrm.checkBox_PickMachine_Remain.Checked = _bPickMachine_Persist;

            // The splash screen is disposed through BeginInvoke, which runs Dispose on the thread
            // that owns the splash form. Instance is then cleared so later checks see that no
            // splash screen is active.
            if (SplashScreen.Instance != null)
            {
                SplashScreen.Instance.BeginInvoke(
                    new System.Windows.Forms.MethodInvoker(SplashScreen.Instance.Dispose)
                    );
                SplashScreen.Instance = null;
            }
        }

        /// <summary>
        /// Turns the viewport's first clipping plane on or off to match the toolbar button's pushed
        /// state. The sender must be the toolbar button, because the cast throws for any other
        /// object.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ClippingPlane1_ON_OFF_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                viewportLayout1.ClippingPlane1.Active = true;
            }
            else
            {
                viewportLayout1.ClippingPlane1.Active = false;
            }
        }

        /// <summary>
        /// Turns measurement mode on or off. Pushing the button sets the shared mouse mode and the
        /// click counter together, and releasing the button returns both to their idle values.
        /// Other mouse handling then reads these values from _MouseState.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Measurement_ON_OFF_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseState._MouseState = MouseState.Measurement_Mouse;
                _MouseState._MouseClickedNum = MouseClickNum.SecondClick;
            }
            else
            {
                _MouseState._MouseState = MouseState.Nothing;
                _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
            }
        }

        /// <summary>
        /// Sets the three-point-center compass pick, which waits for a third click. It shares
        /// _PointFromClick with the other compass buttons.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThreePtCenter_Compass_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseState._PointFromClick = PointFromClick.ThreePtCenter_Compass_Mouse;
                _MouseState._MouseClickedNum = MouseClickNum.ThirdClick;
            }
            else
            {
                // Releasing any compass button sets the point mode back to single-click picking,
                // whichever compass mode was active at the time.
                _MouseState._PointFromClick = PointFromClick.One_Mouse_Click;
                _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
            }
        }

        /// <summary>
        /// Like the three-point-center handler, but it selects the plain three-point compass mode.
        /// It also waits for a third click.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ThreePt_Compass_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseState._PointFromClick = PointFromClick.ThreePt_Compass_Mouse;
                _MouseState._MouseClickedNum = MouseClickNum.ThirdClick;
            }
            else
            {
                _MouseState._PointFromClick = PointFromClick.One_Mouse_Click;
                _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
            }
        }

        /// <summary>
        /// The two-point midpoint compass sets the click counter to SecondClick instead of
        /// ThirdClick, because it takes one fewer point.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void TwoPtMid_Compass_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseState._PointFromClick = PointFromClick.TwoPtMid_Compass_Mouse;
                _MouseState._MouseClickedNum = MouseClickNum.SecondClick;
            }
            else
            {
                _MouseState._PointFromClick = PointFromClick.One_Mouse_Click;
                _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
            }
        }

        /// <summary>
        /// Button 8 only delegates to Simulation_Change, so the same toggle can also be started
        /// from outside the toolbar.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Simulation_ON_OFF_ClickEventHandler(object sender, EventArgs e)
        {
            Simulation_Change();
        }

        /// <summary>
        /// Switches the global simulation between stopped and running with the static CTask flag,
        /// which other code shares. Stopping updates the toolbar tooltip, calls
        /// RecordMachineAxesCADTransformation and clears the thread-motion flag of every machine in
        /// the dictionary. Starting clears the pause flag and calls
        /// BackMachineAxesCADTransformation. Both branches end by redrawing the viewport.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Simulation_Change()
        {
            CTask._GlobalSimulateStop = !CTask._GlobalSimulateStop;

            if (CTask._GlobalSimulateStop)
            {
                // The tooltip text is taken from static strings on Machine_Part_Frm, not from the
                // language dictionary, so SetMenuStrip_Language does not change it.
                viewportLayout1.ToolBar.Buttons[8].ToolTipText = CMachine_part.Machine_Part_Frm._ChineseToolTipText_SimulateStop;
                RecordMachineAxesCADTransformation();

                // Every registered machine has _beingThreadMotion cleared. The loop walks
                // gRoboxFram._CMachineDictionary, so machines outside that dictionary are not
                // affected.
                foreach (CMachine mMachine in gRoboxFram._CMachineDictionary.Values)
                {
                    mMachine._beingThreadMotion = false;
                }
            }
            else
            {
                viewportLayout1.ToolBar.Buttons[8].ToolTipText = CMachine_part.Machine_Part_Frm._ChineseToolTipText_Simulate;
                // A pause left over from the previous run is cleared, so restarting does not
                // resume in a paused state.
                CTask._GlobalSimulatePause = false;
                BackMachineAxesCADTransformation();
            }
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Each click switches between perspective and orthographic projection by flipping
        /// _bProjection_Perspective. The button's Pushed state is not read, so the field and the
        /// button can get out of step if the projection is changed elsewhere.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeProjection_ClickEventHandler(object sender, EventArgs e)
        {
            _bProjection_Perspective = !_bProjection_Perspective;
            if (_bProjection_Perspective)
            {
                viewportLayout1.Camera.ProjectionMode = projectionType.Perspective;
            }
            else
            {
                viewportLayout1.Camera.ProjectionMode = projectionType.Orthographic;
            }
            // A new projection changes the view volume, so the near and far planes are recomputed
            // before the redraw.
            viewportLayout1.AdjustNearAndFarPlanes();
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Clears the vertex-pick mode and releases all seven pick buttons (indices 10 to 16). It
        /// does not reset the selection filter, the action mode or the animation, which the
        /// individual handlers set.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ResetMouseSelectVertexMode()
        {
            _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
            viewportLayout1.ToolBar.Buttons[10].Pushed = false;
            viewportLayout1.ToolBar.Buttons[11].Pushed = false;
            viewportLayout1.ToolBar.Buttons[12].Pushed = false;
            viewportLayout1.ToolBar.Buttons[13].Pushed = false;
            viewportLayout1.ToolBar.Buttons[14].Pushed = false;
            viewportLayout1.ToolBar.Buttons[15].Pushed = false;
            viewportLayout1.ToolBar.Buttons[16].Pushed = false;
        }

        /// <summary>
        /// Vertex-pick handlers share one pattern. When pushed, a handler sets its mode, limits
        /// picking to faces or edges, switches to label picking, stops the viewport animation and
        /// releases the other pick buttons. When released, it returns to entity filtering with
        /// dynamic picking and restarts the animation. This one picks a point on a face, so it
        /// filters by Face.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_OnSurface_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_OnPlane;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Face;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);
                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);
                viewportLayout1.StartAnimation(5);
            }
        }

        /// <summary>
        /// Picks the center of a face, so it also filters by Face. It releases every pick button
        /// except its own, index 10.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_SurfaceCenter_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_CenterPlane;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Face;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);
                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);
                viewportLayout1.StartAnimation(5);
            }
        }

        /// <summary>
        /// Picks a point on an edge. This handler and the following edge-based ones filter by Edge,
        /// so faces cannot be picked while they are active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_OnEdge_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_OnEdge;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Edge;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);

                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);
                viewportLayout1.StartAnimation(5);
            }
        }

        /// <summary>
        /// Picks the midpoint of an edge and releases all other pick buttons except index 13.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_MidEdge_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_EdgeMid;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Edge;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);

                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);

                viewportLayout1.StartAnimation(5);
            }
        }

        /// <summary>
        /// Picks an edge endpoint with the same Edge filter. Its own button, index 14, is the one
        /// left out of the release list.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_EndEdge_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_EdgeEnd;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Edge;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);

                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);
                viewportLayout1.StartAnimation(5);
            }
        }

        /// <summary>
        /// Picks the center of an arc. Arcs are chosen as edges, so the filter is Edge, and its own
        /// button index 15 is left pushed. The face-UV button at index 16 is attached in
        /// RoboxFrm_Load, and its handler is elsewhere in the class.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SelectVertex_ArcCenter_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_ArcCenter;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Edge;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);

                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[16].Pushed = false;
            }
            else
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Nothing;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Entity;
                ChangeActionMode(actionType.SelectVisibleByPickDynamic);

                viewportLayout1.StartAnimation(5);
            }
        }
        #endregion


    }
}
