/*
 * Starts the program: registers skin sets, enables form skinning, joins the command-line arguments
 * into one path and runs the main form with it.
 */
using System;
using System.Security.Principal;
using System.Windows.Forms;

namespace ER_Factory
{
    static class Program
    {
        /// <summary>
        /// Tests whether the current Windows identity belongs to the built-in Administrators role.
        /// </summary>
        public static bool IsAdministrator()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);
            return principal.IsInRole(WindowsBuiltInRole.Administrator);
            
        }
      
        [STAThread]
        static void Main(string[] args) 
        {
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.UserSkins.OfficeSkins.Register();
            DevExpress.Skins.SkinManager.EnableFormSkins();

            string filePath = "";
            if (args != null && args.Length > 0)
            {
                for(int i =0; i < args.Length; i++)
                {
                    // Rejoins arguments split at spaces, so "C:\My" and "File.txt" become "C:\My
                    // File.txt".
                    filePath += " " + args[i];

                }
                // Removes the leading space added before the first argument.
                filePath = filePath.Trim();
            }
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
       

            FactoryFrm wf = new FactoryFrm();
            // Set before Application.Run shows the form.
            wf._FilePath = filePath;
            Application.Run(wf);

           
        }
        
    }
}
