using System;
using System.Collections.Generic;
using CMachine_part;
using ER_Factory;
using Tag_Project.Tag;

namespace Command_Project.Command
{
    /// <summary>
    /// New task: waits as the form's pending command until a machine is clicked, which fills
    /// _machineName and _taskName and runs Action. trigger is the ribbon item that started it;
    /// while it is unchecked nothing waits.
    /// </summary>
    public class AddTaskCommand : Command
    {
        public string _machineName = "";
        public string _taskName = "";

        public AddTaskCommand(object receiver, object trigger) : base(receiver)
        {
            _content = "New task";
            FactoryFrm frm = (FactoryFrm)receiver;
            DevExpress.XtraBars.BarCheckItem item = trigger as DevExpress.XtraBars.BarCheckItem;
            if (item == null || item.Checked)
            {
                frm._CurrentCommand = this;
            }
            else if (frm._CurrentCommand is AddTaskCommand)
            {
                // Unchecking the item ends the waiting for a machine.
                frm._CurrentCommand = null;
            }
        }

        /// <summary>A refused name (already used) leaves nothing to record.</summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            if (frm.AddTaskToMachine(_machineName, _taskName) == null && bNew)
            {
                return;
            }
            _content = "New task " + _machineName + "." + _taskName;
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.RemoveTaskFromMachine(_machineName, _taskName);
            Unstack();
        }
    }

    /// <summary>
    /// Removes a task from its machine; undo adds it back with its task units.
    /// </summary>
    public class RemoveTaskCommand : Command
    {
        public string _machineName;
        public string _taskName;
        public CTask _Task;

        public RemoveTaskCommand(object receiver, string machineName, string taskName) : base(receiver)
        {
            _machineName = machineName;
            _taskName = taskName;
            _content = "Remove task " + machineName + "." + taskName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine machine = frm._CMachineDictionary[_machineName];
            if (!machine._TaskDictionary.ContainsKey(_taskName))
            {
                // RemoveTaskFromMachine tells the user the task is not found.
                frm.RemoveTaskFromMachine(_machineName, _taskName);
                return;
            }
            _Task = machine._TaskDictionary[_taskName];
            frm.RemoveTaskFromMachine(_machineName, _taskName);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CTask task = frm.AddTaskToMachine(_machineName, _taskName);
            foreach (string unitName in _Task._TaskUnitDictionary.Keys)
            {
                task._TaskUnitDictionary.Add(unitName, _Task._TaskUnitDictionary[unitName]);
            }
            foreach (TaskUnit unit in _Task._ListTaskUnit)
            {
                task.AddTaskUnit(unit);
            }
            Unstack();
        }
    }

    /// <summary>
    /// Empties a task; the form keeps the removed units in _TaskUnitDictionary and _ListTaskUnit
    /// and gives them back on undo.
    /// </summary>
    public class ClearTaskUnitOfTaskCommand : Command
    {
        public string _machineName;
        public string _taskName;
        public Dictionary<string, TaskUnit> _TaskUnitDictionary = new Dictionary<string, TaskUnit>();
        public List<TaskUnit> _ListTaskUnit = new List<TaskUnit>();

        public ClearTaskUnitOfTaskCommand(object receiver, string machineName, string taskName) : base(receiver)
        {
            _machineName = machineName;
            _taskName = taskName;
            _content = "Clear task " + machineName + "." + taskName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.ClearTaskUnitFromTask(_machineName, _taskName, this);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.ReGiveTaskUnitToTask(_machineName, _taskName, this);
            Unstack();
        }
    }

    /// <summary>
    /// Adds a GOTO action per tag to a task, from _index on. Waits as the form's pending command:
    /// a click on a task fills _machineName, _taskName and _index, a click on a tag group or a tag
    /// gives the tags (AssignTagList) and runs Action.
    /// </summary>
    public class InsertTagListActionsCommand : Command
    {
        public string _machineName = "";
        public string _taskName = "";
        public int _index;
        public List<Tag> _listTag = new List<Tag>();
        public List<TaskUnit> _ListTaskUnit = new List<TaskUnit>();

        public InsertTagListActionsCommand(object receiver) : base(receiver)
        {
            _content = "Add tags to task";
            ((FactoryFrm)receiver)._CurrentCommand = this;
        }

        public void AssignTagList(List<Tag> listTag)
        {
            _listTag = new List<Tag>(listTag);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine machine = frm._CMachineDictionary[_machineName];
            List<int> listIndex = new List<int>();
            if (bNew)
            {
                // Each tag is reached by the path "group.tags.name" with the machine's TCP reference.
                foreach (Tag tag in _listTag)
                {
                    CAction action = new CAction(machine, "GOTO");
                    action._Tag_StrPath = tag._groupname + ".tags." + tag._tagname;
                    action._targettype = CAction.TargetType.TAG;
                    action._tcpRefer = machine._CurrentTcpRefer;
                    _ListTaskUnit.Add(action);
                }
                _content = "Add " + _listTag.Count.ToString() + " tags to task " + _machineName + "." + _taskName;
            }
            for (int i = 0; i < _ListTaskUnit.Count; i++)
            {
                listIndex.Add(_index + i);
            }
            frm.Insert_Taskunit_ToDictionary(_machineName, _taskName, listIndex, _ListTaskUnit, true);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            List<string> names = new List<string>();
            foreach (TaskUnit unit in _ListTaskUnit)
            {
                names.Add(unit._name);
            }
            frm.Remove_Taskunit_FromDictionary(_machineName, _taskName, names, true);
            Unstack();
        }
    }

    /// <summary>
    /// Export of a robot program: waits as the form's pending command until a task is clicked
    /// (_Task), then opens the post-processor for it. Nothing to undo.
    /// </summary>
    public class ExportRobotProgramCommand : Command
    {
        public CTask _Task;

        public ExportRobotProgramCommand(object receiver) : base(receiver)
        {
            _content = "Export robot program";
            ((FactoryFrm)receiver)._CurrentCommand = this;
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm._CurrentCommand = null;
            frm.Export_RobotProgram_Task(_Task);
        }
    }
}
