using System.Collections.Generic;

namespace ER_Factory
{
    partial class FactoryFrm
    {
        /// <summary>
        /// The main form. It is set when the form is created and read through FactoryFrm.gRoboxFram
        /// by every other class.
        /// </summary>
        public static FactoryFrm gRoboxFram;

        public FactoryFrm()
        {
            gRoboxFram = this;
            InitializeComponent();
            // The manipulator panel is shown and docked into the "Manipulator" group by
            // RoboxFrm_Load, so it has to exist before Load.
            _Manipulatefrm = new ManipulatorFrm();
        }

        #region 全局状态

        /// <summary>Mouse interaction state shared by the form, the viewport and the panels.</summary>
        public static Mouse_Status _MouseState = new Mouse_Status();
        /// <summary>True while AGV/PNF path sketching is on.</summary>
        public static bool _bSketchEditing;
        public static CMachine_part.JogMachine_Frm _Machine_JogFrm;
        public static OperationRecordFrm _historyRecordDlg;

        /// <summary>Project file opened at startup ("" = none), set by Program.Main before Load.</summary>
        public string _FilePath = "";
        /// <summary>Product name and software version written at the head of a saved project.</summary>
        public string _strBrandProduct = "ER-Factory";
        public double _gSoftware_Version = 1.13;
        /// <summary>Version read from the project being loaded.</summary>
        public double _gFile_Version;
        public string _strSystemFilePath;
        /// <summary>The add-in folder under the program folder, searched at startup.</summary>
        public string AddinsDirtionary = System.Windows.Forms.Application.StartupPath + "\\AddIns\\";

        public EnvironmentLanguage _Language;
        public Dictionary<string, Menu_Language> _Menu_LanguageDictionary = new Dictionary<string, Menu_Language>();
        /// <summary>Every form that Set_Language relabels.</summary>
        public List<System.Windows.Forms.Form> _Factory_Forms = new List<System.Windows.Forms.Form>();
        /// <summary>Every context menu that SetMenuStrip_Language relabels.</summary>
        public List<System.Windows.Forms.ContextMenuStrip> _ListMenuStrip = new List<System.Windows.Forms.ContextMenuStrip>();
        public System.Threading.Thread _MainThread;

        public bool _bAutoHide;
        public bool _bClipPlane_Movable;
        public bool _bPickMachine_Persist;
        public bool _bWeldingOn_LightOn;
        public bool _bProjectSuccessful;
        /// <summary>The camera starts in perspective projection.</summary>
        public bool _bProjection_Perspective = true;
        public bool _Editing;
        /// <summary>Name of the block of the frame-synchronising entity (Eyeshot_Synchronization).</summary>
        public string FreeTag = "FreeTag";
        public bool _bWeldingOn;
        public bool _bLastWeldOn;
        public bool _bPaintingOn;
        /// <summary>The three side bars start expanded.</summary>
        public bool bLeftNavBarExpend = true;
        public bool bRightNavBarExpend = true;
        public bool bBottomNavBarExpend = true;

        // Undo / redo
        public Command_Project.CommandArray _CommandArray = new Command_Project.CommandArray();
        public Command_Project.Command.Command _CurrentCommand;
        public List<Command_Project.ICommandFrm> _CommandFrmList = new List<Command_Project.ICommandFrm>();
        public int _CommandIndex = -1;

        // Objects of the scene, by name
        public Dictionary<string, CMachine_part.CMachine> _CMachineDictionary = new Dictionary<string, CMachine_part.CMachine>();
        public Dictionary<string, Part.CPart> _CPartDictionary = new Dictionary<string, Part.CPart>();
        public Dictionary<string, Part.CPiece> _CPieceDictionary = new Dictionary<string, Part.CPiece>();
        public Dictionary<string, ConveyorProject.Conveyor> _ConveyorDictionary = new Dictionary<string, ConveyorProject.Conveyor>();
        public Dictionary<string, AGV_Project.Agv_Path_System> _AGV_PathSystemDictionary = new Dictionary<string, AGV_Project.Agv_Path_System>();
        public Dictionary<string, PNF_Project.PNF_Path_System> _PNF_PathSystemDictionary = new Dictionary<string, PNF_Project.PNF_Path_System>();
        public Dictionary<string, Buffer_Project.Buffer> _BufferDictionary = new Dictionary<string, Buffer_Project.Buffer>();
        public Dictionary<string, Accessory_Project.Accessory> _AccessoryDictionary = new Dictionary<string, Accessory_Project.Accessory>();
        public Dictionary<string, Fence_Project.Fence> _FenceDictionary = new Dictionary<string, Fence_Project.Fence>();
        public Dictionary<string, Light_Project.DrawLight> _LightDictionary = new Dictionary<string, Light_Project.DrawLight>();
        public Dictionary<string, KanBan_Project.KanBan> _KanbanDictionary = new Dictionary<string, KanBan_Project.KanBan>();
        public Dictionary<string, Picture_Project.ERPicture> _PictureDictionary = new Dictionary<string, Picture_Project.ERPicture>();
        public Dictionary<string, Tag_Project.Tag.TagGroup> _TagGroupDictionary = new Dictionary<string, Tag_Project.Tag.TagGroup>();
        public Dictionary<string, Geom_Primitive> _GeomPrimitiveDictionary = new Dictionary<string, Geom_Primitive>();

        // Current selections
        public CMachine_part.CMachine _CurrentMachine;
        public CMachine_part.CMachine _WeldingMachine;
        public ConveyorProject.Conveyor _CurrentConveyor;
        public AGV_Project.Agv_Path_System _CurrentAgvPath;
        public AGV_Project.AGV _CurrentAgv;
        public PNF_Project.PNF_Path_System _CurrentPnfPath;
        public PNF_Project.Carrier _CurrentCarrier;
        public Buffer_Project.Buffer _CurrentBuffer;
        public Accessory_Project.Accessory _CurrentAccessory;
        public Fence_Project.Fence _CurrentFence;
        public Light_Project.DrawLight _CurrentLight;
        public Picture_Project.ERPicture _CurrentPicture;
        public Part.CPiece _CurrentPiece;
        public CAxis.CAxis _CurrentAxis;
        public Coordinate.AssignedBr _CurrentStack;
        public Tag_Project.Tag.Tag _CurrentTag;
        public Tag_Project.Tag.TagGroup _CurrentTagGroup;
        public Tag_Project.Tag.TagGroup _InsertTag_AimTagGroup;
        public CMachine_part.CTask _CurrentTask;
        public CMachine_part.CTcpBr _CurrentTcp;
        public System.Windows.Forms.TreeNode _CurrentTcp_TreeNode;
        public devDept.Eyeshot.Entities.BlockReference _Current_UserCoor;
        public WeldingSeamMesh _CurrentWeldingMesh;
        /// <summary>The machine, conveyor, piece ... picked last in the 3D view.</summary>
        public object _CurrentSelectedElement;
        public devDept.Eyeshot.Entities.Entity _selectedEnt;
        public devDept.Eyeshot.Entities.Solid3D.Edge _SelectedSolid3DEdge;
        public CAxis.CAxis _Axis_OnMouse;
        public devDept.Geometry.Transformation _Axis_OnMouse_AccumulatedTransform = new devDept.Geometry.Identity();
        public MouseSelectVertexMode _MouseSelectVertexMode;
        public System.Windows.Forms.TreeNode seledMachineNode;
        public List<System.Windows.Forms.TreeNode> listSelectedNode = new List<System.Windows.Forms.TreeNode>();

        // Roots of the world tree (filled in by TreeViewInitial)
        public System.Windows.Forms.TreeNode _WorldNodeRoot = new System.Windows.Forms.TreeNode("World");
        public System.Windows.Forms.TreeNode _MachinesRootNode = new System.Windows.Forms.TreeNode("Machines");
        public System.Windows.Forms.TreeNode _UserCoorRootNode = new System.Windows.Forms.TreeNode("User Coordinates");
        public System.Windows.Forms.TreeNode _TagRootNode = new System.Windows.Forms.TreeNode("Tags");
        public System.Windows.Forms.TreeNode _PiecesRootNode = new System.Windows.Forms.TreeNode("Pieces");
        public System.Windows.Forms.TreeNode _ConveyorsRootNode = new System.Windows.Forms.TreeNode("Conveyors");
        public System.Windows.Forms.TreeNode _AGVResourceRootNode = new System.Windows.Forms.TreeNode("AGV");
        public System.Windows.Forms.TreeNode _BuffersRootNode = new System.Windows.Forms.TreeNode("Buffers");
        public System.Windows.Forms.TreeNode _AccessoriesRootNode = new System.Windows.Forms.TreeNode("Accessories");
        public System.Windows.Forms.TreeNode _FencesRootNode = new System.Windows.Forms.TreeNode("Fences");
        public System.Windows.Forms.TreeNode _PNFSystemRootNode = new System.Windows.Forms.TreeNode("PNF");
        public System.Windows.Forms.TreeNode _LightsRootNode = new System.Windows.Forms.TreeNode("Lights");
        public System.Windows.Forms.TreeNode _PicturesRootNode = new System.Windows.Forms.TreeNode("Pictures");

        // Panel forms and dialogs (created in RoboxFrm_Load)
        public ManipulatorFrm _Manipulatefrm;
        public CMachine_part.Machine_Part_Frm _machine_partDlg;
        public FrmOptions _OptionFrm;
        public DmtFileFrm _DmtFile_DefineDlg;
        public DmtfileExploreFrm _DmtfileExploreFrm;
        public VR_Flow_Frm _FlowFrm;
        public CMachine_part.Machine_Frm _machineFrm;
        public CMachine_part.HumanFrm _humanFrm;
        public CMachine_part.MonitorFrm _monitorFrm;
        public CMachine_part.Machine_IOMonitorFrm _machineIOMonitorFrm;
        public CMachine_part.TcpSettingFrm _tcpSettingfrm;
        public CAM_Mill.MillFrm _MillCAM_Frm;
        public CAM_Mill.Painting.PaintFrm _PaintCAM_Frm;
        public Calibration.Calibrate_PositionFrm _calibrateDlg;
        public Collision_DectectFrm _CollisionDlg;
        public Tag_Project.TagGroupFrm _TagGroup_Frm;
        public Tag_Project.Tag.TagEditFrm _TagEdit_Frm;

        // Scene markers and references (created in Initialization3DResource)
        public Coordinate.Coordinate _Coor;
        public Coordinate.ArrowLine _ArrowLine;
        public Coordinate.FrameCoordinate _FrameCoor;
        public Coordinate.Stack_Coor _Stack_Coor;
        public Coordinate.Labor_Coor _Labor_Coor;
        public Coordinate.User_RefPlanar _User_ReferCoor;
        public Coordinate.TrackPt_Coor _TrackPt_Coor;
        public Coordinate.Z_Vector _Z_Vector;
        public Coordinate.Compass_Coor _Compass_Coor;
        public Coordinate.TrackPt_PromptCoor _TrackPt_PromptCoor;
        public Coordinate.MotionPair_Fixed _MotionPair_Fixed;
        public Coordinate.MotionPair_Linear _MotionPair_Linear;
        public Coordinate.MotionPair_Rotate _MotionPair_Rotate;
        public devDept.Eyeshot.Entities.BlockReference _TrackPt_Forecast;
        public devDept.Eyeshot.Entities.BlockReference _brManipulator;
        public devDept.Eyeshot.Entities.BlockReference _brLayout_Dwg;
        public devDept.Eyeshot.Entities.BlockReference _DmtFileBr;
        public devDept.Eyeshot.Block _PreviewBlock;
        public devDept.Eyeshot.Block _MachineRootBlock;
        public List<devDept.Eyeshot.Entities.BlockReference> _ListCompass_Coor = new List<devDept.Eyeshot.Entities.BlockReference>();
        public List<devDept.Eyeshot.Entities.BlockReference> _List_UserCoor = new List<devDept.Eyeshot.Entities.BlockReference>();
        public List<devDept.Eyeshot.Entities.BlockReference> _ListObjectManipulator_Br = new List<devDept.Eyeshot.Entities.BlockReference>();
        public List<devDept.Geometry.Transformation> _ListOldTMovedObjectransformation = new List<devDept.Geometry.Transformation>();
        public List<devDept.Eyeshot.Entities.Entity> _toolPath = new List<devDept.Eyeshot.Entities.Entity>();
        public List<devDept.Eyeshot.Entities.LinearDim> _ListDiemensions = new List<devDept.Eyeshot.Entities.LinearDim>();
        public List<WeldingSeamMesh> _ListWeldingSeam = new List<WeldingSeamMesh>();
        public int _CADLayer;
        public int _CAMLayer;
        public int _DiamensionLayer;
        public devDept.Geometry.Transformation _PositionUnderMouse = new devDept.Geometry.Identity();
        public devDept.Geometry.Transformation TempTrans1 = new devDept.Geometry.Identity();
        public devDept.Geometry.Transformation TempTrans2 = new devDept.Geometry.Identity();
        public devDept.Geometry.Transformation TempTrans3 = new devDept.Geometry.Identity();
        public System.Windows.Forms.MouseEventArgs _gMouseE;
        public System.Drawing.Point _gScreenPtOfMouse;

        // Poses kept while the simulation is off
        public List<devDept.Geometry.Transformation> _ListMachineAxesCADTransformation = new List<devDept.Geometry.Transformation>();
        public List<double> _ListMachineAxesValues = new List<double>();
        public List<devDept.Geometry.Transformation> _ListAGVCADTransformation = new List<devDept.Geometry.Transformation>();
        public List<devDept.Geometry.Transformation> _ListAGVCADAnimationTransformation = new List<devDept.Geometry.Transformation>();

        // Machine IO of the scene
        public List<CMachine_part.DIO> _DIoInputList = new List<CMachine_part.DIO>();
        public List<CMachine_part.DIO> _DIoOutputList = new List<CMachine_part.DIO>();
        public List<CMachine_part.AIO> _AIoInputList = new List<CMachine_part.AIO>();
        public List<CMachine_part.AIO> _AIoOutputList = new List<CMachine_part.AIO>();

