// Stand-in for devDept Eyeshot (CAD engine and renderer): geometry - points, vectors, 4x4 transformations, quaternions, planes and intervals, with real maths.
using System;
using System.Linq;

namespace devDept.Geometry
{
    /// <summary>Point in the plane.</summary>
    [Serializable]
    public class Point2D : ICloneable
    {
        public double X;
        public double Y;

        public Point2D() { }

        public Point2D(double x, double y)
        {
            X = x;
            Y = y;
        }

        public static Point2D Origin => new Point2D(0, 0);

        public static double Distance(Point2D p1, Point2D p2)
        {
            double dx = p2.X - p1.X, dy = p2.Y - p1.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        public static Point2D operator +(Point2D a, Point2D b) => new Point2D(a.X + b.X, a.Y + b.Y);
        public static Point2D operator -(Point2D a, Point2D b) => new Point2D(a.X - b.X, a.Y - b.Y);
        public static Point2D operator *(Point2D a, double d) => new Point2D(a.X * d, a.Y * d);

        public virtual object Clone() => MemberwiseClone();

        /// <summary>Same coordinates (a Point2D never equals a Point3D).</summary>
        public override bool Equals(object obj)
        {
            Point2D p = obj as Point2D;
            return p != null && ToArray().SequenceEqual(p.ToArray());
        }

        public override int GetHashCode() => X.GetHashCode() ^ (Y.GetHashCode() << 1);

        public override string ToString() => X + ", " + Y;

        internal virtual double[] ToArray() => new[] { X, Y };
    }

    /// <summary>Point in space.</summary>
    [Serializable]
    public class Point3D : Point2D
    {
        public double Z;

        public Point3D() { }

        public Point3D(double x, double y) : base(x, y) { }

        public Point3D(double x, double y, double z) : base(x, y)
        {
            Z = z;
        }

        public static Point3D Origin => new Point3D(0, 0, 0);
        public static Point3D MaxValue => new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);
        public static Point3D MinValue => new Point3D(double.MinValue, double.MinValue, double.MinValue);

        /// <summary>Coordinate by index: 0 = X, 1 = Y, 2 = Z.</summary>
        public double this[int index]
        {
            get { return index == 0 ? X : index == 1 ? Y : index == 2 ? Z : throw new IndexOutOfRangeException(); }
            set
            {
                if (index == 0) X = value;
                else if (index == 1) Y = value;
                else if (index == 2) Z = value;
                else throw new IndexOutOfRangeException();
            }
        }

        public static double Distance(Point3D p1, Point3D p2) => p1.DistanceTo(p2);

        public double DistanceTo(Point3D p)
        {
            double dx = p.X - X, dy = p.Y - Y, dz = p.Z - Z;
            return Math.Sqrt(dx * dx + dy * dy + dz * dz);
        }

        /// <summary>Applies a transformation to this point in place.</summary>
        public virtual void TransformBy(Transformation t)
        {
            Point3D p = t * this;
            X = p.X; Y = p.Y; Z = p.Z;
        }

        public static Point3D operator +(Point3D a, Point3D b) => new Point3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Point3D operator -(Point3D a, Point3D b) => new Point3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Point3D operator -(Point3D a) => new Point3D(-a.X, -a.Y, -a.Z);
        public static Point3D operator *(Point3D a, double d) => new Point3D(a.X * d, a.Y * d, a.Z * d);
        public static Point3D operator *(double d, Point3D a) => a * d;
        public static Point3D operator /(Point3D a, double d) => new Point3D(a.X / d, a.Y / d, a.Z / d);

        public override string ToString() => X + ", " + Y + ", " + Z;

        internal override double[] ToArray() => new[] { X, Y, Z };
    }

    /// <summary>Vector in the plane.</summary>
    [Serializable]
    public class Vector2D : Point2D
    {
        public Vector2D() { }

        public Vector2D(double x, double y) : base(x, y) { }

        /// <summary>Vector from p1 to p2 (only X and Y are used).</summary>
        public Vector2D(Point2D p1, Point2D p2) : base(p2.X - p1.X, p2.Y - p1.Y) { }

