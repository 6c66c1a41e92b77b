/*
 * Dialogs around the part library, which is held in the main form's _CPartDictionary keyed by part
 * name. SelectPart_Frm lists those names in a checked list; the button that is pressed copies the
 * checked parts and the highlighted part into public fields, then the dialog closes with that
 * button's result. PartClassFrm creates or edits a part class: Check registers the model file as a
 * viewport block, measures the part by adding it to the viewport for one regeneration, and for a
 * new class adds it to the dictionary and writes a library file holding a preview bitmap and then
 * the model path. The Library button reads such a file back in the same order to fill the model
 * field. PieceClassFrm proposes a piece name and lists the chosen parts' names.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using devDept.Eyeshot;
using DevExpress.XtraEditors;

namespace Part
{
    /// <summary>
    /// Part library browser: New closes with OK, Edit closes with Yes and the part chosen in
    /// _SelectedPart; the checked parts are in _ListSeledParts.
    /// </summary>
    public class SelectPart_Frm : Form
    {
        /// <summary>
        /// Null when no row was highlighted at the moment a button was clicked.
        /// </summary>
        public CPart _SelectedPart;
        /// <summary>
        /// Rebuilt on every button click, Cancel included, in the order of the list's checked
        /// items.
        /// </summary>
        public List<CPart> _ListSeledParts = new List<CPart>();
        CheckedListBox checkedListBox_Parts;

        public SelectPart_Frm()
        {
            checkedListBox_Parts = new CheckedListBox();
            checkedListBox_Parts.Name = "checkedListBox_Parts";
            checkedListBox_Parts.Dock = DockStyle.Fill;
            checkedListBox_Parts.CheckOnClick = true;
            // Items are part names, and Button_Click looks them up as dictionary keys, so each
            // part's _name must equal its key; PartClassFrm adds new parts under their own name.
            foreach (CPart part in ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary.Values)
            {
                checkedListBox_Parts.Items.Add(part._name);
            }

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 34;
            // A button whose DialogResult is not None closes the modal form with that result, and
            // its Click handler still runs before ShowDialog returns.
            buttons.Controls.Add(NewButton("simpleButton_New", "New", DialogResult.OK));
            buttons.Controls.Add(NewButton("simpleButton_Edit", "Select", DialogResult.Yes));
            buttons.Controls.Add(NewButton("simpleButton_Cancel", "Cancel", DialogResult.Cancel));

            Name = "SelectPart_Frm";
            Text = "Part Library";
            ClientSize = new Size(300, 360);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(checkedListBox_Parts);
            Controls.Add(buttons);
        }

        Button NewButton(string name, string text, DialogResult result)
        {
            Button button = new Button();
            button.Name = name;
            button.Text = text;
            button.DialogResult = result;
            button.Click += new EventHandler(Button_Click);
            return button;
        }

        /// <summary>Collects the checked parts and the selected one before the dialog closes.</summary>
        private void Button_Click(object sender, EventArgs e)
        {
            // Shared by all three buttons; a checked or selected name that is no longer a key
            // makes the indexer throw.
            Dictionary<string, CPart> parts = ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary;
            _ListSeledParts.Clear();
            foreach (object item in checkedListBox_Parts.CheckedItems)
            {
                _ListSeledParts.Add(parts[(string)item]);
            }
            // The highlighted row can differ from the checked ones; with CheckOnClick one click
            // both highlights and toggles a row.
            _SelectedPart = checkedListBox_Parts.SelectedItem == null ? null : parts[(string)checkedListBox_Parts.SelectedItem];
        }
    }

    /// <summary>
    /// Defines or edits a part class of the library (_Part when editing): a name and its model
    /// file, opened from disk or picked in the part library of ModelExploreFrm ("Part" folder,
    /// where each new class leaves its preview and model path). OK measures the model's box.
    /// </summary>
    public class PartClassFrm : ER_Factory.ObjectFrm
    {
        public CPart _Part;
        ViewportLayout _vp;
        TextBox textBox_Name, textBox_Model;
        Label label_Box;

        public PartClassFrm(ViewportLayout vp) : base("PartClassFrm", "Part Class")
        {
            _vp = vp;
            // Proposes "Part" plus one more than the class count, e.g. "Part3" with two classes;
            // if that name is taken, Check refuses it.
            textBox_Name = AddField("textBox_Name", "Name", "Part" + (ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary.Count + 1));
            textBox_Model = AddFileField("textBox_Model", "Model", "STL files|*.stl");
            label_Box = AddRow("Box", new Label());
            label_Box.Name = "label_Box";
            AddOkCancel();
            // DialogResult.None keeps the editor open while the library explorer is shown.
            AddButton("simpleButton_Library", "Library", DialogResult.None).Click += delegate
            {
                ER_Factory.ModelExploreFrm dlg = new ER_Factory.ModelExploreFrm();
                dlg._dirtionary = "Part";
                // The relative "Part" folder is resolved against the current working directory and
                // made if absent; Check writes to the same folder.
                Directory.CreateDirectory(dlg._dirtionary);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    // The field receives the model path stored inside the library file, not the
                    // library file's own path.
                    textBox_Model.Text = ReadLibraryModel(Path.Combine(dlg._dirtionary, dlg._modelName));
                }
            };
            Load += new EventHandler(PartClassFrm_Load);
        }

        /// <summary>A part library file: its preview picture, then the model file's path.</summary>
        static string ReadLibraryModel(string file)
        {
            // The first Deserialize skips the preview bitmap; the order must match the two
            // Serialize calls in Check, and a second object that is not a string makes the cast
            // throw.
            using (Stream stream = new FileStream(file, FileMode.Open, FileAccess.Read))
            {
                BinaryFormatter bf = new BinaryFormatter();
                bf.Deserialize(stream);
                return (string)bf.Deserialize(stream);
            }
        }

        private void PartClassFrm_Load(object sender, EventArgs e)
        {
            if (_Part != null)
            {
                // The name is the dictionary key, so it is shown read-only; a box of 120, 80 and
                // 40 reads "120 x 80 x 40".
                textBox_Name.Text = _Part._name;
                textBox_Name.ReadOnly = true;
                textBox_Model.Text = _Part.BlockName;
                label_Box.Text = string.Join(" x ", Array.ConvertAll(_Part._BoundingBox, v => v.ToString()));
            }
        }

        /// <summary>The model must exist and a new name be free; then the class is made or changed.</summary>
        protected override bool Check()
        {
            Dictionary<string, CPart> parts = ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary;
            string name = textBox_Name.Text.Trim();
            // Stops with false when ReadFile rejects the model field.
            if (!ReadFile(textBox_Model))
            {
                return false;
            }
            // Only a new class needs a free, non-blank name; an edited class keeps its key.
            if (_Part == null && (name == "" || parts.ContainsKey(name)))
            {
                return Refuse(name + ER_Factory.Properties.Resources.Has_Existed);
            }
            // The full path is the block name, so one model file reached through different
            // relative paths maps to one block.
            string model = Path.GetFullPath(textBox_Model.Text);
            // The constructor reads and registers the model only when no block has that name yet;
            // otherwise the existing block is reused and this object is dropped.
            new CModelBlock(model, _vp);
            // Editing changes _Part in place, so everything that references it sees the new block
            // name and box.
            CPart part = _Part ?? new CPart(new devDept.Geometry.Identity(), name, model);
            part.BlockName = model;
            // Added for one regeneration so BoxMin and BoxMax are computed under the part's own
            // transformation; BoxMin (0,0,0) and BoxMax (120,80,40) give lengths 120, 80 and 40.
            _vp.Entities.Add(part);
            _vp.Entities.Regen();
            for (int i = 0; i < 3; i++)
            {
                part._BoundingBox[i] = part.BoxMax[i] - part.BoxMin[i];
            }
            _vp.Entities.Remove(part);
            if (_Part == null)
            {
                // The library file is named after the part with no extension; FileMode.Create
                // replaces an existing one.
                parts.Add(name, part);
                Directory.CreateDirectory("Part");
                using (Stream stream = new FileStream(Path.Combine("Part", name), FileMode.Create))
                {
                    BinaryFormatter bf = new BinaryFormatter();
                    // First object: a 100 by 100 pixel rendering of the viewport, which
                    // ReadLibraryModel skips.
                    bf.Serialize(stream, _vp.RenderToBitmap(new Rectangle(0, 0, 100, 100), 1, false, false));
                    // Second object: the model's full path, which ReadLibraryModel returns.
                    bf.Serialize(stream, model);
                }
            }
            return true;
        }
    }

    /// <summary>Names a new piece made of the chosen parts.</summary>
    public class PieceClassFrm : Form
    {
        public TextEdit Edit_Piece_Name;
        ListBox listBox_Parts;

        public PieceClassFrm(List<CPart> listParts)
        {
            Label label = new Label();
            label.Text = "Piece name";
            label.AutoSize = true;
            label.Location = new Point(8, 11);
            Edit_Piece_Name = new TextEdit();
            Edit_Piece_Name.Name = "Edit_Piece_Name";
            Edit_Piece_Name.Location = new Point(90, 8);
            Edit_Piece_Name.Width = 200;
            // Proposes "Piece" plus one more than the piece count, e.g. "Piece5" with four pieces.
            Edit_Piece_Name.Text = "Piece" + (ER_Factory.FactoryFrm.gRoboxFram._CPieceDictionary.Count + 1);

            listBox_Parts = new ListBox();
            listBox_Parts.Name = "listBox_Parts";
            listBox_Parts.Location = new Point(8, 40);
            listBox_Parts.Size = new Size(282, 150);
            foreach (CPart part in listParts)
            {
                listBox_Parts.Items.Add(part._name);
            }

            Button ok = new Button();
            ok.Name = "simpleButton_OK";
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(134, 200);
            Button cancel = new Button();
            cancel.Name = "simpleButton_Cancel";
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(215, 200);
            // Enter and Escape press OK and Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            Name = "PieceClassFrm";
            Text = "Piece";
            ClientSize = new Size(300, 235);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(label);
            Controls.Add(Edit_Piece_Name);
            Controls.Add(listBox_Parts);
            Controls.Add(ok);
            Controls.Add(cancel);
        }
    }
}
