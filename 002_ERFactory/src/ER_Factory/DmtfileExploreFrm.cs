using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Explorer of .dmtco model packages; its tiles are UIControl.UCDmtcoFile.
    /// </summary>
    public class DmtfileExploreFrm : FrmBase.frmBase
    {
        public DmtfileExploreFrm()
        {
            Name = "DmtfileExploreFrm";
            Text = "DMT Explorer";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 480);
        }
    }
}
