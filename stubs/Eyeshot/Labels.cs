// Stand-in for devDept Eyeshot (CAD engine and renderer): labels - screen annotations anchored at world points.
using System.Collections.Generic;
using System.Drawing;
using devDept.Geometry;

namespace devDept.Eyeshot.Labels
{
    /// <summary>Annotation anchored at a world point.</summary>
    public abstract class Label
    {
        public Point3D AnchorPoint;
        public bool Visible = true;
    }

    /// <summary>Text joined to its anchor by a leader, offset on screen in pixels.</summary>
    public class LeaderAndText : Label
    {
        public string Text;
        public Font Font;
        public Color Color;
        public Vector2D Offset;

        public LeaderAndText(Point3D anchorPoint, string text, Font font, Color color, Vector2D offset)
        {
            AnchorPoint = anchorPoint;
            Text = text;
            Font = font;
            Color = color;
            Offset = offset;
        }
    }

    /// <summary>Labels of a viewport.</summary>
    public class LabelList : List<Label>
    {
    }
}
