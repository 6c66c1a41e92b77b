/*
 * Holds the smaller panels and dialogs of the machine part. PanelFrm turns a user's close into a
 * hide. The TCP setting, human and monitor panels inherit that, so each keeps its state and the
 * same instance can be shown again. These panels take their subject through an Update method,
 * write changes straight into the machine or frame, and regenerate the shared viewport
 * Machine_part._vp. OlpFrm builds a text robot program from a task when it loads and saves it to a
 * file. MotionProfileFrm edits a speed profile and writes back only when it was opened on an
 * existing one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CMachine_part
{
    /// <summary>A panel that a user's close only hides: the program shows the same instance again.</summary>
    public class PanelFrm : Form
    {
        /// <summary>
        /// Only a close by the user is turned into a hide. Closes for other reasons, such as the
        /// application ending, go through. The base call still raises FormClosing, with Cancel
        /// already set.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Settings of a tool frame (TCP): its pose in the machine, x, y, z and the angles a, b, c; Apply sets it.</summary>
    public class TcpSettingFrm : PanelFrm
    {
        public CTcpBr _Tcp;
        public TextBox[] _PoseEdits = new TextBox[6];
        public Button simpleButton_Apply;

        public TcpSettingFrm()
        {
            Name = "TcpSettingFrm";
            Text = "TCP Setting";
            ClientSize = new Size(300, 220);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            for (int i = 0; i < 6; i++)
            {
                Controls.Add(new Label { Text = "XYZABC"[i].ToString(), Location = new Point(8, 11 + i * 28), AutoSize = true });
                _PoseEdits[i] = new TextBox { Location = new Point(40, 8 + i * 28), Width = 150 };
                Controls.Add(_PoseEdits[i]);
            }
            simpleButton_Apply = new Button { Name = "simpleButton_Apply", Text = "Apply", Location = new Point(204, 8 + 5 * 28) };
            simpleButton_Apply.Click += delegate
            {
                // All six boxes are read first, so a box that is not a number throws before the
                // frame changes.
                double[] p = _PoseEdits.Select(t => Convert.ToDouble(t.Text)).ToArray();
                _Tcp.Transformation = RobotMath.CRobotMath.GetTransformation(p[0], p[1], p[2], p[3], p[4], p[5]);
                // SetTcpFrame is called on every machine in the factory dictionary, not only on
                // the one named in _machineName.
                foreach (CMachine machine in ER_Factory.FactoryFrm.gRoboxFram._CMachineDictionary.Values)
                {
                    machine.SetTcpFrame();
                }
                Machine_part._vp.Entities.Regen();
            };
            Controls.Add(simpleButton_Apply);
        }

        /// <summary>Shows the tool frame to edit.</summary>
        public void UpdateTcp(CTcpBr tcp)
        {
            _Tcp = tcp;
            Text = "TCP Setting " + tcp._machineName + " " + tcp._name;
            double[] pose = new double[6];
            // Splits the frame's matrix into x, y, z and the angles a, b, c, the same order as the
            // six boxes.
            RobotMath.CRobotMath.KinematicsXYZ(tcp.Transformation.Matrix, pose);
            for (int i = 0; i < 6; i++)
            {
                _PoseEdits[i].Text = pose[i].ToString("F3");
            }
        }
    }

    /// <summary>Panel of a human (worker) machine: a value box per joint, within its limits, that drives it.</summary>
    public class HumanFrm : PanelFrm
    {
        public CMachine _machine;
        public List<NumericUpDown> _JointEdits = new List<NumericUpDown>();

        public HumanFrm()
        {
            Name = "HumanFrm";
            Text = "Human";
            ClientSize = new Size(300, 240);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            AutoScroll = true;
        }

        /// <summary>Shows the human machine to drive.</summary>
        public void UpdateHuman(CMachine machine)
        {
            _machine = machine;
            // The old rows are removed every time. With a null machine the panel stays empty.
            Controls.Clear();
            _JointEdits.Clear();
            if (machine == null)
            {
                return;
            }
            Text = "Human " + machine.NAME;
            foreach (CAxis.CAxis axis in machine._AxisList)
            {
                Label label = new Label();
                label.Text = axis._MachinePart.NAME;
                label.Location = new Point(8, 11 + _JointEdits.Count * 28);
                NumericUpDown edit = new NumericUpDown();
                edit.DecimalPlaces = 1;
                edit.Minimum = (decimal)axis._MinValue;
                edit.Maximum = (decimal)axis._MaxValue;
                // The range is the axis limits, and the value is clamped into it first because
                // NumericUpDown throws when Value falls outside Minimum to Maximum. For example,
                // limits of -90 to 90 with an axis value of 120 show 90.
                edit.Value = Math.Max(edit.Minimum, Math.Min(edit.Maximum, (decimal)axis.VALUE));
                edit.Location = new Point(120, 8 + _JointEdits.Count * 28);
                // The handler is attached after Value is set, so filling the box does not drive
                // the machine.
                edit.ValueChanged += delegate
                {
                    // Sends every box in row order. This matches _AxisList order because the rows
                    // are added while walking that list.
                    _machine.Set_JointValues(_JointEdits.Select(e => (double)e.Value).ToArray());
                    Machine_part._vp.Entities.Regen();
                    Machine_part._vp.Invalidate();
                };
                Controls.Add(label);
                Controls.Add(edit);
                _JointEdits.Add(edit);
            }
        }
    }

    /// <summary>Monitor of a machine: its joint and TCP values, read again every half second while shown.</summary>
    public class MonitorFrm : PanelFrm
    {
        public CMachine _machine;
        public ListView listView_Values;

        public MonitorFrm()
        {
            Name = "MonitorFrm";
            Text = "Monitor";
            ClientSize = new Size(300, 240);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            listView_Values = new ListView { Name = "listView_Values", Dock = DockStyle.Fill, View = View.Details };
            listView_Values.Columns.Add("", 140);
            listView_Values.Columns.Add("Value", 120);
            Controls.Add(listView_Values);
            // This is a Windows Forms timer, so ticks run on the UI thread. Every 500 ms the list
            // is read again, but only while the panel is visible.
            Timer timer = new Timer { Interval = 500, Enabled = true };
            timer.Tick += delegate
            {
                if (Visible)
                {
                    UpdateFrm();
                }
            };
        }

        /// <summary>Shows the values of _machine.</summary>
        public void UpdateFrm()
        {
            // The list is rebuilt from scratch: a row for each axis, then six rows, TCP X to TCP
            // C, from _CurrentTcpData.
            listView_Values.Items.Clear();
            Text = "Monitor " + (_machine == null ? "" : _machine.NAME);
            if (_machine == null)
            {
                return;
            }
            foreach (CAxis.CAxis axis in _machine._AxisList)
            {
                listView_Values.Items.Add(new ListViewItem(new[] { axis._MachinePart.NAME, axis.VALUE.ToString("F3") }));
            }
            for (int i = 0; i < 6; i++)
            {
                listView_Values.Items.Add(new ListViewItem(new[] { "TCP " + "XYZABC"[i], _machine._CurrentTcpData[i].ToString("F3") }));
            }
        }
    }

    /// <summary>Language resources of the teach panel.</summary>
    public class TeachFrm : Form
    {
        public TeachFrm()
        {
            Name = "TeachFrm";
            Text = "Teach";
        }
    }

    /// <summary>
    /// Offline programming: the robot program of a task, a line for each action (its motion, the
    /// target pose of the TCP in the robot base as x, y, z, a, b, c, or the joint values, and the
    /// tag it goes to), shown and saved to the file named in textBox_File.
    /// </summary>
    public class OlpFrm : Form
    {
        public CTask _Task;
        public TextBox textBox_Program;
        public TextBox textBox_File;

        public OlpFrm(CTask task)
        {
            _Task = task;
            Name = "OlpFrm";
            Text = "OLP " + task._name;
            ClientSize = new Size(520, 360);
            textBox_Program = new TextBox { Name = "textBox_Program", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, WordWrap = false, Dock = DockStyle.Fill };
            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 34 };
            textBox_File = new TextBox { Name = "textBox_File", Location = new Point(6, 7), Width = 300, Text = task._name + ".txt" };
            Button browse = new Button { Text = "...", Location = new Point(310, 5), Width = 30 };
            browse.Click += (s, e) =>
            {
                using (SaveFileDialog dlg = new SaveFileDialog { FileName = textBox_File.Text, Filter = "Robot program (*.txt)|*.txt|All files (*.*)|*.*" })
                {
                    // The chosen path only replaces the file box text. Nothing is written until
                    // Save.
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox_File.Text = dlg.FileName;
                    }
                }
            };
            Button save = new Button { Name = "simpleButton_Save", Text = "Save", Location = new Point(350, 5) };
            save.Click += (s, e) =>
            {
                // A blank file name does nothing and leaves the form open.
                if (string.IsNullOrWhiteSpace(textBox_File.Text))
                {
                    return;
                }
                // Writes the shown program text, replacing any existing file at that path.
                System.IO.File.WriteAllText(textBox_File.Text, textBox_Program.Text);
                // Setting DialogResult closes the form when it was opened with ShowDialog.
                DialogResult = DialogResult.OK;
            };
            Button cancel = new Button { Text = "Cancel", Location = new Point(435, 5), DialogResult = DialogResult.Cancel };
            bottom.Controls.AddRange(new Control[] { textBox_File, browse, save, cancel });
            Controls.Add(textBox_Program);
            Controls.Add(bottom);
            CancelButton = cancel;
            // The program text is made on Load, so it reflects the task as it is when the form is
            // first shown.
            Load += new EventHandler(OlpFrm_Load);
        }

        private void OlpFrm_Load(object sender, EventArgs e)
        {
            CMachine machine = AssemblyBrowser.FindMachine(_Task._machineName);
            List<string> lines = new List<string> { "PROGRAM " + _Task._name + " ; " + _Task._machineName };
            // toBase is the inverse of the machine's base-to-world placement, so it takes world
            // poses into the robot base.
            devDept.Geometry.Transformation toBase = new devDept.Geometry.Transformation(machine._Transf_BaseWorld.Matrix);
            toBase.Invert();
            foreach (TaskUnit unit in _Task._ListTaskUnit)
            {
                CAction action = unit as CAction;
                // Units that are not actions become comment lines, e.g. "; Wait1".
                if (action == null)
                {
                    lines.Add("; " + unit._name);
                    continue;
                }
                // A tag is looked up only for tag targets. For any other target tag stays null,
                // which also leaves the tag path off the line end.
                Tag_Project.Tag.Tag tag = action._targettype == CAction.TargetType.TAG ? action.GetTag() : null;
                // Sets the default motion word: MOVJ for MJ and MOVL otherwise. A tag target
                // replaces it below.
                string motion = action._motiontype == CAction.MotionType.MJ ? "MOVJ" : "MOVL";
                double[] values;
                if (action._targettype == CAction.TargetType.AxisValue)
                {
                    // Axis targets print the stored joint values unchanged, one per joint move,
                    // with no kinematics.
                    values = action._ListJointMove.Select(m => m._actvalue).ToArray();
                }
                else
                {
                    devDept.Geometry.Transformation target;
                    if (tag != null)
                    {
                        devDept.Geometry.Transformation tRefer = new devDept.Geometry.Identity();
                        // Calculate_ActionForTag returns the target and fills tRefer through ref.
                        // Their product is the world pose used below.
                        target = machine.Calculate_ActionForTag(action, tag, ref tRefer);
                        target = tRefer * target;
                        // The tag's motion type picks the word: 0 gives MOVL, 1 MOVC, 2 VIAP, and
                        // 3 or more MOVJ. For example, 5 is clamped to 3.
                        motion = new[] { "MOVL", "MOVC", "VIAP", "MOVJ" }[Math.Min(tag._tagMotionType, (byte)3)];
                    }
                    else
                    {
                        target = new devDept.Geometry.Transformation(action._CartesianMatrix);
                    }
                    values = new double[6];
                    // toBase times the world pose gives the pose in the robot base, split into x,
                    // y, z, a, b, c.
                    RobotMath.CRobotMath.KinematicsXYZ((toBase * target).Matrix, values);
                }
                // Values are rounded to three places and written with the invariant culture, so
                // the decimal point is always a dot. For example, 12.34567 becomes 12.346.
                lines.Add(motion + " " + string.Join(" ", values.Select(v => Math.Round(v, 3).ToString(System.Globalization.CultureInfo.InvariantCulture)))
                    + (tag != null ? " ; " + action._Tag_StrPath : ""));
            }
            lines.Add("END");
            textBox_Program.Text = string.Join(Environment.NewLine, lines);
        }
    }

    /// <summary>Speed profile dialog: name, linear speed, percent, cycle time and which of them is used.</summary>
    public class MotionProfileFrm : Form
    {
        public TextEdit textEdit_Name;
        public TextEdit Absolute_Value;
        public TextEdit Percent_Value;
        public TextEdit Time_Value;
        /// <summary>0 = Linear, 1 = Percent, 2 = Cycle.</summary>
        public ComboBox radioGroup_Type;
        CMotionProfile _Profile;

        public MotionProfileFrm()
        {
            textEdit_Name = AddRow("textEdit_Name", "Name", 0, "");
            Absolute_Value = AddRow("Absolute_Value", "Linear speed", 1, "0");
            Percent_Value = AddRow("Percent_Value", "Percent", 2, "100");
            Time_Value = AddRow("Time_Value", "Time (s)", 3, "0");

            radioGroup_Type = new ComboBox();
            radioGroup_Type.Name = "radioGroup_Type";
            radioGroup_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            radioGroup_Type.Items.AddRange(new object[] { "Linear", "Percent", "Cycle" });
            // New profiles start on Percent. The item order matches the SpeedType enum: Linear,
            // Percent, Cycle.
            radioGroup_Type.SelectedIndex = 1;
            radioGroup_Type.Location = new Point(110, 8 + 4 * 28);
            radioGroup_Type.Width = 150;
            Controls.Add(radioGroup_Type);

            Button ok = new Button();
            ok.Name = "simpleButton_OK";
            ok.Text = "OK";
            // With DialogResult set, a click closes the dialog with OK, and the Click handler
            // below also runs.
            ok.DialogResult = DialogResult.OK;
            ok.Location = new Point(104, 8 + 5 * 28);
            ok.Click += new EventHandler(simpleButton_OK_Click);
            Button cancel = new Button();
            cancel.Name = "simpleButton_Cancel";
            cancel.Text = "Cancel";
            cancel.DialogResult = DialogResult.Cancel;
            cancel.Location = new Point(186, 8 + 5 * 28);
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;

            Name = "MotionProfileFrm";
            Text = "Motion Profile";
            ClientSize = new Size(280, 8 + 6 * 28);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Shows an existing profile of the machine for editing.</summary>
        public MotionProfileFrm(CMotionProfile profile, CMachine machine) : this()
        {
            _Profile = profile;
            textEdit_Name.Text = profile._ProfileName;
            // An existing profile keeps its name; only its values can be changed.
            textEdit_Name.ReadOnly = true;
            Absolute_Value.Text = profile._LinearSpeed.ToString();
            // Percent is stored as a fraction and shown times 100, so 0.5 shows as 50.
            Percent_Value.Text = (profile._Percent * 100).ToString();
            Time_Value.Text = profile._Second.ToString();
            radioGroup_Type.SelectedIndex = (int)profile._SpeedBasic;
        }

        TextEdit AddRow(string name, string caption, int row, string text)
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(8, 11 + row * 28);
            TextEdit edit = new TextEdit();
            edit.Name = name;
            edit.Text = text;
            edit.Location = new Point(110, 8 + row * 28);
            edit.Width = 150;
            Controls.Add(label);
            Controls.Add(edit);
            return edit;
        }

        /// <summary>An edited profile takes the new values; a new one is added by the caller.</summary>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            // When opened without a profile, the click writes nothing, but the dialog still closes
            // with OK.
            if (_Profile == null)
            {
                return;
            }
            _Profile._LinearSpeed = Convert.ToDouble(Absolute_Value.Text);
            // Reverses the display scaling: 75 in the box stores 0.75. A box that is not a number
            // throws, after the linear speed has already been written.
            _Profile._Percent = 0.01 * Convert.ToDouble(Percent_Value.Text);
            _Profile._Second = Convert.ToDouble(Time_Value.Text);
            // The selected index is cast straight to SpeedType, which relies on the item order set
            // in the constructor.
            _Profile._SpeedBasic = (CMotionProfile.SpeedType)radioGroup_Type.SelectedIndex;
        }
    }
}
