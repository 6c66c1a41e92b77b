/*
 * Handles selection and mouse picking in the 3D factory viewport. On a selection change, the first
 * selected piece is either made the current block or handed to the mill form. Otherwise the latest
 * mouse event is turned into a world frame, and up to three picks counted down by a click counter
 * are combined into one frame: the midpoint of two points, a frame on the plane of three points,
 * or a frame at the centre of their circle. That frame moves a compass and, depending on the
 * active mouse mode, adds conveyor path or decide points, machine stack, base or tool points,
 * tags, or a dimension. Viewport_MouseMove stores the mouse event that this picking reads, so
 * picking does nothing until the mouse has moved once. Other methods put the object manipulator on
 * the selected block and any other selected tag tools and pieces, follow manipulator drags to
 * drive a machine or the clipping plane, and handle the compass, dimensions, bounding box and
 * selection reset.
 */
using CAM_Mill;
using CAxis;
using CMachine_part;
using ConveyorProject;
using DevExpress.XtraBars.Ribbon;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ER_Factory;
using KanBan_Project;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Tag_Project;
using Tag_Project.Tag;

namespace ER_Factory
{
    public partial class FactoryFrm : RibbonForm
    {
        #region 【4.Function】        

        #region ==========Document==========

        #region 控制項事件觸發

