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
    public class SelectAccessory_Frm : ER_Factory.SelectObjectFrm<Accessory>
    {
        public SelectAccessory_Frm() : base("SelectAccessory_Frm", "Accessory", ER_Factory.FactoryFrm.gRoboxFram._AccessoryDictionary) { }

        public Accessory _SelectedAccessory
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Accessory editor: New_Accessory builds an accessory from the name and the DMT model picked
    /// in the DMT explorer, UpdateAccessory loads an existing one for editing (OK then changes
    /// its model).
    /// </summary>
    public class AccessoryClassFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        private Accessory _Accessory;
        TextBox textBox_Name, textBox_Dmt;

        public AccessoryClassFrm(ViewportLayout vp, TreeNode rootNode) : base("AccessoryClassFrm", "Accessory")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Accessory1");
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            AddOkCancel();
        }

        public void New_Accessory()
        {
            Accessory accessory = new Accessory(textBox_Name.Text, _vp);
            accessory._br = new AccessoryBr(new Identity(), accessory._name);
            accessory._dmtfile = textBox_Dmt.Text;
            ER_Factory.FactoryFrm.gRoboxFram.CreateAccessory(accessory._dmtfile, accessory._name, accessory);
        }

        public void UpdateAccessory(Accessory accessory)
        {
            _Accessory = accessory;
            textBox_Name.Text = accessory._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = accessory._dmtfile;
        }

        /// <summary>The model must exist; an edited accessory gets the new model.</summary>
        protected override bool Check()
        {
            if (!ReadFile(textBox_Dmt))
            {
                return false;
            }
            if (_Accessory != null && _Accessory._dmtfile != textBox_Dmt.Text)
            {
                _Accessory._dmtfile = textBox_Dmt.Text;
                _Accessory.Entities.Clear();
                new CMachine_part.CDocument_MTD(_vp, _RootNode).AddDmtcoModel2Block(_Accessory, _Accessory._dmtfile);
                _vp.Entities.Regen();
                _vp.Invalidate();
            }
            return true;
        }
    }
}
