using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Labels;
using devDept.Geometry;
using ConveyorProject;

namespace AGV_Project
{
    /// <summary>
    /// Chooser shown before the AGV path editor: OK means a new path system, Yes edits
    /// _selected_AGV_Path_System.
    /// </summary>
    public class Select_AGV_Path_Frm : ER_Factory.SelectObjectFrm<Agv_Path_System>
    {
        public Select_AGV_Path_Frm() : base("Select_AGV_Path_Frm", "AGV Path", ER_Factory.FactoryFrm.gRoboxFram._AGV_PathSystemDictionary) { }

        public Agv_Path_System _selected_AGV_Path_System
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// AGV path system editor: New_AGV_Path_System builds an empty path system (its curves are
    /// drawn afterwards) with the name and the maximum speed, UpdateAGV_Path_System loads an
    /// existing one (OK then takes the speed).
    /// </summary>
    public class Agv_Path_Frm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private Agv_Path_System _Path;
        private double _Speed;
        TextBox textBox_Name, textBox_Speed;

        public Agv_Path_Frm(ViewportLayout vp) : base("Agv_Path_Frm", "AGV Path")
        {
            _vp = vp;
            textBox_Name = AddField("textBox_Name", "Name", "AGV_Path1");
            textBox_Speed = AddField("textBox_Speed", "Speed (mm/s)", "500");
            AddOkCancel();
        }

        public Agv_Path_System New_AGV_Path_System()
        {
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            Agv_Path_System path = new Agv_Path_System(name, 0, _Speed, _vp);
            _vp.Blocks.Add(name, path);
            path._br = new Agv_Path_SystemBr(new Identity(), name);
            path._br._agv_path_system = path;
            _vp.Entities.Add(path._br, 0);
            _vp.Entities.Regen();
            ER_Factory.FactoryFrm.gRoboxFram._AGV_PathSystemDictionary.Add(name, path);
            return path;
        }

        public void UpdateAGV_Path_System(Agv_Path_System agv_Path_System)
        {
            _Path = agv_Path_System;
            textBox_Name.Text = agv_Path_System._name;
            textBox_Name.ReadOnly = true;
            textBox_Speed.Text = agv_Path_System._MaximumSpeed.ToString();
        }

        protected override bool Check()
        {
            if (!ReadSize(textBox_Speed, out _Speed))
            {
                return false;
            }
            if (_Path != null)
            {
                _Path._MaximumSpeed = _Speed;
            }
            return true;
        }
    }

    /// <summary>
    /// Chooser shown before the AGV editor: OK means a new AGV, Yes edits _SelectedAgv.
    /// </summary>
    public class SelecAgv_Frm : ER_Factory.SelectObjectFrm<AGV>
    {
        public SelecAgv_Frm() : base("SelecAgv_Frm", "AGV", AllAgvs()) { }

        public AGV _SelectedAgv
        {
            get { return Selected; }
        }

        static Dictionary<string, AGV> AllAgvs()
        {
            Dictionary<string, AGV> agvs = new Dictionary<string, AGV>();
            foreach (Agv_Path_System path in ER_Factory.FactoryFrm.gRoboxFram._AGV_PathSystemDictionary.Values)
            {
                path._ListAGV.ForEach(agv => agvs[agv.NAME] = agv);
            }
            return agvs;
        }
    }

    /// <summary>
    /// AGV editor: New_AGV puts an AGV with the name, the DMT model and a stack point at the
    /// given height at the start of a path system, UpdateAgv loads an existing AGV for editing
    /// (OK then changes its model).
    /// </summary>
    public class AGVFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private AGV _Agv;
        private double _Height;
        TextBox textBox_Name, textBox_Dmt, textBox_Height;

        public AGVFrm(ViewportLayout vp) : base("AGVFrm", "AGV")
        {
            _vp = vp;
            textBox_Name = AddField("textBox_Name", "Name", "AGV1");
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            textBox_Height = AddField("textBox_Height", "Stack point height", "500");
            AddOkCancel();
        }

        public void New_AGV(Agv_Path_System agv_Path_System)
        {
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            AGV agv = new AGV(name, _vp);
            agv._br = new AGVBr(new Identity(), name);
            agv._br._agv = agv;
            agv._owned_AgvPath = agv_Path_System;
            agv._dmtfile = textBox_Dmt.Text;
            new CMachine_part.CDocument_MTD(_vp, null).AddDmtcoModel2Block(agv, agv._dmtfile);
            agv.AddStackPoint(new Translation(0, 0, _Height));
            _vp.Blocks.Add(name, agv);
            agv._br.InitialLocation();
            agv_Path_System._ListAGV.Add(agv);
            agv_Path_System.Entities.Add(agv._br);
            agv._Label = new LeaderAndText(new Point3D(), name, new Font("宋体", 8.25F), Color.Black, new Vector2D(0, 50));
            _vp.Labels.Add(agv._Label);
            agv._Label.Visible = ER_Factory.FactoryFrm.gRoboxFram.AppearancePage_LabelShowHide.Checked;
            _vp.Entities.Regen();
        }

        public void UpdateAgv(AGV agv)
        {
            _Agv = agv;
            textBox_Name.Text = agv._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = agv._dmtfile;
            textBox_Height.Enabled = false;
        }

        /// <summary>The model must exist and the height be positive; an edited AGV gets the new model.</summary>
        protected override bool Check()
        {
            if (!ReadFile(textBox_Dmt) || !ReadSize(textBox_Height, out _Height))
            {
                return false;
            }
            if (_Agv != null && _Agv._dmtfile != textBox_Dmt.Text)
            {
                _Agv._dmtfile = textBox_Dmt.Text;
                ReplaceModel(_vp, null, _Agv, _Agv._dmtfile);
            }
            return true;
        }
    }

    /// <summary>
    /// Asks for the name and commands of a new AGV decision point.
    /// </summary>
    public class Agv_Dec_PtFrm : Form
    {
        public TextBox textBox_name = new TextBox();
        public List<Command> _ListCommand = new List<Command>();

        public Agv_Dec_PtFrm(Agv_Path_System agv_Path_System)
        {
            Text = "Decision point";
            textBox_name.Text = "Dec_" + agv_Path_System._DecidePointsList.Count.ToString();
            DecPointFrmLayout.Build(this, textBox_name);
        }
    }
}
