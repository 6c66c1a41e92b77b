/*
 * Drives the main factory window through scene-object jobs from xUnit, answering each modal dialog
 * it opens from a queue that a WinForms timer drains. Every test goes through Run, which clears
 * the queue and the held error, points the working folder at a temporary directory and starts the
 * window. After the test, Answered pumps messages, rethrows any error raised inside an answer, and
 * requires that every queued answer was used. Answers must be queued before the click that opens
 * their dialog, because the click returns only after the dialog's modal loop ends. Private
 * handlers and protected click methods are reached through reflection.
 */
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
    /// <summary>Jobs M1-M16: scene objects made, edited, deleted, shown, selected and moved.</summary>
    public partial class SceneObjectTests
    {
        /// <summary>
        /// Shared by every test; Run deletes only its Part subfolder, so other files written here
        /// stay and are overwritten by name.
        /// </summary>
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "er_scene_tests");
        /// <summary>
        /// Includes NonPublic and Static so reflection reaches private handlers and protected
        /// methods such as OnClick.
        /// </summary>
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>
        /// First in, first out: the head is used only when a matching dialog is on top, so answers
        /// must be queued in the order the dialogs open. It is static and cleared by Run.
        /// </summary>
        static readonly Queue<KeyValuePair<Type, Action<Form>>> _Answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        /// <summary>
        /// A single timer, made on the first Answer and never stopped; a WinForms timer ticks
        /// through the message loop of its own thread, so it keeps firing while a modal dialog's
        /// loop runs.
        /// </summary>
        static Timer _Timer;
        /// <summary>
        /// Only the first failure is kept, because answers run inside a dialog's message loop where
        /// a throw would not reach the test; Answered rethrows it.
        /// </summary>
        static Exception _Error;

        /// <summary>Queues the answer to the next modal window, of type T.</summary>
        internal static void Answer<T>(Action<T> act) where T : Form
        {
            // The cast in the wrapper cannot fail: Tick dequeues only after IsInstanceOfType
            // matched the form.
            _Answers.Enqueue(new KeyValuePair<Type, Action<Form>>(typeof(T), f => act((T)f)));
            // Later calls only enqueue; the one timer serves them all.
            if (_Timer != null) return;
            _Timer = new Timer { Interval = 50, Enabled = true };
            _Timer.Tick += delegate
            {
                // An empty queue makes the tick idle.
                if (_Answers.Count == 0) return;
                // The last visible modal form of this thread is the innermost dialog. The catch
                // skips a tick whose enumeration failed, and the next tick tries again.
                Form top;
                // The loading window of a project opens and closes on a thread of its own.
                try { top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Modal && !f.InvokeRequired); }
                catch (InvalidOperationException) { return; }
                // If the top dialog is not of the head's type the answer waits. Answer<Form>
                // matches any dialog, which is how New takes first the chooser and then the
                // editor. An answer that never meets its dialog stays queued and fails Answered.
                if (top == null || !_Answers.Peek().Key.IsInstanceOfType(top)) return;
                // Not inside Tick: a window that the answer opens needs the timer again.
                Action<Form> next = _Answers.Dequeue().Value;
                // The answer is dequeued before posting, so later ticks cannot answer the same
                // form twice. If it throws, the form is closed so its modal loop ends and the test
                // goes on instead of hanging.
                top.BeginInvoke((MethodInvoker)(() =>
                {
                    try { next(top); }
                    catch (Exception e) { _Error = _Error ?? e; top.Close(); }
                }));
            };
        }

        /// <summary>
        /// Setting DialogResult on a modal form closes it with that result without pressing a
        /// button.
        /// </summary>
        internal static void Answer<T>(R result) where T : Form => Answer<T>(f => f.DialogResult = result);

        /// <summary>Fills the named controls (name, text pairs), then presses the button.</summary>
        internal static void Answer<T>(string button, params string[] fields) where T : Form => Answer<T>(f => Fill(f, button, fields));

        /// <summary>
        /// Fields are name and text pairs, all set before the button is pressed; for example
        /// Fill(f, "OK", "textBox_x", "100") types 100 into textBox_x, then clicks OK. A name that
        /// matches no control makes Find throw.
        /// </summary>
        static void Fill(Control f, string button, params string[] fields)
        {
            for (int i = 0; i < fields.Length; i += 2) Find<Control>(f, fields[i]).Text = fields[i + 1];
            Find<Button>(f, button).PerformClick();
        }

        /// <summary>Clicks the item, New in its chooser, the fields and OK in the editor.</summary>
        static void New(object item, params string[] fields)
        {
            // The chooser closed with OK means New; the second answer then fills the editor that
            // follows and presses its OK.
            Answer<Form>(R.OK);
            Answer<Form>("simpleButton_OK", fields);
            Click(item);
        }

        /// <summary>Clicks the item, the object and Edit in its chooser, the fields and OK in the editor.</summary>
        static void Edit(object item, string name, params string[] fields)
        {
            // In the chooser, the listed object is selected by its name and Yes means Edit, so the
            // editor that follows opens on that object.
            Answer<Form>(f => { Find<ListBox>(f, "listBox_Objects").SelectedItem = name; f.DialogResult = R.Yes; });
            Answer<Form>("simpleButton_OK", fields);
            Click(item);
        }

        /// <summary>As New, where the editor refuses: its message, then Cancel.</summary>
        static string Refused(object item, params string[] fields)
        {
            // The message is set inside the third answer and read after Click returns, which
            // happens only once every dialog has closed.
            string message = null;
            Answer<Form>(R.OK);
            Answer<Form>("simpleButton_OK", fields);
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            // After the refusal message closes, the editor is again the top modal form, and this
            // Cancel closes it.
            Answer<Form>(R.Cancel);
            Click(item);
            return message;
        }

        /// <summary>
        /// Pumping first lets posted answers run; then a caught error is rethrown, and any answer
        /// left queued fails the test.
        /// </summary>
        internal static void Answered()
        {
            UiThread.Pump();
            if (_Error != null) throw _Error;
            Assert.Empty(_Answers);
        }

        /// <summary>
        /// Searches all nested controls by name and takes the first match; a missing name or a
        /// control of the wrong type throws.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control => (T)parent.Controls.Find(name, true).First();

        /// <summary>
        /// Depth-first flattening of every descendant, each before its children; the parent itself
        /// is not included.
        /// </summary>
        internal static IEnumerable<Control> Controls(Control parent) => parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));

        /// <summary>
        /// A ToolStripItem has a public PerformClick. Anything else is taken as a DevExpress bar
        /// item, whose non-public OnClick is invoked with a null link. Either way the handler runs
        /// synchronously.
        /// </summary>
        internal static void Click(object item)
        {
            if (item is ToolStripItem) ((ToolStripItem)item).PerformClick();
            else typeof(DevExpress.XtraBars.BarItem).GetMethod("OnClick", Any).Invoke(item, new object[] { null });
        }

        /// <summary>
        /// Looks the method up by name alone, so it reaches private handlers; an exception inside
        /// arrives wrapped in a TargetInvocationException.
        /// </summary>
        internal static object Call(FactoryFrm wf, string method, params object[] args) => typeof(FactoryFrm).GetMethod(method, Any).Invoke(wf, args);

        /// <summary>
        /// Handlers are called with a null sender, as Mouse also does.
        /// </summary>
        static void Key(FactoryFrm wf, string handler, Keys key) => Call(wf, handler, null, new KeyEventArgs(key));

        /// <summary>
        /// Builds the event with wheel delta 0; a double click is passed as clicks 2.
        /// </summary>
        static void Mouse(FactoryFrm wf, string handler, Point pt, MouseButtons button = MouseButtons.Left, int clicks = 1)
            => Call(wf, handler, null, new MouseEventArgs(button, clicks, pt.X, pt.Y, 0));

        /// <summary>
        /// With text given, the file gets that text, so an empty string still writes an empty file
        /// (M1's a.dwg). Without text it becomes an 8 by 8 image, used for pictures and previews.
        /// </summary>
        static string File(string name, string stl = null)
        {
            // The test STL's vertices (0,0,0), (10,0,0) and (0,20,30) give extents 10, 20 and 30,
            // which M5, M6 and M11 expect back.
            string path = Path.Combine(Dir, name);
            if (stl != null) System.IO.File.WriteAllText(path, stl);
            else using (Bitmap bmp = new Bitmap(8, 8)) bmp.Save(path);
            return path;
        }

        /// <summary>An STL of one facet whose box is 10 x 20 x 30.</summary>
        static string Stl() => File("m.stl", "solid t\nfacet normal 0 0 1\nouter loop\nvertex 0 0 0\nvertex 10 0 0\nvertex 0 20 30\nendloop\nendfacet\nendsolid t\n");

        /// <summary>Makes name.dmtco in the DMT library with the DMT window (M11).</summary>
        static string MakeDmt(FactoryFrm wf, string name)
        {
            // The DMT window is not modal, so it is filled directly instead of through an answer;
            // the second click on the same item leaves the window hidden, as M11 checks.
            Click(wf.PartPage__DmtNew);
            Fill(wf._DmtFile_DefineDlg, "simpleButton_Save", "textBox_Name", name, "textBox_Model", Stl(), "textBox_Preview", File("m.png"));
            Click(wf.PartPage__DmtNew);
            return Path.Combine(DmtFileFrm.DmtFolder, name + ".dmtco");
        }

        static void NewPart(FactoryFrm wf)
        {
            // The part chooser closed with OK leads to the class editor, where the model box is
            // filled with the test STL.
            Answer<Part.SelectPart_Frm>(R.OK);
            Answer<Part.PartClassFrm>("simpleButton_OK", "textBox_Model", Stl());
            Click(wf.Btn_NewPartClass);
        }

        static Part.CPiece NewPiece(FactoryFrm wf)
        {
            // Two part classes are made because the piece chooser checks items 0 and 1.
            NewPart(wf);
            NewPart(wf);
            // Checking both parts and pressing Edit opens the piece editor, which the next answer
            // closes with OK.
            Answer<Part.SelectPart_Frm>(f =>
            {
                CheckedListBox list = Find<CheckedListBox>(f, "checkedListBox_Parts");
                list.SetItemChecked(0, true);
                list.SetItemChecked(1, true);
                Find<Button>(f, "simpleButton_Edit").PerformClick();
            });
            Answer<Part.PieceClassFrm>(R.OK);
            Click(wf.barButtonItem_InsertPiece);
            // The newest piece is taken as the last value of the piece dictionary.
            return wf._CPieceDictionary.Values.Last();
        }

        /// <summary>
        /// Regen refreshes bounding boxes and ZoomFit brings the scene into view, so the point
        /// lands inside the viewport.
        /// </summary>
        internal static Point Screen(FactoryFrm wf, double x, double y, double z)
        {
            wf.viewportLayout1.Entities.Regen();
            wf.viewportLayout1.ZoomFit();
            Point3D p = wf.viewportLayout1.WorldToScreen(x, y, z);
            // WorldToScreen counts Y up from the bottom, while control coordinates count down from
            // the top; with a height of 600 and p.Y of 100 the point is (x, 500).
            return new Point((int)p.X, wf.viewportLayout1.ClientSize.Height - (int)p.Y);
        }

        /// <summary>The user's click: the control's own mouse down, up and click.</summary>
        static void UserClick(Control c, Point pt)
        {
            // Invoking the protected Control methods raises the events and runs any overrides, as
            // a real click would; OnClick accepts the mouse arguments as plain EventArgs.
            foreach (string on in new[] { "OnMouseDown", "OnMouseUp", "OnClick" })
                typeof(Control).GetMethod(on, Any).Invoke(c, new object[] { new MouseEventArgs(MouseButtons.Left, 1, pt.X, pt.Y, 0) });
        }

        static void ClickNode(FactoryFrm wf, TreeNode node)
        {
            // EnsureVisible scrolls the node into view so its Bounds are on screen; the 2 by 2
            // offset puts the click inside its label.
            node.EnsureVisible();
            UserClick(wf.treeView_World, node.Bounds.Location + new Size(2, 2));
        }

        /// <summary>
        /// Mapping the origin through the transformation yields its translation; Translation(7, 0,
        /// 0) gives (7, 0, 0).
        /// </summary>
        internal static Point3D Origin(BlockReference br) => br.Transformation * Point3D.Origin;

        /// <summary>
        /// Makes a primitive named "Box" with sizes 1, 2 and 3; the saved-project test reads the 3
        /// back as _BoxHeight.
        /// </summary>
        static void Box(FactoryFrm wf) => wf.Create_GeometryPrimitive("Box", Color.Red, Geom_Primitive.Geom_PrimitiveType.Box, 1, 2, 3, 0, 0, 0, 0, 0, 0, 0, 0);

        internal static void Run(Action<FactoryFrm> test, string project = "")
        {
            UiThread.Run(() =>
            {
                // Static state carries over between tests, so it is reset before each one.
                _Answers.Clear();
                _Error = null;
                // The part library is the working folder's "Part".
                string cwd = Environment.CurrentDirectory;
                // Removing Part gives each test an empty part library; M5 relies on Part1 being
                // the library's first item.
                if (Directory.Exists(Dir + "/Part")) Directory.Delete(Dir + "/Part", true);
                Directory.CreateDirectory(Dir);
                // The working folder changes before the window starts, so the window uses the
                // temporary directory; an empty project starts without one, while a path opens
                // that project.
                Environment.CurrentDirectory = Dir;
                FactoryFrm wf = StartTests.Start(project);
                // The finally hides the window and restores the working folder even when the test
                // or Answered throws.
                try { test(wf); Answered(); }
                finally { wf.Hide(); Environment.CurrentDirectory = cwd; }
            });
        }

        [Fact]
        public void M1_DWG_is_read_on_the_CAD_layer_that_the_check_shows_and_hides() => Run(wf =>
        {
            // The file dialog is answered by typing the path of an empty a.dwg into its editable
            // combo box and pressing Open.
            Answer<Form>(f =>
            {
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = File("a.dwg", "");
                Controls(f).OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            Click(wf.Btn_ReadDWG);
            Answered();
            Assert.Equal(Path.Combine(Dir, "a.dwg"), wf.openFileDialog.FileName);
            // Each click toggles the check, and the CAD layer's visibility must follow it both
            // ways.
            Click(wf.CADCAMPage__ShowDWG);
            Assert.Equal(wf.CADCAMPage__ShowDWG.Checked, wf.viewportLayout1.Layers[wf._CADLayer].Visible);
            Click(wf.CADCAMPage__ShowDWG);
            Assert.Equal(wf.CADCAMPage__ShowDWG.Checked, wf.viewportLayout1.Layers[wf._CADLayer].Visible);
        });

        [Fact]
        public void M2_picture_added_edited_refused_and_deleted_after_asking() => Run(wf =>
        {
            string png = File("p.png");
            // The first picture gets 300 by 200 and the second the defaults; a missing file is
            // refused with a message that starts with its path.
            New(wf.PartPage__NewPicture, "textBox_File", png, "textBox_Width", "300", "textBox_Height", "200");
            New(wf.PartPage__NewPicture, "textBox_File", png);
            Assert.StartsWith("/no.png", Refused(wf.PartPage__NewPicture, "textBox_File", "/no.png"));
            Edit(wf.PartPage__NewPicture, "Picture1", "textBox_Width", "50");
            Answered();
            Assert.Equal(new[] { "Picture1", "Picture2" }, wf._PictureDictionary.Keys);
            Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
            // Editing only the width keeps the height from the first New: width 50 and height 200
            // give the corner (50, 200, 0).
            Assert.Equal(new Point3D(50, 200, 0), picture._picture.Vertices[2]);

            // Cancel keeps the picture; OK deletes it, and its tree node goes with it.
            wf._CurrentPicture = picture;
            Answer<AreYouSureFrm>(R.Cancel);
            Click(wf.deletePicture);
            Answer<AreYouSureFrm>(R.OK);
            Click(wf.deletePicture);
            Assert.Equal(new[] { "Picture2" }, wf._PictureDictionary.Keys);
            Assert.Single(wf._PicturesRootNode.Nodes);
        });

        [Fact]
        public void M3_primitives_get_their_sizes_and_a_double_click_edits() => Run(wf =>
        {
            // An empty alpha is reported, and the dialog stays open.
            string message = null;
            // Queue order matters: pressing OK with an empty alpha opens the message box while
            // this answer is still running, so the next queued answer reads it, and the dialog is
            // then cancelled.
            Answer<FrmGeometry_Primitive>(f =>
            {
                Fill(f, "OK", "Text_ColorAlpha", "");
                Assert.Equal(R.None, f.DialogResult);
                f.DialogResult = R.Cancel;
            });
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            // The three clicks below meet these answers in turn: cancelled, box of 100, 200 and
            // 300, and on tab 2 a cylinder of radius 100.
            Answer<FrmGeometry_Primitive>("OK", "textBox_x", "100", "textBox_y", "200", "textBox_z", "300", "Text_ColorAlpha", "255");
            Answer<FrmGeometry_Primitive>(f =>
            {
                Find<TabControl>(f, "TabCtrl_Primitive").SelectedIndex = 2;
                Fill(f, "OK", "textCylinder_Radius", "100");
            });
            for (int i = 0; i < 3; i++) Click(wf.barGeometry_Box);
            Answered();
            Assert.NotEmpty(message);
            // The cancelled dialog took no name, so the box is Primitive1 and the cylinder
            // Primitive2.
            Geom_Primitive box = wf._GeomPrimitiveDictionary["Primitive1"], cylinder = wf._GeomPrimitiveDictionary["Primitive2"];
            cylinder._br.Transformation = new Translation(0, 0, 600);
            // The cylinder is 10 high, so lifted to z 600 it spans 600 to 610, and the point at
            // 605 lies within it.
            Point pt = Screen(wf, 0, 0, 605);
            Assert.Equal(new Vector3D(100, 200, 300), box._br.BoxMax - box._br.BoxMin);
            // Radius 100 gives a width of 200 on both axes.
            Assert.Equal(new Vector3D(200, 200, 10), cylinder._br.BoxMax - cylinder._br.BoxMin);

            // Hovering picks too, but only the double-click opens the editor.
            wf.viewportLayout1.ActionMode = devDept.Eyeshot.actionType.SelectVisibleByPick;
            // A move with no button only picks; the double click then opens the editor on the
            // picked cylinder.
            Mouse(wf, "viewportLayout1_MouseMove", pt, MouseButtons.None);
            Answer<FrmGeometry_Primitive>("OK", "textCylinder_Height", "70");
            Mouse(wf, "viewportLayout1_DoubleClick", pt, MouseButtons.Left, 2);
            Assert.Equal(70, cylinder._CylinderHeight);
        });

        [Fact]
        public void M4_missing_helper_program_gives_its_message() => Run(wf =>
        {
            // The helper program is absent, so only the message box opens, and its text is kept.
            string message = null;
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            Click(wf.barGeometry_ER_Solid);
            Answered();
            Assert.StartsWith("The program could not be started: ", message);
        });

        [Fact]
        public void M5_part_class_from_an_STL_and_from_the_part_library() => Run(wf =>
        {
            // The first class saves its model to the part library, which the explorer then lists
            // as Part1.
            NewPart(wf);
            // The second class takes the model of the first from the part library.
            Answer<Part.SelectPart_Frm>(R.OK);
            Answer<Part.PartClassFrm>("simpleButton_Library");
            Answer<ModelExploreFrm>(e => { Assert.Equal("Part1", e.listView.Items[0].Name); e._modelName = "Part1"; e.DialogResult = R.OK; });
            Answer<Part.PartClassFrm>("simpleButton_OK");
            Click(wf.Btn_NewPartClass);
            // A third New cancelled in the chooser must add no class.
            Answer<Part.SelectPart_Frm>(R.Cancel);
            Click(wf.Btn_NewPartClass);
            Answered();
            Assert.Equal(new[] { "Part1", "Part2" }, wf._CPartDictionary.Keys);
            Assert.Equal(new double[] { 10, 20, 30 }, wf._CPartDictionary["Part2"]._BoundingBox);
        });

        [Fact]
        public void M6_piece_of_two_parts_inserted_boxed_reset_and_deleted() => Run(wf =>
        {
            Part.CPiece piece = NewPiece(wf);
            // The second Insert presses Edit at once; no piece editor answer is queued, and the
            // single node below shows no second piece was added.
            Answer<Part.SelectPart_Frm>("simpleButton_Edit");
            Click(wf.barButtonItem_InsertPiece);
            Answered();
            // Both parts come from the same 10 by 20 by 30 STL, so the bound volume is that size.
            Assert.Equal(new Point3D(10, 20, 30), piece._BoundVolume);
            Assert.Equal("Piece1", wf._PiecesRootNode.Nodes.Cast<TreeNode>().Single().Text);

            wf._CurrentPiece = piece;
            Click(wf.BoundBoxVisible_Menu);
            Assert.True(piece.BOXVISIBLE);
            // Homing must undo an animation offset, mapping the origin back onto itself.
            piece._br._AnimateTransformation = new Translation(5, 0, 0);
            Click(wf.HomingPieceAnimate_Menu);
            Assert.Equal(Point3D.Origin, piece._br._AnimateTransformation * Point3D.Origin);
            // Deleting a piece asks nothing, so no answer is queued.
            Click(wf.deletePiece);
            Assert.Empty(wf._CPieceDictionary);
            Assert.Empty(wf._PiecesRootNode.Nodes);
        });

        [Fact]
        public void M7_accessories_unique_edited_and_deleted_after_asking() => Run(wf =>
        {
            // Each accessory file is made through the DMT window first.
            string first = MakeDmt(wf, "first"), second = MakeDmt(wf, "second");
            New(wf.barButton_AccessoryNew, "textBox_Dmt", first);
            // A second New with the same file still makes a separately named Accessory2, which the
            // edit then points at the second file.
            New(wf.barButton_AccessoryNew, "textBox_Dmt", first);
            Edit(wf.barButton_AccessoryNew, "Accessory2", "textBox_Dmt", second);
            Answered();
            Assert.Equal(new[] { "Accessory1", "Accessory2" }, wf._AccessoryDictionary.Keys);
            Assert.Equal(second, wf._AccessoryDictionary["Accessory2"]._dmtfile);

            wf._CurrentAccessory = wf._AccessoryDictionary["Accessory1"];
            // Cancel keeps the accessory; OK deletes it and its node.
            Answer<AreYouSureFrm>(R.Cancel);
            Click(wf.deleteAccessory);
            Answer<AreYouSureFrm>(R.OK);
            Click(wf.deleteAccessory);
            Assert.Equal(new[] { "Accessory2" }, wf._AccessoryDictionary.Keys);
            Assert.Single(wf._AccessoriesRootNode.Nodes);
        });

        [Fact]
        public void M8_fence_along_its_track_refused_edited_and_deleted() => Run(wf =>
        {
            // The track has three points and two stretches, so the fence is built from two
            // entities.
            New(wf.PartPage__FenceNew, "textBox_Track", "0,0;1000,0;1000,500");
            // A track of a single point is refused with a message naming it.
            Assert.Equal("0,0 ?", Refused(wf.PartPage__FenceNew, "textBox_Track", "0,0"));
            Edit(wf.PartPage__FenceNew, "Fence1", "textBox_Height", "900");
            Answered();
            Fence_Project.Fence fence = wf._FenceDictionary.Values.Single();
            Assert.Equal(2, fence.Entities.Count);
            // Regen updates the box so that the edited height of 900 shows as its top.
            wf.viewportLayout1.Entities.Regen();
            Assert.Equal(900, fence._br.BoxMax.Z, 3);

            // Deleting a fence asks nothing, so no answer is queued.
            wf._CurrentFence = fence;
            Click(wf.deleteFence);
            Assert.Empty(wf._FenceDictionary);
            Assert.Empty(wf._FencesRootNode.Nodes);
        });

        [Fact]
        public void M9_lights_unique_refused_edited_and_deleted_after_asking() => Run(wf =>
        {
            string dmtco = MakeDmt(wf, "lamp");
            New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
            // A DIO of x is refused with a message naming the entry.
            Assert.Equal("x, 1 ?", Refused(wf.PartPage__NewLight, "textBox_Dmt", dmtco, "textBox_DIO", "x"));
            New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
            Edit(wf.PartPage__NewLight, "Light1", "textBox_DIO", "7");
            Answered();
            Assert.Equal(7, wf._LightDictionary["Light1"]._PowerDIO_Index);

            // The right-click on the node must open the light menu, whose delete asks first.
            MachineTests.ClickNode(wf, "Light1", MouseButtons.Right);
            Assert.True(wf.LightMenu.Visible);
            Answer<AreYouSureFrm>(R.OK);
            Click(wf.deleteLightMenu);
            Assert.Equal(new[] { "Light2" }, wf._LightDictionary.Keys);
            // The current light's block reference must be gone from the viewport's entities.
            Assert.DoesNotContain(wf._CurrentLight._LightBr, wf.viewportLayout1.Entities);
        });

        [Fact]
        public void M10_KanBan_added_edited_and_its_name_not_taken_twice() => Run(wf =>
        {
            New(wf.PartPage__NewKanBan, "textBox_Title", "Line 1");
            New(wf.PartPage__NewKanBan, "textBox_Title", "Other");
            Edit(wf.PartPage__NewKanBan, "KanBan1", "textBox_Width", "2000");
            Answered();
            KanBan_Project.KanBan kanban = wf._KanbanDictionary.Values.Single();
            Assert.Equal("Line 1", kanban.TITLE);
            // Regen refreshes the box so that the edited width of 2000 is its X extent.
            wf.viewportLayout1.Entities.Regen();
            Assert.Equal(2000, kanban._Br.BoxMax.X - kanban._Br.BoxMin.X, 3);
        });

        [Fact]
        public void M11_DMT_file_made_from_an_STL_is_picked_for_an_accessory() => Run(wf =>
        {
            // The DMT window ends hidden, and its list holds the new package.
            string dmtco = MakeDmt(wf, "bracket");
            Assert.False(wf._DmtFile_DefineDlg.Visible);
            Assert.Contains("bracket.dmtco", Find<ListBox>(wf._DmtFile_DefineDlg, "listBox_DmtFiles").Items.Cast<string>());

            Answer<Form>(R.OK);
            Answer<Accessory_Project.AccessoryClassFrm>("textBox_Dmt_Browse");
            // A click on the package's tile in the DMT explorer.
            Answer<DmtfileExploreFrm>(e => UserClick(Controls(e).OfType<UIControl.UCDmtcoFile>().First(t => t.Info.FileName == dmtco).Controls[0], Point.Empty));
            Answer<Accessory_Project.AccessoryClassFrm>("simpleButton_OK");
            Click(wf.barButton_AccessoryNew);
            Answered();
            Assert.Equal(dmtco, wf._AccessoryDictionary["Accessory1"]._dmtfile);
            Mesh mesh = (Mesh)wf.viewportLayout1.Blocks["Accessory1.dmt"].Entities.Single();
            // The mesh keeps the STL's third vertex, (0, 20, 30).
            Assert.Equal(new Point3D(0, 20, 30), mesh.Vertices[2]);
        });

        [Fact]
        public void M12_user_coordinate_added_hidden_deleted_and_undone() => Run(wf =>
        {
            // The new coordinate is placed where the forecast track point stands, here (1, 2, 3).
            wf._TrackPt_Forecast.Transformation = new Translation(1, 2, 3);
            Click(wf.PartPage__UserCoorNew);
            BlockReference coor = wf._List_UserCoor.Single();
            Assert.Equal(new Point3D(1, 2, 3), Origin(coor));
            Assert.Equal("UserCoord0", wf._UserCoorRootNode.Nodes[0].Text);
            Click(wf.AppearancePage_UserCoorShowHide);
            Assert.False(coor.Visible);
            Click(wf.PartPage__UserCoorNew);
            BlockReference other = wf._List_UserCoor[1];

            // Deleting the first of two leaves the other's node, whose menu deletes it.
            MachineTests.ClickNode(wf, "UserCoord0", MouseButtons.Right);
            Assert.True(wf.UserCoorMenu.Visible);
            Click(wf.deleteUserCoor);
            Assert.Same(other, wf._List_UserCoor.Single());
            wf.UserCoorMenu.Hide();
            MachineTests.ClickNode(wf, "UserCoord1", MouseButtons.Right);
            Assert.True(wf.UserCoorMenu.Visible);
            Click(wf.deleteUserCoor);
            Assert.Empty(wf._List_UserCoor);
            // A single Undo restores only the last deletion, the second coordinate.
            Click(wf.Undo);
            Assert.Same(other, wf._List_UserCoor.Single());
        });

        [Fact]
        public void M13_Delete_removes_the_selection_and_Undo_brings_it_back() => Run(wf =>
        {
            // One object of each kind is made and selected, so one Delete key press must remove
            // them all from their lists and from the viewport.
            BlockReference coor = wf.Add_UserCoordinate(new Identity());
            Box(wf);
            New(wf.PartPage__NewKanBan);
            New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
            Part.CPiece piece = NewPiece(wf);
            BlockReference[] all = { coor, wf._GeomPrimitiveDictionary["Box"]._br, wf._KanbanDictionary["KanBan1"]._Br, wf._PictureDictionary["Picture1"]._br, piece._br };
            foreach (BlockReference br in all) br.Selected = true;
            Key(wf, "viewportLayout1_KeyDown", Keys.Delete);
            System.Collections.ICollection[] lists = { wf._List_UserCoor, wf._GeomPrimitiveDictionary, wf._KanbanDictionary, wf._PictureDictionary, wf._CPieceDictionary };
            Assert.All(lists, Assert.Empty);
            Assert.Empty(all.Intersect(wf.viewportLayout1.Entities));

            // Setting the undo count to 5 lets one Undo bring back all five deletions, one object
            // per list.
            wf.barEdit_UndoNum.EditValue = 5;
            Click(wf.Undo);
            Assert.All(lists, c => Assert.Single(c));
        });

        [Fact]
        public void M14_Space_hides_and_shows_and_the_menu_stops_selecting() => Run(wf =>
        {
            New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
            Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
            // The picture's node is clicked, so Space acts on that picture; a second Space shows
            // it again.
            ClickNode(wf, wf._PicturesRootNode.Nodes[0]);
            Key(wf, "treeView_World_KeyDown", Keys.Space);
            Assert.False(picture._br.Visible || picture._bShow);
            Key(wf, "treeView_World_KeyDown", Keys.Space);
            Assert.True(picture._br.Visible && picture._bShow);
            // Turning off Selectable_Picture must make the picture unselectable in the view.
            Click(wf.Selectable_Picture);
            Assert.False(picture._br.Selectable);
        });

        [Fact]
        public void M15_tree_and_3D_clicks_show_the_object_in_the_grid() => Run(wf =>
        {
            New(wf.PartPage__FenceNew);
            New(wf.PartPage__FenceNew);
            // A pick in the view while no tree node is selected yet, as after start.
            Fence_Project.Fence fence = wf._FenceDictionary["Fence2"];
            fence._br.Transformation = new Translation(0, 0, 5000);
            Point pt = Screen(wf, 1000, 0, 5500);
            wf.viewportLayout1.ActionMode = devDept.Eyeshot.actionType.SelectByPick;
            UserClick(wf.viewportLayout1, pt);
            // The pick selects both the grid object and the matching tree node.
            Assert.Same(fence, wf.propertyGrid1.SelectedObject);
            Assert.Same(wf._FencesRootNode.Nodes[1], wf.treeView_World.SelectedNode);

            // A tree click shows Fence1 in the grid and tags the grid with its kind.
            ClickNode(wf, wf._FencesRootNode.Nodes[0]);
            Assert.Same(wf._FenceDictionary["Fence1"], wf.propertyGrid1.SelectedObject);
            Assert.Equal("Fence", wf.propertyGrid1.Tag);
        });

        [Fact]
        public void M16_moved_by_numbers_and_by_the_manipulator_and_undone() => Run(wf =>
        {
            New(wf.PartPage__FenceNew);
            BlockReference br = wf._FenceDictionary["Fence1"]._br;
            // The fence is made the selected entity before Move, so the manipulate window acts on
            // it.
            wf._selectedEnt = br;
            br.Selected = true;
            Click(wf.Menu_EntityMove);
            Fill(wf._Manipulatefrm, "simpleButton_SetLocal", "Trans_x", "100");
            Assert.Equal(new Point3D(100, 0, 0), Origin(br));
            // A second Set without a new Move moves nothing; the window keeps the entry.
            Fill(wf._Manipulatefrm, "simpleButton_SetLocal", "Trans_x", "50");
            Assert.Equal(new Point3D(100, 0, 0), Origin(br));
            Assert.Equal("50.0000", Find<Control>(wf._Manipulatefrm, "Trans_x").Text);

            Click(wf.Menu_EntityMove);
            // Setting the manipulator's transformation stands in for dragging; the double click
            // commits it, adding (0, 50, 0) to the earlier (100, 0, 0).
            wf.viewportLayout1.ObjectManipulator.Transformation = new Translation(0, 50, 0);
            Mouse(wf, "viewportLayout1_DoubleClick", Point.Empty, MouseButtons.Left, 2);
            Assert.Equal(new Point3D(100, 50, 0), Origin(br));
            // Undo reverses only the manipulator move, back to (100, 0, 0).
            Click(wf.Undo);
            Assert.Equal(new Point3D(100, 0, 0), Origin(br));
        });

        [Fact]
        public void Saved_and_opened_the_project_gives_each_object_back()
        {
            // The project file sits in the shared folder, so the second Run can open it.
            string path = Path.Combine(Dir, "scene.vr");
            Run(wf =>
            {
                string dmtco = MakeDmt(wf, "saved");
                New(wf.PartPage__NewPicture, "textBox_File", File("p.png"));
                New(wf.barButton_AccessoryNew, "textBox_Dmt", dmtco);
                New(wf.PartPage__FenceNew);
                New(wf.PartPage__NewLight, "textBox_Dmt", dmtco);
                New(wf.PartPage__NewKanBan, "textBox_Title", "Line 1");
                Box(wf);
                // The piece is moved so the reopened project can show its position was saved.
                NewPiece(wf)._br.Transformation = new Translation(7, 0, 0);
                wf.Save_Project(path);
            });
            Run(wf =>
            {
                // Values entered before saving come back, as do the defaults, such as picture
                // width 1000, and the piece's offset of 7.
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
