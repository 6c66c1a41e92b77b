// Stand-in for the ABB PC SDK (robot controller access): motion system of a controller and its
// mechanical units. No controller is reached; a unit reports the position it holds, which stays
// at zero until the program gives it one.

using ABB.Robotics.Controllers.RapidDomain;

namespace ABB.Robotics.Controllers.MotionDomain
{
    /// <summary>
    /// Motion system of a controller; the active mechanical unit is the one jogged and read.
    /// </summary>
    public class MotionSystem
    {
        private readonly MechanicalUnit _activeMechanicalUnit = new MechanicalUnit();

        public MechanicalUnit ActiveMechanicalUnit
        {
            get { return _activeMechanicalUnit; }
        }
    }

    /// <summary>
    /// A robot or external axis set of the controller.
    /// </summary>
    public class MechanicalUnit
    {
        private JointTarget _position;

        /// <summary>
        /// Current joint position of the unit.
        /// </summary>
        public JointTarget GetPosition()
        {
            return _position;
        }
    }
}
