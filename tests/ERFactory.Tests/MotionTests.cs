/*
 * Drives the main window's handlers, through the MachineTests helpers imported statically, to
 * check frames, TCPs, motion profiles, teaching, jogging, inverse kinematics, tags, monitors,
 * attaching and the controller links of six-axis library machines. Arm6 builds a six-link chain,
 * exports it as RobotArm and loads it back, so it comes with a controller; Grip makes a one-link
 * tool placed at (1000, 0, 0). With all joints at zero, Arm6's flange, the J6 axis point, is at
 * (500, 0, 800), and most worked positions below start from it. Mouse input reaches the viewport
 * through ClickAt and the tree through Drag, and modal windows are answered by the shared queue.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CMachine_part;
using devDept.Geometry;
using ER_Factory;
using Xunit;
using static ERFactory.Tests.MachineTests;

namespace ERFactory.Tests
{
    /// <summary>Jobs R7-R14, R16, R18-R20: frames, TCP, motion profiles, teach, jog, inverse kinematics, go to tag, monitors, attach, controllers, emulators.</summary>
    public class MotionTests
    {
        /// <summary>Arm6 from the library: base about Z, shoulder and elbow about Y, forearm roll about X, wrist about Y, flange about X.</summary>
        internal static CMachine Arm6(FactoryFrm wf)
        {
            wf.barEditItem_MachineName.EditValue = "Six";
            wf.MotionPage_Machine_Type.EditValue = "6軸機械手臂";
            Call(wf, "New_Machine_ItemClick");
            wf.navBarControl.ActiveGroup = wf.navBarGroup_MotionLinks;
            // Each row is name, axis point and axis direction: J1 about Z at the origin, J2 and J3
            // about Y at heights 400 and 800, J4 about X, J5 about Y at x 400, J6 about X at (500,
            // 0, 800).
            string[,] links = { { "J1", "0,0,0", "0,0,1" }, { "J2", "0,0,400", "0,1,0" }, { "J3", "0,0,800", "0,1,0" },
                                { "J4", "0,0,800", "1,0,0" }, { "J5", "400,0,800", "0,1,0" }, { "J6", "500,0,800", "1,0,0" } };
            ClickNode(wf, "Six");
            for (int i = 0; i < 6; i++)
            {
                // From the second link on, Pick is pressed and the previous link selected, so each
                // joint hangs on the one before; only J1 gets a model.
                if (i > 0)
                {
                    Controls(wf._machine_partDlg).Single(b => b.Text == "Pick").PerformClick();
                    ClickNode(wf, links[i - 1, 0]);
                }
                AddLink(wf, links[i, 0], links[i, 1], links[i, 2], i == 0 ? Stl("j1", 200, 200, 0) : "");
            }
            // The hand-built machine is removed after export and the library copy loaded instead,
            // under the name Arm6 and with the controller the tests call Kinematic on.
            Export(wf, "Six", "Arm6", "RobotArm");
            wf.Remove_Machine(wf._CMachineDictionary["Six"]);
            return Load(wf, "Arm6.mtd");
        }

        /// <summary>
        /// The first three entries of a TCP data array as a point.
        /// </summary>
        static Point3D Pos(double[] tcp) => new Point3D(tcp[0], tcp[1], tcp[2]);

        /// <summary>Grip: a tool (type VELVEMEX_Boby) with one link, a finger, at (1000, 0, 0).</summary>
        internal static CMachine Grip(FactoryFrm wf)
        {
            // No type is set here, so New Machine takes whatever the ribbon's type box holds; the
            // export then sets VELVEMEX_Boby.
            wf.barEditItem_MachineName.EditValue = "Grip";
            Call(wf, "New_Machine_ItemClick");
            ClickNode(wf, "Grip");
            AddLink(wf, "Finger", "0,0,0", "0,0,1", Stl("finger", 100, 100, 0));
            Export(wf, "Grip", "Grip", "VELVEMEX_Boby");
            CMachine grip = wf._CMachineDictionary["Grip"];
            // Moved to x 1000 after export, then its TCP frame is recomputed from the new
            // placement.
            grip._br.Transformation = new Translation(1000, 0, 0);
            grip.SetTcpFrame();
            return grip;
        }

        /// <summary>Moves the mouse over the point of the XY plane and clicks it; returns the point under that pixel.</summary>
        internal static Point3D ClickAt(FactoryFrm wf, double x, double y)
        {
            ERView vp = wf.viewportLayout1;
            // WorldToScreen measures Y from the bottom while mouse events measure it from the top,
            // so Y is flipped with the client height. The point returned is the one under the
            // rounded pixel, which is why callers compare with it rather than with (x, y).
            Point3D s = vp.WorldToScreen(x, y, 0), hit;
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (int)s.X, vp.ClientSize.Height - (int)s.Y, 0);
            vp.ScreenToPlane(e.Location, Plane.XY, out hit);
            // The protected Control handlers are invoked directly: two moves, then press and
            // release.
            foreach (string m in new[] { "OnMouseMove", "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(vp, new object[] { e });
            return hit;
        }

        [Fact]
        public void R7_stack_point_base_frame_and_tool_point_added_by_clicks_on_the_machine()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf), grip = Grip(wf);
                wf.viewportLayout1.AnimateCamera = false;
                // Top view without animation, aimed at (500, 100) from 1500 away, so the arm and
                // the grip at x 1000 are both on screen.
                wf.viewportLayout1.SetView(devDept.Eyeshot.viewType.Top, false, false);
                wf.viewportLayout1.Camera.Target = new Point3D(500, 100, 0);
                wf.viewportLayout1.Camera.Distance = 1500;
                // The viewport toolbar button is pushed and its handler called before any point is
                // clicked.
                devDept.Eyeshot.ToolBarButton onSurface = wf.viewportLayout1.ToolBar.Buttons[11];
                onSurface.Pushed = true;
                wf.SelectVertex_OnSurface_ClickEventHandler(onSurface, EventArgs.Empty);
                Point3D[] hits = new Point3D[3];
                string[] items = { "AddStackPt", "AddBasePt", "AddToolPt" };
                for (int i = 0; i < 3; i++)
                {
                    ((DevExpress.XtraBars.BarCheckItem)typeof(FactoryFrm).GetField("MotionPage_Machine_" + items[i]).GetValue(wf)).Checked = true;
                    // For stack point, base point and tool point in turn, the check item is set,
                    // its handler run and one click made, at (20, 150), (70, 100) and (120, 170);
                    // the tool point on the arm gives a warning, read by the Notice queued just
                    // before its click.
                    Call(wf, "MotionPage_Machine_" + items[i] + "_ItemClick");
                    if (i == 2) Notice();
                    hits[i] = ClickAt(wf, 20 + 50 * i, new[] { 150, 100, 170 }[i]);
                }
                // A stack point's world position is its block's world transformation times its own
                // transformation.
                AssertNear(hits[0], arm.StackBlockWorld(arm._ListStackPoints[0]) * arm._ListStackPoints[0].Transformation * Point3D.Origin);
                AssertNear(hits[1], arm._BaseFrame.Transformation * Point3D.Origin);
                Assert.True(arm._BaseFrame.Visible);
                Assert.Equal("WARNING : 'New tool-tip point' features only work for robots !!!", notices.Single());
                // The tool-point click on the arm added nothing; the click at (1020, 60) on the
                // grip adds Tool0, stored relative to the grip's base at (1000, 0, 0).
                Assert.Empty(arm._ToolFrame_List);
                AssertNear(ClickAt(wf, 1020, 60) - new Vector3D(1000, 0, 0), grip._ToolFrame_List.Single().Transformation * Point3D.Origin);
                Assert.NotNull(Find(wf._MachinesRootNode.Nodes, "Tool0"));

                ClickNode(wf, "Arm6");
                // A stack point at the flange: base 90 turns (500, 0, 800) into (0, 500, 800).
                Call(wf, "Flange_StackPoint_Menu_Click");
                arm._Controller.Kinematic(new double[] { 90, 0, 0, 0, 0, 0 });
                AssertNear(new Point3D(0, 500, 800), arm.StackBlockWorld(arm._ListStackPoints[1]) * arm._ListStackPoints[1].Transformation * Point3D.Origin);
                // Stack nodes under Arm6 are numbered in order of creation.
                Assert.Equal(new[] { "Stack0", "Stack1" }, Find(wf._MachinesRootNode.Nodes, "Arm6").Nodes.Cast<TreeNode>().Select(n => n.Text).Where(t => t.StartsWith("Stack")));
                wf.Hide();
            });
        }

        /// <summary>Types the move in the manipulator window's relative fields and sets it, as a user does after Move.</summary>
        static void SetLocal(FactoryFrm wf, string x, string y, string z)
        {
            // The three moves go into the translation fields and zero into all three rotations.
            string[] values = { x, y, z, "0", "0", "0" }, fields = { "Trans_x", "Trans_y", "Trans_z", "Rotate_x", "Rotate_y", "Rotate_z" };
            for (int i = 0; i < 6; i++) wf._Manipulatefrm.Controls.Find(fields[i], true)[0].Text = values[i];
            typeof(ManipulatorFrm).GetMethod("simpleButton_SetLocal_Click", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(wf._Manipulatefrm, new object[] { null, null });
        }

        static ToolStripItem Item(ToolStripMenuItem menu, string text) => menu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text);

        [Fact]
        public void R8_a_tool_frame_chosen_from_the_list_renamed_moved_made_a_stack_point_and_deleted_and_the_flange_TCP_set()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf), grip = Grip(wf);
                // A TCP 120 along the grip's Z; once the grip is attached at the flange stack
                // point and that TCP chosen, the arm's TCP is at (620, 0, 800), 120 past the
                // flange along X.
                new CMachine_part.Command.AddTcpCommand(wf, "Grip", new Translation(0, 0, 120));
                ClickNode(wf, "Arm6");
                Call(wf, "Flange_StackPoint_Menu_Click");
                arm.AttachTool(grip, 0);
                wf.UpdateToolProfileListMenu();
                Item(wf.MachineTCP_Menu, "Grip.0").PerformClick();
                AssertNear(new Point3D(620, 0, 800), Tcp(arm));

                // A right-click selects the tool frame for the context handlers that follow; the
                // rename window is given Gun.
                ClickNode(wf, "Tool0", MouseButtons.Right);
                Answer(f => { ((Input_NameFrm)f).textEdit_Name.Text = "Gun"; return DialogResult.OK; });
                Call(wf, "Tcp_Name_Click");
                Assert.Equal("Gun", grip._ToolFrame_List[0]._name);
                Assert.NotNull(Find(wf._MachinesRootNode.Nodes, "Gun"));
                Call(wf, "TranslateTcp_Click");
                // Moving 30 along the frame's Z puts it at 150, so after recomputing, the arm's
                // TCP is at (650, 0, 800).
                SetLocal(wf, "0", "0", "30");
                arm.SetTcpFrame();
                AssertNear(new Point3D(650, 0, 800), Tcp(arm));
                // A stack point is made on the grip at that frame, (0, 0, 150).
                Call(wf, "TCP_Set_StackPoint_Click");
                AssertNear(new Point3D(0, 0, 150), grip._ListStackPoints.Single().Transformation * Point3D.Origin);
                // Settings opens again after its window was closed, with the frame, and Apply moves the TCP.
                Call(wf, "SetTcp_Click");
                wf._tcpSettingfrm.Close();
                Call(wf, "SetTcp_Click");
                Assert.Equal("150.000", wf._tcpSettingfrm._PoseEdits[2].Text);
                wf._tcpSettingfrm._PoseEdits[2].Text = "200";
                wf._tcpSettingfrm.simpleButton_Apply.PerformClick();
                AssertNear(new Point3D(700, 0, 800), Tcp(arm));

                // The flange TCP brings it back to (500, 0, 800); deleting the frame removes it
                // and its Gun node.
                Call(wf, "setFlangeTCPToolStripMenuItem_Click");
                AssertNear(new Point3D(500, 0, 800), Tcp(arm));
                Call(wf, "deleteTcp_Click");
                Assert.Empty(grip._ToolFrame_List);
                Assert.Null(Find(wf._MachinesRootNode.Nodes, "Gun"));
                wf.Hide();
            });
        }

        [Fact]
        public void R9_base_frame_and_stack_point_moved_and_the_stack_point_deleted_after_asking()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf);
                // Worked: a base frame inserted at (100, 0, 0) and moved 50 in Y gives (100, 50,
                // 0).
                arm.InsertBaseFrame(new Translation(100, 0, 0));
                ClickNode(wf, "Arm6");
                Call(wf, "TranslationBaseFrameMenu_Click");
                SetLocal(wf, "0", "50", "0");
                AssertNear(new Point3D(100, 50, 0), arm._BaseFrame.Transformation * Point3D.Origin);

                // At base 90 the flange stack point is at (0, 500, 800); its move of 20 is
                // expected to end 20 further along world Y.
                Call(wf, "Flange_StackPoint_Menu_Click");
                arm._Controller.Kinematic(new double[] { 90, 0, 0, 0, 0, 0 });
                ClickNode(wf, "Stack0", MouseButtons.Right);
                Call(wf, "Translate_Stack_Click");
                SetLocal(wf, "0", "0", "20");
                AssertNear(new Point3D(0, 520, 800), arm.StackBlockWorld(arm._ListStackPoints[0]) * arm._ListStackPoints[0].Transformation * Point3D.Origin);

                // Cancel keeps the stack point; the node is right-clicked again before OK so it is
                // selected for the delete.
                Answer(f => DialogResult.Cancel);
                Call(wf, "Delete_Stack_Menu_Click");
                Assert.Single(arm._ListStackPoints);
                ClickNode(wf, "Stack0", MouseButtons.Right);
                Answer(f => DialogResult.OK);
                Call(wf, "Delete_Stack_Menu_Click");
                Assert.Empty(arm._ListStackPoints);
                Assert.Null(Find(wf._MachinesRootNode.Nodes, "Stack0"));
                wf.Hide();
            });
        }

        [Fact]
        public void R10_motion_profile_made_and_chosen_a_duplicate_name_and_no_machine_refused()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Notice();
                // With no machine selected the handler only gives a notice, so no profile-window
                // answer is queued.
                Call(wf, "NewMotionProfile_Menu_Click");
                CMachine arm = Arm6(wf);
                // The same profile Fast is asked for twice: the first is kept as a linear speed of
                // 500, the second gives the duplicate-name notice queued just before it.
                for (int i = 0; i < 2; i++)
                {
                    Answer(f =>
                    {
                        MotionProfileFrm p = (MotionProfileFrm)f;
                        p.textEdit_Name.Text = "Fast";
                        p.Absolute_Value.Text = "500";
                        p.radioGroup_Type.SelectedIndex = 0;
                        return DialogResult.OK;
                    });
                    if (i == 1) Notice();
                    Call(wf, "NewMotionProfile_Menu_Click");
                }
                Assert.Equal(new[] { "Please Select!Machines", "Fasthas existed!" }, notices);
                CMotionProfile fast = arm._DictionaryMotionProfile.Values.Single();
                Assert.Equal(CMotionProfile.SpeedType.Linear, fast._SpeedBasic);
                Assert.Equal(500, fast._LinearSpeed);

                // The list menu is rebuilt for Arm6 before Fast is picked; the window it opens is
                // given 80 percent, stored as 0.8.
                wf.UpdateMotionProfileListMenu(arm);
                Answer(f => { ((MotionProfileFrm)f).Percent_Value.Text = "80"; ((Button)f.Controls.Find("simpleButton_OK", true)[0]).PerformClick(); return DialogResult.OK; });
                Item(wf.MotionProfileList_Menu, "Fast").PerformClick();
                Assert.Equal(0.8, fast._Percent, 9);
                wf.Hide();
            });
        }

        [Fact]
        public void R11_R13_teach_shows_the_handle_and_the_task_panel_and_the_joints_follow_the_dragged_handle()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                // Teach with nothing selected leaves the manipulator hidden.
                Call(wf, "manipulateToolStripMenuItem_Click");
                Assert.False(wf.viewportLayout1.ObjectManipulator.Visible);
                CMachine arm = Arm6(wf);
                // A bent pose, so the teach handle starts from a general TCP.
                arm._Controller.Kinematic(new double[] { 0, 10, -30, 0, 40, 0 });
                ClickNode(wf, "Arm6");
                Call(wf, "manipulateToolStripMenuItem_Click");
                Assert.True(wf.viewportLayout1.ObjectManipulator.Visible);
                Assert.Same(wf.navBarGroup_MachineTask, wf.navBarControl_Bottom.ActiveGroup);
                Assert.Same(arm, wf._machineFrm._machine);
                Assert.True(wf._machineFrm.Visible);

                // The manipulator's own transformation is set to a drag of (-40, 60, -80); the
                // handle's world pose is that drag applied after the handle block's
                // transformation, and after the drag handler the TCP's world matrix must match it
                // entry by entry to three decimals.
                Transformation drag = new Translation(-40, 60, -80);
                wf.viewportLayout1.ObjectManipulator.Transformation = drag;
                Transformation handle = drag * wf._brManipulator.Transformation;
                typeof(FactoryFrm).GetMethod("OnObjectManipulatorMouseDrag", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(wf, new object[] { null, null });
                for (int i = 0; i < 4; i++)
                    for (int j = 0; j < 4; j++) Assert.Equal(handle[i, j], arm._Transf_Tcp_World[i, j], 3);
                // While teaching a click in the view selects nothing; when teaching ends, it picks again.
                Assert.Equal(devDept.Eyeshot.actionType.None, wf.viewportLayout1.ActionMode);
                // Unchecking Teach puts the view back into pick selection.
                wf.MotionPage_CheckItem_Teach.Checked = false;
                Assert.Equal(devDept.Eyeshot.actionType.SelectVisibleByPickDynamic, wf.viewportLayout1.ActionMode);
                wf.Hide();
            });
        }

        [Fact]
        public void IK_reaches_poses_within_the_limits_and_leaves_the_robot_where_it_is_when_it_cannot()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf);
                // A reachable pose from a known joint set, and one that needs base 90.
                arm._Controller.Kinematic(new double[] { 5, 25, -50, 20, 60, -30 });
                Transformation pose = new Transformation(arm._Transf_Tcp_World.Matrix);
                arm._Controller.Kinematic(new double[] { 90, 0, 0, 0, 0, 0 });
                Transformation beyond = new Transformation(arm._Transf_Tcp_World.Matrix);
                // J1 limited to ±10 makes the second pose unreachable; the robot starts from all
                // zeros.
                arm._AxisList[0]._MinValue = -10;
                arm._AxisList[0]._MaxValue = 10;
                arm._Controller.Kinematic(new double[6]);
                // The solver must reach the first pose's position with every joint inside its
                // limits.
                Assert.True(arm.TcpReachWorldTransformation(pose));
                AssertNear(pose * Point3D.Origin, Tcp(arm));
                Assert.All(arm._AxisList, a => Assert.InRange(a.VALUE, a._MinValue, a._MaxValue));

                // The joint values before two failing calls, the limited pose and a point 3000
                // along X, must be unchanged after them.
                double[] now = arm._AxisList.Select(a => a.VALUE).ToArray();
                Assert.False(arm.TcpReachWorldTransformation(beyond));
                Assert.False(arm.TcpReachWorldTransformation(new Translation(3000, 0, 0)));
                Assert.Equal(now, arm._AxisList.Select(a => a.VALUE));
                wf.Hide();
            });
        }

        /// <summary>
        /// Invokes a non-public handler by name with the given arguments.
        /// </summary>
        static void Handler(FactoryFrm wf, string name, params object[] args) =>
            typeof(FactoryFrm).GetMethod(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(wf, args);

        /// <summary>Drags the tree node of that text onto the other one; the notice it gives, if any, is read.</summary>
        internal static void Drag(FactoryFrm wf, string from, string to, bool notice = true)
        {
            // The drop point is two pixels inside the target node's bounds, turned into screen
            // coordinates because DragEventArgs carries screen coordinates.
            TreeNode node = Find(wf.treeView_World.Nodes, to);
            node.EnsureVisible();
            System.Drawing.Point p = wf.treeView_World.PointToScreen(new System.Drawing.Point(node.Bounds.X + 2, node.Bounds.Y + 2));
            if (notice) Notice();
            // The dragged node travels as the data object, with move both allowed and chosen.
            Handler(wf, "treeView_World_DragDrop", wf.treeView_World, new DragEventArgs(new DataObject(Find(wf.treeView_World.Nodes, from)), 0, p.X, p.Y, DragDropEffects.Move, DragDropEffects.Move));
        }

        [Fact]
        public void R14_a_click_on_a_tag_sends_the_robot_there()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf);
                // The tag pose comes from this joint set; the arm is then zeroed so reaching the
                // tag has to move it.
                arm._Controller.Kinematic(new double[] { 20, 30, -40, 10, 50, 0 });
                Transformation pose = new Transformation(arm._Transf_Tcp_World.Matrix);
                arm._Controller.Kinematic(new double[6]);
                string name = "";
                // Add_Tag fills name with the tag's name, used below to look the tag up.
                Tag_Project.Tag.TagGroup group = wf.Add_TagGroup("", "G");
                wf.Add_Tag(pose, group, ref name);
                // The tag-target mode is checked and its handler run before the click.
                wf.MotionPage_HumanTargetPosition.Checked = true;
                Call(wf, "MotionPage_AddTagToTask_CheckedChanged");
                // The camera aims at the tag and the mouse location is its screen point flipped to
                // a top origin, so the click lands on the tag.
                wf.viewportLayout1.Camera.Target = pose * Point3D.Origin;
                Point3D s = wf.viewportLayout1.WorldToScreen(pose * Point3D.Origin);
                wf.viewportLayout1.mouseLocation = new System.Drawing.Point((int)s.X, wf.viewportLayout1.Height - (int)s.Y);
                Handler(wf, "viewportLayout1_Click", wf.viewportLayout1, new MouseEventArgs(MouseButtons.Left, 1, wf.viewportLayout1.mouseLocation.X, wf.viewportLayout1.mouseLocation.Y, 0));
                AssertNear(pose * Point3D.Origin, Tcp(arm));
                Assert.Same(group._DictionaryTag[name], arm._OnTag);

                // A buffer machine turns to the floor point under the click and runs there.
                arm._machineType = CMachine.MachineType.BufferMachine;
                // The floor point under the same pixel, read before the click.
                Point3D floor;
                wf.viewportLayout1.ScreenToPlane(wf.viewportLayout1.mouseLocation, Plane.XY, out floor);
                Handler(wf, "viewportLayout1_Click", wf.viewportLayout1, new MouseEventArgs(MouseButtons.Left, 1, wf.viewportLayout1.mouseLocation.X, wf.viewportLayout1.mouseLocation.Y, 0));
                // The move runs over time: up to 2000 waits of 5 ms, about ten seconds, while the
                // machine reports running; its base then stands on that floor point at height 0.
                for (int i = 0; i < 2000 && arm._bRunning; i++) { System.Threading.Thread.Sleep(5); Application.DoEvents(); }
                AssertNear(new Point3D(floor.X, floor.Y, 0), arm._br.Transformation * Point3D.Origin);
                wf.Hide();
            });
        }

        [Fact]
        public void R16_monitor_and_IO_monitor_and_the_project_keeps_frames_TCPs_profiles_and_monitored_IO()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_motion.vr");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf), grip = Grip(wf);
                ClickNode(wf, "Arm6");
                Call(wf, "monitorToolStripMenuItem_Click");
                Assert.True(wf._monitorFrm.Visible);
                Assert.Equal("500.000", wf._monitorFrm.listView_Values.Items[6].SubItems[1].Text);
                // Its close button only hides it: it opens again.
                wf._monitorFrm.Close();
                Call(wf, "monitorToolStripMenuItem_Click");
                Assert.True(wf._monitorFrm.Visible);
                wf.MotionPage_CheckItem_IOMonitor.Checked = true;
                Call(wf, "MotionPage_CheckItem_IOMonitor_CheckedChanged");
                Machine_IOMonitorFrm io = wf._machineIOMonitorFrm;
                // A signal of a machine that is then deleted: it can't be monitored when the project opens.
                io.comboBox_Device.SelectedItem = "Grip";
                io.comboBox_IO.SelectedIndex = 101;
                io.simpleButton_Add.PerformClick();
                wf.Remove_Machine(grip);
                io.comboBox_Device.SelectedItem = "Arm6";
                Assert.Equal(400, io.comboBox_IO.Items.Count);
                io.comboBox_IO.SelectedIndex = 101;
                io.simpleButton_Add.PerformClick();
                Assert.Equal("DO1", io._ListMonitorIO.Last()._name);

                // A flange stack point, a base frame at (0, 100, 0), a TCP 50 along Z and a
                // profile Slow at 20 percent are saved and must come back the same.
                Call(wf, "Flange_StackPoint_Menu_Click");
                arm.InsertBaseFrame(new Translation(0, 100, 0));
                new CMachine_part.Command.AddTcpCommand(wf, "Arm6", new Translation(0, 0, 50));
                arm._DictionaryMotionProfile.Add("Slow", new CMotionProfile { _ProfileName = "Slow", _Percent = 0.2 });
                wf.Save_Project(path);
                wf.Hide();

                FactoryFrm opened = StartTests.Start(path);
                CMachine back = opened._CMachineDictionary["Arm6"];
                AssertNear(new Point3D(500, 0, 800), back.StackBlockWorld(back._ListStackPoints[0]) * back._ListStackPoints[0].Transformation * Point3D.Origin);
                AssertNear(new Point3D(0, 100, 0), back._BaseFrame.Transformation * Point3D.Origin);
                AssertNear(new Point3D(0, 0, 50), back._ToolFrame_List.Single().Transformation * Point3D.Origin);
                Assert.Equal(0.2, back._DictionaryMotionProfile["Slow"]._Percent);
                // The monitored signal reopens as the very object at index 1 of Arm6's output
                // list.
                Assert.Same(back._DIoOutputList[1], opened._machineIOMonitorFrm._ListMonitorIO.Single());
                opened.Hide();
            });
        }

        [Fact]
        public void R18_tool_light_and_piece_dragged_onto_a_stack_point_follow_it_and_dragged_away_are_put_down()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf), grip = Grip(wf);
                ClickNode(wf, "Arm6");
                Call(wf, "Flange_StackPoint_Menu_Click");
                // A point light with its own block reference, added to the blocks and reloaded so
                // it gets the Lamp node dragged below.
                Light_Project.DrawLight lamp = new Light_Project.DrawLight(wf.viewportLayout1, 0, true, devDept.Graphics.lightType.Point, 1, 0, 0, 0, 0, false, System.Drawing.Color.Red, "", "Lamp");
                lamp._LightBr = new Light_Project.DrawLightBr(new Identity(), "Lamp") { _drawLight = lamp };
                wf.viewportLayout1.Blocks.Add("Lamp", lamp);
                wf.Reload_Light(lamp);
                Part.CPiece piece = new Part.CPiece("P1", wf.viewportLayout1);
                wf.InsertPiece(piece, null);
                // A user frame at (10, 20, 30) is bound to P1 first; then grip, lamp and piece are
                // dropped onto Stack0, each giving a notice.
                devDept.Eyeshot.Entities.BlockReference coor = wf.Add_UserCoordinate(new Translation(10, 20, 30));
                Drag(wf, "UserCoord0", "P1");
                foreach (string name in new[] { "Grip", "Lamp", "P1" }) Drag(wf, name, "Stack0");
                // Base 90 moves the flange stack point to (0, 500, 800), and the grip's base
                // follows it.
                arm._Controller.Kinematic(new double[] { 90, 0, 0, 0, 0, 0 });
                Transformation flange = arm.StackBlockWorld(arm._ListStackPoints[0]) * arm._ListStackPoints[0].Transformation;
                AssertNear(new Point3D(0, 500, 800), grip.BaseWorld() * Point3D.Origin);
                // The piece's transformation is kept relative to the stack block, so with the
                // block's world transformation it equals the flange.
                AssertNear(flange * Point3D.Origin, arm.StackBlockWorld(arm._ListStackPoints[0]) * piece._br.Transformation * Point3D.Origin);
                // While carried, the lamp's reference is not a top-level entity.
                Assert.DoesNotContain(lamp._LightBr, wf.viewportLayout1.Entities);
                // The frame bound to the carried piece follows the joint, and is put down there.
                AssertNear(flange * new Point3D(10, 20, 30), wf.Calculate_UserCoor_WorldTrans(coor) * Point3D.Origin);
                // Dropped onto Pieces, the frame keeps that world position as its own
                // transformation.
                Drag(wf, "UserCoord0", "Pieces");
                AssertNear(flange * new Point3D(10, 20, 30), coor.Transformation * Point3D.Origin);

                // Each carried item dragged back to its root is put down at the flange's world
                // position; the notices arrive in drag order and are compared exactly as written.
                Drag(wf, "Grip", "Machines");
                Drag(wf, "Lamp", "Lights");
                Drag(wf, "P1", "Pieces");
                Assert.Equal(new[] { "P1已和工件库宏绑定！", "Grip已挂载到Arm6的坐标系0", "Lamp已挂载到Arm6的坐标系0", "P1已挂载到Arm6的坐标系0", "P1已和工件库脱离！", "工具已卸载", "信号灯已卸载", "P1已经放到Arm6 的上面！" }, notices);
                foreach (devDept.Eyeshot.Entities.BlockReference br in new devDept.Eyeshot.Entities.BlockReference[] { grip._br, lamp._LightBr, piece._br })
                    AssertNear(new Point3D(0, 500, 800), br.Transformation * Point3D.Origin);
                Assert.Empty(arm._ListToolName);
                // A carried piece deleted leaves the robot; Undo puts it back in the world once.
                Drag(wf, "P1", "Stack0");
                // The carried piece is selected alone, deleted with the Delete key and then
                // undone; it must be in the world exactly once and inside no block.
                wf.viewportLayout1.Entities.ClearSelection();
                piece._br.Selected = true;
                Handler(wf, "viewportLayout1_KeyDown", null, new KeyEventArgs(Keys.Delete));
                Handler(wf, "Undo_ItemClick", null, null);
                Assert.Single(wf.viewportLayout1.Entities, piece._br);
                Assert.DoesNotContain(wf.viewportLayout1.Blocks.Values, b => b.Entities.Contains(piece._br));
                wf.Hide();
            });
        }

        [Fact]
        public void R19_R20_connect_and_disconnect_through_the_controller_link_ABB_found_here_and_the_emulators_need_their_files_start_and_end()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf);
                // A pose is set so the controller's axis values can be compared after connecting.
                arm._Controller.Kinematic(new double[] { 10, 20, 30, 0, 0, 0 });
                ClickNode(wf, "Arm6", MouseButtons.Right);
                // The connect menu toggles: connected, the controller holds the machine's current
                // angles and the caption offers Disconnect; clicked again it disconnects.
                Call(wf, "RoboxOnline_Menu_Click");
                Assert.Equal("Disconnect (192.168.96.240)", wf.RoboxOnline_Menu.Text);
                Assert.Equal(arm._Cur_Angle, arm._Controller.m_dbCurAxis);
                Call(wf, "RoboxOnline_Menu_Click");
                Assert.Equal("Connect To Local Controller (192.168.96.240)", wf.RoboxOnline_Menu.Text);
                Assert.False(arm._Controller._bOnline_Connected);

                // The second online menu opens a controller list and the answer picks the first
                // entry; after a repaint the values are assigned and the controller's axes read
                // all zeros.
                Answer(f => { ((ListBox)f.Controls.Find("listBox_Controllers", true)[0]).SelectedIndex = 0; return DialogResult.OK; });
                Call(wf, "ABBOnline_Menu_Click");
                wf.viewportLayout1.PaintBackBuffer();
                Assert.True(arm._bAssignValueOk);
                Assert.Equal(new double[6], arm._Controller.m_dbCurAxis);

                string robox = Path.Combine(Application.StartupPath, "PluginFolder", "Robox_Project");
                // The machine's configuration folder is removed so the emulator check fails with
                // the notice that its file is missing.
                if (Directory.Exists(Path.Combine(robox, "RoboxOnline"))) Directory.Delete(Path.Combine(robox, "RoboxOnline"), true);
                Notice();
                wf.Robox_RteEmulator_Menu.Checked = true;
                Call(wf, "Robox_RteEmulator_Menu_Click");
                Assert.Equal("Arm6_RTE组态文件is Not existed!", notices.Single());

                // With the machine's files in place they are copied, the emulator (its stand-in) starts, and unchecked it ends.
                Directory.CreateDirectory(Path.Combine(robox, "RoboxOnline"));
                // The key and data files named after the machine are created; each emulator is
                // then switched on and off, and the process list polled up to 100 times 50 ms
                // until it agrees.
                File.WriteAllText(Path.Combine(robox, "RoboxOnline", arm._LabelName + "_Key.mdb"), "key");
                File.WriteAllText(Path.Combine(robox, "RoboxOnline", arm._LabelName + ".mdf"), "data");
                foreach (string name in new[] { "Robox_RTE", "RobotHMI" })
                {
                    ToolStripMenuItem item = name == "RobotHMI" ? wf.Robox_HmiEmulator_Menu : wf.Robox_RteEmulator_Menu;
                    foreach (bool on in new[] { true, false })
                    {
                        item.Checked = on;
                        Call(wf, item.Name + "_Click");
                        for (int i = 0; i < 100 && System.Diagnostics.Process.GetProcessesByName(name).Any() != on; i++) System.Threading.Thread.Sleep(50);
                        Assert.Equal(on, System.Diagnostics.Process.GetProcessesByName(name).Any());
                    }
                }
                // The machine's data file ends up copied into the emulator folder under the name
                // read here.
                Assert.Equal("data", File.ReadAllText(Path.Combine(robox, "RoboxEmulator", "Robox_RTE", "Robox_Key.mdf")));
                wf.Hide();
            });
        }

        [Fact]
        public void R12_jog_turns_joint_3_by_the_step_and_moves_the_TCP_along_X_by_50()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine arm = Arm6(wf);
                // This pose puts joint 3 at -30; its second jog button turns it to -20.
                arm._Controller.Kinematic(new double[] { 0, 10, -30, 0, 40, 0 });
                wf.MotionPage_CheckItem_Jog.Checked = true;
                Call(wf, "MotionPage_CheckItem_Jog_CheckedChanged");
                JogMachine_Frm jog = FactoryFrm._Machine_JogFrm;
                Assert.True(jog.Visible);
                jog._JointFrm._JogButtons[2][1].PerformClick();
                Assert.Equal(-20, arm._AxisList[2].VALUE, 9);
                // Copied so the comparison uses the values from before the Cartesian jog.
                double[] before = (double[])arm._CurrentTcpData.Clone();
                ((TabControl)jog.Controls.Find("tabControl_Jog", false)[0]).SelectedIndex = 1;
                // On the Cartesian tab with a step of 50, the first axis's second button moves the
                // TCP +50 in X, leaves the three orientation values unchanged to four decimals and
                // shows X with two decimals.
                jog._CartesianFrm.textBox_Step.Text = "50";
                jog._CartesianFrm._JogButtons[0, 1].PerformClick();
                AssertNear(Pos(before) + new Vector3D(50, 0, 0), Pos(arm._CurrentTcpData));
                for (int i = 3; i < 6; i++) Assert.Equal(before[i], arm._CurrentTcpData[i], 4);
                Assert.Equal(arm._CurrentTcpData[0].ToString("F2"), jog._CartesianFrm._ValueLabels[0].Text);
                jog.Hide();
                wf.Hide();
            });
        }
    }
}
