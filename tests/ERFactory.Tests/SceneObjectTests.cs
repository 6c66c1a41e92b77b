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
    }
}
