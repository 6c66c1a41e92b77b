// Stand-in for devDept Eyeshot (CAD engine and renderer): curves - the ICurve contract and the Line, Circle, Arc, Ellipse, LinearPath, CompositeCurve and Curve entities, with exact or sampled geometry.
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace devDept.Geometry
{
    /// <summary>A curve evaluated over its Domain.</summary>
    public interface ICurve
    {
        Point3D StartPoint { get; }
        Point3D EndPoint { get; }
        Interval Domain { get; }
        Point3D[] Vertices { get; }
        Point3D PointAt(double t);
        Vector3D TangentAt(double t);
        double Length();
        /// <summary>Parameter of the curve point nearest to p (clamped to the domain).</summary>
        bool ClosestPointTo(Point3D p, out double t);
        /// <summary>Like ClosestPointTo, but false when the foot of p lies outside the domain.</summary>
        bool Project(Point3D p, out double t);
        /// <summary>Points every <paramref name="length"/> along the curve, from the start.</summary>
        Point3D[] GetPointsByLength(double length);
        bool GetParamFromLength(double length, out double t);
        Curve GetNurbsForm();
        void Reverse();
    }

    /// <summary>Numeric algorithms shared by the curves, from PointAt and Domain.</summary>
    internal static class CurveMath
    {
        internal const int Samples = 64;

        internal static Point3D[] Sample(ICurve c, int n)
        {
            Point3D[] pts = new Point3D[n + 1];
            for (int i = 0; i <= n; i++)
                pts[i] = c.PointAt(c.Domain.ParameterAt((double)i / n));
            return pts;
        }

        internal static double PolylineLength(IList<Point3D> pts)
        {
            double l = 0;
            for (int i = 1; i < pts.Count; i++)
                l += pts[i - 1].DistanceTo(pts[i]);
            return l;
        }

        /// <summary>Nearest sample, then golden-section refinement around it.</summary>
        internal static double ClosestParam(ICurve c, Point3D p)
        {
            Interval d = c.Domain;
            int best = 0;
            double bestDist = double.MaxValue;
            for (int i = 0; i <= Samples * 4; i++)
            {
                double dist = c.PointAt(d.ParameterAt((double)i / (Samples * 4))).DistanceTo(p);
                if (dist < bestDist)
                {
                    bestDist = dist;
                    best = i;
                }
            }
            double a = d.ParameterAt(Math.Max(0, best - 1) / (Samples * 4.0));
            double b = d.ParameterAt(Math.Min(Samples * 4, best + 1) / (Samples * 4.0));
            const double g = 0.6180339887498949;
            for (int k = 0; k < 60; k++)
            {
                double x1 = b - g * (b - a), x2 = a + g * (b - a);
                if (c.PointAt(x1).DistanceTo(p) < c.PointAt(x2).DistanceTo(p))
                    b = x2;
                else
                    a = x1;
            }
            return (a + b) / 2;
        }

        /// <summary>Parameter at which the arc length from the start equals length.</summary>
        internal static bool ParamFromLength(ICurve c, double length, out double t)
        {
            Interval d = c.Domain;
            const int n = 512;
            double acc = 0;
            Point3D prev = c.PointAt(d.Min);
            for (int i = 1; i <= n; i++)
            {
                double ti = d.ParameterAt((double)i / n);
                Point3D cur = c.PointAt(ti);
                double seg = prev.DistanceTo(cur);
                if (acc + seg >= length)
                {
                    double f = seg > 0 ? (length - acc) / seg : 0;
                    t = d.ParameterAt((i - 1 + f) / n);
                    return true;
                }
                acc += seg;
                prev = cur;
            }
            t = d.Max;
            return Math.Abs(length - acc) < 1e-9 * Math.Max(1, acc);
        }

        internal static Point3D[] PointsByLength(ICurve c, double step)
        {
            List<Point3D> pts = new List<Point3D>();
            double total = c.Length();
            for (double l = 0; l <= total + 1e-9 * Math.Max(1, total); l += step)
            {
                double t;
                ParamFromLength(c, Math.Min(l, total), out t);
                pts.Add(c.PointAt(t));
                if (step <= 0)
                    break;
            }
            return pts.ToArray();
        }
    }
}

namespace devDept.Eyeshot.Entities
{
    using devDept.Geometry;

    /// <summary>Straight segment; its domain is [0, Length].</summary>
    [Serializable]
    public class Line : Entity, ICurve
    {
        public Line(Point3D start, Point3D end)
        {
            Vertices = new[] { (Point3D)start.Clone(), (Point3D)end.Clone() };
        }

