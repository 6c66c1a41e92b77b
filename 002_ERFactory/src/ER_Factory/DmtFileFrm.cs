using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using devDept.Eyeshot;

namespace ER_Factory
{
    /// <summary>
    /// DMT model-file definition window for the given viewport, shown and hidden from the ribbon:
    /// it lists the packages of the DMT library and makes a new one (name.dmtco) from a model and
    /// its preview picture.
    /// </summary>
    public class DmtFileFrm : ObjectFrm
    {
        /// <summary>The DMT library: the folder of the .dmtco packages.</summary>
        public static string DmtFolder = Path.Combine(Application.StartupPath, "UserLibrary", "Dmt");

        ListBox listBox_DmtFiles;
        TextBox textBox_Name, textBox_Model, textBox_Preview;

        public DmtFileFrm(ViewportLayout viewport) : base("DmtFileFrm", "DMT File")
        {
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            listBox_DmtFiles = AddRow("DMT files", new ListBox(), 200);
            listBox_DmtFiles.Name = "listBox_DmtFiles";
            textBox_Name = AddField("textBox_Name", "Name", "");
            textBox_Model = AddFileField("textBox_Model", "Model", "STL files|*.stl");
            textBox_Preview = AddFileField("textBox_Preview", "Preview", "Image files|*.png;*.jpg;*.jpeg;*.bmp");
            Button save = AddButton("simpleButton_Save", "Save", DialogResult.None);
            save.Click += delegate { SaveDmtFile(); };
            FormClosing += new FormClosingEventHandler(DmtFileFrm_FormClosing);
        }

        public static string[] GetDmtFiles()
        {
            Directory.CreateDirectory(DmtFolder);
            return Directory.GetFiles(DmtFolder, "*.dmtco");
        }

        /// <summary>
        /// Reloads the DMT files each time the window is shown.
        /// </summary>
        public void InitializationDmtFiles()
        {
            listBox_DmtFiles.Items.Clear();
            foreach (string file in GetDmtFiles())
            {
                listBox_DmtFiles.Items.Add(Path.GetFileName(file));
            }
        }

        /// <summary>Packs the model and preview into the library under the name; false when a field is wrong.</summary>
        public bool SaveDmtFile()
        {
            string name = textBox_Name.Text.Trim();
            if (name == "" || name.IndexOfAny(Path.GetInvalidFileNameChars()) != -1)
            {
                return Refuse(Properties.Resources.Please_Select + " Name");
            }
            if (!ReadFile(textBox_Model) || !ReadFile(textBox_Preview))
            {
                return false;
            }
            using (Bitmap preview = new Bitmap(textBox_Preview.Text))
            {
                new Zip.ZipOperation().ZipDmtco(Path.Combine(DmtFolder, name + ".dmtco"), textBox_Model.Text, preview);
            }
            InitializationDmtFiles();
            return true;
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
