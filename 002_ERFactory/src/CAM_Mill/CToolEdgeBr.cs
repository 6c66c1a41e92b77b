using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace CAM_Mill
{
    /// <summary>
    /// An edge picked for edge milling: an edge of a solid or a boundary curve of a surface,
    /// machined as a convex or concave edge, at its place in the current edge loop.
    /// </summary>
    public class CToolEdgeBr : BlockReference
    {
        private const string ToolEdgeBlockName = "ToolEdge";

        public int _ConvexOrConcave;
        public ViewportLayout _vp;
        public int _Layer;
        public Solid3D _Solid;
        public Solid3D.Edge _Edge;
        /// <summary>
        /// Index of the edge in _Solid.Edges; -1 for a surface curve.
        /// </summary>
        public int _EdgeIndex = -1;
        public Surface _Surface;
        public ICurve _Curve;
        /// <summary>
        /// Whether the curve is followed from its end to its start.
        /// </summary>
        public bool _bReverse;
        public int _iIndexInLoop;

        /// <summary>
        /// Edge of a solid.
        /// </summary>
        public CToolEdgeBr(Transformation t, int convexOrConcave, ViewportLayout vp, int layer,
                           Solid3D solid, Solid3D.Edge edge, int edgeIndex)
            : base(t, ToolEdgeBlockName)
        {
            _ConvexOrConcave = convexOrConcave;
            _vp = vp;
            _Layer = layer;
            _Solid = solid;
            _Edge = edge;
            _EdgeIndex = edgeIndex;
            _Curve = edge.Curve;
        }

        /// <summary>
        /// Boundary curve of a surface, taking indexInLoop as its place in the current loop.
        /// </summary>
        public CToolEdgeBr(Transformation t, int convexOrConcave, ViewportLayout vp, int layer,
                           Surface surface, ICurve curve, int indexInLoop, bool bReverse)
            : base(t, ToolEdgeBlockName)
        {
            _ConvexOrConcave = convexOrConcave;
            _vp = vp;
            _Layer = layer;
            _Surface = surface;
            _Curve = curve;
            _iIndexInLoop = indexInLoop;
            _bReverse = bReverse;
        }
    }
}
