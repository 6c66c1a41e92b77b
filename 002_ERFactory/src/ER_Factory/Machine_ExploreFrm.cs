using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Machine library browser: a tile per IMAGE.jpg under the machine library beside the program
    /// (its preview, name, brand, type, axes, payload and reach); a click on a tile picks that
    /// .mtd file and its robot data.
    /// </summary>
    public class Machine_ExploreFrm : Form
    {
        /// <summary>Full path of the chosen .mtd file.</summary>
        public string _selectedModel = "";
        /// <summary>File name of the chosen model, e.g. "Arm.mtd".</summary>
        public string _modelName = "";
        public CMachine_part.RobotInfo _SelectedRobotInfo = new CMachine_part.RobotInfo();
        FlowLayoutPanel flp = new FlowLayoutPanel();

        public Machine_ExploreFrm()
        {
            Name = "Machine_ExploreFrm";
            Text = "Machine Library";
            ClientSize = new Size(600, 400);
            StartPosition = FormStartPosition.CenterParent;
            flp.Dock = DockStyle.Fill;
            flp.AutoScroll = true;
            Controls.Add(flp);
            Load += new EventHandler(Machine_ExploreFrm_Load);
        }

        /// <summary>
        /// Reads the header of each IMAGE.jpg (BinaryFormatter: preview image, .mtd file name,
        /// brand, type, axes, payload, reach, repeatability, weight) into a tile; a file that
        /// can't be read gets none.
        /// </summary>
        private void Machine_ExploreFrm_Load(object sender, EventArgs e)
        {
            string library = Path.Combine(Application.StartupPath, Properties.Resources.Machine_File_Path.Replace('\\', Path.DirectorySeparatorChar));
            if (!Directory.Exists(library))
            {
                return;
            }
            foreach (string imageFile in Directory.GetFiles(library, "IMAGE.jpg", SearchOption.AllDirectories))
            {
                try
                {
                    using (FileStream fs = new FileStream(imageFile, FileMode.Open, FileAccess.Read))
                    {
                        BinaryFormatter bf = new BinaryFormatter();
                        Image image = (Image)bf.Deserialize(fs);
                        string mtdName = (string)bf.Deserialize(fs);
                        CMachine_part.RobotInfo info = new CMachine_part.RobotInfo();
                        info.Brand = (string)bf.Deserialize(fs);
                        info.Type = (string)bf.Deserialize(fs);
                        info.Axes = (string)bf.Deserialize(fs);
                        info.Payload = (string)bf.Deserialize(fs);
                        info.Readch = (string)bf.Deserialize(fs);
                        info.Repeat = (string)bf.Deserialize(fs);
                        info.Weight = (string)bf.Deserialize(fs);
                        AddTile(Path.Combine(Path.GetDirectoryName(imageFile), mtdName), mtdName, image, info);
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        void AddTile(string mtdFile, string mtdName, Image image, CMachine_part.RobotInfo info)
        {
            Button tile = new Button();
            tile.Name = mtdName;
            tile.Size = new Size(180, 200);
            tile.Image = image.GetThumbnailImage(120, 100, () => false, IntPtr.Zero);
            tile.TextImageRelation = TextImageRelation.ImageAboveText;
            tile.Text = Path.GetFileNameWithoutExtension(mtdName) + "\n" + info.Brand + " " + info.Type +
                        "\nAxes " + info.Axes + "  Payload " + info.Payload + "\nReach " + info.Readch;
            tile.Click += delegate
            {
                _selectedModel = mtdFile;
                _modelName = mtdName;
                _SelectedRobotInfo = info;
                DialogResult = DialogResult.OK;
            };
            flp.Controls.Add(tile);
        }
    }
}
