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
    public class SelectBuffer_Frm : Form
    {
        public Buffer _SelectedBuffer = null;

        public SelectBuffer_Frm()
        {
            Text = "Buffer";
        }
    }

    /// <summary>
    /// Buffer editor: New_Buffer builds a buffer from the entered data and keeps it in _Buffer,
    /// UpdateBuffer loads an existing one for editing.
    /// </summary>
    public class BufferClassFrm : Form
    {
        public Buffer _Buffer = null;
        private ViewportLayout _vp;
        private TreeNode _RootNode;

        public BufferClassFrm(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
            Text = "Buffer";
        }

        public void New_Buffer()
        {
            throw new NotImplementedException();
        }

        public void UpdateBuffer(Buffer buffer)
        {
            throw new NotImplementedException();
        }
    }
}
