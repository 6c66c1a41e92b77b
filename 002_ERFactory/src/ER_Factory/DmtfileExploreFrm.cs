using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Explorer of .dmtco model packages; its tiles are UIControl.UCDmtcoFile. Each time it is
    /// shown it lists the packages of the DMT library; a click on a tile closes it with OK and the
    /// package in _SelectedDmtFile.
    /// </summary>
    public class DmtfileExploreFrm : FrmBase.frmBase
    {
        public string _SelectedDmtFile;
        FlowLayoutPanel flowLayoutPanel_Files;

        public DmtfileExploreFrm()
        {
            Name = "DmtfileExploreFrm";
            Text = "DMT Explorer";
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 480);
            flowLayoutPanel_Files = new FlowLayoutPanel();
            flowLayoutPanel_Files.Name = "flowLayoutPanel_Files";
            flowLayoutPanel_Files.Dock = DockStyle.Fill;
            flowLayoutPanel_Files.AutoScroll = true;
            Controls.Add(flowLayoutPanel_Files);
            VisibleChanged += delegate
            {
                if (Visible)
                {
                    Reload();
                }
            };
        }

        /// <summary>Shows a tile for each package of the library.</summary>
        void Reload()
        {
            flowLayoutPanel_Files.Controls.Clear();
            foreach (string file in DmtFileFrm.GetDmtFiles())
            {
                UIControl.UCDmtcoFile tile = new Zip.ZipOperation(this).UnZipDmpcoAndReadInfoFile(file);
                if (tile != null)
                {
                    flowLayoutPanel_Files.Controls.Add(tile);
                }
            }
        }

        public void SelectDmtFile(string file)
        {
            _SelectedDmtFile = file;
            DialogResult = DialogResult.OK;
        }

        /// <summary>Lets the user pick a package: its path, or null on Cancel.</summary>
        public static string Pick()
        {
            DmtfileExploreFrm frm = FactoryFrm.gRoboxFram._DmtfileExploreFrm;
            return frm.ShowDialog() == DialogResult.OK ? frm._SelectedDmtFile : null;
        }
    }
}
