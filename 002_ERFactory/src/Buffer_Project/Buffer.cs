using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Part;

namespace Buffer_Project
{
    /// <summary>
    /// A buffer (part rack). Its block holds the DMT model, a frame marking where the first part
    /// sits, and the parts: copies of part class _PartName, each _PartOffset further on than the
    /// one before.
    /// </summary>
    [Serializable]
    public class Buffer : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _dmtfile;
        public bool _bShow = true;
        public BufferBr _br;

        /// <summary>
        /// Part class (key of the part library) the buffer is filled with.
        /// </summary>
        public string _PartName;
        public Vector3D _PartOffset = new Vector3D(0, 0, 100);
        /// <summary>
        /// Number of parts put into the buffer when it is created.
        /// </summary>
        public int _InitialPartCount = 0;
        public List<CPart> _ListParts = new List<CPart>();
        public BlockReference _FrameBr;

        public Buffer(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
            _FrameBr = new BlockReference(new Identity(), Coordinate.FrameCoordinate.BlockName);
            Entities.Add(_FrameBr);
        }

        /// <summary>
        /// Restores what GetObjectData saved; the parts are put in again from _InitialPartCount.
        /// </summary>
        protected Buffer(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _dmtfile = info.GetString("_dmtfile");
            _bShow = info.GetBoolean("_bShow");
            _br = (BufferBr)info.GetValue("_br", typeof(BufferBr));
            _PartName = info.GetString("_PartName");
            _PartOffset = (Vector3D)info.GetValue("_PartOffset", typeof(Vector3D));
            _InitialPartCount = info.GetInt32("_InitialPartCount");
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_dmtfile", _dmtfile);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_br", _br);
            info.AddValue("_PartName", _PartName);
            info.AddValue("_PartOffset", _PartOffset);
            info.AddValue("_InitialPartCount", _InitialPartCount);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        public bool FRAMEVISIBLE
        {
            set { _FrameBr.Visible = value; }
            get { return _FrameBr.Visible; }
        }

        /// <summary>
        /// Copies the settings of source onto target: visibility, placement and the part setup.
        /// target must already have its _br.
        /// </summary>
        public static void Copy_Buffer(Buffer source, Buffer target)
        {
            target._bShow = source._bShow;
            target._br.Transformation.Matrix = source._br.Transformation.Matrix;
            target._PartName = source._PartName;
            target._PartOffset = new Vector3D(source._PartOffset.X, source._PartOffset.Y, source._PartOffset.Z);
            target._InitialPartCount = source._InitialPartCount;
        }

        /// <summary>
        /// Puts one more part of class _PartName into the buffer; nothing happens when that class
        /// is not in the part library.
        /// </summary>
        public void AddPart()
        {
            var library = ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary;
            if (_PartName == null || !library.ContainsKey(_PartName))
            {
                return;
            }
            CPart partClass = library[_PartName];
            int n = _ListParts.Count;
            CPart part = new CPart(new Translation(_PartOffset.X * n, _PartOffset.Y * n, _PartOffset.Z * n), partClass._name, partClass.BlockName);
            _ListParts.Add(part);
            Entities.Add(part);
            _vp.Entities.Regen();
        }

        public void RemovePart(int index)
        {
            Entities.Remove(_ListParts[index]);
            _ListParts.RemoveAt(index);
            _vp.Entities.Regen();
        }

