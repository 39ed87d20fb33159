/*
 * Walks the wizard through its page moves by pressing Next and Back and reading the selected
 * page's name. The first test shows that Back from signInPage goes to scanPage rather than to the
 * page before it. The connection-type choice decides whether Next goes to the sign-in or straight
 * to the scan.
 */
using Telerik.WinControls.UI;
using Xunit;

namespace DraveFen.WifiWizard.Tests
{
    /// <summary>
    /// The wizard's moves between its pages, as HandleBeforeNavigate and HandleBackNavigate route
    /// them.
    /// </summary>
    public class NavigationTests
    {
        [Fact]
        public void TheFirstChoiceGoesToTheSignInAndTheOthersToTheScan()
        {
            using (Wizard wizard = new Wizard())
            {
                Assert.Equal("welcomePage", wizard.Page);
                wizard.Next();
                Assert.Equal("connectionTypePage", wizard.Page);
                // Choosing openNetworkRadio sends Next to signInPage; skipRadio further down goes
                // straight to scanPage.
                wizard.Control<RadRadioButton>("openNetworkRadio").Checked = true;
                wizard.Next();
                Assert.Equal("signInPage", wizard.Page);
                // Back from the sign-in lands on scanPage, and only a second Back returns to the
                // choice.
                wizard.Back();
                Assert.Equal("scanPage", wizard.Page);
                wizard.Back();
                Assert.Equal("connectionTypePage", wizard.Page);
                wizard.Control<RadRadioButton>("skipRadio").Checked = true;
                wizard.Next();
                Assert.Equal("scanPage", wizard.Page);
            }
        }

        [Fact]
        public void FinishClosesTheWindow()
        {
            using (Wizard wizard = new Wizard())
            {
                wizard.GoTo("completionPage");
                // Next on the last page hides the window instead of moving on, and the test checks
                // that Visible is false.
                wizard.Next();
                Assert.False(wizard.Form.Visible);
            }
        }
    }
}
