namespace Client
{
    /// <summary>
    /// The wizard's addresses and fixed texts, taken from the hidden texts of UiConstants in their
    /// order, and the modes and per-network results the form works with.
    /// </summary>
    internal static class AppLinks
    {
        internal static string EmptyText = Api.UiConstants.EmptyText;
        internal static string VendorUrl = Api.UiConstants.FirstText;
        internal static string DocumentationUrl = Api.UiConstants.SecondText;
        internal static string SupportUrl = Api.UiConstants.ThirdText;
        internal static string DefaultServerUrl = Api.UiConstants.FourthText;
        internal static string DefaultServerPort = Api.UiConstants.FifthText;
        internal static string SavedPasswordMask = Api.UiConstants.SixthText;
        internal static string HelpUrl = Api.UiConstants.SeventhText;
        internal static string Version2 = Api.UiConstants.EighthText;
        internal static string WifiService = Api.UiConstants.NinthText;

        /// <summary>
        /// How the user chose to set up the devices on connectionTypePage.
        /// </summary>
        internal enum AuthMode { NewAutomatic, NewUsb, Modify, Reconnect, Enterprise }

        /// <summary>
        /// The state of one device's network, from waiting to its final result.
        /// </summary>
        internal enum NetworkEntry { Pending, InProgress, Connected, UpgradeRequired, AuthFailed, Failed }
    }
}
