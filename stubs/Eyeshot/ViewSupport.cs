// Stand-in for devDept Eyeshot (CAD engine and renderer): the viewport's parts - modes, projection (Viewport), toolbar, object manipulator, grid, lights, clipping plane and draw parameters.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

namespace devDept.Eyeshot
{
    public enum actionType
    {
        None,
        SelectByPick,
        SelectVisibleByPick,
        SelectVisibleByPickDynamic,
        SelectVisibleByPickLabel,
        SelectVisibleByBox,
        SelectByBoxEnclosed,
        SelectByPolygon,
        SelectVisibleByPolygon,
        Zoom,
        Pan,
        Rotate,
        ZoomWindow
    }

    public enum viewType
    {
        Top,
        Bottom,
        Front,
        Back,
        Left,
        Right,
        Isometric,
        Trimetric
    }

    public enum displayType
    {
        Wireframe,
        Shaded,
        Rendered,
        Flat,
        HiddenLines
    }

    public enum projectionType
    {
        Perspective,
        Orthographic
    }

    public enum shadowType
    {
        None,
        Realistic
    }

    public enum silhouettesDrawingType
    {
        None,
        LastFrame,
        Always
    }

    /// <summary>What picking selects.</summary>
    [Flags]
    public enum selectionFilterType
    {
        Nothing = 0,
        Vertex = 1,
        Edge = 2,
        Face = 4,
        Entity = 8
    }

    /// <summary>Parameters handed to the drawing hooks.</summary>
    public class DrawParams
    {
        /// <summary>World units per pixel at the camera target.</summary>
        public float ScreenToWorld;
    }

    public class RenderParams : DrawParams { }

    public class DrawSilhouettesParams : DrawParams { }

    public class DrawSceneParams : DrawParams { }

    public class EyeshotException : Exception
    {
        public EyeshotException(string message) : base(message) { }
    }

    /// <summary>A view of the layout: projects between world and screen (Y up from the bottom edge).</summary>
    public class Viewport
    {
        readonly ViewportLayout owner;

        internal Viewport(ViewportLayout owner, Camera camera)
        {
            this.owner = owner;
            Camera = camera;
        }

        public Camera Camera { get; set; }

        double Width => Math.Max(1, owner.ClientSize.Width);
        double Height(double height) => Math.Max(1, height);

        /// <summary>Pixels per world unit at the target (orthographic) or per unit of depth (perspective focal length).</summary>
        double Scale(double height) => Height(height) / 2 / Camera.HalfHeightAtTarget;

        double Near => Camera.Distance * 1e-3;
        double Far => Camera.Distance * 1e3;

        /// <summary>World point to screen x, y (pixels, y from the bottom) and depth (0 at the near plane, 1 at the far plane).</summary>
        public void Project(double height, double x, double y, double z, out double screenX, out double screenY, out double depth)
        {
            Vector3D d = new Vector3D(Camera.Location, new Point3D(x, y, z));
            double xc = Vector3D.Dot(d, Camera.AxisX), yc = Vector3D.Dot(d, Camera.AxisY), zc = -Vector3D.Dot(d, Camera.AxisZ);
            double f = Camera.ProjectionMode == projectionType.Perspective ? Scale(height) * Camera.Distance / zc : Scale(height);
            screenX = Width / 2 + xc * f;
            screenY = Height(height) / 2 + yc * f;
            depth = (zc - Near) / (Far - Near);
        }

        /// <summary>Screen points (x, y, depth) back to world points.</summary>
        public Point3D[] UnProject(Point3D[] screenPoints, double height)
        {
            return screenPoints.Select(s =>
            {
                double zc = Near + s.Z * (Far - Near);
                double f = Camera.ProjectionMode == projectionType.Perspective ? Scale(height) * Camera.Distance / zc : Scale(height);
                double xc = (s.X - Width / 2) / f, yc = (s.Y - Height(height) / 2) / f;
                return Camera.Location + Camera.AxisX * xc + Camera.AxisY * yc - Camera.AxisZ * zc;
            }).ToArray();
        }

        /// <summary>Ray through a screen point (y from the bottom): origin and unit direction.</summary>
        internal void Ray(double screenX, double screenY, double height, out Point3D origin, out Vector3D direction)
        {
            double f = Scale(height);
            double xs = (screenX - Width / 2) / f, ys = (screenY - Height(height) / 2) / f;
            if (Camera.ProjectionMode == projectionType.Perspective)
            {
                origin = Camera.Location;
                direction = Camera.AxisX * (xs / Camera.Distance) + Camera.AxisY * (ys / Camera.Distance) - Camera.AxisZ;
            }
            else
            {
                origin = Camera.Location + Camera.AxisX * xs + Camera.AxisY * ys + Camera.AxisZ * (Camera.Distance * 1e3);
                direction = -Camera.AxisZ;
            }
            direction.Normalize();
        }

