using System;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Operation history panel: one line per message, with a context menu to clear it.
    /// </summary>
    public class OperationRecordFrm : FrmBase.frmBase
    {
        public ListBox _HistoryList;
        public ContextMenuStrip History_ContextMenuStrip;

        public OperationRecordFrm()
        {
            ToolStripMenuItem History_Clear = new ToolStripMenuItem();
            History_Clear.Name = "History_Clear";
            History_Clear.Text = "Clear";
            History_Clear.Click += new EventHandler(History_Clear_Click);
            History_ContextMenuStrip = new ContextMenuStrip();
            History_ContextMenuStrip.Name = "History_ContextMenuStrip";
            History_ContextMenuStrip.Items.Add(History_Clear);

            _HistoryList = new ListBox();
            _HistoryList.Name = "_HistoryList";
            _HistoryList.Dock = DockStyle.Fill;
            _HistoryList.IntegralHeight = false;
            _HistoryList.ContextMenuStrip = History_ContextMenuStrip;

            Name = "OperationRecordFrm";
            Text = "Operation Record";
            Controls.Add(_HistoryList);
        }

        private void History_Clear_Click(object sender, EventArgs e)
        {
            _HistoryList.Items.Clear();
        }
    }
}
