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
            Build();
        }

        /// <summary>Draws the board at its size.</summary>
        public void Build()
        {
            Entities.Clear();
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
    public class SelectKanBan_Frm : ER_Factory.SelectObjectFrm<KanBan>
    {
        public SelectKanBan_Frm() : base("SelectKanBan_Frm", "KanBan", ER_Factory.FactoryFrm.gRoboxFram._KanbanDictionary) { }

        public KanBan _SelectedKanBan
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Board editor: on OK _Kanban holds the new board and _TranS its placement; UpdateKanban
    /// loads an existing board for editing (OK then applies the change). Monitored objects are
    /// names separated by ','.
    /// </summary>
    public class KanbanFrm : ER_Factory.ObjectFrm
    {
        public KanBan _Kanban = null;
        public Transformation _TranS = new Identity();
        TextBox textBox_Name, textBox_Title, textBox_Monitor, textBox_Width, textBox_Height, textBox_Content;

        public KanbanFrm() : base("KanbanFrm", "KanBan")
        {
            textBox_Name = AddField("textBox_Name", "Name", "KanBan1");
            textBox_Title = AddField("textBox_Title", "Title", "");
            textBox_Monitor = AddField("textBox_Monitor", "Monitored objects", "");
            textBox_Width = AddField("textBox_Width", "Width", "1000");
            textBox_Height = AddField("textBox_Height", "Height", "600");
            textBox_Content = AddField("textBox_Content", "Broadcast", "");
            AddOkCancel();
        }

        public void UpdateKanban(KanBan kanban)
        {
            _Kanban = kanban;
            textBox_Name.Text = kanban._name;
            textBox_Name.ReadOnly = true;
            textBox_Title.Text = kanban._title;
            textBox_Monitor.Text = string.Join(",", kanban._ListMonitorObject);
            textBox_Width.Text = kanban._Width.ToString();
            textBox_Height.Text = kanban._Height.ToString();
            textBox_Content.Text = kanban._BroadcastingContent;
        }

        /// <summary>Sizes must be positive; makes the new board or applies the edit.</summary>
        protected override bool Check()
        {
            double width, height;
            if (!ReadSize(textBox_Width, out width) || !ReadSize(textBox_Height, out height))
            {
                return false;
            }
            List<string> monitor = new List<string>(textBox_Monitor.Text.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries));
            if (_Kanban == null)
            {
                _Kanban = new KanBan(textBox_Name.Text, textBox_Title.Text, monitor, width, height, textBox_Content.Text);
                return true;
            }
            _Kanban._title = textBox_Title.Text;
            _Kanban._ListMonitorObject = monitor;
            _Kanban._Width = width;
            _Kanban._Height = height;
            _Kanban._BroadcastingContent = textBox_Content.Text;
            _Kanban.Build();
            ER_Factory.FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();
            return true;
        }
    }
}
