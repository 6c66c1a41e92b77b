using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using CMachine_part;
using ConveyorProject;
using AGV_Project;

namespace PNF_Project
{
    /// <summary>
    /// A PNF (pallet / material flow) path system: the path curves, its decision points, the
    /// carriers on it and its IO.
    /// </summary>
    [Serializable]
    public class PNF_Path_System : Path_System
    {
        public PNF_Path_SystemBr _br;
        public List<PNF_Dec_PtBr> _DecidePointsList = new List<PNF_Dec_PtBr>();
        public List<Carrier> _ListCarrier = new List<Carrier>();
        public double _Stepper_Dura;
        public bool _bSynchronize;
        private System.Windows.Forms.Timer _Timer;
        private DateTime _LastStep;

        /// <summary>
        /// 16 digital and 16 analog channels each way, read and written by the device IO calls.
        /// </summary>
        public List<DIO> _DIoInputList = new List<DIO>();
        public List<DIO> _DIoOutputList = new List<DIO>();
        public List<AIO> _AIoInputList = new List<AIO>();
        public List<AIO> _AIoOutputList = new List<AIO>();

        public PNF_Path_System(string name, int directional, double maximumSpeed, ViewportLayout vp)
            : base(name, directional, maximumSpeed, vp)
        {
            for (int i = 0; i < 16; i++)
            {
                _DIoInputList.Add(new DIO(name, IO.IO_In_Out.Input, i));
                _DIoOutputList.Add(new DIO(name, IO.IO_In_Out.Output, i));
                _AIoInputList.Add(new AIO(name, IO.IO_In_Out.Input, i));
                _AIoOutputList.Add(new AIO(name, IO.IO_In_Out.Output, i));
            }
        }

        /// <summary>
        /// Restores what GetObjectData saved; the IO lists start empty.
        /// </summary>
        protected PNF_Path_System(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _br = (PNF_Path_SystemBr)info.GetValue("_br", typeof(PNF_Path_SystemBr));
            _DecidePointsList = (List<PNF_Dec_PtBr>)info.GetValue("_DecidePointsList", typeof(List<PNF_Dec_PtBr>));
            _ListCarrier = (List<Carrier>)info.GetValue("_ListCarrier", typeof(List<Carrier>));
            _Stepper_Dura = info.GetDouble("_Stepper_Dura");
            _bSynchronize = info.GetBoolean("_bSynchronize");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_br", _br);
            info.AddValue("_DecidePointsList", _DecidePointsList);
            info.AddValue("_ListCarrier", _ListCarrier);
            info.AddValue("_Stepper_Dura", _Stepper_Dura);
            info.AddValue("_bSynchronize", _bSynchronize);
        }

        /// <summary>
        /// Inserts a named decision point at index; t is in the path frame, segmentId and curve_t
        /// give the curve and fraction it lies on. With bHoldCarrier a carrier is held there by
        /// digital output holdCarrier_DoId.
        /// </summary>
        public void InsertDecidePointAt(int index, Transformation t, string name, int segmentId, double curve_t, bool bHoldCarrier, int holdCarrier_DoId, List<Command> listCommand)
        {
            PNF_Dec_PtBr dp = new PNF_Dec_PtBr(t, Path_PointBr.MarkerBlock);
            dp._name = name;
            dp._SegmentId = segmentId;
            dp._Curve_t = curve_t;
            dp._bHoldCarrier = bHoldCarrier;
            dp._HoldCarrier_DoID = holdCarrier_DoId;
            dp._ListCommand = listCommand;
            dp._Label = new LeaderAndText(new Point3D(), name, new Font("宋体", 8.25F), Color.Black, new Vector2D(0, 50));
            _vp.Labels.Add(dp._Label);
            dp._Label.Visible = ER_Factory.FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked;
            _DecidePointsList.Insert(index, dp);
            Entities.Add(dp);
        }

