/*
 * Provides a tool window that reads and sets the pose of the scene's object manipulator and works
 * with three marker blocks held by the main form. ShowData turns a manipulator transformation into
 * world and relative translation-plus-angle fields through CRobotMath.KinematicsXYZ. The two Set
 * handlers parse those fields back into a transformation and put it on the manipulator. During an
 * edit session they also apply it to the selected block and record an undo command, then call
 * ShowData again. The scene state it reads and writes lives on FactoryFrm.gRoboxFram: the
 * manipulator, _Editing, the undo lists, the marker list _ListCompass_Coor and the forecast track
 * point. The marker buttons use the first two or three visible markers to place the forecast point
 * at a midpoint, a circle centre or a three-point frame, or to report offsets and relative poses.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Drawing;

using DevExpress.XtraEditors;
using devDept.Graphics;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using Command_Project.Command;
using RobotMath;
using CAxis;
using DevExpress.XtraEditors.Controls;
using devDept.Eyeshot;

namespace ER_Factory
{
    /// <summary>
    /// Holds no geometry of its own: each handler reads and writes state on FactoryFrm.gRoboxFram,
    /// and the spin edits act as text buffers that are written with four-decimal formatting and
    /// read back with double.TryParse.
    /// </summary>
    public class ManipulatorFrm : FrmBase.frmBase
    {
        private CRobotMath _math;
       

        /// <summary>
        /// Target block for both Set buttons; this class reads it but never assigns it. While it is
        /// null, both Set handlers return at once. It is the block whose before and after matrices
        /// go into the undo lists, and whose home offset is refreshed when it is a CAxis.
        /// </summary>
        public BlockReference _SelectedBlockRefernce ;

        /// <summary>
        /// Disposed in Dispose when disposing is true; InitializeComponent does not assign it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Marker tools: visibility checkboxes, position fields that CompassData_Update fills, the
        /// pick combo, and the midpoint, centre, frame, dimension and relative-pose buttons.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl groupCompass;
        private DevExpress.XtraEditors.CheckEdit Check_Show3;
        private DevExpress.XtraEditors.CheckEdit Check_Show2;
        private DevExpress.XtraEditors.CheckEdit Check_Show1;
        private DevExpress.XtraEditors.SimpleButton Btn_Center;
        private DevExpress.XtraEditors.SimpleButton Btn_Middle;
        /// <summary>
        /// World fields: the absolute pose of the manipulated object, filled by ShowData and
        /// Comb_Compass and read by simpleButton_SetWorld_Click.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl group_Absolute;
        private DevExpress.XtraEditors.SimpleButton simpleButton_HomeWorld;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SetWorld;
        private DevExpress.XtraEditors.LabelControl label_cw;
        private DevExpress.XtraEditors.SpinEdit World_Rotate_z;
        private DevExpress.XtraEditors.LabelControl label_bw;
        private DevExpress.XtraEditors.SpinEdit World_Rotate_y;
        private DevExpress.XtraEditors.LabelControl label_aw;
        private DevExpress.XtraEditors.SpinEdit World_Rotate_x;
        private DevExpress.XtraEditors.LabelControl label_zw;
        private DevExpress.XtraEditors.SpinEdit World_Trans_z;
        private DevExpress.XtraEditors.LabelControl label_yw;
        private DevExpress.XtraEditors.SpinEdit World_Trans_y;
        private DevExpress.XtraEditors.LabelControl label_xw;
        private DevExpress.XtraEditors.SpinEdit World_Trans_x;
        /// <summary>
        /// Relative fields: the pose measured from the manipulator's InitialTransformation, filled
        /// by ShowData and read by simpleButton_SetLocal_Click.
        /// </summary>
        private DevExpress.XtraEditors.GroupControl group_Relative;
        private DevExpress.XtraEditors.SimpleButton simpleButton_HomeLocal;
        private DevExpress.XtraEditors.LabelControl label_c;
        private DevExpress.XtraEditors.SimpleButton simpleButton_SetLocal;
        private DevExpress.XtraEditors.SpinEdit Rotate_z;
        private DevExpress.XtraEditors.LabelControl label_b;
        private DevExpress.XtraEditors.SpinEdit Rotate_y;
        private DevExpress.XtraEditors.LabelControl label_a;
        private DevExpress.XtraEditors.SpinEdit Rotate_x;
        private DevExpress.XtraEditors.LabelControl label_z;
        private DevExpress.XtraEditors.SpinEdit Trans_z;
        private DevExpress.XtraEditors.LabelControl label_y;
        private DevExpress.XtraEditors.SpinEdit Trans_y;
        private DevExpress.XtraEditors.LabelControl label_x;
        private DevExpress.XtraEditors.SpinEdit Trans_x;
        private DevExpress.XtraEditors.SimpleButton Btn_Dimension;
        /// <summary>
        /// Reference picker for the world fields. Its TextEditStyle hides the text editor, so its
        /// text comes only from the item list or from code, such as ShowData clearing it.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit Comb_Compass;
        private DevExpress.XtraEditors.SimpleButton Btn_CXY;
        private DevExpress.XtraEditors.LabelControl labelControl_Reference;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SpinEdit Compass1_z;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SpinEdit Compass1_y;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.SpinEdit Compass1_x;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.SpinEdit Compass2_z;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.SpinEdit Compass2_y;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.SpinEdit Compass2_x;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.SpinEdit Compass3_z;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.SpinEdit Compass3_y;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.SpinEdit Compass3_x;
        /// <summary>
        /// Target picker for simpleButton_GetCompass_Click. Its SelectedIndex, not its text,
        /// chooses the target, and the designer starts it on the first item.
        /// </summary>
        public DevExpress.XtraEditors.ComboBoxEdit comboBoxEdit_MousePick_Compass;
        private DevExpress.XtraEditors.SimpleButton simpleButton_GetCompass;
        /// <summary>
        /// Shows the per-axis offset that Btn_Dimension_Click writes.
        /// </summary>
        private System.Windows.Forms.Label label_Distance;
        private DevExpress.XtraEditors.SimpleButton Btn_Ref_XYZ;
        /// <summary>
        /// Shows the relative pose that Btn_Ref_XYZ_Click writes.
        /// </summary>
        private System.Windows.Forms.Label label_RefXYZ;
        private DevExpress.XtraEditors.SimpleButton simpleButton_HomeWorldPOS;
        /// <summary>
        /// Together with checkEdit_GetXYZ, decides which world fields
        /// Comb_Compass_SelectedIndexChanged overwrites. With both unchecked, a selection changes
        /// no field.
        /// </summary>
        private DevExpress.XtraEditors.CheckEdit checkEdit_GetABC;
        private DevExpress.XtraEditors.CheckEdit checkEdit_GetXYZ;

        public ManipulatorFrm()
        {
            // Initial
            _math = new CRobotMath();
            // Every control field is created here, so no handler or ShowData call can touch a
            // control before construction ends.
            InitializeComponent();

        }
        //Open and Close
        private void ManipulatorFrm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Shows the window, fills the fields from the given manipulator transformation and
        /// switches the main navigation bar to the manipulator group. Calling this again reuses the
        /// same hidden instance, because closing only hides the form.
        /// </summary>
        public  void StartShowData(Transformation trans)
        {
            // Show raises Load on first display, and that handler is empty, so the values the user
            // sees come from the ShowData call that follows.
            Show();
            ShowData(trans);
            // Reaches the main form through the static gRoboxFram, so this runs only once that
            // form exists.
            FactoryFrm.gRoboxFram.navBarControl.ActiveGroup = FactoryFrm.gRoboxFram.navBarGroup_Manipulator;
        }
       
        //Get ObjectManipulator Data 
        public Transformation ShowData(Transformation trans)
        {
            //World Transform
            double[] ABC = new double[6]; ABC = new double[6];
            Transformation T_World = new Transformation(); T_World.Identity();
            //TransformMatrix
            T_World = trans * FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation;
            // KinematicsXYZ fills six slots. Slots 0 to 2 hold the translation and slots 3 to 5
            // hold the three angles that are shown in the rotate fields.
            CRobotMath.KinematicsXYZ(T_World.Matrix, ABC);
            // The fixed "0.0000" format uses the current culture, as do the TryParse calls in the
            // Set handlers, so text written here parses back to the same value rounded to four
            // decimals.
            World_Trans_x.Text = ABC[0].ToString("0.0000");
            World_Trans_y.Text = ABC[1].ToString("0.0000");
            World_Trans_z.Text = ABC[2].ToString("0.0000");
            World_Rotate_x.Text = ABC[3].ToString("0.0000");
            World_Rotate_y.Text = ABC[4].ToString("0.0000");
            World_Rotate_z.Text = ABC[5].ToString("0.0000");

            // Clears the reference picker so a stale "CompassN" choice is not shown next to
            // freshly computed values.
            Comb_Compass.Text = "";

            //Relative Transform
            double[] ABC_Relative = new double[6]; ABC_Relative = new double[6];
            // The inverse of the initial frame brings the world pose back into the object's own
            // starting frame. If trans is identity, the relative fields all show 0.
            Transformation Tw = new Transformation(); Tw.Identity(); Tw.Matrix = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation.Matrix; Tw.Invert();
            // Tre equals inverse(InitialTransformation) * trans * InitialTransformation, so the
            // relative fields describe trans as seen from the starting frame.
            Transformation Tre = new Transformation(); Tre.Identity(); Tre = Tw * T_World;
            CRobotMath.KinematicsXYZ(Tre.Matrix, ABC_Relative);
            Trans_x.Text = ABC_Relative[0].ToString("0.0000");
            Trans_y.Text = ABC_Relative[1].ToString("0.0000");
            Trans_z.Text = ABC_Relative[2].ToString("0.0000");
            Rotate_x.Text = ABC_Relative[3].ToString("0.0000");
            Rotate_y.Text = ABC_Relative[4].ToString("0.0000");
            Rotate_z.Text = ABC_Relative[5].ToString("0.0000");

            // Both Set handlers call this after changing the manipulator and ignore the returned
            // value.
            return T_World;
        }
     
        //Open and Close
        private void ManipulatorFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling the close and hiding the form keeps this instance and its field values
            // alive for the next StartShowData call.
            e.Cancel = true;
            Visible = false;
        }
       
        //Relative Setup
        private void simpleButton_SetLocal_Click(object sender, EventArgs e)
        {
            // With no selected block both Set buttons do nothing, so the manipulator is never
            // changed without a target.
            if (_SelectedBlockRefernce == null )
                return;

            

            //Relative Transformation 
            double[] xyz = new double[3]; xyz = new double[3];
            // xyz holds the translation and m_Rotation holds the X, Y and Z angles in degrees,
            // three slots each.
            double[] m_Rotation = new double[3]; m_Rotation = new double[3];
            // A field that fails to parse leaves its slot at 0, so bad text becomes no move or no
            // rotation on that axis instead of an error.
            double.TryParse(Trans_x.Text, out xyz[0]);
            double.TryParse(Trans_y.Text, out xyz[1]);
            double.TryParse(Trans_z.Text, out xyz[2]);
            double.TryParse(Rotate_x.Text, out m_Rotation[0]);
            double.TryParse(Rotate_y.Text, out m_Rotation[1]);
            double.TryParse(Rotate_z.Text, out m_Rotation[2]);

            // Rotation
            Transformation r1 = new Transformation(); r1.Identity();
            // Each angle becomes a rotation about a fixed axis. r1, r2 and r3 are multiplied in X,
            // Y, Z order below, and reordering them changes the result in general.
            Vector3D axis1 = new Vector3D(1, 0, 0);
            // Degrees are converted to radians here, for example 90 / 180 * PI = PI / 2.
            r1.Rotation(m_Rotation[0] / 180 * Math.PI, axis1);

            Transformation r2 = new Transformation(); r2.Identity();
            Vector3D axis2 = new Vector3D(0, 1, 0);
            r2.Rotation(m_Rotation[1] / 180 * Math.PI, axis2);

            Transformation r3 = new Transformation(); r3.Identity();
            Vector3D axis3 = new Vector3D(0, 0, 1);
            r3.Rotation(m_Rotation[2] / 180 * Math.PI, axis3);

            // Get_ObjectManipulator
            Transformation Tw = new Transformation(); Tw.Identity(); Tw.Matrix = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation.Matrix; Tw.Invert();
            // The manipulator takes the entered pose whether or not an edit session is on, as with
            // the world Set; only an edit session applies it here.
            FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation * new Translation(xyz[0], xyz[1], xyz[2]) * r1 * r2 * r3 * Tw;
            // ObjectManip_Undo
            if (FactoryFrm.gRoboxFram._Editing == true)
            {
                // The undo lists are rebuilt for this single object, and the old matrix is copied
                // into a new Transformation before Apply moves the block.
                FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Clear();
                // Clearing first leaves exactly one entry in each list for this edit: the block,
                // and its matrix from before Apply.
                FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Clear();

                FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Add(_SelectedBlockRefernce);
                Transformation tf = new Transformation(); tf.Matrix = _SelectedBlockRefernce.Transformation.Matrix;
                FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Add(tf);
              
                List<Transformation> aft = new List<Transformation>();
                // Apply writes the manipulator pose into the block, so the "after" matrices can
                // only be read after this call.
                FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Apply();

                foreach (BlockReference Br in FactoryFrm.gRoboxFram._ListObjectManipulator_Br)
                {
                    Transformation tff = new Transformation(); tff.Matrix = Br.Transformation.Matrix;
                    aft.Add(tff);
                }

                // A new ObjectManipulatorCommand is built only when no other command is running.
                // If one is running, the block is given the "after" matrices directly and no
                // separate undo step is created here.
                if (FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Count > 0 && FactoryFrm.gRoboxFram._CurrentCommand == null)
                {
                    // The command receives the block list together with the before and after
                    // matrices, paired by index.
                    ObjectManipulatorCommand command = new ObjectManipulatorCommand(FactoryFrm.gRoboxFram, FactoryFrm.gRoboxFram._ListObjectManipulator_Br, FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation, aft);
                }
                else if (FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Count > 0)
                {
                    int i = 0;
                    foreach (BlockReference Br in FactoryFrm.gRoboxFram._ListObjectManipulator_Br)
                    {
                        // aft was filled in the same order as _ListObjectManipulator_Br, so index
                        // i pairs each block with its own matrix.
                        Br.Transformation.Matrix = aft[i].Matrix;
                        i++;
                    }

                }
                // Resetting _Editing means a second Set click without a new edit session skips the
                // undo and Apply block.
                FactoryFrm.gRoboxFram._Editing = false;
            }
            // Update

            if (_SelectedBlockRefernce is CAxis.CAxis)
            {
                CAxis.CAxis cAxis = (CAxis.CAxis)_SelectedBlockRefernce;
                // A CAxis keeps a home offset based on its placement, so it is refreshed after
                // every move made from this window.
                cAxis.UpdateHomeOffsetPQ();
            }
            
            // While a machine is being dragged with _brManipulator selected, the machine's
            // kinematics follow the manipulator pose combined with the _brManipulator
            // transformation.
            if (FactoryFrm.gRoboxFram._brManipulator.Selected && FactoryFrm._MouseState._MouseState == MouseState.Dragging_Machine && FactoryFrm.gRoboxFram._CurrentMachine != null)
            {
                FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation * new Translation(xyz[0], xyz[1], xyz[2]) * r1 * r2 * r3 * Tw;
                // The machine is driven by the product of the manipulator transformation and
                // _brManipulator's own transformation, so both must be current here.
                FactoryFrm.gRoboxFram.KinematicMachine_AccordTo_ObjectManipulator(FactoryFrm.gRoboxFram._CurrentMachine, FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation * FactoryFrm.gRoboxFram._brManipulator.Transformation);
            }

            // Refreshing from the manipulator makes the relative fields reflect the pose just
            // entered. ShowData computes inverse(Initial) * (Initial * Translation * r1 * r2 * r3
            // * inverse(Initial)) * Initial, which reduces to Translation * r1 * r2 * r3.
            ShowData(FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation);
        }
        //World Setup
        private void simpleButton_SetWorld_Click(object sender, EventArgs e)
        {
            // As with the relative Set, nothing happens without a selected block, even while a
            // machine is being dragged.
            if (_SelectedBlockRefernce == null)
                return;

            //World Transformation 
            double[] xyz = new double[3]; xyz = new double[3];
            double[] m_Rotation = new double[3]; m_Rotation = new double[3];
            // Text that fails to parse becomes 0 in that slot, as in the relative Set.
            double.TryParse(World_Trans_x.Text, out xyz[0]);
            double.TryParse(World_Trans_y.Text, out xyz[1]);
            double.TryParse(World_Trans_z.Text, out xyz[2]);
            double.TryParse(World_Rotate_x.Text, out m_Rotation[0]);
            double.TryParse(World_Rotate_y.Text, out m_Rotation[1]);
            double.TryParse(World_Rotate_z.Text, out m_Rotation[2]);

            // Transform Result
            Transformation T_World = new Transformation(); T_World.Identity();
            // World pose from the fields, as translation plus the three angles in degrees that
            // CRobotMath expects.
            T_World *= CRobotMath.GetTransformation(xyz[0], xyz[1], xyz[2], m_Rotation[0], m_Rotation[1], m_Rotation[2]);

            // LastT
            Transformation Tw = new Transformation(); Tw.Identity(); Tw.Matrix = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation.Matrix; Tw.Invert();
            // RelativeTransformation
            FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation = T_World * Tw;
            

            // In this method the machine-drag branch and the undo and Apply branch exclude each
            // other. While dragging a machine, no undo entry is made and Apply is not called.
            if (FactoryFrm.gRoboxFram._brManipulator.Selected && FactoryFrm._MouseState._MouseState == MouseState.Dragging_Machine && FactoryFrm.gRoboxFram._CurrentMachine != null)
            {
                // Here the manipulator transformation is T_World * inverse(InitialTransformation),
                // and the machine receives that product times the _brManipulator transformation.
                FactoryFrm.gRoboxFram.KinematicMachine_AccordTo_ObjectManipulator(FactoryFrm.gRoboxFram._CurrentMachine, FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation * FactoryFrm.gRoboxFram._brManipulator.Transformation);
            }
            else {
                // These steps repeat those of the relative Set: single-entry lists, a copied
                // before matrix, Apply, after matrices read back, then either a new command or a
                // direct write.
                if (FactoryFrm.gRoboxFram._Editing == true)
                {
                    FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Clear();
                    FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Clear();

                    FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Add(_SelectedBlockRefernce);
                    Transformation tf = new Transformation(); tf.Matrix = _SelectedBlockRefernce.Transformation.Matrix;
                    FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Add(tf);

                    List<Transformation> aft = new List<Transformation>();
                    FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Apply();

                    foreach (BlockReference Br in FactoryFrm.gRoboxFram._ListObjectManipulator_Br)
                    {
                        Transformation tff = new Transformation(); tff.Matrix = Br.Transformation.Matrix;
                        aft.Add(tff);
                    }

                    if (FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Count > 0 && FactoryFrm.gRoboxFram._CurrentCommand == null)
                    {
                        ObjectManipulatorCommand command = new ObjectManipulatorCommand(FactoryFrm.gRoboxFram, FactoryFrm.gRoboxFram._ListObjectManipulator_Br, FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation, aft);
                    }
                    else if (FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Count > 0)
                    {
                        int i = 0;
                        foreach (BlockReference Br in FactoryFrm.gRoboxFram._ListObjectManipulator_Br)
                        {
                            Br.Transformation.Matrix = aft[i].Matrix;
                            i++;
                        }

                    }
                    // Ends the edit session, so a later Set without a new session only moves the
                    // manipulator.
                    FactoryFrm.gRoboxFram._Editing = false;
                }
            }

            // As after the relative Set, the home offset follows the placement that Apply gave.
            if (_SelectedBlockRefernce is CAxis.CAxis)
            {
                CAxis.CAxis cAxis = (CAxis.CAxis)_SelectedBlockRefernce;
                cAxis.UpdateHomeOffsetPQ();
            }
           
            // ShowData multiplies the manipulator transformation by InitialTransformation, which
            // cancels the inverse applied above, so the world pose it reads is T_World itself.
            ShowData(FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation);
        }

        /// <summary>
        /// Commits the pending manipulator transformation and ends the edit session.
        /// </summary>
        private void simpleButton_OK_Click(object sender, EventArgs e)
        {
            // Apply writes the pending manipulator pose into the manipulated entities. Unlike the
            // Set handlers, this creates no undo command.
            FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Apply();
            FactoryFrm.gRoboxFram._Editing = false;
        }

        private void simpleButton_Cancel_Click(object sender, EventArgs e)
        {
            // Unlike OK, this leaves _Editing unchanged.
            FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Cancel();
        }
     
     
        /// <summary>
        /// Zeroing these fields and then pressing the relative Set gives Initial * identity *
        /// inverse(Initial), which is the identity. That returns the manipulator to its starting
        /// frame.
        /// </summary>
        private void simpleButton_HomeLocal_Click(object sender, EventArgs e)
        {
            Trans_x.Text = "0";
            Trans_y.Text = "0";
            Trans_z.Text = "0";
            Rotate_x.Text = "0";
            Rotate_y.Text = "0";
            Rotate_z.Text = "0";
        }

        /// <summary>
        /// Resets only the world translation fields. The rotation fields are left unchanged, and
        /// nothing moves until Set is pressed.
        /// </summary>
        private void simpleButton_HomeWorld_Click(object sender, EventArgs e)
        {
            World_Trans_x.Text = "0";
            World_Trans_y.Text = "0";
            World_Trans_z.Text = "0";

        }

        /// <summary>
        /// Resets only the world rotation fields and keeps the translation fields.
        /// </summary>
        private void simpleButton_HomeWorldPOS_Click(object sender, EventArgs e)
        {
            World_Rotate_x.Text = "0";
            World_Rotate_y.Text = "0";
            World_Rotate_z.Text = "0";
         
        }


        //M  Compass
        private void Btn_Middle_Click(object sender, EventArgs e)
        {
            //Get Compass Visible
            List<int> list_Com_i = new List<int>();
            // Indices are gathered in list order, so the first visible markers are the ones with
            // the lowest indices.
            int i = 0;
            foreach (BlockReference value in FactoryFrm.gRoboxFram._ListCompass_Coor)
            {
                if (value.Visible)
                {
                    list_Com_i.Add(i);
                }
                i++;
            }

            // Fewer than two visible markers shows a message and changes nothing.
            if (list_Com_i.Count < 2)
            {
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ER_Factory.Properties.Resources.Two_Compass_NeedVisible;
                areYouSureFrm1.ShowDialog();
                return;

            }

            // Only the first two visible markers are used, and a third visible marker is ignored.
            int m1 = list_Com_i[0];
            int m2 = list_Com_i[1];

            BlockReference block1 = FactoryFrm.gRoboxFram._ListCompass_Coor[m1];
            BlockReference block2 = FactoryFrm.gRoboxFram._ListCompass_Coor[m2];

            // Column 3 of the 4x4 matrix holds the position, so each marker is reduced to a point
            // and its rotation is ignored.
            Point3D pt1 = new Point3D(block1.Transformation.Matrix[0,3], block1.Transformation.Matrix[1, 3], block1.Transformation.Matrix[2, 3]);
            Point3D pt2 = new Point3D(block2.Transformation.Matrix[0, 3], block2.Transformation.Matrix[1, 3], block2.Transformation.Matrix[2, 3]);

            // Only the translation column of the forecast point is written, so its orientation
            // stays unchanged.
            Point3D ptt = (pt1 + pt2) / 2;

            // For example, markers at (0,0,0) and (2,4,6) put the forecast point at (1,2,3).
            FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[0, 3] = ptt.X;
            FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[1, 3] = ptt.Y;
            FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[2, 3] = ptt.Z;
            // Regenerates the scene entities after the forecast point's matrix is edited in place.
            FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();
        }

        //C Compass
        private void Btn_Center_Click(object sender, EventArgs e)
        {
            // The try spans the whole computation, so an EyeshotException raised inside is shown
            // as a message instead of leaving the click handler.
            try
            {
                //Get Compass Visible
                List<int> list_Com_i = new List<int>();
                int i = 0;
                foreach (BlockReference value in FactoryFrm.gRoboxFram._ListCompass_Coor)
                {
                    if (value.Visible)
                    {
                        list_Com_i.Add(i);
                    }
                    i++;
                }


                // Three visible markers are needed. With fewer, a message is shown and the
                // forecast point stays where it is.
                if (list_Com_i.Count < 3)
                {
                    AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                    areYouSureFrm1.Content = ER_Factory.Properties.Resources.Three_Compass_NeedVisible;
                    areYouSureFrm1.ShowDialog();
                    return;
                }


                // The first three visible markers in list order are used.
                int m1 = list_Com_i[0];
                int m2 = list_Com_i[1];
                int m3 = list_Com_i[2];

                BlockReference block1 = FactoryFrm.gRoboxFram._ListCompass_Coor[m1];
                BlockReference block2 = FactoryFrm.gRoboxFram._ListCompass_Coor[m2];
                BlockReference block3 = FactoryFrm.gRoboxFram._ListCompass_Coor[m3];

                Point3D pt1 = new Point3D(block1.Transformation.Matrix[0, 3], block1.Transformation.Matrix[1, 3], block1.Transformation.Matrix[2, 3]);
                Point3D pt2 = new Point3D(block2.Transformation.Matrix[0, 3], block2.Transformation.Matrix[1, 3], block2.Transformation.Matrix[2, 3]);
                Point3D pt3 = new Point3D(block3.Transformation.Matrix[0, 3], block3.Transformation.Matrix[1, 3], block3.Transformation.Matrix[2, 3]);

                // Matching points cannot define a circle, so they are rejected before the
                // collinear test.
                if (pt1.Equals(pt2) || pt1.Equals(pt3) || pt3.Equals(pt2))
                {
                    AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                    areYouSureFrm1.Content = ER_Factory.Properties.Resources.Two_Point_Same;
                    areYouSureFrm1.ShowDialog();
                    return;
                }

                // Both vectors start at pt1, so comparing their directions compares the other two
                // points as seen from pt1.
                Vector3D v1 = new Vector3D(pt1, pt2);
                Vector3D v2 = new Vector3D(pt1, pt3);

                // Coincident or opposite vectors from pt1 mean the three points lie on one line,
                // which has no circle through it.
                if (Vector3D.AreCoincident(v1, v2) || Vector3D.AreOpposite(v1, v2))
                {
                    AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                    areYouSureFrm1.Content = ER_Factory.Properties.Resources.Three_Point_OnLine;
                    areYouSureFrm1.ShowDialog();
                    return;
                }

                //Circle
                Circle circle = new Circle(pt1, pt2, pt3);
                // Example: pt1 = (0,0,0), pt2 = (2,0,0) and pt3 = (0,2,0) give a centre of (1,1,0)
                // and a radius of about 1.414.
                Point3D ptt = circle.Center;

                // As with the midpoint, only the translation column is written, so the forecast
                // point keeps its orientation.
                FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[0, 3] = ptt.X;
                FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[1, 3] = ptt.Y;
                FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix[2, 3] = ptt.Z;
                FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();

            }
            catch (EyeshotException ex)
            {
                // Only the exception message is shown here, while Btn_CXY_Click shows the full
                // exception text.
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ex.Message;
                areYouSureFrm1.ShowDialog();
            }
        }
        //ChBx1
        private void Check_Show1_CheckedChanged(object sender, EventArgs e)
        {
            // The three checkboxes map to indices 0, 1 and 2 of _ListCompass_Coor, so that list
            // must hold at least three markers.
            FactoryFrm.gRoboxFram._ListCompass_Coor[0].Visible = Check_Show1.Checked;
            // Refreshes all three position displays, not only this marker's.
            CompassData_Update();
        }

        private void Check_Show2_CheckedChanged(object sender, EventArgs e)
        {
            // Each checkbox changes only Visible, which is the flag the marker buttons use to pick
            // their points.
            FactoryFrm.gRoboxFram._ListCompass_Coor[1].Visible = Check_Show2.Checked;
            CompassData_Update();
        }

        private void Check_Show3_CheckedChanged(object sender, EventArgs e)
        {
            FactoryFrm.gRoboxFram._ListCompass_Coor[2].Visible = Check_Show3.Checked;
            CompassData_Update();
        }

        /// <summary>
        /// Adds a dimension between the first two visible markers and shows their offset as second
        /// minus first. For example, (1,2,3) and (4,6,3) show X = 3, Y = 4, Z = 0.
        /// </summary>
        private void Btn_Dimension_Click(object sender, EventArgs e)
        {
            //Get Compass Visible
            List<int> list_Com_i = new List<int>();
            int i = 0;
            foreach (BlockReference value in FactoryFrm.gRoboxFram._ListCompass_Coor)
            {
                if (value.Visible)
                {
                    list_Com_i.Add(i);
                }
                i++;
            }

            // With fewer than two visible markers no dimension is added, and the label keeps its
            // previous text.
            if (list_Com_i.Count < 2)
            {
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ER_Factory.Properties.Resources.Two_Compass_NeedVisible;
                areYouSureFrm1.ShowDialog();
                return;

            }

            int m1 = list_Com_i[0];
            int m2 = list_Com_i[1];

            BlockReference block1 = FactoryFrm.gRoboxFram._ListCompass_Coor[m1];
            BlockReference block2 = FactoryFrm.gRoboxFram._ListCompass_Coor[m2];
            // Add_Dimension receives the full transformations, while the label below uses only
            // their translation columns.
            FactoryFrm.gRoboxFram.Add_Dimension(block1.Transformation, block2.Transformation);

            // The offset is the second marker minus the first on each axis, not a straight-line
            // length, so any of X, Y and Z can be negative.
            label_Distance.Text = string.Format("X = {0},Y = {1},  Z = {2}", (block2.Transformation.Matrix[0, 3] - block1.Transformation.Matrix[0, 3]).ToString("0.0000"), (block2.Transformation.Matrix[1, 3] - block1.Transformation.Matrix[1, 3]).ToString("0.0000"), (block2.Transformation.Matrix[2, 3] - block1.Transformation.Matrix[2, 3]).ToString("0.0000"));
        }

        /// <summary>
        /// Copies the pose of the chosen reference into the world fields. "Please select " (with
        /// its trailing space) uses the forecast track point. Any other text, as when ShowData
        /// clears the picker, leaves the fields as they are.
        /// </summary>
        private void Comb_Compass_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Six slots, filled by KinematicsXYZ as in ShowData: the translation, then three
            // angles.
            double[] pos_cur = new double[6];
            // The match is on the text, so the item strings in the designer must stay exactly as
            // written here.
            switch (Comb_Compass.Text)
            {
                case "Please select " :
                    // The forecast track point can serve as a reference like the markers, so a
                    // pose placed by the midpoint, centre or frame button can be copied into the
                    // world fields.
                    CRobotMath.KinematicsXYZ(FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix, pos_cur);
                    break;
                case "Compass1":
                    CRobotMath.KinematicsXYZ(FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix, pos_cur);
                    break;
                case "Compass2":
                    CRobotMath.KinematicsXYZ(FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix, pos_cur);
                    break;
                case "Compass3":
                    CRobotMath.KinematicsXYZ(FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix, pos_cur);
                    break;
                default:
                    return;
            }

            // The two checkboxes decide separately whether the position fields, the angle fields,
            // or both are overwritten.
            if (checkEdit_GetXYZ.Checked == true)
            {
                World_Trans_x.Text = pos_cur[0].ToString("0.0000");
                World_Trans_y.Text = pos_cur[1].ToString("0.0000");
                World_Trans_z.Text = pos_cur[2].ToString("0.0000");
            }
            if (checkEdit_GetABC.Checked == true)
            {
                World_Rotate_x.Text = pos_cur[3].ToString("0.0000");
                World_Rotate_y.Text = pos_cur[4].ToString("0.0000");
                World_Rotate_z.Text = pos_cur[5].ToString("0.0000");
            }
        }

        /// <summary>
        /// Builds a frame from the first three visible markers: the origin is at pt1, X points
        /// toward pt2, Z is normal to the plane of the three points, and the whole frame is written
        /// to the forecast point.
        /// </summary>
        private void Btn_CXY_Click(object sender, EventArgs e)
        {
            //Get Compass Visible
            List<int> list_Com_i = new List<int>();
            int i = 0;
            foreach (BlockReference value in FactoryFrm.gRoboxFram._ListCompass_Coor)
            {
                if (value.Visible)
                {
                    list_Com_i.Add(i);
                }
                i++;
            }


            // As with the centre button, fewer than three visible markers shows a message and
            // leaves the forecast point's pose unchanged.
            if (list_Com_i.Count < 3)
            {
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ER_Factory.Properties.Resources.Three_Compass_NeedVisible;
                areYouSureFrm1.ShowDialog();
                return;
            }


            int m1 = list_Com_i[0];
            int m2 = list_Com_i[1];
            int m3 = list_Com_i[2];

            BlockReference block1 = FactoryFrm.gRoboxFram._ListCompass_Coor[m1];
            BlockReference block2 = FactoryFrm.gRoboxFram._ListCompass_Coor[m2];
            BlockReference block3 = FactoryFrm.gRoboxFram._ListCompass_Coor[m3];

            // The points are read outside the try, so the EyeshotException handler covers only the
            // checks and the frame building below.
            Point3D pt1 = new Point3D(block1.Transformation.Matrix[0, 3], block1.Transformation.Matrix[1, 3], block1.Transformation.Matrix[2, 3]);
            Point3D pt2 = new Point3D(block2.Transformation.Matrix[0, 3], block2.Transformation.Matrix[1, 3], block2.Transformation.Matrix[2, 3]);
            Point3D pt3 = new Point3D(block3.Transformation.Matrix[0, 3], block3.Transformation.Matrix[1, 3], block3.Transformation.Matrix[2, 3]);

            try
            {
                // Equal points would make vx or vy a zero vector, which cannot be normalised into
                // an axis.
                if (pt1.Equals(pt2) || pt1.Equals(pt3) || pt3.Equals(pt2))
                {
                    AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                    areYouSureFrm1.Content = ER_Factory.Properties.Resources.Two_Point_Same;
                    areYouSureFrm1.ShowDialog();
                    return;
                }

                Vector3D v1 = new Vector3D(pt1, pt2);
                Vector3D v2 = new Vector3D(pt1, pt3);

                // A collinear third point would make the cross product below zero, leaving no Z
                // direction.
                if (Vector3D.AreCoincident(v1, v2) || Vector3D.AreOpposite(v1, v2))
                {
                    AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                    areYouSureFrm1.Content = ER_Factory.Properties.Resources.Three_Point_OnLine;
                    areYouSureFrm1.ShowDialog();
                    return;
                }

                //Circle
                Circle circle = new Circle(pt1, pt2, pt3);
                Vector3D vx = new Vector3D(pt1, pt2);
                Vector3D vy = new Vector3D(pt1, pt3);
                // Both vectors are made unit length before the cross products, so the rebuilt vy,
                // a cross of two perpendicular unit vectors, is also unit length.
                vx.Normalize(); vy.Normalize();
                // vx and vy are not perpendicular in general, so Z is their normalised cross
                // product. For example, pt1 = (0,0,0), pt2 = (2,0,0) and pt3 = (1,1,0) give vx =
                // (1,0,0), vy = (0.707,0.707,0) and vz = (0,0,1).
                Vector3D vz = Vector3D.Cross(vx, vy);
                vz.Normalize();
                // Y is rebuilt as Z cross X so that the three axes are at right angles. In the
                // example above, vy becomes (0,1,0).
                vy = Vector3D.Cross(vz, vx);
                // The frame takes pt1 as its origin and vx, vy and vz as its axes. In the example
                // above, this gives the identity rotation with origin (0,0,0).
                Transformation T_New = new Transformation(pt1, vx, vy, vz);
                // Unlike the midpoint and centre buttons, this replaces the whole matrix, so the
                // forecast point also takes the new orientation.
                FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix = T_New.Matrix;
                FactoryFrm.gRoboxFram.viewportLayout1.Entities.Regen();
            }
            catch (EyeshotException ex)
            {
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ex.ToString();
                areYouSureFrm1.ShowDialog();
            }
        }

        /// <summary>
        /// Shows only the positions of all three markers, whether or not they are visible. It needs
        /// indices 0 to 2 to exist.
        /// </summary>
        private void CompassData_Update()
        {
            // Column 3 of each matrix is the position, and the rotation part is not shown.
            Compass1_x.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[0,3].ToString("0.0000");
            Compass1_y.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[1, 3].ToString("0.0000");
            Compass1_z.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix[2, 3].ToString("0.0000");

            Compass2_x.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[0, 3].ToString("0.0000");
            Compass2_y.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[1, 3].ToString("0.0000");
            Compass2_z.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix[2, 3].ToString("0.0000");

            Compass3_x.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[0, 3].ToString("0.0000");
            Compass3_y.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[1, 3].ToString("0.0000");
            Compass3_z.Text = FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix[2, 3].ToString("0.0000");
        }

        private void simpleButton_GetCompass_Click(object sender, EventArgs e)
        {
            // The current manipulator pose can only be captured while the manipulator is
            // displayed. Otherwise a message is shown.
            if (FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Visible == true)
            {
                Transformation T_Target = new Transformation();
                T_Target.Identity();
                // The same product as ShowData's world pose, so a marker lands exactly where the
                // world fields say.
                T_Target = FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.Transformation * FactoryFrm.gRoboxFram.viewportLayout1.ObjectManipulator.InitialTransformation;
                switch (comboBoxEdit_MousePick_Compass.SelectedIndex)
                {
                    // Index 0 and any unmatched index target the forecast track point. Indices 1
                    // to 3 target markers 0 to 2.
                    case 0:
                        FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix = T_Target.Matrix;
                        break;
                    case 1:
                        FactoryFrm.gRoboxFram._ListCompass_Coor[0].Transformation.Matrix = T_Target.Matrix;
                        break;
                    case 2:
                        FactoryFrm.gRoboxFram._ListCompass_Coor[1].Transformation.Matrix = T_Target.Matrix;
                        break;
                    case 3:
                        FactoryFrm.gRoboxFram._ListCompass_Coor[2].Transformation.Matrix = T_Target.Matrix;
                        break;
                    default:
                        FactoryFrm.gRoboxFram._TrackPt_Forecast.Transformation.Matrix = T_Target.Matrix;
                        break;

                }
            }
            else
            {
                // While the manipulator is hidden, no target is changed.
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ER_Factory.Properties.Resources.Display_Manipolator;
                areYouSureFrm1.ShowDialog();
            }
        }

        /// <summary>
        /// Shows the pose of the second visible marker as seen from the first one's frame, as
        /// inverse(t1) * t2. Two markers with equal matrices give all zeros.
        /// </summary>
        private void Btn_Ref_XYZ_Click(object sender, EventArgs e)
        {
            //Get Compass Visible
            List<int> list_Com_i = new List<int>();
            int i = 0;
            foreach (BlockReference value in FactoryFrm.gRoboxFram._ListCompass_Coor)
            {
                if (value.Visible)
                {
                    list_Com_i.Add(i);
                }
                i++;
            }

            // Fewer than two visible markers shows a message and no pose is computed.
            if (list_Com_i.Count < 2)
            {
                AreYouSureFrm areYouSureFrm1 = new AreYouSureFrm(true);
                areYouSureFrm1.Content = ER_Factory.Properties.Resources.Two_Compass_NeedVisible;
                areYouSureFrm1.ShowDialog();
                return;

            }

            // As with the dimension button, only the first two visible markers take part.
            int m1 = list_Com_i[0];
            int m2 = list_Com_i[1];

            BlockReference block1 = FactoryFrm.gRoboxFram._ListCompass_Coor[m1];
            BlockReference block2 = FactoryFrm.gRoboxFram._ListCompass_Coor[m2];

            Transformation t1 = new Transformation();
            Transformation t2 = new Transformation();

            t1.Matrix = block1.Transformation.Matrix;
            t2.Matrix = block2.Transformation.Matrix;

            // Inverting t1 first makes Tre = inverse(t1) * t2, which expresses the second marker's
            // frame in the first one's.
            t1.Invert();
            Transformation Tre = new Transformation();
            Tre = t1 * t2;

            // Six slots as in ShowData: X, Y and Z, then A, B and C.
            double[] xyz = new double[6];
            // Rotation Matrix TO XYZ
            CRobotMath.KinematicsXYZ(Tre.Matrix, xyz);
            // Each value is formatted to four decimals in the current culture, in the same slot
            // order.
            label_RefXYZ.Text = string.Format("X={0},Y={1},Z={2},A={3},B={4},C={5} ", xyz[0].ToString("0.0000"), xyz[1].ToString("0.0000"), xyz[2].ToString("0.0000"), xyz[3].ToString("0.0000"), xyz[4].ToString("0.0000"), xyz[5].ToString("0.0000"));


        }

        /// <summary>
        /// Form disposal: when disposing, the components container is disposed first, and then the
        /// base class releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three groups and their controls and wires the handlers. The groups are added
        /// as groupCompass, group_Absolute, then group_Relative. WinForms docks the last added
        /// control first, so group_Relative sits at the top, group_Absolute below it, and
        /// groupCompass fills the rest, matching their locations 0, 106 and 281. It also wires
        /// FormClosing, so the close button only hides the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.groupCompass = new DevExpress.XtraEditors.GroupControl();
            this.label_RefXYZ = new System.Windows.Forms.Label();
            this.Btn_Ref_XYZ = new DevExpress.XtraEditors.SimpleButton();
            this.label_Distance = new System.Windows.Forms.Label();
            this.simpleButton_GetCompass = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEdit_MousePick_Compass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.Compass3_z = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.Compass3_y = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.Compass3_x = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.Compass2_z = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.Compass2_y = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.Compass2_x = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.Compass1_z = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.Compass1_y = new DevExpress.XtraEditors.SpinEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.Compass1_x = new DevExpress.XtraEditors.SpinEdit();
            this.Btn_CXY = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Dimension = new DevExpress.XtraEditors.SimpleButton();
            this.Check_Show3 = new DevExpress.XtraEditors.CheckEdit();
            this.Check_Show2 = new DevExpress.XtraEditors.CheckEdit();
            this.Check_Show1 = new DevExpress.XtraEditors.CheckEdit();
            this.Btn_Center = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Middle = new DevExpress.XtraEditors.SimpleButton();
            this.group_Absolute = new DevExpress.XtraEditors.GroupControl();
            this.checkEdit_GetABC = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit_GetXYZ = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton_HomeWorldPOS = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl_Reference = new DevExpress.XtraEditors.LabelControl();
            this.Comb_Compass = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButton_HomeWorld = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton_SetWorld = new DevExpress.XtraEditors.SimpleButton();
            this.label_cw = new DevExpress.XtraEditors.LabelControl();
            this.World_Rotate_z = new DevExpress.XtraEditors.SpinEdit();
            this.label_bw = new DevExpress.XtraEditors.LabelControl();
            this.World_Rotate_y = new DevExpress.XtraEditors.SpinEdit();
            this.label_aw = new DevExpress.XtraEditors.LabelControl();
            this.World_Rotate_x = new DevExpress.XtraEditors.SpinEdit();
            this.label_zw = new DevExpress.XtraEditors.LabelControl();
            this.World_Trans_z = new DevExpress.XtraEditors.SpinEdit();
            this.label_yw = new DevExpress.XtraEditors.LabelControl();
            this.World_Trans_y = new DevExpress.XtraEditors.SpinEdit();
            this.label_xw = new DevExpress.XtraEditors.LabelControl();
            this.World_Trans_x = new DevExpress.XtraEditors.SpinEdit();
            this.group_Relative = new DevExpress.XtraEditors.GroupControl();
            this.simpleButton_HomeLocal = new DevExpress.XtraEditors.SimpleButton();
            this.label_c = new DevExpress.XtraEditors.LabelControl();
            this.simpleButton_SetLocal = new DevExpress.XtraEditors.SimpleButton();
            this.Rotate_z = new DevExpress.XtraEditors.SpinEdit();
            this.label_b = new DevExpress.XtraEditors.LabelControl();
            this.Rotate_y = new DevExpress.XtraEditors.SpinEdit();
            this.label_a = new DevExpress.XtraEditors.LabelControl();
            this.Rotate_x = new DevExpress.XtraEditors.SpinEdit();
            this.label_z = new DevExpress.XtraEditors.LabelControl();
            this.Trans_z = new DevExpress.XtraEditors.SpinEdit();
            this.label_y = new DevExpress.XtraEditors.LabelControl();
            this.Trans_y = new DevExpress.XtraEditors.SpinEdit();
            this.label_x = new DevExpress.XtraEditors.LabelControl();
            this.Trans_x = new DevExpress.XtraEditors.SpinEdit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCompass)).BeginInit();
            this.groupCompass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_MousePick_Compass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show3.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Absolute)).BeginInit();
            this.group_Absolute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_GetABC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_GetXYZ.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comb_Compass.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Relative)).BeginInit();
            this.group_Relative.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_x.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_z.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_y.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_x.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // groupCompass
            // 
            this.groupCompass.Controls.Add(this.label_RefXYZ);
            this.groupCompass.Controls.Add(this.Btn_Ref_XYZ);
            this.groupCompass.Controls.Add(this.label_Distance);
            this.groupCompass.Controls.Add(this.simpleButton_GetCompass);
            this.groupCompass.Controls.Add(this.comboBoxEdit_MousePick_Compass);
            this.groupCompass.Controls.Add(this.labelControl8);
            this.groupCompass.Controls.Add(this.Compass3_z);
            this.groupCompass.Controls.Add(this.labelControl9);
            this.groupCompass.Controls.Add(this.Compass3_y);
            this.groupCompass.Controls.Add(this.labelControl10);
            this.groupCompass.Controls.Add(this.Compass3_x);
            this.groupCompass.Controls.Add(this.labelControl5);
            this.groupCompass.Controls.Add(this.Compass2_z);
            this.groupCompass.Controls.Add(this.labelControl6);
            this.groupCompass.Controls.Add(this.Compass2_y);
            this.groupCompass.Controls.Add(this.labelControl7);
            this.groupCompass.Controls.Add(this.Compass2_x);
            this.groupCompass.Controls.Add(this.labelControl2);
            this.groupCompass.Controls.Add(this.Compass1_z);
            this.groupCompass.Controls.Add(this.labelControl3);
            this.groupCompass.Controls.Add(this.Compass1_y);
            this.groupCompass.Controls.Add(this.labelControl4);
            this.groupCompass.Controls.Add(this.Compass1_x);
            this.groupCompass.Controls.Add(this.Btn_CXY);
            this.groupCompass.Controls.Add(this.Btn_Dimension);
            this.groupCompass.Controls.Add(this.Check_Show3);
            this.groupCompass.Controls.Add(this.Check_Show2);
            this.groupCompass.Controls.Add(this.Check_Show1);
            this.groupCompass.Controls.Add(this.Btn_Center);
            this.groupCompass.Controls.Add(this.Btn_Middle);
            this.groupCompass.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupCompass.Location = new System.Drawing.Point(0, 281);
            this.groupCompass.Name = "groupCompass";
            this.groupCompass.Size = new System.Drawing.Size(316, 393);
            this.groupCompass.TabIndex = 15;
            // 
            // label_RefXYZ
            // 
            this.label_RefXYZ.Location = new System.Drawing.Point(103, 297);
            this.label_RefXYZ.Name = "label_RefXYZ";
            this.label_RefXYZ.Size = new System.Drawing.Size(202, 87);
            this.label_RefXYZ.TabIndex = 48;
            this.label_RefXYZ.UseCompatibleTextRendering = true;
            // 
            // Btn_Ref_XYZ
            // 
            this.Btn_Ref_XYZ.Location = new System.Drawing.Point(25, 290);
            this.Btn_Ref_XYZ.Name = "Btn_Ref_XYZ";
            this.Btn_Ref_XYZ.Size = new System.Drawing.Size(77, 28);
            this.Btn_Ref_XYZ.TabIndex = 47;
            this.Btn_Ref_XYZ.Click += new System.EventHandler(this.Btn_Ref_XYZ_Click);
            // 
            // label_Distance
            // 
            this.label_Distance.AutoSize = true;
            this.label_Distance.Location = new System.Drawing.Point(103, 265);
            this.label_Distance.Name = "label_Distance";
            this.label_Distance.Size = new System.Drawing.Size(99, 14);
            this.label_Distance.TabIndex = 46;
            // 
            // simpleButton_GetCompass
            // 
            this.simpleButton_GetCompass.Location = new System.Drawing.Point(5, 27);
            this.simpleButton_GetCompass.Name = "simpleButton_GetCompass";
            this.simpleButton_GetCompass.Size = new System.Drawing.Size(97, 23);
            this.simpleButton_GetCompass.TabIndex = 45;
            this.simpleButton_GetCompass.Click += new System.EventHandler(this.simpleButton_GetCompass_Click);
            // 
            // comboBoxEdit_MousePick_Compass
            // 
            this.comboBoxEdit_MousePick_Compass.EditValue = "Please select ";
            this.comboBoxEdit_MousePick_Compass.Location = new System.Drawing.Point(124, 30);
            this.comboBoxEdit_MousePick_Compass.Name = "comboBoxEdit_MousePick_Compass";
            this.comboBoxEdit_MousePick_Compass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEdit_MousePick_Compass.Properties.Items.AddRange(new object[] {
            "Please select ",
            "Compass1",
            "Compass2",
            "Compass3"});
            this.comboBoxEdit_MousePick_Compass.Size = new System.Drawing.Size(180, 20);
            this.comboBoxEdit_MousePick_Compass.TabIndex = 44;
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(213, 207);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(11, 14);
            this.labelControl8.TabIndex = 43;
            // 
            // Compass3_z
            // 
            this.Compass3_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass3_z.Location = new System.Drawing.Point(227, 201);
            this.Compass3_z.Name = "Compass3_z";
            this.Compass3_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass3_z.Size = new System.Drawing.Size(78, 20);
            this.Compass3_z.TabIndex = 42;
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(107, 207);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(12, 14);
            this.labelControl9.TabIndex = 41;
            // 
            // Compass3_y
            // 
            this.Compass3_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass3_y.Location = new System.Drawing.Point(124, 201);
            this.Compass3_y.Name = "Compass3_y";
            this.Compass3_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass3_y.Size = new System.Drawing.Size(78, 20);
            this.Compass3_y.TabIndex = 40;
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(5, 207);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(11, 14);
            this.labelControl10.TabIndex = 39;
            // 
            // Compass3_x
            // 
            this.Compass3_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass3_x.Location = new System.Drawing.Point(22, 201);
            this.Compass3_x.Name = "Compass3_x";
            this.Compass3_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass3_x.Size = new System.Drawing.Size(78, 20);
            this.Compass3_x.TabIndex = 38;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(213, 147);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(11, 14);
            this.labelControl5.TabIndex = 37;
            // 
            // Compass2_z
            // 
            this.Compass2_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass2_z.Location = new System.Drawing.Point(227, 141);
            this.Compass2_z.Name = "Compass2_z";
            this.Compass2_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass2_z.Size = new System.Drawing.Size(78, 20);
            this.Compass2_z.TabIndex = 36;
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(107, 147);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(12, 14);
            this.labelControl6.TabIndex = 35;
            // 
            // Compass2_y
            // 
            this.Compass2_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass2_y.Location = new System.Drawing.Point(124, 141);
            this.Compass2_y.Name = "Compass2_y";
            this.Compass2_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass2_y.Size = new System.Drawing.Size(78, 20);
            this.Compass2_y.TabIndex = 34;
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(5, 147);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(11, 14);
            this.labelControl7.TabIndex = 33;
            // 
            // Compass2_x
            // 
            this.Compass2_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass2_x.Location = new System.Drawing.Point(22, 141);
            this.Compass2_x.Name = "Compass2_x";
            this.Compass2_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass2_x.Size = new System.Drawing.Size(78, 20);
            this.Compass2_x.TabIndex = 32;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(213, 87);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(11, 14);
            this.labelControl2.TabIndex = 31;
            // 
            // Compass1_z
            // 
            this.Compass1_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass1_z.Location = new System.Drawing.Point(227, 81);
            this.Compass1_z.Name = "Compass1_z";
            this.Compass1_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass1_z.Size = new System.Drawing.Size(78, 20);
            this.Compass1_z.TabIndex = 30;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(107, 87);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(12, 14);
            this.labelControl3.TabIndex = 29;
            // 
            // Compass1_y
            // 
            this.Compass1_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass1_y.Location = new System.Drawing.Point(124, 81);
            this.Compass1_y.Name = "Compass1_y";
            this.Compass1_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass1_y.Size = new System.Drawing.Size(78, 20);
            this.Compass1_y.TabIndex = 28;
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(5, 87);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(11, 14);
            this.labelControl4.TabIndex = 27;
            // 
            // Compass1_x
            // 
            this.Compass1_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Compass1_x.Location = new System.Drawing.Point(22, 81);
            this.Compass1_x.Name = "Compass1_x";
            this.Compass1_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Compass1_x.Size = new System.Drawing.Size(78, 20);
            this.Compass1_x.TabIndex = 26;
            // 
            // Btn_CXY
            // 
            this.Btn_CXY.Location = new System.Drawing.Point(226, 229);
            this.Btn_CXY.Name = "Btn_CXY";
            this.Btn_CXY.Size = new System.Drawing.Size(78, 23);
            this.Btn_CXY.TabIndex = 24;
            this.Btn_CXY.Click += new System.EventHandler(this.Btn_CXY_Click);
            // 
            // Btn_Dimension
            // 
            this.Btn_Dimension.Location = new System.Drawing.Point(25, 258);
            this.Btn_Dimension.Name = "Btn_Dimension";
            this.Btn_Dimension.Size = new System.Drawing.Size(77, 28);
            this.Btn_Dimension.TabIndex = 23;
            this.Btn_Dimension.Click += new System.EventHandler(this.Btn_Dimension_Click);
            // 
            // Check_Show3
            // 
            this.Check_Show3.Location = new System.Drawing.Point(5, 176);
            this.Check_Show3.Name = "Check_Show3";
            this.Check_Show3.Size = new System.Drawing.Size(126, 19);
            this.Check_Show3.TabIndex = 21;
            this.Check_Show3.CheckedChanged += new System.EventHandler(this.Check_Show3_CheckedChanged);
            // 
            // Check_Show2
            // 
            this.Check_Show2.Location = new System.Drawing.Point(5, 116);
            this.Check_Show2.Name = "Check_Show2";
            this.Check_Show2.Size = new System.Drawing.Size(126, 19);
            this.Check_Show2.TabIndex = 20;
            this.Check_Show2.CheckedChanged += new System.EventHandler(this.Check_Show2_CheckedChanged);
            // 
            // Check_Show1
            // 
            this.Check_Show1.Location = new System.Drawing.Point(5, 56);
            this.Check_Show1.Name = "Check_Show1";
            this.Check_Show1.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.Check_Show1.Size = new System.Drawing.Size(126, 19);
            this.Check_Show1.TabIndex = 19;
            this.Check_Show1.CheckedChanged += new System.EventHandler(this.Check_Show1_CheckedChanged);
            // 
            // Btn_Center
            // 
            this.Btn_Center.Location = new System.Drawing.Point(124, 229);
            this.Btn_Center.Name = "Btn_Center";
            this.Btn_Center.Size = new System.Drawing.Size(78, 23);
            this.Btn_Center.TabIndex = 18;
            this.Btn_Center.Click += new System.EventHandler(this.Btn_Center_Click);
            // 
            // Btn_Middle
            // 
            this.Btn_Middle.Location = new System.Drawing.Point(22, 229);
            this.Btn_Middle.Name = "Btn_Middle";
            this.Btn_Middle.Size = new System.Drawing.Size(80, 23);
            this.Btn_Middle.TabIndex = 14;
            this.Btn_Middle.Click += new System.EventHandler(this.Btn_Middle_Click);
            // 
            // group_Absolute
            // 
            this.group_Absolute.Controls.Add(this.checkEdit_GetABC);
            this.group_Absolute.Controls.Add(this.checkEdit_GetXYZ);
            this.group_Absolute.Controls.Add(this.simpleButton_HomeWorldPOS);
            this.group_Absolute.Controls.Add(this.labelControl_Reference);
            this.group_Absolute.Controls.Add(this.Comb_Compass);
            this.group_Absolute.Controls.Add(this.simpleButton_HomeWorld);
            this.group_Absolute.Controls.Add(this.simpleButton_SetWorld);
            this.group_Absolute.Controls.Add(this.label_cw);
            this.group_Absolute.Controls.Add(this.World_Rotate_z);
            this.group_Absolute.Controls.Add(this.label_bw);
            this.group_Absolute.Controls.Add(this.World_Rotate_y);
            this.group_Absolute.Controls.Add(this.label_aw);
            this.group_Absolute.Controls.Add(this.World_Rotate_x);
            this.group_Absolute.Controls.Add(this.label_zw);
            this.group_Absolute.Controls.Add(this.World_Trans_z);
            this.group_Absolute.Controls.Add(this.label_yw);
            this.group_Absolute.Controls.Add(this.World_Trans_y);
            this.group_Absolute.Controls.Add(this.label_xw);
            this.group_Absolute.Controls.Add(this.World_Trans_x);
            this.group_Absolute.Dock = System.Windows.Forms.DockStyle.Top;
            this.group_Absolute.Location = new System.Drawing.Point(0, 106);
            this.group_Absolute.Name = "group_Absolute";
            this.group_Absolute.Size = new System.Drawing.Size(316, 175);
            this.group_Absolute.TabIndex = 13;
            // 
            // checkEdit_GetABC
            // 
            this.checkEdit_GetABC.Location = new System.Drawing.Point(226, 105);
            this.checkEdit_GetABC.Name = "checkEdit_GetABC";
            this.checkEdit_GetABC.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.checkEdit_GetABC.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_GetABC.TabIndex = 21;
            // 
            // checkEdit_GetXYZ
            // 
            this.checkEdit_GetXYZ.Location = new System.Drawing.Point(124, 106);
            this.checkEdit_GetXYZ.Name = "checkEdit_GetXYZ";
            this.checkEdit_GetXYZ.Properties.GlyphAlignment = DevExpress.Utils.HorzAlignment.Default;
            this.checkEdit_GetXYZ.Size = new System.Drawing.Size(78, 19);
            this.checkEdit_GetXYZ.TabIndex = 20;
            // 
            // simpleButton_HomeWorldPOS
            // 
            this.simpleButton_HomeWorldPOS.Location = new System.Drawing.Point(226, 130);
            this.simpleButton_HomeWorldPOS.Name = "simpleButton_HomeWorldPOS";
            this.simpleButton_HomeWorldPOS.Size = new System.Drawing.Size(78, 20);
            this.simpleButton_HomeWorldPOS.TabIndex = 17;
            this.simpleButton_HomeWorldPOS.Click += new System.EventHandler(this.simpleButton_HomeWorldPOS_Click);
            // 
            // labelControl_Reference
            // 
            this.labelControl_Reference.Location = new System.Drawing.Point(5, 83);
            this.labelControl_Reference.Name = "labelControl_Reference";
            this.labelControl_Reference.Size = new System.Drawing.Size(97, 14);
            this.labelControl_Reference.TabIndex = 16;
            // 
            // Comb_Compass
            // 
            this.Comb_Compass.Location = new System.Drawing.Point(124, 80);
            this.Comb_Compass.Name = "Comb_Compass";
            this.Comb_Compass.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Comb_Compass.Properties.Items.AddRange(new object[] {
            "Please select ",
            "Compass1",
            "Compass2",
            "Compass3"});
            this.Comb_Compass.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.Comb_Compass.Size = new System.Drawing.Size(180, 20);
            this.Comb_Compass.TabIndex = 15;
            this.Comb_Compass.SelectedIndexChanged += new System.EventHandler(this.Comb_Compass_SelectedIndexChanged);
            // 
            // simpleButton_HomeWorld
            // 
            this.simpleButton_HomeWorld.Location = new System.Drawing.Point(124, 130);
            this.simpleButton_HomeWorld.Name = "simpleButton_HomeWorld";
            this.simpleButton_HomeWorld.Size = new System.Drawing.Size(78, 20);
            this.simpleButton_HomeWorld.TabIndex = 13;
            this.simpleButton_HomeWorld.Click += new System.EventHandler(this.simpleButton_HomeWorld_Click);
            // 
            // simpleButton_SetWorld
            // 
            this.simpleButton_SetWorld.Location = new System.Drawing.Point(22, 130);
            this.simpleButton_SetWorld.Name = "simpleButton_SetWorld";
            this.simpleButton_SetWorld.Size = new System.Drawing.Size(78, 20);
            this.simpleButton_SetWorld.TabIndex = 5;
            this.simpleButton_SetWorld.Click += new System.EventHandler(this.simpleButton_SetWorld_Click);
            // 
            // label_cw
            // 
            this.label_cw.Location = new System.Drawing.Point(213, 57);
            this.label_cw.Name = "label_cw";
            this.label_cw.Size = new System.Drawing.Size(11, 14);
            this.label_cw.TabIndex = 11;
            // 
            // World_Rotate_z
            // 
            this.World_Rotate_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Rotate_z.Location = new System.Drawing.Point(227, 54);
            this.World_Rotate_z.Name = "World_Rotate_z";
            this.World_Rotate_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Rotate_z.Size = new System.Drawing.Size(78, 20);
            this.World_Rotate_z.TabIndex = 10;
            // 
            // label_bw
            // 
            this.label_bw.Location = new System.Drawing.Point(107, 57);
            this.label_bw.Name = "label_bw";
            this.label_bw.Size = new System.Drawing.Size(11, 14);
            this.label_bw.TabIndex = 9;
            // 
            // World_Rotate_y
            // 
            this.World_Rotate_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Rotate_y.Location = new System.Drawing.Point(124, 54);
            this.World_Rotate_y.Name = "World_Rotate_y";
            this.World_Rotate_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Rotate_y.Size = new System.Drawing.Size(78, 20);
            this.World_Rotate_y.TabIndex = 8;
            // 
            // label_aw
            // 
            this.label_aw.Location = new System.Drawing.Point(5, 57);
            this.label_aw.Name = "label_aw";
            this.label_aw.Size = new System.Drawing.Size(12, 14);
            this.label_aw.TabIndex = 7;
            // 
            // World_Rotate_x
            // 
            this.World_Rotate_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Rotate_x.Location = new System.Drawing.Point(22, 54);
            this.World_Rotate_x.Name = "World_Rotate_x";
            this.World_Rotate_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Rotate_x.Size = new System.Drawing.Size(78, 20);
            this.World_Rotate_x.TabIndex = 6;
            // 
            // label_zw
            // 
            this.label_zw.Location = new System.Drawing.Point(213, 34);
            this.label_zw.Name = "label_zw";
            this.label_zw.Size = new System.Drawing.Size(11, 14);
            this.label_zw.TabIndex = 5;
            // 
            // World_Trans_z
            // 
            this.World_Trans_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Trans_z.Location = new System.Drawing.Point(227, 28);
            this.World_Trans_z.Name = "World_Trans_z";
            this.World_Trans_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Trans_z.Size = new System.Drawing.Size(78, 20);
            this.World_Trans_z.TabIndex = 4;
            // 
            // label_yw
            // 
            this.label_yw.Location = new System.Drawing.Point(107, 34);
            this.label_yw.Name = "label_yw";
            this.label_yw.Size = new System.Drawing.Size(12, 14);
            this.label_yw.TabIndex = 3;
            // 
            // World_Trans_y
            // 
            this.World_Trans_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Trans_y.Location = new System.Drawing.Point(124, 28);
            this.World_Trans_y.Name = "World_Trans_y";
            this.World_Trans_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Trans_y.Size = new System.Drawing.Size(78, 20);
            this.World_Trans_y.TabIndex = 2;
            // 
            // label_xw
            // 
            this.label_xw.Location = new System.Drawing.Point(5, 34);
            this.label_xw.Name = "label_xw";
            this.label_xw.Size = new System.Drawing.Size(11, 14);
            this.label_xw.TabIndex = 1;
            // 
            // World_Trans_x
            // 
            this.World_Trans_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.World_Trans_x.Location = new System.Drawing.Point(22, 28);
            this.World_Trans_x.Name = "World_Trans_x";
            this.World_Trans_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.World_Trans_x.Size = new System.Drawing.Size(78, 20);
            this.World_Trans_x.TabIndex = 0;
            // 
            // group_Relative
            // 
            this.group_Relative.Controls.Add(this.simpleButton_HomeLocal);
            this.group_Relative.Controls.Add(this.label_c);
            this.group_Relative.Controls.Add(this.simpleButton_SetLocal);
            this.group_Relative.Controls.Add(this.Rotate_z);
            this.group_Relative.Controls.Add(this.label_b);
            this.group_Relative.Controls.Add(this.Rotate_y);
            this.group_Relative.Controls.Add(this.label_a);
            this.group_Relative.Controls.Add(this.Rotate_x);
            this.group_Relative.Controls.Add(this.label_z);
            this.group_Relative.Controls.Add(this.Trans_z);
            this.group_Relative.Controls.Add(this.label_y);
            this.group_Relative.Controls.Add(this.Trans_y);
            this.group_Relative.Controls.Add(this.label_x);
            this.group_Relative.Controls.Add(this.Trans_x);
            this.group_Relative.Dock = System.Windows.Forms.DockStyle.Top;
            this.group_Relative.Location = new System.Drawing.Point(0, 0);
            this.group_Relative.Name = "group_Relative";
            this.group_Relative.Size = new System.Drawing.Size(316, 106);
            this.group_Relative.TabIndex = 12;
            // 
            // simpleButton_HomeLocal
            // 
            this.simpleButton_HomeLocal.Location = new System.Drawing.Point(226, 80);
            this.simpleButton_HomeLocal.Name = "simpleButton_HomeLocal";
            this.simpleButton_HomeLocal.Size = new System.Drawing.Size(78, 20);
            this.simpleButton_HomeLocal.TabIndex = 12;
            this.simpleButton_HomeLocal.Click += new System.EventHandler(this.simpleButton_HomeLocal_Click);
            // 
            // label_c
            // 
            this.label_c.Location = new System.Drawing.Point(213, 60);
            this.label_c.Name = "label_c";
            this.label_c.Size = new System.Drawing.Size(11, 14);
            this.label_c.TabIndex = 11;
            // 
            // simpleButton_SetLocal
            // 
            this.simpleButton_SetLocal.Location = new System.Drawing.Point(124, 80);
            this.simpleButton_SetLocal.Name = "simpleButton_SetLocal";
            this.simpleButton_SetLocal.Size = new System.Drawing.Size(78, 20);
            this.simpleButton_SetLocal.TabIndex = 4;
            this.simpleButton_SetLocal.Click += new System.EventHandler(this.simpleButton_SetLocal_Click);
            // 
            // Rotate_z
            // 
            this.Rotate_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Rotate_z.Location = new System.Drawing.Point(226, 54);
            this.Rotate_z.Name = "Rotate_z";
            this.Rotate_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Rotate_z.Size = new System.Drawing.Size(78, 20);
            this.Rotate_z.TabIndex = 10;
            // 
            // label_b
            // 
            this.label_b.Location = new System.Drawing.Point(107, 60);
            this.label_b.Name = "label_b";
            this.label_b.Size = new System.Drawing.Size(11, 14);
            this.label_b.TabIndex = 9;
            // 
            // Rotate_y
            // 
            this.Rotate_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Rotate_y.Location = new System.Drawing.Point(124, 54);
            this.Rotate_y.Name = "Rotate_y";
            this.Rotate_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Rotate_y.Size = new System.Drawing.Size(78, 20);
            this.Rotate_y.TabIndex = 8;
            // 
            // label_a
            // 
            this.label_a.Location = new System.Drawing.Point(5, 60);
            this.label_a.Name = "label_a";
            this.label_a.Size = new System.Drawing.Size(12, 14);
            this.label_a.TabIndex = 7;
            // 
            // Rotate_x
            // 
            this.Rotate_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Rotate_x.Location = new System.Drawing.Point(22, 54);
            this.Rotate_x.Name = "Rotate_x";
            this.Rotate_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Rotate_x.Size = new System.Drawing.Size(78, 20);
            this.Rotate_x.TabIndex = 6;
            // 
            // label_z
            // 
            this.label_z.Location = new System.Drawing.Point(213, 34);
            this.label_z.Name = "label_z";
            this.label_z.Size = new System.Drawing.Size(11, 14);
            this.label_z.TabIndex = 5;
            // 
            // Trans_z
            // 
            this.Trans_z.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Trans_z.Location = new System.Drawing.Point(226, 28);
            this.Trans_z.Name = "Trans_z";
            this.Trans_z.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Trans_z.Size = new System.Drawing.Size(78, 20);
            this.Trans_z.TabIndex = 4;
            // 
            // label_y
            // 
            this.label_y.Location = new System.Drawing.Point(107, 34);
            this.label_y.Name = "label_y";
            this.label_y.Size = new System.Drawing.Size(12, 14);
            this.label_y.TabIndex = 3;
            // 
            // Trans_y
            // 
            this.Trans_y.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Trans_y.Location = new System.Drawing.Point(124, 28);
            this.Trans_y.Name = "Trans_y";
            this.Trans_y.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Trans_y.Size = new System.Drawing.Size(78, 20);
            this.Trans_y.TabIndex = 2;
            // 
            // label_x
            // 
            this.label_x.Location = new System.Drawing.Point(5, 34);
            this.label_x.Name = "label_x";
            this.label_x.Size = new System.Drawing.Size(11, 14);
            this.label_x.TabIndex = 1;
            // 
            // Trans_x
            // 
            this.Trans_x.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            this.Trans_x.Location = new System.Drawing.Point(22, 28);
            this.Trans_x.Name = "Trans_x";
            this.Trans_x.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.Trans_x.Size = new System.Drawing.Size(78, 20);
            this.Trans_x.TabIndex = 0;
            // 
            // ManipulatorFrm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.ForeColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseForeColor = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(316, 674);
            this.Controls.Add(this.groupCompass);
            this.Controls.Add(this.group_Absolute);
            this.Controls.Add(this.group_Relative);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.SizableToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ManipulatorFrm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ManipulatorFrm_FormClosing);
            this.Load += new System.EventHandler(this.ManipulatorFrm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.groupCompass)).EndInit();
            this.groupCompass.ResumeLayout(false);
            this.groupCompass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEdit_MousePick_Compass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass3_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass2_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Compass1_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show3.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Check_Show1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Absolute)).EndInit();
            this.group_Absolute.ResumeLayout(false);
            this.group_Absolute.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_GetABC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit_GetXYZ.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Comb_Compass.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Rotate_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.World_Trans_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.group_Relative)).EndInit();
            this.group_Relative.ResumeLayout(false);
            this.group_Relative.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Rotate_x.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_z.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_y.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Trans_x.Properties)).EndInit();
            this.ResumeLayout(false);

        }


    }
}
