using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using CMachine_Controller;
using Coordinate;
using Light_Project;
using Part;
using RobotMath;
using Tag_Project.Tag;

namespace CMachine_part
{
    /// <summary>
    /// A machine (robot, cartesian unit, conveyor machine, person ...): a block holding its
    /// kinematic chain of axes, with its frames (base, stack points, tool frames), tasks, motion
    /// profiles, IO and an optional controller. _br places it in the scene.
    /// </summary>
    [Serializable]
    public class CMachine : Block
    {
        public enum MachineType
        {
            CARTESIAN,
            ROBOT,
            RobotArm,
            DELTA,
            ABB,
            ABB_K,
            ABBNEW,
            ABB1410,
            FANUC_SMT,
            DELTA_SMT,
            ABB_SMT,
            Kawasaki_SMT,
            RV_M1,
            ZIEHL,
            KUKA,
            KUKA_SPM,
            OMORON,
            AGV,
            SimpleMove,
            PLATE,
            SimuDELTA,
            SimuFANUC,
            SimuABB,
            SimuKawasaki,
            SimuRV_M1,
            LOADER,
            QC,
            PRESS,
            LID_LOADER,
            VPF,
            VACUUM_ROBOT,
            CONVEYER,
            RMTBASE,
            OC_MACHINE,
            STAGE,
            DRYSTACK,
            OPERATING_TABLE,
            VELVEMEX_Boby,
            BufferMachine,
            PelletFeedMachine,
            VarietyCartoonMachine,
            RoboWorkcell,
            Human,
            Person,
            NEWPERSON,
            ONLYPERSON
        }

        /// <summary>Name of the machine whose task thread was started last.</summary>
        public static string _GlobalMachineName = "";

        public string NAME;
        public CMachineBr _br;
        public MachineType _machineType = MachineType.CARTESIAN;
        [NonSerialized]
        public Machine_Controller _Controller;
        /// <summary>Library file the machine was read from; null for a machine built in place.</summary>
        public string _mtdfile;
        public string _brand = "";
        public string _LabelName = "";
        public RobotInfo _RobotInfo = new RobotInfo();

        public bool _bShow = true;
        public bool _beingThreadMotion = false;
        public bool _beingInMotion = false;
        public bool _bRunning = false;
        public bool _bAssignValueOk = false;
        public double _dRunAimLength;
        public double _dRunCurLength;

        /// <summary>DH a1..a6, d1..d7.</summary>
        public double[] _DHPara = new double[13];
        /// <summary>Cylinder x1, y1, x2, y2.</summary>
        public double[] _CylinderPara = new double[4];
        /// <summary>Coupling min1, max1, min2, max2.</summary>
        public double[] _CouplingPara = new double[4];
        public double[] _Cur_Angle = new double[6];

        public List<CAxis.CAxis> _AllAxisList = new List<CAxis.CAxis>();
        /// <summary>The moving axes, in joint order.</summary>
        public List<CAxis.CAxis> _AxisList = new List<CAxis.CAxis>();

        /// <summary>Axis of the machine this one is mounted on, and the stack point it sits on.</summary>
        public CAxis.CAxis _FatherAxis;
        public BlockReference _FatherStackbr;
        public string _FatherMachineName = "";
        public int _FatherMachineStackPointId = -1;
        /// <summary>Names of the tool machines mounted on this one.</summary>
        public List<string> _ListToolName = new List<string>();

        /// <summary>Base (workpiece) frame of the machine, in the machine block.</summary>
        public BlockReference _BaseFrame;
        public List<AssignedBr> _ListStackPoints = new List<AssignedBr>();
        public List<CTcpBr> _ToolFrame_List = new List<CTcpBr>();
        public CTcpRefer _CurrentTcpRefer = new CTcpRefer();
        /// <summary>Current TCP as x, y, z, a, b, c.</summary>
        public double[] _CurrentTcpData = new double[6];
        public Transformation _Transf_Tcp = new Identity();
        public Transformation _Transf_Tcp_World = new Identity();
        public Transformation _Transf_BaseWorld = new Identity();
        public CMonitorVariable _TcpMonitorVariable = new CMonitorVariable();

