/*
 * Drives signInPage through the wizard's Next against the sign-in service started by the "sign-in"
 * collection. The -devservice switch points Session at that service's address. The tests check
 * where each answer leads: straight to the scan for one team, to teamPage for two, and back to the
 * same page for a refusal or an address that is too short.
 */
using System.Linq;
using System.Net;
using System.Windows.Forms;
using Client;
using Telerik.WinControls.UI;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The sign-in page against the sign-in stand-in, through the wizard's Next.
    /// </summary>
    [Collection("sign-in")]
    public class SignInTests
    {
        /// <summary>
        /// Types the two boxes of the sign-in page, presses Next and waits until the sign-in ends.
        /// </summary>
        private static void SignIn(Wizard wizard, string email, string password)
        {
            wizard.GoTo("signInPage");
            wizard.Control<RadTextBoxControl>("emailTextBox").Text = email;
            wizard.Control<RadTextBoxControl>("accountPasswordTextBox").Text = password;
            wizard.Next();
            // The form's cursor goes back to Default once the sign-in ends, so that change is used
            // as the signal to wait for.
            Wizard.Pump(() => wizard.Form.Cursor == Cursors.Default);
        }

        [Fact]
        public void UserWithOneTeamGoesOnToTheDeviceScan()
        {
            using (Wizard wizard = new Wizard("-devservice"))
            {
                SignIn(wizard, "solo@example.com", "solopass");
                Assert.Equal("scanPage", wizard.Page);
                // With a single team, the sign-in picks it for the user and skips teamPage.
                Assert.Equal("Field Team", Session.CurrentTeam.Name);
            }
        }

        [Fact]
        public void UserWithTwoTeamsChoosesOne()
        {
            using (Wizard wizard = new Wizard("-devservice"))
            {
                SignIn(wizard, "duo@example.com", "duopass");
                Assert.Equal("teamPage", wizard.Page);
                ComboBox teams = wizard.Control<ComboBox>("teamCombo");
                Assert.Equal(new object[] { "North Site", "South Site" }, teams.Items.Cast<object>());
                teams.SelectedItem = "North Site";
                // Choosing a team in the combo sets Session.CurrentTeam right away, before Next,
                // with the ID the service sends for that team.
                Assert.Equal(11, Session.CurrentTeam.ID);
                wizard.Next();
                Assert.Equal("scanPage", wizard.Page);
            }
        }

        [Fact]
        public void RefusedOrTooShortSignInStaysOnThePage()
        {
            using (Wizard wizard = new Wizard("-devservice"))
            {
                SignIn(wizard, "solo@example.com", "wrongpass");
                Assert.Equal("signInPage", wizard.Page);
                Assert.Equal(HttpStatusCode.Unauthorized, Session.LastStatusCode);
                // A 401 answer leaves no login stored, and the wizard stays on the page.
                Assert.Null(Session.CurrentLogin);

                // Continue is set as a marker value. If it is still there after the next attempt,
                // that shows no request was sent.
                Session.LastStatusCode = HttpStatusCode.Continue;
                // "a@b" is refused before any request is made, so the status code stays as it was
                // set above.
                SignIn(wizard, "a@b", "solopass");
                Assert.Equal("signInPage", wizard.Page);
                Assert.Equal(HttpStatusCode.Continue, Session.LastStatusCode);
            }
        }
    }
}
