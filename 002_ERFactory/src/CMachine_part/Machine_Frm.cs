using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CMachine_part
{
    /// <summary>
    /// Task panel of a machine (docked "MachineTask"): its tasks, the units of the chosen task
    /// and the tag the machine stands on.
    /// </summary>
    public class Machine_Frm : Form
    {
        public CMachine _machine;
        public ComboBoxEdit CmbTaskList;
        public ListBox ListTaskUnit;
        public ContextMenuStrip TaskUnitMenu;
        Label label_Machine;
        Label label_OnTag;
        ToolStripMenuItem RunTaskUnit_Menu;

        public Machine_Frm()
        {
            label_Machine = new Label();
            label_Machine.Name = "label_Machine";
            label_Machine.Dock = DockStyle.Top;
            label_Machine.Height = 20;

            CmbTaskList = new ComboBoxEdit();
            CmbTaskList.Name = "CmbTaskList";
            CmbTaskList.Dock = DockStyle.Top;
            CmbTaskList.SelectedIndexChanged += new EventHandler(CmbTaskList_SelectedIndexChanged);

            label_OnTag = new Label();
            label_OnTag.Name = "label_OnTag";
            label_OnTag.Dock = DockStyle.Bottom;
            label_OnTag.Height = 20;

            RunTaskUnit_Menu = new ToolStripMenuItem();
            RunTaskUnit_Menu.Name = "RunTaskUnit_Menu";
            RunTaskUnit_Menu.Text = "Run";
            RunTaskUnit_Menu.Click += new EventHandler(RunTaskUnit_Menu_Click);
            TaskUnitMenu = new ContextMenuStrip();
            TaskUnitMenu.Name = "TaskUnitMenu";
            TaskUnitMenu.Items.Add(RunTaskUnit_Menu);

            ListTaskUnit = new ListBox();
            ListTaskUnit.Name = "ListTaskUnit";
            ListTaskUnit.Dock = DockStyle.Fill;
            ListTaskUnit.ContextMenuStrip = TaskUnitMenu;

            Name = "Machine_Frm";
            Text = "Machine Task";
            ClientSize = new Size(300, 240);
            Controls.Add(ListTaskUnit);
            Controls.Add(label_OnTag);
            Controls.Add(CmbTaskList);
            Controls.Add(label_Machine);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            // Docked in the "MachineTask" group after Show: under Mono it stays hidden otherwise.
            base.OnParentChanged(e);
            Visible = Parent != null;
        }

        /// <summary>Shows _machine (or nothing when it is null).</summary>
        public void UpdateFrm()
        {
            label_Machine.Text = _machine == null ? "" : _machine.NAME;
            UpdateCmbTaskList();
            UpdateActionList(CmbTaskList.Text);
            Show_OnTag();
        }

        /// <summary>Fills the task list with the tasks of _machine.</summary>
        public void UpdateCmbTaskList()
        {
            CmbTaskList.Properties.Items.Clear();
            if (_machine == null)
            {
                return;
            }
            foreach (CTask task in _machine._TaskList)
            {
                CmbTaskList.Properties.Items.Add(task._name);
            }
        }

        /// <summary>Lists the units of the task of _machine with that name.</summary>
        public void UpdateActionList(string taskName)
        {
            ListTaskUnit.Items.Clear();
            if (_machine == null || taskName == null || !_machine._TaskDictionary.ContainsKey(taskName))
            {
                return;
            }
            foreach (TaskUnit unit in _machine._TaskDictionary[taskName]._ListTaskUnit)
            {
                ListTaskUnit.Items.Add(unit._name);
            }
        }

        /// <summary>Shows the tag _machine was last sent to.</summary>
        public void Show_OnTag()
        {
            if (_machine != null && _machine._OnTag != null)
            {
                label_OnTag.Text = _machine._OnTag._groupname + " / " + _machine._OnTag._tagname;
            }
            else
            {
                label_OnTag.Text = "";
            }
        }

        private void CmbTaskList_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateActionList(CmbTaskList.Text);
        }

        /// <summary>Runs the chosen unit of the chosen task on _machine, as a click on its tree node does.</summary>
        private void RunTaskUnit_Menu_Click(object sender, EventArgs e)
        {
            if (_machine == null || ListTaskUnit.SelectedItem == null || !_machine._TaskDictionary.ContainsKey(CmbTaskList.Text))
            {
                return;
            }
            CTask task = _machine._TaskDictionary[CmbTaskList.Text];
            TaskUnit unit = task._TaskUnitDictionary[(string)ListTaskUnit.SelectedItem];
            if (!_machine._beingThreadMotion)
            {
                CMachine._GlobalMachineName = _machine.NAME;
                _machine.Machine_RunTask_Thread(unit, 0, false);
            }
        }
    }
}
