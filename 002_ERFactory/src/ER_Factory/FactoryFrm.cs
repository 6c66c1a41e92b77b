/*
 * Configures the Eyeshot viewport and fills it with the helper geometry, blocks, materials and IO
 * lists the form relies on. Initialization3DEnvironment sets grid, extents, display, selection and
 * animation options, then stores the viewport in static _vp fields of Agv_Path_System,
 * PNF_Path_System and ER_Solid. Initialization3DResource creates the coordinate helpers, named
 * blocks and their references, the machine IO lists and the material table, then calls the 2D/3D
 * sync and layer setup. The remaining methods find the selected entity, build animated demo
 * blocks, keep the user coordinate list in step with its tree nodes, add finished STEP imports to
 * the scene and compute a user coordinate's world transformation.
 */
using System;
using System.IO;
using System.Drawing;
using devDept.Geometry;
using devDept.DataSet;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using System.Windows.Forms;
using System.Collections.Generic;
using devDept.Graphics;
using devDept.Eyeshot;
using AGV_Project;
using PNF_Project;
using Region = devDept.Eyeshot.Entities.Region;



namespace ER_Factory {
    public partial class FactoryFrm {

        #region 1. 3D渲染環境與資源的初始化
        public void Initialization3DEnvironment() {

            // The grid uses a fixed step of 1000 units instead of an automatic one, while its size
            // still follows the scene.
            viewportLayout1.Grid.AutoStep = false;
            viewportLayout1.Grid.Step = 1000;
            viewportLayout1.Grid.AutoSize = true;

            // The box runs from -5000 to 5000 on every axis; because OverrideSceneExtents is set
            // below, this fixed box rather than the entities' extents is treated as the scene
            // extents.
            viewportLayout1.BoundingBox.Min = new devDept.Geometry.Point3D( -5000 ,- 5000 ,- 5000 );
            viewportLayout1.BoundingBox.Max = new devDept.Geometry.Point3D( 5000 , 5000 , 5000 );

            Setup_WeldLight();

            //Rendered parameters

            viewportLayout1.AnimateCamera = true;
            viewportLayout1.AnimateCameraDuration = 2000;
            viewportLayout1.BoundingBox.OverrideSceneExtents = true;

            viewportLayout1.DisplayMode = displayType.Shaded;
            viewportLayout1.Rendered.ShadowMode = shadowType.None;
            viewportLayout1.Rendered.SilhouettesDrawingMode = silhouettesDrawingType.None;

            viewportLayout1.SelectionColor = Color.Blue;

            // Picking selects only the visible entity under the cursor, dynamically as the mouse
            // moves.
            viewportLayout1.ActionMode = actionType.SelectVisibleByPickDynamic;

            viewportLayout1.ObjectManipulator.ShowOriginalWhileEditing = false;

            viewportLayout1.CompileUserInterfaceElements();
            viewportLayout1.Camera.ProjectionMode = projectionType.Perspective;
            viewportLayout1.ShowFps = true;
            // Starts the viewport animation timer with a 5 ms interval, which drives animated
            // entities such as those added by TestAnimation.
            viewportLayout1.StartAnimation(5);
            viewportLayout1.Entities.Regen();
            viewportLayout1.ZoomFit();
            

            viewportLayout1.Invalidate();
            viewportLayout1._InitializeFinished = true;
            // These classes reach the viewport through these static fields, so they only see it
            // once this method has run.
            Agv_Path_System._vp = viewportLayout1;
            PNF_Path_System._vp = viewportLayout1;
            ER_Solid.ER_Solid._vp = viewportLayout1;
        }


        
        public void Initialization3DResource() {
            // The same pattern repeats for each of the 13 helpers: create it on the viewport,
            // reset its static _CoorNum to 0, then call Create.
            _Coor = new Coordinate.Coordinate(viewportLayout1);
            Coordinate.Coordinate._CoorNum = 0;
            _Coor.Create();

            _ArrowLine = new Coordinate.ArrowLine(viewportLayout1);
            Coordinate.ArrowLine._CoorNum = 0;
            _ArrowLine.Create();


            _FrameCoor = new Coordinate.FrameCoordinate(viewportLayout1);
            Coordinate.FrameCoordinate._CoorNum = 0;
            _FrameCoor.Create();



            _Stack_Coor = new Coordinate.Stack_Coor(viewportLayout1);
            Coordinate.Stack_Coor._CoorNum = 0;
            _Stack_Coor.Create();

            _Labor_Coor = new Coordinate.Labor_Coor(viewportLayout1);
            Coordinate.Labor_Coor._CoorNum = 0;
            _Labor_Coor.Create();

            _User_ReferCoor = new Coordinate.User_RefPlanar(viewportLayout1);
            Coordinate.User_RefPlanar._CoorNum = 0;         
            _User_ReferCoor.Create();




            _TrackPt_Coor = new Coordinate.TrackPt_Coor(viewportLayout1);
            Coordinate.TrackPt_Coor._CoorNum = 0;
            _TrackPt_Coor.Create();

            _Z_Vector = new Coordinate.Z_Vector(viewportLayout1);
            Coordinate.Z_Vector._CoorNum = 0;
            _Z_Vector.Create();


            _Compass_Coor = new Coordinate.Compass_Coor(viewportLayout1);
            Coordinate.Compass_Coor._CoorNum = 0;
            _Compass_Coor.Create();

            _TrackPt_PromptCoor = new Coordinate.TrackPt_PromptCoor(viewportLayout1);
            Coordinate.TrackPt_PromptCoor._CoorNum = 0;
            _TrackPt_PromptCoor.Create();

            
            _MotionPair_Fixed = new Coordinate.MotionPair_Fixed(viewportLayout1);
            Coordinate.MotionPair_Fixed._CoorNum = 0;
            _MotionPair_Fixed.Create();

            _MotionPair_Linear = new Coordinate.MotionPair_Linear(viewportLayout1);
            Coordinate.MotionPair_Linear._CoorNum = 0;
            _MotionPair_Linear.Create();

            _MotionPair_Rotate = new Coordinate.MotionPair_Rotate(viewportLayout1);
            Coordinate.MotionPair_Rotate._CoorNum = 0;
            _MotionPair_Rotate.Create();




            // The forecast reference is added to the scene but starts hidden.
            _TrackPt_Forecast = new BlockReference(new Identity(), "Forecast_Entity");
            viewportLayout1.Entities.Add(_TrackPt_Forecast);
            _TrackPt_Forecast.Visible = false;



            // This reference is added, the view is invalidated, and the reference is then removed,
            // so it is not left in the scene when the method ends.
            BlockReference _SpotArrow_Coor = new BlockReference(new Identity(), "SpotArrow_Coor");
            viewportLayout1.Entities.Add(_SpotArrow_Coor);
            viewportLayout1.Invalidate();

            viewportLayout1.Entities.Remove(_SpotArrow_Coor);

            // Three references share the block "Compass_CoorOnly"; they are reached by index 0 to
            // 2 of _ListCompass_Coor and all start hidden.
            BlockReference _Compass_Coor01 = new BlockReference(new Identity(), "Compass_CoorOnly");
            BlockReference _Compass_Coor02 = new BlockReference(new Identity(), "Compass_CoorOnly");
            BlockReference _Compass_Coor03 = new BlockReference(new Identity(), "Compass_CoorOnly");
            _ListCompass_Coor.Add(_Compass_Coor01);
            _ListCompass_Coor.Add(_Compass_Coor02);
            _ListCompass_Coor.Add(_Compass_Coor03);
            viewportLayout1.Entities.AddRange(_ListCompass_Coor);

            _ListCompass_Coor[0].Visible = false;
            _ListCompass_Coor[1].Visible = false;
            _ListCompass_Coor[2].Visible = false;


            // A 100 x 20 horizontal bar and a 20 x 100 vertical bar, both centred on the origin,
            // are united into a plus shape; the first region of the union is kept and turned 45
            // degrees about Z into an X shape.
            Region rect01 = new RectangularRegion(-50 , -10 , 100 , 20);
            Region rect02 = new RectangularRegion(-10 , -50 , 20 , 100);

            Region[] regionArray = devDept.Eyeshot.Entities.Region.Union(rect01 , rect02);

            Region CartesianRegion = regionArray[0];

            CartesianRegion.Rotate(Math.PI / 4, Vector3D.AxisZ);
            // byParent lets the block reference that shows this region decide its colour.
            CartesianRegion.ColorMethod = colorMethodType.byParent;

            Block _CartesianBlock = new Block();
            _CartesianBlock.Entities.Add(CartesianRegion);
            viewportLayout1.Blocks.Add("CartesianBlock", _CartesianBlock);


            //Preview Manipulator

            Mesh geSphere = Mesh.CreateSphere(0.1, 10, 50, Mesh.natureType.RichSmooth);

            // The sphere has radius 0.1; it is wrapped in ZoomInvariantMeshMain and given the
            // viewport before being placed in the "ManipulatorViewModel" block.
            ZoomInvariantMeshMain brSphere = new ZoomInvariantMeshMain(geSphere);
            brSphere.ViewLayout = viewportLayout1;
            Block bbSphere = new Block(Point3D.Origin);
            bbSphere.Entities.Add(brSphere);


            viewportLayout1.Blocks.Add("ManipulatorViewModel", bbSphere);
            _brManipulator = new BlockReference(new Identity(), "ManipulatorViewModel");
            // EntityData carries the block name so code that walks the entities can recognise this
            // reference by its tag.
            _brManipulator.EntityData = "ManipulatorViewModel";
            viewportLayout1.Entities.Add(_brManipulator);
            

            

            //CADLayer 

            Block bbGraphicsBaseEntity = new Block(Point3D.Origin);

            // An empty block at the origin whose reference is placed on the _CADLayer layer
            // instead of the default layer.
            viewportLayout1.Blocks.Add("HandleLayoutSceneModel", bbGraphicsBaseEntity);
            _brLayout_Dwg = new BlockReference(new Identity(), "HandleLayoutSceneModel");
            viewportLayout1.Entities.Add(_brLayout_Dwg , _CADLayer);


            viewportLayout1.ObjectManipulator.MouseDrag += new devDept.Eyeshot.ObjectManipulator.ObjectManipulatorEventHandler(OnObjectManipulatorMouseDrag);


            // _PreviewBlock is kept as a field so entities can be added to it later; they are
            // displayed through the _DmtFileBr reference added here.
            _PreviewBlock = new Block();
            viewportLayout1.Blocks.Add("PreviewBlock", _PreviewBlock);
            _DmtFileBr = new BlockReference(new Identity(), "PreviewBlock");
            viewportLayout1.Entities.Add(_DmtFileBr);


            //Initial Machine DI & RI list;

            for ( int i = 0; i < 100; i++) {
                // Each pass makes one digital input, digital output, analog input and analog
                // output named "Machine" with index i, so each of the four lists gains 100 entries
                // numbered 0 to 99.
                CMachine_part.DIO q01 = new CMachine_part.DIO("Machine" , CMachine_part.IO.IO_In_Out.Input , i );
                CMachine_part.DIO q02 = new CMachine_part.DIO("Machine", CMachine_part.IO.IO_In_Out.Output , i );

                CMachine_part.AIO AI01 = new CMachine_part.AIO("Machine", CMachine_part.IO.IO_In_Out.Input, i);
                CMachine_part.AIO AI02 = new CMachine_part.AIO("Machine", CMachine_part.IO.IO_In_Out.Output, i);

                _DIoInputList.Add(q01);
                _DIoOutputList.Add(q02);
                _AIoInputList.Add(AI01);
                _AIoOutputList.Add(AI02);

            }


            CreateMaterialList();


            viewportLayout1.Entities.AddRange(_toolPath);
            WeldingSeamMesh.LoadDefault_ProcessData();


            // Convert.ToInt32 throws if the appearance setting does not hold integer text.
            int userDefinedSmallSize = Convert.ToInt32(AppearancePage_HideSmallSize.EditValue.ToString());
            viewportLayout1.SmallSize = userDefinedSmallSize;

            //Initial 2D & 3D environment sync;
            Eyeshot_Synchronization();


            PrepareLayers();


        }

