/*
 * Runs the main form's side of interactive commands, moves robots to tags and keeps the undo/redo
 * history. While a command is active, Command_Operation_During takes tree clicks and fills that
 * command's fields one step at a time. It runs the command once the command has what it needs, and
 * OperationNavigation turns the same command state into prompt text. With no command, a click
 * instead moves the current machine to a tag, toggles a tag's selection, starts a task unit on its
 * machine, or picks the target group kept in _InsertTag_AimTagGroup, which both methods read. Undo
 * and redo step through _CommandArray and then rebuild the ribbon buttons and their tooltips.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using CMachine_part;
using CMachine_part.Command;
using Picture_Project;
using Accessory_Project;
using Tag_Project;
using Tag_Project.Tag;
using Command_Project;
using Command_Project.Command;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using ER_Factory.Properties;
using Part;

namespace ER_Factory
{
    public partial class FactoryFrm : RibbonForm 
    {
        /// <summary>
        /// 操作界面导航
        /// </summary>
        public void OperationNavigation() {
             

               // Picks a prompt by the active command's exact type, so a subclass of a listed
               // command gets none. When the current step needs no hint, or the command type is
               // not listed, no branch assigns the text and the previous prompt stays.
               if (_CurrentCommand != null)
                    {
                        Type CurrentCommad_Type = _CurrentCommand.GetType();
                        

                        if (CurrentCommad_Type.Equals(typeof(NewTagGroupCommand)))
                            {
                                Prompt_Information.Text = Properties.Resources.Prompt_NewTagGroup;
                            }
                        // Adding a tag has two steps: first a tag group must be clicked
                        // (Command_Operation_During stores it in _InsertTag_AimTagGroup), then a
                        // position is asked for.
                        if (CurrentCommad_Type.Equals(typeof(AddTagCommand)))
                            {
                                AddTagCommand cui = (AddTagCommand)_CurrentCommand;
                                //============添加tag 标签并选择group属性==============
                                if (_InsertTag_AimTagGroup == null)
                                    {
                                        Prompt_Information.Text = Properties.Resources.Prompt_NewTag_Select_TagGroup;
                                    }
                                else
                                    {
                                        Prompt_Information.Text = Properties.Resources.Prompt_NewTag_Select_Position;
                                    }
                            }
                         // Once a group is clicked, Command_Operation_During clears this command.
                         // The second message therefore shows only when a group was already set
                         // before the command was started.
                         if (CurrentCommad_Type.Equals(typeof(AddRobotTcpTagCommand)))
                            {
                                AddRobotTcpTagCommand previousTag = (AddRobotTcpTagCommand)_CurrentCommand;

                                if (_InsertTag_AimTagGroup == null)
                                    {
                                        Prompt_Information.Text = Properties.Resources.Prompt_NewTag_Select_TagGroup;
                                    }
                                else
                                    {
                                        Prompt_Information.Text = Properties.Resources.Normal_AimTagGroup_ + _InsertTag_AimTagGroup._TaggroupName;
                                    }

                            }
                        if (CurrentCommad_Type.Equals(typeof(ExportRobotProgramCommand)))
                            {
                                ExportRobotProgramCommand e = (ExportRobotProgramCommand)_CurrentCommand;
                                // Clicking a task runs the export at once, so only the
                                // missing-task hint is ever needed.
                                if (e._Task == null)
                                    {
                                        Prompt_Information.Text = Properties.Resources.Prompt_ExportProgram_Select_a_Task;
                                    }
                            }
                       
                        if (CurrentCommad_Type.Equals(typeof(AddTaskCommand)))
                            {
                                AddTaskCommand re = (AddTaskCommand)_CurrentCommand;
                                // An empty machine name means no machine has been picked yet;
                                // Command_Operation_During fills it together with the generated
                                // task name.
                                if (re._machineName == "")
                                    {
                                        Prompt_Information.Text = Resources.New_Task_Select_a_Machine;
                                    }
                            }

                        if (CurrentCommad_Type.Equals(typeof(InsertTagListActionsCommand)))
                            {
                                InsertTagListActionsCommand re =(InsertTagListActionsCommand)_CurrentCommand;
                                // The two stages match Command_Operation_During: first a task,
                                // then a tag group or a single tag. The tag hint shows only while
                                // no tags have been assigned.
                                if (re._taskName == "")
                                    {
                                        Prompt_Information.Text = Properties.Resources.Add_Tag_ToTask_Select_a_Task;
                                    }
                                else
                                    {
                                        if (re._listTag.Count == 0) {
                                            Prompt_Information.Text = Properties.Resources.Add_Tag_ToTask_Select_a_TagGroup_Or_Tag;

                                        }
                                    }
                            }
                    }
               //==============枢轴转动和Tag标签提示信息=============
                else
                {
                    //============示教界面未选择机器==================== 
                        if (MotionPage_CheckItem_Teach.Checked)
                        {
                            // In teach mode a missing machine outranks the tag-group hint, hence
                            // the early return.
                            if (_CurrentMachine == null)
                            {
                                Prompt_Information.Text = Properties.Resources.Teach_Machine_Select_a_Machine;
                                return;
                            }
                        }
                     // With no command, the status line reports the group that new tags would go
                     // into, which is the group last clicked in the tree.
                     if (_InsertTag_AimTagGroup != null)
                        {
                            Prompt_Information.Text = Properties.Resources.Normal_AimTagGroup_ + _InsertTag_AimTagGroup._TaggroupName;
                        }
                    else
                        {
                            Prompt_Information.Text = Properties.Resources.Normal_NotAimTagGroup;
                        }
                    }
        }
       

        /// <summary>
        /// 使用key框架让机器人移动到某个Tag
        /// </summary>
        /// <param name="taggroup"></param>
        /// <param name="tag"></param>
        public void MachineFrm_MoveToTag(TagGroup taggroup, Tag tag)
        {

            // Builds a GOTO action aimed at the tag by path, group name + ".tags." + tag name, so
            // group G1 and tag T3 give "G1.tags.T3". The action uses the machine's current TCP
            // reference.
            CAction action = new CAction(_CurrentMachine, "GOTO");
            action._Tag_StrPath = taggroup._TaggroupName + ".tags." + tag._tagname;
            action._targettype = CAction.TargetType.TAG;
            action._tcpRefer = _CurrentMachine._CurrentTcpRefer;

            // Joint values of the machine and its father/child machines are written into the
            // action before Calculate_ActionForTag reads it.
            _CurrentMachine.Assign_ToAction_FatherAndChileMachine_JointValues(action);

            // tRefer_F starts as identity and is passed by ref, so if Calculate_ActionForTag
            // leaves it unchanged, TTT equals the returned transform.
            Transformation tRefer_F = new Transformation();
            tRefer_F.Identity();
            Transformation TTT = new Transformation();
            Transformation ObjectOperatorT = _CurrentMachine.Calculate_ActionForTag(action, action.GetTag(), ref tRefer_F);

            // TTT places the returned reference frame on the left of the operator transform;
            // matrix products do not commute, so swapping the order gives another pose.
            TTT = tRefer_F * ObjectOperatorT;

            // The manipulator in this viewport is set to the target pose, and the machine is then
            // made to follow that pose.
            viewportLayout1.ObjectManipulator.Transformation.Matrix = TTT.Matrix;

            //机器人随动
            KinematicMachine_AccordTo_ObjectManipulator(_CurrentMachine, TTT);


            //机器人根节点随动
            Transformation objectTransformation = new Transformation();
            objectTransformation.Identity();
            // The root follow transform is TTT times the inverse of the manipulator's initial
            // transformation, that is, the motion relative to where the manipulator started. With
            // an identity initial transformation it is simply TTT.
            objectTransformation.Matrix = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation.Matrix;
            objectTransformation.Invert();
            FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation = TTT * objectTransformation;

            // Records the tag the machine now stands on. The machine window redraws it only when
            // that window shows this same machine.
            _CurrentMachine._OnTag = tag;
   

            if (_machineFrm._machine == _CurrentMachine) {
                _machineFrm.Show_OnTag();
            }
                      
        }

        /// <summary>
        /// 单击树节点操作时的指令处理
        /// </summary>
        /// <param name="ResourceObj"></param>
        /// <param name="obj"></param>
        public void Command_Operation_During(object ResourceObj, object obj)
        {
            // ResourceObj is the clicked source (a TreeNode in the branches below) and obj is the
            // model object it carries. With a command active, every branch tests the command type
            // separately and uses obj only when it is the kind that command waits for. Any other
            // click leaves the command unchanged.
            if (_CurrentCommand != null)
            {
                Type CurrentCommad_Type = _CurrentCommand.GetType();
                //---------------命令编程---------------

                if (CurrentCommad_Type.Equals(typeof(NewTagGroupCommand)) && obj != null)
                {
                    // A new tag group is owned by a part: only a CPiece clicked on a tree node is
                    // taken, and its name and node are handed to the tag group form for display.
                    Type ResType = ResourceObj.GetType();
                    Type ObjectType = obj.GetType();
                    if (ObjectType.Equals(typeof(CPiece)) && ResType.Equals(typeof(TreeNode)))
                    {
                        CPiece piece = (CPiece)obj;
                        
                        TreeNode node = (TreeNode)ResourceObj;

                        if (piece != null)
                        {
                            _TagGroup_Frm._OwnerName = piece.NAME;
                            _TagGroup_Frm._OwnedTreeNode= node;
                            _TagGroup_Frm.DisplayOwner();
                        }
                    }
                }

                //添加tag必须先有taggroup
                if (CurrentCommad_Type.Equals(typeof(AddTagCommand)) && obj != null)
                {
                    AddTagCommand CurrentAddTag = (AddTagCommand)_CurrentCommand;
                    // Picking a group sets the target but keeps the command active, so
                    // OperationNavigation moves on to asking for a position.
                    if (obj.GetType().Equals(typeof(TagGroup)))
                    {
                        _InsertTag_AimTagGroup = (TagGroup)obj;
                    }
                }
                if (CurrentCommad_Type.Equals(typeof(AddRobotTcpTagCommand)) && obj != null)
                {
                    AddRobotTcpTagCommand previousTag = (AddRobotTcpTagCommand)_CurrentCommand;
                    if (obj.GetType().Equals(typeof(TagGroup)))
                    {
                        _InsertTag_AimTagGroup = (TagGroup)obj;
                        // The group is chosen: the TCP tags go into it from now on.
                        _CurrentCommand = null;
                    }
                }

                if (CurrentCommad_Type.Equals(typeof(ExportRobotProgramCommand)) && obj != null)
                {
                    ExportRobotProgramCommand e = (ExportRobotProgramCommand)_CurrentCommand;
                    // Clicking a task fills the export command and runs it immediately; other
                    // object types are ignored.
                    if (obj.GetType().Equals(typeof(CTask)))
                    {
                        e._Task = (CTask)obj;
                        e.Action(true, false);
                    }
                }

                //new task
                if (CurrentCommad_Type.Equals(typeof(AddTaskCommand)) && obj != null)
                {
                    AddTaskCommand re = (AddTaskCommand)_CurrentCommand;


                    // A machine is picked by its name (its tree node holds the machine), and only
                    // while the command does not have one yet, so later clicks are ignored.
                    if (obj is CMachine)
                    {
                        obj = ((CMachine)obj).NAME;
                    }
                    if (obj.GetType().Equals(typeof(String)))
                    {
                        if (re._machineName == "")
                        {
                            String str = (String)obj;

                            // Names not in the machine dictionary are ignored, and the command
                            // keeps waiting for a valid machine.
                            if (gRoboxFram._CMachineDictionary.ContainsKey(str))
                            {
                                CMachine m = gRoboxFram._CMachineDictionary[str];

                                // The new task is named from the machine's task count plus one, so
                                // a machine with 2 tasks gets "Task3".
                                int i = m._TaskDictionary.Count + 1;
                                string taskName = "Task" + i.ToString();

                                // Both names are set before Action runs the command.
                                re._machineName = str;
                                re._taskName = taskName;

                                re.Action(true, false);
                            }
                        }
                    }

                }

                //add tag listaction
                if (CurrentCommad_Type.Equals(typeof(InsertTagListActionsCommand)) && obj != null)
                {
                    InsertTagListActionsCommand re = (InsertTagListActionsCommand)_CurrentCommand;

                    
                    // Stage one: a task is needed first. Its machine and name are copied, and the
                    // insert index becomes the task's unit count, which is one past its last unit
                    // (4 units give index 4).
                    if (re._taskName == "")
                    {
                        if (obj.GetType().Equals(typeof(CTask)))
                        {
                            CTask ctask = (CTask)obj;
                            re._machineName = ctask._machineName;
                            re._taskName = ctask._name;
                            re._index = ctask._ListTaskUnit.Count;
                        }
                    }
                    else 
                    {
                        // Stage two: a group hands over its whole tag list, while a single tag is
                        // wrapped in a one-element list. In both cases the command then runs.
                        if (obj.GetType().Equals(typeof(TagGroup)))
                        {
                            TagGroup tags = (TagGroup)obj;
                            re.AssignTagList(tags._ListTag);
                            re.Action(true, false);
                        }
                        else { 
                        if (obj.GetType().Equals(typeof(Tag)))
                        {
                            Tag tag = (Tag)obj;

                            List<Tag> ltag = new List<Tag>();
                            ltag.Add(tag);

                            re.AssignTagList(ltag);
                            re.Action(true, false);
                        }
                        
                    }
                    }
                }
            }
            else
            {
                //---------------树节点操作---------------
                Type ResourceType = ResourceObj.GetType();
                // Without a command both arguments must be non-null, because GetType is called on
                // each of them.
                Type OrigType = obj.GetType();

                //编辑界面下操作tag显示性：tag选中、tag不选中 与三维显示的关系
                if (OrigType.Equals(typeof(Tag)) && ResourceType.Equals(typeof(TreeNode)))
                    if (_brManipulator.Selected)
                    {
                        // With the manipulator selected, a tag click drives the current machine to
                        // that tag. The tag is read back from the node's TreenodeTag, and its
                        // group is looked up by name. Nothing moves when the group name is not
                        // registered, no machine is current, or the machine is one of the three
                        // person types.
                        TreeNode node = (TreeNode)ResourceObj;
                        TreenodeTag treenodeTag = (TreenodeTag)node.Tag;
                        Tag tag = (Tag)treenodeTag._Object;
                        String tagGroupName = tag._groupname;
                        String tagName = tag._tagname;
                        if (gRoboxFram._TagGroupDictionary.ContainsKey(tagGroupName))
                        {
                            TagGroup tagGroup = gRoboxFram._TagGroupDictionary[tagGroupName];

                            if (_CurrentMachine != null)
                            {
                                if (_CurrentMachine._machineType != CMachine.MachineType.Person && _CurrentMachine._machineType != CMachine.MachineType.NEWPERSON && _CurrentMachine._machineType != CMachine.MachineType.ONLYPERSON)
                                {

                                    MachineFrm_MoveToTag(tagGroup, tag);

                                }
                            }
                        }

                    }
                    else {
                        // Otherwise the click only flips the tag's selection. This if/else is the
                        // whole body of the brace-less Tag-on-TreeNode check above it.
                        TreeNode node = (TreeNode)ResourceObj;
                        TreenodeTag treenodeTag = (TreenodeTag)node.Tag;
                        Tag tag = (Tag)treenodeTag._Object;
                        tag.Selected =  !tag.Selected;
                    }
                //flowshop---加载task块到machine上
                if (OrigType.IsSubclassOf(typeof(TaskUnit)) && ResourceType.Equals(typeof(TreeNode)))
                {
                    // IsSubclassOf excludes TaskUnit itself, so only derived unit types get here.
                    // The owning CMachineBr on the node supplies the machine.
                    TreeNode node = (TreeNode)ResourceObj;
                    TreenodeTag treenodeTag = (TreenodeTag)node.Tag;
                    CMachineBr br = (CMachineBr)treenodeTag._Br;
                    TaskUnit task = (TaskUnit)treenodeTag._Object;

                    if (br != null)
                    {
                        CMachine m = br._machine;
                        // A machine already running a motion thread ignores the click. Otherwise
                        // its name is stored in the global machine name before the unit is started
                        // on a thread.
                        if (!m._beingThreadMotion)
                        {
                            CMachine._GlobalMachineName = m.NAME;
                            m.Machine_RunTask_Thread(task, 0, false);
                        }
                    }

                }

                //用于添加显示对应的taggroup
                if (OrigType.Equals(typeof(TagGroup)))
                {
                    // With no command, clicking a group sets the insert target whatever the source
                    // type; OperationNavigation then shows the group's name.
                    _InsertTag_AimTagGroup = (TagGroup)obj;
                }
            }
        }


        /// <summary>
        /// 插入操作历史 从而有undo redo操作
        /// </summary>
        /// <param name="IFrm"></param>
        public void InsertCommandFrm(ICommandFrm IFrm) {
            // Inserts right after the current position and drops every entry beyond it, so a new
            // command after undos discards the redo branch. Example: 5 entries with index 2 →
            // index 3, insert at 3 (6 entries), remove 2 entries from position 4, which leaves 4
            // entries with the new one last.
            _CommandIndex = _CommandIndex + 1;
            _CommandFrmList.Insert(_CommandIndex, IFrm);
            if (_CommandFrmList.Count > (_CommandIndex + 1))
            {
                _CommandFrmList.RemoveRange(_CommandIndex + 1, _CommandFrmList.Count - _CommandIndex-1);
            }

            // The buttons are driven by _CommandArray, not by _CommandFrmList.
            Update_UndoRedo_Button();
            
        }
        /// <summary>
        /// 更新undo redo按钮
        /// </summary>
        public void Update_UndoRedo_Button()
        {
            
            // _CurrentIndex counts the applied commands: the one to undo sits at index-1 and the
            // one to redo at index. With 3 commands and index 2, the undo tip shows command 1 and
            // the redo tip command 2. Index 0 disables Undo, and index 3 disables Redo.
            int index = _CommandArray._CurrentIndex;
            int cout = _CommandArray._ListCommand.Count;
            if (index == 0)
            {
                Undo.Enabled = false;
            }
            else
            {
                Undo.Enabled = true;

                //设置控件的imagetextitme UNDO==============
                ToolTipItem toolTipItem1 = new ToolTipItem();

                // Create and initialize a SuperTooltip object.
                SuperToolTip superTooltipControl1 = new SuperToolTip();

                // Each call builds a fresh tooltip holding the content of the command that Undo
                // would revert.
                toolTipItem1.Text = _CommandArray._ListCommand[index - 1]._content;

                superTooltipControl1.Items.Add(toolTipItem1);

                this.Undo.SuperTip = superTooltipControl1;
            }

            if (index == cout)
            {
                Redo.Enabled = false;
            }
            else
            {
                Redo.Enabled = true;

                //设置控件的imagetextitme REDO==============
                ToolTipItem toolTipItem2 = new ToolTipItem();

                // Create and initialize a SuperTooltip object.
                SuperToolTip superTooltipControl2 = new SuperToolTip();

                // The redo tooltip shows the content of the command that Redo would apply next.
                toolTipItem2.Text = _CommandArray._ListCommand[index]._content;

                superTooltipControl2.Items.Add(toolTipItem2);

                this.Redo.SuperTip = superTooltipControl2;
                
            }
           

        }
        /// <summary>
        /// UNDO
        /// </summary>
        /// <param name="num"></param>
        private void Undo_CommandArray(int num)
        {
            // Runs up to num steps and re-reads _CurrentIndex on each pass, so the loop moves back
            // only as far as UndoAction changes that index. It stops early at 0, and a num of zero
            // or less only refreshes the buttons.
            for (int i = 0; i < num; i++)
            {
                int index = _CommandArray._CurrentIndex;
                int cout = _CommandArray._ListCommand.Count;
                if (_CommandArray._CurrentIndex == 0)
                {
                    break;
                }
                else
                {
                    _CommandArray._ListCommand[index - 1].UndoAction(true);
                }
            }

            Update_UndoRedo_Button();
        }

        /// <summary>
        /// REDO
        /// </summary>
        /// <param name="num"></param>
        private void Redo_CommandArray(int num)
        {
            // Mirrors the undo loop: it runs the command at _CurrentIndex with Action(false, true)
            // and stops once the index reaches the list count.
            for (int i = 0; i < num; i++)
            {
                int index = _CommandArray._CurrentIndex;
                int cout = _CommandArray._ListCommand.Count;
                if (_CommandArray._CurrentIndex == cout)
                {
                    break;
                }
                else
                {
                    Command C = _CommandArray._ListCommand[_CommandArray._CurrentIndex];
                    C.Action(false, true);
                }

            }
            // Refreshes the buttons even when no step was taken.
            Update_UndoRedo_Button();
        }

        /// <summary>
        /// 关于按钮显示
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void barAbout_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Reads the executing assembly's product attribute and shows the about dialog modally
            // only when the product name matches exactly. If the attribute is missing or the name
            // differs, the click does nothing.
            Attribute[] attr = Attribute.GetCustomAttributes(System.Reflection.Assembly.GetExecutingAssembly(), typeof(System.Reflection.AssemblyProductAttribute));
            if (attr.Length > 0)
            {
                System.Reflection.AssemblyProductAttribute aa = (System.Reflection.AssemblyProductAttribute)attr[0];
                if (aa.Product == "ER-Factory")
                {
                    FrmAbout fa = new FrmAbout();
                    fa.ShowDialog();
                }
            }

        }

        public void Eyeshot_Synchronization()
        {
            //---------基本框Block块定义入口-------------
            Block blk = new Block();
            // Registers an empty block under the FreeTag key. The block is added before the entity
            // built from the same key, so it already exists in Blocks when that entity joins the
            // viewport.
            viewportLayout1.Blocks.Add(FreeTag, blk);
            viewportLayout1.Entities.Add(new Eyeshot_Syn(FreeTag)); 
        }
    }
}
