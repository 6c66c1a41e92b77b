/*
 * Manages machines and pieces in the form's 3D viewport. Each one is held in up to four places: a
 * block definition keyed by its name, a block reference entity in the viewport, an entry in a
 * name-keyed dictionary, and a node under its root in the browser tree. The new, insert, load,
 * reload and remove methods add or remove it across these places together. Deleting a piece first
 * checks every tag of the piece's tag groups against every machine's tasks, and stops with a
 * message if any tag is in use. The mouse-state methods keep the ribbon toggle buttons in step
 * with the form's single mouse mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;

using Part;
using Tag_Project.Tag;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region CMachine_part
        /// <summary>
        /// Adds an already built piece reference to the viewport held by the static machine-part
        /// holder, not to the main viewportLayout1, and regenerates that viewport so the piece is
        /// drawn.
        /// </summary>
        public static void ViewPort_LoadPiece(CPieceBr pieceBr)
        {
            CMachine_part.Machine_part._vp.Entities.Add(pieceBr);
            CMachine_part.Machine_part._vp.Entities.Regen();
        }

        /// <summary>
        /// Replaces the displayed part in place. The old part takes the new part's block name, name
        /// and color, so the entity keeps its place in the viewport but shows the other block.
        /// </summary>
        public static void ChangePart(Part.CPart old, CPart newpart)
        {
            old.BlockName = newpart.BlockName;
            // RegenAndCompile makes the following Regen rebuild this entity's geometry from the
            // newly assigned block. Without it the old shape could stay on screen.
            old.RegenMode = regenType.RegenAndCompile;
            old._name = newpart._name;
            old.Color = newpart.Color;

            gRoboxFram.viewportLayout1.Entities.Regen();
        }

        /// <summary>
        /// Sets up dragging of a machine's tool point. It works only for machine types other than
        /// CARTESIAN and SimuRV_M1, and only when the machine has a controller; every other case
        /// returns without changes. The chosen drag object decides which block reference gets the
        /// manipulator.
        /// </summary>
        public static void ShowTcpDragCoordinate(CMachine_part.CMachine machine, BlockReference br)
        {
            if(machine == null)
            {
                return;
            }

            if (machine._machineType != CMachine_part.CMachine.MachineType.CARTESIAN
                && machine._machineType != CMachine_part.CMachine.MachineType.SimuRV_M1)
            {
                if (machine._Controller == null) return;

                //拖曳軸是從伺服軸或轉換軸
                BlockReference dragBlockr = br;

                //拖曳座標是TCP,TDC,PORT座標
                switch (gRoboxFram.MotionPage_DragOBJ.EditValue.ToString())
                {
                    case DBHandle.Language.TCP:
                        // For TCP the forecast track point is shown and dragged as it currently
                        // stands; its transformation is not changed here.
                        gRoboxFram._TrackPt_Forecast.Visible = true;
                        dragBlockr = gRoboxFram._TrackPt_Forecast;
                        gRoboxFram._TrackPt_Forecast.Selected = true;

                        break;
                    case DBHandle.Language.Port:
                        // For Port the forecast point is reset to identity, and only the
                        // translation column of the TCP-to-world matrix is copied in. For example,
                        // a TCP at (100, 50, 20) puts the forecast at that position with no
                        // rotation, so only position is followed.
                        gRoboxFram._TrackPt_Forecast.Transformation = new Identity();
                        gRoboxFram._TrackPt_Forecast.Transformation.Matrix[0, 3] = machine._Transf_Tcp_World.Matrix[0, 3];
                        gRoboxFram._TrackPt_Forecast.Transformation.Matrix[1, 3] = machine._Transf_Tcp_World.Matrix[1, 3];
                        gRoboxFram._TrackPt_Forecast.Transformation.Matrix[2, 3] = machine._Transf_Tcp_World.Matrix[2, 3];
                        gRoboxFram._TrackPt_Forecast.Visible = true;
                        dragBlockr = gRoboxFram._TrackPt_Forecast;
                        gRoboxFram._TrackPt_Forecast.Selected = true;
                        break;
                }

                // Places the passed reference at the machine's current TCP pose before the view is
                // regenerated and the manipulator is attached.
                br.Transformation.Matrix = machine._Transf_Tcp_World.Matrix;

                gRoboxFram.viewportLayout1.Entities.Regen();
                gRoboxFram.viewportLayout1.Invalidate();


                // Selects the tool-point reference and deselects the machine body, so picking and
                // manipulation act on the point rather than the whole machine.
                br.Selected = true;
                machine._br.Selected = false;


                gRoboxFram.ActionMode("SelectVisibleByPick");

                gRoboxFram.ActiveManipulateObject(dragBlockr);

                // The jog form is refreshed only while it is open, so its values match the machine
                // after the drag setup.
                if (_Machine_JogFrm.Visible)
                {
                    _Machine_JogFrm.UpdateJogMachineFrm(machine);
                }
            }
        }
        /// <summary>
        /// Validates the name typed in the ribbon and then constructs the new-machine command. An
        /// empty string from Check_MachineName means the name was rejected, and no command is
        /// built.
        /// </summary>
        private void Machine_New()
        {
            string machineName = _machine_partDlg.Check_MachineName((string)barEditItem_MachineName.EditValue);

            if (machineName == "")
            {
                AreYouSureFrm dlgRSure = new AreYouSureFrm(true);
                dlgRSure.Content = "Machine name is invalid.";
                dlgRSure.ShowDialog();
                return;
            }

            string machineType = (string)MotionPage_Machine_Type.EditValue;

            // The command object is only constructed here; this method does nothing further with
            // it.
            CMachine_part.Command.NewMachineCommand cmd_NewMachime = new CMachine_part.Command.NewMachineCommand(gRoboxFram, machineName, machineType);
        }
        /// <summary>
        /// Creates an empty machine from a type label and registers it in the block table, the
        /// viewport entities, the browser tree and the machine dictionary. It is called with the
        /// same name and type that Machine_New passes to the command.
        /// </summary>
        public void New_Machine(string machineName, string Machine_Type)
        {

            // 14 is the fallback tree icon. Cases that do not set nImgIndex, such as the plate or
            // simulated Delta types, keep it.
            int nImgIndex = 14;
            CMachine_part.CMachine nMachine = new CMachine_part.CMachine(machineName);

            //將器人實體加入viewportLayout1
            CMachine_part.CMachineBr nMachinBr;
            // Maps the display label to a machine type and tree icon index. An unknown label falls
            // to CARTESIAN with icon 14, the same result as the SCARA label.
            switch (Machine_Type)
            {
                case "SCARA":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.CARTESIAN;
                    nImgIndex = 14;
                    break;
                case "6軸機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ROBOT;
                    nImgIndex = 19;
                    break;
                case "台達複合機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.DELTA;
                    nImgIndex = 37;
                    break;
                case "ABB複合機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ABB;
                    nImgIndex = 38;
                    break;
                case "Kawasaki複合機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ABB_K;
                    nImgIndex = 19;
                    break;
                case "Fanuc自動生管線":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.FANUC_SMT;
                    nImgIndex = 36;
                    break;
                case "Delta自動生管線":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.DELTA_SMT;
                    nImgIndex = 36;
                    break;
                case "ABB自動生管線":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ABB_SMT;
                    nImgIndex = 20;
                    break;
                case "Kawasaki自動生管線":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.Kawasaki_SMT;
                    nImgIndex = 21;
                    break;
                case "RV_M1機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.RV_M1;
                    nImgIndex = 58;
                    break;
                case "ABB新手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ABBNEW;
                    nImgIndex = 32;
                    break;

                case "ABB新手臂IRB1410":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ABB1410;
                    nImgIndex = 33;
                    break;
                case "柱卡複合機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.ZIEHL;
                    nImgIndex = 14;
                    break;
                case "KUKA一般手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.KUKA;
                    nImgIndex = 65;
                    break;
                case "KUKA補碼站手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.KUKA_SPM;
                    nImgIndex = 66;
                    break;
                case "OMRON單軸機械手臂":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.OMORON;
                    nImgIndex = 14;
                    break;
                case "AGV":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.AGV;
                    nImgIndex = 14;
                    break;
                case "直接移動":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimpleMove;
                    break;
                case "板子":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.PLATE;
                    break;
                case "虛擬Delta機械":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimuDELTA;
                    break;
                case "虛擬Fanuc機械":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimuFANUC;
                    break;
                case "虛擬ABB機械":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimuABB;
                    break;
                case "虛擬Kawasaki機械":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimuKawasaki;
                    break;
                case "虛擬RV_M1機械":
                    nMachine._machineType = CMachine_part.CMachine.MachineType.SimuRV_M1;
                    nImgIndex = 22;
                    break;
                default:
                    nMachine._machineType = CMachine_part.CMachine.MachineType.CARTESIAN;
                    nImgIndex = 14;
                    break;
            }

            
            // The block is registered under the machine name, and the reference below points to it
            // by that same name, so the two must match.
            viewportLayout1.Blocks.Add(machineName, nMachine);

            // The reference starts at the world origin with an identity transform. It is linked to
            // the machine in both directions, so code holding either object can reach the other.
            nMachinBr = new CMachine_part.CMachineBr(new Identity(), machineName);
            nMachine._br = nMachinBr;
            nMachinBr._machine = nMachine;
            // Inserted at index 0, so the machine comes first in the entity list.
            viewportLayout1.Entities.Add(nMachinBr, 0);

            viewportLayout1.Entities.Regen();

            // Populate Browser Machine Treenode 

            TreeNode nMachine_TreeNode = new TreeNode(machineName, nImgIndex, nImgIndex);
            // The tree node tag carries the name, machine, reference and icon, so tree selection
            // can recover the objects.
            nMachine_TreeNode.Tag = new TreenodeTag(nMachine.NAME, nMachine, nMachine._br, nMachine_TreeNode.ImageIndex);

            _MachinesRootNode.Nodes.Add(nMachine_TreeNode);
            _WorldNodeRoot.Expand();
            _MachinesRootNode.Expand();

            _CMachineDictionary.Add(nMachine.NAME, nMachine);
        }
        /// <summary>
        /// Undoes New_Machine by name. It removes the first block reference whose block name
        /// matches, the block definition, the dictionary entry and the first tree node whose text
        /// matches, then regenerates the view.
        /// </summary>
        public void Remove_Machine(String machineName)
        {
            foreach (Entity ent in this.viewportLayout1.Entities)
            {
                if (ent is CMachine_part.CMachineBr)
                {
                    CMachine_part.CMachineBr nMachineBr = ((CMachine_part.CMachineBr)ent);
                    if (nMachineBr.BlockName == machineName)
                    {
                        viewportLayout1.Entities.Remove(ent);
                        // The break leaves the foreach right after Remove, so the enumeration does
                        // not continue over the changed entity collection.
                        break;
                    }
                }
            }


            // The ContainsKey checks let a machine that is only partly registered be removed
            // without failing on a missing block or dictionary key.
            if (viewportLayout1.Blocks.ContainsKey(machineName))
            {
                viewportLayout1.Blocks.Remove(machineName);
            }

            if (gRoboxFram._CMachineDictionary.ContainsKey(machineName))
            {
                gRoboxFram._CMachineDictionary.Remove(machineName);
            }

            foreach (TreeNode node in _MachinesRootNode.Nodes)
            {
                if (String.Equals(node.Text, machineName))
                {
                    _MachinesRootNode.Nodes.Remove(node);
                    // As above, the loop stops right after removing from the collection it is
                    // enumerating.
                    break;
                }
            }


            viewportLayout1.Entities.Regen();
        }
        /// <summary>
        /// Adds a new part through the machine-part dialog. If a machine is current, its axis tree
        /// is then rebuilt so the new link appears.
        /// </summary>
        private void Machine_New_Link()
        {
            _machine_partDlg.New_Part();

            if (_CurrentMachine != null)
            {
                CMachine_part.AssemblyBrowser.PopulateAxis(_CurrentMachine);
            }
        }
        /// <summary>
        /// Lets the user pick a machine file in the explorer dialog and loads it. The block name is
        /// the model name up to its first dot, so "Arm.mtd" becomes "Arm".
        /// </summary>
        private void Load_Machine()
        {
            Machine_ExploreFrm mfd = new Machine_ExploreFrm();
            DialogResult dlgResult = mfd.ShowDialog();

            if (DialogResult.OK == dlgResult)
            {
                string selectModelPath;
                string mtdname;

                mtdname = mfd._selectedModel;
                selectModelPath = mfd._modelName;

                int pFrom = selectModelPath.IndexOf('.');

                String result = selectModelPath.Substring(0, pFrom);

                CMachine_part.CMachine nMachine = LoadMtdMachineFile(mtdname, result);

                // LoadMtdMachineFile returns null on failure without a message of its own, so the
                // failure notice is shown here.
                if (nMachine == null)
                {
                    AreYouSureFrm dlgRSure = new AreYouSureFrm(true);
                    dlgRSure.Content = DBHandle.Language.Machinechecktreefile;

                    dlgRSure.ShowDialog();
                }
                else
                {
                    nMachine._RobotInfo = mfd._SelectedRobotInfo;
                    _CurrentMachine = nMachine;

                    // When the forecast track point is visible, the loaded machine is placed at
                    // the forecast's pose instead of its loaded pose.
                    if (_TrackPt_Forecast.Visible)
                    {
                        nMachine._br.Transformation.Matrix = _TrackPt_Forecast.Transformation.Matrix;
                        viewportLayout1.Entities.Regen();
                    }
                }


            }
        }
        /// <summary>
        /// Reads a machine file through a CDocument_MTD bound to this viewport and the machine root
        /// node. The optional existing machine is passed straight to the reader. It returns the
        /// machine on success, or null otherwise.
        /// </summary>
        public CMachine_part.CMachine LoadMtdMachineFile(String filename, String blockname, CMachine_part.CMachine mach = null)
        {
            CMachine_part.CDocument_MTD document_MTD = new CMachine_part.CDocument_MTD(viewportLayout1, _MachinesRootNode);

            CMachine_part.CMachine nnmachine = document_MTD.ReadMtdFile(filename, blockname, mach);

            if (nnmachine != null)
            {
                string meg = DBHandle.Language.Machine + blockname + DBHandle.Language.Loadedsuccessful;

                WarningShow(meg, 0);

                gRoboxFram.Invalidate();

                //刷新所有機械表
                Browser_MachineRootNode();


                // Each axis's machine part gets its bounding box recomputed once the file is read.
                foreach (CAxis.CAxis axis in nnmachine._AllAxisList)
                {
                    axis._MachinePart.CalculateBoundingBox();
                }
                // Clears the current block reference so that no element of the viewport is left
                // current after loading.
                gRoboxFram.viewportLayout1.Entities.SetCurrent(null as BlockReference);
                gRoboxFram.viewportLayout1.Invalidate();


                // The axes box starts hidden for every loaded machine.
                nnmachine.AXESBOXVISIBLE = false;

                return nnmachine;
            }


            return null;
        }
        /// <summary>
        /// Puts an existing machine object back without rebuilding it. Its reference is added at
        /// index 0, a tree node is built by the document reader, and the machine goes back into the
        /// dictionary. The block definition is not re-added here.
        /// </summary>
        public void Reload_Machine(CMachine_part.CMachine machine)
        {
            viewportLayout1.Entities.Add(machine._br, 0);
            viewportLayout1.Entities.Regen();

            CMachine_part.CDocument_MTD document_MTD = new CMachine_part.CDocument_MTD(viewportLayout1, _MachinesRootNode);
            document_MTD.AddMachineTreeNode(machine);

            gRoboxFram._CMachineDictionary.Add(machine.NAME, machine);

            Browser_MachineRootNode();
        }

        /// <summary>
        /// Clears all six mouse-mode toggles, then checks the one that matches the current mouse
        /// state. Any other state, including Nothing, leaves every toggle unchecked, so at most one
        /// appears active.
        /// </summary>
        public void Set_MouseStateButtons()
        {
            MotionPage_Machine_AddStackPt.Checked = false;
            MotionPage_Machine_AddBasePt.Checked = false;
            MotionPage_Machine_AddToolPt.Checked = false;

            ConveyorPage__New_PathPoint.Checked = false;
            ConveyorPage__New_DecidePoint.Checked = false;

            CADCAMPage__NewTag.Checked = false;

            if (_MouseState._MouseState == MouseState.New_Machine_ToolPoint)
            {
                MotionPage_Machine_AddToolPt.Checked = true;
            }
            else if (_MouseState._MouseState == MouseState.New_Machine_BasePoint)
            {
                MotionPage_Machine_AddBasePt.Checked = true;
            }
            else if (_MouseState._MouseState == MouseState.New_Machine_StackPoint)
            {
                MotionPage_Machine_AddStackPt.Checked = true;
            }
            else if (_MouseState._MouseState == MouseState.New_Conveyor_PathPoint)
            {
                ConveyorPage__New_PathPoint.Checked = true;
            }
            else if (_MouseState._MouseState == MouseState.New_Conveyor_DecidePoint)
            {
                ConveyorPage__New_DecidePoint.Checked = true;
            }
            else if (_MouseState._MouseState == MouseState.New_Tag)
            {
                CADCAMPage__NewTag.Checked = true;
            }
        }

        /// <summary>
        /// The stack point toggle sets the matching mouse mode while checked; unchecking it returns
        /// the form to Nothing. The base point and tool point methods below follow the same
        /// pattern.
        /// </summary>
        private void Set_Machine_StackPoint()
        {
            if (MotionPage_Machine_AddStackPt.Checked)
            {
                _MouseState._MouseState = MouseState.New_Machine_StackPoint;
            }
            else
            {
                _MouseState._MouseState = MouseState.Nothing;
            }
        }
        private void Set_Machine_BasePoint()
        {
            if (MotionPage_Machine_AddBasePt.Checked)
            {
                _MouseState._MouseState = MouseState.New_Machine_BasePoint;
            }
            else 
            {
                _MouseState._MouseState = MouseState.Nothing;
            }
        }
        private void Set_Machine_ToolPoint()
        {
            if (MotionPage_Machine_AddToolPt.Checked)
            {
                _MouseState._MouseState = MouseState.New_Machine_ToolPoint;
            }
            else
            {
                _MouseState._MouseState = MouseState.Nothing;
            }
        }
        #endregion

        #region Part piece
        /// <summary>
        /// Opens the part selector. OK opens the part class dialog with no part given, and Yes
        /// opens it with the selected part if there is one; any other result does nothing.
        /// </summary>
        private void NewPartClass()
        {
            Part.SelectPart_Frm sdlg = new Part.SelectPart_Frm();

            sdlg.Owner = this;
            DialogResult dlgResult = sdlg.ShowDialog();

            if (DialogResult.OK == dlgResult)
            {
                Part.PartClassFrm pc_dlg = new Part.PartClassFrm(viewportLayout1);
                pc_dlg.Owner = this;
                pc_dlg.ShowDialog();
            }

            if (DialogResult.Yes == dlgResult)
            {
                Part.PartClassFrm pc_dlg = new Part.PartClassFrm(viewportLayout1);
                if (sdlg._SelectedPart != null)
                {
                    pc_dlg._Part = sdlg._SelectedPart;
                }
                pc_dlg.Owner = this;
                pc_dlg.ShowDialog();
            }
        }
        /// <summary>
        /// Builds a new piece from the parts chosen in the selector. It runs only for a Yes result
        /// with at least one part and an OK from the piece dialog, whose name field names the
        /// piece.
        /// </summary>
        private void InsertPieceIntoViewport()
        {
            Part.SelectPart_Frm sdlg = new Part.SelectPart_Frm();
            sdlg.Owner = this;
            DialogResult dlgResult = sdlg.ShowDialog();
            if (DialogResult.Yes == dlgResult)
            {
                if (sdlg._ListSeledParts.Count > 0)
                {
                    PieceClassFrm pcfrm = new PieceClassFrm(sdlg._ListSeledParts);
                    if (pcfrm.ShowDialog() == DialogResult.OK)
                    {
                        Part.CPiece piece = new Part.CPiece(pcfrm.Edit_Piece_Name.Text, viewportLayout1);

                        piece.AddListPart(sdlg._ListSeledParts);

                        // A null reference tells InsertPiece to create a new block reference for
                        // the piece.
                        InsertPiece(piece, null);
                    }
                }
            }
        }
        /// <summary>
        /// Registers a piece as a block under its name and links it to a block reference, either a
        /// new one with an identity transform or the one passed in. It then adds that reference to
        /// the entities, the dictionary and a tree node with icon 30.
        /// </summary>
        public void InsertPiece(Part.CPiece piece, Part.CPieceBr pieceBr)
        {
            viewportLayout1.Blocks.Add(piece.NAME, piece);
            if (pieceBr == null)
            {
                Part.CPieceBr nBr = new Part.CPieceBr(new Identity(), piece.NAME);
                piece._br = nBr;
                nBr._Piece = piece;
            }
            else
            {
                piece._br = pieceBr;
                pieceBr._Piece = piece;
            }

            // Added without an index, so the piece goes at the end of the entity list, unlike the
            // machines and reloaded pieces, which go at index 0.
            viewportLayout1.Entities.Add(piece._br);

            _CPieceDictionary.Add(piece.NAME, piece);
            // The bounding box is computed once the piece is registered; the box itself is then
            // hidden.
            piece.CalculateBoundingBox();
            piece.BOXVISIBLE = false;

            TreeNode objTreeNode = new TreeNode(piece.NAME, 30, 30);
            objTreeNode.Tag = new TreenodeTag(piece.NAME, piece, piece._br, objTreeNode.ImageIndex);
            _PiecesRootNode.Nodes.Add(objTreeNode);
        }
        /// <summary>
        /// Deletes the current piece, but only if none of the tags in its tag groups is used in any
        /// machine task. The first tag in use stops everything with a message naming where it is
        /// used.
        /// </summary>
        public void Piece_Delete()
        {
            if (_CurrentPiece != null)
            {


                bool l_IsTaskFunIsTag = false;
                string meg = "";
                string meg1 = "";

                foreach (TagGroup taggroup in gRoboxFram._TagGroupDictionary.Values)
                {
                    TagGroup TG = taggroup;
                    if (TG._OwnerBlockname == _CurrentPiece.NAME)
                    {
                        foreach (Tag tag in TG._ListTag)
                        {
                            //---------檢查tag 是否被使用過(工作站)--------
                            foreach (CMachine_part.CMachine cmachine in gRoboxFram._CMachineDictionary.Values)
                            {
                                // CheckTagInTask returns -1 when the tag is not found in that
                                // machine's tasks. Any other value marks it as used and fills meg
                                // and meg1 for the message.
                                if (cmachine.CheckTagInTask(TG, tag._tagname, ref meg, ref meg1) != -1)
                                {
                                    l_IsTaskFunIsTag = true;
                                    break;
                                }
                            }

                            if (l_IsTaskFunIsTag == true)
                            {
                                AreYouSureFrm dlgRSure = new AreYouSureFrm(true);

                                dlgRSure.Content = meg + DBHandle.Language.Task + meg1 + DBHandle.Language.AreyouUsingTaglongtimesareyousurecontinue;

                                dlgRSure.ShowDialog();
                                return;
                            }
                        }
                    }
                }

                // Clears the selected machine node before the piece's objects are taken down.
                seledMachineNode = null;

                // Runs only after every tag of this piece has been checked against every machine
                // task; an early return above leaves the view, dictionaries and tree untouched.
                // A carried piece is first dropped by its machine, back into the world.
                CMachine_part.AssemblyBrowser.FindMachine(_CurrentPiece._AttachedMachineName)?.DropPiece(_CurrentPiece);
                viewportLayout1.Entities.Remove(_CurrentPiece._br);

                _CPieceDictionary.Remove(_CurrentPiece.NAME);

                // Each pass of the outer loop removes at most one tag group owned by the piece,
                // then breaks because the dictionary it is enumerating has just changed. Repeating
                // up to the starting count covers every owned group. For example, with 3 groups, 2
                // of them owned by the piece, passes one and two each remove one group and pass
                // three finds none.
                int tagg_cnt = gRoboxFram._TagGroupDictionary.Count;
                for (int j = 0; j < tagg_cnt; j++)
                {
                    foreach (TagGroup taggroup in gRoboxFram._TagGroupDictionary.Values)
                    {
                        TagGroup TG = taggroup;
                        if (TG._OwnerBlockname == _CurrentPiece.NAME)
                        {
                            gRoboxFram._TagGroupDictionary.Remove(TG._TaggroupName);

                            int k_cnt = TG._ListTag.Count;

                            // Counts down from the last index taken before the loop to 0, so each
                            // tag index is passed to CheckRemoveTag once, highest first.
                            for (int k = k_cnt - 1; k >= 0; k--)
                            {
                                CheckRemoveTag(TG, k);
                            }

                            break;
                        }
                    }
                }





                // The block definition is removed only after the reference that uses it has left
                // the entity list.
                if (viewportLayout1.Blocks.ContainsKey(_CurrentPiece.NAME))
                {
                    viewportLayout1.Blocks.Remove(_CurrentPiece.NAME);
                }


                // Tree nodes are matched by the piece object held in their tag, not by node text.
                foreach (TreeNode node in _PiecesRootNode.Nodes)
                {
                    TreenodeTag nTreenodeTag = ((TreenodeTag)node.Tag);
                    if (nTreenodeTag._Object == _CurrentPiece)
                    {
                        _PiecesRootNode.Nodes.Remove(node);
                        break;
                    }
                }
                // Cleared last, because every step above still reads _CurrentPiece.
                _CurrentPiece = null;
            }
        }

        /// <summary>
        /// Removes a given piece if none of its tags is used in a machine task, using the same
        /// check as Piece_Delete but with a message naming only the piece. It removes the
        /// reference, the dictionary entry and the tree node. The block definition and tag groups
        /// stay in place.
        /// </summary>
        public void Remove_Piece(CPiece piece)
        {

            bool l_IsTaskFunIsTag = false;
            string meg = "";
            string meg1 = "";

            foreach (TagGroup taggroup in gRoboxFram._TagGroupDictionary.Values)
            {
                TagGroup TG = taggroup;
                if (TG._OwnerBlockname == piece.NAME)
                {
                    foreach (Tag tag in TG._ListTag)
                    {
                        //---------檢查tag 是否被使用過(工作站)--------
                        foreach (CMachine_part.CMachine cmachine in gRoboxFram._CMachineDictionary.Values)
                        {
                            if (cmachine.CheckTagInTask(TG, tag._tagname, ref meg, ref meg1) != -1)
                            {
                                l_IsTaskFunIsTag = true;
                                break;
                            }
                        }

                        if (l_IsTaskFunIsTag == true)
                        {
                            AreYouSureFrm dlgRSure = new AreYouSureFrm(true);

                            dlgRSure.Content = piece.NAME + DBHandle.Language.AreyouUsingTaglongtimesareyousurecontinue;

                            dlgRSure.ShowDialog();
                            return;
                        }
                    }
                }
            }

            string blockName = piece._br.BlockName;

            // As in Piece_Delete, a carried piece is dropped by its machine first.
            CMachine_part.AssemblyBrowser.FindMachine(piece._AttachedMachineName)?.DropPiece(piece);
            viewportLayout1.Entities.Remove(piece._br);

            _CPieceDictionary.Remove(piece.NAME);

            foreach (TreeNode node in _PiecesRootNode.Nodes)
            {
                TreenodeTag nTreenodeTag = ((TreenodeTag)node.Tag);
                if (nTreenodeTag._Object == piece)
                {
                    _PiecesRootNode.Nodes.Remove(node);
                    break;
                }
            }
        }

        /// <summary>
        /// Puts a piece's existing reference back at index 0 and adds a new tree node with icon 30.
        /// The block and dictionary entries are left as they are.
        /// </summary>
        public void Reload_Piece(CPiece piece)
        {
            viewportLayout1.Entities.Add(piece._br, 0);
            viewportLayout1.Entities.Regen();

            TreeNode objTreeNode = new TreeNode(piece.NAME, 30, 30);
            objTreeNode.Tag = new TreenodeTag(piece.NAME, piece, piece._br, objTreeNode.ImageIndex);
            _PiecesRootNode.Nodes.Add(objTreeNode);
        }

        /// <summary>
        /// Resets the current piece reference's animation; without a current piece it does nothing.
        /// </summary>
        public void Piece_HomingAnimation()
        {
            if (_CurrentPiece!=null)
            {
                _CurrentPiece._br.ResetAnimation();
            }
        }

        /// <summary>
        /// Shows or hides the current piece's bounding box; without a current piece it does
        /// nothing.
        /// </summary>
        public void Piece_BoxVisible(bool bvisible)
        {
            if (_CurrentPiece != null)
            {
                _CurrentPiece.BOXVISIBLE = bvisible;
            }
        }
        #endregion
    }
}
