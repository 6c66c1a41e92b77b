// Stand-in for the Robox RTE and HMI emulator programs (Robox_RTE.exe, RobotHMI.exe), outside programs
// of the controller's maker. It emulates no controller: it opens a plain window naming itself and the
// files found in its working directory, and runs until it is closed or killed.

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace RoboxEmulator
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = Path.GetFileName(Process.GetCurrentProcess().ProcessName) + " (stand-in)" };
            ListBox files = new ListBox { Dock = DockStyle.Fill };
            files.Items.Add(Environment.CurrentDirectory + ":");
            files.Items.AddRange(Directory.GetFiles(Environment.CurrentDirectory).Select(Path.GetFileName).ToArray());
            form.Controls.Add(files);
            Application.Run(form);
        }
    }
}
