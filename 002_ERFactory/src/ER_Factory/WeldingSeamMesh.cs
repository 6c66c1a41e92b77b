/*
 * Draws a weld seam as a tube with an elliptical cross-section that runs along a list of frames
 * recorded from the welding machine's tool point. The width, height, colour, gun-rotation flag and
 * process-data text lists are static, so every seam shares them; LoadDefault_ProcessData fills
 * them from Tag\factory.txt. CalculateWeldingPoints samples the current tool pose, expressed in
 * the owner's frame. Depending on distance and change of direction, it appends that pose or
 * replaces the last one. Every draw override wraps the base mesh drawing between PreDraw, which
 * emits the seam quads with immediate-mode OpenGL, and PostDraw, which undoes its state.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using RobotMath;

using OpenGL;
using Tag_Project;
using Tag_Project.Tag;

using Part;

namespace ER_Factory
{
    //焊缝
    public class WeldingSeamMesh : Mesh
    {
        /// <summary>
        /// Owner of the seam; when it is a CPiece its TagFather_Transformation is the frame the
        /// points are stored in, while null or any other type means identity.
        /// </summary>
        public object _OwnedObject;
        /// <summary>
        /// Recorded poses in the owner's frame; each consecutive pair becomes one tube segment in
        /// PreDraw, so at least two are needed before anything is drawn.
        /// </summary>
        public System.Collections.Generic.List<Transformation> _ListTransformation;

        /// <summary>
        /// Seam width in the same units as the points; it sets one ellipse semi-axis (half of it)
        /// and is also the minimum move before CalculateWeldingPoints records a new point.
        /// </summary>
        public static double _Width = 5;
        /// <summary>
        /// The other ellipse semi-axis is half of this value, so the defaults give a 2.5 by 1.5
        /// cross-section.
        /// </summary>
        public static double _Height = 3;

        /// <summary>
        /// Filled from factory.txt, one entry per matching line in file order, with duplicates
        /// kept.
        /// </summary>
        public static System.Collections.Generic.List<string> _ListWeldOnText = new List<string>();
        public static System.Collections.Generic.List<string> _ListWeldOffText = new List<string>();
        /// <summary>
        /// Read through ColorTranslator.FromHtml, so the value may be a named colour or an HTML hex
        /// form.
        /// </summary>
        public static System.Drawing.Color _Color = System.Drawing.Color.Black;

        /// <summary>
        /// When true, PreDraw takes the cross-section axis from the previous frame's Y axis instead
        /// of a cross product.
        /// </summary>
        public static bool _bBoundGunRotate = false;

        ViewportLayout _viewport;

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="copy">Mesh网格对象</param>
        public WeldingSeamMesh(Mesh copy, object father) : base(copy)
        {
            _OwnedObject = null;
            _ListTransformation = new List<Transformation>();
            _OwnedObject = father;
        }

        /// <summary>
        /// Reads the settings file line by line, matching each key anywhere in the line and taking
        /// the text after the first colon (the whole line if there is none, since IndexOf then
        /// gives -1). Keys that are absent leave the static values as they were. Because strLine is
        /// reassigned on a match, later key tests in the same pass see the cut value rather than
        /// the whole line.
        /// </summary>
        public static void LoadDefault_ProcessData()
        {
            // The path is built from the application's startup folder, and FileMode.Open throws if
            // the file is absent.
            string fileName = System.Windows.Forms.Application.StartupPath + "\\Tag\\factory.txt";

            Encoding encoding = TagEditFrm.GetFileEncoding(fileName);

            FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read);
            System.IO.StreamReader sr = new System.IO.StreamReader(fs, encoding);

            string strLine = "";

            // The lists are cleared so that a reload replaces their contents instead of appending
            // to them.
            _ListWeldOffText.Clear();
            _ListWeldOnText.Clear();

            // The reader, and with it the file, is closed after the last line or a line that
            // fails to parse.
            using (sr)
            while ((strLine = sr.ReadLine()) != null)
            {
                if (strLine.Contains("ColorWeldingSeam"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    _Color = System.Drawing.ColorTranslator.FromHtml(strLine);
                }
                if (strLine.Contains("WidthWeldingSeam"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    _Width = Convert.ToDouble(strLine);
                }
                if (strLine.Contains("HeightWeldingSeam"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    _Height = Convert.ToDouble(strLine);
                }

                if (strLine.Contains("BoundGunRotate"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    // Only the exact text "1" enables the flag; "true" or " 1" leave it false.
                    _bBoundGunRotate = (strLine == "1" ? true : false);
                }
                if (strLine.Contains("welding_process_data_on"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    _ListWeldOnText.Add(strLine);
                }
                if (strLine.Contains("welding_process_data_off"))
                {
                    int pos = strLine.IndexOf(':');
                    strLine = strLine.Substring(pos + 1);
                    _ListWeldOffText.Add(strLine);
                }
            }
        }


        /// <summary>
        /// Appends without any distance or duplicate check; CalculateWeldingPoints does the
        /// filtering.
        /// </summary>
        public void AddPoint(Transformation pt)
        {
            _ListTransformation.Add(pt);
        }

        /// <summary>
        /// Replaces the newest pose; an empty list stays empty, but the main viewport is still
        /// asked to repaint.
        /// </summary>
        public void ChangeLastPoint(Transformation pt)
        {
            if (_ListTransformation.Count > 0)
            {
                _ListTransformation[_ListTransformation.Count - 1] = pt;
            }
            FactoryFrm.gRoboxFram.viewportLayout1.Invalidate();
        }

        public void ClearPoints()
        {
            _ListTransformation.Clear();
        }

        public ViewportLayout Viewport { get => _viewport; set => _viewport = value; }
        /// <summary>
        /// Frame that recorded poses are relative to: the owning CPiece's tag-father
        /// transformation, or identity otherwise.
        /// </summary>
        public Transformation Fahter_Transformation
        {
            get
            {
                if (_OwnedObject == null)
                {
                    return new Identity();
                }
                else if (_OwnedObject is CPiece)
                {
                    CPiece piece = (CPiece)_OwnedObject;
                    return piece.TagFather_Transformation;
                }
                else
                {
                    return new Identity();
                }
            }
        }

        /// <summary>
        /// Does nothing unless the global welding machine and its controller exist. The first
        /// sample is always kept. After that, a sample within _Width of the last point is dropped
        /// unless bLastOne is set. With one point a farther sample is appended; with two or more it
        /// is appended only if the direction turns by more than 1.2 degrees, otherwise it moves the
        /// last point. For example, with the last two points at (0,0,0) and (5,0,0) and a sample at
        /// (11,0,0), the angle is 0 and the last point becomes (11,0,0); a sample at (11,1,0) turns
        /// by about 9.5 degrees and is appended.
        /// </summary>
        public void CalculateWeldingPoints(bool bLastOne = false)
        {
            if (FactoryFrm.gRoboxFram._WeldingMachine != null)
            {
                if (FactoryFrm.gRoboxFram._WeldingMachine._Controller != null)
                {
                    Transformation tranf_inv = new Identity();
                    // The owner's matrix is copied into a fresh Identity before Invert, so the
                    // owner's own transformation is not inverted in place.
                    tranf_inv.Matrix = this.Fahter_Transformation.Matrix;
                    tranf_inv.Invert();

                    // The light is placed at the translation column of the tool matrix as it
                    // stands before Kinematic runs on the current angles.
                    FactoryFrm.gRoboxFram.viewportLayout1.Light8.Position = new Point3D(FactoryFrm.gRoboxFram._WeldingMachine._Transf_Tcp_World.Matrix[0, 3], FactoryFrm.gRoboxFram._WeldingMachine._Transf_Tcp_World.Matrix[1, 3], FactoryFrm.gRoboxFram._WeldingMachine._Transf_Tcp_World.Matrix[2, 3]);
                    FactoryFrm.gRoboxFram._WeldingMachine._Controller.Kinematic(FactoryFrm.gRoboxFram._WeldingMachine._Cur_Angle);
                    Transformation new_PtOfTransformation = new Identity();

                    // Composing the inverse owner frame with the world tool pose gives the tool
                    // pose in the owner's frame, matching how the points are stored.
                    new_PtOfTransformation = tranf_inv * FactoryFrm.gRoboxFram._WeldingMachine._Transf_Tcp_World;
                    int pointCount = this._ListTransformation.Count;
                    if (pointCount == 0)
                    {
                        AddPoint(new_PtOfTransformation);
                    }
                    else
                    {
                        Transformation lastTrans = this._ListTransformation[pointCount - 1];

                        // Only positions are compared; a pure change of tool orientation never
                        // adds a point.
                        var distance_move = CRobotMath.PtOfTransformation(lastTrans).DistanceTo(CRobotMath.PtOfTransformation(new_PtOfTransformation));
                        double subang = 0;

                        if (distance_move > _Width)
                        {
                            //create
                            if (pointCount == 1)
                            {

                                AddPoint(new_PtOfTransformation);
                            }
                            if (pointCount >= 2)
                            {
                                Vector3D vs = new Vector3D(CRobotMath.PtOfTransformation(this._ListTransformation[pointCount - 2]), CRobotMath.PtOfTransformation(this._ListTransformation[pointCount - 1]));
                                vs.Normalize();
                                Vector3D Ve = new Vector3D(CRobotMath.PtOfTransformation(this._ListTransformation[pointCount - 1]), CRobotMath.PtOfTransformation(new_PtOfTransformation));
                                Ve.Normalize();
                                subang = Vector3D.AngleBetween(vs, Ve);

                                // 1.2 degrees is about 0.0209 rad; smaller turns count as a
                                // straight run and stretch the last segment instead of adding a
                                // vertex.
                                if (subang > 1.2 / 180 * System.Math.PI)
                                {
                                    AddPoint(new_PtOfTransformation);
                                }
                                else
                                {
                                    ChangeLastPoint(new_PtOfTransformation);
                                }

                            }
                        }

                        else if (bLastOne == true)
                        {
                            AddPoint(new_PtOfTransformation);
                        }

                    }


                }
            }
        }
        /// <summary>
        /// Emits one tube segment per consecutive pair of poses with immediate-mode quads, after
        /// enabling the depth test and pushing a matrix that PostDraw pops.
        /// </summary>
        private void PreDraw(float screenToWorld)
        {
            gl.Enable(gl.DEPTH_TEST);
            gl.PushMatrix();


            int nCount = this._ListTransformation.Count;


            for (int i = 1; i < nCount; i++)
            {
                // Each segment has its own try block, so a failing segment is skipped while the
                // others are still drawn.
                try
                {
                    Vector3D Axis_Along = new Vector3D(CRobotMath.PtOfTransformation(this._ListTransformation[i - 1]), CRobotMath.PtOfTransformation(this._ListTransformation[i])); ;
                    Axis_Along.Normalize();


                    //----放置
                    Vector3D newXAxis = CRobotMath.VzOfTransformation(this._ListTransformation[i - 1]); ;
                    newXAxis.Normalize();

                    // The cross-section axis is the previous frame's Z axis, switched to its Y
                    // axis when Z lies along the segment, because a parallel axis would make the
                    // cross product below zero.
                    if (Vector3D.AreParallel(Axis_Along, newXAxis))
                    {
                        newXAxis = CRobotMath.VyOfTransformation(this._ListTransformation[i - 1]);
                        newXAxis.Normalize();
                    }


                    // Perpendicular to both the segment direction and the chosen axis, which gives
                    // the second in-plane axis of the cross-section.
                    Vector3D axis_cross_w = Vector3D.Cross(newXAxis, Axis_Along);


                    if (_bBoundGunRotate)
                    {

                        axis_cross_w = CRobotMath.VyOfTransformation(this._ListTransformation[i - 1]);

                    }

                    // Both end planes use the same two axes taken from the segment's first frame,
                    // so the two ellipses have one orientation.
                    Plane p = new Plane(CRobotMath.PtOfTransformation(this._ListTransformation[i - 1]) - Axis_Along * _Width / 2, axis_cross_w, newXAxis);
                    
                    Plane p2 = new Plane(CRobotMath.PtOfTransformation(this._ListTransformation[i]) + Axis_Along * _Width / 2, axis_cross_w, newXAxis);


                    Ellipse ep = new Ellipse(p, CRobotMath.PtOfTransformation(this._ListTransformation[i - 1]), _Width / 2, _Height / 2);
                    Ellipse ep2 = new Ellipse(p2, CRobotMath.PtOfTransformation(this._ListTransformation[i]), _Width / 2, _Height / 2);
                    // Twenty steps of PI/10 cover the full turn, and each quad joins the same
                    // angle on both ellipses to form one strip of the tube wall.
                    for (int j = 0; j < 20; j++)
                    {
                        Point3D t1 = ep.PointAt(j * System.Math.PI / 10);
                        Point3D t2 = ep2.PointAt(j * System.Math.PI / 10);
                        Point3D t3 = ep2.PointAt((j + 1) * System.Math.PI / 10);
                        Point3D t4 = ep.PointAt((j + 1) * System.Math.PI / 10);

                        gl.Begin(gl.QUADS);
                        gl.Vertex3d(t1.X, t1.Y, t1.Z);
                        gl.Vertex3d(t2.X, t2.Y, t2.Z);
                        gl.Vertex3d(t3.X, t3.Y, t3.Z);
                        gl.Vertex3d(t4.X, t4.Y, t4.Z);
                        gl.Vertex3d(t1.X, t1.Y, t1.Z);
                        gl.End();//绘制结束
                    }
                }
                catch (Exception)
                {

                }
            }
        }

        /// <summary>
        /// Must follow PreDraw: it pops the matrix PreDraw pushed, turns the depth test off and
        /// sets the depth range to 0.001..1.
        /// </summary>
        private void PostDraw()
        {

            gl.PopMatrix();
            gl.Disable(gl.DEPTH_TEST);
            gl.DepthRange(0.001, 1.0);
        }


        /// <summary>
        /// The seam quads are emitted before the base mesh draws, inside the same pushed matrix and
        /// depth-test state.
        /// </summary>
        protected override void DrawSelected(DrawParams drawParams)
        {
            PreDraw(drawParams.ScreenToWorld);

            base.DrawSelected(drawParams);
            PostDraw();
        }

        /// <summary>
        /// The selection pass is wrapped the same way.
        /// </summary>
        protected override void DrawForSelection(DrawParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.DrawForSelection(data);
            PostDraw();
        }

        /// <summary>
        /// The normal shaded draw pass is wrapped the same way.
        /// </summary>
        protected override void Draw(DrawParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.Draw(data);
            PostDraw();
        }


        protected override void DrawWireframe(DrawParams drawParams)
        {
            PreDraw(drawParams.ScreenToWorld);
            base.DrawWireframe(drawParams);
            PostDraw();
        }

        /// <summary>
        /// In the render pass the seam is drawn the same way.
        /// </summary>
        protected override void Render(RenderParams data)
        {
            PreDraw(data.ScreenToWorld);
            base.Render(data);
            PostDraw();
        }

        /// <summary>
        /// The silhouette pass also re-emits the seam quads before the base silhouettes.
        /// </summary>
        protected override void DrawSilhouettes(DrawSilhouettesParams drawSilhouettesParams)
        {
            PreDraw(drawSilhouettesParams.ScreenToWorld);
            base.DrawSilhouettes(drawSilhouettesParams);
            PostDraw();
        }
    } //class WeldingSeamMesh
}
