namespace StringResources
{
    /// <summary>
    /// Table of the code's hidden strings. Its text is not part of this program: each lookup hands
    /// back the number it is given, as text.
    /// </summary>
    public static class StringTable
    {
        public static string GetString(int id)
        {
            return id.ToString();
        }

        public static string ol99ukmDA(int id)
        {
            return id.ToString();
        }
    }
}
