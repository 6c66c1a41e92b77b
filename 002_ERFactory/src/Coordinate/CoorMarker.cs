using System;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Coordinate
{
    /// <summary>
    /// Common part of the scene markers. Each marker builds its geometry once, as blocks of the
    /// viewport registered under the names that the scene code places with
    /// new BlockReference(transformation, name). Axes are coloured X red, Y green, Z blue.
    /// </summary>
    public abstract class CoorMarker
    {
        protected ViewportLayout _vp;

        protected CoorMarker(ViewportLayout vp)
        {
            _vp = vp;
        }

        /// <summary>
        /// Registers the marker blocks in the viewport; Blocks must not hold them yet (the
        /// project clear empties Blocks before the resources are built again).
        /// </summary>
        public abstract void Create();

        /// <summary>
        /// Adds a block with its base point at the origin, made of the given entities.
        /// </summary>
        protected void AddBlock(string name, params Entity[] entities)
        {
            Block block = new Block();
            foreach (Entity ent in entities)
            {
                block.Entities.Add(ent);
            }
            _vp.Blocks.Add(name, block);
        }

        /// <summary>
        /// Arrow from the origin along +X; the head takes the last fifth of the length.
        /// </summary>
        protected static Mesh Arrow(double length, double radius, Color color)
        {
            Mesh arrow = Mesh.CreateArrow(radius, length * 0.8, radius * 2.5, length * 0.2, 16, Mesh.natureType.RichSmooth);
            arrow.ColorMethod = colorMethodType.byEntity;
            arrow.Color = color;
            return arrow;
        }

        /// <summary>
        /// The three axis arrows of a frame at the origin: X red, Y green, Z blue.
        /// </summary>
        protected static Entity[] Axes(double length)
        {
            double radius = length / 40;
            Mesh x = Arrow(length, radius, Color.Red);
            Mesh y = Arrow(length, radius, Color.Green);
            // A quarter turn about Z takes +X to +Y, a quarter turn back about Y takes +X to +Z.
            y.Rotate(Math.PI / 2, Vector3D.AxisZ);
            Mesh z = Arrow(length, radius, Color.Blue);
            z.Rotate(-Math.PI / 2, Vector3D.AxisY);
            return new Entity[] { x, y, z };
        }

        /// <summary>
        /// The axes of a frame with a marking solid at its origin.
        /// </summary>
        protected static Entity[] AxesWith(double length, Entity origin)
        {
            Entity[] axes = Axes(length);
            return new Entity[] { axes[0], axes[1], axes[2], origin };
        }

        /// <summary>
        /// Sphere centred on the origin.
        /// </summary>
        protected static Mesh Ball(double radius, Color color)
        {
            Mesh ball = Mesh.CreateSphere(radius, 16, 8, Mesh.natureType.RichSmooth);
            ball.ColorMethod = colorMethodType.byEntity;
            ball.Color = color;
            return ball;
        }

        /// <summary>
        /// Box centred on the origin.
        /// </summary>
        protected static Mesh CenteredBox(double width, double depth, double height, Color color)
        {
            Mesh box = Mesh.CreateBox(width, depth, height);
            box.Translate(-width / 2, -depth / 2, -height / 2);
            box.ColorMethod = colorMethodType.byEntity;
            box.Color = color;
            return box;
        }
    }
}
