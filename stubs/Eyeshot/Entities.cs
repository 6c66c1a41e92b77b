// Stand-in for devDept Eyeshot (CAD engine and renderer): the Entity base (attributes, bounding box, transforms, picking data) and the Mesh, Solid3D, Region, Picture, LinearDim, Surface and BlockReference entities.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.Serialization;
using devDept.Geometry;

namespace devDept.Eyeshot.Entities
{
    /// <summary>What the next Regen rebuilds.</summary>
    public enum regenType
    {
        None,
        CompileOnly,
        RegenAndCompile,
        RegenAlways
    }

    /// <summary>How an entity gets its color, line type or line weight.</summary>
    public enum colorMethodType
    {
        byLayer,
        byEntity,
        byParent
    }

    /// <summary>Something in the scene. Geometry lives in Vertices unless a subclass says otherwise.</summary>
    [Serializable]
    public abstract class Entity : ICloneable
    {
        [NonSerialized] Point3D boxMin;
        [NonSerialized] Point3D boxMax;

        protected Entity() { }

        public Color Color { get; set; } = Color.Black;
        public colorMethodType ColorMethod { get; set; } = colorMethodType.byLayer;
        public colorMethodType LineTypeMethod { get; set; } = colorMethodType.byLayer;
        public colorMethodType LineWeightMethod { get; set; } = colorMethodType.byLayer;
        public float LineWeight { get; set; } = 1;
        public string LayerName { get; set; } = Layer.DefaultName;
        public bool Visible { get; set; } = true;
        public bool Selected { get; set; }
        public bool Selectable { get; set; } = true;
        public object EntityData { get; set; }
        public regenType RegenMode { get; set; } = regenType.RegenAndCompile;

        /// <summary>Defining or tessellated points of the entity.</summary>
        public Point3D[] Vertices { get; set; } = new Point3D[0];

        /// <summary>Lower corner of the axis-aligned bounding box (computed on Regen or first use).</summary>
        public Point3D BoxMin
        {
            get
            {
                if (boxMin == null)
                    UpdateBoundingBox(null);
                return boxMin;
            }
        }

        /// <summary>Upper corner of the axis-aligned bounding box (computed on Regen or first use).</summary>
        public Point3D BoxMax
        {
            get
            {
                if (boxMax == null)
                    UpdateBoundingBox(null);
                return boxMax;
            }
        }

        /// <summary>Recomputes the bounding box.</summary>
        public virtual void Regen(double chordalError)
        {
            // chordalError is ignored here and Regen only recomputes the bounding box from the
            // existing Vertices. Eyeshot uses chordalError to re-tessellate curved geometry, so a
            // changed tolerance has no visible effect in this stub.
            UpdateBoundingBox(null);
        }

        internal void UpdateBoundingBox(BlockDictionary blocks)
        {
            BoxBuilder box = new BoxBuilder();
            AddToBox(box, new Identity(), blocks);
            boxMin = box.Min;
            boxMax = box.Max;
        }

        internal virtual void AddToBox(BoxBuilder box, Transformation t, BlockDictionary blocks)
        {
            foreach (Point3D p in Vertices)
                box.Add(t * p);
        }

        /// <summary>Polylines that are picked by their distance on screen.</summary>
        internal virtual IEnumerable<Point3D[]> PickWires() => Enumerable.Empty<Point3D[]>();

        /// <summary>Triangles (three points each) that are picked by ray intersection.</summary>
        internal virtual IEnumerable<Point3D[]> PickFaces() => Enumerable.Empty<Point3D[]>();

        /// <summary>True when PickFaces is a fan whose hits count by parity (planar areas with holes).</summary>
        internal virtual bool EvenOddFaces => false;

        public virtual void TransformBy(Transformation t)
        {
            foreach (Point3D p in Vertices)
                p.TransformBy(t);
            boxMin = boxMax = null;
        }

        public void Translate(double dx, double dy, double dz) => TransformBy(new Translation(dx, dy, dz));

