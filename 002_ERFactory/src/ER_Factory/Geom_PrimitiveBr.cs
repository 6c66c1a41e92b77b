/*
 * Block reference for a Geom_Primitive block, linked back to the primitive through _primitive; it
 * never animates and moves exactly as its ER_Br base does.
 */
using Coordinate;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;

namespace ER_Factory
{
    [Serializable]
    public class Geom_PrimitiveBr : ER_Br
    {
        public Geom_Primitive _primitive = null;
        public Geom_PrimitiveBr(Transformation t, string blockName) : base(t, blockName) { }

        /// <summary>
        /// Only the base data is read back, so _primitive stays null after deserialization.
        /// </summary>
        protected Geom_PrimitiveBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }

        protected override void Animate(int frameNumber)
        {
            return;
        
        }

        public override void MoveTo(DrawParams data)
        {
            base.MoveTo(data);
        }
    }
}
