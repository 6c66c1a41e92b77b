using System;
using devDept.Eyeshot;

namespace Part
{
    /// <summary>
    /// Model block of a part: its name is the model file (STL), read when the block is
    /// registered in the viewport under that name, so that the parts referring to it can be
    /// drawn (a project keeps only the name and reads the file again).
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
                if (System.IO.File.Exists(name))
                {
                    devDept.Eyeshot.Translators.ReadSTL reader = new devDept.Eyeshot.Translators.ReadSTL(name);
                    reader.DoWork();
                    Entities.AddRange(reader.Entities);
                }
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
