using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    public partial class SceneObjectTests
    {
        /// <summary>Jobs L1-L10: conveyors, buffers, AGV and PNF paths with their vehicles, through the main form.</summary>
        public class LogisticsTests
        {
            /// <summary>The window of type T that the program shows modeless, filled and closed with OK.</summary>
            static T Modeless<T>(params string[] fields) where T : Form
            {
                T f = Application.OpenForms.OfType<T>().Last();
                for (int i = 0; i < fields.Length; i += 2) Find<Control>(f, fields[i]).Text = fields[i + 1];
                Find<Button>(f, "simpleButton_OK").PerformClick();
                UiThread.Pump();
                return f;
            }

            static void Edit<T>(string name, Action<Form> act) where T : Form
            {
                Answer<T>(f =>
                {
                    Find<ListBox>(f, "listBox_Objects").SelectedItem = name;
                    f.DialogResult = DialogResult.Yes;
                });
                Answer<Form>(act);
            }

            /// <summary>A part put on a conveyor or carrier block, as a robot leaves it there.</summary>
            static Part.CPart PutPart(devDept.Eyeshot.Block block)
            {
                Part.CPart part = new Part.CPart(new Identity(), "bolt", "bolt");
                block.Entities.Add(part);
                return part;
            }

            // ---- L1-L3 conveyors ----

            [Fact]
            public void Conveyor_from_a_model_file_edited_by_double_click_cloned_cleared_and_deleted()
            {
                Run(wf =>
                {
                    string belt = MakeDmt(wf, "belt"), roller = MakeDmt(wf, "roller");
                    Answer<ConveyorProject.SelectConveyor_Frm>(DialogResult.OK);
                    Answer<ConveyorProject.ConveyorClassFrm>("simpleButton_OK", "textBox_Name", "Belt1", "textBox_Dmt", belt);
                    Call(wf, "New_Conveyor_ItemClick", null, null);
                    Answered();
                    ConveyorProject.Conveyor conveyor = wf._ConveyorDictionary["Belt1"];
                    Assert.IsType<Mesh>(wf.viewportLayout1.Blocks["Belt1.dmt"].Entities.Single());
                    Assert.Contains(conveyor._br, wf.viewportLayout1.Entities);

                    wf.treeView_World.SelectedNode = wf._ConveyorsRootNode.Nodes[0];
                    Call(wf, "treeView_World_MouseDoubleClick", null, null);
                    Assert.False(Modeless<ConveyorProject.ConveyorClassFrm>("textBox_Dmt", roller).Visible);
                    Assert.Equal(roller, conveyor._dmtfile);

                    conveyor.InsertPathpointAt(0, new Translation(10, 0, 0), ConveyorProject.Path_PointBr.PointType.Stop_Point);
                    wf._CurrentConveyor = conveyor;
                    Call(wf, "Clone_Conveyor_Click", null, null);
                    ConveyorProject.Conveyor clone = wf._ConveyorDictionary["Belt2"];
                    Assert.Equal(roller, clone._dmtfile);
                    Assert.Single(clone._PathPointsList);

                    Part.CPart part = PutPart(conveyor);
                    Call(wf, "clearPartsToolStripMenuItem_Click", null, null);
                    Assert.DoesNotContain(part, conveyor.Entities);
                    Assert.Single(conveyor._PathPointsList);

                    wf.treeView_World.SelectedNode = wf._ConveyorsRootNode.Nodes[0];
                    Call(wf, "deleteConveyor_Click", null, null);
                    Assert.Equal(new[] { "Belt2" }, wf._ConveyorDictionary.Keys);
                    Assert.False(wf.viewportLayout1.Blocks.ContainsKey("Belt1"));
                });
            }

            // ---- L4 buffers ----

            [Fact]
            public void Buffer_made_gets_parts_added_removed_cleared_then_cloned_and_deleted()
            {
                Run(wf =>
                {
                    string rack = MakeDmt(wf, "rack");
                    wf._CPartDictionary["bolt"] = new Part.CPart(new Identity(), "bolt", "bolt");
                    Answer<Buffer_Project.SelectBuffer_Frm>(DialogResult.OK);
                    Answer<Buffer_Project.BufferClassFrm>("simpleButton_OK", "textBox_Dmt", rack, "comboBox_Part", "bolt", "textBox_Offset", "0 0 50", "textBox_Count", "2");
                    Call(wf, "barButtonItem_Buffer_ItemClick", null, null);
                    Answered();
                    Buffer_Project.Buffer buffer = wf._CurrentBuffer;
                    Assert.Same(wf._BufferDictionary["Buffer1"], buffer);
                    Assert.Equal(new Point3D(0, 0, 50), buffer._ListParts[1].Transformation * Point3D.Origin);

                    Call(wf, "BarBuffer_AddPart_ItemClick", null, null);
                    Assert.Equal(new Point3D(0, 0, 100), buffer._ListParts[2].Transformation * Point3D.Origin);
                    Call(wf, "BarBuffer_RemovePart_ItemClick", null, null);
                    Assert.Equal(2, buffer._ListParts.Count);
                    Call(wf, "Buffer_ClearPart_Click", null, null);
                    Assert.Empty(buffer._ListParts);
                    Assert.Empty(buffer.Entities.OfType<Part.CPart>());
                    Call(wf, "BarBuffer_RemovePart_ItemClick", null, null);
                    Assert.Empty(buffer._ListParts);

                    Call(wf, "Clone_Buffer_Click", null, null);
                    Assert.Equal(2, wf._BufferDictionary["Buffer2"]._ListParts.Count);
                    Call(wf, "deleteBuffer_Click", null, null);
                    Assert.Equal(new[] { "Buffer2" }, wf._BufferDictionary.Keys);
                    Assert.Equal("Buffer2", wf._BuffersRootNode.Nodes.Cast<TreeNode>().Single().Text);
                });
            }
        }
    }
}