        /// <summary>
        /// Searches the entities of the block being edited when a block reference is current,
        /// otherwise the top-level entities. It returns the first selected entity in list order and
        /// counts every selected one; with three selected it returns the earliest and sets
        /// countSelected to 3. With none selected it returns the current block reference, which is
        /// null at top level.
        /// </summary>
        private Entity GetSelectedEntity( out int countSelected)
        {
            IList<Entity> parentEntityList = viewportLayout1.Entities;

            BlockReference parentBlockRef = viewportLayout1.Entities.CurrentBlockReference;

            if (parentBlockRef != null)
            {
                var block = viewportLayout1.Blocks[parentBlockRef.BlockName];
                parentEntityList = block.Entities;
            }

            countSelected = 0;

            Entity selectedItem = parentBlockRef;

            foreach (Entity ent in parentEntityList)
            {
                if (ent.Selected)
                {
                    if (countSelected == 0)
                    {
                        selectedItem = ent;
                    }
                    countSelected++;
                }
            }
            return selectedItem;
        }

        public void CreateMaterialList() {
            // The viewport table is cleared first, so every call rebuilds it from the built-in
            // materials and then the files on disk.
            viewportLayout1.Materials.Clear();
            Dictionary<string, Material> materials = new Dictionary<string, Material>();
            Material cmat = new Material(DataSet.GetCherry());
            materials.Add("CherryTextureMatBuiltin", cmat);
            cmat = new Material(DataSet.GetBricks());
            materials.Add("BricksTextureMapMatBuiltin", cmat);
            cmat = new Material(DataSet.GetMaple());
            materials.Add("MapleTextureMapMatBuiltin", cmat);
            cmat = new Material(DataSet.GetFloorColorMap());
            materials.Add("FloorMaterialMapMatBuiltin", cmat);
            cmat = new Material(DataSet.GetWenge());
            materials.Add("WengeTextureMapMatBuiltin", cmat);
            cmat = new Material(DataSet.GetMarble());
            materials.Add("MarbleTextureMapMatBuiltin", cmat);
            // Chrome and gold have their Environment value set before being stored, 0.7 and 0.05
            // respectively.
            cmat = Material.Chrome;
            cmat.Environment = 0.7f;
            materials.Add("ChromeMatBuiltin", cmat);
            cmat = Material.Emerald;
            materials.Add("EmeraldMatBuiltin", cmat);
            cmat = Material.Gold;
            cmat.Environment = 0.05f;
            materials.Add("GoldMatBuiltin", cmat);

            cmat = new Material(DataSet.GetStrips());
            // Texture materials use a white diffuse with alpha 254.
            cmat.Diffuse = Color.FromArgb(254, Color.White);
            materials.Add("StripsTextureMapMatBuiltin", cmat);

            // The built-in entries are collected in the local dictionary first, so user files
            // below are checked against them.
            foreach (string key in materials.Keys)
            {
                viewportLayout1.Materials.Add(key, materials[key]);
            }



            //3. From File system;
            string usermatpath = Application.StartupPath + "/UserLibrary/Materials/";

            DirectoryInfo folder = new DirectoryInfo(usermatpath);



            // Without a UserLibrary/Materials folder only the built-in materials are there.
            foreach (FileInfo file in folder.Exists ? folder.GetFiles() : new FileInfo[0])
            {
                try
                {
                    // The material name is the file name up to its first dot, so "steel.v2.png"
                    // becomes "steel". Dictionary.Add throws on a name already present, including
                    // a built-in key, and Image.FromFile throws on a file that is not a readable
                    // image; either way the catch shows the message in a dialog and the loop moves
                    // on to the next file.
                    string oriMatName = file.Name.Split('.')[0];
                    cmat = new Material(System.Drawing.Image.FromFile(file.FullName));
                    cmat.Diffuse = Color.FromArgb(254, Color.White);
                    materials.Add(oriMatName, cmat);

                    if (!(viewportLayout1.Materials.ContainsKey(oriMatName)))
                    {


                        viewportLayout1.Materials.Add(oriMatName, cmat);
                    }
                }
                catch (Exception ex)
                {
                    var dialog = new AreYouSureFrm(true);
                    dialog.Content = ex.Message;
                    dialog.ShowDialog();
                }
            }

        }

