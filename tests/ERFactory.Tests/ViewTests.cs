/*
 * Checks the view, display and helper settings of the main window by setting ribbon edit values,
 * clicking menu and toolbar entries, and then reading the viewport's state. With starts a fresh
 * window for each test. Answer lets a test reply to a modal window that the next call will open.
 * Click reaches ribbon items through the menu strip inside the ribbon. Eye reduces the camera's
 * orientation to a rounded direction string, so views compare without floating point noise. The
 * camera bookmark list is static, so its test clears it first, and the language test sets Chinese
 * back at its end.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Geometry;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;
using ER_Factory;
using Xunit;

namespace ERFactory.Tests
{
    /// <summary>Jobs V1-V13 and U1-U5: views, display, helpers, camera bookmarks, language, help, options, history.</summary>
    public class ViewTests
    {
        /// <summary>Starts the program with no project, runs the test on its window, then hides it.</summary>
        static void With(Action<FactoryFrm, ViewportLayout> test)
        {
            UiThread.Run(() =>
            {
                // Starts with an empty path, so each test begins with no project.
                FactoryFrm wf = StartTests.Start("");
                test(wf, wf.viewportLayout1);
                // The window is only hidden here. The next Start disposes it.
                wf.Hide();
            });
        }

        /// <summary>Answers the next modal window of type T, once it shows, as a user would.</summary>
        internal static void Answer<T>(Action<T> answer) where T : Form
        {
            // A form timer ticks on the UI thread even while a modal window runs its own message
            // loop, so the answer runs inside that loop. It must be set up before the call that
            // opens the window, because that call only returns once the window closes.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                T form;
                // The loading window of a project opens and closes on a thread of its own.
                try { form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.Modal); }
                catch (InvalidOperationException) { return; }
                // If the window is not shown yet, the tick tries again 50 ms later.
                if (form == null) return;
                // The timer is disposed before answering, so each Answer handles exactly one
                // window.
                timer.Dispose();
                answer(form);
            };
            timer.Start();
        }

        internal static void Press(Form form, string button)
        {
            // A button matches by name or by caption, so named buttons such as Btn_Ok and
            // captioned ones such as Save or Open can both be pressed.
            form.Controls.OfType<Button>().First(b => b.Name == button || b.Text == button).PerformClick();
        }

        /// <summary>Clicks the ribbon's menu entry of the item (not a page or group of that name).</summary>
        internal static void Click(FactoryFrm wf, BarItem item)
        {
            // Declared as null first so that the lambda can call itself on submenus.
            Func<ToolStripItemCollection, ToolStripItem> find = null;
            // The search is depth first, so a match inside a submenu wins over the entry itself.
            // An entry matches when it is enabled and its text equals the item's caption.
            find = items => items.Cast<ToolStripItem>().Select(i => (i is ToolStripMenuItem ? find(((ToolStripMenuItem)i).DropDownItems) : null)
                ?? (i.Enabled && i.Text == item.Caption ? i : null)).FirstOrDefault(i => i != null);
            // The ribbon holds a single menu strip, and the first match found in it is clicked.
            find(wf.ribbon.Controls.OfType<MenuStrip>().Single().Items).PerformClick();
        }

        /// <summary>Where the camera looks from: its Z axis, rounded.</summary>
        static string Eye(ViewportLayout vp)
        {
            Quaternion q = vp.Camera.Rotation;
            // This is the third column of the rotation matrix of q, divided by the squared norm n,
            // so a quaternion that is not of unit length gives the same axis. For the identity
            // rotation (0, 0, 0, 1), n is 1 and the result is 0 0 1, the top view.
            double n = q.X * q.X + q.Y * q.Y + q.Z * q.Z + q.W * q.W;
            // Rounds to three places. Adding 0 turns a negative zero into 0, so the value prints
            // without a sign.
            Func<double, double> r = d => Math.Round(d / n, 3) + 0;
            return r(2 * (q.X * q.Z + q.Y * q.W)) + " " + r(2 * (q.Y * q.Z - q.X * q.W)) + " " + r(n - 2 * (q.X * q.X + q.Y * q.Y));
        }

        [Fact]
        public void Standard_views_turn_the_camera() => With((wf, vp) =>
        {
            // Without animation, the camera reaches each view at once.
            vp.AnimateCamera = false;
            wf.barView.EditValue = "Top";
            Assert.Equal("0 0 1", Eye(vp));
            wf.barView.EditValue = "Front";
            // Front looks from -Y and Left looks from -X.
            Assert.Equal("0 -1 0", Eye(vp));
            wf.barView.EditValue = "Left";
            Assert.Equal("-1 0 0", Eye(vp));
        });

        [Fact]
        public void Display_modes_from_the_ribbon_and_the_context_menu() => With((wf, vp) =>
        {
            wf.barDisplay.EditValue = "Hidden Line";
            Assert.Equal(displayType.HiddenLines, vp.DisplayMode);
            foreach (var item in new[] { Tuple.Create(wf.Menu_Display_Render, displayType.Rendered),
                Tuple.Create(wf.Menu_Display_Flat, displayType.Flat), Tuple.Create(wf.Menu_Display_Wire, displayType.Wireframe),
                Tuple.Create(wf.Menu_Display_HiddenLine, displayType.HiddenLines), Tuple.Create(wf.Menu_Display_Shader, displayType.Shaded) })
            {
                item.Item1.PerformClick();
                Assert.Equal(item.Item2, vp.DisplayMode);
            }
            // The bounding box state is read first, so the checks hold whatever its starting
            // state. Two clicks restore it, and the Special display mode flips it once more.
            bool box = vp.BoundingBox.Visible;
            wf.Menu_Display_BoundingBox.PerformClick();
            Assert.Equal(!box, vp.BoundingBox.Visible);
            wf.Menu_Display_BoundingBox.PerformClick();
            Assert.Equal(box, vp.BoundingBox.Visible);
            wf.barDisplay.EditValue = "Special";
            Assert.Equal(!box, vp.BoundingBox.Visible);
        });

        [Fact]
        public void Scene_helpers_switch_on_and_off() => With((wf, vp) =>
        {
            bool grid = vp.Grid.Visible, symbol = vp.OriginSymbol.Visible;
            // Each helper value toggles its helper, and AutoHide switches the hiding of pieces
            // outside the view on.
            wf.barHideShow.EditValue = "WorldPlane";
            Assert.Equal(!grid, vp.Grid.Visible);
            wf.barHideShow.EditValue = "Symbol";
            Assert.Equal(!symbol, vp.OriginSymbol.Visible);
            wf.barHideShow.EditValue = "AutoHide";
            Assert.True(wf._bAutoHide);
            // A piece that fills the view stays; one beyond its edges is hidden.
            Part.CPiece floor = SimulationTests.Piece(wf, SimulationTests.BoxStl("floor", 4000, 4000, 10));
            vp.SetView(viewType.Top, false, false);
            vp.Camera.Target = new Point3D(2000, 2000, 0);
            vp.Camera.Distance = 500;
            // Hiding is decided during the paint. Moving the target to x = 20000 takes the view
            // off the floor.
            vp.PaintBackBuffer();
            Assert.True(floor._br.Visible);
            vp.Camera.Target = new Point3D(20000, 2000, 0);
            vp.PaintBackBuffer();
            Assert.False(floor._br.Visible);
        });

        [Fact]
        public void Selection_modes_from_the_context_menu() => With((wf, vp) =>
        {
            wf.Menu_Select_ByPick.PerformClick();
            Assert.Equal(actionType.SelectVisibleByPick, vp.ActionMode);
            wf.Menu_Select_ByBox.PerformClick();
            Assert.Equal(actionType.SelectVisibleByBox, vp.ActionMode);
            wf.Menu_Select_ByDynamic.PerformClick();
            Assert.Equal(actionType.SelectVisibleByPickDynamic, vp.ActionMode);
            wf.Menu_Select_None.PerformClick();
            Assert.Equal(actionType.None, vp.ActionMode);
        });

        [Fact]
        public void Toolbar_toggles_projection_and_clipping_plane() => With((wf, vp) =>
        {
            // The same button switches to orthographic projection and back to perspective.
            wf.ChangeProjection_ClickEventHandler(vp.ToolBar.Buttons[9], EventArgs.Empty);
            Assert.Equal(projectionType.Orthographic, vp.Camera.ProjectionMode);
            wf.ChangeProjection_ClickEventHandler(vp.ToolBar.Buttons[9], EventArgs.Empty);
            Assert.Equal(projectionType.Perspective, vp.Camera.ProjectionMode);

            // The clipping button is pushed before its handler runs, and the handler then turns
            // the plane on.
            vp.ToolBar.Buttons[7].Pushed = true;
            wf.ClippingPlane1_ON_OFF_ClickEventHandler(vp.ToolBar.Buttons[7], EventArgs.Empty);
            Assert.True(vp.ClippingPlane1.Active);
            Click(wf, wf.AppearancePage_ClipMovable);
            Assert.True(wf._bClipPlane_Movable);
        });

        [Fact]
        public void Grid_and_manipulator_steps_and_a_grid_that_is_no_whole_number() => With((wf, vp) =>
        {
            // A grid value of 500 gives a step of 500 and a maximum of ten steps, 5000 by 5000. A
            // value of 0 gives a step of 1.
            wf.barGrid.EditValue = 500m;
            Assert.Equal(500, vp.Grid.Step);
            Assert.Equal(new Point2D(5000, 5000), vp.Grid.Max);
            wf.barGrid.EditValue = 0m;
            Assert.Equal(1, vp.Grid.Step);

            string message = null;
            // The error is shown in a modal window, so its answer is set up before the value is
            // entered. The step stays at 1.
            Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
            wf.barGrid.EditValue = "abc";
            Assert.Equal("栅格值输入格式错误，请核实。", message.Trim('\u3000'));
            Assert.Equal(1, vp.Grid.Step);

            wf.barMoveStep.EditValue = 25m;
            Assert.Equal(25, vp.ObjectManipulator.TranslationStep);
            // 90 degrees become π/2 radians for the rotation step, compared to six places.
            wf.barRatateStep.EditValue = 90m;
            Assert.Equal(Math.PI / 2, vp.ObjectManipulator.RotationStep, 6);
            // Steps that are no number are reported and kept.
            foreach (BarEditItem step in new[] { wf.barMoveStep, wf.barRatateStep })
            {
                message = null;
                Answer<AreYouSureFrm>(f => { message = f.Content; f.Close(); });
                step.EditValue = "abc";
                Assert.NotNull(message);
            }
            // Both steps are unchanged after the bad input.
            Assert.Equal(25, vp.ObjectManipulator.TranslationStep);
            Assert.Equal(Math.PI / 2, vp.ObjectManipulator.RotationStep, 6);
        });

        [Fact]
        public void Rendering_quality_settings() => With((wf, vp) =>
        {
            Click(wf, wf.AppearancePage_AntiAliase);
            Assert.True(vp.AntiAliasing);
            // The FastZPR check sets the minimum frame rate to 15.
            Click(wf, wf.barCheck_FastZPR);
            Assert.Equal(15, vp.MinimumFramerate);
            // The viewport's small size follows the edit value.
            wf.AppearancePage_HideSmallSize.EditValue = 8m;
            Assert.Equal(8, vp.SmallSize);
        });

        [Fact]
        public void Overlay_switches() => With((wf, vp) =>
        {
            // Adds one user frame so its visibility can be toggled off and back on.
            wf.Add_UserCoordinate(new Translation(100, 0, 0));
            Click(wf, wf.AppearancePage_UserCoorShowHide);
            Assert.False(wf._List_UserCoor.Single().Visible);
            Click(wf, wf.AppearancePage_UserCoorShowHide);
            Assert.True(wf._List_UserCoor.Single().Visible);
            Click(wf, wf.AppearancePage_SnapEnable);
            Assert.True(wf.viewportLayout1.objectSnapEnabled);
        });

        [Fact]
        public void Compass_shown_and_homed_from_the_context_menu() => With((wf, vp) =>
        {
            bool shown = wf._TrackPt_Forecast.Visible;
            // The entry flips the compass's visibility. The zero entry then puts the moved compass
            // back at the origin.
            wf.Prompt_CoordinateShow.PerformClick();
            Assert.Equal(!shown, wf._TrackPt_Forecast.Visible);
            wf._TrackPt_Forecast.Transformation = new Translation(10, 20, 30);
            wf.Prompt_CoordinateZero.PerformClick();
            Assert.Equal(Point3D.Origin, wf._TrackPt_Forecast.Transformation * Point3D.Origin);
        });

        [Fact]
        public void Camera_bookmarks_recorded_deleted_saved_cleared_loaded_and_played() => With((wf, vp) =>
        {
            string path = Path.Combine(Path.GetTempPath(), "er_factory_cameras.xml");
            vp.AnimateCamera = false;
            // The bookmark list is static and outlives earlier windows, so it is emptied first.
            CameraWriter._listSavedCamera.Clear();
            foreach (string view in new[] { "Top", "Front", "Left", "Right" })
            {
                wf.barView.EditValue = view;
                Click(wf, wf.barButtonItem_RecordCamera);
            }
            // Bookmarks are numbered from 1, so 3 selects the third one, the Left view.
            wf.barEditItem_CameraList.EditValue = 3;
            Assert.Equal("-1 0 0", Eye(vp));
            Answer<AreYouSureFrm>(f => Press(f, "Btn_Ok"));
            // Once confirmed, the delete removes the selected Left bookmark and numbers the rest
            // 1, 2, 3. Playback below goes from Top to Right.
            Click(wf, wf.barButtonItem_DeleteCamera);
            Assert.Equal(new object[] { 1, 2, 3 }, wf.ComboBox_Camera.Items.Cast<object>());

            wf.saveCameraDialog.FileName = path;
            File.Delete(path);
            // The save dialog is answered through its Save button, and the open dialog further
            // down through Open.
            Answer<Form>(f => Press(f, "Save"));
            Click(wf, wf.barButton_SaveCameras);

            // Cancel keeps the three bookmarks, and Ok clears them.
            Answer<AreYouSureFrm>(f => Press(f, "Btn_Cancel"));
            Click(wf, wf.barButtonItem_ClearCameras);
            Assert.Equal(3, CameraWriter._listSavedCamera.Count);
            Answer<AreYouSureFrm>(f => Press(f, "Btn_Ok"));
            Click(wf, wf.barButtonItem_ClearCameras);
            Assert.Empty(wf.ComboBox_Camera.Items);

            wf.openCameraDialog.FileName = path;
            Answer<Form>(f => Press(f, "Open"));
            // Loading the saved file brings the three bookmarks back.
            Click(wf, wf.barButton_LoadCameras);
            Assert.Equal(3, wf.ComboBox_Camera.Items.Count);

            // Each paint moves playback on to the next bookmark: Top, then Front, then Right.
            Click(wf, wf.barButton_StartPlayCamera);
            vp.PaintBackBuffer();
            Assert.Equal("0 0 1", Eye(vp));
            vp.PaintBackBuffer();
            vp.PaintBackBuffer();
            Assert.Equal("1 0 0", Eye(vp));
            // Each bookmark moves over its own recorded duration.
            Assert.Equal(CameraWriter._listSavedCamera[2]._Time * 1000, vp.AnimateCameraDuration);
            // Stopping leaves the camera where playback reached.
            Click(wf, wf.barButton_StopPlayCamera);
            vp.PaintBackBuffer();
            Assert.Equal("1 0 0", Eye(vp));
        });

        [Fact]
        public void Full_screen_view_and_side_panels() => With((wf, vp) =>
        {
            // The zoom entry moves the viewport's container onto the form itself, and a second
            // click puts it back in the middle panel.
            wf.ToolMenu_ZoomScreen.PerformClick();
            Assert.Same(wf, wf.splitContainer_User.Parent);
            wf.ToolMenu_ZoomScreen.PerformClick();
            Assert.Same(wf.splitContainer_Middle.Panel2, wf.splitContainer_User.Parent);

            NavBarControl left = wf.navBarControl_Resource;
            // Collapsing the left pane narrows its split to the minimum size, and expanding it
            // sets the split to 320.
            left.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
            Assert.Equal(wf.splitContainer_Middle.Panel1MinSize, wf.splitContainer_Middle.SplitterDistance);
            left.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
            Assert.Equal(320, wf.splitContainer_Middle.SplitterDistance);

            // With VR-Flow shown, the bottom pane collapses and comes back at 420 pixels with its flows.
            NavBarControl bottom = wf.navBarControl_Bottom;
            bottom.ActiveGroup = wf.navBarGroup_VR_Flow;
            bottom.OptionsNavPane.NavPaneState = NavPaneState.Collapsed;
            bottom.OptionsNavPane.NavPaneState = NavPaneState.Expanded;
            Assert.Equal(wf.splitContainer_Center.Height - 420, wf.splitContainer_Center.SplitterDistance);
            Assert.True(wf._FlowFrm.Visible && wf._FlowFrm.Height > 300);
        });

        [Fact]
        public void Language_switch_relabels_the_tree_and_keeps_the_setting() => With((wf, vp) =>
        {
            // The label is emptied first, so reading English back proves that the switch relabels
            // the node.
            wf._PicturesRootNode.Text = "";
            wf.Language_Set.EditValue = "English";
            Assert.Equal("Pictures", wf._PicturesRootNode.Text);
            // A new window comes up in English, so the choice outlives the window. That window
            // becomes the global one, is set back to 简体, which selects Chinese_CN, and is then
            // hidden.
            Assert.Equal("English", StartTests.Start("").Language_Set.EditValue);
            FactoryFrm.gRoboxFram.Language_Set.EditValue = "简体";
            Assert.Equal(EnvironmentLanguage.Chinese_CN, FactoryFrm.gRoboxFram._Language);
            FactoryFrm.gRoboxFram.Hide();
        });

        [Fact]
        public void Help_opens_the_manual_through_the_shell_which_this_machine_lacks() => With((wf, vp) =>
        {
            // The exception passes out of Click, so the failed shell call is seen directly.
            Assert.Throws<Win32Exception>(() => Click(wf, wf.barSubItem_Help_Html));
        });

        [Fact]
        public void About_and_options_windows() => With((wf, vp) =>
        {
            string title = null;
            // The About box is modal, so its answer is registered before the click.
            Answer<FrmAbout>(f => { title = f.Text; f.Close(); });
            Click(wf, wf.barAbout);
            Assert.Equal("About ER-Factory", title);

            // The options window is not modal. Its check box writes the setting at once and is set
            // back before the window closes.
            Click(wf, wf.barSubItem_Options);
            bool light = wf._bWeldingOn_LightOn;
            wf._OptionFrm.checkBox_Weld_LightOn.Checked = !light;
            Assert.Equal(!light, wf._bWeldingOn_LightOn);
            wf._OptionFrm.checkBox_Weld_LightOn.Checked = light;
            wf._OptionFrm.Close();
            Assert.False(wf._OptionFrm.Visible);
        });

        [Fact]
        public void Status_prompt_and_history() => With((wf, vp) =>
        {
            // A paint refreshes the status prompt, which then reports that no tag group is aimed.
            vp.PaintBackBuffer();
            Assert.Equal("No TagGroup is aimed.", wf.Prompt_Information.Text);
            // WarningShow adds its text as the last entry of the history list.
            FactoryFrm.WarningShow(" machine loaded");
            Assert.EndsWith(" machine loaded", (string)FactoryFrm._historyRecordDlg._HistoryList.Items.Cast<object>().Last());
        });
    }
}
