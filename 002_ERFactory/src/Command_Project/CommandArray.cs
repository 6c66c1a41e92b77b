using System;
using System.Collections.Generic;

namespace Command_Project
{
    /// <summary>
    /// Undo list of the form: the recorded commands and the cursor between the applied and the
    /// undone ones. _CurrentIndex counts the applied commands, so _ListCommand[_CurrentIndex - 1]
    /// is the next to undo and _ListCommand[_CurrentIndex] the next to redo.
    /// </summary>
    public class CommandArray
    {
        public List<Command.Command> _ListCommand = new List<Command.Command>();
        public int _CurrentIndex = 0;
    }

    /// <summary>
    /// A form whose steps are kept in the form's history (FactoryFrm.InsertCommandFrm).
    /// </summary>
    public interface ICommandFrm
    {
    }

    /// <summary>
    /// Name of the C-axis dummy block: the Z direction marker that a piece carries to give the
    /// orientation picked under the mouse (FactoryFrm.GetWorldTransformation_UnderMouse).
    /// </summary>
    public static class Command_CAxis
    {
        public const string dummy6 = Coordinate.Z_Vector.BlockName;
    }
}
