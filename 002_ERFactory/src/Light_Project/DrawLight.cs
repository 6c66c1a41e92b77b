/*
 * Holds a scene light as an Eyeshot block: the lamp model's path, the power IO, the viewport light
 * number and type, and the lighting settings. Saving and loading go through GetObjectData and the
 * serialization constructor, which must use the same keys. DrawLightBr is the placement that
 * refers to the block by name. DrawLightFrm edits these values: Check validates the boxes and,
 * when an existing light is being edited, writes the values back into it. For a new light,
 * New_Light builds a DrawLight and its DrawLightBr and passes both to FactoryFrm.CreateDrawLight.
 */
using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace Light_Project
{
    /// <summary>
    /// A light in the scene: the lamp's DMT model in the block, plus the settings of viewport light
    /// _NumLight that it drives (switched on by digital IO _PowerDIO_Index). It can be attached to
    /// stack point _FatherMachineStackPointId of machine _AttractedMachineName.
    /// </summary>
    [Serializable]
    public class DrawLight : Block
    {
        public string _name;
        public string _dmtfile;
        public bool _bShow = true;
        public DrawLightBr _LightBr;
        public int _PowerDIO_Index;
        public lightType _type;
        public int _NumLight;
        public string _AttractedMachineName;
        /// <summary>
        /// Starts at -1, the value before any stack point is chosen.
        /// </summary>
        public int _FatherMachineStackPointId = -1;

        /// <summary>
        /// These settings are plain properties, so a property grid can show and edit them. Each one
        /// is saved under its own name.
        /// </summary>
        public bool Active { get; set; }
        public double Radius { get; set; }
        public double SpotExponent { get; set; }
        public double LinearAttenuation { get; set; }
        public double SpotAngle { get; set; }
        public bool YieldShadow { get; set; }
        public Color Color { get; set; }

        public DrawLight(ViewportLayout vp, int powerDIO_Index, bool active, lightType type, int numLight, double radius, double spotExponent,
            double linearAttenuation, double spotAngle, bool yieldShadow, Color color, string dmtfile, string name)
        {
            _PowerDIO_Index = powerDIO_Index;
            Active = active;
            _type = type;
            _NumLight = numLight;
            Radius = radius;
            SpotExponent = spotExponent;
            LinearAttenuation = linearAttenuation;
            SpotAngle = spotAngle;
            YieldShadow = yieldShadow;
            Color = color;
            _dmtfile = dmtfile;
            _name = name;
        }

        protected DrawLight(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _bShow = info.GetBoolean("_bShow");
            // The reference keeps only its placement, so its _drawLight back-link comes back null
            // here and has to be set again after loading.
            _LightBr = (DrawLightBr)info.GetValue("_LightBr", typeof(DrawLightBr));
            _PowerDIO_Index = info.GetInt32("_PowerDIO_Index");
            _type = (lightType)info.GetValue("_type", typeof(lightType));
            _NumLight = info.GetInt32("_NumLight");
            _AttractedMachineName = info.GetString("_AttractedMachineName");
            _FatherMachineStackPointId = info.GetInt32("_FatherMachineStackPointId");
            Active = info.GetBoolean("Active");
            Radius = info.GetDouble("Radius");
            SpotExponent = info.GetDouble("SpotExponent");
            LinearAttenuation = info.GetDouble("LinearAttenuation");
            SpotAngle = info.GetDouble("SpotAngle");
            YieldShadow = info.GetBoolean("YieldShadow");
            Color = (Color)info.GetValue("Color", typeof(Color));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // The block's own entities and name are saved by the base class first. Every key
            // written below has a matching read in the serialization constructor, so renaming one
            // key alone breaks files that are already saved.
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_LightBr", _LightBr);
            info.AddValue("_PowerDIO_Index", _PowerDIO_Index);
            info.AddValue("_type", _type);
            info.AddValue("_NumLight", _NumLight);
            info.AddValue("_AttractedMachineName", _AttractedMachineName);
            info.AddValue("_FatherMachineStackPointId", _FatherMachineStackPointId);
            info.AddValue("Active", Active);
            info.AddValue("Radius", Radius);
            info.AddValue("SpotExponent", SpotExponent);
            info.AddValue("LinearAttenuation", LinearAttenuation);
            info.AddValue("SpotAngle", SpotAngle);
            info.AddValue("YieldShadow", YieldShadow);
            info.AddValue("Color", Color);
        }
    }

    /// <summary>
    /// Places a DrawLight block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class DrawLightBr : BlockReference
    {
        public DrawLight _drawLight;

        /// <summary>
        /// blockName must match the DrawLight's name; Eyeshot uses that name to find the block that
        /// the reference draws.
        /// </summary>
        public DrawLightBr(Transformation t, string blockName) : base(t, blockName) { }

        protected DrawLightBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the light editor: OK means a new light, Yes edits _SelectedLight.
    /// </summary>
    public class SelectLight_Frm : ER_Factory.SelectObjectFrm<DrawLight>
    {
        public SelectLight_Frm() : base("SelectLight_Frm", "Light", ER_Factory.FactoryFrm.gRoboxFram._LightDictionary) { }

        public DrawLight _SelectedLight
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Light editor: New_Light builds a light from the name, DMT model, power IO, type and light
    /// number (the other settings start at their defaults and are changed in the property grid),
    /// UpdateLight loads an existing one for editing (OK then applies the change).
    /// </summary>
    public class DrawLightFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        private DrawLight _Light;
        TextBox textBox_Name, textBox_Dmt, textBox_DIO, textBox_Number;
        ComboBox comboBox_Type;

        public DrawLightFrm(ViewportLayout vp, TreeNode rootNode) : base("DrawLightFrm", "Light")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Light1");
            // The browse button fills this box with the path chosen in DmtfileExploreFrm.Pick.
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            textBox_DIO = AddField("textBox_DIO", "Power DIO", "0");
            comboBox_Type = AddRow("Type", new ComboBox());
            comboBox_Type.Name = "comboBox_Type";
            comboBox_Type.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Type.Items.AddRange(new object[] { lightType.Directional, lightType.Point, lightType.Spot });
            // Index 2 in the list above is lightType.Spot, so a new light starts as a spotlight.
            comboBox_Type.SelectedIndex = 2;
            textBox_Number = AddField("textBox_Number", "Light number", "1");
            AddOkCancel();
        }

        /// <summary>Adds the light under a name made unique.</summary>
        public void New_Light()
        {
            // The same unique name is also the block name given to the reference below, so the
            // reference points at this block.
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            // The settings the form doesn't show start at fixed values: radius 1000, spot exponent
            // 0, linear attenuation 0, spot angle π/6 (30°, about 0.524 rad), no shadow and white
            // light. The number boxes are parsed with int.Parse, so they rely on Check having
            // already accepted them.
            DrawLight light = new DrawLight(_vp, int.Parse(textBox_DIO.Text), true, (lightType)comboBox_Type.SelectedItem, int.Parse(textBox_Number.Text),
                1000, 0, 0, Math.PI / 6, false, Color.White, textBox_Dmt.Text, name);
            light._LightBr = new DrawLightBr(new Identity(), name);
            ER_Factory.FactoryFrm.gRoboxFram.CreateDrawLight(light._dmtfile, name, light);
        }

        public void UpdateLight(DrawLight light)
        {
            _Light = light;
            textBox_Name.Text = light._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = light._dmtfile;
            textBox_DIO.Text = light._PowerDIO_Index.ToString();
            // The enum value is boxed and matched against the boxed items by Equals, so the type
            // the light was saved with is selected.
            comboBox_Type.SelectedItem = light._type;
            textBox_Number.Text = light._NumLight.ToString();
        }

        /// <summary>The model must exist and the numbers be whole; an edited light takes the new settings.</summary>
        protected override bool Check()
        {
            int dio, number;
            // ReadFile gives its own refusal; this only stops the check.
            if (!ReadFile(textBox_Dmt))
            {
                return false;
            }
            // Both numbers are parsed before anything is written, so a bad entry leaves the edited
            // light unchanged. For example, the entries "0" and "x" fail and show "0, x ?".
            if (!int.TryParse(textBox_DIO.Text, out dio) || !int.TryParse(textBox_Number.Text, out number))
            {
                return Refuse(textBox_DIO.Text + ", " + textBox_Number.Text + " ?");
            }
            // When _Light is null the form is making a new light. In that case Check only
            // validates, and New_Light reads the boxes itself.
            if (_Light != null)
            {
                _Light._PowerDIO_Index = dio;
                _Light._NumLight = number;
                _Light._type = (lightType)comboBox_Type.SelectedItem;
                // The model is reloaded only when the path changes. Its old entities are cleared
                // first so the two models don't overlap in the block, and Regen rebuilds the
                // viewport's graphics for the new ones.
                if (_Light._dmtfile != textBox_Dmt.Text)
                {
                    _Light._dmtfile = textBox_Dmt.Text;
                    _Light.Entities.Clear();
                    new CMachine_part.CDocument_MTD(_vp, _RootNode).AddDmtcoModel2Block(_Light, _Light._dmtfile);
                    _vp.Entities.Regen();
                }
            }
            return true;
        }
    }
}