        /// <summary>
        /// 綁定Viewport_SelectionChanged(選擇物件時)事件
        /// </summary>
        public void Viewport_SelectionChanged()
        {
            // The piece loop below acts only while no block is open for editing, that is, while
            // the current block reference is null.
            BlockReference brBackUp = viewportLayout1.Entities.CurrentBlockReference;

            // Only the first selected piece in dictionary order matters, and either branch
            // returns, so mouse picking is skipped. Outside the setting operation its block
            // becomes the current block; in setting mode it becomes MillFrm._Piece instead.
            foreach (Part.CPiece cpc in _CPieceDictionary.Values)
            {
                if (cpc._br.Selected && brBackUp == null && MillFrm._Current_OperationType != MillFrm.OperationType.setting)
                {
                    viewportLayout1.Entities.SetCurrent(cpc._br);
                    return;
                }
                else if (cpc._br.Selected && brBackUp == null)
                {
                    MillFrm._Piece = cpc;
                    return;
                }
            }
            // _gMouseE stays null until Viewport_MouseMove has run at least once, so before that a
            // selection change picks nothing.
            if (_gMouseE != null)
            {
                bool axisControlEncounter = false;
                // The inner call resolves the mouse event and may set axisControlEncounter through
                // ref. Its result and that flag are then passed to the outer overload, which gives
                // the frame used for the rest of this method.
                Transformation TransPointOfMouse = GetWorldTransformation_UnderMouse(GetWorldTransformation_UnderMouse(_gMouseE, ref axisControlEncounter), axisControlEncounter);
                // The counter counts down one step per selection. ThirdClick stores the first pick
                // in TempTrans1, SecondClick stores the next in TempTrans2, and FirstClick stores
                // the last in TempTrans3 and then combines them. Neither of the first two steps
                // reaches the point-adding code below.
                if (_MouseState._MouseClickedNum == MouseClickNum.ThirdClick)
                {
                    TempTrans1.Matrix = TransPointOfMouse.Matrix;
                    _MouseState._MouseClickedNum = MouseClickNum.SecondClick;
                }
                else if (_MouseState._MouseClickedNum == MouseClickNum.SecondClick)
                {
                    TempTrans2.Matrix = TransPointOfMouse.Matrix;
                    _MouseState._MouseClickedNum = MouseClickNum.FirstClick;
                }
                else
                {
                    // Only on the last pick are the stored frames combined according to
                    // _PointFromClick. The counter is set to ZeroClick, so later selections go
                    // straight to the vertex-mode handling.
                    if (_MouseState._MouseClickedNum == MouseClickNum.FirstClick)
                    {
                        TempTrans3.Matrix = TransPointOfMouse.Matrix;
                        _MouseState._MouseClickedNum = MouseClickNum.ZeroClick;
                        if(_MouseState._PointFromClick == PointFromClick.TwoPtMid_Compass_Mouse)
                        {
                            // Unpushes a toolbar button once the two picks have been used.
                            viewportLayout1.ToolBar.Buttons[17].Pushed = false;
                            // The translation of each stored 4x4 frame is read from column 3, rows
                            // 0 to 2. This mode uses only the last two picks.
                            Point3D P1 = new Point3D(TempTrans2.Matrix[0, 3], TempTrans2.Matrix[1, 3], TempTrans2.Matrix[2, 3]);
                            Point3D P2 = new Point3D(TempTrans3.Matrix[0, 3], TempTrans3.Matrix[1, 3], TempTrans3.Matrix[2, 3]);
                            try
                            {
                                // Example: P1=(0,0,0) and P2=(10,4,2) give P3=(5,2,1). The result
                                // keeps the rotation part of TempTrans2 and puts its origin at the
                                // midpoint.
                                Point3D P3 = (P1 + P2) / 2;
                                Transformation TempPtTransF = new Transformation();
                                TempPtTransF.Matrix = TempTrans2.Matrix;
                                TempPtTransF.Matrix[0, 3] = P3.X;
                                TempPtTransF.Matrix[1, 3] = P3.Y;
                                TempPtTransF.Matrix[2, 3] = P3.Z;
                                TransPointOfMouse.Matrix = TempPtTransF.Matrix;
                            }
                            catch (EyeshotException exc)
                            {
                                AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                AreYouSure.Content = exc.Message;
                                AreYouSure.ShowDialog();
                            }
                        }
                        else if (_MouseState._PointFromClick == PointFromClick.ThreePt_Compass_Mouse)
                        {
                            viewportLayout1.ToolBar.Buttons[18].Pushed = false;
                            Point3D P1 = new Point3D(TempTrans1.Matrix[0, 3], TempTrans1.Matrix[1, 3], TempTrans1.Matrix[2, 3]);
                            Point3D P2 = new Point3D(TempTrans2.Matrix[0, 3], TempTrans2.Matrix[1, 3], TempTrans2.Matrix[2, 3]);
                            Point3D P3 = new Point3D(TempTrans3.Matrix[0, 3], TempTrans3.Matrix[1, 3], TempTrans3.Matrix[2, 3]);
                            try
                            {
                                // Point3D.Equals is an exact comparison, so this rejects identical
                                // picks only. A warning is shown and the method returns before any
                                // frame is built.
                                if (P1.Equals(P2) || P1.Equals(P3) || P3.Equals(P2))
                                {
                                    AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                    AreYouSure.Content = "Sorry, The Points you have chosen are the same !";
                                    AreYouSure.ShowDialog();
                                    return;
                                }
                                // If P1→P2 and P1→P3 point the same or opposite ways, the three
                                // points are collinear and cannot define a plane.
                                Vector3D vc1 = new Vector3D(P1, P2);
                                Vector3D vc2 = new Vector3D(P1, P3);
                                if (Vector3D.AreCoincident(vc1, vc2) || Vector3D.AreOpposite(vc1, vc2))
                                {
                                    AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                    AreYouSure.Content = "Sorry, These three Points can not be conpose a plane !";
                                    AreYouSure.ShowDialog();
                                    return;
                                }
                                Circle circle1 = new Circle(P1, P2, P3);
                                // The frame origin is P1 and X points along P1→P2. axisY = X ×
                                // (P1→P3) is the plane normal, and axisZ is then recomputed as Y ×
                                // X, which lies in the plane and is perpendicular to X. Because X
                                // and Y are unit and perpendicular, that cross product is already
                                // unit length. Example: P1=(0,0,0), P2=(1,0,0), P3=(0,1,0) give
                                // X=(1,0,0), normal (0,0,1) and in-plane axis (0,1,0).
                                Vector3D axisX = new Vector3D(P1, P2);
                                Vector3D axisZ = new Vector3D(P1, P3);
                                axisX.Normalize();
                                axisZ.Normalize();
                                Vector3D axisY = Vector3D.Cross(axisX, axisZ);
                                axisY.Normalize();
                                axisZ = Vector3D.Cross(axisY, axisX);
                                // axisZ, the in-plane axis, and axisY, the normal, are passed in
                                // that order after axisX.
                                Transformation TempPt3PointTrnsF = new Transformation(P1, axisX, axisZ, axisY);
                                TransPointOfMouse.Matrix = TempPt3PointTrnsF.Matrix;
                            }
                            catch (EyeshotException exc)
                            {
                                AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                AreYouSure.Content = (exc.ToString());
                                AreYouSure.ShowDialog();
                            }
                        }
                        else if (_MouseState._PointFromClick == PointFromClick.ThreePtCenter_Compass_Mouse)
                        {
                            viewportLayout1.ToolBar.Buttons[19].Pushed = false;
                            Point3D P1 = new Point3D(TempTrans1.Matrix[0, 3], TempTrans1.Matrix[1, 3], TempTrans1.Matrix[2, 3]);
                            Point3D P2 = new Point3D(TempTrans2.Matrix[0, 3], TempTrans2.Matrix[1, 3], TempTrans2.Matrix[2, 3]);
                            Point3D P3 = new Point3D(TempTrans3.Matrix[0, 3], TempTrans3.Matrix[1, 3], TempTrans3.Matrix[2, 3]);
                            try
                            {
                                if (P1.Equals(P2) || P1.Equals(P3) || P3.Equals(P2))
                                {
                                    AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                    AreYouSure.Content = "Sorry, The Points you have chosen are the same !";
                                    AreYouSure.ShowDialog();
                                    return;
                                }
                                Vector3D vc1 = new Vector3D(P1, P2);
                                Vector3D vc2 = new Vector3D(P1, P3);
                                if (Vector3D.AreCoincident(vc1, vc2) || Vector3D.AreOpposite(vc1, vc2))
                                {
                                    AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                    AreYouSure.Content = "Sorry, These three Points can not be conpose a plane !";
                                    AreYouSure.ShowDialog();
                                    return;
                                }
                                Circle circle1 = new Circle(P1, P2, P3);
                                // The origin moves to the circle's centre, so X points from the
                                // centre toward P2 and the in-plane direction comes from the
                                // centre toward P3. The collinearity test above used the original
                                // P1. Example: P1=(1,0,0), P2=(0,1,0), P3=(-1,0,0) give centre
                                // (0,0,0), X=(0,1,0), normal (0,0,1) and in-plane axis (-1,0,0).
                                P1 = circle1.Center;
                                Vector3D axisX = new Vector3D(P1, P2);
                                Vector3D axisZ = new Vector3D(P1, P3);
                                axisX.Normalize();
                                axisZ.Normalize();
                                Vector3D axisY = Vector3D.Cross(axisX, axisZ);
                                axisY.Normalize();
                                axisZ = Vector3D.Cross(axisY, axisX);
                                Transformation TempPt3PointTrnsF = new Transformation(P1, axisX, axisZ, axisY);
                                TransPointOfMouse.Matrix = TempPt3PointTrnsF.Matrix;
                            }
                            catch (EyeshotException exc)
                            {
                                AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                AreYouSure.Content = (exc.ToString());
                                AreYouSure.ShowDialog();
                            }
                        }
                        // After a combining step the pick mode returns to single clicks. The early
                        // returns above exit before reaching this line.
                        _MouseState._PointFromClick = PointFromClick.One_Mouse_Click;
                    }

                    // The picked frame is applied only while a vertex-pick mode is active and the
                    // forecast point is not selected. DisplayManipulator_MoveEntity selects the
                    // forecast point when it is visible, which stops picking while it is being
                    // manipulated.
                    if (_MouseSelectVertexMode != MouseSelectVertexMode.Nothing)
                    {
                        if (TransPointOfMouse != null && !_TrackPt_Forecast.Selected)
                        {
                            // The combo index chooses which compass takes the picked frame: 1 to 3
                            // map to _ListCompass_Coor[0] to [2], while 0 and any other index move
                            // the forecast point.
                            switch (_Manipulatefrm.comboBoxEdit_MousePick_Compass.SelectedIndex)
                            {
                                case 0:
                                    _TrackPt_Forecast.Transformation.Matrix = TransPointOfMouse.Matrix;
                                    break;
                                case 1:
                                    _ListCompass_Coor[0].Transformation.Matrix = TransPointOfMouse.Matrix;
                                    break;
                                case 2:
                                    _ListCompass_Coor[1].Transformation.Matrix = TransPointOfMouse.Matrix;
                                    break;
                                case 3:
                                    _ListCompass_Coor[2].Transformation.Matrix = TransPointOfMouse.Matrix;
                                    break;
                                default:
                                    _TrackPt_Forecast.Transformation.Matrix = TransPointOfMouse.Matrix;
                                    break;
                            }
                            // 在滑鼠位置顯現 forecast point
                            viewportLayout1.Entities.Regen();
                            // Records the last picked world frame.
                            _PositionUnderMouse.Matrix = TransPointOfMouse.Matrix;

                            // The point-type editor's text is mapped to a PointType, and any
                            // unrecognised text falls back to Stop_Point.
                            string AddMode = Path_Point_Type.EditValue.ToString();
                            Path_PointBr.PointType AddType;
                            switch (AddMode)
                            {
                                case "Stop_Point": AddType = Path_PointBr.PointType.Stop_Point; break;
                                case "Dec_Point": AddType = Path_PointBr.PointType.Dec_Point; break;
                                case "End_Point": AddType = Path_PointBr.PointType.End_Point; break;
                                default: AddType = Path_PointBr.PointType.Stop_Point; break;
                            }
                            // 當滑鼠在操作面板上的選項不是 Nothing 則執行
                            if(_MouseState._MouseState != MouseState.Nothing && !_Editing)
                            {
                                // The picked world frame is turned into the selected conveyor's or
                                // machine's local frame by left-multiplying with the inverse of
                                // its block transform. Example: a conveyor translated by (100,0,0)
                                // and a click at (130,20,0) give the local point (30,20,0).
                                Transformation backTrnsBK = new Transformation();
                                Transformation trnsMouseT = new Transformation();
                                trnsMouseT.Matrix = TransPointOfMouse.Matrix;
                                if (_CurrentSelectedElement is Conveyor)
                                {
                                    backTrnsBK.Matrix = ((Conveyor)_CurrentSelectedElement)._br.Transformation.Matrix;
                                }
                                else if (_CurrentSelectedElement is CMachine)
                                {
                                    backTrnsBK.Matrix = ((CMachine)_CurrentSelectedElement)._br.Transformation.Matrix;
                                }
                                backTrnsBK.Invert();
                                Transformation trnsPointOnConveyorBK;
                                trnsPointOnConveyorBK = backTrnsBK * trnsMouseT;
                                // New path points are inserted at index 0 of the conveyor's list.
                                if (_MouseState._MouseState == MouseState.New_Conveyor_PathPoint && _CurrentSelectedElement is Conveyor)
                                {
                                    ((Conveyor)_CurrentSelectedElement).InsertPathpointAt(0, trnsPointOnConveyorBK, AddType);
                                }
                                else if (_MouseState._MouseState == MouseState.New_Conveyor_DecidePoint && _CurrentSelectedElement is Conveyor)
                                {
                                    // The decide point is inserted only when the dialog returns
                                    // OK, using its name and command list. Cancelling adds
                                    // nothing.
                                    Cnv_Dec_PtFrm NewPath_Point_Frm = new Cnv_Dec_PtFrm((Conveyor)_CurrentSelectedElement);
                                    if (NewPath_Point_Frm.ShowDialog() == DialogResult.OK)
                                    {
                                        ((Conveyor)_CurrentSelectedElement).
                                            InsertDecidePointAt(0, trnsPointOnConveyorBK, NewPath_Point_Frm.textBox_name.Text, NewPath_Point_Frm._ListCommand);
                                    }
                                }
                                else if (_MouseState._MouseState == MouseState.New_Machine_StackPoint && _CurrentSelectedElement is CMachine)
                                {
                                    CMachine Machine = (CMachine)_CurrentSelectedElement;
                                    // The index of the axis under the mouse in the machine's
                                    // _AllAxisList. It stays 0 when there is no such axis or no
                                    // match is found.
                                    int IndexInAxisList = 0;
                                    if (_Axis_OnMouse != null)
                                    {
                                        int index = 0;
                                        foreach (CAxis.CAxis Axis in Machine._AllAxisList)
                                        {
                                            if (Axis.Equals(_Axis_OnMouse))
                                            {
                                                IndexInAxisList = index;
                                                break;
                                            }
                                            index++;
                                        }
                                    }
                                    // The accumulated transform is inverted in place, so the stack
                                    // point is expressed relative to that axis. The axis and
                                    // transform are then cleared to null and identity so the next
                                    // pick starts fresh.
                                    _Axis_OnMouse_AccumulatedTransform.Invert();
                                    AddStackCommand cmd = new AddStackCommand(FactoryFrm.gRoboxFram, Machine.NAME, IndexInAxisList, _Axis_OnMouse_AccumulatedTransform * trnsMouseT);
                                    _Axis_OnMouse = null;
                                    _Axis_OnMouse_AccumulatedTransform.Identity();
                                }
                                else if (_MouseState._MouseState == MouseState.New_Machine_BasePoint && _CurrentSelectedElement is CMachine)
                                {
                                    ((CMachine)_CurrentSelectedElement).InsertBaseFrame(trnsPointOnConveyorBK);
                                }
                                else if (_MouseState._MouseState == MouseState.New_Machine_ToolPoint && _CurrentSelectedElement is CMachine)
                                {
                                    CMachine Machine = (CMachine)_CurrentSelectedElement;
                                    if(Machine._machineType == CMachine.MachineType.VELVEMEX_Boby)
                                    {
                                        // Tool points are accepted only for the VELVEMEX_Boby
                                        // machine type. Other machines only show a warning.
                                        new CMachine_part.Command.AddTcpCommand(FactoryFrm.gRoboxFram, Machine.NAME, trnsPointOnConveyorBK);
                                    }
                                    else
                                    {
                                        AreYouSureFrm AreYouSure = new AreYouSureFrm(true);
                                        AreYouSure.Content = "WARNING : 'New tool-tip point' features only work for robots !!!";
                                        AreYouSure.ShowDialog();
                                    }
                                }
                                else if(_MouseState._MouseState == MouseState.New_Tag)
                                {
                                    // Tags receive the world frame, not the element-local frame
                                    // computed above.
                                    Mouse_Click_AddTagCommand_Execute(TransPointOfMouse);
                                }
                                else if(_MouseState._MouseState == MouseState.Measurement_Mouse)
                                {
                                    // The dimension is built from the last two stored picks. The
                                    // button is unpushed and the mode set back to Nothing, so each
                                    // activation yields one dimension.
                                    gRoboxFram.Add_Dimension(TempTrans2, TempTrans3);
                                    viewportLayout1.ToolBar.Buttons[20].Pushed = false;
                                    _MouseState._MouseState = MouseState.Nothing;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 顯示選取元素屬性
        /// </summary>
        public void ShowEntityProperty()
        {
            // Only conveyor block references are handled; a new, non-modal property form is opened
            // each call, and other entity types show nothing.
            if (_selectedEnt is ConvenyorBr)
            {
                ConvenyorBr br = (ConvenyorBr)_selectedEnt;
                Conveyor conveyor = br._conveyor;
                ConveyorClassFrm CnvClssFrm = new ConveyorClassFrm(viewportLayout1, _ConveyorsRootNode);
                CnvClssFrm.UpdateConveyor(conveyor);
                CnvClssFrm.Owner = this;
                CnvClssFrm.Show();
            }

        }

        /// <summary>
        /// 在編輯視窗時顯示出虛擬移動手把 與 轉軸
        /// </summary>
        public void DisplayManipulator_MoveEntity()
        {
            // _selectedEnt is cast to BlockReference, so it must be one. Its transform is the
            // starting manipulator frame.
            Transformation worldTransform = new Identity();
            worldTransform.Matrix = ((BlockReference)_selectedEnt).Transformation.Matrix;
            BlockReference selectedBlkRef = (BlockReference)_selectedEnt;
            // When the forecast point is visible it is edited instead of the selected entity and
            // marked selected. That selection blocks the vertex-picking branch of
            // Viewport_SelectionChanged.
            if (_TrackPt_Forecast.Visible)
            {
                _TrackPt_Forecast.Selected = true;
                selectedBlkRef = _TrackPt_Forecast;
                worldTransform.Matrix = _TrackPt_Forecast.Transformation.Matrix;
            }
            else
            {
                BlockReference currentBlockRef = viewportLayout1.Entities.CurrentBlockReference;
                Transformation tempMoveTrans = null;
                if (currentBlockRef != null)
                {
                    // Inside an open block, the parents' accumulated transform is prepended so the
                    // manipulator appears at the entity's world pose.
                    tempMoveTrans = currentBlockRef.AccumulatedParentsTransform;
                }
                if (tempMoveTrans != null)
                    worldTransform = tempMoveTrans * worldTransform;
                // For tags, the frame is replaced by the TCP frame picked by _TcpId. A tool tag
                // uses its own transform for this, while a piece tag uses its tool's
                // _Transf_BaseWorld.
                if (_selectedEnt is TagTool)
                {
                    TagTool ToolTag = (TagTool)_selectedEnt;
                    BlockReference TcpBrv = ToolTag._Tool._ToolFrame_List[ToolTag._TcpId];
                    worldTransform = ToolTag.Transformation * TcpBrv.Transformation;
                }
                else if (_selectedEnt is TagPiece)
                {
                    TagPiece CPieceTag = (TagPiece)_selectedEnt;
                    BlockReference TcpBrv = CPieceTag._Tool._ToolFrame_List[CPieceTag._TcpId];
                    worldTransform = CPieceTag._Tool._Transf_BaseWorld * TcpBrv.Transformation;
                }
                // In the Posture drag mode the computed world frame is passed to
                // Init_Posture_Transformation.
                string dragMode = gRoboxFram.MotionPage_DragOBJ.EditValue.ToString();
                if (dragMode.Equals("Posture"))
                {
                    RobotMath.CRobotMath.Init_Posture_Transformation(worldTransform);
                }
            }
            // All translate and rotate handles are made selectable before the manipulator is
            // enabled at the computed frame.
            viewportLayout1.ObjectManipulator.TranslateZ.Selectable = true;
            viewportLayout1.ObjectManipulator.TranslateY.Selectable = true;
            viewportLayout1.ObjectManipulator.TranslateX.Selectable = true;
            viewportLayout1.ObjectManipulator.RotateX.Selectable = true;
            viewportLayout1.ObjectManipulator.RotateY.Selectable = true;
            viewportLayout1.ObjectManipulator.RotateZ.Selectable = true;
            viewportLayout1.ObjectManipulator.Translate.Selectable = true;
            viewportLayout1.ObjectManipulator.Enable(worldTransform, false);
            _Manipulatefrm._SelectedBlockRefernce = selectedBlkRef;
            // Two parallel lists are rebuilt. Entry i of _ListObjectManipulator_Br pairs with
            // entry i of _ListOldTMovedObjectransformation. The main block comes first, then the
            // other selected tag tools and then pieces, each with its pre-edit transform.
            FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Clear();
            FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Clear();
            FactoryFrm.gRoboxFram._ListObjectManipulator_Br.Add(selectedBlkRef);
            // The main block's pre-edit matrix is kept in a separate Transformation object.
            Transformation backtr = new Transformation();
            backtr.Matrix = selectedBlkRef.Transformation.Matrix;
            FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Add(backtr);
            List<BlockReference> ListObjectManipulator_Br_Diff = new List<BlockReference>();
            foreach (TagTool Tool in _TagEdit_Frm._OptimizateFrm._ListTagTools)
            {
                // The main block is skipped so it is not listed twice. The tag behind each extra
                // selected item is also marked selected.
                if (Tool.Selected && Tool != selectedBlkRef)
                {
                    ListObjectManipulator_Br_Diff.Add(Tool);
                    Tool._Tag.Selected = true;
                    Transformation tool_Trans = new Transformation();
                    tool_Trans.Matrix = Tool.Transformation.Matrix;
                    FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Add(tool_Trans);
                }
            }
            foreach (TagPiece Piece in _TagEdit_Frm._OptimizateFrm._ListTagPieces)
            {
                if (Piece.Selected && Piece != selectedBlkRef)
                {
                    ListObjectManipulator_Br_Diff.Add(Piece);
                    Piece._Tag.Selected = true;
                    Transformation Piece_Trans = new Transformation();
                    Piece_Trans.Matrix = Piece.Transformation.Matrix;
                    FactoryFrm.gRoboxFram._ListOldTMovedObjectransformation.Add(Piece_Trans);
                }
            }
            // Added after both loops, and in the same tool-then-piece order, so the indices still
            // match the transforms added inside the loops.
            FactoryFrm.gRoboxFram._ListObjectManipulator_Br.AddRange(ListObjectManipulator_Br_Diff);
            _Manipulatefrm.Text = "Position Editing Window" + selectedBlkRef.ToString();
            _Manipulatefrm.StartShowData(viewportLayout1.ObjectManipulator.Transformation);
            // While _Editing is true, Viewport_SelectionChanged adds no path, stack, base, tool,
            // tag or dimension points.
            this._Editing = true;
        }

        #endregion

        #region 指示座標

        /// <summary>
        /// 顯示/隱藏方位座標
        /// </summary>
        public void ShowCompass()
        {
            // The visibility toggled here decides whether DisplayManipulator_MoveEntity edits the
            // forecast point.
            _TrackPt_Forecast.Visible = !_TrackPt_Forecast.Visible;
        }

        /// <summary>
        /// 回到座標原點
        /// </summary>
        public void HomeCompass()
        {
            // Moves the forecast point back to the world origin with no rotation, then regenerates
            // the entities so the change is drawn.
            _TrackPt_Forecast.Transformation.Matrix = new Identity().Matrix;
            viewportLayout1.Entities.Regen();
        }

        #endregion

        #region 顯示大小

        #region 清除標示用直線

        /// <summary>
        /// 清除用來標示排列與大小計算用的直線
        /// </summary>
        public void Clear_Dimensions()
        {
            // Each dimension entity is removed from the viewport before the list is emptied.
            foreach (LinearDim linearDim in FactoryFrm.gRoboxFram._ListDiemensions)
            {
                gRoboxFram.viewportLayout1.Entities.Remove(linearDim);
            }
            FactoryFrm.gRoboxFram._ListDiemensions.Clear();
        }

        #endregion

        #region 顯示Model的包絡範圍(極限值)

        /// <summary>
        /// Sets the viewport bounding box to the union of every entity's box. Starting min at the
        /// largest and max at the smallest value means the first entity replaces both. Example:
        /// boxes (0,0,0)-(1,1,1) and (-2,0,0)-(0,3,1) give (-2,0,0)-(1,3,1). With no entities, min
        /// stays above max.
        /// </summary>
        public void UpdateBoundingBox()
        {
            Point3D min = Point3D.MaxValue;
            Point3D max = Point3D.MinValue;

            //取得最大最小極限值,建立出剛好包覆實體的矩形
            foreach (Entity i in viewportLayout1.Entities)
            {
                if (min.X > i.BoxMin.X) min.X = i.BoxMin.X;
                if (min.Y > i.BoxMin.Y) min.Y = i.BoxMin.Y;
                if (min.Z > i.BoxMin.Z) min.Z = i.BoxMin.Z;

                if (max.X < i.BoxMax.X) max.X = i.BoxMax.X;
                if (max.Y < i.BoxMax.Y) max.Y = i.BoxMax.Y;
                if (max.Z < i.BoxMax.Z) max.Z = i.BoxMax.Z;
            }

            //回傳結果
            viewportLayout1.BoundingBox.Min = min;
            viewportLayout1.BoundingBox.Max = max;
        }

        #endregion

        #endregion

        /// <summary>
        /// 取消選取物件
        /// </summary>
        public void ResetViewport_SelectMode()
        {
            // Deselects the manipulator block and, when the tag editor exists, deselects and
            // forgets every tag it holds as selected.
            _brManipulator.Selected = false;
            if (_TagEdit_Frm != null)
            {
                foreach (Tag_Project.Tag.Tag tp in _TagEdit_Frm._selectedTags)
                {
                    tp.Selected = false;
                }
                _TagEdit_Frm._selectedTags.Clear();
            }
        }

        /// <summary>
        /// 修正虛擬移動手把
        /// </summary>
        void OnObjectManipulatorMouseDrag(object sender, devDept.Eyeshot.ObjectManipulator.ObjectManipulatorEventArgs args)
        {
            // FullTransformation is used below to place the clipping plane.
            Transformation objTansform = new Transformation();
            objTansform = viewportLayout1.ObjectManipulator.FullTransformation;
            // Only while the manipulator block is selected and a machine is being dragged is the
            // machine driven. Its target is the manipulator's transformation times the block's
            // transform. The machine form's _OnTag is then cleared and redrawn.
            if (_brManipulator.Selected)
            {
                if (_MouseState._MouseState == MouseState.Dragging_Machine)
                {
                    if (_CurrentMachine != null)
                    {
                        KinematicMachine_AccordTo_ObjectManipulator(_CurrentMachine,
                            viewportLayout1.ObjectManipulator.Transformation * _brManipulator.Transformation);
                        if (_machineFrm.Visible)
                        {
                            if (_machineFrm._machine != null)
                            {
                                _machineFrm._machine._OnTag = null;
                                _machineFrm.Show_OnTag();
                            }
                        }
                    }
                }
            }
            if (viewportLayout1.ClippingPlane1.Active && _bClipPlane_Movable)
            {
                // The plane passes through the manipulator's origin from column 3, and its normal
                // is the manipulator's Z axis from column 2.
                Plane plane = new Plane(new Point3D(objTansform[0, 3], objTansform[1, 3], objTansform[2, 3]), new Vector3D(objTansform[0, 2], objTansform[1, 2], objTansform[2, 2]));
                viewportLayout1.ClippingPlane1.Plane = plane;
            }
            // Every drag step refreshes the values shown in the position editing window.
            _Manipulatefrm.ShowData(viewportLayout1.ObjectManipulator.Transformation);
        }

        /// <summary>
        /// Moves the machine's TCP to the given world frame. It does nothing when the machine has
        /// no controller.
        /// </summary>
        public void KinematicMachine_AccordTo_ObjectManipulator(CMachine Machine, Transformation worldTrans)
        {
            if (Machine._Controller != null)
            {
                RobotMath.CRobotMath.Unit_Matrix(worldTrans.Matrix);
                Machine.TcpReachWorldTransformation(worldTrans);
            }
        }

        /// <summary>
        /// 綁定Viewport_MouseMove(滑鼠移動時)事件
        /// </summary>
        public void Viewport_MouseMove(object sender, MouseEventArgs e)
        {
            // Keeps the event for Viewport_SelectionChanged. The stored screen point has Y
            // measured from the bottom: for a height of 600, a mouse Y of 100 becomes 500.
            _gMouseE = e;
            _gScreenPtOfMouse = e.Location;
            _gScreenPtOfMouse.Y = (viewportLayout1).Size.Height - _gScreenPtOfMouse.Y;

            // Pick-selection runs only in action modes other than None, Pan, Rotate, Zoom,
            // ZoomWindow and SelectByPick, and only when a selection filter is set.
            if (viewportLayout1.ActionMode != actionType.None && viewportLayout1.ActionMode != actionType.Pan && viewportLayout1.ActionMode != actionType.Rotate && viewportLayout1.ActionMode != actionType.Zoom && viewportLayout1.ActionMode != actionType.ZoomWindow && viewportLayout1.ActionMode != actionType.SelectByPick && viewportLayout1.SelectionFilterMode != selectionFilterType.Nothing)
            {
                PickSelect(e.Location, false);
            }
            // While the new-AGV-controller button is down, mouse moves are also passed to the
            // current AGV path, if there is one.
            if (AGVPage_NewController.Down)
            {
                if (_CurrentAgvPath != null)
                {
                    _CurrentAgvPath.Viewport_MouseMove(sender, e);
                }
            }
        }

        /// <summary>
        /// 刷新tagGroupTrack
        /// </summary>
        public void Refresh_TagGroupTrack()
        {
            // Redraws the track of every tag group held by the main form.
            foreach (TagGroup tagGroup in FactoryFrm.gRoboxFram._TagGroupDictionary.Values)
            {
                Display_TagGroupTrack(tagGroup);
            }
        }

        #endregion 

        #endregion
    }
}
