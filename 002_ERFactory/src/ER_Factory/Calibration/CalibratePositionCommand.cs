/*
 * Undoable command that switches a block reference between two placement matrices. Action applies
 * the post matrix and UndoAction restores the pre matrix; each regenerates the viewport entities
 * and moves the form's command index by one. The four-argument constructor runs Action at once
 * with bNew true, so the command is appended to the form's list as it is created.
 */
using Command_Project.Command;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Collections.Generic;
using Part;

namespace ER_Factory.Calibration
{
    public class CalibratePositionCommand : Command
    {
        public BlockReference _Br;
        public Transformation _PreTransformation;
        public Transformation _PostTransformation;

        public CalibratePositionCommand(FactoryFrm factoryFrm) : base(factoryFrm)
        {
            _PreTransformation = new Transformation();
            _PostTransformation = new Transformation();
        }

        public CalibratePositionCommand(FactoryFrm factoryFrm, BlockReference br, Transformation PreTrans, Transformation PostTrans) : base(factoryFrm)
        {
            _PreTransformation = new Transformation();
            _PostTransformation = new Transformation();

            _Br = br;
            _PreTransformation.Matrix = PreTrans.Matrix;
            _PostTransformation.Matrix = PostTrans.Matrix;

            Action(true, false);
        }

        public override void Action(bool bNew = true, bool bstepExecute = false)
        {
            //1.Action
            FactoryFrm factoryFrm = (FactoryFrm)_receiver;
            _Br.Transformation.Matrix = _PostTransformation.Matrix;
            FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();

            //2. Stack
            if (bNew == true)
            {
                factoryFrm._CommandArray._ListCommand.Add(this);
                FactoryFrm.gRoboxFram._CurrentCommand = null;
            }
            factoryFrm._CommandArray._CurrentIndex++;
            factoryFrm.Update_UndoRedo_Button();
        }

        public override void UndoAction(bool bstepExecute = false)
        {
            //1.Action
            FactoryFrm factoryFrm = (FactoryFrm)_receiver;
            _Br.Transformation.Matrix = _PreTransformation.Matrix;
            FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();

            // This decrement mirrors the increment in Action, so the index and the undo/redo
            // buttons stay in step with the command list.
            factoryFrm._CommandArray._CurrentIndex--;
            factoryFrm.Update_UndoRedo_Button();
        }
    }
}
