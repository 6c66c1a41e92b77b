/*
 * Handles mouse-driven editing in the factory viewport: it builds a tool-frame pose from a picked
 * transformation, runs double-click and key handlers, finds the trimming edge or snap point
 * nearest the mouse on a surface, and inserts tags. The snap helpers work as a chain. The surface
 * methods loop over trimming contours and pass each one to a composite-curve or single-curve
 * helper, keeping the smallest distance that comes back through a ref parameter. Shared form state
 * ties the handlers together: _gScreenPtOfMouse holds the cursor for screen-space picking,
 * _Editing decides whether a double-click commits a manipulator edit or picks, and
 * _LastTagMotionType carries the previous tag's motion type into the next insertion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using System.Runtime.CompilerServices;
using RobotMath;
using Command_Project.Command;
using Coordinate;


using PNF_Project;
using Fence_Project;
using AGV_Project;
using Accessory_Project;
using Picture_Project;
using Light_Project;
using Part;
using KanBan_Project;
using CMachine_part;
using CMachine_Controller;

using Command_Project;


using ER_Solid;
using CAM_Mill;

using Tag_Project.Tag;

using ICSharpCode.SharpZipLib.Zip;
using ICSharpCode.SharpZipLib.Core;

namespace ER_Factory
{
    public partial class FactoryFrm
    {
        #region Common

        /// <summary>
        /// Builds a new frame at the origin of trans whose Z and X axes come from the static
        /// MillFrm._ToolEdgeBr_Z_Dir and _ToolEdgeBr_X_Dir settings. Z is chosen first and kept
        /// exactly. X is only a hint that is then made perpendicular to Z. Any selector value not
        /// listed falls back to the old axis from trans.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Transformation GetWorldTransformation_UnderMouse(Transformation trans,bool bZ_Vector)
        {
            // When bZ_Vector is true the MillFrm direction settings are ignored and the input is
            // returned as it is.
            if (bZ_Vector)
            {
                return trans;
            }
            // Column 3 of the matrix is the translation and is kept as the new origin. Columns 2
            // and 0 are the old Z and X axes.
            Point3D ptTo = new Point3D(trans.Matrix[0,3],trans.Matrix[1,3],trans.Matrix[2,3]);
             Vector3D oldVec_z = new Vector3D(trans.Matrix[0, 2], trans.Matrix[1, 2], trans.Matrix[2, 2]);

             Vector3D vec_z = Vector3D.AxisZ;
             Vector3D vec_z_sp=Vector3D.AxisZ;
             Vector3D vec_z_sp2 = Vector3D.AxisZ;

            Vector3D oldVec_x = new Vector3D(trans.Matrix[0, 0], trans.Matrix[1, 0], trans.Matrix[2, 0]);

            Vector3D vec_x = Vector3D.AxisX;
            Vector3D vec_x_sp = Vector3D.AxisX;

           

             // Used only by the SP_AngleX cases, which turn the old Z by an angle instead of
             // replacing it.
             Transformation rotate_trans = new Transformation();


             switch (MillFrm._ToolEdgeBr_Z_Dir)

            {

                case (byte)MillFrm.ToolEdgeBr_Z_DirType.OldZ:

                    vec_z = oldVec_z; break;

                // Reversed old Z: the tool axis flips while the origin stays put.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.OldZReverse:

                    vec_z = oldVec_z;

                    vec_z.Negate(); break;



                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldX:

                    vec_z = Vector3D.AxisX; break;

                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldXReverse:

                    vec_z_sp = new Vector3D(-1, 0, 0); 
                    vec_z = vec_z_sp;
                    break;



                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldY:

                    vec_z_sp = Vector3D.AxisY;
                    vec_z = vec_z_sp;
                    break;

                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldYReverse:

                    vec_z_sp = new Vector3D(0, -1, 0); 
                    vec_z = vec_z_sp;
                    break;



                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldZ:

                    vec_z_sp = Vector3D.AxisZ;
                    vec_z = vec_z_sp;
                    break;

                case (byte)MillFrm.ToolEdgeBr_Z_DirType.WorldZReverse:

                    vec_z_sp = new Vector3D(0, 0, -1); 
                    vec_z = vec_z_sp;
                    break;



                // SP_AngleX cases tilt the old Z toward or away from a world axis by
                // MillFrm._Rotate_X_Angle degrees. When old Z already lies on that axis, no
                // rotation plane exists, so the axis or its opposite is used directly.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_X:

                    vec_z_sp = Vector3D.AxisX;
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        // Old Z is opposite to the axis here, so the negated axis gives the same
                        // direction as old Z.
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        // The cross product is the normal of the plane that holds old Z and the
                        // axis. Rotating old Z about it keeps the result in that plane. With
                        // _Rotate_X_Angle 30 the angle is π/2 − π/6 = π/3 (60°). With 90 it is 0,
                        // so old Z is unchanged.
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }
                    break;
                // Same as SP_AngleX_World_X, but measured against the negative X axis.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_X_Reverse:

                    vec_z_sp = new Vector3D(-1, 0, 0);
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }





                    break;


                // Same tilt rule as the X cases, against the world Y axis.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_Y:

                    vec_z_sp = Vector3D.AxisY;
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }
                    break;


                // Same tilt rule against the negative Y axis.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_Y_Reverse:

                    vec_z_sp = new Vector3D(0, -1, 0);
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }

                    break;


                // Same tilt rule against the world Z axis.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_Z:

                    vec_z_sp = Vector3D.AxisZ;
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }
                    break;


                // Same tilt rule against the negative Z axis.
                case (byte)MillFrm.ToolEdgeBr_Z_DirType.SP_AngleX_World_Z_Reverse:

                    vec_z_sp = new Vector3D(0, 0, -1);
                    vec_z_sp2 = vec_z_sp;
                    if (Vector3D.AreCoincident(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                    }
                    else if (Vector3D.AreOpposite(oldVec_z, vec_z_sp2))
                    {
                        vec_z = vec_z_sp2;
                        vec_z.Negate();
                    }
                    else
                    {
                        vec_z_sp = Vector3D.Cross(oldVec_z, vec_z_sp2);
                        rotate_trans.Rotation(Math.PI / 2 - MillFrm._Rotate_X_Angle * Math.PI / 180, vec_z_sp);
                        vec_z = rotate_trans * oldVec_z;

                    }
                    break;

                default:
                    vec_z = oldVec_z;
                    break;

            }




            // The X selector has no angle cases. It picks the old X or a signed world axis, and
            // the cross products below make it perpendicular to Z.
            switch (MillFrm._ToolEdgeBr_X_Dir)

            {

                case (byte)MillFrm.ToolEdgeBr_X_DirType.OldX:

                    vec_x = oldVec_x; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldX:

                    vec_x_sp = Vector3D.AxisX;
                    vec_x = vec_x_sp; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldXReverse:

                    vec_x_sp = new Vector3D(-1, 0, 0);
                    vec_x = vec_x_sp; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldY:

                    vec_x_sp = Vector3D.AxisY;
                    vec_x = vec_x_sp; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldYReverse:

                    vec_x_sp = new Vector3D(0, -1, 0);
                    vec_x = vec_x_sp; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldZ:

                    vec_x_sp = Vector3D.AxisZ;
                    vec_x = vec_x_sp; break;
                case (byte)MillFrm.ToolEdgeBr_X_DirType.WorldZReverse:

                    vec_x_sp = new Vector3D(0, 0, -1);
                    vec_x = vec_x_sp; break;
                default:
                    vec_x = oldVec_x;
                    break;


            }

            // Y = Z × X and then X = Y × Z keeps Z and replaces X with its part perpendicular to
            // Z. Example: Z = (0,0,1) and chosen X = (1,0,1) give Y = (0,1,0), then X = (1,0,0).
            Vector3D vec_y = Vector3D.Cross(vec_z, vec_x);

            vec_x = Vector3D.Cross(vec_y, vec_z);

            // The frame is built from the kept origin and the three axes, and its matrix goes
            // through CRobotMath.Unit_Matrix before it is returned.
            Transformation ReturnTransformation = new Transformation(ptTo, vec_x, vec_y, vec_z);
            CRobotMath.Unit_Matrix(ReturnTransformation.Matrix);

            return ReturnTransformation;


        }

        #endregion

        #region Event of ERView


        /// <summary>
        /// The space key toggles the visibility of the current machine's _br. With no current
        /// machine the key is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ViewportLayout1_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Space)
            {
                if (_CurrentMachine != null)
                {
                    _CurrentMachine._br.Visible = !_CurrentMachine._br.Visible;
                }
            }
        }

        /// <summary>
        /// Viewport double-click. All the work is done in ViewPortOperation_DoubleClick.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Viewportout1_DoubleClick(object sender, EventArgs e)
        {
            ViewPortOperation_DoubleClick(sender, e);
        }

        /// <summary>
        /// Drills into nested content under the cursor. Each successful step changes the current
        /// block reference and calls itself again, so one double-click can descend several levels.
        /// Clicking empty space selects everything instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoubleClickSelect()
        {
            BlockReference _FatherBr = viewportLayout1.Entities.CurrentBlockReference;

            // The returned index refers to the entity list of the current block when one is open,
            // and to the top-level list otherwise. The two branches below index into those lists
            // to match.
            int IsSelect = viewportLayout1.GetEntityUnderMouseCursor(_gScreenPtOfMouse, true);//return index of Eent
            if (IsSelect != -1)
            {
                try
                {

                    Entity _OneEntity = null;
                    Block _Block = null;
                    if (_FatherBr == null)
                    {
                        // Guards against an index that does not fit the top-level list. In that
                        // case nothing is changed.
                        if (viewportLayout1.Entities.Count <= IsSelect) return;
                        _OneEntity = viewportLayout1.Entities[IsSelect];
                        if (_OneEntity is BlockReference)
                        {
                            // Opening a block reference makes its contents the pick target. The
                            // recursive call then looks again under the same screen point, one
                            // level deeper.
                            viewportLayout1.Entities.SetCurrent(_OneEntity as BlockReference);
                            DoubleClickSelect();
                        }
                    }
                    else
                    {
                        // Inside an open block, only CAxis.CAxis entities can be opened further.
                        // Other entities end the descent without a change.
                        _Block = viewportLayout1.Blocks[_FatherBr.BlockName];
                        if (_Block.Entities.Count <= IsSelect) return;

                        CAxis.CAxis _TmpCAx = _Block.Entities[IsSelect] as CAxis.CAxis;

                        if (_TmpCAx != null)
                        {
                            viewportLayout1.Entities.SetCurrent(_TmpCAx);
                            DoubleClickSelect();
                            // Return so the outer call does nothing more after the deeper level
                            // has handled the click.
                            return;
                        }
                    }

                }
                catch (Exception EError)
                {
                    // Any exception during the descent is shown to the user in a modal message box
                    // and is not rethrown.
                    AreYouSureFrm AreYouSureFrm = new AreYouSureFrm(true);
                    AreYouSureFrm.Content = EError.Message;
                    AreYouSureFrm.ShowDialog();
                }

            }
            else
            {
                //select the nothing  is treat as  selectall 
                viewportLayout1.Entities.SetSelectionAsCurrent();
            }

        }

        /// <summary>
        /// Main double-click action. If a manipulator edit is running, it commits that edit.
        /// Otherwise it picks at the mouse position. Either way it then refreshes tag views, bounds
        /// and the display, and ends in ActionMode("None").
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ViewPortOperation_DoubleClick(object sender, EventArgs e)
        {
            _Machine_JogFrm._CartesianFrm._bMouseEnter = false;
            // The cast is outside the try block, so an EventArgs that is not a MouseEventArgs
            // throws InvalidCastException to the caller instead of reaching the message box.
            MouseEventArgs MouseEvent = (System.Windows.Forms.MouseEventArgs)e;
            try
            {
                // Select mode is reset and the mill operation type is set to PickMill before the
                // branch runs, so both paths start from the same mode.
                ResetViewport_SelectMode();

                MillFrm._Current_OperationType = MillFrm.OperationType.PickMill;

              

                if (_Editing == true)
                {


                    #region--Record
                    List<Transformation> tempListWorldTransAfterMouseMove = new List<Transformation>();
                    BlockReference tempBR;
                    // Apply runs first so every manipulated block reference holds its final pose
                    // before the after-move snapshot is taken.
                    viewportLayout1.ObjectManipulator.Apply();



                    foreach (BlockReference item in gRoboxFram._ListObjectManipulator_Br)
                    {

                        tempBR = item;
                        Transformation tempTrans = new Transformation();
                        // Records each block's matrix in the same order as
                        // _ListObjectManipulator_Br, so the after list lines up entry by entry
                        // with _ListOldTMovedObjectransformation.
                        tempTrans.Matrix = tempBR.Transformation.Matrix;
                        tempListWorldTransAfterMouseMove.Add(tempTrans);
                    }
                    #endregion//save after

               
                    // The command is built only when blocks were manipulated. It receives the
                    // block list, their old poses and the after poses gathered above.
                    if (gRoboxFram._ListObjectManipulator_Br.Count > 0)
                    {
                        ObjectManipulatorCommand newObjectManipulatorCommand1 = new ObjectManipulatorCommand(gRoboxFram,
                            gRoboxFram._ListObjectManipulator_Br,
                            gRoboxFram._ListOldTMovedObjectransformation,
                            tempListWorldTransAfterMouseMove);
                    }

                    if (_TrackPt_Forecast.Visible)
                    {
                        // The forecast track point follows the edit: the manipulator's current
                        // transformation is applied after its initial transformation.
                        _TrackPt_Forecast.Transformation = viewportLayout1.ObjectManipulator.Transformation * viewportLayout1.ObjectManipulator.InitialTransformation;
                    }

                    // Clearing _Editing means the next double-click takes the pick path.
                    _Editing = false;
                    

                }
                else
                {
                    // Not editing, so the double-click selects whatever lies at the mouse
                    // location.
                    PickSelect(MouseEvent.Location, true);
                }

                // These refreshes run on both paths, so the tag group views also reflect a
                // committed move.
                Refresh_TagGroupTrack();
                _TagEdit_Frm.RefreshTagGroup();

                viewportLayout1.Invalidate();
                UpdateBoundingBox();
                viewportLayout1.Entities.Regen();
                ActionMode("None");
            }
            catch (Exception EError)
            {
                // Errors from either path are shown in the same modal message box.
                AreYouSureFrm AreYouSureFrm = new AreYouSureFrm(true);
                AreYouSureFrm.Content = EError.Message;
                AreYouSureFrm.ShowDialog();

            }
        }


        #region click edit Geometry

        /// <summary>
        /// Returns the trimming edge of surf that lies closest to the mouse on screen, searching
        /// every contour. Returns null when the surface has no trimming contours.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurve GetICurveOfSurface_UnderMouse(BlockReference FatherBr, Surface surf)
        {
            double nearDist_ali = double.MaxValue;
            ICurve nearestCurve = null;
            for (int i = 0; i < surf.Trimming.ContourList.Count; i++)
            {
                // A contour that is a single curve is taken as a composite of that one edge.
                CompositeCurve Tmpcom = surf.Trimming.ContourList[i] as CompositeCurve ?? new CompositeCurve(new ICurve[] { surf.Trimming.ContourList[i] });
                double distance_Find = 0.0;
                // The helper writes the screen distance of its best edge into distance_Find. That
                // distance decides between contours.
                ICurve TmpI = GetICurveOfCompositeCurve_UnderMouse(FatherBr, Tmpcom, ref  distance_Find);
                if (distance_Find < nearDist_ali)
                {
                    nearDist_ali = distance_Find;
                    nearestCurve = TmpI;
                }
            }

            // When two contours are equally close, the first one is kept, because the comparison
            // is strict.
            return nearestCurve;
        }
        /// <summary>
        /// Finds the edge of compositeCurve nearest the mouse, measured in screen space. FatherBr,
        /// when given, places block-local geometry in the world. distance is written only when an
        /// edge becomes the new best.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICurve GetICurveOfCompositeCurve_UnderMouse(BlockReference FatherBr, CompositeCurve compositeCurve, ref double distance)
        {
            double nearDist_ali = double.MaxValue;
            // The mouse position is taken as a screen point with z = 0, so it can be compared with
            // projected points.
            Point3D Mouse_To = new Point3D(_gScreenPtOfMouse.X,
                                                _gScreenPtOfMouse.Y, 0);
            ICurve nearestCurve = null;
            foreach (ICurve o in compositeCurve.CurveList)
            {
                // A trimming curve holds its edge in space; a single-curve contour is its own edge,
                // as in GetPoint3DOnSurface_NearPoint3D.
                ICurve edge = o is TrimCurve ? ((TrimCurve)o).Edge : o;
                // Only the end points are used. Each edge is measured by its straight chord, so an
                // arc is judged by the segment between its ends.
                Point3D p1_ali = edge.StartPoint;
                Point3D p2_ali = edge.EndPoint;

                if (FatherBr != null)
                {
                    // The accumulated parents transform maps block-local end points into world
                    // space. It is cloned before use.
                    Transformation T = (Transformation)FatherBr.AccumulatedParentsTransform.Clone();
                    p1_ali = T * p1_ali;
                    p2_ali = T * p2_ali;
                }



                // Projecting both ends to the screen makes the comparison a distance in screen
                // units, independent of the zoom level.
                Point3D p1_Sc = viewportLayout1.WorldToScreen(p1_ali);
                Point3D p2_Sc = viewportLayout1.WorldToScreen(p2_ali);

                Line l_ali = new Line(p1_Sc, p2_Sc);
                double param = 0;
                // The nearest point on the projected chord is measured. Example: ends at screen
                // (100,100) and (200,100) with the mouse at (150,110) give a distance of 10.
                l_ali.ClosestPointTo(Mouse_To, out param);
                Point3D ptt_over = l_ali.PointAt(param);
                double dis_xb = ptt_over.DistanceTo(Mouse_To);

                // With a strict comparison the earlier edge wins a tie. An empty curve list
                // returns null and leaves the caller's distance unchanged.
                if (dis_xb < nearDist_ali)
                {
                    nearDist_ali = dis_xb;
                    distance = dis_xb;
                    nearestCurve = edge;
                }


            }
            return nearestCurve;
        }
        /// <summary>
        /// Returns a snap point on surf near PtIN. VertexKind chooses the mode: 1 nearest point on
        /// an edge, 2 parameter midpoint, 3 nearer end point, 0 center of a fitted circle, 4 middle
        /// of the UV domain. Any other value returns PtIN as it is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D GetPoint3DOnSurface_NearPoint3D(Surface surf, Point3D PtIN, int VertexKind)
        {
            double nearDist_ali = double.MaxValue;
            Point3D nearestPoint = null;

            if (VertexKind == 4)//域中
            {
                // Mode 4 uses no edges at all. Example: with U domain [0,10] and V domain [2,6],
                // the surface point at (5,4) is returned.
                double domainU_Mid = surf.DomainU.Mid;
                double domainV_Mid = surf.DomainV.Mid;
                nearestPoint = surf.PointAt(domainU_Mid, domainV_Mid);
                return nearestPoint;
            }

            // Each contour is ranked by its best distance, so the result is the best snap over the
            // whole trimming.
            for (int i = 0; i < surf.Trimming.ContourList.Count; i++)
            {
                if (surf.Trimming.ContourList[i] is CompositeCurve)
                {
                    CompositeCurve Tmpcom = (CompositeCurve)surf.Trimming.ContourList[i];
                    // Stays at MaxValue when no edge of the contour was ranked.
                    double distance_Find = double.MaxValue;
                    Point3D TmpI = GetPoint3DOnCompositeCurve_NearPoint3D(Tmpcom, PtIN, VertexKind, ref  distance_Find);
                    if (distance_Find < nearDist_ali)
                    {
                        nearDist_ali = distance_Find;
                        nearestPoint = TmpI;
                    }
                }
                else if (surf.Trimming.ContourList[i] != null)
                {
                    // A contour that is a single curve is ranked as one edge by the single-curve
                    // helper.
                    ICurve ICtmp = surf.Trimming.ContourList[i];
                    double distance_Find = double.MaxValue;
                    Point3D TmpI = GetPoint3DOnICurve_NearPoint3D(ICtmp, PtIN, VertexKind, ref  distance_Find);
                    if (distance_Find < nearDist_ali)
                    {
                        nearDist_ali = distance_Find;
                        nearestPoint = TmpI;
                    }
                }
            }


            // Null when no contour gave a finite distance, for example in mode 0 when no edge fits
            // a circle.
            return nearestPoint;
        }

        /// <summary>
        /// Snaps PtIN to each edge of compositeCurve by the VertexKind rule and returns the point
        /// with the smallest distance. That distance is also written to distance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D GetPoint3DOnCompositeCurve_NearPoint3D(CompositeCurve compositeCurve, Point3D PtIN, int VertexKind, ref double distance)
        {
            double nearDist_ali = double.MaxValue;
            Point3D nearestPoint = null;


            foreach (ICurve o in compositeCurve.CurveList)
            {
                // Every curve in the list must be a TrimCurve. The direct cast throws
                // InvalidCastException for any other curve type.
                TrimCurve ICtmp = (TrimCurve)o;
                ICurve ICtmpEdge = ICtmp.Edge;

                Point3D outPts = new Point3D();
                Point3D outPts2 = new Point3D();

                #region-ClosestPointTo
                // This starting distance is measured from the origin to PtIN. Only the default
                // case keeps it, so there every edge ties and the first edge returns PtIN.
                double DistanceArg = outPts.DistanceTo(PtIN);
                switch (VertexKind)
                {
                    case 1:
                        double outDouble1 = 0;
                        // Mode 1: the true nearest point on the edge, in world space.
                        ICtmpEdge.ClosestPointTo(PtIN, out outDouble1);
                        outPts = ICtmpEdge.PointAt(outDouble1);
                        DistanceArg = outPts.DistanceTo(PtIN);
                        break;
                    case 2:
                        double outDouble1b = 0;
                        double outDouble2b = 0;
                        // Mode 2 averages the parameters of the start and end points, so it
                        // returns the parameter midpoint, which is not always the length midpoint.
                        // Example: start parameter 0 and end parameter 4 give the point at
                        // parameter 2.
                        ICtmpEdge.Project(ICtmpEdge.StartPoint, out outDouble1b);
                        ICtmpEdge.GetParamFromLength(ICtmpEdge.Length(), out outDouble2b);
                        outPts = ICtmpEdge.PointAt((outDouble1b + outDouble2b) / 2);
                        DistanceArg = outPts.DistanceTo(PtIN);
                        break;
                    case 3:
                        // Mode 3: the nearer of the two end points. A tie picks the end point.
                        double tmpDistance1 = ICtmpEdge.StartPoint.DistanceTo(PtIN);
                        double tmpDistance2 = ICtmpEdge.EndPoint.DistanceTo(PtIN);
                        if (tmpDistance1 < tmpDistance2) { outPts = ICtmpEdge.StartPoint; }
                        else { outPts = ICtmpEdge.EndPoint; }
                        DistanceArg = outPts.DistanceTo(PtIN);
                        break;
                    case 0:
                        // For curve types 1 to 3, three points at 0, 1/3 and 2/3 of the length
                        // define a circle. That circle's center is the snap point. An edge with
                        // no circle is not ranked.
                        DistanceArg = double.MaxValue;
                        int tp = CAM_Mill.MillFrm.GetICurveType(ICtmpEdge);
                        if ( tp == 1 || tp == 2 || tp == 3)
                        {
                            double tmpLen = ICtmpEdge.Length();
                            Point3D[] tmpPts = ICtmpEdge.GetPointsByLength(tmpLen / 3);
                            // If the 2/3 point equals the start point, the three points do not
                            // define a circle, so the center is skipped.
                            if (!ICtmpEdge.StartPoint.Equals(tmpPts[2]))
                            {
                                Circle _Circle = new Circle(ICtmpEdge.StartPoint, tmpPts[1], tmpPts[2]);
                                double ClosestPointTo = 0.0;
                                _Circle.ClosestPointTo(PtIN, out ClosestPointTo);
                                outPts2 = _Circle.PointAt(ClosestPointTo);

                                outPts = _Circle.Center;
                                // Ranking uses the distance from PtIN to the nearest point on the
                                // fitted circle, not to the returned center. This way the nearest
                                // arc wins even when its center is far away.
                                DistanceArg = outPts2.DistanceTo(PtIN);
                            }
                        }
                        break;
                    default:
                        // Unknown modes return PtIN with the origin distance measured above.
                        outPts = PtIN;
                        break;
                }

                // With a strict comparison, the first edge wins a tie.
                if (DistanceArg < nearDist_ali)
                {
                    nearDist_ali = DistanceArg;
                    distance = DistanceArg;
                    nearestPoint = outPts;
                }


                #endregion
              

            }
            return nearestPoint;
        }
        /// <summary>
        /// Applies the same VertexKind snap rules as the composite helper, but to one curve. The
        /// ranking below therefore only decides whether anything is returned.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point3D GetPoint3DOnICurve_NearPoint3D(ICurve iCurve, Point3D PtIN, int VertexKind, ref double distance)
        {
            double nearDist_ali = double.MaxValue;
            Point3D nearestPoint = null;


            ICurve ICtmpEdge = iCurve;


            Point3D outPts = new Point3D();
            Point3D outPts2 = new Point3D();
            // Starts at the origin-to-PtIN distance, which the default case keeps.
            double DistanceArg = outPts.DistanceTo(PtIN);

            switch (VertexKind)
            {
                case 1:
                    double outDouble1 = 0;
                    ICtmpEdge.ClosestPointTo(PtIN, out outDouble1);
                    outPts = ICtmpEdge.PointAt(outDouble1);
                    DistanceArg = outPts.DistanceTo(PtIN);
                    break;
                case 2:
                    double outDouble1b = 0;
                    double outDouble2b = 0;
                    ICtmpEdge.Project(ICtmpEdge.StartPoint, out outDouble1b);
                    ICtmpEdge.GetParamFromLength(ICtmpEdge.Length(), out outDouble2b);
                    outPts = ICtmpEdge.PointAt((outDouble1b + outDouble2b) / 2);
                    DistanceArg = outPts.DistanceTo(PtIN);
                    break;
                case 3:
                    double tmpDistance1 = ICtmpEdge.StartPoint.DistanceTo(PtIN);
                    double tmpDistance2 = ICtmpEdge.EndPoint.DistanceTo(PtIN);
                    if (tmpDistance1 < tmpDistance2) { outPts = ICtmpEdge.StartPoint; }
                    else { outPts = ICtmpEdge.EndPoint; }
                    DistanceArg = outPts.DistanceTo(PtIN);
                    break;
                case 0:
                    // As for a composite edge: only a fitted circle is ranked.
                    DistanceArg = double.MaxValue;
                    int tp = CAM_Mill.MillFrm.GetICurveType(ICtmpEdge);
                    if(tp == 1 || tp == 2 || tp == 3)
                    {
                        double tmpLen = ICtmpEdge.Length();
                        Point3D[] tmpPts = ICtmpEdge.GetPointsByLength(tmpLen / 3);
                        if (!ICtmpEdge.StartPoint.Equals(tmpPts[2]))
                        {
                            Circle _Circle = new Circle(ICtmpEdge.StartPoint, tmpPts[1], tmpPts[2]);
                            double ClosestPointTo = 0.0;
                            _Circle.ClosestPointTo(PtIN, out ClosestPointTo);
                            outPts2 = _Circle.PointAt(ClosestPointTo);

                            outPts = _Circle.Center;
                            DistanceArg = outPts2.DistanceTo(PtIN);
                        }
                    }
                    break;
                default:
                    outPts = PtIN;
                    break;
            }

            // Fails only when DistanceArg is still MaxValue, that is mode 0 without a fitted
            // circle. Then the result is null and distance is left untouched.
            if (DistanceArg < nearDist_ali)
            {
                nearDist_ali = DistanceArg;
                distance = DistanceArg;
                nearestPoint = outPts;
            }


            return nearestPoint;
        }


        /// <summary>
        /// Completes a pending tag insertion at the clicked pose. It stores the pose relative to
        /// the target tag group's owner piece, sets the motion type, runs the command, and then
        /// creates a new AddTagCommand.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Mouse_Click_AddTagCommand_Execute(Transformation ReturnTrans)
        {
            // Nothing happens unless gRoboxFram has a current command and a target tag group has
            // been chosen.
            if ((gRoboxFram._CurrentCommand != null) && (_InsertTag_AimTagGroup != null))
            {

                // The type test reads this form's _CurrentCommand and matches AddTagCommand
                // exactly, so subclasses do not pass.
                Type tp = _CurrentCommand.GetType();


                if (tp.Equals(typeof(AddTagCommand)))
                {
                    // The cast reads gRoboxFram._CurrentCommand, which is a different reference
                    // from the one tested, and throws InvalidCastException if it is another type.
                    AddTagCommand AddTagCommand = (AddTagCommand)gRoboxFram._CurrentCommand;

                    // Identity by default, so a tag group with no matching piece keeps ReturnTrans
                    // in world coordinates.
                    Transformation frompieceInvertTrans = new Transformation();
                    frompieceInvertTrans.Identity();
                    AddTagCommand._OwnedTagGroup = _InsertTag_AimTagGroup;

                    if (gRoboxFram._CPieceDictionary.ContainsKey(_InsertTag_AimTagGroup._OwnerBlockname))
                    {
                        CPiece frompiece_Try = gRoboxFram._CPieceDictionary[_InsertTag_AimTagGroup._OwnerBlockname];
                        frompieceInvertTrans.Matrix = frompiece_Try.Get_WorldTransformation().Matrix;
                    }

                    // Multiplying by the inverse of the piece's world pose expresses the click
                    // pose in the piece's frame. Example: a piece translated by (100,0,0) and a
                    // click at (150,20,0) give a tag at (50,20,0).
                    frompieceInvertTrans.Invert();
                    Transformation tagTotalTrans = frompieceInvertTrans * ReturnTrans;

                    AddTagCommand._TagTransformation.Matrix = tagTotalTrans.Matrix;
                    // Get_InsertTag_MotionType updates _LastTagMotionType, so it must be called
                    // exactly once per inserted tag.
                    AddTagCommand._tagMotionType = Get_InsertTag_MotionType();
                    // The command runs with the transformation, owner group and motion type filled
                    // in above.
                    gRoboxFram._CurrentCommand.Action(true, false);


                    // A fresh AddTagCommand is constructed after the insertion.
                    AddTagCommand newAddTagCommand_next = new AddTagCommand(gRoboxFram);
                }


            }

        }


        /// <summary>
        /// Picks the motion type for the next tag from the selected type _CurrentTagMotionType and
        /// the previous result _LastTagMotionType, then records the result as the new last type.
        /// With Linear selected the results alternate Joint, Linear, Joint. With Joint selected, a
        /// Joint last type gives Linear and every other last type gives Circle.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public byte Get_InsertTag_MotionType()
        {
            byte ret = _CurrentTagMotionType;
          #region--temp Real Tag Motionyp forecast LastTag And CurrentTag
            // Linear after anything other than Joint becomes Joint.
            if ((_CurrentTagMotionType == (byte)Tag_Project.Tag.Tag.Tag_PositionType.LinearTagType) && ((_LastTagMotionType != (byte)Tag_Project.Tag.Tag.Tag_PositionType.JointTagType)))
            {
                ret = (byte)Tag_Project.Tag.Tag.Tag_PositionType.JointTagType;
            }
            else if (_LastTagMotionType == (byte)Tag_Project.Tag.Tag.Tag_PositionType.JointTagType)
            {
                // After a Joint tag the next one is Linear, whatever type is selected.
                ret = (byte)Tag_Project.Tag.Tag.Tag_PositionType.LinearTagType;
            }
            else if (_CurrentTagMotionType == (byte)Tag_Project.Tag.Tag.Tag_PositionType.JointTagType)
            {
                // Joint selected after a non-Joint tag becomes Circle. Once the last type is
                // Circle, this branch keeps returning Circle.
                ret = (byte)Tag_Project.Tag.Tag.Tag_PositionType.CircleTagType;
            }

            // This stored value is what the next call reads as the last type.
            _LastTagMotionType = ret;
            #endregion//temp yp

            return ret;
        }

        #endregion

        #endregion
    }
}
