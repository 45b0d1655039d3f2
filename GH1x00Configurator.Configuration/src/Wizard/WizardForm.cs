/*
 * Runs a multi-page Windows Forms wizard that edits a device configuration and then saves it to a
 * file, writes it to a connected tracker or sends it by SMS. The constructor builds a linked list
 * of pages in a fixed order, including the sub-pages that two checkpoint pages expose. Next and
 * Back move along that list and skip hidden pages. Two pairs of configurations, a baseline and a
 * current one for both the profile part and the main part, are shared by every step: ShowPage
 * gives each page the slice it edits, and FinalizeWizard subtracts each baseline from its current
 * configuration to find what to send.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.IO;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Globalization;
using System.Security.Permissions;

using log4net;
using Jalterex.Windows.Forms;

using GH1x00Configurator.Common;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.GUI.Conn;
using GH1x00Configurator.Common.DeviceUtils;
using GH1x00Configurator.GSM;
using GH1x00Configurator.GPS;

namespace GH1x00Configurator.Configuration.Wizard
{
	/// <summary>
	/// After a successful finish the form sets DialogResult to OK, returns to the first page and
	/// clears the last page's check boxes, so the same instance can be shown again.
	/// </summary>
	public class WizardForm : DeviceAwareForm
	{
		private static readonly ILog log = LogManager.GetLogger(
																 System.Reflection.MethodBase.GetCurrentMethod().DeclaringType
																 );

		/// <summary>
		/// The _prev fields are the baselines that FinalizeWizard subtracts, and the _current
		/// fields are what the pages edit. The ...Main pair holds the main configuration, which
		/// supplies the Main, MainSnd and CT messages; the other pair holds the profile
		/// configuration.
		/// </summary>
		private ConfigMessages _prevConfiguration = null;
		private ConfigMessages _prevConfigurationMain = null;
		private ConfigMessages _currentConfiguration = null;
		private ConfigMessages _currentConfigurationMain = null;

		/// <summary>
		/// True when no visible page comes before the current one, so a page preceded only by
		/// hidden pages counts as first.
		/// </summary>
		private bool _IsFirstPage
		{
			get
			{
				bool result = _PrevVisiblePageNode == null;
				return result;
			}
		}

		/// <summary>
		/// True when every page after the current one is hidden or none exists; in that case
		/// CheckButtonsEnabled treats the current page as the LastPage.
		/// </summary>
		private bool _IsLastPage
		{
			get
			{
				bool result = _NextVisiblePageNode == null;
				return result;
			}
		}

		/// <summary>
		/// The node order is the navigation order, and _currentPageNode must point into this list
		/// before any of the visibility properties are read.
		/// </summary>
		private LinkedList<IWizardPage> _pageSequence = null;
		private LinkedListNode<IWizardPage> _currentPageNode = null;
		/// <summary>
		/// Walks forward from the current node past pages whose IsVisible is false and returns null
		/// when none is left; for example, with A current, B hidden and C visible, it yields C.
		/// </summary>
		private LinkedListNode<IWizardPage> _NextVisiblePageNode
		{
			get
			{
				LinkedListNode<IWizardPage> result = _currentPageNode.Next;
				while (result != null && !result.Value.IsVisible)
				{
					result = result.Next;
				}
				return result;
			}
		}
		/// <summary>
		/// Mirror of _NextVisiblePageNode: walks backward past hidden pages and returns null at the
		/// start of the list.
		/// </summary>
		private LinkedListNode<IWizardPage> _PrevVisiblePageNode
		{
			get
			{
				LinkedListNode<IWizardPage> result = _currentPageNode.Previous;
				while (result != null && !result.Value.IsVisible)
				{
					result = result.Previous;
				}
				return result;
			}
		}

		#region WizardPageFinder class
		/// <summary>
		/// Linear scan that returns the first page which is an instance of T, subclasses included,
		/// or null when there is none; it is used to reach the LastPage and the
		/// UserRegistrationPage.
		/// </summary>
		internal static class WizardPageFinder<T> where T : class, IWizardPage
		{
			public static T Find(IEnumerable<IWizardPage> coll) {
				IEnumerator<IWizardPage> it = coll.GetEnumerator();

				while (it.MoveNext()) {
					if (typeof(T).IsInstanceOfType(it.Current)) {
						return it.Current as T;
					}
				}

				return null;
			}
		}
		#endregion //WizardPageFinder

		/// <summary>
		/// ConfigMessages.Add keeps a null; a message the configuration lacks is left out.
		/// </summary>
		private static void AddFound(ConfigMessages messages, ConfigMessage message)
		{
			if (message != null)
				messages.Add(message);
		}

		/// <summary>
		/// The sections of the keyboard, alarm, GPS log, battery and call pages, which both the device
		/// write and the SMS send take from the changes.
		/// </summary>
		private static void AddKeyboardAlarmLogBatteryAndCall(ConfigMessages configurationToSend, ConfigMessages diff)
		{
			// The Keyboard and CallConfig results are added as FindByType returns them, without
			// the null filter. Alarm, PTS and BatteryAlarm take only the first message of their
			// type and are skipped when absent.
			configurationToSend.Add(diff.FindByType(ConfigMessageType.Keyboard));
			AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.Alarm));
			AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.PTS));
			AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.BatteryAlarm));
			configurationToSend.Add(diff.FindByType(ConfigMessageType.CallConfig));
		}

		public WizardForm()
		{
			InitializeComponent();

			string currentLocale = CultureInfo.InvariantCulture.ToString();
			// localeLabel's text comes from the localized form resources applied in
			// InitializeComponent, so "ru" gets the Russian banner and any other value gets the
			// default one.
			switch(localeLabel.Text)
			{
				case "ru": pictureBox1.Image = Properties.Resources.wizard3_ru; break;
				default: pictureBox1.Image = Properties.Resources.wizard3; break;
			}
			
			// The order of AddLast calls is the page order: welcome, its sub-pages, security,
			// keyboard, notification, the keyboard's sub-pages, GPS, call, battery and last. The
			// notification page therefore sits between the keyboard page and its sub-pages.
			_pageSequence = new LinkedList<IWizardPage>();

			WelcomePage wp = new WelcomePage(this);
			// The welcome page can swap in all four configurations through this event; the handler
			// replaces the references the form holds.
			wp.ConfigurationChanged += new EventHandler<ConfigurationChangedEventArgs>(welcomePage_ConfigurationChanged);
			_pageSequence.AddLast(wp);


			// Only checkpoint sub-pages are subscribed to PageVisibilityChanged, so the Back and
			// Finish buttons are recomputed when one of them is shown or hidden.
			foreach(IWizardPage page in (wp as ICheckPointPage).Pages)
			{
				IWizardPage wizardPage = page;
				wizardPage.PageVisibilityChanged += new EventHandler(WizardPage_OnPageVisibilityChanged);
				_pageSequence.AddLast(wizardPage);
			}

			SecurityPage securityPage = new SecurityPage(this);
			_pageSequence.AddLast(securityPage);

			KeyboardPage keyboardPage = new KeyboardPage(this);
			_pageSequence.AddLast(keyboardPage);

			NotificationPage notificationPage = new NotificationPage(this);
			_pageSequence.AddLast(notificationPage);

			foreach (IWizardPage page in (keyboardPage as ICheckPointPage).Pages)
			{
				IWizardPage wizardPage = page;
				wizardPage.PageVisibilityChanged += new EventHandler(WizardPage_OnPageVisibilityChanged);
				_pageSequence.AddLast(wizardPage);
			}

			GpsPage gpsPage = new GpsPage(this);
			_pageSequence.AddLast(gpsPage);

			CallPage simPage = new CallPage(this);
			_pageSequence.AddLast(simPage);

			BatteryPage batteryPage = new BatteryPage(this);
			_pageSequence.AddLast(batteryPage);

			LastPage lastPage = new LastPage(this);
			_pageSequence.AddLast(lastPage);

			// OnPropertyChanged writes the check box state to CommonConfig on every click rather
			// than when the control validates.
			onStartupCheckBox.DataBindings.Add("Checked", CommonConfig.Instance, "ShowWizardWhenDeviceConnected", false, DataSourceUpdateMode.OnPropertyChanged);

			// Both baseline and current start as separate clones of the defaults, so edits to
			// current never reach the baseline used for diffs. They are set before the welcome page
			// shows, which replaces them with the configuration the program holds.
			ConfigMessages fullCurrentConfiguration = DefaultConfiguration.DefaultConfigurationLocal;
			_prevConfiguration = fullCurrentConfiguration.Clone() as ConfigMessages;
			_currentConfiguration = fullCurrentConfiguration.Clone() as ConfigMessages;

			ConfigMessages fullCurrentConfigurationMain = DefaultConfiguration.DefaultMainConfigurationLocal;
			_prevConfigurationMain = fullCurrentConfigurationMain.Clone() as ConfigMessages;
			_currentConfigurationMain = fullCurrentConfigurationMain.Clone() as ConfigMessages;

			// ShowPage needs the configurations set above, and CheckButtonsEnabled reads
			// _currentPageNode, so both must follow these assignments.
			_currentPageNode = _pageSequence.First;
			ShowPage(_currentPageNode.Value);

			CheckButtonsEnabled();
		}

		/// <summary>
		/// Stores the event's instances directly; the pages shown afterwards edit these same
		/// objects.
		/// </summary>
		private void welcomePage_ConfigurationChanged(object sender, ConfigurationChangedEventArgs e)
		{
			_prevConfiguration = e.PrevConfiguration;
			_prevConfigurationMain = e.PrevConfigurationMain;
			_currentConfiguration = e.CurrentConfiguration;
			_currentConfigurationMain = e.CurrentConfigurationMain;
		}


		/// <summary>
		/// Returns false only when the current page is the last visible one, and nextButton_Click
		/// takes that as the signal to finish.
		/// </summary>
		private bool Next()
		{
			bool result = false;

			if (!_IsLastPage)
			{
				_currentPageNode = _NextVisiblePageNode;
				ShowPage(_currentPageNode.Value);
				result = true;
			}

			CheckButtonsEnabled();

			return result;
		}

		private void Back()
		{
			if (!_IsFirstPage)
			{
				_currentPageNode = _PrevVisiblePageNode;
				ShowPage(_currentPageNode.Value);
			}
			CheckButtonsEnabled();
		}

		/// <summary>
		/// On the last page, Finish is enabled only when at least one of save to file, write to
		/// device or send by SMS is chosen; on every other page Next stays enabled.
		/// </summary>
		private void CheckButtonsEnabled()
		{
			backButton.Visible = !_IsFirstPage;

			if (_IsLastPage)
			{
				nextButton.Text = Properties.Resources.Finish;

				LastPage page = _currentPageNode.Value as LastPage;
				nextButton.Enabled = page.SaveConfigurationToFile || page.WriteConfigurationToDevice || page.SendConfigurationThroughSMS;
			}
			else
			{
				nextButton.Text = Properties.Resources.Next;
				nextButton.Enabled = true;
			}
		}

		/// <summary>
		/// Chooses which configuration a page edits from its runtime type before putting the page's
		/// control into the panel.
		/// </summary>
		private void ShowPage(IWizardPage wPage)
		{
			// These pages edit the main configuration itself.
			if (wPage is MainPage ||
			    wPage is UserRegistrationPage)
			{
				wPage.SetConfigMessages(_currentConfigurationMain);
			}
			else if (wPage is SecurityPage)
			{
				// The security page gets a fresh collection holding the Main message of the main
				// configuration followed by the whole profile configuration.
				ConfigMessages combinedCurrentConfiguration = new ConfigMessages();
				// SecurityPage sees the MAIN message (password, PIN) from the main configuration plus the whole profile
				// configuration.
				AddFound(combinedCurrentConfiguration, _currentConfigurationMain.FindFirstByType(ConfigMessageType.Main));
				combinedCurrentConfiguration.Add(_currentConfiguration);

				wPage.SetConfigMessages(combinedCurrentConfiguration);
			}
			else if (wPage is NotificationPage)
			{
				// The notification page gets only the profile's NTFY message and the main
				// configuration's MainSnd message; either is left out when absent.
				ConfigMessages combinedCurrentConfiguration = new ConfigMessages();
				AddFound(combinedCurrentConfiguration, _currentConfiguration.FindFirstByType(ConfigMessageType.NTFY));
				AddFound(combinedCurrentConfiguration, _currentConfigurationMain.FindFirstByType(ConfigMessageType.MainSnd));

				wPage.SetConfigMessages(combinedCurrentConfiguration);
			}
			else if (wPage is GpsPage)
			{
				// The GPS page gets the whole profile configuration plus the CT messages of the
				// main configuration.
				ConfigMessages combinedCurrentConfiguration = new ConfigMessages();
				combinedCurrentConfiguration.Add(_currentConfiguration);
				combinedCurrentConfiguration.Add(_currentConfigurationMain.FindByType(ConfigMessageType.CT));

				wPage.SetConfigMessages(combinedCurrentConfiguration);
			}
			else
			{
				wPage.SetConfigMessages(_currentConfiguration);
			}

			Control page = wPage.Control;
			// Anchoring to the top and left stops the page control from stretching with the panel.
			page.Anchor = AnchorStyles.Top|AnchorStyles.Left;

			// The panel holds one page at a time, so the previous page's control is removed before
			// the new one is added.
			mainPanel.Controls.Clear();
			mainPanel.Controls.Add(page);
		}

		#region Background worker events

		/// <summary>
		/// DoWork runs on a worker thread, so the button changes are marshalled to the UI thread
		/// with Invoke; the three buttons stay disabled until RunWorkerCompleted turns them back
		/// on.
		/// </summary>
		private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			MethodInvoker invoker = delegate
			                        	{
											backButton.Enabled = false;
											nextButton.Enabled = false;
											cancelButton.Enabled = false;
			                        	};
			if (InvokeRequired)
				Invoke(invoker);
			else
				invoker();
		}

		private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			MethodInvoker invoker = delegate
			                        	{
											backButton.Enabled = true;
											nextButton.Enabled = true;
											cancelButton.Enabled = true;
			                        	};
			if (InvokeRequired)
				Invoke(invoker);
			else
				invoker();
		}

		#endregion //Background worker events


		#region Wizard events
		private void WizardPage_OnPageVisibilityChanged(object sender, EventArgs e)
		{
			CheckButtonsEnabled();
		}

		private void backButton_Click(object sender, EventArgs e)
		{
			Back();
		}

		private void nextButton_Click(object sender, EventArgs e)
		{
			// An invalid page keeps the wizard where it is, and nothing is written.
			if (!_currentPageNode.Value.ValidatePage())
				return;

			// Next fails only on the last page, so this branch is the Finish action.
			if (!Next())
			{
                bool success = true;

				// When a device write is requested, the tracker is pinged first. If the ping
				// throws, the user is told, the tracker is disconnected, the last page rechecks
				// the port and modem, and finalizing is skipped.
				if (WizardPageFinder<LastPage>.Find(_pageSequence).WriteConfigurationToDevice)
				{
				    try
				    {
                        GpsSerialPort.Instance.Ping();
				    }
                    catch
                    {
                        RtlAwareMessageBox.Show(
                            this,
                            Properties.Resources.DeviceNotFoundDetails,
                            Properties.Resources.DeviceNotFoundTitle,
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error
                        );

                        ConnHandler.TrackerConnHandler.Disconnect();
                        WizardPageFinder<LastPage>.Find(_pageSequence).CheckSerialPortAndModemAvailable();

                        success = false;
                    }
				}

                // Short-circuits, so FinalizeWizard does not run after a failed ping.
                success = success && FinalizeWizard();

                if (success)
                {
                    // The profile contact is created or updated only while the tracker is
                    // connected.
                    if (GpsSerialPort.Instance.IsConnected)
                    {
                        UserRegistrationPage registrationPage = WizardPageFinder<UserRegistrationPage>.Find(_pageSequence);
                        if (registrationPage != null)
                        {						  
                            Contact profileAssigned = ConfigManager.Instance.CurrentProfile;
                            // A missing phone or name shows a warning and returns before
                            // DialogResult is set, so the wizard stays on the last page even
                            // though FinalizeWizard has already stored and written the
                            // configuration.
                            if (registrationPage.ProfilePhone == null || registrationPage.ProfileName == null)
                            {
                                string messageToOpt = profileAssigned == null ? Properties.Resources.ProfileCannotBeCreated : Properties.Resources.ProfileCannotBeModified;
                                RtlAwareMessageBox.Show(
                                    this,
                                    messageToOpt,
                                    Properties.Resources.WarningTitle,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning
                                );
                                return;
                            }
                            else if (profileAssigned == null)
                            {
                                // With no profile assigned, a new contact is built from the
                                // registration page and gets an empty last name.
                                Contact currentProfile = Contacts.Instance.CreateContact(registrationPage.ProfileImei, registrationPage.DeviceName, registrationPage.ProfilePhone, registrationPage.EmergencyBriefs, registrationPage.ProfileName, string.Empty);
                            }
                            else
                            {
                                // The existing profile keeps its IMEI and device name, and only the
                                // name, phone and briefs are replaced.
                                Contacts.Instance.ChangeContact(profileAssigned, profileAssigned.Imei, profileAssigned.DeviceName, registrationPage.ProfilePhone, registrationPage.EmergencyBriefs, registrationPage.ProfileName, profileAssigned.LastName);
                            }
                        }
                    }

                    DialogResult = DialogResult.OK;

                    if (success) //hence already finalized
                    {
                        // go to the first page
                        // for next use
                        _currentPageNode = _pageSequence.First;
                        ShowPage(_currentPageNode.Value);
                        CheckButtonsEnabled();

                        WizardPageFinder<LastPage>.Find(_pageSequence).ClearCheckBoxes();


                        // Both connections are closed after a successful finish.
                        if (GpsSerialPort.Instance.IsConnected)
                            ConnHandler.TrackerConnHandler.Disconnect();

                        if (SMS.Default.IsConnected)
                            ConnHandler.ModemConnHandler.Disconnect();
                    }                    
                }
			}
		}

		/// <summary>
		/// Main part (configuration writing)
		/// </summary>
		/// <returns>
		/// true if all configuration writes were successful or user cancelled
		/// false if one of the writes wasn't successful
		/// </returns>
		private bool FinalizeWizard()
		{
            bool result = true;

			// The edited configurations are stored in ConfigManager before any output is chosen,
			// so they are kept even if every output is skipped or cancelled.
			ConfigManager.Instance.ConfigMessages = _currentConfiguration;
			ConfigManager.Instance.MainConfiguration = _currentConfigurationMain;

			// The subtraction operator of ConfigMessages compares current with baseline; only
			// these differences go to the device or out by SMS, while the file gets full
			// configurations.
			ConfigMessages diff = (_currentConfiguration - _prevConfiguration);
			ConfigMessages diffMain = (_currentConfigurationMain - _prevConfigurationMain);
			ConfigMessages diffAll = diff + diffMain;

			LastPage lastPage = WizardPageFinder<LastPage>.Find(_pageSequence);
			if (lastPage.SaveConfigurationToFile)
			{
				// Key -1 holds the main configuration and keys 1 to 3 hold the profile slots. Only
				// the active slot gets the edited copy, marked against its baseline. For example,
				// with ActiveConfigurationNum 2, slots 1 and 3 come from GetConfiguration and slot
				// 2 is the edited copy; a number outside 1 to 3 takes all three slots from
				// GetConfiguration.
				Dictionary<int, ConfigMessages> configMessagesDictionary = new Dictionary<int, ConfigMessages>();
				ConfigMessages mainCopy = _currentConfigurationMain.Copy();
				mainCopy.MarkChanged(_prevConfigurationMain);
				configMessagesDictionary.Add(-1, mainCopy);

				int currentConfigIndex = ConfigManager.Instance.ActiveConfigurationNum;
				switch (currentConfigIndex)
				{
					case 1:
						{
							ConfigMessages copy = _currentConfiguration.Copy();
							copy.MarkChanged(_prevConfiguration);
							configMessagesDictionary.Add(1, copy);
						}
						break;

					default:
						{
							ConfigMessages copy = ConfigManager.Instance.GetConfiguration(1);
							configMessagesDictionary.Add(1, copy);
						}
						break;
				}
				switch (currentConfigIndex)
				{
					case 2:
						{
							ConfigMessages copy = _currentConfiguration.Copy();
							copy.MarkChanged(_prevConfiguration);
							configMessagesDictionary.Add(2, copy);
						}
						break;

					default:
						{
							ConfigMessages copy = ConfigManager.Instance.GetConfiguration(2);
							configMessagesDictionary.Add(2, copy);
						}
						break;
				}
				switch (currentConfigIndex)
				{
					case 3:
						{
							ConfigMessages copy = _currentConfiguration.Copy();
							copy.MarkChanged(_prevConfiguration);
							configMessagesDictionary.Add(3, copy);
						}
						break;

					default:
						{
							ConfigMessages copy = ConfigManager.Instance.GetConfiguration(3);
							configMessagesDictionary.Add(3, copy);
						}
						break;
				}
				// WriteToFile sets result, which becomes false when the save dialog is closed
				// without OK.
				WriteToFile(new ConfigMessagesManipulator(configMessagesDictionary, ConfigManager.Instance.GetSfConfiguration(), new ConfigMessages(), ConfigManager.Instance.GetRqstConfiguration()), out result);
			}

			if (lastPage.WriteConfigurationToDevice)
			{
                // When the tracker is not connected the device write is skipped and result stays
                // as it was.
                if (GpsSerialPort.Instance.IsConnected)
                {
                    // The main-part bundle holds at most Main, MainSnd and the CT message with
                    // number 4, each only if it changed.
                    ConfigMessages mainConfigurationToSend = new ConfigMessages();
                    AddFound(mainConfigurationToSend, diffMain.FindFirstByType(ConfigMessageType.Main));
                    AddFound(mainConfigurationToSend, diffMain.FindFirstByType(ConfigMessageType.MainSnd));
                    AddFound(mainConfigurationToSend, diffMain.FindFirstByTypeAndNumber(ConfigMessageType.CT, 4)); //Emergency DTMF

                    // AOC and ST are added whole through FindByType; the others are single changed
                    // messages taken by type or by type and number.
                    ConfigMessages configurationToSend = new ConfigMessages();
                    configurationToSend.Add(diff.FindByType(ConfigMessageType.AOC));
                    AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 1)); //Fast
                    AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 2)); //Medium
                    AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 3)); //Default
                    AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 4)); //Power Saving
                    AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 5)); //User defined
                    AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.GPS));
                    AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.NTFY));
                    AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.GSM));
                    AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.Park));
                    AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.TIME));
                    configurationToSend.Add(diff.FindByType(ConfigMessageType.ST));
                    AddKeyboardAlarmLogBatteryAndCall(configurationToSend, diff);

                    // The configuration is sent only if something changed, and the outcome of
                    // SendConfiguration2 does not affect result.
                    if (configurationToSend.Count > 0 || mainConfigurationToSend.Count > 0)
                    {
                        ConfigurationUserControl.Default.SendConfiguration2(mainConfigurationToSend, configurationToSend);
                    }
                }
			}

			// SMS sending needs a valid GSM modem; without one this step is skipped.
			if (lastPage.SendConfigurationThroughSMS &&
			    SMS.Default.IsValidGsmModem)
			{
				// Unlike the device write, the SMS bundle puts main and profile changes in one
				// collection and leaves out ST.
				ConfigMessages configurationToSend = new ConfigMessages();
				AddFound(configurationToSend, diffMain.FindFirstByType(ConfigMessageType.Main));
				AddFound(configurationToSend, diffMain.FindFirstByType(ConfigMessageType.MainSnd));
				AddFound(configurationToSend, diffMain.FindFirstByTypeAndNumber(ConfigMessageType.CT, 4)); //Emergency DTMF
				
				configurationToSend.Add(diff.FindByType(ConfigMessageType.AOC));
				AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 1)); //Fast
				AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 2)); //Medium
				AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 3)); //Default
				AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 4)); //Power Saving
				AddFound(configurationToSend, diff.FindFirstByTypeAndNumber(ConfigMessageType.PD, 5)); //User defined
				AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.GPS));
				AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.NTFY));
				AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.GSM));
				AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.Park));
				AddFound(configurationToSend, diff.FindFirstByType(ConfigMessageType.TIME));
				AddKeyboardAlarmLogBatteryAndCall(configurationToSend, diff);

				if (configurationToSend.Count > 0)
				{
					bool allPacketsSent = false;
					// The splash form sends the messages while shown modally, and AllSMSWereSent
					// is read before the form is disposed.
					using (SplashSendSMSForm sendSMSForm = new SplashSendSMSForm(configurationToSend))
					{
						sendSMSForm.ShowDialog(this);
						allPacketsSent = sendSMSForm.AllSMSWereSent;
					}

					// When any SMS was not sent, the user is offered a save of the full
					// configurations, laid out like the file save above, and result then comes
					// from that save.
					if (!allPacketsSent)
					{
						Dictionary<int, ConfigMessages> configMessagesDictionary = new Dictionary<int, ConfigMessages>();
						ConfigMessages mainCopy = _currentConfigurationMain.Copy();
						mainCopy.MarkChanged(_prevConfigurationMain);
						configMessagesDictionary.Add(-1, mainCopy);

						int currentConfigIndex = ConfigManager.Instance.ActiveConfigurationNum;
						switch (currentConfigIndex)
						{
							case 1:
								{
									ConfigMessages copy = _currentConfiguration.Copy();
									copy.MarkChanged(_prevConfiguration);
									configMessagesDictionary.Add(1, copy);
								}
								break;

							default:
								{
									ConfigMessages copy = ConfigManager.Instance.GetConfiguration(1);
									configMessagesDictionary.Add(1, copy);
								}
								break;
						}
						switch (currentConfigIndex)
						{
							case 2:
								{
									ConfigMessages copy = _currentConfiguration.Copy();
									copy.MarkChanged(_prevConfiguration);
									configMessagesDictionary.Add(2, copy);
								}
								break;

							default:
								{
									ConfigMessages copy = ConfigManager.Instance.GetConfiguration(2);
									configMessagesDictionary.Add(2, copy);
								}
								break;
						}
						switch (currentConfigIndex)
						{
							case 3:
								{
									ConfigMessages copy = _currentConfiguration.Copy();
									copy.MarkChanged(_prevConfiguration);
									configMessagesDictionary.Add(3, copy);
								}
								break;

							default:
								{
									ConfigMessages copy = ConfigManager.Instance.GetConfiguration(3);
									configMessagesDictionary.Add(3, copy);
								}
								break;
						}

						WriteToFile(new ConfigMessagesManipulator(configMessagesDictionary, ConfigManager.Instance.GetSfConfiguration(), new ConfigMessages(), ConfigManager.Instance.GetRqstConfiguration()), out result);
					}
				}
			}

            return result;
		}

        /// <param name="result">True when user wrote to file the configs successfully or cancelled the dialog</param>
		private void WriteToFile(ConfigMessagesManipulator configMessageManipulator, out bool result)
		{
			// Sets result to true only after a successful write and to false when the dialog is
			// closed without OK; a write error is logged and rethrown, so it leaves this method,
			// FinalizeWizard and the click handler.
			using (SaveFileDialog sfd = new SaveFileDialog())
			{
				sfd.InitialDirectory = CommonConfig.Instance.ConfigSaveDirectory;
				sfd.Filter = string.Format(CultureInfo.CurrentCulture, Properties.Resources.ConfigurationFiles, ".afg");
				sfd.RestoreDirectory = true;
				sfd.AddExtension = true;
				sfd.Title = Properties.Resources.SaveAllConfigsTitleMsg;

				if (sfd.ShowDialog(this) == DialogResult.OK)
				{
					// The chosen folder is remembered as the start folder for the next save.
					CommonConfig.Instance.ConfigSaveDirectory = Path.GetDirectoryName(sfd.FileName);
					try
					{
						Stream s = null;

						// An existing file is opened with Truncate so that old content longer than
						// the new XML is not left behind; a new file is made with CreateNew.
						if (File.Exists(sfd.FileName))
				        {
				            s = new FileStream(sfd.FileName, FileMode.Truncate, FileAccess.Write);
				        }
				        else
				        {
				            s = new FileStream(sfd.FileName, FileMode.CreateNew, FileAccess.Write);
				        }

				        using (s)
					    {
				            XmlSerializer serializer = new XmlSerializer(typeof (ConfigMessagesManipulator));
				            System.Xml.XmlWriterSettings writerSettings = new System.Xml.XmlWriterSettings();
				            writerSettings.Indent = true;
				            // Entitize writes line breaks inside values as character entities, so
				            // they come back unchanged when the file is read.
				            writerSettings.NewLineHandling = System.Xml.NewLineHandling.Entitize;
				            serializer.Serialize(System.Xml.XmlWriter.Create(s, writerSettings), configMessageManipulator);
				        }
					}
					catch (Exception ex)
					{
						log.Error("While saving all configurations to file.", ex);
						throw;
					}

					result = true;
				}
				else
					result = false;
			}
		}

		private void cancelButton_Click(object sender, EventArgs e)
		{
			// Closing with Cancel leaves ConfigManager untouched, because configurations are
			// stored there only in FinalizeWizard.
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// A user close is refused while the background worker is busy; closes for any other
			// reason go ahead.
			if (e.CloseReason == CloseReason.UserClosing &&
			    BackgroundWorker.IsBusy)
			{
				e.Cancel = true;
			}
		}

		#endregion //Wizard events
	
		/// <summary>
		/// The pages get this form in their constructors and can call this to recompute the Next or
		/// Finish button.
		/// </summary>
		public void UpdateButtons()
		{
			CheckButtonsEnabled();
		}

		/// <summary>
		/// Callers must have full trust under code access security. The base handler runs first, so
		/// normal message handling is unchanged.
		/// </summary>
		[PermissionSet(SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			base.WndProc(ref m);

			// 0x400 is WM_USER, so this is the first application-defined message; on it the form
			// comes to the front and WindowAnimator flashes the window.
			const int HIST_EVENT = 0x400+1;

			switch (m.Msg)
			{
				case HIST_EVENT:
					{
						this.BringToFront();
						WindowAnimator.FlashWindow(Handle, 2);
						break;
					}
			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private System.Windows.Forms.Panel mainPanel;
		private System.Windows.Forms.Label separatorLabel;
		private System.Windows.Forms.Button backButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.CheckBox onStartupCheckBox;
		/// <summary>
		/// Public so code outside the form can run work on it; its handlers lock the buttons, and
		/// FormClosing checks IsBusy.
		/// </summary>
		public System.ComponentModel.BackgroundWorker BackgroundWorker;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label localeLabel;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Designer-generated layout. The banner image set here is replaced in the constructor
		/// according to localeLabel.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WizardForm));
			this.mainPanel = new System.Windows.Forms.Panel();
			this.separatorLabel = new System.Windows.Forms.Label();
			this.backButton = new System.Windows.Forms.Button();
			this.nextButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.onStartupCheckBox = new System.Windows.Forms.CheckBox();
			this.BackgroundWorker = new System.ComponentModel.BackgroundWorker();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.localeLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// mainPanel
			// 
			this.mainPanel.AccessibleDescription = null;
			this.mainPanel.AccessibleName = null;
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BackgroundImage = null;
			this.mainPanel.Font = null;
			this.mainPanel.Name = "mainPanel";
			// 
			// separatorLabel
			// 
			this.separatorLabel.AccessibleDescription = null;
			this.separatorLabel.AccessibleName = null;
			resources.ApplyResources(this.separatorLabel, "separatorLabel");
			this.separatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.separatorLabel.Font = null;
			this.separatorLabel.Name = "separatorLabel";
			// 
			// backButton
			// 
			this.backButton.AccessibleDescription = null;
			this.backButton.AccessibleName = null;
			resources.ApplyResources(this.backButton, "backButton");
			this.backButton.BackgroundImage = null;
			this.backButton.Font = null;
			this.backButton.Name = "backButton";
			this.backButton.UseVisualStyleBackColor = true;
			this.backButton.Click += new System.EventHandler(this.backButton_Click);
			// 
			// nextButton
			// 
			this.nextButton.AccessibleDescription = null;
			this.nextButton.AccessibleName = null;
			resources.ApplyResources(this.nextButton, "nextButton");
			this.nextButton.BackgroundImage = null;
			this.nextButton.Font = null;
			this.nextButton.Name = "nextButton";
			this.nextButton.UseVisualStyleBackColor = true;
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.AccessibleDescription = null;
			this.cancelButton.AccessibleName = null;
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.BackgroundImage = null;
			this.cancelButton.CausesValidation = false;
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Font = null;
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// onStartupCheckBox
			// 
			this.onStartupCheckBox.AccessibleDescription = null;
			this.onStartupCheckBox.AccessibleName = null;
			resources.ApplyResources(this.onStartupCheckBox, "onStartupCheckBox");
			this.onStartupCheckBox.BackgroundImage = null;
			this.onStartupCheckBox.Font = null;
			this.onStartupCheckBox.Name = "onStartupCheckBox";
			this.onStartupCheckBox.UseVisualStyleBackColor = true;
			// 
			// BackgroundWorker
			// 
			this.BackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker_DoWork);
			this.BackgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker_RunWorkerCompleted);
			// 
			// pictureBox1
			// 
			this.pictureBox1.AccessibleDescription = null;
			this.pictureBox1.AccessibleName = null;
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.BackgroundImage = null;
			this.pictureBox1.Font = null;
			this.pictureBox1.Image = Properties.Resources.wizard3;
			this.pictureBox1.ImageLocation = null;
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// localeLabel
			// 
			this.localeLabel.AccessibleDescription = null;
			this.localeLabel.AccessibleName = null;
			resources.ApplyResources(this.localeLabel, "localeLabel");
			this.localeLabel.Font = null;
			this.localeLabel.Name = "localeLabel";
			// 
			// WizardForm
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.localeLabel);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.onStartupCheckBox);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.nextButton);
			this.Controls.Add(this.backButton);
			this.Controls.Add(this.separatorLabel);
			this.Controls.Add(this.mainPanel);
			this.Font = null;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.HelpButton = true;
			this.Icon = null;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "WizardForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardForm_FormClosing);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
