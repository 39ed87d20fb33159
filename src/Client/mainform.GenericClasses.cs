namespace Client
{
    /// <summary>
    /// Holds the settings of a wireless network profile.
    /// </summary>
    internal class WifiProfileData
    {
        /// <summary>
        /// The SSID
        /// </summary>
        internal string Ssid;

        /// <summary>
        /// The password
        /// </summary>
        internal string Password;

        /// <summary>
        /// The identity
        /// </summary>
        internal string Identity;

        /// <summary>
        /// The authentication method
        /// </summary>
        internal NativeWifi.Wlan.Dot11AuthAlgorithm AuthAlgorithm;

        /// <summary>
        /// The pre-shared key bytes
        /// </summary>
        internal byte[] PskBytes;

        /// <summary>
        /// The secret bytes
        /// </summary>
        internal byte[] SecretBytes;

        /// <summary>
        /// The key index
        /// </summary>
        internal int KeyIndex;

        /// <summary>
        /// if true; the profile connects automatically
        /// </summary>
        internal bool AutoConnect;

        /// <summary>
        /// Initializes a new instance of the WifiProfileData class.
        /// </summary>
        internal WifiProfileData()
        {
            // Every string and array starts empty, not null, so Length can be read on a new
            // instance. KeyIndex starts at -1 rather than 0, AuthAlgorithm at WPA_None, and
            // AutoConnect off.
            Ssid = string.Empty;
            Password = string.Empty;
            Identity = string.Empty;
            AuthAlgorithm = NativeWifi.Wlan.Dot11AuthAlgorithm.WPA_None;
            PskBytes = new byte[0];
            SecretBytes = new byte[0];
            KeyIndex = -1;
            AutoConnect = false;
        }
    }
}
