/*
 * Shows the files of one folder as a large-icon list of preview images and returns the one the
 * user clicks. The string in _dirtionary is at once the window title, the mode chosen on load and
 * the folder read from, so "Part" reads a relative folder named Part. Hovering over an item copies
 * its key into the top label. A mouse press then closes the form with OK and that name, or with
 * Cancel when no item is under the pointer. A caller sets _dirtionary before showing the form and
 * reads _selectedModel and _modelName after an OK result.
 */
using FrmBase;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using DevExpress.XtraEditors;

namespace ER_Factory
{
    public class ModelExploreFrm : frmBase
    {
        /// <summary>
        /// Must be set between construction and loading, because the constructor clears it and the
        /// Load handler reads it.
        /// </summary>
        public string _dirtionary;
        public string _selectedModel;
        public string _modelName;

        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.ListView listView;
        public System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.LabelControl SelModelName;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

        public ModelExploreFrm()
        {
            InitializeComponent();
            _selectedModel = "";
            _dirtionary = "";
        }

        /// <summary>
        /// Any value other than the three literals leaves the list empty and sets only the title.
        /// </summary>
        private void ModelExploreFrm_Load(object sender, EventArgs e)
        {
            this.Text = _dirtionary;
            if (_dirtionary == "Part")
            {
                Update_ListView("erpart");
            }
            if (_dirtionary == "Acess")
            {
                Update_ListView("accpart");
            }
            if (_dirtionary == "Tool File")
            {
                Update_ListView("tool");
            }
        }

        /// <summary>
        /// Rebuilds the list from scratch. Images are gathered under one string key per file, and
        /// then one list item per image is added in the same order, so item i shows image i. The
        /// key, not the file path, later becomes the selected name. A missing folder makes GetFiles
        /// throw out of this method. A file that fails to load only shows its message in a dialog,
        /// and the loop goes on to the next file.
        /// </summary>
        public void Update_ListView(string type)
        {
            imageList1.Images.Clear();
            // Every preview is scaled into a 100 by 100 cell.
            imageList1.ImageSize = new Size(100, 100);
            listView.View = View.LargeIcon;
            listView.Scrollable = true;

            if (type == "erpart")
            {
                // Each file here holds one serialized image, and its key is the full file name
                // with the extension included.
                DirectoryInfo root = new DirectoryInfo(_dirtionary);
                foreach (FileInfo file in root.GetFiles())
                {
                    try
                    {
                        using (Stream instream = new FileStream(file.FullName, FileMode.Open, FileAccess.Read))
                        {
                            var bf = new BinaryFormatter();
                            // The binder lets only Bitmap and Metafile be rebuilt; any other type
                            // name throws SerializationException, which the catch below shows as
                            // one dialog for this file.
                            bf.Binder = new ImageOnlyBinder();
                            Image Part_view = (Image)bf.Deserialize(instream);
                            imageList1.Images.Add(file.Name, Part_view);
                        }
                    }
                    catch (Exception ex)
                    {
                        AreYouSureFrm f = new AreYouSureFrm(true);
                        f.Content = ex.Message;
                        f.ShowDialog();
                    }
                }
            }
            if (type == "accpart")
            {
                string strdirectory = _dirtionary + @"\preview";
                DirectoryInfo root = new DirectoryInfo(strdirectory);
                foreach (FileInfo file in root.GetFiles())
                {
                    try
                    {
                        // The key is the text before the first dot plus ".stl", so the preview
                        // "gear.v2.png" is listed as "gear.stl". Two files that share that first
                        // part give two items with the same key.
                        string Modelname = file.Name.Split('.')[0];
                        imageList1.Images.Add(Modelname + ".stl", Image.FromFile(file.FullName));
                    }
                    catch (Exception ex)
                    {
                        AreYouSureFrm f = new AreYouSureFrm(true);
                        f.Content = ex.Message;
                        f.ShowDialog();
                    }
                }
            }
            if (type == "tool")
            {
                string strdirectory = _dirtionary + @"\Image";
                DirectoryInfo root = new DirectoryInfo(strdirectory);
                foreach (FileInfo file in root.GetFiles())
                {
                    try
                    {
                        // The key is built the same way as above but ends in ".stp", so
                        // "drill.png" becomes "drill.stp".
                        string Modelname = file.Name.Split('.')[0];
                        imageList1.Images.Add(Modelname + ".stp", Image.FromFile(file.FullName));
                    }
                    catch (Exception ex)
                    {
                        AreYouSureFrm f = new AreYouSureFrm(true);
                        f.Content = ex.Message;
                        f.ShowDialog();
                    }
                }
            }
            listView.Items.Clear();
            for (int i = 0; i < imageList1.Images.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                item.ImageIndex = i;
                // This overload sets the item's Name to the image key and leaves its text empty,
                // so only the picture shows and the hover label takes its name from Name.
                listView.Items.Add(imageList1.Images.Keys[i], "", i);
            }
            listView.LargeImageList = imageList1;
        }

