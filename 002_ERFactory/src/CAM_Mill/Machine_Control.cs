namespace CAM_Mill
{
    /// <summary>
    /// Whether an edge is machined as a convex (outside) or a concave (inside) edge.
    /// </summary>
    public enum ConvexOrConcaveType
    {
        Convex = 0,
        Concave = 1
    }

    /// <summary>
    /// Machining settings that picked edges take when they are created.
    /// </summary>
    public static class Machine_Control
    {
        public static ConvexOrConcaveType ConvexOrConcave = ConvexOrConcaveType.Convex;
    }
}
