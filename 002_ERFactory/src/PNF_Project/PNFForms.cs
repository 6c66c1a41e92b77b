using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ConveyorProject;

namespace PNF_Project
{
    /// <summary>
    /// Chooser shown before the PNF path editor: OK means a new path system, Yes edits
    /// _selected_PNF_Path_System.
    /// </summary>
    public class Select_PNF_Path_Frm : ER_Factory.SelectObjectFrm<PNF_Path_System>
    {
        public Select_PNF_Path_Frm() : base("Select_PNF_Path_Frm", "PNF Path", ER_Factory.FactoryFrm.gRoboxFram._PNF_PathSystemDictionary) { }

        public PNF_Path_System _selected_PNF_Path_System
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// PNF path system editor and monitor: New_PNF_Path_System builds an empty path system (its
    /// curves are drawn afterwards) from the entered data, UpdatePNF_Path_System loads an
    /// existing one (OK then takes the entries) and shows where its carriers stand and its
    /// digital IO while the window is open.
    /// </summary>
    public class Pnf_Path_Frm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private PNF_Path_System _Path;
        private double _Speed, _Step;
        TextBox textBox_Name, textBox_Speed, textBox_Step;
        CheckBox checkBox_Synchronize;
        ListBox listBox_Monitor;
        Timer _Timer = new Timer();

        public Pnf_Path_Frm(ViewportLayout vp) : base("Pnf_Path_Frm", "PNF Path")
        {
            _vp = vp;
            textBox_Name = AddField("textBox_Name", "Name", "PNF_Path1");
            textBox_Speed = AddField("textBox_Speed", "Speed (mm/s)", "200");
            textBox_Step = AddField("textBox_Step", "Step (ms)", "40");
            checkBox_Synchronize = AddRow("Synchronize", new CheckBox());
            checkBox_Synchronize.Name = "checkBox_Synchronize";
            AddOkCancel();
            _Timer.Interval = 200;
            _Timer.Tick += delegate { ShowMonitor(); };
            FormClosed += delegate { _Timer.Stop(); };
        }

        public PNF_Path_System New_PNF_Path_System()
        {
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            PNF_Path_System path = new PNF_Path_System(name, 0, _Speed, _vp);
            path._Stepper_Dura = _Step;
            path._bSynchronize = checkBox_Synchronize.Checked;
            _vp.Blocks.Add(name, path);
            path._br = new PNF_Path_SystemBr(new Identity(), name);
            path._br._pnf_path_system = path;
            _vp.Entities.Add(path._br, 0);
            _vp.Entities.Regen();
            ER_Factory.FactoryFrm.gRoboxFram._PNF_PathSystemDictionary.Add(name, path);
            return path;
        }

        public void UpdatePNF_Path_System(PNF_Path_System pnf_Path_System)
        {
            _Path = pnf_Path_System;
            textBox_Name.Text = pnf_Path_System._name;
            textBox_Name.ReadOnly = true;
            textBox_Speed.Text = pnf_Path_System._MaximumSpeed.ToString();
            textBox_Step.Text = pnf_Path_System._Stepper_Dura.ToString();
            checkBox_Synchronize.Checked = pnf_Path_System._bSynchronize;
            listBox_Monitor = AddRow("Monitor", new ListBox(), 120);
            listBox_Monitor.Name = "listBox_Monitor";
            ShowMonitor();
            _Timer.Start();
        }

        /// <summary>
        /// Lists each carrier with its distance along the path, then the digital inputs and
        /// outputs as 0 and 1.
        /// </summary>
        private void ShowMonitor()
        {
            listBox_Monitor.Items.Clear();
            foreach (Carrier carrier in _Path._ListCarrier)
            {
                listBox_Monitor.Items.Add(carrier.NAME + ": " + _Path.DistanceAt(carrier._iNowAtSegmentId, carrier._dNowAtCurve_t).ToString("0") + " mm");
            }
            listBox_Monitor.Items.Add("DI: " + string.Concat(_Path._DIoInputList.ConvertAll(io => io.VALUE ? "1" : "0")));
            listBox_Monitor.Items.Add("DO: " + string.Concat(_Path._DIoOutputList.ConvertAll(io => io.VALUE ? "1" : "0")));
        }

