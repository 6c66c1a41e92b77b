using System;
using System.Collections.Generic;

namespace CMachine_part
{
    /// <summary>One step of a machine task (an action, a wait, ...); _name is unique in its task.</summary>
    [Serializable]
    public class TaskUnit
    {
        public string _name = "";
    }

    /// <summary>
    /// A named list of task units run by one machine, itself a unit that runs them all. The two
    /// static flags are shared by every running task: stop ends the simulation, pause holds it.
    /// </summary>
    [Serializable]
    public class CTask : TaskUnit
    {
        public static bool _GlobalSimulateStop = false;
        public static bool _GlobalSimulatePause = false;

        public string _machineName;
        public List<TaskUnit> _ListTaskUnit = new List<TaskUnit>();
        public Dictionary<string, TaskUnit> _TaskUnitDictionary = new Dictionary<string, TaskUnit>();

        public CTask(CMachine machine, string name)
        {
            _machineName = machine.NAME;
            _name = name;
        }

        public void AddTaskUnit(TaskUnit unit)
        {
            _ListTaskUnit.Add(unit);
            if (!_TaskUnitDictionary.ContainsKey(unit._name))
            {
                _TaskUnitDictionary.Add(unit._name, unit);
            }
        }

        public void Clear()
        {
            _ListTaskUnit.Clear();
            _TaskUnitDictionary.Clear();
        }

        /// <summary>
        /// Inserts each unit at the matching index (clamped to the list end); a name already used
        /// in this task gets a number appended, e.g. "Action" then "Action1".
        /// </summary>
        public bool Insert_NewName_TaskUnit(List<TaskUnit> listUnit, List<int> listIndex)
        {
            if (listUnit.Count != listIndex.Count)
            {
                return false;
            }
            for (int i = 0; i < listUnit.Count; i++)
            {
                TaskUnit unit = listUnit[i];
                string baseName = unit._name;
                int n = 1;
                while (_TaskUnitDictionary.ContainsKey(unit._name))
                {
                    unit._name = baseName + n;
                    n++;
                }
                int index = Math.Max(0, Math.Min(listIndex[i], _ListTaskUnit.Count));
                _ListTaskUnit.Insert(index, unit);
                _TaskUnitDictionary.Add(unit._name, unit);
            }
            return true;
        }

        public void DeleteTaskUnit_WithName(string name)
        {
            if (_TaskUnitDictionary.ContainsKey(name))
            {
                _ListTaskUnit.Remove(_TaskUnitDictionary[name]);
                _TaskUnitDictionary.Remove(name);
            }
        }
    }

    /// <summary>Move of one axis: actor (axis index), action word and value.</summary>
    [Serializable]
    public class CJointMove
    {
        public int _actorId;
        public string _action = "";
        public double _actvalue;
    }

    /// <summary>
    /// Tool frame a machine moves with: the machine owning the frame and the frame index; the
    /// world (Resources.World, as Insert_Robotics_Tcp_Tag reads it) for the flange.
    /// </summary>
    [Serializable]
    public class CTcpRefer
    {
        public string _ToolReferMachineName = ER_Factory.Properties.Resources.World;
        public int _ToolFrame_Id = -1;
    }

    /// <summary>Speed setting of a machine: linear speed, percent of maximum or cycle time.</summary>
    [Serializable]
    public class CMotionProfile
    {
        public enum SpeedType
        {
            Linear,
            Percent,
            Cycle
        }

        public string _ProfileName = "";
        public double _LinearSpeed;
        public double _Percent = 1.0;
        public double _Second;
        public SpeedType _SpeedBasic = SpeedType.Percent;
    }
}