        /// <summary>Rotation about an axis through the origin.</summary>
        public void Rotate(double angleInRadians, Vector3D axis)
        {
            Transformation t = new Transformation();
            t.Rotation(angleInRadians, axis);
            TransformBy(t);
        }

        /// <summary>Deep copy (geometry is not shared).</summary>
        public virtual object Clone()
        {
            Entity e = (Entity)MemberwiseClone();
            e.Vertices = Vertices.Select(p => (Point3D)p.Clone()).ToArray();
            return e;
        }

        // Drawing hooks: the stand-in draws nothing, subclasses may still wrap them.
        protected virtual void Draw(DrawParams data) { }
        protected virtual void DrawSelected(DrawParams data) { }
        protected virtual void DrawForSelection(DrawParams data) { }
        protected virtual void DrawWireframe(DrawParams data) { }
        protected virtual void Render(RenderParams data) { }
        protected virtual void DrawSilhouettes(DrawSilhouettesParams data) { }
    }

    /// <summary>Accumulates an axis-aligned box.</summary>
    internal class BoxBuilder
    {
        internal Point3D Min = Point3D.MaxValue;
        internal Point3D Max = Point3D.MinValue;

        internal void Add(Point3D p)
        {
            Min = new Point3D(Math.Min(Min.X, p.X), Math.Min(Min.Y, p.Y), Math.Min(Min.Z, p.Z));
            Max = new Point3D(Math.Max(Max.X, p.X), Math.Max(Max.Y, p.Y), Math.Max(Max.Z, p.Z));
        }
    }

    /// <summary>Triangle as three indices into a mesh's Vertices.</summary>
    [Serializable]
    public class IndexTriangle
    {
        public int V1;
        public int V2;
        public int V3;

        public IndexTriangle(int v1, int v2, int v3)
        {
            V1 = v1;
            V2 = v2;
            V3 = v3;
        }
    }

    /// <summary>Triangle mesh.</summary>
    [Serializable]
    public class Mesh : Entity, IFace
    {
        public enum natureType
        {
            Plain,
            Smooth,
            RichPlain,
            RichSmooth
        }

        public enum edgeStyleType
        {
            None,
            Free,
            Sharp,
            Boundary
        }

        public IndexTriangle[] Triangles = new IndexTriangle[0];
        public edgeStyleType EdgeStyle = edgeStyleType.Sharp;
        internal natureType NatureType;

        public Mesh() { }

        /// <summary>Copy of another mesh.</summary>
        public Mesh(Mesh another)
        {
            Mesh c = (Mesh)another.Clone();
            Vertices = c.Vertices;
            Triangles = c.Triangles;
            EdgeStyle = c.EdgeStyle;
            NatureType = c.NatureType;
            Color = c.Color;
            ColorMethod = c.ColorMethod;
            LayerName = c.LayerName;
        }

        internal Mesh(IList<Point3D> vertices, IList<IndexTriangle> triangles, natureType nature)
        {
            Vertices = vertices.ToArray();
            Triangles = triangles.ToArray();
            NatureType = nature;
        }

        /// <summary>Box with one corner at the origin.</summary>
        public static Mesh CreateBox(double width, double depth, double height)
        {
            Point3D[] v =
            {
                new Point3D(0, 0, 0), new Point3D(width, 0, 0), new Point3D(width, depth, 0), new Point3D(0, depth, 0),
                new Point3D(0, 0, height), new Point3D(width, 0, height), new Point3D(width, depth, height), new Point3D(0, depth, height)
            };
            int[] q = { 0, 3, 2, 1, 4, 5, 6, 7, 0, 1, 5, 4, 1, 2, 6, 5, 2, 3, 7, 6, 3, 0, 4, 7 };
            List<IndexTriangle> t = new List<IndexTriangle>();
            for (int i = 0; i < q.Length; i += 4)
            {
                t.Add(new IndexTriangle(q[i], q[i + 1], q[i + 2]));
                t.Add(new IndexTriangle(q[i], q[i + 2], q[i + 3]));
            }
            return new Mesh(v, t, natureType.Plain);
        }

