/*
 * Drives the main factory form through its project jobs: closing, opening, importing, saving,
 * clearing, export notices, empty menu items, and undo and redo. Each test runs on the UI thread
 * via UiThread.Run. Private menu handlers are called by reflection through Click. Modal dialogs
 * are answered by callbacks from ViewTests.Answer, and each callback is always set up before the
 * call that shows its dialog. Cell builds and saves a populated world into Folder, and PickCell
 * then opens the project browser on it and clicks that file's tile.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CMachine_part;
using Command_Project.Command;
using devDept.Geometry;
using DevExpress.XtraBars;
using ER_Factory;
using UIControl;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Jobs P2-P8: close, open, import, save, clear, export notices, undo and redo.</summary>
    public class ProjectTests
    {
        /// <summary>
        /// Shared by Cell, PickCell and the old-edition test, so every file saved here shows up as
        /// a tile in the browser; each Cell call overwrites the same cell.6.
        /// </summary>
        static readonly string Folder = Application.StartupPath + "/Path/VirtualReality/";

        /// <summary>Raises the handler that the designer wires to the named item (sender and args unused).</summary>
        static void Click(FactoryFrm wf, string handler)
        {
            // GetMethod gives null for a misspelt handler name, so Invoke then throws a
            // NullReferenceException; handlers reached this way must not read their null sender or
            // args.
            typeof(FactoryFrm).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(wf, new object[] { null, null });
        }

        /// <summary>Clicks the button with the given text in the window.</summary>
        static void Press(Control form, string text)
        {
            // First throws InvalidOperationException when no visible button has this text; the
            // Visible filter skips hidden buttons that share a caption.
            form.Controls.OfType<Button>().First(b => b.Text == text && b.Visible).PerformClick();
        }

        /// <summary>Types the path into the file dialog's name box and presses Save (or Cancel for null).</summary>
        static void AnswerFileDialog(string path)
        {
            ViewTests.Answer<Form>(d =>
            {
                // The dialog's name box is picked as its only editable combo box; with a null path
                // the box is left alone and Cancel is pressed.
                if (path != null) d.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                Press(d, path == null ? "Cancel" : "Save");
            });
        }

        /// <summary>A world with a note, a user coordinate at (100, 200, 300), a box Geo1, KanBan1, AGV_Path1 with AGV1, Light1 and Piece1, saved as cell.6 in the browser's folder.</summary>
        static FactoryFrm Cell()
        {
            // Started with an empty path, unlike the flow test, which passes a file so that Start
            // opens it.
            FactoryFrm wf = StartTests.Start("");
            wf.VR_Note.TEXT = "welding cell";
            new AddUserCoorCommand(wf, new Translation(100, 200, 300));
            wf.SDK_Create_GeometryPrimitive(Color.Red, 1, 100, 200, 300, 0, 0, 0, 0, 0, 0, 0, 0);
            wf.Add_KanBan(new KanBan_Project.KanBan("KanBan1", "Line 1", new System.Collections.Generic.List<string>(), 400, 300, ""), new Identity());
            new AGV_Project.AGVFrm(wf.viewportLayout1).New_AGV(new AGV_Project.Agv_Path_Frm(wf.viewportLayout1).New_AGV_Path_System());
            new Light_Project.DrawLightFrm(wf.viewportLayout1, wf._LightsRootNode).New_Light();
            wf.InsertPiece(new Part.CPiece("Piece1", wf.viewportLayout1), null);
            // Saved last, so the file holds every item added above.
            wf.Save_Project(Folder + "cell.6");
            return wf;
        }

        /// <summary>Opens the project browser with the handler and clicks the tile of cell.6 (or the named file).</summary>
        static void PickCell(FactoryFrm wf, string handler, string file = "cell.6", string note = "welding cell")
        {
            ViewTests.Answer<VR_Explore>(d =>
            {
                // First throws if the browser did not list the file, which fails the test before
                // any click.
                UI_VRFile tile = d.Controls[0].Controls.OfType<UI_VRFile>().First(t => t._fileName == file);
                Assert.Contains(note, tile._note);
                Assert.NotNull(tile.PictureBox.Image);
                // OnClick is protected, so reflection raises the tile's Click as a user click
                // would.
                typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { EventArgs.Empty });
            });
            // The handler shows the browser, which the answer set up above then handles.
            Click(wf, handler);
        }

        [Fact]
        public void Close_asks_and_Cancel_keeps_the_program()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewTests.Answer<AreYouSureFrm>(d => { Assert.Contains("Are you sure to close?", d.Content); Press(d, "Cancel"); });
                // Close goes through the confirmation, and Cancel leaves the form alive and shown;
                // the test ends with Hide because Close would ask again with no answer set up.
                wf.Close();
                Assert.False(wf.IsDisposed);
                Assert.True(wf.Visible);
                wf.Hide();
            });
        }

        [Fact]
        public void Open_replaces_the_world_with_the_picked_project()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Cell();
                // The blue primitive and the cleared note change the world after the save, so the
                // checks below show the opened file replaced them: only Geo1 remains, and the note
                // comes back.
                wf.SDK_Create_GeometryPrimitive(Color.Blue, 4, 0, 0, 0, 0, 0, 0, 0, 0, 50, 0, 0);
                wf.VR_Note.TEXT = "";
                PickCell(wf, "Open_ItemClick");
                Assert.Equal("cell.6", wf.Current_ProjectBarItem.EditValue);
                Assert.Equal("welding cell", wf.VR_Note.TEXT);
                Assert.NotEqual("", wf.VR_Time.TEXT);
                Assert.Equal(new[] { "Geo1" }, wf._GeomPrimitiveDictionary.Keys);
                // The transformation applied to the origin gives the user coordinate's
                // translation, (100, 200, 300), as Cell set it.
                Assert.Equal(new Point3D(100, 200, 300), Assert.Single(wf._List_UserCoor).Transformation * Point3D.Origin);
                // The blue primitive of the world before can't be undone in the opened one.
                Assert.Empty(wf._CommandArray._ListCommand);
                Assert.False(wf.Undo.Enabled);
                wf.Hide();
            });
        }

        [Fact]
        public void Import_merges_the_picked_project_and_renames_clashing_names()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Cell();
                // The user coordinate bound to Piece1, as a drop of its node on the piece binds it.
                Part.CPiece piece1 = wf._CPieceDictionary["Piece1"];
                // The binding is made on both the block reference and the id list, then saved
                // again so cell.6 carries it into the import.
                piece1.BoundBlockRefrence_FromWorld(wf._List_UserCoor[0]);
                piece1._ListBounded_UserCoorId.Add(0);
                wf.Save_Project(Folder + "cell.6");
                PickCell(wf, "Import_Vr_ItemClick");
                // Imported names that clash take the next free number, so the second Geo1 becomes
                // Geo2; the same holds for every dictionary below.
                Assert.Equal(new[] { "Geo1", "Geo2" }, wf._GeomPrimitiveDictionary.Keys);
                Assert.Equal(new[] { "KanBan1", "KanBan2" }, wf._KanbanDictionary.Keys);
                Assert.Equal(new[] { "AGV_Path1", "AGV_Path2" }, wf._AGV_PathSystemDictionary.Keys);
                AGV_Project.AGV agv = wf._AGV_PathSystemDictionary["AGV_Path2"]._ListAGV.Single();
                // The imported AGV is renamed in both its name and its label.
                Assert.Equal(new[] { "AGV2", "AGV2" }, new[] { agv.NAME, agv._Label.Text });
                Assert.Equal(new[] { "Light1", "Light2" }, wf._LightDictionary.Keys);
                Assert.Equal(new[] { "Piece1", "Piece2" }, wf._CPieceDictionary.Keys);
                Assert.Equal(2, wf._List_UserCoor.Count);
                // Each piece holds its own project's coordinate, once.
                Assert.Same(wf._List_UserCoor[0], Assert.Single(piece1._ListBoundedWorldBlockReference));
                Assert.Same(wf._List_UserCoor[1], Assert.Single(wf._CPieceDictionary["Piece2"]._ListBoundedWorldBlockReference));
                // Importing keeps the current project's name and does not take the imported
                // file's.
                Assert.Equal("cell.6", wf.Current_ProjectBarItem.EditValue);
                Assert.True(wf._bProjectSuccessful);
                wf.Hide();
            });
        }

        [Fact]
        public void Save_asks_for_a_file_first_then_writes_the_project_under_its_name_and_clears_the_undo_history()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_saved.6");
            // A plain Save of a named project writes into the Project folder under the startup
            // path, not to the path given to Save As.
            string saved = Application.StartupPath + "/Project/er_factory_saved.6";
            // Both files are deleted first, so the existence checks reflect only this run.
            File.Delete(path);
            File.Delete(saved);
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.SDK_Create_GeometryPrimitive(Color.Red, 1, 100, 100, 100, 0, 0, 0, 0, 0, 0, 0, 0);
                // The project has no name yet, so Save first asks for a file; Cancel leaves
                // nothing written.
                AnswerFileDialog(null);
                Click(wf, "Save_ItemClick");
                Assert.False(File.Exists(path));

                AnswerFileDialog(path);
                Click(wf, "Save_As_ItemClick");
                Assert.True(File.Exists(path));
                Assert.Equal("er_factory_saved.6", wf.Current_ProjectBarItem.EditValue);
                // The last history entry ends with the saved-project notice.
                Assert.EndsWith("工程保存成功", (string)FactoryFrm._historyRecordDlg._HistoryList.Items.Cast<object>().Last());
                // Save As keeps the undo history, unlike the plain Save below, which empties it.
                Assert.True(wf.Undo.Enabled);

                // A path with Windows separators, as the dialog gives there, names the project too.
                wf.Save_Project(path.Replace('/', '\\'));
                Assert.Equal("er_factory_saved.6", wf.Current_ProjectBarItem.EditValue);

                Click(wf, "Save_ItemClick");
                Assert.True(File.Exists(saved));
                Assert.Empty(wf._CommandArray._ListCommand);
                Assert.False(wf.Undo.Enabled);
                wf.Hide();
            });
            // Deleted after the UI run; the temp-folder copy is left in place.
            File.Delete(saved);
        }

        [Fact]
        public void A_project_of_an_older_edition_without_a_version_number_is_listed_and_opens()
        {
            string path = Folder + "er_factory_old.6";
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.VR_Note.TEXT = "old cell";
                wf.Save_Project(path);
                // That edition wrote no version after the edition string, nor user coordinates.
                var bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                var graphs = new System.Collections.Generic.List<object>();
                // The project file is a sequence of serialized graphs, read one after another
                // until the stream ends.
                using (FileStream fs = File.OpenRead(path)) while (fs.Position < fs.Length) graphs.Add(bf.Deserialize(fs));
                // The higher index is removed first so the lower one stays valid; removing index 1
                // first would shift the graph at 18 down to 17.
                graphs.RemoveAt(18);
                graphs.RemoveAt(1);
                using (FileStream fs = File.Create(path)) foreach (object graph in graphs) bf.Serialize(fs, graph);
                wf.VR_Note.TEXT = "";
                PickCell(wf, "Open_ItemClick", "er_factory_old.6", "old cell");
                // Deleted right after opening, so it is gone even if a check fails and never
                // appears as a tile in later browser runs.
                File.Delete(path);
                Assert.True(wf._bProjectSuccessful);
                Assert.Equal("old cell", wf.VR_Note.TEXT);
                wf.Hide();
            });
        }

        [Fact]
        public void A_project_with_a_process_flow_loads_to_its_end()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_flow.6");
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                CTask task = new CTask(new CMachine("Robot1"), "Weld");
                HeadCtl head = wf._FlowFrm.AddHeadCtrl("Flow1");
                // The same task is added at positions 1 and 2; the two controls become the first
                // and second ends that Addline joins.
                head.AddTaskCtl(task, 1);
                head.AddTaskCtl(task, 2);
                head._firstTaskCtl = head._ListTaskCtl[0];
                head._secondTaskCtl = head._ListTaskCtl[1];
                head.Addline();
                wf.SDK_Create_GeometryPrimitive(Color.Red, 1, 100, 100, 100, 0, 0, 0, 0, 0, 0, 0, 0);
                wf.Save_Project(path);
                // The first form is hidden and a new one is started with the path, so the flow
                // comes back through the start-up load.
                wf.Hide();

                FactoryFrm opened = StartTests.Start(path);
                Assert.True(opened._bProjectSuccessful);
                Assert.Equal("Flow1", Assert.Single(opened._FlowFrm._ListHeadCtrl)._name);
                Assert.Single(opened._GeomPrimitiveDictionary);
                opened.Hide();
            });
        }

        [Fact]
        public void Clear_world_asks_Cancel_keeps_everything_OK_empties_it()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = Cell();
                ViewTests.Answer<AreYouSureFrm>(d => Press(d, "Cancel"));
                Click(wf, "ClearWorld_ItemClick");
                // Cancel leaves Cell's one primitive and its one user-coordinate node untouched.
                Assert.Single(wf._GeomPrimitiveDictionary);
                Assert.Single(wf._UserCoorRootNode.Nodes);

                ViewTests.Answer<AreYouSureFrm>(d => Press(d, "OK"));
                Click(wf, "ClearWorld_ItemClick");
                Assert.Empty(wf._GeomPrimitiveDictionary);
                Assert.Empty(wf._List_UserCoor);
                Assert.Empty(wf._UserCoorRootNode.Nodes);
                // After OK the project name is cleared along with the world.
                Assert.Equal("", wf.Current_ProjectBarItem.EditValue);
                wf.Hide();
            });
        }

        [Fact]
        public void Export_and_package_end_in_their_notices_and_write_nothing()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_export.exd");
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                // Each job pairs a handler with the notice it must end in.
                foreach (var job in new[] { new[] { "Menu_ExportProject_ItemClick", "The model was exported." }, new[] { "Menu_PackageProject_ItemClick", "The resources were packaged." } })
                {
                    string notice = null;
                    AnswerFileDialog(path);
                    // The notice dialog is closed directly rather than through a button, and its
                    // text is captured for the check below.
                    ViewTests.Answer<AreYouSureFrm>(d => { notice = d.Content; d.Close(); });
                    Click(wf, job[0]);
                    Assert.Equal(job[1], notice);
                }
                // Neither job wrote the chosen file.
                Assert.False(File.Exists(path));
                wf.Hide();
            });
        }

        [Fact]
        public void The_empty_items_are_wired_to_their_handlers_and_do_nothing()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                // BarItem keeps its click delegate in a private field, so reading it shows which
                // handler the designer wired.
                FieldInfo itemClick = typeof(BarItem).GetField("ItemClick", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (string name in new[] { "Menu_UpgradeProject", "ProcessPage_PLC_Connect", "ProcessPage_PLC_DisConnect",
                    "AGVPage_NewController", "MotionPage_Machine_Type", "barButton_StartCapture", "barButton_StopCapture" })
                {
                    BarItem item = (BarItem)typeof(FactoryFrm).GetField(name).GetValue(wf);
                    Delegate handler = (Delegate)itemClick.GetValue(item);
                    Assert.Equal(name + "_ItemClick", handler.Method.Name);
                    // Each handler is raised with the item as sender and null args, and must
                    // return without effect.
                    handler.DynamicInvoke(item, null);
                }
                wf.Agv_World_Home.PerformClick();
                wf.assignTask.PerformClick();
                // The two buttons left no AGV path and no project name behind.
                Assert.Empty(wf._AGV_PathSystemDictionary);
                Assert.Equal("", wf.Current_ProjectBarItem.EditValue);
                wf.Hide();
            });
        }

        [Fact]
        public void Undo_and_Redo_step_over_the_given_number_of_commands()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                Assert.False(wf.Undo.Enabled);
                wf.SDK_Create_GeometryPrimitive(Color.Red, 1, 100, 100, 100, 0, 0, 0, 0, 0, 0, 0, 0);
                wf.SDK_Create_GeometryPrimitive(Color.Red, 3, 0, 0, 0, 0, 0, 0, 20, 80, 0, 0, 0);
                // The Undo tip names the command an undo would take back next.
                Assert.Equal("Add primitive Geo2", wf.Undo.SuperTip.ToString());

                // Two steps undo both primitives at once.
                wf.barEdit_UndoNum.EditValue = 2;
                Click(wf, "Undo_ItemClick");
                Assert.Empty(wf._GeomPrimitiveDictionary);
                Assert.False(wf.Undo.Enabled);
                // After the undo, the Redo tip names Geo1, the first command to redo.
                Assert.Equal("Add primitive Geo1", wf.Redo.SuperTip.ToString());

                wf.barEdit_UndoNum.EditValue = 1;
                Click(wf, "Redo_ItemClick");
                Assert.Equal(new[] { "Geo1" }, wf._GeomPrimitiveDictionary.Keys);
                Assert.Equal("Add primitive Geo2", wf.Redo.SuperTip.ToString());
                Assert.Equal("Add primitive Geo1", wf.Undo.SuperTip.ToString());

                // Asking for five steps when only one is left redoes just that one and then
                // disables Redo.
                wf.barEdit_UndoNum.EditValue = 5;
                Click(wf, "Redo_ItemClick");
                Assert.Equal(2, wf._GeomPrimitiveDictionary.Count);
                Assert.False(wf.Redo.Enabled);

                // An undone primitive frees its name for the next one.
                wf.barEdit_UndoNum.EditValue = 1;
                Click(wf, "Undo_ItemClick");
                wf.SDK_Create_GeometryPrimitive(Color.Red, 1, 10, 10, 10, 0, 0, 0, 0, 0, 0, 0, 0);
                // Undoing Geo2 frees its name, so the new primitive takes it; the keys are sorted
                // because a dictionary's order after a removal is not guaranteed.
                Assert.Equal(new[] { "Geo1", "Geo2" }, wf._GeomPrimitiveDictionary.Keys.OrderBy(k => k));
                wf.Hide();
            });
        }
    }
}
