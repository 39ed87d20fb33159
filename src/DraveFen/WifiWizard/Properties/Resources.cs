namespace DraveFen.WifiWizard.Properties
{
    /// <summary>
    /// Names the form uses for its result texts. STRING_UPDATING_DOWNLOADING_INFO,
    /// STRING_SECONDS_WAIT and STRING_RETRY_CONFIGURE are keys of DraveFenResources.resx;
    /// STRING_REPLACE_SERIAL is the token in the STRING_UPDATING_DOWNLOADING_INFO text that is
    /// replaced with the error detail; STRING_CONFIGURE_DEVICE_INFO is a log text.
    /// </summary>
    internal static class Resources
    {
        internal static string STRING_UPDATING_DOWNLOADING_INFO
        {
            get { return "nodevicefound"; }
        }

        internal static string STRING_SECONDS_WAIT
        {
            get { return "connectiontestwait"; }
        }

        internal static string STRING_RETRY_CONFIGURE
        {
            get { return "retryconfigure"; }
        }

        internal static string STRING_REPLACE_SERIAL
        {
            get { return "{serial}"; }
        }

        internal static string STRING_CONFIGURE_DEVICE_INFO
        {
            get { return " configuring the device failed: "; }
        }
    }
}