        /// <summary>Sphere centered at the origin.</summary>
        public static Mesh CreateSphere(double radius, int slices, int stacks, natureType nature)
        {
            List<Point3D> profile = new List<Point3D>();
            for (int i = 0; i <= stacks; i++)
            {
                double a = -Math.PI / 2 + Math.PI * i / stacks;
                profile.Add(new Point3D(radius * Math.Cos(a), 0, radius * Math.Sin(a)));
            }
            return Revolve(profile, Point3D.Origin, Vector3D.AxisZ, 0, 2 * Math.PI, slices, nature);
        }

        /// <summary>Arrow along +X from the origin: a stem followed by a conical head.</summary>
        public static Mesh CreateArrow(double stemRadius, double stemLength, double headRadius, double headLength, int slices, natureType nature)
        {
            Point3D[] profile =
            {
                new Point3D(0, 0, 0), new Point3D(0, stemRadius, 0), new Point3D(stemLength, stemRadius, 0),
                new Point3D(stemLength, headRadius, 0), new Point3D(stemLength + headLength, 0, 0)
            };
            return Revolve(profile, Point3D.Origin, Vector3D.AxisX, 0, 2 * Math.PI, slices, nature);
        }

        /// <summary>Surface swept by a profile rotating about an axis through center.</summary>
        internal static Mesh Revolve(IList<Point3D> profile, Point3D center, Vector3D axis, double startAngle, double endAngle, int slices, natureType nature)
        {
            List<Point3D> v = new List<Point3D>();
            List<IndexTriangle> t = new List<IndexTriangle>();
            int n = profile.Count;
            for (int s = 0; s <= slices; s++)
            {
                Transformation r = new Transformation();
                r.Rotation(startAngle + (endAngle - startAngle) * s / slices, axis, center);
                foreach (Point3D p in profile)
                    v.Add(r * p);
                if (s == 0)
                    continue;
                int a = (s - 1) * n, b = s * n;
                for (int i = 0; i < n - 1; i++)
                {
                    t.Add(new IndexTriangle(a + i, b + i, b + i + 1));
                    t.Add(new IndexTriangle(a + i, b + i + 1, a + i + 1));
                }
            }
            return new Mesh(v, t, nature);
        }

        /// <summary>Intersection of the mesh with a plane, as polylines.</summary>
        public ICurve[] Section(Plane plane, double tolerance)
        {
            List<Point3D[]> segments = new List<Point3D[]>();
            foreach (IndexTriangle tri in Triangles)
            {
                Point3D[] p = { Vertices[tri.V1], Vertices[tri.V2], Vertices[tri.V3] };
                List<Point3D> cut = new List<Point3D>();
                for (int i = 0; i < 3; i++)
                {
                    Point3D a = p[i], b = p[(i + 1) % 3];
                    double da = plane.DistanceTo(a), db = plane.DistanceTo(b);
                    if ((da < 0) != (db < 0))
                        cut.Add(a + (b - a) * (da / (da - db)));
                }
                if (cut.Count == 2)
                    segments.Add(cut.ToArray());
            }
            double tol = Math.Max(tolerance, 1e-9);
            List<ICurve> result = new List<ICurve>();
            while (segments.Count > 0)
            {
                List<Point3D> chain = new List<Point3D>(segments[0]);
                segments.RemoveAt(0);
                for (bool grown = true; grown;)
                {
                    grown = false;
                    for (int i = 0; i < segments.Count; i++)
                    {
                        Point3D[] s = segments[i];
                        if (s[0].DistanceTo(chain[chain.Count - 1]) <= tol) chain.Add(s[1]);
                        else if (s[1].DistanceTo(chain[chain.Count - 1]) <= tol) chain.Add(s[0]);
                        else if (s[1].DistanceTo(chain[0]) <= tol) chain.Insert(0, s[0]);
                        else if (s[0].DistanceTo(chain[0]) <= tol) chain.Insert(0, s[1]);
                        else continue;
                        segments.RemoveAt(i);
                        grown = true;
                        break;
                    }
                }
                result.Add(new LinearPath(chain));
            }
            return result.ToArray();
        }

