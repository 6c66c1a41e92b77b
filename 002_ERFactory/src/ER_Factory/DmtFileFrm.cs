using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace ER_Factory
{
    /// <summary>
    /// DMT model-file definition window for the given viewport, shown and hidden from the ribbon.
    /// </summary>
    public class DmtFileFrm : FrmBase.frmBase
    {
        public DmtFileFrm(ViewportLayout viewport)
        {
            Name = "DmtFileFrm";
            Text = "DMT File";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 480);
            FormClosing += new FormClosingEventHandler(DmtFileFrm_FormClosing);
        }

        /// <summary>
        /// Reloads the DMT files each time the window is shown (job M11).
        /// </summary>
        public void InitializationDmtFiles()
        {
            throw new NotImplementedException();
        }

        private void DmtFileFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The ribbon toggles this one window, so closing it only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
