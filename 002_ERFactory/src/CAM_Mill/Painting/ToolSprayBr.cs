using devDept.Geometry;

namespace CAM_Mill.Painting
{
    /// <summary>
    /// Spray gun carried by a machine: its animated pose follows the machine TCP, and position and
    /// posture (axis x, y, z and angle) are kept for the painted-dots drawing.
    /// </summary>
    public class ToolSprayBr : Coordinate.ER_Br
    {
        public CMachine_part.CMachine _FatherMachine;
        public double[] _Position = new double[3];
        public double[] _Posture = new double[4];

        public ToolSprayBr(Transformation t, string blockName) : base(t, blockName)
        {
        }
    }
}