        protected override bool Check()
        {
            if (!ReadSize(textBox_Speed, out _Speed) || !ReadSize(textBox_Step, out _Step))
            {
                return false;
            }
            if (_Path != null)
            {
                _Path._MaximumSpeed = _Speed;
                _Path._Stepper_Dura = _Step;
                _Path._bSynchronize = checkBox_Synchronize.Checked;
            }
            return true;
        }
    }

    /// <summary>
    /// Chooser shown before the carrier editor: OK means a new carrier, Yes edits
    /// _SelectedCarrier.
    /// </summary>
    public class SelecCarrier_Frm : ER_Factory.SelectObjectFrm<Carrier>
    {
        public SelecCarrier_Frm() : base("SelecCarrier_Frm", "Carrier", AllCarriers()) { }

        public Carrier _SelectedCarrier
        {
            get { return Selected; }
        }

        static Dictionary<string, Carrier> AllCarriers()
        {
            Dictionary<string, Carrier> carriers = new Dictionary<string, Carrier>();
            foreach (PNF_Path_System path in ER_Factory.FactoryFrm.gRoboxFram._PNF_PathSystemDictionary.Values)
            {
                path._ListCarrier.ForEach(carrier => carriers[carrier.NAME] = carrier);
            }
            return carriers;
        }
    }

    /// <summary>
    /// Carrier editor: New_Carrier puts a carrier with the name and the DMT model at the start of
    /// a path system, UpdateCarrier loads an existing carrier for editing (OK then changes its
    /// model).
    /// </summary>
    public class CarrierFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private Carrier _Carrier;
        TextBox textBox_Name, textBox_Dmt;

        public CarrierFrm(ViewportLayout vp) : base("CarrierFrm", "Carrier")
        {
            _vp = vp;
            textBox_Name = AddField("textBox_Name", "Name", "Carrier1");
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            AddOkCancel();
        }

        public void New_Carrier(PNF_Path_System pnf_Path_System)
        {
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            Carrier carrier = new Carrier(name, _vp);
            carrier._br = new CarrierBr(new Identity(), name);
            carrier._br._carrier = carrier;
            carrier._owned_PnfPath = pnf_Path_System;
            carrier._dmtfile = textBox_Dmt.Text;
            new CMachine_part.CDocument_MTD(_vp, null).AddDmtcoModel2Block(carrier, carrier._dmtfile);
            _vp.Blocks.Add(name, carrier);
            carrier._br.InitialLocation();
            pnf_Path_System._ListCarrier.Add(carrier);
            pnf_Path_System.Entities.Add(carrier._br);
            carrier._Label = new LeaderAndText(new Point3D(), name, new Font("宋体", 8.25F), Color.Black, new Vector2D(0, 50));
            _vp.Labels.Add(carrier._Label);
            carrier._Label.Visible = ER_Factory.FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked;
            _vp.Entities.Regen();
        }

        public void UpdateCarrier(Carrier carrier)
        {
            _Carrier = carrier;
            textBox_Name.Text = carrier._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = carrier._dmtfile;
        }

        /// <summary>The model must exist; an edited carrier gets the new model.</summary>
        protected override bool Check()
        {
            if (!ReadFile(textBox_Dmt))
            {
                return false;
            }
            if (_Carrier != null && _Carrier._dmtfile != textBox_Dmt.Text)
            {
                _Carrier._dmtfile = textBox_Dmt.Text;
                ReplaceModel(_vp, null, _Carrier, _Carrier._dmtfile);
            }
            return true;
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