        public double Length => Math.Sqrt(X * X + Y * Y);

        public void Normalize()
        {
            double l = Length;
            if (l > 0)
            {
                X /= l;
                Y /= l;
            }
        }

        public static Vector2D Subtract(Point2D p1, Point2D p2) => new Vector2D(p1.X - p2.X, p1.Y - p2.Y);

        /// <summary>Unsigned angle between two vectors, 0..PI.</summary>
        public static double AngleBetween(Vector2D v1, Vector2D v2) => Math.Abs(SignedAngleBetween(v1, v2));

        /// <summary>Angle from v1 to v2, counterclockwise positive, -PI..PI.</summary>
        public static double SignedAngleBetween(Vector2D v1, Vector2D v2)
            => Math.Atan2(v1.X * v2.Y - v1.Y * v2.X, v1.X * v2.X + v1.Y * v2.Y);

        public static Vector2D operator *(Vector2D v, double d) => new Vector2D(v.X * d, v.Y * d);
    }

    /// <summary>Vector in space.</summary>
    [Serializable]
    public class Vector3D : Point3D
    {
        const double AngleTolerance = 1e-6;

        public Vector3D() { }

        public Vector3D(double x, double y, double z) : base(x, y, z) { }

        /// <summary>Vector from p1 to p2.</summary>
        public Vector3D(Point3D p1, Point3D p2) : base(p2.X - p1.X, p2.Y - p1.Y, p2.Z - p1.Z) { }

        /// <summary>Unit normal of the triangle p1, p2, p3 (counterclockwise winding).</summary>
        public Vector3D(Point3D p1, Point3D p2, Point3D p3)
        {
            Vector3D n = Cross(new Vector3D(p1, p2), new Vector3D(p1, p3));
            n.Normalize();
            X = n.X; Y = n.Y; Z = n.Z;
        }

        public static Vector3D AxisX => new Vector3D(1, 0, 0);
        public static Vector3D AxisY => new Vector3D(0, 1, 0);
        public static Vector3D AxisZ => new Vector3D(0, 0, 1);

        public double Length => Math.Sqrt(X * X + Y * Y + Z * Z);

        /// <summary>Angle of the XY projection from the X axis, 0..2PI.</summary>
        public double AngleInXY
        {
            get
            {
                double a = Math.Atan2(Y, X);
                return a < 0 ? a + 2 * Math.PI : a;
            }
        }

        /// <summary>Scales to unit length; false (and unchanged) for a zero vector.</summary>
        public bool Normalize()
        {
            double l = Length;
            if (l == 0)
                return false;
            X /= l;
            Y /= l;
            Z /= l;
            return true;
        }

        public void Negate()
        {
            X = -X;
            Y = -Y;
            Z = -Z;
        }

        /// <summary>Applies only the linear part of the transformation (directions do not translate).</summary>
        public override void TransformBy(Transformation t)
        {
            Vector3D v = t * this;
            X = v.X; Y = v.Y; Z = v.Z;
        }

        public static double Dot(Vector3D a, Vector3D b) => a.X * b.X + a.Y * b.Y + a.Z * b.Z;

        public static Vector3D Cross(Vector3D a, Vector3D b)
            => new Vector3D(a.Y * b.Z - a.Z * b.Y, a.Z * b.X - a.X * b.Z, a.X * b.Y - a.Y * b.X);

        /// <summary>Angle between two vectors, 0..PI.</summary>
        public static double AngleBetween(Vector3D a, Vector3D b)
            => Math.Atan2(Cross(a, b).Length, Dot(a, b));

        /// <summary>Same or opposite direction.</summary>
        public static bool AreParallel(Vector3D a, Vector3D b)
        {
            double angle = AngleBetween(a, b);
            return angle < AngleTolerance || Math.PI - angle < AngleTolerance;
        }

        /// <summary>Same direction.</summary>
        public static bool AreCoincident(Vector3D a, Vector3D b) => AngleBetween(a, b) < AngleTolerance;

