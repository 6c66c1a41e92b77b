/*
 * Routes the form's UI events to worker methods of the same form, so each handler here is a thin
 * entry point. The sources are world-tree mouse and drag events, viewport events, ribbon bar items
 * and context-menu items. Most handlers make one call. Some add a follow-up refresh: _machineFrm
 * after an object is created, and the mouse-state buttons after conveyor point commands. A few do
 * the work themselves: confirming before the world is cleared, copying Robox configuration files,
 * starting or killing emulator processes, and opening a help page for the current language. They
 * share state through _CurrentMachine, _Language and the Checked state of menu and bar items,
 * which several handlers read at the moment they fire.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Management;
using System.Net.Sockets;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;

using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using DevExpress.XtraEditors;

using ICSharpCode.SharpZipLib.Core;
using ICSharpCode.SharpZipLib.Zip;



namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 菜单关联调用函数

        #region 世界树及视图事件
        /// <summary>
        /// The world-tree handlers pass sender and arguments through unchanged to methods whose
        /// names differ only by a capital first letter, so any change to tree behaviour belongs in
        /// those targets.
        /// </summary>
        private void treeView_World_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeView_MouseDoubleClick(sender, e);
        }

        private void treeView_World_ItemDrag(object sender, ItemDragEventArgs e)
        {
            TreeView_World_ItemDrag(sender, e);
        }

        private void treeView_World_DragEnter(object sender, DragEventArgs e)
        {
            TreeView_World_DragEnter(sender, e);
        }

        private void treeView_World_DragDrop(object sender, DragEventArgs e)
        {
            TreeView_World_DragDrop(sender, e);
        }

        private void treeView_World_KeyDown(object sender, KeyEventArgs e)
        {
            TreeView_World_KeyDown(sender, e);
        }

        /// <summary>
        /// This handler's parameter is typed EventArgs, not MouseEventArgs, so
        /// ViewportLayout1_Click receives it as EventArgs; the same holds for MouseUp below.
        /// </summary>
        private void viewportLayout1_Click(object sender, EventArgs me)
        {
            ViewportLayout1_Click(sender, me);
        }

        private void viewportLayout1_MouseUp(object sender, EventArgs me)
        {
            ViewportLayout1_MouseUp(sender, me);
        }

        private void viewportLayout1_KeyUp(object sender, KeyEventArgs e)
        {
            ViewportLayout1_KeyUp(sender, e);
        }

        /// <summary>
        /// Double-clicks go to Viewportout1_DoubleClick, whose name does not follow the pattern of
        /// the other forwarders.
        /// </summary>
        private void viewportLayout1_DoubleClick(object sender, EventArgs e)
        {
            Viewportout1_DoubleClick(sender, e);
        }
        #endregion

        #region 前台显示模式(ModeSetPage)
        /// <summary>
        /// The selected bar value reaches View as its string form; if EditValue were null, ToString
        /// would throw before View is called. The same holds for the Display, HideShow and language
        /// handlers below.
        /// </summary>
        private void barView_EditValueChanged(object sender, EventArgs e)
        {
            View(this.barView.EditValue.ToString());
        }

        private void barDisplay_EditValueChanged(object sender, EventArgs e)
        {
            Display(this.barDisplay.EditValue.ToString());
        }

        private void barHideShow_EditValueChanged(object sender, EventArgs e)
        {
            HideShow(this.barHideShow.EditValue.ToString());
        }
        /// <summary>
        /// The chosen language reaches Set_Language as a string, together with a literal true as
        /// the second argument.
        /// </summary>
        private void Language_Set_EditValueChanged(object sender, EventArgs e)
        {
            Set_Language(this.Language_Set.EditValue.ToString(), true);
        }


        #endregion




        #region 文件打开及导出

        /// <summary>
        /// The project file commands forward directly and take no arguments; any file dialogs or
        /// paths are handled inside the Project_ methods.
        /// </summary>
        private void Save_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_Save();
        }
        private void Save_As_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_SaveAs();
        }
        private void Open_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_Open();
        }
        private void Import_Vr_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_Import();
        }
        /// <summary>
        /// The clear runs only when the dialog returns OK; Cancel, or closing the dialog, leaves
        /// the world untouched. The warning text comes from resources and is set before ShowDialog.
        /// </summary>
        private void ClearWorld_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AreYouSureFrm areYouSure = new AreYouSureFrm();
            areYouSure.Content = Properties.Resources.Are_YouSure_ClearWorld;
            if (DialogResult.OK == areYouSure.ShowDialog())
            {
                Project_Clear();
            }
          
        }

        private void Menu_ExportProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_ExportModel();
        }
        private void Menu_PackageProject_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Project_PackageResource();
        }

        #endregion

        #region 机器模型右击菜单
        /// <summary>
        /// The homing animation runs on _CurrentMachine, the shared field that the Robox emulator
        /// handler below also reads for its file names.
        /// </summary>
        private void HomingAnimate_Menu_Click(object sender, EventArgs e)
        {
            Machine_HomingAnimation(_CurrentMachine);
        }

        /// <summary>
        /// The item's Checked value is read at the moment Click fires and passed on as the desired
        /// visibility, so the menu item's state drives the axis display.
        /// </summary>
        private void AxisVisible_Menu_Click(object sender, EventArgs e)
        {
            Machine_AxisVisible(AxisVisible_Menu.Checked);
        }

        private void AxisBoundBoxVisible_Menu_Click(object sender, EventArgs e)
        {
            Machine_AxisBoxVisible(AxisBoundBoxVisible_Menu.Checked);
        }

        private void updateAxesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Machine_AxesUpdate();
        }
        #endregion





        #region 机器Part生成关联

        #region Conveyor
        /// <summary>
        /// The machine form is refreshed only after Conveyor_New returns, so UpdateFrm runs after
        /// the new conveyor has been created.
        /// </summary>
        private void New_Conveyor_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Conveyor_New();

            _machineFrm.UpdateFrm();
        }
        private void BtnNewPathPoint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Set_MouseStateButtons runs after the point command, keeping the ribbon buttons in
            // step with whatever mouse mode the command set.
            Conveyor_NewPathPoint();
            Set_MouseStateButtons();
        }
        private void New_DecidePoint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Conveyor_New_DecidePoint();
            Set_MouseStateButtons();
        }
        #endregion

        #region VR-Flow
        /// <summary>
        /// Process_Open is reached from two places: this ribbon button and the bottom navigation
        /// bar below.
        /// </summary>
        private void FlowLayout_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            Process_Open();

        }
        private void navBarControl_Bottom_ActiveGroupChanged(object sender, NavBarGroupEventArgs e)
        {
            // Only switching to the VR-Flow group of gRoboxFram opens the flow view; switching to
            // any other group does nothing here.
            if (this.navBarControl_Bottom.ActiveGroup == gRoboxFram.navBarGroup_VR_Flow)
            {
                Process_Open();
            }
        }
        #endregion

        #region AGV
        /// <summary>
        /// These handlers are named CheckedChanged but take ItemClickEventArgs, and they forward
        /// without reading any checked state.
        /// </summary>
        private void New_Path_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AGV_New_Path();
        }

        private void Path_Line_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AGV_PathLine_CheckChange();
        }

        private void Path_Arc_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AGV_PathArc_CheckChange();
        }

        private void DecidePt_New_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AGV_Path_NewDecidePoint();
        }

        private void AGV_New_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AGV_Path_NewAGV();
        }

        /// <summary>
        /// Run and Stop forward to Agv_Go and Agv_Stop with no arguments; which AGVs they act on is
        /// decided inside those methods.
        /// </summary>
        private void Agv_Run_Click(object sender, EventArgs e)
        {
            Agv_Go();
        }

        private void Agv_Stop_Click(object sender, EventArgs e)
        {
            Agv_Stop();
        }

        //移除子项
        private void Agv_ClearChildren_Click(object sender, EventArgs e)
        {
            Agv_RemoveChildren();
        }

        private void Agv_World_Home_Click(object sender, EventArgs e)
        {
           
        }
        #endregion

        #region PNF
        /// <summary>
        /// The PNF path buttons switch between line, arc and decide-point modes through their own
        /// Change methods, without reading the button state here.
        /// </summary>
        private void Line_Button_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PNF_PathLine_Change();
        }
        private void Arc_Button_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PNF_PathArc_Change();
        }
        private void Dec_Button_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PNF_PathDecidePoint_Change();
        }

        /// <summary>
        /// As with conveyors, a new PNF system is created before _machineFrm.UpdateFrm runs.
        /// </summary>
        private void Create_PNF_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PNF_System_New();
            _machineFrm.UpdateFrm();
        }
        private void Carrier_Button_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            PNF_Carrier_New();
        }
        private void Pnf_Run_Click(object sender, EventArgs e)
        {
            PNF_System_Run();
        }
        private void Pnf_Stop_Click(object sender, EventArgs e)
        {
            PNF_System_Stop();
        }
        #endregion



        #endregion

        #region 赋值和外摆件添加


        #region 台架配置相关函数


        /// <summary>
        /// This grid handler and barGridNum_EditValueChanged further down both call
        /// Env_GridValue_Change, so either control triggers the same update.
        /// </summary>
        private void barGrid_EditValueChanged(object sender, EventArgs e)
        {
            Env_GridValue_Change();
        }
        #endregion

        #region CAD文件读取
        /// <summary>
        /// Reading a DWG file and toggling its display are separate commands; the toggle forwards
        /// without reading the check item's value.
        /// </summary>
        private void Btn_ReadDWG_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CAD_ReadDwgFile();
        }
        private void Check_ShowDWG_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CAD_DWGShow_Change();
        }
        #endregion


        #region 灯光生成与删除
        /// <summary>
        /// Creating a light comes from a ribbon item, while deleting one comes from a context-menu
        /// item.
        /// </summary>
        private void PartPage__NewLight_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Light_New();
        }

        private void deleteLightMenu_Click(object sender, EventArgs e)
        {
            Light_Delete();
        }
        #endregion

        #region 外围件的生成与删除
        /// <summary>
        /// Accessories follow the same pattern: created from the ribbon and deleted from a context
        /// menu.
        /// </summary>
        private void barButton_AccessoryNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Accessory_New();
        }

        private void deleteAccessory_Click(object sender, EventArgs e)
        {
            Accessory_Delete();
        }
        #endregion




        #region 图片显示
        private void PartPage__NewPicture_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Picture_New();
        }
        private void deletePicture_Click(object sender, EventArgs e)
        {
            Picture_Delete();
        }

        /// <summary>
        /// The clicked item itself is passed as sender, so Picture_Selectable can inspect whichever
        /// menu item raised the event.
        /// </summary>
        private void Selectable_Picture_Click(object sender, EventArgs e)
        {
            Picture_Selectable(sender);
        }
        #endregion

        #region Kanban

        private void PartPage__NewKanBan_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            New_KanBan();

        }
        #endregion

        #region 其他
        /// <summary>
        /// The machine form is refreshed after the piece is inserted, following the same order as
        /// the conveyor and PNF creation handlers.
        /// </summary>
        private void barButtonItem_InsertPiece_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            InsertPiece();
            _machineFrm.UpdateFrm();
        }
        #endregion

        #endregion
        #region CAD/CAM Tab菜单

        #region CAM加工
        private void barButtonItem_CAM_Mill_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The mill window opens only when the static MillFrm._Piece is set. Otherwise a notice
            // built from two resource strings asks the user to select a piece, and the dialog
            // result is ignored.
            if (CAM_Mill.MillFrm._Piece != null)
            {
                _MillCAM_Frm.Show();
                _MillCAM_Frm.UpdateFrm();
            }
            else
            {
                AreYouSureFrm areYouSure = new AreYouSureFrm(true);
                areYouSure.Content = Properties.Resources.Please_Select + Properties.Resources.Resource_Piece;
                areYouSure.ShowDialog();
            }
        }
        #endregion

        #region 喷涂模拟
        private void CADCAMPage__CAM_Paint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Unlike the mill handler, this one calls UpdateFrm before Show and checks no
            // precondition first.
            _PaintCAM_Frm.UpdateFrm();
            _PaintCAM_Frm.Show();
            
        }
        #endregion


        #region Tag功能定制
        /// <summary>
        /// Selection changes in the viewport forward without their event arguments;
        /// Viewport_SelectionChanged works from state it reads itself.
        /// </summary>
        private void viewportLayout1_SelectionChanged(object sender, devDept.Eyeshot.ViewportLayout.SelectionChangedEventArgs e)
        {
            Viewport_SelectionChanged();
        }

        //生成Taggroup
        private void barCheckItem_NewTagGroup_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The command is inserted only when the item becomes checked; unchecking does nothing
            // in this handler.
            if (CADCAMPage__NewTagGroup.Checked == true)
            {
                Insert_TagGroupCommand();
            }
        }

        private void CADCAMPage__EditTag_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Show_TagEditFrm();
        }

        /// <summary>
        /// Public, so it can be called from outside this handler. Checked opens the tag-group
        /// editor through Edit_TagGroup; unchecked hides _TagEdit_Frm, so the form instance stays
        /// available for the next open.
        /// </summary>
        public void Show_TagEditFrm()
        {
            if (CADCAMPage__EditTag.Checked == true)
            {
                Edit_TagGroup();//打开 taggroup 编辑窗口

            }
            else
            {
                this._TagEdit_Frm.Hide();
            }
        }

        private void Undo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Convert.ToInt32 turns a null EditValue into 0, and a non-numeric string throws a
            // FormatException. Redo reads the same field, so both commands use one step count; for
            // example, 3 undoes or redoes three commands.
            int num = Convert.ToInt32(this.barEdit_UndoNum.EditValue);
            Undo_CommandArray(num);
        }

        private void Redo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Redo_CommandArray(Convert.ToInt32(this.barEdit_UndoNum.EditValue));
        }
        #endregion

        private void viewportLayout1_MouseMove(object sender, MouseEventArgs e)
        {
            Viewport_MouseMove(sender, e);
        }

        private void CADCAMPage_ExportRobotProgram_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Export_RobotProgram();
        }
        #endregion
        #region MotionPage_Tab菜单
        private void MotionPage_AddTask_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            // The bar item itself is passed, so New_Task can read or change its state;
            // AddTagToTask below receives its item in the same way.
            New_Task(this.MotionPage_AddTask);
        }

        private void MotionPage_AddTagsToTask_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddTagToTask(this.MotionPage_AddTagsToTask);
        }

        /// <summary>
        /// Removing a whole task and clearing only its units are separate menu commands.
        /// </summary>
        private void Delete_Task_Click(object sender, EventArgs e)
        {
            Remove_Task();
        }

        private void Clear_Taskunits_Click(object sender, EventArgs e)
        {
            ClearTaskUnitsFrom_Task();
        }
        #endregion

        #region CADCAM_Mill_Tab菜单

        /// <summary>
        /// Calibration takes no arguments and works from the form's own state.
        /// </summary>
        private void CADCAMPage_Calibration_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Calibration();
        }

        #endregion


        #region CMACHINEpart_Tab菜单

        #region 滑移台相关

        private void PartPage__DmtNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The slide-table command forwards to Dmt_File_Definiation, the name as it stands.
            Dmt_File_Definiation();
        }
        #endregion

        #region 新建Fence_Project围栏
        private void PartPage__FenceNew_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Fence_New();
        }
        private void deleteFence_Click(object sender, EventArgs e)
        {
            Fence_Delete();
        }
        #endregion

        #endregion

        #region 进行机器人控制器模拟连接检测



        /// <summary>
        /// Each controller menu item starts its own connect routine; none of them reads the item's
        /// Checked state here, unlike the two emulator items below.
        /// </summary>
        private void KebaOnline_Menu_Click(object sender, EventArgs e)
        {
            KebaController_Connect();
        }
        private void ABBOnline_Menu_Click(object sender, EventArgs e)
        {
            ABBController_Connect();
        }

        private void RoboxOnline_Menu_Click(object sender, EventArgs e)
        {
            RoboxController_Connect();
        }
        private void Robox_RteEmulator_Menu_Click(object sender, EventArgs e)
        {
            // Checked prepares and starts the emulator; unchecked kills it. The state is read as
            // it stands when Click fires.
            if (Robox_RteEmulator_Menu.Checked)
            {

                // The source key file is named after _CurrentMachine._LabelName. For a label "M1"
                // this is RoboxOnline\M1_Key.mdb, and it is copied to the fixed name Robox_Key.mdb
                // that the emulator folder holds.
                string rteSr = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxOnline\\" + _CurrentMachine._LabelName + "_Key.mdb";
                string rteDest = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\Robox_RTE\\Robox_Key.mdb";

                if (System.IO.File.Exists(rteSr))
                {
                    // Overwrite is true, so the previous machine's key file is replaced on each
                    // start.
                    System.IO.File.Copy(rteSr, rteDest, true);
                }
                else
                {
                    // A missing key file shows a notice with the machine's NAME and returns, so
                    // neither the .mdf copy nor the emulator start happens.
                    AreYouSureFrm areYouSure = new AreYouSureFrm(true);
                    areYouSure.Content = _CurrentMachine.NAME + "_RTE组态文件" + Properties.Resources.Not_Existed;
                    areYouSure.ShowDialog();
                    return;
                }

                // The .mdf source also comes from _LabelName (for example M1.mdf) and is renamed
                // to Robox_Key.mdf in the emulator folder.
                string dmfSr = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxOnline\\" + _CurrentMachine._LabelName + ".mdf";
                string dmfDest = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\Robox_RTE\\Robox_Key.mdf";


                if (System.IO.File.Exists(dmfSr))
                {
                    System.IO.File.Copy(dmfSr, dmfDest, true);
                }
                else
                {
                    // If the .mdf is missing, the .mdb copied above stays in place and the
                    // emulator is not started.
                    AreYouSureFrm areYouSure = new AreYouSureFrm(true);
                    areYouSure.Content = _CurrentMachine.NAME + "_DMF存储文件" + Properties.Resources.Not_Existed;
                    areYouSure.ShowDialog();
                    return;
                }


                ProcessStartInfo RoboxEmulatorInfo = new ProcessStartInfo();

                // The file name is the whole path: Mono does not look for a relative one in
                // WorkingDirectory.
                RoboxEmulatorInfo.FileName = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\Robox_RTE\\Robox_RTE.exe";
                // The working directory is the emulator's own folder, so files it opens by
                // relative name resolve there.
                RoboxEmulatorInfo.WorkingDirectory = Application.StartupPath
                                                                + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\Robox_RTE";


                Process.Start(RoboxEmulatorInfo);
            }
            else
            {
                // GetProcessesByName takes the name without ".exe". Every process named Robox_RTE
                // is killed, including instances that were not started from this menu.
                Process[] rtes = Process.GetProcessesByName("Robox_RTE");

                foreach (Process rte in rtes)
                {
                    rte.Kill();
                }
            }
        }

        private void Robox_HmiEmulator_Menu_Click(object sender, EventArgs e)
        {

            // The HMI follows the same start and kill pattern as the RTE emulator, but copies no
            // files first.
            if (Robox_HmiEmulator_Menu.Checked)
            {
                ProcessStartInfo RobotHMI_Info = new ProcessStartInfo();

                RobotHMI_Info.FileName = Application.StartupPath + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\RobotHMI\\RobotHMI.exe";
                RobotHMI_Info.WorkingDirectory = Application.StartupPath
                                                                + "\\PluginFolder\\Robox_Project\\RoboxEmulator\\RobotHMI";


                Process.Start(RobotHMI_Info);
            }
            else
            {
                // The variable name comes from the RTE handler, but here the list holds the
                // RobotHMI processes, and every one of them is killed.
                Process[] rtes = Process.GetProcessesByName("RobotHMI");

                foreach (Process rte in rtes)
                {
                    rte.Kill();
                }
            }
        }
        /// <summary>
        /// Returns true at the first listed process whose name equals strexe; strexe is expected
        /// without the ".exe" extension, matching what GetProcessesByName takes.
        /// </summary>
        private bool Check_EXE_Opened(string strexe)
        {
            // The processes are listed by name: their names come with the list, so a process that
            // ends meanwhile throws nothing (under Mono, ProcessName of a listed one that ended did).
            Process[] localByName = Process.GetProcessesByName(strexe);
            for (int i = 0; i < localByName.Length; i++)
            {
                // The == operator compares ordinally and is case-sensitive, so a process whose
                // name differs from strexe only in letter case counts as not open.
                if (localByName[i].ProcessName == strexe)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The two Googol items lead to separate connect routines.
        /// </summary>
        private void GoogolOnline_Menu_Click(object sender, EventArgs e)
        {
            GoogolController_Connect();
        }

        private void GoogolWUHUOnline_Menu_Click(object sender, EventArgs e)
        {
            GoogolWUHUController_Connect();
        }
        #endregion





        #region 辅助Part添加(Tag,wld等)
        #region TagPart及相关函数
        /// <summary>
        /// An AGV path is deleted from the context menu, kept in the tag region although it
        /// concerns AGV paths.
        /// </summary>
        private void deleteAgvPath_Click(object sender, EventArgs e)
        {
            Delete_AgvPath();
        }



        #endregion

        #region WLD插件
        private void barGridNum_EditValueChanged(object sender, EventArgs e)
        {
            Env_GridValue_Change();
        }

        /// <summary>
        /// Setting and clearing weld seams forward without arguments; the seams affected are
        /// decided inside those methods.
        /// </summary>
        private void barButton_SetWeldSeam_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            WeldingSeamSetting();
        }

        private void barButton_ClearWeldSeam_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ClearWeldingSeam();
        }
        #endregion
        #endregion

        #region Part类右击菜单
        #region 物件1

        /// <summary>
        /// Piece deletion is a context-menu command with no arguments.
        /// </summary>
        private void deletePiece_Click(object sender, EventArgs e)
        {
            Piece_Delete();
        }
        #endregion

        #region 机器Part类菜单
        /// <summary>
        /// Machines, conveyors and buffers each have their own clone method, picked by which
        /// context-menu item was clicked.
        /// </summary>
        private void Clone_Menu_Click(object sender, EventArgs e)
        {
            Clone_Machine();
        }

        #region conveyor相关
        private void Clone_Conveyor_Click(object sender, EventArgs e)
        {
            CloneConveyor();
        }
        #endregion

        #region Buffer相关

        private void Clone_Buffer_Click(object sender, EventArgs e)
        {
            CloneBuffer();
        }
        /// <summary>
        /// Clears the parts held by a buffer through Buffer_ClearParts, without removing the buffer
        /// itself.
        /// </summary>
        private void Buffer_ClearPart_Click(object sender, EventArgs e)
        {
            Buffer_ClearParts();
        }

        #endregion

        #region FLANGE相关

        /// <summary>
        /// Adds a stack point to a flange through Add_Flange_StackPoint, with no arguments.
        /// </summary>
        private void Flange_StackPoint_Menu_Click(object sender, EventArgs e)
        {
            Add_Flange_StackPoint();

        }
        #endregion
        #endregion
        #endregion

        #region Appearance_Tab菜单
        /// <summary>
        /// The appearance toggles forward without reading the bar items' checked state; each target
        /// method works it out itself.
        /// </summary>
        private void AppearancePage_LineArrow_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Check_ShowLineDirection();
        }

        private void AppearancePage_FrameShowHide_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {

            FrameShow();

        }


        private void AppearancePage_SnapEnable_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ObjectSnap();
        }
        #endregion

        #region HelpPage菜单
        private void barSubItem_Help_Html_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Only English selects the Help_EN page; every other language value falls through to
            // Help_CN. Process.Start with an .html path hands the file to the shell, which opens
            // it in the default handler for that type.
            if (_Language == EnvironmentLanguage.English)
            {
                Process.Start(Application.StartupPath + @"\Frm_OutsideAided\Help\Help_EN\Index.html");
            }
            else
            {
                Process.Start(Application.StartupPath + @"\Frm_OutsideAided\Help\Help_CN\index.html");
            }
        }







        #endregion

        #endregion

    }
}
