using System;
using System.Collections.Generic;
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

        public Machine_Controller(CMachine_part.CMachine machine)
        {
            _Machine = machine;
            _DHPara = machine._DHPara;
            _CylinderPara = machine._CylinderPara;
            _CouplingPara = machine._CouplingPara;
        }

        public int AxisCount
        {
            get { return _Machine._AxisList.Count; }
        }

        /// <summary>Forward kinematics: places the machine's axes for the joint values.</summary>
        public void Kinematic(double[] jointValues)
        {
            _Machine.Set_JointValues(jointValues);
        }

        public void Controller_Connect(ControllerBrand brand)
        {
            throw new NotImplementedException();
        }

        public void Controller_DisConnect()
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>Network link to an ABB controller (PC SDK).</summary>
    public class Controller_TCP
    {
        public MotionSystem _AbbMotionSystem;

        /// <summary>Opens the dialog that finds and connects an ABB controller.</summary>
        public void ABBControllerFrmShow()
        {
            throw new NotImplementedException();
        }
    }
}
