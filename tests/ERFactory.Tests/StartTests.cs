/*
 * Starts the main window the way the program does and checks what it builds: with an empty path,
 * with the path of a saved project, with a path that does not exist, and with the materials folder
 * moved away. Start is the shared entry that the other test classes call too; it retires the
 * window of the test before, then creates a new one, so FactoryFrm.gRoboxFram always points at the
 * newest window. Each test runs its body through UiThread.Run and hides its window at the end
 * instead of closing it, leaving the next Start to dispose it.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Job P1: the program starts, with no argument, a project path or a missing path.</summary>
    public class StartTests
    {
        /// <summary>
        /// Grows by one window for each Start after the first and is never cleared during the run.
        /// </summary>
        static readonly System.Collections.Generic.List<FactoryFrm> _Earlier = new System.Collections.Generic.List<FactoryFrm>();

        /// <summary>What Program.Main does with the joined arguments, then the form's Load.</summary>
        internal static FactoryFrm Start(string filePath)
        {
            // The window of the test before stops its timers, which would act on this one. It is
            // kept, with its fonts and images: Mono's drawing library is not safe when the finalizer
            // frees them on its thread while this one draws (the run aborted natively).
            if (FactoryFrm.gRoboxFram != null) _Earlier.Add(FactoryFrm.gRoboxFram);
            // Dispose comes only after the window is added to the list, so the list still
            // references it. The null-conditional call covers the first Start, when no window
            // exists yet.
            FactoryFrm.gRoboxFram?.Dispose();
            // The constructor makes the new window the global gRoboxFram, as the first test
            // asserts.
            FactoryFrm wf = new FactoryFrm();
            // The path must be set before Show, because Show raises Load, which reads it. An empty
            // string starts with no project and an empty world.
            wf._FilePath = filePath;
            wf.Show();
            // Pump runs the messages queued by Show and Load before the caller inspects the
            // window.
            UiThread.Pump();
            return wf;
        }

        [Fact]
        public void Start_without_argument_sets_up_the_main_window()
        {
            UiThread.Run(() =>
            {
                // Built directly, without Start, so the ribbon can be checked before Show runs
                // Load.
                FactoryFrm wf = new FactoryFrm();
                Assert.Same(wf, FactoryFrm.gRoboxFram);
                // The ribbon pages exist right after construction, in this order.
                Assert.Equal(new[] { "ribbonPage_File", "ribbonPage_Scene", "ribbonPage_Motion", "ribbonPage_Logistics",
                    "ribbonPage_CADCAM", "ribbonPage_View", "ribbonPage_Help", "ribbonPage_Addins" },
                    wf.ribbon.Pages.Cast<DevExpress.XtraBars.Ribbon.RibbonPage>().Select(p => p.Name));

                wf._FilePath = "";
                wf.Show();
                UiThread.Pump();

                // The tree is only filled during Load, which is why Show and Pump come first.
                TreeNode world = Assert.Single(wf.treeView_World.Nodes.Cast<TreeNode>());
                Assert.Equal("World", ((TreenodeTag)world.Tag)._Name);
                Assert.Equal(new[] { "Machines", "UserCoors", "Tags", "Pieces", "Conveyors", "AGV", "Buffers",
                    "Accessories", "Fences", "PNF Systems", "Lights", "Pictures" },
                    world.Nodes.Cast<TreeNode>().Select(n => n.Name));

                // Skip(1) passes over the viewport's first layer. The three that follow are
                // created at load.
                Assert.Equal(new[] { "CAD", "CAM", "_Diamension" }, wf.viewportLayout1.Layers.Skip(1).Select(l => l.Name));
                foreach (string block in new[] { "Tag", "ArrowLine", "FrameCoordinate", "Stack_Coor", "Labor_Coor",
                    "UserCoord", "RoboX_Tracking_Pt", "Z_Vector", "Compass_CoorOnly", "Forecast_Entity", "SpotArrow_Coor",
                    "CartesianBlock", "ManipulatorViewModel", "HandleLayoutSceneModel", "PreviewBlock" })
                {
                    // The block name is passed as the message, so a failure names the missing
                    // block.
                    Assert.True(wf.viewportLayout1.Blocks.ContainsKey(block), block);
                }
                Assert.True(wf.Visible);
                wf.Hide();
            });
        }
    
        [Fact]
        public void Start_with_a_project_path_opens_that_project()
        {
            // The file goes to the temp folder, where the first window writes it and the second
            // opens it.
            string path = Path.Combine(Path.GetTempPath(), "er_factory_start.vr");
            UiThread.Run(() =>
            {
                FactoryFrm first = Start("");
                first.VR_Note.TEXT = "welding cell";
                first.Add_UserCoordinate(new Translation(100, 200, 300));
                // The first window saves a project with a note and one user frame, and is hidden
                // so that the second Start can replace it.
                first.Save_Project(path);
                first.Hide();

                FactoryFrm wf = Start(path);
                // The project box takes the file's name, under which Save writes it to Project/.
                Assert.Equal("er_factory_start.vr", wf.Current_ProjectBarItem.EditValue);
                // Deleting the file first means the existence check only passes if this Save click
                // wrote it. It is deleted again afterward so no file is left behind.
                string saved = Application.StartupPath + "/Project/er_factory_start.vr";
                File.Delete(saved);
                SceneObjectTests.Click(wf.Save);
                Assert.True(File.Exists(saved));
                File.Delete(saved);
                Assert.Equal("welding cell", wf.VR_Note.TEXT);
                // The user frame comes back at (100, 200, 300), and its node is named from index
                // zero.
                BlockReference userCoor = Assert.Single(wf._List_UserCoor);
                Assert.Equal(new Point3D(100, 200, 300), userCoor.Transformation * Point3D.Origin);
                Assert.Equal("UserCoord0", Assert.Single(wf._UserCoorRootNode.Nodes.Cast<TreeNode>()).Text);
                wf.Hide();
            });
        }

        [Fact]
        public void Start_with_a_missing_project_path_opens_an_empty_world()
        {
            // The folder in this path does not exist, so the project cannot load.
            string path = Path.Combine(Path.GetTempPath(), "no such folder", "missing.vr");
            UiThread.Run(() =>
            {
                FactoryFrm wf = Start(path);
                Assert.True(wf.Visible);
                Assert.Equal("missing.vr", wf.Current_ProjectBarItem.EditValue);
                // The window still opens and shows the file name, but the load is flagged as
                // failed and the world stays empty.
                Assert.False(wf._bProjectSuccessful);
                Assert.Empty(wf._List_UserCoor);
                Assert.Empty(wf._CMachineDictionary);
                wf.Hide();
            });
            // The progress window of the load's own thread closes by itself.
            Thread.Sleep(500);
            Assert.Empty(Application.OpenForms.OfType<ProgressFrm>());
        }

        [Fact]
        public void Start_without_the_materials_folder_keeps_the_built_in_materials()
        {
            string folder = Application.StartupPath + "/UserLibrary/Materials";
            // The folder is moved before the try block, so if the move itself throws there is
            // nothing to restore. The finally block puts it back even when an assertion fails, so
            // later tests still find it.
            Directory.Move(folder, folder + ".away");
            try
            {
                UiThread.Run(() =>
                {
                    FactoryFrm wf = Start("");
                    // A built-in material and the three standard layers are still present without
                    // the folder.
                    Assert.True(wf.viewportLayout1.Materials.ContainsKey("ChromeMatBuiltin"));
                    Assert.Equal(new[] { "CAD", "CAM", "_Diamension" }, wf.viewportLayout1.Layers.Skip(1).Select(l => l.Name));
                    wf.Hide();
                });
            }
            finally
            {
                Directory.Move(folder + ".away", folder);
            }
        }
    }
}
