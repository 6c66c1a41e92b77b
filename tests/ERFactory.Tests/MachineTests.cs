/*
 * Drives the main factory window through its own event handlers, by reflection, to check that
 * machines are built, linked, exported to and loaded from the machine library, moved, cloned,
 * deleted, saved and shown. Each test runs its body through UiThread.Run, starts a fresh window
 * with Start, and most build the three-link Robot1, which fills the links panel through AddLink
 * and ClickNode. Modal windows that a handler opens are answered by functions queued with Answer
 * beforehand, in the order the windows appear. Notices read through Notice are collected in
 * notices for assertions. The static queue, list and timer are shared by every test in both
 * classes, which is why Start clears them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CMachine_part;
using devDept.Geometry;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Jobs R1-R6, R15, R17: machines, their links and axes, the machine library, workspace, human panel.</summary>
    public class MachineTests
    {
        /// <summary>
        /// Answers waiting for modal windows, used first-in first-out by the timer; an answer
        /// queued for a window that never opens stays here until Start clears it.
        /// </summary>
        static readonly Queue<Func<Form, DialogResult>> answers = new Queue<Func<Form, DialogResult>>();
        /// <summary>
        /// Texts of the notices read by Notice, in the order they appeared.
        /// </summary>
        internal static readonly List<string> notices = new List<string>();
        /// <summary>
        /// Created by the first Answer and never stopped, so the same 20 ms tick serves every later
        /// test.
        /// </summary>
        static Timer timer;

        /// <summary>Answers the next modal window the program opens, as a user would.</summary>
        internal static void Answer(Func<Form, DialogResult> answer)
        {
            answers.Enqueue(answer);
            // Once the timer exists, later calls only add to the queue.
            if (timer != null) return;
            timer = new Timer { Interval = 20 };
            // A tick runs on the UI thread while a modal loop pumps messages, so it can reach the
            // dialog that is blocking a handler. It takes the last visible modal form owned by
            // this thread and sets its DialogResult, which closes the form and gives ShowDialog
            // the value that the answer returned.
            timer.Tick += (s, e) =>
            {
                Form f;
                // The loading window of a project opens and closes on a thread of its own.
                try { f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && !x.InvokeRequired); }
                catch (InvalidOperationException) { return; }
                // Nothing is used while no modal window is open, so an answer may be queued before
                // the call that opens its window.
                if (f != null && answers.Count > 0) f.DialogResult = answers.Dequeue()(f);
            };
            timer.Start();
        }

        /// <summary>Reads a notice (AreYouSureFrm without buttons) and closes it.</summary>
        internal static void Notice() => Answer(f => { notices.Add(((AreYouSureFrm)f).Content); return DialogResult.Cancel; });

        /// <summary>
        /// Runs a handler of the main window by name with a null sender and null arguments,
        /// reaching private handlers too; the handler must exist and take two parameters, or the
        /// call throws.
        /// </summary>
        internal static void Call(FactoryFrm wf, string handler)
        {
            MethodInfo m = typeof(FactoryFrm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            m.Invoke(wf, new object[] { null, null });
        }

        /// <summary>A left click on the tree node of that text.</summary>
        internal static void ClickNode(FactoryFrm wf, string text, MouseButtons button = MouseButtons.Left)
        {
            // Find searches the whole tree, so the node may sit at any depth; a text that isn't
            // there gives null and the next line throws.
            TreeNode node = Find(wf.treeView_World.Nodes, text);
            node.EnsureVisible();
            // Both the selection and a press two pixels inside the node's bounds are given, so the
            // handler sees the node whether it reads SelectedNode or hit-tests the point.
            wf.treeView_World.SelectedNode = node;
            Call(wf, "treeView_World_MouseDown", node.Bounds.X + 2, node.Bounds.Y + 2, button);
        }

        /// <summary>
        /// Invokes a private mouse handler with the tree view as sender and a single press of that
        /// button at client point (x, y).
        /// </summary>
        static void Call(FactoryFrm wf, string handler, int x, int y, MouseButtons button)
        {
            typeof(FactoryFrm).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(wf, new object[] { wf.treeView_World, new MouseEventArgs(button, 1, x, y, 0) });
        }

        /// <summary>
        /// Depth-first, parent before its children; returns the first node whose text matches
        /// exactly, or null. With duplicate texts the first one met wins, e.g. a child of the first
        /// top-level node before the second top-level node itself.
        /// </summary>
        internal static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode n in nodes)
            {
                if (n.Text == text) return n;
                TreeNode found = Find(n.Nodes, text);
                if (found != null) return found;
            }
            return null;
        }

        /// <summary>
        /// Writes a one-triangle ASCII STL named after name in the temp folder, overwriting any
        /// earlier file, and returns its path. Its corners (0,0,0), (x,y,z) and (0,y,z) span a box
        /// of x by y by z, so Stl("base", 200, 200, 400) gives the (200, 200, 400) bound volume
        /// that R5 checks.
        /// </summary>
        internal static string Stl(string name, double x, double y, double z)
        {
            string path = Path.Combine(Path.GetTempPath(), name + ".stl");
            File.WriteAllText(path, "solid " + name + "\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex " + x + " " + y + " " + z +
                "\nvertex 0 " + y + " " + z + "\nendloop\nendfacet\nendsolid\n");
            return path;
        }

        /// <summary>Fills the Motion Links panel and clicks New Link.</summary>
        internal static void AddLink(FactoryFrm wf, string name, string point, string direction, string model = "")
        {
            // Every field is written on each call, so nothing from the previous link carries over.
            Machine_Part_Frm panel = wf._machine_partDlg;
            panel.textBox_PartName.Text = name;
            panel.textBox_ModelFile.Text = model;
            panel.comboBox_AxisType.SelectedIndex = 0;
            panel.textBox_AxisPoint.Text = point;
            panel.textBox_AxisDirection.Text = direction;
            // Limits of -180 to 180 are what make Set_JointValues clamp 200 to 180 in R5; home and
            // start value are zero.
            panel.textBox_Min.Text = "-180";
            panel.textBox_Max.Text = "180";
            panel.textBox_Home.Text = "0";
            panel.textBox_Value.Text = "0";
            // The new link goes under the node selected before the call, which Robot1 and Arm6
            // rely on to chain their links.
            Call(wf, "New_Link_ItemClick");
        }

        /// <summary>Robot1: a base turning about Z, an arm about the Y line at z 400, a wrist about the X line through (300, 0, 400), each on the one before.</summary>
        internal static CMachine Robot1(FactoryFrm wf)
        {
            // The New Machine handler reads name and type from the ribbon, as in R1.
            wf.barEditItem_MachineName.EditValue = "Robot1";
            wf.MotionPage_Machine_Type.EditValue = "6軸機械手臂";
            Call(wf, "New_Machine_ItemClick");
            wf.navBarControl.ActiveGroup = wf.navBarGroup_MotionLinks;
            ClickNode(wf, "Robot1");
            AddLink(wf, "Base", "0,0,0", "0,0,1", Stl("base", 200, 200, 400));
            // After each link the panel's Pick button is pressed and that link's node selected, so
            // the next link is added under it: Arm under Base, Wrist under Arm.
            Controls(wf._machine_partDlg).Single(b => b.Text == "Pick").PerformClick();
            ClickNode(wf, "Base");
            AddLink(wf, "Arm", "0,0,400", "0,1,0", Stl("arm", 300, 50, 450));
            Controls(wf._machine_partDlg).Single(b => b.Text == "Pick").PerformClick();
            ClickNode(wf, "Arm");
            // The wrist has no model file; at zero joints Tcp reads its axis point (300, 0, 400).
            AddLink(wf, "Wrist", "300,0,400", "1,0,0");
            return wf._CMachineDictionary["Robot1"];
        }

        /// <summary>
        /// Direct child buttons only; Single in the callers throws if a caption is missing or
        /// repeated.
        /// </summary>
        internal static IEnumerable<Button> Controls(Control c) => c.Controls.OfType<Button>();

        internal static void AssertNear(Point3D expected, Point3D actual)
        {
            // Points less than a millionth of a unit apart count as equal, which absorbs rounding
            // from rotations; the message shows both points.
            Assert.True(expected.DistanceTo(actual) < 1e-6, expected + " <> " + actual);
        }

        /// <summary>
        /// Maps the origin through the TCP-to-world transformation, giving the TCP's world
        /// position.
        /// </summary>
        internal static Point3D Tcp(CMachine m) => m._Transf_Tcp_World * Point3D.Origin;

        /// <summary>Exports the machine selected in the tree as type and brand, answering the export window.</summary>
        internal static void Export(FactoryFrm wf, string machine, string fileName, string type = "ROBOT")
        {
            // The node is selected first because the export handler works on the machine selected
            // in the tree.
            ClickNode(wf, machine);
            // The answer fills name, type, brand and axis count, clicks OK inside the window and
            // also returns OK. With an empty name, as R3 uses, no folder is expected to be
            // written.
            Answer(f =>
            {
                SaveMachineMtdFrm d = (SaveMachineMtdFrm)f;
                d.textEdit_MtdName.Text = fileName;
                d.Combo_MachType.Text = type;
                d.textBox_Brand.Text = "Testbrand";
                d.textBox_Axes.Text = "3";
                ((Button)d.Controls.Find("simpleButton_OK", true)[0]).PerformClick();
                return DialogResult.OK;
            });
            Call(wf, "MenuItem_ExportDmtFile_Click");
        }

        /// <summary>Loads the library machine of that .mtd name through the library window.</summary>
        internal static CMachine Load(FactoryFrm wf, string mtdName)
        {
            // Clicks the library window's button whose control name equals the .mtd name; Find
            // throws if there is none. A second load of the same file gets the next free name,
            // Arm4 after Arm3, as R2_R4 asserts.
            Answer(f => { ((Button)f.Controls.Find(mtdName, true)[0]).PerformClick(); return DialogResult.OK; });
            Call(wf, "Btn_Load_Machine_ItemClick");
            // The load handler leaves the loaded machine as the current one.
            return wf._CurrentMachine;
        }

        /// <summary>A new main window, with no answers or notices left from an earlier test.</summary>
        internal static FactoryFrm Start()
        {
            // The queue and list are static, so without clearing, leftovers from an earlier test
            // would answer windows or be read here.
            answers.Clear();
            notices.Clear();
            return StartTests.Start("");
        }

        [Fact]
        public void R1_new_machine_gets_a_node_with_its_type_icon_and_an_empty_name_is_refused()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                wf.barEditItem_MachineName.EditValue = "Robot1";
                wf.MotionPage_Machine_Type.EditValue = "6軸機械手臂";
                Call(wf, "New_Machine_ItemClick");
                TreeNode node = Assert.Single(wf._MachinesRootNode.Nodes.Cast<TreeNode>());
                Assert.Equal("Robot1", node.Text);
                Assert.Equal(19, node.ImageIndex);
                Assert.Equal(CMachine.MachineType.ROBOT, wf._CMachineDictionary["Robot1"]._machineType);

                // Typed into the Name box of the Robot menu, then the mouse on New Machine: the box's menu closes and takes the name.
                ToolStripMenuItem robotMenu = wf.ribbon.Controls.OfType<MenuStrip>().Single().Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Robot");
                // The menu and its name item's drop-down are opened, the first entry of that
                // drop-down gets the new text, and New Machine is selected so the name entry loses
                // focus; pumping lets its close event run before the name is read.
                robotMenu.ShowDropDown();
                ToolStripMenuItem nameBox = robotMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Name: Robot1");
                nameBox.ShowDropDown();
                nameBox.DropDownItems[0].Text = "Robot2";
                robotMenu.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "New Machine").Select();
                UiThread.Pump();
                robotMenu.HideDropDown();
                Assert.Equal("Robot2", wf.barEditItem_MachineName.EditValue);

                // A name of only a space is refused with a notice, and the dictionary still holds
                // just Robot1.
                wf.barEditItem_MachineName.EditValue = " ";
                Notice();
                Call(wf, "New_Machine_ItemClick");
                Assert.Equal("Machine name is invalid.", Assert.Single(notices));
                Assert.Single(wf._CMachineDictionary);
                wf.Hide();
            });
        }

        [Fact]
        public void R5_joints_turn_their_link_and_all_after_it_and_the_TCP_follows()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine robot = Robot1(wf);
                // Axes are listed in link order.
                Assert.Equal(new[] { "Base", "Arm", "Wrist" }, robot._AxisList.Select(a => a._MachinePart.NAME));
                // Wrist hangs under Arm in the tree.
                Assert.Equal("Wrist", Find(wf._MachinesRootNode.Nodes, "Arm").Nodes[0].Text);
                Assert.Equal(new Point3D(200, 200, 400), robot._AxisList[0]._BoundVolume);
                // At zero joints the TCP sits on the wrist's axis point.
                AssertNear(new Point3D(300, 0, 400), Tcp(robot));

                // Arm at 90 degrees in the panel: the wrist turns about the Y line at z 400 with it.
                ClickNode(wf, "Arm");
                // Worked: the arm turns (300, 0, 400) about the Y line through (0, 0, 400); the
                // offset (300, 0, 0) rotated 90 about Y becomes (0, 0, -300), so the TCP lands at
                // (0, 0, 100).
                wf._machine_partDlg.textBox_Value.Text = "90";
                Controls(wf._machine_partDlg).Single(b => b.Text == "Update").PerformClick();
                AssertNear(new Point3D(0, 0, 100), Tcp(robot));
                // Base at 90 about Z: everything after it turns too.
                robot.Set_JointValues(new double[] { 90, 0, 0 });
                // Base 90 about Z with the arm back at zero maps (300, 0, 400) to (0, 300, 400),
                // and the wrist's own world transformation carries its axis point to the same
                // place.
                AssertNear(new Point3D(0, 300, 400), Tcp(robot));
                AssertNear(new Point3D(0, 300, 400), robot._AxisList[2].WORLD_TRANSFORMATION * new Point3D(300, 0, 400));
                // Values stay within the limits.
                robot.Set_JointValues(new double[] { 200, 0, 0 });
                // 200 is above the 180 limit that AddLink set, so the stored angle is clamped to
                // 180.
                Assert.Equal(180, robot._Cur_Angle[0]);
                // The wrist's node dragged onto the base: it hangs on the base and the panel still turns it.
                MotionTests.Drag(wf, "Wrist", "Base", false);
                Assert.Equal("Wrist", Find(wf._MachinesRootNode.Nodes, "Base").LastNode.Text);
                ClickNode(wf, "Wrist");
                wf._machine_partDlg.textBox_Value.Text = "45";
                Controls(wf._machine_partDlg).Single(b => b.Text == "Update").PerformClick();
                Assert.Equal(45, robot._AxisList.Single(a => a._MachinePart.NAME == "Wrist").VALUE);
                wf.Hide();
            });
        }

        [Fact]
        public void R3_export_writes_the_mtd_and_its_image_and_an_empty_name_writes_nothing()
        {
            // The export folder lies under the startup folder and is named after the brand given
            // in the export window.
            string folder = Path.Combine(Application.StartupPath, "UserLibrary", "Machine", "Testbrand");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Robot1(wf);
                // Removed first so that a folder left by an earlier run can't satisfy the
                // empty-name check.
                if (Directory.Exists(folder)) Directory.Delete(folder, true);
                Export(wf, "Robot1", "");
                Assert.False(Directory.Exists(folder));

                Export(wf, "Robot1", "Arm3");
                Assert.True(File.Exists(Path.Combine(folder, "Arm3", "Arm3.mtd")));
                Assert.True(File.Exists(Path.Combine(folder, "Arm3", "IMAGE.jpg")));
                // A successful export also records the file on the machine and gives it a
                // controller.
                Assert.Equal(Path.Combine(folder, "Arm3", "Arm3.mtd"), wf._CMachineDictionary["Robot1"]._mtdfile);
                Assert.NotNull(wf._CMachineDictionary["Robot1"]._Controller);
                wf.Hide();
            });
        }

        [Fact]
        public void R2_R4_library_machines_move_like_the_original_a_clone_is_added_and_delete_asks_first()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Robot1(wf);
                Export(wf, "Robot1", "Arm3");
                // Two loads of the same file give Arm3 and Arm4, beside the hand-built Robot1.
                CMachine a = Load(wf, "Arm3.mtd"), b = Load(wf, "Arm3.mtd");
                Assert.Equal(new[] { "Robot1", "Arm3", "Arm4" }, wf._CMachineDictionary.Keys);
                Assert.Equal("Testbrand", b._RobotInfo.Brand);
                // Each loaded machine's links are blocks named machine.link.
                Assert.True(wf.viewportLayout1.Blocks.ContainsKey("Arm4.Wrist"));
                // Worked: b moved 1000 along X with base 90 puts the wrist point at (0, 300, 400)
                // + (1000, 0, 0); a with arm 90 gives (0, 0, 100) as in R5; Robot1 stays at (300,
                // 0, 400), so the copies share no pose with it or with each other.
                b._br.Transformation = new Translation(1000, 0, 0);
                b._Controller.Kinematic(new double[] { 90, 0, 0 });
                a._Controller.Kinematic(new double[] { 0, 90, 0 });
                AssertNear(new Point3D(1000, 300, 400), Tcp(b));
                AssertNear(new Point3D(0, 0, 100), Tcp(a));
                AssertNear(new Point3D(300, 0, 400), Tcp(wf._CMachineDictionary["Robot1"]));

                ClickNode(wf, "Arm4");
                // The clone of the selected Arm4 is named Arm5, has its own axis objects and
                // starts with Arm4's placement and pose.
                Call(wf, "Clone_Menu_Click");
                CMachine clone = wf._CMachineDictionary["Arm5"];
                Assert.NotSame(b._AxisList[0], clone._AxisList[0]);
                AssertNear(new Point3D(1000, 300, 400), Tcp(clone));

                // Cancel in the confirm window keeps all four machines; OK then removes the
                // selected Arm4 and its node.
                Answer(f => DialogResult.Cancel);
                Call(wf, "deleteMachine_Click");
                Assert.Equal(4, wf._CMachineDictionary.Count);
                Answer(f => DialogResult.OK);
                Call(wf, "deleteMachine_Click");
                Assert.False(wf._CMachineDictionary.ContainsKey("Arm4"));
                Assert.Null(Find(wf._MachinesRootNode.Nodes, "Arm4"));
                wf.Hide();
            });
        }

        [Fact]
        public void Project_saved_and_opened_gives_library_machines_back_with_placement_and_joints()
        {
            // A fixed temp path that each run overwrites.
            string path = Path.Combine(Path.GetTempPath(), "er_factory_machines.vr");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                Robot1(wf);
                Export(wf, "Robot1", "Arm3");
                CMachine a = Load(wf, "Arm3.mtd");
                // Worked: base 90 sends (300, 0, 400) to (0, 300, 400) and the 500 in Y makes it
                // (0, 800, 400); the wrist at 45 turns about the X line through its own point, so
                // the TCP doesn't move.
                a._br.Transformation = new Translation(0, 500, 0);
                a._Controller.Kinematic(new double[] { 90, 0, 45 });
                wf.Save_Project(path);
                wf.Hide();

                // The reopened project must restore joint values, placement and the link nodes.
                FactoryFrm opened = StartTests.Start(path);
                Assert.True(opened._bProjectSuccessful);
                CMachine back = opened._CMachineDictionary["Arm3"];
                Assert.Equal(new[] { 90.0, 0, 45 }, back._AxisList.Select(x => x.VALUE));
                AssertNear(new Point3D(0, 800, 400), Tcp(back));
                Assert.NotNull(Find(opened._MachinesRootNode.Nodes, "Wrist"));
                opened.Hide();
            });
        }

        [Fact]
        public void R6_axes_and_boxes_are_shown_and_hidden_and_homing_brings_the_joints_home()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine robot = Robot1(wf);
                ClickNode(wf, "Robot1");
                // The axis markers are expected hidden after the axis menu is clicked from a
                // checked state, and one click of the box menu shows every bound box.
                wf.AxisVisible_Menu.Checked = true;
                wf.AxisVisible_Menu.PerformClick();
                Assert.All(robot._AllAxisList, x => Assert.False(x._PairMarker.Visible));
                wf.AxisBoundBoxVisible_Menu.PerformClick();
                Assert.All(robot._AllAxisList, x => Assert.True(x._BoxEntity.Visible));

                // Homing is animated, so the loop pumps messages up to 100 times 20 ms, about two
                // seconds, while the machine reports motion; the arm then rests at its changed
                // home of 30 and the others at 0, rounded to drop float noise.
                robot._AxisList[1]._HomeValue = 30;
                robot.Set_JointValues(new double[] { 90, 0, 45 });
                Call(wf, "HomingAnimate_Menu_Click");
                for (int i = 0; i < 100 && robot._beingInMotion; i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
                Assert.Equal(new[] { 0.0, 30, 0 }, robot._AxisList.Select(x => Math.Round(x.VALUE, 9)));
                wf.Hide();
            });
        }

        [Fact]
        public void R15_workspace_and_maximum_box_with_their_messages()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                // Three notices in order: workspace with no machine selected, work box on Robot1
                // before it has a controller, and work box after export as ROBOT, refused for that
                // type.
                Notice();
                Call(wf, "MotionPage_ButtonItem_WorkSpace_ItemClick");
                CMachine robot = Robot1(wf);
                Notice();
                Call(wf, "MotionPage_ButtonItem_WorkBox_ItemClick");
                Export(wf, "Robot1", "Arm3");
                Notice();
                Call(wf, "MotionPage_ButtonItem_WorkBox_ItemClick");
                Assert.Equal(new[] { "Please Select!Machines", "Robot1Not any controllers!", "Only RobotArm Data" }, notices);

                CMachine arm = Load(wf, "Arm3.mtd");
                // Exported again as RobotArm, the loaded Arm3 is accepted, and workspace and work
                // box each add one entity.
                Export(wf, "Arm3", "Arm3", "RobotArm");
                int count = wf.viewportLayout1.Entities.Count;
                Call(wf, "MotionPage_ButtonItem_WorkSpace_ItemClick");
                Call(wf, "MotionPage_ButtonItem_WorkBox_ItemClick");
                Assert.Equal(count + 2, wf.viewportLayout1.Entities.Count);
                // The box is the last entity: X and Y span ±300 because the wrist reach turns with
                // the base, Z runs 400 ± 300.
                devDept.Eyeshot.Entities.Entity box = wf.viewportLayout1.Entities.Last();
                // The wrist tip sweeps 300 mm about the arm line at z 400 and turns with the base.
                AssertNear(new Point3D(-300, -300, 100), box.BoxMin);
                AssertNear(new Point3D(300, 300, 700), box.BoxMax);
                // A second work-box click removes its entity, leaving the workspace one.
                Call(wf, "MotionPage_ButtonItem_WorkBox_ItemClick");
                Assert.Equal(count + 1, wf.viewportLayout1.Entities.Count);
                wf.Hide();
            });
        }

        [Fact]
        public void R17_the_human_panel_drives_the_joints_of_a_human_machine()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start();
                CMachine robot = Robot1(wf);
                // Export with type Human changes the machine's own type, which the human panel
                // then drives.
                Export(wf, "Robot1", "Worker", "Human");
                ClickNode(wf, "Robot1");
                Assert.Equal(CMachine.MachineType.Human, robot._machineType);
                Call(wf, "Human_Menu_Click");
                // One joint editor per axis; setting the arm's to 90 gives the same (0, 0, 100) as
                // R5.
                Assert.Equal(3, wf._humanFrm._JointEdits.Count);
                wf._humanFrm._JointEdits[1].Value = 90;
                AssertNear(new Point3D(0, 0, 100), Tcp(robot));
                // Its close button only hides it: it opens again.
                wf._humanFrm.Close();
                Call(wf, "Human_Menu_Click");
                Assert.True(wf._humanFrm.Visible);
                wf._humanFrm.Hide();
                wf.Hide();
            });
        }
    }
}
