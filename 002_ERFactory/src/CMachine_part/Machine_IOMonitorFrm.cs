/*
 * Shows the current values of chosen device signals in a four-column list. Populate_Device_IO
 * fills the device combo from the factory form's machine, conveyor and PNF dictionaries. Picking a
 * device fills the signal combo by reading four IO list fields off that device through reflection.
 * Add appends the chosen signal to _ListMonitorIO and redraws the list. Refresh_MonitorIO rebuilds
 * every row from _ListMonitorIO, so shown values change only when it is called again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace CMachine_part
{
    /// <summary>
    /// IO monitor: the signals in _ListMonitorIO (saved with the project) are listed with their
    /// owner, name, link and value; a signal of a device (machine, conveyor, PNF system) chosen
    /// above is added with Add.
    /// </summary>
    public class Machine_IOMonitorFrm : PanelFrm
    {
        /// <summary>
        /// Holds each signal at most once, because Add skips any signal that Contains already
        /// finds; its order is the row order in the view.
        /// </summary>
        public List<IO> _ListMonitorIO = new List<IO>();
        ListView listView_MonitorIO;
        public ComboBox comboBox_Device;
        public ComboBox comboBox_IO;
        public Button simpleButton_Add;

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

            Panel top = new Panel { Dock = DockStyle.Top, Height = 30 };
            comboBox_Device = new ComboBox { Name = "comboBox_Device", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(4, 4), Width = 140 };
            comboBox_IO = new ComboBox { Name = "comboBox_IO", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(148, 4), Width = 110 };
            simpleButton_Add = new Button { Name = "simpleButton_Add", Text = "Add", Location = new Point(262, 3), Width = 90 };
            // Every device change replaces the signal choices and leaves none selected, so Add
            // does nothing until a signal is picked again.
            comboBox_Device.SelectedIndexChanged += delegate
            {
                comboBox_IO.Items.Clear();
                comboBox_IO.Items.AddRange(DeviceIO((string)comboBox_Device.SelectedItem).ToArray());
            };
            simpleButton_Add.Click += delegate
            {
                // SelectedItem is null when no signal is chosen; the cast then gives null and the
                // test below stops the add.
                IO io = (IO)comboBox_IO.SelectedItem;
                if (io != null && !_ListMonitorIO.Contains(io))
                {
                    _ListMonitorIO.Add(io);
                    Refresh_MonitorIO();
                }
            };
            top.Controls.AddRange(new Control[] { comboBox_Device, comboBox_IO, simpleButton_Add });
            // The Top panel is added after the Fill list, so docking gives the panel its 30 pixels
            // first and the list only the space below it.
            Controls.Add(top);
        }

        /// <summary>Lists the devices with IO, to pick signals to monitor, and the monitored signals.</summary>
        public void Populate_Device_IO()
        {
            // Names are taken in this order: machines, conveyors, PNF systems. A name used in two
            // dictionaries is listed twice.
            ER_Factory.FactoryFrm frm = ER_Factory.FactoryFrm.gRoboxFram;
            comboBox_Device.Items.Clear();
            comboBox_Device.Items.AddRange(frm._CMachineDictionary.Keys.Concat(frm._ConveyorDictionary.Keys).Concat(frm._PNF_PathSystemDictionary.Keys).ToArray());
            Refresh_MonitorIO();
        }

        /// <summary>The digital and analog inputs and outputs of the device of that name.</summary>
        static IEnumerable<IO> DeviceIO(string name)
        {
            // Each device type needs public fields with these four names, each castable to an
            // IEnumerable of IO. If a field is missing, GetField returns null and GetValue throws.
            // The body runs lazily, only when enumerated, which the ToArray in the device handler
            // does at once.
            object device = AssemblyBrowser.GetDeviceFromName(name);
            // Signals come out as digital inputs, digital outputs, analog inputs, then analog
            // outputs.
            foreach (string list in new[] { "_DIoInputList", "_DIoOutputList", "_AIoInputList", "_AIoOutputList" })
            {
                foreach (IO io in (IEnumerable<IO>)device.GetType().GetField(list).GetValue(device))
                {
                    yield return io;
                }
            }
        }

        /// <summary>Lists _ListMonitorIO again with the current values.</summary>
        public void Refresh_MonitorIO()
        {
            listView_MonitorIO.Items.Clear();
            foreach (IO io in _ListMonitorIO)
            {
                // A signal that is neither DIO nor AIO gets an empty Value cell. For a DIO, true
                // shows as 1 and false as 0.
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
            // The combo boxes keep their items; only the monitored list and its rows are emptied.
            _ListMonitorIO.Clear();
            listView_MonitorIO.Items.Clear();
        }
    }
}
