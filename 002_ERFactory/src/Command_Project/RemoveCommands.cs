/*
 * Undoable commands that take scene objects out of the factory form, or add a primitive or a
 * kanban to it. RemoveListCommand holds the loop shared by every remove command. It calls the
 * subclass Remove for each item and keeps only the items that went. It then regenerates and
 * redraws the viewport and passes bNew to Stack. Undo calls Reload for each kept item and then
 * Unstack. Each subclass only maps Remove and Reload to the matching FactoryFrm method. Every
 * command runs in its constructor, so building one performs the change.
 */
using System;
using System.Collections.Generic;
using devDept.Geometry;
using ER_Factory;

namespace Command_Project.Command
{
    /// <summary>
    /// Removal of a list of scene objects through the form's Remove_X callback, undone by its
    /// Reload_X callback. The command runs when it is built; objects that the form refuses to
    /// remove are left out, and nothing is recorded when none was removed.
    /// </summary>
    public abstract class RemoveListCommand<T> : Command
    {
        /// <summary>
        /// After the first run this holds only the items actually removed; undo reloads these and
        /// redo removes them again.
        /// </summary>
        public List<T> _List;

        protected RemoveListCommand(object receiver, List<T> list, string content) : base(receiver)
        {
            // Copied so that narrowing this list never changes the caller's list, and later
            // changes to the caller's list never reach the command.
            _List = new List<T>(list);
            _content = content;
            // Remove is an override called from the base constructor, so a subclass must not rely
            // on anything its own constructor sets; the subclasses here set nothing.
            Action(true, false);
        }

        /// <summary>Takes the object out of the scene; false when the form kept it.</summary>
        protected abstract bool Remove(FactoryFrm frm, T item);

        /// <summary>Puts a removed object back.</summary>
        protected abstract void Reload(FactoryFrm frm, T item);

