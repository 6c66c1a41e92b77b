using System;
using devDept.Eyeshot.Entities;

namespace ER_Factory
{
    /// <summary>
    /// Payload of a world tree node: its name, the scene object it stands for (or an index),
    /// the block reference that draws it, and the node's own image index.
    /// </summary>
    public class TreenodeTag
    {
        public string _Name;
        public object _Object;
        public BlockReference _Br;
        public int _ImageIndex;

        public TreenodeTag(string name, object obj, BlockReference br, int imageIndex)
        {
            _Name = name;
            _Object = obj;
            _Br = br;
            _ImageIndex = imageIndex;
        }
    }
}
