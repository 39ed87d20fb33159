using System;
using System.Diagnostics;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// Ends other programs that would talk to the devices at the same time as the wizard.
    /// </summary>
    internal static class Notifier
    {
        /// <summary>
        /// Ends each running process of that name whose product name matches and whose file
        /// version is below minimumVersion. A process that can't be read or ended is left running.
        /// </summary>
        internal static void KillByName(string processName, Version minimumVersion, string productName)
        {
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                try
                {
                    FileVersionInfo info = process.MainModule.FileVersionInfo;
                    if (info.ProductName == productName && new Version(info.FileVersion) < minimumVersion)
                    {
                        process.Kill();
                    }
                }
                catch (Exception)
                {
                }
            }
        }
    }
}
