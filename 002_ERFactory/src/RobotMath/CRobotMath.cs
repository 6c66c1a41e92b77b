/*
 * Static helpers for frames stored as 4x4 matrices: splitting a matrix into a position and three
 * Euler angles, building the XYZ-ordered matrix back, extracting a quaternion, reading frame axes,
 * testing three points for a circle, testing two oriented boxes for overlap, and a numeric
 * inverse-kinematics solver. Pose arrays need six entries and quaternion arrays four; angles come
 * out in degrees. InverseKinematics drives the caller's forward kinematics toward a target:
 * Residual turns the frame error into a six-vector through m3ToQ, a finite-difference Jacobian
 * feeds Step, which solves damped normal equations, Clamp keeps joints within limits, and Reached
 * decides success for each start.
 */
using System;
using devDept.Geometry;

namespace RobotMath
{
    /// <summary>
    /// Kinematics and geometry helpers on 4x4 homogeneous matrices (row-major, translation in
    /// column 3). Pose arrays hold x, y, z followed by three angles in degrees; an angle set
    /// named "ABC" means R = R_A(a1) * R_B(a2) * R_C(a3) (rotations about the moving axes).
    /// </summary>
    public class CRobotMath
    {
        /// <summary>
        /// Shared tolerance for singular angles, zero-length columns and cross products, and
        /// coincident points.
        /// </summary>
        const double Eps = 1e-9;

        static double Deg(double rad)
        {
            return rad * 180.0 / Math.PI;
        }

        static double Rad(double deg)
        {
            return deg * Math.PI / 180.0;
        }

        /// <summary>
        /// Copies the translation column into pose[0..2]; the Kinematics methods then fill
        /// pose[3..5].
        /// </summary>
        static void Position(double[,] m, double[] pose)
        {
            pose[0] = m[0, 3];
            pose[1] = m[1, 3];
            pose[2] = m[2, 3];
        }

        /// <summary>Pose of R = Rx(a) * Ry(b) * Rz(c).</summary>
        public static void KinematicsXYZ(double[,] m, double[] pose)
        {
            Position(m, pose);
            // m02 is sin b and the root is |cos b|, so b lies in [-90, 90] degrees; for a pure
            // Ry(30°), atan2(0.5, 0.866) gives 30.
            double b = Math.Atan2(m[0, 2], Math.Sqrt(m[0, 0] * m[0, 0] + m[0, 1] * m[0, 1]));
            double a, c;
            if (Math.Abs(Math.Cos(b)) > Eps)
            {
                // With cos b > 0 these ratios cancel it: m12 = -sin a cos b, m22 = cos a cos b,
                // m01 = -cos b sin c, m00 = cos b cos c.
                a = Math.Atan2(-m[1, 2], m[2, 2]);
                c = Math.Atan2(-m[0, 1], m[0, 0]);
            }
            else
            {
                // At b = ±90 degrees a and c turn about the same axis, so only their combination
                // is known; a is fixed at zero and, with a = 0, m10 and m11 are sin c and cos c.
                a = 0;
                c = Math.Atan2(m[1, 0], m[1, 1]);
            }
            pose[3] = Deg(a);
            pose[4] = Deg(b);
            pose[5] = Deg(c);
        }

        /// <summary>Pose of R = Rz(a) * Ry(b) * Rx(c).</summary>
        public static void KinematicsZYX(double[,] m, double[] pose)
        {
            Position(m, pose);
            // m20 is -sin b, so b again lies in [-90, 90] degrees.
            double b = Math.Atan2(-m[2, 0], Math.Sqrt(m[0, 0] * m[0, 0] + m[1, 0] * m[1, 0]));
            double a, c;
            if (Math.Abs(Math.Cos(b)) > Eps)
            {
                a = Math.Atan2(m[1, 0], m[0, 0]);
                c = Math.Atan2(m[2, 1], m[2, 2]);
            }
            else
            {
                // Gimbal lock at b = ±90 degrees: a is fixed at zero, and then m12 = -sin c and
                // m11 = cos c.
                a = 0;
                c = Math.Atan2(-m[1, 2], m[1, 1]);
            }
            pose[3] = Deg(a);
            pose[4] = Deg(b);
            pose[5] = Deg(c);
        }

