using ICSharpCode.SharpZipLib.Zip;

namespace ER_Factory
{
    /// <summary>
    /// Unpacks a zip archive (such as a .dmtco model package) into a folder.
    /// </summary>
    public class UnZipFloClass
    {
        /// <summary>
        /// Extracts every entry of zipFile under folder, keeping the archive's sub-folders.
        /// </summary>
        public void unZipFile(string zipFile, string folder)
        {
            new FastZip().ExtractZip(zipFile, folder, null);
        }
    }
}
