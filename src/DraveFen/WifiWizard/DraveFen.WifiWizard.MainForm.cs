/*
 * Drives a Wi-Fi setup wizard's main form. OnActionsTick is a one-shot System.Threading.Timer
 * callback that works through phases kept in static flags (needsRefresh, finishingScan,
 * pendingReview, then polling). It schedules the next tick itself through Change(dueTime, -1), so
 * it doesn't repeat on its own. Because it runs off the UI thread, it changes controls through
 * Invoke. The rest are UI handlers: they show or hide field groups and fill the passphrase from
 * pending or completed operations. They also mark invalid text boxes red and open links with a
 * fallback launcher. OnStartScan pauses the timer and runs ScanForAdapters on a background thread.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Client;
using NativeWifi;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace DraveFen.WifiWizard
{
	public partial class Mainform : Form
	{
		/// <summary>
		/// Handles exactly one phase per tick, checked in priority order. Each branch reschedules
		/// the timer before it leaves, except when ActionsTimer is null and a disabled timer is
		/// created.
		/// </summary>
		private static void OnActionsTick(object state)
		{
			if (needsRefresh)
			{
				// Clears the scan-phase flags and stamps scanStartTime; every pendingReview
				// deadline below is measured from this moment.
				needsRefresh = false;
				collectingResults = false;
				isDirty = false;
				scanStartTime = DateTime.UtcNow;
				ActionsTimer.Change(1000, -1);
			}
			else
			{
				if (finishingScan)
				{
					bool scanFinished = true;
					// The scan counts as finished only when no device still reports InProgress; a
					// single InProgress device keeps the phase alive for another second.
					for (int i = 0; i < Mainform.Devices.Length; i++)
					{
						if (Mainform.Devices[i].Result == AppLinks.NetworkEntry.InProgress)
						{
							scanFinished = false;
						}
					}
					// Progress is refreshed on every tick of this phase, finished or not.
					Mainform.instance.UpdateProgress(false, true);
					if (scanFinished)
					{
						finishingScan = false;
						Mainform.hideOnClose = false;
						Mainform.instance.SpinnerBox.Invoke(new MethodInvoker(() => Mainform.instance.Cursor = Cursors.Default));
						// Any adapter that is not IsValid, or whose result is neither Connected nor
						// UpgradeRequired, shows the failure text and turns RedirectEnabled off.
						for (int j = 0; j < Mainform.Devices.Length; j++)
						{
							if (Mainform.Devices[j].State != Api.DeviceState.IsValid)
							{
								Mainform.instance.ErrorLabel.Invoke(new MethodInvoker(() => Mainform.instance.ErrorLabel.Text = Mainform.Resources.GetString(Diagnostics2.DescribeResult(TypeDescriptor.FailCode))));
								// One failing adapter is enough to turn RedirectEnabled off, and
								// nothing in this loop turns it back on.
								RedirectEnabled = false;
							}
							else if (Mainform.Devices[j].Result != AppLinks.NetworkEntry.Connected)
							{
								if (Mainform.Devices[j].Result != AppLinks.NetworkEntry.UpgradeRequired)
								{
									Mainform.instance.ErrorLabel.Invoke(new MethodInvoker(() => Mainform.instance.ErrorLabel.Text = Mainform.Resources.GetString(Diagnostics2.DescribeResult(TypeDescriptor.FailCode))));
									RedirectEnabled = false;
								}
							}
						}
						// The first device's NetworkPassword is copied into ServerUrlBox only when
						// connectAfterScan is set and no adapter failed the loop above.
						if (Mainform.connectAfterScan)
						{
							Mainform.instance.Invoke(new MethodInvoker(() => Mainform.instance.domainHintLabel.Text = ResourceStrings.Get(3406)));
							if (RedirectEnabled)
							{
								Mainform.instance.Invoke(new MethodInvoker(() => Mainform.instance.ServerUrlBox.Text = Convert.ToString(Mainform.Devices[0].NetworkPassword)));
							}
						}
					}
					// Rescheduled even once finished; with finishingScan cleared, the next tick
					// falls through to the review or polling branches.
					ActionsTimer.Change(1000, -1);
				}
				else
				{
					if (Mainform.pendingReview)
					{
						// Every deadline grows by two seconds per expected serial. Example: 3
						// serials give length 6, so rescans start after 16 s, extendedWait is set
						// after 33 s and the phase is forced dirty after 34 s.
						int length = Mainform.DeviceSerials.Length * 2;
						if (!Mainform.isDirty && !Mainform.collectingResults)
						{
							// Before 10 + length seconds have passed, nothing here fires; the code
							// falls through both checks below and re-ticks after one second.
							if ((DateTime.UtcNow - Mainform.scanStartTime).TotalSeconds > 10 + length)
							{
								Mainform.extendedWait = (DateTime.UtcNow - Mainform.scanStartTime).TotalSeconds > 27 + length;
								// ScanForAdapters runs synchronously on the timer thread, so the
								// next tick is scheduled only after it returns.
								Mainform.instance.ScanForAdapters();
								// The phase moves on once every expected serial has a device, or
								// after the hard deadline. It then waits 4 s before collecting;
								// otherwise it rescans after 1.5 s.
								if (Mainform.Devices.Length == Mainform.DeviceSerials.Length || (DateTime.UtcNow - Mainform.scanStartTime).TotalSeconds > 28 + length)
								{
									Mainform.isDirty = true;
								}
								if (Mainform.isDirty)
								{
									ActionsTimer.Change(4000, -1);
								}
								else
								{
									ActionsTimer.Change(1500, -1);
								}
								return;
							}
						}
						if (Mainform.isDirty)
						{
							// CollectResults is called once per dirty pass, then the phase becomes
							// collectingResults. A 5 s grace period passes before the first status
							// read.
							Mainform.CollectResults(true);
							Mainform.collectingResults = true;
							Mainform.isDirty = false;
							ActionsTimer.Change(5000, -1);
							return;
						}
						if (Mainform.collectingResults)
						{
							Mainform.ReadNetworkStatus();
							// Once 100 s have passed, every network still InProgress or Pending is
							// forced to AuthFailed (Enterprise mode) or Failed. This guarantees
							// reviewFinished below becomes true on this same tick. The log text is
							// assembled piece by piece only while logging is enabled.
							if ((DateTime.UtcNow - Mainform.scanStartTime).TotalSeconds > 100)
							{
								string str = String.Concat(ResourceStrings.Get(3644), Mainform.networks.Length.ToString(), ResourceStrings.Get(3057));
								for (int k = 0; k < Mainform.networks.Length; k++)
								{
									if (Session.IsLoggingEnabled)
									{
										str = String.Concat(str, ResourceStrings.Get(3691), k.ToString(), ResourceStrings.Get(3106), Diagnostics2.DescribeResult(Mainform.networks[k]));
									}
									if (Mainform.networks[k] == AppLinks.NetworkEntry.InProgress || Mainform.networks[k] == AppLinks.NetworkEntry.Pending)
									{
										if (Mainform.currentAuthMode == AppLinks.AuthMode.Enterprise)
										{
											Mainform.networks[k] = AppLinks.NetworkEntry.AuthFailed;
										}
										else
										{
											Mainform.networks[k] = AppLinks.NetworkEntry.Failed;
										}
										if (Session.IsLoggingEnabled)
										{
											str = String.Concat(str, ResourceStrings.Get(3704), Diagnostics2.DescribeResult(Mainform.networks[k]));
										}
									}
									if (Session.IsLoggingEnabled)
									{
										str = String.Concat(str, ResourceStrings.Get(3713));
									}
								}
								if (Session.IsLoggingEnabled)
								{
									Diagnostics2.WriteLog(String.Concat(ResourceStrings.Get(1285), str, ResourceStrings.Get(1285)));
								}
							}
							// Review is finished only when no entry is InProgress or Pending.
							bool reviewFinished = true;
							for (int l = 0; l < Mainform.networks.Length; l++)
							{
								if (Mainform.networks[l] == AppLinks.NetworkEntry.InProgress || Mainform.networks[l] == AppLinks.NetworkEntry.Pending)
								{
									reviewFinished = false;
								}
							}
							// Status slots 1 to 5 show the first five networks; networks[0] is
							// read unconditionally, and entries past the fifth are not displayed.
							Mainform.ShowDeviceStatus(1, Mainform.networks[0]);
							if (Mainform.networks.Length > 1)
							{
								Mainform.ShowDeviceStatus(2, Mainform.networks[1]);
							}
							if (Mainform.networks.Length > 2)
							{
								Mainform.ShowDeviceStatus(3, Mainform.networks[2]);
							}
							if (Mainform.networks.Length > 3)
							{
								Mainform.ShowDeviceStatus(4, Mainform.networks[3]);
							}
							if (Mainform.networks.Length > 4)
							{
								Mainform.ShowDeviceStatus(5, Mainform.networks[4]);
							}
							if (reviewFinished)
							{
								// Clearing hideOnClose also reopens OnStartScan, which returns
								// early while that flag is set.
								Mainform.pendingReview = false;
								Mainform.hideOnClose = false;
							}
						}
						ActionsTimer.Change(1000, -1);
						return;
					}
					if (Mainform.pollingEnabled)
					{
						// pollCounter cycles 1, 2, 3, 4 then resets to 0, so RefreshNetworkList
						// runs on every fourth polling tick. At the 3 s auto-refresh interval that
						// is roughly every 12 s.
						Mainform.pollCounter++;
						if (Mainform.pollCounter == 1)
						{
							if (Mainform.autoRefreshEnabled)
							{
								Mainform.RefreshNetworkList();
							}
						}
						else if (Mainform.pollCounter > 3)
						{
							Mainform.pollCounter = 0;
						}
					}
					if (Mainform.ActionsTimer == null)
					{
						// The new timer is created with due time -1, so it stays idle until
						// something calls Change on it.
						Mainform.ActionsTimer = new System.Threading.Timer(Mainform.actionsCallback, null, -1, -1);
					}
					else
					{
						try
						{
							// Exceptions thrown by Change are swallowed, so a failed reschedule
							// simply stops the ticks.
							if (!Mainform.autoRefreshEnabled)
							{
								Mainform.ActionsTimer.Change(1000, -1);
							}
							else
							{
								Mainform.ActionsTimer.Change(3000, -1);
							}
						}
						catch
						{
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns true when the box is invalid and paints it red; a valid box keeps its existing
		/// colour. It is invalid when empty, when it matches the resource pattern, when above max,
		/// or when zero unless allowZero is set. Example: with max 255, "256" fails, and "0" fails
		/// when allowZero is false.
		/// </summary>
		private bool ValidateOctet(RadTextBoxControl box, int max, bool allowZero = false)
		{
			if (box.Text.Length < 1 || Regex.IsMatch(box.Text, ResourceStrings.Get(3720)) || Convert.ToInt32(box.Text) > max || !allowZero && Convert.ToInt32(box.Text) == 0)
			{
				box.ForeColor = Color.FromArgb(200, 0, 0);
				return true;
			}
			return false;
		}

		/// <summary>
		/// Returns true at the first character outside the printable ASCII range from space to
		/// tilde. Empty text returns false, and the colour is never reset here.
		/// </summary>
		private bool HasInvalidChars(RadTextBoxControl box)
		{
			char[] charArray = box.Text.ToCharArray();
			for (int i = 0; i < charArray.Length; i++)
			{
				if (charArray[i] > '~' || charArray[i] < ' ')
				{
					box.ForeColor = Color.FromArgb(200, 0, 0);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Same range check as HasInvalidChars, but a comma is also rejected.
		/// </summary>
		private bool HasInvalidCharsOrComma(RadTextBoxControl box)
		{
			char[] charArray = box.Text.ToCharArray();
			for (int i = 0; i < charArray.Length; i++)
			{
				if (charArray[i] > '~' || charArray[i] < ' ' || charArray[i] == ',')
				{
					box.ForeColor = Color.FromArgb(200, 0, 0);
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the team names in list order; a null Teams list gives an empty list rather than
		/// null.
		/// </summary>
		private List<string> GetTeamNames()
		{
			if (Session.CurrentLogin.Teams == null)
			{
				return new List<string>();
			}
			List<string> strs = new List<string>(Session.CurrentLogin.Teams.Count);
			for (int i = 0; i < Session.CurrentLogin.Teams.Count; i++)
			{
				strs.Add(Session.CurrentLogin.Teams[i].Name);
			}
			return strs;
		}

		/// <summary>
		/// Returns the ID of the first team whose Name equals teamName exactly, so a duplicate name
		/// resolves to the earlier team. Returns -1 when nothing matches or Teams is null.
		/// </summary>
		private int FindTeamId(string teamName)
		{
			if (Session.CurrentLogin.Teams == null)
			{
				return -1;
			}
			foreach (Session.Team team in Session.CurrentLogin.Teams)
			{
				if (teamName != team.Name)
				{
					continue;
				}
				return team.ID;
			}
			return -1;
		}

		/// <summary>
		/// If Process.Start fails on the URL, the handler retries by launching the resource-named
		/// program with the URL as its argument. A failure in that second call is not caught.
		/// </summary>
		private void OpenVendorLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppLinks.VendorUrl);
			}
			catch
			{
				Process.Start(ResourceStrings.Get(2292), AppLinks.VendorUrl);
			}
		}

		private void OpenDocumentationLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppLinks.DocumentationUrl);
			}
			catch
			{
				Process.Start(ResourceStrings.Get(2292), AppLinks.DocumentationUrl);
			}
		}

		/// <summary>
		/// Sets the wait cursor before advancing; the finishingScan branch of OnActionsTick sets it
		/// back to Default.
		/// </summary>
		private void OnConnectClick(object sender, EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			this.SelectSettingsFromHELIOS_Next();
		}

		private void OpenForumLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppLinks.SupportUrl);
			}
			catch
			{
				Process.Start(ResourceStrings.Get(2292), AppLinks.SupportUrl);
			}
		}

		private void OpenCommunityLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppLinks.SupportUrl);
			}
			catch
			{
				Process.Start(ResourceStrings.Get(2292), AppLinks.SupportUrl);
			}
		}

		/// <summary>
		/// Server fields are shown only in manual mode. When leaving manual mode, the previous URL
		/// and port are restored, or the defaults if none were saved. When entering it, the
		/// previous values are restored, or the boxes are blanked.
		/// </summary>
		private void OnShowCredentialsChanged(object sender, StateChangedEventArgs e)
		{
			this.domainHintLabel.Visible = this.manualRadio.CheckState == CheckState.Checked;
			this.ServerUrlBox.Visible = this.manualRadio.CheckState == CheckState.Checked;
			this.serverPortLabel.Visible = this.manualRadio.CheckState == CheckState.Checked;
			this.ServerPortBox.Visible = this.manualRadio.CheckState == CheckState.Checked;
			if (this.manualRadio.CheckState != CheckState.Checked)
			{
				if (!Diagnostics2.IsEmpty(Mainform.PreviousServerUrl))
				{
					this.ServerUrlBox.Text = Mainform.PreviousServerUrl;
					this.ServerPortBox.Text = Mainform.PreviousServerPort;
					return;
				}
				this.ServerUrlBox.Text = AppLinks.DefaultServerUrl;
				this.ServerPortBox.Text = AppLinks.DefaultServerPort;
				return;
			}
			if (Diagnostics2.IsEmpty(Mainform.PreviousServerUrl))
			{
				this.ServerUrlBox.Text = "";
				this.ServerPortBox.Text = "";
				return;
			}
			this.ServerUrlBox.Text = Mainform.PreviousServerUrl;
			this.ServerPortBox.Text = Mainform.PreviousServerPort;
		}

		/// <summary>
		/// All four password fields follow the checkbox together, so they are never partly shown.
		/// </summary>
		private void OnDevicePasswordToggled(object sender, StateChangedEventArgs e)
		{
			this.passwordTextBox.Visible = this.ShowPasswordCheck.Checked;
			this.confirmPasswordLabel.Visible = this.ShowPasswordCheck.Checked;
			this.passwordConfirmTextBox.Visible = this.ShowPasswordCheck.Checked;
			this.passwordLabel.Visible = this.ShowPasswordCheck.Checked;
		}

		/// <summary>
		/// Selects the whole passphrase on focus, and again on mouse-up so that a click doesn't
		/// collapse the selection.
		/// </summary>
		private void OnKeyBoxEnter(object sender, EventArgs e)
		{
			this.PassphraseBox.SelectionStart = 0;
			this.PassphraseBox.SelectionLength = this.PassphraseBox.Text.Length;
		}

		private void OnKeyBoxMouseUp(object sender, MouseEventArgs e)
		{
			this.PassphraseBox.SelectionStart = 0;
			this.PassphraseBox.SelectionLength = this.PassphraseBox.Text.Length;
		}

		private void OpenGuideLink(object sender, LinkLabelLinkClickedEventArgs e)
		{
			try
			{
				Process.Start(AppLinks.DocumentationUrl);
			}
			catch
			{
				Process.Start(ResourceStrings.Get(2292), AppLinks.DocumentationUrl);
			}
		}

		/// <summary>
		/// Toggles masking only while forceBlankPassword is set. The text is blanked and then
		/// reassigned, so its value stays the same.
		/// </summary>
		private void OnKeyVisibilityClick(object sender, EventArgs e)
		{
			if (Mainform.forceBlankPassword)
			{
				string text = this.PassphraseBox.Text;
				if (this.PassphraseBox.PasswordChar != '*')
				{
					this.PassphraseBox.PasswordChar = '*';
				}
				else
				{
					this.PassphraseBox.PasswordChar = '\0';
				}
				this.PassphraseBox.Text = "";
				this.PassphraseBox.Text = text;
			}
		}

		private void OnCertPasswordVisibilityClick(object sender, EventArgs e)
		{
			string text = this.EapPasswordBox.Text;
			if (this.EapPasswordBox.PasswordChar != '*')
			{
				this.EapPasswordBox.PasswordChar = '*';
			}
			else
			{
				this.EapPasswordBox.PasswordChar = '\0';
			}
			this.EapPasswordBox.Text = "";
			this.EapPasswordBox.Text = text;
		}

		/// <summary>
		/// hideOnClose stops a second scan while one is running. The action timer is paused for the
		/// scan, and the window's X and Y are stored in maxAttempts and timeoutSeconds before the
		/// background thread starts.
		/// </summary>
		private void OnStartScan(object sender, EventArgs e)
		{
			if (Mainform.hideOnClose)
			{
				return;
			}
			Mainform.hideOnClose = true;
			this.MessageLabel.Text = "";
			this.MessageLabel.Visible = true;
			this.adapterLabel.Text = "";
			this.adapterLabel.Visible = true;
			this.SpinnerBox.Visible = true;
			this.StatusLabel.Text = Mainform.Resources.GetString(ResourceStrings.Get(3733));
			Mainform.instance.wizard.NextButton.Visibility = ElementVisibility.Hidden;
			Mainform.instance.wizard.BackButton.Visibility = ElementVisibility.Hidden;
			Mainform.ActionsTimer.Change(-1, -1);
			Mainform.messages = new List<string>();
			this.scanThread = new Thread(new ThreadStart(this.ScanForAdapters))
			{
				IsBackground = true
			};
			Mainform.maxAttempts = this.Location.X;
			Mainform.timeoutSeconds = this.Location.Y;
			this.scanThread.Start();
		}

		/// <summary>
		/// Makes the first team whose name matches the selected item the current team; if none
		/// matches, or the wizard is canceled, CurrentTeam is left unchanged.
		/// </summary>
		private void OnTeamSelected(object sender, EventArgs e)
		{
			if (!Mainform.isCanceled)
			{
				foreach (Session.Team teams in Session.CurrentLogin.Teams)
				{
					if (teams.Name != (string)this.teamCombo.SelectedItem)
					{
						continue;
					}
					Session.Team teams1 = teams;
					Session.CurrentTeam = teams1;
					return;
				}
			}
		}

		private void OnPassphraseRefresh(object sender, EventArgs e)
		{
			// Keeps the port text within 65535 through ClampNumber.
			this.ServerPortBox.Text = this.ClampNumber(65535, this.ServerPortBox.Text);
		}

		/// <summary>
		/// Acts only when there are no pending operations and HideHint is set. Opening the list
		/// turns on auto-refresh, which the polling branch of OnActionsTick uses, and pads the list
		/// to at least three entries.
		/// </summary>
		private void OnNetworkDropDownOpened(object sender, EventArgs e)
		{
			if (Mainform.pendingOperations.Count > 0 || !Mainform.HideHint)
			{
				return;
			}
			Mainform.autoRefreshEnabled = true;
			this.infoIcon.Visible = true;
			while (this.SsidCombo.Items.Count < 3)
			{
				this.SsidCombo.Items.Add("");
			}
		}

		private void OnNetworkDropDownClosed(object sender, EventArgs e)
		{
			if (Mainform.pendingOperations.Count > 0 || !Mainform.HideHint)
			{
				return;
			}
			Mainform.autoRefreshEnabled = false;
			this.infoIcon.Visible = false;
		}

		/// <summary>
		/// Typing away from the saved SSID while the saved-password mask is shown clears the
		/// passphrase, so the mask can't be submitted for another network.
		/// </summary>
		private void OnNetworkTextChanged(object sender, EventArgs e)
		{
			if (this.SsidCombo.Text != Mainform.WifiSsid)
			{
				if (this.SsidCombo.Text.Length > 1 && this.PassphraseBox.Text == AppLinks.SavedPasswordMask)
				{
					this.PassphraseBox.Text = "";
					Mainform.forceBlankPassword = true;
					this.ShowPasswordHint();
				}
			}
		}

		/// <summary>
		/// Combo items are offset by one: item i maps to pendingOperations[i - 1], and item 0 is
		/// not an operation. Example: SelectedIndex 2 with three pending operations uses
		/// pendingOperations[1]. Open authentication selects security index 2, anything else index
		/// 0. Otherwise completedOperations are searched by SSID, and the last match with a
		/// password wins.
		/// </summary>
		private void OnNetworkSelected(object sender, EventArgs e)
		{
			if (this.SsidCombo.Text == Mainform.WifiSsid)
			{
				this.PassphraseBox.Text = AppLinks.SavedPasswordMask;
			}
			else if (this.SsidCombo.Text != Mainform.WifiSsid && this.SsidCombo.Text.Length > 1 && this.PassphraseBox.Text == AppLinks.SavedPasswordMask)
			{
				this.PassphraseBox.Text = "";
				Mainform.forceBlankPassword = true;
				this.ShowPasswordHint();
			}
			if (this.SsidCombo.SelectedIndex > 0 && Mainform.pendingOperations.Count > 0 && Mainform.pendingOperations.Count >= this.SsidCombo.SelectedIndex)
			{
				if (Mainform.pendingOperations[this.SsidCombo.SelectedIndex - 1].Password.Length <= 0)
				{
					this.PassphraseBox.Text = "";
					Mainform.forceBlankPassword = true;
					this.ShowPasswordHint();
				}
				else
				{
					this.PassphraseBox.Text = Mainform.pendingOperations[this.SsidCombo.SelectedIndex - 1].Password;
					this.HidePasswordHint();
				}
				if (Mainform.pendingOperations[this.SsidCombo.SelectedIndex - 1].AuthAlgorithm == Wlan.Dot11AuthAlgorithm.IEEE80211_Open)
				{
					this.SecurityCombo.SelectedIndex = 2;
				}
				else
				{
					this.SecurityCombo.SelectedIndex = 0;
				}
			}
			else if (this.SsidCombo.SelectedIndex > 0 && Mainform.completedOperations.Count > 0)
			{
				for (int i = 0; i < Mainform.completedOperations.Count; i++)
				{
					if (Mainform.completedOperations[i].Ssid == this.SsidCombo.Text && Mainform.completedOperations[i].Password.Length > 0)
					{
						this.PassphraseBox.Text = Mainform.completedOperations[i].Password;
						this.HidePasswordHint();
					}
				}
			}
			// An empty first item always blanks the passphrase and shows the hint, after any
			// filling above.
			if (this.SsidCombo.SelectedIndex == 0 && this.SsidCombo.Text.Length == 0)
			{
				this.PassphraseBox.Text = "";
				Mainform.forceBlankPassword = true;
				this.ShowPasswordHint();
			}
		}

		/// <summary>
		/// Reads TX power from the device memory of the first non-null handle, defaulting to 14 if
		/// none exists. The value maps to presets: above 15 gives 0, 12 to 15 gives 1, 5 to 11
		/// gives 2, and 4 or below gives 3. Example: the default 14 selects preset 1.
		/// </summary>
		private void SelectTxPowerPreset()
		{
			int power = 14;
			if (Mainform.DeviceHandles == null)
			{
				Mainform.instance.ResetNavigationState();
				return;
			}
			for (int i = 0; i < Mainform.DeviceHandles.Length; i++)
			{
				if (Mainform.DeviceHandles[i] != null)
				{
					power = Mainform.Devices[i].Memory[Mainform.Devices[i].WIFI_TX_POWER[0]];
					break;
				}
			}
			if (power > 15)
			{
				this.PowerCombo.SelectedIndex = 0;
				return;
			}
			if (power > 11)
			{
				this.PowerCombo.SelectedIndex = 1;
				return;
			}
			if (power > 4)
			{
				this.PowerCombo.SelectedIndex = 2;
				return;
			}
			this.PowerCombo.SelectedIndex = 3;
		}

		private void OnAdvancedToggled(object sender, StateChangedEventArgs e)
		{
			try
			{
				// Power controls stay hidden in secure mode even with advanced options on, and the
				// power hint shows only when it holds more than one character.
				this.PowerCombo.Visible = this.advancedCheck.Checked && !Mainform.isSecure;
				this.powerLabel.Visible = this.advancedCheck.Checked && !Mainform.isSecure;
				this.dhcpCheck.Visible = this.advancedCheck.Checked;
				this.powerHintLabel.Visible = (!this.advancedCheck.Checked ? false : this.powerHintLabel.Text.Length > 1);
				// The password hint is updated through Invoke when this runs off the UI thread.
				if (this.PasswordHintLabel.InvokeRequired)
				{
					this.PasswordHintLabel.Invoke(new MethodInvoker(this.SyncPasswordHintVisibility));
				}
				else
				{
					this.PasswordHintLabel.Visible = this.advancedCheck.Checked;
				}
				// Both branches reset the security combo to index 0 and call ResetSecurityOptions;
				// unchecking also hides every authentication and certificate field.
				if (!this.advancedCheck.Checked)
				{
					this.SecurityCombo.SelectedIndex = 0;
					this.ResetSecurityOptions();
					this.authLabel.Visible = false;
					this.SecurityCombo.Visible = false;
					this.advancedButton.Visible = false;
					this.certPathLabel.Visible = false;
					this.certPathBox.Visible = false;
					this.browseHintLabel.Visible = false;
					this.UsernameBox.Visible = false;
					this.browseLabel.Visible = false;
					this.EapPasswordBox.Visible = false;
					this.browseIcon.Visible = false;
				}
				else
				{
					this.authLabel.Visible = true;
					this.SecurityCombo.Visible = true;
					this.SecurityCombo.SelectedIndex = 0;
					this.ResetSecurityOptions();
				}
				// Called directly with null arguments, so the static-IP fields follow the new
				// advanced state.
				this.UpdateStaticIpVisibility(null, null);
			}
			catch (Exception exception)
			{
				// Any failure while toggling is logged with a UTC timestamp instead of being
				// thrown.
				Diagnostics2.WriteLog(String.Concat(DateTime.UtcNow.ToString(), ResourceStrings.Get(3057), exception.ToString()));
			}
		}

		/// <summary>
		/// Also called from OnAdvancedToggled with null arguments, so it must not depend on sender
		/// or e.
		/// </summary>
		private void UpdateStaticIpVisibility(object sender, StateChangedEventArgs e)
		{
			// Each field below is visible only when advancedCheck is checked and dhcpCheck is
			// unchecked.
			this.DnsOctet0Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.DnsOctet1Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.DnsOctet2Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.ipAddressLabel.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.IpOctet0Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.IpOctet1Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.IpOctet2Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.IpOctet3Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.netMaskLabel.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.MaskOctet0Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.MaskOctet1Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.MaskOctet2Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.MaskOctet3Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.gatewayLabel.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.GatewayOctet0Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.GatewayOctet1Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.GatewayOctet2Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.GatewayOctet3Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.dnsLabel.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
			this.DnsOctet3Box.Visible = (this.dhcpCheck.Checked || !this.advancedCheck.Checked ? false : true);
		}

		/// <summary>
		/// FileNames is read before the dialog is disposed. Cancel clears the path, while OK with
		/// an empty first name leaves the current path in place.
		/// </summary>
		private void OnBrowseCertificate(object sender, EventArgs e)
		{
			this.errorDetailLabel.Visible = false;
			this.certificateLabel2.Visible = false;
			OpenFileDialog openFileDialog = new OpenFileDialog()
			{
				InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				Title = Mainform.Resources.GetString(ResourceStrings.Get(3772)),
				Multiselect = false,
				Filter = Mainform.Resources.GetString(ResourceStrings.Get(3803))
			};
			DialogResult dialogResult = openFileDialog.ShowDialog(this);
			string[] fileNames = openFileDialog.FileNames;
			openFileDialog.Dispose();
			List<string> strs = new List<string>();
			if (dialogResult == DialogResult.OK)
			{
				strs.AddRange(fileNames);
				if (strs == null || strs.Count <= 0)
				{
					this.certPathBox.Text = string.Empty;
					return;
				}
				string item = strs[0];
				if (item != string.Empty)
				{
					this.certPathBox.Text = item;
					return;
				}
			}
			else
			{
				this.certPathBox.Text = string.Empty;
			}
		}

		/// <summary>
		/// Clears security options and the network name, and hides the certificate, dialog hint and
		/// error labels.
		/// </summary>
		private void OnResetClick(object sender, EventArgs e)
		{
			this.ResetSecurityOptions();
			this.SsidCombo.Text = string.Empty;
			this.certificateLabel2.Visible = false;
			this.dialogHintLabel.Visible = false;
			this.errorDetailLabel.Visible = false;
		}

		/// <summary>
		/// An empty passphrase left before initialization forces a blank password and shows the
		/// hint.
		/// </summary>
		private void OnKeyBoxLeave(object sender, EventArgs e)
		{
			if (this.PassphraseBox.Text.Length == 0 && !Mainform.isInitialized)
			{
				Mainform.forceBlankPassword = true;
				this.ShowPasswordHint();
			}
		}

		/// <summary>
		/// Disposes designer components only when called with disposing true, then lets the base
		/// form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
