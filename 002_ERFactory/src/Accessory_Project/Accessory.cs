using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Accessory_Project
{
    /// <summary>
    /// An accessory (a static scene model). Its block holds the DMT model; _br places it in the
    /// scene.
    /// </summary>
    [Serializable]
    public class Accessory : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _dmtfile;
        public bool _bShow = true;
        public AccessoryBr _br;

        public Accessory(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
        }

        protected Accessory(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _bShow = info.GetBoolean("_bShow");
            _br = (AccessoryBr)info.GetValue("_br", typeof(AccessoryBr));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_br", _br);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        /// <summary>
        /// Copies the settings of source onto target: visibility and placement. target must
        /// already have its _br.
        /// </summary>
        public static void Copy_Accessory(Accessory source, Accessory target)
        {
            target._bShow = source._bShow;
            target._br.Transformation.Matrix = source._br.Transformation.Matrix;
        }
    }

    /// <summary>
    /// Places an Accessory block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class AccessoryBr : BlockReference
    {
        public Accessory _accessory;

        public AccessoryBr(Transformation t, string blockName) : base(t, blockName) { }

        protected AccessoryBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the accessory editor: OK means a new accessory, Yes edits
    /// _SelectedAccessory.
    /// </summary>
    public class SelectAccessory_Frm : Form
    {
        public Accessory _SelectedAccessory = null;

        public SelectAccessory_Frm()
        {
            Text = "Accessory";
        }
    }

    /// <summary>
    /// Accessory editor: New_Accessory builds an accessory from the entered data,
    /// UpdateAccessory loads an existing one for editing.
    /// </summary>
    public class AccessoryClassFrm : Form
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;

        public AccessoryClassFrm(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
            Text = "Accessory";
        }

        public void New_Accessory()
        {
            throw new NotImplementedException();
        }

        public void UpdateAccessory(Accessory accessory)
        {
            throw new NotImplementedException();
        }
    }
}
