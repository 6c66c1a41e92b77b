/*
 * Plugin base class that relays calls to the host form held in the static
 * ER_Factory.FactoryFrm.gRoboxFram. A plugin subclasses it and overrides the empty Active and
 * DeActive hooks. The insert methods ask the host for a ribbon group or tab page and keep the
 * result in public fields. The other methods pass robot names and the caller's arrays straight to
 * same-named host methods. Nothing is checked, copied or converted on the way, and the read
 * methods are void, so only the host decides what happens to the arrays.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;


namespace ER_Factory_SDK
{
    public class ER_Factory_SDK
    {
        #region "父窗体和选项卡"
        /// <summary>
        /// Captured once in the constructor and never refreshed, while every other method here
        /// reads gRoboxFram again at call time, so the two can differ if the host reference changes
        /// later.
        /// </summary>
        public Form _FatherFrm;

        //插件带来的选项卡
        public RibbonPageGroup _Addin_PageGroup;
        /// <summary>
        /// Null until Add_Ins_InsertTabPage runs; like _Addin_PageGroup, it holds only the most
        /// recent result.
        /// </summary>
        public TabPage _Addin_TabPage;

        public ER_Factory_SDK()
        {
            // If the host form has not been assigned yet, this stores null and construction still
            // succeeds.
            _FatherFrm = ER_Factory.FactoryFrm.gRoboxFram;
        }

        /// <summary>
        /// 向界面窗体对象内插入一个新功能组PageGroup，被插件内创建为内部变量_Addin_PageGroup
        /// </summary>
        /// <param name="strname">功能组的显示名称</param>
        public void Add_Ins_InsertPageGroup(string strname)
        {
            // A second call overwrites _Addin_PageGroup with the newer group, so only the last
            // inserted group stays reachable through this object.
            _Addin_PageGroup = ER_Factory.FactoryFrm.gRoboxFram.Add_Ins_Insert_RibbonPageGroup(strname);
        }

        /// <summary>
        /// 向界面窗体对象内插入一个新功能TabPage，被插件内创建为内部变量_Addin_TabPage
        /// </summary>
        /// <param name="strname">功能组的显示名称</param>
        public void Add_Ins_InsertTabPage(string strname)
        {
            // Same pattern as the page-group insert: the host creates the page and the reference
            // returned is kept here.
            _Addin_TabPage = ER_Factory.FactoryFrm.gRoboxFram.Add_Ins_Insert_TabPage(strname);
        }

        /// <summary>
        /// 激活插件的接口
        /// </summary>
        public virtual void Active()
        {
        }

        /// <summary>
        /// 禁用插件的接口
        /// </summary>
        public virtual void DeActive()
        {
        }

        /// <summary>
        /// 向界面菜单添加按钮，用于插件快速打开界面部分功能
        /// </summary>
        /// <param name="barSubItem"></param>
        public void InsertUserBarSubItem(BarSubItem barSubItem)
        {
            // The item is appended to the host's Customer_RootMenu as given; calling this twice
            // with the same item is not guarded against here.
            ER_Factory.FactoryFrm.gRoboxFram.Customer_RootMenu.AddItem(barSubItem);
        }
        #endregion

        #region "反射工业路径插件接口"

        /// <summary>
        /// 向界面的当前路径插入路径点
        /// </summary>
        /// <param name="Pt">包含6个double</param>
        public void API_Insert_TrackPoint(double[] Pt)
        {
            // The array is passed on without a length check, so the six-value layout is up to the
            // caller.
            ER_Factory.FactoryFrm.gRoboxFram.API_Insert_TrackPoint(Pt);
        }

        /// <summary>
        /// 读出当前机器人的关节值
        /// </summary>
        /// <param name="robotName">机器人名字</param>
        /// <param name="Joints">包含6支轴的double</param>
        public void ReadMachineJointValues(string robotName, double[] Joints)
        {
            // Joints is handed over as the caller's own array, and no value is returned here, so
            // any result can only come back through that array.
            ER_Factory.FactoryFrm.gRoboxFram.ReadCurrentMachineJointValues(robotName, Joints);
        }

        /// <summary>
        /// 读出当前机器人工具的位置姿态
        /// </summary>
        /// <param name="robotName">机器人名字</param>
        /// <param name="Positions">包含7支轴的double</param>
        public void ReadMachineCartesianValues(string robotName, double[] Positions)
        {
            // As with the joint read, the caller allocates Positions and the host receives that
            // same array.
            ER_Factory.FactoryFrm.gRoboxFram.ReadCurrentMachineCartesianValues(robotName, Positions);
        }

        /// <summary>
        /// 机器人移动JOINT轴动作
        /// </summary>
        /// <param name="robotName">机器人名字</param>
        /// <param name="AxisValues">6个轴的角度double</param>
        public void Robot_Motion_MJ(string robotName, double[] AxisValues)
        {
            // Motion requests are forwarded immediately; this class does not wait for or report
            // completion.
            ER_Factory.FactoryFrm.gRoboxFram.Robot_Motion_MJ(robotName, AxisValues);
        }

        /// <summary>
        /// 机器人移动LINE坐标动作
        /// </summary>
        /// <param name="robotName">机器人名字</param>
        /// <param name="CartValues">机器人输出的8轴坐标值,末尾-1不做变化，0和2进行0向或2向计算</param>
        public void Robot_Motion_ML(string robotName, double[] CartValues)
        {
            ER_Factory.FactoryFrm.gRoboxFram.Robot_Motion_ML(robotName, CartValues);
        }

        /// <summary>
        /// 读出当前机器人的IO值
        /// </summary>
        /// <param name="strMachineName">机器人名字</param>
        /// <param name="DI_Input">输入DI点</param>
        /// <param name="DI_Output">输出DO点</param>
        /// <param name="DA_Input">I A点</param>
        /// <param name="DA_Output">O A点</param>
        public void ReadDeviceIO(string strMachineName, Boolean[] DI_Input, Boolean[] DI_Output, Double[] DA_Input, Double[] DA_Output)
        {
            ER_Factory.FactoryFrm.gRoboxFram.ReadDeviceIO(strMachineName, DI_Input, DI_Output, DA_Input, DA_Output);
        }

        /// <summary>
        /// 控制当前机器人设置IO
        /// </summary>
        /// <param name="strMachineName">机器人名字</param>
        /// <param name="DI_Input">输入DI点</param>
        /// <param name="DI_Output">输出DO点</param>
        /// <param name="DA_Input">I A点</param>
        /// <param name="DA_Output">O A点</param>
        public void WriteDeviceIO(string strMachineName, Boolean[] DI_Input, Boolean[] DI_Output, Double[] DA_Input, Double[] DA_Output)
        {
            ER_Factory.FactoryFrm.gRoboxFram.WriteDeviceIO(strMachineName, DI_Input, DI_Output, DA_Input, DA_Output);
        }

        /// <summary>
        /// 控制当前机器人读取运动信息
        /// </summary>
        /// <param name="Status">包含3各状态的bool</param>
        /// <param name="TcpSpeed">运动速度,线性speed</param>
        /// <param name="TcpAcc">运动加速度,线性Acceleration</param>
        /// <param name="AxisSpeed">讯动速度，轴向speed</param>
        /// <param name="AxisAcc">运动加速度,轴向Acceleration</param>
        public void ReadMachineStatus(Boolean[] Status, Double[] TcpSpeed, Double[] TcpAcc, Double[] AxisSpeed, Double[] AxisAcc)
        {
            // Unlike the other robot calls it takes no robot name, so which machine is read is
            // decided entirely by the host.
            ER_Factory.FactoryFrm.gRoboxFram.ReadMachineStatus(Status, TcpSpeed, TcpAcc, AxisSpeed, AxisAcc);
        }

        /// <summary>
        /// 读取工作单元中所有区域操控的机器人
        /// </summary>
        /// <returns>返回所有机器人的名称</returns>
        public List<String> GetRoboticsList()
        {
            // The list object comes from the host unchanged, with no copy made here.
            return ER_Factory.FactoryFrm.gRoboxFram.GetRoboticsList();
        }

        /// <summary>
        /// Dimensions for every primitive kind travel in one call. Type goes to the host unchanged,
        /// so this method does not decide which of the box, cone, cylinder, sphere or torus values
        /// apply.
        /// </summary>
        public void Create_GeometryPrimitive(Color color, Int32 Type, double BoxLength, double BoxWidth, double BoxHeight,
                                            double ConeBaseRadius, double ConeTopRadius, double ConeHeight,
                                            double CylinderRadius, double CylinderHeight, double SphereRadius,
                                            double TorusMajorRadius, double TorusMinorRadius)
        {
            ER_Factory.FactoryFrm.gRoboxFram.SDK_Create_GeometryPrimitive(color, Type, BoxLength, BoxWidth, BoxHeight,
                                                                        ConeBaseRadius, ConeTopRadius, ConeHeight,
                                                                        CylinderRadius, CylinderHeight, SphereRadius,
                                                                        TorusMajorRadius, TorusMinorRadius);
        }
        #endregion
    }
}
