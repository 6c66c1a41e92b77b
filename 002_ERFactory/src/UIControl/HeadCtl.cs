using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace UIControl
{
    /// <summary>
    /// One process flow of the VR-Flow panel: its name, the task boxes in a row and the arrows
    /// between them.
    /// </summary>
    public class HeadCtl : UserControl
    {
        public string _name;
        public List<TaskCtl> _ListTaskCtl = new List<TaskCtl>();
        public List<FlowLine> _ListFlowLine = new List<FlowLine>();
        /// <summary>
        /// The two task boxes that the next Addline joins, from the first to the second.
        /// </summary>
        public TaskCtl _firstTaskCtl;
        public TaskCtl _secondTaskCtl;

        private Label label_Name;

        public HeadCtl(string name)
        {
            _name = name;
            label_Name = new Label();
            label_Name.Text = name;
            label_Name.Dock = DockStyle.Top;
            Size = new Size(400, 90);
            BorderStyle = BorderStyle.FixedSingle;
            Controls.Add(label_Name);
        }

        /// <summary>
        /// Appends a box for the task, run num times, at the end of the row.
        /// </summary>
        public void AddTaskCtl(CMachine_part.CTask task, int num)
        {
            TaskCtl taskctl = new TaskCtl(task, num, _ListTaskCtl.Count);
            taskctl.Location = new Point(10 + taskctl._Index * (taskctl.Width + 40), 35);
            _ListTaskCtl.Add(taskctl);
            Controls.Add(taskctl);
            taskctl.Click += (s, e) => TaskCtl_Click(taskctl);
            if (taskctl.Right + 10 > Width)
            {
                Width = taskctl.Right + 10;
            }
        }

        /// <summary>
        /// Adds an arrow from _firstTaskCtl to _secondTaskCtl.
        /// </summary>
        public void Addline()
        {
            _ListFlowLine.Add(new FlowLine(_firstTaskCtl, _secondTaskCtl));
            _firstTaskCtl = null;
            Invalidate();
        }

        /// <summary>
        /// A click on a task box makes the flow the current one and picks the box: the first box
        /// picked, then the second, which the new arrow joins.
        /// </summary>
        void TaskCtl_Click(TaskCtl taskctl)
        {
            OnClick(System.EventArgs.Empty);
            if (_firstTaskCtl == null)
            {
                _firstTaskCtl = taskctl;
                taskctl.BackColor = Color.LightSteelBlue;
                return;
            }
            _firstTaskCtl.BackColor = SystemColors.Control;
            _secondTaskCtl = taskctl;
            if (taskctl != _firstTaskCtl)
            {
                Addline();
            }
            _firstTaskCtl = null;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.SteelBlue, 2))
            {
                pen.CustomEndCap = new AdjustableArrowCap(4, 4);
                foreach (FlowLine line in _ListFlowLine)
                {
                    e.Graphics.DrawLine(pen,
                        line._Head.Right, line._Head.Top + line._Head.Height / 2,
                        line._Tail.Left, line._Tail.Top + line._Tail.Height / 2);
                }
            }
        }
    }
}
