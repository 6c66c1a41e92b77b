/*
 * Drives the factory main form through its logistics commands as a user would and checks the
 * resulting model: conveyors, buffers, AGV and PNF paths with their vehicles, and a project saved
 * and opened again. The helpers fake input in two ways. They call the view's non-public mouse
 * handlers by reflection at screen points worked out from world points, and they set ribbon check
 * items in the order a user clicks them. Dialog answers are always set up before the call that
 * opens the dialogs and are followed by Answered, so every step must register its answers first.
 * Timed behaviour, such as running vehicles, is watched by pumping the message loop in Wait.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    public partial class SceneObjectTests
    {
        /// <summary>Jobs L1-L10: conveyors, buffers, AGV and PNF paths with their vehicles, through the main form.</summary>
        public class LogisticsTests
        {
            /// <summary>The window of type T that the program shows modeless, filled and closed with OK.</summary>
            static T Modeless<T>(params string[] fields) where T : Form
            {
                // Last takes the newest open form of type T, so an editor opened by the latest
                // command is filled even when older forms of that type are still open.
                T f = Application.OpenForms.OfType<T>().Last();
                // fields alternates control name and text: ("textBox_Dmt", roller) sets the
                // control named textBox_Dmt to roller. An odd count reads past the end of the
                // array and throws.
                for (int i = 0; i < fields.Length; i += 2) Find<Control>(f, fields[i]).Text = fields[i + 1];
                // The callers then check that the form is no longer visible after OK.
                Find<Button>(f, "simpleButton_OK").PerformClick();
                return f;
            }

            /// <summary>A part put on a conveyor or carrier block, as a robot leaves it there.</summary>
            static Part.CPart PutPart(devDept.Eyeshot.Block block)
            {
                // The identity transform puts the part at the block's own origin.
                Part.CPart part = new Part.CPart(new Identity(), "bolt", "bolt");
                // The part is added straight to the block's entities with no program command, so
                // the clear commands below have something to remove.
                block.Entities.Add(part);
                return part;
            }

            static MouseEventArgs Mouse(ERView vp, Point3D p, MouseButtons button = MouseButtons.Left)
            {
                // WorldToScreen measures Y up from the bottom of the view, while mouse events
                // count Y down from the top.
                Point3D s = vp.WorldToScreen(p);
                // Y is flipped against the client height: with a height of 600, a screen Y of 150
                // becomes a mouse Y of 450. The click count is 1 and the wheel delta is 0.
                return new MouseEventArgs(button, 1, (int)Math.Round(s.X), vp.ClientSize.Height - (int)Math.Round(s.Y), 0);
            }

            /// <summary>Moves the mouse onto the world point (the view drawn there) and clicks it.</summary>
            static void Click(ERView vp, Point3D p, MouseButtons button = MouseButtons.Left)
            {
                // The move comes first so that hover and snap state is already at the point when
                // the down and up events arrive.
                foreach (string m in new[] { "OnMouseMove", "OnMouseDown", "OnMouseUp" })
                {
                    // The handlers are protected, so they are found by reflection on ERView and
                    // invoked with a fresh event for each one.
                    typeof(ERView).GetMethod(m, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(vp, new object[] { Mouse(vp, p, button) });
                    // A repaint follows each event, as between real messages, so whatever the view
                    // works out while drawing is current for the next event.
                    vp.PaintBackBuffer();
                }
            }

            /// <summary>A click on (x, y, 0) seen from the top, as the sketch is drawn.</summary>
            static void Sketch(FactoryFrm wf, double x, double y, MouseButtons button = MouseButtons.Left)
            {
                // The same view each time: a zoom of the program's own may still be moving the camera.
                wf.viewportLayout1.AnimateCamera = false;
                // A top view without animation, so world X and Y map straight onto the screen at
                // once.
                wf.viewportLayout1.SetView(devDept.Eyeshot.viewType.Top, false, false);
                // With target (1000,1000) and distance 5000, every sketch point from (0,0) to
                // (2000,2000) is on screen, and the mapping is the same for every click.
                wf.viewportLayout1.Camera.Target = new Point3D(1000, 1000, 0);
                wf.viewportLayout1.Camera.Distance = 5000;
                Click(wf.viewportLayout1, new Point3D(x, y, 0), button);
            }

            /// <summary>
            /// Makes a path system with the ribbon's check items (new path, line, arc, decision
            /// point): a line from (0,0) to (1000,0), a quarter arc on to (2000,1000) leaving along X,
            /// a line up to (2000,2000) and a decision point (holding carriers) halfway up it.
            /// </summary>
            static AGV_Project.Path_System DrawPath<TSelect, TEdit>(FactoryFrm wf, params DevExpress.XtraBars.BarCheckItem[] items) where TSelect : Form where TEdit : Form
            {
                // The answers are queued before items[0] is checked, because checking it opens the
                // path chooser and then the editor.
                Answer<TSelect>(DialogResult.OK);
                // The editor gets speed 5000; the AGV run test measures how far a vehicle gets at
                // this speed.
                Answer<TEdit>("simpleButton_OK", "textBox_Speed", "5000");
                // The command turns the view at once (0 s); with parallel projection that view then
                // draws the sketch overlay at the mouse, as on a move.
                wf.barEditItem_AnimateCameraDuration.EditValue = 0;
                // items[0] is the new-path item; checking it starts the sketch with the chooser
                // and editor answered above.
                items[0].Checked = true;
                wf.ChangeProjection_ClickEventHandler(null, null);
                wf.viewportLayout1.mouseLocation = new System.Drawing.Point(200, 200);
                wf.viewportLayout1.PaintBackBuffer();
                // Toggled twice, the projection ends where it began, with the paint at mouse
                // (200,200) done in between.
                wf.ChangeProjection_ClickEventHandler(null, null);
                // Restores the camera animation duration for the rest of the test.
                wf.barEditItem_AnimateCameraDuration.EditValue = 2;
                // x,y pairs of the four sketch points (0,0), (1000,0), (2000,1000) and
                // (2000,2000).
                double[] ends = { 0, 0, 1000, 0, 2000, 1000, 2000, 2000 };
                // i runs 0, 2 and 4, so three segments are made: a line from (0,0) to (1000,0), an
                // arc from (1000,0) to (2000,1000), and a line from (2000,1000) to (2000,2000).
                for (int i = 0; i < 6; i += 2)
                {
                    // items[2] is the arc tool, used only when i is 2. Each tool is unchecked
                    // after its two clicks, so the next segment starts with a fresh tool.
                    items[i == 2 ? 2 : 1].Checked = true;
                    Sketch(wf, ends[i], ends[i + 1]);
                    Sketch(wf, ends[i + 2], ends[i + 3]);
                    items[i == 2 ? 2 : 1].Checked = false;
                }
                // items[3] is the decision-point tool; its dialog is answered below, before the
                // click that opens it.
                items[3].Checked = true;
                Answer<Form>(f =>
                {
                    // Every check box of the decision-point dialog is checked; for a PNF path this
                    // is what sets the point to hold carriers.
                    foreach (CheckBox hold in Controls(f).OfType<CheckBox>()) hold.Checked = true;
                    f.DialogResult = DialogResult.OK;
                });
                // (2000,1500) lies halfway along the last line, so the point lands on segment 2 at
                // t 0.5, as the AGV test checks.
                Sketch(wf, 2000, 1500);
                // Unchecking the decision-point tool and then the new-path item ends the sketch.
                items[3].Checked = items[0].Checked = false;
                Answered();
                // The cast applies to the AGV path only. When no AGV path is current, the ?? falls
                // through to the current PNF path.
                return (AGV_Project.Path_System)wf._CurrentAgvPath ?? wf._CurrentPnfPath;
            }

            /// <summary>The distance along the path where a vehicle stands; its reference stands there.</summary>
            static double At(AGV_Project.Path_System path, int segmentId, double t, BlockReference br)
            {
                // Only positions are compared, by mapping the origin through the path pose and
                // through the reference's transform; orientation is not checked.
                Assert.Equal(path.PoseAt(segmentId, t) * Point3D.Origin, br.Transformation * Point3D.Origin);
                // Callers compare mm along the path: a vehicle clicked onto (500,0) of the first
                // line gives about 500.
                return path.DistanceAt(segmentId, t);
            }

            /// <summary>Delete in the view takes the object's node away; Undo brings it back.</summary>
            static void DeleteAndUndo(FactoryFrm wf, BlockReference br, TreeNode root)
            {
                // Single requires the root to have exactly one child before the delete.
                string name = root.Nodes.Cast<TreeNode>().Single().Text;
                br.Selected = true;
                // Delete goes to the view's key handler with the reference selected, as when a
                // user presses the key.
                Key(wf, "viewportLayout1_KeyDown", Keys.Delete);
                Assert.Empty(root.Nodes);
                Call(wf, "Undo_ItemClick", null, null);
                // Undo must bring back a node with the same text, not merely some node.
                Assert.Equal(name, root.Nodes.Cast<TreeNode>().Single().Text);
            }

            static void Wait(int ms)
            {
                // Sleeps in 10 ms steps while processing window messages, so anything the form
                // drives from its message loop keeps running until ms have passed.
                for (DateTime end = DateTime.Now.AddMilliseconds(ms); DateTime.Now < end; Thread.Sleep(10)) Application.DoEvents();
            }

            /// <summary>Logistics, New Conveyor: New in the chooser, the name and model in the editor.</summary>
            static ConveyorProject.Conveyor NewConveyor(FactoryFrm wf, string name, string dmt)
            {
                // Both answers must exist before the command runs, since the chooser and then the
                // editor open during the call.
                Answer<ConveyorProject.SelectConveyor_Frm>(DialogResult.OK);
                Answer<ConveyorProject.ConveyorClassFrm>("simpleButton_OK", "textBox_Name", name, "textBox_Dmt", dmt);
                Call(wf, "New_Conveyor_ItemClick", null, null);
                Answered();
                // The conveyor is looked up by the name typed in the editor; if none was made, the
                // indexer throws.
                return wf._ConveyorDictionary[name];
            }

            /// <summary>Opens the chooser (open), answers New, then fills the editor and presses OK.</summary>
            static void New<TSelect, TEdit>(Action open, params string[] fields) where TSelect : Form where TEdit : Form
            {
                // TSelect is answered OK for New, and TEdit is filled with the field pairs and
                // confirmed with simpleButton_OK.
                Answer<TSelect>(DialogResult.OK);
                Answer<TEdit>("simpleButton_OK", fields);
                open();
                Answered();
            }

            /// <summary>Checks and unchecks the item, as a user does after placing a vehicle.</summary>
            static Action Toggle(DevExpress.XtraBars.BarCheckItem item)
            {
                // Sets Checked to true, then negates the assignment's value, so the item ends
                // unchecked after being checked.
                return () => item.Checked = !(item.Checked = true);
            }

            // ---- L1-L3 conveyors ----

            [Fact]
            public void Conveyor_from_a_model_file_edited_by_double_click_cloned_cleared_and_deleted()
            {
                Run(wf =>
                {
                    // The roller model is made first so it can replace the belt model through the
                    // editor later.
                    string roller = MakeDmt(wf, "roller");
                    ConveyorProject.Conveyor conveyor = NewConveyor(wf, "Belt1", MakeDmt(wf, "belt"));
                    // The model file is loaded into a block named after the conveyor plus ".dmt",
                    // holding one mesh.
                    Assert.IsType<Mesh>(wf.viewportLayout1.Blocks["Belt1.dmt"].Entities.Single());
                    Assert.Contains(conveyor._br, wf.viewportLayout1.Entities);

                    wf.treeView_World.SelectedNode = wf._ConveyorsRootNode.Nodes[0];
                    Call(wf, "treeView_World_MouseDoubleClick", null, null);
                    // The editor opens modeless on the double click; changing its model file must
                    // reach the conveyor once OK is pressed.
                    Assert.False(Modeless<ConveyorProject.ConveyorClassFrm>("textBox_Dmt", roller).Visible);
                    Assert.Equal(roller, conveyor._dmtfile);

                    // A stop point is added directly so the clone can be checked for copying path
                    // points.
                    conveyor.InsertPathpointAt(0, new Translation(10, 0, 0), ConveyorProject.Path_PointBr.PointType.Stop_Point);
                    // Clone acts on the current conveyor, so it is set first.
                    wf._CurrentConveyor = conveyor;
                    Call(wf, "Clone_Conveyor_Click", null, null);
                    // The clone takes the next free name, Belt2.
                    ConveyorProject.Conveyor clone = wf._ConveyorDictionary["Belt2"];
                    Assert.Equal(roller, clone._dmtfile);
                    Assert.Single(clone._PathPointsList);

                    Part.CPart part = PutPart(conveyor);
                    Call(wf, "clearPartsToolStripMenuItem_Click", null, null);
                    Assert.DoesNotContain(part, conveyor.Entities);
                    // Clearing parts removes only parts; the path point stays.
                    Assert.Single(conveyor._PathPointsList);

                    // Nodes[0] is Belt1, the first conveyor added.
                    wf.treeView_World.SelectedNode = wf._ConveyorsRootNode.Nodes[0];
                    Call(wf, "deleteConveyor_Click", null, null);
                    Assert.Equal(new[] { "Belt2" }, wf._ConveyorDictionary.Keys);
                    // After the delete, the conveyor's own block, Belt1, is gone from the view's
                    // blocks as well.
                    Assert.False(wf.viewportLayout1.Blocks.ContainsKey("Belt1"));
                    DeleteAndUndo(wf, clone._br, wf._ConveyorsRootNode);
                });
            }

            [Fact]
            public void Path_points_and_a_decision_point_are_clicked_on_the_conveyor()
            {
                Run(wf =>
                {
                    ConveyorProject.Conveyor conveyor = NewConveyor(wf, "Belt1", MakeDmt(wf, "belt"));
                    // Moving the conveyor 100 along X means clicks must be turned into its frame:
                    // world (101,2,3) becomes (1,2,3).
                    conveyor._br.Transformation = new Translation(100, 0, 0);
                    ERView vp = wf.viewportLayout1;
                    vp.Camera.Target = new Point3D(102, 5, 7.5);
                    vp.Camera.Distance = 200;
                    vp.ToolBar.Buttons[11].Pushed = true;
                    // The pushed button's handler is run by hand so that clicks pick vertices on
                    // the mesh surface.
                    Call(wf, "SelectVertex_OnSurface_ClickEventHandler", vp.ToolBar.Buttons[11], EventArgs.Empty);
                    wf.ConveyorPage__New_PathPoint.Checked = true;
                    Call(wf, "BtnNewPathPoint_ItemClick", null, null);
                    // f of 0.1, 0.2 and 0.3 clicks world (101,2,3), (102,4,6) and (103,6,9), that
                    // is local (1,2,3), (2,4,6) and (3,6,9). Only the last is an end point.
                    foreach (double f in new[] { 0.1, 0.2, 0.3 })
                    {
                        wf.Path_Point_Type.EditValue = f < 0.3 ? "Stop_Point" : "End_Point";
                        Click(vp, new Point3D(100 + f * 10, f * 20, f * 30));
                    }
                    Assert.Equal(3, conveyor._PathPointsList.Count);
                    // The point clicked last is first in the list, so new points go to the front.
                    Assert.Equal(ConveyorProject.Path_PointBr.PointType.End_Point, conveyor._PathPointsList[0]._PointType);
                    // The end point sits at local (3,6,9) within 0.5, allowing for the vertex pick
                    // on the surface.
                    Assert.InRange(new Point3D(3, 6, 9).DistanceTo(conveyor._PathPointsList[0].Transformation * Point3D.Origin), 0, 0.5);

                    wf.ConveyorPage__New_PathPoint.Checked = false;
                    wf.ConveyorPage__New_DecidePoint.Checked = true;
                    Call(wf, "New_DecidePoint_ItemClick", null, null);
                    // The first click's dialog is cancelled, so that click adds nothing.
                    Answer<ConveyorProject.Cnv_Dec_PtFrm>(DialogResult.Cancel);
                    Click(vp, new Point3D(104, 8, 12));
                    // The second click's dialog gets the name Gate in its first control.
                    Answer<ConveyorProject.Cnv_Dec_PtFrm>(f => { f.Controls[0].Text = "Gate"; f.DialogResult = DialogResult.OK; });
                    Click(vp, new Point3D(104, 8, 12));
                    Answered();
                    Assert.Equal("Gate", conveyor._DecidePointsList.Single()._name);
                    // A decision point adds no path point; the count stays at 3.
                    Assert.Equal(3, conveyor._PathPointsList.Count);
                    wf.ConveyorPage__New_DecidePoint.Checked = false;
                    // The handler runs again after the uncheck so that decision-point mode ends.
                    Call(wf, "New_DecidePoint_ItemClick", null, null);
                });
            }

            // ---- L4 buffers ----

            [Fact]
            public void Buffer_made_gets_parts_added_removed_cleared_then_cloned_and_deleted()
            {
                Run(wf =>
                {
                    string rack = MakeDmt(wf, "rack");
                    // The part is registered so the editor's part combo can offer "bolt".
                    wf._CPartDictionary["bolt"] = new Part.CPart(new Identity(), "bolt", "bolt");
                    Answer<Buffer_Project.SelectBuffer_Frm>(DialogResult.OK);
                    // The offset "0 0" has only two values, so the program asks about it, and then
                    // the editor is filled again with "0 0 50".
                    Answer<Buffer_Project.BufferClassFrm>("simpleButton_OK", "textBox_Dmt", rack, "comboBox_Part", "bolt", "textBox_Offset", "0 0", "textBox_Count", "2");
                    string message = null;
                    Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                    Answer<Buffer_Project.BufferClassFrm>("simpleButton_OK", "textBox_Offset", "0 0 50");
                    Call(wf, "barButtonItem_Buffer_ItemClick", null, null);
                    Answered();
                    // The question shows the missing third value as "?".
                    Assert.Equal("0 0 ?", message);
                    Buffer_Project.Buffer buffer = wf._CurrentBuffer;
                    Assert.Same(wf._BufferDictionary["Buffer1"], buffer);
                    // Part i stands at i times the offset: the part at index 1 is at (0,0,50).
                    Assert.Equal(new Point3D(0, 0, 50), buffer._ListParts[1].Transformation * Point3D.Origin);

                    Call(wf, "BarBuffer_AddPart_ItemClick", null, null);
                    // Adding a part places it at the next step, (0,0,100).
                    Assert.Equal(new Point3D(0, 0, 100), buffer._ListParts[2].Transformation * Point3D.Origin);
                    // Removing takes the last part off, leaving 2.
                    Call(wf, "BarBuffer_RemovePart_ItemClick", null, null);
                    Assert.Equal(2, buffer._ListParts.Count);
                    Call(wf, "Buffer_ClearPart_Click", null, null);
                    // The clear removes every part entity from the buffer block.
                    Assert.Empty(buffer.Entities.OfType<Part.CPart>());
                    Call(wf, "BarBuffer_RemovePart_ItemClick", null, null);
                    Assert.Empty(buffer._ListParts);

                    Call(wf, "Clone_Buffer_Click", null, null);
                    // The clone takes the next name, Buffer2.
                    Assert.Equal(2, wf._BufferDictionary["Buffer2"]._ListParts.Count);
                    // The delete acts on the current buffer, Buffer1, leaving only Buffer2 with
                    // its tree node.
                    Call(wf, "deleteBuffer_Click", null, null);
                    Assert.Equal(new[] { "Buffer2" }, wf._BufferDictionary.Keys);
                    Assert.Equal("Buffer2", wf._BuffersRootNode.Nodes.Cast<TreeNode>().Single().Text);
                    DeleteAndUndo(wf, wf._BufferDictionary["Buffer2"]._br, wf._BuffersRootNode);
                });
            }

            // ---- L5-L7 AGV paths and AGVs ----

            [Fact]
            public void Agv_path_of_two_lines_and_an_arc_with_an_agv_that_runs_stops_is_driven_goes_to_the_decision_point_and_unloads()
            {
                Run(wf =>
                {
                    var path = (AGV_Project.Agv_Path_System)DrawPath<AGV_Project.Select_AGV_Path_Frm, AGV_Project.Agv_Path_Frm>(wf,
                        wf.AGVPage_New_Path, wf.AGVPage_Path_Line, wf.AGVPage_Path_Arc, wf.AGVPage_DecidePt_New);
                    Assert.Equal(new[] { "Line", "Arc", "Line" }, path._ListCurves.Select(c => c.GetType().Name));
                    Assert.Equal(new Point3D(2000, 1000, 0), ((Arc)path._ListCurves[1]).EndPoint);
                    AGV_Project.Agv_Dec_PtBr dp = path._DecidePointsList.Single();
                    // Segment 2 is the last line, zero-based; the click at (2000,1500) is halfway
                    // along it, so t rounds to 0.5.
                    Assert.Equal(new[] { 2, 0.5 }, new[] { dp._SegmentId, Math.Round(dp._Curve_t, 1) });
                    // The decision point appears as the first child of the path's tree node.
                    Assert.Equal("Dec_0", wf._AGVResourceRootNode.Nodes[0].Nodes[0].Text);

                    string dmt = MakeDmt(wf, "agv");
                    // Made in the path's sketch, the AGV stands at the path's start, then where the path is clicked.
                    Answer<AGV_Project.Select_AGV_Path_Frm>(DialogResult.Cancel);
                    wf.AGVPage_New_Path.Checked = true;
                    // The chooser is answered Cancel, so checking the new-path item makes no
                    // second path, and the AGV joins the path just drawn.
                    New<AGV_Project.SelecAgv_Frm, AGV_Project.AGVFrm>(() => wf.AGVPage_AGV_New.Checked = true, "textBox_Dmt", dmt);
                    AGV_Project.AGV agv = wf._CurrentAgv = path._ListAGV.Single();
                    // A new AGV starts at distance 0 on the path.
                    Assert.Equal(0, At(path, agv._iNowAtSegmentId, agv._dNowAtCurve_t, agv._br));
                    Sketch(wf, 500, 0);
                    // The click at (500,0) is on the first line, so the AGV moves to about 500 mm,
                    // within 10 for screen rounding.
                    Assert.InRange(At(path, agv._iNowAtSegmentId, agv._dNowAtCurve_t, agv._br), 490, 510);
                    wf.AGVPage_AGV_New.Checked = wf.AGVPage_New_Path.Checked = false;

                    Call(wf, "Agv_Run_Click", null, null);
                    // The AGV runs at the path speed of 5000 set in the editor; the window of 1000
                    // to 3000 leaves room for timer jitter.
                    Wait(200);
                    Call(wf, "Agv_Stop_Click", null, null);
                    Wait(100);
                    double stopped = At(path, agv._iNowAtSegmentId, agv._dNowAtCurve_t, agv._br);
                    // The second wait must not move the AGV: the assert after it compares the
                    // reading with its current place.
                    Wait(100);
                    Assert.InRange(stopped, 1000, 3000);
                    Assert.Equal(stopped, path.DistanceAt(agv._iNowAtSegmentId, agv._dNowAtCurve_t));

                    wf.AGVPage_NewController.Down = true;
                    // In controller mode a mouse move over (500,300) puts the AGV where that point
                    // falls on the first line, about 500.
                    Call(wf, "Viewport_MouseMove", null, Mouse(wf.viewportLayout1, new Point3D(500, 300, 0)));
                    wf.AGVPage_NewController.Down = false;
                    Assert.InRange(At(path, agv._iNowAtSegmentId, agv._dNowAtCurve_t, agv._br), 490, 510);

                    New<Accessory_Project.SelectAccessory_Frm, Accessory_Project.AccessoryClassFrm>(() => Call(wf, "Accessory_New"), "textBox_Dmt", dmt);
                    var load = wf._AccessoryDictionary["Accessory1"]._br;
                    // The accessory's reference is picked onto the AGV's stack point 0.
                    Assert.True(agv.Pick_BlockReference_ForStackPtId(load, 0, "Accessory1"));
                    wf.treeView_World.SelectedNode = wf._AGVResourceRootNode.Nodes[0].Nodes[1];
                    // The double click on the path's second child node sends the AGV along the
                    // path; after a second it must have stopped at the decision point, to 6
                    // digits.
                    Call(wf, "treeView_World_MouseDoubleClick", null, null);
                    Wait(1000);
                    Assert.False(agv._bRunning);
                    Assert.Equal(path.DistanceAt(2, dp._Curve_t), At(path, agv._iNowAtSegmentId, agv._dNowAtCurve_t, agv._br), 6);
                    // Clearing the children puts the load back into the view.
                    Call(wf, "Agv_ClearChildren_Click", null, null);
                    Assert.Contains(load, wf.viewportLayout1.Entities);
                    // The load lands 500 above the decision point, in the point's own frame.
                    Assert.InRange((dp.Transformation * new Point3D(0, 0, 500)).DistanceTo(load.Transformation * Point3D.Origin), 0, 1e-6);
                    // A piece dragged onto the free point is taken by the AGV.
                    wf.InsertPiece(new Part.CPiece("P1", wf.viewportLayout1), null);
                    string notice = null;
                    // The notice the program shows is captured and compared as it stands.
                    Answer<AreYouSureFrm>(f => { notice = f.Content; f.Close(); });
                    // P1 is dragged onto the AGV's first stack point, which is free again after
                    // the clear.
                    MotionTests.Drag(wf, "P1", "AP: 0", false);
                    Answered();
                    Assert.Equal("P1已挂载到AGV1的坐标系0", notice);

                    wf._CurrentStack = agv._ListStackPoints[0];
                    // The delete asks first; OK confirms it.
                    Answer<AreYouSureFrm>(DialogResult.OK);
                    Call(wf, "Delete_Stack_Menu_Click", null, null);
                    Answered();
                    Assert.Empty(agv._ListStackPoints);
                    // The delete and undo are done on the path's own reference under the AGV root.
                    DeleteAndUndo(wf, path._br, wf._AGVResourceRootNode);
                });
            }

            [Fact]
            public void Vehicles_need_a_current_path_a_segment_two_points_and_a_decision_point_a_curve()
            {
                Run(wf =>
                {
                    string dmt = MakeDmt(wf, "agv");
                    // With no current path, placing a vehicle must make no block, for an AGV or
                    // for a carrier.
                    New<AGV_Project.SelecAgv_Frm, AGV_Project.AGVFrm>(Toggle(wf.AGVPage_AGV_New), "textBox_Dmt", dmt);
                    New<PNF_Project.SelecCarrier_Frm, PNF_Project.CarrierFrm>(Toggle(wf.PNFPage_Carrier_Button), "textBox_Dmt", dmt);
                    Assert.False(wf.viewportLayout1.Blocks.ContainsKey("AGV1") || wf.viewportLayout1.Blocks.ContainsKey("Carrier1"));

                    New<AGV_Project.Select_AGV_Path_Frm, AGV_Project.Agv_Path_Frm>(() => wf.AGVPage_New_Path.Checked = true);
                    var path = wf._CurrentAgvPath;
                    wf.AGVPage_DecidePt_New.Checked = true;
                    // The decision-point dialog is answered, but with no curve yet the click adds
                    // nothing; the empty list is checked at the end.
                    Answer<AGV_Project.Agv_Dec_PtFrm>(DialogResult.OK);
                    Sketch(wf, 0, 0);
                    Answered();
                    wf.AGVPage_DecidePt_New.Checked = false;
                    wf.AGVPage_Path_Line.Checked = true;
                    // Two clicks on the same point give no segment, and the right click drops the
                    // pending start, so the first line runs from (1000,0) to (2000,0).
                    Sketch(wf, 0, 0);
                    Sketch(wf, 0, 0);
                    Sketch(wf, 0, 0, MouseButtons.Right);
                    Sketch(wf, 1000, 0);
                    Sketch(wf, 2000, 0);
                    wf.AGVPage_Path_Line.Checked = false;
                    // The line's start, hovered, is a snap point; an arc drawn from there leaves along the line, backwards.
                    Assert.Equal(2, wf.viewportLayout1.GetSnapPoints(Mouse(wf.viewportLayout1, new Point3D(1000, 0, 0)).Location).Length);
                    wf.AGVPage_Path_Arc.Checked = true;
                    // The arc starts on the line's start point, so its start direction is the
                    // line's direction reversed, -X.
                    Sketch(wf, 1000, 0);
                    // A click along the start direction gives no arc and is dropped.
                    Sketch(wf, 500, 0);
                    // The arc ends at (0,1000); its start tangent rounds to (-1,0) at 6 digits.
                    Sketch(wf, 0, 1000);
                    wf.AGVPage_New_Path.Checked = false;
                    Assert.Empty(path._DecidePointsList);
                    Assert.Equal(new Point3D(1000, 0, 0), ((Line)path._ListCurves[0]).StartPoint);
                    Assert.Equal(new[] { -1.0, 0 }, new[] { Math.Round(((Arc)path._ListCurves[1]).StartTangent.X, 6), Math.Round(((Arc)path._ListCurves[1]).StartTangent.Y, 6) });
                });
            }

            // ---- L8-L10 PNF paths and carriers ----

            [Fact]
            public void Pnf_path_with_a_carrier_held_by_its_output_run_stopped_monitored_cleared_cloned_and_deleted()
            {
                Run(wf =>
                {
                    var path = (PNF_Project.PNF_Path_System)DrawPath<PNF_Project.Select_PNF_Path_Frm, PNF_Project.Pnf_Path_Frm>(wf,
                        wf.PNFPage_Create_PNF, wf.PNFPage_Line_Button, wf.PNFPage_Arc_Button, wf.PNFPage_Dec_Button);
                    PNF_Project.PNF_Dec_PtBr dp = path._DecidePointsList.Single();
                    // The check boxes ticked in DrawPath set the decision point to hold carriers.
                    Assert.True(dp._bHoldCarrier);
                    New<PNF_Project.SelecCarrier_Frm, PNF_Project.CarrierFrm>(Toggle(wf.PNFPage_Carrier_Button), "textBox_Dmt", MakeDmt(wf, "pallet"));
                    PNF_Project.Carrier carrier = path._ListCarrier.Single();
                    Assert.Equal("Carrier1", wf._PNFSystemRootNode.Nodes[0].Nodes[0].Text);

                    bool[] di = new bool[16], dout = new bool[16];
                    // The decision point's hold output is set, so a running carrier must wait at
                    // the point.
                    dout[dp._HoldCarrier_DoID] = true;
                    // The 16 inputs, 16 outputs and two 16-value arrays are written under the
                    // path's name.
                    wf.WriteDeviceIO("PNF_Path1", di, dout, new double[16], new double[16]);
                    Call(wf, "Pnf_Run_Click", null, null);
                    Wait(1000);
                    double held = At(path, carrier._iNowAtSegmentId, carrier._dNowAtCurve_t, carrier._br);
                    // After a second of running, the carrier sits at the decision point, to 6
                    // digits.
                    Assert.Equal(path.DistanceAt(2, dp._Curve_t), held, 6);
                    dout[dp._HoldCarrier_DoID] = false;
                    // Clearing the output releases the carrier for the 100 ms before Stop.
                    wf.WriteDeviceIO("PNF_Path1", di, dout, new double[16], new double[16]);
                    Wait(100);
                    Call(wf, "Pnf_Stop_Click", null, null);
                    double stopped = At(path, carrier._iNowAtSegmentId, carrier._dNowAtCurve_t, carrier._br);
                    Wait(100);
                    // The stopped carrier is at least 1 mm past the hold point and no further than
                    // the path's end.
                    Assert.InRange(stopped, held + 1, path.PathLength());
                    Assert.Equal(stopped, path.DistanceAt(carrier._iNowAtSegmentId, carrier._dNowAtCurve_t));

                    Call(wf, "Menu_Pnf_Monitor_Click", null, null);
                    ListBox monitor = Find<ListBox>(Application.OpenForms.OfType<PNF_Project.Pnf_Path_Frm>().Last(), "listBox_Monitor");
                    // The carrier's distance is shown in whole mm, and all DI and DO bits read 0,
                    // since the hold output was cleared.
                    Assert.Equal(new[] { "Carrier1: " + stopped.ToString("0") + " mm", "DI: 0000000000000000", "DO: 0000000000000000" }, monitor.Items.Cast<string>());
                    // The path editor opens modeless from the monitor; speed 100 set there must
                    // reach the path.
                    Modeless<PNF_Project.Pnf_Path_Frm>("textBox_Speed", "100");
                    Assert.Equal(100, path._MaximumSpeed);

                    Part.CPart part = PutPart(carrier);
                    Call(wf, "Menu_Pnf_Clear_Parts_Click", null, null);
                    Assert.DoesNotContain(part, carrier.Entities);

                    Call(wf, "Menu_Pnf_Clone_Click", null, null);
                    PNF_Project.PNF_Path_System clone = wf._PNF_PathSystemDictionary["PNF_Path2"];
                    Assert.Equal(3, clone._ListCurves.Count);
                    // The cloned carrier is renamed Carrier2, in both its name and its label.
                    Assert.Equal(new[] { "Carrier2", "Carrier2" }, new[] { clone._ListCarrier.Single().NAME, clone._ListCarrier.Single()._Label.Text });
                    Call(wf, "deletePnfPath_Click", null, null);
                    // The delete removes PNF_Path1, leaving the clone as the only node.
                    Assert.Equal("PNF_Path2", wf._PNFSystemRootNode.Nodes.Cast<TreeNode>().Single().Text);
                });
            }

            [Fact]
            public void Saved_and_opened_the_project_gives_back_conveyors_buffers_paths_and_their_vehicles()
            {
                // The project file is written to the test directory so a new form can open it.
                string file = System.IO.Path.Combine(Dir, "logistics.vr");
                Run(wf =>
                {
                    string dmt = MakeDmt(wf, "box");
                    ConveyorProject.Conveyor conveyor = NewConveyor(wf, "Conveyor1", dmt);
                    conveyor.InsertPathpointAt(0, new Translation(10, 0, 0), ConveyorProject.Path_PointBr.PointType.End_Point);
                    // Path and decision points are inserted directly, with no clicks, so that only
                    // saving and loading is tested.
                    conveyor.InsertDecidePointAt(0, new Translation(20, 0, 0), "Dec_0", null);
                    Answer<Buffer_Project.SelectBuffer_Frm>(DialogResult.OK);
                    Answer<Buffer_Project.BufferClassFrm>("simpleButton_OK", "textBox_Dmt", dmt, "textBox_Offset", "0 10 0");
                    Call(wf, "New_Buffer");
                    DrawPath<AGV_Project.Select_AGV_Path_Frm, AGV_Project.Agv_Path_Frm>(wf, wf.AGVPage_New_Path, wf.AGVPage_Path_Line, wf.AGVPage_Path_Arc, wf.AGVPage_DecidePt_New);
                    New<AGV_Project.SelecAgv_Frm, AGV_Project.AGVFrm>(Toggle(wf.AGVPage_AGV_New), "textBox_Dmt", dmt);
                    DrawPath<PNF_Project.Select_PNF_Path_Frm, PNF_Project.Pnf_Path_Frm>(wf, wf.PNFPage_Create_PNF, wf.PNFPage_Line_Button, wf.PNFPage_Arc_Button, wf.PNFPage_Dec_Button);
                    New<PNF_Project.SelecCarrier_Frm, PNF_Project.CarrierFrm>(Toggle(wf.PNFPage_Carrier_Button), "textBox_Dmt", dmt);
                    // The original form is hidden after saving so it doesn't cover the form opened
                    // next.
                    wf.Save_Project(file);
                    wf.Hide();

                    // wf now refers to the form opened from the file, so every check below reads
                    // the loaded project.
                    wf = StartTests.Start(file);
                    wf.Hide();
                    conveyor = wf._ConveyorDictionary["Conveyor1"];
                    Assert.Equal(dmt, conveyor._dmtfile);
                    Assert.Equal(ConveyorProject.Path_PointBr.PointType.End_Point, conveyor._PathPointsList.Single()._PointType);
                    Assert.Equal("Dec_0", conveyor._DecidePointsList.Single()._name);
                    Assert.Equal(new Vector3D(0, 10, 0), wf._BufferDictionary["Buffer1"]._PartOffset);
                    AGV_Project.Agv_Path_System agvPath = wf._AGV_PathSystemDictionary["AGV_Path1"];
                    Assert.Equal(new Point3D(2000, 1000, 0), ((Arc)agvPath._ListCurves[1]).EndPoint);
                    Assert.Equal(2, agvPath._DecidePointsList.Single()._SegmentId);
                    // The loaded AGV keeps its single stack point.
                    Assert.Single(agvPath._ListAGV.Single()._ListStackPoints);
                    PNF_Project.PNF_Path_System pnf = wf._PNF_PathSystemDictionary["PNF_Path1"];
                    Assert.Equal(new[] { 3, 1 }, new[] { pnf._ListCurves.Count, pnf._ListCarrier.Count });
                    Assert.True(pnf._DecidePointsList.Single()._bHoldCarrier);
                    Assert.Equal(new[] { "AGV_Path1", "PNF_Path1" }, new[] { wf._AGVResourceRootNode.Nodes[0].Text, wf._PNFSystemRootNode.Nodes[0].Text });
                    // A final paint checks that the loaded scene draws without throwing.
                    wf.viewportLayout1.PaintBackBuffer();
                });
            }
        }
    }
}
