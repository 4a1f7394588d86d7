/*
 * Starts the updater form only when no other process with the updater's name and no process named
 * "keeper" is running.
 */
using System;
using System.Windows.Forms;

namespace Updater
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {

            System.Diagnostics.Process currentProcess = System.Diagnostics.Process.GetCurrentProcess();
            // The lookup by name includes this process, so a count other than 1 means a second
            // instance with the same name is already running.
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcessesByName(currentProcess.ProcessName);
            if (processes.Length != 1)
            {
                System.Windows.Forms.MessageBox.Show("Updater already running. Exiting.");
                return;
            }

            // Keeper is running. If this application updates, it may cause problems.
            processes = System.Diagnostics.Process.GetProcessesByName("keeper");
            if (processes.Length > 0)
            {
                System.Windows.Forms.MessageBox.Show("SolbeRa already running. Exiting.");
                return;
            }

            // These visual-style calls must come before any form is created, so they sit just
            // ahead of Application.Run.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new fUpdater());
        }
    }
}
