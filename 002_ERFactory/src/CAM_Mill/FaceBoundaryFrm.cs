using System.Windows.Forms;

namespace CAM_Mill
{
    /// <summary>
    /// Page of the mill window listing the tool faces picked as machining boundaries.
    /// </summary>
    public class FaceBoundaryFrm : Form
    {
        private ListBox listBox_Faces;

        public FaceBoundaryFrm()
        {
            Name = "FaceBoundaryFrm";
            Text = "Face boundary";
            listBox_Faces = new ListBox { Name = "listBox_Faces", Dock = DockStyle.Fill, IntegralHeight = false };
            Controls.Add(listBox_Faces);
        }

        /// <summary>
        /// Lists MillFrm._ListToolFaces again, one line per tool face.
        /// </summary>
        public void UpdateFaceBoundaryList()
        {
            listBox_Faces.Items.Clear();
            foreach (CToolFace toolFace in MillFrm._ListToolFaces)
            {
                listBox_Faces.Items.Add(toolFace.ToString());
            }
        }
    }
}