        public Line(double x1, double y1, double x2, double y2) : this(new Point3D(x1, y1), new Point3D(x2, y2)) { }

        /// <summary>Segment between two points given in plane coordinates.</summary>
        public Line(Plane plane, Point2D start, Point2D end) : this(plane.PointAt(start.X, start.Y), plane.PointAt(end.X, end.Y)) { }

        public Point3D StartPoint
        {
            get { return Vertices[0]; }
            set { Vertices[0] = value; }
        }

        public Point3D EndPoint
        {
            get { return Vertices[1]; }
            set { Vertices[1] = value; }
        }

        public Point3D MidPoint => (StartPoint + EndPoint) / 2;

        /// <summary>Unit vector from start to end.</summary>
        public Vector3D Direction
        {
            get
            {
                Vector3D v = new Vector3D(StartPoint, EndPoint);
                v.Normalize();
                return v;
            }
        }

        public Vector3D Tangent => Direction;

        public Interval Domain => new Interval(0, Length());

        public double Length() => StartPoint.DistanceTo(EndPoint);

        public Point3D PointAt(double t) => StartPoint + Direction * t;

        public Vector3D TangentAt(double t) => Direction;

        public bool ClosestPointTo(Point3D p, out double t)
        {
            Project(p, out t);
            t = Math.Max(0, Math.Min(Length(), t));
            return true;
        }

        public bool Project(Point3D p, out double t)
        {
            t = Vector3D.Dot(new Vector3D(StartPoint, p), Direction);
            return t >= 0 && t <= Length();
        }

        public Point3D[] GetPointsByLength(double length) => CurveMath.PointsByLength(this, length);

        public bool GetParamFromLength(double length, out double t)
        {
            t = length;
            return length >= 0 && length <= Length();
        }

        public Curve GetNurbsForm() => new Curve(this);

        public void Reverse() => Array.Reverse(Vertices);

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }

    /// <summary>Full circle on a plane; its domain is [0, 2PI] measured from the plane's X axis.</summary>
    [Serializable]
    public class Circle : Entity, ICurve
    {
        public Plane Plane;
        public double Radius;

        public Circle(Plane plane, Point3D center, double radius)
        {
            Plane = new Plane(center, plane.AxisX, plane.AxisY);
            Radius = radius;
            Tessellate();
        }

        /// <summary>Circle with the center given in plane coordinates.</summary>
        public Circle(Plane plane, Point2D center, double radius) : this(plane, plane.PointAt(center.X, center.Y), radius) { }

        /// <summary>Circle in a plane parallel to XY.</summary>
        public Circle(double x, double y, double z, double radius) : this(Plane.XY, new Point3D(x, y, z), radius) { }

        /// <summary>Circle through three points; the first point is at angle 0.</summary>
        public Circle(Point3D p1, Point3D p2, Point3D p3)
        {
            Vector3D a = new Vector3D(p3, p1), b = new Vector3D(p3, p2);
            Vector3D axb = Vector3D.Cross(a, b);
            double den = 2 * Vector3D.Dot(axb, axb);
            if (den == 0)
                throw new EyeshotException("The three points are collinear.");
            Vector3D c = Vector3D.Cross(b * Vector3D.Dot(a, a) - a * Vector3D.Dot(b, b), axb) / den;
            Point3D center = p3 + c;
            Plane = new Plane(center, new Vector3D(center, p1), new Vector3D(center, p2));
            Radius = center.DistanceTo(p1);
            Tessellate();
        }

        public Point3D Center => Plane.Origin;

        public virtual Interval Domain => new Interval(0, 2 * Math.PI);

        public Point3D StartPoint => PointAt(Domain.Min);

        public Point3D EndPoint => PointAt(Domain.Max);

        public Point3D PointAt(double t) => Plane.PointAt(Radius * Math.Cos(t), Radius * Math.Sin(t));

        /// <summary>Unit tangent in the direction of increasing angle.</summary>
        public Vector3D TangentAt(double t) => Plane.AxisX * -Math.Sin(t) + Plane.AxisY * Math.Cos(t);

        public double Length() => Radius * Domain.Length;

        public bool ClosestPointTo(Point3D p, out double t)
        {
            bool inside = Project(p, out t);
            if (!inside)
            {
                Interval d = Domain;
                t = PointAt(d.Min).DistanceTo(p) <= PointAt(d.Max).DistanceTo(p) ? d.Min : d.Max;
            }
            return true;
        }

