using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>
    /// IO monitor: the signals in _ListMonitorIO (saved with the project) are listed with their
    /// owner, name, link and value.
    /// </summary>
    public class Machine_IOMonitorFrm : Form
    {
        public List<IO> _ListMonitorIO = new List<IO>();
        ListView listView_MonitorIO;

        public Machine_IOMonitorFrm()
        {
            listView_MonitorIO = new ListView();
            listView_MonitorIO.Name = "listView_MonitorIO";
            listView_MonitorIO.Dock = DockStyle.Fill;
            listView_MonitorIO.View = View.Details;
            listView_MonitorIO.FullRowSelect = true;
            listView_MonitorIO.Columns.Add("Device", 100);
            listView_MonitorIO.Columns.Add("IO", 70);
            listView_MonitorIO.Columns.Add("Link", 100);
            listView_MonitorIO.Columns.Add("Value", 70);

            Name = "Machine_IOMonitorFrm";
            Text = "IO Monitor";
            ClientSize = new Size(360, 300);
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            Controls.Add(listView_MonitorIO);
        }

        /// <summary>Shows the devices with IO and their signals, to pick signals to monitor.</summary>
        public void Populate_Device_IO()
        {
            throw new NotImplementedException();
        }

        /// <summary>Lists _ListMonitorIO again with the current values.</summary>
        public void Refresh_MonitorIO()
        {
            listView_MonitorIO.Items.Clear();
            foreach (IO io in _ListMonitorIO)
            {
                string value = "";
                if (io is DIO)
                {
                    value = ((DIO)io).VALUE ? "1" : "0";
                }
                else if (io is AIO)
                {
                    value = ((AIO)io).VALUE.ToString();
                }
                listView_MonitorIO.Items.Add(new ListViewItem(new string[] { io._FatherName, io._name, io._ExternalLink, value }));
            }
        }

        /// <summary>Forgets every monitored signal (the world is cleared).</summary>
        public void Clear_DeviceAndIO()
        {
            _ListMonitorIO.Clear();
            listView_MonitorIO.Items.Clear();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Closing only hides the monitor; IO_Monitor shows the same instance again.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
            base.OnFormClosing(e);
        }
    }
}
