/*
 * Handles the ribbon actions of the main factory form on the selected machine, tool frame (TCP),
 * stack point, tag and tag group, and builds the world tree. Teach and jog mode switch the
 * viewport mouse state, the drag coordinate, the bottom nav group and the side forms, and each
 * path ends by calling Set_MouseStateButtons. TranslateCurrentTcp and TranslateBaseFrame share one
 * pattern on gRoboxFram: reset the current block, step into the father hierarchy, record the old
 * transformation, then enable the object manipulator at the composed world transformation. Changes
 * to TCPs, stacks and tag groups go through command objects built with gRoboxFram. The methods
 * read selection fields such as _CurrentMachine, _CurrentTcp, _CurrentStack and _CurrentTag, and
 * set _MouseState.
 */
using ABB.Robotics.Controllers;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.XtraBars;
using System.Collections.Generic;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System.Windows.Forms;
using devDept.Graphics;
using DevExpress.XtraBars.Ribbon;
using System.IO;
using System;
using CMachine_part;
using CMachine_part.Command;
using Accessory_Project;
using Light_Project;
using AGV_Project;
using Command_Project;
using Command_Project.Command;
using PNF_Project;
using Coordinate;
using DevExpress.XtraNavBar;
using Picture_Project;
using Part;
using KanBan_Project;
using Tag_Project.Tag;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region 公用函式區
            #region TeachMode

                /// <summary>
                /// Reads MotionPage_CheckItem_Teach as it already stands, without flipping it, so
                /// the ribbon item must be toggled before this runs. Checked enters machine
                /// dragging for _CurrentMachine and shows the machine task group. Unchecked returns
                /// to the VR flow group with select mode. _CurrentMachine is passed on as it is, so
                /// the caller decides whether a machine is selected.
                /// </summary>
                private void Teach_Machine()
                {
                    if (MotionPage_CheckItem_Teach.Checked == true)
                    {
                        // Cancelling first keeps a manipulation still in progress from carrying
                        // over into the drag coordinate shown next.
                        viewportLayout1.ObjectManipulator.Cancel();
                        ShowTcpDragCoordinate(_CurrentMachine, _brManipulator);
                        _MouseState._MouseState = MouseState.Dragging_Machine;
                        // The machine must be assigned before UpdateFrm so that the form refreshes
                        // from this machine and not from the one before.
                        _machineFrm._machine = _CurrentMachine;
                        _machineFrm.UpdateFrm();
                        navBarControl_Bottom.ActiveGroup = gRoboxFram.navBarGroup_MachineTask;
                        // ActionMode takes the mode as a string: "none" while dragging here, and
                        // "select" on the off path below.
                        ActionMode("none");
                    }
                    else
                    {
                        viewportLayout1.ObjectManipulator.Cancel();
                        _MouseState._MouseState = MouseState.Nothing;
                        navBarControl_Bottom.ActiveGroup = gRoboxFram.navBarGroup_VR_Flow;
                        ActionMode("select");
                    }
                    // Runs on both branches so the mouse state buttons match the _MouseState that
                    // was just set.
                    Set_MouseStateButtons();
                }

                /// <summary>
                /// Flips the teach check itself and then runs the same two branches as
                /// Teach_Machine, so calling it twice puts teach mode back where it was.
                /// </summary>
                public void Show_MachineFrm()//即Teach流程
                {
                    MotionPage_CheckItem_Teach.Checked = !MotionPage_CheckItem_Teach.Checked;
                    if (MotionPage_CheckItem_Teach.Checked == true)
                    {
                        viewportLayout1.ObjectManipulator.Cancel();
                        ShowTcpDragCoordinate(_CurrentMachine, _brManipulator);
                        _MouseState._MouseState = MouseState.Dragging_Machine;
                        _machineFrm._machine = _CurrentMachine;
                        _machineFrm.UpdateFrm();
                        navBarControl_Bottom.ActiveGroup = gRoboxFram.navBarGroup_MachineTask;
                        ActionMode("none");
                    }
                    else
                    {
                        viewportLayout1.ObjectManipulator.Cancel();
                        _MouseState._MouseState = MouseState.Nothing;
                        navBarControl_Bottom.ActiveGroup = gRoboxFram.navBarGroup_VR_Flow;
                        ActionMode("select");
                    }
                    Set_MouseStateButtons();
                }
            #endregion

            #region Control Method

                /// <summary>
                /// Asks every TagGroup in _TagGroupDictionary to recompute its father
                /// transformation in one pass. With an empty dictionary nothing happens.
                /// </summary>
                public void ReCalculate_TagGroupFatherTransformation()
                {
                    foreach (TagGroup tagGroupSet in _TagGroupDictionary.Values)
                    {
                     tagGroupSet.Cal_FatherTransformation();
                    }
                }         
                /// <summary>
                /// Shows the monitor before filling it with the device IO, and only hides it when
                /// unchecked, so the same form instance is reused on each toggle.
                /// </summary>
                private void IO_Monitor()
                { 
                    if (MotionPage_CheckItem_IOMonitor.Checked == true)
                    {
                        _machineIOMonitorFrm.Show();
                        _machineIOMonitorFrm.Populate_Device_IO();
                    }
                    else
                    {
                        _machineIOMonitorFrm.Hide();
                    }
                }
            #endregion
             
            #region Get User Action

                /// <summary>
                /// Finds the position of the current TCP in its machine's _ToolFrame_List by
                /// comparing names, then builds a RemoveTcpCommand with that index. With the list
                /// [tool0, tool1, tool2] and a current TCP named tool1, the loop stops with Index
                /// 1. Because of the break, the first entry with a matching name is the one used.
                /// </summary>
                private void RemoveCurrentTcp()
                {
                    if (_CurrentTcp != null)
                    {
               
                        // The Dictionary indexer throws KeyNotFoundException when _machineName is
                        // not a key of _CMachineDictionary.
                        CMachine _currentMachine = gRoboxFram._CMachineDictionary[_CurrentTcp._machineName];
                        int Index = 0;
                        foreach (CTcpBr tcp in _currentMachine._ToolFrame_List)
                        {
                            if (tcp._name == _CurrentTcp._name)
                            {
                                // cmd is not used after this line. It is built with the index
                                // counted up to the match.
                                RemoveTcpCommand cmd = new RemoveTcpCommand(gRoboxFram, _currentMachine.NAME, tcp, Index);
                                break;
                            }
                            // Index goes up only for entries that came before the match, so it
                            // stays the zero-based position of the matched TCP.
                            Index += 1;
                        }
                    }
                }     
                /// <summary>
                /// Loads the current TCP into the settings form before showing it, so the form
                /// never opens with the data of an earlier TCP.
                /// </summary>
                private void SetCurrentTcp()
                {
                    if (_CurrentTcp != null)
                    {
                        _tcpSettingfrm.UpdateTcp(_CurrentTcp);
                        _tcpSettingfrm.Show();
                    }
                }        
                /// <summary>
                /// Needs both the TCP and its tree node, because the TCP's _name and the node's
                /// label are written together and must stay the same. Cancelling the dialog leaves
                /// both as they were.
                /// </summary>
                private void RenameCurrentTcp()
                {
                    if (_CurrentTcp != null && _CurrentTcp_TreeNode != null)
                    {
                        Input_NameFrm rename = new Input_NameFrm();
                        rename.textEdit_Name.Text = _CurrentTcp._name;
                        if (rename.ShowDialog()==DialogResult.OK)
                        {
                            if (rename.textEdit_Name.Text != null)
                            {
                                _CurrentTcp._name = rename.textEdit_Name.Text;
                                _CurrentTcp_TreeNode.Text = _CurrentTcp._name;
                            } 
                            else{}
                        }
                        else{}
                    }             
                }   
                /// <summary>
                /// Puts the object manipulator on the current TCP at its world pose, composed as
                /// father axis world × machine block × TCP transformation. It also records the
                /// TCP's present transformation in gRoboxFram's lists and opens the manipulate form
                /// on the TCP. The machine lookup uses the dictionary indexer, so an unknown
                /// _machineName throws here.
                /// </summary>
                private void TranslateCurrentTcp()
                {
                    if (_CurrentTcp != null)
                    {
                        CMachine currentMachine = gRoboxFram._CMachineDictionary[_CurrentTcp._machineName];                                       
                        Transformation Fathertransformation = new Transformation();
                        // Starting from identity means that a machine without a father axis ends
                        // up with just machine block × TCP in the product below.
                        Fathertransformation.Identity();

                        // Resetting the current block to null first makes the SetCurrent calls
                        // that follow always start from the top level.
                        gRoboxFram.viewportLayout1.Entities.SetCurrent(null);

                        // Both the father axis and the father stack block must be set before the
                        // machine is treated as carried by a father. Otherwise it is placed
                        // relative to the world.
                        if (currentMachine._FatherAxis != null && currentMachine._FatherStackbr != null)
                        { 
                            foreach (BlockReference br in currentMachine._FatherAxis._Br_Hierarchy)
                            {
                                gRoboxFram.viewportLayout1.Entities.SetCurrent(br);
                                gRoboxFram.viewportLayout1.Invalidate();   
                            }
                            // Only the Matrix of the father axis WORLD_TRANSFORMATION is taken
                            // into the local identity object.
                            Fathertransformation.Matrix = currentMachine._FatherAxis.WORLD_TRANSFORMATION.Matrix;
                        }
                        gRoboxFram.viewportLayout1.Entities.SetCurrent(currentMachine._br);
                        gRoboxFram.viewportLayout1.Invalidate();    
                        Transformation newtransformation = null;
                        newtransformation = _CurrentTcp.Transformation;
                        // The multiplication order puts the father outermost, then the machine
                        // block, then the TCP's own transformation, which gives the TCP pose in
                        // world space.
                        if (Fathertransformation != null) newtransformation = Fathertransformation * currentMachine._br.Transformation * newtransformation;  
                                            
                        _CurrentTcp.Visible = true; 
                        _CurrentTcp.Selected = true;
                        BlockReference TageBlockReference = _CurrentTcp;
                        // The two lists are cleared together and then get one entry each, so entry
                        // i of _ListObjectManipulator_Br lines up with its saved transformation at
                        // entry i of _ListOldTMovedObjectransformation.
                        gRoboxFram._ListObjectManipulator_Br.Clear();
                        gRoboxFram._ListOldTMovedObjectransformation.Clear();
                        gRoboxFram._ListObjectManipulator_Br.Add(TageBlockReference);
                        Transformation OldTransformation = new Transformation();
                        // The old matrix is held in a Transformation object of its own, separate
                        // from the block's Transformation property.
                        OldTransformation.Matrix = TageBlockReference.Transformation.Matrix;
                        gRoboxFram._ListOldTMovedObjectransformation.Add(OldTransformation);

                        // Every translate and rotate handle is made selectable before Enable, so
                        // the TCP can be moved and turned on all three axes.
                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateZ.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateY.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateX.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateX.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateY.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateZ.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.Translate.Selectable = true;
                        // The manipulator starts at the composed world transformation, not at the
                        // TCP's local one.
                        gRoboxFram.viewportLayout1.ObjectManipulator.Enable(newtransformation, false);
                    
                        gRoboxFram._Manipulatefrm._SelectedBlockRefernce = TageBlockReference;
                        gRoboxFram._Manipulatefrm.Text = Properties.Resources.Translate_Label + TageBlockReference.ToString();
                        // The manipulate form gets the manipulator's transformation as it stands
                        // right after Enable.
                        gRoboxFram._Manipulatefrm.StartShowData(gRoboxFram.viewportLayout1.ObjectManipulator.Transformation);
                        // _Editing is set last, after the manipulator and the form are ready for
                        // this block.
                        gRoboxFram._Editing = true;
                    }
                }    
                /// <summary>
                /// Adds a stack point for the TCP's machine, passing 0 and the TCP's own local
                /// transformation. Unlike TranslateCurrentTcp, the machine and father
                /// transformations are not multiplied in.
                /// </summary>
                private void TCP_AddStackPoint()
                {
                    if (_CurrentTcp !=null)
                    {
                        CMachine currentMachine = gRoboxFram._CMachineDictionary[_CurrentTcp._machineName];
                        Transformation newtransformation = _CurrentTcp.Transformation;

                        AddStackCommand cmd = new AddStackCommand(gRoboxFram,currentMachine.NAME, 0,newtransformation);                    
                    }
                }
                /// <summary>
                /// Picks the owner of the current stack point. A stack whose _MachineName is a key
                /// in the machine dictionary goes to that machine, and one owned by an AGV block
                /// goes to the AGV. Any other owner is left untouched. ContainsKey is used here, so
                /// an unknown machine name falls through to the AGV check instead of throwing.
                /// </summary>
                private void TranslateCurrentStack()
                {
                    if (_CurrentStack != null)
                    {
                        if (gRoboxFram._CMachineDictionary.ContainsKey(_CurrentStack._MachineName))
                        {
                            //machine
                            CMachine machine = gRoboxFram._CMachineDictionary[_CurrentStack._MachineName];
                            machine.TranslateStackPoint(_CurrentStack);
                        }
                        else if (_CurrentStack._OwnedBlock != null)
                        {
                            //agv
                            if (_CurrentStack._OwnedBlock is AGV)
                            {
                                AGV agv = (AGV)_CurrentStack._OwnedBlock;
                                agv.TranslateStackPoint(_CurrentStack);
                            }              
                        }
                    }
                }
                /// <summary>
                /// Asks for confirmation and then removes the stack point from its owner. A machine
                /// stack goes through RemoveStackCommand. An AGV stack is removed by its _id, and
                /// the AGV tree is rebuilt right here.
                /// </summary>
                private void RemoveCurrentStack()
                {
                    if (_CurrentStack != null)
                    { 
                        AreYouSureFrm AYSFrm= new AreYouSureFrm();
                        AYSFrm.Content = Properties.Resources.Are_YourSure_Delete+" ?";
                        if (DialogResult.OK == AYSFrm.ShowDialog())
                        {
                            // Machine ownership is checked first. A stack whose _MachineName
                            // matches a machine goes down this branch even if _OwnedBlock is also
                            // set.
                            if (gRoboxFram._CMachineDictionary.ContainsKey(_CurrentStack._MachineName))
                            {
                                CMachine _currentMachine = gRoboxFram._CMachineDictionary[_CurrentStack._MachineName];
                                RemoveStackCommand cmd = new RemoveStackCommand(gRoboxFram, _currentMachine.NAME, _CurrentStack);
                            }
                            else if (_CurrentStack._OwnedBlock != null)
                            {
                                //agv
                                if (_CurrentStack._OwnedBlock is AGV)
                                {
                                    AGV agv = (AGV)_CurrentStack._OwnedBlock;
                                    agv.RemoveStackPointAt(_CurrentStack._id);
                                    Update_AGV_TreeNodes();
                                }
                            }
                            // Cleared after any confirmed delete, including when neither owner
                            // branch matched. If the dialog is cancelled, the selection stays.
                            _CurrentStack = null;
                        }   
                    }
                   
                }        
                /// <summary>
                /// Same flow as TranslateCurrentTcp, but for the selected machine's _BaseFrame. The
                /// manipulator starts at father axis world × machine block × base frame, and the
                /// base frame is recorded as the only block being moved.
                /// </summary>
                private void TranslateBaseFrame()
                {
                    if (_CurrentMachine != null)
                    {
                        // An Identity object is used so the product below reduces to machine block
                        // × base frame when there is no father axis.
                        Transformation Fathertransformation = new Identity();

                        gRoboxFram.viewportLayout1.Entities.SetCurrent(null);
                        if (_CurrentMachine._FatherAxis != null && _CurrentMachine._FatherStackbr != null)
                        {
                            foreach (BlockReference br in _CurrentMachine._FatherAxis._Br_Hierarchy)
                            {
                                gRoboxFram.viewportLayout1.Entities.SetCurrent(br);
                                gRoboxFram.viewportLayout1.Invalidate(); 
                            }
                            Fathertransformation.Matrix = _CurrentMachine._FatherAxis.WORLD_TRANSFORMATION.Matrix;
                        }
                        gRoboxFram.viewportLayout1.Entities.SetCurrent(_CurrentMachine._br);
                        gRoboxFram.viewportLayout1.Invalidate();    

                        Transformation newtransformation = null;
                        newtransformation = _CurrentMachine._BaseFrame.Transformation;
                        // Outermost to innermost: father world, then machine block, then base
                        // frame local.
                        newtransformation = Fathertransformation * _CurrentMachine._br.Transformation * newtransformation;

                        _CurrentMachine._BaseFrame.Visible = true; 
                        _CurrentMachine._BaseFrame.Selected = true;
                        BlockReference TageBlockReference = _CurrentMachine._BaseFrame;
                        gRoboxFram._ListObjectManipulator_Br.Clear();
                        gRoboxFram._ListOldTMovedObjectransformation.Clear();
                        gRoboxFram._ListObjectManipulator_Br.Add(TageBlockReference);
                        Transformation OldTransformation = new Transformation();
                        OldTransformation.Matrix = TageBlockReference.Transformation.Matrix;
                        gRoboxFram._ListOldTMovedObjectransformation.Add(OldTransformation);

                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateZ.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateY.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.TranslateX.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateX.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateY.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.RotateZ.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.Translate.Selectable = true;
                        gRoboxFram.viewportLayout1.ObjectManipulator.Enable(newtransformation, false);

                        gRoboxFram._Manipulatefrm._SelectedBlockRefernce = TageBlockReference;
                        gRoboxFram._Manipulatefrm.Text = Properties.Resources.Translate_Label + TageBlockReference.ToString();
                        gRoboxFram._Manipulatefrm.StartShowData(gRoboxFram.viewportLayout1.ObjectManipulator.Transformation);
                        gRoboxFram._Editing = true;
                    }
                }
            #endregion
        
            #region JogSystem  
                 /// <summary>
                 /// With no machine selected, a checked jog item shows a prompt and the item is
                 /// reset. A machine with at least one axis enters jog, showing the jog form, the
                 /// drag coordinate and dragging mouse state. A machine with an empty _AxisList is
                 /// unchecked with a message. Unchecking hides the jog form and returns to select
                 /// mode.
                 /// </summary>
                 private void Jog_Machine()
                {
                    if (_CurrentMachine == null)
                    {
                        if (MotionPage_CheckItem_Jog.Checked == true)
                        {
                            AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                            PleaseSelect.Content = Properties.Resources.Please_Select + Properties.Resources.Resource_Machine;
                            PleaseSelect.ShowDialog();
                        }
                        // Set to false in either case, so the ribbon item can never stay checked
                        // while no machine is selected.
                        MotionPage_CheckItem_Jog.Checked = false;
                    }
                    else
                    {
                        if (MotionPage_CheckItem_Jog.Checked == true)
                        {
                            // An empty axis list means there is nothing to jog, so entry is
                            // refused and the check is taken back.
                            if (_CurrentMachine._AxisList.Count > 0)
                            {
                                _Machine_JogFrm.Show();
                                // The form is shown before it is filled with the current machine's
                                // axes.
                                _Machine_JogFrm.UpdateJogMachineFrm(_CurrentMachine);
                                viewportLayout1.ObjectManipulator.Cancel();
                                ShowTcpDragCoordinate(_CurrentMachine, _brManipulator);
                                _MouseState._MouseState = MouseState.Dragging_Machine;
                                ActionMode("none");
                            }
                            else
                            {
                                MotionPage_CheckItem_Jog.Checked = false;
                                AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                                PleaseSelect.Content = _CurrentMachine.NAME + Properties.Resources.Non_MotionAxis;
                                PleaseSelect.ShowDialog();
                            }
                        }
                        else
                        {
                            MotionPage_CheckItem_Jog.Checked = false;
                            viewportLayout1.ObjectManipulator.Cancel();
                            _MouseState._MouseState = MouseState.Nothing;
                            _Machine_JogFrm.Hide();
                            ActionMode("select");
                        }
                        // Reached only when a machine is selected. The no-machine path leaves the
                        // mouse state buttons as they were.
                        Set_MouseStateButtons();
                    }
                }
                /// <summary>
                /// The checks run in order, machine and then controller, so the second check only
                /// reads _CurrentMachine when it is not null. Only a machine that has a controller
                /// gets its workspace drawn.
                /// </summary>
                private void Machine_WorkSpace()
                {
                    if (_CurrentMachine == null)
                    {
                        AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                        PleaseSelect.Content = Properties.Resources.Please_Select + Properties.Resources.Resource_Machine;
                        PleaseSelect.ShowDialog();
                    }
                    else if (_CurrentMachine._Controller == null)
                    {
                        AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                        PleaseSelect.Content = _CurrentMachine.NAME + Properties.Resources.Non_Controller;
                        PleaseSelect.ShowDialog();
                    }
                    else
                    {
                        _CurrentMachine.Draw_Workspace();
                    }
                }
                /// <summary>
                /// Same guards as Machine_WorkSpace, plus a machine type check: Draw_MaxiMotionBox
                /// runs only for a RobotArm that has a controller.
                /// </summary>
                private void Machine_WorkMaxiBox()
                {
                    if (_CurrentMachine == null)
                    {
                        AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                        PleaseSelect.Content = Properties.Resources.Please_Select + Properties.Resources.Resource_Machine;
                        PleaseSelect.ShowDialog();
                    }
                    else if (_CurrentMachine._Controller == null)
                    {
                        AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                        PleaseSelect.Content = _CurrentMachine.NAME + Properties.Resources.Non_Controller;
                        PleaseSelect.ShowDialog();
                    }
                    else  if (_CurrentMachine._machineType != CMachine.MachineType.RobotArm)
                    {
                        AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                        // This message is a fixed literal, not a resource string like the other
                        // prompts.
                        PleaseSelect.Content = "Only RobotArm Data";
                        PleaseSelect.ShowDialog();
                    }
                    else
                    {
                        _CurrentMachine.Draw_MaxiMotionBox();
                    }
                }
                /// <summary>
                /// Unlike Jog_Machine, this path does not undo the check when there is no machine
                /// or no axes, and does not change ActionMode.
                /// </summary>
                public void Show_Machine_JogFrm()//即Jog流程
                {
                    // After the flip, the new Checked value alone decides the branch. When it is
                    // checked but no machine with axes is selected, only the buttons are
                    // refreshed.
                    MotionPage_CheckItem_Jog.Checked = !MotionPage_CheckItem_Jog.Checked;
                    if (MotionPage_CheckItem_Jog.Checked == true)
                    {
                        if (_CurrentMachine != null && _CurrentMachine._AxisList.Count > 0)
                        {
                            _Machine_JogFrm.Show();
                            _Machine_JogFrm.UpdateJogMachineFrm(_CurrentMachine);
                            viewportLayout1.ObjectManipulator.Cancel();
                            ShowTcpDragCoordinate(_CurrentMachine, _brManipulator);
                            _MouseState._MouseState = MouseState.Dragging_Machine;
                        }
                    }
                    else
                    {
                        viewportLayout1.ObjectManipulator.Cancel();
                        _MouseState._MouseState = MouseState.Nothing;
                        _Machine_JogFrm.Hide();
                    }
                    Set_MouseStateButtons();
                }
            #endregion  

            #region CAM System  
                /// <summary>
                /// Toggles the DMT file dialog by its own Visible flag. InitializationDmtFiles runs
                /// on every opening, so the file list is loaded again each time it is shown.
                /// </summary>
                private void Dmt_File_Definiation()
                {
                    if (_DmtFile_DefineDlg.Visible == false)
                    {
                        _DmtFile_DefineDlg.Show();
                        _DmtFile_DefineDlg.InitializationDmtFiles();
                    }
                    else
                    {
                        _DmtFile_DefineDlg.Hide();
                    }
                }
            #endregion

            #region TagGroup Part

                    /// <summary>
                    /// Acts only when a tag group is selected. The clearing goes through
                    /// ClearTagGroupCommand with gRoboxFram.
                    /// </summary>
                    private void MenuClear_TagGroup()
                    {
                        if (_CurrentTagGroup!=null)
                        {
                            ClearTagGroupCommand cmd = new ClearTagGroupCommand(gRoboxFram, _CurrentTagGroup);
                        }
                    }
                    /// <summary>
                    /// Builds RenameTagNamesOfTagGroupCommand for the selected tag group. With no
                    /// group selected it does nothing.
                    /// </summary>
                    private void MenuRenameTagsOf_TagGroup()
                    {
                        if (_CurrentTagGroup!=null)
                        {
                            RenameTagNamesOfTagGroupCommand cmd = new RenameTagNamesOfTagGroupCommand(gRoboxFram, _CurrentTagGroup);
                        }
                    }
                    /// <summary>
                    /// Needs a selected tag and a visible manipulator, meaning a move is under way.
                    /// The tag's new world pose is read from the manipulator, SetTagWorldPosition
                    /// turns it into a father transformation, and that value goes into
                    /// ModifyTagCommand. The guard tests _CurrentTag, not _CurrentTagGroup.
                    /// </summary>
                    private void MenuRepositionTagsOf_TagGroup()
                    {
                        if (_CurrentTag != null)
                        {
                            if (viewportLayout1.ObjectManipulator.Visible == false)
                            {
                                AreYouSureFrm PleaseSelect = new AreYouSureFrm(true);
                                PleaseSelect.Content = Properties.Resources.Please_Move_A_Object;
                                PleaseSelect.ShowDialog();
                            }
                            else
                            {   
                                Transformation transformation = new Transformation();
                                transformation.Identity();
                                // Manipulator Transformation × InitialTransformation gives the
                                // world pose: the drag so far applied on top of where the
                                // manipulator started.
                                transformation = gRoboxFram.viewportLayout1.ObjectManipulator.Transformation * gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation;
                                Transformation newFatherTransfromation = _CurrentTag.SetTagWorldPosition(transformation);
                                ModifyTagCommand cmd = new ModifyTagCommand(gRoboxFram, _CurrentTag, newFatherTransfromation);                   
                            }
                        }
                    }
                    /// <summary>
                    /// Takes the group as a parameter instead of reading _CurrentTagGroup, so the
                    /// caller chooses which group to remove. A null group is ignored.
                    /// </summary>
                    private void Menu_DeleteTagGroup(TagGroup tagGroup)
                    {
                        if (tagGroup != null)
                        {
                            RemoveTagGroupCommand cmd = new RemoveTagGroupCommand(gRoboxFram, tagGroup);
                        }
                    }

              
            #endregion  

        #endregion

        #region 儲存路徑
            /// <summary>
            /// Puts the world root into treeView_World and adds its twelve category nodes in a
            /// fixed order, which is the order they appear under the root. Each node gets a
            /// resource string as Name and a TreenodeTag that carries a key string and the node's
            /// ImageIndex. It ends with the mouse state set to Nothing.
            /// </summary>
            private void TreeViewInitial()
            {
                treeView_World.Nodes.Add(_WorldNodeRoot);
                _WorldNodeRoot.Nodes.Add(_MachinesRootNode);
                    _MachinesRootNode.Name = Properties.Resources.Machine;
                _WorldNodeRoot.Nodes.Add(_UserCoorRootNode);
                    _UserCoorRootNode.Name =Properties.Resources.UserCoor;
                _WorldNodeRoot.Nodes.Add(_TagRootNode);
                    _TagRootNode.Name =Properties.Resources.Resource_Tag;
                _WorldNodeRoot.Nodes.Add(_PiecesRootNode);
                    _PiecesRootNode.Name =Properties.Resources.Resource_Piece;
                _WorldNodeRoot.Nodes.Add(_ConveyorsRootNode);
                    _ConveyorsRootNode.Name = Properties.Resources.Resource_Conveyor;
                _WorldNodeRoot.Nodes.Add(_AGVResourceRootNode);
                    _AGVResourceRootNode.Name = Properties.Resources.Resource_AGV;
                _WorldNodeRoot.Nodes.Add(_BuffersRootNode);
                    _BuffersRootNode.Name =Properties.Resources.Resource_Buffer;
                _WorldNodeRoot.Nodes.Add(_AccessoriesRootNode);
                    _AccessoriesRootNode.Name =Properties.Resources.Resource_accessory;
                _WorldNodeRoot.Nodes.Add(_FencesRootNode);
                    _FencesRootNode.Name =Properties.Resources.Resource_fence;
                _WorldNodeRoot.Nodes.Add(_PNFSystemRootNode);
                    _PNFSystemRootNode.Name =Properties.Resources.Resource_PNFSystem;
                _WorldNodeRoot.Nodes.Add(_LightsRootNode);
                    _LightsRootNode.Name =Properties.Resources.Resource_light;
                _WorldNodeRoot.Nodes.Add(_PicturesRootNode);
                    _PicturesRootNode.Name =Properties.Resources.Resource_picture;

                // ImageIndex is read when the tag is built, so the tag stores whatever image index
                // the node has at this point.
                _WorldNodeRoot.Tag =new TreenodeTag("World",null,null,_WorldNodeRoot.ImageIndex);
                _MachinesRootNode.Tag = new TreenodeTag ("Machines",null,null,_MachinesRootNode.ImageIndex);
                _ConveyorsRootNode.Tag = new TreenodeTag ("Conveyors",null,null,_ConveyorsRootNode.ImageIndex);
                _AGVResourceRootNode.Tag = new TreenodeTag ("AGV",null,null,_AGVResourceRootNode.ImageIndex);
                // The PNF system key is a resource string, while the other category keys are fixed
                // English literals.
                _PNFSystemRootNode.Tag = new TreenodeTag(Properties.Resources.Resource_PNFSystem, null, null, _PNFSystemRootNode.ImageIndex);
                _LightsRootNode.Tag = new TreenodeTag ("Lights",null,null,_LightsRootNode.ImageIndex);
                _PicturesRootNode.Tag = new TreenodeTag ("Pictures", null,null,_PicturesRootNode.ImageIndex);
                _BuffersRootNode.Tag = new TreenodeTag ("Buffers",null,null,_BuffersRootNode.ImageIndex);
                _AccessoriesRootNode.Tag = new TreenodeTag ("Accessories",null,null,_AccessoriesRootNode.ImageIndex);
                _FencesRootNode.Tag = new TreenodeTag ("Fences",null,null,_FencesRootNode.ImageIndex);
                _PiecesRootNode.Tag = new  TreenodeTag ("Pieces",null,null,_PiecesRootNode.ImageIndex);
                _TagRootNode.Tag = new TreenodeTag ("Tags",null,null,_TagRootNode.ImageIndex);

                _UserCoorRootNode.Tag = new TreenodeTag ("UserCoor",null,null,_UserCoorRootNode.ImageIndex);
                _MouseState._MouseState = MouseState.Nothing;
            }
            /// <summary>
            /// Builds the path from the node up to the root, leaf first, joined by " / ". A node
            /// "Robot1" under "Machines" under "World" gives "Robot1 / Machines / World". A root
            /// node returns just its own Text.
            /// </summary>
            public string GetNodePath(TreeNode Node)
            {
                string FullPath = Node.Text;
                string Path = "";

                TreeNode ParentNode = Node.Parent;
                while (ParentNode != null)
                {
                    FullPath = FullPath + " / " + ParentNode.Text;
                    Path = Path + " / " + ParentNode.Text;
                    ParentNode = ParentNode.Parent;
                }
                return FullPath;
            }
        #endregion
        #region Work_Cell_Edit
            /// <summary>
            /// Removes _CurrentAxis from the entities of its machine part's father block, then
            /// removes the tree node that is selected. It needs both a selected node and a current
            /// axis. The selected node is removed as it is, so it is expected to be the node of
            /// _CurrentAxis.
            /// </summary>
            private void Del_CurrentAxis()
            {
                TreeNode currentNode = treeView_World.SelectedNode;
                if (currentNode!=null)
                {
                    if (_CurrentAxis != null)
                    {
                        _CurrentAxis._MachinePart._FatherBlock.Entities.Remove(_CurrentAxis);
                        currentNode.Remove();
                        // Clearing the field after removal means a second call does nothing until
                        // another axis is selected.
                        _CurrentAxis = null;
                    }    
                } 
            }
        #endregion
    }
}
