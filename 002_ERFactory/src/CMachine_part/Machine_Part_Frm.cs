using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ER_Factory;

namespace CMachine_part
{
    /// <summary>
    /// Link editor panel (docked "MotionLinks"): the father block a new link is added to, the
    /// link's name and model file, and its axis: kind, axis line (point and direction in the
    /// link), limits, home and value. It checks machine names and keeps the viewport the machine
    /// classes work in.
    /// </summary>
    public class Machine_Part_Frm : Form
    {
        public static ViewportLayout _vp;
        /// <summary>Tooltip of the simulation button while the simulation runs / is stopped.</summary>
        public static string _ChineseToolTipText_Simulate = "仿真运行中";
        public static string _ChineseToolTipText_SimulateStop = "仿真已停止";

        /// <summary>Block the next link is added to.</summary>
        public Block _FatherBlock;
        public TextBox Machine_Name;
        public TextBox textBox_PartName, textBox_ModelFile, textBox_AxisPoint, textBox_AxisDirection;
        public TextBox textBox_Min, textBox_Max, textBox_Home, textBox_Value;
        public ComboBox comboBox_AxisType;
        /// <summary>Link shown for editing (UpdateFrm), or the one last added.</summary>
        public Machine_part _CurrentPart;
        TreeNode _MachinesRootNode;
        int _row;

        public Machine_Part_Frm(ViewportLayout vp, TreeNode machinesRootNode)
        {
            _vp = vp;
            Machine_part._vp = vp;
            _MachinesRootNode = machinesRootNode;

            Machine_Name = Row("Father", new TextBox(), "Machine_Name");
            Machine_Name.ReadOnly = true;
            Machine_Name.Width = 130;
            AddButton("Pick", Machine_Name.Right + 4, _row * 26 - 19, (s, e) => FactoryFrm._MouseState._MouseState = MouseState.New_Link_Select_MachineFather);
            textBox_PartName = Row("Link", new TextBox(), "textBox_PartName");
            textBox_ModelFile = Row("Model", new TextBox(), "textBox_ModelFile");
            textBox_ModelFile.Width = 130;
            AddButton("...", textBox_ModelFile.Right + 4, _row * 26 - 19, (s, e) => BrowseModel());
            comboBox_AxisType = Row("Axis", new ComboBox(), "comboBox_AxisType");
            comboBox_AxisType.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_AxisType.Items.AddRange(Enum.GetNames(typeof(CAxis.CAxis.AxisType)));
            comboBox_AxisType.SelectedIndex = 0;
            textBox_AxisPoint = Row("Point", new TextBox(), "textBox_AxisPoint", "0,0,0");
            textBox_AxisDirection = Row("Direction", new TextBox(), "textBox_AxisDirection", "0,0,1");
            textBox_Min = Row("Min", new TextBox(), "textBox_Min", "-180");
            textBox_Max = Row("Max", new TextBox(), "textBox_Max", "180");
            textBox_Home = Row("Home", new TextBox(), "textBox_Home", "0");
            textBox_Value = Row("Value", new TextBox(), "textBox_Value", "0");
            AddButton("Update", 70, _row * 26 + 8, (s, e) => Update_Part());

            Name = "Machine_Part_Frm";
            Text = "Machine Part";
            ClientSize = new Size(270, _row * 26 + 40);
        }

        /// <summary>Docked in its container (no longer top level), the panel shows with it.</summary>
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Visible = Parent != null;
        }

        T Row<T>(string caption, T control, string name, string text = "") where T : Control
        {
            Label label = new Label();
            label.Text = caption;
            label.AutoSize = true;
            label.Location = new Point(8, 11 + _row * 26);
            control.Name = name;
            control.Text = text;
            control.Location = new Point(70, 8 + _row * 26);
            control.Width = 180;
            Controls.Add(label);
            Controls.Add(control);
            _row++;
            return control;
        }

