using System;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;

namespace CAM_Mill.Painting
{
    /// <summary>
    /// Spray-painting window: the painting file of the project and the spray gun whose pose the
    /// viewport follows while painting.
    /// </summary>
    public class PaintFrm : Form
    {
        /// <summary>
        /// Spray gun on the painting robot's TCP; ERView.Painting_VBOMesh moves it every frame
        /// while painting is on.
        /// </summary>
        public static ToolSprayBr _ToolSprayBr;

        /// <summary>
        /// Painting file of the project; saved and loaded with the project file.
        /// </summary>
        public string _sPaintingFileName = "";

        private ViewportLayout _vp;
        private TextBox textBox_PaintingFile;
        private Button button_Browse;

        public PaintFrm(ViewportLayout vp)
        {
            _vp = vp;

            Name = "PaintFrm";
            Text = "Painting";
            ClientSize = new Size(400, 80);
            StartPosition = FormStartPosition.CenterScreen;

            Label label_File = new Label { Name = "label_File", Text = "Painting file", Location = new Point(12, 15), AutoSize = true };
            textBox_PaintingFile = new TextBox { Name = "textBox_PaintingFile", Location = new Point(100, 12), Width = 200, ReadOnly = true };
            button_Browse = new Button { Name = "button_Browse", Text = "Browse...", Location = new Point(310, 10), Width = 78 };
            button_Browse.Click += Button_Browse_Click;
            Controls.AddRange(new Control[] { label_File, textBox_PaintingFile, button_Browse });

            // Closing only hides the window, so it can be shown again.
            FormClosing += PaintFrm_FormClosing;
        }

        private void PaintFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Button_Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _sPaintingFileName = dlg.FileName;
                    Load_PaintFile();
                }
            }
        }

        /// <summary>
        /// Takes _sPaintingFileName, as set by a project load, into the window.
        /// </summary>
        public void Load_PaintFile()
        {
            textBox_PaintingFile.Text = _sPaintingFileName;
        }

        /// <summary>
        /// Refreshes the window before it is shown.
        /// </summary>
        public void UpdateFrm()
        {
            textBox_PaintingFile.Text = _sPaintingFileName;
        }
    }
}