        /// <summary>Opposite direction.</summary>
        public static bool AreOpposite(Vector3D a, Vector3D b) => Math.PI - AngleBetween(a, b) < AngleTolerance;

        public static Vector3D operator +(Vector3D a, Vector3D b) => new Vector3D(a.X + b.X, a.Y + b.Y, a.Z + b.Z);
        public static Vector3D operator -(Vector3D a, Vector3D b) => new Vector3D(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        public static Vector3D operator -(Vector3D a) => new Vector3D(-a.X, -a.Y, -a.Z);
        public static Vector3D operator *(Vector3D a, double d) => new Vector3D(a.X * d, a.Y * d, a.Z * d);
        public static Vector3D operator *(double d, Vector3D a) => a * d;
        public static Vector3D operator /(Vector3D a, double d) => new Vector3D(a.X / d, a.Y / d, a.Z / d);

        internal static Vector3D Of(Point3D p) => new Vector3D(p.X, p.Y, p.Z);
    }

    /// <summary>4x4 homogeneous transformation (row-major, translation in column 3).</summary>
    [Serializable]
    public class Transformation : ICloneable
    {
        double[,] matrix;

        /// <summary>Identity.</summary>
        public Transformation()
        {
            Identity();
        }

        public Transformation(double[,] matrix)
        {
            Matrix = matrix;
        }

        /// <summary>Copy of another transformation.</summary>
        public Transformation(Transformation another)
        {
            Matrix = another.Matrix;
        }

        /// <summary>Frame placed at origin with the given axes as columns.</summary>
        public Transformation(Point3D origin, Vector3D xAxis, Vector3D yAxis, Vector3D zAxis)
        {
            matrix = new double[,]
            {
                { xAxis.X, yAxis.X, zAxis.X, origin.X },
                { xAxis.Y, yAxis.Y, zAxis.Y, origin.Y },
                { xAxis.Z, yAxis.Z, zAxis.Z, origin.Z },
                { 0, 0, 0, 1 }
            };
        }

        /// <summary>The 4x4 array; setting copies the values.</summary>
        public double[,] Matrix
        {
            get { return matrix; }
            set { matrix = (double[,])value.Clone(); }
        }

        public double this[int row, int column]
        {
            get { return matrix[row, column]; }
            set { matrix[row, column] = value; }
        }

        public void Identity()
        {
            matrix = new double[4, 4];
            for (int i = 0; i < 4; i++)
                matrix[i, i] = 1;
        }

        public void Translation(double dx, double dy, double dz)
        {
            Identity();
            matrix[0, 3] = dx;
            matrix[1, 3] = dy;
            matrix[2, 3] = dz;
        }

        public void Translation(Vector3D v) => Translation(v.X, v.Y, v.Z);

        /// <summary>Rotation about an axis through the origin (right-hand rule).</summary>
        public void Rotation(double angleInRadians, Vector3D axis)
        {
            Vector3D u = new Vector3D(axis.X, axis.Y, axis.Z);
            u.Normalize();
            double c = Math.Cos(angleInRadians), s = Math.Sin(angleInRadians), t = 1 - c;
            matrix = new double[,]
            {
                { t * u.X * u.X + c, t * u.X * u.Y - s * u.Z, t * u.X * u.Z + s * u.Y, 0 },
                { t * u.X * u.Y + s * u.Z, t * u.Y * u.Y + c, t * u.Y * u.Z - s * u.X, 0 },
                { t * u.X * u.Z - s * u.Y, t * u.Y * u.Z + s * u.X, t * u.Z * u.Z + c, 0 },
                { 0, 0, 0, 1 }
            };
        }

        /// <summary>Rotation about an axis through the given center.</summary>
        public void Rotation(double angleInRadians, Vector3D axis, Point3D center)
        {
            Rotation(angleInRadians, axis);
            Point3D moved = this * center;
            matrix[0, 3] = center.X - moved.X;
            matrix[1, 3] = center.Y - moved.Y;
            matrix[2, 3] = center.Z - moved.Z;
        }

