using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;

namespace Tag_Project.Tag
{
    /// <summary>
    /// Teach point: a reference of the tag frame block placed relative to its group's owner
    /// (the owning piece's block, or the world). _groupname is set when it joins a group.
    /// </summary>
    [Serializable]
    public class Tag : BlockReference
    {
        /// <summary>
        /// Motion types that Get_InsertTag_MotionType alternates between. They carry the
        /// CAM_Mill.MILLMOTIONTYPE bytes compared with _tagMotionType when the track is drawn, so
        /// a circular pick alternates via point and arc end as in Insert_Robotics_Tcp_Tag.
        /// </summary>
        public enum Tag_PositionType : byte
        {
            LinearTagType = (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR,
            JointTagType = (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CHANGE,
            CircleTagType = (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_TCPMOVJ
        }

        public string _tagname;
        public string _groupname;
        public byte _tagMotionType;
        public byte _TagProcess;
        public double _Accuracy = 0.1;
        /// <summary>Values of the machine's auxiliary joints when the tag was taken.</summary>
        public List<double> _ListAuxData = new List<double>();
        /// <summary>Controller configuration mode when the tag was taken.</summary>
        public int _Mode;
        /// <summary>Path tangent and radius-compensation direction, worked out when the track is drawn.</summary>
        public Vector3D _Vector3DTangent = new Vector3D();
        public Vector3D _Vector3DRadiusCompensation = new Vector3D();
        [NonSerialized]
        public TreeNode _TreeNode;
        [NonSerialized]
        public TagTool _TagTool;
        [NonSerialized]
        public TagPiece _TagPiece;

        public Tag(Transformation trans, string groupname, string tagname, byte tagMotionType)
            : base(new Transformation(trans.Matrix), Resource.str_tag)
        {
            _groupname = groupname;
            _tagname = tagname;
            _tagMotionType = tagMotionType;
        }

        public Tag(Transformation_AuxData trans, string groupname, string tagname, byte tagProcess, byte tagMotionType, double accuracy)
            : this(trans._Transformation, groupname, tagname, tagMotionType)
        {
            _TagProcess = tagProcess;
            _Accuracy = accuracy;
            _ListAuxData = new List<double>(trans._ListAuxData);
            _Mode = trans._Mode;
        }

        protected Tag(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _tagname = info.GetString("_tagname");
            _groupname = info.GetString("_groupname");
            _tagMotionType = info.GetByte("_tagMotionType");
            _TagProcess = info.GetByte("_TagProcess");
            _Accuracy = info.GetDouble("_Accuracy");
            _ListAuxData = (List<double>)info.GetValue("_ListAuxData", typeof(List<double>));
            _Mode = info.GetInt32("_Mode");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_tagname", _tagname);
            info.AddValue("_groupname", _groupname);
            info.AddValue("_tagMotionType", _tagMotionType);
            info.AddValue("_TagProcess", _TagProcess);
            info.AddValue("_Accuracy", _Accuracy);
            info.AddValue("_ListAuxData", _ListAuxData, typeof(List<double>));
            info.AddValue("_Mode", _Mode);
        }

        /// <summary>
        /// The placement relative to the group's owner that puts the tag at the given world pose.
        /// The tag itself is not moved.
        /// </summary>
        public Transformation SetTagWorldPosition(Transformation worldTransformation)
        {
            TagGroup tagGroup = FactoryFrm.gRoboxFram._TagGroupDictionary[_groupname];
            tagGroup.Cal_FatherTransformation();
            Transformation toOwner = new Transformation(tagGroup._Fathertrans.Matrix);
            toOwner.Invert();
            return toOwner * worldTransformation;
        }
    }

    /// <summary>
    /// A tag placement with the robot data taken with it: auxiliary joint values and the
    /// controller's configuration mode.
    /// </summary>
    [Serializable]
    public class Transformation_AuxData
    {
        public Transformation _Transformation;
        public List<double> _ListAuxData;
        public int _Mode;

        public Transformation_AuxData(Transformation trans, List<double> listAuxData, int mode)
        {
            _Transformation = new Transformation(trans.Matrix);
            _ListAuxData = new List<double>(listAuxData);
            _Mode = mode;
        }
    }
}
