using System;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using OpenGL;

namespace Coordinate
{
    /// <summary>
    /// Reference of a scene object that can be animated: _AnimateTransformation is drawn after the
    /// reference's own Transformation, so the world placement is Transformation *
    /// _AnimateTransformation while the stored placement stays unchanged.
    /// </summary>
    [Serializable]
    public class ER_Br : BlockReference
    {
        public Transformation _AnimateTransformation = new Identity();

        public ER_Br(Transformation t, string blockName) : base(t, blockName) { }

        /// <summary>
        /// _AnimateTransformation is not stored; a loaded reference starts without animation.
        /// </summary>
        protected ER_Br(SerializationInfo info, StreamingContext context) : base(info, context) { }

        public override void MoveTo(DrawParams data)
        {
            base.MoveTo(data);
            // OpenGL takes the 4x4 matrix column by column.
            double[] m = new double[16];
            for (int col = 0; col < 4; col++)
            {
                for (int row = 0; row < 4; row++)
                {
                    m[col * 4 + row] = _AnimateTransformation.Matrix[row, col];
                }
            }
            gl.MultMatrixd(m);
        }
    }
}
