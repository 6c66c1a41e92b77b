/*
 * Aligns one block in the 3D scene with another by matching three picked points on each. Each
 * point button reads the origin of one compass marker from the shared FactoryFrm.gRoboxFram and
 * passes it to a Show*Point method. That method converts the point into the local frame of
 * whichever block was dropped into each object box and writes it as three-decimal text. On
 * calibrate, AssignPointValue parses those eighteen boxes into the six point fields, a frame is
 * built from each point triple, and the frames are composed with the reference block's
 * transformation into a new transformation for the calibrated block, which is passed to a
 * CalibratePositionCommand. Closing only hides the form, so the selections and points carry over
 * to the next use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using Accessory_Project;
using AGV_Project;
using ER_Factory.Calculate;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Buffer_Project;
using ConveyorProject;
using Light_Project;
using FrmBase;
using Part;
using CMachine_part;
using PNF_Project;
namespace ER_Factory.Calibration
{
    /// <summary>
    /// The public block and point fields are the form's shared state: the drop handlers set the two
    /// blocks, the Show*Point methods fill the text boxes against those blocks, and
    /// Btn_Calibrate_Click reads the blocks and the parsed points together, so the blocks should
    /// stay unchanged between picking the points and pressing calibrate.
    /// </summary>
    public class Calibrate_PositionFrm : frmBase
    {
        /// <summary>
        /// Calibrate Target
        /// </summary>
        /// <remarks>
        /// 1.Reference BlockReference
        /// 2.Calibrate BlockReference
        /// 3.Calibrate Point1 (x1,y1,z1)
        /// 4.Calibrate Point2 (x2,y2,z2)
        /// 5.Calibrate Point3 (x3,y3,z3)
        /// 6.RefPoint1 (ref_x1,ref_y1,ref_z1)
        /// 7.RefPoint2 (ref_x2,ref_y2,ref_z2)
        /// 8.RefPoint3 (ref_x3,ref_y3,ref_z3)
        /// 10.Comb_Calibrate_Target SelectedIndex 
        /// </remarks>
        public BlockReference _Ref_BlockReference;
        /// <summary>
        /// The block that calibration moves. For a dropped CPart this is the part object itself,
        /// and for the other listed types it is the block that object holds.
        /// </summary>
        public BlockReference _Calibrated_BlockReference;
        /// <summary>
        /// These three points are held in the calibrated block's local coordinates, because the
        /// Show*Point methods apply that block's inverse transformation before writing the boxes
        /// that AssignPointValue parses into these fields.
        /// </summary>
        public Point3D _Cal_Point1;
        public Point3D _Cal_Point2;
        public Point3D _Cal_Point3;
        /// <summary>
        /// These three points are in the reference block's local coordinates, or in world
        /// coordinates while _Ref_BlockReference is null.
        /// </summary>
        public Point3D _Ref_Point1;
        public Point3D _Ref_Point2;
        public Point3D _Ref_Point3;

        /// <summary>
        /// Set to null in the constructor and never assigned in InitializeComponent, so the check
        /// in Dispose finds it null and disposes nothing through it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Groups the drop box for the block to move and its nine coordinate boxes, whose values
        /// all belong to that block's local frame.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl group_Sel;
        private DevExpress.XtraEditors.LabelControl label_x1;
        /// <summary>
        /// The coordinate boxes form a grid in which the digit is the point number and the letter
        /// is the axis, and every box starts with the text "0" so that parsing succeeds before any
        /// point is picked.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit text_z3;
        private DevExpress.XtraEditors.LabelControl label_z3;
        private DevExpress.XtraEditors.TextEdit text_z2;
        private DevExpress.XtraEditors.LabelControl label_z2;
        private DevExpress.XtraEditors.TextEdit text_z1;
        private DevExpress.XtraEditors.LabelControl label_z1;
        private DevExpress.XtraEditors.TextEdit text_y3;
        private DevExpress.XtraEditors.LabelControl label_y3;
        private DevExpress.XtraEditors.TextEdit text_y2;
        private DevExpress.XtraEditors.LabelControl label_y2;
        private DevExpress.XtraEditors.TextEdit text_y1;
        private DevExpress.XtraEditors.LabelControl label_y1;
        private DevExpress.XtraEditors.TextEdit text_x3;
        private DevExpress.XtraEditors.LabelControl label_x3;
        private DevExpress.XtraEditors.TextEdit text_x2;
        private DevExpress.XtraEditors.LabelControl label_x2;
        private DevExpress.XtraEditors.TextEdit text_x1;
        /// <summary>
        /// Mirrors group_Sel for the reference side. Its boxes hold reference-frame coordinates and
        /// its drop box starts as "Factory", which matches the null _Ref_BlockReference.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl group_Ref;
        private DevExpress.XtraEditors.TextEdit text_ref_z3;
        /// <summary>
        /// These labels number down from labelControl1 as Z3 to labelControl9 as X1, so each
        /// label's name and text run in opposite order.
        /// </summary>
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.TextEdit text_ref_z2;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit text_ref_z1;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.TextEdit text_ref_y3;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit text_ref_y2;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.TextEdit text_ref_y1;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.TextEdit text_ref_x3;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.TextEdit text_ref_x2;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.TextEdit text_ref_x1;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        /// <summary>
        /// Only shows the dropped object's name. The calculation uses _Calibrated_BlockReference,
        /// not this text.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit Text_Calibrate_Object;
        /// <summary>
        /// Shows the reference object's name, or "Factory" when the world frame is used. As with
        /// the other drop box, only the field behind it affects the calculation.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit Text_Calibrate_RefObject;
        private DevExpress.XtraEditors.SimpleButton Btn_SelCalibrate_P3;
        private DevExpress.XtraEditors.LabelControl label_model;
        /// <summary>
        /// Each of these three buttons copies one compass marker's origin into the matching point
        /// column of both groups when its checked state changes.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton Check_SelCalibrate_P1;
        private DevExpress.XtraEditors.CheckButton Check_SelCalibrate_P2;
        private DevExpress.XtraEditors.CheckButton Check_SelCalibrate_P3;
        private DevExpress.XtraEditors.SimpleButton Btn_Calibrate;
        /// <summary>
        /// Selects how a frame is built from each point triple. Btn_Calibrate_Click acts only on
        /// its first two items.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit Comb_Calibrate_Target;

        /// <summary>
        /// Class Default Constructor
        /// </summary>

        public Calibrate_PositionFrm()
        {
            
            // The references start null, which both DragDrop handlers and Btn_Calibrate_Click read
            // as the factory frame or as no selection.
            _Ref_BlockReference = null;
            // Starts null so that the first point picks leave the calibrated boxes at their
            // designer value of "0" until an object is dropped.
            _Calibrated_BlockReference = null;
            components = null;
            InitializeComponent();
            // The points are created after InitializeComponent and start at the origin;
            // AssignPointValue overwrites them in place.
            _Cal_Point1 = new Point3D();
            _Cal_Point2 = new Point3D();
            _Cal_Point3 = new Point3D();
            _Ref_Point1 = new Point3D();
            _Ref_Point2 = new Point3D();
            _Ref_Point3 = new Point3D();
            
        }

        /// <summary>
        /// Attached to group_Sel.Paint in InitializeComponent. With an empty body, the group paints
        /// only its default look.
        /// </summary>
        private void group_Sel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Fills the six point fields from the text boxes. It must run before any transformation is
        /// computed, because the fields hold only what the last call read. Every box must parse, or
        /// the exception stops partway with some points already updated.
        /// </summary>
        public void AssignPointValue()
        {
            _Cal_Point1.X = Convert.ToDouble(text_x1.Text);
            _Cal_Point1.Y = Convert.ToDouble(text_y1.Text);
            _Cal_Point1.Z = Convert.ToDouble(text_z1.Text);
            _Cal_Point2.X = Convert.ToDouble(text_x2.Text);
            _Cal_Point2.Y = Convert.ToDouble(text_y2.Text);            
            _Cal_Point2.Z = Convert.ToDouble(text_z2.Text);
            _Cal_Point3.X = Convert.ToDouble(text_x3.Text);
            _Cal_Point3.Y = Convert.ToDouble(text_y3.Text);
            _Cal_Point3.Z = Convert.ToDouble(text_z3.Text);

            // The reference triple fills its own fields with the same index numbering as the
            // calibrated triple. Point N of one set is matched with point N of the other when the
            // frames are built.
            _Ref_Point1.X = Convert.ToDouble(text_ref_x1.Text);
            _Ref_Point1.Y = Convert.ToDouble(text_ref_y1.Text);
            _Ref_Point1.Z = Convert.ToDouble(text_ref_z1.Text);
            _Ref_Point2.X = Convert.ToDouble(text_ref_x2.Text);
            _Ref_Point2.Y = Convert.ToDouble(text_ref_y2.Text);
            _Ref_Point2.Z = Convert.ToDouble(text_ref_z2.Text);
            _Ref_Point3.X = Convert.ToDouble(text_ref_x3.Text);
            _Ref_Point3.Y = Convert.ToDouble(text_ref_y3.Text);
            _Ref_Point3.Z = Convert.ToDouble(text_ref_z3.Text);
        }
 
        /// <summary>
        /// First Point Added
        /// </summary>
        /// <param name="pt">三维序列第一个点</param>
        public void ShowFirstPoint(Point3D pt)
        {
            // A null reference block means the "Factory" world frame, so the point is shown
            // unchanged.
            if (_Ref_BlockReference == null)
            {
                // The "0.000" format rounds to three decimals, and AssignPointValue reads that
                // rounded text back, so precision below 0.001 is lost between picking and
                // calibrating.
                text_ref_x1.Text = pt.X.ToString("0.000");
                // These writes go only to the reference column of point 1. The calibrated column
                // is handled separately below, so one pick fills both sides at once.
                text_ref_y1.Text = pt.Y.ToString("0.000");
                text_ref_z1.Text = pt.Z.ToString("0.000");
            }
            else
            {
                // The picked point arrives in world coordinates. Applying the inverse of the
                // block's own transformation gives it in that block's local frame, which
                // Btn_Calibrate_Click relies on when it applies Ref_Xform again. For example, a
                // block translated by (100, 0, 0) with no rotation shows a world point (105, 2, 0)
                // as (5.000, 2.000, 0.000).
                Transformation Xform = new Transformation();
                Xform.Matrix = _Ref_BlockReference.Transformation.Matrix;
                Xform.Invert();
                Point3D newpt = Xform * pt;
                text_ref_x1.Text = newpt.X.ToString("0.000");
                text_ref_y1.Text = newpt.Y.ToString("0.000");
                text_ref_z1.Text = newpt.Z.ToString("0.000");
            }//Reference Point
            
            // The calibrated fields change only when an object has been dropped. With none, they
            // keep their last values, and Btn_Calibrate_Click refuses to run in that case.
            if (_Calibrated_BlockReference != null)
            {
                // Same conversion as the reference branch, but against the block being moved. A
                // pick therefore gives the same world spot in two different local frames.
                Transformation Xform = new Transformation();
                Xform.Matrix = _Calibrated_BlockReference.Transformation.Matrix;
                Xform.Invert();
                // For example, if the calibrated block is rotated 90 degrees about Z at the
                // origin, the world point (0, 5, 0) becomes the local point (5, 0, 0), because the
                // inverse rotation undoes the block's turn.
                Point3D newpt = Xform * pt;
                text_x1.Text = newpt.X.ToString("0.000");
                text_y1.Text = newpt.Y.ToString("0.000");
                text_z1.Text = newpt.Z.ToString("0.000");
            }//Calibrate Point
            
        }
        /// <summary>
        /// Second Point Added
        /// </summary>
        /// <param name="pt">三维序列第二个点</param>
        public void ShowSecondPoint(Point3D pt)
        {
            // Works like ShowFirstPoint but writes the second column of boxes, so the world-frame
            // fallback and the untouched calibrated boxes behave the same way.
            if (_Ref_BlockReference == null)
            {
                text_ref_x2.Text = pt.X.ToString("0.000");
                text_ref_y2.Text = pt.Y.ToString("0.000");
                text_ref_z2.Text = pt.Z.ToString("0.000");
            }
            else//Reference Point
            {
                // The inverse is rebuilt on every call from the block's current matrix, so a block
                // that has moved since an earlier pick is measured in its new frame.
                Transformation Xform = new Transformation();
                Xform.Matrix = _Ref_BlockReference.Transformation.Matrix;
                Xform.Invert();
                Point3D newpt = Xform * pt;
                text_ref_x2.Text = newpt.X.ToString("0.000");
                text_ref_y2.Text = newpt.Y.ToString("0.000");
                text_ref_z2.Text = newpt.Z.ToString("0.000");
            }

            // With no calibrated block dropped, text_x2, text_y2 and text_z2 keep whatever they
            // held before.
            if (_Calibrated_BlockReference != null) {
                        Transformation Xform = new Transformation();
                        Xform.Matrix = _Calibrated_BlockReference.Transformation.Matrix;
                        Xform.Invert();
                        Point3D newpt = Xform * pt;
                        text_x2.Text = newpt.X.ToString("0.000");
                        text_y2.Text = newpt.Y.ToString("0.000");
                        text_z2.Text = newpt.Z.ToString("0.000");
            }//Calibrate Point
            
        }
        /// <summary>
        /// Third Point Added
        /// </summary>
        /// <param name="pt">三维序列第三个点</param>
        public void ShowThirdPoint(Point3D pt)
        {
            // Works like ShowFirstPoint for the third column. The three points must not lie on one
            // line, or the calibration reports it instead of moving anything.
            if (_Ref_BlockReference == null)
            {
                text_ref_x3.Text = pt.X.ToString("0.000");
                text_ref_y3.Text = pt.Y.ToString("0.000");
                text_ref_z3.Text = pt.Z.ToString("0.000");
            }
            else//Reference Point
            {
                // Same inverse transform as the other point methods, applied to the reference
                // block for point 3.
                Transformation Xform = new Transformation();
                Xform.Matrix = _Ref_BlockReference.Transformation.Matrix;
                Xform.Invert();
                Point3D newpt = Xform * pt;
                text_ref_x3.Text = newpt.X.ToString("0.000");
                text_ref_y3.Text = newpt.Y.ToString("0.000");
                text_ref_z3.Text = newpt.Z.ToString("0.000");
            }

            // The third calibrated point is converted only when a block to move has been dropped.
            if (_Calibrated_BlockReference != null) {
                        Transformation Xform = new Transformation();
                        Xform.Matrix = _Calibrated_BlockReference.Transformation.Matrix;
                        Xform.Invert();
                        Point3D newpt = Xform * pt;
                        text_x3.Text = newpt.X.ToString("0.000");
                        text_y3.Text = newpt.Y.ToString("0.000");
                        text_z3.Text = newpt.Z.ToString("0.000");
            }//Calibrate Point
            
        }

        /// <summary>
        /// Sets the reference frame from a tree node dropped on its box, storing the block that
        /// AssignPointValue's reference points are later lifted through.
        /// </summary>
        private void Text_Calibrate_RefObject_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode node = null;

            // Data that is not a TreeNode leaves node null, so the drop changes neither the field
            // nor the text.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));
            }

            if (node != null)
            {

                // The node tag is cast directly and is assumed to be a TreenodeTag; any other tag
                // throws here.
                TreenodeTag tag = (TreenodeTag)node.Tag;

                // The node's object decides the reference. A null object is the only case in this
                // handler that goes back to the world frame.
                object obj = tag._Object;

                // The branches are tested in order, so an object that passes more than one type
                // test takes the first matching branch. An object of a type not listed leaves both
                // the field and the text unchanged.
                if (obj != null)
                {
                    // Each branch stores a block and copies a display name. The name field differs
                    // between types.
                    if (obj is CMachine)
                    {
                        CMachine MachinePart = (CMachine)obj;
                        // For most tree objects the block to use is held in a separate field,
                        // while a CPart is itself the block reference and is assigned directly.
                        this._Ref_BlockReference = MachinePart._br;
                        this.Text_Calibrate_RefObject.Text = MachinePart.NAME;
                    }
                    else if (obj is CPart)
                    {
                        CPart Part = (CPart)obj;
                        // A CPart is stored as the reference block itself, so its own
                        // Transformation is the one the point methods invert.
                        this._Ref_BlockReference = Part;
                        this.Text_Calibrate_RefObject.Text = Part._name;
                    }
                    else if (obj is CPiece)
                    {
                        CPiece Piece = (CPiece)obj;
                        this._Ref_BlockReference = Piece._br;
                        this.Text_Calibrate_RefObject.Text = Piece.NAME;
                    }
                    else if (obj is Accessory)
                    {
                        Accessory Accessory = (Accessory)obj;
                        this._Ref_BlockReference = Accessory._br;
                        this.Text_Calibrate_RefObject.Text = Accessory.NAME;
                    }
                    else if (obj is Agv_Path_System)
                    {
                        Agv_Path_System Agv = (Agv_Path_System)obj;
                        this._Ref_BlockReference = Agv._br;
                        this.Text_Calibrate_RefObject.Text = Agv.NAME;
                    }
                    else if (obj is Buffer_Project.Buffer)
                    {
                        Buffer_Project.Buffer Buffer = (Buffer_Project.Buffer)obj;
                        this._Ref_BlockReference = Buffer._br;
                        this.Text_Calibrate_RefObject.Text = Buffer.NAME;
                    }
                    else if (obj is Conveyor)
                    {
                        Conveyor Conveyor = (Conveyor)obj;
                        this._Ref_BlockReference = Conveyor._br;
                        this.Text_Calibrate_RefObject.Text = Conveyor.NAME;
                    }
                    else if (obj is DrawLight)
                    {
                        DrawLight DrawLight = (DrawLight)obj;
                        // A DrawLight keeps its block in _LightBr and its name in _name, unlike
                        // the _br and NAME pair used by most other branches.
                        this._Ref_BlockReference = DrawLight._LightBr;
                        this.Text_Calibrate_RefObject.Text = DrawLight._name;
                    }
                    else if (obj is PNF_Path_System)
                    {
                        PNF_Path_System PNF = (PNF_Path_System)obj;
                        this._Ref_BlockReference = PNF._br;
                        this.Text_Calibrate_RefObject.Text = PNF.NAME;
                    }
                }
                else
                {
                    // A node with no object stands for the factory itself, so the reference falls
                    // back to the world frame.
                    this._Ref_BlockReference = null;
                    this.Text_Calibrate_RefObject.Text = "Factory";
                }
               

            }
        }

        /// <summary>
        /// Chooses the block that calibration moves. It follows the same type order as the
        /// reference handler but writes _Calibrated_BlockReference and Text_Calibrate_Object.
        /// </summary>
        private void Text_Calibrate_Object_DragDrop(object sender, DragEventArgs e)
        {
            TreeNode node = null;

            // A drag that carries no TreeNode is ignored, and the previous selection stays.
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));
            }

            if (node != null)
            {

                TreenodeTag tag = (TreenodeTag)node.Tag;

                object obj = tag._Object;

                // A non-null object that matches none of the branches also keeps the earlier
                // block.
                if (obj != null) {
                    if (obj is CMachine)
                    {
                        CMachine MachinePart = (CMachine)obj;
                        this._Calibrated_BlockReference = MachinePart._br;
                        this.Text_Calibrate_Object.Text = MachinePart.NAME;
                    }
                    else if (obj is CPart)
                    {
                        CPart Part = (CPart)obj;
                        // Because the CPart itself is stored, the command built in
                        // Btn_Calibrate_Click receives the part object as the block to change.
                        this._Calibrated_BlockReference = Part;
                        this.Text_Calibrate_Object.Text = Part._name;
                    }
                    else if (obj is CPiece)
                    {
                        CPiece Piece = (CPiece)obj;
                        this._Calibrated_BlockReference = Piece._br;
                        this.Text_Calibrate_Object.Text = Piece.NAME;
                    }
                    else if (obj is Accessory)
                    {
                        Accessory Accessory = (Accessory)obj;
                        this._Calibrated_BlockReference = Accessory._br;
                        this.Text_Calibrate_Object.Text = Accessory.NAME;
                    }
                    else if (obj is Agv_Path_System)
                    {
                        Agv_Path_System Agv = (Agv_Path_System)obj;
                        this._Calibrated_BlockReference = Agv._br;
                        this.Text_Calibrate_Object.Text = Agv.NAME;
                    }
                    else if (obj is Buffer_Project.Buffer)
                    {
                        Buffer_Project.Buffer Buffer = (Buffer_Project.Buffer)obj;
                        this._Calibrated_BlockReference = Buffer._br;
                        this.Text_Calibrate_Object.Text = Buffer.NAME;
                    }
                    else if (obj is Conveyor)
                    {
                        Conveyor Conveyor = (Conveyor)obj;
                        this._Calibrated_BlockReference = Conveyor._br;
                        this.Text_Calibrate_Object.Text = Conveyor.NAME;
                    }
                    else if (obj is DrawLight)
                    {
                        DrawLight DrawLight = (DrawLight)obj;
                        // The light's block comes from _LightBr, so calibration moves that block.
                        this._Calibrated_BlockReference = DrawLight._LightBr;
                        this.Text_Calibrate_Object.Text = DrawLight._name;
                    }
                    else if (obj is PNF_Path_System)
                    {
                        PNF_Path_System PNF = (PNF_Path_System)obj;
                        this._Calibrated_BlockReference = PNF._br;
                        this.Text_Calibrate_Object.Text = PNF.NAME;
                    }
                }
                else
                {
                    // Dropping a node without an object clears the calibrated block, after which
                    // Btn_Calibrate_Click shows a message instead of calibrating.
                    this._Calibrated_BlockReference = null;
                    this.Text_Calibrate_Object.Text = "Factory";
                }
                
            }
        }
        /// <summary>
        /// Sets the drag effect while a node hovers over the reference box. An effect of None
        /// blocks the drop, so DragDrop only receives nodes accepted here.
        /// </summary>
        private void Text_Calibrate_RefObject_DragEnter(object sender, DragEventArgs e)
        {
            TreeNode node = null;

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));

                // The tag is cast the same way as in DragDrop, so this test and the drop handler
                // read the same tag fields.
                TreenodeTag tag = (TreenodeTag)node.Tag;
                // Accepts the world node by its name as well as the listed object types.
                // DragDrop handles a null object as the factory and silently ignores any type not
                // listed here.
                if (tag._Object is CMachine || tag._Name == "World" 
                                            || tag._Object is CPart 
                                            || tag._Object is CPiece
                                            || tag._Object is Accessory
                                            || tag._Object is Agv_Path_System
                                            || tag._Object is Buffer_Project.Buffer
                                            || tag._Object is Conveyor
                                            || tag._Object is DrawLight
                                            || tag._Object is PNF_Path_System)
                {
                    // Move is the only effect this box accepts. The tree node itself stays in its
                    // tree, and the drop only records which object it stands for.
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
                e.Effect = DragDropEffects.None;

        }
        /// <summary>
        /// Decides whether the calibrated-object box accepts the dragged node, using its own list
        /// of accepted types.
        /// </summary>
        private void Text_Calibrate_Object_DragEnter(object sender, DragEventArgs e)
        {
            TreeNode node = null;

            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                node = (TreeNode)(e.Data.GetData(typeof(TreeNode)));

                // Reads the same TreenodeTag fields as the reference handler before testing the
                // object's type.
                TreenodeTag tag = (TreenodeTag)node.Tag;
                // This list tests BlockReference where the reference list tests CPart, and it has
                // no test for the factory node. A type accepted here but not matched in
                // Text_Calibrate_Object_DragDrop leaves the earlier selection in place.
                if (tag._Object is CMachine || tag._Object is BlockReference 
                                            || tag._Object is CPiece
                                            || tag._Object is Accessory
                                            || tag._Object is Agv_Path_System
                                            || tag._Object is Buffer_Project.Buffer
                                            || tag._Object is Conveyor
                                            || tag._Object is DrawLight
                                            || tag._Object is PNF_Path_System)
                {
                    // Accepting the drag here is what lets Text_Calibrate_Object_DragDrop run for
                    // this node.
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
                e.Effect = DragDropEffects.None;

        }
        
        /// <summary>
        /// Builds the calibrated block's new transformation from the two point triples and the
        /// reference frame, reporting instead of acting when there is no block, a box fails to
        /// parse, or a triple gives no frame.
        /// </summary>
        private void Btn_Calibrate_Click(object sender, EventArgs e)
        {
            // Created before the checks. It is either reset to identity or given the reference
            // block's matrix before any use.
            Transformation Ref_Xform = new Transformation();

            // A block to move is required. Without one, only a message is shown.
            if (_Calibrated_BlockReference == null)
            {
                // Shows the resource message for a missing block and returns nothing else, so no
                // points are parsed in this case.
                AreYouSureFrm Message = new AreYouSureFrm(true);
                Message.Content = Properties.Resources.Are_YouSure_Calibrate;
                Message.ShowDialog();
            }
            else
            {
                if (_Ref_BlockReference == null)
                {
                    // With no reference block the reference points are already in world
                    // coordinates, which is how the Show*Point methods store them, so the world
                    // lift becomes the identity.
                    Ref_Xform.Identity();
                }
                else
                {
                    // The reference block's placement turns the reference-local frame into world
                    // coordinates at the left end of the product.
                    Ref_Xform.Matrix = _Ref_BlockReference.Transformation.Matrix;
                }

                // A box that does not hold a number is reported, and nothing is moved.
                try
                {
                    // Parsing happens only after a block is known to exist. A failure returns
                    // before any frame is built, although the fields read before the failure keep
                    // their new values.
                    this.AssignPointValue();
                }
                catch (Exception ex)
                {
                    // The dialog shows the exception's own message text, for example the parser's
                    // format error.
                    AreYouSureFrm Message = new AreYouSureFrm(true);
                    Message.Content = ex.Message;
                    Message.ShowDialog();
                    return;
                }

                // Index 0 is "Three Points" and index 1 is "Center Point", in the order the combo
                // items are added. Any other index does nothing.
                if (Comb_Calibrate_Target.SelectedIndex == 0)
                {
                    //cob_Xform
                    Transformation Cob_Xform = Calculation.TransformationFrom3Point(_Cal_Point1, _Cal_Point2, _Cal_Point3);
                    // Both triples go through the same calculation, so the two frames are built by
                    // the same rule and can be matched against each other.
                    Transformation Ref_Xform1 = Calculation.TransformationFrom3Point(_Ref_Point1, _Ref_Point2, _Ref_Point3);
                    
                    // A null result from either calculation is treated as three collinear points,
                    // which span no plane and so give no frame, and the dialog reports it instead
                    // of moving anything.
                    if(Cob_Xform != null && Ref_Xform1 != null)
                    {
                        // Invert works in place, so Cob_Xform no longer holds the frame built from
                        // the calibrated points after this call. Inverting only after the null
                        // check keeps the call off a null result.
                        Cob_Xform.Invert();
                        // Composes right to left: the inverse of Cob_Xform takes a point from the
                        // calibrated object's frame into the local frame built on its three
                        // points, Ref_Xform1 maps that local frame onto the frame built on the
                        // reference points, and Ref_Xform lifts the result into world space. The
                        // calibrated points are read in the calibrated block's local coordinates,
                        // so _Xform becomes that block's full new transformation rather than a
                        // relative move. Swapping the order of the factors gives a different
                        // placement.
                        Transformation _Xform = Ref_Xform * Ref_Xform1 * Cob_Xform;

                        // The command is given both the current and the final transformation of
                        // the same block. It is built but never kept or run here, so any effect it
                        // has must come from its constructor.
                        CalibratePositionCommand Calibrate_Command = new CalibratePositionCommand(FactoryFrm.gRoboxFram,
                            this._Calibrated_BlockReference,          // When Calibrating ,Which One should be Change
                            this._Calibrated_BlockReference.Transformation,        // The Calibrated BlockReference Xfrom
                            _Xform                                  // Final Position BlockReference Xfrom                       
                            );
                    }
                    else
                    {
                        // A null frame from either triple gives this message, and the block stays
                        // where it was.
                        AreYouSureFrm Message = new AreYouSureFrm(true);
                        Message.Content = Properties.Resources.Three_Points_OnOneLine;
                        Message.ShowDialog();
                    }
                }
                else if (Comb_Calibrate_Target.SelectedIndex == 1)
                {
                    // Center mode passes the same six points in the same order. Only the
                    // frame-building calculation differs.
                    Transformation Cob_Xform = Calculation.CenterTransformationFrom3Point(_Cal_Point1, _Cal_Point2, _Cal_Point3);
                    Transformation Ref_Xform1 = Calculation.CenterTransformationFrom3Point(_Ref_Point1, _Ref_Point2, _Ref_Point3);
                    
                    // Both results must be non-null before Invert is called, for the same reason
                    // as in the three-point branch.
                    if (Cob_Xform != null && Ref_Xform1 != null)
                    {
                        // If each calculation returned a pure translation, say (10, 0, 0) for the
                        // calibrated points and (50, 0, 0) for the reference points, and Ref_Xform
                        // translated by (200, 0, 0), the product below would translate by 200 + 50
                        // - 10 = 240 along X.
                        Cob_Xform.Invert();
                        // Same composition as the three-point mode, only each local frame comes
                        // from CenterTransformationFrom3Point. Both point sets must be entered in
                        // the same order, because point 1 is paired with point 1, point 2 with
                        // point 2 and so on.
                        Transformation _Xform = Ref_Xform * Ref_Xform1 * Cob_Xform;

                        // Gets the same arguments as the three-point branch, so a maintainer
                        // changing how the command is built should keep the two calls matched.
                        CalibratePositionCommand Calibrate_Command = new CalibratePositionCommand(FactoryFrm.gRoboxFram,
                            this._Calibrated_BlockReference,          // When Calibrating ,Which One should be Change
                            this._Calibrated_BlockReference.Transformation,        // The Calibrated BlockReference Xfrom
                            _Xform                                  // Final Position BlockReference Xfrom                       
                            );
                    }
                    else
                    {
                        // Same resource message as the three-point branch.
                        AreYouSureFrm Message = new AreYouSureFrm(true);
                        Message.Content = Properties.Resources.Three_Points_OnOneLine;
                        Message.ShowDialog();
                    }


                }
                
            }

        }

        /// <summary>
        /// Display Point1 Position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Check_SelCalibrate_P1_CheckedChanged(object sender, EventArgs e)
        {
            // The gold highlight marks the most recently picked point. The handler runs on every
            // CheckedChanged event, both check and uncheck, so toggling a button off refreshes the
            // point as well.
            Check_SelCalibrate_P1.BackColor = Color.Gold;
            // Clears the other two highlights so that at most one button shows gold at a time.
            Check_SelCalibrate_P2.BackColor = Color.Transparent;
            Check_SelCalibrate_P3.BackColor = Color.Transparent;

            // Starts at the origin and then takes its X, Y and Z from the marker matrix, so any
            // rotation of the marker does not affect the point.
            Point3D pt = new Point3D();
            // The point is the translation column of the compass marker's matrix, meaning its
            // origin in world coordinates. Marker index 0, 1 or 2 feeds point 1, 2 or 3, so the
            // list must hold at least three entries or indexing throws.
            pt.X = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[0, 3];
            pt.Y = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[1, 3];
            pt.Z = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[2, 3];
            ShowFirstPoint(pt);

        }
        /// <summary>
        /// Display Point2 Position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Check_SelCalibrate_P2_CheckedChanged(object sender, EventArgs e)
        {
            // The highlight moves to point 2, and the other buttons are cleared.
            Check_SelCalibrate_P1.BackColor = Color.Transparent;
            Check_SelCalibrate_P2.BackColor = Color.Gold;
            Check_SelCalibrate_P3.BackColor = Color.Transparent;

            // Read from marker index 1. Like point 1, this is the marker's translation in world
            // space, before ShowSecondPoint converts it.
            Point3D pt = new Point3D();
            pt.X = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[0, 3];
            pt.Y = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[1, 3];
            pt.Z = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[2, 3];
            ShowSecondPoint(pt);
        }
        /// <summary>
        /// Display Point3 Position
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Check_SelCalibrate_P3_CheckedChanged(object sender, EventArgs e)
        {
            // The gold highlight moves to point 3.
            Check_SelCalibrate_P1.BackColor = Color.Transparent;
            Check_SelCalibrate_P2.BackColor = Color.Transparent;
            Check_SelCalibrate_P3.BackColor = Color.Gold;

            // Taken from marker index 2 and passed to ShowThirdPoint, which fills the third column
            // of both groups.
            Point3D pt = new Point3D();
            pt.X = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[0, 3];
            pt.Y = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[1, 3];
            pt.Z = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[2, 3];
            ShowThirdPoint(pt);
        }

        /// <summary>
        /// Closing only hides the form, so the dropped objects and the typed points stay in place
        /// for the next time it is shown and the form is not disposed through closing.
        /// </summary>
        private void Calibrate_PositionFrm_FormClosing(object sender, FormClosingEventArgs e)
        {

                // Cancelling before Hide keeps the form object and its fields alive, so a later
                // Show brings back the same blocks and typed points.
                e.Cancel = true;
                this.Hide();            
        }

        /// <summary>
        /// Disposes the components container only on an explicit dispose, not from a finalizer, and
        /// then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates both groups of nine boxes, each starting at "0", and the two drop boxes starting
        /// as "Object" and "Factory". It sets AllowDrop on those two boxes, which drag events need
        /// before they fire, and wires the drag, checked-changed, click and FormClosing handlers
        /// used above. The combo starts showing "Three Points".
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Calibrate_PositionFrm));
            DevExpress.Utils.SuperToolTip superToolTip1 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem1 = new DevExpress.Utils.ToolTipTitleItem();
            this.group_Sel = new DevExpress.XtraEditors.GroupControl();
            this.text_z3 = new DevExpress.XtraEditors.TextEdit();
            this.Text_Calibrate_Object = new DevExpress.XtraEditors.TextEdit();
            this.label_z3 = new DevExpress.XtraEditors.LabelControl();
            this.text_z2 = new DevExpress.XtraEditors.TextEdit();
            this.label_z2 = new DevExpress.XtraEditors.LabelControl();
            this.text_z1 = new DevExpress.XtraEditors.TextEdit();
            this.label_z1 = new DevExpress.XtraEditors.LabelControl();
            this.text_y3 = new DevExpress.XtraEditors.TextEdit();
            this.label_y3 = new DevExpress.XtraEditors.LabelControl();
            this.text_y2 = new DevExpress.XtraEditors.TextEdit();
            this.label_y2 = new DevExpress.XtraEditors.LabelControl();
            this.text_y1 = new DevExpress.XtraEditors.TextEdit();
            this.label_y1 = new DevExpress.XtraEditors.LabelControl();
            this.text_x3 = new DevExpress.XtraEditors.TextEdit();
            this.label_x3 = new DevExpress.XtraEditors.LabelControl();
            this.text_x2 = new DevExpress.XtraEditors.TextEdit();
            this.label_x2 = new DevExpress.XtraEditors.LabelControl();
            this.text_x1 = new DevExpress.XtraEditors.TextEdit();
            this.label_x1 = new DevExpress.XtraEditors.LabelControl();
            this.group_Ref = new DevExpress.XtraEditors.GroupControl();
            this.Text_Calibrate_RefObject = new DevExpress.XtraEditors.TextEdit();
            this.text_ref_z3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_z2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_z1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_y3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_y2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_y1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_x3 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_x2 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.text_ref_x1 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.label_model = new DevExpress.XtraEditors.LabelControl();
            this.Check_SelCalibrate_P1 = new DevExpress.XtraEditors.CheckButton();
            this.Check_SelCalibrate_P2 = new DevExpress.XtraEditors.CheckButton();
            this.Check_SelCalibrate_P3 = new DevExpress.XtraEditors.CheckButton();
            this.Btn_Calibrate = new DevExpress.XtraEditors.SimpleButton();
            this.Comb_Calibrate_Target = new DevExpress.XtraEditors.ComboBoxEdit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Sel)).BeginInit();
            this.group_Sel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_z3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Text_Calibrate_Object.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_z2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_z1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Ref)).BeginInit();
            this.group_Ref.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Text_Calibrate_RefObject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comb_Calibrate_Target.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // group_Sel
            // 
            this.group_Sel.Controls.Add(this.text_z3);
            this.group_Sel.Controls.Add(this.Text_Calibrate_Object);
            this.group_Sel.Controls.Add(this.label_z3);
            this.group_Sel.Controls.Add(this.text_z2);
            this.group_Sel.Controls.Add(this.label_z2);
            this.group_Sel.Controls.Add(this.text_z1);
            this.group_Sel.Controls.Add(this.label_z1);
            this.group_Sel.Controls.Add(this.text_y3);
            this.group_Sel.Controls.Add(this.label_y3);
            this.group_Sel.Controls.Add(this.text_y2);
            this.group_Sel.Controls.Add(this.label_y2);
            this.group_Sel.Controls.Add(this.text_y1);
            this.group_Sel.Controls.Add(this.label_y1);
            this.group_Sel.Controls.Add(this.text_x3);
            this.group_Sel.Controls.Add(this.label_x3);
            this.group_Sel.Controls.Add(this.text_x2);
            this.group_Sel.Controls.Add(this.label_x2);
            this.group_Sel.Controls.Add(this.text_x1);
            this.group_Sel.Controls.Add(this.label_x1);
            this.group_Sel.Location = new System.Drawing.Point(12, 97);
            this.group_Sel.Name = "group_Sel";
            this.group_Sel.Size = new System.Drawing.Size(301, 168);
            this.group_Sel.TabIndex = 0;
            this.group_Sel.Text = "Calibrated Object";
            this.group_Sel.Paint += new System.Windows.Forms.PaintEventHandler(this.group_Sel_Paint);
            // 
            // text_z3
            // 
            this.text_z3.EditValue = "0";
            this.text_z3.Location = new System.Drawing.Point(222, 140);
            this.text_z3.Name = "text_z3";
            this.text_z3.Size = new System.Drawing.Size(68, 20);
            this.text_z3.TabIndex = 17;
            // 
            // Text_Calibrate_Object
            // 
            this.Text_Calibrate_Object.AllowDrop = true;
            this.Text_Calibrate_Object.EditValue = "Object";
            this.Text_Calibrate_Object.Location = new System.Drawing.Point(32, 45);
            this.Text_Calibrate_Object.Name = "Text_Calibrate_Object";
            this.Text_Calibrate_Object.Size = new System.Drawing.Size(258, 20);
            this.Text_Calibrate_Object.TabIndex = 4;
            this.Text_Calibrate_Object.DragDrop += new System.Windows.Forms.DragEventHandler(this.Text_Calibrate_Object_DragDrop);
            this.Text_Calibrate_Object.DragEnter += new System.Windows.Forms.DragEventHandler(this.Text_Calibrate_Object_DragEnter);
            // 
            // label_z3
            // 
            this.label_z3.Location = new System.Drawing.Point(203, 146);
            this.label_z3.Name = "label_z3";
            this.label_z3.Size = new System.Drawing.Size(12, 14);
            this.label_z3.TabIndex = 16;
            this.label_z3.Text = "Z3";
            // 
            // text_z2
            // 
            this.text_z2.EditValue = "0";
            this.text_z2.Location = new System.Drawing.Point(127, 140);
            this.text_z2.Name = "text_z2";
            this.text_z2.Size = new System.Drawing.Size(68, 20);
            this.text_z2.TabIndex = 15;
            // 
            // label_z2
            // 
            this.label_z2.Location = new System.Drawing.Point(108, 146);
            this.label_z2.Name = "label_z2";
            this.label_z2.Size = new System.Drawing.Size(12, 14);
            this.label_z2.TabIndex = 14;
            this.label_z2.Text = "Z2";
            // 
            // text_z1
            // 
            this.text_z1.EditValue = "0";
            this.text_z1.Location = new System.Drawing.Point(32, 140);
            this.text_z1.Name = "text_z1";
            this.text_z1.Size = new System.Drawing.Size(68, 20);
            this.text_z1.TabIndex = 13;
            // 
            // label_z1
            // 
            this.label_z1.Location = new System.Drawing.Point(13, 146);
            this.label_z1.Name = "label_z1";
            this.label_z1.Size = new System.Drawing.Size(12, 14);
            this.label_z1.TabIndex = 12;
            this.label_z1.Text = "Z1";
            // 
            // text_y3
            // 
            this.text_y3.EditValue = "0";
            this.text_y3.Location = new System.Drawing.Point(222, 108);
            this.text_y3.Name = "text_y3";
            this.text_y3.Size = new System.Drawing.Size(68, 20);
            this.text_y3.TabIndex = 11;
            // 
            // label_y3
            // 
            this.label_y3.Location = new System.Drawing.Point(203, 114);
            this.label_y3.Name = "label_y3";
            this.label_y3.Size = new System.Drawing.Size(13, 14);
            this.label_y3.TabIndex = 10;
            this.label_y3.Text = "Y3";
            // 
            // text_y2
            // 
            this.text_y2.EditValue = "0";
            this.text_y2.Location = new System.Drawing.Point(127, 108);
            this.text_y2.Name = "text_y2";
            this.text_y2.Size = new System.Drawing.Size(68, 20);
            this.text_y2.TabIndex = 9;
            // 
            // label_y2
            // 
            this.label_y2.Location = new System.Drawing.Point(108, 114);
            this.label_y2.Name = "label_y2";
            this.label_y2.Size = new System.Drawing.Size(13, 14);
            this.label_y2.TabIndex = 8;
            this.label_y2.Text = "Y2";
            // 
            // text_y1
            // 
            this.text_y1.EditValue = "0";
            this.text_y1.Location = new System.Drawing.Point(32, 108);
            this.text_y1.Name = "text_y1";
            this.text_y1.Size = new System.Drawing.Size(68, 20);
            this.text_y1.TabIndex = 7;
            // 
            // label_y1
            // 
            this.label_y1.Location = new System.Drawing.Point(13, 114);
            this.label_y1.Name = "label_y1";
            this.label_y1.Size = new System.Drawing.Size(13, 14);
            this.label_y1.TabIndex = 6;
            this.label_y1.Text = "Y1";
            // 
            // text_x3
            // 
            this.text_x3.EditValue = "0";
            this.text_x3.Location = new System.Drawing.Point(222, 76);
            this.text_x3.Name = "text_x3";
            this.text_x3.Size = new System.Drawing.Size(68, 20);
            this.text_x3.TabIndex = 5;
            // 
            // label_x3
            // 
            this.label_x3.Location = new System.Drawing.Point(203, 82);
            this.label_x3.Name = "label_x3";
            this.label_x3.Size = new System.Drawing.Size(13, 14);
            this.label_x3.TabIndex = 4;
            this.label_x3.Text = "X3";
            // 
            // text_x2
            // 
            this.text_x2.EditValue = "0";
            this.text_x2.Location = new System.Drawing.Point(127, 76);
            this.text_x2.Name = "text_x2";
            this.text_x2.Size = new System.Drawing.Size(68, 20);
            this.text_x2.TabIndex = 3;
            // 
            // label_x2
            // 
            this.label_x2.Location = new System.Drawing.Point(108, 82);
            this.label_x2.Name = "label_x2";
            this.label_x2.Size = new System.Drawing.Size(13, 14);
            this.label_x2.TabIndex = 2;
            this.label_x2.Text = "X2";
            // 
            // text_x1
            // 
            this.text_x1.EditValue = "0";
            this.text_x1.Location = new System.Drawing.Point(32, 76);
            this.text_x1.Name = "text_x1";
            this.text_x1.Size = new System.Drawing.Size(68, 20);
            this.text_x1.TabIndex = 1;
            // 
            // label_x1
            // 
            this.label_x1.Location = new System.Drawing.Point(13, 82);
            this.label_x1.Name = "label_x1";
            this.label_x1.Size = new System.Drawing.Size(13, 14);
            this.label_x1.TabIndex = 0;
            this.label_x1.Text = "X1";
            // 
            // group_Ref
            // 
            this.group_Ref.Controls.Add(this.Text_Calibrate_RefObject);
            this.group_Ref.Controls.Add(this.text_ref_z3);
            this.group_Ref.Controls.Add(this.labelControl1);
            this.group_Ref.Controls.Add(this.text_ref_z2);
            this.group_Ref.Controls.Add(this.labelControl2);
            this.group_Ref.Controls.Add(this.text_ref_z1);
            this.group_Ref.Controls.Add(this.labelControl3);
            this.group_Ref.Controls.Add(this.text_ref_y3);
            this.group_Ref.Controls.Add(this.labelControl4);
            this.group_Ref.Controls.Add(this.text_ref_y2);
            this.group_Ref.Controls.Add(this.labelControl5);
            this.group_Ref.Controls.Add(this.text_ref_y1);
            this.group_Ref.Controls.Add(this.labelControl6);
            this.group_Ref.Controls.Add(this.text_ref_x3);
            this.group_Ref.Controls.Add(this.labelControl7);
            this.group_Ref.Controls.Add(this.text_ref_x2);
            this.group_Ref.Controls.Add(this.labelControl8);
            this.group_Ref.Controls.Add(this.text_ref_x1);
            this.group_Ref.Controls.Add(this.labelControl9);
            this.group_Ref.Location = new System.Drawing.Point(12, 271);
            this.group_Ref.Name = "group_Ref";
            this.group_Ref.Size = new System.Drawing.Size(301, 168);
            this.group_Ref.TabIndex = 1;
            this.group_Ref.Text = "Reference Object";
            // 
            // Text_Calibrate_RefObject
            // 
            this.Text_Calibrate_RefObject.AllowDrop = true;
            this.Text_Calibrate_RefObject.EditValue = "Factory";
            this.Text_Calibrate_RefObject.Location = new System.Drawing.Point(32, 42);
            this.Text_Calibrate_RefObject.Name = "Text_Calibrate_RefObject";
            this.Text_Calibrate_RefObject.Size = new System.Drawing.Size(258, 20);
            this.Text_Calibrate_RefObject.TabIndex = 5;
            this.Text_Calibrate_RefObject.DragDrop += new System.Windows.Forms.DragEventHandler(this.Text_Calibrate_RefObject_DragDrop);
            this.Text_Calibrate_RefObject.DragEnter += new System.Windows.Forms.DragEventHandler(this.Text_Calibrate_RefObject_DragEnter);
            // 
            // text_ref_z3
            // 
            this.text_ref_z3.EditValue = "0";
            this.text_ref_z3.Location = new System.Drawing.Point(222, 139);
            this.text_ref_z3.Name = "text_ref_z3";
            this.text_ref_z3.Size = new System.Drawing.Size(68, 20);
            this.text_ref_z3.TabIndex = 17;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(203, 145);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "Z3";
            // 
            // text_ref_z2
            // 
            this.text_ref_z2.EditValue = "0";
            this.text_ref_z2.Location = new System.Drawing.Point(127, 139);
            this.text_ref_z2.Name = "text_ref_z2";
            this.text_ref_z2.Size = new System.Drawing.Size(68, 20);
            this.text_ref_z2.TabIndex = 15;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(108, 145);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(12, 14);
            this.labelControl2.TabIndex = 14;
            this.labelControl2.Text = "Z2";
            // 
            // text_ref_z1
            // 
            this.text_ref_z1.EditValue = "0";
            this.text_ref_z1.Location = new System.Drawing.Point(32, 139);
            this.text_ref_z1.Name = "text_ref_z1";
            this.text_ref_z1.Size = new System.Drawing.Size(68, 20);
            this.text_ref_z1.TabIndex = 13;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(13, 145);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 12;
            this.labelControl3.Text = "Z1";
            // 
            // text_ref_y3
            // 
            this.text_ref_y3.EditValue = "0";
            this.text_ref_y3.Location = new System.Drawing.Point(222, 107);
            this.text_ref_y3.Name = "text_ref_y3";
            this.text_ref_y3.Size = new System.Drawing.Size(68, 20);
            this.text_ref_y3.TabIndex = 11;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(203, 113);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(13, 14);
            this.labelControl4.TabIndex = 10;
            this.labelControl4.Text = "Y3";
            // 
            // text_ref_y2
            // 
            this.text_ref_y2.EditValue = "0";
            this.text_ref_y2.Location = new System.Drawing.Point(127, 107);
            this.text_ref_y2.Name = "text_ref_y2";
            this.text_ref_y2.Size = new System.Drawing.Size(68, 20);
            this.text_ref_y2.TabIndex = 9;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(108, 113);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(13, 14);
            this.labelControl5.TabIndex = 8;
            this.labelControl5.Text = "Y2";
            // 
            // text_ref_y1
            // 
            this.text_ref_y1.EditValue = "0";
            this.text_ref_y1.Location = new System.Drawing.Point(32, 107);
            this.text_ref_y1.Name = "text_ref_y1";
            this.text_ref_y1.Size = new System.Drawing.Size(68, 20);
            this.text_ref_y1.TabIndex = 7;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(13, 113);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(13, 14);
            this.labelControl6.TabIndex = 6;
            this.labelControl6.Text = "Y1";
            // 
            // text_ref_x3
            // 
            this.text_ref_x3.EditValue = "0";
            this.text_ref_x3.Location = new System.Drawing.Point(222, 75);
            this.text_ref_x3.Name = "text_ref_x3";
            this.text_ref_x3.Size = new System.Drawing.Size(68, 20);
            this.text_ref_x3.TabIndex = 5;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(203, 81);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(13, 14);
            this.labelControl7.TabIndex = 4;
            this.labelControl7.Text = "X3";
            // 
            // text_ref_x2
            // 
            this.text_ref_x2.EditValue = "0";
            this.text_ref_x2.Location = new System.Drawing.Point(127, 75);
            this.text_ref_x2.Name = "text_ref_x2";
            this.text_ref_x2.Size = new System.Drawing.Size(68, 20);
            this.text_ref_x2.TabIndex = 3;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(108, 81);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(13, 14);
            this.labelControl8.TabIndex = 2;
            this.labelControl8.Text = "X2";
            // 
            // text_ref_x1
            // 
            this.text_ref_x1.EditValue = "0";
            this.text_ref_x1.Location = new System.Drawing.Point(32, 75);
            this.text_ref_x1.Name = "text_ref_x1";
            this.text_ref_x1.Size = new System.Drawing.Size(68, 20);
            this.text_ref_x1.TabIndex = 1;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(13, 81);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(13, 14);
            this.labelControl9.TabIndex = 0;
            this.labelControl9.Text = "X1";
            // 
            // label_model
            // 
            this.label_model.Location = new System.Drawing.Point(12, 12);
            this.label_model.Name = "label_model";
            this.label_model.Size = new System.Drawing.Size(60, 14);
            this.label_model.TabIndex = 12;
            this.label_model.Text = "Mode";
            // 
            // Check_SelCalibrate_P1
            // 
            this.Check_SelCalibrate_P1.BackgroundImage = global::ER_Factory.Properties.Resources.ThreeArcPoint;
            this.Check_SelCalibrate_P1.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.Check_SelCalibrate_P1.Location = new System.Drawing.Point(12, 59);
            this.Check_SelCalibrate_P1.Name = "Check_SelCalibrate_P1";
            this.Check_SelCalibrate_P1.Size = new System.Drawing.Size(75, 23);
            this.Check_SelCalibrate_P1.TabIndex = 15;
            this.Check_SelCalibrate_P1.Text = "Point 1";
            this.Check_SelCalibrate_P1.ToolTip = "Select point 1";
            this.Check_SelCalibrate_P1.ToolTipTitle = "Point 1";
            this.Check_SelCalibrate_P1.CheckedChanged += new System.EventHandler(this.Check_SelCalibrate_P1_CheckedChanged);
            // 
            // Check_SelCalibrate_P2
            // 
            this.Check_SelCalibrate_P2.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.Check_SelCalibrate_P2.Location = new System.Drawing.Point(111, 59);
            this.Check_SelCalibrate_P2.Name = "Check_SelCalibrate_P2";
            this.Check_SelCalibrate_P2.Size = new System.Drawing.Size(75, 23);
            this.Check_SelCalibrate_P2.TabIndex = 16;
            this.Check_SelCalibrate_P2.Text = "Point 2";
            this.Check_SelCalibrate_P2.ToolTip = "Select point 2";
            this.Check_SelCalibrate_P2.ToolTipTitle = "Point 2";
            this.Check_SelCalibrate_P2.CheckedChanged += new System.EventHandler(this.Check_SelCalibrate_P2_CheckedChanged);
            // 
            // Check_SelCalibrate_P3
            // 
            this.Check_SelCalibrate_P3.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            this.Check_SelCalibrate_P3.Location = new System.Drawing.Point(192, 59);
            this.Check_SelCalibrate_P3.Name = "Check_SelCalibrate_P3";
            this.Check_SelCalibrate_P3.Size = new System.Drawing.Size(75, 23);
            this.Check_SelCalibrate_P3.TabIndex = 17;
            this.Check_SelCalibrate_P3.Text = "Point 3";
            this.Check_SelCalibrate_P3.ToolTip = "Select point 3";
            this.Check_SelCalibrate_P3.ToolTipTitle = "Point 3";
            this.Check_SelCalibrate_P3.CheckedChanged += new System.EventHandler(this.Check_SelCalibrate_P3_CheckedChanged);
            // 
            // Btn_Calibrate
            // 
            this.Btn_Calibrate.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Btn_Calibrate.BackgroundImage")));
            this.Btn_Calibrate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Btn_Calibrate.Image = ((System.Drawing.Image)(resources.GetObject("Btn_Calibrate.Image")));
            this.Btn_Calibrate.Location = new System.Drawing.Point(273, 40);
            this.Btn_Calibrate.Name = "Btn_Calibrate";
            this.Btn_Calibrate.Size = new System.Drawing.Size(40, 42);
            toolTipTitleItem1.Text = "Calibrate";
            superToolTip1.Items.Add(toolTipTitleItem1);
            this.Btn_Calibrate.SuperTip = superToolTip1;
            this.Btn_Calibrate.TabIndex = 18;
            this.Btn_Calibrate.ToolTip = "Calibrate";
            this.Btn_Calibrate.Click += new System.EventHandler(this.Btn_Calibrate_Click);
            // 
            // Comb_Calibrate_Target
            // 
            this.Comb_Calibrate_Target.EditValue = "Three Points";
            this.Comb_Calibrate_Target.Location = new System.Drawing.Point(119, 6);
            this.Comb_Calibrate_Target.Name = "Comb_Calibrate_Target";
            this.Comb_Calibrate_Target.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Comb_Calibrate_Target.Properties.Items.AddRange(new object[] {
            "Three Points",
            "Center Point"});
            this.Comb_Calibrate_Target.Size = new System.Drawing.Size(148, 20);
            this.Comb_Calibrate_Target.TabIndex = 19;
            // 
            // Calibrate_PositionFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(320, 451);
            this.Controls.Add(this.Comb_Calibrate_Target);
            this.Controls.Add(this.Btn_Calibrate);
            this.Controls.Add(this.Check_SelCalibrate_P3);
            this.Controls.Add(this.Check_SelCalibrate_P2);
            this.Controls.Add(this.Check_SelCalibrate_P1);
            this.Controls.Add(this.label_model);
            this.Controls.Add(this.group_Ref);
            this.Controls.Add(this.group_Sel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Calibrate_PositionFrm";
            this.Text = "Calibrate Position";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Calibrate_PositionFrm_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.group_Sel)).EndInit();
            this.group_Sel.ResumeLayout(false);
            this.group_Sel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.text_z3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Text_Calibrate_Object.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_z2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_z1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_y1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Ref)).EndInit();
            this.group_Ref.ResumeLayout(false);
            this.group_Ref.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Text_Calibrate_RefObject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_z1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_y1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.text_ref_x1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comb_Calibrate_Target.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