        #endregion


        #region 1.5 3DScene Asset Generator
        /// <summary>
        /// Builds four demo blocks and adds an animated instance of each: one Rotating, one
        /// Oscillating and two Translating. Each block is added to the Blocks dictionary before the
        /// instance that names it.
        /// </summary>
        public void TestAnimation()
        {
            Block bPlotter = new Block();
            // A six-vertex open polyline drawn in blue with line weight 1.5.
            LinearPath lpPlot = new LinearPath(6);
            lpPlot.Vertices[0] = new Point3D(0, -50, 0);
            lpPlot.Vertices[1] = new Point3D(0, -20, 0);
            lpPlot.Vertices[2] = new Point3D(50, -20, 0);
            lpPlot.Vertices[3] = new Point3D(50, 20, 0);
            lpPlot.Vertices[4] = new Point3D(0, 20, 0);
            lpPlot.Vertices[5] = new Point3D(0, 50, 0);
            lpPlot.ColorMethod = colorMethodType.byEntity;
            lpPlot.Color = Color.Blue;
            lpPlot.LineWeightMethod = colorMethodType.byEntity;
            lpPlot.LineWeight = 1.5f;
            bPlotter.Entities.Add(lpPlot);
            viewportLayout1.Blocks.Add("Plotter", bPlotter);
            viewportLayout1.Entities.Add(new Rotating("Plotter"));


            // Create a block for the Oscillating entity.
            Block bGossip = new Block();

            // A plane is required to create the XZ profile.
            Plane pl = new Plane(Point3D.Origin, Vector3D.AxisX, Vector3D.AxisZ);

            // The plane's axes are X and Z, so a 2D point (u, v) lands at (u, 0, v) in the XZ
            // plane.
            bGossip.Entities.Add(new Circle(pl, Point2D.Origin, 8));
            bGossip.Entities.Add(new Circle(pl, Point2D.Origin, 6));
            bGossip.Entities.Add(new Circle(pl, new Point2D(120, 0), 15));
            bGossip.Entities.Add(new Circle(pl, new Point2D(120, 0), 10));
            // The two lines at v = 4 and v = -4 start on the radius-8 circle, since sqrt(8² - 4²)
            // = 6.928, and end on the radius-15 circle at 120, since 120 - sqrt(15² - 4²) =
            // 105.543.
            bGossip.Entities.Add(new Line(pl, new Point2D(6.928, 4), new Point2D(105.543, 4)));
            bGossip.Entities.Add(new Line(pl, new Point2D(6.928, -4), new Point2D(105.543, -4)));

            // Center marks of the circles.
            bGossip.Entities.Add(new Line(pl, new Point2D(-2, 0), new Point2D(2, 0)));
            bGossip.Entities.Add(new Line(pl, new Point2D(0, -2), new Point2D(0, 2)));
            bGossip.Entities.Add(new Line(pl, new Point2D(117, 0), new Point2D(123, 0)));
            bGossip.Entities.Add(new Line(pl, new Point2D(120, -3), new Point2D(120, 3)));

            foreach (Entity ent in bGossip.Entities)
            {
                ent.ColorMethod = colorMethodType.byEntity;
                ent.LineTypeMethod = colorMethodType.byEntity;
                ent.Color = Color.Red;
            }

            // Add the new block to the blocks dictionary and then to the scene by adding its instance.
            viewportLayout1.Blocks.Add("Gossip", bGossip);
            viewportLayout1.Entities.Add(new Oscillating("Gossip"));

            // Create a block for the Translating entity.
            Block bWhip = new Block();
            // A 60-unit vertical line from y = 30 to y = -30.
            Line liWhip = new Line(0, 30, 0, -30);
            liWhip.ColorMethod = colorMethodType.byEntity;
            liWhip.Color = Color.Black;
            bWhip.Entities.Add(liWhip);

            // Add the block and then the instance to the scene.
            viewportLayout1.Blocks.Add("Whip", bWhip);
            viewportLayout1.Entities.Add(new Translating("Whip"));



            // Create a block for the second instance of Translating with a mesh entity contained in it.

            Block bOrca = new Block();
            // Create a mesh by reading STL file streamed from a resource
            ReadSTL readerM = new ReadSTL(DataSet.GetStream("Orca.stl"));
            // DoWork runs the reader before returning, and the cast throws if the first entity
            // read is not a Mesh.
            viewportLayout1.DoWork(readerM);
            Mesh orcaMesh = (Mesh)readerM.Entities[0];
            orcaMesh.EdgeStyle = Mesh.edgeStyleType.Sharp;
            orcaMesh.ColorMethod = colorMethodType.byEntity;
            orcaMesh.Color = Color.DarkGray;
            bOrca.Entities.Add(orcaMesh);
            // Add the block and then the instance to the scene.
            viewportLayout1.Blocks.Add("Orca", bOrca);
            viewportLayout1.Entities.Add(new Translating("Orca"));


        }
        /// <summary>
        /// The reference is inserted at index 0 of the scene entities. Its tree node name and tag
        /// index are its position in _List_UserCoor, so the first one added is "UseCoor-0"; image
        /// index 35 is used for both images.
        /// </summary>
        public void Add_UserCoordinate(BlockReference usercoor) {
            _List_UserCoor.Add(usercoor);


            viewportLayout1.Entities.Add(usercoor , 0);

            

            TreeNode newNode = new TreeNode("UseCoor-" + (_List_UserCoor.Count - 1).ToString(), 35, 35);

            newNode.Tag = new TreenodeTag("UseCoor-" + (_List_UserCoor.Count - 1).ToString(), _List_UserCoor.Count - 1, usercoor, newNode.ImageIndex);

            _UserCoorRootNode.Nodes.Add(newNode);
            

        }

