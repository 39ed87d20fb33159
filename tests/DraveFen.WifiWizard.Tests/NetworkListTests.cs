/*
 * Checks how DetailsPage's network list is filled from the saved Wi-Fi profiles copied into the
 * test's scratch folder. The list is refilled when the form's drop-down handler runs, which the
 * tests call directly. Choosing a network copies its saved key and security type into the other
 * controls.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Telerik.WinControls.UI;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The network drop-down of DetailsPage, filled from the PC's saved Wi-Fi profiles.
    /// </summary>
    public class NetworkListTests
    {
        [Fact]
        public void ChoosingASavedNetworkFillsItsKeyAndSecurity()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.Scan();
                wizard.Next();
                ComboBox networks = wizard.Control<ComboBox>("SsidCombo");
                ComboBox security = wizard.Control<ComboBox>("SecurityCombo");
                RadTextBoxControl key = wizard.Control<RadTextBoxControl>("PassphraseBox");
                // Calling the handler directly is the same as opening the drop-down; the list
                // starts with an empty entry followed by the saved profiles.
                Reach.Call(wizard.Form, "OnNetworkDropDownOpened", null, EventArgs.Empty);
                Assert.Equal(new object[] { "", "CafeOpen", "HomeNet" }, networks.Items.Cast<object>());

                networks.SelectedItem = "HomeNet";
                Assert.Equal("homepass123", key.Text);
                // HomeNet's profile has a key and selects security index 0, while the open
                // CafeOpen profile selects index 2.
                Assert.Equal(0, security.SelectedIndex);
                networks.SelectedItem = "CafeOpen";
                Assert.Equal(2, security.SelectedIndex);
                networks.SelectedItem = "HomeNet";
                // Going back to the empty first entry clears the key that HomeNet had filled in.
                networks.SelectedIndex = 0;
                Assert.Equal("", key.Text);
            }
        }

        [Fact]
        public void ProfilesSavedAfterTheScanAreListedOnceTheDropDownOpens()
        {
            using (Wizard wizard = new Wizard())
            {
                string saved = Path.Combine(Path.GetDirectoryName(wizard.Profiles), "saved");
                // Moving the profiles folder away before the scan leaves the list with only its
                // empty entry.
                Directory.Move(wizard.Profiles, saved);
                wizard.Scan();
                wizard.Next();
                ComboBox networks = wizard.Control<ComboBox>("SsidCombo");
                Assert.Equal(new object[] { "" }, networks.Items.Cast<object>());
                Directory.Move(saved, wizard.Profiles);
                Reach.Call(wizard.Form, "OnNetworkDropDownOpened", null, EventArgs.Empty);
                // The refill is awaited with Pump for up to 30 seconds instead of being checked at
                // once, because the new entries are expected to appear only after later window
                // messages.
                Wizard.Pump(() => networks.Items.Contains("HomeNet"), 30);
            }
        }
    }
}
