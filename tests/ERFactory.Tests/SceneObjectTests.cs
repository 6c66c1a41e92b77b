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

namespace ERFactory.Tests
{
    /// <summary>Jobs M1-M16: scene objects made, edited, deleted, selected and moved through the main form.</summary>
    public class SceneObjectTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "er_scene_tests");

        // ---- answering the program's windows as a user would ----

        static readonly Queue<KeyValuePair<Type, Action<Form>>> _Answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        static Timer _Timer;
        static Exception _Error;

        /// <summary>Queues an answer for the next modal window of type T: act fills it and closes it.</summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            _Answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            if (_Timer == null)
            {
                _Timer = new Timer { Interval = 50 };
                _Timer.Tick += delegate
                {
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal);
                    if (top != null && _Answers.Count > 0 && _Answers.Peek().Key.IsInstanceOfType(top))
                    {
                        // Not inside Tick: a window that the answer opens needs the timer again.
                        Action<Form> next = _Answers.Dequeue().Value;
                        top.BeginInvoke((MethodInvoker)(() =>
                        {
                            try { next(top); }
                            catch (Exception e) { _Error = _Error ?? e; top.Close(); }
                        }));
                    }
                };
            }
            _Timer.Start();
        }

        internal static void Answer<T>(DialogResult result) where T : Form
        {
            Answer<T>(f => f.DialogResult = result);
        }

        /// <summary>Fills the named text boxes (name, text pairs) and presses the named button.</summary>
        static void Answer<T>(string button, params string[] fields) where T : Form
        {
            Answer<T>(f =>
            {
                for (int i = 0; i < fields.Length; i += 2) Find<Control>(f, fields[i]).Text = fields[i + 1];
                Find<Button>(f, button).PerformClick();
            });
        }

        /// <summary>Runs the item's method: New in the chooser, then the fields and OK in the editor.</summary>
        static void New<TSelect, TEdit>(FactoryFrm wf, string method, params string[] fields) where TSelect : Form where TEdit : Form
        {
            Answer<TSelect>(DialogResult.OK);
            Answer<TEdit>("simpleButton_OK", fields);
            Call(wf, method);
        }

        /// <summary>As New, where the editor refuses the fields: gives its message, then Cancel.</summary>
        static string Refused<TSelect, TEdit>(FactoryFrm wf, string method, params string[] fields) where TSelect : Form where TEdit : Form
        {
            string message = null;
            Answer<TSelect>(DialogResult.OK);
            Answer<TEdit>("simpleButton_OK", fields);
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            Answer<TEdit>(DialogResult.Cancel);
            Call(wf, method);
            return message;
        }

        /// <summary>Runs the item's method: the object and Edit in the chooser, then the fields and OK in the editor.</summary>
        static void Edit<TSelect, TEdit>(FactoryFrm wf, string method, string name, params string[] fields) where TSelect : Form where TEdit : Form
        {
            Answer<TSelect>(f =>
            {
                Find<ListBox>(f, "listBox_Objects").SelectedItem = name;
                f.DialogResult = DialogResult.Yes;
            });
            Answer<TEdit>("simpleButton_OK", fields);
            Call(wf, method);
        }

        /// <summary>Picks a file in the open/save file dialog.</summary>
        internal static void AnswerFile(string path)
        {
            Answer<Form>(f =>
            {
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Visible).Text = path;
                Controls(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Checks that every queued window came and was answered.</summary>
        internal static void Answered()
        {
            UiThread.Pump();
            if (_Error != null) throw _Error;
            Assert.Empty(_Answers);
        }

        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).First();
        }

        static IEnumerable<Control> Controls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in Controls(c)) yield return d;
            }
        }

        /// <summary>Runs a private member of the form, as the wired item does.</summary>
        internal static object Call(FactoryFrm wf, string method, params object[] args)
        {
            return typeof(FactoryFrm).GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(wf, args);
        }

        static string Png(string name)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            return path;
        }

        /// <summary>An STL of one facet whose box is 10 x 20 x 30.</summary>
        internal static string Stl(string name)
        {
            Directory.CreateDirectory(Dir);
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 0 20 30\nendloop\nendfacet\nendsolid t\n");
            return path;
        }

        /// <summary>Makes name.dmtco in the DMT library with the DMT window, as M11 does.</summary>
        static string MakeDmt(FactoryFrm wf, string name)
        {
            Call(wf, "Dmt_File_Definiation");
            DmtFileFrm dmt = wf._DmtFile_DefineDlg;
            Find<TextBox>(dmt, "textBox_Name").Text = name;
            Find<TextBox>(dmt, "textBox_Model").Text = Stl("m.stl");
            Find<TextBox>(dmt, "textBox_Preview").Text = Png("m.png");
            Find<Button>(dmt, "simpleButton_Save").PerformClick();
            Call(wf, "Dmt_File_Definiation");
            return Path.Combine(DmtFileFrm.DmtFolder, name + ".dmtco");
        }

        /// <summary>Answers the DMT explorer by clicking the tile of the package.</summary>
        static void AnswerDmt(string dmtco)
        {
            Answer<DmtfileExploreFrm>(f => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(Controls(f).OfType<UIControl.UCDmtcoFile>().First(t => t.Info.FileName == dmtco).Controls[0], new object[] { EventArgs.Empty }));
        }

        /// <summary>The mouse position over a world point.</summary>
        internal static Point Screen(FactoryFrm wf, double x, double y, double z)
        {
            Point3D p = wf.viewportLayout1.WorldToScreen(x, y, z);
            return new Point((int)p.X, wf.viewportLayout1.ClientSize.Height - (int)p.Y);
        }

        internal static void Run(Action<FactoryFrm> test)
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
                FactoryFrm wf = StartTests.Start("");
                try { test(wf); }
                finally { wf.Hide(); Environment.CurrentDirectory = cwd; }
            });
        }

        // ---- M2 pictures ----

        [Fact]
        public void Picture_is_added_edited_and_deleted_with_confirmation()
        {
            string png = Png("p.png");
            Run(wf =>
            {
                New<Picture_Project.SelectPicture_Frm, Picture_Project.ERPictureClassFrm>(wf, "Picture_New", "textBox_File", png, "textBox_Width", "300", "textBox_Height", "200");
                New<Picture_Project.SelectPicture_Frm, Picture_Project.ERPictureClassFrm>(wf, "Picture_New", "textBox_File", png);
                Answered();
                Assert.Equal(new[] { "Picture1", "Picture2" }, wf._PictureDictionary.Keys);
                Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
                Assert.Equal(new Point3D(300, 200, 0), picture._picture.Vertices[2]);

                Edit<Picture_Project.SelectPicture_Frm, Picture_Project.ERPictureClassFrm>(wf, "Picture_New", "Picture1", "textBox_Width", "50");
                Answered();
                Assert.Equal(new Point3D(50, 200, 0), picture._picture.Vertices[2]);

                wf._CurrentPicture = picture;
                Answer<AreYouSureFrm>(DialogResult.Cancel);
                Call(wf, "Picture_Delete");
                Answered();
                Assert.Equal(2, wf._PicturesRootNode.Nodes.Count);
                Answer<AreYouSureFrm>(DialogResult.OK);
                Call(wf, "Picture_Delete");
                Answered();
                Assert.Equal(new[] { "Picture2" }, wf._PictureDictionary.Keys);
                Assert.DoesNotContain(picture._br, wf.viewportLayout1.Entities);
            });
        }

        [Fact]
        public void Picture_editor_refuses_a_missing_image_and_Cancel_makes_nothing()
        {
            Run(wf =>
            {
                string message = Refused<Picture_Project.SelectPicture_Frm, Picture_Project.ERPictureClassFrm>(wf, "Picture_New", "textBox_File", "/no/such.png");
                Answered();
                Assert.StartsWith("/no/such.png", message);
                Assert.Empty(wf._PictureDictionary);
            });
        }
    
        // ---- M11 DMT model files, M7 accessories ----

        [Fact]
        public void Dmt_model_file_is_made_from_an_STL_and_picked_by_the_accessory_window()
        {
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "bracket");
                Assert.False(wf._DmtFile_DefineDlg.Visible);
                Assert.Contains("bracket.dmtco", Find<ListBox>(wf._DmtFile_DefineDlg, "listBox_DmtFiles").Items.Cast<string>());

                Answer<Accessory_Project.SelectAccessory_Frm>(DialogResult.OK);
                Answer<Accessory_Project.AccessoryClassFrm>(f =>
                {
                    Find<Button>(f, "textBox_Dmt_Browse").PerformClick();
                    Find<Button>(f, "simpleButton_OK").PerformClick();
                });
                AnswerDmt(dmtco);
                Call(wf, "Accessory_New");
                Answered();
                Accessory_Project.Accessory accessory = wf._AccessoryDictionary["Accessory1"];
                Assert.Equal(dmtco, accessory._dmtfile);
                Mesh mesh = (Mesh)Assert.Single(wf.viewportLayout1.Blocks["Accessory1.dmt"].Entities);
                Assert.Equal(new Point3D(0, 20, 30), mesh.Vertices[2]);
                Assert.Equal("Accessory1", wf._AccessoriesRootNode.Nodes[0].Text);
            });
        }

        [Fact]
        public void Accessory_names_are_made_unique_edit_changes_the_model_and_delete_asks()
        {
            Run(wf =>
            {
                string first = MakeDmt(wf, "first"), second = MakeDmt(wf, "second");
                for (int i = 0; i < 2; i++)
                    New<Accessory_Project.SelectAccessory_Frm, Accessory_Project.AccessoryClassFrm>(wf, "Accessory_New", "textBox_Dmt", first);
                Edit<Accessory_Project.SelectAccessory_Frm, Accessory_Project.AccessoryClassFrm>(wf, "Accessory_New", "Accessory2", "textBox_Dmt", second);
                Answered();
                Assert.Equal(new[] { "Accessory1", "Accessory2" }, wf._AccessoryDictionary.Keys);
                Assert.Equal(second, wf._AccessoryDictionary["Accessory2"]._dmtfile);

                wf._CurrentAccessory = wf._AccessoryDictionary["Accessory1"];
                Answer<AreYouSureFrm>(DialogResult.Cancel);
                Call(wf, "Accessory_Delete");
                Answer<AreYouSureFrm>(DialogResult.OK);
                Call(wf, "Accessory_Delete");
                Answered();
                Assert.Equal(new[] { "Accessory2" }, wf._AccessoryDictionary.Keys);
                Assert.Single(wf._AccessoriesRootNode.Nodes);
            });
        }
    
        // ---- M8 fences, M9 lights, M10 KanBan ----

        [Fact]
        public void Fence_is_added_along_its_track_edited_and_deleted()
        {
            Run(wf =>
            {
                New<Fence_Project.SelectFence_Frm, Fence_Project.Fence_EditFrm>(wf, "Fence_New", "textBox_Track", "0,0;1000,0;1000,500");
                Assert.Equal("0,0 ?", Refused<Fence_Project.SelectFence_Frm, Fence_Project.Fence_EditFrm>(wf, "Fence_New", "textBox_Track", "0,0"));
                Answered();
                Fence_Project.Fence fence = Assert.Single(wf._FenceDictionary.Values);
                Assert.Equal(2, fence.Entities.Count);
                Assert.Equal("Fence1", wf._FencesRootNode.Nodes[0].Text);

                Edit<Fence_Project.SelectFence_Frm, Fence_Project.Fence_EditFrm>(wf, "Fence_New", "Fence1", "textBox_Height", "900");
                Answered();
                Assert.Equal(900, fence._Height);
                wf.viewportLayout1.Entities.Regen();
                Assert.Equal(900, fence._br.BoxMax.Z, 3);

                wf._CurrentFence = fence;
                Call(wf, "Fence_Delete");
                Assert.Empty(wf._FenceDictionary);
                Assert.Empty(wf._FencesRootNode.Nodes);
            });
        }

        [Fact]
        public void Light_is_added_with_a_unique_name_edited_and_deleted_after_asking()
        {
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "lamp");
                New<Light_Project.SelectLight_Frm, Light_Project.DrawLightFrm>(wf, "Light_New", "textBox_Dmt", dmtco);
                Assert.Equal("x, 1 ?", Refused<Light_Project.SelectLight_Frm, Light_Project.DrawLightFrm>(wf, "Light_New", "textBox_Dmt", dmtco, "textBox_DIO", "x"));
                New<Light_Project.SelectLight_Frm, Light_Project.DrawLightFrm>(wf, "Light_New", "textBox_Dmt", dmtco);
                Edit<Light_Project.SelectLight_Frm, Light_Project.DrawLightFrm>(wf, "Light_New", "Light1", "textBox_DIO", "7");
                Answered();
                Assert.Equal(new[] { "Light1", "Light2" }, wf._LightDictionary.Keys);
                Assert.Equal(7, wf._LightDictionary["Light1"]._PowerDIO_Index);

                wf._CurrentLight = wf._LightDictionary["Light1"];
                Answer<AreYouSureFrm>(DialogResult.OK);
                Call(wf, "Light_Delete");
                Answered();
                Assert.Equal(new[] { "Light2" }, wf._LightDictionary.Keys);
                Assert.DoesNotContain(wf._CurrentLight._LightBr, wf.viewportLayout1.Entities);
            });
        }

        [Fact]
        public void KanBan_is_added_edited_and_a_second_of_the_same_name_is_not_added()
        {
            Run(wf =>
            {
                New<KanBan_Project.SelectKanBan_Frm, KanBan_Project.KanbanFrm>(wf, "New_KanBan", "textBox_Title", "Line 1", "textBox_Monitor", "Robot1,Conveyor1");
                New<KanBan_Project.SelectKanBan_Frm, KanBan_Project.KanbanFrm>(wf, "New_KanBan", "textBox_Title", "Other");
                Edit<KanBan_Project.SelectKanBan_Frm, KanBan_Project.KanbanFrm>(wf, "New_KanBan", "KanBan1", "textBox_Width", "2000");
                Answered();
                KanBan_Project.KanBan kanban = Assert.Single(wf._KanbanDictionary.Values);
                Assert.Equal("Line 1", kanban.TITLE);
                Assert.Equal(new[] { "Robot1", "Conveyor1" }, kanban._ListMonitorObject);
                wf.viewportLayout1.Entities.Regen();
                Assert.Equal(2000, kanban._Br.BoxMax.X - kanban._Br.BoxMin.X, 3);
            });
        }
    
        // ---- M3 primitives ----

        [Fact]
        public void Primitives_get_their_sizes_an_empty_alpha_throws_and_a_double_click_edits()
        {
            Run(wf =>
            {
                Answer<FrmGeometry_Primitive>(f =>
                {
                    Find<TextBox>(f, "Text_ColorAlpha").Text = "";
                    Assert.Throws<FormatException>(() => Find<Button>(f, "OK").PerformClick());
                    f.DialogResult = DialogResult.Cancel;
                });
                Answer<FrmGeometry_Primitive>("OK", "textBox_x", "100", "textBox_y", "200", "textBox_z", "300", "Text_ColorAlpha", "255");
                Answer<FrmGeometry_Primitive>(f =>
                {
                    Find<TabControl>(f, "TabCtrl_Primitive").SelectedIndex = 2;
                    Find<TextBox>(f, "textCylinder_Radius").Text = "50";
                    Find<Button>(f, "OK").PerformClick();
                });
                for (int i = 0; i < 3; i++) Call(wf, "barGeometry_Box_ItemClick", null, null);
                Answered();
                Assert.Equal(new[] { "Primitive1", "Primitive2" }, wf._GeomPrimitiveDictionary.Keys);
                wf.viewportLayout1.Entities.Regen();
                Geom_Primitive box = wf._GeomPrimitiveDictionary["Primitive1"], cylinder = wf._GeomPrimitiveDictionary["Primitive2"];
                Assert.Equal(new Vector3D(100, 200, 300), box._br.BoxMax - box._br.BoxMin);
                Assert.Equal(new Vector3D(100, 100, 10), cylinder._br.BoxMax - cylinder._br.BoxMin);

                cylinder._br.Transformation = new Translation(1000, 0, 0);
                wf.viewportLayout1.Entities.Regen();
                wf.viewportLayout1.ZoomFit();
                Point pt = Screen(wf, 1000, 0, 5);
                wf.viewportLayout1.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
                Call(wf, "Viewport_MouseMove", null, new MouseEventArgs(MouseButtons.None, 0, pt.X, pt.Y, 0));
                Answer<FrmGeometry_Primitive>("OK", "textCylinder_Height", "70");
                Call(wf, "ViewPortOperation_DoubleClick", null, new MouseEventArgs(MouseButtons.Left, 2, pt.X, pt.Y, 0));
                Answered();
                Assert.Equal(70, cylinder._CylinderHeight);
            });
        }
    
        // ---- M5 part classes, M6 pieces ----

        internal static void NewPart(FactoryFrm wf, Action<Part.PartClassFrm> fill)
        {
            Answer<Part.SelectPart_Frm>(DialogResult.OK);
            Answer<Part.PartClassFrm>(f => { fill(f); Find<Button>(f, "simpleButton_OK").PerformClick(); });
            Call(wf, "Btn_NewPartClass_ItemClick", null, null);
        }

        [Fact]
        public void Part_class_is_made_from_an_STL_and_from_the_part_library()
        {
            Run(wf =>
            {
                NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl("a.stl"));
                NewPart(wf, f =>
                {
                    Answer<ModelExploreFrm>(e => { Assert.Equal("Part1", e.listView.Items[0].Name); e._modelName = "Part1"; e.DialogResult = DialogResult.OK; });
                    Find<Button>(f, "simpleButton_Library").PerformClick();
                });
                Answer<Part.SelectPart_Frm>(DialogResult.Cancel);
                Call(wf, "Btn_NewPartClass_ItemClick", null, null);
                Answered();
                Assert.Equal(new[] { "Part1", "Part2" }, wf._CPartDictionary.Keys);
                Assert.Equal(new double[] { 10, 20, 30 }, wf._CPartDictionary["Part2"]._BoundingBox);
                Assert.Equal(Path.Combine(Dir, "a.stl"), wf._CPartDictionary["Part2"].BlockName);
            });
        }

        [Fact]
        public void Piece_of_two_parts_is_inserted_shows_its_box_is_reset_and_deleted()
        {
            Run(wf =>
            {
                NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl("a.stl"));
                NewPart(wf, f => Find<TextBox>(f, "textBox_Model").Text = Stl("a.stl"));
                Answer<Part.SelectPart_Frm>("simpleButton_Edit");
                Answer<Part.SelectPart_Frm>(f =>
                {
                    CheckedListBox list = Find<CheckedListBox>(f, "checkedListBox_Parts");
                    list.SetItemChecked(0, true);
                    list.SetItemChecked(1, true);
                    Find<Button>(f, "simpleButton_Edit").PerformClick();
                });
                Answer<Part.PieceClassFrm>(DialogResult.OK);
                for (int i = 0; i < 2; i++) Call(wf, "barButtonItem_InsertPiece_ItemClick", null, null);
                Answered();
                Part.CPiece piece = Assert.Single(wf._CPieceDictionary.Values);
                Assert.Equal(2, piece._Part_List.Count);
                Assert.Equal(new Point3D(10, 20, 30), piece._BoundVolume);
                Assert.Equal("Piece1", wf._PiecesRootNode.Nodes[0].Text);

                wf._CurrentPiece = piece;
                Call(wf, "Piece_BoxVisible", true);
                Assert.True(piece.BOXVISIBLE);
                piece._br._AnimateTransformation = new Translation(5, 0, 0);
                Call(wf, "Piece_HomingAnimation");
                Assert.Equal(Point3D.Origin, piece._br._AnimateTransformation * Point3D.Origin);
                Call(wf, "Piece_Delete");
                Assert.Empty(wf._CPieceDictionary);
                Assert.Empty(wf._PiecesRootNode.Nodes);
                Assert.False(wf.viewportLayout1.Blocks.ContainsKey("Piece1"));
            });
        }
    }
}