        /// <summary>
        /// Runs the carriers along the path at its maximum speed (mm/s), a step every _Stepper_Dura
        /// ms. A carrier stops at a decision point that holds carriers while its digital output is
        /// on, and at the end of an open path; with _bSynchronize all wait while one is held.
        /// </summary>
        public void Run()
        {
            if (_ListCurves.Count == 0)
            {
                return;
            }
            if (_Timer == null)
            {
                _Timer = new System.Windows.Forms.Timer();
                _Timer.Tick += delegate { Step(); };
            }
            _Timer.Interval = _Stepper_Dura >= 1 ? (int)_Stepper_Dura : 40;
            _LastStep = DateTime.Now;
            _Timer.Start();
        }

        public void Stop()
        {
            if (_Timer != null)
            {
                _Timer.Stop();
            }
        }

        private void Step()
        {
            double step = _MaximumSpeed * (DateTime.Now - _LastStep).TotalSeconds;
            _LastStep = DateTime.Now;
            double length = PathLength();
            List<double> goals = new List<double>();
            bool held = false;
            foreach (Carrier carrier in _ListCarrier)
            {
                double s = DistanceAt(carrier._iNowAtSegmentId, carrier._dNowAtCurve_t);
                double goal = double.MaxValue;
                foreach (PNF_Dec_PtBr dp in _DecidePointsList)
                {
                    double d = DistanceAt(dp._SegmentId, dp._Curve_t);
                    d += d < s - 1e-6 && IsClosed() ? length : 0;
                    if (dp._bHoldCarrier && _DIoOutputList[dp._HoldCarrier_DoID].VALUE && d >= s - 1e-6 && d < goal)
                    {
                        goal = d;
                    }
                }
                held |= goal - s < step;
                goals.Add(IsClosed() ? goal : Math.Min(goal, length));
            }
            for (int i = 0; i < _ListCarrier.Count && !(held && _bSynchronize); i++)
            {
                Carrier carrier = _ListCarrier[i];
                MoveTowards(ref carrier._iNowAtSegmentId, ref carrier._dNowAtCurve_t, goals[i], step);
                carrier._br.CalculatePosition_For_SegmentId_T(carrier._iNowAtSegmentId, carrier._dNowAtCurve_t);
            }
            _vp.Entities.Regen();
            _vp.Invalidate();
        }
    }

    /// <summary>
    /// Places a PNF_Path_System block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class PNF_Path_SystemBr : BlockReference
    {
        public PNF_Path_System _pnf_path_system;

        public PNF_Path_SystemBr(Transformation t, string blockName) : base(t, blockName) { }

        protected PNF_Path_SystemBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A named decision point on a PNF path, on curve _SegmentId at fraction _Curve_t. _Label is
    /// rebuilt when the point is inserted, so it is not saved.
    /// </summary>
    [Serializable]
    public class PNF_Dec_PtBr : BlockReference
    {
        public string _name;
        public int _SegmentId;
        public double _Curve_t;
        public bool _bHoldCarrier;
        public int _HoldCarrier_DoID;
        public List<Command> _ListCommand;
        [NonSerialized]
        public LeaderAndText _Label;

        public PNF_Dec_PtBr(Transformation t, string blockName) : base(t, blockName) { }

        protected PNF_Dec_PtBr(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _SegmentId = info.GetInt32("_SegmentId");
            _Curve_t = info.GetDouble("_Curve_t");
            _bHoldCarrier = info.GetBoolean("_bHoldCarrier");
            _HoldCarrier_DoID = info.GetInt32("_HoldCarrier_DoID");
            _ListCommand = (List<Command>)info.GetValue("_ListCommand", typeof(List<Command>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_SegmentId", _SegmentId);
            info.AddValue("_Curve_t", _Curve_t);
            info.AddValue("_bHoldCarrier", _bHoldCarrier);
            info.AddValue("_HoldCarrier_DoID", _HoldCarrier_DoID);
            info.AddValue("_ListCommand", _ListCommand);
        }
    }
}
