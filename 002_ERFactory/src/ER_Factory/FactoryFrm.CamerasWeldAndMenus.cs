/*
 * Binds the factory form's ribbon and context-menu commands to work in the Eyeshot viewport.
 * Camera methods read and reset static state on CameraWriter: a list of saved views addressed by
 * 1-based ids, a play flag and playback counters. Load_ListCamera fills that list and SetCameraAt
 * reads from it. KanBan and geometry-primitive methods keep a name dictionary and the viewport's
 * Blocks in step, adding a block before any reference that names it and removing references before
 * their block. Welding-seam markers are tracked in a list so that each one can later be removed
 * from wherever it was placed, and the remaining handlers forward menu clicks to form methods,
 * sometimes refreshing dependent UI afterwards.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using Part;
using CMachine_part;
using Command_Project;
using PNF_Project;
using KanBan_Project;
using devDept.Graphics;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Applies one saved view with animation. CameraId is 1-based, matching the combo items
        /// Load_ListCamera creates, so id 1 reads entry 0 and id 3 reads entry 2. An id of 0, or
        /// one above the list count, indexes outside the list.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCameraAt(int CameraId)
        {
            TimeCamera tc = CameraWriter._listSavedCamera[CameraId - 1];
            double dDuration = tc._Time;
            // The stored time is in seconds and the viewport duration is in milliseconds. The cast
            // truncates, so 1.5 s gives 1500 and 0.0004 s gives 0.
            int idurationMilsecs = (int)(dDuration * 1000);
            // The duration is set before RestoreView so the restore uses this entry's own time
            // instead of whatever value the property held from the previous call.
            gRoboxFram.viewportLayout1.AnimateCameraDuration = idurationMilsecs;

            gRoboxFram.viewportLayout1.RestoreView(tc._Camera);
        }
        //----
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Start_PlayCamera()
        {
            // Turns on the shared play flag and swaps the two buttons, so that only Stop can be
            // pressed while playing.
            CameraWriter._bPlay = true;
            barButton_StartPlayCamera.Enabled = false;

            barButton_StopPlayCamera.Enabled = true;

            // Resets the playback position in CameraWriter's static fields to the first camera,
            // the first curve and curve parameter 0.0, so every start begins from the beginning.
            // Stop_PlayCamera leaves these fields untouched.
            CameraWriter._CurrentCameraId = 0;
            CameraWriter._CurveId = 0;
            CameraWriter._InCurve_T = 0.0;
        }

        //---
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Stop_PlayCamera()
        {
            // Clears the play flag and returns the buttons to their state before Start_PlayCamera.
            // The position fields keep their values until the next start resets them.
            CameraWriter._bPlay = false;
            barButton_StartPlayCamera.Enabled = true;
            barButton_StopPlayCamera.Enabled = false;
        }

        //---
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Save_ListCamera()
        {
            // Shows a save dialog rooted at the ProgramFile folder under the startup path and
            // limited to .xml files. On Cancel nothing is written.
            saveCameraDialog.Title = "Save Camera";
            saveCameraDialog.AddExtension = true;
            saveCameraDialog.InitialDirectory = Application.StartupPath + "\\ProgramFile";
            saveCameraDialog.Filter = "*.xml|*.xml";
            if (saveCameraDialog.ShowDialog() == DialogResult.OK)
            {
                string strFilePath = saveCameraDialog.FileName;
                // A CameraWriter bound to the chosen path does the writing. Which views end up in
                // the file is decided inside WriteViewport.
                CameraWriter cameraWriter = new CameraWriter(strFilePath);
                cameraWriter.WriteViewport();

            }
        }

        //---
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Load_ListCamera()
        {
            // Uses the same dialog setup as Save_ListCamera, but for reading. On Cancel neither
            // the camera list nor the combo box changes.
            this.openCameraDialog.Title = "从文件中导入点云";
            this.openCameraDialog.AddExtension = true;
            this.openCameraDialog.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\ProgramFile";
            this.openCameraDialog.Filter = "*.xml|*.xml";
            if (this.openCameraDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string strFilePath = this.openCameraDialog.FileName;
                CameraReader cameraReader = new CameraReader(strFilePath);

                // ReadXML must run before the loop, because the combo is filled from
                // CameraWriter._listSavedCamera's count right after it.
                cameraReader.ReadXML();

                // The combo is cleared first so a second load does not append numbers after the
                // old ones. Items run from 1 to Count; for example, three saved views give 1, 2
                // and 3, which SetCameraAt takes as ids. An empty list leaves the combo empty.
                this.ComboBox_Camera.Items.Clear();
                for(int i=1; i<=CameraWriter._listSavedCamera.Count; i++)
                {
                    this.ComboBox_Camera.Items.Add(i);
                }
            }
        }

        //---
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAnimationCameraEnable(bool bvalue)
        {
            // Toggles camera transition animation on this form's viewportLayout1.
            viewportLayout1.AnimateCamera = bvalue;
        }

        //-----
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetAnimationCameraDuration(int ivalue)
        {
            // The value is in milliseconds, the same unit that SetCameraAt converts its stored
            // seconds into.
            viewportLayout1.AnimateCameraDuration = ivalue;
        }

        //-----
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCameraMovingStatus(bool bValue)
        {
            // Only records the flag in CameraWriter's static state; nothing in this method reacts
            // to it.
            CameraWriter._bCameraMoving = bValue;
        }

        #region 操作
        
        //--------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Serialization_IO(List<IO> listMonitorIO)
        {
            // Rebuilds the IO monitor list from saved entries. Each entry names its owner device,
            // kind and direction, and the matching live IO object of that device is looked up and
            // given the entry's name, owner name and external link. Results are appended to
            // _machineIOMonitorFrm._ListMonitorIO, which is not cleared first.
            String ownerName;

            // An entry whose owner cannot be found is skipped, as is one of an unknown type.
            foreach (IO monitorIO in listMonitorIO)
            {
                ownerName = monitorIO._FatherName;
                // Owners are found by name through AssemblyBrowser, so a saved entry resolves only
                // if a device with that same name exists now.
                Block block = AssemblyBrowser.GetDeviceFromName(ownerName);
                if (null == block)
                {
                    continue;
                }

                // Stays null when the block is none of the three handled device types; in that
                // case the entry is not added.
                IO newIO = null;
                if (block is CMachine)
                {
                    CMachine machine = (CMachine)block;
                    // Any type other than IO_DIGITAL is treated as analog, and any direction other
                    // than Input as output, giving four lists per device. _Id is used directly as
                    // the index, so digital input 2 on a machine reads machine._DIoInputList[2],
                    // and _Id must be in range for the chosen list.
                    if (monitorIO._Type == IO.IO_D_A.IO_DIGITAL)
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = machine._DIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = machine._DIoOutputList[monitorIO._Id];
                        }
                    }
                    else
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = machine._AIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = machine._AIoOutputList[monitorIO._Id];
                        }
                    }
                }
                else if (block is ConveyorProject.Conveyor)
                {
                    // Uses the same four-way selection as for CMachine, applied to the conveyor's
                    // lists.
                    ConveyorProject.Conveyor conveyor = (ConveyorProject.Conveyor)block;
                    if (monitorIO._Type == IO.IO_D_A.IO_DIGITAL)
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = conveyor._DIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = conveyor._DIoOutputList[monitorIO._Id];
                        }
                    }
                    else
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = conveyor._AIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = conveyor._AIoOutputList[monitorIO._Id];
                        }
                    }

                }
                else if (block is PNF_Path_System)
                {
                    // Uses the same four-way selection again, applied to the path system's lists.
                    PNF_Path_System pnf = (PNF_Path_System)block;
                    if (monitorIO._Type == IO.IO_D_A.IO_DIGITAL)
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = pnf._DIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = pnf._DIoOutputList[monitorIO._Id];
                        }
                    }
                    else
                    {
                        if (monitorIO._In_Or_Out == IO.IO_In_Out.Input)
                        {
                            newIO = pnf._AIoInputList[monitorIO._Id];
                        }
                        else
                        {
                            newIO = pnf._AIoOutputList[monitorIO._Id];
                        }
                    }
                }

                // The device's own IO object is put into the monitor list, with the saved name,
                // owner name and link written onto it.
                if (null != newIO)
                {
                    newIO._name = monitorIO._name;
                    newIO._FatherName = monitorIO._FatherName;
                    newIO._ExternalLink = monitorIO._ExternalLink;
                    _machineIOMonitorFrm._ListMonitorIO.Add(newIO);
                }
            }

            // Refreshed once after the whole loop, including when no entry was added.
            _machineIOMonitorFrm.Refresh_MonitorIO();
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void New_KanBan()
        {
            // OK from the selection dialog creates a new board, and Yes edits the selected one.
            // Any other result does nothing, and since the result is a single value, at most one
            // of the two branches runs.
            SelectKanBan_Frm selectKanBanFrm = new SelectKanBan_Frm();
            selectKanBanFrm.Owner = this;
            DialogResult result = selectKanBanFrm.ShowDialog();
            if (DialogResult.OK == result)
            {
                KanbanFrm kanbanFrm = new KanbanFrm();

                // The insert command is created only when this second dialog also returns OK. Its
                // constructor receives this form, the board the dialog built and the dialog's
                // transformation.
                DialogResult result2 = kanbanFrm.ShowDialog();
                if (result2 == DialogResult.OK)
                {
                    Command_Project.Command.Insert_World_Kanban_Command command1 = new Command_Project.Command.Insert_World_Kanban_Command(this, kanbanFrm._Kanban, kanbanFrm._TranS);
                }
            }

            if (DialogResult.Yes == result)
            {
                KanbanFrm kanbanFrm = new KanbanFrm();
                // With no board selected, Yes ends without opening an editor.
                if (selectKanBanFrm._SelectedKanBan != null)
                {
                    kanbanFrm.Owner = this;
                    kanbanFrm.UpdateKanban(selectKanBanFrm._SelectedKanBan);
                    kanbanFrm.ShowDialog();
                }
            }
        }

        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CreateKanBan(KanBan_Project.KanBan kanban)
        {
            // A new KanBan is built from the given one's fields, under a name that no block holds,
            // and placed with the given one's transformation, so the copy does not share a block
            // with the original.
            KanBan_Project.KanBan newKanBan = new KanBan_Project.KanBan(CheckNAME(kanban.NAME), kanban.TITLE, kanban._ListMonitorObject,
                kanban._Width, kanban._Height, kanban._BroadcastingContent);
            // Add_KanBan returns false and adds nothing if the checked name is already in use in
            // either of its two maps.
            Add_KanBan(newKanBan, kanban._Br.Transformation);
        }

        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Add_KanBan(KanBan_Project.KanBan kanban, Transformation transformation )
        {
            //检查名称
            if (false == _KanbanDictionary.ContainsKey(kanban.NAME) &&
                false == viewportLayout1.Blocks.ContainsKey(kanban.NAME))
            {
                // Reached only when the name is free in both _KanbanDictionary and the viewport's
                // Blocks. The block is added before the reference that names it. Board and
                // reference are then linked both ways, which lets Remove_KanBan find the entity
                // through kanban._Br.
                viewportLayout1.Blocks.Add(kanban.NAME, kanban);
                KanBan_Project.KanBanBr the_br = new KanBan_Project.KanBanBr(transformation, kanban.NAME);
                the_br._Kanban = kanban;
                kanban._Br = the_br;

                _KanbanDictionary.Add(kanban.NAME, kanban);
                viewportLayout1.Entities.Add(the_br);
                // Regen rebuilds the entity graphics so the new reference is drawn.
                viewportLayout1.Entities.Regen();

                return true;
            }

            // False means the name was taken in at least one of the two maps; neither map is
            // changed.
            return false;
        }

        //--------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Remove_KanBan(KanBan_Project.KanBan kanban)
        {
            //检查名称
            if (true == _KanbanDictionary.ContainsKey(kanban.NAME) &&
                true == viewportLayout1.Blocks.ContainsKey(kanban.NAME))
            {
                // Runs only when the name is in both maps; a board found in just one is left alone
                // and false is returned. The reference is removed before its block so no entity is
                // left naming a missing block. kanban._Br is kept, and Reload_KanBan reads it.
                _KanbanDictionary.Remove(kanban.NAME);
                viewportLayout1.Entities.Remove(kanban._Br);
                viewportLayout1.Blocks.Remove(kanban.NAME);
                viewportLayout1.Entities.Regen();

                return true;
            }

            return false;
        }

        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Reload_KanBan(KanBan_Project.KanBan kanban)
        {
            //检查名称
            if (false == _KanbanDictionary.ContainsKey(kanban.NAME) &&
                false == viewportLayout1.Blocks.ContainsKey(kanban.NAME))
            {
                // Works like Add_KanBan but places the new reference with the old reference's
                // transformation, so kanban._Br must already be set, for example by an earlier
                // Add_KanBan. After Remove_KanBan this puts the board back where it was, and _Br
                // is then replaced by the new reference.
                viewportLayout1.Blocks.Add(kanban.NAME, kanban);
                KanBan_Project.KanBanBr the_br = new KanBan_Project.KanBanBr(kanban._Br.Transformation, kanban.NAME);
                the_br._Kanban = kanban;
                kanban._Br = the_br;

                _KanbanDictionary.Add(kanban.NAME, kanban);
                viewportLayout1.Entities.Add(the_br);
                viewportLayout1.Entities.Regen();

                return true;
            }

            return false;
        }       
        #endregion

        #region 灯光
        //--------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Setup_WeldLight()
        {
            // Configures the viewport's Light8 as a point light that casts shadows; its position
            // is not set here.
            viewportLayout1.Light8.Type = lightType.Point;

            viewportLayout1.Light8.Stationary = false;

            viewportLayout1.Light8.YieldShadow = true;
        }
        #endregion

        #region 焊缝点
        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add_WeldingSeam(object ownedObj)
        {
            // A sphere of radius 1 serves as the marker mesh. The owner passed in is stored on the
            // WeldingSeamMesh, and Clear_WeldingSeam uses it to decide where to remove the marker
            // from.
            Mesh mesh = Mesh.CreateSphere(1,10, 50, Mesh.natureType.RichSmooth);
            WeldingSeamMesh weldingMesh = new WeldingSeamMesh(mesh, ownedObj);
            weldingMesh.Color = WeldingSeamMesh._Color;
            // byEntity makes the marker use its own Color, the shared WeldingSeamMesh._Color,
            // rather than the color of its layer.
            weldingMesh.ColorMethod = colorMethodType.byEntity;

            // A CPiece owner gets the marker in its block's entities, so the marker is drawn
            // through the piece's references. A null owner, or any other kind of owner, puts it at
            // the top level of the viewport.
            if (null == ownedObj)
            {
                viewportLayout1.Entities.Add(weldingMesh, 0);
            }
            else if (ownedObj is CPiece)
            {
                CPiece partBlock = (CPiece)ownedObj;
                partBlock.Entities.Add(weldingMesh);
            }
            else
            {
                viewportLayout1.Entities.Add(weldingMesh, 0);
            }

            // Every marker is listed for Clear_WeldingSeam, and the newest one becomes
            // _CurrentWeldingMesh.
            _ListWeldingSeam.Add(weldingMesh);
            _CurrentWeldingMesh = weldingMesh;
            // Geometry is regenerated first, and then the control is invalidated so it repaints
            // with the new marker.
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
        }

        //---------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear_WeldingSeam()
        {
            foreach (WeldingSeamMesh weldingMesh in _ListWeldingSeam)
            {
                // Markers are removed from the same place Add_WeldingSeam put them: a CPiece's
                // block, or the top level for any other owner or none.
                if (!(weldingMesh._OwnedObject is CPiece))
                {
                    viewportLayout1.Entities.Remove(weldingMesh);
                }
                else if (weldingMesh._OwnedObject is CPiece)
                {
                    CPiece partBlock = (CPiece)weldingMesh._OwnedObject;
                    partBlock.Entities.Remove(weldingMesh);
                }
            }

            // Once each marker has been removed, the list and the current marker are reset, so a
            // second call finds nothing to remove. On an empty list only the regenerate and
            // repaint run.
            _ListWeldingSeam.Clear();
            _CurrentWeldingMesh = null;
            viewportLayout1.Entities.Regen();
            viewportLayout1.Invalidate();
        }
        #endregion

        #region 几何基元
        //-------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Create_GeometryPrimitive(string blockName,
            Color color,
            Geom_Primitive.Geom_PrimitiveType primitiveType,
            double BoxLength, double BoxWidth, double BoxHeight,
            double ConeBaseRadius, double ConeTopRadius, double ConeHeight,
            double CylinderRadius, double CylinderHeight,
            double SphereRadius,
            double TorusMajorRadius, double TorusMinorRadius)
        {
            // All dimensions of every shape are passed to Geom_Primitive together with the chosen
            // primitiveType; which of them it uses is decided inside that class.
            Geom_Primitive geom = new Geom_Primitive(blockName, 
                viewportLayout1,
                color,
                primitiveType,
                BoxLength, BoxWidth, BoxHeight, ConeBaseRadius, ConeTopRadius, ConeHeight, CylinderRadius, CylinderHeight,
            SphereRadius, TorusMajorRadius, TorusMinorRadius);

            // The block goes into the viewport under geom.NAME right away, so
            // Add_GeometryPrimitive later finds it present and does not add it again.
            viewportLayout1.Blocks.Add(geom.NAME, geom);

            // The reference starts at the identity transformation and takes the primitive's color
            // by entity. It is stored on geom._br, which Add_GeometryPrimitive and
            // Remove_GeometryPrimitive add to and remove from the scene.
            Geom_PrimitiveBr br = new Geom_PrimitiveBr(new Identity(), geom.NAME);
            br.Color = geom._Color;
            br.ColorMethod = colorMethodType.byEntity;
            geom._br = br;

            // This method adds the block but no entity; the reference is passed on through the
            // command constructed with gRoboxFram and geom.
            Command_Project.Command.AddGeom_PrimitiveCommand geomCommand = new Command_Project.Command.AddGeom_PrimitiveCommand(gRoboxFram, geom);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add_GeometryPrimitive(Geom_Primitive geom)
        {
            // Dictionary.Add throws if the name is already registered, so a primitive can be added
            // only once until it is removed. The block is added only if missing:
            // Create_GeometryPrimitive has already added it, while one taken out by
            // Remove_GeometryPrimitive is put back here.
            gRoboxFram._GeomPrimitiveDictionary.Add(geom.NAME, geom);
            if (!viewportLayout1.Blocks.ContainsKey(geom.NAME)) viewportLayout1.Blocks.Add(geom.NAME, geom);
            viewportLayout1.Entities.Add(geom._br);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Remove_GeometryPrimitive(Geom_Primitive geom)
        {
            // Only primitives registered in the dictionary are removed, with the block added in
            // Create_GeometryPrimitive, so that its name is free again (Undo adds it back).
            if (true == gRoboxFram._GeomPrimitiveDictionary.ContainsKey(geom.NAME))
            {
                // The reference is removed only if it is in the entity list, so a primitive whose
                // reference was never added can still be unregistered.
                if (true == viewportLayout1.Entities.Contains(geom._br))
                {
                    viewportLayout1.Entities.Remove(geom._br);
                }

                gRoboxFram._GeomPrimitiveDictionary.Remove(geom.NAME);
                viewportLayout1.Blocks.Remove(geom.NAME);
            }
        }

        #endregion

        #region 机器的Menu操作

        //--------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Btn_Load_Machine_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Loads a machine and then refreshes _machineFrm so it reflects the change; the same
            // refresh follows NewPartClass and New_Buffer below.
            Load_Machine();
            _machineFrm.UpdateFrm();
        }

        //--------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_Machine_AddStackPt_ItemClick(object sender, ItemClickEventArgs e)
        {
            // After the point is set, Set_MouseStateButtons refreshes the mouse-state buttons; the
            // base-point and tool-point handlers do the same.
            Set_Machine_StackPoint();
            Set_MouseStateButtons();
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_Machine_AddBasePt_ItemClick(object sender, ItemClickEventArgs e)
        {
            Set_Machine_BasePoint();
            Set_MouseStateButtons();
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_Machine_AddToolPt_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Set_Machine_ToolPoint();
            Set_MouseStateButtons();
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void New_Link_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each of these handlers forwards the click to a single form method without using
            // sender or the event arguments.
            Machine_New_Link();
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void New_Machine_ItemClick(object sender, ItemClickEventArgs e)
        {
            Machine_New();
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barCheckItem_Jog_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Teach_Machine();
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_CheckItem_IOMonitor_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            IO_Monitor();
        }
      
        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_CheckItem_Jog_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            Jog_Machine();
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void NewMotionProfile_Menu_Click(object sender, EventArgs e)
        {
            Machine_NewMotionProfile(); 
        }

        //-----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_ButtonItem_WorkSpace_ItemClick(object sender, ItemClickEventArgs e)
        {
            Machine_WorkSpace();
        }

        //-----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MotionPage_ButtonItem_WorkBox_ItemClick(object sender, ItemClickEventArgs e)
        {
            Machine_WorkMaxiBox();
        }
        
        //----------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Btn_NewPartClass_ItemClick(object sender, ItemClickEventArgs e)
        {
            NewPartClass();
            _machineFrm.UpdateFrm();
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void barButtonItem_Buffer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            New_Buffer();
            _machineFrm.UpdateFrm();
        }

        //-----
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BarBuffer_AddPart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Buffer_AddPart();
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void BarBuffer_RemovePart_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Buffer_RemovePart();
        }

        //----
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteBuffer_Click(object sender, EventArgs e)
        {
            Buffer_Delete();
        }
        //--------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void MenuItem_ExportDmtFile_Click(object sender, EventArgs e)
        {
            Menu_ExportMtdFile();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void assignTask_Click(object sender, EventArgs e)
        {
           
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteMachine_Click(object sender, EventArgs e)
        {
            Machine_Delete();
        }

        //-------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void setFlangeTCPToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Robot_SetDefaultTcp();
        }

        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void monitorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Machine_Monitor();
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Clear_Parts_Click(object sender, EventArgs e)
        {
            Machine_ClearParts();
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Clear_Tools_Click(object sender, EventArgs e)
        {
            Machine_ClearTools();
        }
        #endregion

        #region 输送线的Menu操作
       
        //--------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteConveyor_Click(object sender, EventArgs e)
        {
            Conveyor_Delete();
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void clearPartsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Conveyor_ClearPart();
        }

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void manipulateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The Teach check item is set before Teach_Machine runs, so the ribbon item reads as
            // checked when teaching is entered from the conveyor menu.
            MotionPage_CheckItem_Teach.Checked = true;
            Teach_Machine();
        }
        #endregion

        #region Tag组的菜单操作

        //----------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ClearTagGroup_Click(object sender, EventArgs e)
        {
            MenuClear_TagGroup();
        }

        //------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RenameTagsOfTagGroup_Click(object sender, EventArgs e)
        {
            MenuRenameTagsOf_TagGroup();
        }

        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void RePositionTagOfTagGroup_Click(object sender, EventArgs e)
        {
            MenuRepositionTagsOf_TagGroup();
        }
        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void deleteTagGroup_Click(object sender, EventArgs e)
        {
            // Deletes the group held in _CurrentTagGroup rather than one taken from the event.
            Menu_DeleteTagGroup(_CurrentTagGroup);
        }
        #endregion

        #region 界面交互的Menu操作
        //---------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_EntityDefinition_Click(object sender, EventArgs e)
        {
            // Both entity menus do nothing when no entity is selected.
            if (null != _selectedEnt)
            {
                ShowEntityProperty(); 
            }
        }

        //----------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_EntityMove_Click(object sender, EventArgs e)
        {
            if (null != _selectedEnt)
            {
                DisplayManipulator_MoveEntity();
            }
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Prompt_CoordinateShow_Click(object sender, EventArgs e)
        {
            ShowCompass(); 
        }

        //------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Prompt_CoordinateZero_Click(object sender, EventArgs e)
        {
            HomeCompass();
        }
        #endregion

        #region 显示
        #region 菜单操作

        //-------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Select_None_Click(object sender, EventArgs e)
        {
              // Each selection mode is passed to ActionMode as a string key; the no-selection item
              // uses "_LButtonDown".
              ActionMode("_LButtonDown");
        }

        //-------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Select_ByPick_Click(object sender, EventArgs e)
        {
            ActionMode("_SelectByPick");
        }

        //-------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Select_ByBox_Click(object sender, EventArgs e)
        {
            ActionMode("SelectByBox");
        }

        //-------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Select_ByDynamic_Click(object sender, EventArgs e)
        {
            ActionMode("SelectByDynamic");
        }

        //-------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ToolMenu_ClearWeldSeam_Click(object sender, EventArgs e)
        {
            // Removes every welding-seam marker through Clear_WeldingSeam, including those placed
            // inside piece blocks.
            Clear_WeldingSeam();
        }


        //--------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_Shader_Click(object sender, EventArgs e)
        {
            // These display menus only set barDisplay.EditValue to a mode name; except for the
            // bounding-box item, none of them calls a display method itself.
            barDisplay.EditValue = "Shaded";
        }

        //-----------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_Wire_Click(object sender, EventArgs e)
        {
            barDisplay.EditValue = "Wire Frame";
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_Render_Click(object sender, EventArgs e)
        {
            barDisplay.EditValue = "Rendered";
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_HiddenLine_Click(object sender, EventArgs e)
        {
            barDisplay.EditValue = "Hidden Lines";
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_Flat_Click(object sender, EventArgs e)
        {
            barDisplay.EditValue = "Flat Lines";
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Menu_Display_BoundingBox_Click(object sender, EventArgs e)
        {
            barDisplay.EditValue = "BoundingBox";
            // Unlike the other display modes, BoundingBox also calls Display directly: the value
            // above matches no mode, and "Special" toggles the box once.
            Display("Special");
        }

        //------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void treeView_World_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Forwards the tree's mouse-down event, with its sender and arguments unchanged, to
            // TreeView_MouseDown.
            TreeView_MouseDown(sender, e);
        }
        #endregion 
        #endregion
    }
}
