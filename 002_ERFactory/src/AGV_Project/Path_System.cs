using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace AGV_Project
{
    /// <summary>
    /// A drawn path segment, kept so a path can be rebuilt from saved data. _plane has its origin
    /// at the line start or the arc centre, and its X axis along the line or towards the arc
    /// start.
    /// </summary>
    [Serializable]
    public class Segment
    {
        public Plane _plane;
    }

    [Serializable]
    public class LineSegment : Segment
    {
        public double _Length;
    }

    /// <summary>
    /// Arc of radius _raidus swept by _arcAngle radians from the X axis of _plane.
    /// </summary>
    [Serializable]
    public class ArcSegment : Segment
    {
        public double _raidus;
        public double _arcAngle;
    }

    /// <summary>
    /// Common part of the AGV and PNF path systems: a block holding the path curves in the
    /// path's own frame, with the segments they were drawn from.
    /// </summary>
    [Serializable]
    public class Path_System : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public bool _bShow = true;
        /// <summary>
        /// Travel direction setting of the path (the constructor's second argument).
        /// </summary>
        public int _directional;
        public double _MaximumSpeed;

        public List<Segment> _ListSegments = new List<Segment>();
        /// <summary>
        /// The Line and Arc entities of the path, in the same order as _ListSegments; a segment
        /// id is an index into this list.
        /// </summary>
        public List<Entity> _ListCurves = new List<Entity>();
        public List<BlockReference> _pathPointsList = new List<BlockReference>();

        public Path_System(string name, int directional, double maximumSpeed, ViewportLayout vp)
        {
            _name = name;
            _directional = directional;
            _MaximumSpeed = maximumSpeed;
            _vp = vp;
        }

        protected Path_System(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _bShow = info.GetBoolean("_bShow");
            _directional = info.GetInt32("_directional");
            _MaximumSpeed = info.GetDouble("_MaximumSpeed");
            _ListSegments = (List<Segment>)info.GetValue("_ListSegments", typeof(List<Segment>));
        }

        /// <summary>
        /// Saves the settings and the segments; the curves are rebuilt from the segments.
        /// </summary>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_directional", _directional);
            info.AddValue("_MaximumSpeed", _MaximumSpeed);
            info.AddValue("_ListSegments", _ListSegments);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Adds a line from points[0] to points[1]; the points are given in the frame that t
        /// places the path in (world points with the path's _br transformation, path-local
        /// points with identity).
        /// </summary>
        public void AddLine(List<Point3D> points, Transformation t)
        {
            Transformation toLocal = new Transformation();
            toLocal.Matrix = t.Matrix;
            toLocal.Invert();
            Point3D p0 = toLocal * points[0];
            Point3D p1 = toLocal * points[1];

            Vector3D axisX = new Vector3D(p0, p1);
            double length = axisX.Length;
            axisX.Normalize();
            Vector3D axisY = Vector3D.Cross(Vector3D.AxisZ, axisX);
            axisY.Normalize();

            LineSegment segment = new LineSegment();
            segment._plane = new Plane(p0, axisX, axisY);
            segment._Length = length;
            _ListSegments.Add(segment);
            AddCurve(new Line(p0, p1));
        }

        /// <summary>
        /// Adds an arc around center, from startAngle to endAngle (radians, measured in plane from
        /// its X axis); plane and center are given in the frame that t places the path in, like
        /// the points of AddLine. points holds the clicked end points and is not needed here.
        /// </summary>
        public void AddArc(Transformation t, List<Point3D> points, Plane plane, Point3D center, double radius, double startAngle, double endAngle)
        {
            Transformation toLocal = new Transformation();
            toLocal.Matrix = t.Matrix;
            toLocal.Invert();
            Point3D origin = toLocal * plane.Origin;
            Vector3D x = new Vector3D(origin, toLocal * (plane.Origin + plane.AxisX));
            Vector3D y = new Vector3D(origin, toLocal * (plane.Origin + plane.AxisY));

            // The segment plane is turned so that its X axis points at the arc start.
            Vector3D startX = x * Math.Cos(startAngle) + y * Math.Sin(startAngle);
            Vector3D startY = y * Math.Cos(startAngle) - x * Math.Sin(startAngle);
            Point3D localCenter = toLocal * center;

            ArcSegment segment = new ArcSegment();
            segment._plane = new Plane(localCenter, startX, startY);
            segment._raidus = radius;
            segment._arcAngle = endAngle - startAngle;
            _ListSegments.Add(segment);
            AddCurve(new Arc(segment._plane, localCenter, radius, 0, segment._arcAngle));
        }

        private void AddCurve(Entity curve)
        {
            _ListCurves.Add(curve);
            Entities.Add(curve);
            _vp.Entities.Regen();
        }

        /// <summary>
        /// Pose in the path frame at fraction t of curve segmentId: origin on the curve, X axis
        /// along it, Z axis up. Null when the path has no such curve.
        /// </summary>
        public Transformation PoseAt(int segmentId, double t)
        {
            if (segmentId < 0 || segmentId >= _ListCurves.Count)
            {
                return null;
            }
            Point3D point;
            Vector3D tangent;
            if (_ListCurves[segmentId] is Arc)
            {
                Arc arc = (Arc)_ListCurves[segmentId];
                point = arc.PointAt(t * arc.AngleInRadians);
                tangent = arc.TangentAt(t * arc.AngleInRadians);
            }
            else
            {
                Line line = (Line)_ListCurves[segmentId];
                point = line.PointAt(t * line.Length());
                tangent = new Vector3D(line.StartPoint, line.EndPoint);
            }
            tangent.Normalize();
            Vector3D axisY = Vector3D.Cross(Vector3D.AxisZ, tangent);
            axisY.Normalize();
            return new Transformation(point, tangent, axisY, Vector3D.AxisZ);
        }

        private double CurveLength(int segmentId)
        {
            return ((ICurve)_ListCurves[segmentId]).Length();
        }

        /// <summary>
        /// Distance along the path from its start to fraction t of curve segmentId.
        /// </summary>
        public double DistanceAt(int segmentId, double t)
        {
            double s = t * CurveLength(segmentId);
            for (int i = 0; i < segmentId; i++)
            {
                s += CurveLength(i);
            }
            return s;
        }

        /// <summary>
        /// The curve and the fraction along it at distance s from the start of the path.
        /// </summary>
        public void PlaceAt(double s, ref int segmentId, ref double t)
        {
            segmentId = 0;
            while (segmentId < _ListCurves.Count - 1 && s > CurveLength(segmentId))
            {
                s -= CurveLength(segmentId);
                segmentId++;
            }
            double length = CurveLength(segmentId);
            t = length > 0 ? Math.Max(0, Math.Min(1, s / length)) : 0;
        }

        public double PathLength()
        {
            return _ListCurves.Count == 0 ? 0 : DistanceAt(_ListCurves.Count - 1, 1);
        }

        /// <summary>
        /// Whether the last curve ends where the first begins, so that a run goes round.
        /// </summary>
        public bool IsClosed()
        {
            return _ListCurves.Count > 0 &&
                ((ICurve)_ListCurves[0]).StartPoint.DistanceTo(((ICurve)_ListCurves[_ListCurves.Count - 1]).EndPoint) < 1e-3;
        }

        /// <summary>
        /// Moves the position (segmentId, t) by step towards the distance goal along the path; past
        /// the end of a closed path it goes on from the start. False once the goal is reached.
        /// </summary>
        public bool MoveTowards(ref int segmentId, ref double t, double goal, double step)
        {
            double s = DistanceAt(segmentId, t);
            bool reached = Math.Abs(goal - s) <= step;
            s = reached ? goal : s + Math.Sign(goal - s) * step;
            if (s > PathLength())
            {
                s -= PathLength();
            }
            PlaceAt(s, ref segmentId, ref t);
            return !reached;
        }
    }
}
