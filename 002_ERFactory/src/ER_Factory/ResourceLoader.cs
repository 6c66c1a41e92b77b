namespace ER_Factory
{
    /// <summary>
    /// Reads texts of the program's string resources by key.
    /// </summary>
    public static class ResourceLoader
    {
        /// <summary>
        /// The text stored under the key in the current UI culture, or null for an unknown key.
        /// </summary>
        public static string GetString2(string key)
        {
            return Properties.Resources.ResourceManager.GetString(key, Properties.Resources.Culture);
        }
    }
}
