// Stand-in for the OpenGL binding used with devDept Eyeshot: the gl calls; calls that draw do nothing (the stand-in has no OpenGL context).
namespace OpenGL
{
    /// <summary>OpenGL capabilities.</summary>
    public static class SceneMode
    {
        public const uint NORMALIZE = 0x0BA1;
    }

    /// <summary>OpenGL entry points (no-ops).</summary>
    public static class gl
    {
        public const uint DEPTH_TEST = 0x0B71;
        public const uint QUADS = 0x0007;

        public static void Enable(uint capability) { }
        public static void Disable(uint capability) { }
        public static void DepthRange(double near, double far) { }
        public static void PushMatrix() { }
        public static void PopMatrix() { }
        public static void Translated(double x, double y, double z) { }
        public static void Rotated(double angle, double x, double y, double z) { }
        public static void Scaled(double x, double y, double z) { }
        public static void MultMatrixd(double[] m) { }
        public static void Begin(uint mode) { }
        public static void End() { }
        public static void Vertex3d(double x, double y, double z) { }
    }
}
