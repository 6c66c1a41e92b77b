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
        /// <summary>Kind of joint: turning about its axis line, sliding along it, or fixed.</summary>
        public enum AxisType
        {
            Rotate,
            Linear,
            Fixed
        }

        public Machine_part _MachinePart;
        public AxisType _AxisType = AxisType.Rotate;
        /// <summary>Axis line in the link's coordinates: a point on it and its direction.</summary>
        public Point3D _AxisPoint = new Point3D(0, 0, 0);
        public Vector3D _AxisDirection = new Vector3D(0, 0, 1);
        /// <summary>Limits and home of the joint value (degrees for a rotary axis, mm for a linear one).</summary>
        public double _MinValue = -180;
        public double _MaxValue = 180;
        public double _HomeValue;
        /// <summary>Placement of the link in its father at joint value 0.</summary>
        public Transformation _HomeOffset = new Identity();
        /// <summary>Symbol of the joint (MotionPair_*) and the bounding box wireframe, in the link block.</summary>
        public BlockReference _PairMarker;
        public LinearPath _BoxEntity;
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

        /// <summary>
        /// Computes _MotionTransForm from the home placement and the aimed value, which is first
        /// kept within the limits.
        /// </summary>
        public void CalculateAxisMotionPlacement()
        {
            _aimedValue = Math.Max(_MinValue, Math.Min(_MaxValue, _aimedValue));
            _MotionTransForm = _HomeOffset * Motion(_aimedValue);
        }

        /// <summary>Moves the joint to the value (within the limits): VALUE, _aimedValue and the placement.</summary>
        public void SetValue(double value)
        {
            _aimedValue = value;
            CalculateAxisMotionPlacement();
            VALUE = _aimedValue;
            Transformation.Matrix = _MotionTransForm.Matrix;
        }

        /// <summary>The motion of the link for a joint value: a turn about the axis line or a slide along it.</summary>
        Transformation Motion(double value)
        {
            Transformation t = new Identity();
            if (_AxisType == AxisType.Rotate)
            {
                t.Rotation(Utility.DegToRad(value), _AxisDirection, _AxisPoint);
            }
            else if (_AxisType == AxisType.Linear)
            {
                Vector3D d = new Vector3D(_AxisDirection.X, _AxisDirection.Y, _AxisDirection.Z);
                d.Normalize();
                t.Translation(d * value);
            }
            return t;
        }

        /// <summary>Frame on the axis line in the link: origin at _AxisPoint, Z along _AxisDirection.</summary>
        public Transformation AxisFrame()
        {
            Transformation t = new Identity();
            t.Rotation(Vector3D.AxisZ, _AxisDirection, Point3D.Origin);
            return new Translation(_AxisPoint.X, _AxisPoint.Y, _AxisPoint.Z) * t;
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
            Transformation m = Motion(VALUE);
            m.Invert();
            _HomeOffset = Transformation * m;
        }
    }
}