        public List<CTask> _TaskList = new List<CTask>();
        public Dictionary<string, CTask> _TaskDictionary = new Dictionary<string, CTask>();
        public Dictionary<string, CMotionProfile> _DictionaryMotionProfile = new Dictionary<string, CMotionProfile>();
        [NonSerialized]
        public Tag _OnTag;
        /// <summary>Object (piece) the seam welded by this machine belongs to; null for the world.</summary>
        [NonSerialized]
        public object _WeldSeam_OwnedObj;

        public List<DIO> _DIoInputList = new List<DIO>();
        public List<DIO> _DIoOutputList = new List<DIO>();
        public List<AIO> _AIoInputList = new List<AIO>();
        public List<AIO> _AIoOutputList = new List<AIO>();

        bool _bAxesVisible = true;
        bool _bAxesBoxVisible = false;
        [NonSerialized]
        System.Windows.Forms.Timer _HomingTimer;
        /// <summary>Workspace sweep and maximum motion box while they are shown.</summary>
        [NonSerialized]
        Entity _WorkspaceEntity, _MaxiBoxEntity;

        public CMachine(string name)
        {
            NAME = name;
            // The base frame starts at the machine origin, hidden until it is moved.
            _BaseFrame = new BlockReference(new Identity(), Coordinate.Labor_Coor.BlockName);
            _BaseFrame.Visible = false;
            Entities.Add(_BaseFrame);
            for (int i = 0; i < 100; i++)
            {
                _DIoInputList.Add(new DIO(name, IO.IO_In_Out.Input, i));
                _DIoOutputList.Add(new DIO(name, IO.IO_In_Out.Output, i));
                _AIoInputList.Add(new AIO(name, IO.IO_In_Out.Input, i));
                _AIoOutputList.Add(new AIO(name, IO.IO_In_Out.Output, i));
            }
        }

        protected CMachine(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            SerialFields.Load(this, typeof(CMachine), info);
        }

        public override void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.GetObjectData(info, context);
            SerialFields.Save(this, typeof(CMachine), info);
        }

        public bool AXESVISIBLE
        {
            get { return _bAxesVisible; }
            set
            {
                _bAxesVisible = value;
                foreach (CAxis.CAxis axis in _AllAxisList.Where(a => a._PairMarker != null))
                {
                    axis._PairMarker.Visible = value;
                }
                Machine_part._vp.Entities.Regen();
            }
        }

        public bool AXESBOXVISIBLE
        {
            get { return _bAxesBoxVisible; }
            set
            {
                _bAxesBoxVisible = value;
                foreach (CAxis.CAxis axis in _AllAxisList.Where(a => a._BoxEntity != null))
                {
                    axis._BoxEntity.Visible = value;
                }
                Machine_part._vp.Entities.Regen();
            }
        }

        /// <summary>
        /// Finds the first action of any task that targets the tag; meg gets the machine name and
        /// meg1 the task name. Returns the unit index in its task, or -1 when unused.
        /// </summary>
        public int CheckTagInTask(TagGroup tagGroup, string tagName, ref string meg, ref string meg1)
        {
            string path1 = tagGroup._TaggroupName + "/" + tagName;
            string path2 = tagGroup._TaggroupName + ".tags." + tagName;
            foreach (CTask task in _TaskList)
            {
                for (int i = 0; i < task._ListTaskUnit.Count; i++)
                {
                    CAction action = task._ListTaskUnit[i] as CAction;
                    if (action != null && (action._Tag_StrPath == path1 || action._Tag_StrPath == path2))
                    {
                        meg = NAME;
                        meg1 = task._name;
                        return i;
                    }
                }
            }
            return -1;
        }

        /// <summary>Hands the axes of the mounted tools to the controller as auxiliary axes.</summary>
        public void Assign_AuxAxis()
        {
            if (_Controller == null)
            {
                return;
            }
            _Controller._AuxAxisList.Clear();
            foreach (string toolName in _ListToolName)
            {
                CMachine tool = AssemblyBrowser.FindMachine(toolName);
                if (tool != null)
                {
                    _Controller._AuxAxisList.AddRange(tool._AxisList);
                }
            }
        }

        /// <summary>
        /// Takes the type named by the text (a MachineType name; other text keeps the type) and
        /// gives the machine a controller, which every type but CARTESIAN has.
        /// </summary>
        public void AssignMachineController(string machineType)
        {
            MachineType type;
            if (Enum.TryParse(machineType, out type))
            {
                _machineType = type;
            }
            _Controller = _machineType == MachineType.CARTESIAN ? null : new Machine_Controller(this);
        }

