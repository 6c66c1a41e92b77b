/*
 * Drives the add-in SDK against a freshly started main window and checks the effect on the
 * window's own state. Each test builds an ER_Factory_SDK object with no arguments and never hands
 * it the window, yet its calls change the window Run opens. The SDK's results come back by filling
 * arrays the caller passes in. Robot motions run on timer steps, so a test pumps messages through
 * Wait before it reads joints or the tool point. A wrong-length array comes back untouched or
 * zeroed rather than raising an error.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CMachine_part;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;
using static ERFactory.Tests.MachineTests;

namespace ERFactory.Tests
{
    /// <summary>Jobs X1-X7: the add-in scan at start and the SDK's calls on the running program.</summary>
    public class SdkTests
    {
        /// <summary>Lets the timer steps of a running motion play out.</summary>
        static void Wait(CMachine robot)
        {
            while (robot._beingThreadMotion) Application.DoEvents();
        }

        /// <summary>The test on a new main window, hidden at the end so that the run can close.</summary>
        static void Run(System.Action<FactoryFrm> test) => UiThread.Run(() =>
        {
            FactoryFrm wf = Start();
            test(wf);
            // Hiding the window lets the UI run finish instead of waiting on a visible form.
            wf.Hide();
        });

        [Fact]
        public void X1_the_scan_at_start_finds_no_descriptor_and_loads_nothing() => Run(wf =>
        {
            wf.Explore_Addins_Files();
            // No descriptor was found, so no add-in group reaches the ribbon page and nothing
            // lands in the shared notices list.
            Assert.Empty(wf.ribbonPage_Addins.Groups);
            Assert.Empty(notices);
        });

        [Fact]
        public void X2_page_group_tab_page_and_menu_item_inserted() => Run(wf =>
        {
            var sdk = new ER_Factory_SDK.ER_Factory_SDK();
            sdk.Add_Ins_InsertPageGroup("Demo");
            sdk.Add_Ins_InsertTabPage("Demo page");
            sdk.InsertUserBarSubItem(new DevExpress.XtraBars.BarSubItem { Caption = "Demo menu" });
            // The group the SDK made is the very object the ribbon page holds, and it is the
            // page's only group.
            Assert.Same(sdk._Addin_PageGroup, wf.ribbonPage_Addins.Groups.Cast<object>().Single());
            Assert.Equal("Demo", sdk._Addin_PageGroup.Text);
            Assert.Same(sdk._Addin_TabPage, wf.tabPage_Center.TabPages.Cast<TabPage>().Last());
            Assert.Equal("Demo menu", wf.Customer_RootMenu.ItemLinks.Last().Item.Caption);
        });

        [Fact]
        public void X3_X4_robot_read_and_moved_by_MJ_and_ML_and_a_wrong_array_is_left_untouched() => Run(wf =>
        {
            CMachine robot = MotionTests.Arm6(wf);
            var sdk = new ER_Factory_SDK.ER_Factory_SDK();
            // The robot list returns machine names, here just the one robot Arm6 built.
            Assert.Equal(new[] { "Arm6" }, sdk.GetRoboticsList());

            // The named robot moves, whatever machine is selected (none here); the status is the selected one's.
            wf._CurrentMachine = null;
            sdk.Robot_Motion_MJ("Arm6", new double[] { 10, 20, 30, 0, 40, 0 });
            ClickNode(wf, "Arm6");
            bool[] status = new bool[3];
            double[] speed = new double[1], acc = new double[1], axisSpeed = new double[6], axisAcc = new double[6];
            Application.DoEvents();
            // This read comes after one DoEvents and before Wait, so the motion is still running
            // and status[0] reports it.
            sdk.ReadMachineStatus(status, speed, acc, axisSpeed, axisAcc);
            Assert.True(status[0]);
            Wait(robot);
            double[] joints = new double[6], wrong = { 7, 7, 7, 7, 7 };
            sdk.ReadMachineJointValues("Arm6", joints);
            // A five-slot array does not fit the six joints, so the read skips it and all five 7s
            // stay.
            sdk.ReadMachineJointValues("Arm6", wrong);
            Assert.Equal(new double[] { 10, 20, 30, 0, 40, 0 }, joints.Select(v => System.Math.Round(v, 6)));
            Assert.All(wrong, v => Assert.Equal(7, v));

            double[] cart = new double[6], seven = new double[7];
            sdk.ReadMachineCartesianValues("Arm6", cart);
            // A seven-slot array does not fit the six-value pose, and the asserts show it comes
            // back all zeros.
            sdk.ReadMachineCartesianValues("Arm6", seven);
            Assert.All(seven, v => Assert.Equal(0, v));
            Point3D tcp = Tcp(robot);
            // The target is the current pose moved +50 in x and −30 in z. The two trailing values
            // 0 and −1 are passed as they stand.
            sdk.Robot_Motion_ML("Arm6", new[] { cart[0] + 50, cart[1], cart[2] - 30, cart[3], cart[4], cart[5], 0, -1 });
            Wait(robot);
            AssertNear(tcp + new Vector3D(50, 0, -30), Tcp(robot));
            sdk.ReadMachineJointValues("Arm6", joints);
            // Reaching the new pose changes joint 2 away from its earlier 20, compared to three
            // decimal places.
            Assert.NotEqual(20, joints[1], 3);
            sdk.ReadMachineStatus(status, speed, acc, axisSpeed, axisAcc);
            Assert.False(status[0]);
        });

        [Fact]
        public void X5_a_digital_output_written_and_read_and_an_unknown_device_is_skipped() => Run(wf =>
        {
            CMachine robot = Robot1(wf);
            var sdk = new ER_Factory_SDK.ER_Factory_SDK();
            bool[] di = new bool[16], dout = new bool[16];
            double[] ai = new double[16], ao = new double[16];
            sdk.ReadDeviceIO("Robot1", di, dout, ai, ao);
            // Output 3 and analog output 2 change, and every other slot keeps the value just read.
            dout[3] = true;
            ao[2] = 4.5;
            sdk.WriteDeviceIO("Robot1", di, dout, ai, ao);
            Assert.True(robot._DIoOutputList[3].VALUE);

            bool[] back = new bool[16];
            double[] aoBack = new double[16];
            sdk.ReadDeviceIO("Robot1", new bool[16], back, new double[16], aoBack);
            Assert.Equal(dout, back);
            Assert.Equal(4.5, aoBack[2]);
            // No device is named Nobody, so the read leaves the fresh array all false.
            sdk.ReadDeviceIO("Nobody", di, back = new bool[16], ai, ao);
            Assert.DoesNotContain(true, back);
        });

        [Fact]
        public void X6_X7_tracking_point_and_an_undoable_cylinder_inserted() => Run(wf =>
        {
            var sdk = new ER_Factory_SDK.ER_Factory_SDK();
            sdk.API_Insert_TrackPoint(new double[] { 100, 200, 300, 0, 0, 90 });
            BlockReference pt = wf.viewportLayout1.Entities.OfType<BlockReference>().Last();
            Assert.Equal("RoboX_Tracking_Pt", pt.BlockName);
            AssertNear(new Point3D(100, 200, 300), pt.Transformation * Point3D.Origin);
            // The pose's last value, 90, turns the point about Z. Local (1,0,0) therefore lands
            // one unit along world +Y, at (100,201,300).
            AssertNear(new Point3D(100, 201, 300), pt.Transformation * new Point3D(1, 0, 0));

            sdk.Create_GeometryPrimitive(Color.Red, 3, 0, 0, 0, 0, 0, 0, 50, 200, 0, 0, 0);
            // In this call the primitive code 9 gives a Box and the earlier code 3 gives a
            // Cylinder. The names Geo1 and Geo2 follow the order of creation.
            sdk.Create_GeometryPrimitive(Color.Red, 9, 10, 20, 30, 0, 0, 0, 0, 0, 0, 0, 0);
            Assert.Equal(Geom_Primitive.Geom_PrimitiveType.Cylinder, wf._GeomPrimitiveDictionary["Geo1"]._PrimitiveType);
            Assert.Equal(Geom_Primitive.Geom_PrimitiveType.Box, wf._GeomPrimitiveDictionary["Geo2"]._PrimitiveType);
            Assert.Contains(wf._GeomPrimitiveDictionary["Geo1"]._br, wf.viewportLayout1.Entities);
            Call(wf, "Undo_ItemClick");
            // One Undo removes only the latest primitive, Geo2, and keeps Geo1.
            Assert.Equal(new[] { "Geo1" }, wf._GeomPrimitiveDictionary.Keys);
        });
    }
}
