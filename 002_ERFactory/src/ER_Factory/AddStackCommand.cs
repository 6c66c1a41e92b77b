using System;
using devDept.Geometry;

namespace ER_Factory
{
    /// <summary>
    /// Adds a stack point to a machine: on the axis at axisIndex of its axis list, placed by
    /// transformation relative to that axis. (In namespace ER_Factory because FactoryFrm.10.cs
    /// uses it without importing Command_Project.Command.)
    /// </summary>
    public class AddStackCommand : Command_Project.Command.Command
    {
        public string _machineName;
        public int _axisIndex;
        public Transformation _Transformation;

        public AddStackCommand(object receiver, string machineName, int axisIndex, Transformation transformation) : base(receiver)
        {
            _machineName = machineName;
            _axisIndex = axisIndex;
            _Transformation = new Transformation(transformation.Matrix);
            _content = "Add stack point";
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            throw new NotImplementedException();
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            throw new NotImplementedException();
        }
    }
}
