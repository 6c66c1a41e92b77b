using System.Drawing;
using System.Windows.Forms;

namespace CAM_Mill
{
    /// <summary>
    /// Window of the tool path view; it belongs to the mill window and is translated with it.
    /// </summary>
    public class ToolPathVisualFrm : Form
    {
        public ToolPathVisualFrm()
        {
            Name = "ToolPathVisualFrm";
            Text = "Tool path";
            ClientSize = new Size(360, 240);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
