using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Tag_Project.Tag
{
    /// <summary>
    /// Tool marker of a tag in the tag optimisation: the tool machine (_Tool) placed so that its
    /// tool frame _TcpId sits on the tag (_Tag).
    /// </summary>
    public class TagTool : BlockReference
    {
        public Tag _Tag;
        public CMachine_part.CMachine _Tool;
        public int _TcpId;

        public TagTool(Transformation t, string blockName) : base(t, blockName) { }
    }

    /// <summary>
    /// Piece marker of a tag in the tag optimisation, placed from the tool's world base and its
    /// tool frame _TcpId.
    /// </summary>
    public class TagPiece : BlockReference
    {
        public Tag _Tag;
        public CMachine_part.CMachine _Tool;
        public int _TcpId;

        public TagPiece(Transformation t, string blockName) : base(t, blockName) { }
    }
}