        public Mesh[] GetPolygonMeshes() => new[] { this };

        public override object Clone()
        {
            Mesh m = (Mesh)base.Clone();
            m.Triangles = Triangles.Select(t => new IndexTriangle(t.V1, t.V2, t.V3)).ToArray();
            return m;
        }

        internal override IEnumerable<Point3D[]> PickFaces()
            => Triangles.Select(t => new[] { Vertices[t.V1], Vertices[t.V2], Vertices[t.V3] });
    }

    /// <summary>
    /// Solid. Without a CAD kernel the primitives are kept as a closed triangle mesh; the B-rep
    /// faces and edges that a kernel would build are not available (empty arrays).
    /// </summary>
    [Serializable]
    public class Solid3D : Entity, IFace
    {
        /// <summary>B-rep face.</summary>
        [Serializable]
        public class Face
        {
            public bool Selected;
            public Surface[] Parametric = new Surface[0];
        }

        /// <summary>B-rep edge.</summary>
        [Serializable]
        public class Edge
        {
            public bool Selected;
            public ICurve Curve;
        }

        Mesh mesh;

        public Face[] Faces = new Face[0];
        public Edge[] Edges = new Edge[0];

        Solid3D(Mesh mesh)
        {
            this.mesh = mesh;
            Vertices = mesh.Vertices;
        }

        /// <summary>Box with one corner at the origin.</summary>
        public static Solid3D CreateBox(double width, double depth, double height) => new Solid3D(Mesh.CreateBox(width, depth, height));

        /// <summary>Cone (or frustum) along +Z from the origin.</summary>
        public static Solid3D CreateCone(double baseRadius, double topRadius, double height)
            => Revolve(new Point3D(0, 0, 0), new Point3D(baseRadius, 0, 0), new Point3D(topRadius, 0, height), new Point3D(0, 0, height));

        /// <summary>Cylinder along +Z from the origin.</summary>
        public static Solid3D CreateCylinder(double radius, double height) => CreateCone(radius, radius, height);

        /// <summary>Sphere centered at the origin.</summary>
        public static Solid3D CreateSphere(double radius) => new Solid3D(Mesh.CreateSphere(radius, 32, 16, Mesh.natureType.Smooth));

        /// <summary>Torus about Z centered at the origin.</summary>
        public static Solid3D CreateTorus(double majorRadius, double minorRadius)
            => Revolve(Enumerable.Range(0, 17).Select(i => new Point3D(majorRadius + minorRadius * Math.Cos(Math.PI * i / 8), 0, minorRadius * Math.Sin(Math.PI * i / 8))).ToArray());

        static Solid3D Revolve(params Point3D[] profile)
            => new Solid3D(Mesh.Revolve(profile, Point3D.Origin, Vector3D.AxisZ, 0, 2 * Math.PI, 32, Mesh.natureType.Smooth));

        public Mesh ConvertToMesh(Mesh.natureType nature)
        {
            Mesh m = (Mesh)mesh.Clone();
            m.NatureType = nature;
            m.Color = Color;
            m.ColorMethod = ColorMethod;
            return m;
        }

        public Mesh[] GetPolygonMeshes() => new[] { mesh };

        public override object Clone()
        {
            Solid3D s = (Solid3D)MemberwiseClone();
            s.mesh = (Mesh)mesh.Clone();
            s.Vertices = s.mesh.Vertices;
            return s;
        }

        internal override IEnumerable<Point3D[]> PickFaces() => mesh.PickFaces();
    }

    /// <summary>Parametric surface; it needs a NURBS kernel, so the stand-in never builds one.</summary>
    [Serializable]
    public abstract class Surface : Entity, IFace
    {
        public abstract Interval DomainU { get; }
        public abstract Interval DomainV { get; }
        public abstract Region Trimming { get; }
        public abstract Point3D PointAt(double u, double v);
        public abstract Vector3D Normal(double u, double v);
        public abstract bool ClosestPointTo(Point3D p, out double u, out double v);
        public abstract Mesh ConvertToMesh(double tolerance, Mesh.natureType nature);
        public abstract Mesh[] GetPolygonMeshes();
    }

