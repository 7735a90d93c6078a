/*
 * Starts the application on a single-threaded apartment thread and runs the main window's message
 * loop until that window closes.
 */
using Belsator.Assistent2.Views;
using System;
using System.Windows.Forms;

namespace Belsator.Assistent2
{
    internal static class Program
    {
        /// <summary>
        /// Der Haupteinstiegspunkt für die Anwendung.
        /// </summary>
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            // Must run before any window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());
        }
    }
}