        /// <summary>Pose of R = Rz(a) * Ry(b) * Rz(c).</summary>
        public static void KinematicsZYZ(double[,] m, double[] pose)
        {
            Position(m, pose);
            // m22 is cos b and the root is sin b, which is not negative, so b lies in [0, 180]
            // degrees.
            double b = Math.Atan2(Math.Sqrt(m[0, 2] * m[0, 2] + m[1, 2] * m[1, 2]), m[2, 2]);
            double a, c;
            if (Math.Abs(Math.Sin(b)) > Eps)
            {
                a = Math.Atan2(m[1, 2], m[0, 2]);
                c = Math.Atan2(m[2, 1], -m[2, 0]);
            }
            else
            {
                // With sin b near zero both Z rotations share an axis; a is fixed at zero and c is
                // read from m10 and m00, its sign flipped when m22 is negative.
                a = 0;
                c = Math.Atan2(m[1, 0], m[0, 0]) * (m[2, 2] > 0 ? 1 : -1);
            }
            pose[3] = Deg(a);
            pose[4] = Deg(b);
            pose[5] = Deg(c);
        }

        /// <summary>Pose of R = Rz(a) * Rx(b) * Rz(c).</summary>
        public static void KinematicsZXZ(double[,] m, double[] pose)
        {
            Position(m, pose);
            // Same middle angle as ZYZ, since m22 = cos b in both orders.
            double b = Math.Atan2(Math.Sqrt(m[0, 2] * m[0, 2] + m[1, 2] * m[1, 2]), m[2, 2]);
            double a, c;
            if (Math.Abs(Math.Sin(b)) > Eps)
            {
                // Here m02 = sin a sin b and m12 = -cos a sin b, while m20 = sin b sin c and m21 =
                // sin b cos c.
                a = Math.Atan2(m[0, 2], -m[1, 2]);
                c = Math.Atan2(m[2, 0], m[2, 1]);
            }
            else
            {
                a = 0;
                c = Math.Atan2(m[1, 0], m[0, 0]) * (m[2, 2] > 0 ? 1 : -1);
            }
            pose[3] = Deg(a);
            pose[4] = Deg(b);
            pose[5] = Deg(c);
        }

        /// <summary>Transformation of a pose given as in KinematicsXYZ (angles in degrees).</summary>
        public static Transformation GetTransformation(double x, double y, double z, double a, double b, double c)
        {
            Transformation rx = new Transformation();
            rx.Rotation(Rad(a), Vector3D.AxisX);
            Transformation ry = new Transformation();
            ry.Rotation(Rad(b), Vector3D.AxisY);
            Transformation rz = new Transformation();
            rz.Rotation(Rad(c), Vector3D.AxisZ);
            // The product rx * ry * rz follows the XYZ order of KinematicsXYZ; the translation is
            // written into column 3 afterwards, so GetTransformation(10, 20, 30, 0, 30, 0) gives
            // back position 10, 20, 30 and angles 0, 30, 0.
            Transformation t = rx * ry * rz;
            t.Matrix[0, 3] = x;
            t.Matrix[1, 3] = y;
            t.Matrix[2, 3] = z;
            return t;
        }

        /// <summary>Scales the three rotation columns of the matrix to unit length, in place.</summary>
        public static void Unit_Matrix(double[,] m)
        {
            for (int j = 0; j < 3; j++)
            {
                double l = Math.Sqrt(m[0, j] * m[0, j] + m[1, j] * m[1, j] + m[2, j] * m[2, j]);
                // A column shorter than Eps is left as it is; row 3 and the translation column are
                // untouched and the columns are not made orthogonal. Example: column (2, 0, 0)
                // becomes (1, 0, 0).
                if (l > Eps)
                {
                    m[0, j] /= l;
                    m[1, j] /= l;
                    m[2, j] /= l;
                }
            }
        }

