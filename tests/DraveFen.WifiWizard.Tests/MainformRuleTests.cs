/*
 * Checks the wizard form's input rules by calling its private check methods by name and by driving
 * the real window through its pages. The number and character checks run on a form whose
 * constructor never ran, so each call reads only the text box it is given. The switch test builds
 * a real form and reads the results from static Session and Mainform fields. Those fields are
 * shared across tests, so the test puts them back afterwards. The page tests press Next on a bad
 * setting and expect the wizard to stay on the same page with an error shown.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Client;
using Telerik.WinControls.UI;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The form's input rules: the number and text checks, the command-line switches, and the checks
    /// that keep the user on DetailsPage, credentialsPage and passwordPage.
    /// </summary>
    public class MainformRuleTests
    {
        private static RadTextBoxControl Box(string text)
        {
            return new RadTextBoxControl { Text = text };
        }

        /// <summary>
        /// A form whose constructor has not run, for the checks that read only the box they are
        /// given (the constructor would reset the session's address).
        /// </summary>
        private static Mainform Bare()
        {
            Mainform form = (Mainform)FormatterServices.GetUninitializedObject(typeof(Mainform));
            // The form's fields were never set, so its finalizer is suppressed and the garbage
            // collector never runs cleanup code on that half-built object.
            GC.SuppressFinalize(form);
            return form;
        }

        /// <summary>
        /// The rows cover the bounds: empty text is always invalid, "0" fails only when zero is not
        /// allowed, 255 passes when the maximum is 255, and 256 is one over it.
        /// </summary>
        [Theory]
        [InlineData("", 255, true, true)]
        [InlineData("0", 255, false, true)]
        [InlineData("0", 255, true, false)]
        [InlineData("255", 255, false, false)]
        [InlineData("256", 255, false, true)]
        public void ValidateOctet_flags_empty_zero_and_too_large_numbers(string text, int max, bool allowZero, bool invalid)
        {
            // Reach.Call finds the private method by its name and argument count; the bool it
            // returns is true when the text is invalid.
            Assert.Equal(invalid, (bool)Reach.Call(Bare(), "ValidateOctet", Box(text), max, allowZero));
        }

        /// <summary>
        /// Space (0x20) and tilde (0x7E) are the two ends of printable ASCII and pass, while 0x1F
        /// and 0x7F lie just outside that range and fail. Empty text passes, and the comma fails
        /// only in the variant that also rejects commas.
        /// </summary>
        [Theory]
        [InlineData(" ", false, false)]
        [InlineData("~", false, false)]
        [InlineData("\u001f", true, true)]
        [InlineData("\u007f", true, true)]
        [InlineData("", false, false)]
        [InlineData(",", false, true)]
        public void Only_printable_ASCII_passes_and_the_comma_only_where_allowed(string text, bool invalid, bool invalidOrComma)
        {
            Mainform form = Bare();
            Assert.Equal(invalid, (bool)Reach.Call(form, "HasInvalidChars", Box(text)));
            Assert.Equal(invalidOrComma, (bool)Reach.Call(form, "HasInvalidCharsOrComma", Box(text)));
        }

        [Theory]
        [InlineData("-reset", "Reset")]
        [InlineData("-report", "Report")]
        public void The_switches_set_what_they_name(string mode, string launchMode)
        {
            // BaseUrl and IsLoggingEnabled are static, so they are saved here and restored in
            // finally; otherwise the switches would leak into later tests.
            string baseUrl = Session.BaseUrl;
            Session.IsLoggingEnabled = false;
            try
            {
                // Besides the mode under test, the switch list also sets the development address,
                // logging, connecting after the scan and the three quoted presets. The presets are
                // expected back without their quotes.
                using (new Mainform(new[] { "-x", "-devservice", "-usb", "-manual", mode, "-ssid=\"a@b.cd\"", "-pwd=\"secret\"", "-aut=\"Team\"" }))
                {
                    Assert.Equal("http://localhost:52909/", Session.BaseUrl);
                    Assert.True(Session.IsLoggingEnabled);
                    Assert.True(Reach.Get<bool>(typeof(Mainform), "connectAfterScan"));
                    Assert.Equal(launchMode, Reach.Get<LaunchMode>(typeof(Mainform), "launchMode").ToString());
                    Assert.Equal(new[] { "a@b.cd", "secret", "Team" }, new[] { "presetEmail", "presetPassword", "presetTeam" }.Select(name => Reach.Get<string>(typeof(Mainform), name)));
                }
            }
            finally
            {
                // Logging is switched off again even if an assertion failed, because the form
                // turned it on for the whole process.
                Session.IsLoggingEnabled = false;
                Session.BaseUrl = baseUrl;
            }
        }

        /// <summary>
        /// Each row should fail on a different rule. A 7-character passphrase is one under the WPA
        /// minimum of 8, and the 34-character SSID is over the 32-byte limit. Security choices 1
        /// and 2 with no passphrase give the same message.
        /// </summary>
        [Theory]
        [InlineData("NewNet", "1234567", 0, "readmoretoolotwo")]
        [InlineData("NetworkNameOfThirtyFourCharacters!", "password1", 0, "readmoretoolmac")]
        [InlineData("NewNet", "", 1, "readmoretoolsixnine")]
        [InlineData("NewNet", "", 2, "readmoretoolsixnine")]
        public void DetailsPage_keeps_the_user_on_a_setting_the_devices_cannot_take(string ssid, string passphrase, int security, string message)
        {
            using (Wizard w = new Wizard())
            {
                w.Scan();
                w.GoTo("DetailsPage");
                // SecurityCombo is changed only after advancedCheck is ticked, so row 0 keeps the
                // default security.
                if (security > 0)
                {
                    w.Control<RadCheckBox>("advancedCheck").Checked = true;
                    w.Control<ComboBox>("SecurityCombo").SelectedIndex = security;
                }
                w.Control<ComboBox>("SsidCombo").Text = ssid;
                w.Control<RadTextBoxControl>("PassphraseBox").Text = passphrase;

                w.Next();

                Label error = w.Control<Label>("errorDetailLabel");
                Assert.Equal("DetailsPage", w.Page);
                Assert.True(error.Visible);
                // The expected text comes from the form's own resources, so the test follows
                // whatever wording those resources hold.
                Assert.Equal(Mainform.Resources.GetString(message), error.Text);
            }
        }

        [Fact]
        public void CredentialsPage_refuses_a_port_above_65535_and_writes_nothing()
        {
            using (Wizard w = new Wizard())
            {
                w.Scan();
                w.GoTo("credentialsPage");
                RadTextBoxControl port = w.Control<RadTextBoxControl>("ServerPortBox");
                // The box clamps what is typed into it; a value that got past that must still be refused.
                port.TextChanged -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), w.Form, "OnPassphraseRefresh");
                port.Text = "65536";
                string image = Path.Combine(w.Devices, "ltcd-1001.bin");
                byte[] before = File.ReadAllBytes(image);
                // Takes the two port bytes at LTS_PORT[0] from each device's in-memory image, so
                // the test can show afterwards that none of them changed.
                byte[][] memory = Mainform.Devices.Select(d => d.Memory.GetRange(d.LTS_PORT[0], 2).ToArray()).ToArray();

                w.Next();

                Assert.Equal("credentialsPage", w.Page);
                Assert.Equal("173", port.Text);
                Assert.Equal(memory, Mainform.Devices.Select(d => d.Memory.GetRange(d.LTS_PORT[0], 2).ToArray()).ToArray());
                // Offset 560 is where the port sits in the ltcd image, as ProgramTests also reads
                // it, so the file on disk must be unchanged too.
                Assert.Equal(before.Skip(560).Take(2), File.ReadAllBytes(image).Skip(560).Take(2));
            }
        }

        [Fact]
        public void CredentialsPage_puts_the_devices_server_back_when_manual_mode_is_left()
        {
            using (Wizard w = new Wizard())
            {
                // This path reaches credentialsPage through the silent-mode choice and a scan, not
                // through GoTo, so the server fields come from the devices that were read.
                w.Next();
                w.Control<RadRadioButton>("silentModeRadio").Checked = true;
                w.Next();
                w.Scan();
                w.Next();
                Assert.Equal("credentialsPage", w.Page);

                // Choosing manual and then automatic should bring back the server address and port
                // that the manual boxes had replaced.
                w.Control<RadRadioButton>("manualRadio").Checked = true;
                w.Control<RadRadioButton>("automaticRadio").Checked = true;

                Assert.Equal("http://localhost/", w.Control<RadTextBoxControl>("ServerUrlBox").Text);
                Assert.Equal("8080", w.Control<RadTextBoxControl>("ServerPortBox").Text);
            }
        }

        [Fact]
        public void PasswordPage_keeps_the_user_there_when_the_two_passwords_differ()
        {
            using (Wizard w = new Wizard())
            {
                w.Scan();
                w.GoTo("passwordPage");
                w.Control<RadCheckBox>("ShowPasswordCheck").Checked = true;
                w.Control<RadTextBoxControl>("passwordTextBox").Text = "device-pass";
                // The two entries differ only in their last character, so the comparison has to
                // check the whole string.
                w.Control<RadTextBoxControl>("passwordConfirmTextBox").Text = "device-pasz";

                w.Next();

                Assert.Equal("passwordPage", w.Page);
                Assert.True(w.Control<Label>("passwordMismatchLabel").Visible);
            }
        }
    }
}
