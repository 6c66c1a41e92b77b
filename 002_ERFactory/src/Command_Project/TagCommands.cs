using System;
using System.Collections.Generic;
using devDept.Geometry;
using ER_Factory;
using Tag_Project.Tag;

namespace Command_Project.Command
{
    /// <summary>
    /// Starts adding a tag group: the form waits in a NewTagGroupCommand while the TagGroupFrm is
    /// open, where a tree click on a piece chooses the owner and OK creates the group.
    /// </summary>
    public class AddTagGroupCommand : Command
    {
        public AddTagGroupCommand(object receiver) : base(receiver)
        {
            ((FactoryFrm)receiver)._CurrentCommand = new NewTagGroupCommand(receiver);
        }
    }

    /// <summary>
    /// New tag group named in the TagGroupFrm (owner _OwnerName, "" for the world). Action with
    /// bNew creates it from the form; redo adds the same group back, undo removes it.
    /// </summary>
    public class NewTagGroupCommand : Command
    {
        public TagGroup _TagGroup;

        public NewTagGroupCommand(object receiver) : base(receiver)
        {
            _content = "New tag group";
        }

        /// <summary>A name refused by Add_TagGroup leaves the command pending and unrecorded.</summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            if (bNew)
            {
                string owner = frm._TagGroup_Frm._OwnerName ?? "";
                _TagGroup = frm.Add_TagGroup(owner, frm._TagGroup_Frm.textBox_Groupname.Text);
                if (_TagGroup == null)
                {
                    return;
                }
                _content = "New tag group " + _TagGroup._TaggroupName;
            }
            else
            {
                frm.Add_TagGroup(_TagGroup._OwnerBlockname, _TagGroup._TaggroupName, _TagGroup);
            }
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Remove_TagGroup(_TagGroup._OwnerBlockname, _TagGroup._TaggroupName);
            Unstack();
        }
    }

    /// <summary>
    /// Adds one tag where the user clicks. Built as the form's pending command; the click fills
    /// _OwnedTagGroup, _TagTransformation (relative to the owner piece) and _tagMotionType and
    /// runs Action, after which the form builds the next one.
    /// </summary>
    public class AddTagCommand : Command
    {
        public TagGroup _OwnedTagGroup;
        public Transformation _TagTransformation = new Identity();
        public byte _tagMotionType;
        public Tag _Tag;
        public int _Index;

        public AddTagCommand(object receiver) : base(receiver)
        {
            _content = "Add tag";
            ((FactoryFrm)receiver)._CurrentCommand = this;
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            if (bNew)
            {
                string tagName = "";
                frm.Add_Tag(_TagTransformation, _OwnedTagGroup, ref tagName, _tagMotionType);
                _Tag = _OwnedTagGroup._DictionaryTag[tagName];
                _Index = _OwnedTagGroup._ListTag.IndexOf(_Tag);
                _content = "Add tag " + tagName;
            }
            else
            {
                frm.Insert_TagAt(_Tag, _OwnedTagGroup, _Index, _Tag._tagname);
            }
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Remove_TagAt(_OwnedTagGroup, _OwnedTagGroup._ListTag.IndexOf(_Tag));
            Unstack();
        }
    }

    /// <summary>
    /// Adds tags at the robot's TCP. Built with the form only, it waits as the pending command
    /// for a tag group to be chosen; built with the data, it adds the tags at once.
    /// </summary>
    public class AddRobotTcpTagCommand : Command
    {
        public TagGroup _TagGroup;
        public List<Tag> _ListTag = new List<Tag>();
        public List<int> _ListIndex = new List<int>();

        public AddRobotTcpTagCommand(object receiver) : base(receiver)
        {
            _content = "Add TCP tag";
            ((FactoryFrm)receiver)._CurrentCommand = this;
        }

        public AddRobotTcpTagCommand(object receiver, TagGroup tagGroup, List<CAM_Mill.MillFrm.stru_Tag_data> listTagData, byte tagMotionType) : base(receiver)
        {
            FactoryFrm frm = (FactoryFrm)receiver;
            _TagGroup = tagGroup;
            foreach (CAM_Mill.MillFrm.stru_Tag_data tagData in listTagData)
            {
                string tagName = "";
                frm.Add_Tag(tagData, tagGroup, ref tagName, tagMotionType);
                Tag tag = tagGroup._DictionaryTag[tagName];
                _ListTag.Add(tag);
                _ListIndex.Add(tagGroup._ListTag.IndexOf(tag));
            }
            _content = "Add TCP tag";
            Stack(true);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            for (int i = 0; i < _ListTag.Count; i++)
            {
                frm.Insert_TagAt(_ListTag[i], _TagGroup, _ListIndex[i], _ListTag[i]._tagname);
            }
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            for (int i = _ListTag.Count - 1; i >= 0; i--)
            {
                frm.Remove_TagAt(_TagGroup, _TagGroup._ListTag.IndexOf(_ListTag[i]));
            }
            Unstack();
        }
    }

    /// <summary>
    /// Gives a tag a new placement relative to its group's owner.
    /// </summary>
    public class ModifyTagCommand : Command
    {
        public Tag _Tag;
        public Transformation _OldTransformation = new Transformation();
        public Transformation _NewTransformation = new Transformation();

        public ModifyTagCommand(object receiver, Tag tag, Transformation newTransformation) : base(receiver)
        {
            _Tag = tag;
            _OldTransformation.Matrix = tag.Transformation.Matrix;
            _NewTransformation.Matrix = newTransformation.Matrix;
            _content = "Move tag " + tag._tagname;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            Place(_NewTransformation);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            Place(_OldTransformation);
            Unstack();
        }

        void Place(Transformation trans)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            _Tag.Transformation.Matrix = trans.Matrix;
            frm.Display_TagGroupTrack(frm._TagGroupDictionary[_Tag._groupname]);
            frm.viewportLayout1.Entities.Regen();
            frm.viewportLayout1.Invalidate();
        }
    }

    /// <summary>
    /// Removes tags of a group given by their indexes; undo puts them back at the same places.
    /// </summary>
    public class RemoveTaglistCommand : Command
    {
        public TagGroup _TagGroup;
        public List<Tag> _ListTag = new List<Tag>();
        public List<int> _ListIndex = new List<int>();

        /// <summary>listTagName only names the step; the tags are the ones at listTagID.</summary>
        public RemoveTaglistCommand(object receiver, TagGroup tagGroup, List<string> listTagName, List<int> listTagID) : base(receiver)
        {
            _TagGroup = tagGroup;
            List<int> ids = new List<int>(listTagID);
            ids.Sort();
            foreach (int id in ids)
            {
                if (!_ListIndex.Contains(id))
                {
                    _ListIndex.Add(id);
                    _ListTag.Add(tagGroup._ListTag[id]);
                }
            }
            _content = "Remove tags " + string.Join(",", listTagName);
            Action(true, false);
        }

        protected RemoveTaglistCommand(object receiver, TagGroup tagGroup, List<Tag> listTag, string content) : base(receiver)
        {
            _TagGroup = tagGroup;
            foreach (Tag tag in tagGroup._ListTag)
            {
                if (listTag.Contains(tag))
                {
                    _ListIndex.Add(tagGroup._ListTag.IndexOf(tag));
                    _ListTag.Add(tag);
                }
            }
            _content = content;
            Action(true, false);
        }

        /// <summary>Removes from the highest index down, so the lower indexes stay valid.</summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            for (int i = _ListTag.Count - 1; i >= 0; i--)
            {
                frm.Remove_TagAt(_TagGroup, _ListIndex[i]);
            }
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            for (int i = 0; i < _ListTag.Count; i++)
            {
                frm.Insert_TagAt(_ListTag[i], _TagGroup, _ListIndex[i], _ListTag[i]._tagname);
            }
            Unstack();
        }
    }

    /// <summary>
    /// Removes the tags whose tool markers are selected in the tag optimisation.
    /// </summary>
    public class RemoveTagToollistCommand : RemoveTaglistCommand
    {
        public RemoveTagToollistCommand(object receiver, TagGroup tagGroup, List<Tag> listTag)
            : base(receiver, tagGroup, listTag, "Remove tool tags") { }
    }

    /// <summary>
    /// Removes the tags whose piece markers are selected in the tag optimisation.
    /// </summary>
    public class RemoveTagPiecelistCommand : RemoveTaglistCommand
    {
        public RemoveTagPiecelistCommand(object receiver, TagGroup tagGroup, List<Tag> listTag)
            : base(receiver, tagGroup, listTag, "Remove piece tags") { }
    }

    /// <summary>
    /// Removes every tag of a group; undo puts them back in order.
    /// </summary>
    public class ClearTagGroupCommand : RemoveTaglistCommand
    {
        public ClearTagGroupCommand(object receiver, TagGroup tagGroup)
            : base(receiver, tagGroup, new List<Tag>(tagGroup._ListTag), "Clear tag group " + tagGroup._TaggroupName) { }
    }

    /// <summary>
    /// Removes a tag group with its tags; undo adds the group and its tags back.
    /// </summary>
    public class RemoveTagGroupCommand : Command
    {
        public TagGroup _TagGroup;
        public List<Tag> _ListTag;

        public RemoveTagGroupCommand(object receiver, TagGroup tagGroup) : base(receiver)
        {
            _TagGroup = tagGroup;
            _content = "Remove tag group " + tagGroup._TaggroupName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            _ListTag = new List<Tag>(_TagGroup._ListTag);
            for (int i = _ListTag.Count - 1; i >= 0; i--)
            {
                frm.Remove_TagAt(_TagGroup, i);
            }
            frm.Remove_TagGroup(_TagGroup._OwnerBlockname, _TagGroup._TaggroupName);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Add_TagGroup(_TagGroup._OwnerBlockname, _TagGroup._TaggroupName, _TagGroup);
            for (int i = 0; i < _ListTag.Count; i++)
            {
                frm.Insert_TagAt(_ListTag[i], _TagGroup, i, _ListTag[i]._tagname);
            }
            Unstack();
        }
    }

    /// <summary>
    /// Renames the tags of a group in their order, 标定点1, 标定点2, ... (the names Add_Tag gives);
    /// undo gives the old names back.
    /// </summary>
    public class RenameTagNamesOfTagGroupCommand : Command
    {
        public TagGroup _TagGroup;
        public List<Tag> _ListTag;
        public List<string> _ListOldName = new List<string>();
        public List<string> _ListNewName = new List<string>();

        public RenameTagNamesOfTagGroupCommand(object receiver, TagGroup tagGroup) : base(receiver)
        {
            _TagGroup = tagGroup;
            _ListTag = new List<Tag>(tagGroup._ListTag);
            for (int i = 0; i < _ListTag.Count; i++)
            {
                _ListOldName.Add(_ListTag[i]._tagname);
                _ListNewName.Add("标定点" + (i + 1).ToString());
            }
            _content = "Rename tags of " + tagGroup._TaggroupName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            Rename(_ListNewName);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            Rename(_ListOldName);
            Unstack();
        }

        void Rename(List<string> names)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            _TagGroup._DictionaryTag.Clear();
            for (int i = 0; i < _ListTag.Count; i++)
            {
                _ListTag[i]._tagname = names[i];
                _TagGroup._DictionaryTag.Add(names[i], _ListTag[i]);
            }
            frm.Refresh_TagGroupTreenodes(_TagGroup);
        }
    }
}
