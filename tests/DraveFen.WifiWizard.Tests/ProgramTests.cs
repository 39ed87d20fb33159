/*
 * Runs the whole write path. It fills in DetailsPage with a static address, goes back to set a
 * manual server and a device password, and then presses Next on summaryPage. It waits for
 * FinishPage and for the connection review to end. Finally it reads the written fields back from
 * the sample ltcd image at fixed offsets and from the device list that the review's rescan filled.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Client;
using Telerik.WinControls.UI;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// Writing the settings to the attached devices and the review of their connection.
    /// </summary>
    public class ProgramTests
    {
        private static void Type(Wizard wizard, string box, string text)
        {
            wizard.Control<RadTextBoxControl>(box).Text = text;
        }

        /// <summary>
        /// Builds box names such as "IpOctet0Box" through "IpOctet3Box"; octets must hold at least
        /// four values or the loop runs past the end of the array.
        /// </summary>
        private static void TypeAddress(Wizard wizard, string group, params string[] octets)
        {
            for (int i = 0; i < 4; i++)
            {
                Type(wizard, group + "Octet" + i + "Box", octets[i]);
            }
        }

        private static byte[] Bytes(byte[] image, int offset, int length)
        {
            return image.Skip(offset).Take(length).ToArray();
        }

        [Fact]
        public void SettingsAreWrittenToEveryDeviceAndEachConnectionIsReviewed()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Scan();
                wizard.Next();
                wizard.Control<ComboBox>("SsidCombo").Text = "NewNet";
                Type(wizard, "PassphraseBox", "newpassword1");
                wizard.Control<RadCheckBox>("advancedCheck").Checked = true;
                // Clearing dhcpCheck turns on the static address boxes filled in below.
                wizard.Control<RadCheckBox>("dhcpCheck").Checked = false;
                TypeAddress(wizard, "Ip", "192", "168", "5", "20");
                TypeAddress(wizard, "Mask", "255", "255", "255", "0");
                TypeAddress(wizard, "Gateway", "192", "168", "5", "1");
                TypeAddress(wizard, "Dns", "192", "168", "5", "2");
                wizard.Next();
                Assert.Equal("summaryPage", wizard.Page);

                // Back from the summary walks through the password, progress and server pages.
                wizard.Back();
                wizard.Back();
                wizard.Back();
                Assert.Equal("credentialsPage", wizard.Page);
                wizard.Control<RadRadioButton>("manualRadio").Checked = true;
                Type(wizard, "ServerUrlBox", "http://example.test/");
                Type(wizard, "ServerPortBox", "9000");
                wizard.Next();
                // From credentialsPage it takes two moves to reach passwordPage, the reverse of
                // the three Back moves above.
                wizard.Next();
                Assert.Equal("passwordPage", wizard.Page);
                wizard.Control<RadCheckBox>("ShowPasswordCheck").Checked = true;
                Type(wizard, "passwordTextBox", "devpass1");
                Type(wizard, "passwordConfirmTextBox", "devpass1");
                wizard.Next();
                Assert.Equal("summaryPage", wizard.Page);

                wizard.Next();
                // Next on summaryPage starts writing in the background, and Pump runs window
                // messages until the wizard has moved to FinishPage.
                Wizard.Pump(() => wizard.Page == "FinishPage");
                Assert.Equal("LTC2002", wizard.Control<Label>("Device0Label").Text);
                Assert.Equal("LTCD1001", wizard.Control<Label>("Device1Label").Text);
                // The review runs after the finish page appears, so the test waits up to 90
                // seconds until pendingReview is cleared.
                Wizard.Pump(() => !Reach.Get<bool>(typeof(Mainform), "pendingReview"), 90);
                Assert.Equal(new[] { AppLinks.NetworkEntry.Connected, AppLinks.NetworkEntry.Connected }, Reach.Get<AppLinks.NetworkEntry[]>(typeof(Mainform), "networks"));

                byte[] ltcd = File.ReadAllBytes(Path.Combine(wizard.Devices, "ltcd-1001.bin"));
                // The SSID is stored as ASCII with a trailing zero byte: "NewNet" is 6 characters,
                // so 7 bytes.
                Assert.Equal(Encoding.ASCII.GetBytes("NewNet\0"), Bytes(ltcd, 842, 7));
                // The 32-byte key is derived from both the passphrase and the SSID, so a change to
                // either would change these bytes.
                Assert.Equal(UsbHidLink.GenerateWpaKey("newpassword1", "NewNet"), Bytes(ltcd, 875, 32));
                Assert.Equal(new byte[] { 20, 5, 168, 192, 255, 255, 255, 0, 1, 5, 168, 192, 2, 5, 168, 192 }, Bytes(ltcd, 258, 16));
                Assert.Equal(Encoding.ASCII.GetBytes("http://example.test/\0"), Bytes(ltcd, 512, 21));
                // The port is stored low byte first: 9000 is 0x2328, so the bytes are 0x28 then
                // 0x23.
                Assert.Equal(new byte[] { 0x28, 0x23 }, Bytes(ltcd, 560, 2));
                Assert.Equal(Encoding.ASCII.GetBytes("devpass1\0"), Bytes(ltcd, 70, 9));

                // The review's rescan read the logger's new Wi-Fi block back.
                TypeDescriptor ltc = Mainform.Devices[0];
                Assert.Equal("NewNet", ltc.ProductInfo.NetworkInfo.WPASettings[0].SSID);
                Assert.Equal(9000, ltc.ProductInfo.NetworkInfo.LTServerPort);
            }
        }
    }
}
