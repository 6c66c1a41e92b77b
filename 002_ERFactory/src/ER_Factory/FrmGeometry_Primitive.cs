/*
 * Shows a dialog that creates or edits one geometric primitive: a box, cone, cylinder, sphere or
 * torus. Each shape has its own tab of size boxes, and the color, alpha and name fields are
 * shared. On load, a free default name is chosen, and if an existing primitive was passed in, its
 * type, sizes, color and name are shown. OK parses the alpha value and the selected tab's boxes
 * into the public fields and closes with DialogResult.OK. If parsing fails, the error is shown and
 * the dialog stays open. The passed-in primitive is only read, never written back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace ER_Factory
{
	/// <summary>
	///  기본 형상 편집기.
	/// </summary>
	public class FrmGeometry_Primitive : Form
	{
		//Class Member Data
        public Geom_Primitive.Geom_PrimitiveType _PrimitiveType;
        /// <summary>
        /// Only the fields of the tab selected at OK are overwritten. The rest keep the
        /// constructor's default of 10, so _PrimitiveType says which group holds the result.
        /// </summary>
        public double _BoxLength;
        public double _BoxWidth;
        public double _BoxHeight;
        public double _ConeBaseRadius;
        public double _ConeTopRadius;
        public double _ConeHeight;
        public double _CylinderRadius;
        public double _CylinderHeight;
        public double _SphereRadius;
        public double _TorusMajorRadius;
        public double _TorusMinorRadius;
        /// <summary>
        /// Assigned only in OK_Click. It keeps the struct default until OK succeeds.
        /// </summary>
        public Color _Color;
        /// <summary>
        /// Taken from the name box at the start of OK_Click, before any parsing.
        /// </summary>
        public string _Name;

        /// <summary>
        /// Null means a new primitive is being created. Otherwise, Load reads this primitive to
        /// fill the form.
        /// </summary>
        public Geom_Primitive _geom;

        #region 컨트롤들 ---------------------------

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button Cancel;
        private System.Windows.Forms.Button OK;
        public System.Windows.Forms.TextBox textBox_z;
        public System.Windows.Forms.TextBox textBox_y;
        private System.Windows.Forms.Label label_Box_Height;
        private System.Windows.Forms.Label label_Box_Width;
        private System.Windows.Forms.Label label_Box_Length;
        public System.Windows.Forms.TextBox textBox_x;
        /// <summary>
        /// Used as a color swatch rather than for text. Its BackColor holds the chosen RGB, which
        /// OK_Click combines with the alpha box.
        /// </summary>
        public System.Windows.Forms.TextBox text_Color;
        private System.Windows.Forms.ColorDialog colorDialog1;
        /// <summary>
        /// The selected page index decides which shape OK_Click builds: 0 Box, 1 Cone, 2 Cylinder,
        /// 3 Sphere, 4 Torus. This follows the order the pages are added in InitializeComponent.
        /// </summary>
        private System.Windows.Forms.TabControl TabCtrl_Primitive;
        private System.Windows.Forms.TabPage tabPage_Box;
        private System.Windows.Forms.TabPage tabPage_Cone;
        private System.Windows.Forms.TabPage tabPage_Cylinder;
        private System.Windows.Forms.TabPage tabPage_Sphere;
        private System.Windows.Forms.TabPage tabPage_Torus;
        public System.Windows.Forms.TextBox Text_ColorAlpha;
        public System.Windows.Forms.TextBox textCone_baseRadius;
        private System.Windows.Forms.Label label_Cone_baseRadius;
        public System.Windows.Forms.TextBox textCone_topRadius;
        public System.Windows.Forms.TextBox textCone_Height;
        private System.Windows.Forms.Label label_Cone_topRadius;
        private System.Windows.Forms.Label label_Cone_Height;
        public System.Windows.Forms.TextBox textCylinder_Radius;
        private System.Windows.Forms.Label label_Cylinder_Radius;
        public System.Windows.Forms.TextBox textCylinder_Height;
        private System.Windows.Forms.Label label_Height;
        public System.Windows.Forms.TextBox textSphere_Radius;
        private System.Windows.Forms.Label label_Sphere_Radius;
        public System.Windows.Forms.TextBox textTorus_MajorRadius;
        private System.Windows.Forms.Label label_Torus_MajorRadius;
        public System.Windows.Forms.TextBox textTorus_MinorRadius;
        private System.Windows.Forms.Label label_Torus_MinorRadius;
        public System.Windows.Forms.TextBox Edit_Geom_Name;
        private System.Windows.Forms.Label label_Piece;
        private System.Windows.Forms.Label labelControl2;
        private System.Windows.Forms.Label labelControl1;

        #endregion

        //! 기본 형상 편집기.
        public FrmGeometry_Primitive()
		{
			//
			// Windows Form Designer support
			//
			InitializeComponent();

            // These defaults match the "10" that the designer puts in every size box.
            _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Box;
            _BoxLength = 10;
            _BoxWidth = 10;
            _BoxHeight = 10;
            _ConeBaseRadius = 10;
            _ConeTopRadius = 10;
            _ConeHeight = 10;
            _CylinderRadius = 10;
            _CylinderHeight = 10;
            _SphereRadius = 10;
            _TorusMajorRadius = 10;
            _TorusMinorRadius = 10;

            _geom = null;
		}

        /// <summary>
        /// Edit mode. The defaults are the same, but Load later replaces the shown values with the
        /// passed primitive's own values.
        /// </summary>
        public FrmGeometry_Primitive(Geom_Primitive geom)
        {
            //
            // Windows Form Designer support
            //
            InitializeComponent();

            _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Box;
            _BoxLength = 10;
            _BoxWidth = 10;
            _BoxHeight = 10;
            _ConeBaseRadius = 10;
            _ConeTopRadius = 10;
            _ConeHeight = 10;
            _CylinderRadius = 10;
            _CylinderHeight = 10;
            _SphereRadius = 10;
            _TorusMajorRadius = 10;
            _TorusMinorRadius = 10;

            _geom = geom;
        }


        // CheckNAME   
        public void CheckNAME()
        {
            // Tries Primitive1, Primitive2 and so on, and keeps the first name that is not a key
            // in the shared primitive dictionary. For example, if Primitive1 and Primitive2 exist,
            // the box gets Primitive3.
            int Count = 1;
            string base_Name = "Primitive";
            string geom_Name = base_Name;

            geom_Name += Count.ToString();

            while (FactoryFrm.gRoboxFram._GeomPrimitiveDictionary.ContainsKey(geom_Name))
            {
                Count++;
                // The name is rebuilt from the base each time, so the count replaces the old
                // number instead of being appended to it.
                geom_Name = base_Name;
                geom_Name += Count.ToString();
            }
            Edit_Geom_Name.Text = geom_Name;
        }
        // Box, Cone, Cylinder, Sphere, Torus 값을 확인하고 OK 버튼을 누르게 되면 폼은 닫힘
        private void OK_Click(object sender, System.EventArgs e)
        {
      
            // Because this runs before the try block, a typed name is kept in _Name even when
            // parsing then fails and the dialog stays open.
            _Name = Edit_Geom_Name.Text;

            // Text_ColorAlpha_KeyPress lets through only digits and backspace, so the value is
            // never negative from typing; values above 255 are clamped. Color.FromArgb also throws
            // for any alpha above 255, which is why the clamp is needed. An empty box, or one
            // whose number does not parse or fit, is reported and the dialog stays open.
            try
            {
                int Alpha_Value = Convert.ToInt32(Text_ColorAlpha.Text);
                if (Alpha_Value > 255) { Alpha_Value = 255; }
                // Only the RGB of the swatch is used, and the typed alpha replaces the swatch's
                // own alpha.
                _Color = Color.FromArgb(Alpha_Value, text_Color.BackColor);

                // Conversion uses the current culture. Fields are assigned one by one, so a
                // failure partway leaves the earlier fields already changed. For example, with a
                // cone base radius of 5 and an empty height box, _ConeBaseRadius becomes 5 before
                // the exception.
                switch (TabCtrl_Primitive.SelectedIndex)
                {
                    case 0:
                        _BoxLength = Convert.ToDouble(textBox_x.Text);
                        _BoxWidth = Convert.ToDouble(textBox_y.Text);
                        _BoxHeight = Convert.ToDouble(textBox_z.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Box;
                        break;
                    case 1:
                        _ConeBaseRadius = Convert.ToDouble(textCone_baseRadius.Text);
                        _ConeTopRadius = Convert.ToDouble(textCone_topRadius.Text);
                        _ConeHeight = Convert.ToDouble(textCone_Height.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Cone;
                        break;
                    case 2:
                        _CylinderRadius = Convert.ToDouble(textCylinder_Radius.Text);
                        _CylinderHeight = Convert.ToDouble(textCylinder_Height.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Cylinder;
                        break;
                    case 3:
                        _SphereRadius = Convert.ToDouble(textSphere_Radius.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Sphere;
                        break;
                    case 4:
                        _TorusMajorRadius = Convert.ToDouble(textTorus_MajorRadius.Text);
                        _TorusMinorRadius = Convert.ToDouble(textTorus_MinorRadius.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Torus;
                        break;
                    // Reached only if no tab is selected, and it treats the input as a box.
                    default:
                        _BoxLength = Convert.ToDouble(textBox_x.Text);
                        _BoxWidth = Convert.ToDouble(textBox_y.Text);
                        _BoxHeight = Convert.ToDouble(textBox_z.Text);
                        _PrimitiveType = Geom_Primitive.Geom_PrimitiveType.Box;
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception message is shown modally, and returning here leaves DialogResult
                // unset, so the user can correct the input.
                AreYouSureFrm areYouSureFrm = new AreYouSureFrm(true);
                areYouSureFrm.Content = ex.Message;
                areYouSureFrm.ShowDialog();
                return;
            }

            // Callers can test the ShowDialog result for OK before reading the public fields.
            DialogResult = DialogResult.OK;
            Close();
        }
        #region 버튼 및 취소,OK 관련
        // 취소를 누를 경우
        private void Cancel_Click(object sender, System.EventArgs e)
        {
            // The designer also sets this button's DialogResult to Cancel, so the fields stay as
            // they were before the dialog opened.
            DialogResult = DialogResult.Cancel;
            Close();
        }

        // 문자열 체크
        private void textBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Allows digits, backspace, Enter, '-' and '.' through this first test. Any other
            // character is swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != 0x08 && e.KeyChar != '\r' && e.KeyChar != '-' && e.KeyChar != '.')
            {
                e.Handled = true;
            }
            // The minus sign passes the first test but is blocked here, so negative sizes cannot
            // be typed.
            if (e.KeyChar == '-') { e.Handled = true; }
            // only allow one decimal point
            if (e.KeyChar == '.' && ((Control)sender).Text.IndexOf('.') >= 0) { e.Handled = true; }
        }
        // color dialog 열림
        private void text_Color_Click(object sender, System.EventArgs e)
        {
            // If the color dialog is cancelled, the swatch keeps its previous color.
            if (colorDialog1.ShowDialog() == DialogResult.OK)
            {
                text_Color.BackColor = colorDialog1.Color;
            }
        }
        #region
        // Alpha값 설정
        private void Text_ColorAlpha_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Char.IsDigit also accepts non-ASCII decimal digits. If Convert.ToInt32 rejects them,
            // the catch in OK_Click reports the error.
            if (e.KeyChar != 0x08 && !Char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }

        #endregion

        #region
        // 폼 로드
        private void FrmGeometry_Primitive_Load(object sender, System.EventArgs e)
        {
            // Runs first even in edit mode. The generated name is then replaced by the edited
            // primitive's own name further down.
            CheckNAME();
            // dbclick인 경우
            if (_geom != null)
            {
                // Uses the same type-to-tab mapping as OK_Click, so an unchanged edit saved with
                // OK returns the same type.
                switch (_geom._PrimitiveType)
                {
                    case Geom_Primitive.Geom_PrimitiveType.Box:
                        TabCtrl_Primitive.SelectedIndex = 0;
                        this.textBox_x.Text = _geom._BoxLength.ToString();
                        this.textBox_y.Text = _geom._BoxWidth.ToString();
                        this.textBox_z.Text = _geom._BoxHeight.ToString();
                        break;
                    case Geom_Primitive.Geom_PrimitiveType.Cone:
                        TabCtrl_Primitive.SelectedIndex = 1;
                        this.textCone_baseRadius.Text = _geom._ConeBaseRadius.ToString();
                        this.textCone_topRadius.Text = _geom._ConeTopRadius.ToString();
                        this.textCone_Height.Text = _geom._ConeHeight.ToString();
                        break;
                    case Geom_Primitive.Geom_PrimitiveType.Cylinder:
                        TabCtrl_Primitive.SelectedIndex = 2;
                        this.textCylinder_Radius.Text = _geom._CylinderRadius.ToString();
                        this.textCylinder_Height.Text = _geom._CylinderHeight.ToString();
                        break;
                    case Geom_Primitive.Geom_PrimitiveType.Sphere:
                        TabCtrl_Primitive.SelectedIndex = 3;
                        this.textSphere_Radius.Text = _geom._SphereRadius.ToString();
                        break;
                    case Geom_Primitive.Geom_PrimitiveType.Torus:
                        TabCtrl_Primitive.SelectedIndex = 4;
                        this.textTorus_MajorRadius.Text = _geom._TorusMajorRadius.ToString();
                        this.textTorus_MinorRadius.Text = _geom._TorusMinorRadius.ToString();
                        break;
                    default:
                        // An unknown type falls back to the Box tab, matching the default branch
                        // in OK_Click.
                        TabCtrl_Primitive.SelectedIndex = 0;
                        this.textBox_x.Text = _geom._BoxLength.ToString();
                        this.textBox_y.Text = _geom._BoxWidth.ToString();
                        this.textBox_z.Text = _geom._BoxHeight.ToString();
                        break;
                }
                // The color is split up: the swatch shows the RGB at full opacity, and the alpha
                // goes to its own box. For example, a color with A=128 and pure red shows an
                // opaque red swatch and the text "128". OK_Click joins them again.
                this.text_Color.BackColor = Color.FromArgb(_geom._Color.R, _geom._Color.G, _geom._Color.B);
                this.Text_ColorAlpha.Text = _geom._Color.A.ToString();
                this.Edit_Geom_Name.Text = _geom.NAME;
                // Disabling the name box means an edited primitive keeps its existing name, and
                // CheckNAME's uniqueness check never renames it.
                this.Edit_Geom_Name.Enabled = false;

            }



        }


        #endregion


        #endregion 

        #region 컨트롤 및 다른 사항들
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true and it exists. The
            // base Form always runs after it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        //----------------------------------------------------------------------------------------------------
        #region Windows Form Designer generated code
        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmGeometry_Primitive));
            this.Cancel = new System.Windows.Forms.Button();
            this.OK = new System.Windows.Forms.Button();
            this.textBox_z = new System.Windows.Forms.TextBox();
            this.textBox_y = new System.Windows.Forms.TextBox();
            this.label_Box_Height = new System.Windows.Forms.Label();
            this.label_Box_Width = new System.Windows.Forms.Label();
            this.label_Box_Length = new System.Windows.Forms.Label();
            this.textBox_x = new System.Windows.Forms.TextBox();
            this.text_Color = new System.Windows.Forms.TextBox();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.TabCtrl_Primitive = new System.Windows.Forms.TabControl();
            this.tabPage_Box = new System.Windows.Forms.TabPage();
            this.tabPage_Cone = new System.Windows.Forms.TabPage();
            this.textCone_baseRadius = new System.Windows.Forms.TextBox();
            this.label_Cone_baseRadius = new System.Windows.Forms.Label();
            this.textCone_topRadius = new System.Windows.Forms.TextBox();
            this.textCone_Height = new System.Windows.Forms.TextBox();
            this.label_Cone_topRadius = new System.Windows.Forms.Label();
            this.label_Cone_Height = new System.Windows.Forms.Label();
            this.tabPage_Cylinder = new System.Windows.Forms.TabPage();
            this.textCylinder_Radius = new System.Windows.Forms.TextBox();
            this.label_Cylinder_Radius = new System.Windows.Forms.Label();
            this.textCylinder_Height = new System.Windows.Forms.TextBox();
            this.label_Height = new System.Windows.Forms.Label();
            this.tabPage_Sphere = new System.Windows.Forms.TabPage();
            this.textSphere_Radius = new System.Windows.Forms.TextBox();
            this.label_Sphere_Radius = new System.Windows.Forms.Label();
            this.tabPage_Torus = new System.Windows.Forms.TabPage();
            this.textTorus_MajorRadius = new System.Windows.Forms.TextBox();
            this.label_Torus_MajorRadius = new System.Windows.Forms.Label();
            this.textTorus_MinorRadius = new System.Windows.Forms.TextBox();
            this.label_Torus_MinorRadius = new System.Windows.Forms.Label();
            this.Text_ColorAlpha = new System.Windows.Forms.TextBox();
            this.Edit_Geom_Name = new System.Windows.Forms.TextBox();
            this.label_Piece = new System.Windows.Forms.Label();
            this.labelControl2 = new System.Windows.Forms.Label();
            this.labelControl1 = new System.Windows.Forms.Label();
            this.TabCtrl_Primitive.SuspendLayout();
            this.tabPage_Box.SuspendLayout();
            this.tabPage_Cone.SuspendLayout();
            this.tabPage_Cylinder.SuspendLayout();
            this.tabPage_Sphere.SuspendLayout();
            this.tabPage_Torus.SuspendLayout();
            this.SuspendLayout();
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(198, 224);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(53, 23);
            this.Cancel.TabIndex = 20;
            this.Cancel.Text = "Cancel";
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // OK
            // 
            this.OK.Location = new System.Drawing.Point(122, 224);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(53, 23);
            this.OK.TabIndex = 19;
            this.OK.Text = "OK";
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // textBox_z
            // 
            this.textBox_z.Location = new System.Drawing.Point(101, 92);
            this.textBox_z.Name = "textBox_z";
            this.textBox_z.Size = new System.Drawing.Size(70, 21);
            this.textBox_z.TabIndex = 18;
            this.textBox_z.Text = "10";
            this.textBox_z.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textBox_y
            // 
            this.textBox_y.Location = new System.Drawing.Point(101, 58);
            this.textBox_y.Name = "textBox_y";
            this.textBox_y.Size = new System.Drawing.Size(70, 21);
            this.textBox_y.TabIndex = 17;
            this.textBox_y.Text = "10";
            this.textBox_y.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Box_Height
            // 
            this.label_Box_Height.Location = new System.Drawing.Point(73, 92);
            this.label_Box_Height.Name = "label_Box_Height";
            this.label_Box_Height.Size = new System.Drawing.Size(22, 14);
            this.label_Box_Height.TabIndex = 16;
            this.label_Box_Height.Text = "Height";
            // 
            // label_Box_Width
            // 
            this.label_Box_Width.Location = new System.Drawing.Point(73, 59);
            this.label_Box_Width.Name = "label_Box_Width";
            this.label_Box_Width.Size = new System.Drawing.Size(22, 14);
            this.label_Box_Width.TabIndex = 15;
            this.label_Box_Width.Text = "W";
            // 
            // label_Box_Length
            // 
            this.label_Box_Length.Location = new System.Drawing.Point(75, 25);
            this.label_Box_Length.Name = "label_Box_Length";
            this.label_Box_Length.Size = new System.Drawing.Size(20, 14);
            this.label_Box_Length.TabIndex = 14;
            this.label_Box_Length.Text = "L";
            // 
            // textBox_x
            // 
            this.textBox_x.Location = new System.Drawing.Point(101, 24);
            this.textBox_x.Name = "textBox_x";
            this.textBox_x.Size = new System.Drawing.Size(70, 21);
            this.textBox_x.TabIndex = 13;
            this.textBox_x.Text = "10";
            this.textBox_x.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // text_Color
            // 
            this.text_Color.Location = new System.Drawing.Point(42, 164);
            this.text_Color.Name = "text_Color";
            this.text_Color.Size = new System.Drawing.Size(70, 21);
            this.text_Color.TabIndex = 25;
            this.text_Color.Click += new System.EventHandler(this.text_Color_Click);
            // 
            // TabCtrl_Primitive
            // 
            this.TabCtrl_Primitive.Controls.Add(this.tabPage_Box);
            this.TabCtrl_Primitive.Controls.Add(this.tabPage_Cone);
            this.TabCtrl_Primitive.Controls.Add(this.tabPage_Cylinder);
            this.TabCtrl_Primitive.Controls.Add(this.tabPage_Sphere);
            this.TabCtrl_Primitive.Controls.Add(this.tabPage_Torus);
            this.TabCtrl_Primitive.Dock = System.Windows.Forms.DockStyle.Top;
            this.TabCtrl_Primitive.Location = new System.Drawing.Point(0, 0);
            this.TabCtrl_Primitive.Name = "TabCtrl_Primitive";
            this.TabCtrl_Primitive.SelectedIndex = 0;
            this.TabCtrl_Primitive.Size = new System.Drawing.Size(255, 157);
            this.TabCtrl_Primitive.TabIndex = 26;
            // 
            // tabPage_Box
            // 
            this.tabPage_Box.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Box.Controls.Add(this.textBox_x);
            this.tabPage_Box.Controls.Add(this.label_Box_Length);
            this.tabPage_Box.Controls.Add(this.textBox_y);
            this.tabPage_Box.Controls.Add(this.textBox_z);
            this.tabPage_Box.Controls.Add(this.label_Box_Width);
            this.tabPage_Box.Controls.Add(this.label_Box_Height);
            this.tabPage_Box.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Box.Name = "tabPage_Box";
            this.tabPage_Box.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Box.Size = new System.Drawing.Size(247, 131);
            this.tabPage_Box.TabIndex = 0;
            this.tabPage_Box.Text = "Box";
            // 
            // tabPage_Cone
            // 
            this.tabPage_Cone.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Cone.Controls.Add(this.textCone_baseRadius);
            this.tabPage_Cone.Controls.Add(this.label_Cone_baseRadius);
            this.tabPage_Cone.Controls.Add(this.textCone_topRadius);
            this.tabPage_Cone.Controls.Add(this.textCone_Height);
            this.tabPage_Cone.Controls.Add(this.label_Cone_topRadius);
            this.tabPage_Cone.Controls.Add(this.label_Cone_Height);
            this.tabPage_Cone.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Cone.Name = "tabPage_Cone";
            this.tabPage_Cone.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage_Cone.Size = new System.Drawing.Size(247, 131);
            this.tabPage_Cone.TabIndex = 1;
            this.tabPage_Cone.Text = "Cone";
            // 
            // textCone_baseRadius
            // 
            this.textCone_baseRadius.Location = new System.Drawing.Point(102, 21);
            this.textCone_baseRadius.Name = "textCone_baseRadius";
            this.textCone_baseRadius.Size = new System.Drawing.Size(70, 21);
            this.textCone_baseRadius.TabIndex = 19;
            this.textCone_baseRadius.Text = "10";
            this.textCone_baseRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Cone_baseRadius
            // 
            this.label_Cone_baseRadius.Location = new System.Drawing.Point(46, 23);
            this.label_Cone_baseRadius.Name = "label_Cone_baseRadius";
            this.label_Cone_baseRadius.Size = new System.Drawing.Size(50, 18);
            this.label_Cone_baseRadius.TabIndex = 20;
            this.label_Cone_baseRadius.Text = "BaseRadius";
            // 
            // textCone_topRadius
            // 
            this.textCone_topRadius.Location = new System.Drawing.Point(102, 55);
            this.textCone_topRadius.Name = "textCone_topRadius";
            this.textCone_topRadius.Size = new System.Drawing.Size(70, 21);
            this.textCone_topRadius.TabIndex = 23;
            this.textCone_topRadius.Text = "10";
            this.textCone_topRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // textCone_Height
            // 
            this.textCone_Height.Location = new System.Drawing.Point(102, 89);
            this.textCone_Height.Name = "textCone_Height";
            this.textCone_Height.Size = new System.Drawing.Size(70, 21);
            this.textCone_Height.TabIndex = 24;
            this.textCone_Height.Text = "10";
            this.textCone_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Cone_topRadius
            // 
            this.label_Cone_topRadius.Location = new System.Drawing.Point(46, 55);
            this.label_Cone_topRadius.Name = "label_Cone_topRadius";
            this.label_Cone_topRadius.Size = new System.Drawing.Size(50, 18);
            this.label_Cone_topRadius.TabIndex = 21;
            this.label_Cone_topRadius.Text = "TopRadius";
            // 
            // label_Cone_Height
            // 
            this.label_Cone_Height.Location = new System.Drawing.Point(46, 89);
            this.label_Cone_Height.Name = "label_Cone_Height";
            this.label_Cone_Height.Size = new System.Drawing.Size(50, 18);
            this.label_Cone_Height.TabIndex = 22;
            this.label_Cone_Height.Text = "Height";
            // 
            // tabPage_Cylinder
            // 
            this.tabPage_Cylinder.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Cylinder.Controls.Add(this.textCylinder_Radius);
            this.tabPage_Cylinder.Controls.Add(this.label_Cylinder_Radius);
            this.tabPage_Cylinder.Controls.Add(this.textCylinder_Height);
            this.tabPage_Cylinder.Controls.Add(this.label_Height);
            this.tabPage_Cylinder.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Cylinder.Name = "tabPage_Cylinder";
            this.tabPage_Cylinder.Size = new System.Drawing.Size(247, 131);
            this.tabPage_Cylinder.TabIndex = 2;
            this.tabPage_Cylinder.Text = "Cylinder";
            // 
            // textCylinder_Radius
            // 
            this.textCylinder_Radius.Location = new System.Drawing.Point(109, 21);
            this.textCylinder_Radius.Name = "textCylinder_Radius";
            this.textCylinder_Radius.Size = new System.Drawing.Size(70, 21);
            this.textCylinder_Radius.TabIndex = 25;
            this.textCylinder_Radius.Text = "10";
            this.textCylinder_Radius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Cylinder_Radius
            // 
            this.label_Cylinder_Radius.Location = new System.Drawing.Point(70, 22);
            this.label_Cylinder_Radius.Name = "label_Cylinder_Radius";
            this.label_Cylinder_Radius.Size = new System.Drawing.Size(33, 14);
            this.label_Cylinder_Radius.TabIndex = 26;
            this.label_Cylinder_Radius.Text = "Radius";
            // 
            // textCylinder_Height
            // 
            this.textCylinder_Height.Location = new System.Drawing.Point(109, 59);
            this.textCylinder_Height.Name = "textCylinder_Height";
            this.textCylinder_Height.Size = new System.Drawing.Size(70, 21);
            this.textCylinder_Height.TabIndex = 28;
            this.textCylinder_Height.Text = "10";
            this.textCylinder_Height.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Height
            // 
            this.label_Height.Location = new System.Drawing.Point(70, 60);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(33, 14);
            this.label_Height.TabIndex = 27;
            this.label_Height.Text = "Height";
            // 
            // tabPage_Sphere
            // 
            this.tabPage_Sphere.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Sphere.Controls.Add(this.textSphere_Radius);
            this.tabPage_Sphere.Controls.Add(this.label_Sphere_Radius);
            this.tabPage_Sphere.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Sphere.Name = "tabPage_Sphere";
            this.tabPage_Sphere.Size = new System.Drawing.Size(247, 131);
            this.tabPage_Sphere.TabIndex = 3;
            this.tabPage_Sphere.Text = "Sphere";
            // 
            // textSphere_Radius
            // 
            this.textSphere_Radius.Location = new System.Drawing.Point(109, 55);
            this.textSphere_Radius.Name = "textSphere_Radius";
            this.textSphere_Radius.Size = new System.Drawing.Size(70, 21);
            this.textSphere_Radius.TabIndex = 27;
            this.textSphere_Radius.Text = "10";
            this.textSphere_Radius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Sphere_Radius
            // 
            this.label_Sphere_Radius.Location = new System.Drawing.Point(65, 58);
            this.label_Sphere_Radius.Name = "label_Sphere_Radius";
            this.label_Sphere_Radius.Size = new System.Drawing.Size(43, 14);
            this.label_Sphere_Radius.TabIndex = 28;
            this.label_Sphere_Radius.Text = "Radius";
            // 
            // tabPage_Torus
            // 
            this.tabPage_Torus.BackColor = System.Drawing.SystemColors.Control;
            this.tabPage_Torus.Controls.Add(this.textTorus_MajorRadius);
            this.tabPage_Torus.Controls.Add(this.label_Torus_MajorRadius);
            this.tabPage_Torus.Controls.Add(this.textTorus_MinorRadius);
            this.tabPage_Torus.Controls.Add(this.label_Torus_MinorRadius);
            this.tabPage_Torus.Location = new System.Drawing.Point(4, 22);
            this.tabPage_Torus.Name = "tabPage_Torus";
            this.tabPage_Torus.Size = new System.Drawing.Size(247, 131);
            this.tabPage_Torus.TabIndex = 4;
            this.tabPage_Torus.Text = "Torus";
            // 
            // textTorus_MajorRadius
            // 
            this.textTorus_MajorRadius.Location = new System.Drawing.Point(103, 36);
            this.textTorus_MajorRadius.Name = "textTorus_MajorRadius";
            this.textTorus_MajorRadius.Size = new System.Drawing.Size(70, 21);
            this.textTorus_MajorRadius.TabIndex = 29;
            this.textTorus_MajorRadius.Text = "10";
            this.textTorus_MajorRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Torus_MajorRadius
            // 
            this.label_Torus_MajorRadius.Location = new System.Drawing.Point(48, 37);
            this.label_Torus_MajorRadius.Name = "label_Torus_MajorRadius";
            this.label_Torus_MajorRadius.Size = new System.Drawing.Size(49, 14);
            this.label_Torus_MajorRadius.TabIndex = 30;
            this.label_Torus_MajorRadius.Text = "Major R";
            // 
            // textTorus_MinorRadius
            // 
            this.textTorus_MinorRadius.Location = new System.Drawing.Point(103, 74);
            this.textTorus_MinorRadius.Name = "textTorus_MinorRadius";
            this.textTorus_MinorRadius.Size = new System.Drawing.Size(70, 21);
            this.textTorus_MinorRadius.TabIndex = 32;
            this.textTorus_MinorRadius.Text = "10";
            this.textTorus_MinorRadius.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            // 
            // label_Torus_MinorRadius
            // 
            this.label_Torus_MinorRadius.Location = new System.Drawing.Point(48, 75);
            this.label_Torus_MinorRadius.Name = "label_Torus_MinorRadius";
            this.label_Torus_MinorRadius.Size = new System.Drawing.Size(49, 14);
            this.label_Torus_MinorRadius.TabIndex = 31;
            this.label_Torus_MinorRadius.Text = "Minor R";
            // 
            // Text_ColorAlpha
            // 
            this.Text_ColorAlpha.Location = new System.Drawing.Point(181, 161);
            this.Text_ColorAlpha.Name = "Text_ColorAlpha";
            this.Text_ColorAlpha.Size = new System.Drawing.Size(70, 21);
            this.Text_ColorAlpha.TabIndex = 27;
            this.Text_ColorAlpha.Text = "0";
            this.Text_ColorAlpha.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Text_ColorAlpha_KeyPress);
            // 
            // Edit_Geom_Name
            // 
            this.Edit_Geom_Name.Location = new System.Drawing.Point(52, 198);
            this.Edit_Geom_Name.Name = "Edit_Geom_Name";
            this.Edit_Geom_Name.Size = new System.Drawing.Size(199, 21);
            this.Edit_Geom_Name.TabIndex = 29;
            // 
            // label_Piece
            // 
            this.label_Piece.Location = new System.Drawing.Point(11, 201);
            this.label_Piece.Name = "label_Piece";
            this.label_Piece.Size = new System.Drawing.Size(28, 14);
            this.label_Piece.TabIndex = 28;
            this.label_Piece.Text = "Piece";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(139, 163);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 26;
            this.labelControl2.Text = "(Alpha)";
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 163);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 21;
            this.labelControl1.Text = "Color";
            // 
            // FrmGeometry_Primitive
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(255, 252);
            this.Controls.Add(this.Edit_Geom_Name);
            this.Controls.Add(this.label_Piece);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.TabCtrl_Primitive);
            this.Controls.Add(this.text_Color);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.Text_ColorAlpha);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmGeometry_Primitive";
            this.Text = "Geometric Primitive";
            this.Load += new System.EventHandler(this.FrmGeometry_Primitive_Load);
            this.TabCtrl_Primitive.ResumeLayout(false);
            this.tabPage_Box.ResumeLayout(false);
            this.tabPage_Box.PerformLayout();
            this.tabPage_Cone.ResumeLayout(false);
            this.tabPage_Cone.PerformLayout();
            this.tabPage_Cylinder.ResumeLayout(false);
            this.tabPage_Cylinder.PerformLayout();
            this.tabPage_Sphere.ResumeLayout(false);
            this.tabPage_Sphere.PerformLayout();
            this.tabPage_Torus.ResumeLayout(false);
            this.tabPage_Torus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
        #endregion
    }
}
