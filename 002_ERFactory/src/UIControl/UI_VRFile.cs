using System;
using System.Drawing;
using System.Windows.Forms;

namespace UIControl
{
    /// <summary>
    /// Tile of one project file in the project browser: thumbnail, file name, note and save time.
    /// Clicking it picks that file and closes the browser with OK.
    /// </summary>
    public class UI_VRFile : UserControl
    {
        private ER_Factory.VR_Explore _explore;
        private PictureBox pictureBox;
        private Label label_FileName;
        private Label label_Note;
        private Label label_Time;

        public UI_VRFile(ER_Factory.VR_Explore explore)
        {
            _explore = explore;
            pictureBox = new PictureBox();
            pictureBox.Location = new Point(3, 3);
            pictureBox.Size = new Size(273, 277);
            pictureBox.SizeMode = PictureBoxSizeMode.Zoom;
            label_FileName = NewLabel(283, new Font(Font, FontStyle.Bold));
            label_Note = NewLabel(303, Font);
            label_Time = NewLabel(323, Font);

            Size = new Size(279, 346);
            BackColor = Color.FromArgb(70, 80, 92);
            ForeColor = Color.White;
            Cursor = Cursors.Hand;
            Controls.Add(pictureBox);
            Controls.Add(label_FileName);
            Controls.Add(label_Note);
            Controls.Add(label_Time);

            // The whole tile is one button, so a click on any of its parts picks the file.
            Click += new EventHandler(VRFile_Click);
            foreach (Control c in Controls)
            {
                c.Click += new EventHandler(VRFile_Click);
            }
        }

        private Label NewLabel(int top, Font font)
        {
            Label label = new Label();
            label.Location = new Point(3, top);
            label.Size = new Size(273, 20);
            label.AutoEllipsis = true;
            label.Font = font;
            return label;
        }

        public PictureBox PictureBox
        {
            get { return pictureBox; }
        }

        /// <summary>
        /// Name of the file inside the browser's folder.
        /// </summary>
        public string _fileName
        {
            get { return label_FileName.Text; }
            set { label_FileName.Text = value; }
        }

        public string _note
        {
            get { return label_Note.Text; }
            set { label_Note.Text = value; }
        }

        /// <summary>
        /// Save time as written in the file; the browser sorts the tiles by it.
        /// </summary>
        public string _time
        {
            get { return label_Time.Text; }
            set { label_Time.Text = value; }
        }

        private void VRFile_Click(object sender, EventArgs e)
        {
            _explore._selectedModel = _explore._dirtionary + _fileName;
            _explore.DialogResult = DialogResult.OK;
            _explore.Close();
        }
    }
}
