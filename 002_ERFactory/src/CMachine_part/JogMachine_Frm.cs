using System;
using System.Drawing;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>Jog panel of the current machine: joint jog (_JointFrm) and Cartesian jog (_CartesianFrm) pages.</summary>
    public class JogMachine_Frm : PanelFrm
    {
        public JointFrm _JointFrm;
        public CartesianFrm _CartesianFrm;
        TabControl tabControl_Jog;

        public JogMachine_Frm()
        {
            _JointFrm = new JointFrm();
            _CartesianFrm = new CartesianFrm();
            tabControl_Jog = new TabControl();
            tabControl_Jog.Name = "tabControl_Jog";
            tabControl_Jog.Dock = DockStyle.Fill;
            AddPage("tabPage_Joint", "Joint", _JointFrm);
            AddPage("tabPage_Cartesian", "Cartesian", _CartesianFrm);

            // LoadAll (FactoryFrm.ModesAndLanguage.cs) knows the jog panel by this name.
            Name = "WaitJogFrm";
            Text = "Jog";
            ClientSize = new Size(320, 360);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Controls.Add(tabControl_Jog);
        }

        void AddPage(string name, string text, Form page)
        {
            TabPage tabPage = new TabPage(text);
            tabPage.Name = name;
            page.TopLevel = false;
            page.FormBorderStyle = FormBorderStyle.None;
            page.Dock = DockStyle.Fill;
            tabPage.Controls.Add(page);
            page.Show();
            tabControl_Jog.TabPages.Add(tabPage);
        }

        /// <summary>Shows the joints and the TCP of the machine to jog.</summary>
        public void UpdateJogMachineFrm(CMachine machine)
        {
            Text = "Jog " + machine.NAME;
            _JointFrm.UpdateJoints(machine);
            _CartesianFrm.UpdateTcp(machine);
        }
    }
}
