using System.IO;
using System.Linq;
using System.Windows.Forms;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Job P1: the program starts, with no argument, a project path or a missing path.</summary>
    public class StartTests
    {
        /// <summary>What Program.Main does with the joined arguments, then the form's Load.</summary>
        internal static FactoryFrm Start(string filePath)
        {
            FactoryFrm wf = new FactoryFrm();
            wf._FilePath = filePath;
            wf.Show();
            UiThread.Pump();
            return wf;
        }

        [Fact]
        public void Start_without_argument_sets_up_the_main_window()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = new FactoryFrm();
                Assert.Same(wf, FactoryFrm.gRoboxFram);
                Assert.Equal(new[] { "ribbonPage_File", "ribbonPage_Scene", "ribbonPage_Motion", "ribbonPage_Logistics",
                    "ribbonPage_CADCAM", "ribbonPage_View", "ribbonPage_Help", "ribbonPage_Addins" },
                    wf.ribbon.Pages.Cast<DevExpress.XtraBars.Ribbon.RibbonPage>().Select(p => p.Name));

                wf._FilePath = "";
                wf.Show();
                UiThread.Pump();

                TreeNode world = Assert.Single(wf.treeView_World.Nodes.Cast<TreeNode>());
                Assert.Equal("World", ((TreenodeTag)world.Tag)._Name);
                Assert.Equal(new[] { "Machines", "UserCoors", "Tags", "Pieces", "Conveyors", "AGV", "Buffers",
                    "Accessories", "Fences", "PNF Systems", "Lights", "Pictures" },
                    world.Nodes.Cast<TreeNode>().Select(n => n.Name));

                Assert.Equal(new[] { "CAD", "CAM", "_Diamension" }, wf.viewportLayout1.Layers.Skip(1).Select(l => l.Name));
                foreach (string block in new[] { "Tag", "ArrowLine", "FrameCoordinate", "Stack_Coor", "Labor_Coor",
                    "UserCoord", "RoboX_Tracking_Pt", "Z_Vector", "Compass_CoorOnly", "Forecast_Entity", "SpotArrow_Coor",
                    "CartesianBlock", "ManipulatorViewModel", "HandleLayoutSceneModel", "PreviewBlock" })
                {
                    Assert.True(wf.viewportLayout1.Blocks.ContainsKey(block), block);
                }
                Assert.True(wf.Visible);
                wf.Hide();
            });
        }
    }
}
