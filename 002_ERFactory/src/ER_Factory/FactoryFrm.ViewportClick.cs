/*
 * Handles mouse clicks in the 3D viewport of the factory form. A left click first clears the
 * forecast track point's highlight. In worker-target mode it then either jumps to a tag drawn near
 * the cursor or aims a stopped buffer machine at the clicked ground point and starts it. After
 * that it syncs the world tree and property grid with whichever scene object is selected. A right
 * click cancels a running manipulation, or attaches the object manipulator to one selected block
 * reference plus other selected tag tools and pieces, or else opens the context menu with checks
 * mirroring the viewport modes.
 */
using AGV_Project;
using Accessory_Project;
using CMachine_part;
using ConveyorProject;
using DevExpress.XtraBars.Ribbon;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Fence_Project;
using Light_Project;
using Part;
using PNF_Project;
using RobotMath;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Tag_Project.Tag;
namespace ER_Factory
{
	public partial class FactoryFrm : RibbonForm
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewportLayout1_Click(object sender, EventArgs me)
		{
			// The cast sits outside the try, so an argument that is not MouseEventArgs throws from
			// the handler instead of being caught below.
			MouseEventArgs mouseEventArgs = (MouseEventArgs)me;
			// Clicks that land on the viewport toolbar belong to the toolbar and are ignored here.
			if (this.viewportLayout1.ToolBar.Contains(mouseEventArgs.Location))
			{
				return;
			}
			// Exceptions in the body are caught and discarded; any steps already done before the
			// throw stay done.
			try
			{
				if (mouseEventArgs.Button == MouseButtons.Left)
				{
					// When the forecast track point is shown, a left click drops its highlight and
					// that of the selected solid edge before selection is read below.
					if (this._TrackPt_Forecast.Visible)
					{
						if (this._SelectedSolid3DEdge != null)
						{
							this._SelectedSolid3DEdge.Selected = false;
						}
						this._TrackPt_Forecast.Selected = false;
					}
					// In worker-target mode the machine type picks the action: the four listed
					// types skip tag picking, a stopped buffer machine gets aimed, and the other
					// three listed types do nothing here.
					if (this._CurrentMachine != null && _MouseState._MouseState == MouseState.Worker_Target)
					{
						if (this._CurrentMachine._machineType != CMachine.MachineType.RoboWorkcell && this._CurrentMachine._machineType != CMachine.MachineType.VarietyCartoonMachine && this._CurrentMachine._machineType != CMachine.MachineType.PelletFeedMachine && this._CurrentMachine._machineType != CMachine.MachineType.BufferMachine)
						{
							foreach (TagGroup tagGroup in gRoboxFram._TagGroupDictionary.Values)
							{
								if (tagGroup._bShowed)
								{
									// The father transform must be refreshed first, because each
									// tag's world pose is that transform times the tag's own.
									tagGroup.Cal_FatherTransformation();
									foreach (Tag tag in tagGroup._ListTag)
									{
										Transformation tagTransform = tagGroup._Fathertrans * tag.Transformation;
										// The translation column of the 4x4 matrix gives the tag
										// origin in world coordinates.
										Point3D tagPosition = new Point3D(tagTransform.Matrix[0, 3], tagTransform.Matrix[1, 3], tagTransform.Matrix[2, 3]);
										Point2D tagScreenPoint = this.viewportLayout1.WorldToScreen(tagPosition);
										// Mouse Y is flipped against the viewport height to match
										// the screen point, e.g. height 600 and mouse (200,150)
										// give (200,450).
										Point2D mouseScreenPoint = new Point2D(this.viewportLayout1.mouseLocation.X, this.viewportLayout1.Height - this.viewportLayout1.mouseLocation.Y);
										// The hit test is an open 20x20-pixel square: a tag at
										// (205,455) hits mouse (200,450), while one exactly 10
										// pixels off on either axis misses.
										if (tagScreenPoint.X > mouseScreenPoint.X - 10.0 && tagScreenPoint.Y > mouseScreenPoint.Y - 10.0 && tagScreenPoint.X < mouseScreenPoint.X + 10.0 && tagScreenPoint.Y < mouseScreenPoint.Y + 10.0)
										{
											this.MachineFrm_MoveToTag(tagGroup, tag);
											// This break leaves only this group's tag loop, so a
											// tag in another shown group can also trigger
											// MachineFrm_MoveToTag on the same click.
											break;
										}
									}
								}
							}
						}
						else if (this._CurrentMachine._machineType == CMachine.MachineType.BufferMachine && !this._CurrentMachine._bRunning)
						{
							Point3D planePoint = new Point3D();
							// The click is projected onto the world XY plane; when the ray misses,
							// the machine is left unchanged.
							bool hit = this.viewportLayout1.ScreenToPlane(mouseEventArgs.Location, Plane.XY, out planePoint);
							if (hit)
							{
								Point3D machinePosition = new Point3D(this._CurrentMachine._br.Transformation.Matrix[0, 3], this._CurrentMachine._br.Transformation.Matrix[1, 3], this._CurrentMachine._br.Transformation.Matrix[2, 3]);
								// The target length is the full 3D distance, so a machine origin
								// above Z=0 adds its height to the run; progress restarts at zero.
								this._CurrentMachine._dRunAimLength = machinePosition.DistanceTo(planePoint);
								this._CurrentMachine._dRunCurLength = 0.0;
								Transformation runTransform = new Transformation();
								Vector3D runDirection = new Vector3D(machinePosition, planePoint);
								// Only a heading about Z is kept, from atan2(dy,dx): a click 3
								// right and 3 up of the machine gives pi/4, 45 degrees; any
								// earlier rotation is replaced.
								runTransform.Rotation(Math.Atan2(runDirection.Y, runDirection.X), Vector3D.AxisZ);
								// The translation is restored from the old origin, so the machine
								// turns in place rather than jumping to the click.
								runTransform.Matrix[0, 3] = machinePosition.X;
								runTransform.Matrix[1, 3] = machinePosition.Y;
								runTransform.Matrix[2, 3] = machinePosition.Z;
								this._CurrentMachine._br.Transformation.Matrix = runTransform.Matrix;
								// While _bRunning stays true, later clicks skip this branch and
								// cannot re-aim the machine.
								this._CurrentMachine._bRunning = true;
								this.viewportLayout1.Entities.Regen();
							}
						}
					}
					// Each category scan below takes only its first selected object in dictionary
					// order and updates its Current field, even if the node is already selected.
					// nodeToShow keeps the node from the last category that changed the tree
					// selection.
					TreeNode nodeToShow = null;
					foreach (CMachine machine in this._CMachineDictionary.Values)
					{
						if (machine._br.Selected)
						{
							this._CurrentMachine = machine;
							foreach (TreeNode node in this._MachinesRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentMachine._br))
								{
									// The node is only recoloured and selected when it is not
									// already the selected node; the previous one, if any, gets
									// the tree background back.
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							// Only the first selected machine is handled; later selected machines
							// are not looked at.
							break;
						}
					}
					foreach (CPiece piece in gRoboxFram._CPieceDictionary.Values)
					{
						if (piece._br.Selected)
						{
							this._CurrentPiece = piece;
							foreach (TreeNode node in this._PiecesRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentPiece._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (Fence fence in gRoboxFram._FenceDictionary.Values)
					{
						if (fence._br.Selected)
						{
							this._CurrentFence = fence;
							foreach (TreeNode node in this._FencesRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentFence._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (Buffer_Project.Buffer buffer in gRoboxFram._BufferDictionary.Values)
					{
						if (buffer._br.Selected)
						{
							this._CurrentBuffer = buffer;
							foreach (TreeNode node in this._BuffersRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentBuffer._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (Accessory accessory in gRoboxFram._AccessoryDictionary.Values)
					{
						if (accessory._br.Selected)
						{
							this._CurrentAccessory = accessory;
							foreach (TreeNode node in this._AccessoriesRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentAccessory._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (Conveyor conveyor in gRoboxFram._ConveyorDictionary.Values)
					{
						if (conveyor._br.Selected)
						{
							this._CurrentConveyor = conveyor;
							foreach (TreeNode node in this._ConveyorsRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentConveyor._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (DrawLight light in gRoboxFram._LightDictionary.Values)
					{
						if (light._LightBr.Selected)
						{
							this._CurrentLight = light;
							foreach (TreeNode node in this._LightsRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentLight._LightBr))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (Agv_Path_System agvPath in gRoboxFram._AGV_PathSystemDictionary.Values)
					{
						if (agvPath._br.Selected)
						{
							this._CurrentAgvPath = agvPath;
							foreach (TreeNode node in this._AGVResourceRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentAgvPath._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					foreach (PNF_Path_System pnfPath in gRoboxFram._PNF_PathSystemDictionary.Values)
					{
						if (pnfPath._br.Selected)
						{
							this._CurrentPnfPath = pnfPath;
							foreach (TreeNode node in this._PNFSystemRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._CurrentPnfPath._br))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					// User coordinate frames are plain block references kept in a list, so the
					// node's block is compared with the frame itself.
					foreach (BlockReference userCoor in this._List_UserCoor)
					{
						if (userCoor.Selected)
						{
							this._Current_UserCoor = userCoor;
							foreach (TreeNode node in this._UserCoorRootNode.Nodes)
							{
								TreenodeTag nodeTag = (TreenodeTag)node.Tag;
								if (object.ReferenceEquals(nodeTag._Br, this._Current_UserCoor))
								{
									if (!object.ReferenceEquals(this.treeView_World.SelectedNode, node))
									{
										if (this.treeView_World.SelectedNode != null)
											this.treeView_World.SelectedNode.BackColor = this.treeView_World.BackColor;
										this.treeView_World.SelectedNode = node;
										nodeToShow = node;
										node.BackColor = Color.Tan;
										break;
									}
								}
							}
							break;
						}
					}
					// nodeToShow stays null when nothing is selected or the matching node was
					// already selected, and then the property grid is left as it was.
					if (nodeToShow != null)
					{
						nodeToShow.EnsureVisible();
						// The property grid shows the picked object, as a click on its node does.
						this.propertyGrid1.SelectedObject = ((TreenodeTag)nodeToShow.Tag)._Object;
					}
				}
				else if (mouseEventArgs.Button == MouseButtons.Right)
				{
					// A right click during an edit cancels the manipulator and ends the handler
					// without opening the menu.
					if (this._Editing)
					{
						this.viewportLayout1.ObjectManipulator.Cancel();
						this._Editing = false;
						return;
					}
					Transformation manipulatorTransform = null;
					bool center = false;
					BlockReference currentBlockReference = this.viewportLayout1.Entities.CurrentBlockReference;
					int selectedCount;
					// The manipulator path runs only for exactly one selected block reference.
					// Zero, several, or a non-block selection fall through to the context menu.
					this._selectedEnt = this.GetSelectedEntity(out selectedCount);
					if (selectedCount == 1 && this._selectedEnt is BlockReference)
					{
						Point3D entityPoint = null;
						// A Point3D in EntityData acts as a pivot offset in the block's local
						// frame. An unrotated block at (100,0,0) with data (0,0,50) puts the
						// manipulator at (100,0,50).
						if (this._selectedEnt.EntityData is Point3D)
						{
							center = false;
							entityPoint = (Point3D)this._selectedEnt.EntityData;
						}
						if (entityPoint != null)
						{
							manipulatorTransform = new Translation(entityPoint.X, entityPoint.Y, entityPoint.Z);
						}
						else
						{
							manipulatorTransform = new Identity();
						}
						if (this._selectedEnt is BlockReference)
						{
							manipulatorTransform = ((BlockReference)this._selectedEnt).Transformation * manipulatorTransform;
						}
						// Tag tools and tag pieces replace that pose with the frame picked from
						// the tool's list by _TcpId. An out-of-range id throws and is swallowed by
						// the catch.
						if (this._selectedEnt is TagTool)
						{
							TagTool tagTool = (TagTool)this._selectedEnt;
							BlockReference toolFrame = tagTool._Tool._ToolFrame_List[tagTool._TcpId];
							manipulatorTransform = tagTool.Transformation * toolFrame.Transformation;
						}
						else if (this._selectedEnt is TagPiece)
						{
							TagPiece tagPiece = (TagPiece)this._selectedEnt;
							BlockReference toolFrame = tagPiece._Tool._ToolFrame_List[tagPiece._TcpId];
							manipulatorTransform = tagPiece._Tool._Transf_BaseWorld * toolFrame.Transformation;
						}
						// A null EditValue makes ToString throw, which ends the click silently.
						// When the mode equals this literal, the pose is also passed to
						// Init_Posture_Transformation.
						string dragMode = gRoboxFram.MotionPage_DragOBJ.EditValue.ToString();
						if (dragMode.Equals("目标点拖动"))
						{
							CRobotMath.Init_Posture_Transformation(manipulatorTransform);
						}
						Transformation parentsTransform = null;
						// Inside a block being edited, the accumulated parent transform is
						// prepended so the manipulator pose is in world coordinates.
						if (currentBlockReference != null)
						{
							parentsTransform = currentBlockReference.AccumulatedParentsTransform;
						}
						if (parentsTransform != null)
						{
							manipulatorTransform = parentsTransform * manipulatorTransform;
						}
						// A visible forecast track point overrides the computed pose with its own
						// matrix and is marked selected.
						if (this._TrackPt_Forecast.Visible)
						{
							this._TrackPt_Forecast.Selected = true;
							manipulatorTransform.Matrix = this._TrackPt_Forecast.Transformation.Matrix;
						}
						if (this._selectedEnt is BlockReference)
						{
							BlockReference selectedBr = (BlockReference)this._selectedEnt;
							// The two lists are index-aligned: entry i of the old-transform list
							// holds the starting matrix of manipulated block i. Clearing both
							// together keeps that pairing.
							gRoboxFram._ListObjectManipulator_Br.Clear();
							gRoboxFram._ListOldTMovedObjectransformation.Clear();
							gRoboxFram._ListObjectManipulator_Br.Add(selectedBr);
							gRoboxFram._ListOldTMovedObjectransformation.Add(new Transformation
							{
								Matrix = selectedBr.Transformation.Matrix
							});
							List<BlockReference> list = new List<BlockReference>();
							foreach (TagTool selectedTool in this._TagEdit_Frm._OptimizateFrm._ListTagTools)
							{
								// The reference check keeps the clicked block from being listed
								// twice when it is itself a selected tag tool or piece.
								if (selectedTool.Selected && !object.ReferenceEquals(selectedTool, selectedBr))
								{
									list.Add(selectedTool);
									gRoboxFram._ListOldTMovedObjectransformation.Add(new Transformation
									{
										Matrix = selectedTool.Transformation.Matrix
									});
								}
							}
							foreach (TagPiece selectedPiece in this._TagEdit_Frm._OptimizateFrm._ListTagPieces)
							{
								if (selectedPiece.Selected && !object.ReferenceEquals(selectedPiece, selectedBr))
								{
									list.Add(selectedPiece);
									gRoboxFram._ListOldTMovedObjectransformation.Add(new Transformation
									{
										Matrix = selectedPiece.Transformation.Matrix
									});
								}
							}
							// The extra objects are appended after the loops so their order
							// matches the old transforms added above, tools first and then pieces.
							gRoboxFram._ListObjectManipulator_Br.AddRange(list);
							// Every translate and rotate handle is made selectable before Enable,
							// so all moves are available on the attached object.
							this.viewportLayout1.ObjectManipulator.TranslateZ.Selectable = true;
							this.viewportLayout1.ObjectManipulator.TranslateY.Selectable = true;
							this.viewportLayout1.ObjectManipulator.TranslateX.Selectable = true;
							this.viewportLayout1.ObjectManipulator.RotateX.Selectable = true;
							this.viewportLayout1.ObjectManipulator.RotateY.Selectable = true;
							this.viewportLayout1.ObjectManipulator.RotateZ.Selectable = true;
							this.viewportLayout1.ObjectManipulator.Translate.Selectable = true;
							this.viewportLayout1.ObjectManipulator.Enable(manipulatorTransform, center);
							this._Manipulatefrm._SelectedBlockRefernce = selectedBr;
							this._Manipulatefrm.Text = "选取对象操作：" + selectedBr.ToString();
							// The manipulate form starts showing values from the manipulator's own
							// transformation, which Enable has just set.
							this._Manipulatefrm.StartShowData(this.viewportLayout1.ObjectManipulator.Transformation);
							gRoboxFram._Editing = true;
						}
					}
					else
					{
						// The menu opens at the click location relative to the user split panel.
						this.Main_ContextMenu.Show(this.splitContainer_User.Panel1, mouseEventArgs.Location);
						this.Prompt_CoordinateShow.Checked = this._TrackPt_Forecast.Visible;
						// All selection checks are cleared and then the one matching ActionMode is
						// set. Any other mode leaves all four unchecked.
						this.Menu_Select_None.Checked = false;
						this.Menu_Select_ByPick.Checked = false;
						this.Menu_Select_ByBox.Checked = false;
						this.Menu_Select_ByDynamic.Checked = false;
						switch (this.viewportLayout1.ActionMode)
						{
						case actionType.None:
							this.Menu_Select_None.Checked = true;
							break;
						case actionType.SelectVisibleByPick:
							this.Menu_Select_ByPick.Checked = true;
							break;
						case actionType.SelectVisibleByBox:
							this.Menu_Select_ByBox.Checked = true;
							break;
						case actionType.SelectVisibleByPickDynamic:
							this.Menu_Select_ByDynamic.Checked = true;
							break;
						}
						// Display checks follow the same clear-then-set pattern, and the
						// bounding-box item mirrors its current visibility.
						this.Menu_Display_Shader.Checked = false;
						this.Menu_Display_Wire.Checked = false;
						this.Menu_Display_Render.Checked = false;
						this.Menu_Display_HiddenLine.Checked = false;
						this.Menu_Display_Flat.Checked = false;
						this.Menu_Display_BoundingBox.Checked = this.viewportLayout1.BoundingBox.Visible;
						switch (this.viewportLayout1.DisplayMode)
						{
						case displayType.Wireframe:
							this.Menu_Display_Wire.Checked = true;
							break;
						case displayType.Shaded:
							this.Menu_Display_Shader.Checked = true;
							break;
						case displayType.Rendered:
							this.Menu_Display_Render.Checked = true;
							break;
						case displayType.Flat:
							this.Menu_Display_Flat.Checked = true;
							break;
						case displayType.HiddenLines:
							this.Menu_Display_HiddenLine.Checked = true;
							break;
						}
						// Move and definition items are enabled whenever the selected entity is a
						// block reference, including when several entities are selected.
						if (this._selectedEnt is BlockReference)
						{
							this.Menu_EntityMove.Enabled = true;
							this.Menu_EntityDefinition.Enabled = true;
							return;
						}
						this.Menu_EntityMove.Enabled = false;
						this.Menu_EntityDefinition.Enabled = false;
					}
				}
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Mouse-up has an empty body, so releasing a button does nothing here.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ViewportLayout1_MouseUp(object sender, EventArgs me)
		{
		}
		/// <summary>
		/// Attaches the manipulator straight at br's own transformation, with no EntityData offset,
		/// parent transform or forecast override. It records no old transforms and sets no editing
		/// flag. It works on gRoboxFram's viewport and manipulate form rather than this form's
		/// fields.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void ActiveManipulateObject(BlockReference br)
		{
			bool center = false;
			Transformation transformation = null;
			transformation = br.Transformation;
			BlockReference blockReference = br;
			gRoboxFram.viewportLayout1.ObjectManipulator.TranslateZ.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.TranslateY.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.TranslateX.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.RotateX.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.RotateY.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.RotateZ.Selectable = true;
			gRoboxFram.viewportLayout1.ObjectManipulator.Translate.Selectable = true;
			// All handles are made selectable first, so the block can be both moved and rotated
			// once the manipulator is enabled.
			gRoboxFram.viewportLayout1.ObjectManipulator.Enable(transformation, center);
			gRoboxFram._Manipulatefrm._SelectedBlockRefernce = blockReference;
			gRoboxFram._Manipulatefrm.Text = "选取对象操作：" + blockReference.ToString();
			gRoboxFram._Manipulatefrm.StartShowData(gRoboxFram.viewportLayout1.ObjectManipulator.Transformation);
		}
	}
}
