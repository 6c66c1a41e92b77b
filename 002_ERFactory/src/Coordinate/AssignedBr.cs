using System;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Coordinate
{
    /// <summary>
    /// Stack point: a frame reference on a machine or an AGV where a tool, light or piece can be
    /// attached. _id is its place in the owner's stack point list, _MachineName the owning
    /// machine ("" for other owners) and _OwnedBlock the owning block (an AGV), or null.
    /// </summary>
    [Serializable]
    public class AssignedBr : BlockReference
    {
        public int _id;
        public string _MachineName = "";
        public Block _OwnedBlock;

        public AssignedBr(Transformation t, string blockName) : base(t, blockName) { }

        protected AssignedBr(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _id = info.GetInt32("_id");
            _MachineName = info.GetString("_MachineName");
            _OwnedBlock = (Block)info.GetValue("_OwnedBlock", typeof(Block));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_id", _id);
            info.AddValue("_MachineName", _MachineName);
            info.AddValue("_OwnedBlock", _OwnedBlock, typeof(Block));
        }
    }
}
