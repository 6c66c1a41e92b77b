/*
 * Ribbon, context-menu, viewport and editor events of the main form are routed here, and most
 * handlers pass straight on to a helper method of the form. A few handlers act on their own. They
 * switch the mouse mode held in _MouseState, size the three split containers that hold the left,
 * right and bottom navigation panes, and move the user panel in and out of full screen. Others
 * start helper programs from the Libs folder through StartProcess, or write tool-axis and angle
 * choices into CAM_Mill.MillFrm. Pane state lives in the bLeftNavBarExpend, bRightNavBarExpend and
 * bBottomNavBarExpend flags; each pane toggle handler flips its flag before asking a Change_
 * method to apply it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;

using Command_Project;


using Coordinate;
using Part;
using UIControl;

using Entity = devDept.Eyeshot.Entities.Entity;

namespace ER_Factory
{
    public partial class FactoryFrm : RibbonForm
    {
        // 视频教程按钮
        private void barSubItem_Help_Video_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The web address is handed to explorer.exe as its argument, so the shell decides how
            // the page is opened.
            string strAdress = @"https://www.bilibili.com/video/BV11i4y1q7D1";
            Process.Start("explorer.exe", strAdress);
        }
       
        private void Menu_UpgradeProject_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes no arguments; the handler adds no checks of its own before the project
            // upgrade runs.
            Upgrade_Project();
        }


        // 标签图标显示与否
        private void AppearancePage_LaborPointShowHide_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LaborPointFrameShow();
        }

        // 删除当前TCP(从菜单）
        private void deleteTcp_Click(object sender, EventArgs e)
        {
            // These TCP menu handlers pass nothing on, so any choice of which TCP is affected is
            // made inside the called methods.
            RemoveCurrentTcp();
        }
   

        // 设置当前TCP
        private void SetTcp_Click(object sender, EventArgs e)
        {
            SetCurrentTcp();
        }

        // 重命名当前TCP
        private void Tcp_Name_Click(object sender, EventArgs e)
        {
            RenameCurrentTcp();
        }

     
        /// <summary>
        /// 移动当前TCP
        /// </summary>
        private void TranslateTcp_Click(object sender, EventArgs e)
        {
           TranslateCurrentTcp();
        }       

        // 设置工具堆垛参考点
        private void TCP_Set_StackPoint_Click(object sender, EventArgs e)
        {
            // Like the TCP handlers above, this carries no data from the click; the helper works
            // out what it acts on.
            TCP_AddStackPoint();
        }

      

        // 移动基坐标系原点
        private void TranslationBaseFrameMenu_Click(object sender, EventArgs e)
        {
            TranslateBaseFrame();
        }

        private void AGVPage_NewController_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        // 环境物体移动距离修改
        private void barMoveStep_EditValueChanged(object sender, EventArgs e)
        {
            // Fires on every edit of the step box; nothing from the event is passed, so the helper
            // must read the new value itself.
            Env_TranslationValue_Change();
        }

        // 环境物体旋转角度修改
        private void barRatateStep_EditValueChanged(object sender, EventArgs e)
        {
            Env_RotationValue_Change();
        }

        // 清除“尺寸“
        private void ToolMenu_ClearDimension_Click(object sender, EventArgs e)
        {
            Clear_Dimensions();
        }

        #region 相机拍照功能
        
        /// <summary>
        /// 命令：开始拍照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButton_StartCapture_ItemClick(object sender, ItemClickEventArgs e)
        {
            
        }

        /// <summary>
        /// 命令：拍照暂停
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barCheckItem_Pause_CheckedChanged(object sender, ItemClickEventArgs e)
        {
           
        }

        /// <summary>
        /// 命令：打开拍照功能视频教程
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barCheckItem_CaptureFolder_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // This handler is bound to the capture-folder item, yet it only opens a tutorial web
            // address through explorer.exe, the same way the help item does.
            string strAdress = @"https://www.bilibili.com/video/BV1ve41177q6?p=62";
            Process.Start("explorer.exe", strAdress);
        }

        /// <summary>
        /// 命令：停止拍照
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButton_StopCapture_ItemClick(object sender, ItemClickEventArgs e)
        {
          
        }

        /// <summary>
        /// 保存相机位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem_RecordCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The camera-list handlers here carry no data. Saving, deleting, clearing, playback
            // and file save or load are all done by the called helpers.
            Save_CurrentCamera();
        }

        /// <summary>
        /// 删除当前相机位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem_DeleteCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            Delete_CurrentCamera();
        }

        /// <summary>
        /// 清除所有相机位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barButtonItem_ClearCameras_ItemClick(object sender, ItemClickEventArgs e)
        {
            Clear_AllCamera();
        }

        private void barButton_StartPlayCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            Start_PlayCamera();
        }

        private void barButton_StopPlayCamera_ItemClick(object sender, ItemClickEventArgs e)
        {
            Stop_PlayCamera();
        }

        private void barButton_SaveCameras_ItemClick(object sender, ItemClickEventArgs e)
        {
            Save_ListCamera();
        }

        private void barButton_LoadCameras_ItemClick(object sender, ItemClickEventArgs e)
        {
            Load_ListCamera();
        }

        /// <summary>
        /// 使能相机间动画
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barEditItem_CameraAnimate_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The check state is read after the click has changed it, so the helper gets the new
            // on or off value.
            SetAnimationCameraEnable(barEditItem_CameraAnimate.Checked);
        }

        /// <summary>
        /// 更改相机动画时间
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barEditItem_AnimateCameraDuration_EditValueChanged(object sender, EventArgs e)
        {
            // EditValue is turned to text and parsed with the current culture. It is then scaled
            // by 1000 and cast, which drops any fraction: 1.5 gives 1500, and 0.0004 gives 0.
            double dJournalTime = Convert.ToDouble(barEditItem_AnimateCameraDuration.EditValue.ToString());
            int iTime = (int)(dJournalTime * 1000);
            SetAnimationCameraDuration(iTime);
        }
       
        /// <summary>
        /// 用鼠标滚轮选择相机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barEditItem_CameraList_EditValueChanged(object sender, EventArgs e)
        {
            // The editor text is parsed as an integer and used as the camera index; for example,
            // "3" calls SetCameraAt(3).
            int iCameraIndex = Convert.ToInt32(barEditItem_CameraList.EditValue.ToString());
            SetCameraAt(iCameraIndex);
        }

        # endregion 

     
        private void viewportLayout1_CameraMoveBegin(object sender, ViewportLayout.CameraMoveEventArgs e)
        {
            // Begin and End bracket a camera move. The status is set true when the move starts and
            // false when it ends, so it tells whether a move is in progress.
            SetCameraMovingStatus( true );
        }

        private void viewportLayout1_CameraMoveEnd(object sender, 
            ViewportLayout.CameraMoveEventArgs e)
        {
            SetCameraMovingStatus( false );
        }

        /// <summary>
        /// 插入机器人TCP标签
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CADCAMPage__LoadTagFile_ItemClick(object sender, ItemClickEventArgs e)
        {
            Insert_Robotics_Tcp_Tag();
        }

      
        /// <summary>
        /// 标签添加命令
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CADCAMPage__NewTag_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The check state after the click decides the path. Checked starts tag insertion
            // through Insert_TagCommand.
            if (CADCAMPage__NewTag.Checked)
            {
                Insert_TagCommand();
            }
            else
            {
                // Unchecking resets the mode only while the mouse is still in New_Tag mode, so a
                // different mode that has taken over since is left untouched.
                if (_MouseState._MouseState == MouseState.New_Tag)
                {
                    _MouseState._MouseState = MouseState.Nothing;

                    // The target tag group, the waiting tag step and the prompt text are cleared
                    // together with the mouse state, so the next insertion starts with nothing
                    // left over.
                    _InsertTag_AimTagGroup = null;
                    _CurrentCommand = null;

                    Prompt_Information.Text = "";
                }
            }

            // Runs on both paths so the mouse-state buttons match whatever state results.
            Set_MouseStateButtons();
        }

      
        /// <summary>
        /// Homing桁架运动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HomingPieceAnimate_Menu_Click(object sender, EventArgs e)
        {
            Piece_HomingAnimation();
        }


        /// <summary>
        /// 边框可视
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BoundBoxVisible_Menu_Click(object sender, EventArgs e)
        {
            // The menu item's check state is passed through unchanged, so the bounding box follows
            // the check mark.
            Piece_BoxVisible(BoundBoxVisible_Menu.Checked);
        }


        /// <summary>
        /// PLC连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessPage_PLC_Connect_ItemClick(object sender, ItemClickEventArgs e)
        {
           
        }


        /// <summary>
        ///  PLC断开连接
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ProcessPage_PLC_DisConnect_ItemClick(object sender, ItemClickEventArgs e)
        {
            

        }

        /// <summary>
        /// 删除轴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Del_AxisMenu_Click(object sender, EventArgs e)
        {
            // Passes no arguments; the helper decides which axis is current and removes it.
            Del_CurrentAxis();
        }



        /// <summary>
        /// 删除当前堆垛
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Delete_Stack_Menu_Click(object sender, EventArgs e)
        {
            RemoveCurrentStack();
        }

        /// <summary>
        /// 平移当前堆垛
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Translate_Stack_Click(object sender, EventArgs e)
        {
            TranslateCurrentStack();
        }

       
        // 绘制圆弧时，设置圆弧切向量
        private void AGVPage_Path_Arc_TangentVector_EditValueChanged(object sender, EventArgs e)
        {
            // The tangent vector is passed on as the editor's text. This AGV editor and the PNF
            // editor further down both feed SetDrawingArcTagent.
            SetDrawingArcTagent(AGVPage_Path_Arc_TangentVector.EditValue.ToString());
        }

        /// <summary>
        /// 平面可以拖动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppearancePage_ClipMovable_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Only the flag is stored here. Nothing in the scene moves on this click.
            _bClipPlane_Movable = AppearancePage_ClipMovable.Checked;
        }

        // 删除路径
        private void deletePnfPath_Click(object sender, EventArgs e)
        {
            Delete_PnfPath();
        }

   

        /// <summary>
        /// 清除零件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_Pnf_Clear_Parts_Click(object sender, EventArgs e)
        {
            Pnf_Clear_Parts();
        }

        /// <summary>
        /// 启动 物流线监测 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_Pnf_Monitor_Click(object sender, EventArgs e)
        {
            // Passes straight on to Pnf_Monitor; the handler itself starts nothing and keeps no
            // state.
            Pnf_Monitor();
        }

        /// <summary>
        /// label显示控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppearancePage_LabelShowHide_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            LabelShow();
        }
  
        /// <summary>
        /// 复制当前物料投放线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Menu_Pnf_Clone_Click(object sender, EventArgs e)
        {
            // Passes no arguments; the helper decides which material line is cloned.
            Clone_Pnf();
        }

         
 
        /// <summary>
        /// 开启软件
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="args"></param>
        /// <returns></returns>
        public bool StartProcess(string filename, string[] args)
        {
            try
            {
                // Each argument is followed by a space and the result is trimmed. So {"a","b"}
                // gives "a b", and {""} gives "", which starts the program with no arguments.
                string arg = "";
                foreach (string s in args)
                {
                    arg = arg + s + " ";
                }
                arg = arg.Trim();
                Process pr = new Process();
                ProcessStartInfo prStart = new ProcessStartInfo(filename, arg);
                pr.StartInfo = prStart;
                // With UseShellExecute off, filename must name an executable to run directly; a
                // document path would not be opened through its associated program.
                pr.StartInfo.UseShellExecute = false;
                // The process is started and left running. Its handle is never waited on, and its
                // exit code is never read, so it is released at once.
                pr.Start();
                pr.Dispose();
                return true;
            }
            catch (Exception ex)
            {
                // Any exception inside the try lands here, including a missing file or a null args
                // array. The exception message is appended to the resource text and shown in a
                // modal dialog, and the method then returns false.
                AreYouSureFrm frm = new AreYouSureFrm( true );
                frm.Content = ER_Factory.Properties.Resources.Error_StartProcess + ex.Message;
                frm.ShowDialog();
            }
            return false;
        }

        /// <summary>
        /// 调用其他软件打开文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CADCAMPage__Simplify_ItemClick(object sender, ItemClickEventArgs e)
        {
            // A one-element array holding "" is what StartProcess turns into an empty argument
            // string.
            string[] empty = new string[1];
            empty[0] = "";

            // The path is built from the folder the application started from, plus the Libs
            // subfolder.
            string ExePath = Application.StartupPath + @"\Libs\RobotMath.exe";
            try
            {
                // The bool result is not used here; StartProcess shows its own dialog when
                // starting fails.
                StartProcess(ExePath, empty);    
            }
            catch ( Exception )
            {
                AreYouSureFrm frm = new AreYouSureFrm( true );
                frm.Content = ExePath + ER_Factory.Properties.Resources.Not_Existed;
                frm.ShowDialog();
            }
        }

        private void CADCAMPage__NewTag_CheckedChanged(object sender, ItemClickEventArgs e)
        {

        }

        /// <summary>
        /// 键盘动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void viewportLayout1_KeyDown(object sender, KeyEventArgs e)
        {
            // Key presses on the viewport are handed to Main_Frame_KeyDown with the same sender
            // and event args.
            Main_Frame_KeyDown(sender, e);
        }

        private void AppearancePage_HideSmallSize_EditValueChanged(object sender, EventArgs e)
        {
            // The editor value is parsed as integer text and assigned to the viewport's SmallSize.
            int iSize = Convert.ToInt32(AppearancePage_HideSmallSize.EditValue.ToString());
            viewportLayout1.SmallSize= iSize;
        }

        // 绘制圆弧时，设置圆弧切向量
        private void PNFPage_Path_Arc_TangentVector_EditValueChanged(object sender, EventArgs e)
        {
            SetDrawingArcTagent(PNFPage_Path_Arc_TangentVector.EditValue.ToString());
        }
        
        private void CADCAMPage_Gocator_ItemClick( object sender, ItemClickEventArgs e )
        {
            // Both this item and the next only show the edition-requirement message in a modal
            // dialog, then return.
            AreYouSureFrm sureFrm = new AreYouSureFrm(true);
            sureFrm.Content = ER_Factory.Properties.Resources.Edition_Requirement;
            sureFrm.ShowDialog();
            return;
        }

        private void CADCAMPage_RobotMoveCameraData_ItemClick( object sender, ItemClickEventArgs e )
        {
            AreYouSureFrm sureFrm = new AreYouSureFrm(true);
            sureFrm.Content = ER_Factory.Properties.Resources.Edition_Requirement;
            sureFrm.ShowDialog();
            return;
        }

        /// <summary>
        /// 调用反走样设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AppearancePage_AntiAliase_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Anti-aliasing follows the check state directly; there is no other step.
            viewportLayout1.AntiAliasing = AppearancePage_AntiAliase.Checked;
        }

        private void AppearancePage_UserCoorShowHide_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // Passes no state; UserCoorShow reads whatever it needs itself.
            UserCoorShow();
        }

        /// <summary>
        /// 新建用户坐标系
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PartPage__UserCoorNew_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The command is built from gRoboxFram and the transformation of its forecast track
            // point. The object is not stored, so the form keeps no reference to it.
            Command_Project.Command.AddUserCoorCommand com = new Command_Project.Command.AddUserCoorCommand(gRoboxFram, gRoboxFram._TrackPt_Forecast.Transformation);
        }

        private void deleteUserCoor_Click( object sender, EventArgs e )
        {
            // When no user coordinate system is current, the click does nothing.
            if (_Current_UserCoor != null)
            {
                // The remove command takes a list, so the single current reference is wrapped in a
                // one-item list.
                List<devDept.Eyeshot.Entities.BlockReference> list = new List<devDept.Eyeshot.Entities.BlockReference>();
                list.Add(_Current_UserCoor);
                Command_Project.Command.RemoveUserCoorCommand com = new Command_Project.Command.RemoveUserCoorCommand(gRoboxFram, list);
            }                                     
        }



        /// <summary>
        /// 创建几何基本体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barGeometry_Box_ItemClick(object sender, ItemClickEventArgs e)
        { 
           FrmGeometry_Primitive form = new FrmGeometry_Primitive();
           
           // Only an OK result creates geometry; any other dialog result discards the values
           // entered.
           DialogResult result = form.ShowDialog();

            if (result == DialogResult.OK)
            {
                // Every dimension the dialog collects is passed whatever primitive type was
                // picked, after the name, color and type.
                Create_GeometryPrimitive(
                    form._Name,
                    form._Color,  
                    form._PrimitiveType,
                    form._BoxLength,
                    form._BoxWidth,
                    form._BoxHeight,

                    form._ConeBaseRadius,
                    form._ConeTopRadius,
                    form._ConeHeight,

                    form._CylinderRadius,
                    form._CylinderHeight,

                    form._SphereRadius,

                    form._TorusMajorRadius,
                    form._TorusMinorRadius);
            }            
        }

        private void barCheck_FastZPR_CheckedChanged( object sender, ItemClickEventArgs e )
        {
            // The minimum frame rate is 15 when checked and 0 when not. Each branch calls
            // Invalidate to ask for a repaint with the new setting.
            if ( barCheck_FastZPR.Checked )
            {
                viewportLayout1.MinimumFramerate = 15;
                viewportLayout1.Invalidate();
            }
            else
            {
                viewportLayout1.MinimumFramerate = 0;
                viewportLayout1.Invalidate();
            }
        }

        private void MotionPage_Machine_Type_ItemClick(object sender, ItemClickEventArgs e)
        {

        }

        private void viewportLayout1_DragEnter(object sender, DragEventArgs e)
        {
            
        }

        /// <summary>
        /// 设置工人目标位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MotionPage_AddTagToTask_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            // The state comes from MotionPage_HumanTargetPosition rather than from the sender.
            // When checked, the mouse enters Worker_Target mode.
            if (MotionPage_HumanTargetPosition.Checked)
            {
                _MouseState._MouseState = MouseState.Worker_Target;
            }
            else
            {
                // Unchecking sets Nothing whatever mode was active. The tag handler above checks
                // the current mode first; this one does not.
                _MouseState._MouseState = MouseState.Nothing;
            }
        }

      

        /// <summary>
        /// 调用几何建模软件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barGeometry_ER_Solid_ItemClick(object sender, ItemClickEventArgs e)
        {
            string[] empty = new string[1];
            empty[0] = "";

            // Same launch pattern as the RobotMath helper, here for ER_Solid.exe under Libs.
            string ExePath = Application.StartupPath + @"/Libs/ER_Solid.exe";
            try
            {
                StartProcess(ExePath, empty);
            }
            catch (Exception)
            {
                AreYouSureFrm frm = new AreYouSureFrm(true);
                frm.Content = ExePath + ER_Factory.Properties.Resources.Not_Existed;
                frm.ShowDialog();
            }
        }

     
        /// <summary>
        /// 切换全屏窗口显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolMenu_ZoomScreen_Click(object sender, EventArgs e)
        {
            // The menu item toggles its own check mark, and the new state picks the branch below.
            ToolMenu_ZoomScreen.Checked = !ToolMenu_ZoomScreen.Checked;

            // 全屏
            if (ToolMenu_ZoomScreen.Checked)
            {
                // The panel is undocked and pinned to the top-left corner. It is sized to the
                // primary screen's full width and to the height of its working area, which leaves
                // out space the taskbar takes.
                splitContainer_User.Dock = DockStyle.None;
                splitContainer_User.Left = 0;
                splitContainer_User.Top = 0;
                splitContainer_User.Width = Screen.PrimaryScreen.Bounds.Width;
                splitContainer_User.Height = Screen.PrimaryScreen.WorkingArea.Height;

                // SetParent is given a zero parent handle. Setting the splitter to the full width
                // then gives the first panel the whole width.
                SetParent(splitContainer_User.Handle, IntPtr.Zero);
                splitContainer_User.SplitterDistance = splitContainer_User.Width;
            }
            // 还原
            else
            {
                // Restore docks the panel again and hands its handle back to Panel2 of
                // splitContainer_Middle. The splitter goes to four fifths of the width,
                // multiplying before dividing: a width of 1500 gives 1200, and 1001 gives 800.
                splitContainer_User.Dock = DockStyle.Fill;
                SetParent(splitContainer_User.Handle, splitContainer_Middle.Panel2.Handle);
                splitContainer_User.SplitterDistance = splitContainer_User.Width * 4 / 5;
            }
        }

        private void navBarControl_Resource_NavPaneStateChanged(object sender, EventArgs e)
        {
            // The flag is flipped before the call. Change_LeftNavBarExpend then stores it again,
            // so a direct caller of that method keeps the flag in step as well.
            bLeftNavBarExpend = !bLeftNavBarExpend;

            Change_LeftNavBarExpend(bLeftNavBarExpend);
        }

        /// <summary>
        /// 更改NavBar的状态
        /// </summary>
        /// <param name="bExpended"></param>
        public void Change_LeftNavBarExpend(bool bExpended)
        {
            if (bExpended)
            {
                // Expanded gives the left pane a fixed 320; collapsed sets the distance to 0,
                // leaving the left pane with no width.
                splitContainer_Middle.SplitterDistance = 320;
            }
            else
            {
                splitContainer_Middle.SplitterDistance = 0;
            }

            bLeftNavBarExpend = bExpended;
        }

        // NavigationBar右边导航条的状态切换
        private void navBarControl_NavPaneStateChanged(object sender, EventArgs e)
        {
            bRightNavBarExpend = !bRightNavBarExpend;

            Change_RightNavBarExpend(bRightNavBarExpend);
        }

        /// <summary>
        /// 更改右边导航条的状态
        /// </summary>
        /// <param name="bExpended"></param>
        public void Change_RightNavBarExpend(bool bExpended)
        {
            if (bExpended)
            {
                // The right pane is measured from the right edge: a width of 1600 gives a distance
                // of 1280, leaving 320 for the pane. Collapsed puts the splitter at the full
                // width.
                splitContainer_User.SplitterDistance = splitContainer_User.Width - 320;
            }
            else
            {
                splitContainer_User.SplitterDistance = splitContainer_User.Width;
            }

            bRightNavBarExpend = bExpended;
        }

        // NavigationBar下边导航条的状态切换
        private void navBarControl_Bottom_NavPaneStateChanged(object sender, EventArgs e)
        {
            bBottomNavBarExpend = !bBottomNavBarExpend;

            Change_BottomNavBarExpend(bBottomNavBarExpend);
        }

        /// <summary>
        /// 更改下边导航条的状态
        /// </summary>
        /// <param name="bExpended"></param>
        public void Change_BottomNavBarExpend(bool bExpended)
        {
            if (bExpended)
            {
                // The bottom pane gets 420 from the bottom: a height of 900 gives a distance of
                // 480. Collapsed puts the splitter at the full height.
                splitContainer_Center.SplitterDistance = splitContainer_Center.Height - 420;
            }
            else
            {
                splitContainer_Center.SplitterDistance = splitContainer_Center.Height;
            }

            bBottomNavBarExpend = bExpended;
        }

        /// <summary>
        /// 运动-- 碰撞检测
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MotionPage_ButtonItem_Collision_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Passes no arguments; collision checking is left wholly to the helper.
            Collision_Dectet();
        }

        #region 加入刀具时需要添加的响应响应函数

        /// <summary>
        ///  STP实体精度控制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Comb_BrepDisplayAccuracy_EditValueChanged(object sender, EventArgs e)
        {
            // The cast expects the EditValue to hold a string. A label that matches none of the
            // cases leaves the display accuracy as it was.
            string strDisplayAccuracy = (string) Comb_BrepDisplayAccuracy.EditValue;

            switch (strDisplayAccuracy)
            {
                // Each case passes the millimetre figure written in its own label, from 0.0001 to
                // 10000. The cases are not listed in order of size.
                case @"高精度(0.1mm)":
                {
                    StpModelDisplayAccuracy(0.1);
                    break;
                }
                case @"中精度(1mm)":
                {
                    StpModelDisplayAccuracy(1);
                    break;
                }
                case @"低精度(10mm)":
                {
                    StpModelDisplayAccuracy(10);
                    break;
                }
                case @"高精度(0.01mm)":
                {
                    StpModelDisplayAccuracy(0.01);
                    break;
                }
                case @"中低精度(100mm)":
                {
                    StpModelDisplayAccuracy(100);
                    break;
                }
                case @"高精度(0.001mm)":
                {
                    StpModelDisplayAccuracy(0.001);
                    break;
                }
                case @"中低精度(1000mm)":
                {
                    StpModelDisplayAccuracy(1000);
                    break;
                }
                case @"高精度(0.0001mm)":
                {
                    StpModelDisplayAccuracy(0.0001);
                    break;
                }
                case @"中低精度(10000mm)":
                {
                    StpModelDisplayAccuracy(10000);
                    break;
                }
            }
        }

        /// <summary>
        /// 刀具Z轴正方向选择
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void comboBoxEdit_ZDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected index is stored as it is, so a choice's position in the combo list is
            // the direction value the CAM code receives.
            CAM_Mill.MillFrm._ToolEdgeBr_Z_Dir = comboBoxEdit_ZDirection.SelectedIndex;
        }

        private void comboBox_PtKind_SelectedIndexChanged( object sender, EventArgs e )
        {
            // The list position becomes the motion-type value as a Byte; for example, the third
            // entry gives 2.
            _CurrentTagMotionType = (Byte) comboBox_PtKind.SelectedIndex;
        }

        private void comboBoxEdit_XDirection_SelectedIndexChanged(object sender, EventArgs e)
        {
            CAM_Mill.MillFrm._ToolEdgeBr_X_Dir = comboBoxEdit_XDirection.SelectedIndex;
        }

        private void comboBoxEdit_Rotate_Around_SelectedIndexChanged(object sender, EventArgs e)
        {
            CAM_Mill.MillFrm._Rotate_Around_Axis = comboBoxEdit_Rotate_Around.SelectedIndex;
        }


        private void Loop_Rotate_A_TextChanged(object sender, EventArgs e)
        {
            // Empty text returns at once, so the previous angle stays in place.
            if (Loop_Rotate_A.Text.Length == 0)
            {
                return;
            }

            // A lone minus sign, the start of a negative number being typed, is also skipped.
            if (Loop_Rotate_A.Text.Length == 1)
            {
                if (Loop_Rotate_A.Text[0] == '-')
                {
                    return;
                }
            }
            
            // Any other text that is not yet a number, such as "." or "1-", is waited over too.
            double angle;
            // Only a successful parse, using the current culture, overwrites the angle: "-30"
            // stores -30. Text that fails to parse keeps the last good value.
            if (double.TryParse(Loop_Rotate_A.Text, out angle))
                CAM_Mill.MillFrm._Rotate_X_Angle = angle;
        }
        #endregion
    }
}
