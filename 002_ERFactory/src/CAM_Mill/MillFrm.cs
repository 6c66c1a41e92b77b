using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Tag_Project.Tag;

namespace CAM_Mill
{
    /// <summary>
    /// Motion type of a machining tag, stored as a byte in Tag._tagMotionType. A circular move is
    /// made of a CHANGE (via) tag followed by a CIRCULAR tag.
    /// </summary>
    public enum MILLMOTIONTYPE : byte
    {
        MOTIONTYPE_LINE = 0,
        MOTIONTYPE_CIRCULAR = 1,
        MOTIONTYPE_CHANGE = 2,
        MOTIONTYPE_TCPMOVJ = 3
    }

    /// <summary>
    /// CAM milling window: the piece to machine, the face boundaries and the edge loops picked on
    /// it, and the settings the picks use. Most of its state is static because the viewport pick
    /// code of the main form reads and writes it directly.
    /// </summary>
    public class MillFrm : Form
    {
        /// <summary>
        /// What a pick in the viewport is taken for. In setting mode a selected piece becomes the
        /// piece to machine; PickMill is the normal mode after a double-click, while the window is shown.
        /// </summary>
        public enum OperationType
        {
            setting,
            PickMill,
            Boundary,
            FaceBoundary,
            EdgeBoundary
        }

        /// <summary>
        /// Choices for the tool Z axis of picked edge points, in the order of comboBoxEdit_ZDirection.
        /// The SP_ choices tilt the axis by _Rotate_X_Angle.
        /// </summary>
        public enum ToolEdgeBr_Z_DirType : byte
        {
            OldZ,
            OldZReverse,
            WorldX,
            WorldXReverse,
            WorldY,
            WorldYReverse,
            WorldZ,
            WorldZReverse,
            SP_AngleX_World_X,
            SP_AngleX_World_X_Reverse,
            SP_AngleX_World_Y,
            SP_AngleX_World_Y_Reverse,
            SP_AngleX_World_Z,
            SP_AngleX_World_Z_Reverse
        }

        /// <summary>
        /// Choices for the tool X axis hint, in the order of comboBoxEdit_XDirection.
        /// </summary>
        public enum ToolEdgeBr_X_DirType : byte
        {
            OldX,
            WorldX,
            WorldXReverse,
            WorldY,
            WorldYReverse,
            WorldZ,
            WorldZReverse
        }

        /// <summary>
        /// Data of one tag to be made: pose with auxiliary axis values, process, motion type and
        /// accuracy.
        /// </summary>
        public struct stru_Tag_data
        {
            public Transformation_AuxData _tagTrans;
            public byte _tagProcess;
            public byte _tagMotionType;
            public double _Accuracy;

            public stru_Tag_data(byte tagMotionType, Transformation_AuxData tagTrans, double accuracy)
            {
                _tagTrans = tagTrans;
                _tagProcess = 0;
                _tagMotionType = tagMotionType;
                _Accuracy = accuracy;
            }
        }

        static OperationType _OperationType = OperationType.setting;

        /// <summary>
        /// The mill's own picks run only while its window is shown: when it is hidden, a pick
        /// returns to setting mode and chooses the piece to machine.
        /// </summary>
        public static OperationType _Current_OperationType
        {
            get
            {
                MillFrm frm = ER_Factory.FactoryFrm.gRoboxFram == null ? null : ER_Factory.FactoryFrm.gRoboxFram._MillCAM_Frm;
                return frm != null && frm.Visible ? _OperationType : OperationType.setting;
            }
            set { _OperationType = value; }
        }
        public static Part.CPiece _Piece = null;

        public static Solid3D _Selected_Solid3D = null;
        public static Mesh _Selected_Mesh = null;
        /// <summary>
        /// Pose of the picked block relative to the piece (piece inverse times block accumulation).
        /// </summary>
        public static Transformation _AccumulateTransformation = new Identity();
        public static Block _OwnedBlock = null;
        public static int _Surface_LoopKind = 0;
        public static List<CToolFace> _ListToolFaces = new List<CToolFace>();

        public static int _ToolEdgeBr_Z_Dir = (int)ToolEdgeBr_Z_DirType.OldZ;
        public static int _ToolEdgeBr_X_Dir = (int)ToolEdgeBr_X_DirType.OldX;
        public static int _Rotate_Around_Axis = 0;
        /// <summary>
        /// Tilt in degrees used by the SP_AngleX Z directions.
        /// </summary>
        public static double _Rotate_X_Angle = 0;

        public static ToolPathVisualFrm _ToolPathVisualFrm;

        public FaceBoundaryFrm _FaceBoundaryFrm;
        public EdgeBoundaryFrm _EdgeBoundaryFrm;

        private ViewportLayout _vp;
        private Label label_Piece;
        private ComboBox comboBox_TagGroup;
        private TabControl tabControl_Boundary;

