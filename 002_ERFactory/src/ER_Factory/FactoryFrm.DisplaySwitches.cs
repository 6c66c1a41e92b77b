using System;
using System.IO;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

using Tag_Project.Tag;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Win32
        /// <summary>
        /// user32 SendMessage, done with Windows Forms so that it works under Mono too. The world
        /// tree sends WM_VSCROLL (0x115) while dragging: wParam 1 scrolls a line down, 0 a line up.
        /// </summary>
        private IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam)
        {
            TreeView tree = Control.FromHandle(hWnd) as TreeView;
            if (msg == 0x115 && tree != null && tree.TopNode != null)
            {
                TreeNode next = wParam == 1 ? tree.TopNode.NextVisibleNode : tree.TopNode.PrevVisibleNode;
                if (next != null)
                {
                    tree.TopNode = next;
                }
            }
            return IntPtr.Zero;
        }

        /// <summary>
        /// user32 SetParent, done with Windows Forms so that it works under Mono too. A null
        /// parent lays the child over the whole main window (the full-screen view).
        /// </summary>
        private IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent)
        {
            Control child = Control.FromHandle(hWndChild);
            child.Parent = hWndNewParent == IntPtr.Zero ? this : Control.FromHandle(hWndNewParent);
            child.BringToFront();
            return IntPtr.Zero;
        }
        #endregion

        #region 资源图片
        /// <summary>
        /// Gives the viewport toolbar buttons 7 to 20 their pictures, in the order the handlers are
        /// wired in RoboxFrm_Load.
        /// </summary>
        public void SetResourceImage()
        {
            viewportLayout1.ToolBar.Buttons[7].Image = Properties.Resources.ClipePlaneOff;      // 剖切平面
            viewportLayout1.ToolBar.Buttons[8].Image = Properties.Resources.start;              // 仿真开关
            viewportLayout1.ToolBar.Buttons[9].Image = Properties.Resources.Perspective;        // 透视/正交
            viewportLayout1.ToolBar.Buttons[10].Image = Properties.Resources.CenterPlane;       // 面中心
            viewportLayout1.ToolBar.Buttons[11].Image = Properties.Resources.OnPlane;           // 面上点
            viewportLayout1.ToolBar.Buttons[12].Image = Properties.Resources.TagEdgeOn;         // 边上点
            viewportLayout1.ToolBar.Buttons[13].Image = Properties.Resources.TagEdgeMid;        // 边中点
            viewportLayout1.ToolBar.Buttons[14].Image = Properties.Resources.TagEdgeEnd;        // 边端点
            viewportLayout1.ToolBar.Buttons[15].Image = Properties.Resources.ArcCenter;         // 圆弧中心
            viewportLayout1.ToolBar.Buttons[16].Image = Properties.Resources.OnPlane1;          // 面UV点
            viewportLayout1.ToolBar.Buttons[17].Image = Properties.Resources.TwoPointMid;       // 两点中点
            viewportLayout1.ToolBar.Buttons[18].Image = Properties.Resources.ThreePoint;        // 三点
            viewportLayout1.ToolBar.Buttons[19].Image = Properties.Resources.ThreeArcPoint;     // 三点圆心
            viewportLayout1.ToolBar.Buttons[20].Image = Properties.Resources.Mesaurement;       // 测量
        }
        #endregion

        #region 显示开关
        /// <summary>
        /// ERView.DrawOverlay reads AppearancePage_FrameShowHide itself, so the view only has to be
        /// redrawn for the robot base and tool labels to appear or go.
        /// </summary>
        public void FrameShow()
        {
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Shows or hides the text labels of conveyor decide points, AGVs, carriers and the AGV/PNF
        /// decide points, following AppearancePage_LabelShowHide.
        /// </summary>
        public void LabelShow()
        {
            bool bShow = AppearancePage_LabelShowHide.Checked;

            foreach (ConveyorProject.Conveyor cnv in _ConveyorDictionary.Values)
            {
                foreach (ConveyorProject.Cnv_Dec_PtBr point in cnv._DecidePointsList)
                {
                    point._Label.Visible = bShow;
                }
            }

            foreach (PNF_Project.PNF_Path_System pnf in _PNF_PathSystemDictionary.Values)
            {
                foreach (PNF_Project.Carrier carrier in pnf._ListCarrier)
                {
                    carrier._Label.Visible = bShow;
                }
                foreach (PNF_Project.PNF_Dec_PtBr point in pnf._DecidePointsList)
                {
                    point._Label.Visible = bShow;
                }
            }

            foreach (AGV_Project.Agv_Path_System agvPath in _AGV_PathSystemDictionary.Values)
            {
                foreach (AGV_Project.AGV agv in agvPath._ListAGV)
                {
                    agv._Label.Visible = bShow;
                }
                foreach (AGV_Project.Agv_Dec_PtBr point in agvPath._DecidePointsList)
                {
                    point._Label.Visible = bShow;
                }
            }

            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Shows or hides the user coordinate frames; DrawOverlay labels only the visible ones.
        /// </summary>
        public void UserCoorShow()
        {
            bool bShow = AppearancePage_UserCoorShowHide.Checked;

            foreach (BlockReference br in _List_UserCoor)
            {
                br.Visible = bShow;
            }
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Shows or hides the tag icons of every tag group.
        /// </summary>
        public void LaborPointFrameShow()
        {
            bool bShow = AppearancePage_LaborPointShowHide.Checked;

            foreach (TagGroup tagGroup in _TagGroupDictionary.Values)
            {
                foreach (Tag tag in tagGroup._ListTag)
                {
                    tag.Visible = bShow;
                }
            }
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Shows or hides the direction arrows on the tag group paths.
        /// </summary>
        public void Check_ShowLineDirection()
        {
            bool bShow = AppearancePage_LineArrow.Checked;

            foreach (TagGroup tagGroup in _TagGroupDictionary.Values)
            {
                foreach (BlockReference arrow in tagGroup._ListArrow)
                {
                    arrow.Visible = bShow;
                }
            }
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
        }

        /// <summary>
        /// Turns end-point snapping of the path sketching on or off.
        /// </summary>
        public void ObjectSnap()
        {
            viewportLayout1.objectSnapEnabled = AppearancePage_SnapEnable.Checked;
        }
        #endregion

        #region 视口工具栏
        /// <summary>
        /// Toolbar button 16: picks a point on a face by its surface (u, v) position; the frame
        /// takes the surface normal there. Like the other pick buttons it unpushes the rest of
        /// the group 10 to 16.
        /// </summary>
        public void SelectFaceUV_Point_ClickEventHandler(object sender, EventArgs e)
        {
            devDept.Eyeshot.ToolBarButton _ToolBarButton = (devDept.Eyeshot.ToolBarButton)sender;
            if (_ToolBarButton.Pushed)
            {
                _MouseSelectVertexMode = MouseSelectVertexMode.Pt_OnPlane;
                viewportLayout1.SelectionFilterMode = selectionFilterType.Face;
                ChangeActionMode(actionType.SelectVisibleByPickLabel);
                viewportLayout1.StopAnimation();

                viewportLayout1.ToolBar.Buttons[10].Pushed = false;
                viewportLayout1.ToolBar.Buttons[11].Pushed = false;
                viewportLayout1.ToolBar.Buttons[12].Pushed = false;
                viewportLayout1.ToolBar.Buttons[13].Pushed = false;
                viewportLayout1.ToolBar.Buttons[14].Pushed = false;
                viewportLayout1.ToolBar.Buttons[15].Pushed = false;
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

        #region 标签删除
        /// <summary>
        /// Removes the tag at Id from the group, when the group still holds that index.
        /// </summary>
        public void CheckRemoveTag(TagGroup tagGroup, int Id)
        {
            if (Id >= 0 && Id < tagGroup._ListTag.Count)
            {
                Remove_TagAt(tagGroup, Id);
            }
        }
        #endregion

        #region 文件夹
        /// <summary>
        /// Deletes every file and sub folder inside srcPath; the folder itself stays. A folder
        /// that does not exist has nothing to delete.
        /// </summary>
        public void DelectDir(string srcPath)
        {
            DirectoryInfo dir = new DirectoryInfo(srcPath);
            if (!dir.Exists)
            {
                return;
            }
            foreach (FileSystemInfo info in dir.GetFileSystemInfos())
            {
                if (info is DirectoryInfo)
                {
                    ((DirectoryInfo)info).Delete(true);
                }
                else
                {
                    info.Delete();
                }
            }
        }
        #endregion
    }
}
