/*
 * Drives the tag and task features through the same ribbon clicks, tree clicks and context menu
 * handlers a user would reach, calling private handlers by reflection. Plate, Group and
 * TaughtRobot build a common scene: a box piece, a tag group owned by it, and a six-axis arm whose
 * TCP is recorded as four tags of line, joint, via and arc type. TaskWithTags then turns that
 * group into Task1 on the arm, which later tests run, export or weld. Most changes are checked
 * both ways, the change and its undo. Messages are read back from notices after Notice() is
 * called. Files the tests touch are written to the temp folder or restored in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CMachine_part;
using devDept.Geometry;
using ER_Factory;
using Tag_Project.Tag;
using Xunit;
using static ERFactory.Tests.MachineTests;

namespace ERFactory.Tests
{
    /// <summary>Jobs T1-T9: tag groups, tags, the tag editor, tasks, running them, program export, VR-Flow, welding seam.</summary>
    public class TagTaskTests
    {
        /// <summary>
        /// Instance members of any visibility, so the private handlers below can be looked up by
        /// name.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A click on a ribbon item.</summary>
        static void Click(object item) => SceneObjectTests.Click(item);

        /// <summary>
        /// Calls the tree's private KeyDown handler with the tree as sender, as if the key were
        /// pressed there. The handler acts on the nodes in listSelectedNode, as T4 shows.
        /// </summary>
        static void Key(FactoryFrm wf, Keys key) => typeof(FactoryFrm).GetMethod("treeView_World_KeyDown", Any).Invoke(wf, new object[] { wf.treeView_World, new KeyEventArgs(key) });

        /// <summary>
        /// Runs the private undo with an argument of 1. In every test it reverts exactly the last
        /// command.
        /// </summary>
        static void Undo(FactoryFrm wf) => typeof(FactoryFrm).GetMethod("Undo_CommandArray", Any).Invoke(wf, new object[] { 1 });

        /// <summary>Plate: a piece of one part, a 400 x 400 x 10 box.</summary>
        static Part.CPiece Plate(FactoryFrm wf)
        {
            // The part refers to the block by the name PlateBox, so the block is registered before
            // the part is made.
            devDept.Eyeshot.Block box = new devDept.Eyeshot.Block();
            box.Entities.Add(devDept.Eyeshot.Entities.Mesh.CreateBox(400, 400, 10));
            wf.viewportLayout1.Blocks.Add("PlateBox", box);
            Part.CPiece piece = new Part.CPiece("Plate", wf.viewportLayout1);
            piece.Entities.Add(new Part.CPart(new Identity(), "Box", "PlateBox"));
            // InsertPiece puts the piece in the scene and in the tree, where Group clicks it by
            // the name Plate.
            wf.InsertPiece(piece, null);
            // Regen rebuilds the display data so the new piece can be picked with the mouse in T2.
            wf.viewportLayout1.Entities.Regen();
            return piece;
        }

        /// <summary>New Tag Group, a click on the piece in the tree, the name (or the one offered) and OK.</summary>
        static TagGroup Group(FactoryFrm wf, string name = null)
        {
            // The first click starts the command, which then takes the piece clicked in the tree
            // as the group's owner.
            Click(wf.CADCAMPage__NewTagGroup);
            ClickNode(wf, "Plate");
            // Without a name, the dialog keeps the one it offers, which for the first group is the
            // name T1 checks.
            if (name != null) wf._TagGroup_Frm.textBox_Groupname.Text = name;
            ((Button)wf._TagGroup_Frm.Controls.Find("button_OK", true)[0]).PerformClick();
            // A second click on the same button ends the command. T2 shows the same for New Tag,
            // after which no command is current.
            Click(wf.CADCAMPage__NewTagGroup);
            // Takes the last group in the dictionary. When the name is refused, as in T1, no group
            // is added, and this returns the earlier one.
            return wf._TagGroupDictionary.Values.Last();
        }

        static Point3D World(Tag tag)
        {
            // The group is read from the current global window, so this only works for tags of the
            // window started last.
            TagGroup g = FactoryFrm.gRoboxFram._TagGroupDictionary[tag._groupname];
            // The parent transformation is recomputed first, so a piece moved since the tag was
            // made, like the plate at (200, 0, 0), is counted.
            g.Cal_FatherTransformation();
            // A tag's transformation is local to its group's owner. Composing the two and applying
            // the result to the origin gives the tag's world position.
            return g._Fathertrans * tag.Transformation * Point3D.Origin;
        }

        /// <summary>Arm6 and Plate at (200, 0, 0) with a group of four tags taken at the robot's TCP (T3): line, joint, and an arc through a via point.</summary>
        static CMachine TaughtRobot(FactoryFrm wf, out TagGroup group)
        {
            Part.CPiece plate = Plate(wf);
            // The plate is moved before the group is made, so World has to add this shift back for
            // every tag.
            plate._br.Transformation = new Translation(200, 0, 0);
            CMachine arm = MotionTests.Arm6(wf);
            group = Group(wf);
            ClickNode(wf, "Arm6");
            // Notices are collected from here on. With the robot chosen but no group yet, the
            // following click only raises one.
            Notice();
            Click(wf.CADCAMPage__LoadTagFile);
            // From now on each Load Tag File click records the TCP as a tag of this group.
            ClickNode(wf, group._TaggroupName);
            double[][] poses = { new double[] { 20, 10, -20, 0, 30, 0 }, new double[] { 40, 20, -10, 10, 20, 5 }, new double[] { 55, 10, -30, 0, 40, 0 }, new double[] { 70, 25, -25, 5, 25, 10 } };
            // These are combo box indexes. A 0 and a 3 give a line and a joint tag, and two 1s in
            // a row give a via point and then the arc's end, so the stored types come out as 0, 3,
            // 2, 1.
            int[] kinds = { 0, 3, 1, 1 };
            for (int i = 0; i < 4; i++)
            {
                // Each pass sets the arm's six joint values, picks the kind of point and records
                // the TCP of that pose as the next tag.
                arm._Controller.Kinematic(poses[i]);
                wf.comboBox_PtKind.SelectedIndex = kinds[i];
                Click(wf.CADCAMPage__LoadTagFile);
            }
            // All joints go back to zero, so a task run later starts away from the first tag.
            arm._Controller.Kinematic(new double[6]);
            return arm;
        }

        /// <summary>In teach mode on the robot: New Task, a click on the robot, then Add Tags To Task, a click on the task and one on the group.</summary>
        static CTask TaskWithTags(FactoryFrm wf, CMachine arm, TagGroup group)
        {
            // The robot is selected before teach mode is switched on.
            ClickNode(wf, arm.NAME);
            Click(wf.MotionPage_CheckItem_Teach);
            // New Task is started by its button, takes the robot clicked in the tree, and is ended
            // by a second click. The task it makes is returned under the name Task1.
            Click(wf.MotionPage_AddTask);
            ClickNode(wf, arm.NAME);
            Click(wf.MotionPage_AddTask);
            // Add Tags To Task takes two picks in order: first the task node, then the group whose
            // tags the task gets.
            Click(wf.MotionPage_AddTagsToTask);
            ClickNode(wf, "Task1");
            ClickNode(wf, group._TaggroupName);
            // A second click on the teach button switches teach mode off again.
            Click(wf.MotionPage_CheckItem_Teach);
            return arm._TaskDictionary["Task1"];
        }

        static void WaitFor(CMachine m)
        {
            // Waits up to about 10 seconds, in steps of 10 ms, calling DoEvents so that the
            // motion's work on the UI thread can go on. It returns as soon as the motion flag
            // clears, and a timeout reports nothing; the caller's assertions decide.
            for (int i = 0; i < 1000 && m._beingThreadMotion; i++) { System.Threading.Thread.Sleep(10); Application.DoEvents(); }
        }

        [Fact]
        public void T1_a_group_on_the_piece_refuses_a_taken_name_and_its_tags_are_renamed_cleared_and_deleted_undoably()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Plate(wf);
                TagGroup g = Group(wf);
                // The first group takes the name the dialog offers, and its tree node sits under
                // the piece it was created on.
                Assert.Equal("标定组1", g._TaggroupName);
                Assert.Equal("Plate", g._OwnerBlockname);
                Assert.Equal("Plate", g._TreeNode.Parent.Text);

                Notice();
                // A second group with the same name is refused: one notice, no new group, and the
                // dialog stays open until Cancel is pressed.
                Group(wf, "标定组1");
                // Trim removes the ideographic spaces that pad the message.
                Assert.Equal("组名已经存在，请修改重试。", notices.Single().Trim('\u3000'));
                Assert.Single(wf._TagGroupDictionary);
                ((Button)wf._TagGroup_Frm.Controls.Find("button_Cancel", true)[0]).PerformClick();

                string name = "";
                // This adds three tags at x = 0, 10 and 20. Removing index 0 leaves the second and
                // third, whose names still carry the numbers 2 and 3.
                for (int i = 0; i < 3; i++) wf.Add_Tag(new Translation(10 * i, 0, 0), g, ref name);
                wf.Remove_TagAt(g, 0);
                // A right click makes this the current tag group for the menu handlers. The menu
                // is closed so it does not stay open while the handlers are called directly.
                ClickNode(wf, g._TaggroupName, MouseButtons.Right);
                wf.TagGroupMenu.Close();
                Assert.Same(g, wf._CurrentTagGroup);
                Call(wf, "RenameTagsOfTagGroup_Click");
                // Renaming numbers the remaining tags from 1 again, and the undo restores their
                // old names.
                Assert.Equal(new[] { "标定点1", "标定点2" }, g._TreeNode.Nodes.Cast<TreeNode>().Select(n => n.Text));
                Undo(wf);
                Assert.Equal(new[] { "标定点2", "标定点3" }, g._ListTag.Select(t => t._tagname));
                // Clearing the group empties its tag list, and the undo brings both tree nodes
                // back.
                Call(wf, "ClearTagGroup_Click");
                Assert.Empty(g._ListTag);
                Undo(wf);
                Assert.Equal(2, g._TreeNode.Nodes.Count);
                // Deleting the group removes it from the dictionary and its node from the tree.
                Call(wf, "deleteTagGroup_Click");
                Assert.Empty(wf._TagGroupDictionary);
                Assert.Null(Find(wf._PiecesRootNode.Nodes, "标定组1"));
                wf.Hide();
            });
        }

        [Fact]
        public void T2_tags_clicked_on_the_plane_take_line_joint_and_arc_types_and_their_track_is_drawn()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                // The plate stands 10 lower while it is animated: tags keep the clicked points.
                Plate(wf)._br._AnimateTransformation = new Translation(0, 0, -10);
                TagGroup g = Group(wf);
                // The camera is set without animation to a fixed top view, so the pixel clicks
                // below land on known points of the plate.
                wf.viewportLayout1.AnimateCamera = false;
                wf.viewportLayout1.SetView(devDept.Eyeshot.viewType.Top, false, false);
                wf.viewportLayout1.Camera.Target = new Point3D(100, 100, 0);
                wf.viewportLayout1.Camera.Distance = 1500;
                Click(wf.CADCAMPage__NewTag);
                // Points are picked on surfaces (the plane where there is none).
                devDept.Eyeshot.ToolBarButton onSurface = wf.viewportLayout1.ToolBar.Buttons[11];
                onSurface.Pushed = true;
                // Calling the handler while the button is pushed switches picking on surfaces on.
                wf.SelectVertex_OnSurface_ClickEventHandler(onSurface, EventArgs.Empty);
                // The first click on the plate goes into it; with no group chosen a click adds nothing.
                MotionTests.ClickAt(wf, 50, 50);
                MotionTests.ClickAt(wf, 50, 50);
                Assert.Empty(g._ListTag);
                ClickNode(wf, g._TaggroupName);
                // These are the same kinds as in TaughtRobot, so the stored types come out as 0,
                // 3, 2, 1.
                int[] kinds = { 0, 3, 1, 1 };
                Point3D[] hits = new Point3D[4];
                for (int i = 0; i < 4; i++)
                {
                    wf.comboBox_PtKind.SelectedIndex = kinds[i];
                    // The point ClickAt returns is raised by the plate's thickness of 10 before it
                    // is compared with the tag's world position.
                    hits[i] = MotionTests.ClickAt(wf, new[] { 50, 150, 250, 150 }[i], new[] { 50, 50, 150, 250 }[i]) + new Point3D(0, 0, 10);
                }
                Assert.Equal(new[] { "标定点1", "标定点2", "标定点3", "标定点4" }, g._ListTag.Select(t => t._tagname));
                Assert.Equal(new byte[] { 0, 3, 2, 1 }, g._ListTag.Select(t => t._tagMotionType));
                // On the plate's top, under the clicked pixel (the plane point seen in perspective).
                for (int i = 0; i < 4; i++) Assert.InRange(hits[i].DistanceTo(World(g._ListTag[i])), 0, 3);
                // A line to the joint tag, an arc through the via point to the last one.
                Assert.Equal(2, g._TagPath.Count);
                Assert.Equal(2, g._ListArrow.Count);
                // A second New Tag click ends the command and leaves none current.
                Click(wf.CADCAMPage__NewTag);
                Assert.Null(wf._CurrentCommand);
                wf.Hide();
            });
        }

        [Fact]
        public void T3_the_robots_TCP_becomes_a_tag_of_the_chosen_group_and_without_a_robot_it_asks_for_one()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Notice();
                // With no robot chosen, Load Tag File only asks for one.
                Click(wf.CADCAMPage__LoadTagFile);
                TagGroup g;
                CMachine arm = TaughtRobot(wf, out g);
                Assert.StartsWith("Please Select", notices[0]);
                Assert.StartsWith("Please Select", notices[1]);
                Assert.Equal(4, g._ListTag.Count);
                Assert.Equal(new byte[] { 0, 3, 2, 1 }, g._ListTag.Select(t => t._tagMotionType));
                // Back in the last taught pose, the TCP must sit on the fourth tag.
                arm._Controller.Kinematic(new double[] { 70, 25, -25, 5, 25, 10 });
                AssertNear(Tcp(arm), World(g._ListTag[3]));

                // A tool frame of another machine chosen, then deleted: the tag takes the world origin.
                CMachine grip = MotionTests.Grip(wf);
                new CMachine_part.Command.AddTcpCommand(wf, "Grip", new Translation(0, 0, 120));
                ClickNode(wf, "Arm6");
                wf.UpdateToolProfileListMenu();
                wf.MachineTCP_Menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Grip.0").PerformClick();
                new Command_Project.Command.RemoveTcpCommand(wf, "Grip", grip._ToolFrame_List[0], 0);
                ClickNode(wf, g._TaggroupName);
                Click(wf.CADCAMPage__LoadTagFile);
                AssertNear(Point3D.Origin, World(g._ListTag[4]));
                wf.Hide();
            });
        }

        [Fact]
        public void T4_key_B_opens_the_tag_editor_a_tag_is_moved_and_tags_are_deleted_from_the_tree()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Plate(wf);
                TagGroup g = Group(wf);
                string name = "";
                for (int i = 0; i < 3; i++) wf.Add_Tag(new Translation(10 * i, 0, 0), g, ref name);
                // The first B shows the tag editor, and the second one, near the end, hides it.
                Key(wf, Keys.B);
                Assert.True(wf._TagEdit_Frm.Visible);

                ClickNode(wf, "标定点2", MouseButtons.Right);
                wf.TagGroupMenu.Close();
                Notice();
                // With the manipulator off, the handler only shows a notice and moves nothing.
                Call(wf, "RePositionTagOfTagGroup_Click");
                Assert.Single(notices);
                // With the manipulator enabled at (50, 60, 70), the same handler moves the second
                // tag there, and the undo returns it to x = 10.
                wf.viewportLayout1.ObjectManipulator.Enable(new Translation(50, 60, 70), false);
                Call(wf, "RePositionTagOfTagGroup_Click");
                AssertNear(new Point3D(50, 60, 70), World(g._ListTag[1]));
                Undo(wf);
                AssertNear(new Point3D(10, 0, 0), World(g._ListTag[1]));

                // Ctrl+clicks select the first and the last tag; Delete removes them.
                wf.listSelectedNode.AddRange(new[] { g._ListTag[0]._TreeNode, g._ListTag[2]._TreeNode });
                // Delete removes the tags of every node in listSelectedNode at once, leaving only
                // the middle one.
                Key(wf, Keys.Delete);
                Assert.Equal("标定点2", g._ListTag.Single()._tagname);
                // The World node, with no parent and no object, deletes nothing.
                wf.listSelectedNode.Clear();
                wf.listSelectedNode.Add(wf.treeView_World.Nodes[0]);
                Key(wf, Keys.Delete);
                Assert.Single(g._ListTag);
                Key(wf, Keys.B);
                Assert.False(wf._TagEdit_Frm.Visible);
                wf.Hide();
            });
        }

        [Fact]
        public void T5_a_task_gets_the_groups_tags_a_second_Task1_is_refused_and_the_task_is_cleared_and_deleted()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                TagGroup g;
                CMachine arm = TaughtRobot(wf, out g);
                CTask task = TaskWithTags(wf, arm, g);
                // Each tag becomes one action whose path is the group name, then .tags., then the
                // tag name. The task's node gets one child per action.
                Assert.Equal(g._ListTag.Select(t => "标定组1.tags." + t._tagname), task._ListTaskUnit.Cast<CAction>().Select(a => a._Tag_StrPath));
                Assert.Equal(4, Find(wf._MachinesRootNode.Nodes, "Task1").Nodes.Count);

                // A user frame bound to the plate whose tags the task uses stays.
                wf.Add_UserCoordinate(new Translation(0, 0, 0));
                wf._CPieceDictionary["Plate"]._ListBounded_UserCoorId.Add(0);
                Notice();
                // Removal is refused, and the notice ends with the task and the first tag path
                // that uses the plate.
                Assert.False(wf.Remove_UserCoorAt(0));
                Assert.EndsWith("Task1 under path 标定组1.tags.标定点1", notices.Last());
                Notice();
                // Adding a second Task1 to Arm6 only shows a notice.
                wf.AddTaskToMachine("Arm6", "Task1");
                Assert.Equal("A task with this name already exists.", notices.Last());
                ClickNode(wf, "Task1", MouseButtons.Right);
                wf.TaskMenu.Close();
                // Clearing empties the task and the undo brings its four actions back. Delete then
                // removes the task from the arm, and removing it again only shows a notice.
                Call(wf, "Clear_Taskunits_Click");
                Assert.Empty(task._ListTaskUnit);
                Undo(wf);
                Assert.Equal(4, task._ListTaskUnit.Count);
                Call(wf, "Delete_Task_Click");
                Assert.Empty(arm._TaskList);
                Notice();
                wf.RemoveTaskFromMachine("Arm6", "Task1");
                Assert.Equal("No task with this name exists.", notices.Last());
                wf.Hide();
            });
        }

        [Fact]
        public void T6_a_click_on_the_task_runs_it_through_the_tags_at_the_profile_speed_and_ends_on_the_last()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                TagGroup g;
                CMachine arm = TaughtRobot(wf, out g);
                TaskWithTags(wf, arm, g);
                // Adds a profile named Slow whose speed is a cycle time of 0.3 s per move.
                arm._DictionaryMotionProfile.Add("Slow", new CMotionProfile { _ProfileName = "Slow", _SpeedBasic = CMotionProfile.SpeedType.Cycle, _Second = 0.3 });
                DateTime start = DateTime.Now;
                ClickNode(wf, "Task1");
                // The motion flag is already set when the click returns, so the run goes on while
                // the test continues.
                Assert.True(arm._beingThreadMotion);
                // A second click while it runs starts nothing.
                ClickNode(wf, "Task1");
                WaitFor(arm);
                Assert.False(arm._beingThreadMotion);
                // Four tags, the via point passed by the arc: three moves of 0.3 s.
                Assert.InRange((DateTime.Now - start).TotalSeconds, 0.85, 5);
                // The run ends with the TCP on the last tag, and that tag is recorded as the one
                // the arm is on.
                AssertNear(World(g._ListTag[3]), Tcp(arm));
                Assert.Same(g._ListTag[3], arm._OnTag);
                wf.Hide();
            });
        }

        [Fact]
        public void T7_the_program_of_the_task_has_a_line_for_each_action_and_is_saved_to_the_file()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_task1.txt");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                TagGroup g;
                CMachine arm = TaughtRobot(wf, out g);
                TaskWithTags(wf, arm, g);
                if (File.Exists(path)) File.Delete(path);
                // The export handler is called first. The save window only shows when Task1 is
                // clicked afterward, and Answer handles that window.
                Call(wf, "CADCAMPage_ExportRobotProgram_ItemClick");
                // Starts as Abort, so the None assertion proves that the blank save left the
                // window open.
                DialogResult blank = DialogResult.Abort;
                Answer(f =>
                {
                    // An empty file name writes nothing and leaves the window open.
                    f.Controls.Find("textBox_File", true)[0].Text = "";
                    ((Button)f.Controls.Find("simpleButton_Save", true)[0]).PerformClick();
                    blank = f.DialogResult;
                    f.Controls.Find("textBox_File", true)[0].Text = path;
                    ((Button)f.Controls.Find("simpleButton_Save", true)[0]).PerformClick();
                    return DialogResult.OK;
                });
                ClickNode(wf, "Task1");
                Assert.Equal(DialogResult.None, blank);
                string[] lines = File.ReadAllLines(path);
                // There is one line per action between PROGRAM and END. The first words follow the
                // tag types in order: line, joint, via point and arc.
                Assert.Equal(new[] { "PROGRAM", "MOVL", "MOVJ", "VIAP", "MOVC", "END" }, lines.Select(l => l.Split(' ')[0]));
                // The arc's line ends with a comment holding the path of the last tag.
                Assert.EndsWith("; 标定组1.tags.标定点4", lines[4]);
                wf.Hide();
            });
        }

        static void Press(Control c, string name) => ((Button)c.Controls.Find(name, true)[0]).PerformClick();

        [Fact]
        public void T8_a_flow_of_two_machines_tasks_with_run_counts_and_a_line_comes_back_from_the_saved_project()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_flow.vr");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                MotionTests.Arm6(wf);
                // Loading the machine file adds a second arm, named Arm7 as the next lines show.
                Load(wf, "Arm6.mtd");
                wf.AddTaskToMachine("Arm6", "Task1");
                wf.AddTaskToMachine("Arm7", "Weld");
                Click(wf.FlowLayout);
                VR_Flow_Frm flow = wf._FlowFrm;
                // The flow window lists one task from each arm.
                Assert.Equal(2, flow.comboBox_Task.Items.Count);
                Press(flow, "button_NewFlow");
                for (int i = 0; i < 2; i++)
                {
                    // Adds Task1 with a run count of 3, then Weld with a run count of 2.
                    flow.comboBox_Task.SelectedIndex = i;
                    flow.numericUpDown_Num.Value = 3 - i;
                    Press(flow, "button_AddTask");
                }
                // The task controls are clicked in turn, which joins them with one flow line from
                // the first to the second.
                foreach (UIControl.TaskCtl ctl in flow._CurrentHead._ListTaskCtl)
                    typeof(Control).GetMethod("OnClick", Any).Invoke(ctl, new object[] { EventArgs.Empty });
                wf.Save_Project(path);
                wf.Hide();

                // The project is reopened in a new window, where the flow, its run counts and its
                // line must all come back.
                FactoryFrm opened = StartTests.Start(path);
                UIControl.HeadCtl head = opened._FlowFrm._ListHeadCtrl.Single();
                Assert.Equal("Flow1", head._name);
                Assert.Equal(new[] { "Arm6:Task1:3", "Arm7:Weld:2" }, head._ListTaskCtl.Select(c => c._task._machineName + ":" + c._task._name + ":" + c._num));
                UIControl.FlowLine line = head._ListFlowLine.Single();
                // The line runs from the control at index 0 to the one at index 1.
                Assert.Equal(new[] { 0, 1 }, new[] { line._Head._Index, line._Tail._Index });
                opened.Hide();
            });
        }

        [Fact]
        public void T9_the_seam_settings_come_from_factory_txt_and_stay_there_and_a_seam_is_drawn_along_the_welding_moves_and_cleared()
        {
            string file = Path.Combine(Application.StartupPath, "Tag", "factory.txt");
            // The file is read before the test. The finally block writes it back and reloads the
            // defaults, so later tests see the original settings.
            string[] original = File.ReadAllLines(file);
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                try
                {
                    // The seam color and the sizes 6 and 3 come from the file at start.
                    Assert.Equal("#FF8000", System.Drawing.ColorTranslator.ToHtml(WeldingSeamMesh._Color));
                    Answer(f =>
                    {
                        NumericUpDown[] sizes = f.Controls.OfType<NumericUpDown>().ToArray();
                        Assert.Equal(new[] { 6m, 3m }, sizes.Select(n => n.Value));
                        // Setting the first size to 8 and pressing OK changes the width in memory
                        // and writes it to the file, while the process data line stays there.
                        sizes[0].Value = 8;
                        f.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
                        return DialogResult.OK;
                    });
                    Call(wf, "barButton_SetWeldSeam_ItemClick");
                    Assert.Equal(8, WeldingSeamMesh._Width);
                    Assert.Contains("WidthWeldingSeam:8", File.ReadAllLines(file));
                    Assert.Contains("welding_process_data_on:ArcOn", File.ReadAllLines(file));

                    TagGroup g;
                    CMachine arm = TaughtRobot(wf, out g);
                    TaskWithTags(wf, arm, g);
                    // Running the task draws the seams along its welding moves.
                    ClickNode(wf, "Task1");
                    WaitFor(arm);
                    // The line to the first tag and the arc are welded, the joint move between them is not.
                    Assert.Equal(2, wf._ListWeldingSeam.Count);
                    // Each seam is built from more than two transformations, so it follows its
                    // move rather than joining only two points.
                    Assert.All(wf._ListWeldingSeam, m => Assert.True(m._ListTransformation.Count > 2));
                    Call(wf, "barButton_ClearWeldSeam_ItemClick");
                    Assert.Empty(wf._ListWeldingSeam);
                }
                finally
                {
                    File.WriteAllLines(file, original);
                    WeldingSeamMesh.LoadDefault_ProcessData();
                    wf.Hide();
                }
            });
        }
    }
}
