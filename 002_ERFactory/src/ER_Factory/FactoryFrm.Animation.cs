/*
 * Defines block references that move themselves while an Eyeshot animation runs, plus a background
 * job that builds a milling toolpath. Three small classes each step a phase angle by 2 degrees in
 * Animate, then apply the resulting shift or turn with OpenGL calls in MoveTo, where the drawing
 * position is set. Eyeshot_Syn does all its work in MoveTo: it plays back saved camera views,
 * tests bounding volumes of the blocks listed in the collision dialog against each other, copies
 * live joint values from connected ABB IRC5 controllers, and hides objects whose boxes fall off
 * screen. It shares state through the static form gRoboxFram and the static CameraWriter.
 * BuildToolpath slices a meshed surface with 50 parallel planes and joins the offset sections into
 * one zigzag point path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Graphics;
using devDept.Geometry;

using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

using System.IO.Compression;

using RobotMath;
using FrmBase;
using OpenGL;

using Coordinate;
using Part;

using AGV_Project;
using Fence_Project;
using Light_Project;
using Accessory_Project;
using KanBan_Project;
using PNF_Project;
using Buffer_Project;
using ConveyorProject;

using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.MotionDomain;
using ABB.Robotics.Controllers.RapidDomain;

using CMachine_part;
using Part;

using CAxis;
using CAM_Mill;

using CMachine_Controller;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //氣缸動畫類別（固定圓形機構）
        class Translating : BlockReference
        {
            /// <summary>
            /// Phase angle in degrees; Animate steps it 0, 2, 4 … 358 and then back to 0, so one
            /// full cycle spans 180 Animate calls.
            /// </summary>
            double alpha = 0;
            /// <summary>
            /// X offset computed in Animate and read in MoveTo; it stays 0 until the first Animate
            /// call.
            /// </summary>
            double xPos;

            /// <summary>
            /// Placed at the origin with unit scale and no rotation; only the block name differs
            /// between instances.
            /// </summary>
            public Translating(string blockName) : base(0, 0, 0, blockName, 1, 1, 1, 0) { }

            /// <summary>
            /// frameNumber is not used; each call advances the phase by 2 degrees, so the speed
            /// follows how often Animate is called, not elapsed time.
            /// </summary>
            protected override void Animate(int frameNumber)
            {
                alpha += 2;
                // After 358 the next step gives 360, which passes 359 and restarts at 0, so 360
                // itself is never used for drawing.
                if (alpha > 359)
                    alpha = 0;

                double l = 50;
                double s = 120;

                // With l = 50 and s = 120 the Asin argument stays within ±50/120 ≈ ±0.417, so beta
                // never becomes NaN; at alpha 90 beta is about 0.430 rad, or 24.6 degrees.
                double beta = Math.Asin(l * Math.Sin(Utility.DegToRad(alpha)) / s);

                // xPos = l·cos(alpha) − s·cos(beta): alpha 0 gives 50 − 120 = −70, alpha 90 gives
                // 0 − 120·0.909 ≈ −109.1, alpha 180 gives −50 − 120 = −170, a 100-unit stroke.
                xPos = (l * Math.Cos(Utility.DegToRad(alpha)) - (s * Math.Cos(beta)));
            }

            public override void MoveTo(DrawParams data)
            {
                base.MoveTo(data);
                // The translation comes after base.MoveTo, so it is added to the block's own
                // placement; with the fixed 100 the shift runs from 30 at alpha 0 to −70 at alpha
                // 180.
                gl.Translated(100 + xPos, 0, 0);
            }

        }

        //氣缸動畫類別
        class Oscillating : BlockReference
        {
            double alpha = 0;
            /// <summary>
            /// Kept as a field, unlike in Translating, because MoveTo also needs it to tilt the
            /// block.
            /// </summary>
            double beta;
            double xPos;

            public Oscillating(string blockName) : base(0, 0, 0, blockName, 1, 1, 1, 0) { }

            protected override void Animate(int frameNumber)
            {
                alpha += 2;
                if (alpha > 359)
                    alpha = 0;

                double l = 50;
                double s = 120;

                // Same relation and same numbers as in Translating, so xPos follows the same
                // 100-unit stroke.
                beta = Math.Asin(l * Math.Sin(Utility.DegToRad(alpha)) / s);

                xPos = (l * Math.Cos(Utility.DegToRad(alpha)) - (s * Math.Cos(beta)));
            }

            public override void MoveTo(DrawParams data)
            {
                base.MoveTo(data);
                gl.Translated(100 + xPos, 0, 0);
                // beta is in radians and gl.Rotated takes degrees, hence RadToDeg; the tilt about
                // Y swings between about −24.6 and +24.6 degrees, peaking at alpha 90 and 270, and
                // is applied about the shifted position.
                gl.Rotated(Utility.RadToDeg(beta), 0, 1, 0);
            }
        }

        class Rotating : BlockReference
        {
            /// <summary>
            /// Passed straight to gl.Rotated as degrees, so the block turns one full revolution
            /// about Y every 180 Animate calls.
            /// </summary>
            double alpha = 0;

            public Rotating(string blockName) : base(0, 0, 0, blockName, 1, 1, 1, 0) { }

            protected override void Animate(int frameNumber)
            {
                alpha += 2;
                if (alpha > 359)
                    alpha = 0;
            }

            public override void MoveTo(DrawParams data)
            {
                base.MoveTo(data);
                // Translating first and rotating second spins the block about the Y axis through
                // the point 100 units along X, not about the origin.
                gl.Translated(100, 0, 0);
                gl.Rotated(alpha, 0, 1, 0);
            }
        }

        class Eyeshot_Syn : BlockReference
        {
            double alpha;
            double beta;
            double xPos;

            public static int _AnimateCameraFrame = 10000;
            /// <summary>
            /// Results of the previous MoveTo call; MoveTo compares them with the current frame's
            /// results to clear parts that no longer collide.
            /// </summary>
            public List<CAxis.CAxis> _ListCollisionAxis;  // The collision list out of building check_collision_method.
            public List<Part.CPiece> _ListCollisionPiece; // The collision list out of building check_collision_method.

            public Eyeshot_Syn(string blockName)
                : base(0, 0, 0, blockName, 1, 1, 1, 0)
            {
                alpha = 0;
                // Both lists start empty, so the first MoveTo has nothing to clear.
                _ListCollisionAxis = new List<CAxis.CAxis>();
                _ListCollisionPiece = new List<Part.CPiece>();
            }

            /// <summary>
            /// Left empty: every per-frame step for this block runs in MoveTo.
            /// </summary>
            protected override void Animate(int frameNumber)
            {

            }

            /// <summary>
            /// Projects all 8 corners of the bounding box to screen pixels. Returns true only when
            /// every corner lies beyond the same edge of the viewport rectangle. Edges are
            /// inclusive: a corner exactly on the border counts as inside.
            /// </summary>
            public bool Check_Br_OutScreen(BlockReference br)
            {

                // BoxMin and BoxMax are opposite corners; the eight projected corners below are
                // every mix of their X, Y and Z values.
                double x_1 = br.BoxMin.X;
                double y_1 = br.BoxMin.Y;
                double z_1 = br.BoxMin.Z;

                double x_2 = br.BoxMax.X;
                double y_2 = br.BoxMax.Y;
                double z_2 = br.BoxMax.Z;

                // Only X and Y of each projected point are kept; the Z component is not used in
                // the test.
                Point3D Point_3D_1 = gRoboxFram.viewportLayout1.WorldToScreen(x_1, y_1, z_1);
                Point2D Point2D_1 = new Point2D(Point_3D_1.X, Point_3D_1.Y);

                Point3D Point_3D_2 = gRoboxFram.viewportLayout1.WorldToScreen(x_1, y_2, z_1);
                Point2D Point2D_2 = new Point2D(Point_3D_2.X, Point_3D_2.Y);

                Point3D Point_3D_3 = gRoboxFram.viewportLayout1.WorldToScreen(x_2, y_1, z_1);
                Point2D Point2D_3 = new Point2D(Point_3D_3.X, Point_3D_3.Y);

                Point3D Point_3D_4 = gRoboxFram.viewportLayout1.WorldToScreen(x_2, y_2, z_1);
                Point2D Point2D_4 = new Point2D(Point_3D_4.X, Point_3D_4.Y);

                Point3D Point_3D_5 = gRoboxFram.viewportLayout1.WorldToScreen(x_1, y_1, z_2);
                Point2D Point2D_5 = new Point2D(Point_3D_5.X, Point_3D_5.Y);

                Point3D Point_3D_6 = gRoboxFram.viewportLayout1.WorldToScreen(x_1, y_2, z_2);
                Point2D Point2D_6 = new Point2D(Point_3D_6.X, Point_3D_6.Y);

                Point3D Point_3D_7 = gRoboxFram.viewportLayout1.WorldToScreen(x_2, y_1, z_2);
                Point2D Point2D_7 = new Point2D(Point_3D_7.X, Point_3D_7.Y);

                Point3D Point_3D_8 = gRoboxFram.viewportLayout1.WorldToScreen(x_2, y_2, z_2);
                Point2D Point2D_8 = new Point2D(Point_3D_8.X, Point_3D_8.Y);

                // The viewport size in pixels bounds the visible area, so the tests below check
                // 0..Width and 0..Height.
                double ScreenX = gRoboxFram.viewportLayout1.Size.Width;
                double ScreenY = gRoboxFram.viewportLayout1.Size.Height;

                // Each _b flag is true when its corner falls outside the viewport rectangle.
                bool _b1 = (Point2D_1.X >= 0 && Point2D_1.Y >= 0 &&
                            Point2D_1.X <= ScreenX && Point2D_1.Y <= ScreenY) ? false : true;

                bool _b2 = (Point2D_2.X >= 0 && Point2D_2.Y >= 0 &&
                            Point2D_2.X <= ScreenX && Point2D_2.Y <= ScreenY) ? false : true;

                bool _b3 = (Point2D_3.X >= 0 && Point2D_3.Y >= 0 &&
                            Point2D_3.X <= ScreenX && Point2D_3.Y <= ScreenY) ? false : true;

                bool _b4 = (Point2D_4.X >= 0 && Point2D_4.Y >= 0 &&
                            Point2D_4.X <= ScreenX && Point2D_4.Y <= ScreenY) ? false : true;

                bool _b5 = (Point2D_5.X >= 0 && Point2D_5.Y >= 0 &&
                            Point2D_5.X <= ScreenX && Point2D_5.Y <= ScreenY) ? false : true;

                bool _b6 = (Point2D_6.X >= 0 && Point2D_6.Y >= 0 &&
                            Point2D_6.X <= ScreenX && Point2D_6.Y <= ScreenY) ? false : true;

                bool _b7 = (Point2D_7.X >= 0 && Point2D_7.Y >= 0 &&
                            Point2D_7.X <= ScreenX && Point2D_7.Y <= ScreenY) ? false : true;

                bool _b8 = (Point2D_8.X >= 0 && Point2D_8.Y >= 0 &&
                            Point2D_8.X <= ScreenX && Point2D_8.Y <= ScreenY) ? false : true;

                // A box whose corners lie around the viewport still covers it; it is out only when
                // all corners lie beyond the same edge.
                Point2D[] corners = { Point2D_1, Point2D_2, Point2D_3, Point2D_4, Point2D_5, Point2D_6, Point2D_7, Point2D_8 };
                // With an 800 by 600 viewport, corners at X between −300 and −10 all lie left of
                // 0, so the result is true; corners at X −100 and 900 are each outside yet
                // straddle the view, so the result is false and the object stays shown.
                if (_b1 && _b2 && _b3 && _b4 && _b5 && _b6 && _b7 && _b8
                    && (corners.All(p => p.X < 0) || corners.All(p => p.X > ScreenX) || corners.All(p => p.Y < 0) || corners.All(p => p.Y > ScreenY)))
                {
                    return true;
                }
                else
                    return false;
            }

            //使用"包裹盒"(BoundBox)偵測碰撞
            public void CheckCollision_2Machine(Block Obj1, Block Obj2, List<CAxis.CAxis> listCollisionAxis)
            {
                // Both blocks must be CMachine; otherwise a cast gives null and the method marks
                // and adds nothing.
                CMachine Machine_1 = Obj1 as CMachine;
                CMachine Machine_2 = Obj2 as CMachine;

                if (Machine_1 != null && Machine_2 != null)
                {
                    // Every axis of the first machine is tested against every axis of the second,
                    // so two six-axis machines give 36 tests per call.
                    foreach (CAxis.CAxis Axis_1 in Machine_1._AllAxisList)
                    {
                        foreach (CAxis.CAxis Axis_2 in Machine_2._AllAxisList)
                        {
                            // Only Box_Level1 performs a test; at any other check level nothing is
                            // marked or added.
                            if (gRoboxFram._CollisionDlg._CheckLevel == Collision_DectectFrm.collisionLevel.Box_Level1)
                            {
                                // The box center in the axis's own frame is its offset plus half
                                // its size: offset (0, 0, 0) with volume (100, 40, 20) gives a
                                // center at (50, 20, 10), with the unit axes keeping it unrotated.
                                Transformation Trans_1 = new Transformation(Axis_1._BoundBox_Offset + Axis_1._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);
                                Transformation Trans_2 = new Transformation(Axis_2._BoundBox_Offset + Axis_2._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);
                                Transformation VolumeTrans_1 = new Transformation();  // 第一個元件的轉換矩陣.
                                // The world matrix goes on the left so the local center offset is
                                // applied in the axis's frame before the axis pose places it in
                                // world space.
                                VolumeTrans_1 = Axis_1.WORLD_TRANSFORMATION * Trans_1;
                                Transformation VolumeTrans_2 = new Transformation();  // 第二個元件的轉換矩陣.
                                VolumeTrans_2 = Axis_2.WORLD_TRANSFORMATION * Trans_2;
                                // The two center transforms and the full box sizes define the two
                                // oriented boxes that are tested for overlap.
                                if (RobotMath.CRobotMath.CollisionBetween2Volume(VolumeTrans_1, VolumeTrans_2, new Point3D(Axis_1._BoundVolume.X,
                                                                                                                           Axis_1._BoundVolume.Y,
                                                                                                                           Axis_1._BoundVolume.Z),
                                                                                                                 new Point3D(Axis_2._BoundVolume.X,
                                                                                                                             Axis_2._BoundVolume.Y,
                                                                                                                             Axis_2._BoundVolume.Z)
                                                                                                                                               ) == true)
                                {
                                    // MoveTo calls this for both (A, B) and (B, A), so one
                                    // colliding pair is added to the list twice.
                                    Axis_1._bCollisioned = true;
                                    Axis_2._bCollisioned = true;
                                    listCollisionAxis.Add(Axis_1);
                                    listCollisionAxis.Add(Axis_2);

                                    Axis_1.SetAxisCollisionColor();
                                    Axis_2.SetAxisCollisionColor();
                                }

                            }

                        }
                    }
                }

            }

            //使用"包裹盒"(BoundBox)偵測碰撞
            public void CheckCollision_2Piece(Block Obj1, Block Obj2, List<Part.CPiece> listCollisionPiece)
            {
                // Both blocks must be CPiece; otherwise the list is left untouched.
                Part.CPiece Pot_1 = Obj1 as Part.CPiece;
                Part.CPiece Pot_2 = Obj2 as Part.CPiece;

                if (Pot_1 != null && Pot_2 != null)
                {
                    if (gRoboxFram._CollisionDlg._CheckLevel == Collision_DectectFrm.collisionLevel.Box_Level1)
                    {
                        Transformation t1 = new Transformation(Pot_1._BoundBox_Offset + Pot_1._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);
                        Transformation t2 = new Transformation(Pot_2._BoundBox_Offset + Pot_2._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);
                        // A piece's world box is its block reference placement, then the animation
                        // transform held by its ER_Br, then the local center; _br must be an
                        // ER_Br, or the as cast gives null and reading _AnimateTransformation
                        // throws.
                        Transformation t1_World = ((BlockReference)(Pot_1._br)).Transformation * (((Pot_1._br) as ER_Br)._AnimateTransformation) * t1;
                        Transformation t2_World = ((BlockReference)(Pot_2._br)).Transformation * (((Pot_2._br) as ER_Br)._AnimateTransformation) * t2;

                        if (RobotMath.CRobotMath.CollisionBetween2Volume(t1_World, t2_World, new Point3D(Pot_1._BoundVolume.X,
                                                                                                         Pot_1._BoundVolume.Y,
                                                                                                         Pot_1._BoundVolume.Z),
                                                                                             new Point3D(Pot_2._BoundVolume.X,
                                                                                                         Pot_2._BoundVolume.Y,
                                                                                                         Pot_2._BoundVolume.Z)) == true)
                        {

                            // As with machines, each pair is visited in both orders, so one
                            // contact puts each piece in the list twice.
                            Pot_1._bCollisioned = true;
                            Pot_2._bCollisioned = true;
                            listCollisionPiece.Add(Pot_1);
                            listCollisionPiece.Add(Pot_2);

                            Pot_1.SetCollisionColor();
                            Pot_2.SetCollisionColor();


                        }
                    }
                }

            }

            //使用"包裹盒"(BoundBox)偵測碰撞
            public void CheckCollision_MachineAndPiece(Block Obj1, Block Obj2, List<CAxis.CAxis> listCollisionAxis, List<Part.CPiece> listCollisionPiece)
            {
                // There is no null check: callers must pass a CMachine first and a CPiece second,
                // which is why MoveTo swaps the arguments when the piece comes first.
                CMachine Machine = Obj1 as CMachine;
                Part.CPiece p1 = Obj2 as Part.CPiece;

                // Each axis of the machine is tested against the single box of the piece.
                foreach (CAxis.CAxis An1 in Machine._AllAxisList)
                {
                    if (gRoboxFram._CollisionDlg._CheckLevel == Collision_DectectFrm.collisionLevel.Box_Level1)
                    {
                        Transformation Trans_1 = new Transformation(An1._BoundBox_Offset + An1._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ); // 以旋轉中心為圓點,所以要加體積除2.
                        Transformation Trans_2 = new Transformation(p1._BoundBox_Offset + p1._BoundVolume / 2, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ); // 用中點.
                        Transformation VolumeTrans_1 = new Transformation();  // 第一個元件的轉換矩陣.
                        VolumeTrans_1 = An1.WORLD_TRANSFORMATION * Trans_1;
                        Transformation VolumeTrans_2 = new Transformation();  // 第二個元件的轉換矩陣.
                        // The piece box is placed as in CheckCollision_2Piece, through its block
                        // reference placement and its animation transform.
                        VolumeTrans_2 = p1._br.Transformation * p1._br._AnimateTransformation * Trans_2;

                        if (RobotMath.CRobotMath.CollisionBetween2Volume(VolumeTrans_1, VolumeTrans_2, new Point3D(An1._BoundVolume.X,
                                                                                                                   An1._BoundVolume.Y,
                                                                                                                   An1._BoundVolume.Z),
                                                                                                         new Point3D(p1._BoundVolume.X,
                                                                                                                     p1._BoundVolume.Y,
                                                                                                                     p1._BoundVolume.Z)
                                                                                                                                       ) == true)
                        {
                            An1._bCollisioned = true;
                            p1._bCollisioned = true;
                            // A touching axis and piece go into separate lists, one entry each per
                            // call.
                            listCollisionAxis.Add(An1);
                            listCollisionPiece.Add(p1);

                            An1.SetAxisCollisionColor();
                            p1.SetCollisionColor();
                        }
                    }
                }

            }

            /// <summary>
            /// Each camera's _Time is the duration of its own move, as SetCameraAt uses it: with
            /// times 2 and 5, id 1 gives 5, which MoveTo turns into 5000. Out-of-range ids give 0.
            /// </summary>
            public double GetCameraDuration(int id)
            {
                // Ids from 0 to Count − 1 are valid; with an empty list every id gives 0.
                if ((id < CameraWriter._listSavedCamera.Count) && (id >= 0))
                {
                    return CameraWriter._listSavedCamera[id]._Time;
                }
                else
                    return 0;
            }

            /// <summary>
            /// Each call runs, in this order: camera playback, collision detection, navigation
            /// update, reading of online ABB joints, drawing of the block, then auto-hide.
            /// </summary>
            public override void MoveTo(DrawParams data)
            {
                // Count is read once; with no saved cameras the id test below fails and playback
                // does nothing.
                int Total = CameraWriter._listSavedCamera.Count;

                // A new view starts only while playback is on and _bCameraMoving is false, so
                // saved views are restored one at a time in list order.
                if (((CameraWriter._bPlay == true)) && CameraWriter._bCameraMoving == false &&
                    (CameraWriter._CurrentCameraId < Total))
                {
                    // 將當前的Camera狀態讀入.
                    TimeCamera Tc = CameraWriter._listSavedCamera[CameraWriter._CurrentCameraId];
                    double Duration = GetCameraDuration(CameraWriter._CurrentCameraId);
                    // The cast truncates: a _Time of 2.0004 seconds gives 2000.4 and then 2000
                    // milliseconds.
                    int AnimateCameraDuration = (int)(Duration * 1000);
                    FactoryFrm.gRoboxFram.viewportLayout1.AnimateCameraDuration = AnimateCameraDuration;
                    // The duration is set before RestoreView so the move to this view uses it.
                    FactoryFrm.gRoboxFram.viewportLayout1.RestoreView(Tc._Camera);
                    // Camera 指向下一個目標.
                    CameraWriter._CurrentCameraId++;
                    // After the last view the index wraps to 0 and the curve state is reset, so
                    // with 3 views the ids run 0, 1, 2, 0 and playback loops.
                    if (CameraWriter._CurrentCameraId == Total)
                    {
                        CameraWriter._CurrentCameraId = 0;
                        CameraWriter._CurveId = 0;
                        CameraWriter._InCurve_T = 0;
                    }
                }

                //Collision Detect-----------------------------
                if (gRoboxFram._CollisionDlg._List_CollisionObject_Block.Count > 1)
                {

                    // This frame's results are built in fresh lists and only then compared with
                    // the stored ones.
                    List<CAxis.CAxis> ListCollisionAxis = new List<CAxis.CAxis>();    // The collision list out of building check_collision_method.
                    List<Part.CPiece> ListCollisionPiece = new List<Part.CPiece>(); // The collision list out of building check_collision_method.

                    foreach (Block O1 in gRoboxFram._CollisionDlg._List_CollisionObject_Block)
                    {
                        foreach (Block O2 in gRoboxFram._CollisionDlg._List_CollisionObject_Block)
                        {
                            // Every ordered pair of distinct blocks is visited, so each pair is
                            // checked twice; a block that is neither CMachine nor CPiece matches
                            // no branch and is skipped.
                            if (object.ReferenceEquals(O1, O2) == true)
                                continue;
                            else if (O1 is CMachine_part.CMachine && O2 is CMachine_part.CMachine)
                                CheckCollision_2Machine(O1, O2, ListCollisionAxis);
                            else if (O1 is Part.CPiece && O2 is Part.CPiece)
                                CheckCollision_2Piece(O1, O2, ListCollisionPiece);
                            else if (O1 is CMachine_part.CMachine && O2 is Part.CPiece)
                                CheckCollision_MachineAndPiece(O1, O2, ListCollisionAxis, ListCollisionPiece);
                            else if (O1 is Part.CPiece && O2 is CMachine_part.CMachine)
                                CheckCollision_MachineAndPiece(O2, O1, ListCollisionAxis, ListCollisionPiece);
                        }
                    }

                    //若是上次碰撞的軸與碰撞的對象並不相同則判定軸未碰撞-----
                    foreach (CAxis.CAxis Axis in _ListCollisionAxis)
                    {
                        // An axis that collided last frame but is absent from this frame's list is
                        // cleared; one still colliding, even with another partner, keeps its flag.
                        if (ListCollisionAxis.Contains(Axis) == false)
                        {
                            Axis._bCollisioned = false;
                            Axis.SetAxisCollisionColor();               // Set the model to normal color when the axis is not collision.
                        }
                    }

                    // The stored list is replaced only after the comparison, because the
                    // comparison needs the previous frame's contents.
                    _ListCollisionAxis.Clear();

                    foreach (CAxis.CAxis Axis in ListCollisionAxis)
                    {
                        _ListCollisionAxis.Add(Axis);
                    }

                    //若是上次碰撞的零件與碰撞的對象並不相同則判定零件未碰撞-----
                    foreach (Part.CPiece Piece in _ListCollisionPiece)
                    {
                        // Pieces follow the same rule: only those no longer found in this frame's
                        // list are cleared and recolored.
                        if (ListCollisionPiece.Contains(Piece) == false)
                        {
                            Piece._bCollisioned = false;
                            Piece.SetCollisionColor();                  // Set the model to normal color when the axis is not collision.
                        }
                    }

                    _ListCollisionPiece.Clear();

                    foreach (Part.CPiece Piece in ListCollisionPiece)
                    {
                        _ListCollisionPiece.Add(Piece);
                    }

                    //當碰撞產生機器就自動停止.
                    if (gRoboxFram._CollisionDlg._CollisionHandle == Collision_DectectFrm.collisionHandle.Simulation_Off)
                    {
                        if (_ListCollisionAxis.Count > 0 && !CMachine_part.CTask._GlobalSimulateStop)
                        {
                            gRoboxFram.Simulation_Change();
                        }
                    }

                }

                // Runs every frame, whether or not collision detection ran.
                gRoboxFram.OperationNavigation();

                // Only machines whose controller is an ABB IRC5 and marked online are read; the
                // rest keep their m_dbCurAxis values.
                foreach (CMachine_part.CMachine Machine in gRoboxFram._CMachineDictionary.Values)
                {
                    if (Machine._Controller != null)
                    {
                        if (Machine._Controller._ControllerBrand == Machine_Controller.ControllerBrand.ABB_IRC5 &&
                            Machine._Controller._bOnline_Connected == true)
                        {
                            // Only RobAx values Rax_1 to Rax_6 are copied, into m_dbCurAxis
                            // indexes 0 to 5, after which _bAssignValueOk is set to true.
                            ABB.Robotics.Controllers.RapidDomain.JointTarget pos = Machine._Controller._TCP._AbbMotionSystem.ActiveMechanicalUnit.GetPosition();
                            Machine._Controller.m_dbCurAxis[0] = pos.RobAx.Rax_1;
                            Machine._Controller.m_dbCurAxis[1] = pos.RobAx.Rax_2;
                            Machine._Controller.m_dbCurAxis[2] = pos.RobAx.Rax_3;
                            Machine._Controller.m_dbCurAxis[3] = pos.RobAx.Rax_4;
                            Machine._Controller.m_dbCurAxis[4] = pos.RobAx.Rax_5;
                            Machine._Controller.m_dbCurAxis[5] = pos.RobAx.Rax_6;
                            Machine._bAssignValueOk = true;

                        }
                    }
                }

                // The block itself is drawn only after this frame's camera, collision and joint
                // updates.
                base.MoveTo(data);

                // 若物件超過邊緣則隱藏, 否則顯示.

                if (!FactoryFrm.gRoboxFram._bAutoHide)
                    return;

                // Objects with _bShow false are skipped so their Visible flag is never forced on;
                // the rest are hidden when their box is fully off screen and shown again
                // otherwise.
                foreach (CMachine_part.CMachine Machine in FactoryFrm.gRoboxFram._CMachineDictionary.Values)
                {
                    if (Machine._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Machine._br) == true)
                    {
                        Machine._br.Visible = false;
                    }
                    else
                    {
                        Machine._br.Visible = true;
                    }
                }

                foreach (Part.CPiece Piece in FactoryFrm.gRoboxFram._CPieceDictionary.Values)
                {
                    if (Piece._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Piece._br) == true)
                    {
                        Piece._br.Visible = false;
                    }
                    else
                    {
                        Piece._br.Visible = true;
                    }
                }

                foreach (Conveyor Conveyor in FactoryFrm.gRoboxFram._ConveyorDictionary.Values)
                {
                    if (Conveyor._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Conveyor._br) == true)
                    {
                        Conveyor._br.Visible = false;
                    }
                    else
                    {
                        Conveyor._br.Visible = true;
                    }
                }

                foreach (Buffer_Project.Buffer Buf in FactoryFrm.gRoboxFram._BufferDictionary.Values)
                {
                    if (Buf._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Buf._br) == true)
                    {
                        Buf._br.Visible = false;
                    }
                    else
                    {
                        Buf._br.Visible = true;
                    }
                }

                foreach (Accessory_Project.Accessory Accessory in FactoryFrm.gRoboxFram._AccessoryDictionary.Values)
                {
                    if (Accessory._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Accessory._br) == true)
                    {
                        Accessory._br.Visible = false;
                    }
                    else
                    {
                        Accessory._br.Visible = true;
                    }
                }

                foreach (Fence_Project.Fence Fence in FactoryFrm.gRoboxFram._FenceDictionary.Values)
                {
                    if (Fence._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Fence._br) == true)
                    {
                        Fence._br.Visible = false;
                    }
                    else
                    {
                        Fence._br.Visible = true;
                    }
                }

                // Lights are tested and toggled through _LightBr rather than _br.
                foreach (Light_Project.DrawLight Light in FactoryFrm.gRoboxFram._LightDictionary.Values)
                {
                    if (Light._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(Light._LightBr) == true)
                    {
                        Light._LightBr.Visible = false;
                    }
                    else
                    {
                        Light._LightBr.Visible = true;
                    }
                }

                foreach (Agv_Path_System AGV in FactoryFrm.gRoboxFram._AGV_PathSystemDictionary.Values)
                {
                    if (AGV._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(AGV._br) == true)
                    {
                        AGV._br.Visible = false;
                    }
                    else
                    {
                        AGV._br.Visible = true;
                    }
                }

                foreach (PNF_Path_System PNF in FactoryFrm.gRoboxFram._PNF_PathSystemDictionary.Values)
                {
                    if (PNF._bShow == false)
                    {
                        continue;
                    }
                    else
                    if (Check_Br_OutScreen(PNF._br) == true)
                    {
                        PNF._br.Visible = false;
                    }
                    else
                    {
                        PNF._br.Visible = true;
                    }
                }

            }
        }

        partial class BuildToolpath : WorkUnit
        {
            /// <summary>
            /// Inputs are fixed in the constructor; toolPath is the only result and stays null
            /// unless DoWork reaches its end.
            /// </summary>
            Surface surface;
            double tolerance;
            double ballToolRadius;
            LinearPath toolPath;

            public BuildToolpath(Surface surf, double tol, double toolRadius)
            {
                surface = surf;
                tolerance = tol;
                ballToolRadius = toolRadius;
            }

            protected override void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs)
            {
                // The first report is 100 of 100 under the surface label; a false return means
                // cancellation and ends the job before any meshing.
                if (!UpdateProgressAndCheckCanceled(100, 100, Language.getLocalizedString("IDS_ComputeSurface"), worker, doWorkEventArgs, false))
                    return;

                // tolerance sets how finely the surface is meshed; every section below cuts this
                // mesh, not the surface.
                Mesh mesh = surface.ConvertToMesh(tolerance, Mesh.natureType.Smooth);

                // The start plane is the YZ plane turned −45 degrees (−π/4) about Z and moved 600
                // along Y, so the cuts run diagonally across the XY layout.
                Plane pl = Plane.YZ;
                pl.Rotate(-Math.PI / 4, Vector3D.AxisZ);
                pl.Translate(0, 600, 0);

                List<Point3D> points = new List<Point3D>();

                // 50 passes; the plane is offset by 20 along its normal before each cut, so cuts
                // lie at 20, 40 … 1000 from the start plane and the start plane itself is never
                // cut.
                for (int i = 0; i < 50; i++)
                {
                    pl = pl.Offset(20);
                    // Only the first section curve is used; a plane that cuts the mesh into
                    // several curves adds just one of them, and a plane that misses it adds
                    // nothing.
                    ICurve[] curves = mesh.Section(pl, 0);
                    if (curves.Length > 0)
                    {
                        LinearPath linPath = (LinearPath)curves[0];
                        // The section is offset by the ball radius within the cutting plane; a
                        // null result skips this pass but the loop goes on.
                        ICurve[] offsetted = linPath.QuickOffset(ballToolRadius, pl);
                        if (offsetted != null)
                        {
                            // Odd passes are reversed so neighbours run in opposite directions:
                            // pass 0 forward, pass 1 backward, pass 2 forward, making a zigzag
                            // once vertices are appended end to end.
                            if (i % 2 == 1)
                                offsetted[0].Reverse();

                            points.AddRange(offsetted[0].Vertices);
                        }
                    }
                    // Progress is reported after each pass as i of 50, so the last report before
                    // the path is built is 49 of 50.
                    if (!UpdateProgressAndCheckCanceled(i, 50, Language.getLocalizedString("IDS_ComputeToolpath"), worker, doWorkEventArgs, false))
                        return;
                }

                // No section gave a path: toolPath stays unassigned, as when cancelled.
                if (points.Count == 0)
                    return;

                // Clone keeps the lift off the first path vertex: a first point at (10, 600, 5)
                // gives a lead-in at (10, 600, 25) while the original stays at Z 5.
                Point3D pFirst = (Point3D)points[0].Clone();
                pFirst.Z += 20;
                points.Insert(0, pFirst);
                // The lead-out rises 40 above the last vertex, twice the lead-in's 20, and is
                // cloned for the same reason.
                Point3D pLast = (Point3D)points[points.Count - 1].Clone();
                pLast.Z += 40;
                points.Add(pLast);

                // Assigned only here, after all 50 passes finished without cancellation and gave
                // at least one point.
                toolPath = new LinearPath(points);
            }
        }
    }
}
