using System;

namespace CMachine_part
{
    /// <summary>Offset of a part: translation X, Y, Z and angles A, B, C in degrees.</summary>
    [Serializable]
    public class PartOffset
    {
        public double _X;
        public double _Y;
        public double _Z;
        public double _A;
        public double _B;
        public double _C;
        public string _name;

        public PartOffset(double x, double y, double z, double a, double b, double c, string name)
        {
            _X = x;
            _Y = y;
            _Z = z;
            _A = a;
            _B = b;
            _C = c;
            _name = name;
        }
    }
}
