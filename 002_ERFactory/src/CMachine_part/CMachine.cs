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
using ER_Factory;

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

        /// <summary>
        /// Mounts the tool machine on the stack point: its reference goes into the block holding
        /// the stack point, on the point, so it follows the link; its axes become auxiliary axes.
        /// </summary>
        public bool AttachTool(CMachine tool, int stackPointId)
        {
            if (tool == this || stackPointId < 0 || stackPointId >= _ListStackPoints.Count)
            {
                return false;
            }
            // A project being opened mounts its tools again while it walks _ListToolName.
            CMachine father = AssemblyBrowser.FindMachine(tool._FatherMachineName);
            if (father != null && father != this)
            {
                father.DetachTool(tool, tool._FatherMachineStackPointId);
            }
            Unmount(tool._br);
            Mount(tool._br, stackPointId);
            tool._FatherMachineName = NAME;
            tool._FatherMachineStackPointId = stackPointId;
            tool._FatherStackbr = _ListStackPoints[stackPointId];
            tool._FatherAxis = StackAxis(tool._FatherStackbr);
            if (!_ListToolName.Contains(tool.NAME))
            {
                _ListToolName.Add(tool.NAME);
            }
            Assign_AuxAxis();
            tool.SetTcpFrame();
            SetTcpFrame();
            return true;
        }

        /// <summary>Puts the tool back in the world where it is now.</summary>
        public bool DetachTool(CMachine tool, int stackPointId)
        {
            if (tool._FatherMachineName != NAME)
            {
                return false;
            }
            Unmount(tool._br);
            tool._FatherMachineName = "";
            tool._FatherMachineStackPointId = -1;
            tool._FatherStackbr = null;
            tool._FatherAxis = null;
            _ListToolName.Remove(tool.NAME);
            Assign_AuxAxis();
            tool.SetTcpFrame();
            SetTcpFrame();
            return true;
        }

        public bool AttachLight(DrawLight light, int stackPointId)
        {
            if (stackPointId < 0 || stackPointId >= _ListStackPoints.Count)
            {
                return false;
            }
            AssemblyBrowser.FindMachine(light._AttractedMachineName)?.DetachLight(light, light._FatherMachineStackPointId);
            Mount(light._LightBr, stackPointId);
            light._AttractedMachineName = NAME;
            light._FatherMachineStackPointId = stackPointId;
            return true;
        }

        public bool DetachLight(DrawLight light, int stackPointId)
        {
            if (light._AttractedMachineName != NAME)
            {
                return false;
            }
            Unmount(light._LightBr);
            light._AttractedMachineName = "";
            light._FatherMachineStackPointId = -1;
            return true;
        }

        public bool PickPiece(CPiece piece, int stackPointId)
        {
            if (stackPointId < 0 || stackPointId >= _ListStackPoints.Count)
            {
                return false;
            }
            AssemblyBrowser.FindMachine(piece._AttachedMachineName)?.DropPiece(piece);
            Mount(piece._br, stackPointId);
            piece._AttachedMachineName = NAME;
            piece._AssignedBr_Id = stackPointId;
            return true;
        }

        public bool DropPiece(CPiece piece)
        {
            if (piece._AttachedMachineName != NAME)
            {
                return false;
            }
            Unmount(piece._br);
            piece._AttachedMachineName = "";
            piece._AssignedBr_Id = -1;
            return true;
        }

        /// <summary>Moves the reference from the world into the block of the stack point, placed on the point.</summary>
        void Mount(BlockReference br, int stackPointId)
        {
            AssignedBr stack = _ListStackPoints[stackPointId];
            Machine_part._vp.Entities.Remove(br);
            br.Transformation = new Transformation(stack.Transformation.Matrix);
            StackBlock(stack).Entities.Add(br);
            Machine_part._vp.Entities.Regen();
        }

        /// <summary>Takes the reference out of the stack point block holding it, back to the world at its world pose.</summary>
        void Unmount(BlockReference br)
        {
            foreach (AssignedBr stack in _ListStackPoints)
            {
                Block block = StackBlock(stack);
                if (block.Entities.Contains(br))
                {
                    br.Transformation = StackBlockWorld(stack) * br.Transformation;
                    block.Entities.Remove(br);
                    Machine_part._vp.Entities.Add(br);
                    break;
                }
            }
            Machine_part._vp.Entities.Regen();
        }

        /// <summary>The axis whose link block holds the stack point; null when it is in the machine block.</summary>
        public CAxis.CAxis StackAxis(BlockReference stack)
        {
            return _AllAxisList.FirstOrDefault(a => a._MachinePart._block.Entities.Contains(stack));
        }

        Block StackBlock(BlockReference stack)
        {
            CAxis.CAxis axis = StackAxis(stack);
            return axis == null ? this : axis._MachinePart._block;
        }

        /// <summary>World placement of the block that holds the stack point.</summary>
        public Transformation StackBlockWorld(BlockReference stack)
        {
            CAxis.CAxis axis = StackAxis(stack);
            return axis == null ? BaseWorld() : axis.WORLD_TRANSFORMATION;
        }

        /// <summary>World placement of the machine; a mounted machine sits in a block of the machine holding it.</summary>
        public Transformation BaseWorld()
        {
            CMachine father = AssemblyBrowser.FindMachine(_FatherMachineName);
            if (father == null || _FatherStackbr == null)
            {
                return new Transformation(_br.Transformation.Matrix);
            }
            return father.StackBlockWorld(_FatherStackbr) * _br.Transformation;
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

        /// <summary>Places the base frame at the pose (in the machine) and shows it.</summary>
        public void InsertBaseFrame(Transformation trans)
        {
            _BaseFrame.Transformation = new Transformation(trans.Matrix);
            _BaseFrame.Visible = true;
            Machine_part._vp.Entities.Regen();
        }

        /// <summary>Opens the manipulator on the stack point, inside the block that holds it, as the tool frame move does.</summary>
        public void TranslateStackPoint(AssignedBr stackPoint)
        {
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            frm.viewportLayout1.Entities.SetCurrent(null);
            CAxis.CAxis axis = StackAxis(stackPoint);
            foreach (BlockReference br in axis == null ? new List<BlockReference> { _br } : axis._Br_Hierarchy)
            {
                frm.viewportLayout1.Entities.SetCurrent(br);
            }
            stackPoint.Selected = true;
            frm._ListObjectManipulator_Br.Clear();
            frm._ListOldTMovedObjectransformation.Clear();
            frm._ListObjectManipulator_Br.Add(stackPoint);
            frm._ListOldTMovedObjectransformation.Add(new Transformation(stackPoint.Transformation.Matrix));
            frm.viewportLayout1.ObjectManipulator.Enable(StackBlockWorld(stackPoint) * stackPoint.Transformation, false);
            frm._Manipulatefrm._SelectedBlockRefernce = stackPoint;
            frm._Manipulatefrm.Text = ER_Factory.Properties.Resources.Translate_Label + stackPoint.ToString();
            frm._Manipulatefrm.StartShowData(frm.viewportLayout1.ObjectManipulator.Transformation);
            frm._Editing = true;
        }

        /// <summary>Takes the stack point (null: none) out of its block and the list; the others are numbered again.</summary>
        public void RemoveStackPoint(AssignedBr stack)
        {
            if (stack != null)
            {
                StackBlock(stack).Entities.Remove(stack);
                _ListStackPoints.Remove(stack);
            }
            for (int i = 0; i < _ListStackPoints.Count; i++)
            {
                _ListStackPoints[i]._id = i;
            }
            Machine_part._vp.Entities.Regen();
        }

        /// <summary>A stack point on the flange (the axis frame of the last moving axis).</summary>
        public void Add_Flange_StackPoint()
        {
            if (_AxisList.Count > 0)
            {
                CAxis.CAxis last = _AxisList[_AxisList.Count - 1];
                new AddStackCommand(FactoryFrm.gRoboxFram, NAME, _AllAxisList.IndexOf(last), last.AxisFrame());
            }
        }

        /// <summary>
        /// The TCP: the frame on the axis line of the last moving axis (the flange), in the
        /// machine (_Transf_Tcp) and in the world (_Transf_Tcp_World); _CurrentTcpData gets its
        /// x, y, z, a, b, c in the machine.
        /// </summary>
        public void SetTcpFrame()
        {
            _Transf_BaseWorld = BaseWorld();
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
            // A chosen tool frame (of a mounted tool, or of any machine) replaces the flange.
            CMachine tool = AssemblyBrowser.FindMachine(_CurrentTcpRefer._ToolReferMachineName);
            int id = _CurrentTcpRefer._ToolFrame_Id;
            if (tool != null && id >= 0 && id < tool._ToolFrame_List.Count)
            {
                Transformation toBase = new Transformation(_Transf_BaseWorld.Matrix);
                toBase.Invert();
                _Transf_Tcp = toBase * (tool == this ? _Transf_BaseWorld : tool.BaseWorld()) * tool._ToolFrame_List[id].Transformation;
            }
            _Transf_Tcp_World = _Transf_BaseWorld * _Transf_Tcp;
            CRobotMath.KinematicsXYZ(_Transf_Tcp.Matrix, _CurrentTcpData);
        }

        /// <summary>Back to the flange TCP.</summary>
        public void SetDefaultTcp()
        {
            _CurrentTcpRefer._ToolReferMachineName = ER_Factory.Properties.Resources.World;
            _CurrentTcpRefer._ToolFrame_Id = -1;
            SetTcpFrame();
        }

        /// <summary>Drops every piece held on a stack point.</summary>
        public void ClearParts()
        {
            foreach (CPiece piece in FactoryFrm.gRoboxFram._CPieceDictionary.Values)
            {
                DropPiece(piece);
            }
        }

        /// <summary>
        /// Turns the joints, within their limits, so that the TCP reaches the world pose (inverse
        /// kinematics over the machine's own chain); an unreachable pose leaves the machine where
        /// it is. Returns whether it was reached.
        /// </summary>
        public bool TcpReachWorldTransformation(Transformation worldTrans)
        {
            double[] now = _AxisList.Select(a => a.VALUE).ToArray();
            double[] q = CRobotMath.InverseKinematics(v => { Set_JointValues(v); return _Transf_Tcp_World; }, worldTrans,
                _AxisList.Select(a => a._MinValue).ToArray(), _AxisList.Select(a => a._MaxValue).ToArray(),
                now, _AxisList.Select(a => a._HomeValue).ToArray());
            Set_JointValues(q ?? now);
            Machine_part._vp.Entities.Regen();
            Machine_part._vp.Invalidate();
            FactoryFrm.gRoboxFram.UpdateJogMachineHMI();
            return q != null;
        }

        /// <summary>
        /// Runs the unit on a thread of its own: a task from its unit startIndex on (over again
        /// with bLoop), an action alone. Each move takes the time the motion profile gives
        /// (MoveSeconds) and is shown in steps of 20 ms on the window's thread: a joint move turns
        /// the joints evenly, a linear or circular one carries the TCP along the line or the arc
        /// through the inverse kinematics, welding on its way. Stop ends it, pause holds it.
        /// _beingInMotion is set while it runs, and the monitor values follow each step.
        /// </summary>
        public void Machine_RunTask_Thread(TaskUnit unit, int startIndex, bool bLoop = false)
        {
            CTask task = unit as CTask;
            List<TaskUnit> units = task == null ? new List<TaskUnit> { unit } : new List<TaskUnit>(task._ListTaskUnit);
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            _beingThreadMotion = true;
            _beingInMotion = true;
            System.Threading.Thread thread = new System.Threading.Thread(() =>
            {
                try
                {
                    do
                    {
                        for (int i = startIndex; i < units.Count && _beingThreadMotion && !CTask._GlobalSimulateStop; i++)
                        {
                            Action<double> step = null;
                            double seconds = 0;
                            frm.Invoke((Action)(() => step = PlanMove(units, i, out seconds)));
                            int n = Math.Max(1, (int)Math.Ceiling(seconds / 0.02));
                            for (int k = 1; k <= n && step != null && _beingThreadMotion; k++)
                            {
                                do
                                {
                                    System.Threading.Thread.Sleep(20);
                                }
                                while (CTask._GlobalSimulatePause && _beingThreadMotion);
                                frm.Invoke((Action)(() =>
                                {
                                    double[] before = _AxisList.Select(a => a.VALUE).ToArray();
                                    Point3D tcp = _Transf_Tcp_World * Point3D.Origin;
                                    step((double)k / n);
                                    for (int j = 0; j < _AxisList.Count; j++)
                                    {
                                        double velocity = (_AxisList[j].VALUE - before[j]) / 0.02;
                                        _AxisList[j]._Monitor_Acceleration = (velocity - _AxisList[j]._Monitor_Velocity) / 0.02;
                                        _AxisList[j]._Monitor_Velocity = velocity;
                                    }
                                    double speed = tcp.DistanceTo(_Transf_Tcp_World * Point3D.Origin) / 0.02;
                                    _TcpMonitorVariable.Acceleration = (speed - _TcpMonitorVariable.Velocity) / 0.02;
                                    _TcpMonitorVariable.Velocity = speed;
                                }));
                            }
                        }
                    }
                    while (bLoop && _beingThreadMotion && !CTask._GlobalSimulateStop);
                }
                catch (InvalidOperationException)
                {
                    // The window closed under the run.
                }
                finally
                {
                    frm._bWeldingOn = false;
                    _AxisList.ForEach(a => a._Monitor_Velocity = 0);
                    _TcpMonitorVariable.Velocity = 0;
                    _beingThreadMotion = false;
                    _beingInMotion = false;
                }
            });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// The move of the action at units[i] from where the machine stands, as a step to the
        /// fraction s of the way; null when there is nothing to do. A tag gives the motion by its
        /// type: joint (TCP MovJ), line, or an arc through the via point (Change) just before it,
        /// which is passed by the arc and not reached on its own.
        /// </summary>
        Action<double> PlanMove(List<TaskUnit> units, int i, out double seconds)
        {
            seconds = 0;
            CAction action = units[i] as CAction;
            if (action == null)
            {
                return null;
            }
            double[] q0 = _AxisList.Select(a => a.VALUE).ToArray(), q1 = null;
            Transformation t0 = new Transformation(_Transf_Tcp_World.Matrix), t1 = null;
            Point3D via = null;
            bool joint = action._motiontype == CAction.MotionType.MJ;
            Tag tag = null;
            if (action._targettype == CAction.TargetType.AxisValue)
            {
                q1 = (double[])q0.Clone();
                foreach (CJointMove move in action._ListJointMove.Where(m => m._actorId < q1.Length))
                {
                    q1[move._actorId] = move._actvalue;
                }
            }
            else if (action._targettype == CAction.TargetType.MotionMatrix)
            {
                // The SDK's ML gives the target in the machine's base.
                t1 = _Transf_BaseWorld * new Transformation(action._CartesianMatrix);
            }
            else
            {
                tag = action.GetTag();
                if (tag == null || (tag._tagMotionType == (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CHANGE && TagType(units, i + 1) == (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR))
                {
                    return null;
                }
                t1 = TagWorld(action, tag);
                joint = tag._tagMotionType == (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_TCPMOVJ;
                if (tag._tagMotionType == (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CIRCULAR && TagType(units, i - 1) == (byte)CAM_Mill.MILLMOTIONTYPE.MOTIONTYPE_CHANGE)
                {
                    CAction viaAction = (CAction)units[i - 1];
                    via = TagWorld(viaAction, viaAction.GetTag()) * Point3D.Origin;
                }
            }
            if (joint && t1 != null)
            {
                q1 = TcpReachWorldTransformation(t1) ? _AxisList.Select(a => a.VALUE).ToArray() : q0;
                Set_JointValues(q0);
            }
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            Action<double> done = s =>
            {
                if (s >= 1 && tag != null)
                {
                    _OnTag = tag;
                    if (frm._machineFrm._machine == this)
                    {
                        frm._machineFrm.Show_OnTag();
                    }
                }
            };
            if (q1 != null)
            {
                Set_JointValues(q1);
                double mm = (t0 * Point3D.Origin).DistanceTo(_Transf_Tcp_World * Point3D.Origin);
                Set_JointValues(q0);
                seconds = MoveSeconds(mm, q0.Select((v, j) => Math.Abs(q1[j] - v)).DefaultIfEmpty(0).Max());
                return s =>
                {
                    frm._bWeldingOn = false;
                    Set_JointValues(q0.Select((v, j) => v + (q1[j] - v) * s).ToArray());
                    Machine_part._vp.Entities.Regen();
                    Machine_part._vp.Invalidate();
                    frm.UpdateJogMachineHMI();
                    done(s);
                };
            }
            Point3D p0 = t0 * Point3D.Origin, p1 = t1 * Point3D.Origin;
            Arc arc = via != null && CRobotMath.Can3P_beArc(p0, via, p1) ? new Arc(p0, via, p1, false) : null;
            Transformation rotation = new Transformation(t0.Matrix);
            rotation.Invert();
            rotation = rotation * t1;
            double[] q = new double[4];
            CRobotMath.m3ToQ(rotation.Matrix, q);
            Vector3D axis;
            double degrees;
            new Quaternion(q[0], q[1], q[2], q[3]).ToAxisAngle(out axis, out degrees);
            seconds = MoveSeconds(arc != null ? arc.Length() : p0.DistanceTo(p1), 0);
            _WeldSeam_OwnedObj = tag == null ? null : FactoryFrm.gRoboxFram._CPieceDictionary.Values.FirstOrDefault(p => p.NAME == FactoryFrm.gRoboxFram._TagGroupDictionary[tag._groupname]._OwnerBlockname);
            return s =>
            {
                Transformation turn = new Transformation();
                turn.Rotation(degrees * s * Math.PI / 180, axis);
                Transformation pose = t0 * turn;
                Point3D p = arc != null ? arc.PointAt(arc.Domain.Min + arc.Domain.Length * s) : p0 + (p1 - p0) * s;
                pose.Matrix[0, 3] = p.X;
                pose.Matrix[1, 3] = p.Y;
                pose.Matrix[2, 3] = p.Z;
                frm._WeldingMachine = this;
                frm._bWeldingOn = true;
                TcpReachWorldTransformation(s >= 1 ? t1 : pose);
                done(s);
            };
        }

        /// <summary>Motion type of the tag of the action at units[i]; 255 where there is none.</summary>
        static byte TagType(List<TaskUnit> units, int i)
        {
            CAction action = i >= 0 && i < units.Count ? units[i] as CAction : null;
            Tag tag = action == null ? null : action.GetTag();
            return tag == null ? (byte)255 : tag._tagMotionType;
        }

        Transformation TagWorld(CAction action, Tag tag)
        {
            Transformation tRefer = new Identity();
            Transformation local = Calculate_ActionForTag(action, tag, ref tRefer);
            return tRefer * local;
        }

        /// <summary>
        /// Seconds a move of mm millimetres of the TCP and degrees of the joint turning most takes
        /// with the machine's first motion profile: at its linear speed, in its cycle time, or at
        /// its percent of full speed (1000 mm/s, 180 degrees/s), the default.
        /// </summary>
        double MoveSeconds(double mm, double degrees)
        {
            CMotionProfile profile = _DictionaryMotionProfile.Values.FirstOrDefault() ?? new CMotionProfile();
            switch (profile._SpeedBasic)
            {
                case CMotionProfile.SpeedType.Cycle:
                    return profile._Second;
                case CMotionProfile.SpeedType.Linear:
                    return profile._LinearSpeed > 0 ? mm / profile._LinearSpeed : 0;
                default:
                    return profile._Percent > 0 ? Math.Max(mm / 1000, degrees / 180) / profile._Percent : 0;
            }
        }

        /// <summary>Values of the auxiliary axes (those of the mounted tools), in order.</summary>
        public List<CJointMove> Machine_AuxJointValues()
        {
            List<CJointMove> list = new List<CJointMove>();
            if (_Controller != null)
            {
                for (int i = 0; i < _Controller._AuxAxisList.Count; i++)
                {
                    list.Add(new CJointMove { _actorId = i, _action = "MJ", _actvalue = _Controller._AuxAxisList[i].VALUE });
                }
            }
            return list;
        }

        /// <summary>
        /// Pose of the action's target tag for the TCP: tRefer gets the world placement of the
        /// tag's group owner and the tag's placement on it is returned. With no tag, the TCP
        /// stays (the identity on the world TCP).
        /// </summary>
        public Transformation Calculate_ActionForTag(CAction action, Tag tag, ref Transformation tRefer)
        {
            if (tag == null || !FactoryFrm.gRoboxFram._TagGroupDictionary.ContainsKey(tag._groupname))
            {
                return new Transformation(_Transf_Tcp_World.Matrix);
            }
            TagGroup group = FactoryFrm.gRoboxFram._TagGroupDictionary[tag._groupname];
            group.Cal_FatherTransformation();
            tRefer = new Transformation(group._Fathertrans.Matrix);
            return new Transformation(tag.Transformation.Matrix);
        }

        /// <summary>The action takes the present values of the axes of the mounted tools.</summary>
        public void Assign_ToAction_FatherAndChileMachine_JointValues(CAction action)
        {
            action.AssignJointValues(Machine_AuxJointValues());
        }

        /// <summary>
        /// Whether a path of a task uses the user frame of that index: an action goes to a tag of
        /// a piece bound to the frame; taskName and path tell where.
        /// </summary>
        public bool CheckUserCoorInTask(int userCoorId, ref string taskName, ref string path)
        {
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            foreach (CTask task in _TaskList)
            {
                foreach (CAction action in task._ListTaskUnit.OfType<CAction>())
                {
                    Tag tag = action.GetTag();
                    CPiece piece;
                    if (tag != null && frm._CPieceDictionary.TryGetValue(frm._TagGroupDictionary[tag._groupname]._OwnerBlockname, out piece)
                        && piece._ListBounded_UserCoorId.Contains(userCoorId))
                    {
                        taskName = task._name;
                        path = action._Tag_StrPath;
                        return true;
                    }
                }
            }
            return false;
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
