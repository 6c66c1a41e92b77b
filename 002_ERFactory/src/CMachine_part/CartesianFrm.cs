using System;
using System.Drawing;
using System.Windows.Forms;
using devDept.Geometry;

namespace CMachine_part
{
    /// <summary>
    /// Cartesian jog page of JogMachine_Frm: the TCP (x, y, z, a, b, c in the machine) with - / +
    /// buttons that move it along X, Y, Z or turn it about X, Y, Z of the machine base by the
    /// step, through the inverse kinematics. _bMouseEnter is true while the mouse is over it.
    /// </summary>
    public class CartesianFrm : Form
    {
        public bool _bMouseEnter = false;
        public CMachine _machine;
        public TextBox textBox_Step;
        public Label[] _ValueLabels = new Label[6];
        public Button[,] _JogButtons = new Button[6, 2];
        /// <summary>Tells when the last jog could not be reached.</summary>
        public Label label_Status;

        public CartesianFrm()
        {
            Name = "CartesianFrm";
            Text = "Cartesian";
            textBox_Step = new TextBox { Name = "textBox_Step", Text = "10", Location = new Point(120, 6), Width = 60 };
            label_Status = new Label { Name = "label_Status", Location = new Point(8, 36 + 6 * 28), AutoSize = true, ForeColor = Color.Red };
            Controls.AddRange(new Control[] { new Label { Text = "Step", Location = new Point(8, 9), AutoSize = true }, textBox_Step, label_Status });
            for (int i = 0; i < 6; i++)
            {
                int y = 36 + i * 28, index = i;
                Button minus = new Button { Text = "-", Location = new Point(90, y), Width = 28 };
                Button plus = new Button { Text = "+", Location = new Point(200, y), Width = 28 };
                minus.Click += delegate { Jog(index, -1); };
                plus.Click += delegate { Jog(index, 1); };
                _ValueLabels[i] = new Label { Location = new Point(122, y + 3), Width = 74, TextAlign = ContentAlignment.TopRight };
                Controls.AddRange(new Control[] { new Label { Text = "XYZABC"[i].ToString(), Location = new Point(8, y + 3), Width = 80 }, minus, _ValueLabels[i], plus });
                _JogButtons[i, 0] = minus;
                _JogButtons[i, 1] = plus;
            }
        }

        /// <summary>Shows the TCP of the machine.</summary>
        public void UpdateTcp(CMachine machine)
        {
            _machine = machine;
            for (int i = 0; i < 6; i++)
            {
                _ValueLabels[i].Text = machine._CurrentTcpData[i].ToString("F2");
            }
        }

        /// <summary>Moves the TCP along (0-2) or turns it about (3-5) an axis of the machine base by the step in the direction.</summary>
        public void Jog(int index, int direction)
        {
            double step = direction * Convert.ToDouble(textBox_Step.Text);
            Vector3D axis = new[] { Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ }[index % 3];
            Transformation move = new Transformation();
            if (index < 3)
            {
                move.Translation(axis * step);
            }
            else
            {
                move.Rotation(Utility.DegToRad(step), axis, _machine._Transf_Tcp * Point3D.Origin);
            }
            bool reached = _machine.TcpReachWorldTransformation(_machine._Transf_BaseWorld * move * _machine._Transf_Tcp);
            label_Status.Text = reached ? "" : "Out of reach";
            ER_Factory.FactoryFrm.ShowTcpDragCoordinate(_machine, ER_Factory.FactoryFrm.gRoboxFram._brManipulator);
            UpdateTcp(_machine);
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            _bMouseEnter = true;
            base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            _bMouseEnter = false;
            base.OnMouseLeave(e);
        }
    }
}
