using System;
using devDept.Geometry;
using Coordinate;

namespace Part
{
    /// <summary>Reference that places a piece in the scene; _Piece is the piece it draws.</summary>
    [Serializable]
    public class CPieceBr : ER_Br
    {
        [NonSerialized]
        public CPiece _Piece;

        public CPieceBr(Transformation t, string blockName) : base(t, blockName) { }

        protected CPieceBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CPieceBr), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CPieceBr), info);
        }

        /// <summary>Puts the piece back to its placement without the animated offset.</summary>
        public void ResetAnimation()
        {
            _AnimateTransformation.Identity();
        }
    }
}
