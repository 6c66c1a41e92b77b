using System;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Coordinate;

namespace CMachine_part
{
    /// <summary>Reference that places a machine in the scene; _machine is the machine it draws.</summary>
    [Serializable]
    public class CMachineBr : ER_Br
    {
        [NonSerialized]
        public CMachine _machine;

        public CMachineBr(Transformation t, string blockName) : base(t, blockName) { }

        /// <summary>A buffer machine sent to a floor point runs along the X axis it was turned to, 10 mm a frame, until it is there.</summary>
        protected override void Animate(int frameNumber)
        {
            if (_machine == null || !_machine._bRunning || _machine._machineType != CMachine.MachineType.BufferMachine) return;
            double step = Math.Min(10, _machine._dRunAimLength - _machine._dRunCurLength);
            _machine._dRunCurLength += step;
            Transformation.Matrix = (Transformation * new Translation(step, 0, 0)).Matrix;
            _machine._bRunning = _machine._dRunCurLength < _machine._dRunAimLength;
        }

        protected CMachineBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CMachineBr), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CMachineBr), info);
        }
    }

    /// <summary>A tool frame (TCP) of a machine, placed in the machine block.</summary>
    [Serializable]
    public class CTcpBr : BlockReference
    {
        public string _name;
        public string _machineName;

        public CTcpBr(Transformation t, string blockName, string machineName, string name) : base(t, blockName)
        {
            _machineName = machineName;
            _name = name;
        }

        protected CTcpBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CTcpBr), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CTcpBr), info);
        }
    }

    /// <summary>
    /// Reference to the model block read from a .dmtco file, inside the block of the resource
    /// (conveyor, buffer, light ...) that shows that model.
    /// </summary>
    [Serializable]
    public class DmtBr : BlockReference
    {
        public DmtBr(Transformation t, string blockName) : base(t, blockName) { }

        protected DmtBr(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
