/*
 * Keeps user coordinate frames in step across three places: the _List_UserCoor list, the
 * viewport's entities and the child nodes of _UserCoorRootNode. Turns command strings into
 * viewport settings: action modes, camera views, display modes, visibility toggles and the tangent
 * used when drawing arcs. Builds the meshes and colours for the object manipulator, and switches
 * the UI language. For the language, LoadDefaultLanguage maps the saved culture code to a combo
 * label and passes it to Set_Language. Set_Language stores _Language, reloads each open form
 * through LoadAll, then relabels the tree and menu from _Menu_LanguageDictionary.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Region = devDept.Eyeshot.Entities.Region;
using CMachine_part;
using Part;
using Command_Project;
using Coordinate;
using ScreenLine;
using Accessory_Project;
using DevExpress.XtraBars;
using ER_Solid;
using Light_Project;
using CAM_Mill;
using System.Net.NetworkInformation;
using System.Management;
using UIControl;
using System.Xml.Linq;
using AGV_Project;
using PNF_Project;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        #region ***************用户坐标函数***************
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public BlockReference Add_UserCoordinate(Transformation trans)
        {
            // Adds the frame to the list first, so Count - 1 is its index and the node label
            // matches it: the first frame added to an empty list becomes "UserCoord0", the next
            // "UserCoord1".
            BlockReference br = new BlockReference(trans, "UserCoord");
            _List_UserCoor.Add(br);
            viewportLayout1.Entities.Add(br, 0);
            // Image index 35 is used for both the normal and the selected state, so the icon does
            // not change when the node is picked.
            TreeNode nd = new TreeNode("UserCoord" + (_List_UserCoor.Count - 1).ToString(), 35, 35);
            // The tag holds the name, the list index at creation time and the block reference
            // itself, so code that reads the tag can reach the viewport entity without searching
            // the list.
            nd.Tag = new TreenodeTag("UserCoord" + (_List_UserCoor.Count - 1).ToString(), _List_UserCoor.Count - 1, br, nd.ImageIndex);
            _UserCoorRootNode.Nodes.Add(nd);
            // Both the world root and the user coordinate root are expanded so the new node is
            // visible at once.
            _WorldNodeRoot.Expand();
            _UserCoorRootNode.Expand();
            return br;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public bool Remove_UserCoorAt(int Id)
        {
            // An index outside 0..Count-1 returns false with no dialog; for example, with 3
            // frames, Id 3 or -1 just returns false.
            int iCount = _List_UserCoor.Count;
            if (iCount > Id && Id >= 0)
            {
                // 编辑轨迹 时 是否使用该 UserCoor, 不删除并提示
                bool bFailed = false;
                string strTaskName = "";
                string strPath = "";

                // Each machine is asked whether a task uses this frame index; the first machine
                // that answers true stops the loop, and its task name and path, filled through the
                // ref arguments, go into the message.
                foreach (var item in gRoboxFram._CMachineDictionary.Values)
                {
                    if (item.CheckUserCoorInTask(Id, ref strTaskName, ref strPath))
                    {
                        bFailed = true;
                        break;
                    }
                }

                // 在使用, 不删
                if (bFailed)
                {
                    // A frame in use is never removed; the user is only told where it is
                    // referenced, and false is returned.
                    AreYouSureFrm AreYouSureFrm = new AreYouSureFrm(true);
                    AreYouSureFrm.Content = Properties.Resources.Resource_UserCoor + Id + Properties.Resources.Refered_In + strTaskName + Properties.Resources.UnderPath + strPath;
                    AreYouSureFrm.ShowDialog();
                    return false;
                }

                // 删除使用者坐标系
                else
                {
                    // The entry is looked up by index and then removed by reference, and the same
                    // object is removed from the viewport.
                    BlockReference br = _List_UserCoor[Id];
                    _List_UserCoor.Remove(br);
                    viewportLayout1.Entities.Remove(br);
                    // The node at Id goes with its frame (nodes are added in list order), so each
                    // remaining node still holds its own frame. Each node's text and tag index were
                    // fixed when it was added, so after removing a middle entry the labels and
                    // indexes no longer match list positions.
                    _UserCoorRootNode.Nodes.RemoveAt(Id);
                    return true;
                }
            }
            return false;
        }
        #endregion

        #region *************動作模式**********
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ActionMode(string str)
        {
            // Strings not listed here leave the action mode unchanged. Only the vertex and box
            // cases set SelectionFilterMode; every other case keeps whatever filter was set
            // before.
            switch (str)
            {
                //基础操作方式
                case ("_LButtonDown"):
                case ("none"):
                case ("None"): ChangeActionMode(actionType.None); break;
                case ("SelectVertices"):
                    viewportLayout1.SelectionFilterMode = selectionFilterType.Entity | selectionFilterType.Vertex;
                    ChangeActionMode(actionType.SelectByPolygon); break;
                // EditPolyline only switches to enclosed-box selection; it does not change the
                // selection filter.
                case ("EditPolyline"): ChangeActionMode(actionType.SelectByBoxEnclosed); break;
                case ("SelectByBox"):
                    viewportLayout1.SelectionFilterMode = selectionFilterType.Entity | selectionFilterType.Vertex;
                    ChangeActionMode(actionType.SelectVisibleByBox); break;
                // The context menu's pick and dynamic selection items, and the keys that teach and
                // jog give when they end.
                case ("SelectVisibleByPick"):
                case ("_SelectByPick"): ChangeActionMode(actionType.SelectVisibleByPick); break;
                case ("select"):
                case ("SelectByDynamic"): ChangeActionMode(actionType.SelectVisibleByPickDynamic); break;

            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void ChangeActionMode(actionType mode)
        {
            // Switching to any mode other than None first applies the manipulator's pending
            // transformation, so a drag in progress is committed before the new mode takes over.
            // Switching to None leaves it pending. Visibility is read from gRoboxFram's viewport,
            // while Apply runs on this form's viewport.
            if (gRoboxFram.viewportLayout1.ObjectManipulator.Visible && mode != actionType.None)
            {
                this.viewportLayout1.ObjectManipulator.Apply();
            }
            this.viewportLayout1.ActionMode = mode;
        }
        #endregion

        #region 视角
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void View(string str)
        {
            // Each case passes true and the viewport's own AnimateCamera setting to SetView, then
            // redraws. An unknown string changes nothing.
            switch (str)
            {
                //方位检视
                case ("Top"): viewportLayout1.SetView(viewType.Top, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Right"): viewportLayout1.SetView(viewType.Right, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Front"): viewportLayout1.SetView(viewType.Front, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Isometric"): viewportLayout1.SetView(viewType.Isometric, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Bottom"): viewportLayout1.SetView(viewType.Bottom, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Left"): viewportLayout1.SetView(viewType.Left, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
                case ("Back"): viewportLayout1.SetView(viewType.Back, true, viewportLayout1.AnimateCamera); viewportLayout1.Invalidate(); break;
            }
        }
        #endregion

        #region 显示方式

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void Display(string str)
        {
            // Every mode case sets DisplayMode and then invalidates so the change is drawn at
            // once; an unmatched string does nothing.
            switch (str)
            {
                //显示方式
                // The first label of each pair is the context menu's name for the mode.
                case ("Shaded"):
                case ("Solid"): viewportLayout1.DisplayMode = displayType.Shaded; viewportLayout1.Invalidate(); break;
                case ("Wire Frame"):
                case ("Wireframe"): viewportLayout1.DisplayMode = displayType.Wireframe; viewportLayout1.Invalidate(); break;
                case ("Hidden Lines"):
                case ("Hidden Line"): viewportLayout1.DisplayMode = displayType.HiddenLines; viewportLayout1.Invalidate(); break;
                case ("Rendered"):
                case ("Divided"): viewportLayout1.DisplayMode = displayType.Rendered; viewportLayout1.Invalidate(); break;
                case ("Flat Lines"):
                case ("Consistent"): viewportLayout1.DisplayMode = displayType.Flat; viewportLayout1.Invalidate(); break;
                // Special does not change the display mode. It calls UpdateBoundingBox and then
                // flips the box's visibility, so calling it twice hides the box again.
                case ("Special"):
                    {
                        UpdateBoundingBox();
                        viewportLayout1.BoundingBox.Visible = !viewportLayout1.BoundingBox.Visible;
                        viewportLayout1.Invalidate();
                        break;
                    }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void StpModelDisplayAccuracy(double value)
        {
            // Only solids inside block definitions are regenerated with the given value. Solids
            // placed directly in the scene are reached only by the final Entities.Regen call,
            // which is not given the value.
            foreach (var item in viewportLayout1.Blocks.Values)
            {
                foreach (var ent in item.Entities)
                {
                    if (ent is Solid3D)
                    {
                        // Each solid has its own try block, so a solid whose Regen throws is
                        // skipped and the remaining solids are still regenerated.
                        try
                        {
                            (ent as Solid3D).Regen(value);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
            // Regenerating the scene entities after the blocks lets block references pick up the
            // regenerated block geometry.
            viewportLayout1.Entities.Regen();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void HideShow(string str)
        {
            // Each case flips the current state rather than setting it, so the same command both
            // shows and hides.
            switch (str)
            {
                case ("Symbol"): viewportLayout1.OriginSymbol.Visible = !viewportLayout1.OriginSymbol.Visible; viewportLayout1.Invalidate(); break; // 世界坐标系
                case ("BoundingBox"): viewportLayout1.BoundingBox.Visible = !viewportLayout1.BoundingBox.Visible; viewportLayout1.Invalidate(); break;
                case ("Vertex"): viewportLayout1.ShowVertices = !viewportLayout1.ShowVertices; viewportLayout1.Invalidate(); break;
                case ("WorldPlane"): viewportLayout1.Grid.Visible = !viewportLayout1.Grid.Visible; viewportLayout1.Invalidate(); break;
                // AutoHide only flips the form's flag and does not redraw, since nothing in the
                // view changes here.
                case ("AutoHide"): _bAutoHide = !_bAutoHide; break;
                // This flag is a static member of ScreenLine, so flipping it affects the whole
                // process, not just this form's viewport.
                case ("ShowTime"): ScreenLine.ScreenLine._bAnimateCalculateLength = !ScreenLine.ScreenLine._bAnimateCalculateLength; break;

            }
        }
        #endregion

        #region 圆弧正切向量
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDrawingArcTagent(string strTagent)
        {
            // Any unlisted value falls back to +X, including "Z" and an empty string; a null
            // string also reaches default, because switching on a null string selects the default
            // branch.
            switch (strTagent)
            {
                //圆弧正切向量
                case ("X"): viewportLayout1.currentTangentVector3D = Vector3D.AxisX; break;
                case ("-X"): viewportLayout1.currentTangentVector3D = new Vector3D(-1, 0, 0); break;
                case ("Y"): viewportLayout1.currentTangentVector3D = Vector3D.AxisY; break;
                case ("-Y"): viewportLayout1.currentTangentVector3D = new Vector3D(0, -1, 0); break;
                default: viewportLayout1.currentTangentVector3D = Vector3D.AxisX; break;
            }
        }
        #endregion

        #region 变换操作面板
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetObjectManipulator()
        {
            // The manipulator's entity list is cleared before rebuilding, so calling this again
            // does not stack a second set of meshes. It works on whichever manipulator object the
            // viewport holds at the time, so running it after SetDragTcpManipulator styles the
            // MyOM instance.
            ERView vpl = viewportLayout1;
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Clear();
            #region 拖啦移動面板
            Mesh tmp;
            Mesh xTranslation;
            // A 1.6 cube shifted by half its size (-0.8 on each axis) sits centred on the origin
            // as the free-move handle.
            tmp = Mesh.CreateBox(1.6, 1.6, 1.6);
            tmp.Translate(-.8, -.8, -.8);
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(tmp);

            // The X arrow has a 15-unit stem and is shifted by -7.5, half its stem, so the stem is
            // centred on the origin. The Y arrow is a copy of it given a quarter turn about Z.
            xTranslation = Mesh.CreateArrow(.4, 15, .6, 3, 20, Mesh.natureType.RichSmooth);
            xTranslation.Translate(-7.5, 0, 0);
            Mesh yTranslation = (Mesh)xTranslation.Clone();
            yTranslation.Rotate(Math.PI / 2, Vector3D.AxisZ); // Y-translation is similar to X but it's rotated.

            // The third arrow is half as long (7.5), is turned a quarter turn about Y and is not
            // shifted, so it starts at the origin instead of crossing it.
            tmp = Mesh.CreateArrow(.4, 7.5, .6, 3, 20, Mesh.natureType.RichSmooth);
            tmp.Rotate(-Math.PI / 2, Vector3D.AxisY);

            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(xTranslation);
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(yTranslation);
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(tmp);

            //----
            // Setting ObjectManipulator entities colors.

            vpl.ObjectManipulator.TranslateX.Color = Color.Pink;
            // Colours go through the manipulator's named handle properties rather than the meshes
            // just added.
            vpl.ObjectManipulator.TranslateY.Color = Color.Orange;
            vpl.ObjectManipulator.TranslateZ.Color = Color.Aquamarine;
            vpl.ObjectManipulator.Translate.Color = Color.Chocolate;
            //----
            #endregion
            #region 三维旋转面板

            Region r = new Region(new Circle(5, 0, 0, .4));
            // A circle of radius 0.4 centred 5 units out on X, revolved half a turn about -Y,
            // gives a half ring of radius 5 with a 0.4 tube, reaching 5.4 from the centre. The Y
            // handle is the same half ring given a quarter turn about Z.
            Mesh xHandle = r.RevolveAsMesh(0, Math.PI, -Vector3D.AxisY, Point3D.Origin, 20, .1, Mesh.natureType.RichSmooth);
            Mesh yHandle = (Mesh)xHandle.Clone();
            yHandle.Rotate(Math.PI / 2, Vector3D.AxisZ);

            r = new Region(new Circle(5, 0, 0, .4));
            // The Z handle is a full turn, not a half turn. The two quarter turns, first about Z
            // and then about Y, move it into its own plane.
            Mesh zHandle = r.RevolveAsMesh(0, 2 * Math.PI, Vector3D.AxisY, Point3D.Origin, 20, .1, Mesh.natureType.RichSmooth);
            zHandle.Rotate(Math.PI / 2, Vector3D.AxisZ);
            zHandle.Rotate(Math.PI / 2, Vector3D.AxisY);

            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(yHandle);
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(xHandle);
            ((UserInterfaceSymbolBase)(vpl.ObjectManipulator)).Entities.Add(zHandle);

            //----
            // Setting ObjectManipulator entities colors.
            vpl.ObjectManipulator.RotateX.Color = Color.Pink;
            // The rotation handles are added as Y, X, Z, while the translation arrows went in as
            // X, Y, Z.
            vpl.ObjectManipulator.RotateY.Color = Color.Orange;
            vpl.ObjectManipulator.RotateZ.Color = Color.Aquamarine;
            #endregion

            // Compiling after all meshes and colours are set makes the rebuilt handles ready to
            // draw.
            vpl.CompileUserInterfaceElements();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetDragTcpManipulator()
        {

            // This replaces the viewport's manipulator object, so meshes and colours set up
            // earlier on the old object do not carry over.
            viewportLayout1.ObjectManipulator = new MyOM();
            // An alpha of 50 out of 255 makes each arrow about one fifth opaque over the scene.
            viewportLayout1.ObjectManipulator.ArrowColorX = Color.FromArgb(50, Color.Red);
            viewportLayout1.ObjectManipulator.ArrowColorY = Color.FromArgb(50, Color.Green);
            viewportLayout1.ObjectManipulator.ArrowColorZ = Color.FromArgb(50, Color.Blue);
            // The manipulator starts at the identity transformation, that is, at the world origin
            // with no rotation.
            viewportLayout1.ObjectManipulator.Enable(new Identity(), true);
            viewportLayout1.CompileUserInterfaceElements();
        }

        #endregion

        #region Multilanguage
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void LoadDefaultLanguage()
        {
            // Only the three culture codes below are mapped. Any other saved value leaves the
            // combo box at whatever it already shows, and that label is then applied.
            string strLanguage = ER_Factory.Properties.Settings.Default.DefaultLanguage;
            switch (strLanguage)
            {
                case ("zh-CN"):
                    Language_Set.EditValue = "简体";
                    break;
                case ("zh-HK"):
                    Language_Set.EditValue = "繁體";
                    break;
                case ("en"):
                    Language_Set.EditValue = "English";
                    break;
            }
            // Passing false skips the window state toggle in Set_Language while the form is still
            // loading.
            Set_Language((Language_Set.EditValue).ToString(), false);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Set_Language(string Language, bool bLoadFrmFirst = true)
        {
            Form frm;
            // The three labels are the combo box texts, not culture codes. Any other string leaves
            // _Language and the forms as they are, but the tree and menu below are still
            // relabelled with the current _Language.
            switch (Language)
            {
                case ("English"):
                    _Language = EnvironmentLanguage.English;
                    MultiLanguage.SetDefaultLanguage("en");
                    // Each open form in _Factory_Forms is reloaded after the default language is
                    // set, so LoadLanguage reads the new culture.
                    foreach (Form item in _Factory_Forms)
                    {
                        frm = item;
                        LoadAll(frm);
                    }
                    break;
                case ("简体"):
                    _Language = EnvironmentLanguage.Chinese_CN;
                    MultiLanguage.SetDefaultLanguage("zh-CN");
                    foreach (Form item in _Factory_Forms)
                    {
                        frm = item;
                        LoadAll(frm);
                    }
                    break;
                case ("繁體"):
                    _Language = EnvironmentLanguage.Chinese_HK;
                    MultiLanguage.SetDefaultLanguage("zh-HK");
                    foreach (Form item in _Factory_Forms)
                    {
                        frm = item;
                        LoadAll(frm);
                    }
                    break;
                default:
                    break;
            }
            // These run after the switch so they read the _Language just set.
            SetTreeView_Language(_Language);
            SetMenuStrip_Language(_Language); // Menustrip 不會重新LoadAll一二次, 手動set Menustrip 

            // Only a user-driven switch toggles the window; startup passes false.
            if (bLoadFrmFirst)
            {
                this.WindowState = FormWindowState.Normal;//避免DockSite更新不正常，原因不明，只能出此下攻
                this.WindowState = FormWindowState.Maximized;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected internal void LoadAll(Form form)
        {
            // The resource type is chosen by the form's Name string. Two branches also load child
            // forms that the form itself does not cover.
            if (form.Name == "HomeFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(HomeFrm));
            }
            else if (form.Name == "ConfigFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(ConfigFrm));
            }
            else if (form.Name == "CalibrationFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(CalibrationFrm));
            }
            else if (form.Name == "TeachFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(TeachFrm));
            }
            else if (form.Name == "WaitJogFrm")
            {
                // A form named WaitJogFrm is loaded with the JogMachine_Frm type, and its joint
                // and Cartesian child forms are loaded with their own types.
                MultiLanguage.LoadLanguage(form, typeof(JogMachine_Frm));
                var waitjogfrm = form as JogMachine_Frm;
                MultiLanguage.LoadLanguage(waitjogfrm._JointFrm, typeof(JointFrm));
                MultiLanguage.LoadLanguage(waitjogfrm._CartesianFrm, typeof(CartesianFrm));
            }
            else if (form.Name == "VisionFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(VisionFrm));
            }
            else if (form.Name == "MillFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(MillFrm));
                // The tool path form is reached through the MillFrm type itself, not through the
                // form instance passed in.
                MultiLanguage.LoadLanguage(MillFrm._ToolPathVisualFrm, typeof(ToolPathVisualFrm));
            }
            #region 底层变量
            else if (form.Name == "Inopgeng")
            {
                MultiLanguage.LoadLanguage(form, typeof(Inopgeng));
            }
            else if (form.Name == "Nfsnfn")
            {
                MultiLanguage.LoadLanguage(form, typeof(Nfsnfn));
            }
            else if (form.Name == "TeachFunction")
            {
                MultiLanguage.LoadLanguage(form, typeof(TeachFunction));
            }
            else if (form.Name == "PVisionFrm")
            {
                MultiLanguage.LoadLanguage(form, typeof(PVisionFrm));
            }
            else if (form.Name == "ModbusTCP_Frm")
            {
                MultiLanguage.LoadLanguage(form, typeof(ModbusTCP_Frm));
            }
            #endregion 底层变量
            else
            {
                // Any other form is translated only when Type.GetType finds a type for the form's
                // Name string; a null result leaves the form untouched.
                if (Type.GetType(form.Name) != null)
                {
                    MultiLanguage.LoadLanguage(form, Type.GetType(form.Name));
                }
            }
        }

        // Ribbon Menu.Language
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetTreeView_Language(EnvironmentLanguage language)
        {
            Menu_Language mn;
            // The root text comes from the Materials entry. When that key is missing, the root
            // keeps its current text.
            if (_Menu_LanguageDictionary.ContainsKey("Materials")) // Materials
            {
                mn = _Menu_LanguageDictionary["Materials"];
                switch (language)
                {
                    case EnvironmentLanguage.English:
                        _WorldNodeRoot.Text = mn._english;
                        break;
                    case EnvironmentLanguage.Chinese_CN:
                        _WorldNodeRoot.Text = mn._chinese;
                        break;
                    case EnvironmentLanguage.Chinese_HK:
                        _WorldNodeRoot.Text = mn._chinese_cht;
                        break;
                    // Any language not listed falls back to the simplified Chinese text.
                    default:
                        _WorldNodeRoot.Text = mn._chinese;
                        break;
                }
            }

            // Only the direct children of the world root are visited, matched by node Name. A
            // child whose Name has no dictionary entry keeps its text, and deeper nodes are not
            // touched.
            foreach (TreeNode item in _WorldNodeRoot.Nodes)
            {
                if (_Menu_LanguageDictionary.ContainsKey(item.Name))
                {
                    mn = _Menu_LanguageDictionary[item.Name];
                    switch (language)
                    {
                        case EnvironmentLanguage.English:
                            item.Text = mn._english;
                            break;
                        case EnvironmentLanguage.Chinese_CN:
                            item.Text = mn._chinese;
                            break;
                        case EnvironmentLanguage.Chinese_HK:
                            item.Text = mn._chinese_cht;
                            break;
                        default:
                            item.Text = mn._chinese;
                            break;
                    }
                }
            }

        }


        #endregion
    }
}
