using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Part
{
    /// <summary>
    /// A part of the part library: a reference to the model block that holds its geometry, with
    /// its own name and measured box lengths (X, Y, Z).
    /// </summary>
    [Serializable]
    public class CPart : BlockReference
    {
        public string _name;
        public double[] _BoundingBox = new double[3];

        public CPart(Transformation t, string name, string blockName) : base(t, blockName)
        {
            _name = name;
        }

        protected CPart(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CPart), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CPart), info);
        }
    }
}
