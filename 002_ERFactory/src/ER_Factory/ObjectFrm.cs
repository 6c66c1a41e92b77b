using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Base of the windows that make or edit a scene object: labelled fields one under the other
    /// and a row of buttons at the bottom. OK first asks Check; a false answer keeps the window
    /// open.
    /// </summary>
    public class ObjectFrm : FrmBase.frmBase
    {
        protected FlowLayoutPanel _Buttons;
        int _Top = 10;

        public ObjectFrm(string name, string text)
        {
            Name = name;
            Text = text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            _Buttons = new FlowLayoutPanel();
            _Buttons.Dock = DockStyle.Bottom;
            _Buttons.FlowDirection = FlowDirection.RightToLeft;
            _Buttons.Height = 36;
            Controls.Add(_Buttons);
            ClientSize = new Size(360, 46);
        }

        /// <summary>Adds a row with a label and the control, and makes the window taller.</summary>
        protected T AddRow<T>(string label, T control, int height = 24) where T : Control
        {
            Label l = new Label();
            l.Text = label;
            l.Location = new Point(10, _Top + 3);
            l.Size = new Size(110, 20);
            control.Location = new Point(125, _Top);
            control.Size = new Size(225, height);
            Controls.Add(l);
            Controls.Add(control);
            _Top += height + 6;
            ClientSize = new Size(360, _Top + 46);
            return control;
        }

        protected TextBox AddField(string name, string label, string text)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Text = text;
            return AddRow(label, box);
        }

        /// <summary>A file field: the text box with a button that browses for the file.</summary>
        protected TextBox AddFileField(string name, string label, string filter)
        {
            return AddBrowseField(name, label, delegate
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = filter;
                return dlg.ShowDialog() == DialogResult.OK ? dlg.FileName : null;
            });
        }

        /// <summary>The text box with a button; browse gives the new text, or null to keep it.</summary>
        protected TextBox AddBrowseField(string name, string label, Func<string> browse)
        {
            TextBox box = AddField(name, label, "");
            box.Width -= 30;
            Button button = new Button();
            button.Name = name + "_Browse";
            button.Text = "...";
            button.Bounds = new Rectangle(box.Right + 4, box.Top - 1, 26, 23);
            button.Click += delegate
            {
                string text = browse();
                if (text != null)
                {
                    box.Text = text;
                }
            };
            Controls.Add(button);
            return box;
        }

        protected Button AddButton(string name, string text, DialogResult result)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            _Buttons.Controls.Add(button);
            return button;
        }

        /// <summary>OK and Cancel; OK closes only when Check agrees.</summary>
        protected void AddOkCancel()
        {
            Button cancel = AddButton("simpleButton_Cancel", "Cancel", DialogResult.Cancel);
            Button ok = AddButton("simpleButton_OK", "OK", DialogResult.None);
            ok.Click += delegate
            {
                if (Check())
                {
                    DialogResult = DialogResult.OK;
                    CloseModeless();
                }
            };
            cancel.Click += delegate { CloseModeless(); };
            AcceptButton = ok;
            CancelButton = cancel;
        }

        /// <summary>An editor shown modeless (Show) is closed here, as ShowDialog closes its own.</summary>
        void CloseModeless()
        {
            if (!Modal)
            {
                Close();
            }
        }

        /// <summary>Checks the fields (and applies an edit); false keeps the window open.</summary>
        protected virtual bool Check()
        {
            return true;
        }

        /// <summary>Tells the user about a wrong entry; always false, for Check to return.</summary>
        public static bool Refuse(string message)
        {
            AreYouSureFrm frm = new AreYouSureFrm(true);
            frm.Content = message;
            frm.ShowDialog();
            return false;
        }

        /// <summary>A positive number from the box, or Refuse.</summary>
        protected static bool ReadSize(TextBox box, out double value)
        {
            return (double.TryParse(box.Text, out value) && value > 0) || Refuse(box.Text + " ?");
        }

        /// <summary>An existing file named in the box, or Refuse.</summary>
        protected static bool ReadFile(TextBox box)
        {
            return File.Exists(box.Text) || Refuse(box.Text + Properties.Resources.Not_Existed);
        }

        /// <summary>Puts the DMT model dmtfile into the block in place of the one it holds.</summary>
        protected static void ReplaceModel(devDept.Eyeshot.ViewportLayout vp, TreeNode rootNode, devDept.Eyeshot.Block block, string dmtfile)
        {
            foreach (CMachine_part.DmtBr br in block.Entities.OfType<CMachine_part.DmtBr>().ToList())
            {
                block.Entities.Remove(br);
            }
            new CMachine_part.CDocument_MTD(vp, rootNode).AddDmtcoModel2Block(block, dmtfile);
            vp.Entities.Regen();
            vp.Invalidate();
        }
    }

    /// <summary>
    /// Chooser shown before an object editor: the objects of the dictionary by name; New closes
    /// with OK, Edit with Yes and the chosen object in Selected.
    /// </summary>
    public class SelectObjectFrm<T> : ObjectFrm where T : class
    {
        protected ListBox listBox_Objects;
        Dictionary<string, T> _Dictionary;

        public SelectObjectFrm(string name, string text, Dictionary<string, T> dictionary) : base(name, text)
        {
            _Dictionary = dictionary;
            listBox_Objects = AddRow("", new ListBox(), 200);
            listBox_Objects.Name = "listBox_Objects";
            listBox_Objects.Items.AddRange(new List<string>(dictionary.Keys).ToArray());
            CancelButton = AddButton("simpleButton_Cancel", "Cancel", DialogResult.Cancel);
            AddButton("simpleButton_Edit", "Edit", DialogResult.Yes);
            AddButton("simpleButton_New", "New", DialogResult.OK);
        }

        protected T Selected
        {
            get { return listBox_Objects.SelectedItem == null ? null : _Dictionary[(string)listBox_Objects.SelectedItem]; }
        }
    }
}
