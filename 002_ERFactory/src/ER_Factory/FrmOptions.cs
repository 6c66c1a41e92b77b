using System;
using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Options window, shown and hidden from the ribbon. Each box writes its option straight to the
    /// main window, which saves both when it closes.
    /// </summary>
    public class FrmOptions : FrmBase.frmBase
    {
        /// <summary>
        /// Keep the welding light on while welding.
        /// </summary>
        public CheckBox checkBox_Weld_LightOn;
        /// <summary>
        /// Keep a picked machine selected.
        /// </summary>
        public CheckBox checkBox_PickMachine_Remain;

        public FrmOptions()
        {
            checkBox_Weld_LightOn = new CheckBox();
            checkBox_Weld_LightOn.Name = "checkBox_Weld_LightOn";
            checkBox_Weld_LightOn.Text = "Welding light on";
            checkBox_Weld_LightOn.Location = new Point(20, 20);
            checkBox_Weld_LightOn.AutoSize = true;
            checkBox_Weld_LightOn.CheckedChanged += new EventHandler(checkBox_Weld_LightOn_CheckedChanged);

            checkBox_PickMachine_Remain = new CheckBox();
            checkBox_PickMachine_Remain.Name = "checkBox_PickMachine_Remain";
            checkBox_PickMachine_Remain.Text = "Keep machine picked";
            checkBox_PickMachine_Remain.Location = new Point(20, 50);
            checkBox_PickMachine_Remain.AutoSize = true;
            checkBox_PickMachine_Remain.CheckedChanged += new EventHandler(checkBox_PickMachine_Remain_CheckedChanged);

            Name = "FrmOptions";
            Text = "Options";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(260, 90);
            Controls.Add(checkBox_Weld_LightOn);
            Controls.Add(checkBox_PickMachine_Remain);
            FormClosing += new FormClosingEventHandler(FrmOptions_FormClosing);
        }

        private void checkBox_Weld_LightOn_CheckedChanged(object sender, EventArgs e)
        {
            FactoryFrm.gRoboxFram._bWeldingOn_LightOn = checkBox_Weld_LightOn.Checked;
        }

        private void checkBox_PickMachine_Remain_CheckedChanged(object sender, EventArgs e)
        {
            FactoryFrm.gRoboxFram._bPickMachine_Persist = checkBox_PickMachine_Remain.Checked;
        }

        private void FrmOptions_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The ribbon toggles this one window, so closing it only hides it.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
