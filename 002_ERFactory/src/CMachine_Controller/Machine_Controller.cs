using System;
using ABB.Robotics.Controllers.MotionDomain;

namespace CMachine_Controller
{
    /// <summary>
    /// Controller of a machine: its kinematics, current joint values and the link to a real
    /// controller of one brand.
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

        /// <summary>Forward kinematics: places the machine's axes for the joint values.</summary>
        public void Kinematic(double[] jointValues)
        {
            throw new NotImplementedException();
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