    /// <summary>Trimming curve of a surface, with its edge in space.</summary>
    [Serializable]
    public class TrimCurve
    {
        public ICurve Edge;
    }

    /// <summary>Planar area bounded by closed contours (the first is the outer one, the others holes).</summary>
    [Serializable]
    public class Region : Entity
    {
        public List<ICurve> ContourList;

        public Region(params ICurve[] contours)
        {
            ContourList = contours.ToList();
            Vertices = ContourList.SelectMany(c => c.Vertices).ToArray();
        }

        /// <summary>The region's plane, from its outer contour.</summary>
        Plane Plane
        {
            get
            {
                Point3D[] v = ContourList[0].Vertices;
                Vector3D n = new Vector3D();
                for (int i = 0; i < v.Length; i++)
                {
                    Point3D a = v[i], b = v[(i + 1) % v.Length];
                    n = n + new Vector3D((a.Y - b.Y) * (a.Z + b.Z), (a.Z - b.Z) * (a.X + b.X), (a.X - b.X) * (a.Y + b.Y));
                }
                return new Plane(v[0], n.Length > 0 ? n : Vector3D.AxisZ);
            }
        }

        /// <summary>Union of two coplanar regions: one region if they overlap, else both.</summary>
        public static Region[] Union(Region r1, Region r2)
        {
            Plane pl = r1.Plane;
            // Only the outer contour, ContourList[0], of each region goes into the union, so any
            // holes in r1 or r2 are dropped from the result. Eyeshot's region union keeps inner
            // contours. r2 is projected onto r1's plane, and any offset of r2 out of that plane is
            // lost.
            List<Point2D> a = r1.ContourList[0].Vertices.Select(pl.Project).ToList();
            List<Point2D> b = r2.ContourList[0].Vertices.Select(pl.Project).ToList();
            List<List<Point2D>> loops = Polygon2D.Union(a, b);
            if (loops == null)
                return new[] { (Region)r1.Clone(), (Region)r2.Clone() };
            ICurve[] contours = loops.OrderByDescending(l => Math.Abs(Polygon2D.Area(l)))
                .Select(l => (ICurve)new LinearPath(l.Concat(new[] { l[0] }).Select(p => pl.PointAt(p.X, p.Y)).ToList())).ToArray();
            return new[] { new Region(contours) { Color = r1.Color, ColorMethod = r1.ColorMethod, LayerName = r1.LayerName } };
        }

        /// <summary>Mesh of the surface swept by the region rotating about an axis.</summary>
        public Mesh RevolveAsMesh(double startAngle, double endAngle, Vector3D axis, Point3D center, int slices, double tolerance, Mesh.natureType nature)
        {
            // The tolerance argument is ignored, and each contour's stored Vertices are revolved
            // as they are. Eyeshot uses the tolerance to tessellate curved contours before
            // revolving them, so a coarse contour stays coarse here.
            Mesh m = new Mesh();
            foreach (ICurve c in ContourList)
                m = Join(m, Mesh.Revolve(c.Vertices, center, axis, startAngle, endAngle, slices, nature));
            m.NatureType = nature;
            return m;
        }

        static Mesh Join(Mesh a, Mesh b)
        {
            int n = a.Vertices.Length;
            return new Mesh(a.Vertices.Concat(b.Vertices).ToList(),
                a.Triangles.Concat(b.Triangles.Select(t => new IndexTriangle(t.V1 + n, t.V2 + n, t.V3 + n))).ToList(), b.NatureType);
        }

        public override void TransformBy(Transformation t)
        {
            foreach (Entity c in ContourList.OfType<Entity>())
                c.TransformBy(t);
            Vertices = ContourList.SelectMany(c => c.Vertices).ToArray();
            base.TransformBy(new Identity());
        }

