/*
 * Partial form code that gives add-ins and the form's own commands one entry point into the
 * factory scene. It appends to the history list, rebuilds the viewport layers, hosts ribbon groups
 * and tab pages, reads and drives robots, copies device IO, creates primitives, makes block names
 * unique, draws measurement dimensions and keeps the saved camera list. Robot calls look the
 * machine up by name in _CMachineDictionary and return quietly when the name is unknown. Array
 * arguments are allocated by the caller and filled or read in place. Add_Dimension puts its
 * entities on the "_Diamension" layer that PrepareLayers creates under the same name.
 */
using CMachine_part;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using System;

using System.Collections.Generic;

using System.Windows.Forms;
using devDept.Eyeshot;

using devDept.Eyeshot.Entities;


using System.Drawing;
using devDept.Geometry;
using RobotMath;
using ConveyorProject;
using Buffer_Project;
using Command_Project.Command;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        //Wrong information display
        #region Operation recording
        public static void WarningShow(string information, int level = 0)
        {

            // Levels 0 and 1 both prepend the current time to the message in the history list; any
            // other level adds nothing.
            switch (level)
            {

                case 0:
                    _historyRecordDlg._HistoryList.Items.Add(DateTime.Now + information); break;
                case 1:
                    _historyRecordDlg._HistoryList.Items.Add(DateTime.Now + information); break;
            }
        }
        #endregion
        #region Scene layout
        /// <summary>
        /// Resets the viewport to its first layer plus three fresh layers, so running it again does
        /// not stack duplicate CAD, CAM or dimension layers.
        /// </summary>
        void PrepareLayers()
        {


            // Layer 0 is kept and everything after it is removed from the end, one entry at a
            // time.
            while (viewportLayout1.Layers.Count > 1)
            {
                viewportLayout1.Layers.RemoveAt(viewportLayout1.Layers.Count - 1);
            }


            // The returned layers are kept in fields so other code can target them without looking
            // them up by name.
            _CADLayer = viewportLayout1.Layers.Add("CAD", Color.Black);


            _CAMLayer = viewportLayout1.Layers.Add("CAM", Color.Black);



            // This name must match the layer string passed to Entities.Add in Add_Dimension.
            _DiamensionLayer = viewportLayout1.Layers.Add("_Diamension", Color.Brown);


        }
        #endregion

        #region Add function area
        /// <summary>
        /// Creates an empty group on the add-ins ribbon page and returns it, so the caller can fill
        /// it with its own bar items.
        /// </summary>
        public DevExpress.XtraBars.Ribbon.RibbonPageGroup Add_Ins_Insert_RibbonPageGroup(string groupName)
        {
            DevExpress.XtraBars.Ribbon.RibbonPageGroup temp = new DevExpress.XtraBars.Ribbon.RibbonPageGroup();

            temp.Text = groupName;
            ribbonPage_Addins.Groups.Add(temp);

            return temp;
        }
        #endregion
        #region Add center page
        public System.Windows.Forms.TabPage Add_Ins_Insert_TabPage(string tabName)
        {
            System.Windows.Forms.TabPage temp = new System.Windows.Forms.TabPage();
            temp.Text = tabName;
            // The new page becomes a child control of tabPage_Center, and the caller receives it
            // to add its own controls.
            tabPage_Center.Controls.Add(temp);

            return temp;
        }
        #endregion
        #region Add tracking point API
        /// <summary>
        /// Pt holds x, y, z followed by three angles in degrees about X, Y and Z, so it needs at
        /// least six elements. A block reference to "RoboX_Tracking_Pt" is placed at that pose. For
        /// example {100, 0, 50, 0, 0, 90} puts the marker at (100, 0, 50), turned 90 degrees about
        /// Z.
        /// </summary>
        public void API_Insert_TrackPoint(double[] Pt)
        {
            devDept.Geometry.Transformation transZ = new devDept.Geometry.Transformation();
            devDept.Geometry.Transformation transY = new devDept.Geometry.Transformation();
            devDept.Geometry.Transformation transX = new devDept.Geometry.Transformation();
            transX.Rotation(Pt[3] * Math.PI / 180, devDept.Geometry.Vector3D.AxisX);
            transY.Rotation(Pt[4] * Math.PI / 180, devDept.Geometry.Vector3D.AxisY);
            transZ.Rotation(Pt[5] * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);

            devDept.Geometry.Transformation newTrans = new devDept.Geometry.Transformation();
            newTrans.Identity();

            // The rotation is the product Rx·Ry·Rz. The translation is then written straight into
            // the fourth column rather than multiplied in, so it is not rotated.
            newTrans = transX * transY * transZ;
            newTrans.Matrix[0, 3] = Pt[0];
            newTrans.Matrix[1, 3] = Pt[1];
            newTrans.Matrix[2, 3] = Pt[2];

            BlockReference br = new BlockReference(newTrans, "RoboX_Tracking_Pt");
            viewportLayout1.Entities.Add(br);
            // Regen rebuilds the viewport's entity data so the new reference shows up.
            viewportLayout1.Entities.Regen();

        }

        #endregion
        #region Read robot joint values
        /// <summary>
        /// Copies each axis VALUE into Joints in axis-list order. An unknown robot or a Joints
        /// length that differs from the axis count returns with the array untouched.
        /// </summary>
        public void ReadCurrentMachineJointValues(string robotName, double[] Joints)
        {
            if (!_CMachineDictionary.ContainsKey(robotName))
                return;
            CMachine _tempRobot = _CMachineDictionary[robotName];
            int _elementNum = Joints.Length;
            if (_elementNum != _tempRobot._AxisList.Count)
            {
                return;
            }
            int _elementIndex = 0;
            foreach (var tempAxis in _tempRobot._AxisList)
            {
                Joints[_elementIndex] = tempAxis.VALUE;

                _elementIndex++;
            }

        }
        #endregion
        #region Read the back robot flange coordinates
        /// <summary>
        /// Converts the robot's TCP matrix into six values (three position, three angles) written
        /// into Position. Position must have exactly six elements, or the method returns without
        /// writing anything.
        /// </summary>
        public void ReadCurrentMachineCartesianValues(string robotName, double[] Position)
        {
            if (!_CMachineDictionary.ContainsKey(robotName))
                return;
            CMachine _tempRobot = _CMachineDictionary[robotName];
            int _elementNum = Position.Length;
            if (_elementNum != 6)
            {
                return;
            }
            double tempValue;
            // The brand string selects the Euler convention for the three angles. Unlisted brands
            // fall to the XYZ variant, and the match is case-sensitive.
            switch (_tempRobot._brand)
            {
                case "FANUC":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "ABB":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "AB":
                    CRobotMath.KinematicsZYZ(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "SanHe":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "SCARA":
                    CRobotMath.KinematicsZYZ(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "Yaskawa":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "SIASUN":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                case "EASYWAY":
                case "YuMi":
                    CRobotMath.KinematicsZYX(_tempRobot._Transf_Tcp.Matrix, Position);
                    // For these brands the ZYX result is reordered by swapping the first and third
                    // angle slots, Position[3] and Position[5].
                    tempValue = Position[3];
                    Position[3] = Position[5];
                    Position[5] = tempValue;
                    break;
                case "KUKA":
                    CRobotMath.KinematicsZXZ(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;
                default:
                    CRobotMath.KinematicsXYZ(_tempRobot._Transf_Tcp.Matrix, Position);
                    break;

            }
        }
        #endregion

        #region Move robot (joints)
        /// <summary>
        /// Queues a joint move: the robot's CAction carries one CJointMove per axis, and each one's
        /// actor id is the axis index.
        /// </summary>
        public void Robot_Motion_MJ(string robotName, double[] AxisValues)
        {
            //The robot does not exist
            if (!_CMachineDictionary.ContainsKey(robotName))
                return;
            CMachine _robot = _CMachineDictionary[robotName];
            //Assign action requirements
            CAction tempAction = new CAction(_robot);
            tempAction._motiontype = CAction.MotionType.MJ;
            tempAction._targettype = CAction.TargetType.AxisValue;
            List<CJointMove> tempArcList = new List<CJointMove>();
            // The loop length comes from the named robot's axis list, so AxisValues must hold at
            // least that many values, one per axis in list order.
            for (int ii = 0, ii_Len = _robot._AxisList.Count; ii < ii_Len; ii++)
            {
                CJointMove tempAct = new CJointMove();
                tempAct._actorId = ii;
                tempAct._action = "move";
                tempAct._actvalue = AxisValues[ii];
                tempArcList.Add(tempAct);
            }

            //Assign joint motion requirements
            tempAction.AssignJointValues(tempArcList);

            //Execute the motion
            _robot.Machine_RunTask_Thread(tempAction, 0);


        }
        #endregion


        #region Move robot (Cartesian coordinate system)
        /// <summary>
        /// CartesianValues holds x, y, z and angles A, B, C in degrees, so it needs at least six
        /// elements. They are turned into a 4×4 pose matrix whose rotation order depends on the
        /// robot's brand.
        /// </summary>
        public void Robot_Motion_ML(string robotName, double[] CartesianValues)
        {
            //The robot does not exist
            if (!_CMachineDictionary.ContainsKey(robotName))
                return;
            CMachine _robot = _CMachineDictionary[robotName];
            //Assign action requirements
            CAction tempAction = new CAction(_robot);
            tempAction._motiontype = CAction.MotionType.ML;
            tempAction._targettype = CAction.TargetType.MotionMatrix;
            //Add off values to the work object
            PartOffset tempOffset = new PartOffset(CartesianValues[0], CartesianValues[1], CartesianValues[2], CartesianValues[3], CartesianValues[4], CartesianValues[5], "TempOffset");

            devDept.Geometry.Transformation transOff = new devDept.Geometry.Transformation();
            transOff.Identity();
            // The translation matrix is always the leftmost factor, so the position is applied in
            // world axes after the rotations.
            transOff.Translation(new devDept.Geometry.Vector3D(tempOffset._X, tempOffset._Y, tempOffset._Z));

            devDept.Geometry.Transformation transOffZ = new devDept.Geometry.Transformation();
            transOffZ.Identity();
            devDept.Geometry.Transformation transOffY = new devDept.Geometry.Transformation();
            transOffY.Identity();
            devDept.Geometry.Transformation transOffX = new devDept.Geometry.Transformation();
            transOffX.Identity();

            devDept.Geometry.Transformation transOff_New = new devDept.Geometry.Transformation();
            // Every branch of the switch below reassigns transOff_New with the brand's own
            // rotations.
            transOff_New = transOff * transOffZ * transOffY * transOffX;

            //Assign motion values
            switch (_CMachineDictionary[robotName]._brand)
            {
                case "FANUC":
                case "ABB":
                case "SanHe":
                case "Yaskawa":
                case "SIASUN":
                    // Gives T·Rz(A)·Ry(B)·Rx(C), the ZYX form that
                    // ReadCurrentMachineCartesianValues uses for these brands.
                    transOffZ.Rotation(tempOffset._A * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOffY.Rotation(tempOffset._B * Math.PI / 180, devDept.Geometry.Vector3D.AxisY);
                    transOffX.Rotation(tempOffset._C * Math.PI / 180, devDept.Geometry.Vector3D.AxisX);
                    transOff_New = transOff * transOffZ * transOffY * transOffX;
                    break;
                case "AB":
                case "SCARA":
                    transOffZ.Rotation(tempOffset._A * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOffY.Rotation(tempOffset._B * Math.PI / 180, devDept.Geometry.Vector3D.AxisY);
                    // The third factor turns about Z again, giving T·Rz(A)·Ry(B)·Rz(C) to match
                    // the ZYZ read-back for these brands.
                    transOffX.Rotation(tempOffset._C * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOff_New = transOff * transOffZ * transOffY * transOffX;
                    break;
                case "EASYWAY":
                case "YuMi":
                    // The variables here do not hold their named axes: transOffZ turns about X and
                    // transOffX turns about Z. The product below is therefore T·Rz(C)·Ry(B)·Rx(A).
                    transOffZ.Rotation(tempOffset._A * Math.PI / 180, devDept.Geometry.Vector3D.AxisX);
                    transOffY.Rotation(tempOffset._B * Math.PI / 180, devDept.Geometry.Vector3D.AxisY);
                    transOffX.Rotation(tempOffset._C * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOff_New = transOff * transOffX * transOffY * transOffZ;
                    break;
                case "KUKA":
                    transOffZ.Rotation(tempOffset._A * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    // transOffY turns about X here, so the product below works out as
                    // T·Rz(C)·Rx(B)·Rz(A).
                    transOffY.Rotation(tempOffset._B * Math.PI / 180, devDept.Geometry.Vector3D.AxisX);
                    transOffX.Rotation(tempOffset._C * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOff_New = transOff * transOffX * transOffY * transOffZ;
                    break;
                default:
                    transOffZ.Rotation(tempOffset._A * Math.PI / 180, devDept.Geometry.Vector3D.AxisZ);
                    transOffY.Rotation(tempOffset._B * Math.PI / 180, devDept.Geometry.Vector3D.AxisY);
                    transOffX.Rotation(tempOffset._C * Math.PI / 180, devDept.Geometry.Vector3D.AxisX);
                    transOff_New = transOff * transOffZ * transOffY * transOffX;
                    break;

            }
            // Only the final matrix goes to the action; the PartOffset object is not passed on.
            tempAction.AssignCartesianValues(transOff_New.Matrix);

            //Execute the motion
            _robot.Machine_RunTask_Thread(tempAction, 0);

        }
        #endregion

        #region Read device IO
        /// <summary>
        /// Copies 16 digital inputs, 16 digital outputs, 16 analog inputs and 16 analog outputs
        /// from the named device into the four caller arrays. Each array needs at least 16
        /// elements, and each device list needs at least 16 entries.
        /// </summary>
        public void ReadDeviceIO(string strDeviceName, bool[] DI_Input, bool[] DI_Output, double[] DA_Input, double[] DA_Output)
        {



            devDept.Eyeshot.Block _tempDeviceBlock = AssemblyBrowser.GetDeviceFromName(strDeviceName);
            // An unknown name returns with the arrays untouched. A device that is not one of the
            // three types checked below is also left untouched.
            if (_tempDeviceBlock == null)
                return;



            //Robot

            if (_tempDeviceBlock is CMachine)
            {
                CMachine _tempMachine = (CMachine)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    DI_Input[ii] = _tempMachine._DIoInputList[ii].VALUE;
                    DI_Output[ii] = _tempMachine._DIoOutputList[ii].VALUE;


                    DA_Input[ii] = _tempMachine._AIoInputList[ii].VALUE;
                    DA_Output[ii] = _tempMachine._AIoOutputList[ii].VALUE;
                }
            }
            //Conveyor
            else if (_tempDeviceBlock is Conveyor)
            {
                Conveyor _tempMachine = (Conveyor)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    DI_Input[ii] = _tempMachine._DIoInputList[ii].VALUE;
                    DI_Output[ii] = _tempMachine._DIoOutputList[ii].VALUE;


                    DA_Input[ii] = _tempMachine._AIoInputList[ii].VALUE;
                    DA_Output[ii] = _tempMachine._AIoOutputList[ii].VALUE;
                }
            }
            //Path system
            else if (_tempDeviceBlock is PNF_Project.PNF_Path_System)
            {

                PNF_Project.PNF_Path_System _tempMachine = (PNF_Project.PNF_Path_System)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    DI_Input[ii] = _tempMachine._DIoInputList[ii].VALUE;
                    DI_Output[ii] = _tempMachine._DIoOutputList[ii].VALUE;


                    DA_Input[ii] = _tempMachine._AIoInputList[ii].VALUE;
                    DA_Output[ii] = _tempMachine._AIoOutputList[ii].VALUE;
                }
            }

        }
        #endregion
        #region Write device IO
        /// <summary>
        /// Mirror of ReadDeviceIO: the same 16 slots of each of the four lists are overwritten from
        /// the caller arrays, which need at least 16 elements each.
        /// </summary>
        public void WriteDeviceIO(string strDeviceName, bool[] DI_Input, bool[] DI_Output, double[] DA_Input, double[] DA_Output)
        {

            //Device name match
            devDept.Eyeshot.Block _tempDeviceBlock = AssemblyBrowser.GetDeviceFromName(strDeviceName);
            // Nothing is written when the name is unknown or the device matches none of the three
            // types.
            if (_tempDeviceBlock == null)
                return;

            //Robot

            if (_tempDeviceBlock is CMachine)
            {
                CMachine _tempMachine = (CMachine)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    _tempMachine._DIoInputList[ii].VALUE = DI_Input[ii];
                    _tempMachine._DIoOutputList[ii].VALUE = DI_Output[ii];


                    _tempMachine._AIoInputList[ii].VALUE = DA_Input[ii];
                    _tempMachine._AIoOutputList[ii].VALUE = DA_Output[ii];
                }
            }
            //Conveyor
            else if (_tempDeviceBlock is Conveyor)
            {
                Conveyor _tempMachine = (Conveyor)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    _tempMachine._DIoInputList[ii].VALUE = DI_Input[ii];
                    _tempMachine._DIoOutputList[ii].VALUE = DI_Output[ii];


                    _tempMachine._AIoInputList[ii].VALUE = DA_Input[ii];
                    _tempMachine._AIoOutputList[ii].VALUE = DA_Output[ii];
                }
            }
            //Path system
            else if (_tempDeviceBlock is PNF_Project.PNF_Path_System)
            {

                PNF_Project.PNF_Path_System _tempMachine = (PNF_Project.PNF_Path_System)_tempDeviceBlock;
                for (int ii = 0; ii < 16; ii++)
                {
                    _tempMachine._DIoInputList[ii].VALUE = DI_Input[ii];
                    _tempMachine._DIoOutputList[ii].VALUE = DI_Output[ii];


                    _tempMachine._AIoInputList[ii].VALUE = DA_Input[ii];
                    _tempMachine._AIoOutputList[ii].VALUE = DA_Output[ii];
                }
            }

        }
        #endregion
        #region Read machine status values
        /// <summary>
        /// Reports on _CurrentMachine, not a named robot, and does nothing when no machine is
        /// current.
        /// </summary>
        public void ReadMachineStatus(bool[] Status, double[] TcpSpeed, double[] TcpAcc, double[] AxisSpeed, double[] AxisAcc)
        {
            if (_CurrentMachine == null)
                return;

            // Status[0] is true while the machine is flagged as in motion; no other Status slot is
            // written.
            if (_CurrentMachine._beingInMotion)
            {
                Status[0] = true;

            }
            else
            {
                Status[0] = false;
            }
            int index = 0;
            // AxisSpeed and AxisAcc need at least as many elements as the current machine has
            // axes, filled in axis-list order.
            foreach (var tempAxis in _CurrentMachine._AxisList)
            {
                AxisSpeed[index] = tempAxis._Monitor_Velocity;
                AxisAcc[index] = tempAxis._Monitor_Acceleration;
                index++;
            }
            // The TCP values use only element 0 of their arrays.
            TcpSpeed[0] = _CurrentMachine._TcpMonitorVariable.Velocity;
            TcpAcc[0] = _CurrentMachine._TcpMonitorVariable.Acceleration;
        }
        #endregion
        #region Get the robot list
        /// <summary>
        /// Returns the names of machines in the dictionary that have a controller attached;
        /// machines without one are left out. An empty dictionary yields an empty list.
        /// </summary>
        public List<string> GetRoboticsList()
        {
            List<string> returnValue = new List<string>();

            // The dictionary is read through gRoboxFram rather than through this instance's field.
            foreach (var device in gRoboxFram._CMachineDictionary.Values)
            {
                if (device._Controller != null)
                {
                    returnValue.Add(device.NAME);
                }
            }


            return returnValue;
        }
        #endregion

        #region Create geometry
        //The geometry is generated and added to the current scene
        public void SDK_Create_GeometryPrimitive(Color color, int Type
            , double BoxLength, double BoxWidth, double BoxHeight
            , double ConeBaseRadius, double ConeTopRadius, double ConeHeight
            , double CylinderRadius, double CylinderHeight
            , double SphereRadius
            , double TorusMajorRadius, double TorusMinorRadius)
        {

            // Type codes 1 to 5 select box, cone, cylinder, sphere and torus. Any other code falls
            // back to a box. Only the size arguments of the chosen shape matter to the caller, but
            // all of them are passed on.
            Geom_Primitive.Geom_PrimitiveType _tempType = Geom_Primitive.Geom_PrimitiveType.Box;
            switch (Type)
            {
                case 1:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Box; break;
                case 2:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Cone; break;
                case 3:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Cylinder; break;
                case 4:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Sphere; break;
                case 5:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Torus; break;
                default:
                    _tempType = Geom_Primitive.Geom_PrimitiveType.Box; break;
            }




            //Name Confirmation
            int _geomNameIndex = 1;
            // Picks the first free name of the form Geo1, Geo2, and so on. If Geo1 and Geo2 are
            // already in _GeomPrimitiveDictionary, the result is Geo3.
            string _geomBaseName = "Geo";
            string _compNAME = (_geomBaseName + _geomNameIndex);
            while (gRoboxFram._GeomPrimitiveDictionary.ContainsKey(_compNAME))
            {

                _geomNameIndex++;
                _compNAME = (_geomBaseName + _geomNameIndex);

            }


            Geom_Primitive _GeometryCreator = new Geom_Primitive(_compNAME, viewportLayout1, color, _tempType, BoxLength, BoxWidth, BoxHeight, ConeBaseRadius, ConeTopRadius, ConeHeight, CylinderRadius, CylinderHeight, SphereRadius, TorusMajorRadius, TorusMinorRadius);
            // The primitive is registered as a block definition under its name, so the reference
            // created below can find it.
            viewportLayout1.Blocks.Add(_GeometryCreator.NAME, _GeometryCreator);

            //Basically adding blocks to the scene
            Geom_PrimitiveBr _geomDemo = new Geom_PrimitiveBr(new devDept.Geometry.Identity(), _GeometryCreator.NAME);
            _geomDemo.Color = _GeometryCreator._Color;
            _geomDemo.ColorMethod = devDept.Eyeshot.Entities.colorMethodType.byLayer;
            // The primitive keeps a link to its own reference through _br.
            _GeometryCreator._br = _geomDemo;
            //Add to command registration
            AddGeom_PrimitiveCommand _tempCommand = new AddGeom_PrimitiveCommand(gRoboxFram, _GeometryCreator);

        }
        #endregion
        #region Confirm the same name

        /// <summary>
        /// Returns sourceName unchanged when no block uses it. Otherwise it splits off the trailing
        /// digits and counts up from that number plus one until it finds a name no block has.
        /// </summary>
        public string CheckNAME(string sourceName)
        {
            if (!viewportLayout1.Blocks.ContainsKey(sourceName))
                return sourceName;
            // This check runs only after the lookup above, so an empty name reaches it only when a
            // block is registered under the empty key.
            if (sourceName == "")
                return sourceName + "1";


            string newNAME = sourceName;

            int nameLen = sourceName.Length;
            int index = 0;
            int digit_index = nameLen - 1;
            int digitalValue = 0;
            // digitalValue is built from the right, one digit at a time. index counts how many
            // trailing digits were read, and digit_index walks left through the string.
            char str = newNAME[digit_index];
            int digit;
            //Read the trailing number of the name
            while (str >= '0' && str <= '9' && index < nameLen && digit_index > -1)
            {
                digit = str - '0';
                // Each digit is weighted by its place. For "Robot12", the 2 adds 2·1 and the 1
                // adds 1·10, giving 12 with index 2.
                digitalValue += digit * (int)(Math.Pow(10, index));

                digit_index--;
                index++;
                // This stops the scan when the whole name is digits, before it indexes before the
                // start. For "42" the prefix becomes empty and the first name tried is "43".
                if (digit_index < 0)
                {
                    break;
                }
                str = newNAME[digit_index];
            }
            digitalValue++;
            // Leading zeros are lost: "A007" reads as 7, so the prefix is "A" and the first
            // candidate is "A8". A name with no digits, such as "Robot", gets the prefix "Robot"
            // and tries "Robot1" first.
            string firstName = sourceName.Substring(0, nameLen - index);
            
            // newNAME starts as the name already taken, so the loop always runs at least once
            // before returning.
            while(viewportLayout1.Blocks.ContainsKey(newNAME))
            {
                newNAME = firstName + digitalValue.ToString();
                digitalValue++;
            }


            return newNAME;

        }

        #endregion

        #region Surfacing welding record
        //Surfacing weld record
        //Surfacing setup
        public void WeldingSeamSetting()
        {
            // Opens the weld seam settings dialog modally; the call returns when the dialog
            // closes.
            ER_Factory.Weld.WeldSeamSetFrm currentFrm = new Weld.WeldSeamSetFrm();
            currentFrm.ShowDialog();
        }
        public void ClearWeldingSeam() { Clear_WeldingSeam(); }


        #endregion

        #region Universal Ruler
        /// <summary>
        /// Puts the mouse into measurement mode when the ConveyorPage__New_DecidePoint item is
        /// checked and resets the click count to zero. Unchecking it sets the mouse state back to
        /// Nothing.
        /// </summary>
        void SetMouse_Measurement()
        {

            if (ConveyorPage__New_DecidePoint.Checked)
            {
                _MouseState._MouseState = MouseState.Measurement_Mouse;
                _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
            }
            else
            { _MouseState._MouseState = MouseState.Nothing; }


        }

        /// <summary>
        /// Adds up to two linear dimensions on the "_Diamension" layer. The first runs from
        /// trans1's origin to trans2's origin. The second runs along trans1's own Z axis, up to the
        /// height of trans2's origin measured in trans1's frame.
        /// </summary>
        public void Add_Dimension(devDept.Geometry.Transformation trans1, devDept.Geometry.Transformation trans2)
        {

            devDept.Geometry.Transformation transFinal = new Transformation();
            transFinal.Matrix = trans1.Matrix;


            devDept.Geometry.Transformation transInv = new Transformation();
            transInv.Matrix = trans1.Matrix;
            transInv.Invert();

            devDept.Geometry.Point3D pt1 = new Point3D(trans1.Matrix[0, 3], trans1.Matrix[1, 3], trans1.Matrix[2, 3]);
            devDept.Geometry.Point3D pt2 = new Point3D(trans2.Matrix[0, 3], trans2.Matrix[1, 3], trans2.Matrix[2, 3]);

            // pt2 is moved into trans1's local frame and its local X and Y are zeroed. Mapping it
            // back gives the point on trans1's Z axis at pt2's local height, which is the end of
            // the second dimension.
            devDept.Geometry.Point3D tempPt = transInv * pt2;
            tempPt.X = 0;
            tempPt.Y = 0;
            devDept.Geometry.Point3D tempPt2 = transFinal * tempPt;


            devDept.Geometry.Point3D tempPt3 = transFinal * (new Point3D(100, 0, 0));


            double dim_Distance = pt2.DistanceTo(pt1);
            Vector3D lengthVector = new Vector3D(pt1, pt2);
            // Points closer than 0.001 give no direction to build a plane from, so nothing is
            // added.
            if (lengthVector.Length < 0.001)
            {
                return;
            }
            Plane firstPlane = new Plane(pt1, lengthVector);
            Plane testPlane = new Plane(pt1, lengthVector, firstPlane.AxisX);
            // The dimension line is offset from the midpoint along the plane's X axis by half the
            // measured length. The last LinearDim argument is one twentieth of the length: two
            // points 200 apart give an offset of 100 and a value of 10.
            Point3D dim_Dir = new Point3D((pt1.X + pt2.X) / 2, (pt1.Y + pt2.Y) / 2, (pt1.Z + pt2.Z) / 2) + firstPlane.AxisX * (dim_Distance / 2);
            LinearDim linearDim1 = new LinearDim(testPlane, pt1, pt2, dim_Dir, dim_Distance / 20);

            // Each dimension is kept in _ListDiemensions as well as added to the viewport, so both
            // collections grow together.
            gRoboxFram._ListDiemensions.Add(linearDim1);
            gRoboxFram.viewportLayout1.Entities.Add(linearDim1, "_Diamension");

            Vector3D lengthVector2 = new Vector3D(pt1, tempPt2);

            // When pt2 lies in trans1's local XY plane, the second dimension has zero length. The
            // method returns here after the first dimension is already added, before the Regen
            // below.
            if (lengthVector2.Length < 0.001)
            {
                return;
            }
            Plane firstPlane2 = new Plane(pt1, lengthVector2);
            Plane testPlane2 = new Plane(pt1, lengthVector2, firstPlane2.AxisX);
            Vector3D tempCHeck = testPlane2.AxisZ;
            // The second plane's Z axis is flipped whenever it points downward in world Z.
            if (tempCHeck.Z < 0)
                testPlane2.AxisZ.Negate();

            // The offset and the last argument reuse the first dimension's length, not the length
            // of this second one.
            Point3D dim_Dir2 = new Point3D((pt1.X + tempPt2.X) / 2, (pt1.Y + tempPt2.Y) / 2, (pt1.Z + tempPt2.Z) / 2) + firstPlane2.AxisX * (dim_Distance / 2);
            LinearDim linearDim2 = new LinearDim(testPlane2, pt1, tempPt2, dim_Dir2, dim_Distance / 20);

            gRoboxFram._ListDiemensions.Add(linearDim2);
            gRoboxFram.viewportLayout1.Entities.Add(linearDim2, "_Diamension");
            gRoboxFram.viewportLayout1.Entities.Regen();



        }

        #endregion

        /// <summary>
        /// Refreshes the jog window from the current machine, but only while that window is visible
        /// and a machine is selected.
        /// </summary>
        public void UpdateJogMachineHMI()
        {
            if (_Machine_JogFrm.Visible && _CurrentMachine != null)
            {
                _Machine_JogFrm.UpdateJogMachineFrm(_CurrentMachine);
            }
        }



        #region camera recording
        /// <summary>
        /// Appends the current view to CameraWriter's saved list, with the duration from the ribbon
        /// edit item and the camera animation blocks found in the assembly. The combo box is then
        /// rebuilt as the numbers 1 to Count.
        /// </summary>
        public void Save_CurrentCamera()
        {
            devDept.Eyeshot.Camera tempCamera;
            viewportLayout1.SaveView(out tempCamera);
            double _CameraDuration = Convert.ToDouble(gRoboxFram.barEditItem_AnimateCameraDuration.EditValue.ToString());
            List<Er_Br_CameraAnimation> _CameraAniList = AssemblyBrowser.Find_All_ER_BR_Animation();
            CameraWriter._listSavedCamera.Add(new TimeCamera(tempCamera, _CameraDuration, _CameraAniList));
            ComboBox_Camera.Items.Clear();
            for (int ii = 1; ii <= CameraWriter._listSavedCamera.Count; ii++)
            {
                ComboBox_Camera.Items.Add(ii);
            }

        }

        public void Delete_CurrentCamera()
        {
            if (barEditItem_CameraList.EditValue == null)
                return;
            // Combo entries are 1-based, so index 1 removes the first saved camera. Values outside
            // 1 to Count are ignored.
            int _cameraIndex = Convert.ToInt32(barEditItem_CameraList.EditValue.ToString());
            if (_cameraIndex > 0 && _cameraIndex <= CameraWriter._listSavedCamera.Count)
            {
                AreYouSureFrm _areYouSureFrm = new AreYouSureFrm();
                _areYouSureFrm.Content = ER_Factory.Properties.Resources.Note_Deleta_Camera;
                if(DialogResult.OK == _areYouSureFrm.ShowDialog())
                {
                    // After the removal the combo is renumbered from 1, so later cameras move down
                    // one number.
                    CameraWriter._listSavedCamera.RemoveAt(_cameraIndex - 1);
                    ComboBox_Camera.Items.Clear();
                    for (int ii = 1; ii <= CameraWriter._listSavedCamera.Count; ii++)
                    {
                        ComboBox_Camera.Items.Add(ii);
                    }
                }

            }

        }


        /// <summary>
        /// Asks for confirmation, then empties both the saved camera list and the combo box;
        /// cancelling leaves both as they were.
        /// </summary>
        public void Clear_AllCamera()
        {
            AreYouSureFrm _areYouSureFrm = new AreYouSureFrm();
            _areYouSureFrm.Content = ER_Factory.Properties.Resources.Note_Clear_Camera;
            if (DialogResult.OK == _areYouSureFrm.ShowDialog())
            {
                CameraWriter._listSavedCamera.Clear();
     
                ComboBox_Camera.Items.Clear();
            }
        }


        #endregion

    }



}