        public MillFrm(ViewportLayout vp)
        {
            _vp = vp;

            Name = "MillFrm";
            Text = "CAM Mill";
            ClientSize = new Size(360, 420);
            StartPosition = FormStartPosition.CenterScreen;

            label_Piece = new Label { Name = "label_Piece", Location = new Point(12, 12), AutoSize = true };
            Label label_TagGroup = new Label { Name = "label_TagGroup", Text = "Tag group", Location = new Point(12, 40), AutoSize = true };
            comboBox_TagGroup = new ComboBox
            {
                Name = "comboBox_TagGroup", Location = new Point(100, 37), Width = 248,
                DropDownStyle = ComboBoxStyle.DropDownList
            };

            _FaceBoundaryFrm = new FaceBoundaryFrm();
            _EdgeBoundaryFrm = new EdgeBoundaryFrm();
            TabPage tabPage_Face = new TabPage("Face boundary") { Name = "tabPage_Face" };
            TabPage tabPage_Edge = new TabPage("Edge boundary") { Name = "tabPage_Edge" };
            HostForm(_FaceBoundaryFrm, tabPage_Face);
            HostForm(_EdgeBoundaryFrm, tabPage_Edge);

            AddPickButton("button_PickBoundary", "Boundary", OperationType.Boundary, selectionFilterType.Entity, 12);
            AddPickButton("button_PickFaces", "Faces", OperationType.FaceBoundary, selectionFilterType.Face, 100);
            AddPickButton("button_PickEdges", "Edges", OperationType.EdgeBoundary, selectionFilterType.Edge, 188);

            tabControl_Boundary = new TabControl
            {
                Name = "tabControl_Boundary", Location = new Point(12, 100), Size = new Size(336, 308),
                Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right
            };
            tabControl_Boundary.TabPages.Add(tabPage_Face);
            tabControl_Boundary.TabPages.Add(tabPage_Edge);

            Controls.AddRange(new Control[] { label_Piece, label_TagGroup, comboBox_TagGroup, tabControl_Boundary });

            _ToolPathVisualFrm = new ToolPathVisualFrm();
            _ToolPathVisualFrm.Owner = this;

            // Closing only hides the window, so it keeps its state and can be shown again.
            FormClosing += MillFrm_FormClosing;

            // In setting mode a plain selection pick takes a piece whole, so that the click chooses
            // it: the hover (Viewport_MouseMove) enters a piece, whose parts are block references.
            _vp.MouseMove += delegate
            {
                if (_Current_OperationType == OperationType.setting && _vp.ActionMode != actionType.SelectVisibleByPickLabel
                    && (_vp.Entities.CurrentBlockReference is Part.CPieceBr || _vp.Entities.CurrentBlockReference is Part.CPart))
                {
                    _vp.Entities.SetCurrent(null);
                }
            };
        }

        /// <summary>
        /// A button that starts picking in the viewport: what the next pick is taken for, and
        /// whether a click takes the whole model, a face or an edge of it.
        /// </summary>
        private void AddPickButton(string name, string text, OperationType type, selectionFilterType filter, int x)
        {
            Button button = new Button { Name = name, Text = text, Location = new Point(x, 66), Width = 84 };
            button.Click += delegate
            {
                _Current_OperationType = type;
                _vp.SelectionFilterMode = filter;
                ER_Factory.FactoryFrm.gRoboxFram.ChangeActionMode(actionType.SelectVisibleByPickLabel);
            };
            Controls.Add(button);
        }

        private static void HostForm(Form form, TabPage page)
        {
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            page.Controls.Add(form);
            form.Show();
        }

        private void MillFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }

        /// <summary>
        /// Refreshes the window when it is opened: the piece to machine and all lists.
        /// </summary>
        public void UpdateFrm()
        {
            label_Piece.Text = "Piece: " + (_Piece != null ? _Piece.NAME : "");
            UpdateMillFrm();
        }

        /// <summary>
        /// Refreshes the tag group choice and the boundary lists after tag groups or picks change.
        /// The chosen tag group stays chosen while it exists.
        /// </summary>
        public void UpdateMillFrm()
        {
            string selected = comboBox_TagGroup.SelectedItem as string;
            comboBox_TagGroup.Items.Clear();
            foreach (string name in ER_Factory.FactoryFrm.gRoboxFram._TagGroupDictionary.Keys)
            {
                comboBox_TagGroup.Items.Add(name);
            }
            if (selected != null && comboBox_TagGroup.Items.Contains(selected))
            {
                comboBox_TagGroup.SelectedItem = selected;
            }

            _FaceBoundaryFrm.UpdateFaceBoundaryList();
            _EdgeBoundaryFrm.UpdateEdgeBoundaryList();
        }

        /// <summary>
        /// Curve kind code of an edge curve: 0 line, 1 arc, 2 circle, 3 ellipse, 4 NURBS curve,
        /// 5 polyline, -1 anything else. Kinds 1 to 3 have a centre that three points on the
        /// curve find.
        /// </summary>
        public static int GetICurveType(ICurve curve)
        {
            if (curve is Line)
            {
                return 0;
            }
            if (curve is Arc)
            {
                return 1;
            }
            if (curve is Circle)
            {
                return 2;
            }
            if (curve is Ellipse)
            {
                return 3;
            }
            if (curve is Curve)
            {
                return 4;
            }
            if (curve is LinearPath)
            {
                return 5;
            }
            return -1;
        }
    }
}
