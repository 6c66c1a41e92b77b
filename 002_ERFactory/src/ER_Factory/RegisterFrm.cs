/*
 * Shows a fixed-size registration dialog: the constructor builds the controls and stores the given
 * code, the Load handler copies it into the text box, and Continue closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Dialog that shows a machine code for registration; Continue only closes it.
    /// </summary>
    public class RegisterFrm : Form
    {
        public string _machineCode;

        private IContainer components = null;
        private DevExpress.XtraEditors.LabelControl label1;
        /// <summary>
        /// Public and editable, so the user can select and copy the code; edits to its text are not
        /// written back to _machineCode.
        /// </summary>
        public TextBox Machine_Code;
        private DevExpress.XtraEditors.LabelControl label2;
        private DevExpress.XtraEditors.SimpleButton Btn_Continue;

        public RegisterFrm(string strcode)
        {
            InitializeComponent();
            _machineCode = strcode;
        }

        private void RegisterFrm_Load(object sender, EventArgs e)
        {
            // Filled on Load, so changes to _machineCode after construction but before showing
            // still appear.
            Machine_Code.Text = _machineCode;
        }

        private void Btn_Continue_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            // components stays null because InitializeComponent never creates it, so cleanup of
            // the child controls is left to base.Dispose.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(RegisterFrm));
            this.label1 = new DevExpress.XtraEditors.LabelControl();
            this.Machine_Code = new TextBox();
            this.label2 = new DevExpress.XtraEditors.LabelControl();
            this.Btn_Continue = new DevExpress.XtraEditors.SimpleButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new Point(12, 25);
            this.label1.Name = "label1";
            this.label1.Size = new Size(48, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "Machine Code";
            // 
            // Machine_Code
            // 
            this.Machine_Code.Location = new Point(71, 22);
            this.Machine_Code.Name = "Machine_Code";
            this.Machine_Code.Size = new Size(351, 21);
            this.Machine_Code.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.label2.Location = new Point(21, 57);
            this.label2.Name = "label2";
            this.label2.Size = new Size(401, 28);
            this.label2.TabIndex = 2;
            this.label2.Text = "Please provide this machine code to register the software.";
            // 
            // Btn_Continue
            // 
            this.Btn_Continue.Location = new Point(347, 91);
            this.Btn_Continue.Name = "Btn_Continue";
            this.Btn_Continue.Size = new Size(75, 23);
            this.Btn_Continue.TabIndex = 3;
            this.Btn_Continue.Text = "Continue";
            this.Btn_Continue.Click += new EventHandler(this.Btn_Continue_Click);
            // 
            // RegisterFrm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(434, 117);
            this.Controls.Add(this.Btn_Continue);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.Machine_Code);
            this.Controls.Add(this.label1);
            this.Icon = (Icon)resources.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RegisterFrm";
            this.Text = "Register";
            this.Load += new EventHandler(this.RegisterFrm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
