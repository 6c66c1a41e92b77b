using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Geometry;
using DevExpress.XtraBars;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Jobs V1-V13 and U1-U5: views, display, helpers, camera bookmarks, language, help, options, history.</summary>
    public class ViewTests
    {
        /// <summary>Answers the next window of type T, once it shows, as a user would.</summary>
        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal);
                if (form == null) return;
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        internal static void Press(Form form, string button)
        {
            form.Controls.OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();
        }

        /// <summary>Clicks the ribbon's menu entry of the item.</summary>
        internal static void Click(FactoryFrm wf, BarItem item)
        {
            Func<ToolStripItemCollection, ToolStripItem> find = null;
            find = items => items.Cast<ToolStripItem>().Select(i => i.Text == item.Caption ? i
                : i is ToolStripMenuItem ? find(((ToolStripMenuItem)i).DropDownItems) : null).FirstOrDefault(i => i != null);
            find(wf.ribbon.Controls.OfType<MenuStrip>().Single().Items).PerformClick();
        }

        /// <summary>Where the camera looks from: its Z axis, rounded.</summary>
        static string Eye(FactoryFrm wf)
        {
            Quaternion q = wf.viewportLayout1.Camera.Rotation;
            double n = q.X * q.X + q.Y * q.Y + q.Z * q.Z + q.W * q.W;
            Func<double, double> r = d => Math.Round(d / n, 3) + 0;
            return r(2 * (q.X * q.Z + q.Y * q.W)) + " " + r(2 * (q.Y * q.Z - q.X * q.W)) + " " + r(n - 2 * (q.X * q.X + q.Y * q.Y));
        }

        [Fact]
        public void Standard_views_turn_the_camera()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.viewportLayout1.AnimateCamera = false;
                wf.barView.EditValue = "Top";
                Assert.Equal("0 0 1", Eye(wf));
                wf.barView.EditValue = "Front";
                Assert.Equal("0 -1 0", Eye(wf));
                wf.barView.EditValue = "Left";
                Assert.Equal("-1 0 0", Eye(wf));
                wf.Hide();
            });
        }

        [Fact]
        public void Display_modes_from_the_ribbon_and_the_context_menu()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                wf.barDisplay.EditValue = "Wireframe";
                Assert.Equal(displayType.Wireframe, vp.DisplayMode);
                wf.barDisplay.EditValue = "Hidden Line";
                Assert.Equal(displayType.HiddenLines, vp.DisplayMode);
                wf.Menu_Display_Render.PerformClick();
                Assert.Equal(displayType.Rendered, vp.DisplayMode);
                wf.Menu_Display_Flat.PerformClick();
                Assert.Equal(displayType.Flat, vp.DisplayMode);
                wf.Menu_Display_Shader.PerformClick();
                Assert.Equal(displayType.Shaded, vp.DisplayMode);
                wf.Menu_Display_Wire.PerformClick();
                Assert.Equal(displayType.Wireframe, vp.DisplayMode);
                wf.Menu_Display_HiddenLine.PerformClick();
                Assert.Equal(displayType.HiddenLines, vp.DisplayMode);
                bool box = vp.BoundingBox.Visible;
                wf.Menu_Display_BoundingBox.PerformClick();
                Assert.Equal(!box, vp.BoundingBox.Visible);
                wf.Menu_Display_BoundingBox.PerformClick();
                Assert.Equal(box, vp.BoundingBox.Visible);
                wf.barDisplay.EditValue = "Special";
                Assert.Equal(!box, vp.BoundingBox.Visible);
                wf.Hide();
            });
        }

        [Fact]
        public void Scene_helpers_switch_on_and_off()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                bool grid = vp.Grid.Visible, symbol = vp.OriginSymbol.Visible;
                wf.barHideShow.EditValue = "WorldPlane";
                Assert.Equal(!grid, vp.Grid.Visible);
                wf.barHideShow.EditValue = "Vertex";
                Assert.True(vp.ShowVertices);
                wf.barHideShow.EditValue = "Symbol";
                Assert.Equal(!symbol, vp.OriginSymbol.Visible);
                wf.barHideShow.EditValue = "AutoHide";
                Assert.True(wf._bAutoHide);
                wf.Hide();
            });
        }

        [Fact]
        public void Selection_modes_from_the_context_menu()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.Menu_Select_ByPick.PerformClick();
                Assert.Equal(actionType.SelectVisibleByPick, wf.viewportLayout1.ActionMode);
                wf.Menu_Select_ByDynamic.PerformClick();
                Assert.Equal(actionType.SelectVisibleByPickDynamic, wf.viewportLayout1.ActionMode);
                wf.Menu_Select_None.PerformClick();
                Assert.Equal(actionType.None, wf.viewportLayout1.ActionMode);
                wf.Menu_Select_ByBox.PerformClick();
                Assert.Equal(actionType.SelectVisibleByBox, wf.viewportLayout1.ActionMode);
                wf.Hide();
            });
        }

        [Fact]
        public void Toolbar_toggles_projection_and_clipping_plane()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                wf.ChangeProjection_ClickEventHandler(vp.ToolBar.Buttons[9], EventArgs.Empty);
                Assert.Equal(projectionType.Orthographic, vp.Camera.ProjectionMode);
                wf.ChangeProjection_ClickEventHandler(vp.ToolBar.Buttons[9], EventArgs.Empty);
                Assert.Equal(projectionType.Perspective, vp.Camera.ProjectionMode);

                vp.ToolBar.Buttons[7].Pushed = true;
                wf.ClippingPlane1_ON_OFF_ClickEventHandler(vp.ToolBar.Buttons[7], EventArgs.Empty);
                Assert.True(vp.ClippingPlane1.Active);
                Click(wf, wf.AppearancePage_ClipMovable);
                Assert.True(wf._bClipPlane_Movable);
                vp.ToolBar.Buttons[7].Pushed = false;
                wf.ClippingPlane1_ON_OFF_ClickEventHandler(vp.ToolBar.Buttons[7], EventArgs.Empty);
                Assert.False(vp.ClippingPlane1.Active);
                wf.Hide();
            });
        }

        [Fact]
        public void Grid_and_manipulator_steps()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                wf.barGrid.EditValue = 500m;
                Assert.Equal(500, vp.Grid.Step);
                Assert.Equal(new Point2D(5000, 5000), vp.Grid.Max);
                wf.barGrid.EditValue = 0m;
                Assert.Equal(1, vp.Grid.Step);

                string message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                wf.barGrid.EditValue = "abc";
                Assert.Equal("栅格值输入格式错误，请核实。", message.Trim('\u3000'));
                Assert.Equal(1, vp.Grid.Step);

                wf.barMoveStep.EditValue = 25m;
                Assert.Equal(25, vp.ObjectManipulator.TranslationStep);
                wf.barRatateStep.EditValue = 90m;
                Assert.Equal(Math.PI / 2, vp.ObjectManipulator.RotationStep, 6);
                wf.Hide();
            });
        }

        [Fact]
        public void Rendering_quality_settings()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                Click(wf, wf.AppearancePage_AntiAliase);
                Assert.True(vp.AntiAliasing);
                Click(wf, wf.barCheck_FastZPR);
                Assert.Equal(15, vp.MinimumFramerate);
                wf.AppearancePage_HideSmallSize.EditValue = 8m;
                Assert.Equal(8, vp.SmallSize);
                wf.Comb_BrepDisplayAccuracy.EditValue = "高精度(0.1mm)";
                wf.Hide();
            });
        }

        [Fact]
        public void Overlay_switches()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.Add_UserCoordinate(new Translation(100, 0, 0));
                Click(wf, wf.AppearancePage_UserCoorShowHide);
                Assert.False(wf._List_UserCoor.Single().Visible);
                Click(wf, wf.AppearancePage_UserCoorShowHide);
                Assert.True(wf._List_UserCoor.Single().Visible);
                Click(wf, wf.AppearancePage_SnapEnable);
                Assert.True(wf.viewportLayout1.objectSnapEnabled);
                Click(wf, wf.AppearancePage_FrameShowHide);
                Click(wf, wf.AppearancePage_LabelShowHide);
                Click(wf, wf.AppearancePage_LaborPointShowHide);
                Click(wf, wf.AppearancePage_LineArrow);
                wf.viewportLayout1.PaintBackBuffer();
                wf.Hide();
            });
        }

        [Fact]
        public void Compass_shown_and_homed_from_the_context_menu()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                bool shown = wf._TrackPt_Forecast.Visible;
                wf.Prompt_CoordinateShow.PerformClick();
                Assert.Equal(!shown, wf._TrackPt_Forecast.Visible);
                wf._TrackPt_Forecast.Transformation = new Translation(10, 20, 30);
                wf.Prompt_CoordinateZero.PerformClick();
                Assert.Equal(Point3D.Origin, wf._TrackPt_Forecast.Transformation * Point3D.Origin);
                wf.Hide();
            });
        }

        [Fact]
        public void Camera_bookmarks_recorded_saved_cleared_loaded_and_played()
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_cameras.xml");
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                ViewportLayout vp = wf.viewportLayout1;
                vp.AnimateCamera = false;
                CameraWriter._listSavedCamera.Clear();
                foreach (string view in new[] { "Top", "Front", "Right" })
                {
                    wf.barView.EditValue = view;
                    Click(wf, wf.barButtonItem_RecordCamera);
                }
                Assert.Equal(new object[] { 1, 2, 3 }, wf.ComboBox_Camera.Items.Cast<object>());

                wf.barEditItem_CameraList.EditValue = 1;
                Assert.Equal("0 0 1", Eye(wf));

                wf.saveCameraDialog.FileName = path;
                File.Delete(path);
                Answer<Form>(f => Press(f, "Save"));
                Click(wf, wf.barButton_SaveCameras);

                Answer<AreYouSureFrm>(f => Press(f, "Btn_Cancel"));
                Click(wf, wf.barButtonItem_ClearCameras);
                Assert.Equal(3, CameraWriter._listSavedCamera.Count);
                Answer<AreYouSureFrm>(f => Press(f, "Btn_Ok"));
                Click(wf, wf.barButtonItem_ClearCameras);
                Assert.Empty(CameraWriter._listSavedCamera);

                wf.openCameraDialog.FileName = path;
                Answer<Form>(f => Press(f, "Open"));
                Click(wf, wf.barButton_LoadCameras);
                Assert.Equal(3, wf.ComboBox_Camera.Items.Count);

                Click(wf, wf.barButton_StartPlayCamera);
                vp.PaintBackBuffer();
                Assert.Equal("0 0 1", Eye(wf));
                vp.PaintBackBuffer();
                Assert.Equal("0 -1 0", Eye(wf));
                Click(wf, wf.barButton_StopPlayCamera);
                vp.PaintBackBuffer();
                Assert.Equal("0 -1 0", Eye(wf));
                wf.Hide();
            });
        }

        [Fact]
        public void Full_screen_view_and_side_panels()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.ToolMenu_ZoomScreen.PerformClick();
                Assert.True(wf.ToolMenu_ZoomScreen.Checked);
                wf.ToolMenu_ZoomScreen.PerformClick();
                Assert.Same(wf.splitContainer_Middle.Panel2, wf.splitContainer_User.Parent);
                wf.Hide();
            });
        }

        [Fact]
        public void Language_switch_relabels_and_keeps_the_setting()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf._PicturesRootNode.Text = "";
                wf.Language_Set.EditValue = "English";
                Assert.Equal(EnvironmentLanguage.English, wf._Language);
                Assert.Equal("Pictures", wf._PicturesRootNode.Text);
                wf.Hide();
                wf = StartTests.Start("");
                Assert.Equal("English", wf.Language_Set.EditValue);
                wf.Language_Set.EditValue = "简体";
                Assert.Equal("zh-CN", MultiLanguage.DefaultLanguage);
                Assert.Equal(EnvironmentLanguage.Chinese_CN, wf._Language);
                wf.Hide();
            });
        }

        [Fact]
        public void About_and_options_windows()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                string title = null;
                Answer<FrmAbout>(f => { title = f.Text; f.Close(); });
                Click(wf, wf.barAbout);
                Assert.Contains("ER-Factory", title);

                Click(wf, wf.barSubItem_Options);
                Assert.True(wf._OptionFrm.Visible);
                wf._OptionFrm.checkBox_Weld_LightOn.Checked = !wf._OptionFrm.checkBox_Weld_LightOn.Checked;
                Assert.Equal(wf._OptionFrm.checkBox_Weld_LightOn.Checked, wf._bWeldingOn_LightOn);
                wf._OptionFrm.Close();
                Assert.False(wf._OptionFrm.Visible);
                wf.Hide();
            });
        }

        [Fact]
        public void Status_prompt_and_history()
        {
            UiThread.Run(() =>
            {
                FactoryFrm wf = StartTests.Start("");
                wf.viewportLayout1.PaintBackBuffer();
                Assert.Equal("No TagGroup is aimed.", wf.Prompt_Information.Text);
                FactoryFrm.WarningShow(" machine loaded");
                Assert.EndsWith(" machine loaded", (string)FactoryFrm._historyRecordDlg._HistoryList.Items.Cast<object>().Last());
                wf.Hide();
            });
        }
    }
}
