/*
 * Tests that the WPA key matches a fixed hex value and that passphrases outside 8 to 63 characters
 * are refused, that refused memory writes leave the device image untouched, and that a port typed
 * into the wizard reaches the logger's network info. The memory test swaps the shared static
 * device list and restores it afterwards.
 */
using System;
using System.Linq;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The WPA2 key, the writes into a device's memory image and the server port that goes through
    /// them.
    /// </summary>
    public class UsbHidLinkTests
    {
        [Fact]
        public void GenerateWpaKey_gives_the_WPA2_key_of_the_passphrase_on_the_SSID()
        {
            byte[] key = UsbHidLink.GenerateWpaKey("password", "IEEE");

            Assert.Equal("f42c6fc52df0ebef9ebb4b90b38a5f902e83fe1b135a70e23aed762e9710a12e", BitConverter.ToString(key).Replace("-", "").ToLowerInvariant());
        }

        [Theory]
        [InlineData(7, false)]
        [InlineData(8, true)]
        [InlineData(63, true)]
        [InlineData(64, false)]
        public void GenerateWpaKey_takes_only_8_to_63_characters(int length, bool accepted)
        {
            byte[] key = UsbHidLink.GenerateWpaKey(new string('k', length), "IEEE");

            // A refused passphrase yields null, mapped to -1, so one assert checks both refusal
            // and a 32-byte key.
            Assert.Equal(accepted ? 32 : -1, key == null ? -1 : key.Length);
        }

        [Fact]
        public void WriteBytesToMemory_refuses_what_does_not_fit_its_range()
        {
            TypeDescriptor[] devices = Mainform.Devices;
            TypeDescriptor device = new TypeDescriptor(3072, false);
            device.Memory.AddRange(new byte[3072]);
            // Installs a single zero-filled 3072-byte device so writes can be observed.
            Mainform.Devices = new[] { device };
            try
            {
                int[] range = { 100, 2 };
                Assert.False(UsbHidLink.WriteBytesToMemory("abc", range, 0));
                Assert.False(UsbHidLink.WriteBytesToMemory(new byte[] { 1, 2, 3 }, range, 0));
                Assert.False(UsbHidLink.WriteBytesToMemory("65536", false, range, 0));
                // Every write above is refused, so not even a partial write may have changed a
                // byte.
                Assert.True(device.Memory.All(b => b == 0));
            }
            finally
            {
                // Restores the shared list even on failure, so other tests see the original
                // devices.
                Mainform.Devices = devices;
            }
        }

        [Theory]
        [InlineData(443)]
        [InlineData(65535)]
        public void The_server_port_of_an_LTC_logger_reads_back_as_typed(int port)
        {
            using (Wizard w = new Wizard())
            {
                w.Scan();
                w.Control<Telerik.WinControls.UI.RadTextBoxControl>("ServerPortBox").Text = port.ToString();

                Reach.Call(w.Form, "ApplyServerSettings", true);

                // Single throws unless exactly one non-interface device exists after the scan.
                Assert.Equal(port, Mainform.Devices.Single(d => !d.IsInterface).ProductInfo.NetworkInfo.LTServerPort);
            }
        }
    }
}
