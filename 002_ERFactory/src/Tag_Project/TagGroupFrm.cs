using System;
using System.Drawing;
using System.Windows.Forms;
using Command_Project.Command;
using ER_Factory;

namespace Tag_Project
{
    /// <summary>
    /// New tag group dialog: the name (textBox_Groupname) and the owner piece, which a click on a
    /// piece in the world tree gives while the dialog is open (_OwnerName, "" for the world).
    /// OK creates the group through the form's pending NewTagGroupCommand. The dialog is reused:
    /// closing only hides it.
    /// </summary>
    public class TagGroupFrm : Form
    {
        public TextBox textBox_Groupname;
        public string _OwnerName = "";
        public TreeNode _OwnedTreeNode;

        private Label label_Owner;

        public TagGroupFrm()
        {
            Text = "Tag Group";
            ClientSize = new Size(300, 110);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;

            Label label_Name = new Label();
            label_Name.Text = "Name";
            label_Name.Location = new Point(10, 14);
            label_Name.AutoSize = true;

            textBox_Groupname = new TextBox();
            textBox_Groupname.Name = "textBox_Groupname";
            textBox_Groupname.Location = new Point(70, 10);
            textBox_Groupname.Width = 220;

            Label label_OwnerTitle = new Label();
            label_OwnerTitle.Text = "Owner";
            label_OwnerTitle.Location = new Point(10, 44);
            label_OwnerTitle.AutoSize = true;

            label_Owner = new Label();
            label_Owner.Name = "label_Owner";
            label_Owner.Location = new Point(70, 44);
            label_Owner.AutoSize = true;

            Button button_OK = new Button();
            button_OK.Name = "button_OK";
            button_OK.Text = "OK";
            button_OK.Location = new Point(130, 75);
            button_OK.Click += button_OK_Click;

            Button button_Cancel = new Button();
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Text = "Cancel";
            button_Cancel.Location = new Point(215, 75);
            button_Cancel.Click += button_Cancel_Click;

            Controls.AddRange(new Control[] { label_Name, textBox_Groupname, label_OwnerTitle, label_Owner, button_OK, button_Cancel });
            AcceptButton = button_OK;
            FormClosing += TagGroupFrm_FormClosing;
            DisplayOwner();
        }

        /// <summary>
        /// Shows the owner piece, or the world for a group without owner.
        /// </summary>
        public void DisplayOwner()
        {
            label_Owner.Text = _OwnerName == "" ? ER_Factory.Properties.Resources.World : _OwnerName;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            NewTagGroupCommand command = frm._CurrentCommand as NewTagGroupCommand;
            if (command == null)
            {
                command = new NewTagGroupCommand(frm);
            }
            command.Action(true, false);
            // A refused name keeps the dialog open for another one.
            if (command._TagGroup != null)
            {
                EndNewTagGroup();
            }
        }

        private void button_Cancel_Click(object sender, EventArgs e)
        {
            EndNewTagGroup();
        }

        private void TagGroupFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                EndNewTagGroup();
            }
        }

        /// <summary>
        /// Hides the dialog, drops a pending new-group step and forgets the owner.
        /// </summary>
        private void EndNewTagGroup()
        {
            FactoryFrm frm = FactoryFrm.gRoboxFram;
            if (frm._CurrentCommand is NewTagGroupCommand)
            {
                frm._CurrentCommand = null;
            }
            _OwnerName = "";
            _OwnedTreeNode = null;
            DisplayOwner();
            Hide();
        }
    }
}
