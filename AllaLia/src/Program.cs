using System;
using System.Windows.Forms;

namespace AllaLia
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Runs the main form on this thread, and the application exits when it closes.
            Application.Run(new MainForm());
        }
    }
}
