/*
 * Switches the UI language and re-applies localized resource strings to forms, DevExpress ribbons
 * and nav bars, and context menus. SetDefaultLanguage changes the current thread's UI culture and
 * saves the choice in application settings. The LoadLanguage overloads then build a
 * ComponentResourceManager for a form type and walk the components, applying the resource entry
 * named after each component's Name. The manager looks that entry up in the current UI culture, so
 * the culture must be set before LoadLanguage runs for a change to show.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraBars;
using DevExpress.XtraNavBar;

namespace ER_Factory
{
    public static class MultiLanguage
    {
        /// <summary>
        /// Starts as "zh-CN" and is changed only by SetDefaultLanguage.
        /// </summary>
        public static string DefaultLanguage;
        static MultiLanguage()
        {
            DefaultLanguage = "zh-CN";
        }

        /// <summary>
        /// Only the calling thread's UI culture changes. An invalid culture name makes the
        /// CultureInfo constructor throw after the font is set but before the culture, field or
        /// setting changes.
        /// </summary>
        public static void SetDefaultLanguage(string lang)
        {
            DevExpress.Utils.AppearanceObject.DefaultFont =
            new System.Drawing.Font("Mircrosoft Sans Serif", 10.5F);
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(lang);
            DefaultLanguage = lang;
            Properties.Settings.Default.DefaultLanguage = lang;
            Properties.Settings.Default.Save();
        }

        public static void LoadLanguage(Form form, Type formType)
        {
            ComponentResourceManager resources = new ComponentResourceManager(formType);
            // The size is kept and put back because applying resources can set the form's Size
            // from the resource file.
            System.Drawing.Size size = form.Size;
            // The "$this" entry holds the form's own properties.
            resources.ApplyResources(form, "$this");
            Loading(form, resources);
            form.Size = size;
        }

        /// <summary>
        /// Applies resources to every child control recursively. Ribbon bar items, pages and groups
        /// and nav bar groups are not in Controls, so they are reached through their own
        /// collections.
        /// </summary>
        private static void Loading(Control control, ComponentResourceManager resources)
        {
            if (control is RibbonControl)
            {
                resources.ApplyResources(control, control.Name);
                RibbonControl ribbon = (RibbonControl)control;
                foreach (BarItem item in ribbon.Items)
                {
                    resources.ApplyResources(item, item.Name);
                }
                if(ribbon.Pages.Count>0)
                {
                    foreach (RibbonPage page in ribbon.Pages)
                    {
                        resources.ApplyResources(page, page.Name);
                        foreach (RibbonPageGroup group in page.Groups)
                        {
                            resources.ApplyResources(group, group.Name);
                        }
                    }
                }
            }
            else if (control is NavBarControl)
            {
                resources.ApplyResources(control, control.Name);
                NavBarControl navcontrol = (NavBarControl)control;
                foreach (NavBarGroup page in navcontrol.Groups)
                {
                    resources.ApplyResources(page, page.Name);
                }
            }
            foreach (Control c in control.Controls)
            {
                resources.ApplyResources(c, c.Name);
                Loading(c, resources);
            }
        }

        /// <summary>
        /// Reached only from the context-menu overload and from itself, and walks nested drop-down
        /// items depth first.
        /// </summary>
        private static void Loading(ToolStripMenuItem item, ComponentResourceManager resources)
        {
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);
                ToolStripMenuItem toolStrip = item;
                if (toolStrip.DropDownItems.Count > 0)
                {
                    // A separator or other item that is no menu item comes in as null and is
                    // passed over.
                    foreach (ToolStripItem subitem in toolStrip.DropDownItems)
                    {
                        Loading(subitem as ToolStripMenuItem, resources);
                    }
                }
            }
        }

        /// <summary>
        /// ContextMenuStrip is itself a Control, but the call below binds to the more specific
        /// ContextMenuStrip overload, which walks Items rather than Controls.
        /// </summary>
        public static void LoadLanguage(ContextMenuStrip item, Type formType)
        {
            ComponentResourceManager resources = new ComponentResourceManager(formType);
            System.Drawing.Size size = item.Size;
            Loading(item, resources);
            item.Size = size;
        }

        private static void Loading(ContextMenuStrip item, ComponentResourceManager resources)
        {
            if (item != null)
            {
                resources.ApplyResources(item, item.Name);
                ContextMenuStrip toolStrip = item;
                if (toolStrip.Items.Count > 0)
                {
                    foreach (ToolStripItem subitem in toolStrip.Items)
                    {
                        Loading(subitem as ToolStripMenuItem, resources);
                    }
                }
            }
        }
    }
}
