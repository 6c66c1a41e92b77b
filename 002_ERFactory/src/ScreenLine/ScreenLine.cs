namespace ScreenLine
{
    /// <summary>
    /// Screen-space lines drawn over the 3D view.
    /// </summary>
    public class ScreenLine
    {
        /// <summary>
        /// When set, the path length and time are calculated while animating (view option
        /// "ShowTime").
        /// </summary>
        public static bool _bAnimateCalculateLength = false;
    }
}
