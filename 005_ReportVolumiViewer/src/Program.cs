using System;
using System.Windows.Forms;

namespace ReportVolumiViewer
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Must run before any window is created.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Blocks until the main window closes.
            Application.Run(new ReportWindow());
        }
    }
}
