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
    public partial class SceneObjectTests
    {
        static readonly string Dir = Path.Combine(Path.GetTempPath(), "er_scene_tests");

        // ---- answering the program's windows as a user would ----

        static readonly Queue<KeyValuePair<Type, Action<Form>>> _Answers = new Queue<KeyValuePair<Type, Action<Form>>>();
        static Timer _Timer;

        /// <summary>Queues an answer for the next modal window of type T: act fills it and closes it.</summary>
        static void Answer<T>(Action<T> act) where T : Form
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
                        top.BeginInvoke((MethodInvoker)(() => next(top)));
                    }
                };
            }
            _Timer.Start();
        }

        static void Answer<T>(DialogResult result) where T : Form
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

        /// <summary>Picks a file in the open/save file dialog.</summary>
        static void AnswerFile(string path)
        {
            Answer<Form>(f =>
            {
                Controls(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown && c.Visible).Text = path;
                Controls(f).OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>Checks that every queued window came and was answered.</summary>
        static void Answered()
        {
            UiThread.Pump();
            Assert.Empty(_Answers);
        }

        static T Find<T>(Control parent, string name) where T : Control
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
        static object Call(FactoryFrm wf, string method, params object[] args)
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
        static string Stl(string name)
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

        static void Run(Action<FactoryFrm> test)
        {
            UiThread.Run(() =>
            {
                _Answers.Clear();
                FactoryFrm wf = StartTests.Start("");
                try { test(wf); }
                finally { wf.Hide(); }
            });
        }

        // ---- M2 pictures ----

        [Fact]
        public void Picture_is_added_edited_and_deleted_with_confirmation()
        {
            string png = Png("p.png");
            Run(wf =>
            {
                Answer<Picture_Project.SelectPicture_Frm>(DialogResult.OK);
                Answer<Picture_Project.ERPictureClassFrm>("simpleButton_OK", "textBox_File", png, "textBox_Width", "300", "textBox_Height", "200");
                Answer<Picture_Project.SelectPicture_Frm>(DialogResult.OK);
                Answer<Picture_Project.ERPictureClassFrm>("simpleButton_OK", "textBox_File", png);
                Call(wf, "Picture_New");
                Call(wf, "Picture_New");
                Answered();
                Assert.Equal(new[] { "Picture1", "Picture2" }, wf._PictureDictionary.Keys);
                Picture_Project.ERPicture picture = wf._PictureDictionary["Picture1"];
                Assert.Equal(new Point3D(300, 200, 0), picture._picture.Vertices[2]);

                Answer<Picture_Project.SelectPicture_Frm>(f =>
                {
                    Find<ListBox>(f, "listBox_Objects").SelectedItem = "Picture1";
                    f.DialogResult = DialogResult.Yes;
                });
                Answer<Picture_Project.ERPictureClassFrm>("simpleButton_OK", "textBox_Width", "50");
                Call(wf, "Picture_New");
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
                Answer<Picture_Project.SelectPicture_Frm>(DialogResult.OK);
                Answer<Picture_Project.ERPictureClassFrm>("simpleButton_OK", "textBox_File", "/no/such.png");
                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                Answer<Picture_Project.ERPictureClassFrm>(DialogResult.Cancel);
                Call(wf, "Picture_New");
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
                {
                    Answer<Accessory_Project.SelectAccessory_Frm>(DialogResult.OK);
                    Answer<Accessory_Project.AccessoryClassFrm>("simpleButton_OK", "textBox_Dmt", first);
                    Call(wf, "Accessory_New");
                }
                Answer<Accessory_Project.SelectAccessory_Frm>(f =>
                {
                    Find<ListBox>(f, "listBox_Objects").SelectedItem = "Accessory2";
                    f.DialogResult = DialogResult.Yes;
                });
                Answer<Accessory_Project.AccessoryClassFrm>("simpleButton_OK", "textBox_Dmt", second);
                Call(wf, "Accessory_New");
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
    }
}
