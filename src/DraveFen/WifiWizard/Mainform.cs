/*
 * A wizard form that walks the user through setting up Wi-Fi on attached devices. The constructor
 * resets the shared static state and reads command-line switches. HandleLoad fills the combo boxes
 * and header from the resource table, and HandleShown creates the idle ActionsTimer and applies
 * preset values. HandleBeforeNavigate and HandleBackNavigate route between pages from the selected
 * page and currentAuthMode, usually by cancelling the wizard's own step and setting SelectedPage
 * directly. Leaving summaryPage starts ProgramDevices on a background thread and locks navigation
 * through hideOnClose. HandleFormClosing then stops the timer.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.ComponentModel;
using Telerik.WinControls.UI;
using System.Reflection;
using DraveFen.SDK.DraveFenIO;
using Telerik.WinControls;
using System.Threading;
using System.Diagnostics;
using System.Resources;
using System.Security;
using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using Client;


namespace DraveFen.WifiWizard
{
    public partial class Mainform : Form
    {
        /// <summary>
        /// Chosen on connectionTypePage from the radio buttons, and changed to Modify when going
        /// back from signInPage. Decides which page Next and Back lead to from scanPage,
        /// credentialsPage, adapterPage, progressPage, passwordPage and DetailsPage.
        /// </summary>
        private static AppLinks.AuthMode currentAuthMode;

        /// <summary>
        /// Set to true once device programming starts from summaryPage. While it is true,
        /// HandleBeforeNavigate cancels every forward move, HandleBackNavigate does nothing, and
        /// Cancel hides the form before closing it.
        /// </summary>
        private static bool hideOnClose;

        private static bool pollingEnabled;

        private static bool autoRefreshEnabled;

        /// <summary>
        /// Must be true before Next is allowed to leave scanPage.
        /// </summary>
        private static bool scanComplete;

        /// <summary>
        /// Set by the -manual switch, or in HandleLoad when more than one device is attached. It
        /// shows silentModeRadio and, in HandleShown, checks it.
        /// </summary>
        private static bool connectAfterScan;

        private static bool pendingReview;

        private static bool needsRefresh;

        private static bool hasSingleTeam;

        private static bool isCanceled;

        /// <summary>
        /// Recomputed on adapterPage and credentialsPage. It is true when at least one non-null
        /// entry in Devices is not an interface type. When true, those pages skip ahead to
        /// summaryPage.
        /// </summary>
        private static bool hasNonInterfaceTypes;

        private static bool finishingScan;

        private static bool hasError;

        private static bool isDirty;

        private static bool collectingResults;

        private static bool isLocked;

        private static bool extendedWait;

        private static bool RedirectEnabled;

        private static bool isTimedOut;

        private static bool HideHint;

        private static bool isSecure;

        private static byte pollCounter;

        private static int SavedIndex;

        private static string headerText;

        private static string PreviousServerUrl;

        private static string PreviousServerPort;

        private static string nextButtonText;

        private static string backButtonText;

        /// <summary>
        /// Filled from the SSID switch in the constructor and copied into emailTextBox in
        /// HandleShown if it is non-empty.
        /// </summary>
        private static string presetEmail;

        /// <summary>
        /// Filled from the password switch and copied into accountPasswordTextBox in HandleShown if
        /// it is non-empty.
        /// </summary>
        private static string presetPassword;

        private static string presetTeam;

        private static string WifiSsid;

        private static DateTime scanStartTime;

        private static bool[] DeviceOk;

        private static byte[] WpaPskBytes;

        private static string SavedPassword;

        private static string deviceId;

        private static WIFI_AUTH_METHOD AuthMethod;

        private static AppLinks.NetworkEntry[] networks;

        private static string[] DeviceSerials;

        private static List<byte> CertificateData;

        internal static bool forceBlankPassword;

        internal static bool isInitialized;

        internal static string ProfileName;

        internal static int maxAttempts;

        internal static int timeoutSeconds;

        /// <summary>
        /// Set from -reset or -report. When several are given, the last one wins. In Reset mode,
        /// HandleShown hides securityLabel.
        /// </summary>
        internal static LaunchMode launchMode;

        public Mainform(string[] Switches)
        {
            // The theme name is set before InitializeComponent so that the controls it creates
            // pick the theme up.
            ThemeResolutionService.ApplicationThemeName = "Office2013Light";
            InitializeComponent();
            // The built-in header children are removed here so HandleLoad can put its own
            // PageHeader in their place.
            this.wizard.PageHeaderElement.Children.Clear();
            hideOnClose = false;
            pollingEnabled = false;
            pollCounter = 0x00;
            stepValues = new string[5];
            pendingOperations = new List<WifiProfileData>();
            pendingLines = new List<string>();
            // Every field here is static, so constructing a second Mainform resets the shared
            // state and repoints instance at the newest form.
            instance = this;
            backButtonText = string.Empty;
            nextButtonText = string.Empty;
            presetEmail = string.Empty;
            presetPassword = string.Empty;
            presetTeam = string.Empty;
            launchMode = LaunchMode.Normal;
            connectAfterScan = false;
            WifiSsid = "";
            WpaPskBytes = new byte[0];
            SavedPassword = "";
            deviceId = "";
            CertificateData = new List<byte>();
            AuthMethod = (WIFI_AUTH_METHOD)0xffff;
            isSecure = false;
            forceBlankPassword = false;
            InitializeDefaults();
            isInitialized = false;
            // Set before the switches are read, so that -devservice or -testservice can override
            // it. If both are given, the later one wins.
            Session.BaseUrl = AppLinks.WifiService;
            foreach (string Arg in Switches)
            {
                if (Arg == "-reset")
                    launchMode = LaunchMode.Reset;
                if (Arg == "-report")
                    launchMode = LaunchMode.Report;
                if (Arg == "-devservice")
                    Session.BaseUrl = "http://localhost:52909/";
                if (Arg == "-testservice")
                    Session.BaseUrl = "http://10.50.40.56:52909/";
                if (Arg == "-usb")
                    Session.IsLoggingEnabled = true;
                if (Arg == "-manual")
                    connectAfterScan = true;
                // Each check takes a fixed-length prefix. Substring throws on an argument shorter
                // than the prefix, and the empty catch skips the remaining checks for that
                // argument. For example, a 5-character argument fails at the 6-character check, so
                // the 5-character checks are never tried for it.
                try
                {
                    // The value starts one character past the 6-character switch and drops the
                    // last character. For an argument of 6 + 1 + 3 + 1 characters, Substring(7, 11
                    // - 8) returns the 3 characters in the middle.
                    if (Arg.Substring(0, 6) == SSIDSwitch)
                        presetEmail = Arg.Substring(7, Arg.Length - 8);
                    if (Arg.Substring(0, 5) == PasswordSwitch)
                        presetPassword = Arg.Substring(6, Arg.Length - 7);
                    if (Arg.Substring(0, 5) == AuthenticationSwitch)
                        presetTeam = Arg.Substring(6, Arg.Length - 7);
                }
                catch
                {
                }
            }
            // Only the callback is built here. The timer itself is created, stopped, in
            // HandleShown.
            actionsCallback = new TimerCallback(OnActionsTick);
        }



        private static int[] signalLevels;
        private static int[] channels;
        private static string[] stepValues;

        /// <summary>
        /// BlockSizeLarge is four times BlockSizeSmall (4 × 768 = 3072).
        /// </summary>
        internal static int BlockSizeSmall = 768;
        internal static int BlockSizeLarge = 3072;


        internal const int DefaultBufferSize = 0x870;
        internal const string LineBreak = "\r\n";

        internal static byte FileMarkerVersion = 0x02;
        /// <summary>
        /// A 13-byte sequence, kept next to FileMarkerVersion.
        /// </summary>
        internal static byte[] FileMarker = { 0x4c, 0x6f, 0x67, 0x54, 0x61, 0x67, 0x52, 0x65, 0x67, 0x46, 0x69, 0x6c, 0x65 };


        internal static DraveFenHandle[] DeviceHandles;

        internal static TypeDescriptor[] Devices;

        internal static List<string> messages;

        internal static List<string> pendingLines;

        internal static List<WifiProfileData> pendingOperations;

        internal static List<WifiProfileData> completedOperations;

        /// <summary>
        /// Static reference to the most recently constructed form.
        /// </summary>
        private static Mainform instance;




        internal Thread scanThread;

        internal Thread timerThread;



        internal static ResourceManager Resources;


        /// <summary>
        /// Bound to OnActionsTick in the constructor and handed to ActionsTimer when HandleShown
        /// creates it.
        /// </summary>
        private static TimerCallback actionsCallback;


        /// <summary>
        /// Created with due time and period -1, so it stays idle until something calls Change on
        /// it. HandleFormClosing stops and disposes it and sets it back to null.
        /// </summary>
        public static System.Threading.Timer ActionsTimer;







        private ToolTip toolTip;

        private IContainer components;

        private RadWizard wizard;

        private WizardCompletionPage completionPage;

        private Panel introPanel;

        private Panel contentPanel;

        private Panel footerPanel;

        private WizardPage connectionTypePage;

        private WizardPage scanPage;

        private Telerik.WinControls.Themes.Office2013LightTheme appTheme;

        private Label titleLabel;

        private Panel bodyPanel;

        private Panel sidePanel;

        private Panel buttonPanel;

        private Panel listPanel;

        private Panel detailPanel;

        private Panel summaryPanel;

        private WizardPage DetailsPage;

        private WizardPage confirmPage;

        private WizardPage adapterPage;

        private WizardPage progressPage;

        private WizardPage passwordPage;

        private WizardPage summaryPage;

        private Label securityLabel;

        private RadRadioButton openNetworkRadio;

        private Label StatusLabel;

        private Label wepLabel;

        private Label wpaLabel;

        private Label enterpriseLabel;

        private Label hiddenLabel;

        private RadScrollablePanel optionsScroller;

        private Label MessageLabel;

        private ComboBox PowerCombo;

        private Label powerLabel;

        private RadTextBoxControl DnsOctet0Box;

        private RadTextBoxControl DnsOctet1Box;

        private RadTextBoxControl DnsOctet2Box;

        private Label ipAddressLabel;

        private RadTextBoxControl IpOctet0Box;

        private RadTextBoxControl IpOctet1Box;

        private RadTextBoxControl IpOctet2Box;

        private RadTextBoxControl IpOctet3Box;

        private Label netMaskLabel;

        private RadTextBoxControl MaskOctet0Box;

        private RadTextBoxControl MaskOctet1Box;

        private RadTextBoxControl MaskOctet2Box;

        private RadTextBoxControl MaskOctet3Box;

        private Label gatewayLabel;

        private RadTextBoxControl GatewayOctet0Box;

        private RadTextBoxControl GatewayOctet1Box;

        private RadTextBoxControl GatewayOctet2Box;

        private RadTextBoxControl GatewayOctet3Box;

        private Label dnsLabel;

        private RadTextBoxControl DnsOctet3Box;

        private ComboBox modeComboBox;

        private Label modeLabel;

        private Label confirmPasswordLabel;

        private RadTextBoxControl passwordTextBox;

        private Label passwordLabel;

        private RadTextBoxControl passwordConfirmTextBox;

        private Label passwordMismatchLabel;

        private Label timeoutLabel;

        private Label ErrorLabel;

        private PictureBox SpinnerBox;

        private Label adapterLabel;

        private ComboBox SsidCombo;

        private Label adapterHintLabel;

        private RadScrollablePanel adapterScroller;

        private PictureBox adapterIcon;

        private Label autoConnectLabel;

        private RadCheckBox ShowPasswordCheck;

        private RadRadioButton silentModeRadio;

        private Panel UiHost;

        private WizardPage credentialsPage;

        private Label credentialsLabel;

        private Label usernameLabel;

        private Label domainLabel;

        private RadRadioButton manualRadio;

        private RadRadioButton automaticRadio;

        private RadTextBoxControl ServerPortBox;

        private Label serverPortLabel;

        private Label domainHintLabel;

        private RadTextBoxControl ServerUrlBox;

        private Label certificateLabel;

        private Label certificateErrorLabel;

        private Panel certificatePanel;

        private WizardPage FinishPage;

        private Panel finishPanel;

        private WizardPage signInPage;

        private LinkLabel helpLink;

        private Button retryButton;

        private Label finishLabel;

        private Label finishHintLabel;

        private RadTextBoxControl accountPasswordTextBox;

        private RadTextBoxControl emailTextBox;

        private RadScrollablePanel deviceScroller;

        private PictureBox Device0Icon;

        private Label Device0Label;

        private PictureBox Device1Icon;

        private Label Device1Label;

        private PictureBox Device2Icon;

        private Label Device2Label;

        private PictureBox Device3Icon;

        private Label Device3Label;

        private PictureBox Device4Icon;

        private Label Device4Label;

        private Label statusLabel1;

        private Label statusLabel2;

        private Label statusLabel3;

        private Label statusLabel4;

        private Label statusLabel5;

        private Label statusLabel6;

        private Label statusLabel7;

        private Label statusLabel8;

        private Panel warningPanel;

        private WizardPage teamPage;

        private Label warningLabel;

        private ComboBox teamCombo;

        private Label warningHintLabel;

        private Label warningDetailLabel;

        private RadScrollablePanel warningScroller;

        private Label warningTitleLabel;

        private Label warningBodyLabel;

        private Button signInButton;

        private Label warningNoteLabel;

        private RadTextBoxControl PassphraseBox;

        private PictureBox warningIcon;

        private Label certificateLabel2;

        private PictureBox infoIcon;

        private Label HintLabel;

        private RadRadioButton skipRadio;

        private LinkLabel privacyLink;

        private Label privacyLabel;

        private Label legalLabel;

        private Label versionLabel;

        private Label copyrightLabel;

        private Label licenseLabel;

        private Label supportLabel;

        private Label contactLabel;

        private Label footnoteLabel;

        private Label noteLabel1;

        private Label noteLabel2;

        private Label noteLabel3;

        private Label noteLabel4;

        private Label noteLabel5;

        private Label noteLabel6;

        private Panel welcomePanel;

        private WizardWelcomePage welcomePage;

        private Label welcomeLabel;

        private Label welcomeHintLabel;

        private Label welcomeDetailLabel;

        private Label welcomeNoteLabel;

        private LinkLabel welcomeLink;

        private Label versionInfoLabel;

        private LinkLabel aboutLink;

        private RadCheckBox advancedCheck;

        private RadCheckBox dhcpCheck;

        private Label startupLabel;

        private Label startupHintLabel;

        private Label logLabel;

        private Label logHintLabel;

        private Label logPathLabel;

        private RadTextBoxControl logPathTextBox;

        private Label powerHintLabel;

        private Label logCountLabel;

        private Label PasswordHintLabel;

        private ComboBox SecurityCombo;

        private Label authLabel;

        private Button advancedButton;

        private RadTextBoxControl EapPasswordBox;

        private Label browseLabel;

        private PictureBox browseIcon;

        private Label browseHintLabel;

        private RadTextBoxControl certPathBox;

        private Label certPathLabel;

        private RadTextBoxControl UsernameBox;

        private Label dialogHintLabel;

        private Label errorDetailLabel;






        /// <summary>
        /// Clears the scan and review flags, then returns the wizard to scanPage. Used when
        /// CanNavigate refuses a move.
        /// </summary>
        internal void ResetNavigationState()
        {
            needsRefresh = false;
            finishingScan = false;
            hideOnClose = false;
            pendingReview = false;
            // Clearing hideOnClose matters here. While it is true, HandleBeforeNavigate cancels
            // every forward move, so the wizard would stay stuck on scanPage.
            this.wizard.SelectedPage = this.scanPage;
        }


        /// <summary>
        /// The form is hidden first, so the user sees no delay while the timer is shut down. The
        /// event is never cancelled, so closing always goes ahead.
        /// </summary>
        private void HandleFormClosing(object sender, FormClosingEventArgs e)
        {
            this.Hide();
            if (ActionsTimer != null)
            {
                try
                {
                    // Change(-1, -1) stops further ticks, but it does not halt a callback that is
                    // already running. The pause before Dispose gives such a callback time to run
                    // on.
                    ActionsTimer.Change(-1, -1);
                    System.Threading.Thread.Sleep(1100);
                    ActionsTimer.Dispose();
                    ActionsTimer = null;
                }
                catch
                {
                }
            }
        }


        /// <summary>
        /// Runs before HandleShown, which relies on Resources and toolTip being set up here.
        /// </summary>
        private void HandleLoad(object sender, EventArgs e)
        {
            PageHeader header = new PageHeader();
            header.Dock = DockStyle.Top;
            // The header takes the element's width and five sevenths of its height, with integer
            // division. For example, a height of 70 gives 50.
            header.Size = new Size(this.wizard.PageHeaderElement.Size.Width, this.wizard.PageHeaderElement.Size.Height * 5 / 7);
            this.wizard.PageHeaderElement.Children.Add(new RadHostItem(header));


            Resources = new ResourceManager("DraveFen.WifiWizard.DraveFenResources", Assembly.GetExecutingAssembly());
            // ProfileName and PreviousServerUrl get their first values from resource strings here,
            // not in the constructor, because Resources is only created on load.
            ProfileName = Resources.GetString("outdatedsoftwareversion");
            this.PowerCombo.Items.Clear();
            this.PowerCombo.Items.Add(Resources.GetString("logtagsettings"));
            this.PowerCombo.Items.Add(Resources.GetString("wirelesstechnology"));
            this.PowerCombo.Items.Add(Resources.GetString("wirelessconnection"));
            this.PowerCombo.Items.Add(Resources.GetString("wirelesssecurity"));
            this.SecurityCombo.Items.Clear();
            this.SecurityCombo.Items.Add(new RadListDataItem(Resources.GetString("dhcp")));
            this.SecurityCombo.Items.Add(new RadListDataItem(Resources.GetString("autoip")));
            this.SecurityCombo.Items.Add(new RadListDataItem(Resources.GetString("staticip")));
            this.modeComboBox.Items.Clear();
            // Each mode entry is the prefix length followed by a localized suffix, giving "/8",
            // "/16" and "/24".
            this.modeComboBox.Items.Add("/8 " + Resources.GetString("subnetmaskbits"));
            this.modeComboBox.Items.Add("/16 " + Resources.GetString("subnetmaskbits"));
            this.modeComboBox.Items.Add("/24 " + Resources.GetString("subnetmaskbits"));
            PreviousServerUrl = Resources.GetString("wifidefaultticket");
            // With more than one device attached, the -manual behaviour is switched on even if the
            // switch was not given.
            if (Diagnostics2.MultipleDraveFenDevicesAttached())
            {
                connectAfterScan = true;
            }
            this.silentModeRadio.Visible = connectAfterScan;
            this.toolTip = new ToolTip();
            // The wizard's own Back and Next captions are saved before Next is relabelled. Leaving
            // connectionTypePage restores both captions and shows Back again.
            backButtonText = this.wizard.BackButton.Text;
            nextButtonText = this.wizard.NextButton.Text;
            this.wizard.BackButton.Visibility = ElementVisibility.Collapsed;
            this.wizard.CancelButton.Visibility = ElementVisibility.Collapsed;
            this.wizard.NextButton.Text = Resources.GetString("configure");
            this.wizard.CancelButton.Text = Resources.GetString("exit");
            Version minimumVersion = new Version(10, 0, 0, 0);
            Notifier.KillByName("ConnectionWizard", minimumVersion, "ConnectionWizard");
        }


        private void HandleShown(object sender, EventArgs e)
        {
            // Due time and period of -1 create the timer without starting it.
            ActionsTimer = new System.Threading.Timer(actionsCallback, null, -1, -1);
            this.ApplyToolTips();
            // connectAfterScan is final by now, since both the -manual switch and the
            // multiple-device check in HandleLoad have already run.
            if (connectAfterScan)
            {
                this.silentModeRadio.CheckState = CheckState.Checked;
            }
            this.wizard.HelpButton.Click += this.OpenHelpLink;
            if (presetEmail.Length > 0)
            {
                this.emailTextBox.Text = presetEmail;
            }
            if (presetPassword.Length > 0)
            {
                this.accountPasswordTextBox.Text = presetPassword;
            }
            if (launchMode == LaunchMode.Reset)
            {
                this.securityLabel.Visible = false;
            }
            // Appends the executing assembly's version to whatever text the label already holds.
            this.versionInfoLabel.Text += string.Format("{0}", Assembly.GetExecutingAssembly().GetName().Version.ToString());
            this.versionInfoLabel.BringToFront();
            this.PasswordHintLabel.Text = AppLinks.Version2;
        }


        /// <summary>
        /// A "|" in the resource strings marks a line break, so those tooltips are shown on several
        /// lines.
        /// </summary>
        private void ApplyToolTips()
        {
            this.toolTip.SetToolTip(this.openNetworkRadio, Resources.GetString("juststartusing").Replace("|", Environment.NewLine));
            this.toolTip.SetToolTip(this.SsidCombo, Resources.GetString("whatisreference"));
            this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolnavailable"));
            this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretooladmin"));
            this.toolTip.SetToolTip(this.infoIcon, Resources.GetString("readmoretooldefer"));
            this.toolTip.SetToolTip(this.silentModeRadio, Resources.GetString("advancedmode").Replace("|", Environment.NewLine));
            this.toolTip.SetToolTip(this.skipRadio, Resources.GetString("exitonly").Replace("|", Environment.NewLine));
        }
        /// <summary>
        /// While programming is under way, the form is hidden before Close. Closing then goes
        /// through HandleFormClosing to stop ActionsTimer.
        /// </summary>
        private void HandleCancelClick(object sender, EventArgs e)
        {
            if (hideOnClose)
            {
                this.Hide();
            }
            this.Close();
        }


        /// <summary>
        /// If launching the help URL through the shell throws, the fallback passes the URL to a
        /// browser executable. An exception from that second call is not caught.
        /// </summary>
        private void OpenHelpLink(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(AppLinks.HelpUrl);
            }
            catch
            {
                System.Diagnostics.Process.Start("iexplore.exe", AppLinks.HelpUrl);
            }
        }


        /// <summary>
        /// Same help-launch steps as OpenHelpLink, bound to the form's help request.
        /// </summary>
        private void HandleHelpRequested(object sender, HelpEventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(AppLinks.HelpUrl);
            }
            catch
            {
                System.Diagnostics.Process.Start("iexplore.exe", AppLinks.HelpUrl);
            }
        }


        /// <summary>
        /// Most branches cancel the wizard's own step and set SelectedPage themselves to jump to
        /// the page the current mode needs. Branches that leave e.Cancel false let the wizard move
        /// to its default next page.
        /// </summary>
        private void HandleBeforeNavigate(object sender, WizardCancelEventArgs e)
        {
            if (!this.CanNavigate())
            {
                // ResetNavigationState sends the wizard back to scanPage and clears the scan and
                // review flags.
                if (e != null)
                {
                    e.Cancel = true;
                    this.ResetNavigationState();
                }
                return;
            }
            // Once programming has started, forward moves are refused until ResetNavigationState
            // clears the flag.
            if (hideOnClose)
            {
                e.Cancel = true;
                return;
            }
            if (this.wizard.SelectedPage == this.connectionTypePage)
            {
                // openNetworkRadio maps to NewAutomatic and skipRadio to Modify. Any other choice
                // falls back to Reconnect.
                if (this.openNetworkRadio.CheckState == CheckState.Checked)
                {
                    currentAuthMode = AppLinks.AuthMode.NewAutomatic;
                }
                else if (this.skipRadio.CheckState == CheckState.Checked)
                {
                    currentAuthMode = AppLinks.AuthMode.Modify;
                }
                else
                {
                    currentAuthMode = AppLinks.AuthMode.Reconnect;
                }
                this.wizard.BackButton.Text = backButtonText;
                this.wizard.NextButton.Text = nextButtonText;
                this.wizard.BackButton.Visibility = ElementVisibility.Visible;
                // Modify and Reconnect jump straight to scanPage. NewAutomatic lets the wizard
                // take its default next step.
                if (currentAuthMode == AppLinks.AuthMode.Modify || currentAuthMode == AppLinks.AuthMode.Reconnect)
                {
                    this.Cursor = Cursors.WaitCursor;
                    this.wizard.SelectedPage = this.scanPage;
                    e.Cancel = true;
                }
            }
            else if (this.wizard.SelectedPage == this.signInPage)
            {
                e.Cancel = true;
                this.Cursor = Cursors.WaitCursor;
                this.SelectSettingsFromHELIOS_Next();
                // Returns before the Cursor reset at the end, so the wait cursor set above stays
                // on while SelectSettingsFromHELIOS_Next runs.
                return;
            }
            else if (this.wizard.SelectedPage == this.teamPage)
            {
                // Next from teamPage always goes on to scanPage.
                this.wizard.SelectedPage = this.scanPage;
                e.Cancel = true;
            }
            else if (this.wizard.SelectedPage == this.scanPage)
            {
                // Leaving scanPage needs at least one adapter handle and a finished scan.
                // Otherwise the move is quietly refused.
                if (DeviceHandles == null || DeviceHandles.Length == 0)
                {
                    e.Cancel = true;
                    return;
                }
                if (!scanComplete)
                {
                    e.Cancel = true;
                    return;
                }
                // Reconnect fills credentialsPage and loads the saved Wi-Fi settings before
                // showing it. Other modes take the default next page.
                if (currentAuthMode == AppLinks.AuthMode.Reconnect)
                {
                    this.PrepareCredentialsPage();
                    this.LoadWifiSettings();
                    this.wizard.SelectedPage = this.credentialsPage;
                    e.Cancel = true;
                }
                else
                {
                    this.Cursor = Cursors.WaitCursor;
                }
            }
            else if (this.wizard.SelectedPage == this.DetailsPage)
            {
                this.Cursor = Cursors.WaitCursor;
                // A result of 0 means the settings passed. Codes 1 to 5 each pick their own
                // resource message.
                byte result = this.ValidateWifiSettings();
                // Power and network settings are applied before the result is checked, so they run
                // whether or not the move is then refused.
                this.ApplyWifiPower();
                this.ApplyNetworkSettings();
                if (result != 0)
                {
                    // Only codes 1 and 2 also make dialogHintLabel visible. Codes 3 to 5 change
                    // its tooltip text only.
                    if (result == 1)
                    {
                        this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretoolmac"));
                        this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolmac"));
                        this.errorDetailLabel.Text = Resources.GetString("readmoretoolmac");
                        this.dialogHintLabel.Visible = true;
                    }
                    else if (result == 2)
                    {
                        this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretoolotwo"));
                        this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolotwo"));
                        this.errorDetailLabel.Text = Resources.GetString("readmoretoolotwo");
                        this.dialogHintLabel.Visible = true;
                    }
                    else if (result == 3)
                    {
                        this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretoolsixnine"));
                        this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolsixnine"));
                        this.errorDetailLabel.Text = Resources.GetString("readmoretoolsixnine");
                    }
                    else if (result == 4)
                    {
                        this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretoolc45"));
                        this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolc45"));
                        this.errorDetailLabel.Text = Resources.GetString("readmoretoolc45");
                    }
                    else if (result == 5)
                    {
                        this.toolTip.SetToolTip(this.dialogHintLabel, Resources.GetString("readmoretoolvc2"));
                        this.toolTip.SetToolTip(this.certificateLabel2, Resources.GetString("readmoretoolvc2"));
                        this.errorDetailLabel.Text = Resources.GetString("readmoretoolvc2");
                    }
                    // For any non-zero code the error labels are shown and the move is cancelled.
                    // The cursor is reset here because of the early return.
                    this.certificateLabel2.Visible = true;
                    this.errorDetailLabel.Visible = true;
                    e.Cancel = true;
                    this.Cursor = Cursors.Default;
                    return;
                }
                // Reached only with a result of 0, so stale error tooltips are cleared.
                this.toolTip.SetToolTip(this.dialogHintLabel, string.Empty);
                this.toolTip.SetToolTip(this.certificateLabel2, string.Empty);
                // Outside NewUsb, DetailsPage leads to summaryPage. In NewUsb the default next
                // page is taken instead.
                if (currentAuthMode != AppLinks.AuthMode.NewUsb)
                {
                    if (result == 0)
                    {
                        this.wizard.SelectedPage = this.summaryPage;
                    }
                    else
                    {
                        if (this.SsidCombo.Text.Length < 2)
                        {
                            this.certificateLabel2.Visible = true;
                        }
                        else
                        {
                            this.certificateLabel2.Visible = false;
                        }
                        this.Cursor = Cursors.Default;
                    }
                    e.Cancel = true;
                }
            }
            else if (this.wizard.SelectedPage == this.confirmPage)
            {
                this.ApplyWifiPower();
            }
            else if (this.wizard.SelectedPage == this.adapterPage)
            {
                // Network settings are applied before the adapter types are checked.
                this.Cursor = Cursors.WaitCursor;
                this.ApplyNetworkSettings();
                hasNonInterfaceTypes = false;
                // The flag stays true if any non-null adapter is not an interface type. Null
                // entries are skipped.
                foreach (TypeDescriptor adapter in Devices)
                {
                    if (adapter != null && !adapter.IsInterface)
                    {
                        hasNonInterfaceTypes = true;
                    }
                }
                // Non-interface adapters skip straight to summaryPage. With none, NewUsb goes to
                // passwordPage and other modes take the default next step.
                if (hasNonInterfaceTypes)
                {
                    this.wizard.SelectedPage = this.summaryPage;
                    e.Cancel = true;
                }
                else if (currentAuthMode == AppLinks.AuthMode.NewUsb)
                {
                    this.wizard.SelectedPage = this.passwordPage;
                    e.Cancel = true;
                }
            }
            else if (this.wizard.SelectedPage == this.credentialsPage)
            {
                // Recomputed here as on adapterPage, so the value passed to ApplyServerSettings
                // matches the current Devices.
                hasNonInterfaceTypes = false;
                foreach (TypeDescriptor adapter in Devices)
                {
                    if (adapter != null && !adapter.IsInterface)
                    {
                        hasNonInterfaceTypes = true;
                    }
                }
                // ValidateOctet is called with an upper bound of 65535. When it returns true the
                // move is refused and the port text is set back to 173.
                if (this.ValidateOctet(this.ServerPortBox, 65535, true))
                {
                    e.Cancel = true;
                    this.ServerPortBox.Text = "173";
                }
                else
                {
                    this.ApplyServerSettings(hasNonInterfaceTypes);
                    // In Reconnect mode with non-interface adapters, progressPage is skipped and
                    // the wizard goes to summaryPage.
                    if (currentAuthMode == AppLinks.AuthMode.Reconnect && hasNonInterfaceTypes)
                    {
                        this.wizard.SelectedPage = this.summaryPage;
                        e.Cancel = true;
                    }
                }
            }
            else if (this.wizard.SelectedPage == this.progressPage)
            {
                this.Cursor = Cursors.WaitCursor;
                // Reconnect skips ahead from progressPage to summaryPage.
                if (currentAuthMode == AppLinks.AuthMode.Reconnect)
                {
                    this.wizard.SelectedPage = this.summaryPage;
                    e.Cancel = true;
                }
            }
            else if (this.wizard.SelectedPage == this.passwordPage)
            {
                // Both error labels are hidden first, so only the check that fails on this attempt
                // shows its label.
                this.passwordMismatchLabel.Visible = false;
                this.certificateErrorLabel.Visible = false;
                // A mismatch is reported before the character check. An empty password skips the
                // character check and goes straight to ApplyPasswordToDevices.
                if (this.passwordTextBox.Text != this.passwordConfirmTextBox.Text)
                {
                    this.passwordMismatchLabel.Visible = true;
                    e.Cancel = true;
                }
                else
                {
                    if (this.passwordTextBox.Text.Length > 0 && this.HasInvalidChars(this.passwordTextBox))
                    {
                        this.certificateErrorLabel.Visible = true;
                        e.Cancel = true;
                    }
                    else
                    {
                        this.Cursor = Cursors.WaitCursor;
                        this.ApplyPasswordToDevices();
                    }
                }
            }
            else if (this.wizard.SelectedPage == this.summaryPage)
            {
                // Writing to the devices runs on a background thread, busy as the scan is, and
                // moves on to FinishPage itself through UpdateResults.
                e.Cancel = true;
                // Set before the thread starts, so that any further Next or Back is ignored while
                // devices are being written.
                hideOnClose = true;
                this.wizard.NextButton.Visibility = ElementVisibility.Hidden;
                this.wizard.BackButton.Visibility = ElementVisibility.Hidden;
                // As a background thread it does not keep the process alive once the form has
                // closed.
                new Thread(new ThreadStart(this.ProgramDevices)) { IsBackground = true }.Start();
            }
            else if (this.wizard.SelectedPage == this.FinishPage)
            {
                // The review flag is cleared and the wizard takes its default step from
                // FinishPage.
                pendingReview = false;
            }
            // Branches that return early skip this line: the CanNavigate and hideOnClose refusals,
            // signInPage, the scanPage refusals and DetailsPage errors.
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// This handler never changes the cursor, and while hideOnClose is true it leaves the
        /// wizard's default Back step alone.
        /// </summary>
        private void HandleBackNavigate(object sender, WizardCancelEventArgs e)
        {
            // When CanNavigate refuses, Back also returns the wizard to scanPage, but unlike
            // forward navigation it leaves the flags untouched.
            if (!this.CanNavigate())
            {
                if (e != null)
                {
                    e.Cancel = true;
                    this.wizard.SelectedPage = this.scanPage;
                }
            }
            else if (!hideOnClose)
            {
                // Pages not listed below use the wizard's default Back step.
                if (this.wizard.SelectedPage == this.signInPage)
                {
                    e.Cancel = true;
                    // Going back from signInPage switches the mode to Modify before returning to
                    // scanPage.
                    currentAuthMode = AppLinks.AuthMode.Modify;
                    this.wizard.SelectedPage = this.scanPage;
                }
                else if (this.wizard.SelectedPage == this.teamPage)
                {
                    // Back from teamPage always returns to signInPage.
                    this.wizard.SelectedPage = this.signInPage;
                    e.Cancel = true;
                }
                else if (this.wizard.SelectedPage == this.scanPage)
                {
                    // Back from scanPage returns to the page the current mode came from:
                    // connectionTypePage for Modify or Reconnect, and signInPage otherwise.
                    if (currentAuthMode == AppLinks.AuthMode.Modify || currentAuthMode == AppLinks.AuthMode.Reconnect)
                    {
                        this.wizard.SelectedPage = this.connectionTypePage;
                    }
                    else
                    {
                        this.wizard.SelectedPage = this.signInPage;
                    }
                    e.Cancel = true;
                }
                else if (this.wizard.SelectedPage == this.credentialsPage)
                {
                    // Only Reconnect reaches credentialsPage from scanPage, so only that mode is
                    // sent back there. Other modes step back by default.
                    if (currentAuthMode == AppLinks.AuthMode.Reconnect)
                    {
                        this.wizard.SelectedPage = this.scanPage;
                        e.Cancel = true;
                    }
                }
                else if (this.wizard.SelectedPage == this.passwordPage)
                {
                    // NewUsb reaches passwordPage from adapterPage, so Back returns to adapterPage
                    // in that mode.
                    if (currentAuthMode == AppLinks.AuthMode.NewUsb)
                    {
                        this.wizard.SelectedPage = this.adapterPage;
                        e.Cancel = true;
                    }
                }
                else if (this.wizard.SelectedPage == this.FinishPage)
                {
                    // FinishPage and completionPage both go back to connectionTypePage, so a new
                    // setup can be started.
                    this.wizard.SelectedPage = this.connectionTypePage;
                    e.Cancel = true;
                }
                else if (this.wizard.SelectedPage == this.completionPage)
                {
                    this.wizard.SelectedPage = this.connectionTypePage;
                    e.Cancel = true;
                }
            }
        }
        private void HandleFinishClick(object sender, EventArgs e)
        {
            // Closing runs HandleFormClosing, which hides the form and stops ActionsTimer.
            this.Close();
        }



    }
}
