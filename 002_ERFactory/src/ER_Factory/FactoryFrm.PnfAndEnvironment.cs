/*
 * Connects the form's ribbon commands to the 3D viewport for several areas: AGV and PNF path
 * systems, grid and manipulator step settings, background pictures, DWG imports, the calibration
 * and collision dialogs, and calibration tag groups and their tags. Much of it acts on shared form
 * state: _CurrentAgv and _CurrentPnfPath choose which path system a command affects, and those
 * commands do nothing while the field is null. Path systems and tag groups live in name-keyed
 * dictionaries next to their scene entities and tree nodes, so each add or remove touches the
 * viewport, the dictionary and the tree together. Tags go either straight into the scene or into
 * the block of the piece that owns their group.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using System.IO.Compression;
using DevExpress.XtraEditors;

namespace ER_Factory
{
    public partial class FactoryFrm : RibbonForm
    {
        #region agv

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Agv_Stop()
        {
            // Only the running flag is cleared; the AGV object stays current and can be started
            // again.
            if (_CurrentAgv != null)
            {
                _CurrentAgv._bRunning = false;
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Agv_RemoveChildren()
        {
            // With no current AGV this does nothing; otherwise the AGV itself removes the block
            // references it has picked up.
            if (_CurrentAgv != null)
            {
                _CurrentAgv.Remove_AllPicked_Br();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove_AGV_Path(AGV_Project.Agv_Path_System agv_pathSystem)
        {
            // blockName is read but not used afterwards; only the reference entity and the
            // dictionary entry are removed, and the block definition stays in
            // viewportLayout1.Blocks.
            string blockName = agv_pathSystem._br.BlockName;
            // remove entities
            viewportLayout1.Entities.Remove(agv_pathSystem._br);

            // The dictionary is keyed by NAME, so the tree rebuilt below no longer lists this
            // system.
            _AGV_PathSystemDictionary.Remove(agv_pathSystem.NAME);

            Update_AGV_TreeNodes();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reload_AGV_Path(AGV_Project.Agv_Path_System agv_pathSystem)
        {
            // Reload_AGV_Path puts back what Remove_AGV_Path took out: the reference is inserted
            // at index 0 of the entity list, and Regen rebuilds its display data.
            viewportLayout1.Entities.Add(agv_pathSystem._br, 0);
            viewportLayout1.Entities.Regen();

            // Dictionary.Add throws when the name is already present, so this should only run for
            // a system that is not currently registered.
            _AGV_PathSystemDictionary.Add(agv_pathSystem.NAME, agv_pathSystem);

            Update_AGV_TreeNodes();
        }
        #endregion

        #region pnf
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_PathLine_Change()
        {
            // Each drawing toggle first clears the current selection, then copies the ribbon
            // button's checked state into the matching drawing flag on the viewport.
            ClearPreviousSelection();
            viewportLayout1.drawingLine = PNFPage_Line_Button.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_PathArc_Change()
        {
            ClearPreviousSelection();
            viewportLayout1.drawingArc = PNFPage_Arc_Button.Checked;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_PathDecidePoint_Change()
        {
            ClearPreviousSelection();
            viewportLayout1.drawingDecidePt = PNFPage_Dec_Button.Checked;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_System_New()
        {
            // The ribbon button works as a toggle: unchecking it ends sketch editing and sets the
            // viewport's drawing kind back to NONE.
            if (PNFPage_Create_PNF.Checked == false)
            {
                _bSketchEditing = false;
                viewportLayout1.drawingAgv_Pnf = ERView.drawingkind.NONE;
                return;
            }
            else
            {
                PNF_Project.Select_PNF_Path_Frm customForm = new PNF_Project.Select_PNF_Path_Frm();
                customForm.Owner = this;
                // The picker dialog's result selects a branch: OK creates a new path system, Yes
                // opens the one chosen in the picker, and any other result just refreshes the
                // tree.
                DialogResult dia_result = customForm.ShowDialog();
                // Sketch editing is turned on whatever the picker returns, including when it is
                // cancelled.
                _bSketchEditing = true;
                if (dia_result == System.Windows.Forms.DialogResult.OK)
                {
                    ClearPreviousSelection();
                    viewportLayout1.drawingAgv_Pnf = ER_Factory.ERView.drawingkind.PNF;
                    // The editor is modal here; only when it returns OK does it build the new
                    // system, which then becomes _CurrentPnfPath.
                    PNF_Project.Pnf_Path_Frm frm = new PNF_Project.Pnf_Path_Frm(viewportLayout1);
                    frm.Owner = this;
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        _CurrentPnfPath = frm.New_PNF_Path_System();
                        ChangeActionMode(actionType.None);
                    }
                }
                if (dia_result == System.Windows.Forms.DialogResult.Yes)
                {
                    // For an existing system the editor opens modeless with Show, so the user can
                    // keep working in the viewport while it is open; if the picker returned
                    // nothing selected, the editor opens empty.
                    PNF_Project.Pnf_Path_Frm frm = new PNF_Project.Pnf_Path_Frm(viewportLayout1);
                    if (customForm._selected_PNF_Path_System != null)
                    {
                        _CurrentPnfPath = customForm._selected_PNF_Path_System;
                        viewportLayout1.drawingAgv_Pnf = ER_Factory.ERView.drawingkind.PNF;
                        frm.UpdatePNF_Path_System(customForm._selected_PNF_Path_System);
                        ChangeActionMode(actionType.None);
                    }
                    frm.Owner = this;
                    frm.Show();
                }
                // The tree is rebuilt in every branch once the button is checked, because either
                // dialog may have added or changed systems.
                Update_PNF_TreeNodes();//更新目录树
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update_PNF_TreeNodes()
        {
            // The PNF branch is rebuilt from scratch from _PNF_PathSystemDictionary each time, so
            // it always shows the dictionary's current contents.
            _PNFSystemRootNode.Nodes.Clear();
            foreach (PNF_Project.PNF_Path_System pnfPathSystem in _PNF_PathSystemDictionary.Values)
            {
                // One node per path system, with image index 17; its tag holds the system and its
                // block reference, so selecting the node can reach both.
                TreeNode node = new TreeNode(pnfPathSystem.NAME, 17, 17);
                node.Tag = new TreenodeTag(pnfPathSystem.NAME, pnfPathSystem, pnfPathSystem._br, node.ImageIndex);
                _PNFSystemRootNode.Nodes.Add(node);
                foreach (PNF_Project.Carrier carrier in pnfPathSystem._ListCarrier)
                {
                    // Carriers hang under their system with image index 23, and each tag carries
                    // the carrier's own block reference.
                    TreeNode childNode = new TreeNode(carrier.NAME, 23, 23);
                    childNode.Tag = new TreenodeTag(carrier.NAME, carrier, carrier._br, childNode.ImageIndex);
                    node.Nodes.Add(childNode);
                }

                // i counts the decide points so each node's tag records that point's position in
                // _DecidePointsList.
                int i = 0;
                foreach (PNF_Project.PNF_Dec_PtBr decPnt in pnfPathSystem._DecidePointsList)
                {
                    TreeNode childNode = new TreeNode(decPnt._name, 28, 28);
                    childNode.Tag = new TreenodeTag(decPnt._name, i, decPnt, childNode.ImageIndex);
                    // The node's Name holds the owning system's name, which links a decide point
                    // node back to its system.
                    childNode.Name = pnfPathSystem.NAME;
                    node.Nodes.Add(childNode);
                    i++;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_Carrier_New()
        {
            // Like the path toggle, unchecking the carrier button only clears the viewport's
            // drawingPNF_New flag.
            if (PNFPage_Carrier_Button.Checked == false)
            {
                viewportLayout1.drawingPNF_New = false;
                return;
            }
            else
            {
                // select carrier
                PNF_Project.SelecCarrier_Frm customForm = new PNF_Project.SelecCarrier_Frm();
                customForm.Owner = this;
                DialogResult dia_result = customForm.ShowDialog();

                if (dia_result == System.Windows.Forms.DialogResult.OK)
                {
                    PNF_Project.CarrierFrm frm = new PNF_Project.CarrierFrm(viewportLayout1);
                    frm.Owner = this;
                    if (DialogResult.OK == frm.ShowDialog())
                    {
                        // A new carrier is added to _CurrentPnfPath; if no path system is current,
                        // the form's result is dropped and drawing mode is not turned on.
                        if (_CurrentPnfPath != null)
                        {
                            frm.New_Carrier(_CurrentPnfPath);
                            ClearPreviousSelection();
                            viewportLayout1.drawingPNF_New = true;
                        }
                    }

                }
                if (dia_result == System.Windows.Forms.DialogResult.Yes)
                {
                    // With Yes, the carrier form is loaded with the carrier chosen in the picker,
                    // if any, and opened modally for editing.
                    PNF_Project.CarrierFrm frm = new PNF_Project.CarrierFrm(viewportLayout1);
                    if (customForm._SelectedCarrier != null)
                    {
                        frm.UpdateCarrier(customForm._SelectedCarrier);
                    }
                    frm.Owner = this;
                    frm.ShowDialog();
                }
                Update_PNF_TreeNodes();//更新目录树
            }
        }


        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_System_Run()
        {
            if (_CurrentPnfPath != null)
            {
                // Run and Stop act only on the current path system; the other systems are left as
                // they are.
                _CurrentPnfPath.Run();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void PNF_System_Stop()
        {
            if (_CurrentPnfPath != null)
            {
                _CurrentPnfPath.Stop();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete_PnfPath()
        {
            if (_CurrentPnfPath != null)
            {

                // Every piece of the current system is first taken out of the system's own
                // Entities collection: curves, decide points, carriers and path points.
                foreach (Entity item in _CurrentPnfPath._ListCurves)
                {
                    _CurrentPnfPath.Entities.Remove(item);
                }

                foreach (PNF_Project.PNF_Dec_PtBr item in _CurrentPnfPath._DecidePointsList)
                {
                    _CurrentPnfPath.Entities.Remove(item);
                    // Decide points and carriers also own labels in the viewport, which are
                    // removed here so they do not stay on screen.
                    viewportLayout1.Labels.Remove(item._Label);
                }

                foreach (PNF_Project.Carrier item in _CurrentPnfPath._ListCarrier)
                {
                    _CurrentPnfPath.Entities.Remove(item._br);
                    viewportLayout1.Labels.Remove(item._Label);
                    // Each carrier's block definition is removed by the carrier's NAME.
                    viewportLayout1.Blocks.Remove(item.NAME);
                }

                foreach (BlockReference item in _CurrentPnfPath._pathPointsList)
                {
                    _CurrentPnfPath.Entities.Remove(item);
                }

                // The lists are cleared only after the loops above; clearing them earlier would
                // leave nothing to iterate over.
                _CurrentPnfPath._ListCarrier.Clear();
                _CurrentPnfPath._ListCurves.Clear();
                _CurrentPnfPath._ListSegments.Clear();
                _CurrentPnfPath._pathPointsList.Clear();
                _CurrentPnfPath._DecidePointsList.Clear();
                // Then the system's own reference and block are removed from the viewport, and
                // Regen updates the display.
                viewportLayout1.Entities.Remove(_CurrentPnfPath._br);
                viewportLayout1.Blocks.Remove(_CurrentPnfPath.NAME);
                viewportLayout1.Entities.Regen();
                // The entry is removed through gRoboxFram's dictionary, and then _CurrentPnfPath
                // is set to null so later commands no longer refer to the deleted system.
                gRoboxFram._PNF_PathSystemDictionary.Remove(_CurrentPnfPath.NAME);
                _CurrentPnfPath = null;
                Update_PNF_TreeNodes();
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Pnf_Clear_Parts()
        {
            if (_CurrentPnfPath != null)
            {
                foreach (PNF_Project.Carrier item in _CurrentPnfPath._ListCarrier)
                {
                    // Each carrier of the current system clears its own part; the carriers
                    // themselves stay in place.
                    item.ClearPart();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Pnf_Monitor()
        {
            // The monitor form is created on every call and shown modeless; with no current system
            // it opens without a system loaded.
            PNF_Project.Pnf_Path_Frm frm = new PNF_Project.Pnf_Path_Frm(viewportLayout1);
            if (_CurrentPnfPath != null)
            {
                frm.UpdatePNF_Path_System(_CurrentPnfPath);
            }
            frm.Owner = this;
            frm.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Clone_Pnf()
        {
            if (_CurrentPnfPath != null)
            {
                // The copy is built by CreatePnfPathSystemFromVr from the current system.
                CreatePnfPathSystemFromVr(_CurrentPnfPath);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove_Pnf(PNF_Project.PNF_Path_System pnf_pathSystem)
        {
            // Like Remove_AGV_Path: blockName is unused, and the block definition stays
            // registered, so Reload_Pnf only has to add the reference back.
            string blockName = pnf_pathSystem._br.BlockName;
            // remove entities
            viewportLayout1.Entities.Remove(pnf_pathSystem._br);

            _PNF_PathSystemDictionary.Remove(pnf_pathSystem.NAME);

            Update_PNF_TreeNodes();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reload_Pnf(PNF_Project.PNF_Path_System pnf_pathSystem)
        {
            // Reload_Pnf reverses Remove_Pnf by putting the reference back at index 0 and adding
            // the dictionary entry again; Dictionary.Add throws if the name is already in use.
            viewportLayout1.Entities.Add(pnf_pathSystem._br, 0);
            viewportLayout1.Entities.Regen();

            _PNF_PathSystemDictionary.Add(pnf_pathSystem.NAME, pnf_pathSystem);

            Update_PNF_TreeNodes();
        }
        #endregion

        #region  场景

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Env_GridValue_Change()//重新设置栅格大小
        {
            // AutoSize is turned off so the Min, Max and Step set below take effect.
            viewportLayout1.Grid.AutoSize = false;

            string gridValue = barGrid.EditValue.ToString();
            int gridNum = 100;
            int gridValueInt = 1000;

            try
            {
                // The count box gives the total number of cells across, which is halved to get the
                // extent on each side of the origin; integer division drops a remainder, so 201
                // becomes 100.
                gridNum = (System.Convert.ToInt32(barGridNum.EditValue.ToString())) / 2;
                gridValueInt = System.Convert.ToInt32(gridValue);
            }
            catch (Exception)
            {
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = "\u3000\u3000\u3000\u3000栅格值输入格式错误，请核实。";
                areYouSureFrm.ShowDialog();
                return;
            }
            // A step below 1 is raised to 1, so the grid always has a positive spacing.
            if (gridValueInt < 1)
            {
                gridValueInt = 1;
            }
            viewportLayout1.Grid.Step = gridValueInt;
            // Example: a count of 200 and a step of 1000 give gridNum 100 and gridNumSum 100000,
            // so the grid runs from -100000 to 100000 on both axes, which is 200 cells per side.
            int gridNumSum = gridNum * gridValueInt;
            viewportLayout1.Grid.Min = new Point2D(-gridNumSum, -gridNumSum);
            viewportLayout1.Grid.Max = new Point2D(gridNumSum, gridNumSum);
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Reads a step box. Text that is not a number is reported, as for the grid, and false
        /// comes back, so the step stays as it was.
        /// </summary>
        private bool ReadStepValue(string value, out double step)
        {
            try
            {
                step = System.Convert.ToDouble(value);
                return true;
            }
            catch (Exception ex)
            {
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = ex.Message;
                areYouSureFrm.ShowDialog();
                // An out parameter must be assigned on every path; this 0 is never used, because
                // callers return when false comes back.
                step = 0;
                return false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Env_TranslationValue_Change()//重新设置平移步长
        {
            string value = barMoveStep.EditValue.ToString();
            double ivalue;
            if (!ReadStepValue(value, out ivalue))
                return;
            // The translation step is passed to the object manipulator unchanged, in model units,
            // and Invalidate redraws the viewport.
            viewportLayout1.ObjectManipulator.TranslationStep = ivalue;

            viewportLayout1.Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Env_RotationValue_Change()//重新设置旋转步长
        {
            string value = barRatateStep.EditValue.ToString();
            double ivalue;
            if (!ReadStepValue(value, out ivalue))
                return;
            // The box holds degrees, but the manipulator takes radians: 15 becomes 15 × π / 180 ≈
            // 0.2618.
            viewportLayout1.ObjectManipulator.RotationStep = ivalue * Math.PI / 180;

            viewportLayout1.Invalidate();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Open_Picture()
        {
            // The dialog starts in the picture folder under the application's startup path.
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\picture";
            openFileDialog.Filter = "图片文件(*.png;*.jpg;*.bmp;*.jpeg;.*Tiff;*.tif)|*.png;*.jpg;*.jpeg;*.bmp;*.Tiff;*.tif";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string imagename = openFileDialog.FileName;
                System.Drawing.Image img = System.Drawing.Image.FromFile(imagename);

                // The picture lies on the XY plane with its corner at the origin, and its pixel
                // width and height are used directly as its size in model units.
                Picture pic = new Picture(Plane.XY, new Point3D(0, 0, 0), img.Width, img.Height, img);
                pic.DrawEdge = false;
                pic.Lighted = false;
                pic.Selectable = false;              // 数据量大
                Block block = new Block();
                block.Entities.Add(pic);
                // The block is keyed by the image's full path, so opening the same file again
                // reuses the existing block.
                if (viewportLayout1.Blocks.ContainsKey(imagename) == false)
                {
                    viewportLayout1.Blocks.Add(imagename, block);
                }
                else
                {
                    // The new image goes unused; releasing it frees the file.
                    img.Dispose();
                }
                // A new reference with the identity transform is added on every open, so loading
                // the same picture twice puts two references at the origin.
                BlockReference brpic = new BlockReference(new Identity(), imagename);
                viewportLayout1.Entities.Add(brpic);
            }
        }
        #endregion

        #region CAD

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CAD_ReadDwgFile()
        {
            openFileDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\picture";
            openFileDialog.Filter = "Dwg files(*.dwg)|*.dwg";
            openFileDialog.RestoreDirectory = true;
            openFileDialog.FilterIndex = 1;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                string dwgname = openFileDialog.FileName;
                // The reader is run through DoWork, which does the DWG import before its entities
                // are added to the scene.
                devDept.Eyeshot.Translators.ReadAutodesk readAutodesk = new devDept.Eyeshot.Translators.ReadAutodesk(dwgname, null, false, true, true);
                viewportLayout1.DoWork(readAutodesk);
                // An old block with the same file name is removed first, so re-importing a drawing
                // replaces it instead of clashing with the existing key.
                if (gRoboxFram.viewportLayout1.Blocks.ContainsKey(dwgname) == true)
                {
                    gRoboxFram.viewportLayout1.Blocks.Remove(dwgname);
                }
                // The whole drawing becomes a single object on _CADLayer, which is the layer
                // CAD_DWGShow_Change shows and hides.
                readAutodesk.AddToSceneAsSingleObject(gRoboxFram.viewportLayout1, dwgname, _CADLayer);
                viewportLayout1.Entities.Regen();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CAD_DWGShow_Change()
        {
            // The visibility change is applied only when the viewport has more than one layer.
            if (viewportLayout1.Layers.Count > 1)
            {
                viewportLayout1.Layers[_CADLayer].Visible = CADCAMPage__ShowDWG.Checked;
            }
        }

        #endregion

        #region 校准检测
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Calibration()
        {
            // Both checks open dialogs held in form fields, shown modeless, so each reopen reuses
            // the same instance and its state.
            _calibrateDlg.Show();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Collision_Dectet()
        {
            _CollisionDlg.Show();
        }
        #endregion

        #region 创建虚拟空间中刀位点

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void InsertPiece()
        {
            // Delegates directly to InsertPieceIntoViewport.
            InsertPieceIntoViewport();
        }

        #endregion


        #region 标定数据处理

        // 添加标定组
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert_TagGroupCommand()
        {
            // The default name uses the current group count plus one; it only fills the dialog's
            // text box, and Add_TagGroup later rejects a name that already exists.
            Command_Project.Command.AddTagGroupCommand command = new Command_Project.Command.AddTagGroupCommand(gRoboxFram);
            int num = _TagGroupDictionary.Count + 1;
            string groupName = "标定组" + num.ToString();
            _TagGroup_Frm.textBox_Groupname.Text = groupName;
            _TagGroup_Frm.Show();
            // Expanding the world and pieces nodes makes the place where the new group will appear
            // visible in the tree.
            _WorldNodeRoot.Expand();
            _PiecesRootNode.Expand();
        }

        // 添加标定点
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Insert_TagCommand()
        {
            Command_Project.Command.AddTagCommand command = new Command_Project.Command.AddTagCommand(gRoboxFram);
            // The mouse state is set to New_Tag and the action mode reset, so the next viewport
            // interaction is handled in tag-placing mode.
            _MouseState._MouseState = MouseState.New_Tag;
            ChangeActionMode(actionType.None);
            _WorldNodeRoot.Expand();
            _PiecesRootNode.Expand();
            // Every piece node is expanded as well, since tag groups owned by pieces sit under
            // them.
            foreach (System.Windows.Forms.TreeNode node in _PiecesRootNode.Nodes)
            {
                node.Expand();
            }
            _TagRootNode.Expand();
        }

        // 编辑标定数据
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Edit_TagGroup()
        {
            // The editor reloads its resources before being shown, so it reflects groups added or
            // removed since it was last open.
            _TagEdit_Frm.InitialResource();
            _TagEdit_Frm.Show();
        }

        // 添加标定组
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Tag_Project.Tag.TagGroup Add_TagGroup(string ownername, string groupName, Tag_Project.Tag.TagGroup Group = null)
        {
            Tag_Project.Tag.TagGroup tg;
            TreeNode node;
            // Without Group, a new group is built together with its tree node; when Group is
            // passed, its existing object and node are reused as they are.
            if (Group == null)
            {
                tg = new Tag_Project.Tag.TagGroup(ownername, groupName);
                tg.CheckNAME();
                node = new TreeNode(tg._TaggroupName, 2, 2);
                node.Tag = new TreenodeTag(tg._TaggroupName, tg, null, node.ImageIndex);
                tg._TreeNode = node;
            }
            else
            {
                node = Group._TreeNode;
                tg = Group;
            }

            // 是否已经添加
            if (_TagGroupDictionary.ContainsKey(tg._TaggroupName) == true)
            {
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = "\u3000\u3000\u3000\u3000组名已经存在，请修改重试。";
                areYouSureFrm.ShowDialog();
                return null;
            }

            // 添加到视口中
            if (ownername == "")
            {
                _TagRootNode.Nodes.Add(node);
            }
            else
            {
                foreach (TreeNode piecesNode in _PiecesRootNode.Nodes)
                {
                    // Blocks[ownername] is looked up on every pass, and every matching piece node
                    // gets the node.
                    Block block = viewportLayout1.Blocks[ownername];
                    TreenodeTag tag = (TreenodeTag)piecesNode.Tag;
                    if (tag._Object == block)
                    {
                        piecesNode.Nodes.Add(node);
                    }
                }
            }
            // The group is registered even if no piece node matched, and then the mill, machine
            // and tag edit forms are refreshed so they list it.
            _TagGroupDictionary.Add(tg._TaggroupName, tg);

            _MillCAM_Frm.UpdateMillFrm();
            _machineFrm.UpdateFrm();
            _TagEdit_Frm.InitialResource();

            return tg;
        }


        // 设置当前标定组
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetCurrentTagGroup(Tag_Project.Tag.TagGroup tagGroup)
        {
            // The edit form is told which group is current, and then that group's track is
            // displayed.
            _TagEdit_Frm.SetCurrentTagGroup(tagGroup);
            Display_TagGroupTrack(tagGroup);
        }

        //移除标定组
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Remove_TagGroup(string ownername, string groupName)
        {
            // 是否已经添加
            if (_TagGroupDictionary.ContainsKey(groupName) == false)
            {
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = "\u3000\u3000\u3000\u3000组名已经不存在，请修改重试。";
                areYouSureFrm.ShowDialog();
                return false;
            }
            Tag_Project.Tag.TagGroup tagGroup = _TagGroupDictionary[groupName];
            // 从视口中删除
            if (ownername == "")
            {
                _TagRootNode.Nodes.Remove(tagGroup._TreeNode);
            }
            else
            {
                foreach (TreeNode piecesNode in _PiecesRootNode.Nodes)
                {
                    Block block = viewportLayout1.Blocks[ownername];
                    TreenodeTag tag = (TreenodeTag)piecesNode.Tag;
                    if (tag._Object == block)
                    {
                        piecesNode.Nodes.Remove(tagGroup._TreeNode);
                    }
                }
            }
            // The track is removed before the dictionary entry, and the edit form and the
            // remaining tracks are refreshed afterwards.
            Remove_TagGroupTrack(tagGroup);
            _TagGroupDictionary.Remove(groupName);
            // New tags no longer go into the removed group.
            if (_InsertTag_AimTagGroup == tagGroup)
            {
                _InsertTag_AimTagGroup = null;
            }
            _TagEdit_Frm.InitialResource();
            _TagEdit_Frm.RefreshTagGroup();
            Refresh_TagGroupTrack();
            return true;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Add_Tag(Transformation trans, Tag_Project.Tag.TagGroup tagGroup, ref string TagName, byte type = 0)
        {
            // Default names count up from the tag count plus one until a free one is found: with
            // tags numbered 1, 2 and 4, counting starts at 4, which is taken, so the new tag gets
            // 5.
            int num = tagGroup._ListTag.Count + 1;
            string tagName = "标定点" + num.ToString();
            while (tagGroup._DictionaryTag.ContainsKey(tagName))
            {
                num++;
                tagName = "标定点" + num.ToString();
            }
            // The chosen name is returned to the caller through the ref parameter.
            TagName = tagName;
            Tag_Project.Tag.Tag tag = new Tag_Project.Tag.Tag(trans, "", tagName, type);
            // A group with no owner block puts its tags straight into the scene; otherwise the tag
            // goes into the owner block, and Regen is needed because the block's contents changed.
            if (tagGroup._OwnerBlockname == "")
            {
                viewportLayout1.Entities.Add(tag);
            }
            else
            {
                Block block = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                block.Entities.Add(tag);
                viewportLayout1.Entities.Regen();
            }
            TreeNode node = new TreeNode(tagName, TagNodeImageIndex, TagNodeImageIndex);
            // The tree node's tag holds the tag as both its object and its entity, and the tag
            // keeps its node too, so either one can be reached from the other.
            node.Tag = new TreenodeTag(tagName, tag, tag, node.ImageIndex);
            tag._TreeNode = node;
            tagGroup._TreeNode.Nodes.Add(node);
            tagGroup.AddTag(tag);

            // The selected-node list is cleared, and the group's track is redrawn to include the
            // new point.
            listSelectedNode.Clear();
            Display_TagGroupTrack(tagGroup);

            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Read_Tag(Tag_Project.Tag.Transformation_AuxData trans, Tag_Project.Tag.TagGroup tagGroup, Tag_Project.Tag.Tag Intag)
        {
            // 添加标定点
            string tagName = "";
            // Files with a version above 1.03 keep the stored tag name; older ones get a generated
            // name using the same counting rule as Add_Tag.
            if (_gFile_Version > 1.03)
            {
                tagName = Intag._tagname;
            }
            else
            {
                int num = tagGroup._ListTag.Count + 1;
                string state_tagName = "标定点" + num.ToString();
                while (tagGroup._DictionaryTag.ContainsKey(state_tagName))
                {
                    num++;
                    state_tagName = "标定点" + num.ToString();
                }
                tagName = state_tagName;
            }
            // The process, motion type and accuracy are copied from the loaded tag onto the new
            // one.
            Tag_Project.Tag.Tag tag = new Tag_Project.Tag.Tag(trans, "", tagName, Intag._TagProcess, Intag._tagMotionType, Intag._Accuracy);
            if (tagGroup._OwnerBlockname == "")
            {
                viewportLayout1.Entities.Add(tag);
            }
            else
            {
                Block block = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                block.Entities.Add(tag);
                viewportLayout1.Entities.Regen();
            }
            // Visibility follows the group's shown flag; unlike Add_Tag, the track is not redrawn
            // here.
            tag.Visible = tagGroup._bShowed;
            TreeNode node = new TreeNode(tagName, TagNodeImageIndex, TagNodeImageIndex);
            node.Tag = new TreenodeTag(tagName, tag, tag, node.ImageIndex);
            tag._TreeNode = node;
            tagGroup._TreeNode.Nodes.Add(node);
            tagGroup.AddTag(tag);

            listSelectedNode.Clear();

            return true;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Add_Tag(CAM_Mill.MillFrm.stru_Tag_data trans, Tag_Project.Tag.TagGroup tagGroup, ref string TagName, byte type = 0)
        {
            // 添加标定点
            int num = tagGroup._ListTag.Count + 1;
            string tagName = "标定点" + num.ToString();
            while (tagGroup._DictionaryTag.ContainsKey(tagName))
            {
                num++;
                tagName = "标定点" + num.ToString();
            }
            TagName = tagName;
            // This overload takes its transform, process and accuracy from the mill form's tag
            // data.
            Tag_Project.Tag.Tag tag = new Tag_Project.Tag.Tag(trans._tagTrans, "", tagName, trans._tagProcess, type, trans._Accuracy);
            // The motion type is set after construction, because this constructor takes the type
            // argument in that position.
            tag._tagMotionType = trans._tagMotionType;
            if (tagGroup._OwnerBlockname == "")
            {
                viewportLayout1.Entities.Add(tag);
            }
            else
            {
                Block block = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                block.Entities.Add(tag);
                viewportLayout1.Entities.Regen();
            }
            TreeNode node = new TreeNode(tagName, TagNodeImageIndex, TagNodeImageIndex);
            node.Tag = new TreenodeTag(tagName, tag, tag, node.ImageIndex);
            tag._TreeNode = node;
            tagGroup._TreeNode.Nodes.Add(node);
            tagGroup.AddTag(tag);

            // As in the other Add_Tag, the selection is cleared and the group's track redrawn, and
            // true is returned on every path.
            listSelectedNode.Clear();
            Display_TagGroupTrack(tagGroup);

            return true;
        }
        #endregion
    }
}
