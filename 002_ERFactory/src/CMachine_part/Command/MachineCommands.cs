/*
 * Two undoable commands that change the machines of the FactoryFrm passed as receiver: one makes
 * or removes a whole machine, the other adds or removes a tool frame on a machine. Each
 * constructor stores its arguments, sets the _content label and runs Action(true, false) at once,
 * so building the command performs it. Action ends with Stack(bNew) and UndoAction with Unstack().
 * Both methods look the machine up by name each time they run.
 */
using System;
using devDept.Geometry;
using ER_Factory;

namespace CMachine_part.Command
{
    /// <summary>New empty machine of a type; undo removes it, redo builds it again.</summary>
    public class NewMachineCommand : Command_Project.Command.Command
    {
        public string _machineName;
        public string _machineType;

        public NewMachineCommand(object receiver, string machineName, string machineType) : base(receiver)
        {
            _machineName = machineName;
            _machineType = machineType;
            _content = "New machine " + machineName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.New_Machine(_machineName, _machineType);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Remove_Machine(_machineName);
            Unstack();
        }
    }

    /// <summary>
    /// New tool frame (TCP) of a machine at a placement in the machine block; undo removes it,
    /// redo puts the same frame back.
    /// </summary>
    public class AddTcpCommand : Command_Project.Command.Command
    {
        public string _machineName;
        public Transformation _Transformation;
        public CTcpBr _Tcp;

        public AddTcpCommand(object receiver, string machineName, Transformation trans) : base(receiver)
        {
            _machineName = machineName;
            _Transformation = new Transformation(trans.Matrix);
            _content = "Add tool frame " + machineName;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            // The dictionary indexer throws KeyNotFoundException if no machine has this name, in a
            // redo as in an undo.
            CMachine machine = frm._CMachineDictionary[_machineName];
            // The frame is made only on the first run, so a redo adds this same object back and
            // its name stays fixed. The name counts the frames already there: a machine with two
            // frames gets Tool2.
            if (_Tcp == null)
            {
                _Tcp = new CTcpBr(new Transformation(_Transformation.Matrix), Coordinate.FrameCoordinate.BlockName,
                                  _machineName, "Tool" + machine._ToolFrame_List.Count);
            }
            // The frame goes into both the tool frame list and the machine's entities, and undo
            // takes it out of both, which keeps the two in step.
            machine._ToolFrame_List.Add(_Tcp);
            machine.Entities.Add(_Tcp);
            // The browser tree is rebuilt and the viewport regenerated after each change so both
            // show the current frames.
            frm.Browser_MachineRootNode();
            frm.viewportLayout1.Entities.Regen();
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine machine = frm._CMachineDictionary[_machineName];
            machine._ToolFrame_List.Remove(_Tcp);
            machine.Entities.Remove(_Tcp);
            frm.Browser_MachineRootNode();
            frm.viewportLayout1.Entities.Regen();
            Unstack();
        }
    }
}
