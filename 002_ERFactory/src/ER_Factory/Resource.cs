namespace ER_Factory
{
    /// <summary>
    /// Names of the marker blocks that tags and tag paths draw with; the Coordinate markers
    /// register their blocks under these names.
    /// </summary>
    public static class Resource
    {
        /// <summary>
        /// Block of a tag marker. The Tag constructor takes it as its group-name placeholder.
        /// </summary>
        public const string str_tag = "Tag";

        /// <summary>
        /// Block of the direction arrow drawn on each segment of a tag group path.
        /// </summary>
        public const string str_arrow = "ArrowLine";
    }
}
