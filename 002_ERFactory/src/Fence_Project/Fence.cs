using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Fence_Project
{
    /// <summary>
    /// A fence: walls _Height high and _MaxWidthOfWall thick standing along the polyline _Track
    /// (in the fence's own frame); _br places it in the scene and gives its colour.
    /// </summary>
    [Serializable]
    public class Fence : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public bool _bShow = true;
        public FenceBr _br;
        public double _Height;
        public double _MaxWidthOfWall;
        public List<Point3D> _Track;

        public Fence(double height, double maxWidthOfWall, List<Point3D> track, string name, ViewportLayout vp)
        {
            _Height = height;
            _MaxWidthOfWall = maxWidthOfWall;
            _Track = track;
            _name = name;
            _vp = vp;
            Build();
        }

        /// <summary>Builds one wall per track segment, centred on the segment.</summary>
        public void Build()
        {
            Entities.Clear();
            for (int i = 0; i + 1 < _Track.Count; i++)
            {
                Point3D a = _Track[i];
                Point3D b = _Track[i + 1];
                Mesh wall = Mesh.CreateBox(a.DistanceTo(b), _MaxWidthOfWall, _Height);
                wall.Translate(0, -_MaxWidthOfWall / 2, 0);
                wall.Rotate(Math.Atan2(b.Y - a.Y, b.X - a.X), Vector3D.AxisZ);
                wall.Translate(a.X, a.Y, a.Z);
                wall.ColorMethod = colorMethodType.byParent;
                Entities.Add(wall);
            }
        }

        protected Fence(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _bShow = info.GetBoolean("_bShow");
            _br = (FenceBr)info.GetValue("_br", typeof(FenceBr));
            _Height = info.GetDouble("_Height");
            _MaxWidthOfWall = info.GetDouble("_MaxWidthOfWall");
            _Track = (List<Point3D>)info.GetValue("_Track", typeof(List<Point3D>));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_br", _br);
            info.AddValue("_Height", _Height);
            info.AddValue("_MaxWidthOfWall", _MaxWidthOfWall);
            info.AddValue("_Track", _Track);
        }

        public string NAME
        {
            set { _name = value; }
            get { return _name; }
        }
    }

    /// <summary>
    /// Places a Fence block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class FenceBr : BlockReference
    {
        public Fence _fence;

        public FenceBr(Transformation t, string blockName) : base(t, blockName) { }

        protected FenceBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the fence editor: OK means a new fence, Yes edits _SelectedFence.
    /// </summary>
    public class SelectFence_Frm : ER_Factory.SelectObjectFrm<Fence>
    {
        public SelectFence_Frm() : base("SelectFence_Frm", "Fence", ER_Factory.FactoryFrm.gRoboxFram._FenceDictionary) { }

        public Fence _SelectedFence
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Fence editor: New_Fence builds a fence from the entered height, wall width and track
    /// (points "x,y,z" separated by ';'), UpdateFence loads an existing one for editing (OK then
    /// rebuilds its walls).
    /// </summary>
    public class Fence_EditFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        private Fence _Fence;
        private List<Point3D> _Track;
        TextBox textBox_Name, textBox_Height, textBox_Width, textBox_Track;

        public Fence_EditFrm(ViewportLayout vp, TreeNode rootNode) : base("Fence_EditFrm", "Fence")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Fence1");
            textBox_Height = AddField("textBox_Height", "Height", "1500");
            textBox_Width = AddField("textBox_Width", "Wall width", "50");
            textBox_Track = AddField("textBox_Track", "Track", "0,0,0;2000,0,0;2000,2000,0");
            AddOkCancel();
        }

        public void New_Fence()
        {
            Fence fence = new Fence(double.Parse(textBox_Height.Text), double.Parse(textBox_Width.Text), _Track, textBox_Name.Text, _vp);
            fence._br = new FenceBr(new Identity(), fence._name);
            fence._br.Color = System.Drawing.Color.Gold;
            ER_Factory.FactoryFrm.gRoboxFram.CreateFence(fence);
        }

        public void UpdateFence(Fence fence)
        {
            _Fence = fence;
            textBox_Name.Text = fence._name;
            textBox_Name.ReadOnly = true;
            textBox_Height.Text = fence._Height.ToString();
            textBox_Width.Text = fence._MaxWidthOfWall.ToString();
            textBox_Track.Text = string.Join(";", fence._Track.ConvertAll(p => p.X + "," + p.Y + "," + p.Z));
        }

        /// <summary>Sizes must be positive and the track hold two points or more; an edited fence is rebuilt.</summary>
        protected override bool Check()
        {
            double height, width;
            if (!ReadSize(textBox_Height, out height) || !ReadSize(textBox_Width, out width))
            {
                return false;
            }
            _Track = new List<Point3D>();
            foreach (string point in textBox_Track.Text.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                double[] xyz = new double[3];
                string[] items = point.Split(',');
                for (int i = 0; i < items.Length && i < 3; i++)
                {
                    if (!double.TryParse(items[i], out xyz[i]))
                    {
                        return Refuse(point + " ?");
                    }
                }
                _Track.Add(new Point3D(xyz[0], xyz[1], xyz[2]));
            }
            if (_Track.Count < 2)
            {
                return Refuse(textBox_Track.Text + " ?");
            }
            if (_Fence != null)
            {
                _Fence._Height = height;
                _Fence._MaxWidthOfWall = width;
                _Fence._Track = _Track;
                _Fence.Build();
                _vp.Entities.Regen();
                _vp.Invalidate();
            }
            return true;
        }
    }
}
