using System;
using ER_Factory;

namespace Command_Project.Command
{
    /// <summary>
    /// Undoable step on the form (_receiver). Action does it: a new command (bNew) is appended to
    /// the form's _CommandArray, a redo (bNew false) moves the cursor forward again. UndoAction
    /// takes it back and moves the cursor back. _content is the text of the undo/redo tooltips.
    /// </summary>
    public class Command
    {
        public object _receiver;
        public string _content = "";

        public Command(object receiver)
        {
            _receiver = receiver;
        }

        public virtual void Action(bool bNew = true, bool bstepExecute = false)
        {
        }

        public virtual void UndoAction(bool bstepExecute = false)
        {
        }

        /// <summary>
        /// Records a done step. A new step drops the undone steps after the cursor and, when it was
        /// the form's pending command, ends it.
        /// </summary>
        protected void Stack(bool bNew)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CommandArray commands = frm._CommandArray;
            if (bNew)
            {
                commands._ListCommand.RemoveRange(commands._CurrentIndex, commands._ListCommand.Count - commands._CurrentIndex);
                commands._ListCommand.Add(this);
                if (frm._CurrentCommand == this)
                {
                    frm._CurrentCommand = null;
                }
            }
            commands._CurrentIndex++;
            frm.Update_UndoRedo_Button();
        }

        /// <summary>
        /// Moves the cursor back over an undone step.
        /// </summary>
        protected void Unstack()
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm._CommandArray._CurrentIndex--;
            frm.Update_UndoRedo_Button();
        }
    }
}
