using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using ConveyorProject;

namespace PNF_Project
{
    /// <summary>
    /// Chooser shown before the PNF path editor: OK means a new path system, Yes edits
    /// _selected_PNF_Path_System.
    /// </summary>
    public class Select_PNF_Path_Frm : Form
    {
        public PNF_Path_System _selected_PNF_Path_System = null;

        public Select_PNF_Path_Frm()
        {
            Text = "PNF Path";
        }
    }

    /// <summary>
    /// PNF path system editor and monitor: New_PNF_Path_System builds a path system from the
    /// entered data, UpdatePNF_Path_System loads an existing one.
    /// </summary>
    public class Pnf_Path_Frm : Form
    {
        private ViewportLayout _vp;

        public Pnf_Path_Frm(ViewportLayout vp)
        {
            _vp = vp;
            Text = "PNF Path";
        }

        public PNF_Path_System New_PNF_Path_System()
        {
            throw new NotImplementedException();
        }

        public void UpdatePNF_Path_System(PNF_Path_System pnf_Path_System)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Chooser shown before the carrier editor: OK means a new carrier, Yes edits
    /// _SelectedCarrier.
    /// </summary>
    public class SelecCarrier_Frm : Form
    {
        public Carrier _SelectedCarrier = null;

        public SelecCarrier_Frm()
        {
            Text = "Carrier";
        }
    }

    /// <summary>
    /// Carrier editor: New_Carrier adds a carrier built from the entered data to a path system,
    /// UpdateCarrier loads an existing carrier for editing.
    /// </summary>
    public class CarrierFrm : Form
    {
        private ViewportLayout _vp;

        public CarrierFrm(ViewportLayout vp)
        {
            _vp = vp;
            Text = "Carrier";
        }

        public void New_Carrier(PNF_Path_System pnf_Path_System)
        {
            throw new NotImplementedException();
        }

        public void UpdateCarrier(Carrier carrier)
        {
            throw new NotImplementedException();
        }
    }

    /// <summary>
    /// Asks for the name, the hold-carrier flag with its digital output, and the commands of a
    /// new PNF decision point.
    /// </summary>
    public class Pnf_Dec_PtFrm : Form
    {
        public PNF_Path_System _Pnf_Path;
        public int _DecidePoint_Id;
        public TextBox textBox_name = new TextBox();
        public CheckBox Check_Hold_Carrier = new CheckBox();
        public ComboBox comboBox_PnfHoldDo = new ComboBox();
        public List<Command> _ListCommand = new List<Command>();

        public Pnf_Dec_PtFrm(PNF_Path_System pnf_Path_System)
        {
            _Pnf_Path = pnf_Path_System;
            Text = "Decision point";
            textBox_name.Text = "Dec_" + pnf_Path_System._DecidePointsList.Count.ToString();
            Check_Hold_Carrier.Text = "Hold carrier";
            comboBox_PnfHoldDo.DropDownStyle = ComboBoxStyle.DropDownList;
            for (int i = 0; i < pnf_Path_System._DIoOutputList.Count; i++)
            {
                comboBox_PnfHoldDo.Items.Add("DO " + i.ToString());
            }
            comboBox_PnfHoldDo.SelectedIndex = 0;
            DecPointFrmLayout.Build(this, textBox_name, Check_Hold_Carrier, comboBox_PnfHoldDo);
        }
    }
}
