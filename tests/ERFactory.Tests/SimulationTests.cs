/*
 * Exercises the simulation and CAM features of the main window the way a user would. Tests press
 * viewport toolbar buttons, drop tree nodes on dialogs and send mouse events to the 3D view. The
 * helpers hold the shared plumbing. BoxStl writes an STL box, Piece turns a model into a placed
 * piece, and Look fixes the camera so ClickAt can reach a known face. Wait and Press both drive
 * the message loop, because timers, repaints and handlers only act on the objects under test when
 * messages are pumped. Several checks read static fields such as CTask._GlobalSimulateStop and
 * CAM_Mill.MillFrm._Piece, which outlive one window. So a test resets them or sets them back
 * before it leaves.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CMachine_part;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;
using static ERFactory.Tests.SceneObjectTests;

namespace ERFactory.Tests
{
    /// <summary>Jobs S1-S5 and C1-C5: simulation switch, collisions, calibration, ruler, compass picks, CAM milling, painting, edition notices.</summary>
    public class SimulationTests
    {
        /// <summary>Waits (pumping messages) until the condition holds, at most two seconds.</summary>
        static void Wait(Func<bool> done)
        {
            // The loop runs 100 rounds of 20 ms, so it waits at most about two seconds. A
            // condition that is never true, such as () => false, simply pumps for the full two
            // seconds.
            for (int i = 0; i < 100 && !done(); i++) { System.Threading.Thread.Sleep(20); Application.DoEvents(); }
        }

        /// <summary>Presses the viewport toolbar button, as a click on it does.</summary>
        static void Press(FactoryFrm wf, int button, EventHandler handler)
        {
            devDept.Eyeshot.ToolBarButton b = wf.viewportLayout1.ToolBar.Buttons[button];
            // Flipping Pushed before calling the handler is needed because the handler reads the
            // button's new state. The same index pressed twice therefore switches the feature on
            // and then off.
            b.Pushed = !b.Pushed;
            handler(b, EventArgs.Empty);
        }

        [Fact]
        public void S1_the_simulation_switch_holds_every_motion_and_resumes_where_it_stood()
        {
            Run(wf =>
            {
                CMachine robot = MachineTests.Robot1(wf);
                // Homing starts from joints 90/60/0. Waiting until axis 1 drops below 60 proves
                // the motion has begun before the switch is pressed.
                robot.Set_JointValues(new double[] { 90, 60, 0 });
                MachineTests.Call(wf, "HomingAnimate_Menu_Click");
                Wait(() => robot._AxisList[0].VALUE < 60);
                Press(wf, 8, wf.Simulation_ON_OFF_ClickEventHandler);
                Assert.True(CTask._GlobalSimulateStop);
                double[] held = robot._AxisList.Select(a => a.VALUE).ToArray();
                // Two full seconds of pumping pass while the switch holds the robot. The axes must
                // not move at all, yet the robot still counts as in motion.
                Wait(() => false);
                Assert.Equal(held, robot._AxisList.Select(a => a.VALUE));
                Assert.True(robot._beingInMotion);

                Press(wf, 8, wf.Simulation_ON_OFF_ClickEventHandler);
                Assert.False(CTask._GlobalSimulateStop);
                Wait(() => !robot._beingInMotion);
                // After resuming, homing runs to its end and every axis reads 0 when rounded to
                // nine places.
                Assert.Equal(new[] { 0.0, 0, 0 }, robot._AxisList.Select(a => Math.Round(a.VALUE, 9)));
            });
        }

        /// <summary>A second machine of one link, a box of that size, placed at x.</summary>
        static CMachine Machine(FactoryFrm wf, string name, double x)
        {
            wf.barEditItem_MachineName.EditValue = name;
            // The name goes into the edit box first because New_Machine_ItemClick takes the new
            // machine's name from there. The node is then clicked so that AddLink acts on this
            // machine.
            MachineTests.Call(wf, "New_Machine_ItemClick");
            MachineTests.ClickNode(wf, name);
            MachineTests.AddLink(wf, name + "Base", "0,0,0", "0,0,1", MachineTests.Stl(name, 200, 200, 400));
            CMachine m = wf._CMachineDictionary[name];
            // Moving the block reference shifts the whole machine. At x = 100 its 200 × 200 box
            // overlaps a machine at the origin.
            m._br.Transformation = new Translation(x, 0, 0);
            return m;
        }

        /// <summary>Drags the tree node of that text onto the control's drop (or enter) handler.</summary>
        static DragEventArgs Drop(FactoryFrm wf, Form target, string handler, string node)
        {
            // The dropped data is the tree node itself, with Move as the allowed effect. Find
            // takes it by its text from the world tree.
            DragEventArgs e = new DragEventArgs(new DataObject(MachineTests.Find(wf.treeView_World.Nodes, node)), 0, 0, 0, DragDropEffects.Move, DragDropEffects.Move);
            // The handler is private, so it is found by reflection and called with a null sender.
            // The same DragEventArgs is returned so a caller can read the Effect an enter handler
            // set.
            target.GetType().GetMethod(handler, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(target, new object[] { null, e });
            return e;
        }

        [Fact]
        public void S2_machines_whose_boxes_meet_are_red_each_frame_and_Simulation_Off_stops_the_simulation()
        {
            Run(wf =>
            {
                CMachine robot1 = MachineTests.Robot1(wf), robot2 = Machine(wf, "Robot2", 100);
                Call(wf, "MotionPage_ButtonItem_Collision_ItemClick", null, null);
                Collision_DectectFrm dlg = wf._CollisionDlg;
                Assert.True(dlg.Visible);
                // Robot1 is dropped twice, but the list keeps one entry per name.
                foreach (string node in new[] { "Robot1", "Robot2", "Robot1" }) Drop(wf, dlg, "Collision_ObjectList_DragDrop", node);
                Assert.Equal(new[] { "Robot1", "Robot2" }, dlg.Collision_ObjectList.Items.Cast<string>());

                // The collision check runs during a repaint, so each Refresh is one frame's test.
                // Colliding links turn red by entity, and separating them gives them back their
                // layer colour.
                wf.viewportLayout1.Refresh();
                Assert.True(robot1._AllAxisList[0]._bCollisioned);
                Assert.Equal(System.Drawing.Color.Red, robot2._AllAxisList[0].Color);
                Assert.Equal(colorMethodType.byEntity, robot2._AllAxisList[0].ColorMethod);
                robot2._br.Transformation = new Translation(1000, 0, 0);
                wf.viewportLayout1.Refresh();
                Assert.False(robot1._AllAxisList[0]._bCollisioned);
                Assert.Equal(colorMethodType.byLayer, robot2._AllAxisList[0].ColorMethod);
                // A piece modelled off its origin (x and y -200..0), placed so that its model meets the base.
                Part.CPiece piece = Piece(wf, MachineTests.Stl("offset", -200, -200, 50));
                // The model spans x −200..0 and y −200..0. This translation places it at x 50..250
                // and y −100..100, where the asserts show it meets Robot1's base.
                piece._br.Transformation = new Translation(250, 100, 0);
                Drop(wf, dlg, "Collision_ObjectList_DragDrop", "Piece1");
                wf.viewportLayout1.Refresh();
                Assert.True(piece._bCollisioned && robot1._AllAxisList[0]._bCollisioned);
                piece._br.Transformation = new Translation(5000, 0, 0);

                // Handling option 1 makes a collision stop the simulation. Two repaints are made
                // before the global stop flag is checked.
                Find<ComboBox>(dlg, "comboBox_CollisionHandle").SelectedIndex = 1;
                robot2._br.Transformation = new Translation(100, 0, 0);
                wf.viewportLayout1.Refresh();
                wf.viewportLayout1.Refresh();
                Assert.True(CTask._GlobalSimulateStop);
                // Apart again, the switch turns the simulation back on for good.
                robot2._br.Transformation = new Translation(1000, 0, 0);
                // With the machines apart again, one press of the switch turns the simulation back
                // on. The following repaint finds no collision and leaves it on.
                Press(wf, 8, wf.Simulation_ON_OFF_ClickEventHandler);
                wf.viewportLayout1.Refresh();
                Assert.False(CTask._GlobalSimulateStop);
                dlg.Close();
                Assert.False(dlg.Visible);
            });
        }

        /// <summary>An STL box of that size with a corner at the origin (12 facets).</summary>
        internal static string BoxStl(string name, double x, double y, double z)
        {
            Directory.CreateDirectory(Path.GetTempPath() + "er_sim");
            string path = Path.Combine(Path.GetTempPath(), "er_sim", name + ".stl");
            // Each corner index from 0 to 7 picks its coordinates from its bits: bit 0 gives x,
            // bit 1 gives y and bit 2 gives z. For example, index 5 (binary 101) becomes (x, 0,
            // z).
            double[][] c = Enumerable.Range(0, 8).Select(i => new[] { (i & 1) * x, (i >> 1 & 1) * y, (i >> 2) * z }).ToArray();
            // The 36 indices into the corners are read three at a time, making 12 triangles, two
            // for each face.
            int[] f = { 0, 2, 1, 1, 2, 3, 4, 5, 6, 5, 7, 6, 0, 1, 4, 1, 5, 4, 2, 6, 3, 3, 6, 7, 0, 4, 2, 2, 4, 6, 1, 3, 5, 3, 7, 5 };
            System.Text.StringBuilder sb = new System.Text.StringBuilder("solid box\n");
            for (int i = 0; i < f.Length; i += 3)
                sb.Append("facet normal 0 0 0\nouter loop\n" + string.Concat(f.Skip(i).Take(3).Select(k => "vertex " + string.Join(" ", c[k]) + "\n")) + "endloop\nendfacet\n");
            File.WriteAllText(path, sb + "endsolid box\n");
            return path;
        }

        /// <summary>A part class of the model and a piece of that one part, as M5 and M6 make them.</summary>
        internal static Part.CPiece Piece(FactoryFrm wf, string model)
        {
            // Each Answer names the dialog it handles and is set up before the click that opens
            // it. The second part-selection answer ticks the last part in the list, the one just
            // made, before it presses Edit.
            Answer<Part.SelectPart_Frm>(DialogResult.OK);
            Answer<Part.PartClassFrm>("simpleButton_OK", "textBox_Model", model);
            Click(wf.Btn_NewPartClass);
            Answer<Part.SelectPart_Frm>(f =>
            {
                CheckedListBox list = Find<CheckedListBox>(f, "checkedListBox_Parts");
                list.SetItemChecked(list.Items.Count - 1, true);
                Find<Button>(f, "simpleButton_Edit").PerformClick();
            });
            Answer<Part.PieceClassFrm>(DialogResult.OK);
            Call(wf, "barButtonItem_InsertPiece_ItemClick", null, null);
            Answered();
            // The newest piece is the last value in the dictionary, the one the insert made.
            return wf._CPieceDictionary.Values.Last();
        }

        static void AssertNear(Point3D expected, Point3D actual, double tolerance = 1e-3)
        {
            // Points pass if they lie within the tolerance distance of each other. The failure
            // message prints both points.
            Assert.True(expected.DistanceTo(actual) < tolerance, expected + " <> " + actual);
        }

        [Fact]
        public void S3_a_piece_calibrated_onto_three_reference_points_meets_them_and_Undo_puts_it_back()
        {
            Run(wf =>
            {
                Part.CPiece piece = Piece(wf, BoxStl("cal", 100, 50, 30));
                Transformation start = new Transformation();
                start.Rotation(Math.PI / 6, Vector3D.AxisZ);
                // The starting pose turns the box 30° about Z and then moves it to (500,200,0).
                // This lets calibration and Undo show a change both of position and of angle.
                start = new Translation(500, 200, 0) * start;
                piece._br.Transformation = new Transformation(start.Matrix);
                Call(wf, "CADCAMPage_Calibration_ItemClick", null, null);
                ER_Factory.Calibration.Calibrate_PositionFrm dlg = wf._calibrateDlg;
                Drop(wf, dlg, "Text_Calibrate_Object_DragDrop", "Piece1");
                // The reference goes back to the world from the World node.
                Drop(wf, dlg, "Text_Calibrate_RefObject_DragDrop", "Piece1");
                Assert.Equal(DragDropEffects.Move, Drop(wf, dlg, "Text_Calibrate_RefObject_DragEnter", "World").Effect);
                Drop(wf, dlg, "Text_Calibrate_RefObject_DragDrop", "World");
                Point3D[] corners = { new Point3D(0, 0, 0), new Point3D(100, 0, 0), new Point3D(0, 50, 0) };
                for (int i = 0; i < 3; i++)
                {
                    Point3D p = start * corners[i];
                    // Each compass marker is put on the world position of a box corner, and its
                    // box is checked so the dialog takes that point.
                    wf._ListCompass_Coor[i].Transformation = new Translation(p.X, p.Y, p.Z);
                    Find<CheckBox>(dlg, "Check_SelCalibrate_P" + (i + 1)).Checked = true;
                }
                // The dialog shows 100.000, the model x of corner (100,0,0). That corner's world x
                // is about 586.6, so the value is not shown in world terms.
                Assert.Equal("100.000", Find<Control>(dlg, "text_x2").Text);
                string[] refs = { "1000", "0", "0", "1000", "100", "0", "950", "0", "0" };
                // "xyz"[i % 3] picks the axis and i / 3 + 1 picks the point. For example, i = 4
                // fills text_ref_y2 with "100".
                for (int i = 0; i < 9; i++) Find<Control>(dlg, "text_ref_" + "xyz"[i % 3] + (i / 3 + 1)).Text = refs[i];
                Find<Button>(dlg, "Btn_Calibrate").PerformClick();
                // Corner (100,0,0) reaches the reference (1000,100,0). Model point (0,50,30) lands
                // at (950,0,30), so model x now runs along world +Y, model y along world −X, and z
                // is unchanged.
                AssertNear(new Point3D(1000, 100, 0), piece._br.Transformation * corners[1]);
                AssertNear(new Point3D(950, 0, 30), piece._br.Transformation * new Point3D(0, 50, 30));

                Find<Control>(dlg, "text_ref_x3").Text = "1000";
                // The third reference now becomes (1000,50,0), which lies on the line through the
                // first two. Calibration refuses points on one line.
                Find<Control>(dlg, "text_ref_y3").Text = "50";
                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                Find<Button>(dlg, "Btn_Calibrate").PerformClick();
                Answered();
                Assert.Equal("Three Points of Circle should Not on one Line!", message);
                // A box left empty is reported; nothing moves.
                Find<Control>(dlg, "text_ref_z3").Text = "";
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                Find<Button>(dlg, "Btn_Calibrate").PerformClick();
                Answered();
                // The empty z box fails the number parse, and the parse error's message is what
                // the dialog shows. The check below proves the piece kept its last calibrated
                // pose.
                Assert.Equal("Input string was not in a correct format.", message);
                AssertNear(new Point3D(1000, 100, 0), piece._br.Transformation * corners[1]);

                Call(wf, "Undo_ItemClick", null, null);
                // One Undo takes the piece back past the calibration, to the starting pose it had
                // before the dialog opened.
                AssertNear(start * corners[1], piece._br.Transformation * corners[1]);
            });
        }

        /// <summary>Moves the mouse over the world point and clicks there, as a user does in the 3D view.</summary>
        static void ClickAt(FactoryFrm wf, double x, double y, double z)
        {
            // Screen turns the world point into a pixel of the viewport. The same pixel is then
            // used for the move, the press and the release.
            System.Drawing.Point pt = Screen(wf, x, y, z);
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
            foreach (string m in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                typeof(Control).GetMethod(m, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(wf.viewportLayout1, new object[] { e });
        }

        /// <summary>A trimetric view of the box of 100 x 50 x 30 at the origin (its top, front and left faces show).</summary>
        static void Look(FactoryFrm wf)
        {
            wf.viewportLayout1.SetView(viewType.Trimetric, false, false);
            // Aiming at (50,25,15), the middle of a 100 × 50 × 30 box at the origin, keeps all
            // three visible faces on screen.
            wf.viewportLayout1.Camera.Target = new Point3D(50, 25, 15);
            wf.viewportLayout1.Camera.Distance = 500;
        }

        /// <summary>
        /// The third column of the transformation is the block's local Z axis given in world
        /// coordinates.
        /// </summary>
        static Vector3D AxisZ(devDept.Eyeshot.Entities.BlockReference br) => new Vector3D(br.Transformation[0, 2], br.Transformation[1, 2], br.Transformation[2, 2]);

        [Fact]
        public void S5_picks_put_the_compass_on_the_face_under_the_mouse_and_the_same_point_twice_is_refused()
        {
            Run(wf =>
            {
                Piece(wf, BoxStl("pick", 100, 50, 30));
                Look(wf);
                Press(wf, 11, wf.SelectVertex_OnSurface_ClickEventHandler);
                ClickAt(wf, 50, 25, 30);
                // A pick on the top face at (50,25,30) puts the compass within 3 units of it. Its
                // Z axis matches the face normal (0,0,1).
                AssertNear(new Point3D(50, 25, 30), Origin(wf._TrackPt_Forecast), 3);
                AssertNear(new Point3D(0, 0, 1), Point3D.Origin + AxisZ(wf._TrackPt_Forecast));

                Press(wf, 17, wf.TwoPtMid_Compass_ClickEventHandler);
                ClickAt(wf, 20, 10, 30);
                ClickAt(wf, 80, 30, 30);
                // Picks at (20,10,30) and (80,30,30) give their midpoint, (50,20,30).
                AssertNear(new Point3D(50, 20, 30), Origin(wf._TrackPt_Forecast), 3);

                Press(wf, 19, wf.ThreePtCenter_Compass_ClickEventHandler);
                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                // The three-point-centre pick gets the same point three times and answers with a
                // refusal instead of a circle.
                for (int i = 0; i < 3; i++) ClickAt(wf, 20, 10, 30);
                Answered();
                Assert.Equal("Sorry, The Points you have chosen are the same !", message);
            });
        }

        [Fact]
        public void S4_two_picked_points_give_their_distance_and_height_and_coincident_points_nothing()
        {
            Run(wf =>
            {
                Piece(wf, BoxStl("ruler", 100, 50, 30));
                Look(wf);
                Press(wf, 11, wf.SelectVertex_OnSurface_ClickEventHandler);
                Press(wf, 20, wf.Measurement_ON_OFF_ClickEventHandler);
                ClickAt(wf, 20, 20, 30);
                // The second pick lies on the front face, where y = 0. It is 20 lower than the
                // first pick, at z 10.
                ClickAt(wf, 50, 0, 10);
                Assert.Equal(new[] { "_Diamension", "_Diamension" }, wf._ListDiemensions.Select(d => d.LayerName));
                Point3D[] v = wf._ListDiemensions[1].Vertices;
                AssertNear(new Point3D(20, 20, 30), v[0], 3);
                // The second dimension is the height. It keeps the first pick's x and y and takes
                // the z 10 of the second pick.
                AssertNear(new Point3D(v[0].X, v[0].Y, 10), v[1], 1);
                Call(wf, "ToolMenu_ClearDimension_Click", null, null);
                Assert.Empty(wf._ListDiemensions);

                Press(wf, 20, wf.Measurement_ON_OFF_ClickEventHandler);
                ClickAt(wf, 20, 20, 30);
                ClickAt(wf, 20, 20, 30);
                Assert.Empty(wf._ListDiemensions);
                Assert.Empty(wf.viewportLayout1.Entities.OfType<LinearDim>());
            });
        }

        [Fact]
        public void C1_C2_the_mill_window_needs_a_piece_clicked_and_its_picks_take_the_piece_model()
        {
            Run(wf =>
            {
                // As at program start: no piece is chosen yet.
                CAM_Mill.MillFrm._Piece = null;
                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                Call(wf, "barButtonItem_CAM_Mill_ItemClick", null, null);
                Answered();
                Assert.Equal("Please Select!Pieces", message);

                Part.CPiece piece = Piece(wf, BoxStl("mill", 100, 50, 30));
                Look(wf);
                // A double-click elsewhere leaves no selection mode; the user picks By Pick and clicks the piece.
                Call(wf, "viewportLayout1_DoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0));
                wf.Menu_Select_ByPick.PerformClick();
                ClickAt(wf, 50, 25, 30);
                Assert.Same(piece, CAM_Mill.MillFrm._Piece);
                Call(wf, "barButtonItem_CAM_Mill_ItemClick", null, null);
                Assert.Equal("Piece: Piece1", Find<Label>(wf._MillCAM_Frm, "label_Piece").Text);

                Find<Button>(wf._MillCAM_Frm, "button_PickBoundary").PerformClick();
                Answer<AreYouSureFrm>(f => { message = f.Content; f.DialogResult = DialogResult.OK; });
                ClickAt(wf, 50, 25, 30);
                Answered();
                Assert.Equal("Please select some pieces!", message);
                // The boundary pick keeps the piece's part block as its owned block and leaves the
                // view with no action mode.
                Assert.Same(wf.viewportLayout1.Blocks[piece._Part_List[0].BlockName], CAM_Mill.MillFrm._OwnedBlock);
                Assert.Equal(actionType.None, wf.viewportLayout1.ActionMode);
                // The face and edge picks reach the piece's model too (a mesh: its boundaries need a solid's faces and edges).
                foreach (string pick in new[] { "button_PickFaces", "button_PickEdges" })
                {
                    // The mesh field is cleared before each pick. A non-null value afterwards must
                    // then come from that pick.
                    CAM_Mill.MillFrm._Selected_Mesh = null;
                    Find<Button>(wf._MillCAM_Frm, pick).PerformClick();
                    ClickAt(wf, 50, 25, 30);
                    Assert.NotNull(CAM_Mill.MillFrm._Selected_Mesh);
                }
                wf._MillCAM_Frm.Close();
                Assert.False(wf._MillCAM_Frm.Visible);
            });
        }

        [Fact]
        public void C3_the_tool_direction_settings_turn_the_picked_frame_and_the_angle_box_takes_numbers()
        {
            Run(wf =>
            {
                Piece(wf, BoxStl("tool", 100, 50, 30));
                Look(wf);
                try
                {
                    wf.comboBoxEdit_ZDirection.SelectedIndex = (int)CAM_Mill.MillFrm.ToolEdgeBr_Z_DirType.WorldZReverse;
                    wf.comboBoxEdit_XDirection.SelectedIndex = (int)CAM_Mill.MillFrm.ToolEdgeBr_X_DirType.WorldY;
                    Press(wf, 11, wf.SelectVertex_OnSurface_ClickEventHandler);
                    ClickAt(wf, 50, 25, 30);
                    Transformation t = wf._TrackPt_Forecast.Transformation;
                    // Reversed world Z makes the frame's Z column (0,0,−1). World Y as the X
                    // choice makes its X column (0,1,0).
                    AssertNear(new Point3D(0, 0, -1), new Point3D(t[0, 2], t[1, 2], t[2, 2]));
                    AssertNear(new Point3D(0, 1, 0), new Point3D(t[0, 0], t[1, 0], t[2, 0]));
                }
                finally
                {
                    // Both choices go back to index 0 even when an assert above fails.
                    wf.comboBoxEdit_ZDirection.SelectedIndex = wf.comboBoxEdit_XDirection.SelectedIndex = 0;
                }
                wf.Loop_Rotate_A.Text = "-";
                // A bare "-" is accepted without error, and the full "-30" then reaches the static
                // angle as −30.
                wf.Loop_Rotate_A.Text = "-30";
                Assert.Equal(-30, CAM_Mill.MillFrm._Rotate_X_Angle);
                // Text on its way to a number is waited over.
                wf.Loop_Rotate_A.Text = ".";
                wf.Loop_Rotate_A.Text = ".5";
                Assert.Equal(0.5, CAM_Mill.MillFrm._Rotate_X_Angle);
                KeyPressEventArgs key = new KeyPressEventArgs('a');
                Call(wf, "Loop_Rotate_A_KeyPress", wf.Loop_Rotate_A, key);
                // A letter typed into the angle box is marked handled, so it never reaches the
                // text.
                Assert.True(key.Handled);
            });
        }

        [Fact]
        public void C4_the_spray_gun_follows_the_robot_TCP_and_the_painting_file_is_kept_with_the_project()
        {
            string project = Path.Combine(Path.GetTempPath(), "er_sim", "paint.vr");
            Run(wf =>
            {
                CMachine robot = MachineTests.Robot1(wf);
                MachineTests.Export(wf, "Robot1", "Arm3");
                Call(wf, "CADCAMPage__CAM_Paint_ItemClick", null, null);
                CAM_Mill.Painting.PaintFrm paint = wf._PaintCAM_Frm;
                File.WriteAllText(project + ".paint", "");
                // As Browse takes the chosen file (Mono's dialog without a filter can hang making thumbnails).
                paint._sPaintingFileName = project + ".paint";
                paint.Load_PaintFile();
                Find<ComboBox>(paint, "comboBox_Machine").SelectedItem = "Robot1";
                Find<CheckBox>(paint, "checkBox_Spray").Checked = true;
                robot.Set_JointValues(new double[] { 90, 0, 0 });
                wf.viewportLayout1.Refresh();
                // After one repaint with spray on, the spray gun's animation matrix equals the
                // robot's tool-point-to-world matrix for the new joints.
                Assert.Equal(robot._Transf_Tcp_World.Matrix, CAM_Mill.Painting.PaintFrm._ToolSprayBr._AnimateTransformation.Matrix);
                Find<CheckBox>(paint, "checkBox_Spray").Checked = false;
                Assert.False(wf._bPaintingOn);
                // The project is saved with the painting file open. The second UI run below
                // reopens that project in a new window to check the file name came back with it.
                wf.Save_Project(project);
            });
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start(project);
                // The reopened window's painting form names the same .paint file that was saved
                // with the project.
                Assert.Equal(project + ".paint", wf._PaintCAM_Frm._sPaintingFileName);
                wf.Hide();
            });
        }

        [Fact]
        public void C5_the_vision_items_give_the_edition_notice()
        {
            Run(wf =>
            {
                foreach (string item in new[] { "CADCAMPage_Gocator_ItemClick", "CADCAMPage_RobotMoveCameraData_ItemClick" })
                {
                    string message = null;
                    Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                    Call(wf, item, null, null);
                    Answered();
                    // Both vision items show the same edition notice and open nothing.
                    Assert.Equal("This function needs a higher edition of ER-Factory.", message);
                }
            });
        }
    }
}
