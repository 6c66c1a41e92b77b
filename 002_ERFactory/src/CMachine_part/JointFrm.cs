/*
 * Builds the joint jog page: a row for each axis of the shown machine, with its name, its value
 * and - / + buttons. UpdateJoints makes the rows again when the machine or its axis count changes,
 * and otherwise only rewrites the values. A button calls Jog. Jog adds the step to one axis and
 * passes all values to the machine's controller, or to the machine itself when it has none. It
 * then refreshes the TCP marker, the labels and the viewport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>Joint jog page of JogMachine_Frm: a row per moving axis with its value and - / + buttons that turn it by the step.</summary>
    public class JointFrm : Form
    {
        public CMachine _machine;
        public TextBox textBox_Step;
        public List<Label> _ValueLabels = new List<Label>();
        public List<Button[]> _JogButtons = new List<Button[]>();

        /// <summary>
        /// The rows sit in their own panel below the Step box, so clearing this panel in
        /// UpdateJoints leaves the Step box in place.
        /// </summary>
        Panel _Rows = new Panel { Location = new Point(0, 32), Size = new Size(240, 300), AutoSize = true };

        public JointFrm()
        {
            Name = "JointFrm";
            Text = "Joint";
            AutoScroll = true;
            textBox_Step = new TextBox();
            textBox_Step.Name = "textBox_Step";
            textBox_Step.Text = "10";
            textBox_Step.Location = new Point(120, 6);
            textBox_Step.Width = 60;
            Controls.Add(new Label { Text = "Step", Location = new Point(8, 9), AutoSize = true });
            Controls.Add(textBox_Step);
            Controls.Add(_Rows);
        }

        /// <summary>Shows the axes of the machine (rows made again when the machine or its axes change) and their values.</summary>
        public void UpdateJoints(CMachine machine)
        {
            // A rebuild happens for a different machine or a changed axis count. Otherwise the
            // existing labels only get new text.
            if (machine != _machine || _ValueLabels.Count != machine._AxisList.Count)
            {
                _machine = machine;
                _Rows.Controls.Clear();
                _ValueLabels.Clear();
                _JogButtons.Clear();
                for (int i = 0; i < machine._AxisList.Count; i++)
                {
                    // Each row takes its own copy of i because a for loop has one shared variable.
                    // A delegate that captured i would see its final value, the axis count.
                    int y = i * 28, axis = i;
                    Button minus = new Button { Text = "-", Location = new Point(90, y), Width = 28 };
                    Button plus = new Button { Text = "+", Location = new Point(200, y), Width = 28 };
                    minus.Click += delegate { Jog(axis, -1); };
                    plus.Click += delegate { Jog(axis, 1); };
                    Label value = new Label { Location = new Point(122, y + 3), Width = 74, TextAlign = ContentAlignment.TopRight };
                    _Rows.Controls.AddRange(new Control[] { new Label { Text = machine._AxisList[i]._MachinePart.NAME, Location = new Point(8, y + 3), Width = 80 }, minus, value, plus });
                    _ValueLabels.Add(value);
                    _JogButtons.Add(new[] { minus, plus });
                }
            }
            for (int i = 0; i < _ValueLabels.Count; i++)
            {
                _ValueLabels[i].Text = machine._AxisList[i].VALUE.ToString("F2");
            }
        }

        /// <summary>Turns (or slides) one axis by the step in the direction, within its limits.</summary>
        public void Jog(int axis, int direction)
        {
            double[] values = _machine._AxisList.Select(a => a.VALUE).ToArray();
            // Only the jogged axis changes: a value of 30 with step 10 and the - button gives 20.
            // A step box that is not a number throws here, before anything moves.
            values[axis] += direction * Convert.ToDouble(textBox_Step.Text);
            // With a controller, the new values go through its Kinematic. Without one, they are
            // set on the machine directly.
            if (_machine._Controller != null)
            {
                _machine._Controller.Kinematic(values);
            }
            else
            {
                _machine.Set_JointValues(values);
            }
            ER_Factory.FactoryFrm.ShowTcpDragCoordinate(_machine, ER_Factory.FactoryFrm.gRoboxFram._brManipulator);
            UpdateJoints(_machine);
            Machine_part._vp.Entities.Regen();
            Machine_part._vp.Invalidate();
        }
    }
}
