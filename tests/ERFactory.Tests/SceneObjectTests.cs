using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ER_Factory;
using Xunit;
using R = System.Windows.Forms.DialogResult;

namespace ERFactory.Tests
{
    /// <summary>Jobs M1-M16: scene objects made, edited, deleted, shown, selected and moved through the main form.</summary>
    public class SceneObjectTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "er_scene_tests");
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        // ---- answering the program's windows as a user would ----

        static readonly Queue<KeyValuePair<Type, Action<Form>>> _Answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        static Timer _Timer;
        static Exception _Error;

        /// <summary>Queues an answer for the next modal window of type T: act fills it and closes it.</summary>
        static void Answer<T>(Action<T> act) where T : Form
        {
            _Answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            if (_Timer != null) return;
            _Timer = new Timer { Interval = 50, Enabled = true };
            _Timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                if (top == null || _Answers.Count == 0 || !_Answers.Peek().Key.IsInstanceOfType(top)) return;
                // Not inside Tick: a window that the answer opens needs the timer again.
                Action<Form> next = _Answers.Dequeue().Value;
                top.BeginInvoke((MethodInvoker)(() =>
                {
                    try { next(top); }
                    catch (Exception e) { _Error = _Error ?? e; top.Close(); }
                }));
            };
        }

        static void Answer<T>(R result) where T : Form => Answer<T>(f => f.DialogResult = result);

        /// <summary>Fills the named controls (name, text pairs) and presses the named button.</summary>
        static void Answer<T>(string button, params string[] fields) where T : Form
        {
            Answer<T>(f =>
            {
                for (int i = 0; i < fields.Length; i += 2) Find<Control>(f, fields[i]).Text = fields[i + 1];
                Find<Button>(f, button).PerformClick();
            });
        }

        /// <summary>Clicks the item: New in its chooser, then the fields and OK in the editor.</summary>
        static void New(object item, params string[] fields)
        {
            Answer<Form>(R.OK);
            Answer<Form>("simpleButton_OK", fields);
            Click(item);
        }

        /// <summary>Clicks the item: the object and Edit in its chooser, then the fields and OK in the editor.</summary>
        static void Edit(object item, string name, params string[] fields)
        {
            Answer<Form>(f => { Find<ListBox>(f, "listBox_Objects").SelectedItem = name; f.DialogResult = R.Yes; });
            Answer<Form>("simpleButton_OK", fields);
            Click(item);
        }

        /// <summary>As New, where the editor refuses the fields: gives its message, then Cancel.</summary>
        static string Refused(object item, params string[] fields)
        {
            string message = null;
            Answer<Form>(R.OK);
            Answer<Form>("simpleButton_OK", fields);
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            Answer<Form>(R.Cancel);
            Click(item);
            return message;
        }

        /// <summary>Checks that every queued window came and was answered.</summary>
        static void Answered()
        {
            UiThread.Pump();
            if (_Error != null) throw _Error;
            Assert.Empty(_Answers);
        }

        static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>A click on a ribbon item (its OnClick) or a menu item.</summary>
        static void Click(object item)
        {
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else typeof(DevExpress.XtraBars.BarItem).GetMethod("OnClick", Any).Invoke(item, new object[] { null });
        }

        /// <summary>Runs a member of the form that a wired event handler runs.</summary>
        static object Call(FactoryFrm wf, string method, params object[] args) => typeof(FactoryFrm).GetMethod(method, Any).Invoke(wf, args);

        static void Key(FactoryFrm wf, string handler, Keys key) => Call(wf, handler, null, new KeyEventArgs(key));

        static void Mouse(FactoryFrm wf, string handler, Point pt, MouseButtons button = MouseButtons.Left, int clicks = 1)
            => Call(wf, handler, null, new MouseEventArgs(button, clicks, pt.X, pt.Y, 0));

        static string File(string name, string stl = null)
        {
            string path = Path.Combine(Dir, name);
            if (stl != null) System.IO.File.WriteAllText(path, stl);
            else using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(path);
            return path;
        }

        /// <summary>An STL of one facet whose box is 10 x 20 x 30.</summary>
        static string Stl() => File("m.stl", "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 0 20 30\nendloop\nendfacet\nendsolid t\n");

        /// <summary>Makes name.dmtco in the DMT library with the DMT window, as a user does (M11).</summary>
        static string MakeDmt(FactoryFrm wf, string name)
        {
            Click(wf.PartPage__DmtNew);
            DmtFileFrm dmt = wf._DmtFile_DefineDlg;
            Find<TextBox>(dmt, "textBox_Name").Text = name;
            Find<TextBox>(dmt, "textBox_Model").Text = Stl();
            Find<TextBox>(dmt, "textBox_Preview").Text = File("m.png");
            Find<Button>(dmt, "simpleButton_Save").PerformClick();
            Click(wf.PartPage__DmtNew);
            return Path.Combine(DmtFileFrm.DmtFolder, name + ".dmtco");
        }

        static void NewPart(FactoryFrm wf, Action<Part.PartClassFrm> fill)
        {
            Answer<Part.SelectPart_Frm>(R.OK);
            Answer<Part.PartClassFrm>(f => { fill(f); Find<Button>(f, "simpleButton_OK").PerformClick(); });
            Click(wf.Btn_NewPartClass);
        }

        static Part.CPiece NewPiece(FactoryFrm wf)
        {
            NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl());
            NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl());
            Answer<Part.SelectPart_Frm>(f =>
            {
                CheckedListBox list = Find<CheckedListBox>(f, "checkedListBox_Parts");
                list.SetItemChecked(0, true);
                list.SetItemChecked(1, true);
                Find<Button>(f, "simpleButton_Edit").PerformClick();
            });
            Answer<Part.PieceClassFrm>(R.OK);
            Click(wf.barButtonItem_InsertPiece);
            return wf._CPieceDictionary.Values.Last();
        }

        /// <summary>The mouse position over a world point.</summary>
        static Point Screen(FactoryFrm wf, double x, double y, double z)
        {
            wf.viewportLayout1.Entities.Regen();
            wf.viewportLayout1.ZoomFit();
            Point3D p = wf.viewportLayout1.WorldToScreen(x, y, z);
            return new Point((int)p.X, wf.viewportLayout1.ClientSize.Height - (int)p.Y);
        }

        /// <summary>A left click on the node in the world tree.</summary>
        static void ClickNode(FactoryFrm wf, TreeNode node)
        {
            node.EnsureVisible();
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(wf.treeView_World, new object[] { new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0) });
        }

        static Point3D Origin(BlockReference br) => br.Transformation * Point3D.Origin;

        static void Run(Action<FactoryFrm> test, string project = "")
        {
            UiThread.Run(() =>
            {
                _Answers.Clear();
                _Error = null;
                // The part library is the "Part" folder of the working folder.
                string cwd = Environment.CurrentDirectory;
                if (Directory.Exists(Dir + "/Part")) Directory.Delete(Dir + "/Part", true);
                Directory.CreateDirectory(Dir);
                Environment.CurrentDirectory = Dir;
                FactoryFrm wf = StartTests.Start(project);
                try { test(wf); Answered(); }
                finally { wf.Hide(); Environment.CurrentDirectory = cwd; }
            });
        }

        // ---- the jobs ----

        [Fact]
        public void M1_DWG_dialog_reads_onto_the_CAD_layer_and_the_check_shows_and_hides_it()
        {
            Run(wf =>
            {
                Answer<Form>(f =>
                {
                    Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = File("a.dwg", "");
                    Controls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
                });
                Click(wf.Btn_ReadDWG);
                Answered();
                Assert.Equal(Path.Combine(Dir, "a.dwg"), wf.openFileDialog.FileName);
                Click(wf.CADCAMPage__ShowDWG);
                Assert.Equal(wf.CADCAMPage__ShowDWG.Checked, wf.viewportLayout1.Layers[wf._CADLayer].Visible);
                Click(wf.CADCAMPage__ShowDWG);
                Assert.Equal(wf.CADCAMPage__ShowDWG.Checked, wf.viewportLayout1.Layers[wf._CADLayer].Visible);
            });
        }

        [Fact]
        public void M2_picture_is_added_edited_refused_without_image_and_deleted_after_asking()
        {
            Run(wf =>
            {
                string png = File("p.png");
                New(wf.PartPage__NewPicture, "textBox_File", png, "textBox_Width", "300", "textBox_Height", "200");
                New(wf.PartPage__NewPicture, "textBox_File", png);
                Assert.StartsWith("/no.png", Refused(wf.PartPage__NewPicture, "textBox_File", "/no.png"));
                Edit(wf.PartPage__NewPicture, "Picture1", "textBox_Width", "50");
                Answered();
                Assert.Equal(new[] { "Picture1", "Picture2" }, wf._PictureDictionary.Keys);
                Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
                Assert.Equal(new Point3D(50, 200, 0), picture._picture.Vertices[2]);

                wf._CurrentPicture = picture;
                Answer<AreYouSureFrm>(R.Cancel);
                Click(wf.deletePicture);
                Answer<AreYouSureFrm>(R.OK);
                Click(wf.deletePicture);
                Assert.Equal(new[] { "Picture2" }, wf._PictureDictionary.Keys);
                Assert.Equal("Picture2", wf._PicturesRootNode.Nodes.Cast<TreeNode>().Single().Text);
            });
        }

        [Fact]
        public void M3_primitives_get_their_sizes_an_empty_alpha_throws_and_a_double_click_edits()
        {
            Run(wf =>
            {
                Answer<FrmGeometry_Primitive>(f =>
                {
                    Find<TextBox>(f, "Text_ColorAlpha").Text = "";
                    Assert.Throws<FormatException>(() => Find<Button>(f, "OK").PerformClick());
                    f.DialogResult = R.Cancel;
                });
                Answer<FrmGeometry_Primitive>("OK", "textBox_x", "100", "textBox_y", "200", "textBox_z", "300", "Text_ColorAlpha", "255");
                Answer<FrmGeometry_Primitive>(f =>
                {
                    Find<TabControl>(f, "TabCtrl_Primitive").SelectedIndex = 2;
                    Find<TextBox>(f, "textCylinder_Radius").Text = "100";
                    Find<Button>(f, "OK").PerformClick();
                });
                for (int i = 0; i < 3; i++) Click(wf.barGeometry_Box);
                Answered();
                Geom_Primitive box = wf._GeomPrimitiveDictionary["Primitive1"], cylinder = wf._GeomPrimitiveDictionary["Primitive2"];
                cylinder._br.Transformation = new Translation(0, 0, 600);
                Point pt = Screen(wf, 0, 0, 605);
                Assert.Equal(new Vector3D(100, 200, 300), box._br.BoxMax - box._br.BoxMin);
                Assert.Equal(new Vector3D(200, 200, 10), cylinder._br.BoxMax - cylinder._br.BoxMin);

                // Hovering picks too, but only the double-click opens the editor.
                wf.viewportLayout1.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                Mouse(wf, "viewportLayout1_MouseMove", pt, MouseButtons.None);
                Answer<FrmGeometry_Primitive>("OK", "textCylinder_Height", "70");
                Mouse(wf, "viewportLayout1_DoubleClick", pt, MouseButtons.Left, 2);
                Assert.Equal(70, cylinder._CylinderHeight);
            });
        }

        [Fact]
        public void M4_a_missing_helper_program_gives_the_start_process_message()
        {
            Run(wf =>
            {
                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                Click(wf.barGeometry_ER_Solid);
                Answered();
                Assert.StartsWith((string)typeof(FactoryFrm).Assembly.GetType("ER_Factory.Properties.Resources").GetProperty("Error_StartProcess", Any).GetValue(null), message);
            });
        }

        [Fact]
        public void M5_part_class_is_made_from_an_STL_and_from_the_part_library_Cancel_makes_nothing()
        {
            Run(wf =>
            {
                NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl());
                NewPart(wf, f =>
                {
                    Answer<ModelExploreFrm>(e => { Assert.Equal("Part1", e.listView.Items[0].Name); e._modelName = "Part1"; e.DialogResult = R.OK; });
                    Find<Button>(f, "simpleButton_Library").PerformClick();
                });
                Answer<Part.SelectPart_Frm>(R.Cancel);
                Click(wf.Btn_NewPartClass);
                Answered();
                Assert.Equal(new[] { "Part1", "Part2" }, wf._CPartDictionary.Keys);
                Assert.Equal(new double[] { 10, 20, 30 }, wf._CPartDictionary["Part2"]._BoundingBox);
                Assert.Equal(Stl(), wf._CPartDictionary["Part2"].BlockName);
            });
        }

        [Fact]
        public void M6_piece_of_two_parts_is_inserted_shows_its_box_is_reset_and_deleted_none_chosen_makes_nothing()
        {
            Run(wf =>
            {
                Part.CPiece piece = NewPiece(wf);
                Answer<Part.SelectPart_Frm>("simpleButton_Edit");
                Click(wf.barButtonItem_InsertPiece);
                Answered();
                Assert.Equal(2, piece._Part_List.Count);
                Assert.Equal(new Point3D(10, 20, 30), piece._BoundVolume);
                Assert.Equal("Piece1", wf._PiecesRootNode.Nodes.Cast<TreeNode>().Single().Text);

                wf._CurrentPiece = piece;
                Click(wf.BoundBoxVisible_Menu);
                Assert.True(piece.BOXVISIBLE);
                piece._br._AnimateTransformation = new Translation(5, 0, 0);
                Click(wf.HomingPieceAnimate_Menu);
                Assert.Equal(Point3D.Origin, piece._br._AnimateTransformation * Point3D.Origin);
                Click(wf.deletePiece);
                Assert.Empty(wf._CPieceDictionary);
                Assert.Empty(wf._PiecesRootNode.Nodes);
            });
        }

        [Fact]
        public void M7_accessories_get_unique_names_edit_changes_the_model_and_delete_asks()
        {
            Run(wf =>
            {
                string first = MakeDmt(wf, "first"), second = MakeDmt(wf, "second");
                New(wf.barButton_AccessoryNew, "textBox_Dmt", first);
                New(wf.barButton_AccessoryNew, "textBox_Dmt", first);
                Edit(wf.barButton_AccessoryNew, "Accessory2", "textBox_Dmt", second);
                Answered();
                Assert.Equal(new[] { "Accessory1", "Accessory2" }, wf._AccessoryDictionary.Keys);
                Assert.Equal(second, wf._AccessoryDictionary["Accessory2"]._dmtfile);

                wf._CurrentAccessory = wf._AccessoryDictionary["Accessory1"];
                Answer<AreYouSureFrm>(R.Cancel);
                Click(wf.deleteAccessory);
                Answer<AreYouSureFrm>(R.OK);
                Click(wf.deleteAccessory);
                Assert.Equal(new[] { "Accessory2" }, wf._AccessoryDictionary.Keys);
                Assert.Single(wf._AccessoriesRootNode.Nodes);
            });
        }

        [Fact]
        public void M8_fence_is_added_along_its_track_refused_with_one_point_edited_and_deleted()
        {
            Run(wf =>
            {
                New(wf.PartPage__FenceNew, "textBox_Track", "0,0;1000,0;1000,500");
                Assert.Equal("0,0 ?", Refused(wf.PartPage__FenceNew, "textBox_Track", "0,0"));
                Edit(wf.PartPage__FenceNew, "Fence1", "textBox_Height", "900");
                Answered();
                Fence_Project.Fence fence = wf._FenceDictionary.Values.Single();
                Assert.Equal(2, fence.Entities.Count);
                wf.viewportLayout1.Entities.Regen();
                Assert.Equal(900, fence._br.BoxMax.Z, 3);

                wf._CurrentFence = fence;
                Click(wf.deleteFence);
                Assert.Empty(wf._FenceDictionary);
                Assert.Empty(wf._FencesRootNode.Nodes);
            });
        }

        [Fact]
        public void M9_light_gets_a_unique_name_is_refused_with_a_bad_number_edited_and_deleted_after_asking()
        {
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "lamp");
                New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
                Assert.Equal("x, 1 ?", Refused(wf.PartPage__NewLight, "textBox_Dmt", dmtco, "textBox_DIO", "x"));
                New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
                Edit(wf.PartPage__NewLight, "Light1", "textBox_DIO", "7");
                Answered();
                Assert.Equal(7, wf._LightDictionary["Light1"]._PowerDIO_Index);

                wf._CurrentLight = wf._LightDictionary["Light1"];
                Answer<AreYouSureFrm>(R.OK);
                Click(wf.deleteLightMenu);
                Assert.Equal(new[] { "Light2" }, wf._LightDictionary.Keys);
                Assert.DoesNotContain(wf._CurrentLight._LightBr, wf.viewportLayout1.Entities);
            });
        }

        [Fact]
        public void M10_KanBan_is_added_edited_and_a_second_of_the_same_name_is_not_added()
        {
            Run(wf =>
            {
                New(wf.PartPage__NewKanBan, "textBox_Title", "Line 1", "textBox_Monitor", "Robot1,Conveyor1");
                New(wf.PartPage__NewKanBan, "textBox_Title", "Other");
                Edit(wf.PartPage__NewKanBan, "KanBan1", "textBox_Width", "2000");
                Answered();
                KanBan_Project.KanBan kanban = wf._KanbanDictionary.Values.Single();
                Assert.Equal("Line 1", kanban.TITLE);
                Assert.Equal(new[] { "Robot1", "Conveyor1" }, kanban._ListMonitorObject);
                wf.viewportLayout1.Entities.Regen();
                Assert.Equal(2000, kanban._Br.BoxMax.X - kanban._Br.BoxMin.X, 3);
            });
        }

        [Fact]
        public void M11_DMT_file_is_made_from_an_STL_and_picked_by_the_accessory_window()
        {
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "bracket");
                Assert.False(wf._DmtFile_DefineDlg.Visible);
                Assert.Contains("bracket.dmtco", Find<ListBox>(wf._DmtFile_DefineDlg, "listBox_DmtFiles").Items.Cast<string>());

                Answer<Form>(R.OK);
                Answer<Accessory_Project.AccessoryClassFrm>(f =>
                {
                    // A click on the package's tile in the DMT explorer.
                    Answer<DmtfileExploreFrm>(e => typeof(Control).GetMethod("OnClick", Any).Invoke(
                        Controls(e).OfType<UIControl.UCDmtcoFile>().First(t => t.Info.FileName == dmtco).Controls[0], new object[] { EventArgs.Empty }));
                    Find<Button>(f, "textBox_Dmt_Browse").PerformClick();
                    Find<Button>(f, "simpleButton_OK").PerformClick();
                });
                Click(wf.barButton_AccessoryNew);
                Answered();
                Assert.Equal(dmtco, wf._AccessoryDictionary["Accessory1"]._dmtfile);
                Mesh mesh = (Mesh)wf.viewportLayout1.Blocks["Accessory1.dmt"].Entities.Single();
                Assert.Equal(new Point3D(0, 20, 30), mesh.Vertices[2]);
            });
        }

        [Fact]
        public void M12_user_coordinate_is_added_hidden_and_deleted_and_Undo_brings_it_back()
        {
            Run(wf =>
            {
                wf._TrackPt_Forecast.Transformation = new Translation(1, 2, 3);
                Click(wf.PartPage__UserCoorNew);
                BlockReference coor = wf._List_UserCoor.Single();
                Assert.Equal(new Point3D(1, 2, 3), Origin(coor));
                Assert.Equal("UserCoord0", wf._UserCoorRootNode.Nodes[0].Text);
                Click(wf.AppearancePage_UserCoorShowHide);
                Assert.False(coor.Visible);

                ClickNode(wf, wf._UserCoorRootNode.Nodes[0]);
                Click(wf.deleteUserCoor);
                Assert.Empty(wf._List_UserCoor);
                Click(wf.Undo);
                Assert.Same(coor, wf._List_UserCoor.Single());
            });
        }

        [Fact]
        public void M13_Delete_removes_what_is_selected_and_Undo_brings_it_back()
        {
            Run(wf =>
            {
                BlockReference coor = wf.Add_UserCoordinate(new Identity());
                wf.Create_GeometryPrimitive("Box", Color.Red, Geom_Primitive.Geom_PrimitiveType.Box, 1, 1, 1, 0, 0, 0, 0, 0, 0, 0, 0);
                New(wf.PartPage__NewKanBan);
                New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
                Part.CPiece piece = NewPiece(wf);
                BlockReference[] all = { coor, wf._GeomPrimitiveDictionary["Box"]._br, wf._KanbanDictionary["KanBan1"]._Br, wf._PictureDictionary["Picture1"]._br, piece._br };
                foreach (BlockReference br in all) br.Selected = true;
                Key(wf, "viewportLayout1_KeyDown", Keys.Delete);
                Assert.Empty(wf._List_UserCoor.Concat<object>(wf._GeomPrimitiveDictionary.Values).Concat(wf._KanbanDictionary.Values).Concat(wf._PictureDictionary.Values).Concat(wf._CPieceDictionary.Values));
                Assert.Empty(all.Intersect(wf.viewportLayout1.Entities));

                wf.barEdit_UndoNum.EditValue = 5;
                Click(wf.Undo);
                Assert.Equal(new object[] { "Box", "KanBan1", "Picture1", "Piece1" },
                    wf._GeomPrimitiveDictionary.Keys.Concat(wf._KanbanDictionary.Keys).Concat(wf._PictureDictionary.Keys).Concat(wf._CPieceDictionary.Keys));
                Assert.Single(wf._List_UserCoor);
            });
        }

        [Fact]
        public void M14_Space_in_the_tree_hides_and_shows_and_the_menu_makes_it_unselectable()
        {
            Run(wf =>
            {
                New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
                Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
                ClickNode(wf, wf._PicturesRootNode.Nodes[0]);
                Key(wf, "treeView_World_KeyDown", Keys.Space);
                Assert.False(picture._br.Visible || picture._bShow);
                Key(wf, "treeView_World_KeyDown", Keys.Space);
                Assert.True(picture._br.Visible && picture._bShow);
                Click(wf.Selectable_Picture);
                Assert.False(picture._br.Selectable);
            });
        }

        [Fact]
        public void M15_a_click_in_the_tree_and_in_3D_shows_the_object_in_the_property_grid()
        {
            Run(wf =>
            {
                New(wf.PartPage__FenceNew);
                New(wf.PartPage__FenceNew);
                ClickNode(wf, wf._FencesRootNode.Nodes[0]);
                Assert.Same(wf._FenceDictionary["Fence1"], wf.propertyGrid1.SelectedObject);
                Assert.Equal("Fence", wf.propertyGrid1.Tag);

                Fence_Project.Fence fence = wf._FenceDictionary["Fence2"];
                fence._br.Transformation = new Translation(0, 0, 5000);
                Point pt = Screen(wf, 1000, 0, 5500);
                wf.viewportLayout1.ActionMode = devDept.Eyeshot.actionType.SelectByPick;
                // The user's click: the view selects on mouse down, then raises Click.
                MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0);
                foreach (string on in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
                    typeof(Control).GetMethod(on, Any).Invoke(wf.viewportLayout1, new object[] { e });
                Assert.Same(fence, wf.propertyGrid1.SelectedObject);
                Assert.Same(wf._FencesRootNode.Nodes[1], wf.treeView_World.SelectedNode);
            });
        }

        [Fact]
        public void M16_an_object_is_moved_by_numbers_and_by_the_manipulator_and_Undo_moves_it_back()
        {
            Run(wf =>
            {
                New(wf.PartPage__FenceNew);
                BlockReference br = wf._FenceDictionary["Fence1"]._br;
                wf._selectedEnt = br;
                br.Selected = true;
                Click(wf.Menu_EntityMove);
                ManipulatorFrm frm = wf._Manipulatefrm;
                Find<TextBox>(frm, "Trans_x").Text = "100";
                Find<Button>(frm, "simpleButton_SetLocal").PerformClick();
                Assert.Equal(new Point3D(100, 0, 0), Origin(br));

                Click(wf.Menu_EntityMove);
                wf.viewportLayout1.ObjectManipulator.Transformation = new Translation(0, 50, 0);
                Mouse(wf, "viewportLayout1_DoubleClick", Point.Empty, MouseButtons.Left, 2);
                Assert.Equal(new Point3D(100, 50, 0), Origin(br));
                Click(wf.Undo);
                Assert.Equal(new Point3D(100, 0, 0), Origin(br));
            });
        }

        [Fact]
        public void Saved_and_opened_again_the_project_gives_each_object_back()
        {
            string path = Path.Combine(Dir, "scene.vr");
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "saved");
                New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
                New(wf.barButton_AccessoryNew, "textBox_Dmt", dmtco);
                New(wf.PartPage__FenceNew);
                New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
                New(wf.PartPage__NewKanBan, "textBox_Title", "Line 1");
                wf.Create_GeometryPrimitive("Box", Color.Red, Geom_Primitive.Geom_PrimitiveType.Box, 1, 2, 3, 0, 0, 0, 0, 0, 0, 0, 0);
                NewPiece(wf)._br.Transformation = new Translation(7, 0, 0);
                wf.Save_Project(path);
            });
            Run(wf =>
            {
                // The loading window of its own thread closes once the load has succeeded.
                while (Application.OpenForms.OfType<ProgressFrm>().Any()) UiThread.Pump();
                Assert.True(wf._bProjectSuccessful);
                Assert.Equal(new[] { "Part1", "Part2" }, wf._CPartDictionary.Keys);
                Assert.Equal(new Point3D(7, 0, 0), Origin(wf._CPieceDictionary["Piece1"]._br));
                Assert.Equal(new Point3D(10, 20, 30), wf._CPieceDictionary["Piece1"]._BoundVolume);
                Assert.Equal(1000, wf._PictureDictionary["Picture1"]._Width);
                Assert.Single(wf.viewportLayout1.Blocks["Accessory1.dmt"].Entities);
                Assert.Equal(3, wf._FenceDictionary["Fence1"]._Track.Count);
                Assert.Single(wf.viewportLayout1.Blocks["Light1.dmt"].Entities);
                Assert.Equal("Line 1", wf._KanbanDictionary["KanBan1"].TITLE);
                Assert.Equal(3, wf._GeomPrimitiveDictionary["Box"]._BoxHeight);
            }, path);
        }
    }
}
