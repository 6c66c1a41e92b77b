/*
 * Adds, copies, removes and reloads conveyors, rebuilds AGV and PNF path systems from saved ones,
 * and maps toolbar check states onto viewport drawing flags and mouse modes. Every created object
 * goes through the same steps. A name is taken from CheckNAME, a block is registered under that
 * name in viewportLayout1.Blocks, a block reference is inserted into the entities, a tree node is
 * attached, and the object is added to a dictionary keyed by NAME. Removal undoes these steps. The
 * form fields _CurrentConveyor, _CurrentAgvPath and _CurrentAgv pick the object that the delete,
 * clone and run actions work on. A dictionary entry has to exist before the tree is rebuilt from
 * it.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using CMachine_part;
using ConveyorProject;
using AGV_Project;
using PNF_Project;
using Coordinate;

namespace ER_Factory
{
    partial class FactoryFrm
    {
        /// <summary>
        /// Measures a part by adding a short-lived CPart with the same transformation, name and
        /// block to gRoboxFram's viewport and reading that copy's BoxMin and BoxMax. The absolute
        /// size on each axis is written into part._BoundingBox, which needs at least three slots.
        /// For example, BoxMin (-2,1,0) and BoxMax (10,5,2) give 12, 4 and 2. The copy is then
        /// removed and the entities regenerated, so the scene is left as it was and only the array
        /// changes.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Calculate_Part_BoundingBox(Part.CPart part)
        {
            Part.CPart newbr = new Part.CPart(part.Transformation, part._name, part.BlockName);
            gRoboxFram.viewportLayout1.Entities.Add(newbr);

            // The corner difference holds the signed size on each axis; Math.Abs below keeps each
            // stored size non-negative.
            Point3D bx = newbr.BoxMax - newbr.BoxMin;
            part._BoundingBox[0] = Math.Abs(bx.X);
            part._BoundingBox[1] = Math.Abs(bx.Y);
            part._BoundingBox[2] = Math.Abs(bx.Z);

            gRoboxFram.viewportLayout1.Entities.Remove(newbr);
            gRoboxFram.viewportLayout1.Entities.Regen();
        }

        //New Conveyor
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateConveyor(string filename, string blockname, Conveyor conv)
        {
            // The static viewport is set before any Conveyor is built.
            ConveyorProject.Conveyor._vp = viewportLayout1;

            // The name returned here is used for the block, the block reference, the tree node
            // text and the conveyor itself. The dictionary key is conveyor.NAME, so a name that is
            // already present makes the Add at the end throw.
            string carrierName = gRoboxFram.CheckNAME(conv.NAME);
            ConveyorProject.Conveyor conveyor = new ConveyorProject.Conveyor(carrierName, viewportLayout1);
            // The reference starts at the identity transform; its BlockName is carrierName and
            // resolves to the block added below.
            ConveyorProject.ConvenyorBr newbr = new ConveyorProject.ConvenyorBr(new Identity(), carrierName);
            conveyor._br = newbr;
            // Copies the source conveyor's settings into the new one; the model geometry is loaded
            // separately from the source's dmt file.
            Conveyor.Copy_Conveyor(conv, conveyor);

            CDocument_MTD document = new CDocument_MTD(viewportLayout1, _ConveyorsRootNode);
            conveyor._dmtfile = conv._dmtfile;
            document.AddDmtcoModel2Block(conveyor, conv._dmtfile);
            // The block must be registered under carrierName before the reference is inserted and
            // regenerated, or the reference has nothing to draw.
            viewportLayout1.Blocks.Add(carrierName, conveyor);
            newbr._conveyor = conveyor;
            // RegenAlways makes the reference regenerate on every Regen, so changes inside the
            // conveyor block show up.
            newbr.RegenMode = regenType.RegenAlways;
            // The reference is inserted at index 0 of the entity list rather than appended.
            viewportLayout1.Entities.Add(newbr, 0);
            viewportLayout1.Entities.Regen();

            // Image index 15 is the conveyor icon; Reload_Conveyor uses the same index.
            TreeNode node = new TreeNode(carrierName, 15, 15);
            // The tag bundles the conveyor and its reference so that tree selection handlers can
            // reach both.
            node.Tag = new TreenodeTag(conveyor.NAME, conveyor, conveyor._br, node.ImageIndex);
            _ConveyorsRootNode.Nodes.Add(node);
            gRoboxFram._ConveyorDictionary.Add(conveyor.NAME, conveyor);
            WarningShow("NewConveyor!", 0);
        }

        /// <summary>
        /// Opens a chooser whose result selects the path. OK creates a new conveyor through a
        /// second dialog, and that dialog also has to return OK. Yes opens the editor, loaded with
        /// the selected conveyor when there is one. Any other result does nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Conveyor_New()
        {
            ConveyorProject.SelectConveyor_Frm SelectConv_frm = new SelectConveyor_Frm();
            SelectConv_frm.Owner = this;
            DialogResult result = SelectConv_frm.ShowDialog();
            if (DialogResult.OK == result) //New Conveyor
            {
                ConveyorClassFrm conveyor_frm = new ConveyorClassFrm(this.viewportLayout1, _ConveyorsRootNode);
                conveyor_frm.Owner = this;
                if (DialogResult.OK == conveyor_frm.ShowDialog())
                {
                    conveyor_frm.New_Conveyor();
                }
            }
            if (DialogResult.Yes == result) //更新
            {
                ConveyorProject.ConveyorClassFrm conveyor_frm = new ConveyorProject.ConveyorClassFrm(this.viewportLayout1, _ConveyorsRootNode);
                if (SelectConv_frm._SelectedConveyor != null)
                {
                    // Without a selection the editor is still shown, just without a conveyor
                    // loaded.
                    conveyor_frm.UpdateConveyor(SelectConv_frm._SelectedConveyor);
                }
                conveyor_frm.Owner = this;
                conveyor_frm.ShowDialog();
            }
        }

        /// <summary>
        /// Ties the mouse mode to the path-point toggle. Unchecking always resets the mode to
        /// Nothing, even if another mode was active.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Conveyor_NewPathPoint()
        {
            if (ConveyorPage__New_PathPoint.Checked)
            {
                _MouseState._MouseState = MouseState.New_Conveyor_PathPoint;
            }
            else
            {
                _MouseState._MouseState = MouseState.Nothing;
            }
        }

        /// <summary>
        /// Works the same way as Conveyor_NewPathPoint, for the decide-point mode.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Conveyor_New_DecidePoint()
        {
            if (ConveyorPage__New_DecidePoint.Checked)
            {
                _MouseState._MouseState = MouseState.New_Conveyor_DecidePoint;
            }
            else
            {
                _MouseState._MouseState = MouseState.Nothing;
            }
        }

        /// <summary>
        /// Undoes CreateConveyor for the current conveyor. It removes its reference, its block and
        /// a second block named after it with ".dmt" appended (for "Conv1", the blocks "Conv1" and
        /// "Conv1.dmt"). It then removes the tree's currently selected node and the dictionary
        /// entry keyed by NAME.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Conveyor_Delete()
        {
            if (_CurrentConveyor != null)
            {
                string name = _CurrentConveyor._br.BlockName;
                string keydmt = name + ".dmt";

                viewportLayout1.Entities.Remove(_CurrentConveyor._br);
                viewportLayout1.Blocks.Remove(name);
                viewportLayout1.Blocks.Remove(keydmt);

                // This removes whatever node is selected in treeView_World, so the conveyor's node
                // has to be the selection when this runs.
                _ConveyorsRootNode.Nodes.Remove(treeView_World.SelectedNode);
                _ConveyorDictionary.Remove(_CurrentConveyor.NAME);
            }
        }

        /// <summary>
        /// Empties the current conveyor's parts; the conveyor itself stays in the scene.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Conveyor_ClearPart()
        {
            if (_CurrentConveyor != null)
            {
                _CurrentConveyor.ClearParts();
            }
        }

        /// <summary>
        /// Clones by passing the current conveyor to CreateConveyor as the source, which gives the
        /// copy a name from CheckNAME and loads the model from the same _dmtfile.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CloneConveyor()
        {
            if (_CurrentConveyor != null)
            {
                //new conveyor
                CreateConveyor(_CurrentConveyor._dmtfile, _CurrentConveyor.NAME, _CurrentConveyor);
            }
        }

        /// <summary>
        /// Takes a conveyor out of the scene, the tree and the dictionary while keeping its block
        /// and its _br object, so Reload_Conveyor can put the same reference back.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Remove_Conveyor(Conveyor conveyor)
        {
            string name = conveyor._br.BlockName;
            viewportLayout1.Entities.Remove(conveyor._br);
            // Tree nodes are matched by Text against NAME with an ordinal comparison; the break
            // stops at the first match, so only one node is removed and the loop does not go on
            // over the changed collection.
            foreach (TreeNode node in _ConveyorsRootNode.Nodes)
            {
                if (string.Equals(node.Text, conveyor.NAME))
                {
                    _ConveyorsRootNode.Nodes.Remove(node);
                    break;
                }
            }

            _ConveyorDictionary.Remove(conveyor.NAME);
        }

        /// <summary>
        /// Reverses Remove_Conveyor by re-inserting the existing reference at index 0 and adding a
        /// new tree node and dictionary entry. Dictionary.Add throws if NAME is still present, so
        /// call this only for a conveyor that was removed.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Reload_Conveyor(Conveyor conveyor)
        {
            viewportLayout1.Entities.Add(conveyor._br, 0);
            viewportLayout1.Entities.Regen();

            TreeNode node = new TreeNode(conveyor.NAME, 15, 15);
            node.Tag = new TreenodeTag(conveyor.NAME, conveyor, conveyor._br, node.ImageIndex);
            _ConveyorsRootNode.Nodes.Add(node);
            _ConveyorDictionary.Add(conveyor.NAME, conveyor);
        }

        //Process
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Process_Open()
        {
            // Switches the bottom navigation bar to the flow group and refreshes the resources
            // shown by the flow form.
            navBarControl_Bottom.ActiveGroup = gRoboxFram.navBarGroup_VR_Flow;
            _FlowFrm.UpdateShowResource();
        }

        //Build AGV Path
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ClearPreviousSelection()
        {
            // Turns the view to the left preset and discards any half-finished viewport command.
            // Every drawing toggle below calls this first, so a pending pick from another tool
            // cannot carry over.
            viewportLayout1.SetView(viewType.Left, false, true);
            viewportLayout1.ClearAllPreviousCommandData();
        }

        //Update TreeView
        //AGV
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Update_AGV_TreeNodes()
        {
            // Rebuilds the AGV subtree from the dictionary each time, so the tree follows whatever
            // the dictionary holds. Each path node (icon 17) holds its AGVs (icon 29), each AGV
            // holds its stack points labeled "AP: " plus the id (icon 35), and the path's decide
            // points (icon 28) come after the AGVs.
            _AGVResourceRootNode.Nodes.Clear();
            foreach (Agv_Path_System Agv_Paths in _AGV_PathSystemDictionary.Values)
            {
                TreeNode nodePath = new TreeNode(Agv_Paths.NAME, 17, 17);
                nodePath.Tag = new TreenodeTag(Agv_Paths.NAME, Agv_Paths, Agv_Paths._br, nodePath.ImageIndex);
                _AGVResourceRootNode.Nodes.Add(nodePath);

                foreach (AGV agv in Agv_Paths._ListAGV)
                {
                    TreeNode n1 = new TreeNode(agv.NAME, 29, 29);
                    n1.Tag = new TreenodeTag(agv.NAME, agv, agv._br, n1.ImageIndex);
                    foreach (AssignedBr ab in agv._ListStackPoints)
                    {
                        TreeNode n11 = new TreeNode("AP: " + ab._id.ToString(), 35, 35);
                        n11.Tag = new TreenodeTag(n11.Text, ab, null, n11.ImageIndex);
                        n1.Nodes.Add(n11);
                    }
                    nodePath.Nodes.Add(n1);
                }
                // i is the decide point's position in _DecidePointsList. A path with 2 AGVs and 3
                // decide points gets 5 child nodes, and the decide points are tagged 0, 1 and 2.
                int i = 0;
                foreach (Agv_Dec_PtBr dp in Agv_Paths._DecidePointsList)
                {
                    TreeNode n2 = new TreeNode(dp._name, 28, 28);
                    n2.Tag = new TreenodeTag(dp._name, i, dp, n2.ImageIndex);
                    // The node's Name holds the owning path's NAME, so a handler can find the path
                    // from a decide-point node.
                    n2.Name = Agv_Paths.NAME;
                    nodePath.Nodes.Add(n2);
                    i++;
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreateAgvPathSystemFromVr(Agv_Path_System AGV_Path)
        {
            // Rebuilds a path system from a saved one; as in the PNF version, the path and its AGVs
            // take free names from CheckNAME.
            string pathname = gRoboxFram.CheckNAME(AGV_Path.NAME);
            // Builds an empty path system under the new name; the block is added right after so
            // the reference created below resolves.
            Agv_Path_System newPath = new Agv_Path_System(pathname, 0, 1000, viewportLayout1);
            viewportLayout1.Blocks.Add(pathname, newPath);
            newPath._directional = AGV_Path._directional;
            newPath._MaximumSpeed = AGV_Path._MaximumSpeed;

            Agv_Path_SystemBr br = new Agv_Path_SystemBr(new Identity(), pathname);
            // Copying the whole matrix places the new path exactly where the saved one was.
            br.Transformation.Matrix = AGV_Path._br.Transformation.Matrix;
            newPath._br = br;
            br._agv_path_system = newPath;
            this.viewportLayout1.Entities.Add(br, 0);
            // Segments are replayed in saved order; any segment that is neither a line nor an arc
            // is skipped.
            foreach (Segment seg in AGV_Path._ListSegments)
            {
                if (seg is LineSegment)
                {
                    LineSegment line = (LineSegment)seg;
                    Plane startPlane = line._plane;
                    Vector3D unit = startPlane.AxisX;
                    // A line runs from the plane origin along its X axis for _Length. For example,
                    // origin (0,0,0), X axis (1,0,0) and length 500 give the end point (500,0,0).
                    Point3D p1 = startPlane.Origin + unit * line._Length;

                    List<Point3D> points = new List<Point3D>();
                    points.Add(startPlane.Origin);
                    points.Add(p1);
                    newPath.AddLine(points, new Identity());
                }

                if (seg is ArcSegment)
                {
                    ArcSegment arc = (ArcSegment)seg;
                    Plane plane = arc._plane;
                    // The arc's plane gives a frame that maps local XY points into world space.
                    Transformation robot_t1 = new Transformation(plane.Origin, plane.AxisX, plane.AxisY, plane.AxisZ);
                    Vector3D unit = new Vector3D(plane.AxisY.X, plane.AxisY.Y, plane.AxisY.Z);
                    double angle = unit.AngleInXY * 180 / Math.PI;

                    // Endpoints are computed on the local circle at angle 0 and at _arcAngle (in
                    // radians, as passed to Math.Cos and Sin) and then mapped by the frame. For
                    // example, radius 200, _arcAngle π/2 and origin (1000,0,0) with world axes
                    // give (1200,0,0) and (1000,200,0).
                    Point3D p1 = new Point3D(arc._raidus * Math.Cos(0), arc._raidus * Math.Sin(0), 0);
                    p1 = robot_t1 * p1;
                    Point3D p2 = new Point3D(arc._raidus * Math.Cos(arc._arcAngle), arc._raidus * Math.Sin(arc._arcAngle), 0);
                    p2 = robot_t1 * p2;

                    List<Point3D> points = new List<Point3D>();
                    points.Add(p1);
                    points.Add(p2);
                    newPath.AddArc(new Identity(), points, plane, plane.Origin, arc._raidus, 0, arc._arcAngle);
                }
            }
            //Add dec pt                       
            foreach (Agv_Dec_PtBr ptBr in AGV_Path._DecidePointsList)
            {
                // Copies the matrix into a new Transformation so the new decide point does not
                // share the saved point's transform object.
                Transformation tt = new Transformation();
                tt.Matrix = ptBr.Transformation.Matrix;
                string name = ptBr._name;
                int segId = ptBr._SegmentId;
                double dt = ptBr._Curve_t;
                List<Command> cmds = ptBr._ListCommand;

                // Each decide point is appended, so the rebuilt list keeps the saved order.
                newPath.InsertDecidePointAt(newPath._DecidePointsList.Count, tt, name, segId, dt, cmds);
            }
            //Add AGV
            foreach (AGV agv in AGV_Path._ListAGV)
            {
                // Each AGV is given its own name from CheckNAME, which also names its block, its
                // reference and its label text.
                string name = gRoboxFram.CheckNAME(agv.NAME);
                AGV agvnew = new AGV(name, viewportLayout1);
                AGVBr agvbr = new AGVBr(new Identity(), name);
                agvnew._br = agvbr;
                // Copies the saved AGV's settings into the new one; the model geometry comes from
                // the saved AGV's dmt file, loaded right after.
                AGV.Copy_AGV(agv, agvnew);
                agvnew._owned_AgvPath = newPath;
                CDocument_MTD document = new CDocument_MTD(viewportLayout1, null);
                document.AddDmtcoModel2Block(agvnew, agv._dmtfile);
                viewportLayout1.Blocks.Add(name, agvnew);
                agvbr._agv = agvnew;
                agvnew._br.InitialLocation();
                newPath._ListAGV.Add(agvnew);
                // The AGV reference is added inside the path block's entities rather than the
                // top-level viewport entities.
                newPath.Entities.Add(agvbr);
                // Positions the AGV from its stored segment id and curve parameter. This runs
                // after every segment has been rebuilt, so the id points at a segment of the new
                // path.
                agvbr.CalculatePosition_For_SegmentId_T(agvnew._iNowAtSegmentId, agvnew._dNowAtCurve_t, false);

                agvnew.Pick_Resources_For_StackPoints();

                // The label uses a fixed 8.25-point font, sits 50 units up, and shows the new
                // name.
                agvnew._Label = new devDept.Eyeshot.Labels.LeaderAndText(new Point3D(), name,
                        new Font("宋体", 8.25F), System.Drawing.Color.Black, new Vector2D(0, 50));
                viewportLayout1.Labels.Add(agvnew._Label);
                // The label's visibility follows the appearance page's show/hide toggle.
                agvnew._Label.Visible = gRoboxFram.AppearancePage_LabelShowHide.Checked;
            }

            viewportLayout1.Entities.Regen();
            // The dictionary entry must exist before Update_AGV_TreeNodes, which builds the tree
            // only from the dictionary. A duplicate NAME makes Add throw.
            gRoboxFram._AGV_PathSystemDictionary.Add(newPath.NAME, newPath);
            Update_AGV_TreeNodes();
        }

        //PNF
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void CreatePnfPathSystemFromVr(PNF_Path_System PNF_Path)
        {
            // PNF paths and carriers are renamed with CheckNAME; a carrier's label shows its new name.
            string predifinedname = gRoboxFram.CheckNAME(PNF_Path.NAME);
            // Mirrors the AGV version. The differences are the stepper duration and synchronize
            // flag copied here, the extra decide-point fields, and carriers that are placed by
            // InitialLocation only, with no segment positioning or resource pick.
            PNF_Path_System newPath = new PNF_Path_System(predifinedname, 0, 1000, viewportLayout1);
            viewportLayout1.Blocks.Add(predifinedname, newPath);
            newPath._directional = PNF_Path._directional;
            newPath._MaximumSpeed = PNF_Path._MaximumSpeed;
            newPath._Stepper_Dura = PNF_Path._Stepper_Dura;
            newPath._bSynchronize = PNF_Path._bSynchronize;

            PNF_Path_SystemBr br = new PNF_Path_SystemBr(new Identity(), predifinedname);
            // Uses the saved path's full matrix so the copy lands at the same place.
            br.Transformation.Matrix = PNF_Path._br.Transformation.Matrix;
            newPath._br = br;
            br._pnf_path_system = newPath;
            this.viewportLayout1.Entities.Add(br, 0);
            foreach (Segment seg in PNF_Path._ListSegments)
            {
                if (seg is LineSegment)
                {
                    LineSegment line = (LineSegment)seg;
                    Plane startPlane = line._plane;
                    Vector3D unit = startPlane.AxisX;
                    // Line end = origin + AxisX × _Length, the same rebuild as for AGV lines.
                    Point3D p1 = startPlane.Origin + unit * line._Length;

                    List<Point3D> points = new List<Point3D>();
                    points.Add(startPlane.Origin);
                    points.Add(p1);
                    newPath.AddLine(points, new Identity());
                }

                if (seg is ArcSegment)
                {
                    ArcSegment arc = (ArcSegment)seg;
                    Plane plane = arc._plane;
                    // Arc endpoints are computed in the plane's local frame at angles 0 and
                    // _arcAngle and mapped to world space, as in the AGV rebuild.
                    Transformation robot_t1 = new Transformation(plane.Origin, plane.AxisX, plane.AxisY, plane.AxisZ);

                    Vector3D unit = new Vector3D(plane.AxisY.X, plane.AxisY.Y, plane.AxisY.Z);
                    double angle = unit.AngleInXY * 180 / Math.PI;

                    Point3D p1 = new Point3D(arc._raidus * Math.Cos(0), arc._raidus * Math.Sin(0), 0);
                    p1 = robot_t1 * p1;
                    Point3D p2 = new Point3D(arc._raidus * Math.Cos(arc._arcAngle), arc._raidus * Math.Sin(arc._arcAngle), 0);
                    p2 = robot_t1 * p2;

                    List<Point3D> points = new List<Point3D>();
                    points.Add(p1);
                    points.Add(p2);
                    newPath.AddArc(new Identity(), points, plane, plane.Origin, arc._raidus, 0, arc._arcAngle);
                }
            }

            //Add dec pt
            foreach (PNF_Dec_PtBr ptBr in PNF_Path._DecidePointsList)
            {
                Transformation tt = new Transformation();
                // The matrix is copied into a fresh Transformation for each decide point.
                tt.Matrix = ptBr.Transformation.Matrix;
                string name = ptBr._name;
                int segId = ptBr._SegmentId;
                double dt = ptBr._Curve_t;
                bool bHold = ptBr._bHoldCarrier;
                int DoId = ptBr._HoldCarrier_DoID;
                List<Command> cmds = ptBr._ListCommand;
                // PNF decide points also carry their hold-carrier flag and output id. As with AGV
                // paths, each is appended in the saved order.
                newPath.InsertDecidePointAt(newPath._DecidePointsList.Count, tt, name, segId, dt, bHold, DoId, cmds);
            }

            //Add PNF
            foreach (PNF_Project.Carrier pnf in PNF_Path._ListCarrier)
            {
                // Every carrier gets a name from CheckNAME, used for its block, its reference and
                // its label.
                string name = gRoboxFram.CheckNAME(pnf.NAME);
                PNF_Project.Carrier pnfnew = new PNF_Project.Carrier(name, viewportLayout1);
                PNF_Project.CarrierBr pnfbr = new PNF_Project.CarrierBr(new Identity(), name);
                pnfnew._br = pnfbr;
                PNF_Project.Carrier.Copy_Carrier(pnf, pnfnew);

                // The label is built before the block is registered; it is added to the viewport
                // only after the carrier is placed in the path.
                pnfnew._Label = new devDept.Eyeshot.Labels.LeaderAndText(new Point3D(), name,
                        new Font("宋体", 8.25F), System.Drawing.Color.Black, new Vector2D(0, 50));

                pnfnew._owned_PnfPath = newPath;
                CDocument_MTD document = new CDocument_MTD(viewportLayout1, null);
                document.AddDmtcoModel2Block(pnfnew, pnf._dmtfile);
                viewportLayout1.Blocks.Add(name, pnfnew);
                pnfbr._carrier = pnfnew;
                pnfnew._br.InitialLocation();
                newPath._ListCarrier.Add(pnfnew);
                // The carrier reference is nested in the path block's entities, not in the
                // top-level list.
                newPath.Entities.Add(pnfbr);

                viewportLayout1.Labels.Add(pnfnew._Label);
                pnfnew._Label.Visible = gRoboxFram.AppearancePage_LabelShowHide.Checked;
            }

            viewportLayout1.Entities.Regen();
            // Registered before the PNF tree refresh; a duplicate NAME makes Add throw.
            gRoboxFram._PNF_PathSystemDictionary.Add(newPath.NAME, newPath);
            Update_PNF_TreeNodes();
        }

        //Create AGV_Path
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AGV_New_Path()
        {
            // Unchecking the toggle ends sketch editing and clears the drawing kind without
            // opening any dialog.
            if (!AGVPage_New_Path.Checked)
            {
                _bSketchEditing = false;
                viewportLayout1.drawingAgv_Pnf = ERView.drawingkind.NONE;
                return;
            }
            AGV_Project.Select_AGV_Path_Frm Select_AgvPath_Frm = new Select_AGV_Path_Frm();
            Select_AgvPath_Frm.Owner = this;
            System.Windows.Forms.DialogResult result = Select_AgvPath_Frm.ShowDialog();
            // Sketch editing and AGV drawing are turned on whatever the chooser returns, including
            // a cancel.
            _bSketchEditing = true;

            viewportLayout1.drawingAgv_Pnf = ERView.drawingkind.AGV;
            if (DialogResult.OK == result)
            {
                ClearPreviousSelection();//在創建新路徑之前確保當前沒有正在對現有路徑中的項目進行任何修改。
                AGV_Project.Agv_Path_Frm c_agv_paths = new AGV_Project.Agv_Path_Frm(this.viewportLayout1);
                c_agv_paths.Owner = this;
                if (DialogResult.OK == c_agv_paths.ShowDialog())
                {
                    // The new path becomes the current one, so later AGV and delete actions use
                    // it.
                    _CurrentAgvPath = c_agv_paths.New_AGV_Path_System();
                    ChangeActionMode(actionType.None);
                }
            }
            if (System.Windows.Forms.DialogResult.Yes == result) //更新
            {
                AGV_Project.Agv_Path_Frm c_agv_paths = new AGV_Project.Agv_Path_Frm(this.viewportLayout1);
                // With no selection, the editor still opens empty and the current path is left
                // unchanged.
                if (Select_AgvPath_Frm._selected_AGV_Path_System != null)
                {
                    _CurrentAgvPath = Select_AgvPath_Frm._selected_AGV_Path_System;
                    c_agv_paths.UpdateAGV_Path_System(Select_AgvPath_Frm._selected_AGV_Path_System);
                    ChangeActionMode(actionType.None);
                }
                c_agv_paths.Owner = this;
                c_agv_paths.ShowDialog();
            }
            // The tree is rebuilt on every path through the method, since each branch may have
            // changed the dictionary.
            Update_AGV_TreeNodes();
        }

        //Delete AGV_Path
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Delete_AgvPath()
        {
            // Removes everything the path block holds, in turn: curves, decide points with their
            // labels, AGV references with their labels and blocks, and path-point references. The
            // lists are cleared only after these loops, since clearing a list inside its own
            // foreach would break the enumeration.
            if (_CurrentAgvPath != null)
            {
                foreach (Entity entity in _CurrentAgvPath._ListCurves)
                {
                    _CurrentAgvPath.Entities.Remove(entity);
                }

                foreach (Agv_Dec_PtBr ptbr in _CurrentAgvPath._DecidePointsList)
                {
                    _CurrentAgvPath.Entities.Remove(ptbr);
                    viewportLayout1.Labels.Remove(ptbr._Label);
                }

                foreach (AGV_Project.AGV agv in _CurrentAgvPath._ListAGV)
                {
                    _CurrentAgvPath.Entities.Remove(agv._br);
                    viewportLayout1.Labels.Remove(agv._Label);
                    viewportLayout1.Blocks.Remove(agv.NAME);
                }

                foreach (BlockReference bc in _CurrentAgvPath._pathPointsList)
                {
                    _CurrentAgvPath.Entities.Remove(bc);
                }

                _CurrentAgvPath._ListAGV.Clear();
                _CurrentAgvPath._ListCurves.Clear();
                _CurrentAgvPath._ListSegments.Clear();
                _CurrentAgvPath._pathPointsList.Clear();
                _CurrentAgvPath._DecidePointsList.Clear();
                
                // The top-level reference and the path block are removed after the contents are
                // gone.
                this.viewportLayout1.Entities.Remove(_CurrentAgvPath._br);
                viewportLayout1.Blocks.Remove(_CurrentAgvPath.NAME);
                viewportLayout1.Entities.Regen();
   
                // The dictionary key is read from _CurrentAgvPath before the field is set to null;
                // the tree rebuild then drops the path.
                gRoboxFram._AGV_PathSystemDictionary.Remove(_CurrentAgvPath.NAME);
                _CurrentAgvPath = null;
                Update_AGV_TreeNodes();
            }
        }

        //Building Temp Path
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AGV_PathLine_CheckChange()
        {
            // Line and arc drawing exclude each other: turning lines on turns arcs off, and
            // unchecking lines leaves the arc setting alone.
            ClearPreviousSelection();
            viewportLayout1.drawingLine = AGVPage_Path_Line.Checked;
            if (viewportLayout1.drawingLine)
            {
                viewportLayout1.drawingArc = false;
                AGVPage_Path_Arc.Checked = false;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AGV_PathArc_CheckChange()
        {
            // Same exclusion as AGV_PathLine_CheckChange, with arcs taking priority when checked.
            ClearPreviousSelection();
            viewportLayout1.drawingArc = AGVPage_Path_Arc.Checked;
            if (viewportLayout1.drawingArc)
            {
                viewportLayout1.drawingLine = false;
                AGVPage_Path_Line.Checked = false;
            }
        }

        //New Dec_Point
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AGV_Path_NewDecidePoint()
        {
            // Decide-point placement simply follows the toggle, after any pending command is
            // cleared.
            ClearPreviousSelection();
            viewportLayout1.drawingDecidePt = AGVPage_DecidePt_New.Checked;
        }

        //New AGV
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void AGV_Path_NewAGV()
        {
            // Unchecking turns AGV placement off without showing any dialog.
            if (!AGVPage_AGV_New.Checked)
            {
                viewportLayout1.drawingAGV_New = false;
                return;
            }

            SelecAgv_Frm Select_Agv_frm = new SelecAgv_Frm();
            Select_Agv_frm.Owner = this;
            DialogResult result = Select_Agv_frm.ShowDialog();
            if (DialogResult.OK == result) //New Agv
            {
                AGV_Project.AGVFrm aGVFrm = new AGVFrm(this.viewportLayout1);
                aGVFrm.Owner = this;
                if (DialogResult.OK == aGVFrm.ShowDialog())
                {
                    // With no current path, the AGV form's OK result is dropped and placement mode
                    // stays off.
                    if (_CurrentAgvPath != null)
                    {
                        aGVFrm.New_AGV(_CurrentAgvPath);
                        ClearPreviousSelection();
                        viewportLayout1.drawingAGV_New = true;
                    }
                }
            }
            if (DialogResult.Yes == result) //更新
            {
                AGV_Project.AGVFrm aGVFrm = new AGVFrm(this.viewportLayout1);
                // Without a selected AGV, the form still opens without one loaded.
                if (Select_Agv_frm._SelectedAgv != null)
                {
                    aGVFrm.UpdateAgv(Select_Agv_frm._SelectedAgv);
                }

                aGVFrm.Owner = this;
                aGVFrm.ShowDialog();
            }
            // Refreshes the tree so a created or updated AGV shows under its path.
            Update_AGV_TreeNodes();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Agv_Go()
        {
            // Starts the current AGV; nothing happens when none is selected.
            if (_CurrentAgv != null)
            {
                _CurrentAgv.Run();
            }
        }
    }
}
