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

            // One wall per track segment, centred on the segment.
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
    public class SelectFence_Frm : Form
    {
        public Fence _SelectedFence = null;

        public SelectFence_Frm()
        {
            Text = "Fence";
        }
    }

    /// <summary>
    /// Fence editor: New_Fence builds a fence from the entered height, wall width and track,
    /// UpdateFence loads an existing one for editing.
    /// </summary>
    public class Fence_EditFrm : Form
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;

        public Fence_EditFrm(ViewportLayout vp, TreeNode rootNode)
        {
            _vp = vp;
            _RootNode = rootNode;
            Text = "Fence";
        }

        public void New_Fence()
        {
            throw new NotImplementedException();
        }

        public void UpdateFence(Fence fence)
        {
            throw new NotImplementedException();
        }
    }
}
