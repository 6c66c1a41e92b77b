using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace KanBan_Project
{
    /// <summary>
    /// An information board in the scene: an upright board _Width wide and _Height high in the
    /// block's XZ plane, with a title, the names of the objects it monitors and a broadcast text.
    /// _Br places it in the scene.
    /// </summary>
    [Serializable]
    public class KanBan : Block
    {
        public string _name;
        public string _title;
        public List<string> _ListMonitorObject;
        public double _Width;
        public double _Height;
        public string _BroadcastingContent;
        public KanBanBr _Br;

        public KanBan(string name, string title, List<string> listMonitorObject, double width, double height, string broadcastingContent)
        {
            _name = name;
            _title = title;
            _ListMonitorObject = listMonitorObject;
            _Width = width;
            _Height = height;
            _BroadcastingContent = broadcastingContent;
            Entities.Add(Mesh.CreateBox(_Width, BoardThickness, _Height));
        }

        private const double BoardThickness = 10;

        protected KanBan(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _title = info.GetString("_title");
            _ListMonitorObject = (List<string>)info.GetValue("_ListMonitorObject", typeof(List<string>));
            _Width = info.GetDouble("_Width");
            _Height = info.GetDouble("_Height");
            _BroadcastingContent = info.GetString("_BroadcastingContent");
            _Br = (KanBanBr)info.GetValue("_Br", typeof(KanBanBr));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_title", _title);
            info.AddValue("_ListMonitorObject", _ListMonitorObject);
            info.AddValue("_Width", _Width);
            info.AddValue("_Height", _Height);
            info.AddValue("_BroadcastingContent", _BroadcastingContent);
            info.AddValue("_Br", _Br);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }

        public string TITLE
        {
            set { _title = value; }
            get { return _title; }
        }
    }

    /// <summary>
    /// Places a KanBan block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class KanBanBr : BlockReference
    {
        public KanBan _Kanban;

        public KanBanBr(Transformation t, string blockName) : base(t, blockName) { }

        protected KanBanBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the board editor: OK means a new board, Yes edits _SelectedKanBan.
    /// </summary>
    public class SelectKanBan_Frm : Form
    {
        public KanBan _SelectedKanBan = null;

        public SelectKanBan_Frm()
        {
            Text = "KanBan";
        }
    }

    /// <summary>
    /// Board editor: on OK _Kanban holds the new board and _TranS its placement; UpdateKanban
    /// loads an existing board for editing.
    /// </summary>
    public class KanbanFrm : Form
    {
        public KanBan _Kanban = null;
        public Transformation _TranS = new Identity();

        public KanbanFrm()
        {
            Text = "KanBan";
        }

        public void UpdateKanban(KanBan kanban)
        {
            throw new NotImplementedException();
        }
    }
}
