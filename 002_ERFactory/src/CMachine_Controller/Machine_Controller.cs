using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ABB.Robotics.Controllers;
using ABB.Robotics.Controllers.Discovery;
using ABB.Robotics.Controllers.MotionDomain;

namespace CMachine_Controller
{
    /// <summary>
    /// Controller of a machine: its kinematics (the machine's DH, cylinder and coupling values and
    /// axes), current joint values and the link to a real controller of one brand.
    /// </summary>
    public class Machine_Controller
    {
        public enum ControllerBrand
        {
            ROBOX,
            KEBA,
            GOOGOL,
            GOOGOL_WUHU,
            ABB,
            ABB_IRC5,
            Keba,
            Googol,
            Googol_WUHU,
            Universal_Robots
        }

        public ControllerBrand _ControllerBrand = ControllerBrand.ROBOX;
        public bool _bOnline_Connected = false;
        /// <summary>Current axis values read from the real controller.</summary>
        public double[] m_dbCurAxis = new double[6];
        /// <summary>Configuration (posture) mode of the arm.</summary>
        public int[] _Mode = new int[1];
        public Controller_TCP _TCP = new Controller_TCP();
        public CMachine_part.CMachine _Machine;
        /// <summary>DH a1..a6, d1..d7; cylinder x1, y1, x2, y2; coupling min1, max1, min2, max2 (the machine's arrays).</summary>
        public double[] _DHPara, _CylinderPara, _CouplingPara;
        /// <summary>Axes of the tools mounted on the machine, driven as auxiliary axes.</summary>
        public List<CAxis.CAxis> _AuxAxisList = new List<CAxis.CAxis>();
        /// <summary>Link to the real controller while connected (ROBOX, KEBA, GOOGOL).</summary>
        RobotLink.ControllerLink _Link;

        public Machine_Controller(CMachine_part.CMachine machine)
        {
            _Machine = machine;
            _DHPara = machine._DHPara;
            _CylinderPara = machine._CylinderPara;
            _CouplingPara = machine._CouplingPara;
            _TCP._Controller = this;
        }

        public int AxisCount
        {
            get { return _Machine._AxisList.Count; }
        }

        /// <summary>Forward kinematics: places the machine's axes for the joint values.</summary>
        public void Kinematic(double[] jointValues)
        {
            _Machine.Set_JointValues(jointValues);
            if (_bOnline_Connected && _Link != null)
            {
                _Link.WriteJoints(_Machine._Cur_Angle);
                m_dbCurAxis = _Link.ReadJoints();
            }
        }

        /// <summary>
        /// Connects to the controller of the brand at the address of the Controller_Address
        /// setting; the machine's joint values are given to it and read back.
        /// </summary>
        public void Controller_Connect(ControllerBrand brand)
        {
            _Link = new RobotLink.ControllerLink(ER_Factory.Properties.Settings.Default.Controller_Address);
            if (_Link.Connect())
            {
                _ControllerBrand = brand;
                _bOnline_Connected = true;
                Kinematic(_Machine._Cur_Angle);
            }
        }

        public void Controller_DisConnect()
        {
            if (_Link != null)
            {
                _Link.Disconnect();
            }
            _bOnline_Connected = false;
        }
    }

    /// <summary>Network link to an ABB controller (PC SDK).</summary>
    public class Controller_TCP
    {
        public MotionSystem _AbbMotionSystem;
        public Machine_Controller _Controller;

        /// <summary>
        /// Opens the dialog that finds the ABB controllers; Connect links the chosen one, whose
        /// joint positions are then read each frame (ABB_IRC5, online).
        /// </summary>
        public void ABBControllerFrmShow()
        {
            NetworkScanner scanner = new NetworkScanner();
            scanner.Scan();
            Form frm = new Form { Name = "ABBControllerFrm", Text = "ABB Controller", ClientSize = new Size(320, 200), FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent };
            ListBox list = new ListBox { Name = "listBox_Controllers", Location = new Point(8, 8), Size = new Size(304, 150) };
            foreach (ControllerInfo info in scanner.Controllers)
            {
                list.Items.Add(info.SystemName + " (" + info.IPAddress + ")");
            }
            Button connect = new Button { Name = "simpleButton_Connect", Text = "Connect", DialogResult = DialogResult.OK, Location = new Point(156, 166) };
            Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(237, 166) };
            frm.Controls.AddRange(new Control[] { list, connect, cancel });
            frm.AcceptButton = connect;
            frm.CancelButton = cancel;
            if (frm.ShowDialog() == DialogResult.OK && list.SelectedIndex >= 0)
            {
                _AbbMotionSystem = new Controller(scanner.Controllers[list.SelectedIndex]).MotionSystem;
                _Controller._ControllerBrand = Machine_Controller.ControllerBrand.ABB_IRC5;
                _Controller._bOnline_Connected = true;
            }
        }
    }
}
