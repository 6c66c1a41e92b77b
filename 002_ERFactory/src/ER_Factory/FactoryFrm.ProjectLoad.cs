/*
 * Rebuilds a saved project in the live form. A second thread runs a progress window while this
 * thread reads the project file's objects in a fixed order and recreates each through the form's
 * creation methods. It then reconnects tools, pieces, lights and user coordinates to their
 * machines. Loaded names that clash with existing ones get new names, and rename maps carry them
 * into tag-group owners and action tag paths. The same partial class clears a project, saves and
 * restores axis and AGV placements around a CAD view, shows the export and package dialogs, offers
 * static viewport helpers, and limits which types the file may contain.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CMachine_part;
using Accessory_Project;
using AGV_Project;
using Buffer_Project;
using ConveyorProject;
using Tag_Project.Tag;
using UIControl;
using Part;
using devDept.Eyeshot;
using devDept.Geometry;
using Fence_Project;
using System.Runtime.Serialization.Formatters.Binary;
using devDept.Eyeshot.Entities;
using System.Threading;
using System.IO;
using PNF_Project;
using System.Drawing;
using Light_Project;
using KanBan_Project;
using Picture_Project;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// NoInlining stops the JIT from inlining the method this attribute applies to,
        /// Load_VrFile, so it keeps its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region Project data Read and Write
        //-------------------------------------------------------
        private void Load_VrFile(string vr_file)
        {
            // The flag becomes true only after every read and rewiring step below has run, so a
            // load that stops part way leaves it false.
            _bProjectSuccessful = false;
            // The progress window gets its own thread because this thread stays busy reading the
            // file until the load ends.
            Thread newthread1 = new System.Threading.Thread(LoadVR_Thread);
            List<Object> ls1 = new List<Object>();
            // The path travels inside a list because a thread start takes a single object;
            // LoadVR_Thread takes it back out as item zero.
            ls1.Add(vr_file);
            newthread1.Start(ls1);
            // An import adds its user coordinates after those already in the world.
            int userCoorCount = _List_UserCoor.Count;
            // Refresh_TagGroupTrack runs after this block whether it completes or not, and
            // _bProjectSuccessful records which of the two happened.
            try
            {
                // FileMode.Open needs the file to exist, and the stream is opened read-only.
                using (System.IO.FileStream fs = new System.IO.FileStream(vr_file, System.IO.FileMode.Open, System.IO.FileAccess.Read))
                {
                    //定义二进制格式化器                
                    var bf = new BinaryFormatter();
                    // With this binder set, any object whose type it refuses throws, and the load
                    // stops at that object.
                    bf.Binder = new ProjectFileBinder();
                    string editionNum;
                    // The file is a run of separately serialized objects, and each Deserialize
                    // call takes the next one, so the reads below must keep the exact order in
                    // which the objects were written.
                    editionNum = (string)bf.Deserialize(fs);
                    // A file of an older edition holds no version number after the edition string;
                    // its image follows at once, and it takes version 0.
                    long versionPosition = fs.Position;
                    try
                    {
                        // If the next object is not a double, the read or the cast throws, and the
                        // stream goes back to where it was so that the image is read from its
                        // start. A stored 1.08, for example, passes the 1.04, 1.06 and 1.07 checks
                        // below but not the 1.08 check.
                        _gFile_Version = (double)bf.Deserialize(fs);
                    }
                    catch (Exception ex)
                    {
                        fs.Seek(versionPosition, SeekOrigin.Begin);
                        _gFile_Version = 0;
                    }
                    Image _Image;
                    // The preview image is read here to move the stream on to the note and time
                    // strings.
                    _Image = (Image)bf.Deserialize(fs);
                    // The note and time strings go straight into the form's labels.
                    VR_Note.TEXT = (string)bf.Deserialize(fs);
                    VR_Time.TEXT = (string)bf.Deserialize(fs);
                    
                    //_resource
                    List<CModelBlock> ListModelBlock;

                    // Resource blocks come first, so the objects created after them can use them.
                    ListModelBlock = (List<CModelBlock>)bf.Deserialize(fs);

                    foreach (CModelBlock cb in ListModelBlock)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + cb.NAME;
                        // Each block is rebuilt from its stored name and the viewport alone, not
                        // from the deserialized object.
                        CModelBlock mb = new CModelBlock(cb.NAME, viewportLayout1);
                    }
                    //_CPartDictionary
                    List<CPart> ListCPart = (List<CPart>)bf.Deserialize(fs);
                    foreach (CPart cpart in ListCPart)
                    {                        
                        // A clashing name grows by one "1" at a time until it is free: with "Gear"
                        // and "Gear1" already present, a loaded "Gear" is stored as "Gear11".
                        while(_CPartDictionary.ContainsKey(cpart._name))
                        {
                            cpart._name += "1";
                        }
                        _CPartDictionary.Add(cpart._name, cpart);
                    }
                    //_CMachineDictionary
                    List<CMachine> ListMachine = (List<CMachine>)bf.Deserialize(fs);
                    // Holds only the machines that came back from their machine files, for the
                    // tag-path rewrite done once the tag groups exist.
                    List<CMachine> _ListMdtFile = new List<CMachine>();
                    foreach (CMachine M in ListMachine)
                    {
                        CMachine cmachine = M;
                        viewportLayout1.ProgressBar.Text = "Loading " + cmachine.NAME;
                        // A machine with no machine file is not recreated at all.
                        if (cmachine._mtdfile != null)
                        {
                            // The stored machine is passed along with its file and name; a null
                            // result leaves the machine out of the tag-path rewrite.
                            CMachine loadedMachine = LoadMtdMachineFile(cmachine._mtdfile,cmachine.NAME,cmachine);
                            if (loadedMachine != null)
                            {
                                _ListMdtFile.Add(loadedMachine);
                            }
                        }                        
                    }
                    //_ConveyorDictionary
                    List<ConveyorProject.Conveyor> ListConveyor = (List<ConveyorProject.Conveyor>)bf.Deserialize(fs);
                    foreach (ConveyorProject.Conveyor conveyor in ListConveyor)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + conveyor.NAME;
                        // Each conveyor is recreated from its model file, its name and its stored
                        // object.
                        CreateConveyor(conveyor._dmtfile, conveyor.NAME,conveyor);
                    }
                    
                    // This replaces the flow-line list as a whole instead of merging into it.
                    _listFlowLineData = (List<FlowLineData>)bf.Deserialize(fs);
                    //_BufferDictionary
                    List<Buffer_Project.Buffer> ListBuffer = (List<Buffer_Project.Buffer>)bf.Deserialize(fs);
                    foreach (Buffer_Project.Buffer buffer in ListBuffer)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + buffer.NAME;
                        // Buffers, accessories, fences and lights below follow the conveyor
                        // pattern: show the name, then create from the stored object.
                        CreateBuffer(buffer._dmtfile, buffer.NAME,buffer);
                    }
                    //_AccessoryDictionary
                    List<Accessory> ListAccessory = (List<Accessory>)bf.Deserialize(fs);
                    foreach (Accessory accessory in ListAccessory)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + accessory._name;
                        CreateAccessory(accessory._dmtfile, accessory._name, accessory);
                    }
                    //_FenceDictionary
                    List<Fence> ListFence = (List<Fence>)bf.Deserialize(fs);
                    foreach (Fence fence in ListFence)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + fence._name;
                        CreateFence(fence);
                    }
                    //_LightDictionary
                    List<DrawLight> ListLight = (List<DrawLight>)bf.Deserialize(fs);
                    foreach (DrawLight DrawLight in ListLight)
                    {
                        DrawLight li = DrawLight;
                        viewportLayout1.ProgressBar.Text = "Loading " + li._name;
                        CreateDrawLight(li._dmtfile, li._name,li);

                    }
                    //_AGV_PathSystemDictionary
                    List<AGV_Project.Agv_Path_System> listAGV_PathSystems = (List<AGV_Project.Agv_Path_System>)bf.Deserialize(fs);
                    foreach (AGV_Project.Agv_Path_System Pathsystem in listAGV_PathSystems)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + Pathsystem.NAME;
                        // AGV path systems and PNF path systems each have a creation method that
                        // takes the deserialized system whole.
                        CreateAgvPathSystemFromVr(Pathsystem);
                    }
                    //_PNF_PathSystemDictionary
                    List<PNF_Path_System> listPNF_PathSystems = (List<PNF_Path_System>)bf.Deserialize(fs);
                    foreach (PNF_Path_System PathSystem in listPNF_PathSystems)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + PathSystem.NAME;
                        CreatePnfPathSystemFromVr(PathSystem);
                    }

                    // Maps each stored piece name to the name its new piece actually gets. Tag
                    // groups read below use this map to find their owners.
                    Dictionary<string, string> _CPieceNameTransfer = new Dictionary<string, string>();
                    List<CPiece> listCPiece = (List<CPiece>)bf.Deserialize(fs);

                    foreach (CPiece cpiece in listCPiece)
                    {
                        CPiece cp = cpiece;
                        viewportLayout1.ProgressBar.Text = "Loading " + cp.NAME;
                        // CheckNAME gives the name the new piece takes, which may differ from the
                        // stored one; the parts list is loaded onto the new piece.
                        CPiece cpiece1 = new CPiece(CheckNAME(cp.NAME), viewportLayout1);
                        cpiece1.LoadListPart(cp._Part_List);
                        // The new reference keeps the stored placement matrix but is named after
                        // the new piece.
                        CPieceBr cpiecebr = new CPieceBr(cp._br.Transformation, cpiece1.NAME);
                        cpiece1._AttachedMachineName = cp._AttachedMachineName;
                        cpiece1._AssignedBr_Id = cp._AssignedBr_Id;

                        // Stored user-coordinate ids count from the file's own first coordinate.
                        // If the world already held 3 coordinates, id 0 becomes 3, which is the
                        // slot where Add_UserCoordinate appends that coordinate further down.
                        foreach(int user_coor_id in cp._ListBounded_UserCoorId)
                        {
                            cpiece1._ListBounded_UserCoorId.Add(user_coor_id + userCoorCount);                            
                        }
                        InsertPiece(cpiece1, cpiecebr);
                        // Add throws on a repeated key, so two stored pieces with the same name
                        // end the load here.
                        _CPieceNameTransfer.Add(cp.NAME, cpiece1.NAME);

                    }
                    //Tag与TagGroup↓
                    Dictionary<string, string> TagGroupNameTransfer = new Dictionary<string, string>();
                    List<TagGroup> TagGroupListForWrite = (List<TagGroup>)bf.Deserialize(fs);

                    foreach (TagGroup tg in TagGroupListForWrite)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + tg._TaggroupName;
                        // The old group name is kept before CheckNAME may change it, so the map
                        // records old to new.
                        string TEMPString_TaggroupName = tg._TaggroupName;
                        tg.CheckNAME();
                        TagGroupNameTransfer.Add(TEMPString_TaggroupName, tg._TaggroupName);
                        // A group owned by a renamed piece follows the piece's new name, and an
                        // owner not in the map keeps its name.
                        if(_CPieceNameTransfer.ContainsKey(tg._OwnerBlockname))
                        {
                            tg._OwnerBlockname = _CPieceNameTransfer[tg._OwnerBlockname];
                        }
                        // The live group is created empty, given the stored visibility flags, and
                        // then filled one tag at a time from each tag's transformation, auxiliary
                        // data and mode.
                        TagGroup TG = Add_TagGroup(tg._OwnerBlockname, tg._TaggroupName, null);
                        TG._bPathShowed = tg._bPathShowed;
                        TG._bShowed = tg._bShowed;
                      foreach (Tag_Project.Tag.Tag AddTag in tg._ListTag)
                      {
                          Read_Tag(new Tag_Project.Tag.Transformation_AuxData(AddTag.Transformation, AddTag._ListAuxData,AddTag._Mode)  , TG , AddTag);
                      }
                    }
                    // Only files above 1.04 carry user coordinates. Each one is appended after the
                    // existing ones, in line with the id offset applied to pieces above.
                    if (_gFile_Version > 1.04)
                    {

                        List<BlockReference> _List_UserCoorBr = (List<BlockReference>)bf.Deserialize(fs);
                        foreach (BlockReference ent in _List_UserCoorBr)
                        {
                            Add_UserCoordinate(ent.Transformation);
                        }
                    }

                    // This has to follow the tag-group reads, since it relies on their rename map.
                    foreach (CMachine machine in _ListMdtFile)
                    {
                        foreach (CTask _task in machine._TaskDictionary.Values)
                        {
                            foreach (TaskUnit _tu in _task._ListTaskUnit)
                            {
                                viewportLayout1.ProgressBar.Text = "Loading " + machine.NAME + " : " + _task._name + " : " + _tu._name;
                                if (_tu is CAction)
                                {
                                    CAction A = (CAction)_tu;
                                    string _tagPath = A._Tag_StrPath;
                                    // A path splits at its first slash only: "G/T1" with group G
                                    // renamed to "G1" becomes "G1/T1". A path with no slash, or
                                    // with a group not in the map, stays as it is.
                                    if (_tagPath.IndexOf('/') != -1)
                                    {
                                        int index = _tagPath.IndexOf('/');
                                        string GroupName = _tagPath.Substring(0, index);
                                        string TagName = _tagPath.Substring(index + 1);
                                        if (TagGroupNameTransfer.ContainsKey(GroupName))
                                        {
                                            A._Tag_StrPath = TagGroupNameTransfer[GroupName] + "/" + TagName;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Each node name in this list is followed in the stream by two more lists, its
                    // task entries and then its edges, so the three reads take turns node by node.
                    List<string> _ListString1 = (List<string>)bf.Deserialize(fs);//nodename
                    foreach (string nodeName in _ListString1)
                    {
                        viewportLayout1.ProgressBar.Text = "Loading " + nodeName;
                        HeadCtl headctl = _FlowFrm.AddHeadCtrl(nodeName);
                        List<string> string1 = (List<string>)bf.Deserialize(fs);
                        // {machinename:taskname:run number, machinename:taskname:run number,...}
                        foreach (string str in string1)
                        {
                            string[] mystring = new string[3];
                            // An entry is machine:task or machine:task:count, and a missing count
                            // means 1. "Robot1:Weld:2" adds task Weld of Robot1 with count 2.
                            // Entries naming an unknown machine or task are passed over.
                            mystring = str.Split(':');
                            if (_CMachineDictionary.ContainsKey(mystring[0]))
                            {
                                CMachine machine = _CMachineDictionary[mystring[0]];
                                if (machine._TaskDictionary.ContainsKey(mystring[1]))
                                {
                                    CTask task = machine._TaskDictionary[mystring[1]];

                                    if (mystring.Length == 3)
                                    {
                                        // Convert.ToInt32 throws on a non-numeric count, which
                                        // ends the load.
                                        int num = Convert.ToInt32(mystring[2]);
                                        headctl.AddTaskCtl(task, num);
                                    }
                                    else
                                    {
                                        headctl.AddTaskCtl(task, 1);
                                    }
                                }
                            }
                        }
                        List<string> string2 = (List<string>)bf.Deserialize(fs);//edges

                        //a:b
                        foreach (string str in string2)
                        {
                            // An edge "a:b" gives two positions in the node's task-control list. A
                            // pair with either position not below the list's count is ignored.
                            string[] mystring = new string[2];
                            mystring = str.Split(':');
                            int seqnum1 = Convert.ToInt32(mystring[0]);
                            int seqnum2 = Convert.ToInt32(mystring[1]);
                            if (headctl._ListTaskCtl.Count > seqnum1 && headctl._ListTaskCtl.Count > seqnum2)
                            {
                                // Addline joins whatever _firstTaskCtl and _secondTaskCtl hold, so
                                // both must be set before it is called.
                                headctl._firstTaskCtl = headctl._ListTaskCtl[seqnum1];
                                headctl._secondTaskCtl = headctl._ListTaskCtl[seqnum2];
                                headctl.Addline();
                            }
                        }
                    }

                    // Each later section exists only in files whose version is above its
                    // threshold, and sections are read in rising threshold order.
                    if (_gFile_Version > 1.06)
                    {
                        List<KanBan> ListKanBan = (List<KanBan>)bf.Deserialize(fs);
                        foreach (KanBan KanBan in ListKanBan)
                        {
                            CreateKanBan(KanBan);

                        }
                    }
                    if (_gFile_Version > 1.07)
                    {
                        List<ERPicture> ListPicture = (List<ERPicture>)bf.Deserialize(fs);
                        foreach (ERPicture PictureData in ListPicture)
                        {
                            viewportLayout1.ProgressBar.Text = "Loading " + PictureData._Picturefile;
                            CreatePicture(PictureData);

                        }
                    }

                    if (_gFile_Version > 1.08)
                    {
                        List<CMachine_part.IO> _ListIO = (List<CMachine_part.IO>)bf.Deserialize(fs);
                        // The IO list is handed over whole to Serialization_IO.
                        Serialization_IO(_ListIO);
                    }

                    if (_gFile_Version > 1.09)
                    {
                        // The painting file name is set before Load_PaintFile, which then loads
                        // that file; the string read after it only moves the stream along.
                        _PaintCAM_Frm._sPaintingFileName = (string)bf.Deserialize(fs);
                        _PaintCAM_Frm.Load_PaintFile();

                        string str_Tag_Group_IO_Signal = (string)bf.Deserialize(fs);
                    }
                    if (_gFile_Version > 1.12)
                    {
                        List<Geom_Primitive> ListsPrim = (List<Geom_Primitive>)bf.Deserialize(fs);
                        foreach (Geom_Primitive PrimEnt in ListsPrim)
                        {
                            // The primitive is rebuilt from its stored shape sizes and colour
                            // under a checked name, and registered as a block under that name.
                            Geom_Primitive _GeomPriim = new Geom_Primitive(CheckNAME(PrimEnt.NAME), viewportLayout1, PrimEnt._Color, PrimEnt._PrimitiveType, PrimEnt._BoxLength, PrimEnt._BoxWidth, PrimEnt._BoxHeight,
                      PrimEnt._ConeBaseRadius, PrimEnt._ConeTopRadius, PrimEnt._ConeHeight, PrimEnt._CylinderRadius, PrimEnt._CylinderHeight, PrimEnt._SphereRadius, PrimEnt._TorusMajorRadius, PrimEnt._TorusMinorRadius);
                            viewportLayout1.Blocks.Add(_GeomPriim.NAME, _GeomPriim);
                            // The reference starts at identity with colour taken by layer. The
                            // stored placement matrix is copied onto it only after
                            // Add_GeometryPrimitive has run.
                            Geom_PrimitiveBr _PrimBr = new Geom_PrimitiveBr(new Identity(), _GeomPriim.NAME);
                            _PrimBr.Color = _GeomPriim._Color;
                            _PrimBr.ColorMethod = colorMethodType.byLayer;
                            _GeomPriim._br = _PrimBr;
                            Add_GeometryPrimitive(_GeomPriim);
                            _GeomPriim._br.Transformation.Matrix = PrimEnt._br.Transformation.Matrix;
                        }
                    }
                }



                // From here on, every machine in the world is processed, including those that
                // existed before this load, once all objects have been created and can be found by
                // name.
                foreach (CMachine tempMachine in _CMachineDictionary.Values)
                {
                    CMachine T_Machine = tempMachine;
                    CMachine FatherMachine = null;
                    CMachine _machine = null;
                    // FindMachine looks up by name each machine and each tool named in the
                    // machine's tool list.
                    _machine = AssemblyBrowser.FindMachine(T_Machine.NAME);
                    foreach (string machinename in T_Machine._ListToolName)
                    {
                        FatherMachine = AssemblyBrowser.FindMachine(machinename);
                        if (FatherMachine != null && _machine != null)
                        {
                            // A tool is attached only when its reference is in the viewport. The
                            // machine is first posed at its current angles, so the attachment
                            // happens at the posed stack point.
                            if (viewportLayout1.Entities.Contains(FatherMachine._br))
                            {
                                if (_machine._Controller != null)
                                {
                                    _machine._Controller.Kinematic(_machine._Cur_Angle);
                                }
                                _machine.AttachTool(FatherMachine, FatherMachine._FatherMachineStackPointId);
                            }

                        }

                    }
                    // Auxiliary axes are assigned for every machine, whether or not any tool was
                    // attached to it.
                    _machine.Assign_AuxAxis();
                }
                foreach (CPiece tempCpiece in _CPieceDictionary.Values)
                {
                    CPiece T_CPiece = tempCpiece;
                    string CMachineName = T_CPiece._AttachedMachineName;
                    // A stack-point id of -1 means not attached. A piece is picked up only when
                    // its machine exists and the id lies within that machine's stack points.
                    int STK_id = T_CPiece._AssignedBr_Id;
                    CMachine _machine = null;
                    _machine = AssemblyBrowser.FindMachine(CMachineName);
                    if (_machine != null)
                    {
                        if (_machine._ListStackPoints.Count > STK_id  && STK_id !=-1)
                       {
                            _machine.PickPiece(T_CPiece, STK_id);
                        }
                    }
                    foreach (int user_cor_id in T_CPiece._ListBounded_UserCoorId)
                    {
                        int _cor_id = user_cor_id;
                        // A piece of the world before an import already holds its coordinates.
                        if (T_CPiece._ListBoundedWorldBlockReference.Contains(_List_UserCoor[_cor_id]))
                            continue;
                        // Moving the coordinate out of the viewport and into the piece's own
                        // entities makes it move with the piece. The list entry stops a second
                        // pass from moving it again.
                        gRoboxFram.viewportLayout1.Entities.Remove(_List_UserCoor[_cor_id]);
                        T_CPiece.Entities.Add(_List_UserCoor[_cor_id]);
                        T_CPiece._ListBoundedWorldBlockReference.Add(_List_UserCoor[_cor_id]);
                    }
                }
                foreach (DrawLight tempLight in _LightDictionary.Values)
                {
                    DrawLight T_Light = tempLight;
                    string MachineName = T_Light._AttractedMachineName;
                    // Lights follow the same stack-point rule as pieces, with -1 meaning none.
                    int STK_id = T_Light._FatherMachineStackPointId;
                    CMachine _machine = null;
                    _machine = AssemblyBrowser.FindMachine(MachineName);
                    if (_machine != null)
                    {
                        if (_machine._ListStackPoints.Count > STK_id&& STK_id !=-1)
                        {
                            _machine.AttachLight(T_Light, STK_id);
                        }
                    }

                }
                // Reached only when no step above has thrown.
                _bProjectSuccessful = true;

            }
            catch
            {

            }
            Refresh_TagGroupTrack();
        }
        #endregion
        //-------------------------------------------------------

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Project_Clear()
        {
            // The viewport leaves any block being edited before entities and blocks are cleared.
            // Every dictionary and tree root is then emptied, so each has to be listed here when a
            // new kind of object is added.
            viewportLayout1.Entities.SetCurrent(null);
            viewportLayout1.Entities.Clear();
            viewportLayout1.Blocks.Clear();
            _CMachineDictionary.Clear();
            _ConveyorDictionary.Clear();
            _CPartDictionary.Clear();
            _BufferDictionary.Clear();
            _AccessoryDictionary.Clear();
            _FenceDictionary.Clear();
            _LightDictionary.Clear();
            _AGV_PathSystemDictionary.Clear();
            _PNF_PathSystemDictionary.Clear();
            _CPieceDictionary.Clear();
            _TagGroupDictionary.Clear();
            _toolPath.Clear();
            _List_UserCoor.Clear();
            _KanbanDictionary.Clear();
            _PictureDictionary.Clear();
            _GeomPrimitiveDictionary.Clear();
            _MachinesRootNode.Nodes.Clear();
            _ConveyorsRootNode.Nodes.Clear();
            _BuffersRootNode.Nodes.Clear();
            _AccessoriesRootNode.Nodes.Clear();
            _FencesRootNode.Nodes.Clear();
            _PiecesRootNode.Nodes.Clear();
            _TagRootNode.Nodes.Clear();
            _UserCoorRootNode.Nodes.Clear();
            _ListCompass_Coor.Clear();
            _LightsRootNode.Nodes.Clear();
            _PicturesRootNode.Nodes.Clear();
            _AGVResourceRootNode.Nodes.Clear();
            _PNFSystemRootNode.Nodes.Clear();
            Clear_WeldingSeam();
            // The 3D resources are set up again after the block table is emptied.
            Initialization3DResource();
            _FlowFrm.ProjectClear();
            Current_ProjectBarItem.EditValue = "";
            _machineFrm._machine = null;
            _machineFrm.UpdateFrm();
            _CollisionDlg.CLear_AllOBject();
            // The shared list of 3D model files is static, so it is emptied here as well.
            dmt_file._gList_3DModelFiles.Clear();
            _machineIOMonitorFrm.Clear_DeviceAndIO();
            // Undo history is removed and the index reset to zero, and the buttons are updated to
            // match the empty list.
            _CommandArray._ListCommand.Clear();
            _CommandArray._CurrentIndex = 0;
            _CurrentCommand = null;
            Update_UndoRedo_Button();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void RecordMachineAxesCADTransformation()
        {
            // Four parallel lists are filled in dictionary order: each axis matrix and aimed
            // value, and for each AGV its animation and base matrices.
            // BackMachineAxesCADTransformation reads them back by position in the same order.
            _ListMachineAxesCADTransformation.Clear();
            _ListMachineAxesValues.Clear();
            _ListAGVCADTransformation.Clear();
            _ListAGVCADAnimationTransformation.Clear();
            foreach (CMachine machine in _CMachineDictionary.Values)
            {
                foreach (CAxis.CAxis axis in machine._AllAxisList)
                {
                    Transformation Ttrans = new Transformation();
                    // The matrix goes into a new Transformation, so the snapshot stays apart from
                    // the axis object.
                    Ttrans.Matrix = axis.Transformation.Matrix;
                    _ListMachineAxesCADTransformation.Add(Ttrans);
                    _ListMachineAxesValues.Add(axis._aimedValue);
                    // With animation off, each axis is moved to its motion placement, which
                    // CalculateAxisMotionPlacement computes.
                    axis._bAnimated = false;
                    axis.CalculateAxisMotionPlacement();
                    axis.Transformation.Matrix = axis._MotionTransForm.Matrix;
                }
            }
            foreach (AGV_Project.Agv_Path_System pathstem in _AGV_PathSystemDictionary.Values)
            {
                Transformation Ttrans1;
                foreach (AGV_Project.AGV agv in pathstem._ListAGV)
                {
                    Ttrans1 = new Transformation();
                    Ttrans1.Matrix = agv._br._AnimateTransformation.Matrix;
                    _ListAGVCADAnimationTransformation.Add(Ttrans1);

                    Ttrans1 = new Transformation();
                    Ttrans1.Matrix = agv._br.Transformation.Matrix;
                    _ListAGVCADTransformation.Add(Ttrans1);

                    // The animation offset is folded into the base placement and then reset to
                    // identity. An AGV based at x=100 and animated 20 further along x ends at base
                    // x=120 with no animation offset left.
                    agv._br.Transformation = agv._br.Transformation * agv._br._AnimateTransformation;
                    agv._br._AnimateTransformation.Identity();
                    agv._br.Calculate_Animated_PosAndPosture();
                }

            }
            // One Regen after all the changes refreshes the viewport once.
            viewportLayout1.Entities.Regen();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void BackMachineAxesCADTransformation()
        {
            // A single counter walks the saved lists in the same machine, axis, system and AGV
            // order used when they were recorded. The machines and AGVs must therefore be the same
            // as at recording, or the positions no longer match.
            int i = 0;
            foreach (CMachine machine in _CMachineDictionary.Values)
            {
                foreach (CAxis.CAxis axis in machine._AllAxisList)
                {
                    axis.Transformation.Matrix = _ListMachineAxesCADTransformation[i].Matrix;
                    axis._bAnimated = true;//恢复动画状态  
                    i++;
                }
            }
            i = 0;
            foreach (AGV_Project.Agv_Path_System pathstem in _AGV_PathSystemDictionary.Values)
            {
                foreach (AGV_Project.AGV agv in pathstem._ListAGV)
                {
                    // Both the base and the animation matrices of each AGV return to their
                    // recorded values, which undoes the folding.
                    agv._br.Transformation.Matrix = _ListAGVCADTransformation[i].Matrix;
                    agv._br._AnimateTransformation.Matrix = _ListAGVCADAnimationTransformation[i].Matrix;
                    i++;
                }

            }
            viewportLayout1.Entities.Regen();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region Project export
        //-------------------------------------------------------
        private void Project_ExportModel()
        {
            // On OK from the .exd save dialog, a confirmation form shows the localized export
            // text.
            string path = "";
            // Titles and messages come from localized resources looked up by key.
            saveFileDialog.Title = ResourceLoader.GetString2("CM_ExportModel");
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "Dormeno export(*.exd)|*.exd";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                AreYouSureFrm f1 = new AreYouSureFrm(true);
                f1.Content = ResourceLoader.GetString2("ExportText");
                f1.ShowDialog();

            }
        }
        //-------------------------------------------------------

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Project_PackageResource()
        {
            // On OK from the .expa save dialog, a confirmation form shows the localized package
            // text.
            string path = "";
            saveFileDialog.Title = ResourceLoader.GetString2("CM_PackageMoudle");
            saveFileDialog.AddExtension = true;
            saveFileDialog.Filter = "Dormeno package(*.expa)|*.expa";
            saveFileDialog.RestoreDirectory = true;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                AreYouSureFrm f1 = new AreYouSureFrm(true);
                f1.Content = ResourceLoader.GetString2("PackageText");
                f1.ShowDialog();
            }
        }
        //-------------------------------------------------------
        #endregion
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        #region LoadVr_Thread
        //-------------------------------------------------------
        public void LoadVR_Thread(Object o)
        {
            // The thread argument is the list built in Load_VrFile, and its first item is the file
            // path.
            List<Object> ls1 = (List<Object>)o;
            string vr_file = (string)ls1[0];
            ProgressFrm _dlg = new ProgressFrm();
            _dlg.Text = "Loading " + vr_file;
            // Application.Run starts a message loop on this thread, so the progress window keeps
            // redrawing while the main thread is busy loading.
            Application.Run(_dlg);
        }
        //-------------------------------------------------------
        #endregion

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void UpdateDisplayVR_FlowPauseButton()
        {
            // These static helpers reach the live form through gRoboxFram, so they need that form
            // to exist.
            gRoboxFram._FlowFrm.DisplayPauseBtnImage();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void TreeNode_AddNode(System.Windows.Forms.TreeNode FatherNode, System.Windows.Forms.TreeNode ChildNode)
        {
            // The child node is added under the given parent node.
            FatherNode.Nodes.Add(ChildNode);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Start_WorkUnit(UserWorkUnit.WorkUnit_BlockAddEntity workunit)
        {
            // The work unit is handed to the viewport's StartWork.
            gRoboxFram.viewportLayout1.StartWork(workunit);

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void Viewport_AddEntity(Entity ent)
        {
            // Regen right after Add makes the new entity show up immediately.
            gRoboxFram.viewportLayout1.Entities.Add(ent);
            gRoboxFram.viewportLayout1.Entities.Regen();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlockAddEntity(Block block, Entity part)
        {
            // The entity goes into the block's own list, and the viewport is regenerated so every
            // reference to the block shows it.
            block.Entities.Add(part);            
            gRoboxFram.viewportLayout1.Entities.Regen();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void BlockRemoveEntity(Block block, Entity part)
        {            
            // An entity that is not in the block is left alone, and no Regen happens then.
            if (block.Entities.Contains(part))
            {
                block.Entities.Remove(part);              
                gRoboxFram.viewportLayout1.Entities.Regen();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static void ViewPort_Loadpart(CPart part)
        {
            // This adds to the viewport held by Machine_part._vp, which may not be this form's own
            // viewport.
            CMachine_part.Machine_part._vp.Entities.Add(part);
            CMachine_part.Machine_part._vp.Entities.Regen();
        }

        /// <summary>
        /// Restricts deserialization of a project file, and of the machine files that it names,
        /// to the types that a project holds: those of the program and of its CAD library,
        /// primitives, enums, strings, colours, bitmaps, and lists and dictionaries of these.
        /// </summary>
        internal sealed class ProjectFileBinder : System.Runtime.Serialization.SerializationBinder
        {
            /// <summary>
            /// Any other type throws, which fails the load.
            /// </summary>
            public override Type BindToType(string assemblyName, string typeName)
            {
                // The name is resolved by assembly-qualified lookup. A name that cannot be
                // resolved gives null and is refused like a type that is not allowed.
                Type type = Type.GetType(typeName + ", " + assemblyName);
                if (type == null || !Allowed(type))
                {
                    throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
                }
                return type;
            }

            private static bool Allowed(Type type)
            {
                // An array is judged by its element type, so CMachine[] passes if and only if
                // CMachine does.
                if (type.IsArray)
                {
                    return Allowed(type.GetElementType());
                }
                // A generic type needs all of its type arguments allowed; List<CMachine> passes,
                // for example, because CMachine comes from the program's assembly.
                if (type.IsGenericType && !Array.TrueForAll(type.GetGenericArguments(), Allowed))
                {
                    return false;
                }
                Type definition = type.IsGenericType ? type.GetGenericTypeDefinition() : type;
                // A dictionary stores its equality comparer with its entries.
                bool comparer = type.Assembly == typeof(object).Assembly && type.BaseType != null && type.BaseType.IsGenericType
                    && type.BaseType.GetGenericTypeDefinition() == typeof(EqualityComparer<>);
                // Colour and bitmap are listed for the stored colours and the preview image. Any
                // type from the program's assembly or the CAD library's assembly passes as a
                // whole.
                return definition.IsPrimitive || definition.IsEnum || definition == typeof(string) || definition == typeof(Color) || definition == typeof(Bitmap)
                    || definition == typeof(List<>) || definition == typeof(Dictionary<,>) || definition == typeof(KeyValuePair<,>) || comparer
                    || definition.Assembly == typeof(FactoryFrm).Assembly || definition.Assembly == typeof(Block).Assembly;
            }
        }
    }
}