        /// <summary>
        /// bNew true means the first run and false a redo. Example: three pieces are passed and
        /// Remove_Piece keeps one. _List becomes the other two, Stack(true) is called, and undo
        /// reloads those two. If all three are kept, _List is empty and the method returns before
        /// Stack, although the viewport is still redrawn.
        /// </summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            List<T> removed = new List<T>();
            foreach (T item in _List)
            {
                if (Remove(frm, item))
                {
                    removed.Add(item);
                }
            }
            // Regen and Invalidate run whatever the outcome, so the viewport reflects each item
            // that did go.
            frm.viewportLayout1.Entities.Regen();
            frm.viewportLayout1.Invalidate();
            if (bNew)
            {
                _List = removed;
                if (_List.Count == 0)
                {
                    return;
                }
            }
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            // Items are reloaded in the order they were removed.
            foreach (T item in _List)
            {
                Reload(frm, item);
            }
            frm.viewportLayout1.Entities.Regen();
            frm.viewportLayout1.Invalidate();
            Unstack();
        }
    }

    public class RemovePieceCommand : RemoveListCommand<Part.CPiece>
    {
        public RemovePieceCommand(object receiver, List<Part.CPiece> list) : base(receiver, list, "Remove piece") { }

        /// <summary>Remove_Piece keeps a piece whose tags are used by a task.</summary>
        protected override bool Remove(FactoryFrm frm, Part.CPiece item)
        {
            // Remove_Piece returns nothing, so success is judged by whether the piece's name is
            // still a key of _CPieceDictionary.
            frm.Remove_Piece(item);
            return !frm._CPieceDictionary.ContainsKey(item.NAME);
        }

        /// <summary>Reload_Piece restores the scene and the tree; the piece also goes back into the dictionary.</summary>
        protected override void Reload(FactoryFrm frm, Part.CPiece item)
        {
            frm.Reload_Piece(item);
            // Dictionary.Add throws if a piece with the same name has been added to the dictionary
            // in the meantime.
            frm._CPieceDictionary.Add(item.NAME, item);
        }
    }

    public class RemoveMachineCommand : RemoveListCommand<CMachine_part.CMachine>
    {
        public RemoveMachineCommand(object receiver, List<CMachine_part.CMachine> list) : base(receiver, list, "Remove machine") { }

        protected override bool Remove(FactoryFrm frm, CMachine_part.CMachine item)
        {
            frm.Remove_Machine(item);
            // Remove_Machine returns nothing, so every machine counts as removed. The same holds
            // below for conveyors, buffers, accessories, lights, AGV and PNF systems, pictures and
            // primitives.
            return true;
        }

        protected override void Reload(FactoryFrm frm, CMachine_part.CMachine item)
        {
            frm.Reload_Machine(item);
        }
    }

    public class RemoveConveyorCommand : RemoveListCommand<ConveyorProject.Conveyor>
    {
        public RemoveConveyorCommand(object receiver, List<ConveyorProject.Conveyor> list) : base(receiver, list, "Remove conveyor") { }

        protected override bool Remove(FactoryFrm frm, ConveyorProject.Conveyor item)
        {
            frm.Remove_Conveyor(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, ConveyorProject.Conveyor item)
        {
            frm.Reload_Conveyor(item);
        }
    }

    public class RemoveBufferCommand : RemoveListCommand<Buffer_Project.Buffer>
    {
        public RemoveBufferCommand(object receiver, List<Buffer_Project.Buffer> list) : base(receiver, list, "Remove buffer") { }

        protected override bool Remove(FactoryFrm frm, Buffer_Project.Buffer item)
        {
            frm.Remove_Buffer(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, Buffer_Project.Buffer item)
        {
            frm.Reload_Buffer(item);
        }
    }

    public class RemoveAccessoryCommand : RemoveListCommand<Accessory_Project.Accessory>
    {
        public RemoveAccessoryCommand(object receiver, List<Accessory_Project.Accessory> list) : base(receiver, list, "Remove accessory") { }

        protected override bool Remove(FactoryFrm frm, Accessory_Project.Accessory item)
        {
            frm.Remove_Accessory(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, Accessory_Project.Accessory item)
        {
            frm.Reload_Accessory(item);
        }
    }

    public class RemoveLightCommand : RemoveListCommand<Light_Project.DrawLight>
    {
        public RemoveLightCommand(object receiver, List<Light_Project.DrawLight> list) : base(receiver, list, "Remove light") { }

        protected override bool Remove(FactoryFrm frm, Light_Project.DrawLight item)
        {
            frm.Remove_Light(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, Light_Project.DrawLight item)
        {
            frm.Reload_Light(item);
        }
    }

    public class RemoveAgvSystemCommand : RemoveListCommand<AGV_Project.Agv_Path_System>
    {
        public RemoveAgvSystemCommand(object receiver, List<AGV_Project.Agv_Path_System> list) : base(receiver, list, "Remove AGV system") { }

        protected override bool Remove(FactoryFrm frm, AGV_Project.Agv_Path_System item)
        {
            frm.Remove_AGV_Path(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, AGV_Project.Agv_Path_System item)
        {
            frm.Reload_AGV_Path(item);
        }
    }

    public class RemovePnfSystemCommand : RemoveListCommand<PNF_Project.PNF_Path_System>
    {
        public RemovePnfSystemCommand(object receiver, List<PNF_Project.PNF_Path_System> list) : base(receiver, list, "Remove PNF system") { }

        protected override bool Remove(FactoryFrm frm, PNF_Project.PNF_Path_System item)
        {
            frm.Remove_Pnf(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, PNF_Project.PNF_Path_System item)
        {
            frm.Reload_Pnf(item);
        }
    }

    public class RemoveKanbanCommand : RemoveListCommand<KanBan_Project.KanBan>
    {
        public RemoveKanbanCommand(object receiver, List<KanBan_Project.KanBan> list) : base(receiver, list, "Remove kanban") { }

        protected override bool Remove(FactoryFrm frm, KanBan_Project.KanBan item)
        {
            // Only kanbans for which Remove_KanBan returns true stay in the list.
            return frm.Remove_KanBan(item);
        }

        protected override void Reload(FactoryFrm frm, KanBan_Project.KanBan item)
        {
            frm.Reload_KanBan(item);
        }
    }

    public class RemovePictureCommand : RemoveListCommand<Picture_Project.ERPicture>
    {
        public RemovePictureCommand(object receiver, List<Picture_Project.ERPicture> list) : base(receiver, list, "Remove picture") { }

        protected override bool Remove(FactoryFrm frm, Picture_Project.ERPicture item)
        {
            frm.Remove_Picture(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, Picture_Project.ERPicture item)
        {
            frm.Reload_Picture(item);
        }
    }

    public class RemoveGeom_PrimitiveCommand : RemoveListCommand<Geom_Primitive>
    {
        public RemoveGeom_PrimitiveCommand(object receiver, List<Geom_Primitive> list) : base(receiver, list, "Remove primitive") { }

        protected override bool Remove(FactoryFrm frm, Geom_Primitive item)
        {
            frm.Remove_GeometryPrimitive(item);
            return true;
        }

        protected override void Reload(FactoryFrm frm, Geom_Primitive item)
        {
            // A removed primitive is put back through the same Add_GeometryPrimitive call that
            // AddGeom_PrimitiveCommand uses.
            frm.Add_GeometryPrimitive(item);
        }
    }

    /// <summary>
    /// Adds a created primitive to the scene; undone by removing it again.
    /// </summary>
    public class AddGeom_PrimitiveCommand : Command
    {
        public Geom_Primitive _Geom;

        public AddGeom_PrimitiveCommand(object receiver, Geom_Primitive geom) : base(receiver)
        {
            _Geom = geom;
            // geom.NAME is read here, so geom must not be null.
            _content = "Add primitive " + geom.NAME;
            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Add_GeometryPrimitive(_Geom);
            frm.viewportLayout1.Entities.Regen();
            frm.viewportLayout1.Invalidate();
            // Stack is reached on every run, whatever Add_GeometryPrimitive did.
            Stack(bNew);
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            frm.Remove_GeometryPrimitive(_Geom);
            frm.viewportLayout1.Invalidate();
            Unstack();
        }
    }

    /// <summary>
    /// Places a new kanban in the world at the given placement; undone by removing it again.
    /// </summary>
    public class Insert_World_Kanban_Command : Command
    {
        public KanBan_Project.KanBan _Kanban;
        public Transformation _Transformation;

        public Insert_World_Kanban_Command(object receiver, KanBan_Project.KanBan kanban, Transformation trans) : base(receiver)
        {
            _Kanban = kanban;
            // The command keeps its own Transformation object, whose Matrix is set from trans.
            // Every run passes that object, so a redo places the kanban where this constructor was
            // told to.
            _Transformation = new Transformation();
            _Transformation.Matrix = trans.Matrix;
            _content = "Add kanban " + kanban.NAME;
            Action(true, false);
        }

        /// <summary>Add_KanBan refuses a name already in use; the command is then not recorded.</summary>
        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            // On a redo (bNew false), Stack is called even when Add_KanBan returns false.
            if (frm.Add_KanBan(_Kanban, _Transformation) || !bNew)
            {
                Stack(bNew);
            }
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            FactoryFrm frm = (FactoryFrm)_receiver;
            // Undo ignores the result of Remove_KanBan and unstacks in any case.
            frm.Remove_KanBan(_Kanban);
            Unstack();
        }
    }
}
