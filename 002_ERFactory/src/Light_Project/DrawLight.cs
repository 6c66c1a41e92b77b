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
        public int _FatherMachineStackPointId = -1;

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

        public DrawLightBr(Transformation t, string blockName) : base(t, blockName) { }

        protected DrawLightBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the light editor: OK means a new light, Yes edits _SelectedLight.
    /// </summary>
    public class SelectLight_Frm : Form
    {
        public DrawLight _SelectedLight = null;

        public SelectLight_Frm()
        {
            Text = "Light";
        }
    }

    /// <summary>
    /// Light editor: New_Light builds a light from the entered settings, UpdateLight loads an
    /// existing one for editing.
    /// </summary>
    public class DrawLightFrm : Form
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;

        public DrawLightFrm(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
            Text = "Light";
        }

        public void New_Light()
        {
            throw new NotImplementedException();
        }

        public void UpdateLight(DrawLight light)
        {
            throw new NotImplementedException();
        }
    }
}