        /// <summary>World units per pixel at the target.</summary>
        internal double WorldPerPixel(double height) => 1 / Scale(height);
    }

    /// <summary>Grid drawn on the XY plane.</summary>
    public class Grid
    {
        public double Step = 10;
        public bool AutoStep = true;
        public bool AutoSize;
        public bool Visible = true;
        public Point2D Min = new Point2D(-100, -100);
        public Point2D Max = new Point2D(100, 100);
    }

    /// <summary>Scene extents shown around the entities, or used instead of them by ZoomFit.</summary>
    public class BoundingBox
    {
        public Point3D Min = new Point3D(-100, -100, -100);
        public Point3D Max = new Point3D(100, 100, 100);
        public bool Visible;
        public bool OverrideSceneExtents;
    }

    /// <summary>Light source.</summary>
    public class Light
    {
        public lightType Type = lightType.Directional;
        public bool Stationary = true;
        public bool YieldShadow;
        public Point3D Position = Point3D.Origin;
    }

    /// <summary>Clipping plane.</summary>
    public class ClippingPlane
    {
        public bool Active;
        public Plane Plane = Plane.XY;
    }

    /// <summary>Settings of the rendered display mode.</summary>
    public class DisplayModeSettingsRendered
    {
        public shadowType ShadowMode = shadowType.Realistic;
        public silhouettesDrawingType SilhouettesDrawingMode = silhouettesDrawingType.LastFrame;
    }

    /// <summary>Progress text shown while a work unit runs.</summary>
    public class ProgressBar
    {
        public string Text;
    }

    /// <summary>Origin symbol.</summary>
    public class OriginSymbol
    {
        public bool Visible = true;
    }

    /// <summary>Button of the viewport toolbar.</summary>
    public class ToolBarButton
    {
        public enum styleType
        {
            PushButton,
            ToggleButton
        }

        public delegate void ClickEventHandler(object sender, EventArgs e);

        public event ClickEventHandler Click;

        public Image Image;
        public string Name;
        public string ToolTipText;
        public styleType Style;
        public bool Visible;
        public bool Pushed;

        public ToolBarButton(Image image, string name, string toolTipText, styleType style, bool visible)
        {
            Image = image;
            Name = name;
            ToolTipText = toolTipText;
            Style = style;
            Visible = visible;
        }

