using System.Windows.Forms;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// Tells the user about errors that stop a step.
    /// </summary>
    internal static class ErrorReporter
    {
        /// <summary>
        /// Shown when a step needs the attached devices and no scan has found any.
        /// </summary>
        internal static void ShowNoDevicesMessage()
        {
            MessageBox.Show(Mainform.Resources.GetString("nodevices"));
        }
    }
}