        /// <summary>
        /// Removal, the scene update and the clearing of _Current_UserCoor happen only for a
        /// reference in the list, but the tree is rebuilt in every case.
        /// </summary>
        public void Remove_UserCoordinate(BlockReference usercoor) {
            if ( _List_UserCoor.Contains(usercoor) ) {
                _List_UserCoor.Remove(usercoor);

                viewportLayout1.Entities.Remove(usercoor);


                _Current_UserCoor = null;
            }


            // Rebuilding renumbers the nodes from zero, so removing the second of three leaves
            // "UseCoor-0" and "UseCoor-1", matching list positions again.
            _UserCoorRootNode.Nodes.Clear();

            int i = 0;
            foreach ( var br in _List_UserCoor) {

                TreeNode newNode = new TreeNode("UseCoor-" + i.ToString(), 35, 35);

                newNode.Tag = new TreenodeTag("UseCoor-" + i.ToString(), i, br, newNode.ImageIndex);

                _UserCoorRootNode.Nodes.Add(newNode);

                i++;

            }
        }
        #endregion


        #region 2. 與物件互動，包括滑鼠點選、鍵盤事件等
        private void viewportLayout1_WorkCompleted(object sender, WorkCompletedEventArgs e)
        {
            // Only finished ReadSTEP work is added to the scene here; other work unit types are
            // ignored.
            if (e.WorkUnit is ReadSTEP)
            {
                ReadSTEP reader = (ReadSTEP)e.WorkUnit;
                reader.AddToScene(viewportLayout1, false);
            }
        }



        /// <summary>
        /// Scans every piece in gRoboxFram._CPieceDictionary and takes the world transformation of
        /// one whose bound list contains userCoor; if several match, the last one scanned wins.
        /// With no match it stays identity, so the result equals the coordinate's own
        /// transformation.
        /// </summary>
        public Transformation Calculate_UserCoor_WorldTrans( BlockReference userCoor) {

            Transformation wTrans = new Identity();

            foreach ( var obj in gRoboxFram._CPieceDictionary.Values ) {
                if ( obj._ListBoundedWorldBlockReference.Contains(userCoor)) {
                    wTrans = obj.Get_WorldTransformation();
                }
            }

            Transformation temp = new Transformation();

            // The piece transformation is applied after the coordinate's local one, and only the
            // product matrix is copied into a new Transformation.
            temp.Matrix = (wTrans * userCoor.Transformation).Matrix;

            return temp;
        }

        #endregion


    }
}