        public override object Clone()
        {
            Region r = (Region)MemberwiseClone();
            r.ContourList = ContourList.Select(c => (ICurve)((Entity)c).Clone()).ToList();
            r.Vertices = r.ContourList.SelectMany(c => c.Vertices).ToArray();
            return r;
        }

        internal override IEnumerable<Point3D[]> PickWires() => ContourList.Select(c => c.Vertices);

        internal override bool EvenOddFaces => true;

        /// <summary>The area as triangles: each contour fanned from the plane origin (a point is inside when an odd number contain it).</summary>
        internal override IEnumerable<Point3D[]> PickFaces()
        {
            Plane pl = Plane;
            foreach (ICurve c in ContourList)
            {
                Point3D[] v = c.Vertices;
                for (int i = 0; i < v.Length; i++)
                    yield return new[] { pl.Origin, v[i], v[(i + 1) % v.Length] };
            }
        }
    }

    /// <summary>Axis-aligned rectangle on the XY plane with its lower-left corner at (x, y).</summary>
    [Serializable]
    public class RectangularRegion : Region
    {
        public RectangularRegion(double x, double y, double width, double height)
            : base(new LinearPath(new[] { new Point3D(x, y), new Point3D(x + width, y), new Point3D(x + width, y + height), new Point3D(x, y + height), new Point3D(x, y) }))
        {
        }
    }

    /// <summary>Polygon boolean operations in the plane.</summary>
    internal static class Polygon2D
    {
        internal static double Area(IList<Point2D> p)
        {
            double a = 0;
            for (int i = 0; i < p.Count; i++)
                a += p[i].X * p[(i + 1) % p.Count].Y - p[(i + 1) % p.Count].X * p[i].Y;
            return a / 2;
        }

        internal static bool Inside(Point2D q, IList<Point2D> p)
        {
            bool inside = false;
            for (int i = 0, j = p.Count - 1; i < p.Count; j = i++)
                if ((p[i].Y > q.Y) != (p[j].Y > q.Y) && q.X < (p[j].X - p[i].X) * (q.Y - p[i].Y) / (p[j].Y - p[i].Y) + p[i].X)
                    inside = !inside;
            return inside;
        }

        static List<Point2D> Clean(List<Point2D> p)
        {
            List<Point2D> r = new List<Point2D>();
            foreach (Point2D q in p)
                if (r.Count == 0 || Point2D.Distance(r[r.Count - 1], q) > 1e-9)
                    r.Add(q);
            if (r.Count > 1 && Point2D.Distance(r[0], r[r.Count - 1]) <= 1e-9)
                r.RemoveAt(r.Count - 1);
            return r;
        }

        /// <summary>Splits every edge of p at its crossings with q.</summary>
        static List<Point2D[]> Split(List<Point2D> p, List<Point2D> q, ref bool crossed)
        {
            List<Point2D[]> pieces = new List<Point2D[]>();
            for (int i = 0; i < p.Count; i++)
            {
                Point2D a = p[i], b = p[(i + 1) % p.Count];
                List<double> ts = new List<double> { 0, 1 };
                for (int j = 0; j < q.Count; j++)
                {
                    Point2D c = q[j], d = q[(j + 1) % q.Count];
                    double den = (b.X - a.X) * (d.Y - c.Y) - (b.Y - a.Y) * (d.X - c.X);
                    if (Math.Abs(den) < 1e-15)
                        continue;
                    double t = ((c.X - a.X) * (d.Y - c.Y) - (c.Y - a.Y) * (d.X - c.X)) / den;
                    double u = ((c.X - a.X) * (b.Y - a.Y) - (c.Y - a.Y) * (b.X - a.X)) / den;
                    if (t > 1e-12 && t < 1 - 1e-12 && u >= 0 && u <= 1)
                    {
                        ts.Add(t);
                        crossed = true;
                    }
                }
                ts.Sort();
                for (int k = 1; k < ts.Count; k++)
                    pieces.Add(new[] { a + (b - a) * ts[k - 1], a + (b - a) * ts[k] });
            }
            return pieces;
        }

