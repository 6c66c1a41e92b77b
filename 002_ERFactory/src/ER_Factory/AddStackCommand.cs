using devDept.Geometry;

namespace ER_Factory
{
    /// <summary>
    /// Adds a stack point to a machine: on the axis at axisIndex of its axis list, placed by
    /// transformation relative to that axis. (In namespace ER_Factory because FactoryFrm.ViewportSelection.cs
    /// uses it without importing Command_Project.Command.)
    /// </summary>
    public class AddStackCommand : Command_Project.Command.Command
    {
        public string _machineName;
        public int _axisIndex;
        public Transformation _Transformation;
        public Coordinate.AssignedBr _Stack;

        public AddStackCommand(object receiver, string machineName, int axisIndex, Transformation transformation) : base(receiver)
        {
            _machineName = machineName;
            _axisIndex = axisIndex;
            _Transformation = new Transformation(transformation.Matrix);
            _content = "Add stack point";
            Action(true, false);
        }

        /// <summary>The stack point goes into the link block of the axis (the machine block when it has none) and at the end of the list.</summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine_part.CMachine machine = frm._CMachineDictionary[_machineName];
            if (_Stack == null)
            {
                _Stack = new Coordinate.AssignedBr(new Transformation(_Transformation.Matrix), Coordinate.Stack_Coor.BlockName);
                _Stack._MachineName = _machineName;
            }
            _Stack._id = machine._ListStackPoints.Count;
            machine._ListStackPoints.Add(_Stack);
            (_axisIndex < machine._AllAxisList.Count ? machine._AllAxisList[_axisIndex]._MachinePart._block : machine).Entities.Add(_Stack);
            frm.Browser_MachineRootNode();
            frm.viewportLayout1.Entities.Regen();
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm._CMachineDictionary[_machineName].RemoveStackPoint(_Stack);
            frm.Browser_MachineRootNode();
            Unstack();
        }
    }
}
