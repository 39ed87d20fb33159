namespace DraveFen.WifiWizard
{
    public partial class Mainform
    {
        /// <summary>
        /// The controls that only the designer file declares: the ones the form's code names
        /// that Mainform.cs lacks, a fifth link for the five link handlers and the Wi-Fi page's
        /// reset button.
        /// </summary>
        private System.Windows.Forms.ComboBox IntervalCombo;
        private System.Windows.Forms.Label GeneralStatusLabel;
        private System.Windows.Forms.Label Device0DetailLabel;
        private System.Windows.Forms.Label Device1DetailLabel;
        private System.Windows.Forms.Label Device2DetailLabel;
        private System.Windows.Forms.Label Device3DetailLabel;
        private System.Windows.Forms.LinkLabel communityLink;
        private System.Windows.Forms.Button resetButton;

        /// <summary>
        /// Builds the wizard and its pages. The tooltip is made by HandleLoad, not here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.wizard = new Telerik.WinControls.UI.RadWizard();
            this.welcomePage = new Telerik.WinControls.UI.WizardWelcomePage();
            this.connectionTypePage = new Telerik.WinControls.UI.WizardPage();
            this.signInPage = new Telerik.WinControls.UI.WizardPage();
            this.teamPage = new Telerik.WinControls.UI.WizardPage();
            this.scanPage = new Telerik.WinControls.UI.WizardPage();
            this.DetailsPage = new Telerik.WinControls.UI.WizardPage();
            this.confirmPage = new Telerik.WinControls.UI.WizardPage();
            this.adapterPage = new Telerik.WinControls.UI.WizardPage();
            this.credentialsPage = new Telerik.WinControls.UI.WizardPage();
            this.progressPage = new Telerik.WinControls.UI.WizardPage();
            this.passwordPage = new Telerik.WinControls.UI.WizardPage();
            this.summaryPage = new Telerik.WinControls.UI.WizardPage();
            this.FinishPage = new Telerik.WinControls.UI.WizardPage();
            this.completionPage = new Telerik.WinControls.UI.WizardCompletionPage();
            this.welcomeLink = new System.Windows.Forms.LinkLabel();
            this.helpLink = new System.Windows.Forms.LinkLabel();
            this.versionInfoLabel = new System.Windows.Forms.Label();
            this.openNetworkRadio = new Telerik.WinControls.UI.RadRadioButton();
            this.securityLabel = new System.Windows.Forms.Label();
            this.skipRadio = new Telerik.WinControls.UI.RadRadioButton();
            this.silentModeRadio = new Telerik.WinControls.UI.RadRadioButton();
            this.emailTextBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.accountPasswordTextBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.signInButton = new System.Windows.Forms.Button();
            this.warningDetailLabel = new System.Windows.Forms.Label();
            this.teamCombo = new System.Windows.Forms.ComboBox();
            this.StatusLabel = new System.Windows.Forms.Label();
            this.retryButton = new System.Windows.Forms.Button();
            this.SpinnerBox = new System.Windows.Forms.PictureBox();
            this.MessageLabel = new System.Windows.Forms.Label();
            this.adapterLabel = new System.Windows.Forms.Label();
            this.ErrorLabel = new System.Windows.Forms.Label();
            this.SsidCombo = new System.Windows.Forms.ComboBox();
            this.certificateLabel2 = new System.Windows.Forms.Label();
            this.infoIcon = new System.Windows.Forms.PictureBox();
            this.PassphraseBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.dialogHintLabel = new System.Windows.Forms.Label();
            this.adapterIcon = new System.Windows.Forms.PictureBox();
            this.HintLabel = new System.Windows.Forms.Label();
            this.advancedCheck = new Telerik.WinControls.UI.RadCheckBox();
            this.powerLabel = new System.Windows.Forms.Label();
            this.PowerCombo = new System.Windows.Forms.ComboBox();
            this.powerHintLabel = new System.Windows.Forms.Label();
            this.authLabel = new System.Windows.Forms.Label();
            this.SecurityCombo = new System.Windows.Forms.ComboBox();
            this.browseLabel = new System.Windows.Forms.Label();
            this.UsernameBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.EapPasswordBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.browseIcon = new System.Windows.Forms.PictureBox();
            this.certPathLabel = new System.Windows.Forms.Label();
            this.certPathBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.advancedButton = new System.Windows.Forms.Button();
            this.browseHintLabel = new System.Windows.Forms.Label();
            this.PasswordHintLabel = new System.Windows.Forms.Label();
            this.dhcpCheck = new Telerik.WinControls.UI.RadCheckBox();
            this.ipAddressLabel = new System.Windows.Forms.Label();
            this.IpOctet0Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.IpOctet1Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.IpOctet2Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.IpOctet3Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.netMaskLabel = new System.Windows.Forms.Label();
            this.MaskOctet0Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.MaskOctet1Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.MaskOctet2Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.MaskOctet3Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.gatewayLabel = new System.Windows.Forms.Label();
            this.GatewayOctet0Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.GatewayOctet1Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.GatewayOctet2Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.GatewayOctet3Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.dnsLabel = new System.Windows.Forms.Label();
            this.DnsOctet0Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.DnsOctet1Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.DnsOctet2Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.DnsOctet3Box = new Telerik.WinControls.UI.RadTextBoxControl();
            this.errorDetailLabel = new System.Windows.Forms.Label();
            this.resetButton = new System.Windows.Forms.Button();
            this.modeComboBox = new System.Windows.Forms.ComboBox();
            this.automaticRadio = new Telerik.WinControls.UI.RadRadioButton();
            this.manualRadio = new Telerik.WinControls.UI.RadRadioButton();
            this.domainHintLabel = new System.Windows.Forms.Label();
            this.ServerUrlBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.serverPortLabel = new System.Windows.Forms.Label();
            this.ServerPortBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.IntervalCombo = new System.Windows.Forms.ComboBox();
            this.ShowPasswordCheck = new Telerik.WinControls.UI.RadCheckBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.confirmPasswordLabel = new System.Windows.Forms.Label();
            this.passwordConfirmTextBox = new Telerik.WinControls.UI.RadTextBoxControl();
            this.passwordMismatchLabel = new System.Windows.Forms.Label();
            this.certificateErrorLabel = new System.Windows.Forms.Label();
            this.UiHost = new System.Windows.Forms.Panel();
            this.GeneralStatusLabel = new System.Windows.Forms.Label();
            this.Device0Icon = new System.Windows.Forms.PictureBox();
            this.Device0Label = new System.Windows.Forms.Label();
            this.Device0DetailLabel = new System.Windows.Forms.Label();
            this.Device1Icon = new System.Windows.Forms.PictureBox();
            this.Device1Label = new System.Windows.Forms.Label();
            this.Device1DetailLabel = new System.Windows.Forms.Label();
            this.Device2Icon = new System.Windows.Forms.PictureBox();
            this.Device2Label = new System.Windows.Forms.Label();
            this.Device2DetailLabel = new System.Windows.Forms.Label();
            this.Device3Icon = new System.Windows.Forms.PictureBox();
            this.Device3Label = new System.Windows.Forms.Label();
            this.Device3DetailLabel = new System.Windows.Forms.Label();
            this.Device4Icon = new System.Windows.Forms.PictureBox();
            this.Device4Label = new System.Windows.Forms.Label();
            this.aboutLink = new System.Windows.Forms.LinkLabel();
            this.privacyLink = new System.Windows.Forms.LinkLabel();
            this.communityLink = new System.Windows.Forms.LinkLabel();
            this.wizard.SuspendLayout();
            this.welcomePage.SuspendLayout();
            this.connectionTypePage.SuspendLayout();
            this.signInPage.SuspendLayout();
            this.teamPage.SuspendLayout();
            this.scanPage.SuspendLayout();
            this.DetailsPage.SuspendLayout();
            this.confirmPage.SuspendLayout();
            this.adapterPage.SuspendLayout();
            this.credentialsPage.SuspendLayout();
            this.progressPage.SuspendLayout();
            this.passwordPage.SuspendLayout();
            this.summaryPage.SuspendLayout();
            this.FinishPage.SuspendLayout();
            this.completionPage.SuspendLayout();
            this.UiHost.SuspendLayout();
            this.SuspendLayout();
            // wizard
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.Name = "wizard";
            this.wizard.Pages.Add(this.welcomePage);
            this.wizard.Pages.Add(this.connectionTypePage);
            this.wizard.Pages.Add(this.signInPage);
            this.wizard.Pages.Add(this.teamPage);
            this.wizard.Pages.Add(this.scanPage);
            this.wizard.Pages.Add(this.DetailsPage);
            this.wizard.Pages.Add(this.confirmPage);
            this.wizard.Pages.Add(this.adapterPage);
            this.wizard.Pages.Add(this.credentialsPage);
            this.wizard.Pages.Add(this.progressPage);
            this.wizard.Pages.Add(this.passwordPage);
            this.wizard.Pages.Add(this.summaryPage);
            this.wizard.Pages.Add(this.FinishPage);
            this.wizard.Pages.Add(this.completionPage);
            this.wizard.SelectedPage = this.welcomePage;
            this.wizard.Next += new System.EventHandler<Telerik.WinControls.UI.WizardCancelEventArgs>(this.HandleBeforeNavigate);
            this.wizard.Previous += new System.EventHandler<Telerik.WinControls.UI.WizardCancelEventArgs>(this.HandleBackNavigate);
            this.wizard.Finish += new System.EventHandler(this.HandleFinishClick);
            this.wizard.Cancel += new System.EventHandler(this.HandleCancelClick);
            // welcomePage
            this.welcomePage.Name = "welcomePage";
            this.welcomePage.Title = "Welcome: this wizard connects your DraveFen devices to Wi-Fi";
            this.welcomePage.Controls.Add(this.welcomeLink);
            this.welcomePage.Controls.Add(this.helpLink);
            this.welcomePage.Controls.Add(this.versionInfoLabel);
            // welcomeLink
            this.welcomeLink.Name = "welcomeLink";
            this.welcomeLink.Location = new System.Drawing.Point(16, 16);
            this.welcomeLink.Size = new System.Drawing.Size(400, 20);
            this.welcomeLink.Text = "DraveFen website";
            this.welcomeLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenVendorLink);
            // helpLink
            this.helpLink.Name = "helpLink";
            this.helpLink.Location = new System.Drawing.Point(16, 42);
            this.helpLink.Size = new System.Drawing.Size(400, 20);
            this.helpLink.Text = "Setup guide";
            this.helpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenGuideLink);
            // versionInfoLabel
            this.versionInfoLabel.Name = "versionInfoLabel";
            this.versionInfoLabel.Location = new System.Drawing.Point(16, 356);
            this.versionInfoLabel.Size = new System.Drawing.Size(400, 20);
            this.versionInfoLabel.Text = "Version ";
            // connectionTypePage
            this.connectionTypePage.Name = "connectionTypePage";
            this.connectionTypePage.Title = "What do you want to do?";
            this.connectionTypePage.Controls.Add(this.openNetworkRadio);
            this.connectionTypePage.Controls.Add(this.securityLabel);
            this.connectionTypePage.Controls.Add(this.skipRadio);
            this.connectionTypePage.Controls.Add(this.silentModeRadio);
            // openNetworkRadio
            this.openNetworkRadio.Name = "openNetworkRadio";
            this.openNetworkRadio.Location = new System.Drawing.Point(16, 16);
            this.openNetworkRadio.Size = new System.Drawing.Size(560, 24);
            this.openNetworkRadio.Text = "Set up a new device";
            this.openNetworkRadio.Checked = true;
            // securityLabel
            this.securityLabel.Name = "securityLabel";
            this.securityLabel.Location = new System.Drawing.Point(36, 42);
            this.securityLabel.Size = new System.Drawing.Size(560, 20);
            this.securityLabel.Text = "You sign in to your DraveFen account on the next page.";
            // skipRadio
            this.skipRadio.Name = "skipRadio";
            this.skipRadio.Location = new System.Drawing.Point(16, 72);
            this.skipRadio.Size = new System.Drawing.Size(560, 24);
            this.skipRadio.Text = "Change the Wi-Fi settings of a device";
            // silentModeRadio
            this.silentModeRadio.Name = "silentModeRadio";
            this.silentModeRadio.Location = new System.Drawing.Point(16, 104);
            this.silentModeRadio.Size = new System.Drawing.Size(560, 24);
            this.silentModeRadio.Text = "Reconnect devices to the server";
            this.silentModeRadio.Visible = false;
            // signInPage
            this.signInPage.Name = "signInPage";
            this.signInPage.Title = "Sign in: your DraveFen e-mail address, then your password";
            this.signInPage.Controls.Add(this.emailTextBox);
            this.signInPage.Controls.Add(this.accountPasswordTextBox);
            this.signInPage.Controls.Add(this.signInButton);
            this.signInPage.Controls.Add(this.warningDetailLabel);
            // emailTextBox
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Location = new System.Drawing.Point(16, 16);
            this.emailTextBox.Size = new System.Drawing.Size(300, 20);
            // accountPasswordTextBox
            this.accountPasswordTextBox.Name = "accountPasswordTextBox";
            this.accountPasswordTextBox.Location = new System.Drawing.Point(16, 46);
            this.accountPasswordTextBox.Size = new System.Drawing.Size(300, 20);
            this.accountPasswordTextBox.PasswordChar = '*';
            // signInButton
            this.signInButton.Name = "signInButton";
            this.signInButton.Location = new System.Drawing.Point(16, 78);
            this.signInButton.Size = new System.Drawing.Size(100, 26);
            this.signInButton.Text = "Sign in";
            this.signInButton.Click += new System.EventHandler(this.OnConnectClick);
            // warningDetailLabel
            this.warningDetailLabel.Name = "warningDetailLabel";
            this.warningDetailLabel.Location = new System.Drawing.Point(16, 114);
            this.warningDetailLabel.Size = new System.Drawing.Size(600, 60);
            this.warningDetailLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            // teamPage
            this.teamPage.Name = "teamPage";
            this.teamPage.Title = "Choose your team";
            this.teamPage.Controls.Add(this.teamCombo);
            // teamCombo
            this.teamCombo.Name = "teamCombo";
            this.teamCombo.Location = new System.Drawing.Point(16, 16);
            this.teamCombo.Size = new System.Drawing.Size(300, 21);
            this.teamCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.teamCombo.SelectedIndexChanged += new System.EventHandler(this.OnTeamSelected);
            // scanPage
            this.scanPage.Name = "scanPage";
            this.scanPage.Title = "Find your devices";
            this.scanPage.Controls.Add(this.StatusLabel);
            this.scanPage.Controls.Add(this.retryButton);
            this.scanPage.Controls.Add(this.SpinnerBox);
            this.scanPage.Controls.Add(this.MessageLabel);
            this.scanPage.Controls.Add(this.adapterLabel);
            this.scanPage.Controls.Add(this.ErrorLabel);
            // StatusLabel
            this.StatusLabel.Name = "StatusLabel";
            this.StatusLabel.Location = new System.Drawing.Point(16, 12);
            this.StatusLabel.Size = new System.Drawing.Size(600, 34);
            this.StatusLabel.Text = "Connect your DraveFen devices by USB, then click Scan.";
            // retryButton
            this.retryButton.Name = "retryButton";
            this.retryButton.Location = new System.Drawing.Point(16, 52);
            this.retryButton.Size = new System.Drawing.Size(120, 26);
            this.retryButton.Text = "Scan";
            this.retryButton.Click += new System.EventHandler(this.OnStartScan);
            // SpinnerBox
            this.SpinnerBox.Name = "SpinnerBox";
            this.SpinnerBox.Location = new System.Drawing.Point(146, 57);
            this.SpinnerBox.Size = new System.Drawing.Size(16, 16);
            this.SpinnerBox.Image = global::Client.ResourceImages.LoadingImage;
            this.SpinnerBox.Visible = false;
            // MessageLabel
            this.MessageLabel.Name = "MessageLabel";
            this.MessageLabel.Location = new System.Drawing.Point(16, 88);
            this.MessageLabel.Size = new System.Drawing.Size(600, 34);
            this.MessageLabel.Visible = false;
            // adapterLabel
            this.adapterLabel.Name = "adapterLabel";
            this.adapterLabel.Location = new System.Drawing.Point(16, 126);
            this.adapterLabel.Size = new System.Drawing.Size(300, 150);
            this.adapterLabel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adapterLabel.Visible = false;
            // ErrorLabel
            this.ErrorLabel.Name = "ErrorLabel";
            this.ErrorLabel.Location = new System.Drawing.Point(16, 286);
            this.ErrorLabel.Size = new System.Drawing.Size(600, 40);
            this.ErrorLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            // DetailsPage
            this.DetailsPage.Name = "DetailsPage";
            this.DetailsPage.Title = "Wi-Fi network: choose its name, then enter its passphrase";
            this.DetailsPage.AutoScroll = true;
            this.DetailsPage.Controls.Add(this.SsidCombo);
            this.DetailsPage.Controls.Add(this.certificateLabel2);
            this.DetailsPage.Controls.Add(this.infoIcon);
            this.DetailsPage.Controls.Add(this.PassphraseBox);
            this.DetailsPage.Controls.Add(this.dialogHintLabel);
            this.DetailsPage.Controls.Add(this.adapterIcon);
            this.DetailsPage.Controls.Add(this.HintLabel);
            this.DetailsPage.Controls.Add(this.advancedCheck);
            this.DetailsPage.Controls.Add(this.powerLabel);
            this.DetailsPage.Controls.Add(this.PowerCombo);
            this.DetailsPage.Controls.Add(this.powerHintLabel);
            this.DetailsPage.Controls.Add(this.authLabel);
            this.DetailsPage.Controls.Add(this.SecurityCombo);
            this.DetailsPage.Controls.Add(this.browseLabel);
            this.DetailsPage.Controls.Add(this.UsernameBox);
            this.DetailsPage.Controls.Add(this.EapPasswordBox);
            this.DetailsPage.Controls.Add(this.browseIcon);
            this.DetailsPage.Controls.Add(this.certPathLabel);
            this.DetailsPage.Controls.Add(this.certPathBox);
            this.DetailsPage.Controls.Add(this.advancedButton);
            this.DetailsPage.Controls.Add(this.browseHintLabel);
            this.DetailsPage.Controls.Add(this.PasswordHintLabel);
            this.DetailsPage.Controls.Add(this.dhcpCheck);
            this.DetailsPage.Controls.Add(this.ipAddressLabel);
            this.DetailsPage.Controls.Add(this.IpOctet0Box);
            this.DetailsPage.Controls.Add(this.IpOctet1Box);
            this.DetailsPage.Controls.Add(this.IpOctet2Box);
            this.DetailsPage.Controls.Add(this.IpOctet3Box);
            this.DetailsPage.Controls.Add(this.netMaskLabel);
            this.DetailsPage.Controls.Add(this.MaskOctet0Box);
            this.DetailsPage.Controls.Add(this.MaskOctet1Box);
            this.DetailsPage.Controls.Add(this.MaskOctet2Box);
            this.DetailsPage.Controls.Add(this.MaskOctet3Box);
            this.DetailsPage.Controls.Add(this.gatewayLabel);
            this.DetailsPage.Controls.Add(this.GatewayOctet0Box);
            this.DetailsPage.Controls.Add(this.GatewayOctet1Box);
            this.DetailsPage.Controls.Add(this.GatewayOctet2Box);
            this.DetailsPage.Controls.Add(this.GatewayOctet3Box);
            this.DetailsPage.Controls.Add(this.dnsLabel);
            this.DetailsPage.Controls.Add(this.DnsOctet0Box);
            this.DetailsPage.Controls.Add(this.DnsOctet1Box);
            this.DetailsPage.Controls.Add(this.DnsOctet2Box);
            this.DetailsPage.Controls.Add(this.DnsOctet3Box);
            this.DetailsPage.Controls.Add(this.errorDetailLabel);
            this.DetailsPage.Controls.Add(this.resetButton);
            // SsidCombo
            this.SsidCombo.Name = "SsidCombo";
            this.SsidCombo.Location = new System.Drawing.Point(16, 12);
            this.SsidCombo.Size = new System.Drawing.Size(240, 21);
            this.SsidCombo.SelectedIndexChanged += new System.EventHandler(this.OnNetworkSelected);
            this.SsidCombo.TextChanged += new System.EventHandler(this.OnNetworkTextChanged);
            this.SsidCombo.DropDown += new System.EventHandler(this.OnNetworkDropDownOpened);
            this.SsidCombo.DropDownClosed += new System.EventHandler(this.OnNetworkDropDownClosed);
            // certificateLabel2
            this.certificateLabel2.Name = "certificateLabel2";
            this.certificateLabel2.Location = new System.Drawing.Point(260, 14);
            this.certificateLabel2.Size = new System.Drawing.Size(14, 16);
            this.certificateLabel2.Text = "!";
            this.certificateLabel2.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.certificateLabel2.Visible = false;
            // infoIcon
            this.infoIcon.Name = "infoIcon";
            this.infoIcon.Location = new System.Drawing.Point(278, 14);
            this.infoIcon.Size = new System.Drawing.Size(16, 16);
            this.infoIcon.Image = global::Client.ResourceImages.LoadingImage;
            this.infoIcon.Visible = false;
            // PassphraseBox
            this.PassphraseBox.Name = "PassphraseBox";
            this.PassphraseBox.Location = new System.Drawing.Point(16, 42);
            this.PassphraseBox.Size = new System.Drawing.Size(240, 20);
            this.PassphraseBox.PasswordChar = '*';
            this.PassphraseBox.Enter += new System.EventHandler(this.OnKeyBoxEnter);
            this.PassphraseBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnKeyBoxMouseUp);
            this.PassphraseBox.Leave += new System.EventHandler(this.OnKeyBoxLeave);
            // dialogHintLabel
            this.dialogHintLabel.Name = "dialogHintLabel";
            this.dialogHintLabel.Location = new System.Drawing.Point(260, 44);
            this.dialogHintLabel.Size = new System.Drawing.Size(14, 16);
            this.dialogHintLabel.Text = "!";
            this.dialogHintLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.dialogHintLabel.Visible = false;
            // adapterIcon
            this.adapterIcon.Name = "adapterIcon";
            this.adapterIcon.Location = new System.Drawing.Point(278, 44);
            this.adapterIcon.Size = new System.Drawing.Size(16, 16);
            this.adapterIcon.Image = global::Client.ResourceImages.Help;
            this.adapterIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.adapterIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.adapterIcon.Click += new System.EventHandler(this.OnKeyVisibilityClick);
            // HintLabel
            this.HintLabel.Name = "HintLabel";
            this.HintLabel.Location = new System.Drawing.Point(16, 66);
            this.HintLabel.Size = new System.Drawing.Size(290, 16);
            this.HintLabel.Text = "Enter the passphrase of this network.";
            this.HintLabel.Visible = false;
            // advancedCheck
            this.advancedCheck.Name = "advancedCheck";
            this.advancedCheck.Location = new System.Drawing.Point(16, 88);
            this.advancedCheck.Size = new System.Drawing.Size(200, 22);
            this.advancedCheck.Text = "Advanced settings";
            this.advancedCheck.ToggleStateChanged += new System.EventHandler<Telerik.WinControls.UI.StateChangedEventArgs>(this.OnAdvancedToggled);
            // powerLabel
            this.powerLabel.Name = "powerLabel";
            this.powerLabel.Location = new System.Drawing.Point(16, 118);
            this.powerLabel.Size = new System.Drawing.Size(100, 16);
            this.powerLabel.Text = "Transmit power:";
            this.powerLabel.Visible = false;
            // PowerCombo
            this.PowerCombo.Name = "PowerCombo";
            this.PowerCombo.Location = new System.Drawing.Point(120, 114);
            this.PowerCombo.Size = new System.Drawing.Size(250, 21);
            this.PowerCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.PowerCombo.Visible = false;
            // powerHintLabel
            this.powerHintLabel.Name = "powerHintLabel";
            this.powerHintLabel.Location = new System.Drawing.Point(120, 138);
            this.powerHintLabel.Size = new System.Drawing.Size(250, 16);
            this.powerHintLabel.Text = "Lower power saves battery.";
            this.powerHintLabel.Visible = false;
            // authLabel
            this.authLabel.Name = "authLabel";
            this.authLabel.Location = new System.Drawing.Point(16, 164);
            this.authLabel.Size = new System.Drawing.Size(100, 16);
            this.authLabel.Text = "Security:";
            this.authLabel.Visible = false;
            // SecurityCombo
            this.SecurityCombo.Name = "SecurityCombo";
            this.SecurityCombo.Location = new System.Drawing.Point(120, 160);
            this.SecurityCombo.Size = new System.Drawing.Size(250, 21);
            this.SecurityCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.SecurityCombo.Visible = false;
            // browseLabel
            this.browseLabel.Name = "browseLabel";
            this.browseLabel.Location = new System.Drawing.Point(16, 188);
            this.browseLabel.Size = new System.Drawing.Size(290, 16);
            this.browseLabel.Text = "User name and password:";
            this.browseLabel.Visible = false;
            // UsernameBox
            this.UsernameBox.Name = "UsernameBox";
            this.UsernameBox.Location = new System.Drawing.Point(16, 206);
            this.UsernameBox.Size = new System.Drawing.Size(130, 20);
            this.UsernameBox.Visible = false;
            // EapPasswordBox
            this.EapPasswordBox.Name = "EapPasswordBox";
            this.EapPasswordBox.Location = new System.Drawing.Point(152, 206);
            this.EapPasswordBox.Size = new System.Drawing.Size(130, 20);
            this.EapPasswordBox.PasswordChar = '*';
            this.EapPasswordBox.Visible = false;
            // browseIcon
            this.browseIcon.Name = "browseIcon";
            this.browseIcon.Location = new System.Drawing.Point(288, 208);
            this.browseIcon.Size = new System.Drawing.Size(16, 16);
            this.browseIcon.Image = global::Client.ResourceImages.Help;
            this.browseIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.browseIcon.Cursor = System.Windows.Forms.Cursors.Hand;
            this.browseIcon.Visible = false;
            this.browseIcon.Click += new System.EventHandler(this.OnCertPasswordVisibilityClick);
            // certPathLabel
            this.certPathLabel.Name = "certPathLabel";
            this.certPathLabel.Location = new System.Drawing.Point(16, 236);
            this.certPathLabel.Size = new System.Drawing.Size(190, 16);
            this.certPathLabel.Text = "Certificate file:";
            this.certPathLabel.Visible = false;
            // certPathBox
            this.certPathBox.Name = "certPathBox";
            this.certPathBox.Location = new System.Drawing.Point(16, 254);
            this.certPathBox.Size = new System.Drawing.Size(190, 20);
            this.certPathBox.Visible = false;
            // advancedButton
            this.advancedButton.Name = "advancedButton";
            this.advancedButton.Location = new System.Drawing.Point(212, 252);
            this.advancedButton.Size = new System.Drawing.Size(80, 24);
            this.advancedButton.Text = "Browse...";
            this.advancedButton.Visible = false;
            this.advancedButton.Click += new System.EventHandler(this.OnBrowseCertificate);
            // browseHintLabel
            this.browseHintLabel.Name = "browseHintLabel";
            this.browseHintLabel.Location = new System.Drawing.Point(16, 278);
            this.browseHintLabel.Size = new System.Drawing.Size(290, 16);
            this.browseHintLabel.Text = "5000 bytes at most.";
            this.browseHintLabel.Visible = false;
            // PasswordHintLabel
            this.PasswordHintLabel.Name = "PasswordHintLabel";
            this.PasswordHintLabel.Location = new System.Drawing.Point(16, 300);
            this.PasswordHintLabel.Size = new System.Drawing.Size(290, 16);
            this.PasswordHintLabel.Visible = false;
            // dhcpCheck
            this.dhcpCheck.Name = "dhcpCheck";
            this.dhcpCheck.Location = new System.Drawing.Point(400, 88);
            this.dhcpCheck.Size = new System.Drawing.Size(200, 22);
            this.dhcpCheck.Text = "Use DHCP";
            this.dhcpCheck.Checked = true;
            this.dhcpCheck.Visible = false;
            this.dhcpCheck.ToggleStateChanged += new System.EventHandler<Telerik.WinControls.UI.StateChangedEventArgs>(this.UpdateStaticIpVisibility);
            // ipAddressLabel
            this.ipAddressLabel.Name = "ipAddressLabel";
            this.ipAddressLabel.Location = new System.Drawing.Point(400, 116);
            this.ipAddressLabel.Size = new System.Drawing.Size(180, 16);
            this.ipAddressLabel.Text = "IP address:";
            this.ipAddressLabel.Visible = false;
            // IpOctet0Box
            this.IpOctet0Box.Name = "IpOctet0Box";
            this.IpOctet0Box.Location = new System.Drawing.Point(400, 134);
            this.IpOctet0Box.Size = new System.Drawing.Size(36, 20);
            this.IpOctet0Box.MaxLength = 3;
            this.IpOctet0Box.Visible = false;
            // IpOctet1Box
            this.IpOctet1Box.Name = "IpOctet1Box";
            this.IpOctet1Box.Location = new System.Drawing.Point(442, 134);
            this.IpOctet1Box.Size = new System.Drawing.Size(36, 20);
            this.IpOctet1Box.MaxLength = 3;
            this.IpOctet1Box.Visible = false;
            // IpOctet2Box
            this.IpOctet2Box.Name = "IpOctet2Box";
            this.IpOctet2Box.Location = new System.Drawing.Point(484, 134);
            this.IpOctet2Box.Size = new System.Drawing.Size(36, 20);
            this.IpOctet2Box.MaxLength = 3;
            this.IpOctet2Box.Visible = false;
            // IpOctet3Box
            this.IpOctet3Box.Name = "IpOctet3Box";
            this.IpOctet3Box.Location = new System.Drawing.Point(526, 134);
            this.IpOctet3Box.Size = new System.Drawing.Size(36, 20);
            this.IpOctet3Box.MaxLength = 3;
            this.IpOctet3Box.Visible = false;
            // netMaskLabel
            this.netMaskLabel.Name = "netMaskLabel";
            this.netMaskLabel.Location = new System.Drawing.Point(400, 162);
            this.netMaskLabel.Size = new System.Drawing.Size(180, 16);
            this.netMaskLabel.Text = "Subnet mask:";
            this.netMaskLabel.Visible = false;
            // MaskOctet0Box
            this.MaskOctet0Box.Name = "MaskOctet0Box";
            this.MaskOctet0Box.Location = new System.Drawing.Point(400, 180);
            this.MaskOctet0Box.Size = new System.Drawing.Size(36, 20);
            this.MaskOctet0Box.MaxLength = 3;
            this.MaskOctet0Box.Visible = false;
            // MaskOctet1Box
            this.MaskOctet1Box.Name = "MaskOctet1Box";
            this.MaskOctet1Box.Location = new System.Drawing.Point(442, 180);
            this.MaskOctet1Box.Size = new System.Drawing.Size(36, 20);
            this.MaskOctet1Box.MaxLength = 3;
            this.MaskOctet1Box.Visible = false;
            // MaskOctet2Box
            this.MaskOctet2Box.Name = "MaskOctet2Box";
            this.MaskOctet2Box.Location = new System.Drawing.Point(484, 180);
            this.MaskOctet2Box.Size = new System.Drawing.Size(36, 20);
            this.MaskOctet2Box.MaxLength = 3;
            this.MaskOctet2Box.Visible = false;
            // MaskOctet3Box
            this.MaskOctet3Box.Name = "MaskOctet3Box";
            this.MaskOctet3Box.Location = new System.Drawing.Point(526, 180);
            this.MaskOctet3Box.Size = new System.Drawing.Size(36, 20);
            this.MaskOctet3Box.MaxLength = 3;
            this.MaskOctet3Box.Visible = false;
            // gatewayLabel
            this.gatewayLabel.Name = "gatewayLabel";
            this.gatewayLabel.Location = new System.Drawing.Point(400, 208);
            this.gatewayLabel.Size = new System.Drawing.Size(180, 16);
            this.gatewayLabel.Text = "Gateway:";
            this.gatewayLabel.Visible = false;
            // GatewayOctet0Box
            this.GatewayOctet0Box.Name = "GatewayOctet0Box";
            this.GatewayOctet0Box.Location = new System.Drawing.Point(400, 226);
            this.GatewayOctet0Box.Size = new System.Drawing.Size(36, 20);
            this.GatewayOctet0Box.MaxLength = 3;
            this.GatewayOctet0Box.Visible = false;
            // GatewayOctet1Box
            this.GatewayOctet1Box.Name = "GatewayOctet1Box";
            this.GatewayOctet1Box.Location = new System.Drawing.Point(442, 226);
            this.GatewayOctet1Box.Size = new System.Drawing.Size(36, 20);
            this.GatewayOctet1Box.MaxLength = 3;
            this.GatewayOctet1Box.Visible = false;
            // GatewayOctet2Box
            this.GatewayOctet2Box.Name = "GatewayOctet2Box";
            this.GatewayOctet2Box.Location = new System.Drawing.Point(484, 226);
            this.GatewayOctet2Box.Size = new System.Drawing.Size(36, 20);
            this.GatewayOctet2Box.MaxLength = 3;
            this.GatewayOctet2Box.Visible = false;
            // GatewayOctet3Box
            this.GatewayOctet3Box.Name = "GatewayOctet3Box";
            this.GatewayOctet3Box.Location = new System.Drawing.Point(526, 226);
            this.GatewayOctet3Box.Size = new System.Drawing.Size(36, 20);
            this.GatewayOctet3Box.MaxLength = 3;
            this.GatewayOctet3Box.Visible = false;
            // dnsLabel
            this.dnsLabel.Name = "dnsLabel";
            this.dnsLabel.Location = new System.Drawing.Point(400, 254);
            this.dnsLabel.Size = new System.Drawing.Size(180, 16);
            this.dnsLabel.Text = "DNS server:";
            this.dnsLabel.Visible = false;
            // DnsOctet0Box
            this.DnsOctet0Box.Name = "DnsOctet0Box";
            this.DnsOctet0Box.Location = new System.Drawing.Point(400, 272);
            this.DnsOctet0Box.Size = new System.Drawing.Size(36, 20);
            this.DnsOctet0Box.MaxLength = 3;
            this.DnsOctet0Box.Visible = false;
            // DnsOctet1Box
            this.DnsOctet1Box.Name = "DnsOctet1Box";
            this.DnsOctet1Box.Location = new System.Drawing.Point(442, 272);
            this.DnsOctet1Box.Size = new System.Drawing.Size(36, 20);
            this.DnsOctet1Box.MaxLength = 3;
            this.DnsOctet1Box.Visible = false;
            // DnsOctet2Box
            this.DnsOctet2Box.Name = "DnsOctet2Box";
            this.DnsOctet2Box.Location = new System.Drawing.Point(484, 272);
            this.DnsOctet2Box.Size = new System.Drawing.Size(36, 20);
            this.DnsOctet2Box.MaxLength = 3;
            this.DnsOctet2Box.Visible = false;
            // DnsOctet3Box
            this.DnsOctet3Box.Name = "DnsOctet3Box";
            this.DnsOctet3Box.Location = new System.Drawing.Point(526, 272);
            this.DnsOctet3Box.Size = new System.Drawing.Size(36, 20);
            this.DnsOctet3Box.MaxLength = 3;
            this.DnsOctet3Box.Visible = false;
            // errorDetailLabel
            this.errorDetailLabel.Name = "errorDetailLabel";
            this.errorDetailLabel.Location = new System.Drawing.Point(16, 324);
            this.errorDetailLabel.Size = new System.Drawing.Size(480, 30);
            this.errorDetailLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.errorDetailLabel.Visible = false;
            // resetButton
            this.resetButton.Name = "resetButton";
            this.resetButton.Location = new System.Drawing.Point(510, 326);
            this.resetButton.Size = new System.Drawing.Size(110, 26);
            this.resetButton.Text = "Clear settings";
            this.resetButton.Click += new System.EventHandler(this.OnResetClick);
            // confirmPage
            this.confirmPage.Name = "confirmPage";
            this.confirmPage.Title = "Confirm the Wi-Fi settings";
            // adapterPage
            this.adapterPage.Name = "adapterPage";
            this.adapterPage.Title = "Choose the subnet size";
            this.adapterPage.Controls.Add(this.modeComboBox);
            // modeComboBox
            this.modeComboBox.Name = "modeComboBox";
            this.modeComboBox.Location = new System.Drawing.Point(16, 16);
            this.modeComboBox.Size = new System.Drawing.Size(200, 21);
            this.modeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            // credentialsPage
            this.credentialsPage.Name = "credentialsPage";
            this.credentialsPage.Title = "Server and report interval";
            this.credentialsPage.Controls.Add(this.automaticRadio);
            this.credentialsPage.Controls.Add(this.manualRadio);
            this.credentialsPage.Controls.Add(this.domainHintLabel);
            this.credentialsPage.Controls.Add(this.ServerUrlBox);
            this.credentialsPage.Controls.Add(this.serverPortLabel);
            this.credentialsPage.Controls.Add(this.ServerPortBox);
            this.credentialsPage.Controls.Add(this.IntervalCombo);
            // automaticRadio
            this.automaticRadio.Name = "automaticRadio";
            this.automaticRadio.Location = new System.Drawing.Point(16, 12);
            this.automaticRadio.Size = new System.Drawing.Size(560, 24);
            this.automaticRadio.Text = "Use the default DraveFen server";
            this.automaticRadio.Checked = true;
            this.automaticRadio.ToggleStateChanged += new System.EventHandler<Telerik.WinControls.UI.StateChangedEventArgs>(this.OnShowCredentialsChanged);
            // manualRadio
            this.manualRadio.Name = "manualRadio";
            this.manualRadio.Location = new System.Drawing.Point(16, 38);
            this.manualRadio.Size = new System.Drawing.Size(560, 24);
            this.manualRadio.Text = "Enter a server address and port";
            this.manualRadio.ToggleStateChanged += new System.EventHandler<Telerik.WinControls.UI.StateChangedEventArgs>(this.OnShowCredentialsChanged);
            // domainHintLabel
            this.domainHintLabel.Name = "domainHintLabel";
            this.domainHintLabel.Location = new System.Drawing.Point(36, 70);
            this.domainHintLabel.Size = new System.Drawing.Size(110, 16);
            this.domainHintLabel.Text = "Server address:";
            this.domainHintLabel.Visible = false;
            // ServerUrlBox
            this.ServerUrlBox.Name = "ServerUrlBox";
            this.ServerUrlBox.Location = new System.Drawing.Point(150, 68);
            this.ServerUrlBox.Size = new System.Drawing.Size(360, 20);
            this.ServerUrlBox.Visible = false;
            // serverPortLabel
            this.serverPortLabel.Name = "serverPortLabel";
            this.serverPortLabel.Location = new System.Drawing.Point(36, 98);
            this.serverPortLabel.Size = new System.Drawing.Size(110, 16);
            this.serverPortLabel.Text = "Port:";
            this.serverPortLabel.Visible = false;
            // ServerPortBox
            this.ServerPortBox.Name = "ServerPortBox";
            this.ServerPortBox.Location = new System.Drawing.Point(150, 96);
            this.ServerPortBox.Size = new System.Drawing.Size(80, 20);
            this.ServerPortBox.Visible = false;
            this.ServerPortBox.TextChanged += new System.EventHandler(this.OnPassphraseRefresh);
            // IntervalCombo
            this.IntervalCombo.Name = "IntervalCombo";
            this.IntervalCombo.Items.AddRange(new object[] { "5 minutes", "15 minutes", "1 hour" });
            this.IntervalCombo.Location = new System.Drawing.Point(16, 136);
            this.IntervalCombo.Size = new System.Drawing.Size(200, 21);
            this.IntervalCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.IntervalCombo.SelectedIndex = 1;
            // progressPage
            this.progressPage.Name = "progressPage";
            this.progressPage.Title = "Server settings done";
            // passwordPage
            this.passwordPage.Name = "passwordPage";
            this.passwordPage.Title = "Device password";
            this.passwordPage.Controls.Add(this.ShowPasswordCheck);
            this.passwordPage.Controls.Add(this.passwordLabel);
            this.passwordPage.Controls.Add(this.passwordTextBox);
            this.passwordPage.Controls.Add(this.confirmPasswordLabel);
            this.passwordPage.Controls.Add(this.passwordConfirmTextBox);
            this.passwordPage.Controls.Add(this.passwordMismatchLabel);
            this.passwordPage.Controls.Add(this.certificateErrorLabel);
            // ShowPasswordCheck
            this.ShowPasswordCheck.Name = "ShowPasswordCheck";
            this.ShowPasswordCheck.Location = new System.Drawing.Point(16, 12);
            this.ShowPasswordCheck.Size = new System.Drawing.Size(400, 22);
            this.ShowPasswordCheck.Text = "Protect the device with a password";
            this.ShowPasswordCheck.ToggleStateChanged += new System.EventHandler<Telerik.WinControls.UI.StateChangedEventArgs>(this.OnDevicePasswordToggled);
            // passwordLabel
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Location = new System.Drawing.Point(36, 46);
            this.passwordLabel.Size = new System.Drawing.Size(120, 16);
            this.passwordLabel.Text = "Password:";
            this.passwordLabel.Visible = false;
            // passwordTextBox
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Location = new System.Drawing.Point(160, 44);
            this.passwordTextBox.Size = new System.Drawing.Size(200, 20);
            this.passwordTextBox.PasswordChar = '*';
            this.passwordTextBox.Visible = false;
            // confirmPasswordLabel
            this.confirmPasswordLabel.Name = "confirmPasswordLabel";
            this.confirmPasswordLabel.Location = new System.Drawing.Point(36, 74);
            this.confirmPasswordLabel.Size = new System.Drawing.Size(120, 16);
            this.confirmPasswordLabel.Text = "Confirm password:";
            this.confirmPasswordLabel.Visible = false;
            // passwordConfirmTextBox
            this.passwordConfirmTextBox.Name = "passwordConfirmTextBox";
            this.passwordConfirmTextBox.Location = new System.Drawing.Point(160, 72);
            this.passwordConfirmTextBox.Size = new System.Drawing.Size(200, 20);
            this.passwordConfirmTextBox.PasswordChar = '*';
            this.passwordConfirmTextBox.Visible = false;
            // passwordMismatchLabel
            this.passwordMismatchLabel.Name = "passwordMismatchLabel";
            this.passwordMismatchLabel.Location = new System.Drawing.Point(36, 104);
            this.passwordMismatchLabel.Size = new System.Drawing.Size(560, 16);
            this.passwordMismatchLabel.Text = "The two passwords are not the same.";
            this.passwordMismatchLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.passwordMismatchLabel.Visible = false;
            // certificateErrorLabel
            this.certificateErrorLabel.Name = "certificateErrorLabel";
            this.certificateErrorLabel.Location = new System.Drawing.Point(36, 124);
            this.certificateErrorLabel.Size = new System.Drawing.Size(560, 16);
            this.certificateErrorLabel.Text = "Use only letters, digits and plain symbols.";
            this.certificateErrorLabel.ForeColor = System.Drawing.Color.FromArgb(200, 0, 0);
            this.certificateErrorLabel.Visible = false;
            // summaryPage
            this.summaryPage.Name = "summaryPage";
            this.summaryPage.Title = "Ready: click Next to write the settings to the devices";
            // FinishPage
            this.FinishPage.Name = "FinishPage";
            this.FinishPage.Title = "Results";
            this.FinishPage.Controls.Add(this.UiHost);
            // UiHost
            this.UiHost.Name = "UiHost";
            this.UiHost.Dock = System.Windows.Forms.DockStyle.Fill;
            this.UiHost.Controls.Add(this.GeneralStatusLabel);
            this.UiHost.Controls.Add(this.Device0Icon);
            this.UiHost.Controls.Add(this.Device0Label);
            this.UiHost.Controls.Add(this.Device0DetailLabel);
            this.UiHost.Controls.Add(this.Device1Icon);
            this.UiHost.Controls.Add(this.Device1Label);
            this.UiHost.Controls.Add(this.Device1DetailLabel);
            this.UiHost.Controls.Add(this.Device2Icon);
            this.UiHost.Controls.Add(this.Device2Label);
            this.UiHost.Controls.Add(this.Device2DetailLabel);
            this.UiHost.Controls.Add(this.Device3Icon);
            this.UiHost.Controls.Add(this.Device3Label);
            this.UiHost.Controls.Add(this.Device3DetailLabel);
            this.UiHost.Controls.Add(this.Device4Icon);
            this.UiHost.Controls.Add(this.Device4Label);
            // GeneralStatusLabel
            this.GeneralStatusLabel.Name = "GeneralStatusLabel";
            this.GeneralStatusLabel.Location = new System.Drawing.Point(16, 8);
            this.GeneralStatusLabel.Size = new System.Drawing.Size(600, 20);
            // Device0Icon
            this.Device0Icon.Name = "Device0Icon";
            this.Device0Icon.Location = new System.Drawing.Point(16, 36);
            this.Device0Icon.Size = new System.Drawing.Size(16, 16);
            // Device0Label
            this.Device0Label.Name = "Device0Label";
            this.Device0Label.Location = new System.Drawing.Point(40, 34);
            this.Device0Label.Size = new System.Drawing.Size(580, 18);
            // Device0DetailLabel
            this.Device0DetailLabel.Name = "Device0DetailLabel";
            this.Device0DetailLabel.Location = new System.Drawing.Point(40, 54);
            this.Device0DetailLabel.Size = new System.Drawing.Size(580, 18);
            // Device1Icon
            this.Device1Icon.Name = "Device1Icon";
            this.Device1Icon.Location = new System.Drawing.Point(16, 84);
            this.Device1Icon.Size = new System.Drawing.Size(16, 16);
            // Device1Label
            this.Device1Label.Name = "Device1Label";
            this.Device1Label.Location = new System.Drawing.Point(40, 82);
            this.Device1Label.Size = new System.Drawing.Size(580, 18);
            // Device1DetailLabel
            this.Device1DetailLabel.Name = "Device1DetailLabel";
            this.Device1DetailLabel.Location = new System.Drawing.Point(40, 102);
            this.Device1DetailLabel.Size = new System.Drawing.Size(580, 18);
            // Device2Icon
            this.Device2Icon.Name = "Device2Icon";
            this.Device2Icon.Location = new System.Drawing.Point(16, 132);
            this.Device2Icon.Size = new System.Drawing.Size(16, 16);
            // Device2Label
            this.Device2Label.Name = "Device2Label";
            this.Device2Label.Location = new System.Drawing.Point(40, 130);
            this.Device2Label.Size = new System.Drawing.Size(580, 18);
            // Device2DetailLabel
            this.Device2DetailLabel.Name = "Device2DetailLabel";
            this.Device2DetailLabel.Location = new System.Drawing.Point(40, 150);
            this.Device2DetailLabel.Size = new System.Drawing.Size(580, 18);
            // Device3Icon
            this.Device3Icon.Name = "Device3Icon";
            this.Device3Icon.Location = new System.Drawing.Point(16, 180);
            this.Device3Icon.Size = new System.Drawing.Size(16, 16);
            // Device3Label
            this.Device3Label.Name = "Device3Label";
            this.Device3Label.Location = new System.Drawing.Point(40, 178);
            this.Device3Label.Size = new System.Drawing.Size(580, 18);
            // Device3DetailLabel
            this.Device3DetailLabel.Name = "Device3DetailLabel";
            this.Device3DetailLabel.Location = new System.Drawing.Point(40, 198);
            this.Device3DetailLabel.Size = new System.Drawing.Size(580, 18);
            // Device4Icon
            this.Device4Icon.Name = "Device4Icon";
            this.Device4Icon.Location = new System.Drawing.Point(16, 228);
            this.Device4Icon.Size = new System.Drawing.Size(16, 16);
            // Device4Label
            this.Device4Label.Name = "Device4Label";
            this.Device4Label.Location = new System.Drawing.Point(40, 226);
            this.Device4Label.Size = new System.Drawing.Size(580, 18);
            // completionPage
            this.completionPage.Name = "completionPage";
            this.completionPage.Title = "Finished: click Finish to close the wizard";
            this.completionPage.Controls.Add(this.aboutLink);
            this.completionPage.Controls.Add(this.privacyLink);
            this.completionPage.Controls.Add(this.communityLink);
            // aboutLink
            this.aboutLink.Name = "aboutLink";
            this.aboutLink.Location = new System.Drawing.Point(16, 16);
            this.aboutLink.Size = new System.Drawing.Size(400, 20);
            this.aboutLink.Text = "Documentation";
            this.aboutLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenDocumentationLink);
            // privacyLink
            this.privacyLink.Name = "privacyLink";
            this.privacyLink.Location = new System.Drawing.Point(16, 42);
            this.privacyLink.Size = new System.Drawing.Size(400, 20);
            this.privacyLink.Text = "Support forum";
            this.privacyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenForumLink);
            // communityLink
            this.communityLink.Name = "communityLink";
            this.communityLink.Location = new System.Drawing.Point(16, 68);
            this.communityLink.Size = new System.Drawing.Size(400, 20);
            this.communityLink.Text = "Community";
            this.communityLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OpenCommunityLink);
            // Mainform
            this.ClientSize = new System.Drawing.Size(640, 520);
            this.Controls.Add(this.wizard);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.HelpButton = true;
            this.Name = "Mainform";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DraveFen Wi-Fi Wizard";
            this.Load += new System.EventHandler(this.HandleLoad);
            this.Shown += new System.EventHandler(this.HandleShown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.HandleFormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.HandleHelpRequested);
            this.KeyPreview = true;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.HandleHelpKey);
            this.UiHost.ResumeLayout(false);
            this.welcomePage.ResumeLayout(false);
            this.connectionTypePage.ResumeLayout(false);
            this.signInPage.ResumeLayout(false);
            this.teamPage.ResumeLayout(false);
            this.scanPage.ResumeLayout(false);
            this.DetailsPage.ResumeLayout(false);
            this.confirmPage.ResumeLayout(false);
            this.adapterPage.ResumeLayout(false);
            this.credentialsPage.ResumeLayout(false);
            this.progressPage.ResumeLayout(false);
            this.passwordPage.ResumeLayout(false);
            this.summaryPage.ResumeLayout(false);
            this.FinishPage.ResumeLayout(false);
            this.completionPage.ResumeLayout(false);
            this.wizard.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Windows raises HelpRequested for F1 by itself; Mono does not, so under Mono the form
        /// raises it here.
        /// </summary>
        private void HandleHelpKey(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.F1 && System.Type.GetType("Mono.Runtime") != null)
            {
                this.OnHelpRequested(new System.Windows.Forms.HelpEventArgs(System.Windows.Forms.Control.MousePosition));
            }
        }
    }
}
