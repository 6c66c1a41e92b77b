using System.Drawing;

namespace UIControl
{
    /// <summary>
    /// What a .dmtco package tells about its model: the model file path and its preview picture.
    /// </summary>
    public class DMT
    {
        public string FileName;
        public Image Pic;
    }
}
