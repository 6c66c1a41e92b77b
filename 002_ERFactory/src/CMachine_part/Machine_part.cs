using System;
using devDept.Eyeshot;

namespace CMachine_part
{
    /// <summary>
    /// A link of a machine's kinematic chain: its own block (_block, holding the link model and
    /// the child axes) and the block it hangs in (_FatherBlock).
    /// </summary>
    [Serializable]
    public class Machine_part
    {
        public static ViewportLayout _vp;

        public string NAME;
        public Block _block;
        public Block _FatherBlock;

        public Machine_part(string name, Block block, Block fatherBlock)
        {
            NAME = name;
            _block = block;
            _FatherBlock = fatherBlock;
        }

        /// <summary>Measures the link model into the bounding box of its axis.</summary>
        public void CalculateBoundingBox()
        {
            throw new NotImplementedException();
        }
    }
}
