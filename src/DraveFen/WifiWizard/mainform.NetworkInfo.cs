using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using DraveFen.SDK.DraveFenIO;
using Client;

namespace DraveFen.WifiWizard
{
    /// <summary>
    /// Contains all the information related for a network on the DraveFen device
    /// </summary>
    [Serializable]
    [ComVisible(true)]
    public class NetworkInfo
    {
        /// <summary>
        /// Initializes a new instance of the NetworkInfo class.
        /// </summary>
        public NetworkInfo()
        {
            // Strings start empty rather than null. MacAddress is not set here and stays null;
            // ReportIntervalBattery stays 0.
            NetWorkConfig = default(NETWORK_FLAGS);
            IPAddress = 0;
            NetMask = 0;
            Gateway = 0;
            PrimaryDNS = 0;
            AlternateDNS = 0;
            MTU = 0;
            AlternateKey1 = 0;
            AlternateKey2 = 0;
            AlternateKey3 = 0;
            AlternateKey4 = 0;
            DefaultRounds = 0;
            WifiPower = 0;
            LTServerPort = 0;
            ReportInterval = 0;
            LTServerURL = "";
            ServerUserName = "";
            ServerPassword = "";
            ServerID = "";
            UpdatePath = "";
            // 7 is only the initial capacity; the list starts empty.
            WPASettings = new List<WPASetting>(7);
            WifiSettingsVersion = default(WIFI_SETTINGS_VERSION);
        }

        /// <summary>
        /// Gets or sets the dravefen network mode.
        /// </summary>
        public NETWORK_FLAGS NetWorkConfig { get; set; }

        /// <summary>
        /// Gets or sets the ip address.
        /// </summary>
        public uint IPAddress { get; set; }

        /// <summary>
        /// Gets or sets the net mask.
        /// </summary>
        public uint NetMask { get; set; }

        /// <summary>
        /// Gets or sets the gateway.
        /// </summary>
        public uint Gateway { get; set; }

        /// <summary>
        /// Gets or sets the primary DNS.
        /// </summary>
        public uint PrimaryDNS { get; set; }

        /// <summary>
        /// Gets or sets the alternate DNS.
        /// </summary>
        public uint AlternateDNS { get; set; }

        /// <summary>
        /// Gets or sets the MTU  size.
        /// </summary>
        public UInt16 MTU { get; set; }

        /// <summary>
        /// Gets or sets the alternate key1.
        /// </summary>
        public uint AlternateKey1 { get; set; }

        /// <summary>
        /// Gets or sets the alternate key2.
        /// </summary>
        public uint AlternateKey2 { get; set; }

        /// <summary>
        /// Gets or sets the alternate key3.
        /// </summary>
        public uint AlternateKey3 { get; set; }

        /// <summary>
        /// Gets or sets the alternate key4.
        /// </summary>
        public uint AlternateKey4 { get; set; }

        /// <summary>
        /// Gets or sets the default rounds.
        /// </summary>
        public short DefaultRounds { get; set; }

        /// <summary>
        /// Gets or sets the radio power level.
        /// </summary>
        public short WifiPower { get; set; }

        /// <summary>
        /// Gets or sets the  DraveFen Server URL.
        /// </summary>
        public string LTServerURL { get; set; }

        /// <summary>
        /// Gets or sets the DraveFen Server Port.
        /// </summary>
        public UInt16 LTServerPort { get; set; }

        /// <summary>
        /// Gets or sets the DraveFen Server UserName.
        /// </summary>
        public string ServerUserName { get; set; }

        /// <summary>
        /// Gets or sets the DraveFen Server Password.
        /// </summary>
        public string ServerPassword { get; set; }

        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        public string ServerID { get; set; }

        /// <summary>
        /// Gets or sets the update service path.
        /// </summary>
        public string UpdatePath { get; set; }

        /// <summary>
        /// Gets or sets the report interval in seconds.
        /// </summary>
        public int ReportInterval { get; set; }

        /// <summary>
        /// Gets or sets the report interval in seconds using battery power.
        /// </summary>
        public int ReportIntervalBattery { get; set; }

        /// <summary>
        /// Gets or sets the mac address.
        /// </summary>
        public byte[] MacAddress { get; set; }

        /// <summary>
        /// Gets or sets the lis of WPASetting objects from the device.
        /// </summary>
        public List<WPASetting> WPASettings { get; set; }

        /// <summary>
        /// Gets or sets the version of the wifi settings stored on the device
        /// </summary>
        public WIFI_SETTINGS_VERSION WifiSettingsVersion { get; set; }

