/*
 * Starts the wizard by setting up Windows Forms rendering, then runs the main form with the
 * command-line arguments until it closes.
 */
using System;
using System.Windows.Forms;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// The start of the wizard.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            // This must run before any window is created, or Windows Forms throws.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new Mainform(args));
        }
    }
}
