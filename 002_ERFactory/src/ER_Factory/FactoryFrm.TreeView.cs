/*
 * Handles the world tree and the 3D viewport of the factory form. Dropping one tree node on
 * another attaches or detaches objects: resources on AGV frames, tools, lights, pieces, and user
 * coordinate frames on pieces. It can also move a machine axis under another axis. Keys on the
 * tree toggle the visibility of the current object, delete selected tag nodes or open panels, and
 * a Space toggle is followed by an icon refresh so the node shows whether its model is visible.
 * PickSelect walks the viewport's current block reference down through nested block references by
 * calling itself, so each call starts where the last one stopped.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Part;
namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
		#region TreeView界面操作

		/// <summary>
		/// 1. TreeViewWorld中拖动节点构造绑定关系
		/// 2. Robot抓取工件
		/// 3. 设备绑定工件坐标系，工位
		/// 4. 挂载工具和灯
		/// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TreeView_World_DragDrop(object sender, DragEventArgs e)
	    {
		    // The drop runs several independent checks in sequence, so one gesture can trigger
		    // more than one binding; the tool and light checks form one if/else-if chain, and the
		    // others stand alone.
		    TreeNode dropNode = null;
		    AreYouSureFrm areYouSureFrm;

		    // Only a TreeNode payload is accepted; anything else shows a message and ends the
		    // drop.
		    if (e.Data.GetDataPresent(typeof(TreeNode)))
		    {
			    dropNode = (TreeNode)e.Data.GetData(typeof(TreeNode));
		    }
		    else
		    {
				areYouSureFrm = new AreYouSureFrm(true)
				{
					Content = "拖动的节点不是TreeNode类！"
				};
				areYouSureFrm.ShowDialog();
				return;
			}

		    // Drag event coordinates are in screen space, so they are converted to tree client
		    // space before hit-testing the node under the cursor.
		    Point mousePos = new Point(e.X, e.Y);
		    mousePos = treeView_World.PointToClient(mousePos);
		    TreeNode destinationNode = treeView_World.GetNodeAt(mousePos);
		    // Rejects dropping a node onto itself or onto one of its direct children; a drop on
		    // empty space leaves destinationNode null and does nothing.
		    if (destinationNode != null && destinationNode.Parent != dropNode && destinationNode != dropNode)
		    {
			    bool success = false;
			    TreenodeTag dropNodetag = (TreenodeTag) dropNode.Tag;
				TreenodeTag desNodeeTag = (TreenodeTag)destinationNode.Tag;
			    // Nodes without a TreenodeTag, such as plain grouping nodes, cannot take part in
			    // any binding.
			    if (dropNodetag == null || desNodeeTag == null) return;
				string dropname = dropNodetag._Name;
				string desname = desNodeeTag._Name;
			    BlockReference dropbr = null;
			    CMachine_part.CMachine desMach = null;
			    Light_Project.DrawLight desLight = null;
			    CMachine_part.CMachine desMach_det = null;

			    // The dragged node's name is looked up as a resource, a machine and a light; which
			    // of these is non-null decides which attach or detach branch below can fire.
			    dropbr = CMachine_part.AssemblyBrowser.FindResource(dropname);
			    desMach = CMachine_part.AssemblyBrowser.FindMachine(dropname);
			    desLight = CMachine_part.AssemblyBrowser.FindDrawLight(dropname);

			    // desMach_det is null when the target node's name is not a machine; that null is
			    // what the detach and put-down branches treat as "dropped somewhere that is not a
			    // machine".
			    desMach_det = CMachine_part.AssemblyBrowser.FindMachine(desname);

			    Coordinate.AssignedBr destinationCoor;
			    Part.CPiece drop_piece;
			    CMachine_part.CMachine match;

			    //--------------若拖动的资源不为空，且拖到的目标是坐标系，则：将模型绑定到AGV上---------------------
			    if (desNodeeTag._Object is Coordinate.AssignedBr)
			    {
				    destinationCoor = (Coordinate.AssignedBr) desNodeeTag._Object;
				    //-------------------挂载AGV----------------
				    if (destinationCoor._OwnedBlock != null && dropbr != null)
				    {
					    if (destinationCoor._OwnedBlock is AGV_Project.AGV)
					    {
						    var agv = (AGV_Project.AGV) destinationCoor._OwnedBlock;
						    // The pick fails and the else message is shown when the AGV frame with
						    // this id already holds a model.
						    if (agv.Pick_BlockReference_ForStackPtId(dropbr, destinationCoor._id, dropname))
						    {
							    areYouSureFrm = new AreYouSureFrm(true)
							    {
								    Content = dropbr.BlockName + "已挂载到" + agv.NAME + "的坐标系" +
								              destinationCoor._id
							    };
							    areYouSureFrm.ShowDialog();
						    }
						    else
						    {
							    areYouSureFrm = new AreYouSureFrm(true)
							    {
								    Content = agv.NAME + "的坐标系" + destinationCoor._id + "已经绑定了一个模型，不能再绑定！"
							    };
							    areYouSureFrm.ShowDialog();
						    }
					    }
				    }
			    }
			    //-------------------挂载工具-----------------
			    if (desMach != null && desNodeeTag._Object is Coordinate.AssignedBr)
			    {
				    destinationCoor = (Coordinate.AssignedBr) desNodeeTag._Object;
				    // The coordinate frame carries the name of its owning machine, and that
				    // machine receives the tool at the frame id.
				    CMachine_part.CMachine attachedRobot =
					    CMachine_part.AssemblyBrowser.FindMachine(destinationCoor._MachineName);
				    if (attachedRobot != null)
				    {
					    if (attachedRobot.AttachTool(desMach, destinationCoor._id))
					    {
						    areYouSureFrm = new AreYouSureFrm(true)
						    {
							    Content = desMach.NAME + "已挂载到" + attachedRobot.NAME + "的坐标系"
							              +
							              destinationCoor._id
						    };
						    areYouSureFrm.ShowDialog();
					    }
				    }
			    }
			    // 将工具拖放到非robot的地方，解绑
			    else if (desMach != null && desMach_det == null)
			    {
				    // Detaching asks the tool's recorded father machine to release it from the
				    // stack point it was mounted on; nothing happens if that machine is not found.
				    var father = CMachine_part.AssemblyBrowser.FindMachine(desMach._FatherMachineName);
				    if (father != null)
				    {
					    success = father.DetachTool(desMach, desMach._FatherMachineStackPointId);
					    if (success)
					    {
						    areYouSureFrm = new AreYouSureFrm(true);
						    areYouSureFrm.Content = "工具已卸载";
						    areYouSureFrm.ShowDialog();
					    }
				    }
			    }
			    //-------------------挂载灯------------------
			    else if (desLight != null && desNodeeTag._Object is Coordinate.AssignedBr)
			    {
				    destinationCoor = (Coordinate.AssignedBr) desNodeeTag._Object;
				    CMachine_part.CMachine attachedRobot =
					    CMachine_part.AssemblyBrowser.FindMachine(destinationCoor._MachineName);
				    if (attachedRobot != null)
				    {
					    if (attachedRobot.AttachLight(desLight, destinationCoor._id))
					    {
						    areYouSureFrm = new AreYouSureFrm(true)
						    {
							    Content = desLight._name + "已挂载到" + attachedRobot.NAME + "的坐标系" +
							              destinationCoor._id
						    };
						    areYouSureFrm.ShowDialog();
					    }
				    }
			    }
			    // 将信号灯拖放到非Robot的地方，将灯解绑
			    else if (desLight != null && desMach_det == null)
			    {
				    // Lights record their owner in _AttractedMachineName rather than a
				    // father-machine field, so that name is used to find the machine to detach
				    // from.
				    var father = CMachine_part.AssemblyBrowser.FindMachine(desLight._AttractedMachineName);
				    if (father != null)
				    {
					    success = father.DetachLight(desLight, desLight._FatherMachineStackPointId);
					    if (success)
					    {
						    areYouSureFrm = new AreYouSureFrm(true);
						    areYouSureFrm.Content = "信号灯已卸载";
						    areYouSureFrm.ShowDialog();
					    }
				    }
			    }
			    //--------------非工具和信号灯资源---------------------------
			    success = false;
			    // 拖放节点的路径
			    string dropNodepath = GetNodePath(dropNode);
			    // 目的节点的路径
			    string desNodepath = GetNodePath(destinationNode);
			    // 拖放节点对应的对象
			    var drop = CMachine_part.AssemblyBrowser.FindAxisFromMachineRoot(_MachinesRootNode, dropNodepath);
			    // 目的节点对应的对象
			    var des = CMachine_part.AssemblyBrowser.FindAxisFromMachineRoot(_MachinesRootNode, desNodepath);
			    //drop节点和des节点都不能为空
			    if (drop != null && des != null)
			    {
				    //从原父节点中删除drop
				    drop._MachinePart._FatherBlock.Entities.Remove(drop);

				    // The axis entity is moved out of its old father block and into the target
				    // axis's block. The father pointer and the node path are then rebuilt so later
				    // path lookups resolve. For example, dropping axis "J6" on a node whose path
				    // is "Robot1" gives the path "J6/Robot1", child name first.
				    des._MachinePart._block.Entities.Add(drop);
				    drop._MachinePart._FatherBlock = des._MachinePart._block;
				    //将drop成为des子节点，需要更改drop中的_Nodepath
				    drop._Nodepath = drop._MachinePart.NAME + "/" + des._Nodepath;
				    // The tree node is moved last so the tree mirrors the block hierarchy just
				    // changed.
				    dropNode.Remove();
				    destinationNode.Nodes.Add(dropNode);
			    }
			    //----------------若TreeView 树中拖动的资源为零件，且拖到的目标是坐标系，则移动零件---------
			    if (dropNodetag._Object is Part.CPiece && dropNodetag._Br is Part.CPieceBr &&
			        desNodeeTag._Object is Coordinate.AssignedBr)
			    {
				    destinationCoor = (Coordinate.AssignedBr) desNodeeTag._Object;
				    drop_piece = (Part.CPiece) dropNodetag._Object;
				    match =
					    CMachine_part.AssemblyBrowser.FindMachine(destinationCoor._MachineName);

				    // An AGV's coordinate names no machine; the AGV branch above has taken the piece.
				    if (match != null && match.PickPiece(drop_piece, destinationCoor._id))
				    {
					    areYouSureFrm = new AreYouSureFrm(true)
					    {
						    Content = drop_piece.NAME + "已挂载到" + match.NAME + "的坐标系" +
						              destinationCoor._id
					    };
					    areYouSureFrm.ShowDialog();
				    }
			    }
			    //-------------------------拖放到非设备，放下资源---------------------------
			    else if (dropNodetag._Object is Part.CPiece && desMach_det == null)
			    {
				    drop_piece = (Part.CPiece) dropNodetag._Object;
				    // With no target machine, the piece is put down by the machine it is attached
				    // to; DropPiece returning false means no message.
				    match = CMachine_part.AssemblyBrowser.FindMachine(drop_piece._AttachedMachineName);
				    if (match != null)
				    {
					    if (match.DropPiece(drop_piece))
					    {
						    areYouSureFrm = new AreYouSureFrm(true)
						    {
							    Content = drop_piece.NAME + "已经放到" + match.NAME +
							              " 的上面！"
						    };
						    areYouSureFrm.ShowDialog();
					    }
				    }
			    }

				// 绑定工件库的工件坐标系
			    if (_List_UserCoor.Contains(dropNodetag._Br) && desNodeeTag._Object is Part.CPiece && desNodeeTag._Br is Part.CPieceBr)
			    {
				    // The dragged node is a user coordinate frame: its block reference is in
				    // _List_UserCoor and its tag object holds the frame id as a boxed int, which
				    // the casts below unbox.
				    var br = dropNodetag._Br;
				    CPiece piece = (CPiece) desNodeeTag._Object;
					piece.BoundBlockRefrence_FromWorld(br);
				    // The frame id is kept alongside the bound block reference so the unbind
				    // branch can remove the same id later.
				    piece._ListBounded_UserCoorId.Add((int)dropNodetag._Object);
				    areYouSureFrm = new AreYouSureFrm(true);
				    areYouSureFrm.Content = piece.NAME + "已和工件库宏" + "绑定！";
				    areYouSureFrm.ShowDialog();
			    }
				// 工件和工件库的接触或脱离
			    else if (_List_UserCoor.Contains(dropNodetag._Br) && desMach_det == null)
			    {
				    var br = dropNodetag._Br;
				    // Unbinding stops at the first piece whose bound world references contain this
				    // frame.
				    foreach (CPiece piece in _CPieceDictionary.Values)
				    {
					    if (piece._ListBoundedWorldBlockReference.Contains(br))
					    {
							piece.UnBoundBlockRefrence_ToWorld(br);
							piece._ListBounded_UserCoorId.Remove((int)dropNodetag._Object);
							areYouSureFrm = new AreYouSureFrm(true);
						    areYouSureFrm.Content = piece.NAME + "已和工件库脱离！";
						    areYouSureFrm.ShowDialog();
						    break;
					    }
					}
			    }
			    
		    }
		}

	    /// <summary>
		/// 按空格键隐藏对象
		/// 按Delete键删除选中的节点
		/// 按b键显示标簽編輯
		/// 按n显示 机械手/变位机 Jog面板
		/// 按m显示ABB Machine下的Machine面板
		/// 按v显示指南针
		/// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private void TreeView_World_KeyDown(object sender, KeyEventArgs e)
	    {
		    // propertyGrid1.Tag holds the type name of the selected object, and it picks which
		    // _Current field Space toggles.
		    string str = (string)propertyGrid1.Tag;
		    if (e.KeyCode == Keys.Space)
		    {
			    // The cases are the English names that TreeView_MouseDown puts in the tag.
			    if (str != null)
			    {
				    int num;
				    switch (str)
				    {
					    case "LightCurtain":
						    num = 0;
						    break;
					    case "Machine":
						    num = 1;
						    break;
					    case "Conveyor":
						    num = 2;
						    break;
					    case "AGV Path":
						    num = 3;
						    break;
					    case "AGV":
						    num = 4;
						    break;
					    case "Buffer":
						    num = 5;
						    break;
					    case "Accessory":
						    num = 6;
						    break;
					    case "Fence":
						    num = 7;
						    break;
					    case "PNF":
						    num = 8;
						    break;
					    case "Piece":
						    num = 9;
						    break;
					    case "Picture":
						    num = 10;
						    break;

					    // An unknown or missing name maps to -1, so nothing is toggled, but the
					    // icon refresh below still runs.
					    default:
						    num = -1;
						    break;
				    }
				    switch (num)
				    {
					    case 0:
						    // Each case flips the object's _bShow flag and copies it to its block
						    // reference's Visible. For example, a visible conveyor gets _bShow
						    // false and is hidden.
						    _CurrentLight._bShow = !_CurrentLight._bShow;
						    _CurrentLight._LightBr.Visible = _CurrentLight._bShow;
						    break;
					    case 1:
						    _CurrentMachine._bShow = !_CurrentMachine._bShow;
						    _CurrentMachine._br.Visible = _CurrentMachine._bShow;
						    break;
					    case 2:
						    _CurrentConveyor._bShow = !_CurrentConveyor._bShow;
						    _CurrentConveyor._br.Visible = _CurrentConveyor._bShow;
						    break;
					    case 3:
						    _CurrentAgvPath._bShow = !_CurrentAgvPath._bShow;
						    _CurrentAgvPath._br.Visible = _CurrentAgvPath._bShow;
						    break;
					    case 4:
						    // The AGV case flips Visible directly and keeps no _bShow flag.
						    _CurrentAgv._br.Visible = !_CurrentAgv._br.Visible;
						    break;
					    case 5:
						    _CurrentBuffer._bShow = !_CurrentBuffer._bShow;
						    _CurrentBuffer._br.Visible = _CurrentBuffer._bShow;
						    break;
					    case 6:
						    _CurrentAccessory._bShow = !_CurrentAccessory._bShow;
						    _CurrentAccessory._br.Visible = _CurrentAccessory._bShow;
						    break;
					    case 7:
						    _CurrentFence._bShow = !_CurrentFence._bShow;
						    _CurrentFence._br.Visible = _CurrentFence._bShow;
						    break;
					    case 8:
						    _CurrentPnfPath._bShow = !_CurrentPnfPath._bShow;
						    _CurrentPnfPath._br.Visible = _CurrentPnfPath._bShow;
						    break;
					    case 9:
						    _CurrentPiece._bShow = !_CurrentPiece._bShow;
						    _CurrentPiece._br.Visible = _CurrentPiece._bShow;
						    break;
					    case 10:
						    _CurrentPicture._bShow = !_CurrentPicture._bShow;
						    _CurrentPicture._br.Visible = _CurrentPicture._bShow;
						    break;
				    }

			    }
			    UpdateTreeviewSelectedNode();//根据树节点有无模型改变图片

		    }
		    else if (e.KeyCode == Keys.Delete)
		    {
				DeleteTreeviewSelectedNode();
			}
		    else if (e.KeyCode == Keys.N)
		    {
			    Show_Machine_JogFrm();
			}
		    else if (e.KeyCode == Keys.M)
		    {
			    Show_MachineFrm();
			}
		    else if (e.KeyCode == Keys.B)
		    {
			    // B toggles the tag-editing check button, whose own handler does the showing.
			    CADCAMPage__EditTag.Checked = !CADCAMPage__EditTag.Checked;
		    }
		    else if (e.KeyCode == Keys.V)
		    {
			    ShowCompass();
		    }
	    }

	    /// <summary>
		/// 更新TreeView显示
		/// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public void UpdateTreeviewSelectedNode()
	    {
			// 根据树节点有无模型改变图片
		    TreeNode selNode = treeView_World.SelectedNode;
		    // The icon is refreshed only for a selected node whose tag has a block reference;
		    // other nodes keep their current image.
		    if (selNode == null) return;
		    TreenodeTag selNodetag = (TreenodeTag)selNode.Tag;
		    BlockReference br = selNodetag?._Br;
		    if (br == null)
			    return;
		    if (br.Visible)
		    {
			    selNode.ImageIndex = selNodetag._ImageIndex;
			    selNode.SelectedImageIndex = selNodetag._ImageIndex;
		    }
		    else
		    {
			    // Image index 0 marks a hidden model; when the model is visible, the tag's own
			    // image index is restored to both the normal and the selected image.
			    selNode.ImageIndex = 0;
			    selNode.SelectedImageIndex = 0;
		    }

	    }
	    /// <summary>
	    /// 删除TreeView 节点上选中的项目
	    /// </summary>
	    [MethodImpl(MethodImplOptions.NoInlining)]
	    public void DeleteTreeviewSelectedNode()
	    {
		    // listSelectedNode holds the multi-selection; with none selected, Delete does nothing.
		    if (listSelectedNode.Count == 0) return;
		    List<string> listTagName = new List<string>();
		    bool bSuccess = true;
		    // 判断选中的节点中，Object是否属于同一种类型，且父节点要相同
			TreenodeTag treenodeTag = (TreenodeTag)listSelectedNode[0].Tag;
		    // A node without a tag or object (the World node, say) has no type and is deleted by
		    // no branch below.
		    var obj = treenodeTag?._Object;


		    // The type is null when the node has no tag or object; Equals(null, null) is true, so
		    // several untagged nodes still pass the checks below.
		    Type type = obj?.GetType();

		    // 选中节点的父节点
		    TreeNode SelectedNode_Parent = listSelectedNode[0].Parent;
			foreach (TreeNode node in listSelectedNode)
		    {
			    listTagName.Add(node.Text);
				TreenodeTag treenodeTag2 = (TreenodeTag)node.Tag;
			    var obj2 = treenodeTag2?._Object;

			    Type type2 = obj2?.GetType();
				TreeNode otherNode_Parent = node.Parent;
			    // A mixed selection, by object type or by parent node, ends the method with
			    // nothing deleted.
			    if (!Equals(type2, type))
			    {
				    bSuccess = false; return;
			    }

			    if (!Equals(otherNode_Parent, SelectedNode_Parent))
			    {
					bSuccess = false; return;
				}
			}

		    // Only Tag objects are handled; the first node's group name is taken as the group for
		    // the whole selection, which the same-parent check above supports.
		    if (typeof(Tag_Project.Tag.Tag).Equals(type))
		    {
				Tag_Project.Tag.Tag tag = (Tag_Project.Tag.Tag) obj;
			    string groupname = tag._groupname;
			    if (gRoboxFram._TagGroupDictionary.ContainsKey(groupname))
			    {
				    Tag_Project.Tag.TagGroup taggroup = gRoboxFram._TagGroupDictionary[groupname];
				    List<int> listTagID = new List<int>();
				    foreach (string tagname in listTagName)
				    {
					    // Each selected node text is matched against every tag name in the group.
					    // Every match adds its index, so two tags sharing a name both get listed.
					    for (int i = 0; i < taggroup._ListTag.Count; i++)
					    {
						    if (taggroup._ListTag[i]._tagname == tagname)
						    {
								listTagID.Add(i);
						    }
					    }
				    }
					// The command receives the group together with the matching names and indices
					// gathered above.
					Command_Project.Command.RemoveTaglistCommand cmd = new Command_Project.Command.RemoveTaglistCommand(gRoboxFram, taggroup, listTagName, listTagID);
				}
			}
		}
		#endregion
		#region 界面的操作
		/// <summary>
		/// 选择工作空间内的物体
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
        public void PickSelect(Point pt, bool bDoubleClicked = false)
        {

            // The viewport's current block reference is the level PickSelect has already drilled
            // into; null means the pick starts at the top-level entities.
            BlockReference curbr = this.viewportLayout1.Entities.CurrentBlockReference;
            if (curbr == null)
            {
                _CurrentSelectedElement = null;
            }
            else if (curbr is CMachine_part.CMachineBr)
            {
                _CurrentSelectedElement = ((CMachine_part.CMachineBr)curbr)._machine;//先把Machine选中
				// Each nested machine level multiplies its transformation into the accumulated
				// transform, building the world placement of the level being entered.
				_Axis_OnMouse_AccumulatedTransform *= curbr.Transformation;
            }
			else if(curbr is ConveyorProject.ConvenyorBr)
			{
				_CurrentSelectedElement = ((ConveyorProject.ConvenyorBr)curbr)._conveyor;
            }
			else if (curbr is Part.CPieceBr)
			{
				_CurrentSelectedElement = ((Part.CPieceBr)curbr)._Piece;
            }
			else if (curbr is Accessory_Project.AccessoryBr)
			{
				_CurrentSelectedElement = ((Accessory_Project.AccessoryBr)curbr)._accessory;//先把accessory选中
            }

            if (curbr is CAxis.CAxis)
            {
                _Axis_OnMouse = (CAxis.CAxis)curbr;
                // When the current level is an axis, the accumulated transform is reset to that
                // axis's own parent chain, replacing the product built above.
                _Axis_OnMouse_AccumulatedTransform = _Axis_OnMouse.AccumulatedParentsTransform;
            }

            // The returned index is relative to the entity list of the current level, so the same
            // id is read from a different list depending on curbr.
            int id = viewportLayout1.GetEntityUnderMouseCursor(pt, true);


            // A miss leaves the drill-down and clears the selection of the top-level entities.
            if (id == -1)
            {
                viewportLayout1.Entities.SetCurrent(null);
                foreach (var ent in viewportLayout1.Entities)
                {
                    ent.Selected = false;
                }
                return;
            }
            try
            {
                Entity TempBrentity = null;
                Block TempBlock;
                if (curbr == null)//第一次进来，只有最外层遍历
                {
                    // An id past the end of the top-level list ends the pick without changing the
                    // current level.
                    if (viewportLayout1.Entities.Count <= id)
                    {
                        return;
                    }
                    TempBrentity = viewportLayout1.Entities[id];//First Entitu
                    if (TempBrentity is BlockReference)
                    {
                        BlockReference TempBrentityBr = viewportLayout1.Entities[id] as BlockReference;
                        TempBlock = viewportLayout1.Blocks[TempBrentityBr.BlockName];
                        bool bIsContainBlockRef = false;
                        //Block内第一层遍历，是否含有设备
                        foreach (var TempEnt in TempBlock.Entities)
                        {
                            // Any nested block reference means the block is an assembly worth
                            // entering; the scan stops at the first one.
                            if (TempEnt is BlockReference)
                            {
                                bIsContainBlockRef = true;
                                break;
                            }
                            // Only a double-click edits: hovering also runs PickSelect.
                            else if (TempEnt is Solid3D && TempBrentity is Geom_PrimitiveBr && bDoubleClicked)
                            {
                                Geom_PrimitiveBr geom_blockref = (Geom_PrimitiveBr)TempBrentity;
                                Geom_Primitive geom_primitive = (Geom_Primitive)TempBlock;
                                FrmGeometry_Primitive FrmPrimitiveAttri = new FrmGeometry_Primitive(geom_primitive);
                                if (FrmPrimitiveAttri.ShowDialog() == DialogResult.OK)
                                {
                                    geom_primitive._BoxLength = FrmPrimitiveAttri._BoxLength;
                                    geom_primitive._BoxWidth = FrmPrimitiveAttri._BoxWidth;
                                    geom_primitive._BoxHeight = FrmPrimitiveAttri._BoxHeight;
                                    geom_primitive._ConeBaseRadius = FrmPrimitiveAttri._ConeBaseRadius;
                                    geom_primitive._ConeTopRadius = FrmPrimitiveAttri._ConeTopRadius;
                                    geom_primitive._ConeHeight = FrmPrimitiveAttri._ConeHeight;
                                    geom_primitive._CylinderRadius = FrmPrimitiveAttri._CylinderRadius;
                                    geom_primitive._CylinderHeight = FrmPrimitiveAttri._CylinderHeight;
                                    geom_primitive._SphereRadius = FrmPrimitiveAttri._SphereRadius;
                                    geom_primitive._TorusMajorRadius = FrmPrimitiveAttri._TorusMajorRadius;
                                    geom_primitive._TorusMinorRadius = FrmPrimitiveAttri._TorusMinorRadius;
                                    geom_primitive._PrimitiveType = FrmPrimitiveAttri._PrimitiveType;
                                    geom_primitive._Color = FrmPrimitiveAttri._Color;
                                    // All dialog values are copied back before Create_Primitive
                                    // rebuilds the solid; Regen then redraws the viewport with the
                                    // new geometry and color.
                                    geom_primitive.Create_Primitive();
                                    geom_blockref.Color = geom_primitive._Color;
                                    viewportLayout1.Entities.Regen();
                                }
                            }
                        }
                        //若下一层（第二层）含有设备，则继续下钻：
                        if (bIsContainBlockRef == true)
                        {
                            // Making the assembly current and calling again moves the next pick
                            // one level down. The recursion stops when the hit entity is not an
                            // assembly.
                            viewportLayout1.Entities.SetCurrent(TempBrentityBr);
                            PickSelect(pt, bDoubleClicked);
                        }
                    }
                }
                else//后面的选择是在不断下钻，进入body.最终指向某一个实体。
                {
                    //返回Id对应的entity
                        TempBlock = viewportLayout1.Blocks[curbr.BlockName];
                        // TempBlock is the block of the current level, so the id from above
                        // indexes its entities.
                        if (TempBlock.Entities.Count <= id)
                        {
                            return;
                        }
                        if (bDoubleClicked == false)
                        {
                            // A single click keeps drilling through any nested block reference, so
                            // it ends on the innermost one under the cursor.
                            if ((TempBlock.Entities[id] as BlockReference) != null)
                            {
                                viewportLayout1.Entities.SetCurrent(TempBlock.Entities[id] as BlockReference);
                                PickSelect(pt, bDoubleClicked);
                            }
                        }
                        else
                        {
                            //双击拾取坐标系
                            if ((TempBlock.Entities[id] as CAxis.CAxis) != null)
                            {
                                viewportLayout1.Entities.SetCurrent((CAxis.CAxis)TempBlock.Entities[id]);
                                PickSelect(pt, bDoubleClicked);
                            }
                             else if ((TempBlock.Entities[id] as BlockReference != null) && (TempBlock.Entities[id] as CMachine_part.DmtBr == null))
                            {
                                BlockReference TempBrentityBr = TempBlock.Entities[id] as BlockReference;
                                TempBlock = viewportLayout1.Blocks[TempBrentityBr.BlockName];
                                bool bIsContainBlockRef = false;
                                //Block内第一层遍历，是否含有设备
                                foreach (var TempEnt in TempBlock.Entities)
                                {
                                    if (TempEnt is BlockReference)
                                    {
                                        bIsContainBlockRef = true;
                                        break;
                                    }
                                }
                                //若下一层（第二层）含有设备，则继续下钻：
                                if (bIsContainBlockRef == true)
                                {
                                    viewportLayout1.Entities.SetCurrent(TempBrentityBr);
                                    PickSelect(pt, bDoubleClicked);
                                }
                            }
                        }
                }
            }
            catch (Exception)
            {
            }
        }
		#endregion

	}
}
