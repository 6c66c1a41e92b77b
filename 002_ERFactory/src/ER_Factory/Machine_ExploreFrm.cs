using System;
using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>Machine library browser: picks a .mtd file and its robot data.</summary>
    public class Machine_ExploreFrm : Form
    {
        /// <summary>Full path of the chosen .mtd file.</summary>
        public string _selectedModel = "";
        /// <summary>File name of the chosen model, e.g. "Arm.mtd".</summary>
        public string _modelName = "";
        public CMachine_part.RobotInfo _SelectedRobotInfo = new CMachine_part.RobotInfo();

        public Machine_ExploreFrm()
        {
            Name = "Machine_ExploreFrm";
            Text = "Machine Library";
            ClientSize = new Size(600, 400);
            Load += new EventHandler(Machine_ExploreFrm_Load);
        }

        private void Machine_ExploreFrm_Load(object sender, EventArgs e)
        {
            throw new NotImplementedException();
        }
    }
}
