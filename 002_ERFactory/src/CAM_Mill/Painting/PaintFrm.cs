using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace CAM_Mill.Painting
{
    /// <summary>
    /// Spray-painting window: the painting file of the project and the spray gun whose pose the
    /// viewport follows while painting.
    /// </summary>
    public class PaintFrm : Form
    {
        /// <summary>
        /// Spray gun on the painting robot's TCP; ERView.Painting_VBOMesh moves it every frame
        /// while painting is on.
        /// </summary>
        public static ToolSprayBr _ToolSprayBr;

        private const string SprayBlockName = "ToolSpray";

        /// <summary>
        /// Painting file of the project; saved and loaded with the project file.
        /// </summary>
        public string _sPaintingFileName = "";

        private ViewportLayout _vp;
        private TextBox textBox_PaintingFile;
        private Button button_Browse;
        private ComboBox comboBox_Machine;
        private CheckBox checkBox_Spray;

        public PaintFrm(ViewportLayout vp)
        {
            _vp = vp;

            Name = "PaintFrm";
            Text = "Painting";
            ClientSize = new Size(400, 80);
            StartPosition = FormStartPosition.CenterScreen;

            Label label_File = new Label { Name = "label_File", Text = "Painting file", Location = new Point(12, 15), AutoSize = true };
            textBox_PaintingFile = new TextBox { Name = "textBox_PaintingFile", Location = new Point(100, 12), Width = 200, ReadOnly = true };
            button_Browse = new Button { Name = "button_Browse", Text = "Browse...", Location = new Point(310, 10), Width = 78 };
            button_Browse.Click += Button_Browse_Click;
            Label label_Machine = new Label { Name = "label_Machine", Text = "Robot", Location = new Point(12, 48), AutoSize = true };
            comboBox_Machine = new ComboBox { Name = "comboBox_Machine", Location = new Point(100, 45), Width = 200, DropDownStyle = ComboBoxStyle.DropDownList };
            checkBox_Spray = new CheckBox { Name = "checkBox_Spray", Text = "Spray", Location = new Point(310, 45), AutoSize = true };
            checkBox_Spray.CheckedChanged += CheckBox_Spray_CheckedChanged;
            Controls.AddRange(new Control[] { label_File, textBox_PaintingFile, button_Browse, label_Machine, comboBox_Machine, checkBox_Spray });

            // Closing only hides the window, so it can be shown again.
            FormClosing += PaintFrm_FormClosing;
        }

        private void PaintFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        private void Button_Browse_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    _sPaintingFileName = dlg.FileName;
                    Load_PaintFile();
                }
            }
        }

        /// <summary>
        /// Takes _sPaintingFileName, as set by a project load, into the window.
        /// </summary>
        public void Load_PaintFile()
        {
            textBox_PaintingFile.Text = _sPaintingFileName;
        }

        /// <summary>
        /// Refreshes the window before it is shown: the painting file and the robots that can
        /// carry the spray gun.
        /// </summary>
        public void UpdateFrm()
        {
            textBox_PaintingFile.Text = _sPaintingFileName;
            object selected = comboBox_Machine.SelectedItem;
            comboBox_Machine.Items.Clear();
            comboBox_Machine.Items.AddRange(ER_Factory.FactoryFrm.gRoboxFram._CMachineDictionary.Keys.ToArray());
            comboBox_Machine.SelectedItem = selected;
        }

        /// <summary>
        /// Spray on puts the spray gun on the chosen robot's TCP and turns painting on, so that the
        /// viewport moves the gun with the TCP every frame; spray off takes it away again.
        /// </summary>
        private void CheckBox_Spray_CheckedChanged(object sender, EventArgs e)
        {
            ER_Factory.FactoryFrm frm = ER_Factory.FactoryFrm.gRoboxFram;
            if (_ToolSprayBr != null)
            {
                _vp.Entities.Remove(_ToolSprayBr);
            }
            frm._bPaintingOn = checkBox_Spray.Checked && comboBox_Machine.SelectedItem != null;
            if (frm._bPaintingOn)
            {
                if (!_vp.Blocks.ContainsKey(SprayBlockName))
                {
                    Block gun = new Block();
                    Solid3D cone = Solid3D.CreateCone(5, 30, 100);
                    cone.ColorMethod = colorMethodType.byEntity;
                    cone.Color = Color.SteelBlue;
                    gun.Entities.Add(cone);
                    _vp.Blocks.Add(SprayBlockName, gun);
                }
                _ToolSprayBr = new ToolSprayBr(new Identity(), SprayBlockName);
                _ToolSprayBr._FatherMachine = frm._CMachineDictionary[(string)comboBox_Machine.SelectedItem];
                _vp.Entities.Add(_ToolSprayBr);
            }
            _vp.Entities.Regen();
            _vp.Invalidate();
        }
    }
}
