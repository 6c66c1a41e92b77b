using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIControl
{
    /// <summary>
    /// Tile of one .dmtco model package in the DMT file explorer (the explorer passed in):
    /// preview picture and model file. A click picks the package in the explorer.
    /// </summary>
    public class UCDmtcoFile : UserControl
    {
        private DMT _info;
        private PictureBox pictureBox;
        private Label label_FileName;

        public UCDmtcoFile(ER_Factory.DmtfileExploreFrm explore)
        {
            pictureBox = new PictureBox();
            pictureBox.Location = new Point(3, 3);
            pictureBox.Size = new Size(184, 184);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            label_FileName = new Label();
            label_FileName.Location = new Point(3, 190);
            label_FileName.Size = new Size(184, 20);
            label_FileName.AutoEllipsis = true;

            EventHandler click = delegate { explore.SelectDmtFile(_info.FileName); };
            pictureBox.Click += click;
            label_FileName.Click += click;

            Size = new Size(190, 213);
            Controls.Add(pictureBox);
            Controls.Add(label_FileName);
        }

        /// <summary>
        /// The package's model file and preview; setting it shows them on the tile.
        /// </summary>
        public DMT Info
        {
            get { return _info; }
            set
            {
                _info = value;
                pictureBox.Image = value.Pic;
                label_FileName.Text = System.IO.Path.GetFileNameWithoutExtension(value.FileName);
            }
        }
    }
}
