using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace CAM_Mill
{
    /// <summary>
    /// A face picked as a machining boundary: either a face of a solid or a loose surface of a
    /// block, with the tool start height above it and the kind of boundary loop to follow.
    /// </summary>
    public class CToolFace
    {
        public ViewportLayout _vp;
        public int _Layer;
        /// <summary>
        /// Block holding the picked solid or surface.
        /// </summary>
        public Block _Block;
        public Solid3D _Solid;
        public Solid3D.Face _Face;
        /// <summary>
        /// Index of the face in _Solid.Faces; -1 for a surface.
        /// </summary>
        public int _FaceIndex = -1;
        public Surface _Surface;
        public double _ToolBeginOffset_Height;
        public int _LoopKind;

        /// <summary>
        /// Face of a solid; the owning block is the one MillFrm recorded for this pick.
        /// </summary>
        public CToolFace(ViewportLayout vp, int layer, Solid3D solid, Solid3D.Face face, int faceIndex,
                         double toolBeginOffset_Height, int loopKind)
        {
            _vp = vp;
            _Layer = layer;
            _Block = MillFrm._OwnedBlock;
            _Solid = solid;
            _Face = face;
            _FaceIndex = faceIndex;
            _ToolBeginOffset_Height = toolBeginOffset_Height;
            _LoopKind = loopKind;
        }

        /// <summary>
        /// Loose surface inside a block.
        /// </summary>
        public CToolFace(ViewportLayout vp, int layer, Block block, Surface surface, int loopKind)
        {
            _vp = vp;
            _Layer = layer;
            _Block = block;
            _Surface = surface;
            _LoopKind = loopKind;
        }

        /// <summary>
        /// Drops the tool face: it leaves the face list and lets go of the picked geometry.
        /// </summary>
        public void ClearSelf()
        {
            MillFrm._ListToolFaces.Remove(this);
            _Block = null;
            _Solid = null;
            _Face = null;
            _Surface = null;
        }

        public override string ToString()
        {
            if (_Surface != null)
            {
                return "Surface  (start height " + _ToolBeginOffset_Height + ")";
            }
            return "Face " + _FaceIndex + "  (start height " + _ToolBeginOffset_Height + ")";
        }
    }
}
