using System;
using System.Collections.Generic;
using System.Windows.Forms;
using devDept.Eyeshot;
using UIControl;

namespace ER_Factory
{
    /// <summary>
    /// VR-Flow panel: the process flows (HeadCtl) of the project, one under the other, for the
    /// machines in the given viewport.
    /// </summary>
    public class VR_Flow_Frm : FrmBase.frmBase
    {
        public List<HeadCtl> _ListHeadCtrl = new List<HeadCtl>();

        private ScrollFlowLayoutPanel flp;

        public VR_Flow_Frm(ViewportLayout viewport)
        {
            flp = new ScrollFlowLayoutPanel();
            flp.Dock = DockStyle.Fill;
            flp.AutoScroll = true;
            flp.FlowDirection = FlowDirection.TopDown;
            flp.WrapContents = false;

            Name = "VR_Flow_Frm";
            Text = "VR Flow";
            Controls.Add(flp);
        }

        /// <summary>
        /// Adds an empty process flow with the given name at the bottom of the panel.
        /// </summary>
        public HeadCtl AddHeadCtrl(string name)
        {
            HeadCtl headctl = new HeadCtl(name);
            _ListHeadCtrl.Add(headctl);
            flp.Controls.Add(headctl);
            return headctl;
        }

        /// <summary>
        /// Removes every process flow.
        /// </summary>
        public void ProjectClear()
        {
            foreach (HeadCtl headctl in _ListHeadCtrl)
            {
                headctl.Dispose();
            }
            _ListHeadCtrl.Clear();
        }

        /// <summary>
        /// Refreshes the machines and tasks offered for the flows (job T8).
        /// </summary>
        public void UpdateShowResource()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shows the pause button's picture for the current run state (job T8).
        /// </summary>
        public void DisplayPauseBtnImage()
        {
            throw new NotImplementedException();
        }
    }
}