        public List<UIControl.FlowLineData> _listFlowLineData = new List<UIControl.FlowLineData>();

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbon = new DevExpress.XtraBars.Ribbon.RibbonControl();
            this.Open = new DevExpress.XtraBars.BarButtonItem();
            this.Save = new DevExpress.XtraBars.BarButtonItem();
            this.Save_As = new DevExpress.XtraBars.BarButtonItem();
            this.Import_Vr = new DevExpress.XtraBars.BarButtonItem();
            this.ClearWorld = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_ExportProject = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_PackageProject = new DevExpress.XtraBars.BarButtonItem();
            this.Menu_UpgradeProject = new DevExpress.XtraBars.BarButtonItem();
            this.Undo = new DevExpress.XtraBars.BarButtonItem();
            this.Redo = new DevExpress.XtraBars.BarButtonItem();
            this.barEdit_UndoNum = new DevExpress.XtraBars.BarEditItem();
            this.Language_Set = new DevExpress.XtraBars.BarEditItem();
            this.barSubItem_Options = new DevExpress.XtraBars.BarButtonItem();
            this.Btn_NewPartClass = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_InsertPiece = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_Buffer = new DevExpress.XtraBars.BarButtonItem();
            this.BarBuffer_AddPart = new DevExpress.XtraBars.BarButtonItem();
            this.BarBuffer_RemovePart = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_AccessoryNew = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__FenceNew = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__NewLight = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__NewPicture = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__NewKanBan = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__DmtNew = new DevExpress.XtraBars.BarButtonItem();
            this.PartPage__UserCoorNew = new DevExpress.XtraBars.BarButtonItem();
            this.barGeometry_Box = new DevExpress.XtraBars.BarButtonItem();
            this.barGeometry_ER_Solid = new DevExpress.XtraBars.BarButtonItem();
            this.Btn_ReadDWG = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage__ShowDWG = new DevExpress.XtraBars.BarCheckItem();
            this.barEditItem_MachineName = new DevExpress.XtraBars.BarEditItem();
            this.MotionPage_Machine_Type = new DevExpress.XtraBars.BarEditItem();
            this.MotionPage_New_Machine = new DevExpress.XtraBars.BarButtonItem();
            this.Btn_Load_Machine = new DevExpress.XtraBars.BarButtonItem();
            this.New_Link = new DevExpress.XtraBars.BarButtonItem();
            this.MotionPage_Machine_AddStackPt = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_Machine_AddBasePt = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_Machine_AddToolPt = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_CheckItem_Teach = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_CheckItem_Jog = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_DragOBJ = new DevExpress.XtraBars.BarEditItem();
            this.MotionPage_CheckItem_IOMonitor = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_HumanTargetPosition = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_AddTask = new DevExpress.XtraBars.BarCheckItem();
            this.MotionPage_AddTagsToTask = new DevExpress.XtraBars.BarButtonItem();
            this.MotionPage_ButtonItem_WorkSpace = new DevExpress.XtraBars.BarButtonItem();
            this.MotionPage_ButtonItem_WorkBox = new DevExpress.XtraBars.BarButtonItem();
            this.MotionPage_ButtonItem_Collision = new DevExpress.XtraBars.BarButtonItem();
            this.New_Conveyor = new DevExpress.XtraBars.BarButtonItem();
            this.ConveyorPage__New_PathPoint = new DevExpress.XtraBars.BarCheckItem();
            this.Path_Point_Type = new DevExpress.XtraBars.BarEditItem();
            this.ConveyorPage__New_DecidePoint = new DevExpress.XtraBars.BarCheckItem();
            this.FlowLayout = new DevExpress.XtraBars.BarButtonItem();
            this.AGVPage_New_Path = new DevExpress.XtraBars.BarCheckItem();
            this.AGVPage_Path_Line = new DevExpress.XtraBars.BarCheckItem();
            this.AGVPage_Path_Arc = new DevExpress.XtraBars.BarCheckItem();
            this.AGVPage_Path_Arc_TangentVector = new DevExpress.XtraBars.BarEditItem();
            this.AGVPage_DecidePt_New = new DevExpress.XtraBars.BarCheckItem();
            this.AGVPage_AGV_New = new DevExpress.XtraBars.BarCheckItem();
            this.AGVPage_NewController = new DevExpress.XtraBars.BarButtonItem();
            this.PNFPage_Create_PNF = new DevExpress.XtraBars.BarCheckItem();
            this.PNFPage_Line_Button = new DevExpress.XtraBars.BarCheckItem();
            this.PNFPage_Arc_Button = new DevExpress.XtraBars.BarCheckItem();
            this.PNFPage_Path_Arc_TangentVector = new DevExpress.XtraBars.BarEditItem();
            this.PNFPage_Dec_Button = new DevExpress.XtraBars.BarCheckItem();
            this.PNFPage_Carrier_Button = new DevExpress.XtraBars.BarCheckItem();
            this.ProcessPage_PLC_Connect = new DevExpress.XtraBars.BarButtonItem();
            this.ProcessPage_PLC_DisConnect = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage__NewTagGroup = new DevExpress.XtraBars.BarCheckItem();
            this.CADCAMPage__NewTag = new DevExpress.XtraBars.BarCheckItem();
            this.CADCAMPage__EditTag = new DevExpress.XtraBars.BarCheckItem();
            this.CADCAMPage__LoadTagFile = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage_ExportRobotProgram = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_CAM_Mill = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage__CAM_Paint = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage_Calibration = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage__Simplify = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_SetWeldSeam = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_ClearWeldSeam = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage_Gocator = new DevExpress.XtraBars.BarButtonItem();
            this.CADCAMPage_RobotMoveCameraData = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_StartCapture = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem_Pause = new DevExpress.XtraBars.BarCheckItem();
            this.barButton_StopCapture = new DevExpress.XtraBars.BarButtonItem();
            this.barCheckItem_CaptureFolder = new DevExpress.XtraBars.BarCheckItem();
            this.barView = new DevExpress.XtraBars.BarEditItem();
            this.barDisplay = new DevExpress.XtraBars.BarEditItem();
            this.barHideShow = new DevExpress.XtraBars.BarEditItem();
            this.barGrid = new DevExpress.XtraBars.BarEditItem();
            this.barGridNum = new DevExpress.XtraBars.BarEditItem();
            this.barMoveStep = new DevExpress.XtraBars.BarEditItem();
            this.barRatateStep = new DevExpress.XtraBars.BarEditItem();
            this.AppearancePage_FrameShowHide = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_LabelShowHide = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_LaborPointShowHide = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_UserCoorShowHide = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_LineArrow = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_SnapEnable = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_ClipMovable = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_AntiAliase = new DevExpress.XtraBars.BarCheckItem();
            this.barCheck_FastZPR = new DevExpress.XtraBars.BarCheckItem();
            this.AppearancePage_HideSmallSize = new DevExpress.XtraBars.BarEditItem();
            this.Comb_BrepDisplayAccuracy = new DevExpress.XtraBars.BarEditItem();
            this.barButtonItem_RecordCamera = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_DeleteCamera = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem_ClearCameras = new DevExpress.XtraBars.BarButtonItem();
            this.barEditItem_CameraList = new DevExpress.XtraBars.BarEditItem();
            this.barEditItem_CameraAnimate = new DevExpress.XtraBars.BarCheckItem();
            this.barEditItem_AnimateCameraDuration = new DevExpress.XtraBars.BarEditItem();
            this.barButton_StartPlayCamera = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_StopPlayCamera = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_SaveCameras = new DevExpress.XtraBars.BarButtonItem();
            this.barButton_LoadCameras = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_Help_Html = new DevExpress.XtraBars.BarButtonItem();
            this.barSubItem_Help_Video = new DevExpress.XtraBars.BarButtonItem();
            this.barAbout = new DevExpress.XtraBars.BarButtonItem();
            this.Customer_RootMenu = new DevExpress.XtraBars.BarSubItem();
            this.Robox_information = new DevExpress.XtraBars.BarStaticItem();
            this.Current_ProjectBarItem = new DevExpress.XtraBars.BarEditItem();
            this.repositoryItemSpinEdit_UndoNum = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemComboBox_Language = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemTextEdit_MachineName = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemComboBox_MachineType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_DragOBJ = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_PointType = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_AgvTangent = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_PnfTangent = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_View = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_Display = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemComboBox_HideShow = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemSpinEdit_Grid = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit_GridNum = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit_MoveStep = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit_RotateStep = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemSpinEdit_HideSmallSize = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemComboBox_Accuracy = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ComboBox_Camera = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.repositoryItemSpinEdit_CameraDuration = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.repositoryItemTextEdit_Project = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.ribbonPage_File = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Project = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Undo = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Setting = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Scene = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Part = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Resource = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Geometry = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_CAD = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Motion = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Machine = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Frame = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Motion = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Task = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Analysis = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Logistics = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Conveyor = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_AGV = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_PNF = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_PLC = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_CADCAM = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Tag = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_CAM = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Weld = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Vision = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_View = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_View = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Environment = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Appearance = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Rendering = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPageGroup_Camera = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Help = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonPageGroup_Help = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();
            this.ribbonPage_Addins = new DevExpress.XtraBars.Ribbon.RibbonPage();
            this.ribbonStatusBar = new DevExpress.XtraBars.Ribbon.RibbonStatusBar();
            this.MachineMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.manipulateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HomingAnimate_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisVisible_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.AxisBoundBoxVisible_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAxesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MachineTCP_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.nowTCPTool_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.xToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.yToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.zToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.bToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setFlangeTCPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.seperateToolStripMenuItem = new System.Windows.Forms.ToolStripSeparator();
            this.Flange_StackPoint_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.TranslationBaseFrameMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.MotionProfileList_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.NewMotionProfile_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Robot_TCPConnect = new System.Windows.Forms.ToolStripMenuItem();
            this.RoboxOnline_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.KebaOnline_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.GoogolOnline_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.GoogolWUHUOnline_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.ABBOnline_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Robox_RteEmulator_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Robox_HmiEmulator_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.monitorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Human_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Clear_Parts = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Clear_Tools = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_Machine = new System.Windows.Forms.ToolStripMenuItem();
            this.assignTask = new System.Windows.Forms.ToolStripMenuItem();
            this.Clone_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuItem_ExportDmtFile = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteMachine = new System.Windows.Forms.ToolStripMenuItem();
            this.Axis_menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Del_AxisMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.ConveyorMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearPartsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_Conveyor = new System.Windows.Forms.ToolStripMenuItem();
            this.Clone_Conveyor = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteConveyor = new System.Windows.Forms.ToolStripMenuItem();
            this.AgvPathMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Selectable_AGVPath = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAgvPath = new System.Windows.Forms.ToolStripMenuItem();
            this.AgvMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Agv_Run = new System.Windows.Forms.ToolStripMenuItem();
            this.Agv_Stop_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Agv_ClearChildren = new System.Windows.Forms.ToolStripMenuItem();
            this.Agv_World_Home = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_AGV = new System.Windows.Forms.ToolStripMenuItem();
            this.PnfMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Pnf_Run = new System.Windows.Forms.ToolStripMenuItem();
            this.Pnf_Stop = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Pnf_Monitor = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Pnf_Clear_Parts = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Pnf_Clone = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_PNF = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePnfPath = new System.Windows.Forms.ToolStripMenuItem();
            this.BufferMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Buffer_ClearPart = new System.Windows.Forms.ToolStripMenuItem();
            this.Clone_Buffer = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_Buffer = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteBuffer = new System.Windows.Forms.ToolStripMenuItem();
            this.PieceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.HomingPieceAnimate_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.BoundBoxVisible_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_Piece = new System.Windows.Forms.ToolStripMenuItem();
            this.Selectable_PartList = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePiece = new System.Windows.Forms.ToolStripMenuItem();
            this.AccessoryMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Selectable_Accessory = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteAccessory = new System.Windows.Forms.ToolStripMenuItem();
            this.PictureMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Selectable_Picture = new System.Windows.Forms.ToolStripMenuItem();
            this.deletePicture = new System.Windows.Forms.ToolStripMenuItem();
            this.FenceMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Selectable_Fence = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFence = new System.Windows.Forms.ToolStripMenuItem();
            this.LightMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Selectable_Light = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteLightMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.TagGroupMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ClearTagGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.RenameTagsOfTagGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.RePositionTagOfTagGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTagGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.TaskMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Clear_Taskunits = new System.Windows.Forms.ToolStripMenuItem();
            this.Delete_Task = new System.Windows.Forms.ToolStripMenuItem();
            this.TcpMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SetTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.Tcp_Name = new System.Windows.Forms.ToolStripMenuItem();
            this.TranslateTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.TCP_Set_StackPoint = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteTcp = new System.Windows.Forms.ToolStripMenuItem();
            this.StackMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Translate_Stack = new System.Windows.Forms.ToolStripMenuItem();
            this.Delete_Stack_Menu = new System.Windows.Forms.ToolStripMenuItem();
            this.UserCoorMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteUserCoor = new System.Windows.Forms.ToolStripMenuItem();
            this.Main_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Menu_EntityMove = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_EntityDefinition = new System.Windows.Forms.ToolStripMenuItem();
            this.Prompt_CoordinateShow = new System.Windows.Forms.ToolStripMenuItem();
            this.Prompt_CoordinateZero = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Select = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Select_None = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Select_ByPick = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Select_ByBox = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Select_ByDynamic = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_Shader = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_Wire = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_Render = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_HiddenLine = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_Flat = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Display_BoundingBox = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenu_ZoomScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenu_ClearDimension = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenu_ClearWeldSeam = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.Prompt_Information = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer_Middle = new System.Windows.Forms.SplitContainer();
            this.navBarControl_Resource = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupControlContainer_Resource = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.splitContainer_Resource = new System.Windows.Forms.SplitContainer();
            this.treeView_World = new System.Windows.Forms.TreeView();
            this.imageList_World = new System.Windows.Forms.ImageList(this.components);
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.panel_ProjectNote = new System.Windows.Forms.Panel();
            this.VR_Note = new ER_Factory.NoteBox();
            this.VR_Time = new ER_Factory.NoteBox();
            this.navBarGroup_Resource = new DevExpress.XtraNavBar.NavBarGroup();
            this.splitContainer_User = new System.Windows.Forms.SplitContainer();
            this.splitContainer_Center = new System.Windows.Forms.SplitContainer();
            this.tabPage_Center = new System.Windows.Forms.TabControl();
            this.tabPage_3DPage = new System.Windows.Forms.TabPage();
            this.viewportLayout1 = new ER_Factory.ERView();
            this.comboBox_PtKind = new System.Windows.Forms.ComboBox();
            this.label_View_Tag_Type = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_XDirection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label_View_X = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEdit_ZDirection = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label_View_Z = new DevExpress.XtraEditors.LabelControl();
            this.Loop_Rotate_A = new System.Windows.Forms.TextBox();
            this.comboBoxEdit_Rotate_Around = new DevExpress.XtraEditors.ComboBoxEdit();
            this.navBarControl_Bottom = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupControlContainer_Information = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer_VRFlow = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer_MachineTask = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup_Information = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup_VR_Flow = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup_MachineTask = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarControl = new DevExpress.XtraNavBar.NavBarControl();
            this.navBarGroupControlContainer_Robox = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroupControlContainer_MotionLinks = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            this.navBarGroup_Manipulator = new DevExpress.XtraNavBar.NavBarGroup();
            this.navBarGroup_MotionLinks = new DevExpress.XtraNavBar.NavBarGroup();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveCameraDialog = new System.Windows.Forms.SaveFileDialog();
            this.openCameraDialog = new System.Windows.Forms.OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_UndoNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Language)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_MachineName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_MachineType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_DragOBJ)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_PointType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_AgvTangent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_PnfTangent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Display)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_HideShow)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_Grid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_GridNum)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_MoveStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_RotateStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_HideSmallSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Accuracy)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_Camera)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_CameraDuration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Project)).BeginInit();
            this.MachineMenu.SuspendLayout();
            this.Axis_menu.SuspendLayout();
            this.ConveyorMenu.SuspendLayout();
            this.AgvPathMenu.SuspendLayout();
            this.AgvMenu.SuspendLayout();
            this.PnfMenu.SuspendLayout();
            this.BufferMenu.SuspendLayout();
            this.PieceMenu.SuspendLayout();
            this.AccessoryMenu.SuspendLayout();
            this.PictureMenu.SuspendLayout();
            this.FenceMenu.SuspendLayout();
            this.LightMenu.SuspendLayout();
            this.TagGroupMenu.SuspendLayout();
            this.TaskMenu.SuspendLayout();
            this.TcpMenu.SuspendLayout();
            this.StackMenu.SuspendLayout();
            this.UserCoorMenu.SuspendLayout();
            this.Main_ContextMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.splitContainer_Middle.Panel1.SuspendLayout();
            this.splitContainer_Middle.Panel2.SuspendLayout();
            this.splitContainer_Middle.SuspendLayout();
            this.splitContainer_Resource.Panel1.SuspendLayout();
            this.splitContainer_Resource.Panel2.SuspendLayout();
            this.splitContainer_Resource.SuspendLayout();
            this.splitContainer_User.Panel1.SuspendLayout();
            this.splitContainer_User.Panel2.SuspendLayout();
            this.splitContainer_User.SuspendLayout();
            this.splitContainer_Center.Panel1.SuspendLayout();
            this.splitContainer_Center.Panel2.SuspendLayout();
            this.splitContainer_Center.SuspendLayout();
            this.panel_ProjectNote.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl_Resource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl_Bottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).BeginInit();
            this.tabPage_Center.SuspendLayout();
            this.tabPage_3DPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_XDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_ZDirection.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Rotate_Around.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.Open,
            this.Save,
            this.Save_As,
            this.Import_Vr,
            this.ClearWorld,
            this.Menu_ExportProject,
            this.Menu_PackageProject,
            this.Menu_UpgradeProject,
            this.Undo,
            this.Redo,
            this.barEdit_UndoNum,
            this.Language_Set,
            this.barSubItem_Options,
            this.Btn_NewPartClass,
            this.barButtonItem_InsertPiece,
            this.barButtonItem_Buffer,
            this.BarBuffer_AddPart,
            this.BarBuffer_RemovePart,
            this.barButton_AccessoryNew,
            this.PartPage__FenceNew,
            this.PartPage__NewLight,
            this.PartPage__NewPicture,
            this.PartPage__NewKanBan,
            this.PartPage__DmtNew,
            this.PartPage__UserCoorNew,
            this.barGeometry_Box,
            this.barGeometry_ER_Solid,
            this.Btn_ReadDWG,
            this.CADCAMPage__ShowDWG,
            this.barEditItem_MachineName,
            this.MotionPage_Machine_Type,
            this.MotionPage_New_Machine,
            this.Btn_Load_Machine,
            this.New_Link,
            this.MotionPage_Machine_AddStackPt,
            this.MotionPage_Machine_AddBasePt,
            this.MotionPage_Machine_AddToolPt,
            this.MotionPage_CheckItem_Teach,
            this.MotionPage_CheckItem_Jog,
            this.MotionPage_DragOBJ,
            this.MotionPage_CheckItem_IOMonitor,
            this.MotionPage_HumanTargetPosition,
            this.MotionPage_AddTask,
            this.MotionPage_AddTagsToTask,
            this.MotionPage_ButtonItem_WorkSpace,
            this.MotionPage_ButtonItem_WorkBox,
            this.MotionPage_ButtonItem_Collision,
            this.New_Conveyor,
            this.ConveyorPage__New_PathPoint,
            this.Path_Point_Type,
            this.ConveyorPage__New_DecidePoint,
            this.FlowLayout,
            this.AGVPage_New_Path,
            this.AGVPage_Path_Line,
            this.AGVPage_Path_Arc,
            this.AGVPage_Path_Arc_TangentVector,
            this.AGVPage_DecidePt_New,
            this.AGVPage_AGV_New,
            this.AGVPage_NewController,
            this.PNFPage_Create_PNF,
            this.PNFPage_Line_Button,
            this.PNFPage_Arc_Button,
            this.PNFPage_Path_Arc_TangentVector,
            this.PNFPage_Dec_Button,
            this.PNFPage_Carrier_Button,
            this.ProcessPage_PLC_Connect,
            this.ProcessPage_PLC_DisConnect,
            this.CADCAMPage__NewTagGroup,
            this.CADCAMPage__NewTag,
            this.CADCAMPage__EditTag,
            this.CADCAMPage__LoadTagFile,
            this.CADCAMPage_ExportRobotProgram,
            this.barButtonItem_CAM_Mill,
            this.CADCAMPage__CAM_Paint,
            this.CADCAMPage_Calibration,
            this.CADCAMPage__Simplify,
            this.barButton_SetWeldSeam,
            this.barButton_ClearWeldSeam,
            this.CADCAMPage_Gocator,
            this.CADCAMPage_RobotMoveCameraData,
            this.barButton_StartCapture,
            this.barCheckItem_Pause,
            this.barButton_StopCapture,
            this.barCheckItem_CaptureFolder,
            this.barView,
            this.barDisplay,
            this.barHideShow,
            this.barGrid,
            this.barGridNum,
            this.barMoveStep,
            this.barRatateStep,
            this.AppearancePage_FrameShowHide,
            this.AppearancePage_LabelShowHide,
            this.AppearancePage_LaborPointShowHide,
            this.AppearancePage_UserCoorShowHide,
            this.AppearancePage_LineArrow,
            this.AppearancePage_SnapEnable,
            this.AppearancePage_ClipMovable,
            this.AppearancePage_AntiAliase,
            this.barCheck_FastZPR,
            this.AppearancePage_HideSmallSize,
            this.Comb_BrepDisplayAccuracy,
            this.barButtonItem_RecordCamera,
            this.barButtonItem_DeleteCamera,
            this.barButtonItem_ClearCameras,
            this.barEditItem_CameraList,
            this.barEditItem_CameraAnimate,
            this.barEditItem_AnimateCameraDuration,
            this.barButton_StartPlayCamera,
            this.barButton_StopPlayCamera,
            this.barButton_SaveCameras,
            this.barButton_LoadCameras,
            this.barSubItem_Help_Html,
            this.barSubItem_Help_Video,
            this.barAbout,
            this.Customer_RootMenu,
            this.Robox_information,
            this.Current_ProjectBarItem});
            this.ribbon.Location = new System.Drawing.Point(0, 0);
            this.ribbon.Name = "ribbon";
            this.ribbon.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] {
            this.ribbonPage_File,
            this.ribbonPage_Scene,
            this.ribbonPage_Motion,
            this.ribbonPage_Logistics,
            this.ribbonPage_CADCAM,
            this.ribbonPage_View,
            this.ribbonPage_Help,
            this.ribbonPage_Addins});
            this.ribbon.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemSpinEdit_UndoNum,
            this.repositoryItemComboBox_Language,
            this.repositoryItemTextEdit_MachineName,
            this.repositoryItemComboBox_MachineType,
            this.repositoryItemComboBox_DragOBJ,
            this.repositoryItemComboBox_PointType,
            this.repositoryItemComboBox_AgvTangent,
            this.repositoryItemComboBox_PnfTangent,
            this.repositoryItemComboBox_View,
            this.repositoryItemComboBox_Display,
            this.repositoryItemComboBox_HideShow,
            this.repositoryItemSpinEdit_Grid,
            this.repositoryItemSpinEdit_GridNum,
            this.repositoryItemSpinEdit_MoveStep,
            this.repositoryItemSpinEdit_RotateStep,
            this.repositoryItemSpinEdit_HideSmallSize,
            this.repositoryItemComboBox_Accuracy,
            this.ComboBox_Camera,
            this.repositoryItemSpinEdit_CameraDuration,
            this.repositoryItemTextEdit_Project});
            this.ribbon.Size = new System.Drawing.Size(1280, 24);
            // 
            // Open
            // 
            this.Open.Caption = "Open";
            this.Open.Name = "Open";
            this.Open.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Open_ItemClick);
            // 
            // Save
            // 
            this.Save.Caption = "Save";
            this.Save.Name = "Save";
            this.Save.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_ItemClick);
            // 
            // Save_As
            // 
            this.Save_As.Caption = "Save As";
            this.Save_As.Name = "Save_As";
            this.Save_As.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Save_As_ItemClick);
            // 
            // Import_Vr
            // 
            this.Import_Vr.Caption = "Import Project";
            this.Import_Vr.Name = "Import_Vr";
            this.Import_Vr.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Import_Vr_ItemClick);
            // 
            // ClearWorld
            // 
            this.ClearWorld.Caption = "Clear World";
            this.ClearWorld.Name = "ClearWorld";
            this.ClearWorld.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ClearWorld_ItemClick);
            // 
            // Menu_ExportProject
            // 
            this.Menu_ExportProject.Caption = "Export Model";
            this.Menu_ExportProject.Name = "Menu_ExportProject";
            this.Menu_ExportProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_ExportProject_ItemClick);
            // 
            // Menu_PackageProject
            // 
            this.Menu_PackageProject.Caption = "Package Resources";
            this.Menu_PackageProject.Name = "Menu_PackageProject";
            this.Menu_PackageProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_PackageProject_ItemClick);
            // 
            // Menu_UpgradeProject
            // 
            this.Menu_UpgradeProject.Caption = "Upgrade Project";
            this.Menu_UpgradeProject.Name = "Menu_UpgradeProject";
            this.Menu_UpgradeProject.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Menu_UpgradeProject_ItemClick);
            // 
            // Undo
            // 
            this.Undo.Caption = "Undo";
            this.Undo.Name = "Undo";
            this.Undo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Undo_ItemClick);
            // 
            // Redo
            // 
            this.Redo.Caption = "Redo";
            this.Redo.Name = "Redo";
            this.Redo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Redo_ItemClick);
            // 
            // barEdit_UndoNum
            // 
            this.barEdit_UndoNum.Caption = "Steps";
            this.barEdit_UndoNum.Edit = this.repositoryItemSpinEdit_UndoNum;
            this.barEdit_UndoNum.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.barEdit_UndoNum.EditWidth = 120;
            this.barEdit_UndoNum.Name = "barEdit_UndoNum";
            // 
            // Language_Set
            // 
            this.Language_Set.Caption = "Language";
            this.Language_Set.Edit = this.repositoryItemComboBox_Language;
            this.Language_Set.EditValue = "简体";
            this.Language_Set.EditWidth = 120;
            this.Language_Set.Name = "Language_Set";
            this.Language_Set.EditValueChanged += new System.EventHandler(this.Language_Set_EditValueChanged);
            // 
            // barSubItem_Options
            // 
            this.barSubItem_Options.Caption = "Options";
            this.barSubItem_Options.Name = "barSubItem_Options";
            this.barSubItem_Options.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem_Options_ItemClick);
            // 
            // Btn_NewPartClass
            // 
            this.Btn_NewPartClass.Caption = "Part Class";
            this.Btn_NewPartClass.Name = "Btn_NewPartClass";
            this.Btn_NewPartClass.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_NewPartClass_ItemClick);
            // 
            // barButtonItem_InsertPiece
            // 
            this.barButtonItem_InsertPiece.Caption = "Insert Piece";
            this.barButtonItem_InsertPiece.Name = "barButtonItem_InsertPiece";
            this.barButtonItem_InsertPiece.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_InsertPiece_ItemClick);
            // 
            // barButtonItem_Buffer
            // 
            this.barButtonItem_Buffer.Caption = "Buffer";
            this.barButtonItem_Buffer.Name = "barButtonItem_Buffer";
            this.barButtonItem_Buffer.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_Buffer_ItemClick);
            // 
            // BarBuffer_AddPart
            // 
            this.BarBuffer_AddPart.Caption = "Add Part To Buffer";
            this.BarBuffer_AddPart.Name = "BarBuffer_AddPart";
            this.BarBuffer_AddPart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBuffer_AddPart_ItemClick);
            // 
            // BarBuffer_RemovePart
            // 
            this.BarBuffer_RemovePart.Caption = "Remove Part From Buffer";
            this.BarBuffer_RemovePart.Name = "BarBuffer_RemovePart";
            this.BarBuffer_RemovePart.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BarBuffer_RemovePart_ItemClick);
            // 
            // barButton_AccessoryNew
            // 
            this.barButton_AccessoryNew.Caption = "Accessory";
            this.barButton_AccessoryNew.Name = "barButton_AccessoryNew";
            this.barButton_AccessoryNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_AccessoryNew_ItemClick);
            // 
            // PartPage__FenceNew
            // 
            this.PartPage__FenceNew.Caption = "Fence";
            this.PartPage__FenceNew.Name = "PartPage__FenceNew";
            this.PartPage__FenceNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__FenceNew_ItemClick);
            // 
            // PartPage__NewLight
            // 
            this.PartPage__NewLight.Caption = "Light";
            this.PartPage__NewLight.Name = "PartPage__NewLight";
            this.PartPage__NewLight.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__NewLight_ItemClick);
            // 
            // PartPage__NewPicture
            // 
            this.PartPage__NewPicture.Caption = "Picture";
            this.PartPage__NewPicture.Name = "PartPage__NewPicture";
            this.PartPage__NewPicture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__NewPicture_ItemClick);
            // 
            // PartPage__NewKanBan
            // 
            this.PartPage__NewKanBan.Caption = "KanBan";
            this.PartPage__NewKanBan.Name = "PartPage__NewKanBan";
            this.PartPage__NewKanBan.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__NewKanBan_ItemClick);
            // 
            // PartPage__DmtNew
            // 
            this.PartPage__DmtNew.Caption = "DMT Model Files";
            this.PartPage__DmtNew.Name = "PartPage__DmtNew";
            this.PartPage__DmtNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__DmtNew_ItemClick);
            // 
            // PartPage__UserCoorNew
            // 
            this.PartPage__UserCoorNew.Caption = "User Coordinate";
            this.PartPage__UserCoorNew.Name = "PartPage__UserCoorNew";
            this.PartPage__UserCoorNew.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.PartPage__UserCoorNew_ItemClick);
            // 
            // barGeometry_Box
            // 
            this.barGeometry_Box.Caption = "Geometric Primitive";
            this.barGeometry_Box.Name = "barGeometry_Box";
            this.barGeometry_Box.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barGeometry_Box_ItemClick);
            // 
            // barGeometry_ER_Solid
            // 
            this.barGeometry_ER_Solid.Caption = "ER Solid";
            this.barGeometry_ER_Solid.Name = "barGeometry_ER_Solid";
            this.barGeometry_ER_Solid.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barGeometry_ER_Solid_ItemClick);
            // 
            // Btn_ReadDWG
            // 
            this.Btn_ReadDWG.Caption = "Read DWG";
            this.Btn_ReadDWG.Name = "Btn_ReadDWG";
            this.Btn_ReadDWG.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_ReadDWG_ItemClick);
            // 
            // CADCAMPage__ShowDWG
            // 
            this.CADCAMPage__ShowDWG.Caption = "Show DWG";
            this.CADCAMPage__ShowDWG.Checked = true;
            this.CADCAMPage__ShowDWG.Name = "CADCAMPage__ShowDWG";
            this.CADCAMPage__ShowDWG.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Check_ShowDWG_CheckedChanged);
            // 
            // barEditItem_MachineName
            // 
            this.barEditItem_MachineName.Caption = "Name";
            this.barEditItem_MachineName.Edit = this.repositoryItemTextEdit_MachineName;
            this.barEditItem_MachineName.EditValue = "Robot1";
            this.barEditItem_MachineName.EditWidth = 120;
            this.barEditItem_MachineName.Name = "barEditItem_MachineName";
            // 
            // MotionPage_Machine_Type
            // 
            this.MotionPage_Machine_Type.Caption = "Type";
            this.MotionPage_Machine_Type.Edit = this.repositoryItemComboBox_MachineType;
            this.MotionPage_Machine_Type.EditValue = "6軸機械手臂";
            this.MotionPage_Machine_Type.EditWidth = 120;
            this.MotionPage_Machine_Type.Name = "MotionPage_Machine_Type";
            this.MotionPage_Machine_Type.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_Machine_Type_ItemClick);
            // 
            // MotionPage_New_Machine
            // 
            this.MotionPage_New_Machine.Caption = "New Machine";
            this.MotionPage_New_Machine.Name = "MotionPage_New_Machine";
            this.MotionPage_New_Machine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.New_Machine_ItemClick);
            // 
            // Btn_Load_Machine
            // 
            this.Btn_Load_Machine.Caption = "Load Machine";
            this.Btn_Load_Machine.Name = "Btn_Load_Machine";
            this.Btn_Load_Machine.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.Btn_Load_Machine_ItemClick);
            // 
            // New_Link
            // 
            this.New_Link.Caption = "New Link";
            this.New_Link.Name = "New_Link";
            this.New_Link.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.New_Link_ItemClick);
            // 
            // MotionPage_Machine_AddStackPt
            // 
            this.MotionPage_Machine_AddStackPt.Caption = "Stack Point";
            this.MotionPage_Machine_AddStackPt.Name = "MotionPage_Machine_AddStackPt";
            this.MotionPage_Machine_AddStackPt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_Machine_AddStackPt_ItemClick);
            // 
            // MotionPage_Machine_AddBasePt
            // 
            this.MotionPage_Machine_AddBasePt.Caption = "Base Point";
            this.MotionPage_Machine_AddBasePt.Name = "MotionPage_Machine_AddBasePt";
            this.MotionPage_Machine_AddBasePt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_Machine_AddBasePt_ItemClick);
            // 
            // MotionPage_Machine_AddToolPt
            // 
            this.MotionPage_Machine_AddToolPt.Caption = "Tool Point";
            this.MotionPage_Machine_AddToolPt.Name = "MotionPage_Machine_AddToolPt";
            this.MotionPage_Machine_AddToolPt.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_Machine_AddToolPt_ItemClick);
            // 
            // MotionPage_CheckItem_Teach
            // 
            this.MotionPage_CheckItem_Teach.Caption = "Teach";
            this.MotionPage_CheckItem_Teach.Name = "MotionPage_CheckItem_Teach";
            this.MotionPage_CheckItem_Teach.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem_Jog_CheckedChanged);
            // 
            // MotionPage_CheckItem_Jog
            // 
            this.MotionPage_CheckItem_Jog.Caption = "Jog";
            this.MotionPage_CheckItem_Jog.Name = "MotionPage_CheckItem_Jog";
            this.MotionPage_CheckItem_Jog.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_CheckItem_Jog_CheckedChanged);
            // 
            // MotionPage_DragOBJ
            // 
            this.MotionPage_DragOBJ.Caption = "Drag";
            this.MotionPage_DragOBJ.Edit = this.repositoryItemComboBox_DragOBJ;
            this.MotionPage_DragOBJ.EditValue = "TCP";
            this.MotionPage_DragOBJ.EditWidth = 120;
            this.MotionPage_DragOBJ.Name = "MotionPage_DragOBJ";
            // 
            // MotionPage_CheckItem_IOMonitor
            // 
            this.MotionPage_CheckItem_IOMonitor.Caption = "IO Monitor";
            this.MotionPage_CheckItem_IOMonitor.Name = "MotionPage_CheckItem_IOMonitor";
            this.MotionPage_CheckItem_IOMonitor.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_CheckItem_IOMonitor_CheckedChanged);
            // 
            // MotionPage_HumanTargetPosition
            // 
            this.MotionPage_HumanTargetPosition.Caption = "Worker Target";
            this.MotionPage_HumanTargetPosition.Name = "MotionPage_HumanTargetPosition";
            this.MotionPage_HumanTargetPosition.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_AddTagToTask_CheckedChanged);
            // 
            // MotionPage_AddTask
            // 
            this.MotionPage_AddTask.Caption = "New Task";
            this.MotionPage_AddTask.Name = "MotionPage_AddTask";
            this.MotionPage_AddTask.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_AddTask_CheckedChanged);
            // 
            // MotionPage_AddTagsToTask
            // 
            this.MotionPage_AddTagsToTask.Caption = "Add Tags To Task";
            this.MotionPage_AddTagsToTask.Name = "MotionPage_AddTagsToTask";
            this.MotionPage_AddTagsToTask.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_AddTagsToTask_ItemClick);
            // 
            // MotionPage_ButtonItem_WorkSpace
            // 
            this.MotionPage_ButtonItem_WorkSpace.Caption = "Work Space";
            this.MotionPage_ButtonItem_WorkSpace.Name = "MotionPage_ButtonItem_WorkSpace";
            this.MotionPage_ButtonItem_WorkSpace.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_ButtonItem_WorkSpace_ItemClick);
            // 
            // MotionPage_ButtonItem_WorkBox
            // 
            this.MotionPage_ButtonItem_WorkBox.Caption = "Work Box";
            this.MotionPage_ButtonItem_WorkBox.Name = "MotionPage_ButtonItem_WorkBox";
            this.MotionPage_ButtonItem_WorkBox.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_ButtonItem_WorkBox_ItemClick);
            // 
            // MotionPage_ButtonItem_Collision
            // 
            this.MotionPage_ButtonItem_Collision.Caption = "Collision";
            this.MotionPage_ButtonItem_Collision.Name = "MotionPage_ButtonItem_Collision";
            this.MotionPage_ButtonItem_Collision.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.MotionPage_ButtonItem_Collision_ItemClick);
            // 
            // New_Conveyor
            // 
            this.New_Conveyor.Caption = "New Conveyor";
            this.New_Conveyor.Name = "New_Conveyor";
            this.New_Conveyor.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.New_Conveyor_ItemClick);
            // 
            // ConveyorPage__New_PathPoint
            // 
            this.ConveyorPage__New_PathPoint.Caption = "Path Point";
            this.ConveyorPage__New_PathPoint.Name = "ConveyorPage__New_PathPoint";
            this.ConveyorPage__New_PathPoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.BtnNewPathPoint_ItemClick);
            // 
            // Path_Point_Type
            // 
            this.Path_Point_Type.Caption = "Point Type";
            this.Path_Point_Type.Edit = this.repositoryItemComboBox_PointType;
            this.Path_Point_Type.EditValue = "Stop_Point";
            this.Path_Point_Type.EditWidth = 120;
            this.Path_Point_Type.Name = "Path_Point_Type";
            // 
            // ConveyorPage__New_DecidePoint
            // 
            this.ConveyorPage__New_DecidePoint.Caption = "Decide Point";
            this.ConveyorPage__New_DecidePoint.Name = "ConveyorPage__New_DecidePoint";
            this.ConveyorPage__New_DecidePoint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.New_DecidePoint_ItemClick);
            // 
            // FlowLayout
            // 
            this.FlowLayout.Caption = "VR-Flow";
            this.FlowLayout.Name = "FlowLayout";
            this.FlowLayout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.FlowLayout_ItemClick);
            // 
            // AGVPage_New_Path
            // 
            this.AGVPage_New_Path.Caption = "AGV Path";
            this.AGVPage_New_Path.Name = "AGVPage_New_Path";
            this.AGVPage_New_Path.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.New_Path_CheckedChanged);
            // 
            // AGVPage_Path_Line
            // 
            this.AGVPage_Path_Line.Caption = "Line";
            this.AGVPage_Path_Line.Name = "AGVPage_Path_Line";
            this.AGVPage_Path_Line.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Path_Line_CheckedChanged);
            // 
            // AGVPage_Path_Arc
            // 
            this.AGVPage_Path_Arc.Caption = "Arc";
            this.AGVPage_Path_Arc.Name = "AGVPage_Path_Arc";
            this.AGVPage_Path_Arc.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Path_Arc_CheckedChanged);
            // 
            // AGVPage_Path_Arc_TangentVector
            // 
            this.AGVPage_Path_Arc_TangentVector.Caption = "Arc Tangent";
            this.AGVPage_Path_Arc_TangentVector.Edit = this.repositoryItemComboBox_AgvTangent;
            this.AGVPage_Path_Arc_TangentVector.EditValue = "X";
            this.AGVPage_Path_Arc_TangentVector.EditWidth = 120;
            this.AGVPage_Path_Arc_TangentVector.Name = "AGVPage_Path_Arc_TangentVector";
            this.AGVPage_Path_Arc_TangentVector.EditValueChanged += new System.EventHandler(this.AGVPage_Path_Arc_TangentVector_EditValueChanged);
            // 
            // AGVPage_DecidePt_New
            // 
            this.AGVPage_DecidePt_New.Caption = "Decide Point";
            this.AGVPage_DecidePt_New.Name = "AGVPage_DecidePt_New";
            this.AGVPage_DecidePt_New.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.DecidePt_New_CheckedChanged);
            // 
            // AGVPage_AGV_New
            // 
            this.AGVPage_AGV_New.Caption = "New AGV";
            this.AGVPage_AGV_New.Name = "AGVPage_AGV_New";
            this.AGVPage_AGV_New.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AGV_New_CheckedChanged);
            // 
            // AGVPage_NewController
            // 
            this.AGVPage_NewController.ButtonStyle = DevExpress.XtraBars.BarButtonStyle.Check;
            this.AGVPage_NewController.Caption = "Mouse Drive";
            this.AGVPage_NewController.Name = "AGVPage_NewController";
            this.AGVPage_NewController.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.AGVPage_NewController_ItemClick);
            // 
            // PNFPage_Create_PNF
            // 
            this.PNFPage_Create_PNF.Caption = "PNF Path";
            this.PNFPage_Create_PNF.Name = "PNFPage_Create_PNF";
            this.PNFPage_Create_PNF.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Create_PNF_CheckedChanged);
            // 
            // PNFPage_Line_Button
            // 
            this.PNFPage_Line_Button.Caption = "Line";
            this.PNFPage_Line_Button.Name = "PNFPage_Line_Button";
            this.PNFPage_Line_Button.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Line_Button_CheckedChanged);
            // 
            // PNFPage_Arc_Button
            // 
            this.PNFPage_Arc_Button.Caption = "Arc";
            this.PNFPage_Arc_Button.Name = "PNFPage_Arc_Button";
            this.PNFPage_Arc_Button.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Arc_Button_CheckedChanged);
            // 
            // PNFPage_Path_Arc_TangentVector
            // 
            this.PNFPage_Path_Arc_TangentVector.Caption = "Arc Tangent";
            this.PNFPage_Path_Arc_TangentVector.Edit = this.repositoryItemComboBox_PnfTangent;
            this.PNFPage_Path_Arc_TangentVector.EditValue = "X";
            this.PNFPage_Path_Arc_TangentVector.EditWidth = 120;
            this.PNFPage_Path_Arc_TangentVector.Name = "PNFPage_Path_Arc_TangentVector";
            this.PNFPage_Path_Arc_TangentVector.EditValueChanged += new System.EventHandler(this.PNFPage_Path_Arc_TangentVector_EditValueChanged);
            // 
            // PNFPage_Dec_Button
            // 
            this.PNFPage_Dec_Button.Caption = "Decide Point";
            this.PNFPage_Dec_Button.Name = "PNFPage_Dec_Button";
            this.PNFPage_Dec_Button.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Dec_Button_CheckedChanged);
            // 
            // PNFPage_Carrier_Button
            // 
            this.PNFPage_Carrier_Button.Caption = "Carrier";
            this.PNFPage_Carrier_Button.Name = "PNFPage_Carrier_Button";
            this.PNFPage_Carrier_Button.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.Carrier_Button_CheckedChanged);
            // 
            // ProcessPage_PLC_Connect
            // 
            this.ProcessPage_PLC_Connect.Caption = "PLC Connect";
            this.ProcessPage_PLC_Connect.Name = "ProcessPage_PLC_Connect";
            this.ProcessPage_PLC_Connect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ProcessPage_PLC_Connect_ItemClick);
            // 
            // ProcessPage_PLC_DisConnect
            // 
            this.ProcessPage_PLC_DisConnect.Caption = "PLC Disconnect";
            this.ProcessPage_PLC_DisConnect.Name = "ProcessPage_PLC_DisConnect";
            this.ProcessPage_PLC_DisConnect.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.ProcessPage_PLC_DisConnect_ItemClick);
            // 
            // CADCAMPage__NewTagGroup
            // 
            this.CADCAMPage__NewTagGroup.Caption = "New Tag Group";
            this.CADCAMPage__NewTagGroup.Name = "CADCAMPage__NewTagGroup";
            this.CADCAMPage__NewTagGroup.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem_NewTagGroup_CheckedChanged);
            // 
            // CADCAMPage__NewTag
            // 
            this.CADCAMPage__NewTag.Caption = "New Tag";
            this.CADCAMPage__NewTag.Name = "CADCAMPage__NewTag";
            this.CADCAMPage__NewTag.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__NewTag_CheckedChanged);
            this.CADCAMPage__NewTag.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__NewTag_ItemClick);
            // 
            // CADCAMPage__EditTag
            // 
            this.CADCAMPage__EditTag.Caption = "Edit Tags";
            this.CADCAMPage__EditTag.Name = "CADCAMPage__EditTag";
            this.CADCAMPage__EditTag.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__EditTag_CheckedChanged);
            // 
            // CADCAMPage__LoadTagFile
            // 
            this.CADCAMPage__LoadTagFile.Caption = "Robot TCP Tag";
            this.CADCAMPage__LoadTagFile.Name = "CADCAMPage__LoadTagFile";
            this.CADCAMPage__LoadTagFile.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__LoadTagFile_ItemClick);
            // 
            // CADCAMPage_ExportRobotProgram
            // 
            this.CADCAMPage_ExportRobotProgram.Caption = "Export Robot Program";
            this.CADCAMPage_ExportRobotProgram.Name = "CADCAMPage_ExportRobotProgram";
            this.CADCAMPage_ExportRobotProgram.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage_ExportRobotProgram_ItemClick);
            // 
            // barButtonItem_CAM_Mill
            // 
            this.barButtonItem_CAM_Mill.Caption = "Milling";
            this.barButtonItem_CAM_Mill.Name = "barButtonItem_CAM_Mill";
            this.barButtonItem_CAM_Mill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_CAM_Mill_ItemClick);
            // 
            // CADCAMPage__CAM_Paint
            // 
            this.CADCAMPage__CAM_Paint.Caption = "Painting";
            this.CADCAMPage__CAM_Paint.Name = "CADCAMPage__CAM_Paint";
            this.CADCAMPage__CAM_Paint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__CAM_Paint_ItemClick);
            // 
            // CADCAMPage_Calibration
            // 
            this.CADCAMPage_Calibration.Caption = "Calibration";
            this.CADCAMPage_Calibration.Name = "CADCAMPage_Calibration";
            this.CADCAMPage_Calibration.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage_Calibration_ItemClick);
            // 
            // CADCAMPage__Simplify
            // 
            this.CADCAMPage__Simplify.Caption = "Simplify";
            this.CADCAMPage__Simplify.Name = "CADCAMPage__Simplify";
            this.CADCAMPage__Simplify.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage__Simplify_ItemClick);
            // 
            // barButton_SetWeldSeam
            // 
            this.barButton_SetWeldSeam.Caption = "Weld Seam Setting";
            this.barButton_SetWeldSeam.Name = "barButton_SetWeldSeam";
            this.barButton_SetWeldSeam.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_SetWeldSeam_ItemClick);
            // 
            // barButton_ClearWeldSeam
            // 
            this.barButton_ClearWeldSeam.Caption = "Clear Weld Seam";
            this.barButton_ClearWeldSeam.Name = "barButton_ClearWeldSeam";
            this.barButton_ClearWeldSeam.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_ClearWeldSeam_ItemClick);
            // 
            // CADCAMPage_Gocator
            // 
            this.CADCAMPage_Gocator.Caption = "Gocator Scan";
            this.CADCAMPage_Gocator.Name = "CADCAMPage_Gocator";
            this.CADCAMPage_Gocator.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage_Gocator_ItemClick);
            // 
            // CADCAMPage_RobotMoveCameraData
            // 
            this.CADCAMPage_RobotMoveCameraData.Caption = "Robot Camera Data";
            this.CADCAMPage_RobotMoveCameraData.Name = "CADCAMPage_RobotMoveCameraData";
            this.CADCAMPage_RobotMoveCameraData.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.CADCAMPage_RobotMoveCameraData_ItemClick);
            // 
            // barButton_StartCapture
            // 
            this.barButton_StartCapture.Caption = "Start Capture";
            this.barButton_StartCapture.Name = "barButton_StartCapture";
            this.barButton_StartCapture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_StartCapture_ItemClick);
            // 
            // barCheckItem_Pause
            // 
            this.barCheckItem_Pause.Caption = "Pause Capture";
            this.barCheckItem_Pause.Name = "barCheckItem_Pause";
            this.barCheckItem_Pause.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem_Pause_CheckedChanged);
            // 
            // barButton_StopCapture
            // 
            this.barButton_StopCapture.Caption = "Stop Capture";
            this.barButton_StopCapture.Name = "barButton_StopCapture";
            this.barButton_StopCapture.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_StopCapture_ItemClick);
            // 
            // barCheckItem_CaptureFolder
            // 
            this.barCheckItem_CaptureFolder.Caption = "Capture Tutorial";
            this.barCheckItem_CaptureFolder.Name = "barCheckItem_CaptureFolder";
            this.barCheckItem_CaptureFolder.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheckItem_CaptureFolder_CheckedChanged);
            // 
            // barView
            // 
            this.barView.Caption = "View";
            this.barView.Edit = this.repositoryItemComboBox_View;
            this.barView.EditValue = "Isometric";
            this.barView.EditWidth = 120;
            this.barView.Name = "barView";
            this.barView.EditValueChanged += new System.EventHandler(this.barView_EditValueChanged);
            // 
            // barDisplay
            // 
            this.barDisplay.Caption = "Display";
            this.barDisplay.Edit = this.repositoryItemComboBox_Display;
            this.barDisplay.EditValue = "Solid";
            this.barDisplay.EditWidth = 120;
            this.barDisplay.Name = "barDisplay";
            this.barDisplay.EditValueChanged += new System.EventHandler(this.barDisplay_EditValueChanged);
            // 
            // barHideShow
            // 
            this.barHideShow.Caption = "Show/Hide";
            this.barHideShow.Edit = this.repositoryItemComboBox_HideShow;
            this.barHideShow.EditValue = "Symbol";
            this.barHideShow.EditWidth = 120;
            this.barHideShow.Name = "barHideShow";
            this.barHideShow.EditValueChanged += new System.EventHandler(this.barHideShow_EditValueChanged);
            // 
            // barGrid
            // 
            this.barGrid.Caption = "Grid Step";
            this.barGrid.Edit = this.repositoryItemSpinEdit_Grid;
            this.barGrid.EditValue = new decimal(new int[] { 1000, 0, 0, 0 });
            this.barGrid.EditWidth = 120;
            this.barGrid.Name = "barGrid";
            this.barGrid.EditValueChanged += new System.EventHandler(this.barGrid_EditValueChanged);
            // 
            // barGridNum
            // 
            this.barGridNum.Caption = "Grid Count";
            this.barGridNum.Edit = this.repositoryItemSpinEdit_GridNum;
            this.barGridNum.EditValue = new decimal(new int[] { 20, 0, 0, 0 });
            this.barGridNum.EditWidth = 120;
            this.barGridNum.Name = "barGridNum";
            this.barGridNum.EditValueChanged += new System.EventHandler(this.barGridNum_EditValueChanged);
            // 
            // barMoveStep
            // 
            this.barMoveStep.Caption = "Move Step";
            this.barMoveStep.Edit = this.repositoryItemSpinEdit_MoveStep;
            this.barMoveStep.EditValue = new decimal(new int[] { 10, 0, 0, 0 });
            this.barMoveStep.EditWidth = 120;
            this.barMoveStep.Name = "barMoveStep";
            this.barMoveStep.EditValueChanged += new System.EventHandler(this.barMoveStep_EditValueChanged);
            // 
            // barRatateStep
            // 
            this.barRatateStep.Caption = "Rotate Step";
            this.barRatateStep.Edit = this.repositoryItemSpinEdit_RotateStep;
            this.barRatateStep.EditValue = new decimal(new int[] { 15, 0, 0, 0 });
            this.barRatateStep.EditWidth = 120;
            this.barRatateStep.Name = "barRatateStep";
            this.barRatateStep.EditValueChanged += new System.EventHandler(this.barRatateStep_EditValueChanged);
            // 
            // AppearancePage_FrameShowHide
            // 
            this.AppearancePage_FrameShowHide.Caption = "Frame Labels";
            this.AppearancePage_FrameShowHide.Checked = true;
            this.AppearancePage_FrameShowHide.Name = "AppearancePage_FrameShowHide";
            this.AppearancePage_FrameShowHide.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_FrameShowHide_CheckedChanged);
            // 
            // AppearancePage_LabelShowHide
            // 
            this.AppearancePage_LabelShowHide.Caption = "Labels";
            this.AppearancePage_LabelShowHide.Checked = true;
            this.AppearancePage_LabelShowHide.Name = "AppearancePage_LabelShowHide";
            this.AppearancePage_LabelShowHide.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_LabelShowHide_CheckedChanged);
            // 
            // AppearancePage_LaborPointShowHide
            // 
            this.AppearancePage_LaborPointShowHide.Caption = "Tag Icons";
            this.AppearancePage_LaborPointShowHide.Checked = true;
            this.AppearancePage_LaborPointShowHide.Name = "AppearancePage_LaborPointShowHide";
            this.AppearancePage_LaborPointShowHide.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_LaborPointShowHide_CheckedChanged);
            // 
            // AppearancePage_UserCoorShowHide
            // 
            this.AppearancePage_UserCoorShowHide.Caption = "User Coordinates";
            this.AppearancePage_UserCoorShowHide.Checked = true;
            this.AppearancePage_UserCoorShowHide.Name = "AppearancePage_UserCoorShowHide";
            this.AppearancePage_UserCoorShowHide.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_UserCoorShowHide_CheckedChanged);
            // 
            // AppearancePage_LineArrow
            // 
            this.AppearancePage_LineArrow.Caption = "Path Arrows";
            this.AppearancePage_LineArrow.Checked = true;
            this.AppearancePage_LineArrow.Name = "AppearancePage_LineArrow";
            this.AppearancePage_LineArrow.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_LineArrow_CheckedChanged);
            // 
            // AppearancePage_SnapEnable
            // 
            this.AppearancePage_SnapEnable.Caption = "Snap";
            this.AppearancePage_SnapEnable.Name = "AppearancePage_SnapEnable";
            this.AppearancePage_SnapEnable.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_SnapEnable_CheckedChanged);
            // 
            // AppearancePage_ClipMovable
            // 
            this.AppearancePage_ClipMovable.Caption = "Movable Clip Plane";
            this.AppearancePage_ClipMovable.Name = "AppearancePage_ClipMovable";
            this.AppearancePage_ClipMovable.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_ClipMovable_CheckedChanged);
            // 
            // AppearancePage_AntiAliase
            // 
            this.AppearancePage_AntiAliase.Caption = "Anti-Aliasing";
            this.AppearancePage_AntiAliase.Name = "AppearancePage_AntiAliase";
            this.AppearancePage_AntiAliase.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.AppearancePage_AntiAliase_CheckedChanged);
            // 
            // barCheck_FastZPR
            // 
            this.barCheck_FastZPR.Caption = "Fast Zoom/Pan/Rotate";
            this.barCheck_FastZPR.Name = "barCheck_FastZPR";
            this.barCheck_FastZPR.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barCheck_FastZPR_CheckedChanged);
            // 
            // AppearancePage_HideSmallSize
            // 
            this.AppearancePage_HideSmallSize.Caption = "Hide Small Size";
            this.AppearancePage_HideSmallSize.Edit = this.repositoryItemSpinEdit_HideSmallSize;
            this.AppearancePage_HideSmallSize.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.AppearancePage_HideSmallSize.EditWidth = 120;
            this.AppearancePage_HideSmallSize.Name = "AppearancePage_HideSmallSize";
            this.AppearancePage_HideSmallSize.EditValueChanged += new System.EventHandler(this.AppearancePage_HideSmallSize_EditValueChanged);
            // 
            // Comb_BrepDisplayAccuracy
            // 
            this.Comb_BrepDisplayAccuracy.Caption = "Display Accuracy";
            this.Comb_BrepDisplayAccuracy.Edit = this.repositoryItemComboBox_Accuracy;
            this.Comb_BrepDisplayAccuracy.EditValue = "中精度(1mm)";
            this.Comb_BrepDisplayAccuracy.EditWidth = 120;
            this.Comb_BrepDisplayAccuracy.Name = "Comb_BrepDisplayAccuracy";
            this.Comb_BrepDisplayAccuracy.EditValueChanged += new System.EventHandler(this.Comb_BrepDisplayAccuracy_EditValueChanged);
            // 
            // barButtonItem_RecordCamera
            // 
            this.barButtonItem_RecordCamera.Caption = "Record Camera";
            this.barButtonItem_RecordCamera.Name = "barButtonItem_RecordCamera";
            this.barButtonItem_RecordCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_RecordCamera_ItemClick);
            // 
            // barButtonItem_DeleteCamera
            // 
            this.barButtonItem_DeleteCamera.Caption = "Delete Camera";
            this.barButtonItem_DeleteCamera.Name = "barButtonItem_DeleteCamera";
            this.barButtonItem_DeleteCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_DeleteCamera_ItemClick);
            // 
            // barButtonItem_ClearCameras
            // 
            this.barButtonItem_ClearCameras.Caption = "Clear Cameras";
            this.barButtonItem_ClearCameras.Name = "barButtonItem_ClearCameras";
            this.barButtonItem_ClearCameras.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_ClearCameras_ItemClick);
            // 
            // barEditItem_CameraList
            // 
            this.barEditItem_CameraList.Caption = "Camera";
            this.barEditItem_CameraList.Edit = this.ComboBox_Camera;
            this.barEditItem_CameraList.EditValue = null;
            this.barEditItem_CameraList.EditWidth = 120;
            this.barEditItem_CameraList.Name = "barEditItem_CameraList";
            this.barEditItem_CameraList.EditValueChanged += new System.EventHandler(this.barEditItem_CameraList_EditValueChanged);
            // 
            // barEditItem_CameraAnimate
            // 
            this.barEditItem_CameraAnimate.Caption = "Animate Camera";
            this.barEditItem_CameraAnimate.Checked = true;
            this.barEditItem_CameraAnimate.Name = "barEditItem_CameraAnimate";
            this.barEditItem_CameraAnimate.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barEditItem_CameraAnimate_CheckedChanged);
            // 
            // barEditItem_AnimateCameraDuration
            // 
            this.barEditItem_AnimateCameraDuration.Caption = "Duration (s)";
            this.barEditItem_AnimateCameraDuration.Edit = this.repositoryItemSpinEdit_CameraDuration;
            this.barEditItem_AnimateCameraDuration.EditValue = new decimal(new int[] { 2, 0, 0, 0 });
            this.barEditItem_AnimateCameraDuration.EditWidth = 120;
            this.barEditItem_AnimateCameraDuration.Name = "barEditItem_AnimateCameraDuration";
            this.barEditItem_AnimateCameraDuration.EditValueChanged += new System.EventHandler(this.barEditItem_AnimateCameraDuration_EditValueChanged);
            // 
            // barButton_StartPlayCamera
            // 
            this.barButton_StartPlayCamera.Caption = "Play Cameras";
            this.barButton_StartPlayCamera.Name = "barButton_StartPlayCamera";
            this.barButton_StartPlayCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_StartPlayCamera_ItemClick);
            // 
            // barButton_StopPlayCamera
            // 
            this.barButton_StopPlayCamera.Caption = "Stop Playing";
            this.barButton_StopPlayCamera.Enabled = false;
            this.barButton_StopPlayCamera.Name = "barButton_StopPlayCamera";
            this.barButton_StopPlayCamera.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_StopPlayCamera_ItemClick);
            // 
            // barButton_SaveCameras
            // 
            this.barButton_SaveCameras.Caption = "Save Cameras";
            this.barButton_SaveCameras.Name = "barButton_SaveCameras";
            this.barButton_SaveCameras.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_SaveCameras_ItemClick);
            // 
            // barButton_LoadCameras
            // 
            this.barButton_LoadCameras.Caption = "Load Cameras";
            this.barButton_LoadCameras.Name = "barButton_LoadCameras";
            this.barButton_LoadCameras.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButton_LoadCameras_ItemClick);
            // 
            // barSubItem_Help_Html
            // 
            this.barSubItem_Help_Html.Caption = "Help";
            this.barSubItem_Help_Html.Name = "barSubItem_Help_Html";
            this.barSubItem_Help_Html.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem_Help_Html_ItemClick);
            // 
            // barSubItem_Help_Video
            // 
            this.barSubItem_Help_Video.Caption = "Video Tutorials";
            this.barSubItem_Help_Video.Name = "barSubItem_Help_Video";
            this.barSubItem_Help_Video.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSubItem_Help_Video_ItemClick);
            // 
            // barAbout
            // 
            this.barAbout.Caption = "About";
            this.barAbout.Name = "barAbout";
            this.barAbout.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAbout_ItemClick);
            // 
            // Customer_RootMenu
            // 
            this.Customer_RootMenu.Caption = "Customer";
            this.Customer_RootMenu.Name = "Customer_RootMenu";
            // 
            // Robox_information
            // 
            this.Robox_information.Caption = "";
            this.Robox_information.Name = "Robox_information";
            // 
            // Current_ProjectBarItem
            // 
            this.Current_ProjectBarItem.Caption = "Project";
            this.Current_ProjectBarItem.Edit = this.repositoryItemTextEdit_Project;
            this.Current_ProjectBarItem.EditValue = "";
            this.Current_ProjectBarItem.EditWidth = 120;
            this.Current_ProjectBarItem.Name = "Current_ProjectBarItem";
            // 
            // repositoryItemSpinEdit_UndoNum
            // 
            this.repositoryItemSpinEdit_UndoNum.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_UndoNum.Name = "repositoryItemSpinEdit_UndoNum";
            // 
            // repositoryItemComboBox_Language
            // 
            this.repositoryItemComboBox_Language.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Language.Items.AddRange(new object[] {
            "English",
            "简体",
            "繁體"});
            this.repositoryItemComboBox_Language.Name = "repositoryItemComboBox_Language";
            this.repositoryItemComboBox_Language.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemTextEdit_MachineName
            // 
            this.repositoryItemTextEdit_MachineName.Name = "repositoryItemTextEdit_MachineName";
            // 
            // repositoryItemComboBox_MachineType
            // 
            this.repositoryItemComboBox_MachineType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_MachineType.Items.AddRange(new object[] {
            "SCARA",
            "6軸機械手臂",
            "台達複合機械手臂",
            "ABB複合機械手臂",
            "Kawasaki複合機械手臂",
            "Fanuc自動生管線",
            "Delta自動生管線",
            "ABB自動生管線",
            "Kawasaki自動生管線",
            "RV_M1機械手臂",
            "ABB新手臂",
            "ABB新手臂IRB1410",
            "柱卡複合機械手臂",
            "KUKA一般手臂",
            "KUKA補碼站手臂",
            "OMRON單軸機械手臂",
            "AGV",
            "直接移動",
            "板子",
            "虛擬Delta機械",
            "虛擬Fanuc機械",
            "虛擬ABB機械",
            "虛擬Kawasaki機械",
            "虛擬RV_M1機械"});
            this.repositoryItemComboBox_MachineType.Name = "repositoryItemComboBox_MachineType";
            this.repositoryItemComboBox_MachineType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_DragOBJ
            // 
            this.repositoryItemComboBox_DragOBJ.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_DragOBJ.Items.AddRange(new object[] {
            "TCP",
            "Port",
            "Posture",
            "目标点拖动"});
            this.repositoryItemComboBox_DragOBJ.Name = "repositoryItemComboBox_DragOBJ";
            this.repositoryItemComboBox_DragOBJ.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_PointType
            // 
            this.repositoryItemComboBox_PointType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_PointType.Items.AddRange(new object[] {
            "Stop_Point",
            "Dec_Point",
            "End_Point"});
            this.repositoryItemComboBox_PointType.Name = "repositoryItemComboBox_PointType";
            this.repositoryItemComboBox_PointType.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_AgvTangent
            // 
            this.repositoryItemComboBox_AgvTangent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_AgvTangent.Items.AddRange(new object[] {
            "X",
            "-X",
            "Y",
            "-Y"});
            this.repositoryItemComboBox_AgvTangent.Name = "repositoryItemComboBox_AgvTangent";
            this.repositoryItemComboBox_AgvTangent.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_PnfTangent
            // 
            this.repositoryItemComboBox_PnfTangent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_PnfTangent.Items.AddRange(new object[] {
            "X",
            "-X",
            "Y",
            "-Y"});
            this.repositoryItemComboBox_PnfTangent.Name = "repositoryItemComboBox_PnfTangent";
            this.repositoryItemComboBox_PnfTangent.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_View
            // 
            this.repositoryItemComboBox_View.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_View.Items.AddRange(new object[] {
            "Top",
            "Right",
            "Front",
            "Isometric",
            "Bottom",
            "Left",
            "Back"});
            this.repositoryItemComboBox_View.Name = "repositoryItemComboBox_View";
            this.repositoryItemComboBox_View.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_Display
            // 
            this.repositoryItemComboBox_Display.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Display.Items.AddRange(new object[] {
            "Solid",
            "Wireframe",
            "Hidden Line",
            "Divided",
            "Consistent",
            "Special"});
            this.repositoryItemComboBox_Display.Name = "repositoryItemComboBox_Display";
            this.repositoryItemComboBox_Display.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemComboBox_HideShow
            // 
            this.repositoryItemComboBox_HideShow.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_HideShow.Items.AddRange(new object[] {
            "Symbol",
            "BoundingBox",
            "Vertex",
            "WorldPlane",
            "AutoHide",
            "ShowTime"});
            this.repositoryItemComboBox_HideShow.Name = "repositoryItemComboBox_HideShow";
            this.repositoryItemComboBox_HideShow.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemSpinEdit_Grid
            // 
            this.repositoryItemSpinEdit_Grid.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_Grid.Increment = new decimal(new int[] { 100, 0, 0, 0 });
            this.repositoryItemSpinEdit_Grid.Name = "repositoryItemSpinEdit_Grid";
            // 
            // repositoryItemSpinEdit_GridNum
            // 
            this.repositoryItemSpinEdit_GridNum.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_GridNum.Increment = new decimal(new int[] { 2, 0, 0, 0 });
            this.repositoryItemSpinEdit_GridNum.Name = "repositoryItemSpinEdit_GridNum";
            // 
            // repositoryItemSpinEdit_MoveStep
            // 
            this.repositoryItemSpinEdit_MoveStep.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_MoveStep.Name = "repositoryItemSpinEdit_MoveStep";
            // 
            // repositoryItemSpinEdit_RotateStep
            // 
            this.repositoryItemSpinEdit_RotateStep.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_RotateStep.Name = "repositoryItemSpinEdit_RotateStep";
            // 
            // repositoryItemSpinEdit_HideSmallSize
            // 
            this.repositoryItemSpinEdit_HideSmallSize.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_HideSmallSize.Name = "repositoryItemSpinEdit_HideSmallSize";
            // 
            // repositoryItemComboBox_Accuracy
            // 
            this.repositoryItemComboBox_Accuracy.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox_Accuracy.Items.AddRange(new object[] {
            "高精度(0.0001mm)",
            "高精度(0.001mm)",
            "高精度(0.01mm)",
            "高精度(0.1mm)",
            "中精度(1mm)",
            "低精度(10mm)",
            "中低精度(100mm)",
            "中低精度(1000mm)",
            "中低精度(10000mm)"});
            this.repositoryItemComboBox_Accuracy.Name = "repositoryItemComboBox_Accuracy";
            this.repositoryItemComboBox_Accuracy.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // ComboBox_Camera
            // 
            this.ComboBox_Camera.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ComboBox_Camera.Name = "ComboBox_Camera";
            this.ComboBox_Camera.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // repositoryItemSpinEdit_CameraDuration
            // 
            this.repositoryItemSpinEdit_CameraDuration.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemSpinEdit_CameraDuration.Name = "repositoryItemSpinEdit_CameraDuration";
            // 
            // repositoryItemTextEdit_Project
            // 
            this.repositoryItemTextEdit_Project.Name = "repositoryItemTextEdit_Project";
            // 
            // ribbonPage_File
            // 
            this.ribbonPage_File.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Project,
            this.ribbonPageGroup_Undo,
            this.ribbonPageGroup_Setting});
            this.ribbonPage_File.Name = "ribbonPage_File";
            this.ribbonPage_File.Text = "File";
            // 
            // ribbonPageGroup_Project
            // 
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Open);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Save);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Save_As);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Import_Vr);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.ClearWorld);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Menu_ExportProject);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Menu_PackageProject);
            this.ribbonPageGroup_Project.ItemLinks.Add(this.Menu_UpgradeProject);
            this.ribbonPageGroup_Project.Name = "ribbonPageGroup_Project";
            this.ribbonPageGroup_Project.Text = "Project";
            // 
            // ribbonPageGroup_Undo
            // 
            this.ribbonPageGroup_Undo.ItemLinks.Add(this.Undo);
            this.ribbonPageGroup_Undo.ItemLinks.Add(this.Redo);
            this.ribbonPageGroup_Undo.ItemLinks.Add(this.barEdit_UndoNum);
            this.ribbonPageGroup_Undo.Name = "ribbonPageGroup_Undo";
            this.ribbonPageGroup_Undo.Text = "Undo";
            // 
            // ribbonPageGroup_Setting
            // 
            this.ribbonPageGroup_Setting.ItemLinks.Add(this.Language_Set);
            this.ribbonPageGroup_Setting.ItemLinks.Add(this.barSubItem_Options);
            this.ribbonPageGroup_Setting.Name = "ribbonPageGroup_Setting";
            this.ribbonPageGroup_Setting.Text = "Setting";
            // 
            // ribbonPage_Scene
            // 
            this.ribbonPage_Scene.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Part,
            this.ribbonPageGroup_Resource,
            this.ribbonPageGroup_Geometry,
            this.ribbonPageGroup_CAD});
            this.ribbonPage_Scene.Name = "ribbonPage_Scene";
            this.ribbonPage_Scene.Text = "Scene";
            // 
            // ribbonPageGroup_Part
            // 
            this.ribbonPageGroup_Part.ItemLinks.Add(this.Btn_NewPartClass);
            this.ribbonPageGroup_Part.ItemLinks.Add(this.barButtonItem_InsertPiece);
            this.ribbonPageGroup_Part.ItemLinks.Add(this.barButtonItem_Buffer);
            this.ribbonPageGroup_Part.ItemLinks.Add(this.BarBuffer_AddPart);
            this.ribbonPageGroup_Part.ItemLinks.Add(this.BarBuffer_RemovePart);
            this.ribbonPageGroup_Part.Name = "ribbonPageGroup_Part";
            this.ribbonPageGroup_Part.Text = "Part";
            // 
            // ribbonPageGroup_Resource
            // 
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.barButton_AccessoryNew);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__FenceNew);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__NewLight);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__NewPicture);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__NewKanBan);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__DmtNew);
            this.ribbonPageGroup_Resource.ItemLinks.Add(this.PartPage__UserCoorNew);
            this.ribbonPageGroup_Resource.Name = "ribbonPageGroup_Resource";
            this.ribbonPageGroup_Resource.Text = "Resource";
            // 
            // ribbonPageGroup_Geometry
            // 
            this.ribbonPageGroup_Geometry.ItemLinks.Add(this.barGeometry_Box);
            this.ribbonPageGroup_Geometry.ItemLinks.Add(this.barGeometry_ER_Solid);
            this.ribbonPageGroup_Geometry.Name = "ribbonPageGroup_Geometry";
            this.ribbonPageGroup_Geometry.Text = "Geometry";
            // 
            // ribbonPageGroup_CAD
            // 
            this.ribbonPageGroup_CAD.ItemLinks.Add(this.Btn_ReadDWG);
            this.ribbonPageGroup_CAD.ItemLinks.Add(this.CADCAMPage__ShowDWG);
            this.ribbonPageGroup_CAD.Name = "ribbonPageGroup_CAD";
            this.ribbonPageGroup_CAD.Text = "CAD";
            // 
            // ribbonPage_Motion
            // 
            this.ribbonPage_Motion.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Machine,
            this.ribbonPageGroup_Frame,
            this.ribbonPageGroup_Motion,
            this.ribbonPageGroup_Task,
            this.ribbonPageGroup_Analysis});
            this.ribbonPage_Motion.Name = "ribbonPage_Motion";
            this.ribbonPage_Motion.Text = "Robot";
            // 
            // ribbonPageGroup_Machine
            // 
            this.ribbonPageGroup_Machine.ItemLinks.Add(this.barEditItem_MachineName);
            this.ribbonPageGroup_Machine.ItemLinks.Add(this.MotionPage_Machine_Type);
            this.ribbonPageGroup_Machine.ItemLinks.Add(this.MotionPage_New_Machine);
            this.ribbonPageGroup_Machine.ItemLinks.Add(this.Btn_Load_Machine);
            this.ribbonPageGroup_Machine.ItemLinks.Add(this.New_Link);
            this.ribbonPageGroup_Machine.Name = "ribbonPageGroup_Machine";
            this.ribbonPageGroup_Machine.Text = "Machine";
            // 
            // ribbonPageGroup_Frame
            // 
            this.ribbonPageGroup_Frame.ItemLinks.Add(this.MotionPage_Machine_AddStackPt);
            this.ribbonPageGroup_Frame.ItemLinks.Add(this.MotionPage_Machine_AddBasePt);
            this.ribbonPageGroup_Frame.ItemLinks.Add(this.MotionPage_Machine_AddToolPt);
            this.ribbonPageGroup_Frame.Name = "ribbonPageGroup_Frame";
            this.ribbonPageGroup_Frame.Text = "Frames";
            // 
            // ribbonPageGroup_Motion
            // 
            this.ribbonPageGroup_Motion.ItemLinks.Add(this.MotionPage_CheckItem_Teach);
            this.ribbonPageGroup_Motion.ItemLinks.Add(this.MotionPage_CheckItem_Jog);
            this.ribbonPageGroup_Motion.ItemLinks.Add(this.MotionPage_DragOBJ);
            this.ribbonPageGroup_Motion.ItemLinks.Add(this.MotionPage_CheckItem_IOMonitor);
            this.ribbonPageGroup_Motion.ItemLinks.Add(this.MotionPage_HumanTargetPosition);
            this.ribbonPageGroup_Motion.Name = "ribbonPageGroup_Motion";
            this.ribbonPageGroup_Motion.Text = "Motion";
            // 
            // ribbonPageGroup_Task
            // 
            this.ribbonPageGroup_Task.ItemLinks.Add(this.MotionPage_AddTask);
            this.ribbonPageGroup_Task.ItemLinks.Add(this.MotionPage_AddTagsToTask);
            this.ribbonPageGroup_Task.Name = "ribbonPageGroup_Task";
            this.ribbonPageGroup_Task.Text = "Task";
            // 
            // ribbonPageGroup_Analysis
            // 
            this.ribbonPageGroup_Analysis.ItemLinks.Add(this.MotionPage_ButtonItem_WorkSpace);
            this.ribbonPageGroup_Analysis.ItemLinks.Add(this.MotionPage_ButtonItem_WorkBox);
            this.ribbonPageGroup_Analysis.ItemLinks.Add(this.MotionPage_ButtonItem_Collision);
            this.ribbonPageGroup_Analysis.Name = "ribbonPageGroup_Analysis";
            this.ribbonPageGroup_Analysis.Text = "Analysis";
            // 
            // ribbonPage_Logistics
            // 
            this.ribbonPage_Logistics.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Conveyor,
            this.ribbonPageGroup_AGV,
            this.ribbonPageGroup_PNF,
            this.ribbonPageGroup_PLC});
            this.ribbonPage_Logistics.Name = "ribbonPage_Logistics";
            this.ribbonPage_Logistics.Text = "Logistics";
            // 
            // ribbonPageGroup_Conveyor
            // 
            this.ribbonPageGroup_Conveyor.ItemLinks.Add(this.New_Conveyor);
            this.ribbonPageGroup_Conveyor.ItemLinks.Add(this.ConveyorPage__New_PathPoint);
            this.ribbonPageGroup_Conveyor.ItemLinks.Add(this.Path_Point_Type);
            this.ribbonPageGroup_Conveyor.ItemLinks.Add(this.ConveyorPage__New_DecidePoint);
            this.ribbonPageGroup_Conveyor.ItemLinks.Add(this.FlowLayout);
            this.ribbonPageGroup_Conveyor.Name = "ribbonPageGroup_Conveyor";
            this.ribbonPageGroup_Conveyor.Text = "Conveyor";
            // 
            // ribbonPageGroup_AGV
            // 
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_New_Path);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_Path_Line);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_Path_Arc);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_Path_Arc_TangentVector);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_DecidePt_New);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_AGV_New);
            this.ribbonPageGroup_AGV.ItemLinks.Add(this.AGVPage_NewController);
            this.ribbonPageGroup_AGV.Name = "ribbonPageGroup_AGV";
            this.ribbonPageGroup_AGV.Text = "AGV";
            // 
            // ribbonPageGroup_PNF
            // 
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Create_PNF);
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Line_Button);
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Arc_Button);
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Path_Arc_TangentVector);
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Dec_Button);
            this.ribbonPageGroup_PNF.ItemLinks.Add(this.PNFPage_Carrier_Button);
            this.ribbonPageGroup_PNF.Name = "ribbonPageGroup_PNF";
            this.ribbonPageGroup_PNF.Text = "PNF";
            // 
            // ribbonPageGroup_PLC
            // 
            this.ribbonPageGroup_PLC.ItemLinks.Add(this.ProcessPage_PLC_Connect);
            this.ribbonPageGroup_PLC.ItemLinks.Add(this.ProcessPage_PLC_DisConnect);
            this.ribbonPageGroup_PLC.Name = "ribbonPageGroup_PLC";
            this.ribbonPageGroup_PLC.Text = "PLC";
            // 
            // ribbonPage_CADCAM
            // 
            this.ribbonPage_CADCAM.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Tag,
            this.ribbonPageGroup_CAM,
            this.ribbonPageGroup_Weld,
            this.ribbonPageGroup_Vision});
            this.ribbonPage_CADCAM.Name = "ribbonPage_CADCAM";
            this.ribbonPage_CADCAM.Text = "CAD/CAM";
            // 
            // ribbonPageGroup_Tag
            // 
            this.ribbonPageGroup_Tag.ItemLinks.Add(this.CADCAMPage__NewTagGroup);
            this.ribbonPageGroup_Tag.ItemLinks.Add(this.CADCAMPage__NewTag);
            this.ribbonPageGroup_Tag.ItemLinks.Add(this.CADCAMPage__EditTag);
            this.ribbonPageGroup_Tag.ItemLinks.Add(this.CADCAMPage__LoadTagFile);
            this.ribbonPageGroup_Tag.ItemLinks.Add(this.CADCAMPage_ExportRobotProgram);
            this.ribbonPageGroup_Tag.Name = "ribbonPageGroup_Tag";
            this.ribbonPageGroup_Tag.Text = "Tag";
            // 
            // ribbonPageGroup_CAM
            // 
            this.ribbonPageGroup_CAM.ItemLinks.Add(this.barButtonItem_CAM_Mill);
            this.ribbonPageGroup_CAM.ItemLinks.Add(this.CADCAMPage__CAM_Paint);
            this.ribbonPageGroup_CAM.ItemLinks.Add(this.CADCAMPage_Calibration);
            this.ribbonPageGroup_CAM.ItemLinks.Add(this.CADCAMPage__Simplify);
            this.ribbonPageGroup_CAM.Name = "ribbonPageGroup_CAM";
            this.ribbonPageGroup_CAM.Text = "CAM";
            // 
            // ribbonPageGroup_Weld
            // 
            this.ribbonPageGroup_Weld.ItemLinks.Add(this.barButton_SetWeldSeam);
            this.ribbonPageGroup_Weld.ItemLinks.Add(this.barButton_ClearWeldSeam);
            this.ribbonPageGroup_Weld.Name = "ribbonPageGroup_Weld";
            this.ribbonPageGroup_Weld.Text = "Welding";
            // 
            // ribbonPageGroup_Vision
            // 
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.CADCAMPage_Gocator);
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.CADCAMPage_RobotMoveCameraData);
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.barButton_StartCapture);
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.barCheckItem_Pause);
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.barButton_StopCapture);
            this.ribbonPageGroup_Vision.ItemLinks.Add(this.barCheckItem_CaptureFolder);
            this.ribbonPageGroup_Vision.Name = "ribbonPageGroup_Vision";
            this.ribbonPageGroup_Vision.Text = "Vision";
            // 
            // ribbonPage_View
            // 
            this.ribbonPage_View.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_View,
            this.ribbonPageGroup_Environment,
            this.ribbonPageGroup_Appearance,
            this.ribbonPageGroup_Rendering,
            this.ribbonPageGroup_Camera});
            this.ribbonPage_View.Name = "ribbonPage_View";
            this.ribbonPage_View.Text = "View";
            // 
            // ribbonPageGroup_View
            // 
            this.ribbonPageGroup_View.ItemLinks.Add(this.barView);
            this.ribbonPageGroup_View.ItemLinks.Add(this.barDisplay);
            this.ribbonPageGroup_View.ItemLinks.Add(this.barHideShow);
            this.ribbonPageGroup_View.Name = "ribbonPageGroup_View";
            this.ribbonPageGroup_View.Text = "View";
            // 
            // ribbonPageGroup_Environment
            // 
            this.ribbonPageGroup_Environment.ItemLinks.Add(this.barGrid);
            this.ribbonPageGroup_Environment.ItemLinks.Add(this.barGridNum);
            this.ribbonPageGroup_Environment.ItemLinks.Add(this.barMoveStep);
            this.ribbonPageGroup_Environment.ItemLinks.Add(this.barRatateStep);
            this.ribbonPageGroup_Environment.Name = "ribbonPageGroup_Environment";
            this.ribbonPageGroup_Environment.Text = "Environment";
            // 
            // ribbonPageGroup_Appearance
            // 
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_FrameShowHide);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_LabelShowHide);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_LaborPointShowHide);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_UserCoorShowHide);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_LineArrow);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_SnapEnable);
            this.ribbonPageGroup_Appearance.ItemLinks.Add(this.AppearancePage_ClipMovable);
            this.ribbonPageGroup_Appearance.Name = "ribbonPageGroup_Appearance";
            this.ribbonPageGroup_Appearance.Text = "Appearance";
            // 
            // ribbonPageGroup_Rendering
            // 
            this.ribbonPageGroup_Rendering.ItemLinks.Add(this.AppearancePage_AntiAliase);
            this.ribbonPageGroup_Rendering.ItemLinks.Add(this.barCheck_FastZPR);
            this.ribbonPageGroup_Rendering.ItemLinks.Add(this.AppearancePage_HideSmallSize);
            this.ribbonPageGroup_Rendering.ItemLinks.Add(this.Comb_BrepDisplayAccuracy);
            this.ribbonPageGroup_Rendering.Name = "ribbonPageGroup_Rendering";
            this.ribbonPageGroup_Rendering.Text = "Rendering";
            // 
            // ribbonPageGroup_Camera
            // 
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButtonItem_RecordCamera);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButtonItem_DeleteCamera);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButtonItem_ClearCameras);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barEditItem_CameraList);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barEditItem_CameraAnimate);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barEditItem_AnimateCameraDuration);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButton_StartPlayCamera);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButton_StopPlayCamera);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButton_SaveCameras);
            this.ribbonPageGroup_Camera.ItemLinks.Add(this.barButton_LoadCameras);
            this.ribbonPageGroup_Camera.Name = "ribbonPageGroup_Camera";
            this.ribbonPageGroup_Camera.Text = "Camera";
            // 
            // ribbonPage_Help
            // 
            this.ribbonPage_Help.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] {
            this.ribbonPageGroup_Help});
            this.ribbonPage_Help.Name = "ribbonPage_Help";
            this.ribbonPage_Help.Text = "Help";
            // 
            // ribbonPageGroup_Help
            // 
            this.ribbonPageGroup_Help.ItemLinks.Add(this.barSubItem_Help_Html);
            this.ribbonPageGroup_Help.ItemLinks.Add(this.barSubItem_Help_Video);
            this.ribbonPageGroup_Help.ItemLinks.Add(this.barAbout);
            this.ribbonPageGroup_Help.ItemLinks.Add(this.Customer_RootMenu);
            this.ribbonPageGroup_Help.Name = "ribbonPageGroup_Help";
            this.ribbonPageGroup_Help.Text = "Help";
            // 
            // ribbonPage_Addins
            // 
            this.ribbonPage_Addins.Name = "ribbonPage_Addins";
            this.ribbonPage_Addins.Text = "Add-ins";
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.ItemLinks.Add(this.Current_ProjectBarItem);
            this.ribbonStatusBar.ItemLinks.Add(this.Robox_information);
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 754);
            this.ribbonStatusBar.Name = "ribbonStatusBar";
            this.ribbonStatusBar.Ribbon = this.ribbon;
            this.ribbonStatusBar.Size = new System.Drawing.Size(1280, 24);
            // 
            // MachineMenu
            // 
            this.MachineMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.manipulateToolStripMenuItem,
            this.HomingAnimate_Menu,
            this.AxisVisible_Menu,
            this.AxisBoundBoxVisible_Menu,
            this.updateAxesToolStripMenuItem,
            this.updateToolStripMenuItem,
            this.MachineTCP_Menu,
            this.Flange_StackPoint_Menu,
            this.TranslationBaseFrameMenu,
            this.MotionProfileList_Menu,
            this.NewMotionProfile_Menu,
            this.Robot_TCPConnect,
            this.Robox_RteEmulator_Menu,
            this.Robox_HmiEmulator_Menu,
            this.monitorToolStripMenuItem,
            this.Human_Menu,
            this.Menu_Clear_Parts,
            this.Menu_Clear_Tools,
            this.Selectable_Machine,
            this.assignTask,
            this.Clone_Menu,
            this.MenuItem_ExportDmtFile,
            this.deleteMachine});
            this.MachineMenu.Name = "MachineMenu";
            this.MachineMenu.Size = new System.Drawing.Size(181, 510);
            // 
            // manipulateToolStripMenuItem
            // 
            this.manipulateToolStripMenuItem.Name = "manipulateToolStripMenuItem";
            this.manipulateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.manipulateToolStripMenuItem.Text = "Manipulate";
            this.manipulateToolStripMenuItem.Click += new System.EventHandler(this.manipulateToolStripMenuItem_Click);
            // 
            // HomingAnimate_Menu
            // 
            this.HomingAnimate_Menu.Name = "HomingAnimate_Menu";
            this.HomingAnimate_Menu.Size = new System.Drawing.Size(180, 22);
            this.HomingAnimate_Menu.Text = "Homing Animation";
            this.HomingAnimate_Menu.Click += new System.EventHandler(this.HomingAnimate_Menu_Click);
            // 
            // AxisVisible_Menu
            // 
            this.AxisVisible_Menu.CheckOnClick = true;
            this.AxisVisible_Menu.Name = "AxisVisible_Menu";
            this.AxisVisible_Menu.Size = new System.Drawing.Size(180, 22);
            this.AxisVisible_Menu.Text = "Show Axes";
            this.AxisVisible_Menu.Click += new System.EventHandler(this.AxisVisible_Menu_Click);
            // 
            // AxisBoundBoxVisible_Menu
            // 
            this.AxisBoundBoxVisible_Menu.CheckOnClick = true;
            this.AxisBoundBoxVisible_Menu.Name = "AxisBoundBoxVisible_Menu";
            this.AxisBoundBoxVisible_Menu.Size = new System.Drawing.Size(180, 22);
            this.AxisBoundBoxVisible_Menu.Text = "Show Axis Boxes";
            this.AxisBoundBoxVisible_Menu.Click += new System.EventHandler(this.AxisBoundBoxVisible_Menu_Click);
            // 
            // updateAxesToolStripMenuItem
            // 
            this.updateAxesToolStripMenuItem.Name = "updateAxesToolStripMenuItem";
            this.updateAxesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.updateAxesToolStripMenuItem.Text = "Update Axes";
            this.updateAxesToolStripMenuItem.Click += new System.EventHandler(this.updateAxesToolStripMenuItem_Click);
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.updateToolStripMenuItem.Text = "Update Machine Tree";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // MachineTCP_Menu
            // 
            this.MachineTCP_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nowTCPTool_Menu,
            this.setFlangeTCPToolStripMenuItem,
            this.seperateToolStripMenuItem});
            this.MachineTCP_Menu.Name = "MachineTCP_Menu";
            this.MachineTCP_Menu.Size = new System.Drawing.Size(180, 22);
            this.MachineTCP_Menu.Text = "Tool Frames";
            // 
            // nowTCPTool_Menu
            // 
            this.nowTCPTool_Menu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.xToolStripMenuItem,
            this.yToolStripMenuItem,
            this.zToolStripMenuItem,
            this.aToolStripMenuItem,
            this.bToolStripMenuItem,
            this.cToolStripMenuItem});
            this.nowTCPTool_Menu.Name = "nowTCPTool_Menu";
            this.nowTCPTool_Menu.Size = new System.Drawing.Size(180, 22);
            this.nowTCPTool_Menu.Text = "Current TCP";
            // 
            // xToolStripMenuItem
            // 
            this.xToolStripMenuItem.Name = "xToolStripMenuItem";
            this.xToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.xToolStripMenuItem.Text = "X:";
            // 
            // yToolStripMenuItem
            // 
            this.yToolStripMenuItem.Name = "yToolStripMenuItem";
            this.yToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.yToolStripMenuItem.Text = "Y:";
            // 
            // zToolStripMenuItem
            // 
            this.zToolStripMenuItem.Name = "zToolStripMenuItem";
            this.zToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.zToolStripMenuItem.Text = "Z:";
            // 
            // aToolStripMenuItem
            // 
            this.aToolStripMenuItem.Name = "aToolStripMenuItem";
            this.aToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.aToolStripMenuItem.Text = "A:";
            // 
            // bToolStripMenuItem
            // 
            this.bToolStripMenuItem.Name = "bToolStripMenuItem";
            this.bToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.bToolStripMenuItem.Text = "B:";
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            this.cToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.cToolStripMenuItem.Text = "C:";
            // 
            // setFlangeTCPToolStripMenuItem
            // 
            this.setFlangeTCPToolStripMenuItem.Name = "setFlangeTCPToolStripMenuItem";
            this.setFlangeTCPToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.setFlangeTCPToolStripMenuItem.Text = "Set Flange TCP";
            this.setFlangeTCPToolStripMenuItem.Click += new System.EventHandler(this.setFlangeTCPToolStripMenuItem_Click);
            // 
            // seperateToolStripMenuItem
            // 
            this.seperateToolStripMenuItem.Name = "seperateToolStripMenuItem";
            this.seperateToolStripMenuItem.Size = new System.Drawing.Size(177, 6);
            // 
            // Flange_StackPoint_Menu
            // 
            this.Flange_StackPoint_Menu.Name = "Flange_StackPoint_Menu";
            this.Flange_StackPoint_Menu.Size = new System.Drawing.Size(180, 22);
            this.Flange_StackPoint_Menu.Text = "Flange Stack Point";
            this.Flange_StackPoint_Menu.Click += new System.EventHandler(this.Flange_StackPoint_Menu_Click);
            // 
            // TranslationBaseFrameMenu
            // 
            this.TranslationBaseFrameMenu.Name = "TranslationBaseFrameMenu";
            this.TranslationBaseFrameMenu.Size = new System.Drawing.Size(180, 22);
            this.TranslationBaseFrameMenu.Text = "Move Base Frame";
            this.TranslationBaseFrameMenu.Click += new System.EventHandler(this.TranslationBaseFrameMenu_Click);
            // 
            // MotionProfileList_Menu
            // 
            this.MotionProfileList_Menu.Name = "MotionProfileList_Menu";
            this.MotionProfileList_Menu.Size = new System.Drawing.Size(180, 22);
            this.MotionProfileList_Menu.Text = "Motion Profiles";
            // 
            // NewMotionProfile_Menu
            // 
            this.NewMotionProfile_Menu.Name = "NewMotionProfile_Menu";
            this.NewMotionProfile_Menu.Size = new System.Drawing.Size(180, 22);
            this.NewMotionProfile_Menu.Text = "New Motion Profile";
            this.NewMotionProfile_Menu.Click += new System.EventHandler(this.NewMotionProfile_Menu_Click);
            // 
            // Robot_TCPConnect
            // 
            this.Robot_TCPConnect.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.RoboxOnline_Menu,
            this.KebaOnline_Menu,
            this.GoogolOnline_Menu,
            this.GoogolWUHUOnline_Menu,
            this.ABBOnline_Menu});
            this.Robot_TCPConnect.Name = "Robot_TCPConnect";
            this.Robot_TCPConnect.Size = new System.Drawing.Size(180, 22);
            this.Robot_TCPConnect.Text = "Controller";
            // 
            // RoboxOnline_Menu
            // 
            this.RoboxOnline_Menu.Name = "RoboxOnline_Menu";
            this.RoboxOnline_Menu.Size = new System.Drawing.Size(180, 22);
            this.RoboxOnline_Menu.Text = "Connect To Local Controller (192.168.96.240)";
            this.RoboxOnline_Menu.Click += new System.EventHandler(this.RoboxOnline_Menu_Click);
            // 
            // KebaOnline_Menu
            // 
            this.KebaOnline_Menu.Name = "KebaOnline_Menu";
            this.KebaOnline_Menu.Size = new System.Drawing.Size(180, 22);
            this.KebaOnline_Menu.Text = "Connect To Local Controller (192.168.1.20)";
            this.KebaOnline_Menu.Click += new System.EventHandler(this.KebaOnline_Menu_Click);
            // 
            // GoogolOnline_Menu
            // 
            this.GoogolOnline_Menu.Name = "GoogolOnline_Menu";
            this.GoogolOnline_Menu.Size = new System.Drawing.Size(180, 22);
            this.GoogolOnline_Menu.Text = "Connect To Local Controller (192.168.1.33)";
            this.GoogolOnline_Menu.Click += new System.EventHandler(this.GoogolOnline_Menu_Click);
            // 
            // GoogolWUHUOnline_Menu
            // 
            this.GoogolWUHUOnline_Menu.Name = "GoogolWUHUOnline_Menu";
            this.GoogolWUHUOnline_Menu.Size = new System.Drawing.Size(180, 22);
            this.GoogolWUHUOnline_Menu.Text = "Connect To Local Controller (192.168.1.34)";
            this.GoogolWUHUOnline_Menu.Click += new System.EventHandler(this.GoogolWUHUOnline_Menu_Click);
            // 
            // ABBOnline_Menu
            // 
            this.ABBOnline_Menu.Name = "ABBOnline_Menu";
            this.ABBOnline_Menu.Size = new System.Drawing.Size(180, 22);
            this.ABBOnline_Menu.Text = "ABB Controller";
            this.ABBOnline_Menu.Click += new System.EventHandler(this.ABBOnline_Menu_Click);
            // 
            // Robox_RteEmulator_Menu
            // 
            this.Robox_RteEmulator_Menu.CheckOnClick = true;
            this.Robox_RteEmulator_Menu.Name = "Robox_RteEmulator_Menu";
            this.Robox_RteEmulator_Menu.Size = new System.Drawing.Size(180, 22);
            this.Robox_RteEmulator_Menu.Text = "Robox RTE Emulator";
            this.Robox_RteEmulator_Menu.Click += new System.EventHandler(this.Robox_RteEmulator_Menu_Click);
            // 
            // Robox_HmiEmulator_Menu
            // 
            this.Robox_HmiEmulator_Menu.CheckOnClick = true;
            this.Robox_HmiEmulator_Menu.Name = "Robox_HmiEmulator_Menu";
            this.Robox_HmiEmulator_Menu.Size = new System.Drawing.Size(180, 22);
            this.Robox_HmiEmulator_Menu.Text = "Robox HMI Emulator";
            this.Robox_HmiEmulator_Menu.Click += new System.EventHandler(this.Robox_HmiEmulator_Menu_Click);
            // 
            // monitorToolStripMenuItem
            // 
            this.monitorToolStripMenuItem.Name = "monitorToolStripMenuItem";
            this.monitorToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.monitorToolStripMenuItem.Text = "Monitor";
            this.monitorToolStripMenuItem.Click += new System.EventHandler(this.monitorToolStripMenuItem_Click);
            // 
            // Human_Menu
            // 
            this.Human_Menu.Name = "Human_Menu";
            this.Human_Menu.Size = new System.Drawing.Size(180, 22);
            this.Human_Menu.Text = "Worker";
            this.Human_Menu.Click += new System.EventHandler(this.Human_Menu_Click);
            // 
            // Menu_Clear_Parts
            // 
            this.Menu_Clear_Parts.Name = "Menu_Clear_Parts";
            this.Menu_Clear_Parts.Size = new System.Drawing.Size(180, 22);
            this.Menu_Clear_Parts.Text = "Clear Parts";
            this.Menu_Clear_Parts.Click += new System.EventHandler(this.Menu_Clear_Parts_Click);
            // 
            // Menu_Clear_Tools
            // 
            this.Menu_Clear_Tools.Name = "Menu_Clear_Tools";
            this.Menu_Clear_Tools.Size = new System.Drawing.Size(180, 22);
            this.Menu_Clear_Tools.Text = "Clear Tools";
            this.Menu_Clear_Tools.Click += new System.EventHandler(this.Menu_Clear_Tools_Click);
            // 
            // Selectable_Machine
            // 
            this.Selectable_Machine.Name = "Selectable_Machine";
            this.Selectable_Machine.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Machine.Text = "Selectable";
            this.Selectable_Machine.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // assignTask
            // 
            this.assignTask.Name = "assignTask";
            this.assignTask.Size = new System.Drawing.Size(180, 22);
            this.assignTask.Text = "Assign Task";
            this.assignTask.Click += new System.EventHandler(this.assignTask_Click);
            // 
            // Clone_Menu
            // 
            this.Clone_Menu.Name = "Clone_Menu";
            this.Clone_Menu.Size = new System.Drawing.Size(180, 22);
            this.Clone_Menu.Text = "Clone";
            this.Clone_Menu.Click += new System.EventHandler(this.Clone_Menu_Click);
            // 
            // MenuItem_ExportDmtFile
            // 
            this.MenuItem_ExportDmtFile.Name = "MenuItem_ExportDmtFile";
            this.MenuItem_ExportDmtFile.Size = new System.Drawing.Size(180, 22);
            this.MenuItem_ExportDmtFile.Text = "Export MTD File";
            this.MenuItem_ExportDmtFile.Click += new System.EventHandler(this.MenuItem_ExportDmtFile_Click);
            // 
            // deleteMachine
            // 
            this.deleteMachine.Name = "deleteMachine";
            this.deleteMachine.Size = new System.Drawing.Size(180, 22);
            this.deleteMachine.Text = "Delete";
            this.deleteMachine.Click += new System.EventHandler(this.deleteMachine_Click);
            // 
            // Axis_menu
            // 
            this.Axis_menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Del_AxisMenu});
            this.Axis_menu.Name = "Axis_menu";
            this.Axis_menu.Size = new System.Drawing.Size(181, 26);
            // 
            // Del_AxisMenu
            // 
            this.Del_AxisMenu.Name = "Del_AxisMenu";
            this.Del_AxisMenu.Size = new System.Drawing.Size(180, 22);
            this.Del_AxisMenu.Text = "Delete Axis";
            this.Del_AxisMenu.Click += new System.EventHandler(this.Del_AxisMenu_Click);
            // 
            // ConveyorMenu
            // 
            this.ConveyorMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearPartsToolStripMenuItem,
            this.Selectable_Conveyor,
            this.Clone_Conveyor,
            this.deleteConveyor});
            this.ConveyorMenu.Name = "ConveyorMenu";
            this.ConveyorMenu.Size = new System.Drawing.Size(181, 92);
            // 
            // clearPartsToolStripMenuItem
            // 
            this.clearPartsToolStripMenuItem.Name = "clearPartsToolStripMenuItem";
            this.clearPartsToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.clearPartsToolStripMenuItem.Text = "Clear Parts";
            this.clearPartsToolStripMenuItem.Click += new System.EventHandler(this.clearPartsToolStripMenuItem_Click);
            // 
            // Selectable_Conveyor
            // 
            this.Selectable_Conveyor.Name = "Selectable_Conveyor";
            this.Selectable_Conveyor.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Conveyor.Text = "Selectable";
            this.Selectable_Conveyor.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // Clone_Conveyor
            // 
            this.Clone_Conveyor.Name = "Clone_Conveyor";
            this.Clone_Conveyor.Size = new System.Drawing.Size(180, 22);
            this.Clone_Conveyor.Text = "Clone";
            this.Clone_Conveyor.Click += new System.EventHandler(this.Clone_Conveyor_Click);
            // 
            // deleteConveyor
            // 
            this.deleteConveyor.Name = "deleteConveyor";
            this.deleteConveyor.Size = new System.Drawing.Size(180, 22);
            this.deleteConveyor.Text = "Delete";
            this.deleteConveyor.Click += new System.EventHandler(this.deleteConveyor_Click);
            // 
            // AgvPathMenu
            // 
            this.AgvPathMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Selectable_AGVPath,
            this.deleteAgvPath});
            this.AgvPathMenu.Name = "AgvPathMenu";
            this.AgvPathMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Selectable_AGVPath
            // 
            this.Selectable_AGVPath.Name = "Selectable_AGVPath";
            this.Selectable_AGVPath.Size = new System.Drawing.Size(180, 22);
            this.Selectable_AGVPath.Text = "Selectable";
            this.Selectable_AGVPath.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deleteAgvPath
            // 
            this.deleteAgvPath.Name = "deleteAgvPath";
            this.deleteAgvPath.Size = new System.Drawing.Size(180, 22);
            this.deleteAgvPath.Text = "Delete";
            this.deleteAgvPath.Click += new System.EventHandler(this.deleteAgvPath_Click);
            // 
            // AgvMenu
            // 
            this.AgvMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Agv_Run,
            this.Agv_Stop_Menu,
            this.Agv_ClearChildren,
            this.Agv_World_Home,
            this.Selectable_AGV});
            this.AgvMenu.Name = "AgvMenu";
            this.AgvMenu.Size = new System.Drawing.Size(181, 114);
            // 
            // Agv_Run
            // 
            this.Agv_Run.Name = "Agv_Run";
            this.Agv_Run.Size = new System.Drawing.Size(180, 22);
            this.Agv_Run.Text = "Run";
            this.Agv_Run.Click += new System.EventHandler(this.Agv_Run_Click);
            // 
            // Agv_Stop_Menu
            // 
            this.Agv_Stop_Menu.Name = "Agv_Stop_Menu";
            this.Agv_Stop_Menu.Size = new System.Drawing.Size(180, 22);
            this.Agv_Stop_Menu.Text = "Stop";
            this.Agv_Stop_Menu.Click += new System.EventHandler(this.Agv_Stop_Click);
            // 
            // Agv_ClearChildren
            // 
            this.Agv_ClearChildren.Name = "Agv_ClearChildren";
            this.Agv_ClearChildren.Size = new System.Drawing.Size(180, 22);
            this.Agv_ClearChildren.Text = "Unload";
            this.Agv_ClearChildren.Click += new System.EventHandler(this.Agv_ClearChildren_Click);
            // 
            // Agv_World_Home
            // 
            this.Agv_World_Home.Name = "Agv_World_Home";
            this.Agv_World_Home.Size = new System.Drawing.Size(180, 22);
            this.Agv_World_Home.Text = "Home";
            this.Agv_World_Home.Click += new System.EventHandler(this.Agv_World_Home_Click);
            // 
            // Selectable_AGV
            // 
            this.Selectable_AGV.Name = "Selectable_AGV";
            this.Selectable_AGV.Size = new System.Drawing.Size(180, 22);
            this.Selectable_AGV.Text = "Selectable";
            this.Selectable_AGV.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // PnfMenu
            // 
            this.PnfMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Pnf_Run,
            this.Pnf_Stop,
            this.Menu_Pnf_Monitor,
            this.Menu_Pnf_Clear_Parts,
            this.Menu_Pnf_Clone,
            this.Selectable_PNF,
            this.deletePnfPath});
            this.PnfMenu.Name = "PnfMenu";
            this.PnfMenu.Size = new System.Drawing.Size(181, 158);
            // 
            // Pnf_Run
            // 
            this.Pnf_Run.Name = "Pnf_Run";
            this.Pnf_Run.Size = new System.Drawing.Size(180, 22);
            this.Pnf_Run.Text = "Run";
            this.Pnf_Run.Click += new System.EventHandler(this.Pnf_Run_Click);
            // 
            // Pnf_Stop
            // 
            this.Pnf_Stop.Name = "Pnf_Stop";
            this.Pnf_Stop.Size = new System.Drawing.Size(180, 22);
            this.Pnf_Stop.Text = "Stop";
            this.Pnf_Stop.Click += new System.EventHandler(this.Pnf_Stop_Click);
            // 
            // Menu_Pnf_Monitor
            // 
            this.Menu_Pnf_Monitor.Name = "Menu_Pnf_Monitor";
            this.Menu_Pnf_Monitor.Size = new System.Drawing.Size(180, 22);
            this.Menu_Pnf_Monitor.Text = "Monitor";
            this.Menu_Pnf_Monitor.Click += new System.EventHandler(this.Menu_Pnf_Monitor_Click);
            // 
            // Menu_Pnf_Clear_Parts
            // 
            this.Menu_Pnf_Clear_Parts.Name = "Menu_Pnf_Clear_Parts";
            this.Menu_Pnf_Clear_Parts.Size = new System.Drawing.Size(180, 22);
            this.Menu_Pnf_Clear_Parts.Text = "Clear Parts";
            this.Menu_Pnf_Clear_Parts.Click += new System.EventHandler(this.Menu_Pnf_Clear_Parts_Click);
            // 
            // Menu_Pnf_Clone
            // 
            this.Menu_Pnf_Clone.Name = "Menu_Pnf_Clone";
            this.Menu_Pnf_Clone.Size = new System.Drawing.Size(180, 22);
            this.Menu_Pnf_Clone.Text = "Clone";
            this.Menu_Pnf_Clone.Click += new System.EventHandler(this.Menu_Pnf_Clone_Click);
            // 
            // Selectable_PNF
            // 
            this.Selectable_PNF.Name = "Selectable_PNF";
            this.Selectable_PNF.Size = new System.Drawing.Size(180, 22);
            this.Selectable_PNF.Text = "Selectable";
            this.Selectable_PNF.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deletePnfPath
            // 
            this.deletePnfPath.Name = "deletePnfPath";
            this.deletePnfPath.Size = new System.Drawing.Size(180, 22);
            this.deletePnfPath.Text = "Delete";
            this.deletePnfPath.Click += new System.EventHandler(this.deletePnfPath_Click);
            // 
            // BufferMenu
            // 
            this.BufferMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Buffer_ClearPart,
            this.Clone_Buffer,
            this.Selectable_Buffer,
            this.deleteBuffer});
            this.BufferMenu.Name = "BufferMenu";
            this.BufferMenu.Size = new System.Drawing.Size(181, 92);
            // 
            // Buffer_ClearPart
            // 
            this.Buffer_ClearPart.Name = "Buffer_ClearPart";
            this.Buffer_ClearPart.Size = new System.Drawing.Size(180, 22);
            this.Buffer_ClearPart.Text = "Clear Parts";
            this.Buffer_ClearPart.Click += new System.EventHandler(this.Buffer_ClearPart_Click);
            // 
            // Clone_Buffer
            // 
            this.Clone_Buffer.Name = "Clone_Buffer";
            this.Clone_Buffer.Size = new System.Drawing.Size(180, 22);
            this.Clone_Buffer.Text = "Clone";
            this.Clone_Buffer.Click += new System.EventHandler(this.Clone_Buffer_Click);
            // 
            // Selectable_Buffer
            // 
            this.Selectable_Buffer.Name = "Selectable_Buffer";
            this.Selectable_Buffer.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Buffer.Text = "Selectable";
            this.Selectable_Buffer.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deleteBuffer
            // 
            this.deleteBuffer.Name = "deleteBuffer";
            this.deleteBuffer.Size = new System.Drawing.Size(180, 22);
            this.deleteBuffer.Text = "Delete";
            this.deleteBuffer.Click += new System.EventHandler(this.deleteBuffer_Click);
            // 
            // PieceMenu
            // 
            this.PieceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HomingPieceAnimate_Menu,
            this.BoundBoxVisible_Menu,
            this.Selectable_Piece,
            this.Selectable_PartList,
            this.deletePiece});
            this.PieceMenu.Name = "PieceMenu";
            this.PieceMenu.Size = new System.Drawing.Size(181, 114);
            // 
            // HomingPieceAnimate_Menu
            // 
            this.HomingPieceAnimate_Menu.Name = "HomingPieceAnimate_Menu";
            this.HomingPieceAnimate_Menu.Size = new System.Drawing.Size(180, 22);
            this.HomingPieceAnimate_Menu.Text = "Homing Animation";
            this.HomingPieceAnimate_Menu.Click += new System.EventHandler(this.HomingPieceAnimate_Menu_Click);
            // 
            // BoundBoxVisible_Menu
            // 
            this.BoundBoxVisible_Menu.CheckOnClick = true;
            this.BoundBoxVisible_Menu.Name = "BoundBoxVisible_Menu";
            this.BoundBoxVisible_Menu.Size = new System.Drawing.Size(180, 22);
            this.BoundBoxVisible_Menu.Text = "Show Bounding Box";
            this.BoundBoxVisible_Menu.Click += new System.EventHandler(this.BoundBoxVisible_Menu_Click);
            // 
            // Selectable_Piece
            // 
            this.Selectable_Piece.Name = "Selectable_Piece";
            this.Selectable_Piece.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Piece.Text = "Selectable";
            this.Selectable_Piece.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // Selectable_PartList
            // 
            this.Selectable_PartList.Name = "Selectable_PartList";
            this.Selectable_PartList.Size = new System.Drawing.Size(180, 22);
            this.Selectable_PartList.Text = "Parts Selectable";
            this.Selectable_PartList.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deletePiece
            // 
            this.deletePiece.Name = "deletePiece";
            this.deletePiece.Size = new System.Drawing.Size(180, 22);
            this.deletePiece.Text = "Delete";
            this.deletePiece.Click += new System.EventHandler(this.deletePiece_Click);
            // 
            // AccessoryMenu
            // 
            this.AccessoryMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Selectable_Accessory,
            this.deleteAccessory});
            this.AccessoryMenu.Name = "AccessoryMenu";
            this.AccessoryMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Selectable_Accessory
            // 
            this.Selectable_Accessory.Name = "Selectable_Accessory";
            this.Selectable_Accessory.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Accessory.Text = "Selectable";
            this.Selectable_Accessory.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deleteAccessory
            // 
            this.deleteAccessory.Name = "deleteAccessory";
            this.deleteAccessory.Size = new System.Drawing.Size(180, 22);
            this.deleteAccessory.Text = "Delete";
            this.deleteAccessory.Click += new System.EventHandler(this.deleteAccessory_Click);
            // 
            // PictureMenu
            // 
            this.PictureMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Selectable_Picture,
            this.deletePicture});
            this.PictureMenu.Name = "PictureMenu";
            this.PictureMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Selectable_Picture
            // 
            this.Selectable_Picture.Name = "Selectable_Picture";
            this.Selectable_Picture.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Picture.Text = "Selectable";
            this.Selectable_Picture.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deletePicture
            // 
            this.deletePicture.Name = "deletePicture";
            this.deletePicture.Size = new System.Drawing.Size(180, 22);
            this.deletePicture.Text = "Delete";
            this.deletePicture.Click += new System.EventHandler(this.deletePicture_Click);
            // 
            // FenceMenu
            // 
            this.FenceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Selectable_Fence,
            this.deleteFence});
            this.FenceMenu.Name = "FenceMenu";
            this.FenceMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Selectable_Fence
            // 
            this.Selectable_Fence.Name = "Selectable_Fence";
            this.Selectable_Fence.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Fence.Text = "Selectable";
            this.Selectable_Fence.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deleteFence
            // 
            this.deleteFence.Name = "deleteFence";
            this.deleteFence.Size = new System.Drawing.Size(180, 22);
            this.deleteFence.Text = "Delete";
            this.deleteFence.Click += new System.EventHandler(this.deleteFence_Click);
            // 
            // LightMenu
            // 
            this.LightMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Selectable_Light,
            this.deleteLightMenu});
            this.LightMenu.Name = "LightMenu";
            this.LightMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Selectable_Light
            // 
            this.Selectable_Light.Name = "Selectable_Light";
            this.Selectable_Light.Size = new System.Drawing.Size(180, 22);
            this.Selectable_Light.Text = "Selectable";
            this.Selectable_Light.Click += new System.EventHandler(this.Selectable_Picture_Click);
            // 
            // deleteLightMenu
            // 
            this.deleteLightMenu.Name = "deleteLightMenu";
            this.deleteLightMenu.Size = new System.Drawing.Size(180, 22);
            this.deleteLightMenu.Text = "Delete";
            this.deleteLightMenu.Click += new System.EventHandler(this.deleteLightMenu_Click);
            // 
            // TagGroupMenu
            // 
            this.TagGroupMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ClearTagGroup,
            this.RenameTagsOfTagGroup,
            this.RePositionTagOfTagGroup,
            this.deleteTagGroup});
            this.TagGroupMenu.Name = "TagGroupMenu";
            this.TagGroupMenu.Size = new System.Drawing.Size(181, 92);
            // 
            // ClearTagGroup
            // 
            this.ClearTagGroup.Name = "ClearTagGroup";
            this.ClearTagGroup.Size = new System.Drawing.Size(180, 22);
            this.ClearTagGroup.Text = "Clear Tags";
            this.ClearTagGroup.Click += new System.EventHandler(this.ClearTagGroup_Click);
            // 
            // RenameTagsOfTagGroup
            // 
            this.RenameTagsOfTagGroup.Name = "RenameTagsOfTagGroup";
            this.RenameTagsOfTagGroup.Size = new System.Drawing.Size(180, 22);
            this.RenameTagsOfTagGroup.Text = "Rename Tags";
            this.RenameTagsOfTagGroup.Click += new System.EventHandler(this.RenameTagsOfTagGroup_Click);
            // 
            // RePositionTagOfTagGroup
            // 
            this.RePositionTagOfTagGroup.Name = "RePositionTagOfTagGroup";
            this.RePositionTagOfTagGroup.Size = new System.Drawing.Size(180, 22);
            this.RePositionTagOfTagGroup.Text = "Reposition Tag";
            this.RePositionTagOfTagGroup.Click += new System.EventHandler(this.RePositionTagOfTagGroup_Click);
            // 
            // deleteTagGroup
            // 
            this.deleteTagGroup.Name = "deleteTagGroup";
            this.deleteTagGroup.Size = new System.Drawing.Size(180, 22);
            this.deleteTagGroup.Text = "Delete";
            this.deleteTagGroup.Click += new System.EventHandler(this.deleteTagGroup_Click);
            // 
            // TaskMenu
            // 
            this.TaskMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Clear_Taskunits,
            this.Delete_Task});
            this.TaskMenu.Name = "TaskMenu";
            this.TaskMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Clear_Taskunits
            // 
            this.Clear_Taskunits.Name = "Clear_Taskunits";
            this.Clear_Taskunits.Size = new System.Drawing.Size(180, 22);
            this.Clear_Taskunits.Text = "Clear Task Units";
            this.Clear_Taskunits.Click += new System.EventHandler(this.Clear_Taskunits_Click);
            // 
            // Delete_Task
            // 
            this.Delete_Task.Name = "Delete_Task";
            this.Delete_Task.Size = new System.Drawing.Size(180, 22);
            this.Delete_Task.Text = "Delete";
            this.Delete_Task.Click += new System.EventHandler(this.Delete_Task_Click);
            // 
            // TcpMenu
            // 
            this.TcpMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.SetTcp,
            this.Tcp_Name,
            this.TranslateTcp,
            this.TCP_Set_StackPoint,
            this.deleteTcp});
            this.TcpMenu.Name = "TcpMenu";
            this.TcpMenu.Size = new System.Drawing.Size(181, 114);
            // 
            // SetTcp
            // 
            this.SetTcp.Name = "SetTcp";
            this.SetTcp.Size = new System.Drawing.Size(180, 22);
            this.SetTcp.Text = "Settings";
            this.SetTcp.Click += new System.EventHandler(this.SetTcp_Click);
            // 
            // Tcp_Name
            // 
            this.Tcp_Name.Name = "Tcp_Name";
            this.Tcp_Name.Size = new System.Drawing.Size(180, 22);
            this.Tcp_Name.Text = "Rename";
            this.Tcp_Name.Click += new System.EventHandler(this.Tcp_Name_Click);
            // 
            // TranslateTcp
            // 
            this.TranslateTcp.Name = "TranslateTcp";
            this.TranslateTcp.Size = new System.Drawing.Size(180, 22);
            this.TranslateTcp.Text = "Move";
            this.TranslateTcp.Click += new System.EventHandler(this.TranslateTcp_Click);
            // 
            // TCP_Set_StackPoint
            // 
            this.TCP_Set_StackPoint.Name = "TCP_Set_StackPoint";
            this.TCP_Set_StackPoint.Size = new System.Drawing.Size(180, 22);
            this.TCP_Set_StackPoint.Text = "Make Stack Point";
            this.TCP_Set_StackPoint.Click += new System.EventHandler(this.TCP_Set_StackPoint_Click);
            // 
            // deleteTcp
            // 
            this.deleteTcp.Name = "deleteTcp";
            this.deleteTcp.Size = new System.Drawing.Size(180, 22);
            this.deleteTcp.Text = "Delete";
            this.deleteTcp.Click += new System.EventHandler(this.deleteTcp_Click);
            // 
            // StackMenu
            // 
            this.StackMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Translate_Stack,
            this.Delete_Stack_Menu});
            this.StackMenu.Name = "StackMenu";
            this.StackMenu.Size = new System.Drawing.Size(181, 48);
            // 
            // Translate_Stack
            // 
            this.Translate_Stack.Name = "Translate_Stack";
            this.Translate_Stack.Size = new System.Drawing.Size(180, 22);
            this.Translate_Stack.Text = "Move";
            this.Translate_Stack.Click += new System.EventHandler(this.Translate_Stack_Click);
            // 
            // Delete_Stack_Menu
            // 
            this.Delete_Stack_Menu.Name = "Delete_Stack_Menu";
            this.Delete_Stack_Menu.Size = new System.Drawing.Size(180, 22);
            this.Delete_Stack_Menu.Text = "Delete";
            this.Delete_Stack_Menu.Click += new System.EventHandler(this.Delete_Stack_Menu_Click);
            // 
            // UserCoorMenu
            // 
            this.UserCoorMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteUserCoor});
            this.UserCoorMenu.Name = "UserCoorMenu";
            this.UserCoorMenu.Size = new System.Drawing.Size(181, 26);
            // 
            // deleteUserCoor
            // 
            this.deleteUserCoor.Name = "deleteUserCoor";
            this.deleteUserCoor.Size = new System.Drawing.Size(180, 22);
            this.deleteUserCoor.Text = "Delete";
            this.deleteUserCoor.Click += new System.EventHandler(this.deleteUserCoor_Click);
            // 
            // Main_ContextMenu
            // 
            this.Main_ContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_EntityMove,
            this.Menu_EntityDefinition,
            this.Prompt_CoordinateShow,
            this.Prompt_CoordinateZero,
            this.Menu_Select,
            this.Menu_Display,
            this.ToolMenu_ZoomScreen,
            this.ToolMenu_ClearDimension,
            this.ToolMenu_ClearWeldSeam});
            this.Main_ContextMenu.Name = "Main_ContextMenu";
            this.Main_ContextMenu.Size = new System.Drawing.Size(181, 202);
            // 
            // Menu_EntityMove
            // 
            this.Menu_EntityMove.Name = "Menu_EntityMove";
            this.Menu_EntityMove.Size = new System.Drawing.Size(180, 22);
            this.Menu_EntityMove.Text = "Move";
            this.Menu_EntityMove.Click += new System.EventHandler(this.Menu_EntityMove_Click);
            // 
            // Menu_EntityDefinition
            // 
            this.Menu_EntityDefinition.Name = "Menu_EntityDefinition";
            this.Menu_EntityDefinition.Size = new System.Drawing.Size(180, 22);
            this.Menu_EntityDefinition.Text = "Definition";
            this.Menu_EntityDefinition.Click += new System.EventHandler(this.Menu_EntityDefinition_Click);
            // 
            // Prompt_CoordinateShow
            // 
            this.Prompt_CoordinateShow.Name = "Prompt_CoordinateShow";
            this.Prompt_CoordinateShow.Size = new System.Drawing.Size(180, 22);
            this.Prompt_CoordinateShow.Text = "Show Compass";
            this.Prompt_CoordinateShow.Click += new System.EventHandler(this.Prompt_CoordinateShow_Click);
            // 
            // Prompt_CoordinateZero
            // 
            this.Prompt_CoordinateZero.Name = "Prompt_CoordinateZero";
            this.Prompt_CoordinateZero.Size = new System.Drawing.Size(180, 22);
            this.Prompt_CoordinateZero.Text = "Home Compass";
            this.Prompt_CoordinateZero.Click += new System.EventHandler(this.Prompt_CoordinateZero_Click);
            // 
            // Menu_Select
            // 
            this.Menu_Select.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Select_None,
            this.Menu_Select_ByPick,
            this.Menu_Select_ByBox,
            this.Menu_Select_ByDynamic});
            this.Menu_Select.Name = "Menu_Select";
            this.Menu_Select.Size = new System.Drawing.Size(180, 22);
            this.Menu_Select.Text = "Selection";
            // 
            // Menu_Select_None
            // 
            this.Menu_Select_None.Name = "Menu_Select_None";
            this.Menu_Select_None.Size = new System.Drawing.Size(180, 22);
            this.Menu_Select_None.Text = "None";
            this.Menu_Select_None.Click += new System.EventHandler(this.Menu_Select_None_Click);
            // 
            // Menu_Select_ByPick
            // 
            this.Menu_Select_ByPick.Name = "Menu_Select_ByPick";
            this.Menu_Select_ByPick.Size = new System.Drawing.Size(180, 22);
            this.Menu_Select_ByPick.Text = "By Pick";
            this.Menu_Select_ByPick.Click += new System.EventHandler(this.Menu_Select_ByPick_Click);
            // 
            // Menu_Select_ByBox
            // 
            this.Menu_Select_ByBox.Name = "Menu_Select_ByBox";
            this.Menu_Select_ByBox.Size = new System.Drawing.Size(180, 22);
            this.Menu_Select_ByBox.Text = "By Box";
            this.Menu_Select_ByBox.Click += new System.EventHandler(this.Menu_Select_ByBox_Click);
            // 
            // Menu_Select_ByDynamic
            // 
            this.Menu_Select_ByDynamic.Name = "Menu_Select_ByDynamic";
            this.Menu_Select_ByDynamic.Size = new System.Drawing.Size(180, 22);
            this.Menu_Select_ByDynamic.Text = "Dynamic";
            this.Menu_Select_ByDynamic.Click += new System.EventHandler(this.Menu_Select_ByDynamic_Click);
            // 
            // Menu_Display
            // 
            this.Menu_Display.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Display_Shader,
            this.Menu_Display_Wire,
            this.Menu_Display_Render,
            this.Menu_Display_HiddenLine,
            this.Menu_Display_Flat,
            this.Menu_Display_BoundingBox});
            this.Menu_Display.Name = "Menu_Display";
            this.Menu_Display.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display.Text = "Display";
            // 
            // Menu_Display_Shader
            // 
            this.Menu_Display_Shader.Name = "Menu_Display_Shader";
            this.Menu_Display_Shader.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_Shader.Text = "Shaded";
            this.Menu_Display_Shader.Click += new System.EventHandler(this.Menu_Display_Shader_Click);
            // 
            // Menu_Display_Wire
            // 
            this.Menu_Display_Wire.Name = "Menu_Display_Wire";
            this.Menu_Display_Wire.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_Wire.Text = "Wire Frame";
            this.Menu_Display_Wire.Click += new System.EventHandler(this.Menu_Display_Wire_Click);
            // 
            // Menu_Display_Render
            // 
            this.Menu_Display_Render.Name = "Menu_Display_Render";
            this.Menu_Display_Render.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_Render.Text = "Rendered";
            this.Menu_Display_Render.Click += new System.EventHandler(this.Menu_Display_Render_Click);
            // 
            // Menu_Display_HiddenLine
            // 
            this.Menu_Display_HiddenLine.Name = "Menu_Display_HiddenLine";
            this.Menu_Display_HiddenLine.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_HiddenLine.Text = "Hidden Lines";
            this.Menu_Display_HiddenLine.Click += new System.EventHandler(this.Menu_Display_HiddenLine_Click);
            // 
            // Menu_Display_Flat
            // 
            this.Menu_Display_Flat.Name = "Menu_Display_Flat";
            this.Menu_Display_Flat.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_Flat.Text = "Flat Lines";
            this.Menu_Display_Flat.Click += new System.EventHandler(this.Menu_Display_Flat_Click);
            // 
            // Menu_Display_BoundingBox
            // 
            this.Menu_Display_BoundingBox.Name = "Menu_Display_BoundingBox";
            this.Menu_Display_BoundingBox.Size = new System.Drawing.Size(180, 22);
            this.Menu_Display_BoundingBox.Text = "BoundingBox";
            this.Menu_Display_BoundingBox.Click += new System.EventHandler(this.Menu_Display_BoundingBox_Click);
            // 
            // ToolMenu_ZoomScreen
            // 
            this.ToolMenu_ZoomScreen.Name = "ToolMenu_ZoomScreen";
            this.ToolMenu_ZoomScreen.Size = new System.Drawing.Size(180, 22);
            this.ToolMenu_ZoomScreen.Text = "Full Screen";
            this.ToolMenu_ZoomScreen.Click += new System.EventHandler(this.ToolMenu_ZoomScreen_Click);
            // 
            // ToolMenu_ClearDimension
            // 
            this.ToolMenu_ClearDimension.Name = "ToolMenu_ClearDimension";
            this.ToolMenu_ClearDimension.Size = new System.Drawing.Size(180, 22);
            this.ToolMenu_ClearDimension.Text = "Clear Dimensions";
            this.ToolMenu_ClearDimension.Click += new System.EventHandler(this.ToolMenu_ClearDimension_Click);
            // 
            // ToolMenu_ClearWeldSeam
            // 
            this.ToolMenu_ClearWeldSeam.Name = "ToolMenu_ClearWeldSeam";
            this.ToolMenu_ClearWeldSeam.Size = new System.Drawing.Size(180, 22);
            this.ToolMenu_ClearWeldSeam.Text = "Clear Weld Seams";
            this.ToolMenu_ClearWeldSeam.Click += new System.EventHandler(this.ToolMenu_ClearWeldSeam_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Prompt_Information});
            this.statusStrip.Location = new System.Drawing.Point(0, 778);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(1280, 22);
            this.statusStrip.TabIndex = 3;
            // 
            // Prompt_Information
            // 
            this.Prompt_Information.Name = "Prompt_Information";
            this.Prompt_Information.Size = new System.Drawing.Size(1265, 17);
            this.Prompt_Information.Spring = true;
            this.Prompt_Information.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer_Middle
            // 
            this.splitContainer_Middle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Middle.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer_Middle.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Middle.Name = "splitContainer_Middle";
            // 
            // splitContainer_Middle.Panel1
            // 
            this.splitContainer_Middle.Panel1.Controls.Add(this.navBarControl_Resource);
            // 
            // splitContainer_Middle.Panel2
            // 
            this.splitContainer_Middle.Panel2.Controls.Add(this.splitContainer_User);
            this.splitContainer_Middle.Size = new System.Drawing.Size(1280, 706);
            this.splitContainer_Middle.SplitterDistance = 320;
            this.splitContainer_Middle.TabIndex = 0;
            // 
            // navBarControl_Resource
            // 
            this.navBarControl_Resource.ActiveGroup = this.navBarGroup_Resource;
            this.navBarControl_Resource.Controls.Add(this.navBarGroupControlContainer_Resource);
            this.navBarControl_Resource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl_Resource.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup_Resource});
            this.navBarControl_Resource.Location = new System.Drawing.Point(0, 0);
            this.navBarControl_Resource.Name = "navBarControl_Resource";
            this.navBarControl_Resource.Size = new System.Drawing.Size(320, 706);
            this.navBarControl_Resource.TabIndex = 0;
            this.navBarControl_Resource.NavPaneStateChanged += new System.EventHandler(this.navBarControl_Resource_NavPaneStateChanged);
            // 
            // navBarGroupControlContainer_Resource
            // 
            this.navBarGroupControlContainer_Resource.Name = "navBarGroupControlContainer_Resource";
            this.navBarGroupControlContainer_Resource.Size = new System.Drawing.Size(300, 640);
            this.navBarGroupControlContainer_Resource.TabIndex = 0;
            // 
            // navBarGroup_Resource
            // 
            this.navBarGroup_Resource.Caption = "Resource";
            this.navBarGroup_Resource.ControlContainer = this.navBarGroupControlContainer_Resource;
            this.navBarGroup_Resource.Expanded = true;
            this.navBarGroup_Resource.GroupClientHeight = 640;
            this.navBarGroup_Resource.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_Resource.Name = "navBarGroup_Resource";
            this.navBarGroupControlContainer_Resource.Controls.Add(this.splitContainer_Resource);
            // 
            // splitContainer_Resource
            // 
            this.splitContainer_Resource.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Resource.FixedPanel = System.Windows.Forms.FixedPanel.None;
            this.splitContainer_Resource.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Resource.Name = "splitContainer_Resource";
            this.splitContainer_Resource.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Resource.Panel1
            // 
            this.splitContainer_Resource.Panel1.Controls.Add(this.treeView_World);
            // 
            // splitContainer_Resource.Panel2
            // 
            this.splitContainer_Resource.Panel2.Controls.Add(this.propertyGrid1);
            this.splitContainer_Resource.Size = new System.Drawing.Size(300, 640);
            this.splitContainer_Resource.SplitterDistance = 380;
            this.splitContainer_Resource.TabIndex = 0;
            this.splitContainer_Resource.Panel2.Controls.Add(this.panel_ProjectNote);
            // 
            // treeView_World
            // 
            this.treeView_World.AllowDrop = true;
            this.treeView_World.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView_World.HideSelection = false;
            this.treeView_World.ImageList = this.imageList_World;
            this.treeView_World.Location = new System.Drawing.Point(0, 0);
            this.treeView_World.Name = "treeView_World";
            this.treeView_World.Size = new System.Drawing.Size(300, 380);
            this.treeView_World.TabIndex = 0;
            this.treeView_World.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.treeView_World_ItemDrag);
            this.treeView_World.DragDrop += new System.Windows.Forms.DragEventHandler(this.treeView_World_DragDrop);
            this.treeView_World.DragEnter += new System.Windows.Forms.DragEventHandler(this.treeView_World_DragEnter);
            this.treeView_World.DragOver += new System.Windows.Forms.DragEventHandler(this.treeView_World_DragOver);
            this.treeView_World.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_World_KeyDown);
            this.treeView_World.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeView_World_MouseDoubleClick);
            this.treeView_World.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeView_World_MouseDown);
            // 
            // imageList_World
            // 
            this.imageList_World.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList_World.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList_World.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // propertyGrid1
            // 
            this.propertyGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyGrid1.Location = new System.Drawing.Point(0, 0);
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.Size = new System.Drawing.Size(300, 256);
            this.propertyGrid1.TabIndex = 0;
            // 
            // panel_ProjectNote
            // 
            this.panel_ProjectNote.Controls.Add(this.VR_Note);
            this.panel_ProjectNote.Controls.Add(this.VR_Time);
            this.panel_ProjectNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel_ProjectNote.Location = new System.Drawing.Point(0, 166);
            this.panel_ProjectNote.Name = "panel_ProjectNote";
            this.panel_ProjectNote.Size = new System.Drawing.Size(300, 90);
            this.panel_ProjectNote.TabIndex = 1;
            // 
            // VR_Note
            // 
            this.VR_Note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.VR_Note.Location = new System.Drawing.Point(0, 21);
            this.VR_Note.Multiline = true;
            this.VR_Note.Name = "VR_Note";
            this.VR_Note.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.VR_Note.Size = new System.Drawing.Size(300, 69);
            this.VR_Note.TabIndex = 1;
            // 
            // VR_Time
            // 
            this.VR_Time.Dock = System.Windows.Forms.DockStyle.Top;
            this.VR_Time.Location = new System.Drawing.Point(0, 0);
            this.VR_Time.Name = "VR_Time";
            this.VR_Time.ReadOnly = true;
            this.VR_Time.Size = new System.Drawing.Size(300, 21);
            this.VR_Time.TabIndex = 0;
            // 
            // splitContainer_User
            // 
            this.splitContainer_User.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_User.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer_User.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_User.Name = "splitContainer_User";
            // 
            // splitContainer_User.Panel1
            // 
            this.splitContainer_User.Panel1.Controls.Add(this.splitContainer_Center);
            // 
            // splitContainer_User.Panel2
            // 
            this.splitContainer_User.Panel2.Controls.Add(this.navBarControl);
            this.splitContainer_User.Size = new System.Drawing.Size(956, 706);
            this.splitContainer_User.SplitterDistance = 632;
            this.splitContainer_User.TabIndex = 0;
            // 
            // splitContainer_Center
            // 
            this.splitContainer_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer_Center.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer_Center.Location = new System.Drawing.Point(0, 0);
            this.splitContainer_Center.Name = "splitContainer_Center";
            this.splitContainer_Center.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer_Center.Panel1
            // 
            this.splitContainer_Center.Panel1.Controls.Add(this.tabPage_Center);
            // 
            // splitContainer_Center.Panel2
            // 
            this.splitContainer_Center.Panel2.Controls.Add(this.navBarControl_Bottom);
            this.splitContainer_Center.Size = new System.Drawing.Size(632, 706);
            this.splitContainer_Center.SplitterDistance = 442;
            this.splitContainer_Center.TabIndex = 0;
            // 
            // tabPage_Center
            // 
            this.tabPage_Center.Controls.Add(this.tabPage_3DPage);
            this.tabPage_Center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabPage_Center.Location = new System.Drawing.Point(0, 0);
            this.tabPage_Center.Name = "tabPage_Center";
            this.tabPage_Center.SelectedIndex = 0;
            this.tabPage_Center.Size = new System.Drawing.Size(632, 442);
            this.tabPage_Center.TabIndex = 0;
            // 
            // tabPage_3DPage
            // 
            this.tabPage_3DPage.Controls.Add(this.comboBox_PtKind);
            this.tabPage_3DPage.Controls.Add(this.label_View_Tag_Type);
            this.tabPage_3DPage.Controls.Add(this.comboBoxEdit_XDirection);
            this.tabPage_3DPage.Controls.Add(this.label_View_X);
            this.tabPage_3DPage.Controls.Add(this.comboBoxEdit_ZDirection);
            this.tabPage_3DPage.Controls.Add(this.label_View_Z);
            this.tabPage_3DPage.Controls.Add(this.Loop_Rotate_A);
            this.tabPage_3DPage.Controls.Add(this.comboBoxEdit_Rotate_Around);
            this.tabPage_3DPage.Controls.Add(this.viewportLayout1);
            this.tabPage_3DPage.Location = new System.Drawing.Point(4, 23);
            this.tabPage_3DPage.Name = "tabPage_3DPage";
            this.tabPage_3DPage.Size = new System.Drawing.Size(624, 415);
            this.tabPage_3DPage.TabIndex = 0;
            this.tabPage_3DPage.Text = "3D";
            this.tabPage_3DPage.UseVisualStyleBackColor = true;
            // 
            // viewportLayout1
            // 
            this.viewportLayout1.AllowDrop = true;
            this.viewportLayout1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.viewportLayout1.Location = new System.Drawing.Point(0, 0);
            this.viewportLayout1.Name = "viewportLayout1";
            this.viewportLayout1.Size = new System.Drawing.Size(624, 415);
            this.viewportLayout1.TabIndex = 0;
            this.viewportLayout1.ToolBar = new devDept.Eyeshot.ToolBar(devDept.Eyeshot.ToolBar.positionType.HorizontalTopCenter, true, new devDept.Eyeshot.ToolBarButton[] {
            new devDept.Eyeshot.HomeToolBarButton("Home", devDept.Eyeshot.ToolBarButton.styleType.PushButton, true),
            new devDept.Eyeshot.MagnifyingGlassToolBarButton("Magnifying Glass", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ZoomWindowToolBarButton("Zoom Window", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ZoomToolBarButton("Zoom", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.PanToolBarButton("Pan", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.RotateToolBarButton("Rotate", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ZoomFitToolBarButton("Zoom Fit", devDept.Eyeshot.ToolBarButton.styleType.PushButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "ClippingPlane", "Clipping plane", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "Simulation", "Simulation on/off", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "Projection", "Perspective / orthographic", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "SurfaceCenter", "Pick face center", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "OnSurface", "Pick point on face", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "OnEdge", "Pick point on edge", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "MidEdge", "Pick edge midpoint", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "EndEdge", "Pick edge end point", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "ArcCenter", "Pick arc center", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "FaceUV", "Pick face UV point", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "TwoPointMid", "Midpoint of two compasses", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "ThreePoint", "Frame of three compasses", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "ThreePointCenter", "Center of three compasses", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true),
            new devDept.Eyeshot.ToolBarButton(null, "Measurement", "Measure", devDept.Eyeshot.ToolBarButton.styleType.ToggleButton, true)});
            this.viewportLayout1.CameraMoveBegin += this.viewportLayout1_CameraMoveBegin;
            this.viewportLayout1.CameraMoveEnd += this.viewportLayout1_CameraMoveEnd;
            this.viewportLayout1.SelectionChanged += this.viewportLayout1_SelectionChanged;
            this.viewportLayout1.WorkCompleted += this.viewportLayout1_WorkCompleted;
            this.viewportLayout1.Click += new System.EventHandler(this.viewportLayout1_Click);
            this.viewportLayout1.DragEnter += new System.Windows.Forms.DragEventHandler(this.viewportLayout1_DragEnter);
            this.viewportLayout1.DoubleClick += new System.EventHandler(this.viewportLayout1_DoubleClick);
            this.viewportLayout1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.viewportLayout1_KeyDown);
            this.viewportLayout1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.viewportLayout1_KeyUp);
            this.viewportLayout1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.viewportLayout1_MouseMove);
            this.viewportLayout1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.viewportLayout1_MouseUp);
            // 
            // comboBox_PtKind
            // 
            this.comboBox_PtKind.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_PtKind.Items.AddRange(new object[] {
            "Line",
            "Circular",
            "Change",
            "TCP MovJ"});
            this.comboBox_PtKind.Location = new System.Drawing.Point(544, 415);
            this.comboBox_PtKind.Name = "comboBox_PtKind";
            this.comboBox_PtKind.Size = new System.Drawing.Size(75, 22);
            this.comboBox_PtKind.TabIndex = 8;
            this.comboBox_PtKind.SelectedIndexChanged += new System.EventHandler(this.comboBox_PtKind_SelectedIndexChanged);
            // 
            // label_View_Tag_Type
            // 
            this.label_View_Tag_Type.Location = new System.Drawing.Point(509, 418);
            this.label_View_Tag_Type.Name = "label_View_Tag_Type";
            this.label_View_Tag_Type.Size = new System.Drawing.Size(30, 14);
            this.label_View_Tag_Type.TabIndex = 7;
            this.label_View_Tag_Type.Text = "Type";
            // 
            // comboBoxEdit_XDirection
            // 
            this.comboBoxEdit_XDirection.EditValue = "OldX";
            this.comboBoxEdit_XDirection.Location = new System.Drawing.Point(424, 415);
            this.comboBoxEdit_XDirection.Name = "comboBoxEdit_XDirection";
            this.comboBoxEdit_XDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_XDirection.Properties.Items.AddRange(new object[] {
            "OldX",
            "WorldX",
            "WorldXReverse",
            "WorldY",
            "WorldYReverse",
            "WorldZ",
            "WorldZReverse"});
            this.comboBoxEdit_XDirection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_XDirection.Size = new System.Drawing.Size(80, 20);
            this.comboBoxEdit_XDirection.TabIndex = 6;
            this.comboBoxEdit_XDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_XDirection_SelectedIndexChanged);
            // 
            // label_View_X
            // 
            this.label_View_X.Location = new System.Drawing.Point(404, 418);
            this.label_View_X.Name = "label_View_X";
            this.label_View_X.Size = new System.Drawing.Size(30, 14);
            this.label_View_X.TabIndex = 5;
            this.label_View_X.Text = "X";
            // 
            // comboBoxEdit_ZDirection
            // 
            this.comboBoxEdit_ZDirection.EditValue = "OldZ";
            this.comboBoxEdit_ZDirection.Location = new System.Drawing.Point(324, 415);
            this.comboBoxEdit_ZDirection.Name = "comboBoxEdit_ZDirection";
            this.comboBoxEdit_ZDirection.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_ZDirection.Properties.Items.AddRange(new object[] {
            "OldZ",
            "OldZReverse",
            "WorldX",
            "WorldXReverse",
            "WorldY",
            "WorldYReverse",
            "WorldZ",
            "WorldZReverse",
            "SP_AngleX_World_X",
            "SP_AngleX_World_X_Reverse",
            "SP_AngleX_World_Y",
            "SP_AngleX_World_Y_Reverse",
            "SP_AngleX_World_Z",
            "SP_AngleX_World_Z_Reverse"});
            this.comboBoxEdit_ZDirection.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_ZDirection.Size = new System.Drawing.Size(80, 20);
            this.comboBoxEdit_ZDirection.TabIndex = 4;
            this.comboBoxEdit_ZDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_ZDirection_SelectedIndexChanged);
            // 
            // label_View_Z
            // 
            this.label_View_Z.Location = new System.Drawing.Point(304, 418);
            this.label_View_Z.Name = "label_View_Z";
            this.label_View_Z.Size = new System.Drawing.Size(30, 14);
            this.label_View_Z.TabIndex = 3;
            this.label_View_Z.Text = "Z";
            // 
            // Loop_Rotate_A
            // 
            this.Loop_Rotate_A.Location = new System.Drawing.Point(244, 415);
            this.Loop_Rotate_A.Name = "Loop_Rotate_A";
            this.Loop_Rotate_A.Size = new System.Drawing.Size(55, 21);
            this.Loop_Rotate_A.TabIndex = 2;
            this.Loop_Rotate_A.Text = "0";
            this.Loop_Rotate_A.TextChanged += new System.EventHandler(this.Loop_Rotate_A_TextChanged);
            this.Loop_Rotate_A.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Loop_Rotate_A_KeyPress);
            // 
            // comboBoxEdit_Rotate_Around
            // 
            this.comboBoxEdit_Rotate_Around.EditValue = "X";
            this.comboBoxEdit_Rotate_Around.Location = new System.Drawing.Point(194, 415);
            this.comboBoxEdit_Rotate_Around.Name = "comboBoxEdit_Rotate_Around";
            this.comboBoxEdit_Rotate_Around.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_Rotate_Around.Properties.Items.AddRange(new object[] {
            "X",
            "Y",
            "Z"});
            this.comboBoxEdit_Rotate_Around.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEdit_Rotate_Around.Size = new System.Drawing.Size(48, 20);
            this.comboBoxEdit_Rotate_Around.TabIndex = 1;
            this.comboBoxEdit_Rotate_Around.SelectedIndexChanged += new System.EventHandler(this.comboBoxEdit_Rotate_Around_SelectedIndexChanged);
            // 
            // navBarControl_Bottom
            // 
            this.navBarControl_Bottom.ActiveGroup = this.navBarGroup_Information;
            this.navBarControl_Bottom.Controls.Add(this.navBarGroupControlContainer_Information);
            this.navBarControl_Bottom.Controls.Add(this.navBarGroupControlContainer_VRFlow);
            this.navBarControl_Bottom.Controls.Add(this.navBarGroupControlContainer_MachineTask);
            this.navBarControl_Bottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl_Bottom.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup_Information,
            this.navBarGroup_VR_Flow,
            this.navBarGroup_MachineTask});
            this.navBarControl_Bottom.Location = new System.Drawing.Point(0, 0);
            this.navBarControl_Bottom.Name = "navBarControl_Bottom";
            this.navBarControl_Bottom.Size = new System.Drawing.Size(632, 260);
            this.navBarControl_Bottom.TabIndex = 0;
            this.navBarControl_Bottom.ActiveGroupChanged += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this.navBarControl_Bottom_ActiveGroupChanged);
            this.navBarControl_Bottom.NavPaneStateChanged += new System.EventHandler(this.navBarControl_Bottom_NavPaneStateChanged);
            // 
            // navBarGroupControlContainer_Information
            // 
            this.navBarGroupControlContainer_Information.Name = "navBarGroupControlContainer_Information";
            this.navBarGroupControlContainer_Information.Size = new System.Drawing.Size(300, 230);
            this.navBarGroupControlContainer_Information.TabIndex = 0;
            // 
            // navBarGroup_Information
            // 
            this.navBarGroup_Information.Caption = "Information";
            this.navBarGroup_Information.ControlContainer = this.navBarGroupControlContainer_Information;
            this.navBarGroup_Information.Expanded = true;
            this.navBarGroup_Information.GroupClientHeight = 230;
            this.navBarGroup_Information.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_Information.Name = "navBarGroup_Information";
            // 
            // navBarGroupControlContainer_VRFlow
            // 
            this.navBarGroupControlContainer_VRFlow.Name = "navBarGroupControlContainer_VRFlow";
            this.navBarGroupControlContainer_VRFlow.Size = new System.Drawing.Size(300, 230);
            this.navBarGroupControlContainer_VRFlow.TabIndex = 0;
            // 
            // navBarGroup_VR_Flow
            // 
            this.navBarGroup_VR_Flow.Caption = "VR-Flow";
            this.navBarGroup_VR_Flow.ControlContainer = this.navBarGroupControlContainer_VRFlow;
            this.navBarGroup_VR_Flow.GroupClientHeight = 230;
            this.navBarGroup_VR_Flow.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_VR_Flow.Name = "navBarGroup_VR_Flow";
            // 
            // navBarGroupControlContainer_MachineTask
            // 
            this.navBarGroupControlContainer_MachineTask.Name = "navBarGroupControlContainer_MachineTask";
            this.navBarGroupControlContainer_MachineTask.Size = new System.Drawing.Size(300, 230);
            this.navBarGroupControlContainer_MachineTask.TabIndex = 0;
            // 
            // navBarGroup_MachineTask
            // 
            this.navBarGroup_MachineTask.Caption = "Machine Task";
            this.navBarGroup_MachineTask.ControlContainer = this.navBarGroupControlContainer_MachineTask;
            this.navBarGroup_MachineTask.GroupClientHeight = 230;
            this.navBarGroup_MachineTask.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_MachineTask.Name = "navBarGroup_MachineTask";
            // 
            // navBarControl
            // 
            this.navBarControl.ActiveGroup = this.navBarGroup_Manipulator;
            this.navBarControl.Controls.Add(this.navBarGroupControlContainer_Robox);
            this.navBarControl.Controls.Add(this.navBarGroupControlContainer_MotionLinks);
            this.navBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.navBarControl.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarGroup_Manipulator,
            this.navBarGroup_MotionLinks});
            this.navBarControl.Location = new System.Drawing.Point(0, 0);
            this.navBarControl.Name = "navBarControl";
            this.navBarControl.Size = new System.Drawing.Size(320, 706);
            this.navBarControl.TabIndex = 0;
            this.navBarControl.NavPaneStateChanged += new System.EventHandler(this.navBarControl_NavPaneStateChanged);
            // 
            // navBarGroupControlContainer_Robox
            // 
            this.navBarGroupControlContainer_Robox.Name = "navBarGroupControlContainer_Robox";
            this.navBarGroupControlContainer_Robox.Size = new System.Drawing.Size(300, 640);
            this.navBarGroupControlContainer_Robox.TabIndex = 0;
            // 
            // navBarGroup_Manipulator
            // 
            this.navBarGroup_Manipulator.Caption = "Manipulator";
            this.navBarGroup_Manipulator.ControlContainer = this.navBarGroupControlContainer_Robox;
            this.navBarGroup_Manipulator.Expanded = true;
            this.navBarGroup_Manipulator.GroupClientHeight = 640;
            this.navBarGroup_Manipulator.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_Manipulator.Name = "navBarGroup_Manipulator";
            // 
            // navBarGroupControlContainer_MotionLinks
            // 
            this.navBarGroupControlContainer_MotionLinks.Name = "navBarGroupControlContainer_MotionLinks";
            this.navBarGroupControlContainer_MotionLinks.Size = new System.Drawing.Size(300, 640);
            this.navBarGroupControlContainer_MotionLinks.TabIndex = 0;
            // 
            // navBarGroup_MotionLinks
            // 
            this.navBarGroup_MotionLinks.Caption = "Motion Links";
            this.navBarGroup_MotionLinks.ControlContainer = this.navBarGroupControlContainer_MotionLinks;
            this.navBarGroup_MotionLinks.GroupClientHeight = 640;
            this.navBarGroup_MotionLinks.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            this.navBarGroup_MotionLinks.Name = "navBarGroup_MotionLinks";
            // 
            // saveFileDialog
            // 
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "";
            // 
            // saveCameraDialog
            // 
            // 
            // openCameraDialog
            // 
            this.openCameraDialog.FileName = "";
            // 
            // FactoryFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 800);
            this.Controls.Add(this.splitContainer_Middle);
            this.Controls.Add(this.ribbonStatusBar);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.ribbon);
            this.Name = "FactoryFrm";
            this.Ribbon = this.ribbon;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.StatusBar = this.ribbonStatusBar;
            this.Text = "ER-Factory";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RoboxFrm_FormClosing);
            this.Load += new System.EventHandler(this.RoboxFrm_Load);
            this.SizeChanged += new System.EventHandler(this.FactoryFrm_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_XDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_ZDirection.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_Rotate_Around.Properties)).EndInit();
            this.tabPage_3DPage.ResumeLayout(false);
            this.tabPage_3DPage.PerformLayout();
            this.tabPage_Center.ResumeLayout(false);
            this.panel_ProjectNote.ResumeLayout(false);
            this.panel_ProjectNote.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl_Resource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl_Bottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.navBarControl)).EndInit();
            this.splitContainer_Center.Panel1.ResumeLayout(false);
            this.splitContainer_Center.Panel2.ResumeLayout(false);
            this.splitContainer_Center.ResumeLayout(false);
            this.splitContainer_User.Panel1.ResumeLayout(false);
            this.splitContainer_User.Panel2.ResumeLayout(false);
            this.splitContainer_User.ResumeLayout(false);
            this.splitContainer_Resource.Panel1.ResumeLayout(false);
            this.splitContainer_Resource.Panel2.ResumeLayout(false);
            this.splitContainer_Resource.ResumeLayout(false);
            this.splitContainer_Middle.Panel1.ResumeLayout(false);
            this.splitContainer_Middle.Panel2.ResumeLayout(false);
            this.splitContainer_Middle.ResumeLayout(false);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.MachineMenu.ResumeLayout(false);
            this.Axis_menu.ResumeLayout(false);
            this.ConveyorMenu.ResumeLayout(false);
            this.AgvPathMenu.ResumeLayout(false);
            this.AgvMenu.ResumeLayout(false);
            this.PnfMenu.ResumeLayout(false);
            this.BufferMenu.ResumeLayout(false);
            this.PieceMenu.ResumeLayout(false);
            this.AccessoryMenu.ResumeLayout(false);
            this.PictureMenu.ResumeLayout(false);
            this.FenceMenu.ResumeLayout(false);
            this.LightMenu.ResumeLayout(false);
            this.TagGroupMenu.ResumeLayout(false);
            this.TaskMenu.ResumeLayout(false);
            this.TcpMenu.ResumeLayout(false);
            this.StackMenu.ResumeLayout(false);
            this.UserCoorMenu.ResumeLayout(false);
            this.Main_ContextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_UndoNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Language)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_MachineName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_MachineType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_DragOBJ)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_PointType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_AgvTangent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_PnfTangent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Display)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_HideShow)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_Grid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_GridNum)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_MoveStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_RotateStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_HideSmallSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox_Accuracy)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ComboBox_Camera)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemSpinEdit_CameraDuration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit_Project)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public DevExpress.XtraBars.Ribbon.RibbonControl ribbon;
        public DevExpress.XtraBars.BarButtonItem Open;
        public DevExpress.XtraBars.BarButtonItem Save;
        public DevExpress.XtraBars.BarButtonItem Save_As;
        public DevExpress.XtraBars.BarButtonItem Import_Vr;
        public DevExpress.XtraBars.BarButtonItem ClearWorld;
        public DevExpress.XtraBars.BarButtonItem Menu_ExportProject;
        public DevExpress.XtraBars.BarButtonItem Menu_PackageProject;
        public DevExpress.XtraBars.BarButtonItem Menu_UpgradeProject;
        public DevExpress.XtraBars.BarButtonItem Undo;
        public DevExpress.XtraBars.BarButtonItem Redo;
        public DevExpress.XtraBars.BarEditItem barEdit_UndoNum;
        public DevExpress.XtraBars.BarEditItem Language_Set;
        public DevExpress.XtraBars.BarButtonItem barSubItem_Options;
        public DevExpress.XtraBars.BarButtonItem Btn_NewPartClass;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_InsertPiece;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_Buffer;
        public DevExpress.XtraBars.BarButtonItem BarBuffer_AddPart;
        public DevExpress.XtraBars.BarButtonItem BarBuffer_RemovePart;
        public DevExpress.XtraBars.BarButtonItem barButton_AccessoryNew;
        public DevExpress.XtraBars.BarButtonItem PartPage__FenceNew;
        public DevExpress.XtraBars.BarButtonItem PartPage__NewLight;
        public DevExpress.XtraBars.BarButtonItem PartPage__NewPicture;
        public DevExpress.XtraBars.BarButtonItem PartPage__NewKanBan;
        public DevExpress.XtraBars.BarButtonItem PartPage__DmtNew;
        public DevExpress.XtraBars.BarButtonItem PartPage__UserCoorNew;
        public DevExpress.XtraBars.BarButtonItem barGeometry_Box;
        public DevExpress.XtraBars.BarButtonItem barGeometry_ER_Solid;
        public DevExpress.XtraBars.BarButtonItem Btn_ReadDWG;
        public DevExpress.XtraBars.BarCheckItem CADCAMPage__ShowDWG;
        public DevExpress.XtraBars.BarEditItem barEditItem_MachineName;
        public DevExpress.XtraBars.BarEditItem MotionPage_Machine_Type;
        public DevExpress.XtraBars.BarButtonItem MotionPage_New_Machine;
        public DevExpress.XtraBars.BarButtonItem Btn_Load_Machine;
        public DevExpress.XtraBars.BarButtonItem New_Link;
        public DevExpress.XtraBars.BarCheckItem MotionPage_Machine_AddStackPt;
        public DevExpress.XtraBars.BarCheckItem MotionPage_Machine_AddBasePt;
        public DevExpress.XtraBars.BarCheckItem MotionPage_Machine_AddToolPt;
        public DevExpress.XtraBars.BarCheckItem MotionPage_CheckItem_Teach;
        public DevExpress.XtraBars.BarCheckItem MotionPage_CheckItem_Jog;
        public DevExpress.XtraBars.BarEditItem MotionPage_DragOBJ;
        public DevExpress.XtraBars.BarCheckItem MotionPage_CheckItem_IOMonitor;
        public DevExpress.XtraBars.BarCheckItem MotionPage_HumanTargetPosition;
        public DevExpress.XtraBars.BarCheckItem MotionPage_AddTask;
        public DevExpress.XtraBars.BarButtonItem MotionPage_AddTagsToTask;
        public DevExpress.XtraBars.BarButtonItem MotionPage_ButtonItem_WorkSpace;
        public DevExpress.XtraBars.BarButtonItem MotionPage_ButtonItem_WorkBox;
        public DevExpress.XtraBars.BarButtonItem MotionPage_ButtonItem_Collision;
        public DevExpress.XtraBars.BarButtonItem New_Conveyor;
        public DevExpress.XtraBars.BarCheckItem ConveyorPage__New_PathPoint;
        public DevExpress.XtraBars.BarEditItem Path_Point_Type;
        public DevExpress.XtraBars.BarCheckItem ConveyorPage__New_DecidePoint;
        public DevExpress.XtraBars.BarButtonItem FlowLayout;
        public DevExpress.XtraBars.BarCheckItem AGVPage_New_Path;
        public DevExpress.XtraBars.BarCheckItem AGVPage_Path_Line;
        public DevExpress.XtraBars.BarCheckItem AGVPage_Path_Arc;
        public DevExpress.XtraBars.BarEditItem AGVPage_Path_Arc_TangentVector;
        public DevExpress.XtraBars.BarCheckItem AGVPage_DecidePt_New;
        public DevExpress.XtraBars.BarCheckItem AGVPage_AGV_New;
        public DevExpress.XtraBars.BarButtonItem AGVPage_NewController;
        public DevExpress.XtraBars.BarCheckItem PNFPage_Create_PNF;
        public DevExpress.XtraBars.BarCheckItem PNFPage_Line_Button;
        public DevExpress.XtraBars.BarCheckItem PNFPage_Arc_Button;
        public DevExpress.XtraBars.BarEditItem PNFPage_Path_Arc_TangentVector;
        public DevExpress.XtraBars.BarCheckItem PNFPage_Dec_Button;
        public DevExpress.XtraBars.BarCheckItem PNFPage_Carrier_Button;
        public DevExpress.XtraBars.BarButtonItem ProcessPage_PLC_Connect;
        public DevExpress.XtraBars.BarButtonItem ProcessPage_PLC_DisConnect;
        public DevExpress.XtraBars.BarCheckItem CADCAMPage__NewTagGroup;
        public DevExpress.XtraBars.BarCheckItem CADCAMPage__NewTag;
        public DevExpress.XtraBars.BarCheckItem CADCAMPage__EditTag;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage__LoadTagFile;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage_ExportRobotProgram;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_CAM_Mill;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage__CAM_Paint;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage_Calibration;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage__Simplify;
        public DevExpress.XtraBars.BarButtonItem barButton_SetWeldSeam;
        public DevExpress.XtraBars.BarButtonItem barButton_ClearWeldSeam;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage_Gocator;
        public DevExpress.XtraBars.BarButtonItem CADCAMPage_RobotMoveCameraData;
        public DevExpress.XtraBars.BarButtonItem barButton_StartCapture;
        public DevExpress.XtraBars.BarCheckItem barCheckItem_Pause;
        public DevExpress.XtraBars.BarButtonItem barButton_StopCapture;
        public DevExpress.XtraBars.BarCheckItem barCheckItem_CaptureFolder;
        public DevExpress.XtraBars.BarEditItem barView;
        public DevExpress.XtraBars.BarEditItem barDisplay;
        public DevExpress.XtraBars.BarEditItem barHideShow;
        public DevExpress.XtraBars.BarEditItem barGrid;
        public DevExpress.XtraBars.BarEditItem barGridNum;
        public DevExpress.XtraBars.BarEditItem barMoveStep;
        public DevExpress.XtraBars.BarEditItem barRatateStep;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_FrameShowHide;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_LabelShowHide;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_LaborPointShowHide;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_UserCoorShowHide;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_LineArrow;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_SnapEnable;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_ClipMovable;
        public DevExpress.XtraBars.BarCheckItem AppearancePage_AntiAliase;
        public DevExpress.XtraBars.BarCheckItem barCheck_FastZPR;
        public DevExpress.XtraBars.BarEditItem AppearancePage_HideSmallSize;
        public DevExpress.XtraBars.BarEditItem Comb_BrepDisplayAccuracy;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_RecordCamera;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_DeleteCamera;
        public DevExpress.XtraBars.BarButtonItem barButtonItem_ClearCameras;
        public DevExpress.XtraBars.BarEditItem barEditItem_CameraList;
        public DevExpress.XtraBars.BarCheckItem barEditItem_CameraAnimate;
        public DevExpress.XtraBars.BarEditItem barEditItem_AnimateCameraDuration;
        public DevExpress.XtraBars.BarButtonItem barButton_StartPlayCamera;
        public DevExpress.XtraBars.BarButtonItem barButton_StopPlayCamera;
        public DevExpress.XtraBars.BarButtonItem barButton_SaveCameras;
        public DevExpress.XtraBars.BarButtonItem barButton_LoadCameras;
        public DevExpress.XtraBars.BarButtonItem barSubItem_Help_Html;
        public DevExpress.XtraBars.BarButtonItem barSubItem_Help_Video;
        public DevExpress.XtraBars.BarButtonItem barAbout;
        public DevExpress.XtraBars.BarSubItem Customer_RootMenu;
        public DevExpress.XtraBars.BarStaticItem Robox_information;
        public DevExpress.XtraBars.BarEditItem Current_ProjectBarItem;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_UndoNum;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Language;
        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_MachineName;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_MachineType;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_DragOBJ;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_PointType;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_AgvTangent;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_PnfTangent;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_View;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Display;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_HideShow;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_Grid;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_GridNum;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_MoveStep;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_RotateStep;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_HideSmallSize;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemComboBox_Accuracy;
        public DevExpress.XtraEditors.Repository.RepositoryItemComboBox ComboBox_Camera;
        public DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit repositoryItemSpinEdit_CameraDuration;
        public DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit_Project;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_File;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Project;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Undo;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Setting;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Scene;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Part;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Resource;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Geometry;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_CAD;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Motion;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Machine;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Frame;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Motion;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Task;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Analysis;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Logistics;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Conveyor;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_AGV;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_PNF;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_PLC;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_CADCAM;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Tag;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_CAM;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Weld;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Vision;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_View;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_View;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Environment;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Appearance;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Rendering;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Camera;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Help;
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonPageGroup_Help;
        public DevExpress.XtraBars.Ribbon.RibbonPage ribbonPage_Addins;
        public DevExpress.XtraBars.Ribbon.RibbonStatusBar ribbonStatusBar;
        public System.Windows.Forms.ContextMenuStrip MachineMenu;
        public System.Windows.Forms.ToolStripMenuItem manipulateToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem HomingAnimate_Menu;
        public System.Windows.Forms.ToolStripMenuItem AxisVisible_Menu;
        public System.Windows.Forms.ToolStripMenuItem AxisBoundBoxVisible_Menu;
        public System.Windows.Forms.ToolStripMenuItem updateAxesToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem MachineTCP_Menu;
        public System.Windows.Forms.ToolStripMenuItem nowTCPTool_Menu;
        public System.Windows.Forms.ToolStripMenuItem xToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem yToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem zToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem aToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem bToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem setFlangeTCPToolStripMenuItem;
        public System.Windows.Forms.ToolStripSeparator seperateToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Flange_StackPoint_Menu;
        public System.Windows.Forms.ToolStripMenuItem TranslationBaseFrameMenu;
        public System.Windows.Forms.ToolStripMenuItem MotionProfileList_Menu;
        public System.Windows.Forms.ToolStripMenuItem NewMotionProfile_Menu;
        public System.Windows.Forms.ToolStripMenuItem Robot_TCPConnect;
        public System.Windows.Forms.ToolStripMenuItem RoboxOnline_Menu;
        public System.Windows.Forms.ToolStripMenuItem KebaOnline_Menu;
        public System.Windows.Forms.ToolStripMenuItem GoogolOnline_Menu;
        public System.Windows.Forms.ToolStripMenuItem GoogolWUHUOnline_Menu;
        public System.Windows.Forms.ToolStripMenuItem ABBOnline_Menu;
        public System.Windows.Forms.ToolStripMenuItem Robox_RteEmulator_Menu;
        public System.Windows.Forms.ToolStripMenuItem Robox_HmiEmulator_Menu;
        public System.Windows.Forms.ToolStripMenuItem monitorToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Human_Menu;
        public System.Windows.Forms.ToolStripMenuItem Menu_Clear_Parts;
        public System.Windows.Forms.ToolStripMenuItem Menu_Clear_Tools;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Machine;
        public System.Windows.Forms.ToolStripMenuItem assignTask;
        public System.Windows.Forms.ToolStripMenuItem Clone_Menu;
        public System.Windows.Forms.ToolStripMenuItem MenuItem_ExportDmtFile;
        public System.Windows.Forms.ToolStripMenuItem deleteMachine;
        public System.Windows.Forms.ContextMenuStrip Axis_menu;
        public System.Windows.Forms.ToolStripMenuItem Del_AxisMenu;
        public System.Windows.Forms.ContextMenuStrip ConveyorMenu;
        public System.Windows.Forms.ToolStripMenuItem clearPartsToolStripMenuItem;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Conveyor;
        public System.Windows.Forms.ToolStripMenuItem Clone_Conveyor;
        public System.Windows.Forms.ToolStripMenuItem deleteConveyor;
        public System.Windows.Forms.ContextMenuStrip AgvPathMenu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_AGVPath;
        public System.Windows.Forms.ToolStripMenuItem deleteAgvPath;
        public System.Windows.Forms.ContextMenuStrip AgvMenu;
        public System.Windows.Forms.ToolStripMenuItem Agv_Run;
        public System.Windows.Forms.ToolStripMenuItem Agv_Stop_Menu;
        public System.Windows.Forms.ToolStripMenuItem Agv_ClearChildren;
        public System.Windows.Forms.ToolStripMenuItem Agv_World_Home;
        public System.Windows.Forms.ToolStripMenuItem Selectable_AGV;
        public System.Windows.Forms.ContextMenuStrip PnfMenu;
        public System.Windows.Forms.ToolStripMenuItem Pnf_Run;
        public System.Windows.Forms.ToolStripMenuItem Pnf_Stop;
        public System.Windows.Forms.ToolStripMenuItem Menu_Pnf_Monitor;
        public System.Windows.Forms.ToolStripMenuItem Menu_Pnf_Clear_Parts;
        public System.Windows.Forms.ToolStripMenuItem Menu_Pnf_Clone;
        public System.Windows.Forms.ToolStripMenuItem Selectable_PNF;
        public System.Windows.Forms.ToolStripMenuItem deletePnfPath;
        public System.Windows.Forms.ContextMenuStrip BufferMenu;
        public System.Windows.Forms.ToolStripMenuItem Buffer_ClearPart;
        public System.Windows.Forms.ToolStripMenuItem Clone_Buffer;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Buffer;
        public System.Windows.Forms.ToolStripMenuItem deleteBuffer;
        public System.Windows.Forms.ContextMenuStrip PieceMenu;
        public System.Windows.Forms.ToolStripMenuItem HomingPieceAnimate_Menu;
        public System.Windows.Forms.ToolStripMenuItem BoundBoxVisible_Menu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Piece;
        public System.Windows.Forms.ToolStripMenuItem Selectable_PartList;
        public System.Windows.Forms.ToolStripMenuItem deletePiece;
        public System.Windows.Forms.ContextMenuStrip AccessoryMenu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Accessory;
        public System.Windows.Forms.ToolStripMenuItem deleteAccessory;
        public System.Windows.Forms.ContextMenuStrip PictureMenu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Picture;
        public System.Windows.Forms.ToolStripMenuItem deletePicture;
        public System.Windows.Forms.ContextMenuStrip FenceMenu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Fence;
        public System.Windows.Forms.ToolStripMenuItem deleteFence;
        public System.Windows.Forms.ContextMenuStrip LightMenu;
        public System.Windows.Forms.ToolStripMenuItem Selectable_Light;
        public System.Windows.Forms.ToolStripMenuItem deleteLightMenu;
        public System.Windows.Forms.ContextMenuStrip TagGroupMenu;
        public System.Windows.Forms.ToolStripMenuItem ClearTagGroup;
        public System.Windows.Forms.ToolStripMenuItem RenameTagsOfTagGroup;
        public System.Windows.Forms.ToolStripMenuItem RePositionTagOfTagGroup;
        public System.Windows.Forms.ToolStripMenuItem deleteTagGroup;
        public System.Windows.Forms.ContextMenuStrip TaskMenu;
        public System.Windows.Forms.ToolStripMenuItem Clear_Taskunits;
        public System.Windows.Forms.ToolStripMenuItem Delete_Task;
        public System.Windows.Forms.ContextMenuStrip TcpMenu;
        public System.Windows.Forms.ToolStripMenuItem SetTcp;
        public System.Windows.Forms.ToolStripMenuItem Tcp_Name;
        public System.Windows.Forms.ToolStripMenuItem TranslateTcp;
        public System.Windows.Forms.ToolStripMenuItem TCP_Set_StackPoint;
        public System.Windows.Forms.ToolStripMenuItem deleteTcp;
        public System.Windows.Forms.ContextMenuStrip StackMenu;
        public System.Windows.Forms.ToolStripMenuItem Translate_Stack;
        public System.Windows.Forms.ToolStripMenuItem Delete_Stack_Menu;
        public System.Windows.Forms.ContextMenuStrip UserCoorMenu;
        public System.Windows.Forms.ToolStripMenuItem deleteUserCoor;
        public System.Windows.Forms.ContextMenuStrip Main_ContextMenu;
        public System.Windows.Forms.ToolStripMenuItem Menu_EntityMove;
        public System.Windows.Forms.ToolStripMenuItem Menu_EntityDefinition;
        public System.Windows.Forms.ToolStripMenuItem Prompt_CoordinateShow;
        public System.Windows.Forms.ToolStripMenuItem Prompt_CoordinateZero;
        public System.Windows.Forms.ToolStripMenuItem Menu_Select;
        public System.Windows.Forms.ToolStripMenuItem Menu_Select_None;
        public System.Windows.Forms.ToolStripMenuItem Menu_Select_ByPick;
        public System.Windows.Forms.ToolStripMenuItem Menu_Select_ByBox;
        public System.Windows.Forms.ToolStripMenuItem Menu_Select_ByDynamic;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_Shader;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_Wire;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_Render;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_HiddenLine;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_Flat;
        public System.Windows.Forms.ToolStripMenuItem Menu_Display_BoundingBox;
        public System.Windows.Forms.ToolStripMenuItem ToolMenu_ZoomScreen;
        public System.Windows.Forms.ToolStripMenuItem ToolMenu_ClearDimension;
        public System.Windows.Forms.ToolStripMenuItem ToolMenu_ClearWeldSeam;
        public System.Windows.Forms.StatusStrip statusStrip;
        public System.Windows.Forms.ToolStripStatusLabel Prompt_Information;
        public System.Windows.Forms.SplitContainer splitContainer_Middle;
        public DevExpress.XtraNavBar.NavBarControl navBarControl_Resource;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Resource;
        public System.Windows.Forms.SplitContainer splitContainer_Resource;
        public System.Windows.Forms.TreeView treeView_World;
        public System.Windows.Forms.ImageList imageList_World;
        public System.Windows.Forms.PropertyGrid propertyGrid1;
        public System.Windows.Forms.Panel panel_ProjectNote;
        public ER_Factory.NoteBox VR_Note;
        public ER_Factory.NoteBox VR_Time;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_Resource;
        public System.Windows.Forms.SplitContainer splitContainer_User;
        public System.Windows.Forms.SplitContainer splitContainer_Center;
        public System.Windows.Forms.TabControl tabPage_Center;
        public System.Windows.Forms.TabPage tabPage_3DPage;
        public ER_Factory.ERView viewportLayout1;
        public System.Windows.Forms.ComboBox comboBox_PtKind;
        public DevExpress.XtraEditors.LabelControl label_View_Tag_Type;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_XDirection;
        public DevExpress.XtraEditors.LabelControl label_View_X;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_ZDirection;
        public DevExpress.XtraEditors.LabelControl label_View_Z;
        public System.Windows.Forms.TextBox Loop_Rotate_A;
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_Rotate_Around;
        public DevExpress.XtraNavBar.NavBarControl navBarControl_Bottom;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Information;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_VRFlow;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_MachineTask;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_Information;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_VR_Flow;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_MachineTask;
        public DevExpress.XtraNavBar.NavBarControl navBarControl;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_Robox;
        public DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer_MotionLinks;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_Manipulator;
        public DevExpress.XtraNavBar.NavBarGroup navBarGroup_MotionLinks;
        public System.Windows.Forms.SaveFileDialog saveFileDialog;
        public System.Windows.Forms.OpenFileDialog openFileDialog;
        public System.Windows.Forms.SaveFileDialog saveCameraDialog;
        public System.Windows.Forms.OpenFileDialog openCameraDialog;
    }
}
