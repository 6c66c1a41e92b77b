using devDept.Eyeshot;

namespace ER_Solid
{
    /// <summary>
    /// Solid modelling helpers that work on the factory's 3D viewport.
    /// </summary>
    public class ER_Solid
    {
        /// <summary>
        /// The shared viewport, assigned once the 3D environment is initialized.
        /// </summary>
        public static ViewportLayout _vp;
    }
}
