using System;
using System.Runtime.Serialization;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace Picture_Project
{
    /// <summary>
    /// A picture billboard: image file _Picturefile shown _Width by _Height on the block's XY
    /// plane; _br places it in the scene.
    /// </summary>
    [Serializable]
    public class ERPicture : Block
    {
        public static ViewportLayout _vp;

        public string _name;
        public string _Picturefile;
        public double _Width;
        public double _Height;
        public bool _bShow = true;
        public ERPictureBr _br;
        public Picture _picture;

        public ERPicture(string name, ViewportLayout vp)
        {
            _name = name;
            _vp = vp;
        }

        /// <summary>
        /// Restores what GetObjectData saved; the image is read again from _Picturefile.
        /// </summary>
        protected ERPicture(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _name = info.GetString("_name");
            _Picturefile = info.GetString("_Picturefile");
            _Width = info.GetDouble("_Width");
            _Height = info.GetDouble("_Height");
            _bShow = info.GetBoolean("_bShow");
            _br = (ERPictureBr)info.GetValue("_br", typeof(ERPictureBr));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("_name", _name);
            info.AddValue("_Picturefile", _Picturefile);
            info.AddValue("_Width", _Width);
            info.AddValue("_Height", _Height);
            info.AddValue("_bShow", _bShow);
            info.AddValue("_br", _br);
        }

        /// <summary>
        /// Whether the picture can be picked in the 3D view.
        /// </summary>
        public bool Selectable
        {
            set { _br.Selectable = value; }
            get { return _br.Selectable; }
        }

        /// <summary>
        /// Copies the settings of source onto target: image file, size and visibility.
        /// </summary>
        public static void Copy_ERPicture(ERPicture source, ERPicture target)
        {
            target._Picturefile = source._Picturefile;
            target._Width = source._Width;
            target._Height = source._Height;
            target._bShow = source._bShow;
        }

        /// <summary>
        /// Puts the picture entity into the block.
        /// </summary>
        public void Add_Picture(Picture picture)
        {
            _picture = picture;
            Entities.Add(picture);
        }
    }

    /// <summary>
    /// Places an ERPicture block in the scene; only the placement is saved, the
    /// back-link is set again when the object is rebuilt on loading.
    /// </summary>
    [Serializable]
    public class ERPictureBr : BlockReference
    {
        public ERPicture _er_Picture;

        public ERPictureBr(Transformation t, string blockName) : base(t, blockName) { }

        protected ERPictureBr(SerializationInfo info, StreamingContext context) : base(info, context) { }
    }

    /// <summary>
    /// Chooser shown before the picture editor: OK means a new picture, Yes edits
    /// _SelectedPicture.
    /// </summary>
    public class SelectPicture_Frm : ER_Factory.SelectObjectFrm<ERPicture>
    {
        public SelectPicture_Frm() : base("SelectPicture_Frm", "Picture", ER_Factory.FactoryFrm.gRoboxFram._PictureDictionary) { }

        public ERPicture _SelectedPicture
        {
            get { return Selected; }
        }
    }

    /// <summary>
    /// Picture editor: New_Picture builds a picture from the chosen image and size,
    /// UpdatePicture loads an existing one for editing (OK then applies the change).
    /// </summary>
    public class ERPictureClassFrm : ER_Factory.ObjectFrm
    {
        private ViewportLayout _vp;
        private TreeNode _RootNode;
        private ERPicture _Picture;
        TextBox textBox_Name, textBox_File, textBox_Width, textBox_Height;

        public ERPictureClassFrm(ViewportLayout vp, TreeNode rootNode) : base("ERPictureClassFrm", "Picture")
        {
            _vp = vp;
            _RootNode = rootNode;
            textBox_Name = AddField("textBox_Name", "Name", "Picture1");
            textBox_File = AddFileField("textBox_File", "Image file", "Image files|*.png;*.jpg;*.jpeg;*.bmp;*.tif;*.tiff");
            textBox_Width = AddField("textBox_Width", "Width", "1000");
            textBox_Height = AddField("textBox_Height", "Height", "1000");
            AddOkCancel();
        }

        public void New_Picture()
        {
            ERPicture picture = new ERPicture(textBox_Name.Text, _vp);
            picture._br = new ERPictureBr(new Identity(), picture._name);
            Read(picture);
            ER_Factory.FactoryFrm.gRoboxFram.CreatePicture(picture);
        }

        public void UpdatePicture(ERPicture picture)
        {
            _Picture = picture;
            textBox_Name.Text = picture._name;
            textBox_Name.ReadOnly = true;
            textBox_File.Text = picture._Picturefile;
            textBox_Width.Text = picture._Width.ToString();
            textBox_Height.Text = picture._Height.ToString();
        }

        void Read(ERPicture picture)
        {
            picture._Picturefile = textBox_File.Text;
            picture._Width = double.Parse(textBox_Width.Text);
            picture._Height = double.Parse(textBox_Height.Text);
        }

        /// <summary>The image must exist and the sizes be positive; an edited picture is redrawn.</summary>
        protected override bool Check()
        {
            double w, h;
            if (!ReadFile(textBox_File) || !ReadSize(textBox_Width, out w) || !ReadSize(textBox_Height, out h))
            {
                return false;
            }
            if (_Picture != null)
            {
                Read(_Picture);
                _Picture.Entities.Remove(_Picture._picture);
                Picture picture = new Picture(Plane.XY, Point3D.Origin, w, h, System.Drawing.Image.FromFile(_Picture._Picturefile));
                picture.DrawEdge = false;
                picture.Lighted = false;
                _Picture.Add_Picture(picture);
                _vp.Entities.Regen();
                _vp.Invalidate();
            }
            return true;
        }
    }
}
