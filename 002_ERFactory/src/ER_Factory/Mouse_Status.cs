/*
 * Holds the current mouse interaction state; a new instance starts with no state, zero clicks and
 * the one-click point mode.
 */
using Coordinate;

namespace ER_Factory
{
    public class Mouse_Status
    {
        public MouseState _MouseState;
        public MouseClickNum _MouseClickedNum;
        public PointFromClick _PointFromClick;



        public Mouse_Status()
        {
            _MouseState = MouseState.Nothing;
            _MouseClickedNum = MouseClickNum.ZeroClick;
            _PointFromClick = PointFromClick.One_Mouse_Click;
        }
    }
}
