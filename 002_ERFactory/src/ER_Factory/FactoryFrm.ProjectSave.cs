/*
 * Handles the main factory form's keyboard shortcuts, takes snapshots of the 3D viewport, and
 * saves, opens and imports project files. Delete collects the selected items of each scene
 * collection and hands each non-empty group to its own remove command. Save_Project writes a
 * preview image of the viewport and every scene collection into one file as a fixed sequence of
 * BinaryFormatter records. Project_Save and Project_SaveAs choose the path, and the saved name
 * then appears in the ribbon's project item. Open and Import pick a file through VR_Explore, load
 * it, then recompute tag group transforms and regenerate the viewport. CreateResourceImage
 * isolates one entity and uses Cal_Entity_ScreenBoundingBox to crop a square render of it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using Part;
using AGV_Project;
using KanBan_Project;
using Accessory_Project;
using UIControl;
using Command_Project.Command;
using Light_Project;
using PNF_Project;
using CMachine_part;
using Point = System.Drawing.Point;
using Point3D = devDept.Geometry.Point3D;
using Point2D = devDept.Geometry.Point2D;
using Image = System.Drawing.Image;
using Rectangle = System.Drawing.Rectangle;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Dispatches single-key shortcuts. Only the first matching branch runs, and keys other
        /// than N, M, B, V and Delete are ignored.
        /// </summary>
        void Main_Frame_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.N)
            {
                Show_Machine_JogFrm();
            }
            else if (e.KeyCode == Keys.M)
            {
                Show_MachineFrm();
            }
            else if (e.KeyCode == Keys.B)
            {
                // Flips the edit-tag check item, so pressing B twice returns it to its former
                // state.
                CADCAMPage__EditTag.Checked = !(CADCAMPage__EditTag.Checked);
            }
            else if (e.KeyCode == Keys.V)
            {
                ShowCompass();
            }
            else if (e.KeyCode == Keys.Delete) //delete selected entity
            {
               
                // Every kind of scene item is handled the same way: collect the items whose block
                // reference is selected, and if at least one was found, construct the matching
                // remove command with the form and that list. Each kind is checked separately, so
                // one key press can create several commands, one per kind that has a selection.
                // Nothing further is called on the command objects here.
                List<BlockReference> listUC = new List<BlockReference>();
                // User coordinate items are BlockReference objects themselves, so their own
                // Selected flag is read directly.
                foreach (BlockReference item in _List_UserCoor)
                {
                    if (item.Selected == true)
                        listUC.Add(item);
                }
                if (listUC.Count > 0)
                {
                    RemoveUserCoorCommand Command = new RemoveUserCoorCommand(gRoboxFram, listUC);
                }

                List<Part.CPiece> listPiece = new List<Part.CPiece>();
                foreach (var item in _CPieceDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listPiece.Add(item);
                }
                if (listPiece.Count > 0)
                {
                    RemovePieceCommand Command = new RemovePieceCommand(gRoboxFram, listPiece);
                }

                List<CMachine_part.CMachine> listMachine = new List<CMachine_part.CMachine>();
                foreach (var item in _CMachineDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listMachine.Add(item);
                }
                if (listMachine.Count > 0)
                {
                    RemoveMachineCommand Command = new RemoveMachineCommand(gRoboxFram, listMachine);
                }

                List<ConveyorProject.Conveyor> listConv = new List<ConveyorProject.Conveyor>();
                foreach (var item in _ConveyorDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listConv.Add(item);
                }
                if (listConv.Count > 0)
                {
                    RemoveConveyorCommand Command = new RemoveConveyorCommand(gRoboxFram, listConv);
                }

                List<Buffer_Project.Buffer> listBuffer = new List<Buffer_Project.Buffer>();
                foreach (var item in _BufferDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listBuffer.Add(item);
                }
                if (listBuffer.Count > 0)
                {
                    RemoveBufferCommand Command = new RemoveBufferCommand(gRoboxFram, listBuffer);
                }

                List<Accessory_Project.Accessory> listAccessory = new List<Accessory_Project.Accessory>();
                foreach (var item in _AccessoryDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listAccessory.Add(item);
                }
                if (listAccessory.Count > 0)
                {
                    RemoveAccessoryCommand Command = new RemoveAccessoryCommand(gRoboxFram, listAccessory);
                }

                List<DrawLight> listLight = new List<DrawLight>();
                foreach (var item in _LightDictionary.Values)
                {
                    // Lights expose their block reference as _LightBr rather than _br.
                    if (item._LightBr.Selected == true)
                        listLight.Add(item);
                }
                if (listLight.Count > 0)
                {
                    RemoveLightCommand Command = new RemoveLightCommand(gRoboxFram, listLight);
                }

                List<Agv_Path_System> listAGV = new List<Agv_Path_System>();
                foreach (var item in _AGV_PathSystemDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listAGV.Add(item);
                }
                if (listAGV.Count > 0)
                {
                    RemoveAgvSystemCommand Command = new RemoveAgvSystemCommand(gRoboxFram, listAGV);
                }

                List<PNF_Project.PNF_Path_System> listPNF = new List<PNF_Project.PNF_Path_System>();
                foreach (var item in _PNF_PathSystemDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listPNF.Add(item);
                }
                if (listPNF.Count > 0)
                {
                    RemovePnfSystemCommand Command = new RemovePnfSystemCommand(gRoboxFram, listPNF);
                }

                List<KanBan_Project.KanBan> listKanban = new List<KanBan_Project.KanBan>();
                foreach (var item in _KanbanDictionary.Values)
                {
                    // Kanban items expose their block reference as _Br.
                    if (item._Br.Selected == true)
                        listKanban.Add(item);
                }
                if (listKanban.Count > 0)
                {
                    RemoveKanbanCommand Command = new RemoveKanbanCommand(gRoboxFram, listKanban);
                }

                List<Tag_Project.Tag.Tag> listTag = new List<Tag_Project.Tag.Tag>();
                // Tag tools carry their own Selected flag in the optimization form's list, and the
                // tag behind each selected tool is collected.
                foreach (var item in _TagEdit_Frm._OptimizateFrm._ListTagTools)
                {
                    if (item.Selected == true)
                        listTag.Add(item._Tag); 
                }
                if (listTag.Count > 0)
                {
                    // The group is looked up from the first selected tag's _groupname and used for
                    // the whole list. A name missing from _TagGroupDictionary raises
                    // KeyNotFoundException.
                    RemoveTagToollistCommand Command = new RemoveTagToollistCommand(gRoboxFram, gRoboxFram._TagGroupDictionary[listTag[0]._groupname], listTag);
                    // Entries are removed from _ListTagTools only after the foreach over it has
                    // finished, because removing from a List while enumerating it throws
                    // InvalidOperationException. Each tag is also dropped from _selectedTags.
                    foreach (var item in listTag)
                    {
                        Tag_Project.Tag.Tag tag = item;
                        _TagEdit_Frm._OptimizateFrm._ListTagTools.Remove(tag._TagTool);
                        _TagEdit_Frm._OptimizateFrm._selectedTags.Remove(tag);
                    }
                }

                List<Tag_Project.Tag.Tag> listTag1 = new List<Tag_Project.Tag.Tag>();
                // Same steps as for tools, applied to the tag pieces list, with the group again
                // taken from the first selected tag.
                foreach (var item in _TagEdit_Frm._OptimizateFrm._ListTagPieces)
                {
                    if (item.Selected == true)
                        listTag1.Add(item._Tag);
                }
                if (listTag1.Count > 0)
                {
                    RemoveTagPiecelistCommand Command = new RemoveTagPiecelistCommand(gRoboxFram, gRoboxFram._TagGroupDictionary[listTag1[0]._groupname], listTag1);
                    foreach (var item in listTag1)
                    {
                        Tag_Project.Tag.Tag tag = item;
                        // Removes the piece entry tied to each tag, then the tag from the shared
                        // selection list.
                        _TagEdit_Frm._OptimizateFrm._ListTagPieces.Remove(tag._TagPiece);
                        _TagEdit_Frm._OptimizateFrm._selectedTags.Remove(tag);
                    }
                }

                List<Picture_Project.ERPicture> listPicture = new List<Picture_Project.ERPicture>();
                foreach (var item in _PictureDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listPicture.Add(item);
                }
                if (listPicture.Count > 0)
                {
                    RemovePictureCommand Command = new RemovePictureCommand(gRoboxFram, listPicture);
                }

                List<Geom_Primitive> listGeom = new List<Geom_Primitive>();
                foreach (var item in _GeomPrimitiveDictionary.Values)
                {
                    if (item._br.Selected == true)
                        listGeom.Add(item);
                }
                if (listGeom.Count > 0)
                {
                    RemoveGeom_PrimitiveCommand Command = new RemoveGeom_PrimitiveCommand(gRoboxFram, listGeom);
                }
                
            }

        }






        /// <summary>
        /// Renders the whole client area of the viewport at scale 1 to a bitmap. Save_Project
        /// stores this bitmap as the project preview.
        /// </summary>
        public System.Drawing.Image CreateVrImage()
        {
            // 以视图窗口为准获取其宽度、高度、XY原点坐标
            System.Drawing.Rectangle clientRectangle = viewportLayout1.ClientRectangle;
            int iHeight = clientRectangle.Height;
            int iWidth = clientRectangle.Width;
            Rectangle rSrc = new Rectangle();
            rSrc.X = (iWidth - iHeight) / 2;
            rSrc.Y = 0;
            rSrc.Width = iHeight;
            rSrc.Height = iHeight;

            return viewportLayout1.RenderToBitmap(clientRectangle, 1, true, true);
        }

        /// <summary>
        /// Returns two screen points, top-left then bottom-right, of a square around the projection
        /// of an entity's axis-aligned box. When br is null, the whole scene's box is used instead.
        /// </summary>
        public List<Point> Cal_Entity_ScreenBoundingBox(Entity br)
        {
            List<Point3D> iPoint3D_List = new List<Point3D>();

            devDept.Geometry.Point3D MinPoint3d = viewportLayout1.BoundingBox.Min;
            devDept.Geometry.Point3D MaxPoint3d = viewportLayout1.BoundingBox.Max;
            if (br != null)
            {
                MinPoint3d = br.BoxMin;
                MaxPoint3d = br.BoxMax;
            }
            // These six corners, together with the min and max points, are all eight corners of
            // the box, so the projected rectangle covers the box from any view angle.
            Point3D minP1 = new Point3D(MaxPoint3d.X, MinPoint3d.Y, MinPoint3d.Z);
            Point3D minP2 = new Point3D(MaxPoint3d.X, MaxPoint3d.Y, MinPoint3d.Z);
            Point3D minP3 = new Point3D(MinPoint3d.X, MaxPoint3d.Y, MinPoint3d.Z);
            Point3D minP4 = new Point3D(MinPoint3d.X, MinPoint3d.Y, MaxPoint3d.Z);
            Point3D maxP1 = new Point3D(MaxPoint3d.X, MinPoint3d.Y, MaxPoint3d.Z);
            Point3D maxP2 = new Point3D(MinPoint3d.X, MaxPoint3d.Y, MaxPoint3d.Z);

            iPoint3D_List.Add(MinPoint3d);
            iPoint3D_List.Add(minP1);
            iPoint3D_List.Add(minP2);
            iPoint3D_List.Add(minP3);
            iPoint3D_List.Add(minP4);
            iPoint3D_List.Add(maxP1);
            iPoint3D_List.Add(maxP2);
            iPoint3D_List.Add(MaxPoint3d);

            int minX = int.MaxValue;
            int minY = int.MaxValue;
            int maxX = int.MinValue;
            int maxY = int.MinValue;
            Rectangle viewportRect = viewportLayout1.ClientRectangle;

            foreach (Point3D p in iPoint3D_List)
            {
                Point2D screenP = viewportLayout1.WorldToScreen(p);
                // The projected Y is flipped against the client height. For example, 100 in a
                // 600-pixel-high viewport becomes 500, matching the top-down Y of System.Drawing
                // rectangles.
                screenP.Y = viewportRect.Height - screenP.Y;

                // Comparisons use the double value, but the stored bound is truncated to int.
                if (screenP.X < minX)
                    minX = (int)screenP.X;
                if (screenP.Y < minY)
                    minY = (int)screenP.Y;

                if (screenP.X > maxX)
                    maxX = (int)screenP.X;
                if (screenP.Y > maxY)
                    maxY = (int)screenP.Y;
            }
            int iWidth = maxX - minX;
            int iHeight = maxY - minY;
            // Pads the shorter side equally on both ends to make the box square. For example,
            // width 200 and height 100 give dif 100, so minY drops by 50, maxY rises by 50, and
            // both sides are 200. With an odd dif of 101, each end moves 50, leaving the box one
            // pixel short.
            if (iWidth > iHeight)
            {
                int dif = iWidth - iHeight;
                minY -= dif / 2;
                maxY += dif / 2;
                // A negative minimum is clamped to 1 while the maximum stays put, so the box is
                // then narrower than square.
                if (minY < 0)
                    minY = 1;
            }
            else
            {
                int dif = iHeight - iWidth;
                minX -= dif / 2;
                maxX += dif / 2;
                if (minX < 0)
                    minX = 1;
            }
            List<Point> iTempList = new List<Point>();
            iTempList.Add(new Point(minX, minY));
            iTempList.Add(new Point(maxX, maxY));
            return iTempList;
        }

        /// <summary>
        /// Produces an image of br alone. br must be non-null, since its Visible flag is read
        /// before anything else.
        /// </summary>
        public System.Drawing.Image CreateResourceImage(Entity br)
        {
            bool isvisible = br.Visible;
            bool iCamera = viewportLayout1.AnimateCamera;
            List<Entity> tempList = new List<Entity>();
            // Every visible entity is hidden and remembered, br included if it was visible. Only
            // these are shown again afterward, so entities that were already hidden stay hidden.
            foreach (Entity tempE in viewportLayout1.Entities)
            {
                if (tempE.Visible == true)
                {
                    tempList.Add(tempE);
                    tempE.Visible = false;
                }
            }
            br.Visible = true;
            // Camera animation is turned off so ZoomWindow takes effect immediately, before the
            // render below.
            viewportLayout1.AnimateCamera = false;

            List<Point> iScreen2DPoints = Cal_Entity_ScreenBoundingBox(br);
            try
            {
                // Exceptions from zooming are swallowed, and rendering then proceeds with the
                // current view.
                viewportLayout1.ZoomWindow(iScreen2DPoints[0], iScreen2DPoints[1]);
            }
            catch (Exception)
            {
            }

            // The box is recomputed because the zoom changed the projection. The first box only
            // drives the zoom.
            iScreen2DPoints = Cal_Entity_ScreenBoundingBox(br);
            // Width and height are the maximum minus the minimum of the square box, so the crop is
            // square unless clamping shortened one side.
            Rectangle rSrc = new Rectangle(iScreen2DPoints[0].X, iScreen2DPoints[0].Y, iScreen2DPoints[1].X - iScreen2DPoints[0].X, iScreen2DPoints[1].Y - iScreen2DPoints[0].Y);
            Bitmap bitmapSrc = viewportLayout1.RenderToBitmap(rSrc, 1, true, true);

            // Restores the remembered entities first, then br's original flag. br therefore ends
            // as it started, whether or not it was in tempList.
            foreach (Entity tempE in tempList)
                tempE.Visible = true;
            br.Visible = isvisible;
            viewportLayout1.AnimateCamera = iCamera;

            return bitmapSrc;
        }

        /// <summary>
        /// An empty project name sends the save to Save As. Otherwise the file is written under the
        /// Project folder of the startup path.
        /// </summary>
        void Project_Save()
        {
            string proName = (string)this.Current_ProjectBarItem.EditValue;
            if (proName == "")
            {
                Project_SaveAs();
            }
            else
            {
                string filepath = Application.StartupPath + @"/Project/" + proName;

                Save_Project(filepath);
                // After a named save, the command list and index are reset and the buttons
                // refreshed, so undo and redo start empty.
                _CommandArray._ListCommand.Clear();
                _CommandArray._CurrentIndex = 0;
                _CurrentCommand = null;
                Update_UndoRedo_Button();
            }
        }

        /// <summary>
        /// Cancelling the dialog writes nothing. Unlike Project_Save, the undo list is kept after a
        /// Save As.
        /// </summary>
        void Project_SaveAs()
        {
            saveFileDialog.Title = "保存文件对话框";
            saveFileDialog.AddExtension = true;
            saveFileDialog.InitialDirectory = Application.StartupPath + @"/Project/";
            string fullFilename = this.Current_ProjectBarItem.EditValue.ToString();
            // Only '/' counts as a separator here. If none is found, -1 + 1 gives 0 and the whole
            // value is kept.
            int nIndex = fullFilename.LastIndexOf('/');
            string filename = fullFilename.Substring(nIndex + 1);
            saveFileDialog.FileName = filename;
            // Two filter entries: project files (.VRS or .vr) and .edb files. The chosen entry
            // does not change what Save_Project writes.
            saveFileDialog.Filter = "Vr工程文件|*.VRS;*.vr|vr认证文件|*.edb";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                Save_Project(saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Writes the file as separate BinaryFormatter records placed back to back. A reader must
        /// deserialize them in exactly this order and number, because the stream holds no names or
        /// offsets between records. FileMode.Create overwrites an existing file.
        /// </summary>
        public void Save_Project(string strFilename)
        {
            // The preview is taken before saving starts. It is disposed only after the stream
            // closes, because it is serialized as a record.
            Image _vrImage = CreateVrImage();
            string iVrNote = VR_Note.TEXT;                       //保存clear上的内容
            string iModifyDate = DateTime.Now.ToString();        //获取当前时间

            BinaryFormatter serializer = new BinaryFormatter();

            List<CMachine_part.CMachine> listMachine = new List<CMachine_part.CMachine>();
            List<ConveyorProject.Conveyor> listConveyor = new List<ConveyorProject.Conveyor>();
            List<Part.CModelBlock> listModelBlock = new List<Part.CModelBlock>();  //备用

            List<Part.CPart> listCPart = new List<Part.CPart>();
            List<Buffer_Project.Buffer> listBuffer = new List<Buffer_Project.Buffer>();
            List<Accessory_Project.Accessory> listAccssory = new List<Accessory_Project.Accessory>();
            List<Fence_Project.Fence> listFence = new List<Fence_Project.Fence>();
            List<DrawLight> listLight = new List<DrawLight>();
            List<Agv_Path_System> listAGVSystem = new List<Agv_Path_System>();
            List<PNF_Project.PNF_Path_System> listPNFSystem = new List<PNF_Project.PNF_Path_System>();
            List<Part.CPiece> listCPart1 = new List<Part.CPiece>();
            List<Tag_Project.Tag.TagGroup> listTagGroup = new List<Tag_Project.Tag.TagGroup>();
            List<KanBan_Project.KanBan> listKanban = new List<KanBan_Project.KanBan>();
            List<Picture_Project.ERPicture> listPicture = new List<Picture_Project.ERPicture>();
            List<Geom_Primitive> listGeom = new List<Geom_Primitive>();
            // Model blocks come from the static viewport of Machine_Part_Frm, not from this form's
            // viewport, and only blocks of type CModelBlock are kept.
            foreach (Block iBlock in CMachine_part.Machine_Part_Frm._vp.Blocks.Values)
            {
                if (iBlock is Part.CModelBlock)
                {
                    Part.CModelBlock iModelBlock = (Part.CModelBlock)iBlock;
                    listModelBlock.Add(iModelBlock);
                }
            }
            // Dictionary values are copied into Lists, so each collection is written as a List and
            // the dictionary keys are not stored.
            foreach(CMachine_part.CMachine item in _CMachineDictionary.Values)
            {
                listMachine.Add(item);
            }
            foreach(ConveyorProject.Conveyor item in _ConveyorDictionary.Values)
            {
                listConveyor.Add(item);
            }
            foreach (Buffer_Project.Buffer item in _BufferDictionary.Values)
            {
                listBuffer.Add(item);
            }
            foreach (Accessory_Project.Accessory item in _AccessoryDictionary.Values)
            {
                listAccssory.Add(item);
            }
            foreach (Fence_Project.Fence item in _FenceDictionary.Values)
            {
                listFence.Add(item);
            }
            foreach (DrawLight item in _LightDictionary.Values)
            {
                listLight.Add(item);
            }
            foreach (Agv_Path_System item in _AGV_PathSystemDictionary.Values)
            {
                listAGVSystem.Add(item);
            }
            foreach (PNF_Project.PNF_Path_System item in _PNF_PathSystemDictionary.Values)
            {
                listPNFSystem.Add(item);
            }
            foreach (Part.CPart item in _CPartDictionary.Values)
            {
                listCPart.Add(item);
            }
            foreach (Tag_Project.Tag.TagGroup item in _TagGroupDictionary.Values)
            {
                listTagGroup.Add(item);
            }
            foreach (Part.CPiece item in _CPieceDictionary.Values)
            {
                listCPart1.Add(item);
            }
            foreach (KanBan_Project.KanBan item in _KanbanDictionary.Values)
            {
                listKanban.Add(item);
            }
            foreach (Picture_Project.ERPicture item in _PictureDictionary.Values)
            {
                listPicture.Add(item);
            }
            foreach (Geom_Primitive item in _GeomPrimitiveDictionary.Values)
            {
                listGeom.Add(item);
            }
            using (FileStream iFileStream = new FileStream(strFilename, FileMode.Create))
            {
                // The first five records form a header: brand, version, preview image, note and
                // save time. DateTime.Now.ToString() formats the time with the current culture.
                serializer.Serialize(iFileStream, _strBrandProduct);
                serializer.Serialize(iFileStream, _gSoftware_Version);
                serializer.Serialize(iFileStream, _vrImage);
                serializer.Serialize(iFileStream, iVrNote);            //保存clear上的内容
                serializer.Serialize(iFileStream, iModifyDate);        //保存时间点

                serializer.Serialize(iFileStream, listModelBlock);

                serializer.Serialize(iFileStream, listCPart);
                serializer.Serialize(iFileStream, listMachine);
                serializer.Serialize(iFileStream, listConveyor);
                serializer.Serialize(iFileStream, _listFlowLineData);
                serializer.Serialize(iFileStream, listBuffer);
                serializer.Serialize(iFileStream, listAccssory);
                serializer.Serialize(iFileStream, listFence);
                serializer.Serialize(iFileStream, listLight);
                serializer.Serialize(iFileStream, listAGVSystem);
                serializer.Serialize(iFileStream, listPNFSystem);
                serializer.Serialize(iFileStream, listCPart1);
                serializer.Serialize(iFileStream, listTagGroup);
                serializer.Serialize(iFileStream, _List_UserCoor);
                // The flow chart is written as a list of head names, then one task list and one
                // flow line list per head, in the same order. A reader can therefore pair them
                // using the number of names.
                List<string> listHeadCtl = new List<string>();
                foreach(HeadCtl headctl in _FlowFrm._ListHeadCtrl)
                {
                    listHeadCtl.Add(headctl._name);
                }
                serializer.Serialize(iFileStream, listHeadCtl);
                foreach (HeadCtl headctl in _FlowFrm._ListHeadCtrl)
                {
                    List<string> listStr_Task = new List<string>();
                    foreach(TaskCtl taskctl in headctl._ListTaskCtl)
                    {
                        // Each task becomes "machine:name:num", for example "M1:Load:2". A name
                        // that itself contains ':' adds extra fields.
                        string str = taskctl._task._machineName + ":" + taskctl._task._name + ":" + taskctl._num.ToString();
                        listStr_Task.Add(str);
                    }
                    serializer.Serialize(iFileStream, listStr_Task);
                    List<string> listStr_FlowLine = new List<string>();
                    foreach (FlowLine flowLine in headctl._ListFlowLine)
                    {
                        // Each flow line becomes the _Index of its head and tail joined by a
                        // colon, for example "0:3".
                        string str = flowLine._Head._Index.ToString() + ":" + flowLine._Tail._Index.ToString();
                        listStr_FlowLine.Add(str);
                    }
                    serializer.Serialize(iFileStream, listStr_FlowLine);
                }
                serializer.Serialize(iFileStream, listKanban);
                serializer.Serialize(iFileStream, listPicture);     
                serializer.Serialize(iFileStream, _machineIOMonitorFrm._ListMonitorIO);
                serializer.Serialize(iFileStream, _PaintCAM_Frm._sPaintingFileName);
                // An empty string fills this position, between the painting file name and the
                // geometry list, so later records keep their place.
                string robot = "";
                serializer.Serialize(iFileStream, robot);
                serializer.Serialize(iFileStream, listGeom);
            }
            _vrImage.Dispose();
            WarningShow("工程保存成功", 0);
            // The Save As dialog may give a path with either separator.
            int nIndex = strFilename.LastIndexOfAny(new[] { '/', '\\' });
            // Keeps only the text after the last separator, so "D:\vr\Project\line.vr" becomes
            // "line.vr". With no separator, -1 + 1 gives 0 and the whole string is kept.
            this.Current_ProjectBarItem.EditValue = strFilename.Substring(nIndex + 1);
        }
        
        /// <summary>
        /// 刷新3D环境中的信息
        /// </summary>
        public void Refresh_3DEnvironment()
        {
            // Run after loading, so tag group parent transforms match the newly loaded scene.
            ReCalculate_TagGroupFatherTransformation();
        }
        private void Upgrade_Project()
        {
        }

        void Project_Open()
        {
            // Project_Clear runs before Load_VrFile, so the file replaces the current scene rather
            // than adding to it.
            VR_Explore vrForm = new VR_Explore();
            DialogResult dr = vrForm.ShowDialog();
            if (DialogResult.OK == dr)
            {
                string selPath = vrForm._selectedModel;
                Project_Clear();
                Load_VrFile(selPath);
                Refresh_3DEnvironment();

                //get file name
                int nIndex = selPath.LastIndexOf('/');
                // Splits on '/' only. A path that uses only '\' separators keeps its full text as
                // the displayed name.
                string filename = selPath.Substring(nIndex + 1);

                this.Current_ProjectBarItem.EditValue = filename;
            }

            // Regen runs even when the dialog is cancelled.
            viewportLayout1.Entities.Regen(); //重新渲染
        }

        /// <summary>
        /// Loads the chosen file into the current scene without clearing it first, and leaves the
        /// current project name unchanged.
        /// </summary>
        void Project_Import()
        {
            VR_Explore vrForm = new VR_Explore();
            DialogResult dr = vrForm.ShowDialog();
            if (DialogResult.OK == dr)
            {
                string selPath = vrForm._selectedModel;
                Load_VrFile(selPath);
                Refresh_3DEnvironment();
            }

            // As in Project_Open, regeneration happens whether or not a file was chosen.
            viewportLayout1.Entities.Regen(); //重新渲染
        }
    }

}
