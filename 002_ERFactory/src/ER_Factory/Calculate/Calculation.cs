/*
 * Builds coordinate frames as Eyeshot Transformations from three points, with the origin at the
 * first point or at the centre of the circle through all three. It also derives a Y axis from
 * given X and Z axes. Both frame builders follow the same steps: normalize X, normalize a helper
 * direction and reject a parallel pair. They then take Z = X × helper and Y = Z × X, and return
 * null as soon as a step fails.
 */
using Coordinate;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using System;
using devDept.Eyeshot;

namespace ER_Factory.Calculate
{
    public class Calculation
    {
        public Calculation()
        {
        }

        /// <summary>
        /// Example: p1=(0,0,0), p2=(2,0,0), p3=(0,3,0) gives X=(1,0,0), Z=(0,0,1) and Y=(0,1,0)
        /// with origin p1; p3 only decides which side is +Y.
        /// </summary>
        public static Transformation TransformationFrom3Point(Point3D p1, Point3D p2, Point3D p3)
        {
            //1. x axis
            Vector3D vx1 = new Vector3D(p1, p2);
            if (vx1.Normalize() == false)
            {
                return null;
            }

            //2. temp axis
            Vector3D vt = new Vector3D(p1, p3);
            if (vt.Normalize() == false)
            {
                return null;
            }

            //3.check
            if (Vector3D.AreParallel(vx1, vt) == true)
            {
                return null;
            }

            //4. z axis
            Vector3D vz1 = Vector3D.Cross(vx1, vt);
            vz1.Normalize();

            //5.y axis
            Vector3D vy1 = Vector3D.Cross(vz1, vx1);
            vy1.Normalize();

            //6.transformationt
            return new Transformation(p1, vx1, vy1, vz1);
        }

        public static Transformation CenterTransformationFrom3Point(Point3D p1, Point3D p2, Point3D p3)
        {
            //1. center
            Arc arc = new Arc(p1, p2, p3, true);
            Point3D center = arc.Center;

            //2. x axis
            Vector3D vx1 = new Vector3D(center,p1);
            if (vx1.Normalize() == false)
            {
                return null;
            }

            //3. temp axis
            Vector3D vt = new Vector3D(center, p2);
            if (vt.Normalize() == false)
            {
                return null;
            }

            //4.check
            if (Vector3D.AreParallel(vx1, vt) == true)
            {
                return null;
            }

            //5. z axis
            Vector3D vz1 = Vector3D.Cross(vx1, vt);
            vz1.Normalize();

            //6. y axis
            Vector3D vy1 = Vector3D.Cross(vz1, vx1);
            vy1.Normalize();

            //7. transformation
            return new Transformation(center, vx1, vy1, vz1);
        }

        public static Vector3D Vector3DFromVxVz(Vector3D vx, Vector3D vz)
        {
            vx.Normalize();
            vz.Normalize();

            // Z × X gives the Y of a right-handed frame and is perpendicular to both inputs, e.g.
            // X=(1,0,0), Z=(0,0,1) yield (0,1,0).
            Vector3D vy = Vector3D.Cross(vz, vx);
            vy.Normalize();

            return vy;
        }
    }
}