        /// <summary>Quaternion of the rotation part, written as x, y, z, w.</summary>
        public static void m3ToQ(double[,] m, double[] q)
        {
            double trace = m[0, 0] + m[1, 1] + m[2, 2];
            double x, y, z, w;
            // The branch follows the largest of the trace and the diagonal entries so the divisor
            // s stays large; the identity takes this branch with s = 4, w = 1 and x = y = z = 0.
            if (trace > 0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2;
                w = 0.25 * s;
                x = (m[2, 1] - m[1, 2]) / s;
                y = (m[0, 2] - m[2, 0]) / s;
                z = (m[1, 0] - m[0, 1]) / s;
            }
            else if (m[0, 0] > m[1, 1] && m[0, 0] > m[2, 2])
            {
                double s = Math.Sqrt(1.0 + m[0, 0] - m[1, 1] - m[2, 2]) * 2;
                w = (m[2, 1] - m[1, 2]) / s;
                x = 0.25 * s;
                y = (m[0, 1] + m[1, 0]) / s;
                z = (m[0, 2] + m[2, 0]) / s;
            }
            else if (m[1, 1] > m[2, 2])
            {
                double s = Math.Sqrt(1.0 + m[1, 1] - m[0, 0] - m[2, 2]) * 2;
                w = (m[0, 2] - m[2, 0]) / s;
                x = (m[0, 1] + m[1, 0]) / s;
                y = 0.25 * s;
                z = (m[1, 2] + m[2, 1]) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m[2, 2] - m[0, 0] - m[1, 1]) * 2;
                w = (m[1, 0] - m[0, 1]) / s;
                x = (m[0, 2] + m[2, 0]) / s;
                y = (m[1, 2] + m[2, 1]) / s;
                z = 0.25 * s;
            }
            q[0] = x;
            q[1] = y;
            q[2] = z;
            q[3] = w;
        }

        /// <summary>Origin of the frame.</summary>
        public static Point3D PtOfTransformation(Transformation t)
        {
            return new Point3D(t.Matrix[0, 3], t.Matrix[1, 3], t.Matrix[2, 3]);
        }

        /// <summary>Y axis of the frame.</summary>
        public static Vector3D VyOfTransformation(Transformation t)
        {
            return new Vector3D(t.Matrix[0, 1], t.Matrix[1, 1], t.Matrix[2, 1]);
        }

        /// <summary>Z axis of the frame.</summary>
        public static Vector3D VzOfTransformation(Transformation t)
        {
            return new Vector3D(t.Matrix[0, 2], t.Matrix[1, 2], t.Matrix[2, 2]);
        }

        /// <summary>True when the three points are distinct and not on one line.</summary>
        public static bool Can3P_beArc(Point3D p1, Point3D p2, Point3D p3)
        {
            // Both vectors start at p1 and scale is the longer one, so three coincident points
            // give false.
            Vector3D v1 = new Vector3D(p1, p2);
            Vector3D v2 = new Vector3D(p1, p3);
            double scale = Math.Max(v1.Length, v2.Length);
            if (scale < Eps)
            {
                return false;
            }
            // Relative tolerance: p1 (0,0,0), p2 (10,0,0), p3 (20,0,0) give a zero cross product
            // and false; p3 (0,10,0) gives 100 against 1e-4 and true. p2 equal to p3 also gives
            // false.
            return Vector3D.Cross(v1, v2).Length > 1e-6 * scale * scale;
        }

