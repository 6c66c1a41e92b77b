/*
 * Drives the project tree of the factory form: clicking a node finds the scene object behind it,
 * highlights that object's block reference, and shows the object in propertyGrid1 or opens a
 * context menu for it. Each node's TreenodeTag supplies an object, a block reference and a name;
 * AssemblyBrowser looks the name up once per object kind, and every hit is remembered in a
 * matching _Current… field for later menu commands. Left clicks also keep a Ctrl-built
 * multi-selection in listSelectedNode and feed the machine-part dialog, right clicks choose the
 * menu, and double clicks open a conveyor editor or run an AGV path to a pose. The menus opened
 * here act on the _Current… fields, so the MouseDown handler has to set those fields first. Drag
 * handlers let nodes be dragged as moves and scroll the tree when the cursor nears its top or
 * bottom edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept;
using devDept.Geometry;
using devDept.Graphics;
using blk = devDept.Eyeshot.Block;
using CMachine_part;
using static PNF_Project.PNF_Path_System;
using System.Security.Cryptography;

namespace ER_Factory
{
    public partial class FactoryFrm
    {
        #region 点击项目树显示属性窗口

        /// <summary>
        /// Handles both buttons in one pass: it updates the tree highlighting, builds the node's
        /// path text, and then dispatches on the node's TreenodeTag to the object kinds below.
        /// </summary>
        private void TreeView_MouseDown(object sender, MouseEventArgs e)
        {
            Point mousePoint = new Point(e.X, e.Y);
            TreeNode targetNode = treeView_World.GetNodeAt(e.X, e.Y);
            // Cleared before any lookup. A click that returns early, or whose node matches no
            // known kind, therefore leaves the grid empty instead of showing the previous object.
            propertyGrid1.SelectedObjects = null;
            propertyGrid1.Tag = "";

            //1st, Check if the target node have been selected by mouse
            if (targetNode != null)
            {
                if (e.Button == MouseButtons.Left)
                {
                    // Only a left click inside the node's own bounds changes the selection. Any
                    // other point reported for the node takes the else branch, which drops the
                    // multi-selection and ends the handler.
                    Rectangle rect = new Rectangle(targetNode.Bounds.Left, targetNode.Bounds.Top, targetNode.Bounds.Width, targetNode.Bounds.Height);
                    if (rect.Contains(e.X, e.Y))
                    {
                        //選取點中的node
                        // The first click, with no node selected yet, selects its node too.
                        if (treeView_World.SelectedNode != targetNode)
                        {
                            // The old selection's highlight goes back to the tree background
                            // before Tan marks the new node, so only one node shows the
                            // single-selection colour.
                            if (treeView_World.SelectedNode != null)
                                treeView_World.SelectedNode.BackColor = treeView_World.BackColor;
                            treeView_World.SelectedNode = targetNode;
                            targetNode.BackColor = Color.Tan;
                        }
                    }
                    else
                    {
                        //取消之前已選取點中的nodes背景色
                        foreach (TreeNode treeNodeOld in listSelectedNode)
                        {
                            // A click beside the label cancels the whole Ctrl multi-selection.
                            // Every listed node gets the tree background back and the list is
                            // emptied. Returning here skips the property grid and the menus
                            // entirely.
                            treeNodeOld.BackColor = treeView_World.BackColor;
                        }
                        listSelectedNode.Clear();
                        return;
                    }
                }
            }

            //2nd, Check the current selected node
            TreeNode treeNodeSelected = treeView_World.SelectedNode;
            // Only a left click on a label changes the selection. Right clicks, and clicks that
            // hit no node, act on whatever node was already selected, so they can still open that
            // node's menu.
            if (treeNodeSelected != null)
            {
                treeView_World.SelectedNode = treeNodeSelected;

                // Only works for multiple selections
                //判斷是否建值為Keys.Control按鍵按住時點選的節點.
                if ((Control.ModifierKeys & Keys.Control) == Keys.Control)
                {
                    // With Ctrl held, the node is appended on every click, so clicking the same
                    // node twice lists it twice. All listed nodes are repainted AliceBlue, which
                    // replaces the Tan set above.
                    listSelectedNode.Add(treeNodeSelected);
                    foreach (var item in listSelectedNode)
                    {
                        item.BackColor = Color.AliceBlue;
                    }
                }
            }
            else
            {
                return;
            }

            TreeNode selectedNode = treeView_World.SelectedNode;
            string nodeFullName = selectedNode.Text;
            string nodefullText = "";
            // Walks up to the root and appends each ancestor after a backslash, so the path reads
            // leaf first. Example: node Axis1 under Robot1 under Machines gives nodeFullName
            // "Axis1\Robot1\Machines" and nodefullText "\Robot1\Machines", which leaves out the
            // node's own text.
            for (TreeNode fatherNode = selectedNode.Parent; fatherNode != null; fatherNode = fatherNode.Parent)
            {
                nodeFullName = nodeFullName + "\\" + fatherNode.Text;
                nodefullText = nodefullText + "\\" + fatherNode.Text;
            }
            Block selectedBlock = null;

            // The tag's _Object, _Br and _Name drive every lookup below. A node without a tag ends
            // the handler here, after the highlighting above has already been applied.
            TreenodeTag treenodeTag = (TreenodeTag)selectedNode.Tag;
            if (treenodeTag == null) return;
            Object _Object = treenodeTag._Object;
            BlockReference _Br = treenodeTag._Br;
            string blName = treenodeTag._Name;

            // Left click path. Its results are the machine-part dialog contents, the toggled block
            // selections, the _Current… fields and the property grid.
            if (e.Button == MouseButtons.Left && _Object != null)
            {
                this.Command_Operation_During(selectedNode, _Object);
                #region// CMachine
                // The block found by _Name decides how the machine-part dialog is filled. While
                // the mouse state is New_Link_Select_MachineFather, this click picks the father
                // block for a new link and the state returns to Nothing, so the pick uses up only
                // one click.
                selectedBlock = AssemblyBrowser.FindBlock(blName);
                if (_MouseState._MouseState == MouseState.New_Link_Select_MachineFather &&
                        selectedBlock != null)
                {
                    _machine_partDlg.Machine_Name.Text = nodeFullName;
                    _machine_partDlg.Machine_Name.BackColor = Color.BurlyWood;
                    _machine_partDlg._FatherBlock = selectedBlock;
                    _MouseState._MouseState = MouseState.Nothing;
                }
                else if (selectedBlock != null)
                {
                    _machine_partDlg.Machine_Name.Text = nodeFullName;
                    _machine_partDlg.Machine_Name.BackColor = Color.BurlyWood;
                    _machine_partDlg._FatherBlock = selectedBlock;
                    // Otherwise the dialog points at the clicked block, and is then overridden if
                    // the path resolves to an axis under _MachinesRootNode. In that case the text
                    // becomes the ancestor path without its leading backslash, the father block
                    // comes from the axis's machine part, and UpdateFrm loads that part.
                    CAxis.CAxis axisBlock = AssemblyBrowser.FindAxisFromMachineRoot(_MachinesRootNode, nodeFullName);
                    if (axisBlock != null)
                    {
                        if (axisBlock != null)
                        {
                            // Drops the leading backslash, e.g. "\Robot1\Machines" becomes
                            // "Robot1\Machines".
                            nodefullText = nodefullText.Substring(1, nodefullText.Length - 1);
                            _machine_partDlg.Machine_Name.Text = nodefullText;
                            _machine_partDlg.Machine_Name.BackColor = Color.BurlyWood;
                            _machine_partDlg._FatherBlock = axisBlock._MachinePart._FatherBlock;

                            _machine_partDlg.UpdateFrm(axisBlock._MachinePart);
                        }
                    }
                }

                // Set by whichever lookup below succeeds. Each kind is checked independently, so
                // if a name matched several kinds, the last match would own the grid.
                bool PropertyGridVisible = false;

                CMachine Machine = null;
                Machine = AssemblyBrowser.FindMachine(blName);
                if (Machine != null)
                {
                    Object[] Machines = new Object[1];
                    Machines[0] = Machine;

                    // Every kind below follows this pattern: toggle the clicked object's
                    // block-reference selection, deselect the previous current object of that kind
                    // if it differs, record the clicked one as current, and show it alone in the
                    // grid with a Tag naming its kind. Clicking the same item again toggles its
                    // highlight off.
                    Machine._br.Selected = !Machine._br.Selected;
                    if (_CurrentMachine != null)
                    {
                        if (_CurrentMachine != Machine)
                        {
                            _CurrentMachine._br.Selected = false;
                        }
                    }

                    // Teach and jog start only when no machine was current before this click.
                    // _CurrentMachine is assigned before each call. If both items are checked,
                    // only Teach_Machine runs, because _CurrentMachine is no longer null at the
                    // jog test. Later clicks switch machines without starting either mode.
                    if (this.MotionPage_CheckItem_Teach.Checked && _CurrentMachine == null)
                    {
                        _CurrentMachine = Machine;
                        Teach_Machine();
                    }
                    if (this.MotionPage_CheckItem_Jog.Checked && _CurrentMachine == null)
                    {
                        _CurrentMachine = Machine;
                        Jog_Machine();
                    }
                    // From here on, the clicked machine is the target of the machine context menu
                    // and of the connection-status update.
                    _CurrentMachine = Machine;
                    propertyGrid1.SelectedObjects = Machines;
                    propertyGrid1.Tag = "Machine";

                    PropertyGridVisible = true;
                }

                #endregion// CMachine
                #region// conveyor
                ConveyorProject.Conveyor _Conveyor = null;
                _Conveyor = AssemblyBrowser.FindConveyor(blName);
                if (_Conveyor != null)
                {
                    // Conveyors follow the same toggle and deselect pattern. _CurrentConveyor is
                    // also what a double click hands to the conveyor editor.
                    _Conveyor._br.Selected = !_Conveyor._br.Selected;
                    if (_CurrentConveyor != null)
                    {
                        if (_CurrentConveyor != _Conveyor)
                        {
                            _CurrentConveyor._br.Selected = false;
                        }
                    }
                    Object[] Conveyors = new Object[1];
                    Conveyors[0] = _Conveyor;
                    _CurrentConveyor = _Conveyor;
                    propertyGrid1.SelectedObjects = Conveyors;
                    propertyGrid1.Tag = "Conveyor";
                    PropertyGridVisible = true;
                }

                #endregion

                #region// agv path line

                AGV_Project.Agv_Path_System _AgvPath = null;
                _AgvPath = AssemblyBrowser.FindAGV_Path(blName);
                if (_AgvPath != null)
                {
                    _AgvPath._br.Selected = !_AgvPath._br.Selected;
                    if (_CurrentAgvPath != null)
                    {
                        if (_CurrentAgvPath != _AgvPath)
                        {
                            _CurrentAgvPath._br.Selected = false;
                        }
                    }
                    _CurrentAgvPath = _AgvPath;

                    Object[] AgvsPath = new Object[1];
                    AgvsPath[0] = _AgvPath;
                    propertyGrid1.SelectedObjects = AgvsPath;
                    propertyGrid1.Tag = "AGV Path";
                    PropertyGridVisible = true;
                }

                #endregion
                #region// AGV_Project

                AGV_Project.AGV _Agv = null;
                _Agv = AssemblyBrowser.FindAGV(blName);
                if (_Agv != null)
                {
                    _Agv._br.Selected = !_Agv._br.Selected;
                    if (_CurrentAgv != null)
                    {
                        if (_CurrentAgv != _Agv)
                        {
                            _CurrentAgv._br.Selected = false;
                        }
                    }
                    _CurrentAgv = _Agv;
                    Object[] Agvs = new Object[1];
                    Agvs[0] = _Agv;
                    propertyGrid1.SelectedObjects = Agvs;
                    propertyGrid1.Tag = "AGV";
                    PropertyGridVisible = true;
                }

                #endregion
                #region// Buffer

                Buffer_Project.Buffer _Buffer = null;
                _Buffer = AssemblyBrowser.FindBuffer(blName);
                if (_Buffer != null)
                {
                    _Buffer._br.Selected = !_Buffer._br.Selected;
                    if (_CurrentBuffer != null)
                    {
                        if (_CurrentBuffer != _Buffer)
                        {
                            _CurrentBuffer._br.Selected = false;
                        }
                    }
                    _CurrentBuffer = _Buffer;
                    Object[] Buffers = new Object[1];
                    Buffers[0] = _Buffer;
                    propertyGrid1.SelectedObjects = Buffers;
                    propertyGrid1.Tag = "Buffer";
                    PropertyGridVisible = true;
                }
                
                #endregion
                #region// Piece
                Part.CPiece _Piece = null;
                _Piece = AssemblyBrowser.FindPiece(blName);
                if (_Piece != null)
                {
                    _Piece._br.Selected = !_Piece._br.Selected;
                    if (_CurrentPiece != null)
                    {
                        if (_CurrentPiece != _Piece)
                        {
                            _CurrentPiece._br.Selected = false;
                        }
                    }
                    _CurrentPiece = _Piece;
                    Object[] Pieces = new Object[1];
                    Pieces[0] = _Piece;
                    propertyGrid1.SelectedObjects = Pieces;
                    propertyGrid1.Tag = "Piece";
                    PropertyGridVisible = true;
                }
                #endregion
                #region// Picture
                Picture_Project.ERPicture _ERPicture = null;
                _ERPicture = AssemblyBrowser.FindPicture(blName);
                if (_ERPicture != null)
                {
                    _ERPicture._br.Selected = !_ERPicture._br.Selected;
                    if (_CurrentPicture != null)
                    {
                        if (_CurrentPicture != _ERPicture)
                        {
                            _CurrentPicture._br.Selected = false;
                        }
                    }
                    _CurrentPicture = _ERPicture;
                    Object[] Pictures = new Object[1];
                    Pictures[0] = _ERPicture;
                    propertyGrid1.SelectedObjects = Pictures;
                    propertyGrid1.Tag = "Picture";
                    PropertyGridVisible = true;
                }
                #endregion
                #region// UserCoor
                // User coordinates have no lookup object. A node's _Br counts only if it is in
                // _List_UserCoor; it is then remembered and toggled, and the grid is left as it
                // is.
                if (_Br != null)
                {
                    if (_List_UserCoor.Contains(_Br))
                    {
                        _Current_UserCoor = _Br;
                        _Br.Selected = !_Br.Selected;
                    }
                }
                #endregion
                #region// Accessory
                Accessory_Project.Accessory _Accessory = null;
                _Accessory = AssemblyBrowser.FindAccessory(blName);
                if (_Accessory != null)
                {
                    _Accessory._br.Selected = !_Accessory._br.Selected;
                    if (_CurrentAccessory != null)
                    {
                        if (_CurrentAccessory != _Accessory)
                        {
                            _CurrentAccessory._br.Selected = false;
                        }
                    }
                    _CurrentAccessory = _Accessory;
                    Object[] Accessories = new Object[1];
                    Accessories[0] = _Accessory;
                    propertyGrid1.SelectedObjects = Accessories;
                    propertyGrid1.Tag = "Accessory";
                    PropertyGridVisible = true;
                }
                #endregion
                #region// Fence
                Fence_Project.Fence _Fence = null;
                _Fence = AssemblyBrowser.FindFence(blName);
                if (_Fence != null)
                {
                    _Fence._br.Selected = !_Fence._br.Selected;
                    if (_CurrentFence != null)
                    {
                        if (_CurrentFence != _Fence)
                        {
                            _CurrentFence._br.Selected = false;
                        }
                    }
                    _CurrentFence = _Fence;
                    Object[] Fences = new Object[1];
                    Fences[0] = _Fence;
                    propertyGrid1.SelectedObjects = Fences;
                    propertyGrid1.Tag = "Fence";
                    PropertyGridVisible = true;
                }
                #endregion
                #region// PNF

                PNF_Project.PNF_Path_System _Pnf = null;
                _Pnf = AssemblyBrowser.FindPNF(blName);
                if (_Pnf != null)
                {
                    _Pnf._br.Selected = !_Pnf._br.Selected;
                    if (_CurrentPnfPath != null)
                    {
                        if (_CurrentPnfPath != _Pnf)
                        {
                            _CurrentPnfPath._br.Selected = false;
                        }
                    }
                    _CurrentPnfPath = _Pnf;
                    Object[] Pnfs = new Object[1];
                    Pnfs[0] = _Pnf;
                    propertyGrid1.SelectedObjects = Pnfs;
                    propertyGrid1.Tag = "PNF";
                    PropertyGridVisible = true;
                }
                #endregion
                #region// Carrier

                PNF_Project.Carrier _Carrier = null;
                _Carrier = AssemblyBrowser.FindCarrier(blName);
                if (_Carrier != null)
                {
                    _Carrier._br.Selected = !_Carrier._br.Selected;
                    if (_CurrentCarrier != null)
                    {
                        if (_CurrentCarrier != _Carrier)
                        {
                            _CurrentCarrier._br.Selected = false;
                        }
                    }
                    _CurrentCarrier = _Carrier;
                    Object[] Carriers = new Object[1];
                    Carriers[0] = _Carrier;
                    propertyGrid1.SelectedObjects = Carriers;
                    PropertyGridVisible = true;
                }
                #endregion
                #region// DrawLight
                Light_Project.DrawLight _CLight = null;
                _CLight = AssemblyBrowser.FindDrawLight(blName);
                if (_CLight != null)
                {
                    // Lights toggle _LightBr instead of _br, both for the clicked light and for
                    // the previous current light.
                    _CLight._LightBr.Selected = !_CLight._LightBr.Selected;
                    if (_CurrentLight != null)
                    {
                        if (_CurrentLight != _CLight)
                        {
                            _CurrentLight._LightBr.Selected = false;
                        }
                    }
                    _CurrentLight = _CLight;
                    Object[] Lights = new Object[1];
                    Lights[0] = _CLight;
                    propertyGrid1.SelectedObjects = Lights;
                    propertyGrid1.Tag = "LightCurtain";
                    PropertyGridVisible = true;
                }
                #endregion
                // No lookup matched, so the grid and its Tag stay cleared for this node.
                if (!PropertyGridVisible)
                {
                    propertyGrid1.SelectedObjects = null;
                    propertyGrid1.Tag = "";
                }
            }

            // The right-click path uses the same name lookups. It only records the current object
            // and opens that kind's context menu at the click point; block selections and the
            // property grid are not touched here.
            if (e.Button == MouseButtons.Right && _Object != null)
            {
                #region// CMachine
                CMachine Machine = null;
                Machine = AssemblyBrowser.FindMachine(blName);
                if (Machine != null)
                {
                    _CurrentMachine = Machine;
                    MachineMenu.Show(treeView_World, e.Location);
                    // Menu items are refreshed after Show. Whether the machine has a controller
                    // decides the connection items, the tool profile list and the emulator items.
                    // The motion profile list is rebuilt in both branches.
                    Update_Controller_ConnnectStatus(_CurrentMachine);
                    if (_CurrentMachine._Controller != null)
                    {
                        UpdateToolProfileListMenu();
                        UpdateMotionProfileListMenu(_CurrentMachine);
                        Robox_RteEmulator_Menu.Enabled = true;
                        // These check marks show whether the executables named by the string table
                        // entries are running, as Check_EXE_Opened reports.
                        Robox_RteEmulator_Menu.Checked = Check_EXE_Opened(StringResources.StringTable.GetString(9676));
                        Robox_HmiEmulator_Menu.Enabled = true;
                        Robox_HmiEmulator_Menu.Checked = Check_EXE_Opened(StringResources.StringTable.GetString(9686));
                    }
                    else
                    {
                        Robox_RteEmulator_Menu.Enabled = false;
                        Robox_HmiEmulator_Menu.Enabled = false;
                        UpdateMotionProfileListMenu(_CurrentMachine);
                    }
                    // The human submenu is enabled only for machines of type Human.
                    if (_CurrentMachine._machineType == CMachine.MachineType.Human)
                    {
                        Human_Menu.Enabled = true;
                    }
                    else
                    {
                        Human_Menu.Enabled = false;
                    }
                    // The visibility check marks mirror the machine's current axis and axis
                    // bounding-box flags.
                    AxisVisible_Menu.Checked = _CurrentMachine.AXESVISIBLE;
                    AxisBoundBoxVisible_Menu.Checked = _CurrentMachine.AXESBOXVISIBLE;
                }
                #endregion
                #region// Axis
                // Axes are looked up by the leaf-first nodeFullName under _MachinesRootNode, not
                // by _Name, and are remembered for the axis menu.
                CAxis.CAxis axisBlock = AssemblyBrowser.FindAxisFromMachineRoot(_MachinesRootNode, nodeFullName);
                if (axisBlock != null)
                {
                    _CurrentAxis = axisBlock;
                    Axis_menu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// conveyor
                ConveyorProject.Conveyor _Conveyor = null;
                _Conveyor = AssemblyBrowser.FindConveyor(blName);
                if (_Conveyor != null)
                {
                    _CurrentConveyor = _Conveyor;
                    ConveyorMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// agv path line
                AGV_Project.Agv_Path_System _AgvPath = null;
                _AgvPath = AssemblyBrowser.FindAGV_Path(blName);
                if (_AgvPath != null)
                {
                    _CurrentAgvPath = _AgvPath;
                    AgvPathMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// AGV_Project
                AGV_Project.AGV _Agv = null;
                _Agv = AssemblyBrowser.FindAGV(blName);
                if (_Agv != null)
                {
                    _CurrentAgv = _Agv;
                    AgvMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// Buffer
                Buffer_Project.Buffer _Buffer = null;
                _Buffer = AssemblyBrowser.FindBuffer(blName);
                if (_Buffer != null)
                {
                    _CurrentBuffer = _Buffer;
                    BufferMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// Piece
                Part.CPiece _Piece = null;
                _Piece = AssemblyBrowser.FindPiece(blName);
                if (_Piece != null)
                {
                    _CurrentPiece = _Piece;
                    PieceMenu.Show(treeView_World, e.Location);
                    // The bounding-box check mark mirrors the piece's current BOXVISIBLE flag.
                    BoundBoxVisible_Menu.Checked = _CurrentPiece.BOXVISIBLE;
                }
                #endregion
                #region// Accessory
                Accessory_Project.Accessory _Accessory = null;
                _Accessory = AssemblyBrowser.FindAccessory(blName);
                if (_Accessory != null)
                {
                    _CurrentAccessory = _Accessory;
                    AccessoryMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// Picture
                Picture_Project.ERPicture _ERPicture = null;
                _ERPicture = AssemblyBrowser.FindPicture(blName);
                if (_ERPicture != null)
                {
                    _CurrentPicture = _ERPicture;
                    PictureMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// Fence
                Fence_Project.Fence _Fence = null;
                _Fence = AssemblyBrowser.FindFence(blName);
                if (_Fence != null)
                {
                    _CurrentFence = _Fence;
                    FenceMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// PNF
                PNF_Project.PNF_Path_System _Pnf = null;
                _Pnf = AssemblyBrowser.FindPNF(blName);
                if (_Pnf != null)
                {
                    _CurrentPnfPath = _Pnf;
                    PnfMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// DrawLight
                Light_Project.DrawLight _CLight = AssemblyBrowser.FindDrawLight(blName);
                if (_CLight != null)
                {
                    _CurrentLight = _CLight;
                    LightMenu.Show(treeView_World, e.Location);
                }
                #endregion
                #region// Tag, Task, Tcp, Stack, UserCoor
                // These branches compare the exact runtime type of _Object, so derived types do
                // not match. A TagGroup and a single Tag share TagGroupMenu; the enabled items
                // switch between group actions and repositioning one tag.
                if (_Object.GetType().Equals(typeof(Tag_Project.Tag.TagGroup)))
                {
                    TagGroupMenu.Show(treeView_World, e.Location);
                    _CurrentTagGroup = (Tag_Project.Tag.TagGroup)_Object;
                    ClearTagGroup.Enabled = true;
                    deleteTagGroup.Enabled = true;
                    RenameTagsOfTagGroup.Enabled = true;
                    RePositionTagOfTagGroup.Enabled = false;
                }
                if (_Object.GetType().Equals(typeof(Tag_Project.Tag.Tag)))
                {
                    TagGroupMenu.Show(treeView_World, e.Location);
                    _CurrentTag = (Tag_Project.Tag.Tag)_Object;
                    ClearTagGroup.Enabled = false;
                    deleteTagGroup.Enabled = false;
                    RenameTagsOfTagGroup.Enabled = false;
                    RePositionTagOfTagGroup.Enabled = true;
                }
                else if (_Object.GetType().Equals(typeof(CTask)))
                {
                    TaskMenu.Show(treeView_World, e.Location);
                    _CurrentTask = (CTask)_Object;
                }
                else if (_Object.GetType().Equals(typeof(CTcpBr)))
                {
                    TcpMenu.Show(treeView_World, e.Location);
                    _CurrentTcp = (CTcpBr)_Object;
                    // The TCP's tree node is kept together with the object, so menu commands can
                    // reach the node as well.
                    _CurrentTcp_TreeNode = selectedNode;
                }
                else if (_Object.GetType().Equals(typeof(Coordinate.AssignedBr)))
                {
                    StackMenu.Show(treeView_World, e.Location);
                    _CurrentStack = (Coordinate.AssignedBr)_Object;
                }
                else if (_Object.GetType().Equals(typeof(int)))
                {
                    if (_Br != null)
                    {
                        if (_List_UserCoor.Contains(_Br))
                        {
                            _Current_UserCoor = _Br;
                            UserCoorMenu.Show(treeView_World, e.Location);
                        }
                    }
                }
                #endregion
            }
        }


        /// <summary>
        /// Resets all four brand items, then checks at most one of them, the one matching the
        /// controller brand, and only when a controller exists and reports a connection.
        /// Universal_Robots and any other brand leave every brand item unchecked.
        /// </summary>
        public void Update_Controller_ConnnectStatus(CMachine machine)
        {
            KebaOnline_Menu.Checked = false;
            GoogolOnline_Menu.Checked = false;
            GoogolWUHUOnline_Menu.Checked = false;
            ABBOnline_Menu.Checked = false;
            if (machine._Controller != null)
            {
                Robot_TCPConnect.Enabled = true;
                Robot_TCPConnect.Checked = _CurrentMachine._Controller._bOnline_Connected;
                MachineTCP_Menu.Enabled = true;
                if (Robot_TCPConnect.Checked)
                {
                    switch (machine._Controller._ControllerBrand)
                    {
                        case CMachine_Controller.Machine_Controller.ControllerBrand.ABB:
                            ABBOnline_Menu.Checked = true;
                            break;
                        case CMachine_Controller.Machine_Controller.ControllerBrand.Googol:
                            GoogolOnline_Menu.Checked = true;
                            break;
                        case CMachine_Controller.Machine_Controller.ControllerBrand.Googol_WUHU:
                            GoogolWUHUOnline_Menu.Checked = true;
                            break;
                        case CMachine_Controller.Machine_Controller.ControllerBrand.Keba:
                            KebaOnline_Menu.Checked = true;
                            break;
                        case CMachine_Controller.Machine_Controller.ControllerBrand.Universal_Robots:
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                // Without a controller, the connect items are unchecked and disabled so that no
                // connection command can be picked.
                Robot_TCPConnect.Checked = false;
                Robot_TCPConnect.Enabled = false;
                MachineTCP_Menu.Enabled = false;
            }
        }

        /// <summary>
        /// Acts on the node already selected by the preceding MouseDown. A conveyor name opens an
        /// editor, and an int object is treated as a pose index for an AGV path.
        /// </summary>
        private void TreeView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            TreeNode selectedNode = treeView_World.SelectedNode;
            if (selectedNode == null) return;
            if (selectedNode.Tag == null) return;
            TreenodeTag treenodeTag = (TreenodeTag)selectedNode.Tag;
            Object _Object = treenodeTag._Object;
            string objName = treenodeTag._Name;
            // Nodes without a tag or without an object are ignored.
            if (_Object == null) return;


            // cmd added for conveyor editing
            ConveyorProject.Conveyor _Conveyor = null;
            _Conveyor = AssemblyBrowser.FindConveyor(objName);
            if (_Conveyor != null)
            {
                _CurrentConveyor = _Conveyor;
                // A new editor is created on every double click, bound to viewportLayout1 and
                // _ConveyorsRootNode, and loaded with the current conveyor before it is shown.
                ConveyorProject.ConveyorClassFrm ConveyorClassFrm =
                        new ConveyorProject.ConveyorClassFrm(this.viewportLayout1, _ConveyorsRootNode);
                ConveyorClassFrm.UpdateConveyor(_CurrentConveyor);
                // As an owned form, the editor stays in front of this form and is closed along
                // with it.
                ConveyorClassFrm.Owner = this;
                ConveyorClassFrm.Show();  // 不會Blocking
            }

            #region AGV_Project
            if (_Object.GetType().Equals(typeof(int)))
            {
                // The int object is the pose passed to Run_To_Decide. The path is found by the
                // node's Name, not the tag's _Name, so that Name must carry the path's block name.
                int execute_pose = (int)_Object;
                string name = selectedNode.Name;
                AGV_Project.Agv_Path_System _Path = null;
                _Path = AssemblyBrowser.FindAGV_Path(name);
                if (_Path != null)
                    _Path.Run_To_Decide(execute_pose);
            }
            #endregion
        }

        /// <summary>
        /// Both browser helpers take _MachinesRootNode by ref, so AssemblyBrowser can replace the
        /// field's node itself and not only its children.
        /// </summary>
        public void Browser_MachineRootNode()
        {
            AssemblyBrowser.PopulateMachineTreeNode(ref _MachinesRootNode);
        }

        public void Browser_MachineTaskNode(string machinename, string taskname)
        {
            AssemblyBrowser.Browser_MachineTaskNode(ref _MachinesRootNode, machinename, taskname);
        }

        private void TreeView_World_ItemDrag(object sender, ItemDragEventArgs e)
        {
            // Every dragged tree item starts as a move operation.
            DoDragDrop(e.Item, DragDropEffects.Move);
        }

        private void TreeView_World_DragEnter(object sender, DragEventArgs e)
        {
            // Only TreeNode data is accepted. Any other dragged data shows the no-drop effect.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
                e.Effect = DragDropEffects.Move;
            else
                e.Effect = DragDropEffects.None;
        }

        private void treeView_World_DragOver(object sender, DragEventArgs e)
        {
            // Cursor.Position is in screen coordinates and is converted to the tree's client area.
            // A 20-pixel band at the bottom edge and at the top edge sends the scroll message with
            // 1 or with 0, as the existing comments describe. DragOver keeps firing during the
            // drag, so scrolling continues while the cursor stays in a band.
            Point TargetPoint = this.treeView_World.PointToClient(Cursor.Position);
            //当鼠标的位置位于控件的下方时向下滚动
            if (TargetPoint.Y + 20 > this.treeView_World.Height)
            {
                //向下滚动
                SendMessage(treeView_World.Handle, 0x115, 1, 0);

            }
            //当鼠标的位置位于控件的上方时向上滚动
            else if (TargetPoint.Y < 20)
            {
                //向上滚动
                SendMessage(treeView_World.Handle, 0x115, 0, 0);
            }
        }
    }
    #endregion
}