        public bool Project(Point3D p, out double t)
        {
            Point2D q = Plane.Project(p);
            double a = Math.Atan2(q.Y, q.X);
            Interval d = Domain;
            while (a < d.Min)
                a += 2 * Math.PI;
            while (a > d.Min + 2 * Math.PI)
                a -= 2 * Math.PI;
            t = a;
            return a <= d.Max + 1e-12;
        }

        public Point3D[] GetPointsByLength(double length) => CurveMath.PointsByLength(this, length);

        public bool GetParamFromLength(double length, out double t)
        {
            t = Domain.Min + length / Radius;
            return length >= 0 && length <= Length() + 1e-9;
        }

        public Curve GetNurbsForm() => new Curve(this);

        /// <summary>Reverses the direction by flipping the plane (the same points, traversed backwards).</summary>
        public void Reverse()
        {
            Interval d = Domain;
            double mid = (d.Min + d.Max) / 2;
            Transformation flip = new Transformation();
            flip.Rotation(Math.PI, Plane.AxisX * Math.Cos(mid) + Plane.AxisY * Math.Sin(mid), Center);
            Plane.TransformBy(flip);
            Tessellate();
        }

        public override void TransformBy(Transformation t)
        {
            Point3D onCircle = t * PointAt(0);
            Plane.TransformBy(t);
            Radius = Plane.Origin.DistanceTo(onCircle);
            Tessellate();
        }

        public override object Clone()
        {
            Circle c = (Circle)base.Clone();
            c.Plane = (Plane)Plane.Clone();
            return c;
        }

        internal void Tessellate()
        {
            Vertices = CurveMath.Sample(this, CurveMath.Samples);
        }

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }

    /// <summary>Circular arc from StartAngle to EndAngle (radians, about the plane's normal).</summary>
    [Serializable]
    public class Arc : Circle
    {
        double startAngle;
        double endAngle;

        public Arc(Plane plane, Point3D center, double radius, double startAngleInRadians, double endAngleInRadians)
            : base(plane, center, radius)
        {
            startAngle = startAngleInRadians;
            endAngle = endAngleInRadians;
            if (endAngle < startAngle)
            {
                Plane.TransformBy(FlipAboutX());
                startAngle = -startAngle;
                endAngle = -endAngle;
            }
            Tessellate();
        }

        /// <summary>Arc from first through second to third; with full set it becomes the whole circle.</summary>
        public Arc(Point3D first, Point3D second, Point3D third, bool full) : base(first, second, third)
        {
            Point2D s = Plane.Project(second), e = Plane.Project(third);
            double a2 = Math.Atan2(s.Y, s.X), a3 = Math.Atan2(e.Y, e.X);
            if (a2 < 0) a2 += 2 * Math.PI;
            if (a3 < 0) a3 += 2 * Math.PI;
            if (a2 > a3)
            {
                Plane.TransformBy(FlipAboutX());
                a3 = 2 * Math.PI - a3;
            }
            startAngle = 0;
            endAngle = full ? 2 * Math.PI : a3;
            Tessellate();
        }

        Transformation FlipAboutX()
        {
            Transformation t = new Transformation();
            t.Rotation(Math.PI, Plane.AxisX, Center);
            return t;
        }

        public override Interval Domain => new Interval(startAngle, endAngle);

        public double AngleInRadians => endAngle - startAngle;

        public Point3D MidPoint => PointAt((startAngle + endAngle) / 2);

        public Vector3D StartTangent => TangentAt(startAngle);

        public Vector3D EndTangent => TangentAt(endAngle);
    }

    /// <summary>Ellipse on a plane; its domain is [0, 2PI].</summary>
    [Serializable]
    public class Ellipse : Entity
    {
        Plane plane;
        double radiusX;
        double radiusY;

        public Ellipse(Plane plane, Point3D center, double radiusX, double radiusY)
        {
            this.plane = new Plane(center, plane.AxisX, plane.AxisY);
            this.radiusX = radiusX;
            this.radiusY = radiusY;
            Vertices = Enumerable.Range(0, CurveMath.Samples + 1).Select(i => PointAt(2 * Math.PI * i / CurveMath.Samples)).ToArray();
        }

        /// <summary>
        /// Unlike Eyeshot's Ellipse, which is an ICurve, this one does not implement ICurve here,
        /// so it has no Domain, Length, projection or reversal; PointAt is its only geometric
        /// query.
        /// </summary>
        public Point3D PointAt(double t) => plane.PointAt(radiusX * Math.Cos(t), radiusY * Math.Sin(t));

