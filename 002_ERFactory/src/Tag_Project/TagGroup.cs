using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;

namespace Tag_Project.Tag
{
    /// <summary>
    /// Named list of tags owned by a piece (_OwnerBlockname, the piece's block) or by the world
    /// (""). The tags are kept in order (_ListTag) and by name (_DictionaryTag); _TagPath and
    /// _ListArrow hold the drawn track, _Fathertrans the owner's world placement.
    /// </summary>
    [Serializable]
    public class TagGroup
    {
        public string _TaggroupName;
        public string _OwnerBlockname;
        public List<Tag> _ListTag = new List<Tag>();
        public Dictionary<string, Tag> _DictionaryTag = new Dictionary<string, Tag>();
        public bool _bShowed = true;
        public bool _bPathShowed = true;
        [NonSerialized]
        public TreeNode _TreeNode;
        [NonSerialized]
        public List<Curve> _TagPath = new List<Curve>();
        [NonSerialized]
        public List<BlockReference> _ListArrow = new List<BlockReference>();
        [NonSerialized]
        public Transformation _Fathertrans = new Identity();

        public TagGroup(string ownername, string groupName)
        {
            _OwnerBlockname = ownername;
            _TaggroupName = groupName;
        }

        public void AddTag(Tag tag)
        {
            InsertTagAt(tag, _ListTag.Count);
        }

        public void InsertTagAt(Tag tag, int id)
        {
            tag._groupname = _TaggroupName;
            _ListTag.Insert(id, tag);
            _DictionaryTag.Add(tag._tagname, tag);
        }

        public void RemoveTag(Tag tag)
        {
            _ListTag.Remove(tag);
            _DictionaryTag.Remove(tag._tagname);
        }

        /// <summary>
        /// _Fathertrans = world placement of the owning piece, identity for a world group.
        /// </summary>
        public void Cal_FatherTransformation()
        {
            _Fathertrans = new Identity();
            if (FactoryFrm.gRoboxFram._CPieceDictionary.ContainsKey(_OwnerBlockname))
            {
                _Fathertrans.Matrix = FactoryFrm.gRoboxFram._CPieceDictionary[_OwnerBlockname].Get_WorldTransformation().Matrix;
            }
        }

        /// <summary>
        /// Gives the group a name that no block of the scene holds (FactoryFrm.CheckNAME); a name
        /// taken by another group stays, for Add_TagGroup to refuse.
        /// </summary>
        public void CheckNAME()
        {
            _TaggroupName = FactoryFrm.gRoboxFram.CheckNAME(_TaggroupName);
        }
    }
}
