/*
 * Moves Wi-Fi, server, password, network and transmit-power settings between the form's controls
 * and the connected devices, then programs the devices and shows a result for each one. Devices
 * and DeviceHandles are parallel arrays read with the same index. The Apply and Validate methods
 * stage values, mostly in each device's Memory and SSIDTable buffers or in its
 * ProductInfo.NetworkInfo. ProgramDevices then sends them over HID: interface devices get raw
 * Memory and SSIDTable writes, and the others get LT_SetWifiInfo. LoadWifiSettings fills WifiSsid,
 * WpaPskBytes, WifiUsername, WifiPassword and AuthMethod, which ValidateWifiSettings later
 * compares with the form to decide whether stored keys can be reused.
 */
namespace DraveFen.WifiWizard
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;
    using DraveFen.SDK.DraveFenIO;
    using Client;

    /// <summary>
    /// Mainform
    /// </summary>
    public partial class Mainform : Form
    {
        #region Private Functions

        /// <summary>
        /// Get the current wifi info from the h/w
        /// </summary>
        private void LoadWifiSettings()
        {
            // Every field is reset first, so a device that gives no Wi-Fi data leaves empty values
            // and WIFI_INVALID rather than values from an earlier load.
            WifiSsid = string.Empty;
            WpaPskBytes = new byte[0];
            WifiUsername = string.Empty;
            WifiPassword = string.Empty;
            AuthMethod = WIFI_AUTH_METHOD.WIFI_INVALID;
            // Without device handles nothing is read and the fields keep the empty values set
            // above.
            if (DeviceHandles != null)
            {
                //Loop through each device
                for (int i = 0; i < DeviceHandles.Length; i++)
                {
                    // Each later device that matches overwrites the fields, so with several
                    // devices the values come from the last matching index.
                    if (DeviceHandles[i] != null)
                    {
                        // Devices marked UnableToConfigure add nothing to the loaded settings.
                        if (Devices[i].State != Api.DeviceState.UnableToConfigure)
                        {
                            // Interface devices, and loggers whose SSID table id byte in Memory is
                            // below 2, keep their network in the raw SSIDTable. All other loggers
                            // are read from ProductInfo in the else branch below.
                            if (Devices[i].IsInterface ||
                                Devices[i].Memory[Devices[i].SSID_TABLE_ID[0]] < 2)
                            {
                                // The SSID is taken from SSIDTable starting at index 2, with the
                                // length given by the second element of WIFI_SSID_1.
                                byte[] ssidBuffer =
                                    UsbHidLink.ParseCapturedString(
                                        Devices[i].SSIDTable.GetRange(
                                            2,
                                            Devices[i].WIFI_SSID_1[1]).ToArray());
                                // An empty or null parsed SSID leaves every field at its reset
                                // value, including AuthMethod.
                                if (ssidBuffer != null && ssidBuffer.Length != 0)
                                {
                                    if (Devices[i].IsInterface)
                                    {
                                        WifiSsid = UsbHidLink.TrimEnd(
                                            System.Text.Encoding.ASCII.GetString(
                                                ssidBuffer));

                                        // For interfaces the stored PSK is copied raw from
                                        // SSIDTable at index 35, with length WIFI_WPA_PSK_1[1].
                                        // ValidateWifiSettings can write these bytes back
                                        // unchanged when neither the SSID nor the hidden password
                                        // changed.
                                        WpaPskBytes =
                                            Devices[i].SSIDTable.GetRange(
                                                35,
                                                Devices[i].WIFI_WPA_PSK_1[1]).ToArray();
                                    }
                                    else if (Devices[i].ProductInfo.NetworkInfo.WPASettings.Count > 0)
                                    {
                                        // Loggers in this branch take the first WPA setting from
                                        // ProductInfo; only entry 0 is ever read.
                                        WifiSsid =
                                            Devices[i].ProductInfo.NetworkInfo.WPASettings[0].SSID;
                                        WpaPskBytes =
                                            Devices[i].ProductInfo.NetworkInfo.WPASettings[0].WpaPsk;
                                    }
                                    // AuthMethod becomes WIFI_PASSWORD whenever the SSID buffer
                                    // was non-empty, even for a logger whose WPASettings list was
                                    // empty.
                                    AuthMethod = WIFI_AUTH_METHOD.WIFI_PASSWORD;

                                    // In Modify mode the loaded settings are marked dirty, so they
                                    // count as pending changes.
                                    if (currentAuthMode == AppLinks.AuthMode.Modify)
                                    {
                                        this.WifiDirty = true;
                                    }
                                }
                            }
                            else if (Devices[i].ProductInfo.NetworkInfo.WPASettings.Count > 0)
                            {
                                // Newer loggers keep their full settings in ProductInfo, so the
                                // SSID and credentials are copied from WPASettings[0].
                                WifiSsid =
                                    Devices[i].ProductInfo.NetworkInfo.WPASettings[0].SSID;
                                // The password is copied only for password and enterprise entries;
                                // open or certificate entries leave WifiPassword empty.
                                if (Devices[i].ProductInfo.NetworkInfo.WPASettings[0].AuthMethod == WIFI_AUTH_METHOD.WIFI_PASSWORD)
                                {
                                    WifiPassword =
                                        Devices[i].ProductInfo.NetworkInfo.WPASettings[0].Password;
                                }
                                else if (Devices[i].ProductInfo.NetworkInfo.WPASettings[0].AuthMethod == WIFI_AUTH_METHOD.WIFI_ENTERPRISE)
                                {
                                    // Enterprise entries also carry a username. All other methods
                                    // leave WifiUsername as the empty string set at the top.
                                    WifiUsername =
                                        Devices[i].ProductInfo.NetworkInfo.WPASettings[0].Username;
                                    WifiPassword =
                                        Devices[i].ProductInfo.NetworkInfo.WPASettings[0].Password;
                                }

                                // The auth method is copied whatever its value, so open and
                                // certificate networks are also reported through AuthMethod.
                                AuthMethod =
                                    Devices[i].ProductInfo.NetworkInfo.WPASettings[0].AuthMethod;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null handle array means no device list exists at all, which is reported to the
                // user rather than treated as "no Wi-Fi".
                ErrorReporter.ShowNoDevicesMessage();
            }
        }

        /// <summary>
        /// Sets the DraveFen IP
        /// </summary>
        /// <param name="isNotDl">Is the device TL-DA-1, RF-RD1, TL-LIN</param>
        private void ApplyServerSettings(bool isNotDl)
        {
            // Index 0 gives 300, index 2 gives 3600, and any other index (1, or -1 with nothing
            // selected) keeps 900.
            int freqInSeconds = 900;
            if (IntervalCombo.SelectedIndex == 0)
            {
                freqInSeconds = 300;
            }

            if (IntervalCombo.SelectedIndex == 2)
            {
                freqInSeconds = 3600;
            }

            // The interval is worked out first, but nothing is written and the previous URL and
            // port are not saved when there are no handles.
            if (DeviceHandles == null)
            {
                ErrorReporter.ShowNoDevicesMessage();
                return;
            }

            //Loop through each device.
            PreviousServerUrl = ServerUrlBox.Text;
            // The previous URL and port are saved before any write, so they hold the new text even
            // if a later write fails.
            PreviousServerPort = ServerPortBox.Text;

            // Every connected device gets the same port, URL and interval, taken from the form.
            for (int i = 0; i < DeviceHandles.Length; i++)
            {
                if (DeviceHandles[i] != null)
                {
                    //Set the dravefen server port.
                    UsbHidLink.WriteBytesToMemory(
                        ServerPortBox.Text,
                        false,
                        Devices[i].LTS_PORT,
                        i);

                    //Write the dravefen server url.
                    bool isLoaded = UsbHidLink.WriteBytesToMemory(
                        ServerUrlBox.Text,
                        Devices[i].LTS_URL,
                        i);

                    //Set the notification interval if not a dl.
                    if (!isNotDl)
                    {
                        // The interval is written as decimal text, for example "3600", into the
                        // NOTIFICATION_INTERVAL area, and only when isNotDl is false.
                        UsbHidLink.WriteBytesToMemory(
                            freqInSeconds.ToString(),
                            false,
                            Devices[i].NOTIFICATION_INTERVAL,
                            i);
                    }

                    //For the interfaces, converting to an int will throw the wrong value. 
                    //So, only parse the value for the upload logger. 
                    if (!Devices[i].IsInterface)
                    {
                        // The port bytes just written are read back from Memory using LTS_PORT as
                        // (start index, count), so ProductInfo stores the same value that was
                        // staged.
                        byte[] portBytes = Devices[i].Memory.GetRange(
                            Devices[i].LTS_PORT[0],
                            Devices[i].LTS_PORT[1])
                            .ToArray();
                        // The byte order is reversed before the bytes are passed to ReadUint32.
                        System.Array.Reverse(portBytes);

                        // The 32-bit result is cast to ushort, which keeps only its low 16 bits.
                        Devices[i].ProductInfo.NetworkInfo.LTServerPort =
                            (ushort)UsbHidLink.ReadUint32(portBytes, false);
                        // The URL is copied as typed into ProductInfo; only non-interface devices
                        // get these ProductInfo copies.
                        Devices[i].ProductInfo.NetworkInfo.LTServerURL = this.ServerUrlBox.Text;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the DraveFenService Password.
        /// </summary>
        private void ApplyPasswordToDevices()
        {
            // Each connected device gets the same password decision; nothing here checks
            // DeviceHandles for null.
            for (int i = 0; i < DeviceHandles.Length; i++)
            {
                if (DeviceHandles[i] != null)
                {
                    // When the box is checked the typed password is used. Otherwise an 8-byte zero
                    // buffer is written to every device.
                    if (ShowPasswordCheck.Checked)
                    {
                        // A device is skipped only when the text is empty or equal to
                        // StoredPassword, and its length also equals StoredPassword's length.
                        // Example: with stored "abc", typing "abc" skips the device. An empty box
                        // writes an empty string, because 0 differs from 3. With an empty stored
                        // password, an empty box skips the device.
                        if (passwordTextBox.Text.Length <= 0 || passwordTextBox.Text == StoredPassword)
                        {
                            if (passwordTextBox.Text.Length == StoredPassword.Length)
                            {
                                //If there are no changes to the password, break out of this iteration.
                                continue;
                            }
                        }

                        //Write the dravefen server password
                        UsbHidLink.WriteBytesToMemory(
                            UsbHidLink.TrimEnd(passwordTextBox.Text),
                            Devices[i].LTI_PASSWORD,
                            i);
                    }
                    else
                    {
                        //Write an empty password buffer
                        UsbHidLink.WriteBytesToMemory(
                               new byte[8],
                               Devices[i].LTI_PASSWORD,
                               i);
                    }
                }
            }
        }

        /// <summary>
        /// Set the network settings.
        /// </summary>
        private void ApplyNetworkSettings()
        {
            // Octets that ValidateOctet flags are replaced with this text, which Convert.ToByte
            // below reads as 0.
            const string defaultValue = "000";
            // Every ValidateOctet call passes 255 and true; a true result resets that box. All
            // sixteen boxes are checked before any device is changed.
            if (ValidateOctet(this.IpOctet3Box, 255, true))
            {
                this.IpOctet3Box.Text = defaultValue;
            }

            if (ValidateOctet(this.IpOctet2Box, 255, true))
            {
                this.IpOctet2Box.Text = defaultValue;
            }

            if (ValidateOctet(this.IpOctet1Box, 255, true))
            {
                this.IpOctet1Box.Text = defaultValue;
            }

            if (ValidateOctet(this.IpOctet0Box, 255, true))
            {
                this.IpOctet0Box.Text = defaultValue;
            }

            if (ValidateOctet(this.MaskOctet0Box, 255, true))
            {
                this.MaskOctet0Box.Text = defaultValue;
            }

            if (ValidateOctet(this.MaskOctet1Box, 255, true))
            {
                this.MaskOctet1Box.Text = defaultValue;
            }

            if (ValidateOctet(this.MaskOctet2Box, 255, true))
            {
                this.MaskOctet2Box.Text = defaultValue;
            }

            if (ValidateOctet(this.MaskOctet3Box, 255, true))
            {
                this.MaskOctet3Box.Text = defaultValue;
            }

            if (ValidateOctet(this.GatewayOctet3Box, 255, true))
            {
                this.GatewayOctet3Box.Text = defaultValue;
            }

            if (ValidateOctet(this.GatewayOctet2Box, 255, true))
            {
                this.GatewayOctet2Box.Text = defaultValue;
            }

            if (ValidateOctet(this.GatewayOctet1Box, 255, true))
            {
                this.GatewayOctet1Box.Text = defaultValue;
            }

            if (ValidateOctet(this.GatewayOctet0Box, 255, true))
            {
                this.GatewayOctet0Box.Text = defaultValue;
            }

            if (ValidateOctet(this.DnsOctet3Box, 255, true))
            {
                this.DnsOctet3Box.Text = defaultValue;
            }

            if (ValidateOctet(this.DnsOctet2Box, 255, true))
            {
                this.DnsOctet2Box.Text = defaultValue;
            }

            if (ValidateOctet(this.DnsOctet1Box, 255, true))
            {
                this.DnsOctet1Box.Text = defaultValue;
            }

            if (ValidateOctet(this.DnsOctet0Box, 255, true))
            {
                this.DnsOctet0Box.Text = defaultValue;
            }

            // The checked octet boxes keep their reset text even when there are no devices to
            // write.
            if (DeviceHandles == null)
            {
                ErrorReporter.ShowNoDevicesMessage();
                return;
            }

            //Loop through each device.
            for (int i = 0; i < DeviceHandles.Length; i++)
            {
                if (DeviceHandles[i] != null)
                {
                    // For a device in airplane mode, the WifiEnableFlag bit is cleared in the
                    // first NETWORK_CONFIG byte. All other bits stay as they were.
                    if (Devices[i].AirPlane)
                    {
                        Devices[i].Memory[Devices[i].NETWORK_CONFIG[0]] &=
                            unchecked((byte)~WizardConstants.WifiEnableFlag);
                    }

                    //IP address
                    Devices[i].Memory[Devices[i].IP_ADDR[0]] =
                        Convert.ToByte(this.IpOctet3Box.Text);
                    // The IP bytes go in at IP_ADDR[0] through +3 in the order Octet3, Octet2,
                    // Octet1, Octet0, so Octet3's box is the first byte stored. Convert.ToByte
                    // throws for text that is not a number from 0 to 255. No catch exists here, so
                    // devices before the failing one keep their changes.
                    Devices[i].Memory[Devices[i].IP_ADDR[0] + 1] =
                        Convert.ToByte(this.IpOctet2Box.Text);
                    Devices[i].Memory[Devices[i].IP_ADDR[0] + 2] =
                        Convert.ToByte(this.IpOctet1Box.Text);
                    Devices[i].Memory[Devices[i].IP_ADDR[0] + 3] =
                        Convert.ToByte(this.IpOctet0Box.Text);

                    // For the mask the box order is flipped: Mask Octet0 is the first byte stored,
                    // and Octet3 is the last.
                    Devices[i].Memory[Devices[i].NET_MASK[0]] =
                        Convert.ToByte(this.MaskOctet0Box.Text);
                    Devices[i].Memory[Devices[i].NET_MASK[0] + 1] =
                        Convert.ToByte(this.MaskOctet1Box.Text);
                    Devices[i].Memory[Devices[i].NET_MASK[0] + 2] =
                        Convert.ToByte(this.MaskOctet2Box.Text);
                    Devices[i].Memory[Devices[i].NET_MASK[0] + 3] =
                        Convert.ToByte(this.MaskOctet3Box.Text);

                    // The gateway and the DNS below follow the IP order, with Octet3 first.
                    Devices[i].Memory[Devices[i].GATE_WAY[0]] =
                        Convert.ToByte(this.GatewayOctet3Box.Text);
                    Devices[i].Memory[Devices[i].GATE_WAY[0] + 1] =
                        Convert.ToByte(this.GatewayOctet2Box.Text);
                    Devices[i].Memory[Devices[i].GATE_WAY[0] + 2] =
                        Convert.ToByte(this.GatewayOctet1Box.Text);
                    Devices[i].Memory[Devices[i].GATE_WAY[0] + 3] =
                        Convert.ToByte(this.GatewayOctet0Box.Text);

                    Devices[i].Memory[Devices[i].DNS_IPADDR[0]] =
                        Convert.ToByte(this.DnsOctet3Box.Text);
                    Devices[i].Memory[Devices[i].DNS_IPADDR[0] + 1] =
                        Convert.ToByte(this.DnsOctet2Box.Text);
                    Devices[i].Memory[Devices[i].DNS_IPADDR[0] + 2] =
                        Convert.ToByte(this.DnsOctet1Box.Text);
                    Devices[i].Memory[Devices[i].DNS_IPADDR[0] + 3] =
                        Convert.ToByte(this.DnsOctet0Box.Text);

                    //IP address type.
                    if (!this.dhcpCheck.Checked)
                    {
                        // Bit 0 of the second NETWORK_CONFIG byte is set when DHCP is unchecked,
                        // meaning a static address. No other bit of that byte is touched.
                        Devices[i].Memory[Devices[i].NETWORK_CONFIG[0] + 1] |= 0x01;
                    }
                    else
                    {
                        // Masking with 0xFE clears only bit 0 and selects DHCP.
                        Devices[i].Memory[Devices[i].NETWORK_CONFIG[0] + 1] &= 0xFE;
                    }

                    // Non-interface devices also get the same values in ProductInfo, and the
                    // USE_STATIC_IP_ADDRESS flag follows the same DHCP check.
                    if (!Devices[i].IsInterface)
                    {
                        if (!this.dhcpCheck.Checked)
                        {
                            Devices[i].ProductInfo.NetworkInfo.NetWorkConfig |=
                                NETWORK_FLAGS.USE_STATIC_IP_ADDRESS;
                        }
                        else
                        {
                            Devices[i].ProductInfo.NetworkInfo.NetWorkConfig &=
                                ~NETWORK_FLAGS.USE_STATIC_IP_ADDRESS;
                        }

                        //Write the values to the dravefen service.
                        //IP Address
                        Devices[i].ProductInfo.NetworkInfo.IPAddress =
                            Convert.ToUInt32(this.IpOctet0Box.Text);
                        // The packed value puts the byte stored first into the top 8 bits.
                        // Example: Octet3..0 = 192, 168, 1, 20 gives 20 + (1 << 8) + (168 << 16) +
                        // (192 << 24) = 0xC0A80114.
                        Devices[i].ProductInfo.NetworkInfo.IPAddress +=
                            Convert.ToUInt32(this.IpOctet1Box.Text) << 8;
                        Devices[i].ProductInfo.NetworkInfo.IPAddress +=
                            Convert.ToUInt32(this.IpOctet2Box.Text) << 16;
                        Devices[i].ProductInfo.NetworkInfo.IPAddress +=
                            Convert.ToUInt32(this.IpOctet3Box.Text) << 24;

                        //Subnet
                        Devices[i].ProductInfo.NetworkInfo.NetMask =
                            Convert.ToUInt32(this.MaskOctet3Box.Text);
                        // The mask is packed with Mask Octet0 in the top byte, which matches its
                        // flipped order in Memory. The gateway and the DNS below are packed like
                        // the IP.
                        Devices[i].ProductInfo.NetworkInfo.NetMask +=
                            Convert.ToUInt32(this.MaskOctet2Box.Text) << 8;
                        Devices[i].ProductInfo.NetworkInfo.NetMask +=
                            Convert.ToUInt32(this.MaskOctet1Box.Text) << 16;
                        Devices[i].ProductInfo.NetworkInfo.NetMask +=
                            Convert.ToUInt32(this.MaskOctet0Box.Text) << 24;

                        //Gateway 
                        Devices[i].ProductInfo.NetworkInfo.Gateway =
                            Convert.ToUInt32(this.GatewayOctet0Box.Text);
                        Devices[i].ProductInfo.NetworkInfo.Gateway +=
                            Convert.ToUInt32(this.GatewayOctet1Box.Text) << 8;
                        Devices[i].ProductInfo.NetworkInfo.Gateway +=
                            Convert.ToUInt32(this.GatewayOctet2Box.Text) << 16;
                        Devices[i].ProductInfo.NetworkInfo.Gateway +=
                            Convert.ToUInt32(this.GatewayOctet3Box.Text) << 24;

                        //dns ip
                        Devices[i].ProductInfo.NetworkInfo.PrimaryDNS =
                            Convert.ToUInt32(this.DnsOctet0Box.Text);
                        Devices[i].ProductInfo.NetworkInfo.PrimaryDNS +=
                            Convert.ToUInt32(this.DnsOctet1Box.Text) << 8;
                        Devices[i].ProductInfo.NetworkInfo.PrimaryDNS +=
                            Convert.ToUInt32(this.DnsOctet2Box.Text) << 16;
                        Devices[i].ProductInfo.NetworkInfo.PrimaryDNS +=
                            Convert.ToUInt32(this.DnsOctet3Box.Text) << 24;
                    }
                }
            }
        }

        /// <summary>
        /// Configure devices with the inputted values
        /// </summary>
        private void ProgramDevices()
        {
            // Sends the staged settings to each device over HID, records a pass or fail for each
            // one, waits, and then runs UpdateResults through UiHost. It returns without touching
            // DeviceOk when there are no handles.
            if (DeviceHandles == null)
            {
                ErrorReporter.ShowNoDevicesMessage();
                return;
            }

            bool devicesFound = false;
            // Each run starts with cleared reboot state, and the result arrays are sized to match
            // DeviceHandles. Slots for null handles stay false and null.
            NeedsReboot = false;
            InitialPass = true;
            DeviceOk = new bool[DeviceHandles.Length];
            DeviceSerials = new string[DeviceHandles.Length];

            //Go backwards. In case there is an error don't save the settings in the memory.
            for (int i = DeviceHandles.Length - 1; i > -1; i--)
            {
                SkipCurrent = false;
                if (DeviceHandles[i] != null)
                {
                    devicesFound = true;

                    try
                    {
                        // The serial is recorded before any HID call, so a device that fails later
                        // still has its serial in DeviceSerials.
                        DeviceSerials[i] = Devices[i].SerialNumber;
                        List<byte> calDate = new List<byte>();

                        //Get the last updated date.
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Year % 100));
                        // The six bytes are the UTC year mod 100, then month, day, hour, minute
                        // and second; a year ending in 07 gives the first byte 7. DateTime.UtcNow
                        // is read again for each byte.
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Month));
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Day));
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Hour));
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Minute));
                        calDate.Add(Convert.ToByte(DateTime.UtcNow.Second));

                        // The timestamp is sent with command 1 at offset 0; its reply and error
                        // code are not checked here.
                        byte[] da = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 1, 0, calDate, 0, false);

                        //Get the net info from the device                           
                        InterfaceInfo infoRecieved = new InterfaceInfo();

                        // Only devices that answer LT_GetInterface with OK are programmed. Any
                        // other result marks the device as failed.
                        if (DraveFenIO.LT_GetInterface(DeviceHandles[i], ref infoRecieved) == ERROR_CODES.OK)
                        {
                            List<byte> temp = new List<byte>(1);
                            if (Devices[i].IsInterface)
                            {
                                // Interface devices get their whole Memory buffer written with
                                // command 99. After that comes the SSID table at NUM_SSID[0].
                                Devices[i].WriteList();
                                DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 99, 0, Devices[i].Memory, 0, false);
                                // The first write sends only the first 70 bytes of SSIDTable.
                                byte[] a = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 99, Devices[i].NUM_SSID[0], Devices[i].SSIDTable.GetRange(0, 70), 0, false);
                                //If writing large lists the microcontroller can fall behind and timeout. just retry once fater a small wait.
                                if (DeviceHandles[i].ErrorCode != ERROR_CODES.OK)
                                {
                                    // After a short wait the full SSIDTable is sent once more when
                                    // the first write set an error. That retry's result is not
                                    // checked, and DeviceOk for interfaces is decided in the
                                    // second loop below.
                                    System.Threading.Thread.Sleep(100);
                                    byte[] b = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 99, Devices[i].NUM_SSID[0], Devices[i].SSIDTable, 0, false);
                                }
                            }
                            else
                            {
                                //Configure the LTS Url and Port
                                ProductInfo devInfo = Devices[i].ProductInfo;

                                //Set the network info
                                DraveFenDLL.LT_UpdateCaldate(DeviceHandles[i], devInfo);

                                // Wi-Fi info is sent only when the caldate update left the handle
                                // at OK; otherwise the device is marked failed.
                                if (DeviceHandles[i].ErrorCode == ERROR_CODES.OK)
                                {
                                    // The certificate bytes from ValidateWifiSettings go along
                                    // with the ProductInfo. The result is stored in the handle's
                                    // ErrorCode, which the check below reads.
                                    DeviceHandles[i].ErrorCode =
                                    DraveFenDLL.LT_SetWifiInfo(DeviceHandles[i], devInfo, CertificateData);

                                    // ERR_DL_FAILURE is treated like OK for the resume steps that
                                    // follow.
                                    if (DeviceHandles[i].ErrorCode == ERROR_CODES.OK || DeviceHandles[i].ErrorCode == ERROR_CODES.ERR_DL_FAILURE)
                                    {
                                        //Resume the setup now all the settings have been written to the logger.
                                        //The microcontroller will process these requests in order so we can be sure they will be processed after the wifiinfo is set and the calibration information is cleared.
                                        List<byte> reset = new List<byte>();
                                        // The compound assignment ORs 0x90 into the LTSTATUS byte
                                        // in Memory itself and also adds that new value to the
                                        // list, so the staged Memory keeps the change.
                                        reset.Add(Devices[i].Memory[Devices[i].LTSTATUS[0]] |= 0x90);
                                        temp = reset;

                                        //Turn off airPlane if enabled since there is an error in older firmwares that writes the setup command could resume the logger.
                                        if (Devices[i].Hibernated || Devices[i].AirPlane)
                                        {
                                            // A hibernated device first gets the status byte
                                            // written with command 3 at LTSTATUS[0]. Airplane-only
                                            // devices skip this write.
                                            if (Devices[i].Hibernated)
                                            {
                                                //Set the setup flags so that a restart will resume setup.
                                                byte[] b = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 3, Devices[i].LTSTATUS[0], temp, 0, true);
                                            }

                                            //Turn off airplane.
                                            temp = new List<byte>() { 0x21 };
                                            // For hibernated or airplane devices, temp is
                                            // replaced, so the write below sends 0x21 instead of
                                            // the status byte. The AirPlane flag is cleared in the
                                            // staged device data.
                                            Devices[i].AirPlane = false;
                                        }

                                        // Command 1 at offset 24 sends whichever byte temp holds,
                                        // then waits 500 ms before the next command.
                                        DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 1, 24, temp, 0, true);
                                        System.Threading.Thread.Sleep(500);
                                    }

                                    //After writing the config Enable the logger if bluetooth firmware is < than 1.10
                                    string[] version = devInfo.Version.Split('.');
                                    ushort bluetooth = 0;
                                    bool enable = true;
                                    // Only the second dot-separated part of Version is parsed.
                                    // "1.9" gives 9 and sends the enable byte, "1.10" gives 10 and
                                    // skips it, and text that does not parse also sends it. A
                                    // version with no dot throws IndexOutOfRangeException, which
                                    // the catch turns into a failure.
                                    if (ushort.TryParse(version[1], out bluetooth) && bluetooth >= 10)
                                    {
                                        enable = false;
                                    }

                                    //Enable/Resume the logger for all bluetooth firmwares below 1.10
                                    if (enable)
                                    {
                                        temp = new List<byte>() { 0x14 };
                                        byte[] b = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 1, 24, temp, 0, true);
                                    }
                                    // The device counts as OK once the caldate update succeeded,
                                    // whatever LT_SetWifiInfo returned.
                                    DeviceOk[i] = true;
                                }
                                else
                                {
                                    DeviceOk[i] = false;
                                }
                            }
                        }
                        else
                        {
                            DeviceOk[i] = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception marks only this device as failed and is logged with a UTC
                        // timestamp. The loop then moves on to the next index.
                        DeviceOk[i] = false;
                        UsbHidLink.WriteLogFile(DateTime.UtcNow.ToString() + DraveFen.WifiWizard.Properties.Resources.STRING_CONFIGURE_DEVICE_INFO + ex.ToString());
                    }
                }
            }

            //Check if any devices were found
            if (!devicesFound)
            {
                // With no connected device, the first label is brought to the front, and its
                // message has the serial placeholder replaced by ErrorDetail.
                this.Device0Label.BringToFront();
                this.Device0Label.Text =
                    Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_UPDATING_DOWNLOADING_INFO).Replace(
                    DraveFen.WifiWizard.Properties.Resources.STRING_REPLACE_SERIAL, ErrorDetail);
                // A null DeviceOk makes RefreshDeviceStatus stop after clearing the labels.
                DeviceOk = null;
            }
            else
            {
                // Waits 2 s before the second pass over the devices.
                System.Threading.Thread.Sleep(2000);

                //Enable the loggers for the uploading tags since setting the url causes them to be paused.
                for (int i = DeviceHandles.Length - 1; i > -1; i--)
                {
                    SkipCurrent = false;
                    if (DeviceHandles[i] != null)
                    {
                        try
                        {
                            // Only interface devices are handled in this pass; the results for
                            // other devices stay as the first loop set them.
                            if (Devices[i].IsInterface)
                            {
                                if (DeviceHandles[i].ErrorCode == ERROR_CODES.OK)
                                {
                                    SkipCurrent = false;
                                    List<byte> temp = new List<byte>() { 0x16 };
                                    // An RFID interface sets NeedsReboot, and the same byte 0x16
                                    // is still sent to it.
                                    if (Devices[i].Model == Api.DeviceModel.RFID)
                                    {
                                        NeedsReboot = true;
                                    }
                                    byte[] b = DraveFenDLL.LT_ReadWriteHID(DeviceHandles[i], 1, 24, temp, 0, true);
                                    // An interface counts as OK when its handle still holds OK
                                    // from the first loop, before this write's own result is
                                    // checked.
                                    DeviceOk[i] = true;
                                }
                                else
                                {
                                    DeviceOk[i] = false;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            DeviceOk[i] = false;
                            UsbHidLink.WriteLogFile(DateTime.UtcNow.ToString() + DraveFen.WifiWizard.Properties.Resources.STRING_CONFIGURE_DEVICE_INFO + ex.ToString());
                        }
                    }
                }
            }


            //Give some time for the ltc to pick up the settings.
            System.Threading.Thread.Sleep(5000);
            // After another 5 s, UpdateResults runs through Invoke on the thread that owns UiHost,
            // and this call waits until it finishes.
            this.UiHost.Invoke(new MethodInvoker(this.UpdateResults));
        }

        /// <summary>
        /// Update the success and failures for each device
        /// </summary>
        private void RefreshDeviceStatus()
        {
            // Each label is cleared first so that no text from an earlier run stays. The icons
            // keep their images until the slot code below sets them.
            GeneralStatusLabel.Text = "";
            Device0Label.Text = "";
            Device0DetailLabel.Text = "";
            Device1Label.Text = "";
            Device1DetailLabel.Text = "";
            Device2Label.Text = "";
            Device2DetailLabel.Text = "";
            Device3Label.Text = "";
            Device3DetailLabel.Text = "";
            Device4Label.Text = "";

            // DeviceOk is null when no device was found, so the icons are left as they were.
            if (DeviceOk == null)
            {
                return;
            }

            // There are five fixed slots; slot k is filled when DeviceOk has more than k entries.
            // An unused slot has its icon cleared and shows the retry tooltip.
            if (DeviceOk.Length != 0)
            {
                ShowDeviceStatus(Device0Label, Device0Icon, 0);
                this.toolTip.SetToolTip(this.Device0Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_SECONDS_WAIT));
            }
            else
            {
                this.Device0Icon.Image = null;
                this.toolTip.SetToolTip(this.Device0Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_RETRY_CONFIGURE));
            }

            if (DeviceOk.Length > 1)
            {
                ShowDeviceStatus(Device1Label, Device1Icon, 1);
                this.toolTip.SetToolTip(this.Device1Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_SECONDS_WAIT));
            }
            else
            {
                this.Device1Icon.Image = null;
                this.toolTip.SetToolTip(this.Device1Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_RETRY_CONFIGURE));
            }

            if (DeviceOk.Length > 2)
            {
                ShowDeviceStatus(Device2Label, Device2Icon, 2);
                this.toolTip.SetToolTip(this.Device2Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_SECONDS_WAIT));
            }
            else
            {
                this.Device2Icon.Image = null;
                this.toolTip.SetToolTip(this.Device2Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_RETRY_CONFIGURE));
            }

            if (DeviceOk.Length > 3)
            {
                ShowDeviceStatus(Device3Label, Device3Icon, 3);
                this.toolTip.SetToolTip(this.Device3Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_SECONDS_WAIT));
            }
            else
            {
                this.Device3Icon.Image = null;
                this.toolTip.SetToolTip(this.Device3Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_RETRY_CONFIGURE));
            }

            // Only the first five entries of DeviceOk can be shown; devices at index 5 and above
            // have no slot.
            if (DeviceOk.Length > 4)
            {
                ShowDeviceStatus(Device4Label, Device4Icon, 4);
                this.toolTip.SetToolTip(this.Device4Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_SECONDS_WAIT));
            }
            else
            {
                this.Device4Icon.Image = null;
                this.toolTip.SetToolTip(this.Device4Icon, Resources.GetString(DraveFen.WifiWizard.Properties.Resources.STRING_RETRY_CONFIGURE));
            }
        }

        /// <summary>
        /// Sets the result image.
        /// </summary>
        /// <param name="label">The serial number label</param>
        /// <param name="image">The image box for the status</param>
        /// <param name="selectedDevice">The device to set the result for</param>
        private void ShowDeviceStatus(Label label, PictureBox image, int selectedDevice)
        {
            // The label shows the device's serial. Devices and DeviceOk must both cover
            // selectedDevice.
            label.Text = Devices[selectedDevice].SerialNumber;
            if (DeviceOk[selectedDevice])
            {
                // A device that passed shows the loading image while ConnectTest is set, and the
                // Help image after that.
                if (Devices[selectedDevice].ConnectTest)
                {
                    //Still testing wifi connection.
                    image.Image = ResourceImages.LoadingImage;
                }
                else
                {
                    image.Image = ResourceImages.Help;
                }
            }
            else
            {
                // A failed device, including a null-handle slot left false, shows the red cross.
                image.Image = ResourceImages.RedCross;
            }
        }

        /// <summary>
        /// Check the inputted settings are valid.
        /// </summary>
        /// <returns>A byte that marks the issue. 0 no issues.</returns>
        private byte ValidateWifiSettings()
        {
            // Problems from all devices are gathered into these flags, and one code is chosen
            // after the loop.
            bool valid = true;
            bool notSupported = false;
            bool fileMissing = false;
            bool fileTooBig = false;
            // WifiDirty starts true and is set false by any path that blanks the Wi-Fi settings
            // for a device.
            this.WifiDirty = true;
            byte errorCode = 0;
            // This loops over Devices, not DeviceHandles. Each device not marked UnableToConfigure
            // is handled by the Security index: 0 password, 1 username and EAP password, 2 open, 3
            // certificate.
            for (int i = 0; i < Devices.Length; i++)
            {
                if (Devices[i].State != Api.DeviceState.UnableToConfigure)
                {
                    //Password authentication.
                    if (this.SecurityCombo.SelectedIndex == 0)
                    {
                        // The same test as in LoadWifiSettings: interfaces, and loggers with an
                        // SSID table id below 2, use raw SSID and PSK bytes.
                        if (Devices[i].IsInterface || Devices[i].Memory[Devices[i].SSID_TABLE_ID[0]] < 2)
                        {
                            //If we didn't  capture the enteprise file key.
                            if (WpaPskBytes == null)
                            {
                                // With no captured PSK, the placeholder cannot be reused, so it is
                                // cleared. That also keeps the reuse check below from reading
                                // WpaPskBytes.Length on null, because the && stops early.
                                if (this.PassphraseBox.Text == WizardConstants.HiddenPasswordPlaceholder)
                                {
                                    this.PassphraseBox.Text = string.Empty;
                                }
                            }

                            //If the SSID has not changed and the enterprise key exists, reuse keys
                            if (this.SsidCombo.Text == WifiSsid)
                            {
                                // With the same SSID and the password still hidden, the PSK loaded
                                // earlier is written back as it is, so no new key has to be made
                                // from a passphrase.
                                if (this.PassphraseBox.Text == WizardConstants.HiddenPasswordPlaceholder && WpaPskBytes.Length != 0)
                                {
                                    //Don't update the ssid list if using same ssid
                                    UsbHidLink.WriteBytesToMemory(
                                        new byte[] { (byte)(1 & 0xFF) },
                                        Devices[i].NUM_SSID,
                                        i);

                                    UsbHidLink.WriteBytesToMemory(
                                        new byte[] { (byte)(0 & 0xFF) },
                                        Devices[i].SSID_TABLE_ID,
                                        i);

                                    // valid holds only the latest write result and is shared
                                    // across devices, so a later success replaces an earlier
                                    // failure.
                                    valid = UsbHidLink.WriteBytesToMemory(
                                        WifiSsid,
                                        Devices[i].WIFI_SSID_1,
                                        i);

                                    if (!valid)
                                    {
                                        continue;
                                    }

                                    //Load up the bytes
                                    valid = UsbHidLink.WriteBytesToMemory(
                                        WpaPskBytes,
                                        Devices[i].WIFI_WPA_PSK_1,
                                        i);
                                    // After reuse, this device skips the blanking code below.
                                    continue;
                                }
                            }

                            //A password was inputted and its not the hidden password placeholder.
                            if (this.PassphraseBox.Text.Length > 0)
                            {
                                // A real new passphrase together with a non-empty SSID stores new
                                // settings. Any other mix falls through to blanking.
                                if (this.PassphraseBox.Text != WizardConstants.HiddenPasswordPlaceholder)
                                {
                                    //Modified the network ssid. Exchange the keys for the new ssid.
                                    if (this.SsidCombo.Text.Length > 0)
                                    {
                                        // Interfaces store one SSID entry, table id 0, the SSID
                                        // text and a key made from the passphrase and SSID.
                                        if (Devices[i].IsInterface)
                                        {
                                            UsbHidLink.WriteBytesToMemory(
                                            new byte[] { (byte)(1 & 0xFF) },
                                            Devices[i].NUM_SSID,
                                            i);
                                            UsbHidLink.WriteBytesToMemory(
                                                new byte[] { (byte)(0 & 0xFF) },
                                                Devices[i].SSID_TABLE_ID,
                                                i);
                                            valid = UsbHidLink.WriteBytesToMemory(
                                                this.SsidCombo.Text,
                                                Devices[i].WIFI_SSID_1,
                                                i);

                                            // The key comes from both the passphrase and the SSID,
                                            // so changing either one gives a different key.
                                            byte[] key = UsbHidLink.GenerateWpaKey(
                                                this.PassphraseBox.Text,
                                                this.SsidCombo.Text);
                                            // A null or empty key sets code 2, and nothing goes to
                                            // the PSK slot. Code 2 is returned only when none of
                                            // the flag codes below applies.
                                            if (key != null && key.Length != 0)
                                            {
                                                //Load up the bytes
                                                if (!valid)
                                                {
                                                    continue;
                                                }

                                                valid =
                                                    UsbHidLink.WriteBytesToMemory(
                                                        key,
                                                        Devices[i].WIFI_WPA_PSK_1,
                                                        i);
                                            }
                                            else
                                            {
                                                //Generate key failed.
                                                errorCode = 2;
                                            }
                                        }
                                        else
                                        {
                                            // Other loggers get their WPASettings replaced by a
                                            // single password entry, so nothing from the old list
                                            // stays.
                                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                                            WPASetting info = new WPASetting();
                                            info.AuthMethod = WIFI_AUTH_METHOD.WIFI_PASSWORD;
                                            info.SSID = this.SsidCombo.Text;
                                            info.Password = this.PassphraseBox.Text;
                                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Add(info);
                                        }

                                        // This device is done, so it skips blanking.
                                        continue;
                                    }
                                }
                            }

                            //No usable network name or password, so blank the wifi settings.
                            this.WifiDirty = false;
                            // Blanking zeroes the SSID count and table id, then writes 8 zero
                            // bytes into the SSID and PSK slots.
                            if (Devices[i].IsInterface)
                            {
                                UsbHidLink.WriteBytesToMemory(
                                            new byte[] { (byte)(0 & 0xFF) },
                                            Devices[i].NUM_SSID,
                                            i);

                                UsbHidLink.WriteBytesToMemory(
                                            new byte[] { (byte)(0 & 0xFF) },
                                            Devices[i].SSID_TABLE_ID,
                                            i);

                                valid = UsbHidLink.WriteBytesToMemory(
                                    new byte[] { (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 },
                                    Devices[i].WIFI_SSID_1,
                                    i);

                                //Load up the bytes
                                valid = UsbHidLink.WriteBytesToMemory(
                                        new byte[] { (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0, (byte)0 },
                                        Devices[i].WIFI_WPA_PSK_1,
                                        i);
                            }
                            else
                            {
                                // Loggers that use ProductInfo are blanked by emptying
                                // WPASettings.
                                Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                            }
                        }
                        else
                        {
                            //Nothing changed.
                            if (this.SsidCombo.Text == WifiSsid)
                            {
                                // The same SSID with the hidden placeholder means no change, so
                                // this device's WPASettings are left as they are.
                                if (this.PassphraseBox.Text == WizardConstants.HiddenPasswordPlaceholder)
                                {
                                    continue;
                                }
                            }

                            //Check if we are wiping the network settings.
                            if (this.SsidCombo.Text.Length == 0)
                            {
                                // An empty SSID wipes the network, and this does not count as a
                                // pending Wi-Fi change.
                                this.WifiDirty = false;
                                Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                            }
                            else
                            {
                                if (this.SsidCombo.Text.Length > 0)
                                {
                                    // An SSID with an empty passphrase is invalid (code 1 unless a
                                    // higher code applies), and the existing settings are kept.
                                    if (this.PassphraseBox.Text.Length == 0)
                                    {
                                        //Password is invalid.
                                        valid = false;
                                        continue;
                                    }
                                }

                                // Otherwise the list is replaced by one password entry made from
                                // the typed SSID and passphrase.
                                Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                                WPASetting info = new WPASetting();
                                info.AuthMethod = WIFI_AUTH_METHOD.WIFI_PASSWORD;
                                info.SSID = this.SsidCombo.Text;
                                info.Password = this.PassphraseBox.Text;
                                Devices[i].ProductInfo.NetworkInfo.WPASettings.Add(info);
                            }
                        }
                    }
                    else if (this.SecurityCombo.SelectedIndex == 1)
                    {
                        //Not supported on interface production software
                        if (Devices[i].IsInterface || Devices[i].Memory[Devices[i].SSID_TABLE_ID[0]] < 2)
                        {
                            // Enterprise needs a ProductInfo-based logger. Any other device sets
                            // code 3, which is placed above every other code.
                            notSupported = true;
                        }
                        else if (this.SsidCombo.Text.Length == 0)
                        {
                            this.WifiDirty = false;
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                        }
                        else if (this.UsernameBox.Text.Length == 0 || this.EapPasswordBox.Text.Length == 0)
                        {
                            // A missing username or EAP password leaves valid false and adds no
                            // entry.
                            valid = false;
                        }
                        else
                        {
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                            WPASetting info = new WPASetting();
                            info.AuthMethod = WIFI_AUTH_METHOD.WIFI_ENTERPRISE;
                            info.SSID = this.SsidCombo.Text;
                            info.Username = this.UsernameBox.Text;
                            info.Password = this.EapPasswordBox.Text;
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Add(info);
                        }
                    }
                    else if (this.SecurityCombo.SelectedIndex == 2)
                    {
                        //Not supported on interface production software
                        if (Devices[i].IsInterface || Devices[i].Memory[Devices[i].SSID_TABLE_ID[0]] < 2)
                        {
                            notSupported = true;
                        }
                        else if (this.SsidCombo.Text.Length == 0)
                        {
                            this.WifiDirty = false;
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                        }
                        else
                        {
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                            WPASetting info = new WPASetting();
                            // An open network stores only the SSID, with no credentials.
                            info.AuthMethod = WIFI_AUTH_METHOD.WIFI_OPEN;
                            info.SSID = this.SsidCombo.Text;
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Add(info);
                        }
                    }
                    else if (this.SecurityCombo.SelectedIndex == 3)
                    {
                        if (Devices[i].IsInterface || Devices[i].Memory[Devices[i].SSID_TABLE_ID[0]] < 2)
                        {
                            notSupported = true;
                        }
                        else if (this.SsidCombo.Text.Length == 0)
                        {
                            this.WifiDirty = false;
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                        }
                        else if (this.certPathBox.Text.Length == 0)
                        {
                            // An SSID without a certificate path gives code 4, and no entry is
                            // added.
                            fileMissing = true;
                        }
                        else
                        {
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Clear();
                            WPASetting info = new WPASetting();
                            info.AuthMethod = WIFI_AUTH_METHOD.WIFI_CERT;
                            info.SSID = this.SsidCombo.Text;
                            info.Username = this.UsernameBox.Text;
                            info.Password = this.EapPasswordBox.Text;

                            // A file that can't be opened or read gives the file-missing code;
                            // the setting is still added.
                            try
                            {
                                // The certificate file is read as a whole. Length 0 counts as
                                // missing (code 4), 5000 bytes is accepted, and 5001 is too big
                                // (code 5).
                                BinaryReader reader = new BinaryReader(File.Open(this.certPathBox.Text, FileMode.Open, FileAccess.Read));
                                int count = (int)reader.BaseStream.Length;
                                if (count == 0)
                                {
                                    reader.Close();
                                    fileMissing = true;
                                }
                                else if (count > 5000)
                                {
                                    reader.Close();
                                    fileTooBig = true;
                                }
                                else
                                {
                                    //Read in the reader
                                    long pos = reader.BaseStream.Seek(0, System.IO.SeekOrigin.Begin);
                                    // The whole file is read into a buffer of exactly count bytes
                                    // after seeking back to the start.
                                    byte[] contents = new byte[count];
                                    int bytesRead = reader.Read(contents, 0, count);
                                    reader.Close();
                                    if (bytesRead == 0)
                                    {
                                        fileMissing = true;
                                    }
                                    else
                                    {
                                        // CertificateData is replaced only after a successful
                                        // read. ProgramDevices sends this shared buffer with
                                        // LT_SetWifiInfo for every device.
                                        CertificateData = new List<byte>(contents);
                                    }
                                }
                            }
                            catch
                            {
                                fileMissing = true;
                            }

                            // The entry is added even when the file check failed, so the returned
                            // code is what keeps bad input from being used.
                            Devices[i].ProductInfo.NetworkInfo.WPASettings.Add(info);
                        }
                    }
                }
            }

            // Priority, highest first: 3 not supported, 4 file missing, 5 file too big, 1 invalid.
            // Example: one device has a missing certificate and another has a missing password, so
            // 4 is returned.
            if (notSupported)
            {
                errorCode = 3;
            }
            else if (fileMissing)
            {
                errorCode = 4;
            }
            else if (fileTooBig)
            {
                errorCode = 5;
            }
            else if (!valid)
            {
                errorCode = 1;
            }

            // 0 means every device passed. 2 is returned only when key generation failed and none
            // of the flags above is set.
            return errorCode;
        }

        /// <summary>
        /// Sets the wi-fi power based on the option specified if found.
        /// </summary>
        private void ApplyWifiPower()
        {
            // When the power combo is hidden, no device's power setting is touched.
            if (this.PowerCombo.Visible)
            {
                byte dbm = 0;
                // Index 0 gives 18, 1 gives 14 and 2 gives 8. With nothing selected the value
                // stays 0, and that 0 is still written.
                if (this.PowerCombo.SelectedIndex == 2)
                {
                    dbm = 8;
                }
                else if (this.PowerCombo.SelectedIndex == 1)
                {
                    dbm = 14;
                }
                else if (this.PowerCombo.SelectedIndex == 0)
                {
                    dbm = 18;
                }

                // All Devices get the same value, without any handle or state check.
                for (int i = 0; i < Devices.Length; i++)
                {
                    Devices[i].Memory[Devices[i].WIFI_TX_POWER[0]] = dbm;
                    // ProductInfo is updated only when it and its NetworkInfo exist; the Memory
                    // byte is always set.
                    if ((Devices[i].ProductInfo != null) && (Devices[i].ProductInfo.NetworkInfo != null))
                    {
                        Devices[i].ProductInfo.NetworkInfo.WifiPower = dbm;
                    }
                }
            }
        }
        #endregion
    }
}
