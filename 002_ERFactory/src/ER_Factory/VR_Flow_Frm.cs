using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using UIControl;

namespace ER_Factory
{
    /// <summary>
    /// VR-Flow panel: the process flows (HeadCtl) of the project, one under the other, for the
    /// machines in the given viewport.
    /// </summary>
    public class VR_Flow_Frm : FrmBase.frmBase
    {
        public List<HeadCtl> _ListHeadCtrl = new List<HeadCtl>();
        /// <summary>The flow that Add Task and Run work on: the one clicked or added last.</summary>
        public HeadCtl _CurrentHead;
        public TextBox textBox_FlowName;
        public ComboBox comboBox_Task;
        public NumericUpDown numericUpDown_Num;
        public Button button_Pause;

        private ScrollFlowLayoutPanel flp;

        public VR_Flow_Frm(ViewportLayout viewport)
        {
            flp = new ScrollFlowLayoutPanel();
            flp.Dock = DockStyle.Fill;
            flp.AutoScroll = true;
            flp.FlowDirection = FlowDirection.TopDown;
            flp.WrapContents = false;

            FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true };
            textBox_FlowName = new TextBox { Name = "textBox_FlowName", Width = 90, Text = "Flow1" };
            Button button_NewFlow = new Button { Name = "button_NewFlow", Text = "New Flow", AutoSize = true };
            button_NewFlow.Click += (s, e) => AddHeadCtrl(textBox_FlowName.Text);
            comboBox_Task = new ComboBox { Name = "comboBox_Task", Width = 160, DropDownStyle = ComboBoxStyle.DropDownList, FormattingEnabled = true };
            comboBox_Task.Format += (s, e) => e.Value = ((CMachine_part.CTask)e.ListItem)._machineName + ":" + ((CMachine_part.CTask)e.ListItem)._name;
            numericUpDown_Num = new NumericUpDown { Name = "numericUpDown_Num", Width = 50, Minimum = 1, Maximum = 1000 };
            Button button_AddTask = new Button { Name = "button_AddTask", Text = "Add Task", AutoSize = true };
            button_AddTask.Click += (s, e) =>
            {
                CMachine_part.CTask task = comboBox_Task.SelectedItem as CMachine_part.CTask;
                // The typed number counts even before the box has taken it.
                decimal num;
                if (_CurrentHead != null && task != null)
                {
                    _CurrentHead.AddTaskCtl(task, (int)(decimal.TryParse(numericUpDown_Num.Text, out num) && num >= 1 ? num : numericUpDown_Num.Value));
                }
            };
            Button button_Run = new Button { Name = "button_Run", Text = "Run", AutoSize = true };
            button_Run.Click += (s, e) => RunFlow(_CurrentHead);
            button_Pause = new Button { Name = "button_Pause", AutoSize = true };
            button_Pause.Click += (s, e) =>
            {
                CMachine_part.CTask._GlobalSimulatePause = !CMachine_part.CTask._GlobalSimulatePause;
                DisplayPauseBtnImage();
            };
            bar.Controls.AddRange(new Control[] { textBox_FlowName, button_NewFlow, comboBox_Task, numericUpDown_Num, button_AddTask, button_Run, button_Pause });

            Name = "VR_Flow_Frm";
            Text = "VR Flow";
            Controls.Add(flp);
            Controls.Add(bar);
            DisplayPauseBtnImage();
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Docked in the "VR-Flow" group after Show: under Mono it stays hidden otherwise.
            base.OnParentChanged(e);
            Visible = Parent != null;
        }

        /// <summary>
        /// Adds an empty process flow with the given name at the bottom of the panel.
        /// </summary>
        public HeadCtl AddHeadCtrl(string name)
        {
            HeadCtl headctl = new HeadCtl(name);
            _ListHeadCtrl.Add(headctl);
            flp.Controls.Add(headctl);
            headctl.Click += (s, e) => _CurrentHead = headctl;
            _CurrentHead = headctl;
            textBox_FlowName.Text = "Flow" + (_ListHeadCtrl.Count + 1);
            return headctl;
        }

        /// <summary>
        /// Removes every process flow.
        /// </summary>
        public void ProjectClear()
        {
            foreach (HeadCtl headctl in _ListHeadCtrl)
            {
                headctl.Dispose();
            }
            _ListHeadCtrl.Clear();
            _CurrentHead = null;
        }

        /// <summary>
        /// Offers the tasks of every machine for the flows.
        /// </summary>
        public void UpdateShowResource()
        {
            comboBox_Task.Items.Clear();
            foreach (CMachine_part.CMachine machine in FactoryFrm.gRoboxFram._CMachineDictionary.Values)
            {
                comboBox_Task.Items.AddRange(machine._TaskList.ToArray());
            }
            if (comboBox_Task.Items.Count > 0)
            {
                comboBox_Task.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Shows on the pause button what it does now: pause, or go on when paused.
        /// </summary>
        public void DisplayPauseBtnImage()
        {
            button_Pause.Text = CMachine_part.CTask._GlobalSimulatePause ? "\u25B6 Go on" : "\u275A\u275A Pause";
        }

        /// <summary>
        /// Runs the flow on a thread: from its first task along the flow lines (or in its row when
        /// it has none), each task its number of times on its machine, one after the other.
        /// </summary>
        public void RunFlow(HeadCtl head)
        {
            if (head == null || head._ListTaskCtl.Count == 0)
            {
                return;
            }
            List<TaskCtl> order = new List<TaskCtl>();
            for (TaskCtl ctl = head._ListTaskCtl[0]; ctl != null && !order.Contains(ctl);)
            {
                order.Add(ctl);
                FlowLine line = head._ListFlowLine.Find(l => l._Head == ctl);
                ctl = line != null ? line._Tail : head._ListFlowLine.Count == 0 && ctl._Index + 1 < head._ListTaskCtl.Count ? head._ListTaskCtl[ctl._Index + 1] : null;
            }
            new System.Threading.Thread(() =>
            {
                foreach (TaskCtl ctl in order)
                {
                    CMachine_part.CMachine machine;
                    FactoryFrm.gRoboxFram._CMachineDictionary.TryGetValue(ctl._task._machineName, out machine);
                    for (int i = 0; machine != null && i < ctl._num && !CMachine_part.CTask._GlobalSimulateStop; i++)
                    {
                        Invoke((Action)(() => machine.Machine_RunTask_Thread(ctl._task, 0)));
                        while (machine._beingThreadMotion)
                        {
                            System.Threading.Thread.Sleep(20);
                        }
                    }
                }
            }) { IsBackground = true }.Start();
        }
    }
}
