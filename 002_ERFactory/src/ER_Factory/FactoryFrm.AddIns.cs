/*
 * Handles several main-form tasks: it filters key presses so a text box takes only numeric input,
 * keeps the bottom row of view controls pinned to the 3D page on resize, opens shared helper
 * forms, and makes sure an external program is running. It also loads add-ins in three steps.
 * Explore_Addins_Files finds the descriptor files, Read_Addins_File parses each one as XML into a
 * CAddin, and Load_AddinsDll loads the named assembly by reflection and calls three methods on a
 * new instance of its entry type. Load errors are shown in a modal AreYouSureFrm and end work on
 * that add-in only.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;

using System.Xml;

using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using devDept.Graphics;

using CMachine_part;
using Part;
using AGV_Project;
using Accessory_Project;
using Fence_Project;
using System.Reflection;
using UIControl;
using DevExpress.XtraNavBar;
using DevExpress.XtraBars;

namespace ER_Factory
{
    public partial class FactoryFrm : DevExpress.XtraBars.Ribbon.RibbonForm
    {
        /// <summary>
        /// Each of the three checks can only set Handled to true, never back to false, so any one
        /// check is enough to reject a key. For example, 'a' is outside '0'..'9' and is none of the
        /// allowed control characters, so it is dropped.
        /// </summary>
        private void Loop_Rotate_A_KeyPress(object sender, KeyPressEventArgs e)
        {
            //只允许输入数字、小数点、负号、“\b"(退格键)、回车键,这样也才能起到限制和屏蔽作用
            if ((e.KeyChar < '0' || e.KeyChar > '9')
                && e.KeyChar != (char)8
                && e.KeyChar != '\r'
                && e.KeyChar != '-'
                && e.KeyChar != '.')
            {
                // A handled key is never inserted into the TextBox.
                e.Handled = true;
            }
            //不能输入两个负号“-”，也就是说"-"号只能输入一次  并且只能输入在第一位
            if (e.KeyChar == '-'
                && (((TextBox)sender).SelectionStart != 0 || ((TextBox)sender).Text.IndexOf(StringResources.StringTable.ol99ukmDA(9484)) >= 0))
                e.Handled = true;

            //不允许输入两个以上的小数点
            if (e.KeyChar == '.' && ((TextBox)sender).Text.IndexOf(StringResources.StringTable.ol99ukmDA(12)) >= 0) e.Handled = true;
        }
        /// <summary>
        /// Each control sits 25 pixels above the bottom of tabPage_3DPage, at a fixed offset from
        /// its right edge. For a page 1000 wide and 600 high, comboBox_PtKind goes to (920, 575)
        /// and comboBoxEdit_Rotate_Around goes to (570, 575).
        /// </summary>
        private void FactoryFrm_SizeChanged(object sender, EventArgs e)
        {
            int ncurrentwidth = tabPage_3DPage.Width;
            int ncurrentheight = tabPage_3DPage.Height;
            comboBox_PtKind.Location = new System.Drawing.Point(ncurrentwidth - 80, ncurrentheight - 25);
            label_View_Tag_Type.Location = new System.Drawing.Point(ncurrentwidth - 115, ncurrentheight - 25);
            comboBoxEdit_XDirection.Location = new System.Drawing.Point(ncurrentwidth - 200, ncurrentheight - 25);
            label_View_X.Location = new System.Drawing.Point(ncurrentwidth - 220, ncurrentheight - 25);
            comboBoxEdit_ZDirection.Location = new System.Drawing.Point(ncurrentwidth - 300, ncurrentheight - 25);
            label_View_Z.Location = new System.Drawing.Point(ncurrentwidth - 320, ncurrentheight - 25);
            Loop_Rotate_A.Location = new System.Drawing.Point(ncurrentwidth - 380, ncurrentheight - 25);
            comboBoxEdit_Rotate_Around.Location = new System.Drawing.Point(ncurrentwidth - 430, ncurrentheight - 25);
        }

        /// <summary>
        /// The same _humanFrm instance is reused on every click, and each click refreshes it with
        /// the current machine.
        /// </summary>
        private void Human_Menu_Click(object sender, EventArgs e)
        {
            _humanFrm.Show();
            _humanFrm.UpdateHuman(_CurrentMachine);
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Browser_MachineRootNode();
        }

        //检查并打开exe进程
        public bool CheckAndOpenExe(string exeName)
        {
            // Any process with a matching name counts as running, whatever path it was started
            // from.
            Process[] ProcessesByName = Process.GetProcessesByName(exeName);

            if (ProcessesByName.Length > 0)
            {
                return true;
            }
            else
            {
                // A start is attempted only when no matching process was found, and the caller
                // gets OpenExe's result.
                return OpenExe(exeName);
            }
        }

        //exeName = 进程名称
        private bool OpenExe(string exeName)
        {
            // An exception (a missing file, no access) returns false: the program was not started.
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(exeName);
                // The working directory is set to the folder that holds exeName, so the started
                // program resolves relative paths from there.
                startInfo.WorkingDirectory = Path.GetDirectoryName(exeName);
                Process.Start(startInfo);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        public void Explore_Addins_Files()
        {
            // The search is recursive over AddinsDirtionary, and each file is fully read and
            // loaded before the next one starts.
            string[] addinFiles = Directory.GetFiles(AddinsDirtionary, StringResources.StringTable.ol99ukmDA(14118), SearchOption.AllDirectories);
            for (int i = 0; i < addinFiles.Length; i++)
            {
                Read_Addins_File(addinFiles[i]);
            }
        }
        public void Read_Addins_File(string strfile)
        {
            // The full path is Application.StartupPath, then a resource-table string, then the
            // given file name.
            string strfilename = Application.StartupPath + StringResources.StringTable.ol99ukmDA(8476) + strfile;
            XmlDocument doc = new XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities.
            doc.XmlResolver = null;
            try
            {
                doc.Load(strfilename);
            }
            catch (Exception e)
            {
                // On a load failure the error text is shown and no CAddin is created for this
                // file.
                AreYouSureFrm m = new AreYouSureFrm(true);
                m.Content = e.Message;
                m.ShowDialog();
                return;
            }

            // Any field whose element is missing stays at its default. If an element appears
            // twice, the later one overwrites the earlier.
            CAddin addin = new CAddin();
            XmlElement xe = doc.DocumentElement;
            XmlNodeList nodeList = xe.ChildNodes;
            // Only direct children of the root element are matched. One of them is a group element
            // whose own children supply the file name, path, entry point and exit point.
            foreach (XmlNode node in nodeList)
            {
                if (node.Name == StringResources.StringTable.ol99ukmDA(14140))
                {
                    addin._DisplayName = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14166))
                {
                    addin._DisplayVersion = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14198))
                {
                    addin._Description = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14224))
                {
                    addin._Image = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14238))
                {
                    addin._StartPage = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14260))
                {
                    addin._AddInType = ((XmlElement)node).InnerText;
                }

                if (node.Name == StringResources.StringTable.ol99ukmDA(14282))
                {
                    foreach (XmlNode _node in node.ChildNodes)
                    {
                        if (_node.Name == StringResources.StringTable.ol99ukmDA(14302))
                        {
                            addin._FileName = ((XmlElement)_node).InnerText;
                        }
                        if (_node.Name == StringResources.StringTable.ol99ukmDA(14322))
                        {
                            addin._Path = ((XmlElement)_node).InnerText;
                        }
                        if (_node.Name == StringResources.StringTable.ol99ukmDA(14334))
                        {
                            addin._Entrypoint = ((XmlElement)_node).InnerText;
                        }
                        if (_node.Name == StringResources.StringTable.ol99ukmDA(14358))
                        {
                            addin._Exitpoint = ((XmlElement)_node).InnerText;
                        }
                    }
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14380))
                {
                    addin._Dependencies = ((XmlElement)node).InnerText;
                }
                if (node.Name == StringResources.StringTable.ol99ukmDA(14408))
                {
                    addin._Platform = ((XmlElement)node).InnerText;
                }
            }
            //将xml里的节点信息读完后，连接dll，加载界面
            Load_AddinsDll(addin);
        }

        public void Load_AddinsDll(CAddin addin)
        {
            try
            {
                // Reads the assembly from AddinsDirtionary + _Path + a resource-table string +
                // _FileName.
                Assembly _assembly = Assembly.LoadFrom(AddinsDirtionary + addin._Path + StringResources.StringTable.ol99ukmDA(8476) + addin._FileName);
                // _Entrypoint must be the type name as the assembly knows it.
                Type ty = _assembly.GetType(addin._Entrypoint);
                // Activator.CreateInstance needs a public parameterless constructor.
                object obj = Activator.CreateInstance(ty);

                // The three methods are looked up by resource-table names and called in a fixed
                // order. The first two receive _DisplayName and the third takes no arguments. Any
                // call already made stays done if a later one fails.
                MethodInfo SetAppName = ty.GetMethod(StringResources.StringTable.ol99ukmDA(14428));
                SetAppName.Invoke(obj, new object[] { addin._DisplayName });

                MethodInfo SetBarInfo = ty.GetMethod(StringResources.StringTable.ol99ukmDA(14478));
                SetBarInfo.Invoke(obj, new object[] { addin._DisplayName });

                MethodInfo SetMenuEntryPoint = ty.GetMethod(StringResources.StringTable.ol99ukmDA(14524));
                SetMenuEntryPoint.Invoke(obj, new object[] { });
            }
            catch (Exception e)
            {
                // A failure from a looked-up method surfaces here wrapped in
                // TargetInvocationException, so the dialog shows that wrapper's message. Failures
                // in loading or creating the type are caught the same way.
                AreYouSureFrm m = new AreYouSureFrm(true);
                m.Content = e.Message;
                m.ShowDialog();
            }
        }

        private void barSubItem_Options_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each click flips the shared _OptionFrm between shown and hidden.
            _OptionFrm.Visible = !_OptionFrm.Visible;
        }

        protected override void Dispose(bool disposing)
        {
            // Components are released only on an explicit Dispose, not from the finalizer, and the
            // base form is always disposed after them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