        /// <summary>
        /// Creates a ist of WPASetting objects that contain the values in the TLV records for authorization methods
        /// </summary>
        /// <param name="bs">The Key block similar to a TLV.</param>
        /// <param name="ldata">The data from the device that contains the settings.</param>
        /// <returns>True is succesful; otherwise false</returns>
        internal bool ParseWpaSettings(TypeDescriptor bs, List<byte> ldata)
        {
            // Any exception returns false, and by then WPASettings may already be cleared and
            // WifiSettingsVersion set to V2. A true result does not mean a setting was found,
            // because the list can be empty.
            try
            {
                // Assume no authorization
                WIFI_AUTH_METHOD TempAuthMethod = WIFI_AUTH_METHOD.WIFI_AUTH_INVALID;

                WPASettings.Clear();
                WifiSettingsVersion = WIFI_SETTINGS_VERSION.WIFI_SETTINGS_V2;
                // The block starts at the offset held in WIFI_SSID_1[0]. BuildWpaSettings writes
                // at the same offset, so both must read it from the same place.
                int WIFIEncodingBlockOffset = bs.WIFI_SSID_1[0];

                InfoElementList bAuthenticationEncodingBlock = new InfoElementList();
                String strSsid = "";
                bool found8021xEapMethod = false;

                bAuthenticationEncodingBlock.Read(ldata, WIFIEncodingBlockOffset);

                found8021xEapMethod = false;
                // Every record is scanned. The last record with bb 1 gives the SSID. Only the
                // first usable record with bb 6 sets the method, because the guard stops accepting
                // once the method is no longer invalid.
                foreach (InfoElement ablock in bAuthenticationEncodingBlock)
                {
                    // get the SSID
                    if (ablock.Type == 1)
                    {
                        // Encoding.ASCII turns any byte above 0x7F into '?', so a non-ASCII SSID
                        // does not read back unchanged.
                        strSsid = Encoding.ASCII.GetString(ablock.Value.ToArray());// WIFI Friendly Name
                    }

                    else if ((TempAuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_INVALID) && (ablock.Type == 6))
                    {
                        try
                        {
                            // An empty bc throws here before found8021xEapMethod is set. The
                            // method then stays invalid, and a later bb 6 record can still be
                            // used. Any byte value casts to the enum without throwing.
                            TempAuthMethod = (WIFI_AUTH_METHOD)ablock.Value[0];
                            found8021xEapMethod = true;
                        }
                        catch (Exception)
                        {
                            TempAuthMethod = WIFI_AUTH_METHOD.WIFI_AUTH_INVALID;
                        }

                    }
                }
                // If the method read is not PEAP, EAP-TLS or open, nothing is added and the list
                // stays empty.
                if (found8021xEapMethod)
                {
                    WPASetting WPASetting = new WPASetting();

                    WPASetting.SSID = strSsid;

                    //Check for PEAP MSCHAPV2
                    if (TempAuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_PEAP)
                    {
                        // The password comes from the first bb 2 record only.
                        foreach (InfoElement ablock in bAuthenticationEncodingBlock)
                        {
                            if (ablock.Type == 2) //password
                            {

                                WPASetting.Password = System.Text.Encoding.ASCII.GetString(ablock.Value.ToArray());

                                break;
                            }
                        }
                        WPASetting.AuthMethod = TempAuthMethod;
                        WPASettings.Add(WPASetting);
                    }
                    else if (TempAuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_EAP_TLS)
                    {
                        // Username comes from the first bb 4 record and Password from the first bb
                        // 5 record. Either one keeps WPASetting's default if its record is absent.
                        foreach (InfoElement ablock in bAuthenticationEncodingBlock)
                        {
                            if (ablock.Type == 4)
                            {
                                WPASetting.Username = Encoding.ASCII.GetString(ablock.Value.ToArray());
                                break;
                            }
                        }

                        foreach (InfoElement ablock in bAuthenticationEncodingBlock)
                        {
                            if (ablock.Type == 5)
                            {
                                WPASetting.Password = Encoding.ASCII.GetString(ablock.Value.ToArray());
                                break;
                            }
                        }
                        WPASetting.AuthMethod = TempAuthMethod;
                        WPASettings.Add(WPASetting);
                    }
                    else if (TempAuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_OPEN)
                    {
                        // An open network keeps only the SSID.
                        WPASetting.AuthMethod = TempAuthMethod;
                        WPASettings.Add(WPASetting);
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Create a list of bytes values and turns it into TLV values and then writes them to the device.
        /// </summary>
        /// <param name="bs">Key block for WPA version.</param>
        /// <param name="ldata">Write the data starting from this point.</param>
        /// <returns>True is successful; otherwise false.</returns>
        internal bool BuildWpaSettings(TypeDescriptor bs, List<byte> ldata)
        {
            // Only WPASettings[0] is written; later entries are ignored. An empty list, or a
            // method other than PEAP, open or EAP-TLS, writes nothing and still returns true. A
            // null SSID, Password or Username throws and returns false.
            try
            {
                WifiSettingsVersion = WIFI_SETTINGS_VERSION.WIFI_SETTINGS_V2;

                int WIFIEncodingBlockOffset = bs.WIFI_SSID_1[0];
                bool remainingRecords = false;

                InfoElement currbs = new InfoElement();
                InfoElementList block = new InfoElementList();

                if (WPASettings.Count > 0)
                {
                    WPASetting WPASetting = WPASettings[0];

                    //First ssid then password then AUTH
                    if ((WPASetting.AuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_PEAP))
                    {
                        // ba is the ASCII byte count plus 2, and ASCII gives one byte per
                        // character, so Length equals the byte count. For example, SSID "Lab"
                        // gives 3 + 2 = 5. The one-byte method record follows the same rule: 1 + 2
                        // = 3.
                        currbs.Length = (short)(WPASetting.SSID.Length + 2);
                        currbs.Type = 1;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.SSID));
                        block.Add(currbs);

                        currbs = new InfoElement();
                        currbs.Length = (short)(WPASetting.Password.Length+2);
                        currbs.Type = 2;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.Password));
                        block.Add(currbs);

                        //Field 3
                        currbs = new InfoElement();
                        currbs.Length = 3;
                        currbs.Type = 6;
                        currbs.Value.Clear();
                        // ParseWpaSettings casts these method bytes (PEAP 1, open 0, EAP-TLS 2)
                        // straight back to WIFI_AUTH_METHOD. They have to match that enum's values
                        // to be read back as the same method.
                        currbs.Value.Add(1); //PEAP
                        block.Add(currbs);

                        remainingRecords = true;
                    }
                    else if ((WPASetting.AuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_OPEN))
                    {
                        currbs.Length = (short)(WPASetting.SSID.Length + 2);
                        currbs.Type = 1;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.SSID));
                        block.Add(currbs);

                        //Field 3
                        currbs = new InfoElement();
                        currbs.Length = 3;
                        currbs.Type = 6;
                        currbs.Value.Clear();
                        currbs.Value.Add(0); //None
                        block.Add(currbs);

                        remainingRecords = true;
                    }

                    else if ((WPASetting.AuthMethod == WIFI_AUTH_METHOD.WIFI_AUTH_EAP_TLS))
                    {
                        currbs.Length = (short)(WPASetting.SSID.Length + 2);
                        currbs.Type = 1;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.SSID));
                        block.Add(currbs);

