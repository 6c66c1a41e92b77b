using System;
using System.Collections.Generic;
using System.Drawing;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using CMachine_part;

namespace CAxis
{
    /// <summary>
    /// A joint of a machine: the reference placing a link block (_MachinePart) in its father
    /// block. VALUE is the joint value, _aimedValue the value it moves to; _MotionTransForm is
    /// the placement with the motion applied.
    /// </summary>
    [Serializable]
    public class CAxis : BlockReference
    {
        public Machine_part _MachinePart;
        /// <summary>Path of link names from the machine down to this axis.</summary>
        public string _Nodepath = "";
        /// <summary>References from the machine reference down to this axis, in drill-down order.</summary>
        public List<BlockReference> _Br_Hierarchy = new List<BlockReference>();

        public double VALUE;
        public double _aimedValue;
        public bool _bAnimated = true;
        public Transformation _MotionTransForm = new Identity();
        public double _Monitor_Velocity;
        public double _Monitor_Acceleration;

        public bool _bCollisioned = false;
        public Point3D _BoundBox_Offset = new Point3D(0, 0, 0);
        public Point3D _BoundVolume = new Point3D(0, 0, 0);

        public CAxis(Transformation t, string blockName) : base(t, blockName) { }

        protected CAxis(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            CMachine_part.SerialFields.Load(this, typeof(CAxis), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            CMachine_part.SerialFields.Save(this, typeof(CAxis), info);
        }

        /// <summary>World placement: the product of the references of _Br_Hierarchy.</summary>
        public Transformation WORLD_TRANSFORMATION
        {
            get
            {
                Transformation t = new Identity();
                foreach (BlockReference br in _Br_Hierarchy)
                {
                    t = t * br.Transformation;
                }
                return t;
            }
        }

        /// <summary>Computes _MotionTransForm from the placement and the aimed value.</summary>
        public void CalculateAxisMotionPlacement()
        {
            throw new NotImplementedException();
        }

        /// <summary>Red while colliding, the link's own colours otherwise.</summary>
        public void SetAxisCollisionColor()
        {
            if (_bCollisioned)
            {
                Color = System.Drawing.Color.Red;
                ColorMethod = colorMethodType.byEntity;
            }
            else
            {
                ColorMethod = colorMethodType.byLayer;
            }
        }

        /// <summary>Takes the current placement as the home placement of the joint.</summary>
        public void UpdateHomeOffsetPQ()
        {
            throw new NotImplementedException();
        }
    }
}