        public void ClearParts()
        {
            foreach (CPart part in _ListParts)
            {
                Entities.Remove(part);
            }
            _ListParts.Clear();
            _vp.Entities.Regen();
        }
    }

    /// <summary>
    /// Places a Buffer block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class BufferBr : BlockReference
    {
        public Buffer _buffer;

        public BufferBr(Transformation t, string blockName) : base(t, blockName) { }

        protected BufferBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the buffer editor: OK means a new buffer, Yes edits _SelectedBuffer.
    /// </summary>
    public class SelectBuffer_Frm : ER_Factory.SelectObjectFrm<Buffer>
    {
        public SelectBuffer_Frm() : base("SelectBuffer_Frm", "Buffer", ER_Factory.FactoryFrm.gRoboxFram._BufferDictionary) { }

        public Buffer _SelectedBuffer
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Buffer editor: New_Buffer builds a buffer from the entered data and keeps it in _Buffer,
    /// UpdateBuffer loads an existing one for editing (OK then takes the new part setup, which
    /// the parts added afterwards follow, and model).
    /// </summary>
    public class BufferClassFrm : ER_Factory.ObjectFrm
    {
        public Buffer _Buffer = null;
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        TextBox textBox_Name, textBox_Dmt, textBox_Offset, textBox_Count;
        ComboBox comboBox_Part;
        Vector3D _Offset;
        int _Count;

        public BufferClassFrm(ViewportLayout vp, TreeNode rootNode) : base("BufferClassFrm", "Buffer")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Buffer1");
            textBox_Dmt = AddBrowseField("textBox_Dmt", "Model (.dmtco)", ER_Factory.DmtfileExploreFrm.Pick);
            comboBox_Part = AddRow("Part", new ComboBox());
            comboBox_Part.Name = "comboBox_Part";
            comboBox_Part.Items.AddRange(new List<string>(ER_Factory.FactoryFrm.gRoboxFram._CPartDictionary.Keys).ToArray());
            textBox_Offset = AddField("textBox_Offset", "Part offset (x y z)", "0 0 100");
            textBox_Count = AddField("textBox_Count", "Initial parts", "0");
            AddOkCancel();
        }

        public void New_Buffer()
        {
            string name = ER_Factory.FactoryFrm.gRoboxFram.CheckNAME(textBox_Name.Text);
            Buffer buffer = new Buffer(name, _vp);
            buffer._br = new BufferBr(new Identity(), name);
            buffer._dmtfile = textBox_Dmt.Text;
            Apply(buffer);
            ER_Factory.FactoryFrm.gRoboxFram.CreateBuffer(buffer._dmtfile, name, buffer);
            _Buffer = ER_Factory.FactoryFrm.gRoboxFram._BufferDictionary[name];
        }

        public void UpdateBuffer(Buffer buffer)
        {
            _Buffer = buffer;
            textBox_Name.Text = buffer._name;
            textBox_Name.ReadOnly = true;
            textBox_Dmt.Text = buffer._dmtfile;
            comboBox_Part.Text = buffer._PartName;
            textBox_Offset.Text = buffer._PartOffset.X + " " + buffer._PartOffset.Y + " " + buffer._PartOffset.Z;
            textBox_Count.Text = buffer._InitialPartCount.ToString();
        }

        private void Apply(Buffer buffer)
        {
            buffer._PartName = comboBox_Part.Text;
            buffer._PartOffset = _Offset;
            buffer._InitialPartCount = _Count;
        }

        /// <summary>
        /// The model must exist, the offset be three numbers and the count a whole number from 0;
        /// an edited buffer takes the entries.
        /// </summary>
        protected override bool Check()
        {
            string[] xyz = textBox_Offset.Text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            double x = 0, y = 0, z = 0;
            if (!ReadFile(textBox_Dmt))
            {
                return false;
            }
            if (xyz.Length != 3 || !double.TryParse(xyz[0], out x) || !double.TryParse(xyz[1], out y) || !double.TryParse(xyz[2], out z))
            {
                return Refuse(textBox_Offset.Text + " ?");
            }
            if (!int.TryParse(textBox_Count.Text, out _Count) || _Count < 0)
            {
                return Refuse(textBox_Count.Text + " ?");
            }
            _Offset = new Vector3D(x, y, z);
            if (_Buffer != null)
            {
                Apply(_Buffer);
                if (_Buffer._dmtfile != textBox_Dmt.Text)
                {
                    _Buffer._dmtfile = textBox_Dmt.Text;
                    ReplaceModel(_vp, _RootNode, _Buffer, _Buffer._dmtfile);
                }
            }
            return true;
        }
    }
}
