/*
 * A yes/no dialog: the OK and Cancel buttons set DialogResult to OK or Cancel and close the form,
 * so the caller can read which one was pressed. Content gets and sets the text shown beside the
 * warning icon.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    public class AreYouSureFrm : FrmBase.frmBase
    {
        /// <summary>
        /// When true the form is a plain message: both buttons are hidden on load, so it can only
        /// be closed from the window frame.
        /// </summary>
        public bool _bMessageBox;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton Btn_Ok;
        private DevExpress.XtraEditors.SimpleButton Btn_Cancel;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label;

        public AreYouSureFrm()
        {
            InitializeComponent();
            _bMessageBox = false;
        }

        public AreYouSureFrm(bool bMessagebox)
        {
            InitializeComponent();
            _bMessageBox = bMessagebox;
        }

        private void Btn_Ok_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// InitializeComponent first sets the label to the placeholder "label", so a caller that
        /// never sets Content shows that word.
        /// </summary>
        public string Content
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        private void AreYouSureFrm_Load(object sender, EventArgs e)
        {
            MultiLanguage.LoadLanguage(this, typeof(AreYouSureFrm));

            // The flag is read only here, so changing _bMessageBox after the form has loaded has
            // no effect.
            if (_bMessageBox == true)
            {
                Btn_Ok.Visible = false;
                Btn_Cancel.Visible = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so it stays null and only the base
            // class disposes anything here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Btn_Ok gets TabIndex 0 and so takes focus first on a dialog whose buttons are visible.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AreYouSureFrm));
            this.Btn_Ok = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Cancel = new DevExpress.XtraEditors.SimpleButton();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_Ok
            // 
            this.Btn_Ok.Location = new System.Drawing.Point(118, 118);
            this.Btn_Ok.Name = "Btn_Ok";
            this.Btn_Ok.Size = new System.Drawing.Size(87, 27);
            this.Btn_Ok.TabIndex = 0;
            this.Btn_Ok.Text = "OK";
            this.Btn_Ok.Click += new System.EventHandler(this.Btn_Ok_Click);
            // 
            // Btn_Cancel
            // 
            this.Btn_Cancel.Location = new System.Drawing.Point(229, 118);
            this.Btn_Cancel.Name = "Btn_Cancel";
            this.Btn_Cancel.Size = new System.Drawing.Size(87, 27);
            this.Btn_Cancel.TabIndex = 1;
            this.Btn_Cancel.Text = "Cancel";
            this.Btn_Cancel.Click += new System.EventHandler(this.Btn_Cancel_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::ER_Factory.Properties.Resources.exclamation_48px;
            this.pictureBox1.Location = new System.Drawing.Point(50, 39);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(41, 38);
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // label
            // 
            this.label.Font = new System.Drawing.Font("Tahoma", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label.Location = new System.Drawing.Point(97, 51);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(324, 64);
            this.label.TabIndex = 4;
            this.label.Text = "label";
            // 
            // AreYouSureFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(433, 146);
            this.Controls.Add(this.label);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.Btn_Cancel);
            this.Controls.Add(this.Btn_Ok);
            this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Default;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AreYouSureFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AreYouSureFrm";
            this.Load += new System.EventHandler(this.AreYouSureFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
