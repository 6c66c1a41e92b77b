/*
 * Shows the saved VR files from a folder under the application's startup path as thumbnail tiles
 * in a scrolling panel, newest first. When the form loads, each file whose full path ends in ".6"
 * is deserialized as an optional type string, an optional double id, an image, a note and a time
 * string, through a binder that admits only string, double and Bitmap. Each file that is read
 * fills the next UI_VRFile slot, and Sort_VrFile then moves it into place by its time, so the
 * filled slots stay ordered after every file. Files that fail to read are dropped, and any other
 * failure is shown in a dialog and rethrown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using UIControl;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace ER_Factory
{
    /// <summary>
    ///Class VR_Explore 
    /// </summary>
    public partial class VR_Explore : FrmBase.frmBase
    {
        public string _selectedModel;
        /// <summary>
        /// Folder scanned when the form loads. It is public and read only in the Load handler, so
        /// it can be changed after construction as long as that happens before the form loads.
        /// </summary>
        public string _dirtionary;

        /// <summary>
        /// Holds the tiles; the Load handler adds it to the form and sets it to fill it.
        /// </summary>
        private ScrollFlowLayoutPanel flp = new ScrollFlowLayoutPanel();
        public VR_Explore()
        {
            this._dirtionary = Application.StartupPath + @"/Path/VirtualReality/";
            this.InitializeComponent();
        }
        /// <summary>
        /// One insertion-sort step. Slots 0 to NowId-1 are already ordered by time, newest first,
        /// and the entry at NowId moves to the first slot whose time is earlier than its own,
        /// shifting the entries between one place right. Field values and images are copied between
        /// the existing controls; the controls themselves stay in place. Equal times keep the
        /// earlier entry first. Example: with times 10:00 and 08:00 and a new 09:00 at slot 2, the
        /// loop stops at i=1, slot 1 shifts to slot 2, and the order becomes 10:00, 09:00, 08:00.
        /// </summary>
        public void Sort_VrFile(UI_VRFile[] listVr, int NowId)
        {
            UI_VRFile uI_VRFile;
            // Times are parsed from the stored strings. A value that does not parse throws before
            // anything moves, so the caller's per-file catch drops only the new entry.
            DateTime d = Convert.ToDateTime(listVr[NowId]._time);
            for (int i = 0; i < NowId; i++)
            {
                DateTime d2 = Convert.ToDateTime(listVr[i]._time);
                if (d2 < d)
                {
                    // Temporary holder for the new entry's values, because the shift overwrites
                    // its slot.
                    uI_VRFile = new UI_VRFile(this);
                    uI_VRFile._fileName = listVr[NowId]._fileName;
                    uI_VRFile._note = listVr[NowId]._note;
                    uI_VRFile._time = listVr[NowId]._time;
                    uI_VRFile.PictureBox.Image = listVr[NowId].PictureBox.Image;

                    // Walks downward so each slot is copied before it is overwritten.
                    for (int j = NowId; j >= i + 1; j--)
                    {
                        listVr[j]._fileName = listVr[j - 1]._fileName;
                        listVr[j]._note = listVr[j - 1]._note;
                        listVr[j]._time = listVr[j - 1]._time;
                        listVr[j].PictureBox.Image = listVr[j - 1].PictureBox.Image;
                    }

                    listVr[i]._fileName = uI_VRFile._fileName;
                    listVr[i]._note = uI_VRFile._note;
                    listVr[i]._time = uI_VRFile._time;
                    listVr[i].PictureBox.Image = uI_VRFile.PictureBox.Image;
                    break;
                }
            }
        }

        private void VR_Explore_Load(object sender, EventArgs e)
        {
            try
            {
                base.Controls.Add(this.flp);
                this.flp.Dock = DockStyle.Fill;
                this.flp.AutoScroll = true;
                this.flp.BackColor = Color.FromArgb(89, 101, 114);
                // The array is sized by every file in the folder, including files that are not
                // ".6" files, so slots past the last file read stay null.
                string[] files = Directory.GetFiles(this._dirtionary, "*", SearchOption.TopDirectoryOnly);
                if (files.Length > 0)
                {
                    this.flp.SuspendLayout();
                    UI_VRFile[] array = new UI_VRFile[files.Length];
                    DirectoryInfo directoryInfo = new DirectoryInfo(this._dirtionary);
                    int num = 0;
                    FileInfo[] array2 = directoryInfo.GetFiles();
                    for (int i = 0; i < array2.Length; i++)
                    {
                        FileInfo fileInfo = array2[i];
                        try
                        {
                            string fullName = fileInfo.FullName;
                            // Takes the last two characters of the full path, so only names ending
                            // in ".6" are read.
                            string left = fullName.Substring(fullName.Length - 2, 2);
                            if (left == ".6")
                            {
                                FileStream fileStream = new FileStream(fullName, FileMode.Open, FileAccess.Read);
                                try
                                {
                                    BinaryFormatter binaryFormatter = new BinaryFormatter();
                                    // Any type other than string, double or Bitmap makes
                                    // Deserialize throw, and the surrounding catches turn that
                                    // into a skipped field or a dropped file.
                                    binaryFormatter.Binder = new VrFileBinder();
                                    string text = "";
                                    double num2 = 0.0;
                                    // The leading type string and id are optional. On failure the
                                    // stream goes back to where that read began, so a file that
                                    // starts directly with the image loads with an empty type and an
                                    // id of 0, and one with a type string but no id with an id of 0.
                                    try
                                    {
                                        text = (string)binaryFormatter.Deserialize(fileStream);
                                    }
                                    catch (Exception)
                                    {
                                        fileStream.Seek(0L, SeekOrigin.Begin);
                                    }
                                    long idPosition = fileStream.Position;
                                    try
                                    {
                                        num2 = (double)binaryFormatter.Deserialize(fileStream);
                                    }
                                    catch (Exception)
                                    {
                                        fileStream.Seek(idPosition, SeekOrigin.Begin);
                                    }
                                    // The image, note and time must be present. A failure here
                                    // drops the file through the per-file catch.
                                    Image image = (Image)binaryFormatter.Deserialize(fileStream);
                                    string text2 = (string)binaryFormatter.Deserialize(fileStream);
                                    string text3 = (string)binaryFormatter.Deserialize(fileStream);
                                    array[num] = new UI_VRFile(this);
                                    array[num]._fileName = fileInfo.Name;
                                    // The id is formatted with "0.", which rounds it to a whole
                                    // number, so 12.6 shows as 13.
                                    array[num]._note = text2 + @"---Id£¡" + num2.ToString("0.") + @"---Type£º" + text;
                                    array[num]._time = text3;
                                    // The thumbnail is a new image at a fixed 273 by 277 size, so
                                    // the full-size deserialized image can be disposed right
                                    // after.
                                    array[num].PictureBox.Image = image.GetThumbnailImage(273, 277, () => false, IntPtr.Zero);
                                    image.Dispose();
                                    // Sorting after each file keeps slots 0 to num-1 ordered,
                                    // which Sort_VrFile needs before it places the new entry.
                                    this.Sort_VrFile(array, num);
                                }
                                finally
                                {
                                    if (fileStream != null)
                                    {
                                        fileStream.Dispose();
                                    }
                                }
                            }
                            else
                            {
                                continue;
                            }
                        }
                        catch (Exception)
                        {
                            // A file that fails to read takes no slot either.
                            array[num] = null;
                            continue;
                        }
                        // This is reached for every ".6" file that was read.
                        num++;
                    }
                    // The controls are added once, already in sorted order, while layout is
                    // suspended.
                    this.flp.Controls.AddRange(array);
                    this.flp.ResumeLayout();
                }
            }
            catch (Exception ex)
            {
                // An error outside a single file, such as a missing folder, is shown in a dialog
                // and then rethrown out of the Load handler.
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = ex.Message;
                areYouSureFrm.ShowDialog();
                throw ex;
            }
        }

        /// <summary>
        /// Restricts deserialization of saved VR files to the expected types.
        /// </summary>
        private sealed class VrFileBinder : SerializationBinder
        {
            /// <summary>
            /// Matches only on the type's full name and ignores the assembly name.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(string).FullName)
                {
                    return typeof(string);
                }
                if (typeName == typeof(double).FullName)
                {
                    return typeof(double);
                }
                if (typeName == typeof(Bitmap).FullName)
                {
                    return typeof(Bitmap);
                }
                throw new SerializationException("Type not allowed: " + typeName);
            }
        }
    }
}
