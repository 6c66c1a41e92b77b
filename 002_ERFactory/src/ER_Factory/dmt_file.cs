using System.Collections.Generic;

namespace ER_Factory
{
    /// <summary>
    /// DMT model files of the current project.
    /// </summary>
    public static class dmt_file
    {
        /// <summary>
        /// Paths of the 3D model files loaded into the project; emptied when the world is cleared.
        /// </summary>
        public static List<string> _gList_3DModelFiles = new List<string>();
    }
}
