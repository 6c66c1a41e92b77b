using System;
using System.Drawing;
using System.Windows.Forms;

namespace ER_Factory
{
    /// <summary>
    /// Start-up picture shown while the main window loads; the main window disposes it through
    /// Instance when loading is done.
    /// </summary>
    public class SplashScreen : Form
    {
        /// <summary>
        /// The splash window on screen, or null when none is shown.
        /// </summary>
        public static SplashScreen Instance;

        public SplashScreen()
        {
            Label label_Product = new Label();
            label_Product.Text = Application.ProductName;
            label_Product.Font = new Font(Font.FontFamily, 26F, FontStyle.Bold);
            label_Product.ForeColor = Color.White;
            label_Product.TextAlign = ContentAlignment.MiddleCenter;
            label_Product.Dock = DockStyle.Fill;
            Label label_Loading = new Label();
            label_Loading.Text = "Loading...  " + Application.ProductVersion;
            label_Loading.ForeColor = Color.White;
            label_Loading.Dock = DockStyle.Bottom;

            Name = "SplashScreen";
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            BackColor = Color.FromArgb(89, 101, 114);
            ClientSize = new Size(480, 260);
            Controls.Add(label_Product);
            Controls.Add(label_Loading);
        }

        /// <summary>
        /// Shows the splash window and paints it at once, since the caller keeps its thread busy
        /// loading until it disposes Instance.
        /// </summary>
        public static void ShowSplashScreen()
        {
            if (Instance != null)
            {
                return;
            }
            Instance = new SplashScreen();
            Instance.Show();
            Instance.Refresh();
        }
    }
}
