namespace ER_Factory.Properties {

    /// <summary>
    ///   一个强类型的资源类，用于查找本地化的字符串等。
    /// </summary>
    // 此类是由 StronglyTypedResourceBuilder
    // 类通过类似于 ResGen 或 Visual Studio 的工具自动生成的。
    // 若要添加或移除成员，请编辑 .ResX 文件，然后重新运行 ResGen
    // (以 /str 作为命令选项)，或重新生成 VS 项目。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static System.Resources.ResourceManager resourceMan;

        private static System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        /// <summary>
        ///   返回此类使用的缓存的 ResourceManager 实例。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ER_Factory.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   使用此强类型资源类，为所有资源查找
        ///   重写当前线程的 CurrentUICulture 属性。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TwoPointMid {
            get {
                object obj = ResourceManager.GetObject("2PMid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ThreeArcPoint {
            get {
                object obj = ResourceManager.GetObject("3ArcPnt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap _3D_Factory {
            get {
                object obj = ResourceManager.GetObject("3D_Factory", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ThreePoint {
            get {
                object obj = ResourceManager.GetObject("3Pnt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ThreePointSecond {
            get {
                object obj = ResourceManager.GetObject("3Pnt1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Select a TagGroup or Tag 的本地化字符串。
        /// </summary>
        internal static string Add_Tag_ToTask_Select_a_TagGroup_Or_Tag {
            get {
                return ResourceManager.GetString("Add_Tag_ToTask_Select_a_TagGroup_Or_Tag", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select a Task 的本地化字符串。
        /// </summary>
        internal static string Add_Tag_ToTask_Select_a_Task {
            get {
                return ResourceManager.GetString("Add_Tag_ToTask_Select_a_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Agv {
            get {
                object obj = ResourceManager.GetObject("agv", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Agv_Controller {
            get {
                object obj = ResourceManager.GetObject("Agv_Controller", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ArcCenter {
            get {
                object obj = ResourceManager.GetObject("ArcCenter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ArcSegment {
            get {
                object obj = ResourceManager.GetObject("ArcSegment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Are you sure to delete it? 的本地化字符串。
        /// </summary>
        internal static string Are_YourSure_Delete {
            get {
                return ResourceManager.GetString("Are_YourSure_Delete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 If robot has not finished, it may collide. Are you sure to jog it? 的本地化字符串。
        /// </summary>
        internal static string Are_YouSure_Calibrate {
            get {
                return ResourceManager.GetString("Are_YouSure_Calibrate", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 This operator will delete the structures that you created. Are you sure to do it? 的本地化字符串。
        /// </summary>
        internal static string Are_YouSure_ClearWorld {
            get {
                return ResourceManager.GetString("Are_YouSure_ClearWorld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 This operator will close all windows and ER_Factory system. Are you sure to close? 的本地化字符串。
        /// </summary>
        internal static string Are_YouSure_Close_ER_Factory {
            get {
                return ResourceManager.GetString("Are_YouSure_Close_ER_Factory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 This operator will hide all lines. Are you sure to do it? 的本地化字符串。
        /// </summary>
        internal static string Are_YouSure_Hide_HidedLines {
            get {
                return ResourceManager.GetString("Are_YouSure_Hide_HidedLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon2 {
            get {
                object obj = ResourceManager.GetObject("bfzn_002", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon3 {
            get {
                object obj = ResourceManager.GetObject("bfzn_003", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon4 {
            get {
                object obj = ResourceManager.GetObject("bfzn_004", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon41 {
            get {
                object obj = ResourceManager.GetObject("bfzn_004(1)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon6 {
            get {
                object obj = ResourceManager.GetObject("bfzn_006", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BfznIcon61 {
            get {
                object obj = ResourceManager.GetObject("bfzn_006(1)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap BlueLight {
            get {
                object obj = ResourceManager.GetObject("BlueLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap camera_32 {
            get {
                object obj = ResourceManager.GetObject("camera_32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap CameraIconAlt {
            get {
                object obj = ResourceManager.GetObject("camera_32(1)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap CenterPlane {
            get {
                object obj = ResourceManager.GetObject("CenterPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap CenterPlane1 {
            get {
                object obj = ResourceManager.GetObject("CenterPlane1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Clean {
            get {
                object obj = ResourceManager.GetObject("Clean", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Clean1 {
            get {
                object obj = ResourceManager.GetObject("Clean1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ClipePlaneClock {
            get {
                object obj = ResourceManager.GetObject("ClipePlaneClock", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ClipePlaneOff {
            get {
                object obj = ResourceManager.GetObject("ClipePlaneOff", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap compassmove {
            get {
                object obj = ResourceManager.GetObject("compassmove", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Conveyor {
            get {
                object obj = ResourceManager.GetObject("Conveyor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Copy_32x32 {
            get {
                object obj = ResourceManager.GetObject("Copy_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Decide {
            get {
                object obj = ResourceManager.GetObject("Decide", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Decide_Point {
            get {
                object obj = ResourceManager.GetObject("Decide_Point", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Decide_Pt {
            get {
                object obj = ResourceManager.GetObject("Decide_Pt", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Deferred_32x32 {
            get {
                object obj = ResourceManager.GetObject("Deferred_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap DH_Parameter {
            get {
                object obj = ResourceManager.GetObject("DH_Parameter", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Display_Manipolator {
            get {
                return ResourceManager.GetString("Display_Manipolator", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Edition_Requirement {
            get {
                return ResourceManager.GetString("Edition_Requirement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap ER_Factory_Face {
            get {
                object obj = ResourceManager.GetObject("ER_Factory_Face", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Error_StartProcess {
            get {
                return ResourceManager.GetString("Error_StartProcess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap exclamation_48px {
            get {
                object obj = ResourceManager.GetObject("exclamation_48px", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Factory {
            get {
                object obj = ResourceManager.GetObject("Factory", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap feeds_and_speeds {
            get {
                object obj = ResourceManager.GetObject("feeds_and_speeds", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Flow {
            get {
                object obj = ResourceManager.GetObject("Flow", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap graphic1 {
            get {
                object obj = ResourceManager.GetObject("graphic1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap graphic11 {
            get {
                object obj = ResourceManager.GetObject("graphic1(1)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap GreenLed {
            get {
                object obj = ResourceManager.GetObject("GreenLed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 has existed! 的本地化字符串。
        /// </summary>
        internal static string Has_Existed {
            get {
                return ResourceManager.GetString("Has_Existed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap home {
            get {
                object obj = ResourceManager.GetObject("home", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Hook {
            get {
                object obj = ResourceManager.GetObject("Hook", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Joint {
            get {
                object obj = ResourceManager.GetObject("Joint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap line {
            get {
                object obj = ResourceManager.GetObject("line", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap LineSegment {
            get {
                object obj = ResourceManager.GetObject("LineSegment", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap LineSegment1 {
            get {
                object obj = ResourceManager.GetObject("LineSegment1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Link1 {
            get {
                object obj = ResourceManager.GetObject("Link1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Mesaurement {
            get {
                object obj = ResourceManager.GetObject("Mesaurement", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap MidPoint {
            get {
                object obj = ResourceManager.GetObject("MidPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Add Subtask.If select a task, it is equivalent to: When you execute the parent task and its child task,then ending a child task will be in the end of the task. Select a Machine 的本地化字符串。
        /// </summary>
        internal static string New_Task_Select_a_Machine {
            get {
                return ResourceManager.GetString("New_Task_Select_a_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Not any controllers! 的本地化字符串。
        /// </summary>
        internal static string Non_Controller {
            get {
                return ResourceManager.GetString("Non_Controller", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Not existed any motion axes! 的本地化字符串。
        /// </summary>
        internal static string Non_MotionAxis {
            get {
                return ResourceManager.GetString("Non_MotionAxis", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 is Not existed! 的本地化字符串。
        /// </summary>
        internal static string Not_Existed {
            get {
                return ResourceManager.GetString("Not_Existed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 If save the changes ,you have change the Camera number, restart the ER_Factory ! 的本地化字符串。
        /// </summary>
        internal static string Note_Clear_Camera {
            get {
                return ResourceManager.GetString("Note_Clear_Camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Are you sure to delete it?! 的本地化字符串。
        /// </summary>
        internal static string Note_Deleta_Camera {
            get {
                return ResourceManager.GetString("Note_Deleta_Camera", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please select some edges! 的本地化字符串。
        /// </summary>
        internal static string Note_Select_Edge {
            get {
                return ResourceManager.GetString("Note_Select_Edge", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please select some faces! 的本地化字符串。
        /// </summary>
        internal static string Note_Select_Face {
            get {
                return ResourceManager.GetString("Note_Select_Face", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please select some pieces! 的本地化字符串。
        /// </summary>
        internal static string Note_Select_Piece {
            get {
                return ResourceManager.GetString("Note_Select_Piece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap OnPlane {
            get {
                object obj = ResourceManager.GetObject("OnPlane", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap OnPlane1 {
            get {
                object obj = ResourceManager.GetObject("OnPlane1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Page {
            get {
                object obj = ResourceManager.GetObject("Page", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PaperSize_16x16 {
            get {
                object obj = ResourceManager.GetObject("PaperSize_16x16", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Paste_32x32 {
            get {
                object obj = ResourceManager.GetObject("Paste_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Path_System {
            get {
                object obj = ResourceManager.GetObject("Path_System", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Perspective {
            get {
                object obj = ResourceManager.GetObject("Perspective", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Please Select! 的本地化字符串。
        /// </summary>
        internal static string Please_Select {
            get {
                return ResourceManager.GetString("Please_Select", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PNF {
            get {
                object obj = ResourceManager.GetObject("PNF", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap PowerOn {
            get {
                object obj = ResourceManager.GetObject("PowerOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Please Select a Task, to make the project. 的本地化字符串。
        /// </summary>
        internal static string Prompt_ExportProgram_Select_a_Task {
            get {
                return ResourceManager.GetString("Prompt_ExportProgram_Select_a_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select a position. These waypoint will be added to this Task. 的本地化字符串。
        /// </summary>
        internal static string Prompt_NewTag_Select_Position {
            get {
                return ResourceManager.GetString("Prompt_NewTag_Select_Position", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Select a TagGroup,These Tags will be added to this TagGroup. 的本地化字符串。
        /// </summary>
        internal static string Prompt_NewTag_Select_TagGroup {
            get {
                return ResourceManager.GetString("Prompt_NewTag_Select_TagGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please select one or more. 的本地化字符串。
        /// </summary>
        internal static string Prompt_NewTagGroup {
            get {
                return ResourceManager.GetString("Prompt_NewTagGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap RedLed {
            get {
                object obj = ResourceManager.GetObject("RedLed", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap RedLight {
            get {
                object obj = ResourceManager.GetObject("RedLight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Refered in! 的本地化字符串。
        /// </summary>
        internal static string Refered_In {
            get {
                return ResourceManager.GetString("Refered_In", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Remove_32x32 {
            get {
                object obj = ResourceManager.GetObject("Remove_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Remove_32x321 {
            get {
                object obj = ResourceManager.GetObject("Remove_32x32(1)", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Remove_Head {
            get {
                object obj = ResourceManager.GetObject("Remove_Head", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Remove_Link {
            get {
                object obj = ResourceManager.GetObject("Remove_Link", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Remove_Task {
            get {
                object obj = ResourceManager.GetObject("Remove_Task", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_AGV {
            get {
                return ResourceManager.GetString("Resource_AGV", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Buffer {
            get {
                return ResourceManager.GetString("Resource_Buffer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Carrier {
            get {
                return ResourceManager.GetString("Resource_Carrier", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Conveyor {
            get {
                return ResourceManager.GetString("Resource_Conveyor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Machine {
            get {
                return ResourceManager.GetString("Resource_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Piece {
            get {
                return ResourceManager.GetString("Resource_Piece", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_PNF {
            get {
                return ResourceManager.GetString("Resource_PNF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_Robotics {
            get {
                return ResourceManager.GetString("Resource_Robotics", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找本地化字符串。
        /// </summary>
        internal static string Resource_UserCoor {
            get {
                return ResourceManager.GetString("Resource_UserCoor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Robotics {
            get {
                object obj = ResourceManager.GetObject("Robotics", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Robox {
            get {
                object obj = ResourceManager.GetObject("Robox", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap SplineArea_32x32 {
            get {
                object obj = ResourceManager.GetObject("SplineArea_32x32", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap StackPoint {
            get {
                object obj = ResourceManager.GetObject("StackPoint", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap start {
            get {
                object obj = ResourceManager.GetObject("start", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap start1 {
            get {
                object obj = ResourceManager.GetObject("start1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap stripes {
            get {
                object obj = ResourceManager.GetObject("stripes", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Tag {
            get {
                object obj = ResourceManager.GetObject("Tag", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Only rectangle can be as a tag.Select one please! 的本地化字符串。
        /// </summary>
        internal static string Tag_In_Task {
            get {
                return ResourceManager.GetString("Tag_In_Task", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TagEdgeEnd {
            get {
                object obj = ResourceManager.GetObject("TagEdgeEnd", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TagEdgeMid {
            get {
                object obj = ResourceManager.GetObject("TagEdgeMid", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TagEdgeOn {
            get {
                object obj = ResourceManager.GetObject("TagEdgeOn", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap TaskList {
            get {
                object obj = ResourceManager.GetObject("TaskList", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Teach {
            get {
                object obj = ResourceManager.GetObject("Teach", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似 Select a Machine 的本地化字符串。
        /// </summary>
        internal static string Teach_Machine_Select_a_Machine {
            get {
                return ResourceManager.GetString("Teach_Machine_Select_a_Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 choose Compass visible,Please! 的本地化字符串。
        /// </summary>
        internal static string Three_Compass_NeedVisible {
            get {
                return ResourceManager.GetString("Three_Compass_NeedVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 The three onePoints are on one line! 的本地化字符串。
        /// </summary>
        internal static string Three_Point_OnLine {
            get {
                return ResourceManager.GetString("Three_Point_OnLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Three Points of Circle should Not on one Line! 的本地化字符串。
        /// </summary>
        internal static string Three_Points_OnOneLine {
            get {
                return ResourceManager.GetString("Three_Points_OnOneLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 choose Compass visible,Please! 的本地化字符串。
        /// </summary>
        internal static string Two_Compass_NeedVisible {
            get {
                return ResourceManager.GetString("Two_Compass_NeedVisible", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Two points are the same one! 的本地化字符串。
        /// </summary>
        internal static string Two_Point_Same {
            get {
                return ResourceManager.GetString("Two_Point_Same", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Worker {
            get {
                object obj = ResourceManager.GetObject("Worker", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap Workor {
            get {
                object obj = ResourceManager.GetObject("Workor", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找 System.Drawing.Bitmap 类型的本地化资源。
        /// </summary>
        internal static System.Drawing.Bitmap solrirel {
            get {
                object obj = ResourceManager.GetObject("solrirel", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   查找类似  exported successfully! 的本地化字符串。
        /// </summary>
        internal static string Export_Success {
            get {
                return ResourceManager.GetString("Export_Success", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Machines 的本地化字符串。
        /// </summary>
        internal static string Machine {
            get {
                return ResourceManager.GetString("Machine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 UserLibrary\Machine 的本地化字符串。
        /// </summary>
        internal static string Machine_File_Path {
            get {
                return ResourceManager.GetString("Machine_File_Path", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Aimed TagGroup:  的本地化字符串。
        /// </summary>
        internal static string Normal_AimTagGroup_ {
            get {
                return ResourceManager.GetString("Normal_AimTagGroup_", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 No TagGroup is aimed. 的本地化字符串。
        /// </summary>
        internal static string Normal_NotAimTagGroup {
            get {
                return ResourceManager.GetString("Normal_NotAimTagGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Please move an object! 的本地化字符串。
        /// </summary>
        internal static string Please_Move_A_Object {
            get {
                return ResourceManager.GetString("Please_Move_A_Object", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 PNF Systems 的本地化字符串。
        /// </summary>
        internal static string Resource_PNFSystem {
            get {
                return ResourceManager.GetString("Resource_PNFSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Accessories 的本地化字符串。
        /// </summary>
        internal static string Resource_accessory {
            get {
                return ResourceManager.GetString("Resource_accessory", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Fences 的本地化字符串。
        /// </summary>
        internal static string Resource_fence {
            get {
                return ResourceManager.GetString("Resource_fence", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Lights 的本地化字符串。
        /// </summary>
        internal static string Resource_light {
            get {
                return ResourceManager.GetString("Resource_light", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Pictures 的本地化字符串。
        /// </summary>
        internal static string Resource_picture {
            get {
                return ResourceManager.GetString("Resource_picture", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Translate:  的本地化字符串。
        /// </summary>
        internal static string Translate_Label {
            get {
                return ResourceManager.GetString("Translate_Label", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似  under path  的本地化字符串。
        /// </summary>
        internal static string UnderPath {
            get {
                return ResourceManager.GetString("UnderPath", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 UserCoors 的本地化字符串。
        /// </summary>
        internal static string UserCoor {
            get {
                return ResourceManager.GetString("UserCoor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 World 的本地化字符串。
        /// </summary>
        internal static string World {
            get {
                return ResourceManager.GetString("World", resourceCulture);
            }
        }
        
        /// <summary>
        ///   查找类似 Tags 的本地化字符串。
        /// </summary>
        internal static string Resource_Tag {
            get {
                return ResourceManager.GetString("Resource_Tag", resourceCulture);
            }
        }
    }
}
