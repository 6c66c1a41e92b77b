// Stand-in for the ABB PC SDK (robot controller access): finding controllers and connecting to
// one. No network is searched: the scan finds the one controller on this machine, and a
// controller created from it holds its motion system.

using ABB.Robotics.Controllers.MotionDomain;

namespace ABB.Robotics.Controllers
{
    /// <summary>
    /// What the scan tells of a controller: its address and system name.
    /// </summary>
    public class ControllerInfo
    {
        public ControllerInfo(string ipAddress, string systemName)
        {
            IPAddress = ipAddress;
            SystemName = systemName;
        }

        public string IPAddress { get; private set; }

        public string SystemName { get; private set; }
    }

    /// <summary>
    /// A connected controller.
    /// </summary>
    public class Controller
    {
        private readonly MotionSystem _motionSystem = new MotionSystem();

        public Controller(ControllerInfo info)
        {
            Info = info;
        }

        public ControllerInfo Info { get; private set; }

        public MotionSystem MotionSystem
        {
            get { return _motionSystem; }
        }
    }
}

namespace ABB.Robotics.Controllers.Discovery
{
    /// <summary>
    /// Finds the controllers that can be reached; here only the one on this machine.
    /// </summary>
    public class NetworkScanner
    {
        private ControllerInfo[] _controllers = new ControllerInfo[0];

        public ControllerInfo[] Controllers
        {
            get { return _controllers; }
        }

        public void Scan()
        {
            _controllers = new[] { new ControllerInfo(System.Net.IPAddress.Loopback.ToString(), System.Environment.MachineName) };
        }
    }
}
