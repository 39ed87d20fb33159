using Client;
using DraveFen.SDK.DraveFenIO;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// Helpers for the wizard's messages and log.
    /// </summary>
    internal static class Diagnostics2
    {
        /// <summary>
        /// The resource key of a network result: its name.
        /// </summary>
        internal static string DescribeResult(AppLinks.NetworkEntry result)
        {
            return result.ToString();
        }

        internal static void WriteLog(string text)
        {
            Api.Resources.WriteLog(text);
        }

        internal static bool IsEmpty(string text)
        {
            return string.IsNullOrEmpty(text);
        }

        internal static bool MultipleDraveFenDevicesAttached()
        {
            return DraveFenIO.LT_FindDevices().Count > 1;
        }
    }
}