        /// <summary>
        /// Tracks the item under the pointer; when the pointer is over no item the label is
        /// blanked, which MouseDown reads as no selection.
        /// </summary>
        private void listView_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = listView.PointToClient(Control.MousePosition);
            ListViewItem item = listView.GetItemAt(p.X, p.Y);
            if (item != null)
            {
                this.SelModelName.Text = item.Name;
            }
            else
            {
                this.SelModelName.Text = "";
            }
        }

        private void listView_MouseDown(object sender, MouseEventArgs e)
        {
            if (this.SelModelName.Text != "")
            {
                // No separator is added, so folder "Part" and key "a.stl" give "Parta.stl".
                _selectedModel = _dirtionary + this.SelModelName.Text;
                _modelName = this.SelModelName.Text;
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else
            {
                DialogResult = DialogResult.Cancel;
                this.Close();
            }
        }

        /// <summary>
        /// Resolves type names from the stream and accepts only the full names of Bitmap and
        /// Metafile, whatever assembly name the stream carries.
        /// </summary>
        private sealed class ImageOnlyBinder : SerializationBinder
        {
            public override Type BindToType(string assemblyName, string typeName)
            {
                if (typeName == typeof(Bitmap).FullName)
                {
                    return typeof(Bitmap);
                }
                if (typeName == typeof(System.Drawing.Imaging.Metafile).FullName)
                {
                    return typeof(System.Drawing.Imaging.Metafile);
                }
                throw new SerializationException("Unexpected type in preview file: " + typeName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a two-row table, with a 23-pixel row holding the hover label and a filling row
        /// holding the list, and wires the Load, MouseDown and MouseMove handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModelExploreFrm));
            this.listView = new System.Windows.Forms.ListView();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.SelModelName = new DevExpress.XtraEditors.LabelControl();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // listView
            // 
            this.listView.AllowDrop = true;
            this.listView.BackColor = System.Drawing.SystemColors.InfoText;
            this.listView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listView.LabelWrap = false;
            this.listView.Location = new System.Drawing.Point(3, 26);
            this.listView.Name = "listView";
            this.listView.Size = new System.Drawing.Size(355, 541);
            this.listView.TabIndex = 9;
            this.listView.UseCompatibleStateImageBehavior = false;
            this.listView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listView_MouseDown);
            this.listView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listView_MouseMove);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Gray;
            // 
            // SelModelName
            // 
            this.SelModelName.Appearance.BackColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.SelModelName.Appearance.Font = new System.Drawing.Font("Mircrosoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.SelModelName.Appearance.ForeColor = System.Drawing.SystemColors.Control;
            this.SelModelName.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SelModelName.Location = new System.Drawing.Point(3, 3);
            this.SelModelName.Name = "SelModelName";
            this.SelModelName.Size = new System.Drawing.Size(70, 12);
            this.SelModelName.TabIndex = 10;
            this.SelModelName.Text = "";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.Controls.Add(this.SelModelName, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.listView, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(362, 572);
            this.tableLayoutPanel1.TabIndex = 11;
            // 
            // ModelExploreFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(362, 572);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelExploreFrm";
            this.Text = "ModelExploreFrm";
            this.Load += new System.EventHandler(this.ModelExploreFrm_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