        /// <summary>
        /// Separating-axis test of two boxes; each transformation places a box centre and its
        /// axes, each size holds the full box lengths along those axes.
        /// </summary>
        public static bool CollisionBetween2Volume(Transformation t1, Transformation t2, Point3D size1, Point3D size2)
        {
            // Axis normalises each column, so a scaled frame does not change the projected radii.
            Vector3D[] a = { Axis(t1, 0), Axis(t1, 1), Axis(t1, 2) };
            Vector3D[] b = { Axis(t2, 0), Axis(t2, 1), Axis(t2, 2) };
            double[] ha = { size1.X / 2, size1.Y / 2, size1.Z / 2 };
            double[] hb = { size2.X / 2, size2.Y / 2, size2.Z / 2 };
            // d runs from the first box centre to the second.
            Vector3D d = new Vector3D(PtOfTransformation(t1), PtOfTransformation(t2));

            var axes = new System.Collections.Generic.List<Vector3D>();
            axes.AddRange(a);
            axes.AddRange(b);
            // Up to 15 candidate axes: six face normals plus the edge cross products;
            // near-parallel edge pairs are skipped because their cross product is about zero.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Vector3D c = Vector3D.Cross(a[i], b[j]);
                    if (c.Length > Eps)
                    {
                        axes.Add(c);
                    }
                }
            }
            foreach (Vector3D l in axes)
            {
                double ra = 0, rb = 0;
                for (int i = 0; i < 3; i++)
                {
                    // Projected half-widths on l; l need not be unit length because both sides of
                    // the test scale with it.
                    ra += ha[i] * Math.Abs(Vector3D.Dot(a[i], l));
                    rb += hb[i] * Math.Abs(Vector3D.Dot(b[i], l));
                }
                // Strict comparison, so touching boxes count as colliding: unit cubes with centres
                // 1 apart along X give 1 against 0.5 + 0.5 and return true.
                if (Math.Abs(Vector3D.Dot(d, l)) > ra + rb)
                {
                    return false;
                }
            }
            return true;
        }

        static Vector3D Axis(Transformation t, int column)
        {
            Vector3D v = new Vector3D(t.Matrix[0, column], t.Matrix[1, column], t.Matrix[2, column]);
            v.Normalize();
            return v;
        }

        /// <summary>Resets the posture of a drag handle (target-point drag mode): world axes, same origin.</summary>
        public static void Init_Posture_Transformation(Transformation t)
        {
            // Only the 3x3 rotation part becomes the identity; the translation column keeps the
            // origin.
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    t.Matrix[i, j] = i == j ? 1 : 0;
                }
            }
        }

        /// <summary>
        /// Inverse kinematics of any chain: joint values within [min, max] for which fk (joint
        /// values to frame) gives the target, within 0.001 mm and 0.00001 rad. Damped least
        /// squares on a numeric Jacobian, refined while it gets closer, from each start in turn;
        /// null when none reaches it.
        /// </summary>
        public static double[] InverseKinematics(Func<double[], Transformation> fk, Transformation target, double[] min, double[] max, params double[][] starts)
        {
            // n comes from min, and max must have the same length; shorter starts are padded with
            // zeros by Clamp.
            int n = min.Length;
            foreach (double[] start in starts)
            {
                double[] q = Clamp(start, min, max);
                double[] r = Residual(fk(q), target);
                // Damping restarts small for each start.
                double lambda = 1e-3;
                // Up to 100 iterations, ending early once the residual norm is at most 1e-9.
                for (int it = 0; it < 100 && Norm(r) > 1e-9; it++)
                {
                    double[,] jac = new double[6, n];
                    for (int j = 0; j < n; j++)
                    {
                        double[] qh = (double[])q.Clone();
                        // Forward difference of 1e-6, made backward when the forward step would
                        // pass max, e.g. for a joint at its upper limit.
                        double h = qh[j] + 1e-6 > max[j] ? -1e-6 : 1e-6;
                        qh[j] += h;
                        double[] rh = Residual(fk(qh), target);
                        for (int i = 0; i < 6; i++)
                        {
                            jac[i, j] = (rh[i] - r[i]) / h;
                        }
                    }
                    double[] qn = null, rn = null;
                    // Levenberg-Marquardt damping: lambda grows tenfold until a clamped step
                    // lowers the residual norm.
                    for (; lambda < 1e12; lambda *= 10)
                    {
                        qn = Clamp(Step(jac, r, q, lambda), min, max);
                        rn = Residual(fk(qn), target);
                        if (Norm(rn) < Norm(r))
                        {
                            break;
                        }
                    }
                    // No damping up to 1e12 improved the fit, so this start stops with its last
                    // accepted q and r.
                    if (lambda >= 1e12)
                    {
                        break;
                    }
                    q = qn;
                    r = rn;
                    // After an accepted step the damping shrinks tenfold, not below 1e-9, so the
                    // next step can be bolder.
                    lambda = Math.Max(lambda / 10, 1e-9);
                }
                // A start that stopped short of the tolerance falls through to the next one.
                if (Reached(r))
                {
                    return q;
                }
            }
            return null;
        }

        static double[] Clamp(double[] q, double[] min, double[] max)
        {
            double[] c = new double[min.Length];
            for (int j = 0; j < c.Length; j++)
            {
                // The result is a new array of min.Length entries, so the caller's start is not
                // changed; missing entries start at 0 before clamping.
                c[j] = Math.Max(min[j], Math.Min(max[j], j < q.Length ? q[j] : 0));
            }
            return c;
        }

        /// <summary>Target less frame: the position difference (mm) and 1000 times the rotation vector (rad).</summary>
        static double[] Residual(Transformation frame, Transformation target)
        {
            // e is the target rotation times the transposed frame rotation, the rotation that
            // carries the frame's orientation onto the target's in world axes.
            double[,] e = new double[3, 3];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    for (int k = 0; k < 3; k++)
                    {
                        e[i, j] += target.Matrix[i, k] * frame.Matrix[j, k];
                    }
                }
            }
            double[] q = new double[4];
            m3ToQ(e, q);
            // s makes w non-negative so the angle taken is the short one, in [0, π].
            double s = q[3] < 0 ? -1 : 1;
            double v = Math.Sqrt(q[0] * q[0] + q[1] * q[1] + q[2] * q[2]);
            // |q| is sin(θ/2), so f = θ / sin(θ/2) turns the vector part into the rotation vector,
            // tending to 2 near zero. Example: 90° about Z gives q = (0, 0, 0.7071, 0.7071), f =
            // 2.2214 and r[5] = 1570.8, i.e. 1000 · π/2.
            double f = v < Eps ? 2 : 2 * Math.Atan2(v, s * q[3]) / v;
            double[] r = new double[6];
            for (int i = 0; i < 3; i++)
            {
                r[i] = target.Matrix[i, 3] - frame.Matrix[i, 3];
                // The factor 1000 makes 1 mrad weigh like 1 mm in Norm and in the Jacobian.
                r[i + 3] = 1000 * s * f * q[i];
            }
            return r;
        }

        static bool Reached(double[] r)
        {
            // Position within 1e-3 and scaled rotation within 1e-2, which is 1e-5 rad.
            return Math.Sqrt(r[0] * r[0] + r[1] * r[1] + r[2] * r[2]) < 1e-3 && Math.Sqrt(r[3] * r[3] + r[4] * r[4] + r[5] * r[5]) < 1e-2;
        }

        static double Norm(double[] r)
        {
            // Euclidean norm over all six entries, used to accept or reject steps.
            double s = 0;
            foreach (double x in r)
            {
                s += x * x;
            }
            return Math.Sqrt(s);
        }

        /// <summary>q + dq with (J'J + lambda I) dq = -J'r, solved by Gauss elimination.</summary>
        static double[] Step(double[,] jac, double[] r, double[] q, double lambda)
        {
            int n = q.Length;
            // Augmented matrix [J'J + lambda I | -J'r]; with lambda > 0 the left part is positive
            // definite, so the system has one solution.
            double[,] a = new double[n, n + 1];
            for (int i = 0; i < n; i++)
            {
                for (int k = 0; k < 6; k++)
                {
                    a[i, n] -= jac[k, i] * r[k];
                    for (int j = 0; j < n; j++)
                    {
                        a[i, j] += jac[k, i] * jac[k, j];
                    }
                }
                a[i, i] += lambda;
            }
            // Gauss-Jordan with partial pivoting: each pivot column is cleared from every other
            // row, leaving a diagonal left part.
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int i = c + 1; i < n; i++)
                {
                    if (Math.Abs(a[i, c]) > Math.Abs(a[p, c])) p = i;
                }
                for (int j = 0; j <= n; j++)
                {
                    double t = a[c, j]; a[c, j] = a[p, j]; a[p, j] = t;
                }
                for (int i = 0; i < n; i++)
                {
                    if (i == c) continue;
                    double f = a[i, c] / a[c, c];
                    // Columns left of c are already zero in the pivot row, so elimination starts
                    // at c.
                    for (int j = c; j <= n; j++)
                    {
                        a[i, j] -= f * a[c, j];
                    }
                }
            }
            double[] next = new double[n];
            for (int i = 0; i < n; i++)
            {
                // With a diagonal left part, each step component is a[i, n] / a[i, i].
                next[i] = q[i] + a[i, n] / a[i, i];
            }
            return next;
        }
    }
}