        /// <summary>Rotation about an axis through center that turns direction from onto direction to.</summary>
        public void Rotation(Vector3D from, Vector3D to, Point3D center)
        {
            Vector3D axis = Vector3D.Cross(from, to);
            double angle = Vector3D.AngleBetween(from, to);
            if (axis.Length < 1e-12)
            {
                axis = Vector3D.Cross(from, Math.Abs(from.X) < 0.9 ? Vector3D.AxisX : Vector3D.AxisY);
                angle = Vector3D.Dot(from, to) < 0 ? Math.PI : 0;
            }
            Rotation(angle, axis, center);
        }

        /// <summary>Replaces this with its inverse (general 4x4 inverse by Gauss-Jordan).</summary>
        public void Invert()
        {
            double[,] a = (double[,])matrix.Clone();
            double[,] inv = new double[4, 4];
            for (int i = 0; i < 4; i++)
                inv[i, i] = 1;
            for (int col = 0; col < 4; col++)
            {
                int pivot = col;
                for (int r = col + 1; r < 4; r++)
                    if (Math.Abs(a[r, col]) > Math.Abs(a[pivot, col]))
                        pivot = r;
                if (a[pivot, col] == 0)
                    throw new InvalidOperationException("Transformation is singular.");
                for (int k = 0; k < 4; k++)
                {
                    double tmp = a[col, k]; a[col, k] = a[pivot, k]; a[pivot, k] = tmp;
                    tmp = inv[col, k]; inv[col, k] = inv[pivot, k]; inv[pivot, k] = tmp;
                }
                double d = a[col, col];
                for (int k = 0; k < 4; k++)
                {
                    a[col, k] /= d;
                    inv[col, k] /= d;
                }
                for (int r = 0; r < 4; r++)
                {
                    if (r == col || a[r, col] == 0)
                        continue;
                    double f = a[r, col];
                    for (int k = 0; k < 4; k++)
                    {
                        a[r, k] -= f * a[col, k];
                        inv[r, k] -= f * inv[col, k];
                    }
                }
            }
            matrix = inv;
        }

        public object Clone()
        {
            Transformation t = (Transformation)MemberwiseClone();
            t.matrix = (double[,])matrix.Clone();
            return t;
        }

        public static Transformation operator *(Transformation a, Transformation b)
        {
            double[,] m = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                {
                    double s = 0;
                    for (int k = 0; k < 4; k++)
                        s += a.matrix[i, k] * b.matrix[k, j];
                    m[i, j] = s;
                }
            Transformation r = new Transformation();
            r.matrix = m;
            return r;
        }

        /// <summary>Transforms a point (translation applied).</summary>
        public static Point3D operator *(Transformation t, Point3D p)
        {
            double[,] m = t.matrix;
            double x = m[0, 0] * p.X + m[0, 1] * p.Y + m[0, 2] * p.Z + m[0, 3];
            double y = m[1, 0] * p.X + m[1, 1] * p.Y + m[1, 2] * p.Z + m[1, 3];
            double z = m[2, 0] * p.X + m[2, 1] * p.Y + m[2, 2] * p.Z + m[2, 3];
            double w = m[3, 0] * p.X + m[3, 1] * p.Y + m[3, 2] * p.Z + m[3, 3];
            if (w != 1 && w != 0)
            {
                x /= w; y /= w; z /= w;
            }
            return new Point3D(x, y, z);
        }

        /// <summary>Transforms a direction (no translation).</summary>
        public static Vector3D operator *(Transformation t, Vector3D v)
        {
            double[,] m = t.matrix;
            return new Vector3D(
                m[0, 0] * v.X + m[0, 1] * v.Y + m[0, 2] * v.Z,
                m[1, 0] * v.X + m[1, 1] * v.Y + m[1, 2] * v.Z,
                m[2, 0] * v.X + m[2, 1] * v.Y + m[2, 2] * v.Z);
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < 4; i++)
                sb.AppendLine(matrix[i, 0] + " " + matrix[i, 1] + " " + matrix[i, 2] + " " + matrix[i, 3]);
            return sb.ToString();
        }
    }