        void AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, y);
            button.Size = new Size(text.Length > 4 ? 80 : 46, 24);
            button.Click += click;
            Controls.Add(button);
        }

        void BrowseModel()
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "STL|*.stl|All|*.*";
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                textBox_ModelFile.Text = dialog.FileName;
            }
        }

        static void Notice(string text)
        {
            AreYouSureFrm notice = new AreYouSureFrm(true);
            notice.Content = text;
            notice.ShowDialog();
        }

        /// <summary>
        /// The name a new machine gets, or "" when the name is empty, holds '.', '/' or '\' (they
        /// separate names in menus and tree paths) or is already used by a block.
        /// </summary>
        public string Check_MachineName(string name)
        {
            if (name == null)
            {
                return "";
            }
            name = name.Trim();
            if (name == "" || name.IndexOfAny(new char[] { '.', '/', '\\' }) != -1 || _vp.Blocks.ContainsKey(name))
            {
                return "";
            }
            return name;
        }

        /// <summary>The machine whose block or link block the block is.</summary>
        static CMachine OwnerMachine(Block block)
        {
            if (block is CMachine)
            {
                return (CMachine)block;
            }
            return FactoryFrm.gRoboxFram._CMachineDictionary.Values.FirstOrDefault(
                m => m._AllAxisList.Any(a => a._MachinePart != null && a._MachinePart._block == block));
        }

        /// <summary>
        /// Adds a new link with its axis under _FatherBlock: the block "&lt;machine&gt;.&lt;link&gt;" holds the
        /// model read from the model file (none when the field is empty), and the axis takes the
        /// values of the panel.
        /// </summary>
        public void New_Part()
        {
            CMachine machine = _FatherBlock == null ? null : OwnerMachine(_FatherBlock);
            string name = textBox_PartName.Text.Trim();
            if (machine == null)
            {
                Notice(ER_Factory.Properties.Resources.Please_Select + ER_Factory.Properties.Resources.Resource_Machine);
                return;
            }
            if (name == "" || name.IndexOfAny(new char[] { '.', '/', '\\' }) != -1 || _vp.Blocks.ContainsKey(machine.NAME + "." + name))
            {
                Notice("Link name is invalid.");
                return;
            }
            Block block = new Block();
            try
            {
                if (textBox_ModelFile.Text != "")
                {
                    ReadSTL reader = new ReadSTL(textBox_ModelFile.Text);
                    reader.DoWork();
                    foreach (Entity ent in reader.Entities)
                    {
                        block.Entities.Add(ent);
                    }
                }
            }
            catch (Exception ex)
            {
                Notice(ex.Message);
                return;
            }
            _vp.Blocks.Add(machine.NAME + "." + name, block);
            Machine_part part = new Machine_part(name, block, _FatherBlock);
            part._ModelFile = textBox_ModelFile.Text;
            CAxis.CAxis axis = new CAxis.CAxis(new Identity(), machine.NAME + "." + name);
            axis._MachinePart = part;
            _FatherBlock.Entities.Add(axis);
            AssemblyBrowser.PopulateAxis(machine);
            part.CalculateBoundingBox();
            machine.AXESBOXVISIBLE = machine.AXESBOXVISIBLE;
            _CurrentPart = part;
            Update_Part();
            AssemblyBrowser.PopulateMachineTreeNode(ref _MachinesRootNode);
            foreach (TreeNode node in _MachinesRootNode.Nodes.Cast<TreeNode>().Where(n => n.Text == machine.NAME))
            {
                node.ExpandAll();
            }
        }

        /// <summary>Shows a link of a machine for editing.</summary>
        public void UpdateFrm(Machine_part part)
        {
            _CurrentPart = part;
            CAxis.CAxis axis = part.Axis;
            textBox_PartName.Text = part.NAME;
            textBox_ModelFile.Text = part._ModelFile;
            if (axis == null)
            {
                return;
            }
            comboBox_AxisType.SelectedIndex = (int)axis._AxisType;
            textBox_AxisPoint.Text = axis._AxisPoint.X + "," + axis._AxisPoint.Y + "," + axis._AxisPoint.Z;
            textBox_AxisDirection.Text = axis._AxisDirection.X + "," + axis._AxisDirection.Y + "," + axis._AxisDirection.Z;
            textBox_Min.Text = axis._MinValue.ToString();
            textBox_Max.Text = axis._MaxValue.ToString();
            textBox_Home.Text = axis._HomeValue.ToString();
            textBox_Value.Text = axis.VALUE.ToString();
        }

        /// <summary>
        /// Gives the axis of the current link the panel's kind, axis line, limits and home, then
        /// sets its value: the link and all after it move, and the machine's TCP with them.
        /// </summary>
        public void Update_Part()
        {
            CAxis.CAxis axis = _CurrentPart == null ? null : _CurrentPart.Axis;
            CMachine machine = axis == null ? null : OwnerMachine(_CurrentPart._FatherBlock);
            if (machine == null)
            {
                return;
            }
            double[] point = new double[3], direction = new double[3];
            CDocument_MTD doc = new CDocument_MTD(_vp, _MachinesRootNode);
            doc.GetValueArrayFromString(textBox_AxisPoint.Text + ",0,0", ref point);
            doc.GetValueArrayFromString(textBox_AxisDirection.Text + ",0,0", ref direction);
            axis._AxisType = (CAxis.CAxis.AxisType)comboBox_AxisType.SelectedIndex;
            axis._AxisPoint = new Point3D(point[0], point[1], point[2]);
            if (direction[0] != 0 || direction[1] != 0 || direction[2] != 0)
            {
                axis._AxisDirection = new Vector3D(direction[0], direction[1], direction[2]);
            }
            double.TryParse(textBox_Min.Text, out axis._MinValue);
            double.TryParse(textBox_Max.Text, out axis._MaxValue);
            double.TryParse(textBox_Home.Text, out axis._HomeValue);
            double value;
            double.TryParse(textBox_Value.Text, out value);

            _CurrentPart._block.Entities.Remove(axis._PairMarker);
            axis._PairMarker = new BlockReference(axis.AxisFrame(), "MotionPair_" + axis._AxisType);
            axis._PairMarker.Visible = machine.AXESVISIBLE;
            _CurrentPart._block.Entities.Add(axis._PairMarker);

            AssemblyBrowser.PopulateAxis(machine);
            axis.SetValue(value);
            textBox_Value.Text = axis.VALUE.ToString();
            machine.Set_JointValues(machine._AxisList.Select(a => a.VALUE).ToArray());
            _vp.Entities.Regen();
            _vp.Invalidate();
        }
    }
}
