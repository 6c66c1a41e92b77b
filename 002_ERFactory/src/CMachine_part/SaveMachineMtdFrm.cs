/*
 * Builds the machine export dialog in code and fills every field from the given machine. Each
 * field is a caption label followed by its editor in a four-column table, so two pairs share a
 * row. Numeric arrays are spread over text boxes by index, with "0" for any index the array lacks.
 * OK copies only the brand into _Brand; a caller reads every other box through its public field
 * after the dialog returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CMachine_part
{
    /// <summary>
    /// Export of a machine to the library: file name, machine type, DH, cylinder and coupling
    /// parameters and the robot data sheet; _Brand is the library folder it goes to.
    /// </summary>
    public class SaveMachineMtdFrm : Form
    {
        /// <summary>
        /// Stays empty unless the dialog is closed with OK.
        /// </summary>
        public string _Brand = "";
        public TextEdit textEdit_MtdName;
        public ComboBox Combo_MachType;
        public TextBox textBox_Brand, textBox_Type, textBox_Axes, textBox_Payload, textBox_Reach, textBox_Repeat, textBox_Weight;
        public TextBox textBox_a1, textBox_a2, textBox_a3, textBox_a4, textBox_a5, textBox_a6;
        public TextBox textBox_d1, textBox_d2, textBox_d3, textBox_d4, textBox_d5, textBox_d6, textBox_d7;
        public TextBox textBox_x1, textBox_y1, textBox_x2, textBox_y2;
        public TextBox textBox_Couple_Min1, textBox_Couple_Max1, textBox_Couple_Min2, textBox_Couple_Max2;
        CMachine _Machine;
        TableLayoutPanel table;

        public SaveMachineMtdFrm(CMachine machine)
        {
            _Machine = machine;
            table = new TableLayoutPanel();
            table.Name = "table";
            table.Dock = DockStyle.Fill;
            // Four columns hold two label/editor pairs per row, and the table adds rows as
            // controls arrive. The file name and type pairs fill the first row.
            table.ColumnCount = 4;
            table.AutoScroll = true;

            textEdit_MtdName = new TextEdit();
            textEdit_MtdName.Name = "textEdit_MtdName";
            textEdit_MtdName.Text = machine.NAME;
            AddCell("File name", textEdit_MtdName);
            Combo_MachType = new ComboBox();
            Combo_MachType.Name = "Combo_MachType";
            // The choices are the MachineType enum names, and the current type is shown as the
            // text. The combo keeps the default editable style, so its text can also be typed.
            Combo_MachType.Items.AddRange(Enum.GetNames(typeof(CMachine.MachineType)));
            Combo_MachType.Text = machine._machineType.ToString();
            AddCell("Type", Combo_MachType);

            textBox_Brand = Box("textBox_Brand", "Brand", machine._RobotInfo.Brand);
            textBox_Type = Box("textBox_Type", "Model", machine._RobotInfo.Type);
            textBox_Axes = Box("textBox_Axes", "Axes", machine._RobotInfo.Axes);
            textBox_Payload = Box("textBox_Payload", "Payload", machine._RobotInfo.Payload);
            textBox_Reach = Box("textBox_Reach", "Reach", machine._RobotInfo.Readch);
            textBox_Repeat = Box("textBox_Repeat", "Repeatability", machine._RobotInfo.Repeat);
            textBox_Weight = Box("textBox_Weight", "Weight", machine._RobotInfo.Weight);

            // _DHPara is read as a1 to a6 at indices 0 to 5 and d1 to d7 at indices 6 to 12,
            // thirteen values in all.
            textBox_a1 = Para("textBox_a1", "a1", machine._DHPara, 0);
            textBox_a2 = Para("textBox_a2", "a2", machine._DHPara, 1);
            textBox_a3 = Para("textBox_a3", "a3", machine._DHPara, 2);
            textBox_a4 = Para("textBox_a4", "a4", machine._DHPara, 3);
            textBox_a5 = Para("textBox_a5", "a5", machine._DHPara, 4);
            textBox_a6 = Para("textBox_a6", "a6", machine._DHPara, 5);
            textBox_d1 = Para("textBox_d1", "d1", machine._DHPara, 6);
            textBox_d2 = Para("textBox_d2", "d2", machine._DHPara, 7);
            textBox_d3 = Para("textBox_d3", "d3", machine._DHPara, 8);
            textBox_d4 = Para("textBox_d4", "d4", machine._DHPara, 9);
            textBox_d5 = Para("textBox_d5", "d5", machine._DHPara, 10);
            textBox_d6 = Para("textBox_d6", "d6", machine._DHPara, 11);
            textBox_d7 = Para("textBox_d7", "d7", machine._DHPara, 12);
            // _CylinderPara and _CouplingPara are each read at indices 0 to 3.
            textBox_x1 = Para("textBox_x1", "x1", machine._CylinderPara, 0);
            textBox_y1 = Para("textBox_y1", "y1", machine._CylinderPara, 1);
            textBox_x2 = Para("textBox_x2", "x2", machine._CylinderPara, 2);
            textBox_y2 = Para("textBox_y2", "y2", machine._CylinderPara, 3);
            textBox_Couple_Min1 = Para("textBox_Couple_Min1", "Coupling min 1", machine._CouplingPara, 0);
            textBox_Couple_Max1 = Para("textBox_Couple_Max1", "Coupling max 1", machine._CouplingPara, 1);
            textBox_Couple_Min2 = Para("textBox_Couple_Min2", "Coupling min 2", machine._CouplingPara, 2);
            textBox_Couple_Max2 = Para("textBox_Couple_Max2", "Coupling max 2", machine._CouplingPara, 3);

            Button ok = new Button();
            ok.Name = "simpleButton_OK";
            ok.Text = "OK";
            ok.DialogResult = DialogResult.OK;
            // Because its DialogResult is OK, this button closes the dialog after its Click
            // handler runs, so _Brand is set before ShowDialog returns.
            ok.Click += new EventHandler(simpleButton_OK_Click);
            Button cancel = new Button();
            cancel.Name = "simpleButton_Cancel";
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            // These follow all 30 label/editor pairs, which fill 60 cells or exactly 15 rows. OK
            // and Cancel therefore start a new row, in columns 0 and 1.
            table.Controls.Add(ok);
            table.Controls.Add(cancel);
            // Enter acts as OK and Escape as Cancel.
            AcceptButton = ok;
            CancelButton = cancel;

            Name = "SaveMachineMtdFrm";
            Text = "Export Machine";
            ClientSize = new Size(520, 480);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(table);
        }

        /// <summary>
        /// Every control is set to 150 pixels wide. The label is added first, so it lands in the
        /// cell to the left of its control.
        /// </summary>
        void AddCell(string caption, Control control)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            control.Width = 150;
            table.Controls.Add(label);
            table.Controls.Add(control);
        }

        TextBox Box(string name, string caption, string text)
        {
            TextBox box = new TextBox();
            box.Name = name;
            box.Text = text;
            AddCell(caption, box);
            return box;
        }

        TextBox Para(string name, string caption, double[] values, int index)
        {
            // A null array, or an index past its end, shows "0". For example, a two-element
            // _CylinderPara gives "0" for x2 and y2. Values are formatted with the current
            // culture.
            return Box(name, caption, values != null && index < values.Length ? values[index].ToString() : "0");
        }

        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            // Only the brand is copied out; every other edit stays in its box for the caller to
            // read.
            _Brand = textBox_Brand.Text;
        }
    }
}
