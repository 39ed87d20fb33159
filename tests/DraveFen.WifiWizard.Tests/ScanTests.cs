/*
 * Runs scanPage's scan over the sample device images copied for each wizard. It checks the listed
 * devices and their parsed Wi-Fi block. It also checks that Next goes on only while the scanned
 * devices are still present.
 */
using System.IO;
using System.Windows.Forms;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The device scan of scanPage over the sample device images.
    /// </summary>
    public class ScanTests
    {
        [Fact]
        public void ScanListsTheDevicesAndNextShowsTheirNetwork()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Scan();
                // The device names are joined with CRLF in scan order, and that order also decides
                // which device is Devices[0].
                Assert.Equal("LTC2002\r\nLTCD1001", wizard.Control<Label>("adapterLabel").Text);
                Assert.Equal("", wizard.Control<Label>("ErrorLabel").Text);
                Assert.Equal("LabNet", Mainform.Devices[0].ProductInfo.NetworkInfo.WPASettings[0].SSID);
                wizard.Next();
                Assert.Equal("DetailsPage", wizard.Page);
                // After the scan, Next moves to DetailsPage and shows "OfficeNet" in the network
                // box, while device 0's stored SSID is "LabNet".
                Assert.Equal("OfficeNet", wizard.Control<ComboBox>("SsidCombo").Text);
            }
        }

        [Fact]
        public void WithNoDeviceNextIsRefused()
        {
            using (Wizard wizard = new Wizard())
            {
                foreach (string image in Directory.GetFiles(wizard.Devices))
                {
                    File.Delete(image);
                }
                wizard.Scan();
                // With no image files left, the scan finds no device handles, so Next stays on
                // scanPage.
                Assert.Empty(Mainform.DeviceHandles);
                wizard.Next();
                Assert.Equal("scanPage", wizard.Page);
            }
        }

        [Fact]
        public void UnpluggingAfterTheScanSendsTheNextMoveBackToTheScan()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Scan();
                wizard.Next();
                // Deleting one image after the scan looks like an unplugged device, and the next
                // move sends the user back to scan again.
                File.Delete(Path.Combine(wizard.Devices, "ltc-2002.bin"));
                wizard.Next();
                Assert.Equal("scanPage", wizard.Page);
            }
        }
    }
}