        /// <summary>Boundary loops of the union, or null when the outlines do not cross and neither contains the other.</summary>
        internal static List<List<Point2D>> Union(List<Point2D> a, List<Point2D> b)
        {
            a = Clean(a);
            b = Clean(b);
            bool crossed = false;
            List<Point2D[]> pa = Split(a, b, ref crossed), pb = Split(b, a, ref crossed);
            if (!crossed)
            {
                if (Inside(b[0], a)) return new List<List<Point2D>> { a };
                if (Inside(a[0], b)) return new List<List<Point2D>> { b };
                return null;
            }
            Func<Point2D[], Point2D> mid = s => (s[0] + s[1]) * 0.5;
            List<Point2D[]> keep = pa.Where(s => !Inside(mid(s), b)).Concat(pb.Where(s => !Inside(mid(s), a))).ToList();
            List<List<Point2D>> loops = new List<List<Point2D>>();
            while (keep.Count > 0)
            {
                List<Point2D> loop = new List<Point2D> { keep[0][0] };
                Point2D end = keep[0][1];
                keep.RemoveAt(0);
                while (Point2D.Distance(end, loop[0]) > 1e-9)
                {
                    int next = keep.FindIndex(s => Point2D.Distance(s[0], end) <= 1e-9);
                    if (next < 0)
                        break;
                    loop.Add(end);
                    end = keep[next][1];
                    keep.RemoveAt(next);
                }
                loops.Add(Clean(loop));
            }
            return loops;
        }
    }

    /// <summary>Image on a rectangle of the given plane, with its corner at position.</summary>
    [Serializable]
    public class Picture : Entity
    {
        public Image Image;
        public double Width;
        public double Height;
        public bool DrawEdge = true;
        public bool Lighted = true;

        public Picture(Plane plane, Point3D position, double width, double height, Image image)
        {
            Image = image;
            Width = width;
            Height = height;
            Vertices = new[]
            {
                (Point3D)position.Clone(), position + plane.AxisX * width,
                position + plane.AxisX * width + plane.AxisY * height, position + plane.AxisY * height
            };
        }

        internal override IEnumerable<Point3D[]> PickFaces() => new[] { new[] { Vertices[0], Vertices[1], Vertices[2] }, new[] { Vertices[0], Vertices[2], Vertices[3] } };
    }

    /// <summary>Linear dimension between two points, measured along the plane's X axis.</summary>
    [Serializable]
    public class LinearDim : Entity
    {
        /// <summary>Dimension from p1 to p2 with its dimension line through dimLinePosition (the text is not drawn).</summary>
        public LinearDim(Plane plane, Point3D p1, Point3D p2, Point3D dimLinePosition, double textHeight)
        {
            // The textHeight argument is never stored or read in this stub. Eyeshot keeps it as
            // the dimension's text height.
            double offset = Vector3D.Dot(new Vector3D(p1, dimLinePosition), plane.AxisY);
            double length = Vector3D.Dot(new Vector3D(p1, p2), plane.AxisX);
            Point3D d1 = p1 + plane.AxisY * offset;
            Point3D d2 = d1 + plane.AxisX * length;
            Vertices = new[] { (Point3D)p1.Clone(), (Point3D)p2.Clone(), d1, d2 };
        }

        internal override IEnumerable<Point3D[]> PickWires()
            => new[] { new[] { Vertices[0], Vertices[2] }, new[] { Vertices[1], Vertices[3] }, new[] { Vertices[2], Vertices[3] } };
    }

    /// <summary>Instance of a named block, placed by Transformation.</summary>
    [Serializable]
    public class BlockReference : Entity, ISerializable
    {
        string blockName;
        Transformation transformation;
        [NonSerialized] internal BlockDictionary Blocks;
        [NonSerialized] Transformation accumulatedParentsTransform = new Identity();

        public BlockReference(Transformation t, string blockName)
        {
            transformation = t;
            this.blockName = blockName;
        }