                        currbs = new InfoElement();
                        currbs.Length = (short)(WPASetting.Username.Length + 2);
                        currbs.Type = 4;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.Username));
                        block.Add(currbs);

                        currbs = new InfoElement();
                        currbs.Length = (short)(WPASetting.Password.Length + 2);
                        currbs.Type = 5;
                        currbs.Value.Clear();
                        currbs.Value.AddRange(System.Text.Encoding.ASCII.GetBytes(WPASetting.Password));
                        block.Add(currbs);

                        currbs = new InfoElement();
                        currbs.Length = 3;
                        currbs.Type = 6;
                        currbs.Value.Clear();
                        currbs.Value.Add(2); //TLS
                        block.Add(currbs);

                        remainingRecords = true;
                    }

                    if (remainingRecords)
                    {
                        block.Write(ldata, WIFIEncodingBlockOffset);

                        int RemainMemBlkIndex = WIFIEncodingBlockOffset + block.TotalLength;
                        // Zeroes everything from the end of the new block up to
                        // WIFI_SETTINGS_LAST[0] + WIFI_SETTINGS_LAST[1], exclusive, so bytes left
                        // by a longer earlier block are cleared. For example, with offset 100, bd
                        // 20 and a LAST of 200 and 50, bytes 120 to 249 become 0.
                        while (RemainMemBlkIndex < ((bs.WIFI_SETTINGS_LAST[0] + bs.WIFI_SETTINGS_LAST[1])))
                        {
                            // An index past the end of ldata throws and returns false, with
                            // earlier bytes already changed.
                            ldata[RemainMemBlkIndex] = 0;
                            RemainMemBlkIndex++;
                        }
                    }
                }
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Wpas the psk empty check.
        /// </summary>
        /// <returns>True if empty; otherwise false.</returns>
        public bool WpaPskEmpty()
        {
            // Requires at least one entry in WPASettings; there is no try here, so an empty list
            // throws. A zero-length key and a key of all 0x00 bytes both count as empty.
            if( WPASettings[0].WpaPsk.Length == 0)
            {
                return true;
            }

            bool empty = true;
            foreach(var b in WPASettings[0].WpaPsk)
            {
                if(b != 0x00)
                {
                    empty = false;
                    break;
                }
            }
            return empty;
        }

        /// <summary>
        /// Security modes of a network.
        /// </summary>
        private enum SecurityMode
        {
            None = 0,
            Open = 1,
            Wep = 2,
            Wpa = 3,
            Wpa2 = 4,
            Psk = 5,
            Eap = 6
        }
    }


}
