using System;
using System.Collections.Generic;
using Tag_Project.Tag;

namespace CMachine_part
{
    /// <summary>
    /// A motion step of a task: joint (MJ) or linear (ML) move to a tag, to axis values or to a
    /// matrix, using the tool frame _tcpRefer.
    /// </summary>
    [Serializable]
    public class CAction : TaskUnit
    {
        public enum MotionType
        {
            MJ,
            ML
        }

        public enum TargetType
        {
            TAG,
            AxisValue,
            MotionMatrix
        }

        public string _machineName;
        public MotionType _motiontype = MotionType.MJ;
        public TargetType _targettype = TargetType.TAG;
        /// <summary>Path of the target tag: "group/tag" or "group.tags.tag".</summary>
        public string _Tag_StrPath = "";
        public CTcpRefer _tcpRefer = new CTcpRefer();
        public List<CJointMove> _ListJointMove = new List<CJointMove>();
        public double[,] _CartesianMatrix;

        public CAction(CMachine machine, string name = "")
        {
            _machineName = machine.NAME;
            _name = name;
        }

        public void AssignJointValues(List<CJointMove> listJointMove)
        {
            _ListJointMove = listJointMove;
        }

        public void AssignCartesianValues(double[,] matrix)
        {
            _CartesianMatrix = (double[,])matrix.Clone();
        }

        /// <summary>The tag named by _Tag_StrPath, or null when it no longer exists.</summary>
        public Tag GetTag()
        {
            string groupName;
            string tagName;
            int tags = _Tag_StrPath.IndexOf(".tags.");
            if (tags != -1)
            {
                groupName = _Tag_StrPath.Substring(0, tags);
                tagName = _Tag_StrPath.Substring(tags + ".tags.".Length);
            }
            else
            {
                int slash = _Tag_StrPath.IndexOf('/');
                if (slash == -1)
                {
                    return null;
                }
                groupName = _Tag_StrPath.Substring(0, slash);
                tagName = _Tag_StrPath.Substring(slash + 1);
            }
            Dictionary<string, TagGroup> groups = ER_Factory.FactoryFrm.gRoboxFram._TagGroupDictionary;
            if (!groups.ContainsKey(groupName))
            {
                return null;
            }
            foreach (Tag tag in groups[groupName]._ListTag)
            {
                if (tag._tagname == tagName)
                {
                    return tag;
                }
            }
            return null;
        }
    }
}
