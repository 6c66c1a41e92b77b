using System;
using devDept.Eyeshot;

namespace Part
{
    /// <summary>
    /// Model block of a part; it is registered in the viewport under its name so that the parts
    /// referring to that name can be drawn.
    /// </summary>
    [Serializable]
    public class CModelBlock : Block
    {
        public string NAME;

        public CModelBlock(string name, ViewportLayout vp)
        {
            NAME = name;
            if (!vp.Blocks.ContainsKey(name))
            {
                vp.Blocks.Add(name, this);
            }
        }

        protected CModelBlock(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CModelBlock), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CModelBlock), info);
        }
    }
}
