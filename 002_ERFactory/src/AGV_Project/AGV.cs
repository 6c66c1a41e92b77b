using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using CMachine_part;
using Coordinate;

namespace AGV_Project
{
    /// <summary>
    /// An AGV running on an Agv_Path_System. Its block holds the DMT model, the stack points and
    /// the resources picked onto them; _br places it inside the path block.
    /// </summary>
    [Serializable]
    public class AGV : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _dmtfile;
        public AGVBr _br;
        [NonSerialized]
        public LeaderAndText _Label;
        public Agv_Path_System _owned_AgvPath;

        public List<AssignedBr> _ListStackPoints = new List<AssignedBr>();
        /// <summary>
        /// Name of the resource picked onto each occupied stack point, by stack point id.
        /// </summary>
        public Dictionary<int, string> _DictionaryPickedResource = new Dictionary<int, string>();

        /// <summary>
        /// Where the AGV stands: the curve of its path and the fraction along it.
        /// </summary>
        public int _iNowAtSegmentId = 0;
        public double _dNowAtCurve_t = 0;
        public bool _bRunning = false;
        /// <summary>
        /// Distance along the path where the run ends (set by Run_To_Decide), or -1.
        /// </summary>
        public double _GoalDistance = -1;
        private System.Windows.Forms.Timer _Timer;
        private DateTime _LastStep;

        public AGV(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
        }

