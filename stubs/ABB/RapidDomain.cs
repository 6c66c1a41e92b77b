// Stand-in for the ABB PC SDK (robot controller access): RAPID data types of the controller
// (joint target with its robot axes). No controller is reached; values come from the state the
// program gave them.

namespace ABB.Robotics.Controllers.RapidDomain
{
    /// <summary>
    /// RAPID jointtarget: the robot axis angles and the external axes of one position.
    /// </summary>
    public struct JointTarget
    {
        public RobJoint RobAx;
    }

    /// <summary>
    /// RAPID robjoint: the angles of robot axes 1 to 6, in degrees.
    /// </summary>
    public struct RobJoint
    {
        public float Rax_1;
        public float Rax_2;
        public float Rax_3;
        public float Rax_4;
        public float Rax_5;
        public float Rax_6;
    }
}