        /// <summary>Reference at (x, y, z), scaled, and rotated about Z.</summary>
        public BlockReference(double x, double y, double z, string blockName, double scaleX, double scaleY, double scaleZ, double rotationAngleInRadians)
        {
            Transformation r = new Transformation();
            r.Rotation(rotationAngleInRadians, Vector3D.AxisZ);
            Transformation s = new Transformation();
            s[0, 0] = scaleX;
            s[1, 1] = scaleY;
            s[2, 2] = scaleZ;
            transformation = new Translation(x, y, z) * r * s;
            this.blockName = blockName;
        }

        protected BlockReference(SerializationInfo info, StreamingContext context)
        {
            Serial.Load(this, info);
        }

        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            Serial.Save(this, info);
        }

        public string BlockName
        {
            get { return blockName; }
            set { blockName = value; }
        }

        public Transformation Transformation
        {
            get { return transformation; }
            set { transformation = value; }
        }

        /// <summary>
        /// Block-to-world transformation of this reference while it is current (set by
        /// EntityList.SetCurrent): the parents' transformations followed by its own.
        /// </summary>
        public Transformation AccumulatedParentsTransform
        {
            get { return accumulatedParentsTransform ?? new Identity(); }
            internal set { accumulatedParentsTransform = value; }
        }

        /// <summary>Maps the block's coordinates into this reference's parent.</summary>
        internal Transformation BlockToParent(BlockDictionary blocks)
        {
            Block b;
            Point3D basePoint = blocks != null && blocks.TryGetValue(blockName, out b) ? b.BasePoint : Point3D.Origin;
            return transformation * new Translation(-basePoint.X, -basePoint.Y, -basePoint.Z);
        }

        internal override void AddToBox(BoxBuilder box, Transformation t, BlockDictionary blocks)
        {
            blocks = blocks ?? Blocks;
            Block block;
            if (blocks == null || !blocks.TryGetValue(blockName, out block))
                return;
            Transformation inner = t * BlockToParent(blocks);
            foreach (Entity e in block.Entities)
                e.AddToBox(box, inner, blocks);
        }

        public override void TransformBy(Transformation t)
        {
            transformation = t * transformation;
            base.TransformBy(t);
        }

        public override object Clone()
        {
            BlockReference b = (BlockReference)base.Clone();
            b.transformation = (Transformation)transformation.Clone();
            return b;
        }

        /// <summary>Called once per animation frame.</summary>
        protected virtual void Animate(int frameNumber) { }

        internal void AnimateFrame(int frameNumber) => Animate(frameNumber);

        /// <summary>Called each time the reference is drawn, to place it (the stand-in draws nothing).</summary>
        public virtual void MoveTo(DrawParams data) { }
    }

    /// <summary>Saves and restores the fields that the stand-in's own classes declare.</summary>
    internal static class Serial
    {
        static IEnumerable<System.Reflection.FieldInfo> Fields(object o)
        {
            for (Type t = o.GetType(); t != null && t != typeof(object); t = t.BaseType)
                if (t.Assembly == typeof(Serial).Assembly)
                    foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized)
                            yield return f;
        }

        internal static void Save(object o, SerializationInfo info)
        {
            foreach (var f in Fields(o))
                info.AddValue(f.DeclaringType.Name + "." + f.Name, f.GetValue(o), f.FieldType);
        }

        internal static void Load(object o, SerializationInfo info)
        {
            foreach (var f in Fields(o))
                f.SetValue(o, info.GetValue(f.DeclaringType.Name + "." + f.Name, f.FieldType));
        }
    }
}

namespace devDept.Geometry
{
    using devDept.Eyeshot.Entities;

    /// <summary>Something made of triangles that can be picked face by face.</summary>
    public interface IFace
    {
        Mesh[] GetPolygonMeshes();
    }

    /// <summary>A triangle hit under the mouse.</summary>
    public class HitTriangle
    {
        public int FaceIndex;
        internal int TriangleIndex;
        internal Point3D IntersectionPoint;
        internal double Distance;
    }
}
