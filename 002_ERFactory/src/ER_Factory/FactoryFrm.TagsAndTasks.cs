/*
 * Keeps the main form's tag groups, robot tasks and lights in step with the 3D viewport and the
 * tree views. Tags are added to or removed from either the top-level viewport entities or the
 * block named by the group's `_OwnerBlockname`. Each change can rebuild the group's tree nodes and
 * redraw its path through `Display_TagGroupTrack`, which always calls `Remove_TagGroupTrack`
 * first. Task methods look machines up by name in `_CMachineDictionary`. They refresh
 * `_machineFrm` only when it shows that machine, and clearing parks a task's units in a
 * `ClearTaskUnitOfTaskCommand` so `ReGiveTaskUnitToTask` can restore them.
 * `Insert_Robotics_Tcp_Tag` turns the robot's TCP pose into the target piece's frame and picks a
 * motion type from `_CurrentTagMotionType` and `_LastTagMotionType`, so that a circular move takes
 * two insertions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Data.OleDb;
using System.Runtime.CompilerServices;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraNavBar;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using ER_Factory.Calculate;

using RobotMath;
using CMachine_part.Command;
using CMachine_part;
using Coordinate;
using UIControl;

using Part;
using Command_Project.Command;
using Tag_Project.Tag;
using Light_Project;

using Picture_Project;
using DevExpress.XtraEditors;
using ER_Factory.Properties;
using CAxis;
using CAM_Mill;

namespace ER_Factory
{
    using MTool=ER_Factory.Calculate.Calculation;

    //主界面框架
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region Machine_Tag相关函数

        private const int TagNodeImageIndex = 3;            //Tag节点图标序号
        private const int LightNodeImageIndex = 25;         //光源节点图标序号

        public byte _CurrentTagMotionType;                 //目前正在创造的tag的Motiontype，用于在同一个taggroup连续创造TCPtag时的判断
        /// <summary>
        /// Written at the end of Insert_Robotics_Tcp_Tag with the type it actually used, not the
        /// type the user chose, so the next insertion can tell whether it follows a CHANGE via
        /// point.
        /// </summary>
        public byte _LastTagMotionType;                    //目前targroup最后一个tag的Motiontype,用于在同一个taggroup连续创造TCPtag时的判断

        //在Tga的定义文件tag.cs中找Tag类的定义
        //-------------------------------------------------
        #region Tags Add|Delete
        //在指定的taggroup中某一位置插入一个tag
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_TagAt(MillFrm.stru_Tag_data tagdata, TagGroup tagGroup, int Id, string tagname, bool bRefreshInterface = true)
        {
            Int32 cnt = 0;
            // Worked example: with "P" and "P_1" already taken, cnt goes 1 then 2 and the name
            // becomes "P_2"; the suffix is always built on the original tagname, so an input of
            // "P_1" that is taken becomes "P_1_1".
            String copytagname = tagname;
            // A name already used in the group gets a numbered replacement (name_1, name_2, ...),
            // counting up from 1 until the dictionary has no such key.
            while (tagGroup._DictionaryTag.ContainsKey(copytagname))
            {
                cnt++;
                copytagname = tagname + "_" + cnt.ToString();
            }

            // The tag takes its pose, process and motion type from tagdata, and it is named with
            // the free name, not with the requested tagname.
            Tag tag = new Tag(tagdata._tagTrans, Resource.str_tag, copytagname, tagdata._tagProcess, tagdata._tagMotionType, 0.1);

            //在viewportelement的entities中添加Tag
            if (tagGroup._OwnerBlockname == "")    //taggroup的Owner就是viewportelement,并非piece上的Tag
            { viewportLayout1.Entities.Add(tag); }
            else
            {
                // A non-empty owner name puts the tag inside that block's entity list, so it is
                // drawn wherever the block is referenced; a block must already exist under that
                // name.
                Block b = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                b.Entities.Add(tag);
            }
            // The same Id is used below for the tree node, so the group's child nodes keep the
            // order of _ListTag only while both are edited at the same positions.
            tagGroup.InsertTagAt(tag, Id);

            // With bRefreshInterface false the tag gets no tree node and the track is not redrawn;
            // Refresh_TagGroupTreenodes and Display_TagGroupTrack can bring both up to date
            // afterwards.
            if (bRefreshInterface)
            {
                TreeNode tagnode = new TreeNode(copytagname, TagNodeImageIndex, TagNodeImageIndex);
                tagnode.Tag = new TreenodeTag(copytagname, tag, tag, tagnode.ImageIndex);//创造图标必须在此步骤之后，因为创造图标必须依赖Tag
                tag._TreeNode = tagnode;//为标签node赋值
                // Inserting at Id rather than appending keeps the tree child order the same as the
                // group's tag list.
                tagGroup._TreeNode.Nodes.Insert(Id, tagnode);             //在tagGroup的treenode中插入tag的node
                listSelectedNode.Clear();
                // Redraws the whole path of the group, because a tag inserted in the middle
                // changes the segments on both sides of it.
                Display_TagGroupTrack(tagGroup);
            }

            return true;
        }

        //在指定的taggroup中某一位置插入一个tag,该tag不带name_,名字已经确定
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_TagAt(Tag tag, TagGroup tagGroup, int Id, string tagname, bool bRefreshInterface = true)
        {
            // Same free-name search as the other overload, but here the existing Tag object is
            // renamed in place instead of a new one being built.
            Int32 cnt = 0;
            String copytagname = tagname;
            while (tagGroup._DictionaryTag.ContainsKey(copytagname))
            {
                cnt++;
                copytagname = tagname + "_" + cnt.ToString();
            }
            // The tag takes the free name, under which the group keeps it.
            tag._tagname = copytagname;


            //在viewportelement的entities中添加Tag
            if (tagGroup._OwnerBlockname == "")    //taggroup的Owner就是viewportelement,并非piece上的Tag
            { viewportLayout1.Entities.Add(tag); }
            else
            {
                Block b = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                b.Entities.Add(tag);
            }
            // The group insert comes after the scene insert, so the tag is visible in the viewport
            // before it is listed in the group.
            tagGroup.InsertTagAt(tag, Id);

            if (bRefreshInterface)
            {
                TreeNode tagnode = new TreeNode(copytagname, TagNodeImageIndex, TagNodeImageIndex);
                tagnode.Tag = new TreenodeTag(copytagname, tag, tag, tagnode.ImageIndex);//创造图标必须在此步骤之后，因为创造图标必须依赖Tag
                tag._TreeNode = tagnode;//为标签node赋值 
                tagGroup._TreeNode.Nodes.Insert(Id, tagnode);             //在tagGroup的treenode中插入tag的node
                listSelectedNode.Clear();
                Display_TagGroupTrack(tagGroup);
            }

            return true;
        }

        //在指定的taggroup删除一个tag,根据ID
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove_TagAt(TagGroup tagGroup,int ID,bool bRefreshInterface=true)
        {
            // ID must be a valid index into _ListTag; the tag is fetched by position and then
            // removed from the scene and from the group by reference.
            Tag tag = tagGroup._ListTag[ID];
            //在viewportelement的entities中移除Tag
            if (tagGroup._OwnerBlockname == "")
            { viewportLayout1.Entities.Remove(tag); }
            else
            {
                Block b = viewportLayout1.Blocks[tagGroup._OwnerBlockname];
                b.Entities.Remove(tag);
            }
            // The removal order mirrors Insert_TagAt: viewport or block first, then the group's
            // list.
            tagGroup.RemoveTag(tag);//更新了tagGroup的ListTag

            if (bRefreshInterface)  //自动化过程不需要显示
            {
                // A tag inserted with bRefreshInterface false has no tree node, so both nodes are
                // checked before the node is removed.
                if (tagGroup._TreeNode != null && tag._TreeNode != null)
                {
                    tagGroup._TreeNode.Nodes.Remove(tag._TreeNode);              //在tagGroup的treenode中删除tag的node
                    listSelectedNode.Clear();
                }
                // The track is redrawn even when there was no tree node to remove, so the path
                // never keeps a segment to the deleted tag.
                Display_TagGroupTrack(tagGroup);
            }

            return true;
        }

        //根据tagGroup里的tag，更新其对应的TreeNode
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Refresh_TagGroupTreenodes(TagGroup tagGroup)
        {
            // Rebuilds every child node from scratch in list order and points each tag's _TreeNode
            // at its new node; tagGroup._TreeNode must not be null.
            tagGroup._TreeNode.Nodes.Clear();

            foreach (Tag t in tagGroup._ListTag)
            {
                TreeNode tnode = new TreeNode(t._tagname, TagNodeImageIndex, TagNodeImageIndex);
                tnode.Tag = new TreenodeTag(t._tagname, t, t, tnode.ImageIndex);//创造图标必须在此步骤之后，因为创造图标必须依赖Tag
                //在使用add函数时，tagnode.nodeimageindex将自动变为-2
                t._TreeNode = tnode;//为标签node赋值
                tagGroup._TreeNode.Nodes.Add(tnode);
            }
        }

        //根据Taggroup里的tag加入线段以及箭头指示路径
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Display_TagGroupTrack(TagGroup taggroup)
        {
            //1、先归零
            Remove_TagGroupTrack(taggroup);

            //2、从taggroup中读出Tag的信息，加上直线和圆弧路径
            //绘制路径箭头
            Point3D lastpoint01 = null;
            // lastpoint01/lasttag01 track the last tag that is not a CHANGE tag (the start of the
            // next segment); lastpoint02/lasttag02 hold a pending CHANGE tag that serves as the
            // via point of a following circular move.
            Point3D lastpoint02 = null;//用以标记插入扰动Tag前的最后的Tag
            Tag lasttag01 = null;
            Tag lasttag02 = null;//用以标记插入扰动Tag前的最后的Tag
            // cnt counts every tag visited, including skipped duplicates, so cnt == 2 marks the
            // second tag of the list.
            int cnt = 0;

            // The old track has already been removed at this point, so calling this with path
            // display off leaves the group with no drawn path.
            if (!taggroup._bPathShowed) return;
            else
            {
                // Updates the tags' father transformations first, so the translations read below
                // include the piece block offset.
                taggroup.Cal_FatherTransformation();//计算Tag的wCell的1个FatherTransf{包括它在piece中Block的offset}
                foreach (Tag tag in taggroup._ListTag)
                {
                    cnt = cnt + 1;
                    // The tag position is the translation column of its 4x4 matrix.
                    Point3D currentpoint01 = new Point3D(tag.Transformation.Matrix[0, 3], tag.Transformation.Matrix[1, 3], tag.Transformation.Matrix[2, 3]);
                    // The first tag only sets the start point; segments are drawn from the second
                    // tag on.
                    if (lastpoint01 != null)
                    {
                        // A tag at the same point as the previous start draws nothing, and
                        // continue also skips the update at the end of the loop, so the earlier
                        // tag stays the segment start.
                        if (lastpoint01.Equals(currentpoint01))
                            continue;
                        // LINE and TCPMOVJ tags both draw a straight segment from the last
                        // non-CHANGE tag to this one.
                        if ((tag._tagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_LINE) || (tag._tagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_TCPMOVJ))
                        {
                            Line tmpL = new Line(lastpoint01, currentpoint01);
                            Curve tmpline1 = tmpL.GetNurbsForm();
                            tmpline1.LineWeightMethod = colorMethodType.byEntity;
                            tmpline1.LineWeight = 1.0f;
                            tmpline1.ColorMethod = colorMethodType.byEntity;
                            // Scales the arrow and dash pattern with segment length: a 200-unit
                            // segment gives 2, so the TCPMOVJ pattern becomes dash 10, gap 3, dot
                            // 0.5, gap 3.
                            float arrowscale = (float)(tmpL.Length()) / 100;

                            // Only TCPMOVJ segments are dashed; LINE segments stay solid.
                            if (tag._tagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_TCPMOVJ)
                            {
                                float[] linepatten = { 5 * arrowscale, -1.5f * arrowscale, 0.25f * arrowscale, -1.5f * arrowscale };
                                tmpline1.LineTypeMethod = colorMethodType.byEntity;
                                tmpline1.LineTypePattern = linepatten;
                            }

                            // The arrow block's Z axis is turned onto the segment direction and
                            // the arrow is placed at the segment midpoint.
                            BlockReference b = new BlockReference(new Identity(), Resource.str_arrow);
                            b.Transformation.Rotation(Vector3D.AxisZ, tmpL.Direction, new Point3D(0, 0, 0));
                            b.Transformation.Matrix[0, 3] = tmpL.MidPoint.X;
                            b.Transformation.Matrix[1, 3] = tmpL.MidPoint.Y;
                            b.Transformation.Matrix[2, 3] = tmpL.MidPoint.Z;
                            taggroup._ListArrow.Add(b);

                            taggroup._TagPath.Add(tmpline1);

                            // The tag's tool axis is the third column of its rotation part.
                            Vector3D wtg = new Vector3D(tag.Transformation.Matrix[0, 2], tag.Transformation.Matrix[1, 2], tag.Transformation.Matrix[2, 2]);
                            Vector3D wtgt = tmpL.Tangent;
                            tag._Vector3DTangent = wtgt;
                            // Each tag stores the tangent of its incoming segment and a radius
                            // compensation vector derived from that tangent and its tool axis.
                            tag._Vector3DRadiusCompensation = Calculation.Vector3DFromVxVz(wtgt, wtg);
                            // The first tag has no incoming segment, so it borrows the tangent and
                            // compensation of the first segment.
                            if (cnt == 2)//tag是tagg中第一个
                            {
                                lasttag01._Vector3DRadiusCompensation=tag._Vector3DRadiusCompensation;
                                lasttag01._Vector3DTangent = wtgt;
                            }
                        }
                        else if ((tag._tagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR) && lastpoint02 != null)
                        {
                            // An arc needs a pending CHANGE tag as its middle point; if the three
                            // points cannot form an arc, nothing is drawn, but this tag still
                            // becomes the next start point below.
                            if (CRobotMath.Can3P_beArc(lastpoint01, lastpoint02, currentpoint01))
                            {
                                Arc circleline = new Arc(lastpoint01, lastpoint02, currentpoint01, false);
                                // The via point is consumed, so each CHANGE tag shapes at most one
                                // arc.
                                lastpoint02 = null;
                                Curve tmpline2 = circleline.GetNurbsForm();
                                // Regenerates the NURBS arc with a 0.001 tolerance before it is
                                // added to the path.
                                tmpline2.Regen(0.001);
                                tmpline2.LineWeightMethod = colorMethodType.byEntity;
                                tmpline2.LineWeight = 1.0f;
                                tmpline2.ColorMethod = colorMethodType.byEntity;
                                taggroup._TagPath.Add(tmpline2);

                                double adouble;
                                circleline.Project(circleline.StartPoint, out adouble);
                                // Arc parameter at mid-sweep: a start parameter of 0.3 rad and a
                                // sweep of 1.0 rad give 0.8 rad, where the arrow's direction is
                                // taken.
                                double midag = adouble + 0.5 * circleline.AngleInRadians;
                                BlockReference b = new BlockReference(new Identity(), Resource.str_arrow);
                                b.Transformation.Rotation(Vector3D.AxisZ, (circleline.TangentAt(midag)), new Point3D(0, 0, 0));
                                b.Transformation.Matrix[0, 3] = circleline.MidPoint.X;
                                b.Transformation.Matrix[1, 3] = circleline.MidPoint.Y;
                                b.Transformation.Matrix[2, 3] = circleline.MidPoint.Z;
                                taggroup._ListArrow.Add(b);


                                // The end tag takes the end tangent, the via tag the mid tangent
                                // and the start tag the start tangent, replacing what the start
                                // tag got from its own incoming segment.
                                Vector3D wtg = new Vector3D(tag.Transformation.Matrix[0, 2], tag.Transformation.Matrix[1, 2], tag.Transformation.Matrix[2, 2]);
                                Vector3D wtgt = circleline.EndTangent;
                                tag._Vector3DTangent = wtgt;
                                tag._Vector3DRadiusCompensation = Calculation.Vector3DFromVxVz(wtgt, wtg);

                                wtg = new Vector3D(lasttag02.Transformation.Matrix[0, 2], lasttag02.Transformation.Matrix[1, 2], lasttag02.Transformation.Matrix[2, 2]);
                                wtgt = circleline.TangentAt(midag);
                                lasttag02._Vector3DTangent = wtgt;
                                lasttag02._Vector3DRadiusCompensation = Calculation.Vector3DFromVxVz(wtgt, wtg);

                                wtg = new Vector3D(lasttag01.Transformation.Matrix[0, 2], lasttag01.Transformation.Matrix[1, 2], lasttag01.Transformation.Matrix[2, 2]);
                                wtgt = circleline.StartTangent;
                                lasttag01._Vector3DTangent = wtgt;
                                lasttag01._Vector3DRadiusCompensation = Calculation.Vector3DFromVxVz(wtgt, wtg);
                            }
                        }
                        else if (tag._tagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                        {
                            //维持直线运动，仅改变Tag信息的类型
                            lastpoint02 = currentpoint01;
                            lasttag02 = tag;

                        }
                    }
                    // Skipping CHANGE tags here keeps lastpoint01 at the tag before the via point,
                    // which is the arc's start.
                    if (tag._tagMotionType != (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                    {
                        lastpoint01 = currentpoint01;
                        lasttag01 = tag;
                    }
                }

                if (taggroup._TagPath.Count > 0)
                {
                    // The first path curve is colored white to mark where the path begins.
                    taggroup._TagPath[0].Color = Color.White;
                }

                // Curves and arrows go into the same container as the tags, so they move with a
                // piece block.
                if (taggroup._OwnerBlockname == "")
                {
                    gRoboxFram.viewportLayout1.Entities.AddRange(taggroup._TagPath);
                    gRoboxFram.viewportLayout1.Entities.AddRange(taggroup._ListArrow);
                }
                else
                {
                    Block b = viewportLayout1.Blocks[taggroup._OwnerBlockname];
                    b.Entities.AddRange(taggroup._TagPath);
                    b.Entities.AddRange(taggroup._ListArrow);
                }

                // Regen runs on the top-level viewport entities in both branches.
                gRoboxFram.viewportLayout1.Entities.Regen();
            }
        }
        //根据Taggroup里移除track
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_TagGroupTrack(TagGroup taggroup)
        {
            // Curves and arrows are removed from whichever container Display_TagGroupTrack put
            // them in.
            if (taggroup._OwnerBlockname == "")
            {
                foreach (Curve t in taggroup._TagPath)
                {

                    gRoboxFram.viewportLayout1.Entities.Remove(t);
                }

                foreach (BlockReference brr in taggroup._ListArrow)
                {
                    gRoboxFram.viewportLayout1.Entities.Remove(brr);
                }
            }
            else
            {
                // If the owner block no longer exists, there is nothing to remove from, but the
                // lists are still cleared below.
                if (viewportLayout1.Blocks.ContainsKey(taggroup._OwnerBlockname))
                {
                    Block b = viewportLayout1.Blocks[taggroup._OwnerBlockname];
                    foreach (Curve t in taggroup._TagPath)
                    {

                        b.Entities.Remove(t);
                    }

                    foreach (BlockReference brr in taggroup._ListArrow)
                    {
                        b.Entities.Remove(brr);
                    }
                }
            }

            // Clearing is required, because Display_TagGroupTrack adds the whole lists with
            // AddRange; stale curves and arrows would otherwise be added again.
            taggroup._TagPath.Clear();
            taggroup._ListArrow.Clear();
        }
        #endregion


        /// <summary>
        /// Machine and task are looked up by name and must exist; the task's
        /// Insert_NewName_TaskUnit decides success, and only then is the UI refreshed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Insert_Taskunit_ToDictionary(string machinename, string taskname, List<int> ListIndex, List<TaskUnit> listunit, bool bCmdStepExecute = false)
        {
            //一次性生成生命量NC命令插入到machine的bindingsource源头上——listunit
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];

            if (machine._TaskDictionary[taskname].Insert_NewName_TaskUnit(listunit, ListIndex))
            {

                // The action list and browser node are refreshed only for step-by-step command
                // execution and only when the machine form shows this machine.
                if (_machineFrm._machine == machine && bCmdStepExecute==true)
                {
                    _machineFrm.UpdateActionList(taskname);
                    Browser_MachineTaskNode(machinename, taskname);
                }

                return true;
            }
            return false;
        }
        /// <summary>
        /// Deletes units by name one at a time and returns true whatever each delete did.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove_Taskunit_FromDictionary(string machinename, string taskname, List<string> ListunitName, bool bCmdStepExecute = false)
        {
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];

            foreach (string unitname in ListunitName)
            { machine._TaskDictionary[taskname].DeleteTaskUnit_WithName(unitname); }

            if (_machineFrm._machine == machine && bCmdStepExecute == true)
            {
                _machineFrm.UpdateActionList(taskname);
                Browser_MachineTaskNode(machinename, taskname);
            }
             
            return true;
        }


        #region Task相关

        /// <summary>
        /// The command object is not kept; only its construction runs.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AddTagToTask(object trigger)
        {
            new InsertTagListActionsCommand(gRoboxFram);
        }
        // 当用户点击新建功能按钮的时候，添加新的task
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void New_Task(object trigger)
        {
            AddTaskCommand newtask = new AddTaskCommand(gRoboxFram, trigger);
        }

        // 当用户需要删除task的时候，用任务创建器将任务删除，为了保证数据的一致性
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_Task()
        {
            // With no current task selected, nothing happens.
            if (_CurrentTask != null)
            {
                RemoveTaskCommand newtask = new RemoveTaskCommand(gRoboxFram, _CurrentTask._machineName, _CurrentTask._name);
            }
        }
        // 当用户需要clear task的时候，用任务创建器将任务Clear，为了保证数据的一致性
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ClearTaskUnitsFrom_Task()
        {
            if (_CurrentTask != null)
            {
                ClearTaskUnitOfTaskCommand newtask = new ClearTaskUnitOfTaskCommand(gRoboxFram, _CurrentTask._machineName, _CurrentTask._name);
            }
        }

        /// <summary>
        /// Returns the new task, or null after telling the user the name is already taken, so
        /// callers must check for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CTask AddTaskToMachine(string machinename, string taskname)
        {
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];

            //防呆
            if (machine._TaskDictionary.Keys.Contains(taskname))
            {
                AreYouSureFrm frm = new AreYouSureFrm(true);
                frm.Content = Strings.Task_Name_Exist;
                frm.ShowDialog();
                return null;
            }

            CTask newtask = new CTask(machine, taskname);
            // The task list and the task dictionary are updated together so lookups by name and by
            // position stay in step.
            machine._TaskList.Add(newtask);         //更新machine的人物列表时
            machine._TaskDictionary.Add(taskname, newtask);

            if (_machineFrm._machine == machine)
            {
                _machineFrm.UpdateCmbTaskList();
                int count = machine._TaskList.Count;
                // After the Add, count is at least 1, so the newly appended task, which is last,
                // is selected and its actions shown.
                if (count > 0)
                {
                    _machineFrm.CmbTaskList.SelectedIndex = count - 1;
                    _machineFrm.UpdateActionList(taskname);
                }
            }
            Browser_MachineRootNode();      //更新browser视图的显示（添加了任务）

            return newtask;
        }
        /// <summary>
        /// Returns false after a message when the task name is unknown; otherwise removes the task
        /// from both list and dictionary.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool RemoveTaskFromMachine(string machinename, string taskname)
        {
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];

            //防呆
            if (!machine._TaskDictionary.Keys.Contains(taskname))
            {
                AreYouSureFrm frm = new AreYouSureFrm(true);
                frm.Content = Strings.Task_Name_Not_Found;
                frm.ShowDialog();
                return false;
            }
            CTask task = machine._TaskDictionary[taskname];

            machine._TaskList.Remove(task);     //更新机器人的DataSource
            machine._TaskDictionary.Remove(taskname);
            if (_machineFrm._machine == machine)
            {
                _machineFrm.UpdateCmbTaskList();
                // After removal, the last remaining task in the combo is selected; when no task is
                // left, the action list is not updated.
                int count = _machineFrm.CmbTaskList.Properties.Items.Count;
                if (count > 0)
                {
                    _machineFrm.CmbTaskList.SelectedIndex = count - 1;
                    string currenttaskname = _machineFrm.CmbTaskList.Text;
                    _machineFrm.UpdateActionList(currenttaskname);
                }
            }

            Browser_MachineRootNode();      //更新browser视图的显示（删除了任务）

            return true;
        }

        /// <summary>
        /// The cleared units are handed to the command so that ReGiveTaskUnitToTask can put them
        /// back later.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ClearTaskUnitFromTask(string machinename, string taskname, ClearTaskUnitOfTaskCommand ClearTaskCommand)
        {
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];
            CTask task = machine._TaskDictionary[taskname];

            // The dictionary entries and the ordered unit list are both copied before task.Clear()
            // empties them; after Clear the task would have nothing left to copy.
            foreach (string sname in task._TaskUnitDictionary.Keys)
            {
                ClearTaskCommand._TaskUnitDictionary.Add(sname, task._TaskUnitDictionary[sname]);
            }

            foreach (TaskUnit action in task._ListTaskUnit)
            {
                ClearTaskCommand._ListTaskUnit.Add(action);
            }

            task.Clear();

            if (_machineFrm._machine == machine)
            {
                // The action list is refreshed only when the cleared task is the one shown in the
                // combo.
                if (_machineFrm.CmbTaskList.Text == taskname)
                {
                    _machineFrm.UpdateActionList(taskname);
                }

            }
            Browser_MachineRootNode();
            return true;
        }
        /// <summary>
        /// Restores the units parked by ClearTaskUnitFromTask, writing the dictionary directly and
        /// re-adding the units in their saved order through task.AddTaskUnit.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ReGiveTaskUnitToTask(string machinename, string taskname, ClearTaskUnitOfTaskCommand ClearTaskUnitCommand)
        {
            CMachine machine = gRoboxFram._CMachineDictionary[machinename];
            CTask task = machine._TaskDictionary[taskname];

            foreach (string sname in ClearTaskUnitCommand._TaskUnitDictionary.Keys)
            {
                task._TaskUnitDictionary.Add(sname, ClearTaskUnitCommand._TaskUnitDictionary[sname]);
            }

            foreach (TaskUnit action in ClearTaskUnitCommand._ListTaskUnit)
            {
                task.AddTaskUnit(action);
            }

            // Emptying the command's copies means a second restore adds nothing.
            ClearTaskUnitCommand._TaskUnitDictionary.Clear();
            ClearTaskUnitCommand._ListTaskUnit.Clear();

            if (_machineFrm._machine == machine)
            {
                if (_machineFrm.CmbTaskList.Text == taskname)
                {
                    _machineFrm.UpdateActionList(taskname);
                }

            }
            Browser_MachineRootNode();  
            return true;
        }

        #endregion


        #region 导出机器人程序
        /// <summary>
        /// The export is done by constructing the command; this always returns true.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Export_RobotProgram()
        {
            ExportRobotProgramCommand r = new ExportRobotProgramCommand(gRoboxFram);
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Export_RobotProgram_Task(CTask task)
        {
            // Opens the off-line program dialog for one task as a modal child of this form; always
            // returns true.
            OlpFrm frm = new OlpFrm(task);
            frm.Owner = this;
            frm.ShowDialog();
            return true;
        }
        #endregion


        #region 机器人Tcp_tag

        //在机器人当前位置用鼠标拖拽机器人插入tcptag
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Insert_Robotics_Tcp_Tag()
        {
            // Without a current machine or a controller only a prompt is shown; the controller is
            // needed below for its mode.
            if (_CurrentMachine == null)
            {
                AreYouSureFrm frm1 = new AreYouSureFrm(true);
                frm1.Content = Resources.Please_Select + Resources.Resource_Robotics;
                frm1.ShowDialog();
            }
            else
            {
                if (_CurrentMachine._Controller == null)
                {
                    AreYouSureFrm frm1 = new AreYouSureFrm(true);
                    frm1.Content = Resources.Please_Select + Resources.Resource_Robotics;
                    frm1.ShowDialog();
                    return;
                }
                // With no target group an AddRobotTcpTagCommand is built from the form alone, the
                // user is asked to pick a location, and no tag is made.
                if (_InsertTag_AimTagGroup == null)
                {
                    AddRobotTcpTagCommand emptyTag = new AddRobotTcpTagCommand(gRoboxFram);
                    AreYouSureFrm frm1 = new AreYouSureFrm(true);
                    frm1.Content = Resources.Please_Select + Strings.Str_LOC;
                    frm1.ShowDialog();
                    return;

                }
                // The TCP pose in world coordinates is chosen from the current TCP reference: a
                // named reference machine, the world, or, for any other name, the default
                // transformation built here.
                Transformation w_tcp_trans = new Transformation();
                if (_CMachineDictionary.ContainsKey(_CurrentMachine._CurrentTcpRefer._ToolReferMachineName))
                {
                    CMachine refer_machine = _CMachineDictionary[_CurrentMachine._CurrentTcpRefer._ToolReferMachineName];
                    int count = refer_machine._ToolFrame_List.Count;
                    // The reference counts as a mounted tool when the tool frame id indexes its
                    // tool-frame list and its father stack point indexes the current machine's
                    // stack points; then the robot's own TCP-in-world transform is used.
                    if ((_CurrentMachine._CurrentTcpRefer._ToolFrame_Id> -1 && _CurrentMachine._CurrentTcpRefer._ToolFrame_Id < count)
                        && refer_machine._FatherMachineStackPointId!=-1 && refer_machine._FatherMachineStackPointId<_CurrentMachine._ListStackPoints.Count)
                    {
                        //说明找到工具机器人和工具框架:此时采用工具坐标系
                        w_tcp_trans = _CurrentMachine._Transf_Tcp_World;

                    }
                    else
                    {
                        // A reference machine that is not one of the current machine's tools may
                        // still serve as a frame; its base transformation times the chosen tool
                        // frame gives the pose. A tool frame id outside its list leaves the identity.
                        if (!_CurrentMachine._ListToolName.Contains(refer_machine.NAME)
                            && _CurrentMachine._CurrentTcpRefer._ToolFrame_Id > -1 && _CurrentMachine._CurrentTcpRefer._ToolFrame_Id < count)
                        {
                            //说明创造机器人允许使用，非工具的机器人作为框架的情况
                            //拿不到工具坐标系，则用指定机器人的工具框架坐标
                            CMachine father_machine = _CMachineDictionary[refer_machine.NAME];
                            BlockReference tool_frame = father_machine._ToolFrame_List[_CurrentMachine._CurrentTcpRefer._ToolFrame_Id];
                            w_tcp_trans = father_machine._br.Transformation * tool_frame.Transformation;
                        }
                    }

                }
                else if (_CurrentMachine._CurrentTcpRefer._ToolReferMachineName == Resources.World)
                {
                    // With the world as reference, the robot's TCP-in-world transform is used
                    // directly.
                    w_tcp_trans = _CurrentMachine._Transf_Tcp_World;
                }

                Transformation father_trans = new Transformation();
                father_trans.Identity();
                // If the target group belongs to a piece, its world transformation is used;
                // otherwise the identity keeps the pose in world coordinates.
                if (gRoboxFram._CPieceDictionary.ContainsKey(_InsertTag_AimTagGroup._OwnerBlockname))
                {
                    CPiece piece = gRoboxFram._CPieceDictionary[_InsertTag_AimTagGroup._OwnerBlockname];
                    father_trans = piece.Get_WorldTransformation();
                }

                // Inverting expresses the TCP in the piece's frame: a piece moved by (100,0,0) and
                // a TCP at world (150,0,0) give a local position of (50,0,0).
                father_trans.Invert();
                Transformation local_w_tcp_trans = father_trans * w_tcp_trans;
                List<MillFrm.stru_Tag_data> listtagdata = new List<MillFrm.stru_Tag_data>();
                List<double> listauxvalues = new List<double>();
                // The actual values of the auxiliary joints are saved with the pose, in the order
                // the machine returns them.
                List<CJointMove> listaux_jointmoves = _CurrentMachine.Machine_AuxJointValues();
                foreach (CJointMove jointmove in listaux_jointmoves)
                {
                    listauxvalues.Add(jointmove._actvalue);
                }

                //目前正在插入的任务中的最后一个tag的类型与当前的tag所选的类型并不完全一致
                //（创造tcptag而非转接头tag到尾部，最后链接的tag也应该是tcptag）
                Transformation_AuxData taatd = new Transformation_AuxData(local_w_tcp_trans, listauxvalues, _CurrentMachine._Controller._Mode[0]);
                // Worked sequence for a circular move: with CIRCULAR chosen and the last tag not
                // CHANGE, this tag becomes CHANGE (the via point); on the next call the last type
                // is CHANGE, so that tag becomes CIRCULAR (the end point) whatever was chosen;
                // CHANGE chosen directly becomes TCPMOVJ.
                byte currentTagMotionType = _CurrentTagMotionType;
                if (_CurrentTagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR && _LastTagMotionType != (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                {
                    currentTagMotionType = (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE;
                }
                else if (_LastTagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                {
                    currentTagMotionType = (byte)MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR;
                }
                else if (_CurrentTagMotionType == (byte)MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                {
                    currentTagMotionType = (byte)MILLMOTIONTYPE.MOTIONTYPE_TCPMOVJ;
                }

                MillFrm.stru_Tag_data td = new MillFrm.stru_Tag_data(currentTagMotionType, taatd, 0.1);
                // The command receives a one-element list holding this tag's data.
                listtagdata.Insert(0, td);
                AddRobotTcpTagCommand newtag = new AddRobotTcpTagCommand(gRoboxFram, _InsertTag_AimTagGroup, listtagdata, currentTagMotionType);//道理，machine，tcp

                // Records the type actually used, so a CHANGE tag forces the next insertion to
                // close the arc.
                _LastTagMotionType = currentTagMotionType;
            }

        }
        #endregion

        //创造光源
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateDrawLight(string filename, string blockname, DrawLight light)
        {
            // The light takes a free name, as the accessories, fences and buffers of a load do.
            string lightName = gRoboxFram.CheckNAME(light._name);

            // A new light is built from every display property of the given light, under the free
            // name.
            DrawLight mylight = new DrawLight(viewportLayout1, light._PowerDIO_Index,light.Active, light._type, light._NumLight, light.Radius, light.SpotExponent, light.LinearAttenuation, light.SpotAngle, light.YieldShadow, light.Color, light._dmtfile, lightName);

            // The block reference copies the source light's transformation and carries the same
            // free name.
            DrawLightBr mylightbr = new DrawLightBr(light._LightBr.Transformation, lightName);

            mylight._LightBr = mylightbr; //将DrawLight装进DrayaLightbr
            CDocument_MTD cdocu_light = new CDocument_MTD(viewportLayout1, _LightsRootNode);

            // The model file is set before AddDmtcoModel2Block loads that model into the light's
            // block.
            mylight._dmtfile = light._dmtfile;
            cdocu_light.AddDmtcoModel2Block(mylight, light._dmtfile);

            // The block is added under the light's free name, which is also its dictionary key.
            viewportLayout1.Blocks.Add(lightName, mylight);
            // The machine attachment and stack point id are copied after the block is registered,
            // so the new light follows the same machine as the source.
            mylight._AttractedMachineName = light._AttractedMachineName;
            mylight._FatherMachineStackPointId = light._FatherMachineStackPointId;

            mylightbr._drawLight = mylight;//DrawLightbr去认识DrawLight
            // The reference is inserted at index 0 of the viewport entities, not appended.
            viewportLayout1.Entities.Add(mylightbr, 0);//这里参考ObjectFrm.cs创造blockreference的方式
            viewportLayout1.Entities.Regen();
            //更新当前的光源字典
            gRoboxFram._LightDictionary.Add(mylight._name, mylight);

            // The tree node uses the free name and the light image, and its TreenodeTag links both
            // the light and its block reference.
            TreeNode tnode = new TreeNode(lightName, LightNodeImageIndex, LightNodeImageIndex);
            tnode.Tag = new TreenodeTag(lightName, mylight, mylight._LightBr, tnode.ImageIndex);//创造图标必须在此步骤之后，因为创造图标必须依赖DrawLight
            _LightsRootNode.Nodes.Add(tnode);
        }
        #endregion
    }
}
