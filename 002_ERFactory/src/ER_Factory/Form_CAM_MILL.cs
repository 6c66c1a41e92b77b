/// <summary>
/// Declares enumerations for a sort direction whose values are +1 and -1, a sort key, the mode the
/// mouse is in, object snap kinds, ways to get a point from clicks, and the number of clicks taken.
/// </summary>
public enum OrderOption
{
    UP = 1,
    Down = -1
}

public enum SortOption
{
    FileName = 0,
    Extension = 1,
    CreationTime = 2
}

namespace ER_Factory
{
    /// <summary>
    /// Values are explicit, in bands with gaps and Nothing at -1, so int casts give these numbers
    /// rather than positions.
    /// </summary>
    public enum MouseState
    {
        Nothing = -1,
        New_Joint_FirstPrt = 0,
        New_Joint_SecondPrt = 1,
        New_Link_Select_MachineFather = 2,
        New_Conveyor_PathPoint = 10,
        New_Conveyor_DecidePoint = 11,
        Measurement_Mouse = 12,
        Dragging_Machine = 20,
        New_Machine_StackPoint = 21,
        New_Machine_BasePoint = 22,
        New_Machine_ToolPoint = 23,
        Worker_Target = 25,
        New_Tag = 30,
        New_Piece_Tag_Three_1 = 31,
        New_Piece_Tag_Three_2 = 32,
        New_Piece_Tag_Three_3 = 33,
    }

    public enum objectSnapType
    {
        None,
        Point,
        End,
        Mid,
        Center,
        Quad
    }

    public enum PointFromClick
    {
        One_Mouse_Click,
        TwoPtMid_Compass_Mouse,
        ThreePt_Compass_Mouse,
        ThreePtCenter_Compass_Mouse
    }

    /// <summary>
    /// Members take the implicit values 0 to 3, so each one equals the click count it names.
    /// </summary>
    public enum MouseClickNum
    {
        ZeroClick,
        FirstClick,
        SecondClick,
        ThirdClick
    }
}
