using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ConveyorProject;

namespace AGV_Project
{
    /// <summary>
    /// An AGV path system: the path curves, its decision points and the AGVs running on it.
    /// </summary>
    [Serializable]
    public class Agv_Path_System : Path_System
    {
        public Agv_Path_SystemBr _br;
        public List<Agv_Dec_PtBr> _DecidePointsList = new List<Agv_Dec_PtBr>();
        public List<AGV> _ListAGV = new List<AGV>();

        public Agv_Path_System(string name, int directional, double maximumSpeed, ViewportLayout vp)
            : base(name, directional, maximumSpeed, vp)
        {
        }

        protected Agv_Path_System(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _br = (Agv_Path_SystemBr)info.GetValue("_br", typeof(Agv_Path_SystemBr));
            _DecidePointsList = (List<Agv_Dec_PtBr>)info.GetValue("_DecidePointsList", typeof(List<Agv_Dec_PtBr>));
            _ListAGV = (List<AGV>)info.GetValue("_ListAGV", typeof(List<AGV>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_br", _br);
            info.AddValue("_DecidePointsList", _DecidePointsList);
            info.AddValue("_ListAGV", _ListAGV);
        }

        /// <summary>
        /// Inserts a named decision point at index; t is in the path frame, and segmentId and
        /// curve_t give the curve it lies on and the fraction along it.
        /// </summary>
        public void InsertDecidePointAt(int index, Transformation t, string name, int segmentId, double curve_t, List<Command> listCommand)
        {
            Agv_Dec_PtBr dp = new Agv_Dec_PtBr(t, Path_PointBr.MarkerBlock);
            dp._name = name;
            dp._SegmentId = segmentId;
            dp._Curve_t = curve_t;
            dp._ListCommand = listCommand;
            dp._Label = new LeaderAndText(new Point3D(), name, new Font("宋体", 8.25F), Color.Black, new Vector2D(0, 50));
            _vp.Labels.Add(dp._Label);
            dp._Label.Visible = ER_Factory.FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked;
            _DecidePointsList.Insert(index, dp);
            Entities.Add(dp);
        }

        /// <summary>
        /// Sends the AGVs of the path to the decision point at index decidePointId.
        /// </summary>
        public void Run_To_Decide(int decidePointId)
        {
            Agv_Dec_PtBr dp = _DecidePointsList[decidePointId];
            foreach (AGV agv in _ListAGV)
            {
                agv._GoalDistance = DistanceAt(dp._SegmentId, dp._Curve_t);
                agv.Run();
            }
        }

        /// <summary>
        /// Drives the path's AGV with the mouse (forwarded from the viewport while the controller
        /// button is down).
        /// </summary>
        public void Viewport_MouseMove(object sender, MouseEventArgs e)
        {
            Point3D mouse;
            if (_ListAGV.Count == 0 || _ListCurves.Count == 0 || !_vp.ScreenToPlane(e.Location, Plane.XY, out mouse))
            {
                return;
            }
            // The last AGV goes to the point of the path nearest to the mouse.
            AGV agv = _ListAGV[_ListAGV.Count - 1];
            Transformation toLocal = new Transformation(_br.Transformation.Matrix);
            toLocal.Invert();
            Point3D nearest = new Point3D();
            ((ER_Factory.ERView)_vp).FindClosest_Segment_T(toLocal * mouse, ref nearest, _ListCurves, ref agv._iNowAtSegmentId, ref agv._dNowAtCurve_t);
            agv._br.CalculatePosition_For_SegmentId_T(agv._iNowAtSegmentId, agv._dNowAtCurve_t, true);
            _vp.Invalidate();
        }
    }

    /// <summary>
    /// Places an Agv_Path_System block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class Agv_Path_SystemBr : BlockReference
    {
        public Agv_Path_System _agv_path_system;

        public Agv_Path_SystemBr(Transformation t, string blockName) : base(t, blockName) { }

        protected Agv_Path_SystemBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// A named decision point on an AGV path, on curve _SegmentId at fraction _Curve_t. _Label is
    /// rebuilt when the point is inserted, so it is not saved.
    /// </summary>
    [Serializable]
    public class Agv_Dec_PtBr : BlockReference
    {
        public string _name;
        public int _SegmentId;
        public double _Curve_t;
        public List<Command> _ListCommand;
        [NonSerialized]
        public LeaderAndText _Label;

        public Agv_Dec_PtBr(Transformation t, string blockName) : base(t, blockName) { }

        protected Agv_Dec_PtBr(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _SegmentId = info.GetInt32("_SegmentId");
            _Curve_t = info.GetDouble("_Curve_t");
            _ListCommand = (List<Command>)info.GetValue("_ListCommand", typeof(List<Command>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_SegmentId", _SegmentId);
            info.AddValue("_Curve_t", _Curve_t);
            info.AddValue("_ListCommand", _ListCommand);
        }
    }
}