        public override void TransformBy(Transformation t)
        {
            base.TransformBy(t);
            plane.TransformBy(t);
        }

        public override object Clone()
        {
            Ellipse e = (Ellipse)base.Clone();
            e.plane = (Plane)plane.Clone();
            return e;
        }

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }

    /// <summary>Polyline through its Vertices; its domain is [0, Length].</summary>
    [Serializable]
    public class LinearPath : Entity, ICurve
    {
        /// <summary>A path of the given number of vertices, all at the origin.</summary>
        public LinearPath(int count)
        {
            Vertices = Enumerable.Range(0, count).Select(i => Point3D.Origin).ToArray();
        }

        public LinearPath(IList<Point3D> points)
        {
            Vertices = points.Select(p => (Point3D)p.Clone()).ToArray();
        }

        public Point3D StartPoint => Vertices[0];

        public Point3D EndPoint => Vertices[Vertices.Length - 1];

        public Interval Domain => new Interval(0, Length());

        public double Length() => CurveMath.PolylineLength(Vertices);

        /// <summary>Segment index and distance into it for arc length t.</summary>
        int Locate(double t, out double into)
        {
            for (int i = 1; i < Vertices.Length; i++)
            {
                double l = Vertices[i - 1].DistanceTo(Vertices[i]);
                if (t <= l || i == Vertices.Length - 1)
                {
                    into = t;
                    return i - 1;
                }
                t -= l;
            }
            into = 0;
            return 0;
        }

        public Point3D PointAt(double t)
        {
            if (Vertices.Length == 1)
                return Vertices[0];
            double into;
            int i = Locate(t, out into);
            Vector3D d = new Vector3D(Vertices[i], Vertices[i + 1]);
            d.Normalize();
            return Vertices[i] + d * into;
        }

        public Vector3D TangentAt(double t)
        {
            double into;
            int i = Locate(t, out into);
            Vector3D d = new Vector3D(Vertices[i], Vertices[i + 1]);
            d.Normalize();
            return d;
        }

        public bool ClosestPointTo(Point3D p, out double t)
        {
            t = 0;
            double best = double.MaxValue, start = 0;
            for (int i = 1; i < Vertices.Length; i++)
            {
                Line seg = new Line(Vertices[i - 1], Vertices[i]);
                double s;
                seg.ClosestPointTo(p, out s);
                double d = seg.PointAt(s).DistanceTo(p);
                if (d < best)
                {
                    best = d;
                    t = start + s;
                }
                start += seg.Length();
            }
            return true;
        }

        public bool Project(Point3D p, out double t)
        {
            ClosestPointTo(p, out t);
            return true;
        }

        public Point3D[] GetPointsByLength(double length) => CurveMath.PointsByLength(this, length);

        public bool GetParamFromLength(double length, out double t)
        {
            t = length;
            return length >= 0 && length <= Length();
        }

        public Curve GetNurbsForm() => new Curve(this);

        public void Reverse() => Array.Reverse(Vertices);

        /// <summary>
        /// Offsets the path by amount within the plane (to the left of the direction of travel,
        /// seen from the plane's normal); consecutive offset segments are joined at their intersection.
        /// </summary>
        public ICurve[] QuickOffset(double amount, Plane plane)
        {
            if (Vertices.Length < 2)
                return null;
            int n = Vertices.Length;
            Point2D[] p = Vertices.Select(v => plane.Project(v)).ToArray();
            Func<int, Vector2D> normal = i =>
            {
                Vector2D d = new Vector2D(p[i], p[i + 1]);
                d.Normalize();
                return new Vector2D(-d.Y, d.X);
            };
            List<Point3D> result = new List<Point3D>();
            for (int i = 0; i < n; i++)
            {
                Point2D q;
                if (i == 0 || i == n - 1)
                    q = p[i] + normal(i == 0 ? 0 : n - 2) * amount;
                else
                {
                    Vector2D n1 = normal(i - 1), n2 = normal(i);
                    Vector2D bis = new Vector2D(n1.X + n2.X, n1.Y + n2.Y);
                    double cos = (bis.X * n1.X + bis.Y * n1.Y) / Math.Max(bis.Length, 1e-12);
                    bis.Normalize();
                    q = p[i] + bis * (amount / Math.Max(cos, 1e-6));
                }
                result.Add(plane.PointAt(q.X, q.Y) + plane.AxisZ * plane.DistanceTo(Vertices[i]));
            }
            return new ICurve[] { new LinearPath(result) };
        }

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }

