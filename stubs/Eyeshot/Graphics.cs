// Stand-in for devDept Eyeshot (CAD engine and renderer): the graphics layer - render context of the overlay (calls that draw do nothing) and its state enums.
using System.Collections.Generic;
using System.Drawing;
using devDept.Geometry;

namespace devDept.Graphics
{
    public enum depthStencilStateType
    {
        DepthTestOff,
        DepthTestLessEqualStencilTestGreater
    }

    public enum shaderType
    {
        None,
        NoLights
    }

    public enum lightType
    {
        Directional,
        Point,
        Spot
    }

    /// <summary>Immediate drawing on the viewport; the stand-in draws nothing.</summary>
    public class RenderContextBase
    {
        public void DrawLine(Point2D p1, Point2D p2) { }
        public void DrawLines(IList<Point3D> points) { }
        public void DrawLineStrip(IList<Point2D> points) { }
        public void DrawLineLoop(IList<Point3D> points) { }
        public void SetLineSize(float size, bool smooth) { }
        public void SetColorWireframe(Color color, bool blend) { }
        public void SetState(depthStencilStateType state) { }
        public void SetShader(shaderType shader, object parameters, bool force) { }
        public void EnableXOR(bool enable) { }
    }
}
