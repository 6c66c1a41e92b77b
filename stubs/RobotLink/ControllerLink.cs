// Stand-in for the network link to a robot controller (ROBOX, KEBA, GOOGOL). No device is
// reached: the link takes the address it is given, and reading the joints hands back the values
// the program last wrote.

using System.Net;

namespace RobotLink
{
    /// <summary>
    /// Link to the controller at an address: connect, write the joint values to it, read them back.
    /// </summary>
    public class ControllerLink
    {
        private double[] _joints = new double[0];

        public ControllerLink(string address)
        {
            Address = address;
        }

        public string Address { get; private set; }

        public bool Connected { get; private set; }

        /// <summary>
        /// Opens the link; false when the address is not an IP address.
        /// </summary>
        public bool Connect()
        {
            IPAddress ip;
            Connected = IPAddress.TryParse(Address, out ip);
            return Connected;
        }

        public void Disconnect()
        {
            Connected = false;
        }

        public void WriteJoints(double[] values)
        {
            _joints = (double[])values.Clone();
        }

        public double[] ReadJoints()
        {
            return (double[])_joints.Clone();
        }
    }
}