    /// <summary>The identity transformation.</summary>
    [Serializable]
    public class Identity : Transformation
    {
    }

    /// <summary>A pure translation.</summary>
    [Serializable]
    public class Translation : Transformation
    {
        public Translation(double dx, double dy, double dz)
        {
            base.Translation(dx, dy, dz);
        }
    }

    /// <summary>Rotation quaternion (X, Y, Z vector part, W scalar part).</summary>
    [Serializable]
    public class Quaternion
    {
        public double X;
        public double Y;
        public double Z;
        public double W;

        public Quaternion(double x, double y, double z, double w)
        {
            X = x; Y = y; Z = z; W = w;
        }

        /// <summary>Rotation of angleInDegrees about axis.</summary>
        public Quaternion(Vector3D axis, double angleInDegrees)
        {
            Vector3D u = new Vector3D(axis.X, axis.Y, axis.Z);
            u.Normalize();
            double half = angleInDegrees * Math.PI / 360;
            double s = Math.Sin(half);
            X = u.X * s; Y = u.Y * s; Z = u.Z * s; W = Math.Cos(half);
        }

        /// <summary>Axis and angle (in degrees) of this rotation.</summary>
        public void ToAxisAngle(out Vector3D axis, out double angleInDegrees)
        {
            double n = Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            double w = n > 0 ? W / n : 1;
            double s = Math.Sqrt(Math.Max(0, 1 - w * w));
            angleInDegrees = 2 * Math.Acos(Math.Max(-1, Math.Min(1, w))) * 180 / Math.PI;
            axis = s < 1e-12 ? Vector3D.AxisZ : new Vector3D(X / n / s, Y / n / s, Z / n / s);
        }

        /// <summary>Rotates a vector by this (unit) quaternion.</summary>
        internal Vector3D Rotate(Vector3D v)
        {
            Transformation t = ToTransformation();
            return t * v;
        }

        internal Transformation ToTransformation()
        {
            double n = Math.Sqrt(X * X + Y * Y + Z * Z + W * W);
            double x = X / n, y = Y / n, z = Z / n, w = W / n;
            return new Transformation(new double[,]
            {
                { 1 - 2 * (y * y + z * z), 2 * (x * y - z * w), 2 * (x * z + y * w), 0 },
                { 2 * (x * y + z * w), 1 - 2 * (x * x + z * z), 2 * (y * z - x * w), 0 },
                { 2 * (x * z - y * w), 2 * (y * z + x * w), 1 - 2 * (x * x + y * y), 0 },
                { 0, 0, 0, 1 }
            });
        }

