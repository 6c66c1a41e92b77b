using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CAM_Mill
{
    /// <summary>
    /// Page of the mill window holding the edge loops. Picked edges go into the current loop;
    /// with no current loop they are not kept.
    /// </summary>
    public class EdgeBoundaryFrm : Form
    {
        public CToolEdgeLoop _Current_Loop = null;
        public List<CToolEdgeLoop> _ListLoops = new List<CToolEdgeLoop>();

        private Button button_NewLoop;
        private ListBox listBox_Loops;

        public EdgeBoundaryFrm()
        {
            Name = "EdgeBoundaryFrm";
            Text = "Edge boundary";
            button_NewLoop = new Button { Name = "button_NewLoop", Text = "New loop", Dock = DockStyle.Top };
            button_NewLoop.Click += Button_NewLoop_Click;
            listBox_Loops = new ListBox { Name = "listBox_Loops", Dock = DockStyle.Fill, IntegralHeight = false };
            listBox_Loops.SelectedIndexChanged += ListBox_Loops_SelectedIndexChanged;
            Controls.Add(listBox_Loops);
            Controls.Add(button_NewLoop);
        }

        /// <summary>
        /// Starts a new, empty loop and makes it the current one.
        /// </summary>
        private void Button_NewLoop_Click(object sender, EventArgs e)
        {
            _Current_Loop = new CToolEdgeLoop("Loop" + (_ListLoops.Count + 1).ToString());
            _ListLoops.Add(_Current_Loop);
            UpdateEdgeBoundaryList();
        }

        private void ListBox_Loops_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox_Loops.SelectedIndex >= 0)
            {
                _Current_Loop = _ListLoops[listBox_Loops.SelectedIndex];
            }
        }

        /// <summary>
        /// Lists the loops again with their edge count and length; the current loop is selected.
        /// </summary>
        public void UpdateEdgeBoundaryList()
        {
            listBox_Loops.SelectedIndexChanged -= ListBox_Loops_SelectedIndexChanged;
            listBox_Loops.Items.Clear();
            foreach (CToolEdgeLoop loop in _ListLoops)
            {
                listBox_Loops.Items.Add(loop.ToString());
            }
            listBox_Loops.SelectedIndex = _ListLoops.IndexOf(_Current_Loop);
            listBox_Loops.SelectedIndexChanged += ListBox_Loops_SelectedIndexChanged;
        }
    }
}