        /// <summary>
        /// Places the moving axes at the joint values, each within its limits, in joint order;
        /// every link after an axis follows it. _Cur_Angle and the TCP are brought along.
        /// </summary>
        public void Set_JointValues(double[] jointValues)
        {
            for (int i = 0; i < _AxisList.Count && i < jointValues.Length; i++)
            {
                _AxisList[i].SetValue(jointValues[i]);
            }
            if (_Cur_Angle.Length < _AxisList.Count)
            {
                Array.Resize(ref _Cur_Angle, _AxisList.Count);
            }
            for (int i = 0; i < _AxisList.Count; i++)
            {
                _Cur_Angle[i] = _AxisList[i].VALUE;
            }
            SetTcpFrame();
        }

        public bool AttachTool(CMachine tool, int stackPointId)
        {
            throw new NotImplementedException();
        }

        public bool DetachTool(CMachine tool, int stackPointId)
        {
            throw new NotImplementedException();
        }

        public bool AttachLight(DrawLight light, int stackPointId)
        {
            throw new NotImplementedException();
        }

        public bool DetachLight(DrawLight light, int stackPointId)
        {
            throw new NotImplementedException();
        }

        public bool PickPiece(CPiece piece, int stackPointId)
        {
            throw new NotImplementedException();
        }

        public bool DropPiece(CPiece piece)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Moves the joints from where they are to their home values in 25 steps of 40 ms; while
        /// the simulation is stopped the steps wait where they stand.
        /// </summary>
        public void HomingAnimation()
        {
            if (_HomingTimer != null)
            {
                _HomingTimer.Stop();
            }
            double[] start = _AxisList.Select(a => a.VALUE).ToArray();
            double[] home = _AxisList.Select(a => a._HomeValue).ToArray();
            int step = 0;
            _beingInMotion = true;
            _HomingTimer = new System.Windows.Forms.Timer();
            _HomingTimer.Interval = 40;
            _HomingTimer.Tick += delegate
            {
                if (CTask._GlobalSimulateStop)
                {
                    return;
                }
                step++;
                Set_JointValues(start.Select((v, i) => v + (home[i] - v) * step / 25.0).ToArray());
                Machine_part._vp.Entities.Regen();
                Machine_part._vp.Invalidate();
                if (step == 25)
                {
                    _HomingTimer.Stop();
                    _beingInMotion = false;
                }
            };
            _HomingTimer.Start();
        }

        public void InsertBaseFrame(Transformation trans)
        {
            throw new NotImplementedException();
        }

        public void TranslateStackPoint(AssignedBr stackPoint)
        {
            throw new NotImplementedException();
        }

        public void Add_Flange_StackPoint()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// The TCP: the frame on the axis line of the last moving axis (the flange), in the
        /// machine (_Transf_Tcp) and in the world (_Transf_Tcp_World); _CurrentTcpData gets its
        /// x, y, z, a, b, c in the machine.
        /// </summary>
        public void SetTcpFrame()
        {
            _Transf_BaseWorld = new Transformation(_br.Transformation.Matrix);
            _Transf_Tcp = new Identity();
            if (_AxisList.Count > 0)
            {
                CAxis.CAxis last = _AxisList[_AxisList.Count - 1];
                for (int i = 1; i < last._Br_Hierarchy.Count; i++)
                {
                    _Transf_Tcp = _Transf_Tcp * last._Br_Hierarchy[i].Transformation;
                }
                _Transf_Tcp = _Transf_Tcp * last.AxisFrame();
            }
            _Transf_Tcp_World = _Transf_BaseWorld * _Transf_Tcp;
            CRobotMath.KinematicsXYZ(_Transf_Tcp.Matrix, _CurrentTcpData);
        }

        public void SetDefaultTcp()
        {
            throw new NotImplementedException();
        }

        public void ClearParts()
        {
            throw new NotImplementedException();
        }

        public void TcpReachWorldTransformation(Transformation worldTrans)
        {
            throw new NotImplementedException();
        }

        public void Machine_RunTask_Thread(TaskUnit unit, int startIndex, bool bLoop = false)
        {
            throw new NotImplementedException();
        }

        public List<CJointMove> Machine_AuxJointValues()
        {
            throw new NotImplementedException();
        }

