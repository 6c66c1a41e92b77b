namespace ER_Factory
{
    /// <summary>
    /// Which point the viewport pick buttons 10 to 16 take on the geometry under the mouse.
    /// </summary>
    public enum MouseSelectVertexMode
    {
        Nothing,
        Pt_CenterPlane,
        Pt_OnPlane,
        Pt_OnEdge,
        Pt_EdgeMid,
        Pt_EdgeEnd,
        Pt_ArcCenter
    }
}