        /// <summary>
        /// Restores what GetObjectData saved; _owned_AgvPath is set again by the loader.
        /// </summary>
        protected AGV(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _br = (AGVBr)info.GetValue("_br", typeof(AGVBr));
            _ListStackPoints = (List<AssignedBr>)info.GetValue("_ListStackPoints", typeof(List<AssignedBr>));
            _DictionaryPickedResource = (Dictionary<int, string>)info.GetValue("_DictionaryPickedResource", typeof(Dictionary<int, string>));
            _iNowAtSegmentId = info.GetInt32("_iNowAtSegmentId");
            _dNowAtCurve_t = info.GetDouble("_dNowAtCurve_t");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_br", _br);
            info.AddValue("_ListStackPoints", _ListStackPoints);
            info.AddValue("_DictionaryPickedResource", _DictionaryPickedResource);
            info.AddValue("_iNowAtSegmentId", _iNowAtSegmentId);
            info.AddValue("_dNowAtCurve_t", _dNowAtCurve_t);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Copies the saved state of source onto target (model file, position on the path, stack
        /// points and picked resource names). The stack points are handed over to target, so
        /// source is only used as loaded data.
        /// </summary>
        public static void Copy_AGV(AGV source, AGV target)
        {
            target._dmtfile = source._dmtfile;
            target._iNowAtSegmentId = source._iNowAtSegmentId;
            target._dNowAtCurve_t = source._dNowAtCurve_t;
            foreach (AssignedBr stackPoint in source._ListStackPoints)
            {
                stackPoint._OwnedBlock = target;
                target._ListStackPoints.Add(stackPoint);
                target.Entities.Add(stackPoint);
            }
            foreach (KeyValuePair<int, string> pair in source._DictionaryPickedResource)
            {
                target._DictionaryPickedResource.Add(pair.Key, pair.Value);
            }
        }

        /// <summary>
        /// Moves the scene block reference br onto stack point stackPtId of this AGV. Returns
        /// false when that stack point already holds a model or does not exist.
        /// </summary>
        public bool Pick_BlockReference_ForStackPtId(BlockReference br, int stackPtId, string name)
        {
            AssignedBr stackPoint = _ListStackPoints.Find(sp => sp._id == stackPtId);
            if (stackPoint == null || _DictionaryPickedResource.ContainsKey(stackPtId))
            {
                return false;
            }
            _vp.Entities.Remove(br);
            br.Transformation.Matrix = stackPoint.Transformation.Matrix;
            Entities.Add(br);
            _DictionaryPickedResource.Add(stackPtId, name);
            _vp.Entities.Regen();
            return true;
        }

        /// <summary>
        /// Picks again the resources whose names were saved with the AGV; a resource that is not
        /// in the scene is dropped.
        /// </summary>
        public void Pick_Resources_For_StackPoints()
        {
            Dictionary<int, string> saved = _DictionaryPickedResource;
            _DictionaryPickedResource = new Dictionary<int, string>();
            foreach (KeyValuePair<int, string> pair in saved)
            {
                BlockReference br = AssemblyBrowser.FindResource(pair.Value);
                if (br != null)
                {
                    Pick_BlockReference_ForStackPtId(br, pair.Key, pair.Value);
                }
            }
        }

        /// <summary>
        /// Adds a stack point at t (in the AGV frame), with the next free id.
        /// </summary>
        public void AddStackPoint(Transformation t)
        {
            AssignedBr stackPoint = new AssignedBr(t, Stack_Coor.BlockName);
            foreach (AssignedBr sp in _ListStackPoints)
            {
                stackPoint._id = Math.Max(stackPoint._id, sp._id + 1);
            }
            stackPoint._OwnedBlock = this;
            _ListStackPoints.Add(stackPoint);
            Entities.Add(stackPoint);
        }

        /// <summary>
        /// Puts the manipulator on the stack point, as on the base frame of a machine; the move is
        /// taken when the user ends it.
        /// </summary>
        public void TranslateStackPoint(AssignedBr stackPoint)
        {
            ER_Factory.FactoryFrm frm = ER_Factory.FactoryFrm.gRoboxFram;
            _vp.Entities.SetCurrent(_br);
            stackPoint.Selected = true;
            frm._ListObjectManipulator_Br.Clear();
            frm._ListOldTMovedObjectransformation.Clear();
            frm._ListObjectManipulator_Br.Add(stackPoint);
            frm._ListOldTMovedObjectransformation.Add(new Transformation(stackPoint.Transformation.Matrix));
            _vp.ObjectManipulator.Enable(_owned_AgvPath._br.Transformation * _br.Transformation * stackPoint.Transformation, false);
            frm._Manipulatefrm._SelectedBlockRefernce = stackPoint;
            frm._Manipulatefrm.Text = ER_Factory.Properties.Resources.Translate_Label + stackPoint.ToString();
            frm._Manipulatefrm.StartShowData(_vp.ObjectManipulator.Transformation);
            frm._Editing = true;
        }

        /// <summary>
        /// Removes the stack point with that id; a model picked onto it goes back into the scene.
        /// </summary>
        public void RemoveStackPointAt(int stackPtId)
        {
            AssignedBr stackPoint = _ListStackPoints.Find(sp => sp._id == stackPtId);
            if (stackPoint != null)
            {
                Drop_Picked_Br(stackPtId);
                _ListStackPoints.Remove(stackPoint);
                Entities.Remove(stackPoint);
                _vp.Entities.Regen();
            }
        }

        /// <summary>
        /// Unloads the AGV: every model picked onto its stack points goes back into the scene.
        /// </summary>
        public void Remove_AllPicked_Br()
        {
            foreach (int stackPtId in new List<int>(_DictionaryPickedResource.Keys))
            {
                Drop_Picked_Br(stackPtId);
            }
            _vp.Entities.Regen();
        }

        /// <summary>
        /// Puts the model picked onto stack point stackPtId back into the scene where it stands.
        /// </summary>
        private void Drop_Picked_Br(int stackPtId)
        {
            string name;
            if (_DictionaryPickedResource.TryGetValue(stackPtId, out name))
            {
                _DictionaryPickedResource.Remove(stackPtId);
                BlockReference br = AssemblyBrowser.FindResource(name);
                if (br != null && Entities.Remove(br))
                {
                    br.Transformation = _owned_AgvPath._br.Transformation * _br.Transformation * br.Transformation;
                    _vp.Entities.Add(br);
                }
            }
        }

        /// <summary>
        /// Runs the AGV along its path at the path's maximum speed (mm/s): to _GoalDistance when it
        /// is set, else to the end of the path, or round a closed path, until _bRunning is cleared.
        /// </summary>
        public void Run()
        {
            if (_owned_AgvPath._ListCurves.Count == 0)
            {
                return;
            }
            if (_Timer == null)
            {
                _Timer = new System.Windows.Forms.Timer();
                _Timer.Interval = 40;
                _Timer.Tick += delegate { Step(); };
            }
            _bRunning = true;
            _LastStep = DateTime.Now;
            _Timer.Start();
        }

        private void Step()
        {
            if (_bRunning)
            {
                double step = _owned_AgvPath._MaximumSpeed * (DateTime.Now - _LastStep).TotalSeconds;
                _LastStep = DateTime.Now;
                double goal = _GoalDistance >= 0 ? _GoalDistance : _owned_AgvPath.IsClosed() ? double.MaxValue : _owned_AgvPath.PathLength();
                _bRunning = _owned_AgvPath.MoveTowards(ref _iNowAtSegmentId, ref _dNowAtCurve_t, goal, step);
                _br.CalculatePosition_For_SegmentId_T(_iNowAtSegmentId, _dNowAtCurve_t, true);
                _vp.Invalidate();
            }
            if (!_bRunning)
            {
                _Timer.Stop();
                _GoalDistance = -1;
            }
        }
    }

    /// <summary>
    /// Places an AGV block inside its path block. _Position is the AGV origin in the path frame;
    /// the inherited _AnimateTransformation is the motion applied on top of Transformation while
    /// simulating.
    /// </summary>
    [Serializable]
    public class AGVBr : ER_Br
    {
        public AGV _agv;
        public double[] _Position = new double[3];

        public AGVBr(Transformation t, string blockName) : base(t, blockName) { }

        protected AGVBr(SerializationInfo info, StreamingContext context) : base(info, context) { }

        /// <summary>
        /// Puts the AGV at the start of the first curve of its path (left as it is when the path
        /// has no curves).
        /// </summary>
        public void InitialLocation()
        {
            Place(_agv._owned_AgvPath.PoseAt(0, 0));
        }

        /// <summary>
        /// Puts the AGV on curve segmentId of its path at fraction t, facing along the curve.
        /// </summary>
        public void CalculatePosition_For_SegmentId_T(int segmentId, double t, bool bRegen)
        {
            Place(_agv._owned_AgvPath.PoseAt(segmentId, t));
            if (bRegen)
            {
                AGV._vp.Entities.Regen();
            }
        }

        /// <summary>
        /// Takes _Position from the current Transformation.
        /// </summary>
        public void Calculate_Animated_PosAndPosture()
        {
            _Position = new double[] { Transformation[0, 3], Transformation[1, 3], Transformation[2, 3] };
        }

        private void Place(Transformation pose)
        {
            if (pose == null)
            {
                return;
            }
            Transformation = pose;
            Calculate_Animated_PosAndPosture();
        }
    }
}
