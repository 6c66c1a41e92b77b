/*
 * Builds one set of buttons that act on the workcell's first robot and shows them twice, as a page
 * group and as a submenu. Each click looks up the robot, runs the button's action and logs a line
 * to a list box on the add-in's tab page. Show then brings that tab page to the front. Main stands
 * in for the loader: it opens the factory window and, in its Load event, calls SetAppName,
 * SetBarInfo and SetMenuEntryPoint in that order. The menu caption reads _appName, and Show needs
 * the tab page that SetBarInfo fills.
 */
using DevExpress.XtraBars;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ER_Factory_SDK.Example
{
    /// <summary>
    /// Example add-in: a page group, a tab page and a menu whose items read and move the first
    /// robot of the workcell, write and read its digital output 0, insert a tracking point at its
    /// TCP and a cylinder. Main does the program loader's part: it starts the program's window
    /// as Program.Main does and, once it has loaded, creates the add-in and calls its three
    /// entry methods with the add-in's name.
    /// </summary>
    public class DemoAddin : ER_Factory_SDK
    {
        string _appName;
        /// <summary>
        /// Created with the add-in and placed on the tab page by SetBarInfo; every message is added
        /// here.
        /// </summary>
        readonly ListBox _log = new ListBox { Dock = DockStyle.Fill };

        public void SetAppName(string name)
        {
            _appName = name;
        }

        public void SetBarInfo(string name)
        {
            Add_Ins_InsertPageGroup(name);
            Add_Ins_InsertTabPage(name);
            _Addin_TabPage.Controls.Add(_log);
            foreach (BarItem item in Items())
            {
                _Addin_PageGroup.ItemLinks.Add(item);
            }
        }

        public void SetMenuEntryPoint()
        {
            BarSubItem menu = new BarSubItem { Caption = _appName };
            foreach (BarItem item in Items())
            {
                menu.AddItem(item);
            }
            InsertUserBarSubItem(menu);
        }

        /// <summary>
        /// As an iterator, each call builds new BarButtonItem objects, so the page group and the
        /// menu get separate items, each with its own click handler.
        /// </summary>
        IEnumerable<BarItem> Items()
        {
            yield return Item("Read robot", robot =>
            {
                double[] joints = new double[6], tcp = new double[6];
                bool[] status = new bool[3];
                ReadMachineJointValues(robot, joints);
                ReadMachineCartesianValues(robot, tcp);
                // Only status[0] is read; the other arrays just receive output.
                ReadMachineStatus(status, new double[1], new double[1], new double[6], new double[6]);
                Show(robot + " joints " + Text(joints) + ", TCP " + Text(tcp) + (status[0] ? ", moving" : ""));
            });
            yield return Item("MJ: joint 1 +10", robot =>
            {
                double[] joints = new double[6];
                ReadMachineJointValues(robot, joints);
                // Adds 10 to the first joint value (30 becomes 40) and moves there with MJ.
                joints[0] += 10;
                Robot_Motion_MJ(robot, joints);
            });
            yield return Item("ML: TCP x +50", robot =>
            {
                double[] tcp = new double[6];
                ReadMachineCartesianValues(robot, tcp);
                tcp[0] += 50;
                // ML gets eight values: the six TCP values followed by 0 and -1.
                Robot_Motion_ML(robot, tcp.Concat(new double[] { 0, -1 }).ToArray());
            });
            yield return Item("Toggle DO 0", robot =>
            {
                bool[] di = new bool[16], dout = new bool[16];
                double[] ai = new double[16], ao = new double[16];
                ReadDeviceIO(robot, di, dout, ai, ao);
                dout[0] = !dout[0];
                // All four arrays are written back with only DO 0 flipped; the second read shows
                // the state reported after the write.
                WriteDeviceIO(robot, di, dout, ai, ao);
                ReadDeviceIO(robot, di, dout, ai, ao);
                Show(robot + " DO 0 = " + dout[0]);
            });
            yield return Item("Tracking point at TCP", robot =>
            {
                double[] tcp = new double[6];
                ReadMachineCartesianValues(robot, tcp);
                API_Insert_TrackPoint(tcp);
            });
            // The action ignores the robot, but Item still requires one before running it.
            yield return Item("Cylinder", robot => Create_GeometryPrimitive(Color.SteelBlue, 3, 0, 0, 0, 0, 0, 0, 50, 200, 0, 0, 0));
        }

        /// <summary>An item that runs the action on the first robot; with none it says so.</summary>
        BarButtonItem Item(string caption, Action<string> action)
        {
            BarButtonItem item = new BarButtonItem { Caption = caption };
            item.ItemClick += delegate
            {
                // FirstOrDefault gives null for an empty list, which the next check catches.
                string robot = GetRoboticsList().FirstOrDefault();
                if (robot == null)
                {
                    Show("No robot in the workcell.");
                    return;
                }
                action(robot);
                Show(caption + ": done on " + robot);
            };
            return item;
        }

        static string Text(double[] values)
        {
            return string.Join(", ", values.Select(v => v.ToString("0.##")));
        }

        void Show(string line)
        {
            _log.Items.Add(line);
            // Scrolls so the newest line is visible.
            _log.TopIndex = _log.Items.Count - 1;
            ((TabControl)_Addin_TabPage.Parent).SelectedTab = _Addin_TabPage;
        }

        [STAThread]
        static void Main(string[] args)
        {
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.UserSkins.OfficeSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ER_Factory.FactoryFrm wf = new ER_Factory.FactoryFrm();
            // Joins the arguments so a path split at spaces comes back whole; with no arguments
            // the path is empty.
            wf._FilePath = string.Join(" ", args).Trim();
            wf.Load += delegate
            {
                DemoAddin addin = new DemoAddin();
                addin.SetAppName("Demo add-in");
                addin.SetBarInfo("Demo add-in");
                addin.SetMenuEntryPoint();
            };
            Application.Run(wf);
        }
    }
}
