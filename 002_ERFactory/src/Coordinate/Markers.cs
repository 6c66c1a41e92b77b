using System;
using System.Drawing;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Region = devDept.Eyeshot.Entities.Region;

namespace Coordinate
{
    /// <summary>
    /// Frame drawn at every tag (teach point): block ER_Factory.Resource.str_tag, the block of
    /// Tag_Project.Tag.Tag.
    /// </summary>
    public class Coordinate : CoorMarker
    {
        public static int _CoorNum;

        public Coordinate(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(ER_Factory.Resource.str_tag, AxesWith(30, Ball(2, Color.White)));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Direction arrow set on the middle of each segment of a tag group track: block
    /// ER_Factory.Resource.str_arrow, a cone along +Z centred on the origin.
    /// </summary>
    public class ArrowLine : CoorMarker
    {
        public static int _CoorNum;

        public ArrowLine(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            Mesh arrow = Arrow(20, 1, Color.Orange);
            arrow.Translate(-10, 0, 0);
            arrow.Rotate(-Math.PI / 2, Vector3D.AxisY);
            AddBlock(ER_Factory.Resource.str_arrow, arrow);
            _CoorNum++;
        }
    }

    /// <summary>
    /// Tool frame (TCP) of a machine.
    /// </summary>
    public class FrameCoordinate : CoorMarker
    {
        public const string BlockName = "FrameCoordinate";
        public static int _CoorNum;

        public FrameCoordinate(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, Axes(100));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Stack point of a machine or an AGV (the place where a tool, light or piece is attached).
    /// </summary>
    public class Stack_Coor : CoorMarker
    {
        public const string BlockName = "Stack_Coor";
        public static int _CoorNum;

        public Stack_Coor(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, AxesWith(60, CenteredBox(8, 8, 8, Color.Gray)));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Labour (base) point of a machine.
    /// </summary>
    public class Labor_Coor : CoorMarker
    {
        public const string BlockName = "Labor_Coor";
        public static int _CoorNum;

        public Labor_Coor(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, AxesWith(60, Ball(5, Color.Yellow)));
            _CoorNum++;
        }
    }

    /// <summary>
    /// User coordinate frame: axes with its XY reference plane.
    /// </summary>
    public class User_RefPlanar : CoorMarker
    {
        public const string BlockName = "UserCoord";
        public static int _CoorNum;

        public User_RefPlanar(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            Mesh plane = Mesh.CreateBox(150, 150, 0.5);
            plane.ColorMethod = colorMethodType.byEntity;
            plane.Color = Color.FromArgb(60, Color.SteelBlue);
            AddBlock(BlockName, AxesWith(150, plane));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Tracking point inserted through the SDK.
    /// </summary>
    public class TrackPt_Coor : CoorMarker
    {
        public const string BlockName = "RoboX_Tracking_Pt";
        public static int _CoorNum;

        public TrackPt_Coor(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, AxesWith(50, Ball(6, Color.Magenta)));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Z direction marker, set in a piece as its C-axis dummy.
    /// </summary>
    public class Z_Vector : CoorMarker
    {
        public const string BlockName = "Z_Vector";
        public static int _CoorNum;

        public Z_Vector(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            Mesh z = Arrow(100, 2.5, Color.Blue);
            z.Rotate(-Math.PI / 2, Vector3D.AxisY);
            AddBlock(BlockName, z);
            _CoorNum++;
        }
    }

    /// <summary>
    /// Compass frame without decoration, used for the three compass points.
    /// </summary>
    public class Compass_Coor : CoorMarker
    {
        public const string BlockName = "Compass_CoorOnly";
        public static int _CoorNum;

        public Compass_Coor(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, Axes(100));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Forecast point shown under the mouse, and the arrow that points down at a spot.
    /// </summary>
    public class TrackPt_PromptCoor : CoorMarker
    {
        public const string BlockName = "Forecast_Entity";
        public const string SpotArrowName = "SpotArrow_Coor";
        public static int _CoorNum;

        public TrackPt_PromptCoor(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, AxesWith(100, Ball(4, Color.White)));
            // Turned from +X to -Z and lifted by its length, so the tip ends on the origin.
            Mesh spot = Arrow(80, 2, Color.Red);
            spot.Rotate(Math.PI / 2, Vector3D.AxisY);
            spot.Translate(0, 0, 80);
            AddBlock(SpotArrowName, spot);
            _CoorNum += 2;
        }
    }

    /// <summary>
    /// Symbol of a fixed joint between two links.
    /// </summary>
    public class MotionPair_Fixed : CoorMarker
    {
        public const string BlockName = "MotionPair_Fixed";
        public static int _CoorNum;

        public MotionPair_Fixed(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            AddBlock(BlockName, CenteredBox(20, 20, 20, Color.Gray));
            _CoorNum++;
        }
    }

    /// <summary>
    /// Symbol of a linear (prismatic) joint moving along Z.
    /// </summary>
    public class MotionPair_Linear : CoorMarker
    {
        public const string BlockName = "MotionPair_Linear";
        public static int _CoorNum;

        public MotionPair_Linear(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            Mesh z = Arrow(60, 1.5, Color.Blue);
            z.Rotate(-Math.PI / 2, Vector3D.AxisY);
            AddBlock(BlockName, CenteredBox(10, 10, 40, Color.Gray), z);
            _CoorNum++;
        }
    }

    /// <summary>
    /// Symbol of a rotating joint turning about Z: a ring round the axis.
    /// </summary>
    public class MotionPair_Rotate : CoorMarker
    {
        public const string BlockName = "MotionPair_Rotate";
        public static int _CoorNum;

        public MotionPair_Rotate(ViewportLayout vp) : base(vp) { }

        public override void Create()
        {
            // A small circle swept about Y gives a ring round Y; a quarter turn about X lays it
            // round Z.
            Region section = new Region(new Circle(20, 0, 0, 2));
            Mesh ring = section.RevolveAsMesh(0, 2 * Math.PI, Vector3D.AxisY, Point3D.Origin, 24, .1, Mesh.natureType.RichSmooth);
            ring.Rotate(Math.PI / 2, Vector3D.AxisX);
            ring.ColorMethod = colorMethodType.byEntity;
            ring.Color = Color.Gray;
            Mesh z = Arrow(50, 1.5, Color.Blue);
            z.Rotate(-Math.PI / 2, Vector3D.AxisY);
            AddBlock(BlockName, ring, z);
            _CoorNum++;
        }
    }
}