        /// <summary>What a press does: toggle buttons flip Pushed, then Click is raised.</summary>
        internal virtual void Press(ViewportLayout viewport)
        {
            if (Style == styleType.ToggleButton)
                Pushed = !Pushed;
            Click?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Restores the trimetric view and fits the scene.</summary>
    public class HomeToolBarButton : ToolBarButton
    {
        public HomeToolBarButton(string name, styleType style, bool visible) : base(null, name, name, style, visible) { }

        internal override void Press(ViewportLayout viewport)
        {
            viewport.SetView(viewType.Trimetric, true, false);
            base.Press(viewport);
        }
    }

    /// <summary>Magnifying glass (nothing to magnify: the stand-in draws no scene).</summary>
    public class MagnifyingGlassToolBarButton : ToolBarButton
    {
        public MagnifyingGlassToolBarButton(string name, styleType style, bool visible) : base(null, name, name, style, visible) { }
    }

    /// <summary>Button that switches an action mode on while pushed.</summary>
    public abstract class ActionToolBarButton : ToolBarButton
    {
        readonly actionType action;

        protected ActionToolBarButton(string name, styleType style, bool visible, actionType action) : base(null, name, name, style, visible)
        {
            this.action = action;
        }

        /// <summary>Pushing one action button releases the others.</summary>
        internal override void Press(ViewportLayout viewport)
        {
            base.Press(viewport);
            foreach (ActionToolBarButton other in viewport.ToolBar.Buttons.OfType<ActionToolBarButton>())
                if (other != this)
                    other.Pushed = false;
            viewport.ActionMode = Pushed ? action : actionType.None;
        }
    }

    public class ZoomWindowToolBarButton : ActionToolBarButton
    {
        public ZoomWindowToolBarButton(string name, styleType style, bool visible) : base(name, style, visible, actionType.ZoomWindow) { }
    }

    public class ZoomToolBarButton : ActionToolBarButton
    {
        public ZoomToolBarButton(string name, styleType style, bool visible) : base(name, style, visible, actionType.Zoom) { }
    }

    public class PanToolBarButton : ActionToolBarButton
    {
        public PanToolBarButton(string name, styleType style, bool visible) : base(name, style, visible, actionType.Pan) { }
    }

    public class RotateToolBarButton : ActionToolBarButton
    {
        public RotateToolBarButton(string name, styleType style, bool visible) : base(name, style, visible, actionType.Rotate) { }
    }

    /// <summary>Fits the scene in the view.</summary>
    public class ZoomFitToolBarButton : ToolBarButton
    {
        public ZoomFitToolBarButton(string name, styleType style, bool visible) : base(null, name, name, style, visible) { }

        internal override void Press(ViewportLayout viewport)
        {
            viewport.ZoomFit();
            base.Press(viewport);
        }
    }

    /// <summary>Row of buttons drawn over the viewport.</summary>
    public class ToolBar
    {
        public enum positionType
        {
            HorizontalTopCenter
        }

        internal const int ButtonSize = 24;

        public positionType Position;
        public bool Visible;
        public List<ToolBarButton> Buttons;
        internal Size ViewportSize;

        public ToolBar(positionType position, bool visible, ToolBarButton[] buttons)
        {
            Position = position;
            Visible = visible;
            Buttons = buttons.ToList();
        }

        /// <summary>Screen rectangle of each visible button (top-centered row).</summary>
        internal IEnumerable<KeyValuePair<ToolBarButton, Rectangle>> Layout()
        {
            List<ToolBarButton> shown = Visible ? Buttons.Where(b => b.Visible).ToList() : new List<ToolBarButton>();
            int x = (ViewportSize.Width - shown.Count * ButtonSize) / 2;
            foreach (ToolBarButton b in shown)
            {
                yield return new KeyValuePair<ToolBarButton, Rectangle>(b, new Rectangle(x, 4, ButtonSize, ButtonSize));
                x += ButtonSize;
            }
        }

        /// <summary>True when the mouse position is on a button.</summary>
        public bool Contains(Point location) => Layout().Any(p => p.Value.Contains(location));

        internal ToolBarButton ButtonAt(Point location) => Layout().Where(p => p.Value.Contains(location)).Select(p => p.Key).FirstOrDefault();
    }

    /// <summary>User interface element made of entities of its own.</summary>
    public abstract class UserInterfaceSymbolBase
    {
        public EntityList Entities { get; } = new EntityList();
    }

    /// <summary>
    /// Handles that move the selected entities. Enable shows it at InitialTransformation; dragging
    /// a translation arrow (or the center box, in the view plane) or a rotation ring composes
    /// Transformation, applied to the entities by Apply. Entities holds the handles in the order
    /// Translate, TranslateX, TranslateY, TranslateZ, RotateX, RotateY, RotateZ.
    /// </summary>
    public class ObjectManipulator : UserInterfaceSymbolBase
    {
        public class ObjectManipulatorEventArgs : EventArgs { }

        public delegate void ObjectManipulatorEventHandler(object sender, ObjectManipulatorEventArgs e);

        public event ObjectManipulatorEventHandler MouseDrag;

        /// <summary>Handle length on screen, in pixels.</summary>
        internal const double HandlePixels = 80;

        List<Entity> edited = new List<Entity>();
        /// <summary>Block-to-world transformation of the level the edited entities are in.</summary>
        Transformation level = new Identity();

        public Transformation Transformation { get; set; } = new Identity();
        public Transformation InitialTransformation { get; private set; } = new Identity();
        public bool Visible { get; private set; }
        public bool ShowOriginalWhileEditing = true;
        public double TranslationStep;
        public double RotationStep;
        public Color ArrowColorX = Color.Red;
        public Color ArrowColorY = Color.Green;
        public Color ArrowColorZ = Color.Blue;

        Entity Handle(int i) => i < Entities.Count ? Entities[i] : null;
        public Entity Translate => Handle(0);
        public Entity TranslateX => Handle(1);
        public Entity TranslateY => Handle(2);
        public Entity TranslateZ => Handle(3);
        public Entity RotateX => Handle(4);
        public Entity RotateY => Handle(5);
        public Entity RotateZ => Handle(6);

        /// <summary>The delta followed by the initial placement.</summary>
        public Transformation FullTransformation => Transformation * InitialTransformation;

        internal ViewportLayout Owner;

        /// <summary>Default handles: a center box, arrows along X, Y, Z and rings about X, Y, Z.</summary>
        public ObjectManipulator()
        {
            Mesh box = Mesh.CreateBox(1.6, 1.6, 1.6);
            box.Translate(-.8, -.8, -.8);
            Entities.Add(box);
            Vector3D[] axes = { Vector3D.AxisX, Vector3D.AxisY, Vector3D.AxisZ };
            Color[] colors = { ArrowColorX, ArrowColorY, ArrowColorZ };
            for (int i = 0; i < 6; i++)
            {
                Mesh m = i < 3
                    ? Mesh.CreateArrow(.4, 15, .6, 3, 20, Mesh.natureType.RichSmooth)
                    : new Entities.Region(new Circle(Plane.ZX, new Point3D(5, 0, 0), .4)).RevolveAsMesh(0, 2 * Math.PI, Vector3D.AxisX, Point3D.Origin, 20, .1, Mesh.natureType.RichSmooth);
                Transformation turn = new Transformation();
                turn.Rotation(Vector3D.AxisX, axes[i % 3], Point3D.Origin);
                m.TransformBy(turn);
                m.Color = colors[i % 3];
                m.ColorMethod = colorMethodType.byEntity;
                Entities.Add(m);
            }
        }

        /// <summary>Shows the manipulator at the given placement, for the selected entities of the current level.</summary>
        public void Enable(Transformation initialTransformation, bool centerOnSelection)
        {
            InitialTransformation = (Transformation)initialTransformation.Clone();
            Transformation = new Identity();
            edited = Owner == null ? new List<Entity>() : Owner.Entities.CurrentEntities.Where(e => e.Selected).ToList();
            level = Owner == null ? new Identity() : Owner.Entities.CurrentTransformation;
            if (centerOnSelection && edited.Count > 0)
            {
                BoxBuilder box = new BoxBuilder();
                foreach (Entity e in edited)
                    e.AddToBox(box, new Identity(), Owner.Blocks);
                Point3D c = (box.Min + box.Max) / 2;
                InitialTransformation = Owner.Entities.CurrentTransformation * new Translation(c.X, c.Y, c.Z);
            }
            Visible = true;
        }

        /// <summary>Transforms the edited entities by Transformation (a world move, taken into their level) and hides the manipulator.</summary>
        public void Apply()
        {
            Transformation toLevel = (Transformation)level.Clone();
            toLevel.Invert();
            foreach (Entity e in edited)
                e.TransformBy(toLevel * Transformation * level);
            edited.Clear();
            Visible = false;
        }

        /// <summary>Hides the manipulator without changing the entities.</summary>
        public void Cancel()
        {
            edited.Clear();
            Visible = false;
        }

        internal void OnMouseDrag() => MouseDrag?.Invoke(this, new ObjectManipulatorEventArgs());
    }

    /// <summary>Runs a job, synchronously (ViewportLayout.DoWork) or on a background thread (StartWork).</summary>
    public abstract class WorkUnit
    {
        protected virtual void DoWork(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs) { }

        /// <summary>Called on the UI thread once DoWork has finished.</summary>
        protected virtual void WorkCompleted(ViewportLayout viewportLayout) { }

        /// <summary>Runs the work now, on this thread.</summary>
        public void DoWork() => DoWork(new System.ComponentModel.BackgroundWorker(), new System.ComponentModel.DoWorkEventArgs(null));

        internal void Run(System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs e) => DoWork(worker, e);

        internal void Complete(ViewportLayout viewportLayout) => WorkCompleted(viewportLayout);

        /// <summary>Texts shown while work runs; the stand-in has no translations, so the key is the text.</summary>
        protected static class Language
        {
            public static string getLocalizedString(string key) => key;
        }

        /// <summary>Reports progress; false when the work was cancelled.</summary>
        protected bool UpdateProgressAndCheckCanceled(int progress, int total, string text, System.ComponentModel.BackgroundWorker worker, System.ComponentModel.DoWorkEventArgs doWorkEventArgs, bool checkCancel)
        {
            if (worker != null && worker.WorkerReportsProgress)
                worker.ReportProgress(total == 0 ? 100 : progress * 100 / total, text);
            if (worker != null && worker.CancellationPending)
            {
                doWorkEventArgs.Cancel = true;
                return false;
            }
            return true;
        }
    }

    public class WorkCompletedEventArgs : EventArgs
    {
        public WorkCompletedEventArgs(WorkUnit workUnit)
        {
            WorkUnit = workUnit;
        }

        public WorkUnit WorkUnit { get; }
    }

    public delegate void WorkCompletedEventHandler(object sender, WorkCompletedEventArgs e);
}
