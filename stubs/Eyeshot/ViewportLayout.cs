// Stand-in for devDept Eyeshot (CAD engine and renderer): the ViewportLayout control - holds the scene and camera, paints a plain background and the overlay texts (no 3D), answers projections and picking from the camera and the entities' geometry, moves the camera and the object manipulator with the mouse, selects, animates and runs work units.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public class ViewportLayout : UserControl
    {
        public class SelectionChangedEventArgs : EventArgs { }

        public class CameraMoveEventArgs : EventArgs { }

        public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);

        public delegate void CameraMoveEventHandler(object sender, CameraMoveEventArgs e);

        public event SelectionChangedEventHandler SelectionChanged;
        public event CameraMoveEventHandler CameraMoveBegin;
        public event CameraMoveEventHandler CameraMoveEnd;
        public event WorkCompletedEventHandler WorkCompleted;

        ObjectManipulator objectManipulator;
        ToolBar toolBar;
        Timer animationTimer;
        Timer cameraTimer;
        int frameNumber;

        // Mouse interaction state.
        Point downLocation;
        Point lastLocation;
        MouseButtons dragButton = MouseButtons.None;
        bool cameraMoving;
        int manipulatorHandle = -1;

        public ViewportLayout()
        {
            Entities = new EntityList(this);
            Viewports = new List<Viewport> { new Viewport(this, DefaultCamera()) };
            ObjectManipulator = new ObjectManipulator();
            ToolBar = new ToolBar(ToolBar.positionType.HorizontalTopCenter, true, new ToolBarButton[]
            {
                new HomeToolBarButton("Home", ToolBarButton.styleType.PushButton, true),
                new MagnifyingGlassToolBarButton("Magnifying Glass", ToolBarButton.styleType.ToggleButton, true),
                new ZoomWindowToolBarButton("Zoom Window", ToolBarButton.styleType.ToggleButton, true),
                new ZoomToolBarButton("Zoom", ToolBarButton.styleType.ToggleButton, true),
                new PanToolBarButton("Pan", ToolBarButton.styleType.ToggleButton, true),
                new RotateToolBarButton("Rotate", ToolBarButton.styleType.ToggleButton, true),
                new ZoomFitToolBarButton("Zoom Fit", ToolBarButton.styleType.PushButton, true)
            });
            DoubleBuffered = true;
            BackColor = Color.FromArgb(220, 225, 235);
        }

        static Camera DefaultCamera()
        {
            Camera c = new Camera(Point3D.Origin, 500, new Quaternion(0, 0, 0, 1), projectionType.Perspective, 50, 1, false);
            c.Rotation = ViewRotation(viewType.Trimetric);
            return c;
        }

        /// <summary>Sets up the viewports: one, with the default camera.</summary>
        public void InitializeViewports()
        {
            Viewports.Clear();
            Viewports.Add(new Viewport(this, DefaultCamera()));
        }

        #region Scene

        public EntityList Entities { get; }
        public BlockDictionary Blocks { get; } = new BlockDictionary();
        public LayerList Layers { get; } = new LayerList();
        public MaterialDictionary Materials { get; } = new MaterialDictionary();
        public LabelList Labels { get; } = new LabelList();
        public List<Viewport> Viewports { get; }
        /// <summary>
        /// Always the first viewport's camera in this stub, and projection, picking and mouse moves
        /// also use only Viewports[0]; Eyeshot works with the active viewport of a multi-viewport
        /// layout.
        /// </summary>
        public Camera Camera => Viewports[0].Camera;
        public Grid Grid { get; } = new Grid();
        public BoundingBox BoundingBox { get; } = new BoundingBox();
        public Light Light8 { get; } = new Light();
        public ClippingPlane ClippingPlane1 { get; } = new ClippingPlane();
        public DisplayModeSettingsRendered Rendered { get; } = new DisplayModeSettingsRendered();
        public ProgressBar ProgressBar { get; } = new ProgressBar();
        public OriginSymbol OriginSymbol { get; } = new OriginSymbol();

        public actionType ActionMode { get; set; }
        public displayType DisplayMode { get; set; } = displayType.Rendered;
        public selectionFilterType SelectionFilterMode { get; set; } = selectionFilterType.Entity;
        public Color SelectionColor { get; set; } = Color.Yellow;
        public bool AnimateCamera { get; set; }
        public int AnimateCameraDuration { get; set; } = 500;
        public bool ShowFps { get; set; }
        public int MinimumFramerate { get; set; }
        public bool AntiAliasing { get; set; }
        public int SmallSize { get; set; }
        public bool ShowVertices { get; set; }
        /// <summary>Side of the square around the mouse in which curves are picked, in pixels.</summary>
        public int PickBoxSize { get; set; } = 8;

        /// <summary>Drawing context of the overlay (draws nothing).</summary>
        public RenderContextBase renderContext { get; } = new RenderContextBase();

        public ObjectManipulator ObjectManipulator
        {
            get { return objectManipulator; }
            set
            {
                objectManipulator = value;
                objectManipulator.Owner = this;
            }
        }

        public ToolBar ToolBar
        {
            get { return toolBar; }
            set
            {
                toolBar = value;
                toolBar.ViewportSize = ClientSize;
            }
        }

        #endregion

        #region Projection

        /// <summary>Screen position (pixels, y from the bottom edge) and depth of a world point.</summary>
        public Point3D WorldToScreen(Point3D p) => WorldToScreen(p.X, p.Y, p.Z);

        public Point3D WorldToScreen(double x, double y, double z)
        {
            double sx, sy, depth;
            Viewports[0].Project(ClientSize.Height, x, y, z, out sx, out sy, out depth);
            return new Point3D(sx, sy, depth);
        }

        void MouseRay(Point mouse, out Point3D origin, out Vector3D direction)
            => Viewports[0].Ray(mouse.X, ClientSize.Height - mouse.Y, ClientSize.Height, out origin, out direction);

        /// <summary>Point of the plane on the line of the mouse (also behind the eye); false when the view is parallel to the plane.</summary>
        public bool ScreenToPlane(Point mousePosition, Plane plane, out Point3D point)
        {
            Point3D o;
            Vector3D d;
            MouseRay(mousePosition, out o, out d);
            double den = Vector3D.Dot(d, plane.AxisZ);
            // A ray along the plane gives the ray's origin projected onto the plane.
            point = o - plane.AxisZ * plane.DistanceTo(o);
            if (Math.Abs(den) < 1e-12)
                return false;
            point = o + d * (-plane.DistanceTo(o) / den);
            return true;
        }

        /// <summary>World point of the nearest entity surface or curve under the mouse, or null.</summary>
        public Point3D ScreenToWorld(Point mousePosition)
        {
            Hit hit = Pick(mousePosition, Entities, new Identity(), false);
            return hit?.Point;
        }

        #endregion

        #region Picking

        class Hit
        {
            internal int Index;
            internal double Distance;
            internal Point3D Point;
        }

        /// <summary>Index, in the current level's entities, of the nearest entity under the mouse; -1 if none.</summary>
        public int GetEntityUnderMouseCursor(Point mousePosition, bool firstOnly = false)
        {
            Hit hit = Pick(mousePosition, Entities.CurrentEntities, Entities.CurrentTransformation, true);
            return hit == null ? -1 : hit.Index;
        }

        Hit Pick(Point mouse, IList<Entity> level, Transformation t, bool selectableOnly)
        {
            Point3D o;
            Vector3D d;
            MouseRay(mouse, out o, out d);
            Hit best = null;
            for (int i = 0; i < level.Count; i++)
            {
                Entity e = level[i];
                if (!e.Visible || !Layers.IsVisible(e.LayerName) || (selectableOnly && !e.Selectable))
                    continue;
                double dist = HitDistance(e, t, mouse, o, d);
                if (dist < double.MaxValue && (best == null || dist < best.Distance))
                    best = new Hit { Index = i, Distance = dist, Point = o + d * dist };
            }
            return best;
        }

        /// <summary>Distance along the mouse ray to the entity (its faces, or its wires within the pick box); MaxValue if missed.</summary>
        double HitDistance(Entity e, Transformation t, Point mouse, Point3D o, Vector3D d)
        {
            BlockReference br = e as BlockReference;
            if (br != null)
            {
                Block b;
                if (!Blocks.TryGetValue(br.BlockName, out b))
                    return double.MaxValue;
                Transformation inner = t * br.BlockToParent(Blocks);
                double min = double.MaxValue;
                foreach (Entity child in b.Entities)
                    if (child.Visible)
                        min = Math.Min(min, HitDistance(child, inner, mouse, o, d));
                return min;
            }
            if (e is IFace && !RayHitsBox(o, d, t, e.BoxMin, e.BoxMax))
                return double.MaxValue;
            double best = double.MaxValue;
            int count = 0;
            foreach (Point3D[] tri in e.PickFaces())
            {
                double dist = RayTriangle(o, d, t * tri[0], t * tri[1], t * tri[2]);
                if (dist < double.MaxValue)
                {
                    count++;
                    best = Math.Min(best, dist);
                }
            }
            if (e.EvenOddFaces && count % 2 == 0)
                best = double.MaxValue;
            Point2D m = new Point2D(mouse.X, ClientSize.Height - mouse.Y);
            foreach (Point3D[] wire in e.PickWires())
                for (int i = 1; i < wire.Length; i++)
                {
                    Point3D a = t * wire[i - 1], b = t * wire[i];
                    Point3D sa = WorldToScreen(a), sb = WorldToScreen(b);
                    Vector2D ab = Vector2D.Subtract(sb, sa);
                    double len2 = ab.X * ab.X + ab.Y * ab.Y;
                    double f = len2 == 0 ? 0 : Math.Max(0, Math.Min(1, ((m.X - sa.X) * ab.X + (m.Y - sa.Y) * ab.Y) / len2));
                    if (Point2D.Distance(m, sa + ab * f) <= PickBoxSize / 2.0)
                        best = Math.Min(best, Vector3D.Dot(new Vector3D(o, a + (b - a) * f), d));
                }
            return best;
        }

        /// <summary>Whether the ray meets the world box around the transformed local box (a quick reject).</summary>
        static bool RayHitsBox(Point3D o, Vector3D d, Transformation t, Point3D min, Point3D max)
        {
            if (min.X > max.X)
                return false;
            BoxBuilder box = new BoxBuilder();
            foreach (double x in new[] { min.X, max.X })
                foreach (double y in new[] { min.Y, max.Y })
                    foreach (double z in new[] { min.Z, max.Z })
                        box.Add(t * new Point3D(x, y, z));
            double pad = 1e-9 * Math.Max(1, box.Min.DistanceTo(box.Max));
            double t0 = 0, t1 = double.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                double lo = box.Min[i] - pad, hi = box.Max[i] + pad;
                if (Math.Abs(d[i]) < 1e-15)
                {
                    if (o[i] < lo || o[i] > hi)
                        return false;
                    continue;
                }
                double a = (lo - o[i]) / d[i], b = (hi - o[i]) / d[i];
                t0 = Math.Max(t0, Math.Min(a, b));
                t1 = Math.Min(t1, Math.Max(a, b));
            }
            return t0 <= t1;
        }

        /// <summary>Möller-Trumbore: distance along the ray, or MaxValue.</summary>
        static double RayTriangle(Point3D o, Vector3D d, Point3D a, Point3D b, Point3D c)
        {
            Vector3D e1 = new Vector3D(a, b), e2 = new Vector3D(a, c);
            Vector3D p = Vector3D.Cross(d, e2);
            double det = Vector3D.Dot(e1, p);
            if (Math.Abs(det) < 1e-15)
                return double.MaxValue;
            Vector3D s = new Vector3D(a, o);
            double u = Vector3D.Dot(s, p) / det;
            if (u < 0 || u > 1)
                return double.MaxValue;
            Vector3D q = Vector3D.Cross(s, e1);
            double v = Vector3D.Dot(d, q) / det;
            if (v < 0 || u + v > 1)
                return double.MaxValue;
            double t = Vector3D.Dot(e2, q) / det;
            return t >= 0 ? t : double.MaxValue;
        }

        /// <summary>
        /// Triangles of a face entity of the current level hit under the mouse, nearest first.
        /// FaceIndex is the mesh's index in GetPolygonMeshes.
        /// </summary>
        public IList<HitTriangle> FindClosestTriangle(IFace entity, Point mousePosition)
        {
            Point3D o;
            Vector3D d;
            MouseRay(mousePosition, out o, out d);
            Transformation t = Entities.CurrentTransformation;
            List<HitTriangle> hits = new List<HitTriangle>();
            Mesh[] meshes = entity.GetPolygonMeshes();
            for (int f = 0; f < meshes.Length; f++)
                for (int i = 0; i < meshes[f].Triangles.Length; i++)
                {
                    IndexTriangle tri = meshes[f].Triangles[i];
                    Point3D[] v = meshes[f].Vertices;
                    double dist = RayTriangle(o, d, t * v[tri.V1], t * v[tri.V2], t * v[tri.V3]);
                    if (dist < double.MaxValue)
                        hits.Add(new HitTriangle { FaceIndex = f, TriangleIndex = i, Distance = dist, IntersectionPoint = o + d * dist });
                }
            return hits.OrderBy(h => h.Distance).ToList();
        }

        /// <summary>Number of triangles hit under the mouse; the nearest hit's world point and triangle index are returned.</summary>
        public int FindClosestTriangle(IFace entity, Point mousePosition, out Point3D intersectionPoint, out int triangleIndex)
        {
            IList<HitTriangle> hits = FindClosestTriangle(entity, mousePosition);
            intersectionPoint = hits.Count > 0 ? hits[0].IntersectionPoint : null;
            triangleIndex = hits.Count > 0 ? hits[0].TriangleIndex : -1;
            return hits.Count;
        }

        #endregion

        #region Camera

        /// <summary>Camera rotation of a standard view.</summary>
        static Quaternion ViewRotation(viewType view)
        {
            Vector3D back;
            switch (view)
            {
                case viewType.Top: return Quaternion.FromAxes(Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ);
                case viewType.Bottom: return Quaternion.FromAxes(Vector3D.AxisX, -Vector3D.AxisY, -Vector3D.AxisZ);
                case viewType.Front: back = -Vector3D.AxisY; break;
                case viewType.Back: back = Vector3D.AxisY; break;
                case viewType.Left: back = -Vector3D.AxisX; break;
                case viewType.Right: back = Vector3D.AxisX; break;
                case viewType.Isometric: back = new Vector3D(-1, -1, 1); break;
                default: back = new Vector3D(-0.6, -1, 0.8); break;
            }
            back.Normalize();
            Vector3D up = Vector3D.AxisZ - back * Vector3D.Dot(Vector3D.AxisZ, back);
            up.Normalize();
            return Quaternion.FromAxes(Vector3D.Cross(up, back), up, back);
        }

        public void SetView(viewType view) => SetView(view, false, false);

        /// <summary>Turns the camera to a standard view, optionally fitting the scene.</summary>
        public void SetView(viewType view, bool zoomFit, bool animate)
        {
            Camera target = Camera.Copy();
            target.Rotation = ViewRotation(view);
            if (zoomFit)
                Fit(target);
            MoveCamera(target, animate);
        }

        /// <summary>Frames the scene (or BoundingBox when OverrideSceneExtents is set).</summary>
        public void ZoomFit()
        {
            Camera target = Camera.Copy();
            Fit(target);
            MoveCamera(target, AnimateCamera);
        }

        void Fit(Camera camera)
        {
            Point3D min = BoundingBox.Min, max = BoundingBox.Max;
            if (!BoundingBox.OverrideSceneExtents)
            {
                BoxBuilder box = new BoxBuilder();
                foreach (Entity e in Entities.Where(x => x.Visible))
                    e.AddToBox(box, new Identity(), Blocks);
                min = box.Min;
                max = box.Max;
            }
            if (min.X > max.X)
                return;
            double radius = Math.Max(min.DistanceTo(max) / 2, 1e-6);
            double aspect = Math.Min(1, (double)Math.Max(1, ClientSize.Width) / Math.Max(1, ClientSize.Height));
            double halfAngle = Math.Atan(Math.Tan(camera.FocalLength * Math.PI / 360) * aspect) / camera.ZoomFactor;
            camera.Target = (min + max) / 2;
            camera.Distance = radius / Math.Sin(halfAngle);
        }

        /// <summary>Zooms so that the screen rectangle between two corners fills the view.</summary>
        public void ZoomWindow(Point corner1, Point corner2)
        {
            Point center = new Point((corner1.X + corner2.X) / 2, (corner1.Y + corner2.Y) / 2);
            double w = Math.Max(1, Math.Abs(corner2.X - corner1.X)), h = Math.Max(1, Math.Abs(corner2.Y - corner1.Y));
            double factor = Math.Max(w / Math.Max(1, ClientSize.Width), h / Math.Max(1, ClientSize.Height));
            Camera target = Camera.Copy();
            double wpp = Viewports[0].WorldPerPixel(ClientSize.Height);
            target.Target = Camera.Target + Camera.AxisX * ((center.X - ClientSize.Width / 2.0) * wpp) - Camera.AxisY * ((center.Y - ClientSize.Height / 2.0) * wpp);
            target.Distance = Camera.Distance * factor;
            MoveCamera(target, AnimateCamera);
        }

        /// <summary>A copy of the current camera.</summary>
        public void SaveView(out Camera camera)
        {
            camera = Camera.Copy();
        }

        /// <summary>Moves to a saved camera (animated over AnimateCameraDuration when AnimateCamera is set).</summary>
        public void RestoreView(Camera camera) => MoveCamera(camera.Copy(), AnimateCamera);

        /// <summary>Recomputes the clipping range (the stand-in's range follows the camera distance).</summary>
        public void AdjustNearAndFarPlanes() { }

        void MoveCamera(Camera target, bool animate)
        {
            if (cameraTimer != null && cameraTimer.Enabled)
            {
                // A new move cuts the running animation short: that one ends here.
                cameraTimer.Stop();
                CameraMoveEnd?.Invoke(this, new CameraMoveEventArgs());
            }
            if (!animate || AnimateCameraDuration <= 0)
            {
                Viewports[0].Camera = target;
                Invalidate();
                return;
            }
            Camera start = Camera.Copy();
            DateTime began = DateTime.Now;
            CameraMoveBegin?.Invoke(this, new CameraMoveEventArgs());
            cameraTimer = new Timer { Interval = 15 };
            cameraTimer.Tick += (s, e) =>
            {
                double f = Math.Min(1, (DateTime.Now - began).TotalMilliseconds / AnimateCameraDuration);
                Camera c = target.Copy();
                c.Target = start.Target + (target.Target - start.Target) * f;
                c.Distance = start.Distance + (target.Distance - start.Distance) * f;
                c.ZoomFactor = start.ZoomFactor + (target.ZoomFactor - start.ZoomFactor) * f;
                c.Rotation = Slerp(start.Rotation, target.Rotation, f);
                Viewports[0].Camera = c;
                Invalidate();
                if (f >= 1)
                {
                    ((Timer)s).Stop();
                    Viewports[0].Camera = target;
                    CameraMoveEnd?.Invoke(this, new CameraMoveEventArgs());
                }
            };
            cameraTimer.Start();
        }

        /// <summary>A disposed viewport animates no more.</summary>
        protected override void Dispose(bool disposing)
        {
            animationTimer?.Stop();
            cameraTimer?.Stop();
            base.Dispose(disposing);
        }

        static Quaternion Slerp(Quaternion a, Quaternion b, double f)
        {
            double dot = a.X * b.X + a.Y * b.Y + a.Z * b.Z + a.W * b.W;
            double s = dot < 0 ? -1 : 1;
            dot = Math.Abs(dot);
            double wa = 1 - f, wb = f;
            if (dot < 0.9995)
            {
                double th = Math.Acos(dot);
                wa = Math.Sin((1 - f) * th) / Math.Sin(th);
                wb = Math.Sin(f * th) / Math.Sin(th);
            }
            return new Quaternion(wa * a.X + s * wb * b.X, wa * a.Y + s * wb * b.Y, wa * a.Z + s * wb * b.Z, wa * a.W + s * wb * b.W);
        }

        void Orbit(int dx, int dy)
        {
            Transformation r = new Transformation();
            r.Rotation(-dx * 0.01, Vector3D.AxisZ, Camera.Target);
            Transformation r2 = new Transformation();
            r2.Rotation(-dy * 0.01, Camera.AxisX, Camera.Target);
            Transformation all = r2 * r;
            Camera.Rotation = Quaternion.FromAxes(Unit(all * Camera.AxisX), Unit(all * Camera.AxisY), Unit(all * Camera.AxisZ));
        }

        static Vector3D Unit(Vector3D v)
        {
            v.Normalize();
            return v;
        }

        void Pan(int dx, int dy)
        {
            double wpp = Viewports[0].WorldPerPixel(ClientSize.Height);
            Camera.Target = Camera.Target - Camera.AxisX * (dx * wpp) + Camera.AxisY * (dy * wpp);
        }

        void Zoom(double steps) => Camera.Distance *= Math.Pow(0.9, steps);

        #endregion

        #region Drawing

        System.Drawing.Graphics overlay;

        /// <summary>
        /// Writes text on the overlay of the frame being painted; (x, y) counts from the bottom
        /// left of the view, and the alignment says which point of the text sits there.
        /// </summary>
        public void DrawText(int x, int y, string text, Font font, Color color, ContentAlignment alignment)
        {
            if (overlay == null)
                return;
            Size size = TextRenderer.MeasureText(text, font);
            string a = alignment.ToString();
            int left = x - (a.EndsWith("Center") ? size.Width / 2 : a.EndsWith("Right") ? size.Width : 0);
            int top = ClientSize.Height - y - (a.StartsWith("Bottom") ? size.Height : a.StartsWith("Middle") ? size.Height / 2 : 0);
            TextRenderer.DrawText(overlay, text, font, new Point(left, top), color);
        }

        /// <summary>Hook drawn over the scene.</summary>
        protected virtual void DrawOverlay(DrawSceneParams myParams) { }

        /// <summary>
        /// Draws a frame: every visible block reference is placed (MoveTo) as the scene is walked,
        /// then the overlay is drawn. No 3D pixels are produced.
        /// </summary>
        public void PaintBackBuffer()
        {
            DrawSceneParams p = new DrawSceneParams { ScreenToWorld = (float)Viewports[0].WorldPerPixel(ClientSize.Height) };
            foreach (BlockReference br in VisibleBlockReferences(Entities.ToList(), 0))
                br.MoveTo(p);
            DrawOverlay(p);
        }

        /// <summary>Shows the back buffer (nothing to show).</summary>
        public void SwapBuffers() { }

        IEnumerable<BlockReference> VisibleBlockReferences(IEnumerable<Entity> level, int depth)
        {
            foreach (BlockReference br in level.OfType<BlockReference>())
            {
                if (!br.Visible || !Layers.IsVisible(br.LayerName))
                    continue;
                yield return br;
                Block b;
                if (depth < 32 && Blocks.TryGetValue(br.BlockName, out b))
                    foreach (BlockReference inner in VisibleBlockReferences(b.Entities.ToList(), depth + 1))
                        yield return inner;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Only the background and the toolbar buttons are painted here, as boxes showing the
            // button image or the first two letters of its name; the entities, grid, origin symbol
            // and labels are never drawn in this stub, unlike Eyeshot, which renders the scene.
            e.Graphics.Clear(BackColor);
            foreach (KeyValuePair<ToolBarButton, Rectangle> b in ToolBar.Layout())
            {
                Rectangle r = Rectangle.Inflate(b.Value, -1, -1);
                e.Graphics.FillRectangle(b.Key.Pushed ? Brushes.LightSteelBlue : Brushes.WhiteSmoke, r);
                e.Graphics.DrawRectangle(Pens.Gray, r);
                if (b.Key.Image != null)
                    e.Graphics.DrawImage(b.Key.Image, Rectangle.Inflate(r, -3, -3));
                else if (!string.IsNullOrEmpty(b.Key.Name))
                    TextRenderer.DrawText(e.Graphics, b.Key.Name.Substring(0, Math.Min(2, b.Key.Name.Length)), Font, r, Color.DimGray);
            }
            if (!DesignMode)
            {
                overlay = e.Graphics;
                try { PaintBackBuffer(); }
                finally { overlay = null; }
            }
            base.OnPaint(e);
        }

        protected override void OnResize(EventArgs e)
        {
            ToolBar.ViewportSize = ClientSize;
            base.OnResize(e);
        }

        /// <summary>Prepares the manipulator and other interface elements for drawing (nothing to prepare).</summary>
        public void CompileUserInterfaceElements() { }

        /// <summary>Image of a region of the viewport: the plain background.</summary>
        public Bitmap RenderToBitmap(Rectangle region, int scale, bool transparentBackground, bool drawOverlay)
        {
            // In this stub the bitmap holds only the cleared background and drawOverlay is
            // ignored, unlike Eyeshot, which renders the scene into the image.
            Bitmap bmp = new Bitmap(Math.Max(1, region.Width * scale), Math.Max(1, region.Height * scale));
            using (System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp))
                g.Clear(transparentBackground ? Color.Transparent : BackColor);
            return bmp;
        }

        #endregion

        #region Animation and work units

        /// <summary>Every interval milliseconds, animates the block references (Animate) and redraws (Invalidate).</summary>
        public void StartAnimation(int interval)
        {
            StopAnimation();
            animationTimer = new Timer { Interval = Math.Max(1, interval) };
            animationTimer.Tick += (s, e) =>
            {
                frameNumber++;
                foreach (BlockReference br in VisibleBlockReferences(Entities.ToList(), 0).ToList())
                    br.AnimateFrame(frameNumber);
                Invalidate();
            };
            animationTimer.Start();
        }

        public void StopAnimation()
        {
            animationTimer?.Stop();
            animationTimer = null;
        }

        /// <summary>Runs a work unit now, on this thread.</summary>
        public void DoWork(WorkUnit workUnit)
        {
            workUnit.Run(new BackgroundWorker(), new DoWorkEventArgs(null));
            workUnit.Complete(this);
        }

        /// <summary>Runs a work unit on a background thread; on completion WorkCompleted is raised on the UI thread.</summary>
        public void StartWork(WorkUnit workUnit)
        {
            BackgroundWorker worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += (s, e) => workUnit.Run(worker, e);
            worker.RunWorkerCompleted += (s, e) =>
            {
                if (e.Error != null)
                    throw new EyeshotException(e.Error.Message);
                workUnit.Complete(this);
                WorkCompleted?.Invoke(this, new WorkCompletedEventArgs(workUnit));
            };
            worker.RunWorkerAsync();
        }

        #endregion

        #region Mouse

        static bool IsPickMode(actionType a)
            => a == actionType.SelectByPick || a == actionType.SelectVisibleByPick || a == actionType.SelectVisibleByPickDynamic || a == actionType.SelectVisibleByPickLabel;

        static bool IsBoxMode(actionType a)
            => a == actionType.SelectVisibleByBox || a == actionType.SelectByBoxEnclosed || a == actionType.ZoomWindow;

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            downLocation = lastLocation = e.Location;
            dragButton = e.Button;
            ToolBarButton button = ToolBar.ButtonAt(e.Location);
            if (e.Button == MouseButtons.Left && button != null)
            {
                dragButton = MouseButtons.None;
                button.Press(this);
                Invalidate();
            }
            else if (e.Button == MouseButtons.Left && ObjectManipulator.Visible && (manipulatorHandle = ManipulatorHandleAt(e.Location)) >= 0)
            {
            }
            else if (e.Button == MouseButtons.Left && IsPickMode(ActionMode))
                PickSelect(e.Location, (ModifierKeys & Keys.Control) != 0);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            int dx = e.X - lastLocation.X, dy = e.Y - lastLocation.Y;
            if (dragButton != MouseButtons.None && (dx != 0 || dy != 0))
            {
                if (manipulatorHandle >= 0)
                    DragManipulator(lastLocation, e.Location);
                else if (dragButton == MouseButtons.Middle || (dragButton == MouseButtons.Left && (ActionMode == actionType.Rotate || ActionMode == actionType.Pan || ActionMode == actionType.Zoom)))
                {
                    if (!cameraMoving)
                    {
                        cameraMoving = true;
                        CameraMoveBegin?.Invoke(this, new CameraMoveEventArgs());
                    }
                    if (ActionMode == actionType.Pan || (dragButton == MouseButtons.Middle && (ModifierKeys & Keys.Control) != 0))
                        Pan(dx, dy);
                    else if (ActionMode == actionType.Zoom)
                        Zoom(-dy / 10.0);
                    else
                        Orbit(dx, dy);
                }
                lastLocation = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (dragButton == MouseButtons.Left && manipulatorHandle < 0 && IsBoxMode(ActionMode) && downLocation != e.Location)
            {
                if (ActionMode == actionType.ZoomWindow)
                    ZoomWindow(downLocation, e.Location);
                else
                    BoxSelect(Rectangle.FromLTRB(Math.Min(downLocation.X, e.X), Math.Min(downLocation.Y, e.Y), Math.Max(downLocation.X, e.X), Math.Max(downLocation.Y, e.Y)), ActionMode == actionType.SelectByBoxEnclosed);
            }
            if (cameraMoving)
            {
                cameraMoving = false;
                CameraMoveEnd?.Invoke(this, new CameraMoveEventArgs());
            }
            dragButton = MouseButtons.None;
            manipulatorHandle = -1;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            Zoom(e.Delta / 120.0);
            Invalidate();
            base.OnMouseWheel(e);
        }

        /// <summary>Click selection at the current level: the hit entity alone (with Control: toggled); nothing hit clears. A hit is reported even when the entity was selected already.</summary>
        void PickSelect(Point location, bool toggle)
        {
            int index = GetEntityUnderMouseCursor(location);
            IList<Entity> level = Entities.CurrentEntities;
            bool changed = false;
            for (int i = 0; i < level.Count; i++)
            {
                bool selected = i == index ? (!toggle || !level[i].Selected) : (toggle && level[i].Selected);
                if (level[i].Selected != selected)
                {
                    level[i].Selected = selected;
                    changed = true;
                }
            }
            // Every click on an entity is reported, also on the one already selected.
            if (changed || index >= 0)
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        /// <summary>Selects the current level's entities whose screen box is inside (enclosed) or touches the rectangle.</summary>
        void BoxSelect(Rectangle rect, bool enclosed)
        {
            bool changed = false;
            Transformation t = Entities.CurrentTransformation;
            foreach (Entity e in Entities.CurrentEntities.Where(x => x.Visible && x.Selectable))
            {
                BoxBuilder box = new BoxBuilder();
                e.AddToBox(box, t, Blocks);
                if (box.Min.X > box.Max.X)
                    continue;
                List<Point> corners = new List<Point>();
                foreach (double x in new[] { box.Min.X, box.Max.X })
                    foreach (double y in new[] { box.Min.Y, box.Max.Y })
                        foreach (double z in new[] { box.Min.Z, box.Max.Z })
                        {
                            Point3D s = WorldToScreen(x, y, z);
                            corners.Add(new Point((int)s.X, ClientSize.Height - (int)s.Y));
                        }
                Rectangle r = Rectangle.FromLTRB(corners.Min(p => p.X), corners.Min(p => p.Y), corners.Max(p => p.X), corners.Max(p => p.Y));
                if ((enclosed ? rect.Contains(r) : rect.IntersectsWith(r)) && !e.Selected)
                {
                    e.Selected = true;
                    changed = true;
                }
            }
            if (changed)
                SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        /// <summary>Handle directions in manipulator space: 0 center, 1-3 translation arrows, 4-6 rotation rings.</summary>
        static readonly Vector3D[] HandleAxes = { null, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ, Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ };

        /// <summary>Handle under the mouse: center square, arrows (screen segments) and rings (screen ellipses), within the pick box.</summary>
        int ManipulatorHandleAt(Point location)
        {
            Transformation full = ObjectManipulator.FullTransformation;
            Point3D origin = full * Point3D.Origin;
            double len = ObjectManipulator.HandlePixels * Viewports[0].WorldPerPixel(ClientSize.Height);
            Point2D m = new Point2D(location.X, ClientSize.Height - location.Y);
            Point3D so = WorldToScreen(origin);
            if (Point2D.Distance(m, so) <= PickBoxSize)
                return 0;
            for (int i = 1; i <= 6; i++)
            {
                Vector3D axis = Unit(full * HandleAxes[i]);
                for (int k = 0; k <= 32; k++)
                {
                    Point3D p;
                    if (i <= 3)
                        p = origin + axis * (len * k / 32);
                    else
                    {
                        Plane ring = new Plane(origin, axis);
                        double a = 2 * Math.PI * k / 32;
                        p = ring.PointAt(len * 0.7 * Math.Cos(a), len * 0.7 * Math.Sin(a));
                    }
                    if (k > 2 && Point2D.Distance(m, WorldToScreen(p)) <= PickBoxSize / 2.0)
                        return i;
                }
            }
            return -1;
        }

        /// <summary>Composes the drag between two mouse positions into the manipulator's Transformation.</summary>
        void DragManipulator(Point from, Point to)
        {
            Transformation full = ObjectManipulator.FullTransformation;
            Point3D origin = full * Point3D.Origin;
            Plane viewPlane = new Plane(origin, Camera.AxisZ);
            Point3D a, b;
            if (!ScreenToPlane(from, viewPlane, out a) || !ScreenToPlane(to, viewPlane, out b))
                return;
            Transformation step;
            if (manipulatorHandle == 0)
                step = new Translation(b.X - a.X, b.Y - a.Y, b.Z - a.Z);
            else if (manipulatorHandle <= 3)
            {
                Vector3D axis = Unit(full * HandleAxes[manipulatorHandle]);
                double d = Vector3D.Dot(new Vector3D(a, b), axis);
                step = new Translation(axis.X * d, axis.Y * d, axis.Z * d);
            }
            else
            {
                Vector3D axis = Unit(full * HandleAxes[manipulatorHandle]);
                Vector3D va = new Vector3D(origin, a), vb = new Vector3D(origin, b);
                double angle = Math.Atan2(Vector3D.Dot(Vector3D.Cross(va, vb), Camera.AxisZ), Vector3D.Dot(va, vb));
                if (Vector3D.Dot(axis, Camera.AxisZ) < 0)
                    angle = -angle;
                step = new Transformation();
                step.Rotation(angle, axis, origin);
            }
            ObjectManipulator.Transformation = step * ObjectManipulator.Transformation;
            ObjectManipulator.OnMouseDrag();
        }

        #endregion
    }
}