    /// <summary>Chain of curves traversed one after another; its domain is the sum of theirs.</summary>
    [Serializable]
    public class CompositeCurve : Entity, ICurve
    {
        public List<ICurve> CurveList;

        public CompositeCurve(IEnumerable<ICurve> curves)
        {
            CurveList = curves.ToList();
            Vertices = CurveList.SelectMany(c => c.Vertices).ToArray();
        }

        /// <summary>The curves as separate entities.</summary>
        public Entity[] Explode(bool preserveCurves) => CurveList.Cast<Entity>().Select(e => (Entity)e.Clone()).ToArray();

        public Point3D StartPoint => CurveList[0].StartPoint;

        public Point3D EndPoint => CurveList[CurveList.Count - 1].EndPoint;

        public Interval Domain => new Interval(0, CurveList.Sum(c => c.Domain.Length));

        int Locate(double t, out double local)
        {
            for (int i = 0; i < CurveList.Count; i++)
            {
                Interval d = CurveList[i].Domain;
                if (t <= d.Length || i == CurveList.Count - 1)
                {
                    local = d.Min + t;
                    return i;
                }
                t -= d.Length;
            }
            local = 0;
            return 0;
        }

        public Point3D PointAt(double t)
        {
            double local;
            return CurveList[Locate(t, out local)].PointAt(local);
        }

        public Vector3D TangentAt(double t)
        {
            double local;
            return CurveList[Locate(t, out local)].TangentAt(local);
        }

        public double Length() => CurveList.Sum(c => c.Length());

        public bool ClosestPointTo(Point3D p, out double t)
        {
            t = CurveMath.ClosestParam(this, p);
            return true;
        }

        public bool Project(Point3D p, out double t) => ClosestPointTo(p, out t);

        public Point3D[] GetPointsByLength(double length) => CurveMath.PointsByLength(this, length);

        public bool GetParamFromLength(double length, out double t) => CurveMath.ParamFromLength(this, length, out t);

        public Curve GetNurbsForm() => new Curve(this);

        public void Reverse()
        {
            CurveList.Reverse();
            foreach (ICurve c in CurveList)
                c.Reverse();
            Vertices = CurveList.SelectMany(c => c.Vertices).ToArray();
        }

        public override void TransformBy(Transformation t)
        {
            foreach (Entity e in CurveList.OfType<Entity>())
                e.TransformBy(t);
            Vertices = CurveList.SelectMany(c => c.Vertices).ToArray();
        }

        public override object Clone()
        {
            CompositeCurve c = (CompositeCurve)base.Clone();
            c.CurveList = CurveList.Select(x => (ICurve)((Entity)x).Clone()).ToList();
            return c;
        }

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }

    /// <summary>
    /// The NURBS form of a curve. Without a NURBS kernel it keeps an exact copy of the curve it
    /// was made from and answers for it; Vertices samples it for display and picking.
    /// </summary>
    [Serializable]
    public class Curve : Entity, ICurve
    {
        ICurve shape;

        public float[] LineTypePattern;

        internal Curve(ICurve source)
        {
            shape = (ICurve)((Entity)source).Clone();
            Vertices = CurveMath.Sample(shape, CurveMath.Samples);
        }

        public Point3D StartPoint => shape.StartPoint;
        public Point3D EndPoint => shape.EndPoint;
        public Interval Domain => shape.Domain;
        public Point3D PointAt(double t) => shape.PointAt(t);
        public Vector3D TangentAt(double t) => shape.TangentAt(t);
        public double Length() => shape.Length();
        public bool ClosestPointTo(Point3D p, out double t) => shape.ClosestPointTo(p, out t);
        public bool Project(Point3D p, out double t) => shape.Project(p, out t);
        public Point3D[] GetPointsByLength(double length) => shape.GetPointsByLength(length);
        public bool GetParamFromLength(double length, out double t) => shape.GetParamFromLength(length, out t);
        public Curve GetNurbsForm() => new Curve(this);

        public void Reverse()
        {
            shape.Reverse();
            Vertices = CurveMath.Sample(shape, CurveMath.Samples);
        }

        public override void TransformBy(Transformation t)
        {
            ((Entity)shape).TransformBy(t);
            Vertices = CurveMath.Sample(shape, CurveMath.Samples);
        }

        public override object Clone()
        {
            Curve c = (Curve)base.Clone();
            c.shape = (ICurve)((Entity)shape).Clone();
            return c;
        }

        internal override IEnumerable<Point3D[]> PickWires() => new[] { Vertices };
    }
}