        public Transformation Calculate_ActionForTag(CAction action, Tag tag, ref Transformation tRefer)
        {
            throw new NotImplementedException();
        }

        public void Assign_ToAction_FatherAndChileMachine_JointValues(CAction action)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Whether a path of a task uses the user frame of that index; taskName and path tell
        /// where.
        /// </summary>
        public bool CheckUserCoorInTask(int userCoorId, ref string taskName, ref string path)
        {
            throw new NotImplementedException();
        }

        /// <summary>Shows, or hides when shown, the sweep of the TCP over the ranges of the first three axes.</summary>
        public void Draw_Workspace()
        {
            _WorkspaceEntity = ToggleEntity(_WorkspaceEntity, () => new LinearPath(WorkspacePoints()), System.Drawing.Color.Orange);
        }

        /// <summary>Shows, or hides when shown, the box that holds every TCP position of the workspace.</summary>
        public void Draw_MaxiMotionBox()
        {
            _MaxiBoxEntity = ToggleEntity(_MaxiBoxEntity, () =>
            {
                List<Point3D> points = WorkspacePoints();
                Point3D min = new Point3D(points.Min(p => p.X), points.Min(p => p.Y), points.Min(p => p.Z));
                Point3D max = new Point3D(points.Max(p => p.X), points.Max(p => p.Y), points.Max(p => p.Z));
                return BoxPath(min, max - min);
            }, System.Drawing.Color.Red);
        }

        Entity ToggleEntity(Entity shown, Func<Entity> create, System.Drawing.Color color)
        {
            ViewportLayout vp = Machine_part._vp;
            if (shown != null && vp.Entities.Contains(shown))
            {
                vp.Entities.Remove(shown);
                shown = null;
            }
            else
            {
                shown = create();
                shown.ColorMethod = colorMethodType.byEntity;
                shown.Color = color;
                vp.Entities.Add(shown);
            }
            vp.Entities.Regen();
            vp.Invalidate();
            return shown;
        }

        /// <summary>World TCP positions with each of the first three axes stepped over its range in 8 steps; the joints are put back.</summary>
        List<Point3D> WorkspacePoints()
        {
            double[] saved = _AxisList.Select(a => a.VALUE).ToArray();
            int n = Math.Min(3, _AxisList.Count);
            List<Point3D> points = new List<Point3D>();
            for (int k = 0; k < (int)Math.Pow(9, n); k++)
            {
                double[] values = (double[])saved.Clone();
                for (int i = 0, rest = k; i < n; i++, rest /= 9)
                {
                    values[i] = _AxisList[i]._MinValue + (_AxisList[i]._MaxValue - _AxisList[i]._MinValue) * (rest % 9) / 8;
                }
                Set_JointValues(values);
                points.Add(_Transf_Tcp_World * Point3D.Origin);
            }
            Set_JointValues(saved);
            return points;
        }

        /// <summary>Wireframe of the box at corner o with sides v.</summary>
        public static LinearPath BoxPath(Point3D o, Point3D v)
        {
            Point3D[] c =
            {
                new Point3D(o.X, o.Y, o.Z), new Point3D(o.X + v.X, o.Y, o.Z),
                new Point3D(o.X + v.X, o.Y + v.Y, o.Z), new Point3D(o.X, o.Y + v.Y, o.Z),
                new Point3D(o.X, o.Y, o.Z + v.Z), new Point3D(o.X + v.X, o.Y, o.Z + v.Z),
                new Point3D(o.X + v.X, o.Y + v.Y, o.Z + v.Z), new Point3D(o.X, o.Y + v.Y, o.Z + v.Z)
            };
            int[] path = { 0, 1, 2, 3, 0, 4, 5, 1, 5, 6, 2, 6, 7, 3, 7, 4 };
            return new LinearPath(path.Select(i => c[i]).ToList());
        }
    }

    /// <summary>Data sheet of a robot from the machine library.</summary>
    [Serializable]
    public class RobotInfo
    {
        public string Brand = "";
        public string Type = "";
        public string Axes = "";
        public string Payload = "";
        public string Readch = "";
        public string Repeat = "";
        public string Weight = "";
    }

    /// <summary>Monitored speed and acceleration.</summary>
    [Serializable]
    public class CMonitorVariable
    {
        public double Velocity;
        public double Acceleration;
    }
}
