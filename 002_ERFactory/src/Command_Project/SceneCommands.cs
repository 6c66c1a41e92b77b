using System;
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;

namespace Command_Project.Command
{
    /// <summary>
    /// Move of block references with the manipulator: each reference gets its matrix from the
    /// after list, undo gives back the one from the before list (same order as the references).
    /// </summary>
    public class ObjectManipulatorCommand : Command
    {
        public List<BlockReference> _ListBr;
        public List<Transformation> _ListBefore = new List<Transformation>();
        public List<Transformation> _ListAfter = new List<Transformation>();

        public ObjectManipulatorCommand(object receiver, List<BlockReference> listBr, List<Transformation> listBefore, List<Transformation> listAfter) : base(receiver)
        {
            _ListBr = new List<BlockReference>(listBr);
            foreach (Transformation t in listBefore)
            {
                _ListBefore.Add(new Transformation(t.Matrix));
            }
            foreach (Transformation t in listAfter)
            {
                _ListAfter.Add(new Transformation(t.Matrix));
            }
            _content = "Move " + _ListBr[0].ToString();
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            Place(_ListAfter);
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            Place(_ListBefore);
            Unstack();
        }

        void Place(List<Transformation> list)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            for (int i = 0; i < _ListBr.Count; i++)
            {
                _ListBr[i].Transformation.Matrix = list[i].Matrix;
            }
            frm.viewportLayout1.Entities.Regen();
            frm.viewportLayout1.Invalidate();
        }
    }

    /// <summary>
    /// New user coordinate frame at the given placement; undo removes it, redo puts the same
    /// frame back.
    /// </summary>
    public class AddUserCoorCommand : Command
    {
        public Transformation _Transformation;
        public BlockReference _Br;

        public AddUserCoorCommand(object receiver, Transformation trans) : base(receiver)
        {
            // A copy: the frame must not move with the forecast point it was taken from.
            _Transformation = new Transformation(trans.Matrix);
            _content = "Add user coordinate";
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            if (bNew)
            {
                _Br = frm.Add_UserCoordinate(_Transformation);
            }
            else
            {
                frm.Add_UserCoordinate(_Br);
            }
            frm.viewportLayout1.Invalidate();
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Remove_UserCoordinate(_Br);
            frm.viewportLayout1.Invalidate();
            Unstack();
        }
    }

    /// <summary>
    /// Removes user coordinate frames; a frame used by a task path is kept (Remove_UserCoorAt
    /// tells the user).
    /// </summary>
    public class RemoveUserCoorCommand : RemoveListCommand<BlockReference>
    {
        public RemoveUserCoorCommand(object receiver, List<BlockReference> list) : base(receiver, list, "Remove user coordinate") { }

        protected override bool Remove(FactoryFrm frm, BlockReference item)
        {
            return frm.Remove_UserCoorAt(frm._List_UserCoor.IndexOf(item));
        }

        protected override void Reload(FactoryFrm frm, BlockReference item)
        {
            frm.Add_UserCoordinate(item);
        }
    }

    /// <summary>
    /// Removes a tool frame (TCP) of a machine, given with its index in the machine's tool frame
    /// list.
    /// </summary>
    public class RemoveTcpCommand : Command
    {
        public string _machineName;
        public CMachine_part.CTcpBr _Tcp;
        public int _Index;

        public RemoveTcpCommand(object receiver, string machineName, CMachine_part.CTcpBr tcp, int index) : base(receiver)
        {
            _machineName = machineName;
            _Tcp = tcp;
            _Index = index;
            _content = "Remove TCP " + tcp._name;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine_part.CMachine machine = frm._CMachineDictionary[_machineName];
            machine._ToolFrame_List.Remove(_Tcp);
            machine.Entities.Remove(_Tcp);
            frm.Browser_MachineRootNode();
            frm.viewportLayout1.Entities.Regen();
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine_part.CMachine machine = frm._CMachineDictionary[_machineName];
            machine._ToolFrame_List.Insert(_Index, _Tcp);
            machine.Entities.Add(_Tcp);
            frm.Browser_MachineRootNode();
            frm.viewportLayout1.Entities.Regen();
            Unstack();
        }
    }

    /// <summary>
    /// Removes a stack point of a machine.
    /// </summary>
    public class RemoveStackCommand : Command
    {
        public string _machineName;
        public Coordinate.AssignedBr _Stack;

        public RemoveStackCommand(object receiver, string machineName, Coordinate.AssignedBr stack) : base(receiver)
        {
            _machineName = machineName;
            _Stack = stack;
            _content = "Remove stack point " + stack._id.ToString();
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine_part.CMachine machine = frm._CMachineDictionary[_machineName];
            _Index = _Stack._id;
            _Block = machine.StackAxis(_Stack) == null ? machine : machine.StackAxis(_Stack)._MachinePart._block;
            machine.RemoveStackPoint(_Stack);
            frm.Browser_MachineRootNode();
            Stack(bNew);
        }

        /// <summary>Puts the stack point back at its place in the list and in its block.</summary>
        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            CMachine_part.CMachine machine = frm._CMachineDictionary[_machineName];
            machine._ListStackPoints.Insert(_Index, _Stack);
            _Block.Entities.Add(_Stack);
            machine.RemoveStackPoint(null);
            frm.Browser_MachineRootNode();
            Unstack();
        }

        int _Index;
        devDept.Eyeshot.Block _Block;
    }
}