        /// <summary>Quaternion of the rotation whose columns are the given orthonormal axes.</summary>
        internal static Quaternion FromAxes(Vector3D x, Vector3D y, Vector3D z)
        {
            double trace = x.X + y.Y + z.Z;
            double qw, qx, qy, qz;
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1) * 2;
                qw = s / 4; qx = (y.Z - z.Y) / s; qy = (z.X - x.Z) / s; qz = (x.Y - y.X) / s;
            }
            else if (x.X > y.Y && x.X > z.Z)
            {
                double s = Math.Sqrt(1 + x.X - y.Y - z.Z) * 2;
                qw = (y.Z - z.Y) / s; qx = s / 4; qy = (y.X + x.Y) / s; qz = (z.X + x.Z) / s;
            }
            else if (y.Y > z.Z)
            {
                double s = Math.Sqrt(1 + y.Y - x.X - z.Z) * 2;
                qw = (z.X - x.Z) / s; qx = (y.X + x.Y) / s; qy = s / 4; qz = (z.Y + y.Z) / s;
            }
            else
            {
                double s = Math.Sqrt(1 + z.Z - x.X - y.Y) * 2;
                qw = (x.Y - y.X) / s; qx = (z.X + x.Z) / s; qy = (z.Y + y.Z) / s; qz = s / 4;
            }
            return new Quaternion(qx, qy, qz, qw);
        }
    }

    /// <summary>Plane given by an origin and an orthonormal frame (AxisZ is the normal).</summary>
    [Serializable]
    public class Plane : ICloneable
    {
        public Point3D Origin;
        public Vector3D AxisX;
        public Vector3D AxisY;
        public Vector3D AxisZ;

        /// <summary>Plane through origin with the given X axis and a Y direction (made orthogonal).</summary>
        public Plane(Point3D origin, Vector3D xAxis, Vector3D yAxis)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisX = new Vector3D(xAxis.X, xAxis.Y, xAxis.Z);
            AxisX.Normalize();
            AxisZ = Vector3D.Cross(AxisX, yAxis);
            AxisZ.Normalize();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        /// <summary>Plane through origin with the given normal; the X axis follows the arbitrary axis rule.</summary>
        public Plane(Point3D origin, Vector3D normal)
        {
            Origin = new Point3D(origin.X, origin.Y, origin.Z);
            AxisZ = new Vector3D(normal.X, normal.Y, normal.Z);
            AxisZ.Normalize();
            AxisX = Math.Abs(AxisZ.X) < 1.0 / 64 && Math.Abs(AxisZ.Y) < 1.0 / 64
                ? Vector3D.Cross(Vector3D.AxisY, AxisZ)
                : Vector3D.Cross(Vector3D.AxisZ, AxisZ);
            AxisX.Normalize();
            AxisY = Vector3D.Cross(AxisZ, AxisX);
        }

        public static Plane XY => new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisY);
        public static Plane YZ => new Plane(Point3D.Origin, Vector3D.AxisY, Vector3D.AxisZ);
        public static Plane ZX => new Plane(Point3D.Origin, Vector3D.AxisZ, Vector3D.AxisX);

        /// <summary>Point at plane coordinates (u, v).</summary>
        public Point3D PointAt(double u, double v) => Origin + AxisX * u + AxisY * v;

        /// <summary>Plane coordinates of the projection of a point.</summary>
        public Point2D Project(Point3D p)
        {
            Vector3D d = new Vector3D(Origin, p);
            return new Point2D(Vector3D.Dot(d, AxisX), Vector3D.Dot(d, AxisY));
        }

        /// <summary>Signed distance of a point along the normal.</summary>
        internal double DistanceTo(Point3D p) => Vector3D.Dot(new Vector3D(Origin, p), AxisZ);

        /// <summary>A copy moved by amount along the normal.</summary>
        public Plane Offset(double amount)
        {
            Plane p = (Plane)Clone();
            p.Origin = Origin + AxisZ * amount;
            return p;
        }

        public void Translate(double dx, double dy, double dz)
        {
            Origin = new Point3D(Origin.X + dx, Origin.Y + dy, Origin.Z + dz);
        }

        /// <summary>Rotates origin and axes about an axis through the world origin.</summary>
        public void Rotate(double angleInRadians, Vector3D axis)
        {
            Transformation t = new Transformation();
            t.Rotation(angleInRadians, axis);
            TransformBy(t);
        }

        internal void TransformBy(Transformation t)
        {
            Origin = t * Origin;
            AxisX = t * AxisX; AxisX.Normalize();
            AxisY = t * AxisY; AxisY.Normalize();
            AxisZ = t * AxisZ; AxisZ.Normalize();
        }

        public object Clone() => new Plane(Origin, AxisX, AxisY);
    }

    /// <summary>Closed interval of curve parameters.</summary>
    [Serializable]
    public class Interval
    {
        public double Min;
        public double Max;

        public Interval(double min, double max)
        {
            Min = min;
            Max = max;
        }

        public double Length => Max - Min;

        public double Mid => (Min + Max) / 2;

        /// <summary>Parameter at the given fraction (0 = Min, 1 = Max).</summary>
        public double ParameterAt(double fraction) => Min + (Max - Min) * fraction;
    }

    /// <summary>Angle conversions.</summary>
    public static class Utility
    {
        public static double DegToRad(double angleInDegrees) => angleInDegrees * Math.PI / 180;

        public static double RadToDeg(double angleInRadians) => angleInRadians * 180 / Math.PI;
    }
}
