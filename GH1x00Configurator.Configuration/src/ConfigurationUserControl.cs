/*
 * Acts as a tabbed editor for device configuration, with a main page on tab 0 and numbered
 * configuration pages 0–3 on tabs 1–4, so a configuration's tab index is its number plus one.
 * Messages move between these pages and the shared ConfigManager: InitializeGroups pushes stored
 * messages into the selected page and the main page, and GetConfigurationFromGroups pulls page
 * edits back before every send, save, load or tab switch. Reading, sending and resetting run
 * through modal splash forms, and their results are turned into message boxes, with a disconnect
 * on device errors. Geofence check boxes in two singleton controls are kept in step, and the tab
 * strip is owner-drawn to highlight the active configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Globalization;
using Jalterex.Windows.Forms;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.GPS;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Configuration.Panels;
using GH1x00Configurator.Common.GUI.Conn;

namespace GH1x00Configurator.Configuration
{
	public class ConfigurationUserControl : BasePanel
	{
		#region Private Fields

		private const int SMS_RESPONSE_TIMEOUT = 120000;
		/// <summary>
		/// Pause in milliseconds after each SMS in the three-argument SendConfigurationThroughSMS,
		/// so 30000 is 30 seconds per message.
		/// </summary>
		private const int WAIT_BEFORE_SEND_TIMEOUT = 30000;
		private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
		private static readonly Color ActiveConfigButtonColor = Color.Green;

		/// <summary>
		/// Set by every constructor call, so Default returns the most recently created control
		/// rather than only the one it created itself.
		/// </summary>
		private static ConfigurationUserControl instance;

		/// <summary>
		/// Page for the main configuration. The four fields below hold the pages for configurations
		/// 0–3.
		/// </summary>
		private IConfigControlsPanel _mainConfigPanel = null;
		private IConfigControlsPanel _config0Panel = null;
		private IConfigControlsPanel _config1Panel = null;
		private IConfigControlsPanel _config2Panel = null;
		private IConfigControlsPanel _config3Panel = null;
		/// <summary>
		/// True only while ReadConfiguration switches tabs, so that tabControl1_Deselecting does
		/// not copy the outgoing page's old contents into ConfigManager over the data just read
		/// from the device.
		/// </summary>
		private bool _beforeInitializing = false;

		#endregion // end of Private Fields

		#region Designer Fields
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.TabPage tabPage5;
		#endregion // end of Designer Fields

		#region Public Events
		public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;
		public event EventHandler<EventArgs> CurrentConfigurationChanged;
		#endregion // end of Public Events

		#region Constructor
		/// <summary>
		/// The pages must be added to the tabs before InitializeGroups runs, because
		/// _CurrentConfigPanel reads the first child of the selected tab and would fail on an empty
		/// page.
		/// </summary>
		public ConfigurationUserControl()
		{
			instance = this;
			InitializeComponent();

			// Create main config panel
			_mainConfigPanel = new MainControlsPanelUserControl();
			tabControl1.TabPages[0].Controls.Add(_mainConfigPanel as Control);

			// Create config #0 panel
			_config0Panel = new ConfigControlsPanelUserControl(0);
			// Configuration 0's page is not subscribed to the copy-request or active-number
			// events. Only pages 1–3 can request the active configuration or report a new active
			// number.
			tabControl1.TabPages[1].Controls.Add(_config0Panel as Control);

			// Create config #1 panel
			_config1Panel = new ConfigControlsPanelUserControl(1);
			(_config1Panel as ConfigControlsPanelUserControl).ActiveConfigCopyRequested += ConfigurationUserControl_ActiveConfigCopyRequested;
			(_config1Panel as ConfigControlsPanelUserControl).ActiveConfigNumberChanged += ConfigurationUserControl_ActiveConfigNumberChanged;
			tabControl1.TabPages[2].Controls.Add(_config1Panel as Control);

			// Create config #2 panel
			_config2Panel = new ConfigControlsPanelUserControl(2);
			(_config2Panel as ConfigControlsPanelUserControl).ActiveConfigCopyRequested += ConfigurationUserControl_ActiveConfigCopyRequested;
			(_config2Panel as ConfigControlsPanelUserControl).ActiveConfigNumberChanged += ConfigurationUserControl_ActiveConfigNumberChanged;
			tabControl1.TabPages[3].Controls.Add(_config2Panel as Control);

			// Create config #3 panel
			_config3Panel = new ConfigControlsPanelUserControl(3);
			(_config3Panel as ConfigControlsPanelUserControl).ActiveConfigCopyRequested += ConfigurationUserControl_ActiveConfigCopyRequested;
			(_config3Panel as ConfigControlsPanelUserControl).ActiveConfigNumberChanged += ConfigurationUserControl_ActiveConfigNumberChanged;
			tabControl1.TabPages[4].Controls.Add(_config3Panel as Control);

			// Subscribe to geofence check box changed events
			GpsGroupUserControl.Instance.GeofenceEnabledChanged +=
				new EventHandler<GeofenceEnableChangedEventArgs>(GpsInstance_GeofenceEnabledChanged);
			// Both geofence controls report their check box changes here, and each handler mirrors
			// the state into the other control.
			GeoFenceTabsUserControl.Instance.GeofenceEnabledChanged +=
				new EventHandler<GeofenceEnableChangedEventArgs>(GeofencingInstance_GeofenceEnabledChanged);
			
			// Initialize groups from current configuration
			InitializeGroups();

			// Owner drawing for tab control initialization
			tabControl1.DrawMode = TabDrawMode.OwnerDrawFixed;
			// Owner drawing lets tabControl1_DrawItem fill the active configuration's tab in
			// ActiveConfigButtonColor.
			tabControl1.DrawItem += new DrawItemEventHandler(tabControl1_DrawItem);
		}
		#endregion // end of Constructor

		#region Component Designer generated code
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// panel and descriptionLabel are not declared in this class and come from BasePanel. The
		/// tab control's selection events are wired here, and the constructor depends on them.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationUserControl));
			this.panel2 = new System.Windows.Forms.Panel();
			this.tabControl1 = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.panel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tabControl1.SuspendLayout();
			this.SuspendLayout();
			// 
			// panel
			// 
			this.panel.Controls.Add(this.panel2);
			resources.ApplyResources(this.panel, "panel");
			// 
			// descriptionLabel
			// 
			resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
			// 
			// panel2
			// 
			resources.ApplyResources(this.panel2, "panel2");
			this.panel2.BackColor = System.Drawing.SystemColors.ControlLight;
			this.panel2.Controls.Add(this.tabControl1);
			this.panel2.Name = "panel2";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Controls.Add(this.tabPage1);
			this.tabControl1.Controls.Add(this.tabPage2);
			this.tabControl1.Controls.Add(this.tabPage3);
			this.tabControl1.Controls.Add(this.tabPage4);
			this.tabControl1.Controls.Add(this.tabPage5);
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedIndex = 0;
			this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
			this.tabControl1.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Selected);
			this.tabControl1.Deselected += new System.Windows.Forms.TabControlEventHandler(this.tabControl1_Deselected);
			this.tabControl1.Deselecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Deselecting);
			this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// tabPage3
			// 
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// tabPage4
			// 
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// tabPage5
			// 
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// ConfigurationUserControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ConfigurationUserControl";
			this.Controls.SetChildIndex(this.panel, 0);
			this.panel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.tabControl1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion // end of Component Designer generated code

		#region Public Properties
		/// <summary>
		/// Creates a control lazily on first access when none has been constructed yet.
		/// </summary>
		public static ConfigurationUserControl Default
		{
			get
			{
				if (instance == null)
					instance = new ConfigurationUserControl();
				return instance;
			}
		}

		/// <summary>
		/// Gives the controls of the selected tab's page, or null when that tab's first child is
		/// not an IConfigControlsPanel.
		/// </summary>
		public List<IConfigControl> ConfigControls
		{
			get
			{
				if (_CurrentConfigPanel != null)
					return _CurrentConfigPanel.ConfigControls;

				return null;
			}
		}

		/// <summary>
		/// Gives -1 when the selected tab holds no IConfigControlsPanel.
		/// </summary>
		public int ConfigurationGroupIndex
		{
			get
			{
				if (_CurrentConfigPanel != null)
					return _CurrentConfigPanel.ConfigurationGroupIndex;

				return -1;
			}
		}

		#endregion // end of Public Properties

		#region Public Methods
		/// <summary>
		/// Every page builds its menu and controls for the same profile version, taken as text from
		/// ConfigManager's messages, so this must run again if that version changes.
		/// </summary>
		public void BuildConfigControls()
		{
			string profileVersion = ConfigManager.Instance.ConfigMessages.Version.ToString();
			_mainConfigPanel.BuildMenuAndControls(profileVersion);
			_config0Panel.BuildMenuAndControls(profileVersion);
			_config1Panel.BuildMenuAndControls(profileVersion);
			_config2Panel.BuildMenuAndControls(profileVersion);
			_config3Panel.BuildMenuAndControls(profileVersion);
		}

		/// <summary>
		/// Searches only the page on the selected tab, never the other pages.
		/// </summary>
		public Control GetConfigControl(Type type)
		{
			if (_CurrentConfigPanel != null)
				return _CurrentConfigPanel.GetConfigControl(type);

			return null;
		}

		#region Reading configuration
		/// <summary>
		/// Reads through SplashRecvForm and returns true only when there was no error and the PIN
		/// status is Ready. Only the parts the form returned as non-null replace ConfigManager's
		/// copies, so missing parts keep their previous values. On an error the connection is
		/// dropped. On a non-Ready PIN status a status-specific message is shown and the connection
		/// stays open.
		/// </summary>
		public bool ReadConfiguration()
		{
			using (SplashRecvForm splashForm = new SplashRecvForm())
			{
				splashForm.ShowDialog(this);

				if (splashForm.Result.Error == null &&
					splashForm.Result.GHStatus.GHPinStatus == GHPinStatus.Ready)
				{
					if (splashForm.Result.DefaultMain != null)
					{
						ConfigManager.Instance.DefaultMainConfiguration = splashForm.Result.DefaultMain;
					}
					if (splashForm.Result.Main != null)
					{
						ConfigManager.Instance.MainConfiguration = splashForm.Result.Main;
					}
					if (splashForm.Result.Config0 != null)
					{
						ConfigManager.Instance.SetConfiguration(0, splashForm.Result.Config0);
					}
					if (splashForm.Result.Config1 != null)
					{
						ConfigManager.Instance.SetConfiguration(1, splashForm.Result.Config1);
					}
					if (splashForm.Result.Config2 != null)
					{
						ConfigManager.Instance.SetConfiguration(2, splashForm.Result.Config2);
					}
					if (splashForm.Result.Config3 != null)
					{
						ConfigManager.Instance.SetConfiguration(3, splashForm.Result.Config3);
					}

					// Check tab page in FullUserControl
					// If current tab is differant, selected index changes and calls InitializeControls
					// else Initialize configurations
					this._beforeInitializing = true;
					// Converts the active configuration number to its tab index, for example
					// active configuration 2 gives tab 3. Changing the tab makes
					// tabControl1_SelectedIndexChanged reload the pages, so InitializeGroups is
					// called directly only when the tab is already correct.
					int configNum = ConfigManager.Instance.ActiveConfigurationNum + 1;
					if (tabControl1.SelectedIndex != configNum)
					{
						tabControl1.SelectedIndex = configNum;
					}
					else
					{
						InitializeGroups();
					}
					this._beforeInitializing = false;

					return true;
				}
				else if (splashForm.Result.Error != null)
				{
					// Fully qualified to name the GPS namespace's exception rather than
					// System.NotSupportedException.
					if (splashForm.Result.Error is GH1x00Configurator.GPS.NotSupportedException)
					{
						RtlAwareMessageBox.Show(
							this,
							Properties.Resources.NotCompatibleMsg,
							string.Empty,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else
					{
						RtlAwareMessageBox.Show(
							this,
							Properties.Resources.DeviceNotFoundDetails,
							Properties.Resources.DeviceNotFoundTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}

					ConnHandler.TrackerConnHandler.Disconnect();
				}
				else
				{
					// The resource key is built from the numeric PIN status, for example status 2
					// gives "ConfigReadErrorOnGHStatus_2". The found text gets a newline as its
					// {0} argument.
					string rmsString = string.Format("ConfigReadErrorOnGHStatus_{0}", (int)splashForm.Result.GHStatus.GHPinStatus);
					RtlAwareMessageBox.Show(
						this,
						string.Format(Properties.Resources.ResourceManager.GetString(rmsString), Environment.NewLine),
						Properties.Resources.ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				return false;
			}
		}
		#endregion // end of Reading configuration

		#region Sending configuration
		/// <summary>
		/// Gets number of SMS which will be sent.
		/// </summary>
		public int GetConfigurationSMSCount(ConfigMessages messages)
		{
			var smsList = messages.ToSmsList();
			return smsList.Count;
		}

		/// <summary>
		/// Sends to the current profile's phone and throws when there is no profile or its phone is
		/// empty. Reference numbers are stored in the same order as the SMS list, and
		/// SendConfigurationViaSMS counts each -1 among them as a failed message.
		/// </summary>
		private int[] SendConfigurationThroughSMS(ConfigMessages messages)
		{
			if (ConfigManager.Instance.CurrentProfile == null)
				throw new Exception("Current profile is not specified.");
			if (string.IsNullOrEmpty(ConfigManager.Instance.CurrentProfile.Phone))
				throw new Exception("Phone number in current profile is not specified.");

			var list = messages.ToSmsList();
			int[] refNumber = new int[list.Count];

			int index = 0;
			foreach (var sms in list)
			{
				refNumber[index] = SMS.Default.SendSMS(
					ConfigManager.Instance.CurrentProfile.Phone, sms);

				log.InfoFormat("SendConfigurationThroughSMS() message={0}, RefNumber={1}", sms, refNumber[index]);
				index++;
			}

			return refNumber;
		}

		/// <summary>
		/// Same loop as the profile-based overload, but with a caller-supplied number and no checks
		/// on it.
		/// </summary>
		private int[] SendConfigurationThroughSMS(ConfigMessages messages, string phoneNumber)
		{
			var list = messages.ToSmsList();
			int[] refNumber = new int[list.Count];

			int index = 0;
			foreach (var sms in list)
			{
				refNumber[index] = SMS.Default.SendSMS(
					phoneNumber, sms);

				log.InfoFormat("SendConfigurationThroughSMS() message={0}, RefNumber={1}", sms, refNumber[index]);
				index++;
			}

			return refNumber;
		}

		/// <summary>
		/// Blocks the calling thread for WAIT_BEFORE_SEND_TIMEOUT after every SMS, the last one
		/// included. Three messages therefore take at least 90 seconds, so this should not run on
		/// the UI thread.
		/// </summary>
		public int[] SendConfigurationThroughSMS(
			ConfigMessages messages, string phoneNumber,
			AutoResetEvent responeEvent)
		{
			var list = messages.ToSmsList();
			int[] refNumber = new int[list.Count];

			// Initialize values
			for (int i = 0; i < refNumber.Length; i++)
				refNumber[i] = -1;

			int index = 0;
			foreach (var sms in list)
			{
				refNumber[index] = SMS.Default.SendSMS(
					phoneNumber, sms);

				log.InfoFormat("SendConfigurationThroughSMS() message={0}, RefNumber={1}", sms, refNumber[index]);
				index++;

				// Sleep before send next SMS
				Thread.Sleep(WAIT_BEFORE_SEND_TIMEOUT);
			}

			return refNumber;
		}

		/// <summary>
		/// Returns the remainder reported by Converter.SeptetsFromString and discards the septet
		/// list itself.
		/// </summary>
		private int GetSeptetsCount(string source)
		{
			int remainder = 0;
			List<int> septets = Converter.SeptetsFromString(source, out remainder);
			return remainder;
		}

		/// <summary>
		/// Copies the selected page and the main page into ConfigManager first, then sends the
		/// given message sets. Results are checked in a fixed order: device error (message and
		/// disconnect), then non-Ready PIN status (status-specific message), then partial failure
		/// (detailed box with total, OK and error counts). A full success shows nothing.
		/// </summary>
		public void SendConfiguration(ConfigMessages mainMessages,
			ConfigMessages activeConfigMessages)
		{
			GetConfigurationFromGroups();

			using (SplashSendForm splashForm = new SplashSendForm(mainMessages, activeConfigMessages))
			{
				splashForm.ShowDialog(this);

				if (splashForm.Error != null)
				{
					RtlAwareMessageBox.Show(
						this,
						Properties.Resources.DeviceNotFoundDetails,
						Properties.Resources.DeviceNotFoundTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					ConnHandler.TrackerConnHandler.Disconnect();
				}
				else if (splashForm.GHStatus.GHPinStatus != GHPinStatus.Ready)
				{
					string rmsString = string.Format("ConfigSendErrorOnGHStatus_{0}", (int)splashForm.GHStatus.GHPinStatus);
					RtlAwareMessageBox.Show(
						this, 
						string.Format(Properties.Resources.ResourceManager.GetString(rmsString), Environment.NewLine),
						Properties.Resources.ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else if (!splashForm.SendWasSuccessfull)
				{
					DetailedMessageBox.Show(this, 
						string.Format(Properties.Resources.ErrorsWhileSentFormat,
						string.Empty,
						splashForm.TotalCount,
						splashForm.SentWithOk,
						splashForm.SentWithError),
						splashForm.DetailedErrorSummary,
						Properties.Resources.WarningTitle,
						DetailedMessageBoxButtons.OK,
						DetailedMessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Same result handling as SendConfiguration, but it does not call
		/// GetConfigurationFromGroups, so edits still held only in the pages are not sent.
		/// </summary>
		public void SendConfiguration2(ConfigMessages mainMessages,
			ConfigMessages activeConfigMessages)
		{
			using (SplashSendForm splashForm = new SplashSendForm(mainMessages, activeConfigMessages))
			{
				splashForm.ShowDialog(this);

				if (splashForm.Error != null)
				{
					RtlAwareMessageBox.Show(
						this,
						Properties.Resources.DeviceNotFoundDetails,
						Properties.Resources.DeviceNotFoundTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					ConnHandler.TrackerConnHandler.Disconnect();
				}
				else if (splashForm.GHStatus.GHPinStatus != GHPinStatus.Ready)
				{
					string rmsString = string.Format("ConfigSendErrorOnGHStatus_{0}", (int)splashForm.GHStatus.GHPinStatus);
					RtlAwareMessageBox.Show(
						this,
						string.Format(Properties.Resources.ResourceManager.GetString(rmsString), Environment.NewLine),
						Properties.Resources.ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else if (!splashForm.SendWasSuccessfull)
				{
					DetailedMessageBox.Show(this,
						string.Format(Properties.Resources.ErrorsWhileSentFormat,
						string.Empty,
						splashForm.TotalCount,
						splashForm.SentWithOk,
						splashForm.SentWithError),
						splashForm.DetailedErrorSummary,
						Properties.Resources.WarningTitle,
						DetailedMessageBoxButtons.OK,
						DetailedMessageBoxIcon.Warning);
				}
			}
		}

		/// <summary>
		/// Sends the whole main configuration and configurations 1–3, while configuration 0 is not
		/// part of this send. When the main configuration has changed SF messages, a No answer
		/// cancels the entire send.
		/// </summary>
		public void SendConfigurations()
		{
			GetConfigurationFromGroups();

			// Check for modified SMS protocol
			ConfigMessages forCheck = ConfigManager.Instance.MainConfiguration.ChangedMessages;
			ConfigMessages modifiedSMSProtocol = forCheck.FindByType(ConfigMessageType.SF);

			// Ask user
			if (modifiedSMSProtocol.Count > 0)
			{
				string message = string.Format(CultureInfo.InvariantCulture,
				Properties.Resources.SMSProtocolModifiedQ, Environment.NewLine);

				if (RtlAwareMessageBox.Show(
					this, message,
					Properties.Resources.SMSProtocolSaveChanges, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
					== DialogResult.No)
				{
					return;
				}
			}

			// Try to send
			SplashSendForm splashForm = new SplashSendForm(
				ConfigManager.Instance.MainConfiguration,
				ConfigManager.Instance.GetConfiguration(1),
				ConfigManager.Instance.GetConfiguration(2),
				ConfigManager.Instance.GetConfiguration(3));

			// The form is disposed in finally, because this form is not created in a using block.
			try
			{
				splashForm.ShowDialog(this);

				if (splashForm.Error != null)
				{
					RtlAwareMessageBox.Show(
						this,
						Properties.Resources.DeviceNotFoundDetails,
						Properties.Resources.DeviceNotFoundTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);

					ConnHandler.TrackerConnHandler.Disconnect();
				}
				else if (splashForm.GHStatus.GHPinStatus != GHPinStatus.Ready)
				{
					string rmsString = string.Format("ConfigSendErrorOnGHStatus_{0}", (int)splashForm.GHStatus.GHPinStatus);
					RtlAwareMessageBox.Show(
						this, 
						string.Format(Properties.Resources.ResourceManager.GetString(rmsString), Environment.NewLine),
						Properties.Resources.ErrorTitle,
						MessageBoxButtons.OK,
						MessageBoxIcon.Error);
				}
				else if (!splashForm.SendWasSuccessfull)
				{
					DetailedMessageBox.Show(this, 
						string.Format(Properties.Resources.ErrorsWhileSentFormat,
					string.Empty,
					splashForm.TotalCount,
					splashForm.SentWithOk,
					splashForm.SentWithError),
						splashForm.DetailedErrorSummary,
						Properties.Resources.WarningTitle,
						DetailedMessageBoxButtons.OK,
						DetailedMessageBoxIcon.Warning);
				}
			}
			finally
			{
				if (splashForm != null) splashForm.Dispose();
			}
		}

		/// <summary>
		/// Announces the SMS count, sends through the profile phone, reports how many reference
		/// numbers were not -1, and rethrows any failure after showing its message.
		/// </summary>
		[Obsolete]
		private void SendConfigurationViaSMS(ConfigMessages diffMessages)
		{
			try
			{
				RtlAwareMessageBox.Show(
					this, 
					string.Format(Properties.Resources.ConfigSMSCountInfo,
					GetConfigurationSMSCount(diffMessages)),
					"info",
					MessageBoxButtons.OK, 
					MessageBoxIcon.Information);

				// Send configuration
				int[] refNumbers = SendConfigurationThroughSMS(diffMessages);

				// Check for unsuccessfull send
				int errorCount = Array.FindAll(refNumbers, 
					refNumber => refNumber == -1).Length;

				// Show result message box
				RtlAwareMessageBox.Show(
					this, 
					string.Format(Properties.Resources.ConfigSMSSendingResult,
					refNumbers.Length - errorCount, refNumbers.Length),
					errorCount == 0 ? "info" : "warning",
					MessageBoxButtons.OK, 
					errorCount == 0 ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
			}
			catch (Exception ex)
			{
				RtlAwareMessageBox.Show(
					this,
					"Failed to send configuration. " + ex.Message,
					Properties.Resources.ErrorTitle,
					MessageBoxButtons.OK, 
					MessageBoxIcon.Error);
				throw ex;
			}
		}

		/// <summary>
		/// Sends only changed messages of the main configuration and configurations 1–3. When SF
		/// messages changed, a No answer does not cancel the send. It clears those messages'
		/// Changed flags so they are left out of it. The change flags of all five pages are cleared
		/// only when the send fully succeeds.
		/// </summary>
		public void SendChanges()
		{
			GetConfigurationFromGroups();

			// Check for modified SMS protocol
			ConfigMessages forCheck = ConfigManager.Instance.MainConfiguration.ChangedMessages;
			ConfigMessages modifiedSMSProtocol = forCheck.FindByType(ConfigMessageType.SF);

			// Ask user
			if (modifiedSMSProtocol.Count > 0)
			{
				string message = string.Format(CultureInfo.InvariantCulture,
				Properties.Resources.SMSProtocolModifiedQ, Environment.NewLine);

				if (RtlAwareMessageBox.Show(
					this, message,
					Properties.Resources.SMSProtocolSaveChanges, 
					MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
					== DialogResult.No)
				{
					// Unflagging these messages makes HasChanges and ChangedMessages below ignore
					// them, for this send.
					for (int i = 0; i < modifiedSMSProtocol.Count; i++)
						modifiedSMSProtocol[i].Changed = false;
				}
			}

			// Check if configuration has been changed
			bool hasChanges =
				ConfigManager.Instance.MainConfiguration.HasChanges ||
				ConfigManager.Instance.GetConfiguration(1).HasChanges ||
				ConfigManager.Instance.GetConfiguration(2).HasChanges ||
				ConfigManager.Instance.GetConfiguration(3).HasChanges;

			// If configuration has been changed then
			// Send changes
			if (hasChanges)
			{
				SplashSendForm splashForm = new SplashSendForm(
				ConfigManager.Instance.MainConfiguration.ChangedMessages,
				ConfigManager.Instance.GetConfiguration(1).ChangedMessages,
				ConfigManager.Instance.GetConfiguration(2).ChangedMessages,
				ConfigManager.Instance.GetConfiguration(3).ChangedMessages);

				try
				{
					splashForm.ShowDialog(this);

					if (splashForm.Error != null)
					{
						RtlAwareMessageBox.Show(
							this,
							Properties.Resources.DeviceNotFoundDetails,
							Properties.Resources.DeviceNotFoundTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						ConnHandler.TrackerConnHandler.Disconnect();
					}
					else if (splashForm.GHStatus.GHPinStatus != GHPinStatus.Ready)
					{
						string rmsString = string.Format("ConfigSendErrorOnGHStatus_{0}", (int)splashForm.GHStatus.GHPinStatus);
						RtlAwareMessageBox.Show(
							this, 
							string.Format(Properties.Resources.ResourceManager.GetString(rmsString), Environment.NewLine),
							Properties.Resources.ErrorTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);
					}
					else if (!splashForm.SendWasSuccessfull)
					{
						DetailedMessageBox.Show(this, 
							string.Format(Properties.Resources.ErrorsWhileSentFormat,
					string.Empty,
					splashForm.TotalCount,
					splashForm.SentWithOk,
					splashForm.SentWithError),
							splashForm.DetailedErrorSummary,
							Properties.Resources.WarningTitle,
							DetailedMessageBoxButtons.OK,
							DetailedMessageBoxIcon.Warning);
					}
					else
					{
						ClearChanges();
					}
					
				}
				finally
				{
					if (splashForm != null) splashForm.Dispose();
				}
			}
			else
			{
				RtlAwareMessageBox.Show(
					this,
					Properties.Resources.NoChangesDetails,
					Properties.Resources.NoChangesTitle,
					MessageBoxButtons.OK,
					MessageBoxIcon.Information);

				// forCheck was taken before the SF question, so this flags its messages as changed
				// again, including any SF messages a No answer just unflagged, when nothing is
				// sent.
				for (int i = 0; i < forCheck.Count; i++)
					forCheck[i].Changed = true;
			}
		}

		/// <summary>
		/// Returns true when the device needs neither PIN nor PUK. Otherwise it returns the result
		/// of SetPin or SetPuk. A cancelled dialog or an empty entry gives false without contacting
		/// the device.
		/// </summary>
		private bool CheckPinPukStatus()
		{
			bool success = false;
			GHStatus gStatus = GpsSerialPort.Instance.GetGHStatus();

			switch (gStatus.GHPinStatus)
			{
				case GHPinStatus.WaitingForPin:
					string rStatus = string.Empty;
					// The dialog is given the remaining retry count that the device reported.
					using (EnterGHPinForm form = new EnterGHPinForm(gStatus.LeftRetryCount))
					{
						if (form.ShowDialog(base.Parent) == DialogResult.OK)
						{
							rStatus = form.Pin;
						}
					}
					if (!string.IsNullOrEmpty(rStatus))
					{
						success = GpsSerialPort.Instance.SetPin(rStatus);
					}
					break;

				case GHPinStatus.WaitingForPuk:
					string puk = string.Empty;
					using (EnterGHPukForm form = new EnterGHPukForm())
					{
						if (form.ShowDialog(base.Parent) == DialogResult.OK)
						{
							puk = form.Puk;
						}
					}
					if (!string.IsNullOrEmpty(puk))
					{
						success = GpsSerialPort.Instance.SetPuk(puk);
					}
					break;

				default:
					success = true;
					break;
			}

			return success;
		}

		/// <summary>
		/// Returns at once without a connection. The reset runs only when the user confirmed and
		/// CheckPinPukStatus succeeded, with parentForm as the splash owner. After the reset, the
		/// configuration is read again if the connection survived, so the pages show the device's
		/// new values.
		/// </summary>
		public void ResetConfigurations(Form parentForm)
		{

			if (!GpsSerialPort.Instance.IsConnected) return;

			DialogResult result = RtlAwareMessageBox.Show(
				this, Properties.Resources.ConfirmResetConfigurationMsg,
				Properties.Resources.ConfirmMsg, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			bool PinAvailable = CheckPinPukStatus();

			if (!PinAvailable)
				MessageBox.Show(string.Format(Properties.Resources.ConfigSendErrorOnGHStatus_2, ""));

			if (result == DialogResult.Yes && PinAvailable)
			{
				using (SplashResetForm splashForm = new SplashResetForm())
				{
					splashForm.ShowDialog(parentForm);

					if (splashForm.Error != null)
					{
						RtlAwareMessageBox.Show(
							this,
							Properties.Resources.DeviceNotFoundDetails,
							Properties.Resources.DeviceNotFoundTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						ConnHandler.TrackerConnHandler.Disconnect();
					}
				}
				if (GpsSerialPort.Instance.IsConnected)
				{
				ReadConfiguration();
				}
			}
		}

		/// <summary>
		/// Same flow as the overload taking a form, but without the PIN/PUK check, and with this
		/// control as the splash owner.
		/// </summary>
		public void ResetConfigurations()
		{

			if (!GpsSerialPort.Instance.IsConnected) return;

			DialogResult result = RtlAwareMessageBox.Show(
				this, Properties.Resources.ConfirmResetConfigurationMsg,
				Properties.Resources.ConfirmMsg, MessageBoxButtons.YesNo,
				MessageBoxIcon.Question);

			if (result == DialogResult.Yes)
			{
				using (SplashResetForm splashForm = new SplashResetForm())
				{
					splashForm.ShowDialog(this);

					if (splashForm.Error != null)
					{
						RtlAwareMessageBox.Show(
							this,
							Properties.Resources.DeviceNotFoundDetails,
							Properties.Resources.DeviceNotFoundTitle,
							MessageBoxButtons.OK,
							MessageBoxIcon.Error);

						ConnHandler.TrackerConnHandler.Disconnect();
					}
				}
				if (GpsSerialPort.Instance.IsConnected)
				{
				ReadConfiguration();
				}
			}
		}

		#endregion // end of Sending configuration

		#region Loading/Saving configuration
		/// <summary>
		/// Copies page edits into ConfigManager before loading the .afg file, and remembers the
		/// chosen folder even if loading fails. A ConfigMessageException is shown to the user. Any
		/// other exception is logged and rethrown. The load result is only logged.
		/// </summary>
		public void LoadAllConfigurations()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = false;
				dialog.InitialDirectory = CommonConfig.Instance.ConfigLoadDirectory;

				dialog.Filter = _ConfigAllFileFilter;
				dialog.Title = Properties.Resources.LoadAllConfigsTitleMsg;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommonConfig.Instance.ConfigLoadDirectory = Path.GetDirectoryName(dialog.FileName);
					try
					{
						GetConfigurationFromGroups();
						bool loadResult = ConfigManager.Instance.LoadConfigurationsFromFile(dialog.FileName);
						log.DebugFormat("LoadAllConfigurations() result = {0}", loadResult);

						// Load from active configuration specified by LoadConfigurationsFromFile
						// not from selected configuration.
						ConfigControlsPanelUserControl.activeConfigCopy = true;
						// Reloads only the selected page and the main page. The other pages are
						// refreshed when their tab is selected.
						InitializeGroups();
					}
					catch (Exception ex)
					{
						log.Error("While loading configurations file.", ex);

						if (ex is ConfigMessageException)
						{
							RtlAwareMessageBox.Show(
								this, ex.Message, "",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							throw;
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves every configuration to an .afg file together with the GEOZONE list built below.
		/// Page edits are copied into ConfigManager first, and any failure is logged and rethrown.
		/// </summary>
		public void SaveAllConfigurations()
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.AddExtension = true;
				dialog.DefaultExt = ".afg";
				dialog.InitialDirectory = CommonConfig.Instance.ConfigSaveDirectory;

				dialog.Filter = _ConfigAllFileFilter;
				dialog.RestoreDirectory = true;
				dialog.Title = Properties.Resources.SaveAllConfigsTitleMsg;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommonConfig.Instance.ConfigSaveDirectory = Path.GetDirectoryName(dialog.FileName);
					try
					{
						GetConfigurationFromGroups();
						// The zones drawn on the map are the text of the active GEO message (first parameter
						// 0); the file keeps them as its GEOZONES, from which loading rebuilds that message.
						ConfigMessages geoZones = new ConfigMessages();
						ConfigMessage geo = ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.GeoFence);
						// Zones are kept only when the message has at least two parameters, the
						// first reads as false and the second is non-empty. Otherwise an empty
						// geoZones list is saved.
						if (geo != null && geo.Parameters.Count > 1 && !geo.Parameters[0].ToBool && geo.Parameters[1].Value.Length > 0)
							geoZones.Add(ConfigMessageBuilder.Create(ConfigMessageType.GEOZONE, "GEOZONE", geo.Parameters[1].Value));
						ConfigManager.Instance.SaveConfigurationsToFile(dialog.FileName, geoZones);
					}
					catch (Exception ex)
					{
						log.Error("While saving all configurations to file.", ex);
						throw;
					}
				}
			}
		}

		/// <summary>
		/// Loads a .tfg file into the configuration of the selected tab. On the main tab the number
		/// passed is -1.
		/// </summary>
		public void LoadConfiguration()
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Multiselect = false;
				dialog.InitialDirectory = CommonConfig.Instance.ConfigLoadDirectory;

				dialog.Filter = _ConfigFileFilter;
				dialog.Title = Properties.Resources.LoadConfigTitleMsg;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommonConfig.Instance.ConfigLoadDirectory = Path.GetDirectoryName(dialog.FileName);
					try
					{
						GetConfigurationFromGroups();
						bool loadResult = ConfigManager.Instance.LoadConfigurationFromFile(
							_CurrentConfigurationNum, dialog.FileName);

						InitializeGroups();
					}
					catch (Exception ex)
					{
						log.Error("While loading configuration file.", ex);

						if (ex is ConfigMessageException)
						{
							RtlAwareMessageBox.Show(
								this, ex.Message, "",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
						else
						{
							throw;
						}
					}
				}
			}
		}

		/// <summary>
		/// Saves the selected tab's configuration, which is -1 on the main tab.
		/// </summary>
		public void SaveConfiguration()
		{
			SaveConfiguration(_CurrentConfigurationNum);
		}

		/// <summary>
		/// Edits are copied from the pages before saving, so the file matches what the user sees.
		/// </summary>
		public void SaveConfiguration(int num)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.AddExtension = true;
				dialog.DefaultExt = ".tfg";
				dialog.InitialDirectory = CommonConfig.Instance.ConfigSaveDirectory;

				dialog.Filter = _ConfigFileFilter;
				dialog.RestoreDirectory = true;
				dialog.Title = Properties.Resources.SaveConfigTitleMsg;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					CommonConfig.Instance.ConfigSaveDirectory = Path.GetDirectoryName(dialog.FileName);
					try
					{
						GetConfigurationFromGroups();
						ConfigManager.Instance.SaveConfigurationToFile(num, dialog.FileName);
					}
					catch (Exception ex)
					{
						log.Error("While saving configuration to file.", ex);
						throw;
					}
				}
			}
		}
		#endregion // Loading/Saving configuration
		#endregion // end of Public Methods

		#region Private Methods

		#region Configuration files
		/// <summary>
		/// Both filters format the ConfigurationFiles resource with their extension, ".tfg" for one
		/// configuration and ".afg" for all.
		/// </summary>
		public static string _ConfigFileFilter
		{
			get
			{
				string filter = String.Format(CultureInfo.CurrentCulture,
					Properties.Resources.ConfigurationFiles, ".tfg");
				return filter;
			}
		}

		public static string _ConfigAllFileFilter
		{
			get
			{
				string filter = String.Format(CultureInfo.CurrentCulture,
					Properties.Resources.ConfigurationFiles, ".afg");
				return filter;
			}
		}
		#endregion // end of Configuration files

		/// <summary>
		/// Reassigns each caption of the tabs for configurations 1–3 to its own current value. It
		/// is called after every change of pages or of the active number.
		/// </summary>
		public void CheckActiveConfig()
		{
			tabPage3.Text = tabPage3.Text;
			tabPage4.Text = tabPage4.Text;
			tabPage5.Text = tabPage5.Text;
		}

		/// <summary>
		/// Acts only on the pages for configurations 1–3, since configuration 0 has number 0 and
		/// the main tab has -1. Disabling geofencing in the GPS group makes the geofence tabs
		/// read-only, and EnableGeofence is written only when it differs.
		/// </summary>
		void GpsInstance_GeofenceEnabledChanged(object sender, GeofenceEnableChangedEventArgs e)
		{
			if (_CurrentConfigurationNum > 0)
			{
				GeoFenceTabsUserControl.Instance.ReadOnly = !e.Enabled;

				if (GeoFenceTabsUserControl.Instance.EnableGeofence != e.Enabled)
				{
					GeoFenceTabsUserControl.Instance.EnableGeofence = e.Enabled;
				}

				GeoFenceTabsUserControl.Instance.AllowControlGeofencingAccess = true;
			}
		}

		/// <summary>
		/// The GPS group's check box always follows this control, even on configuration 0 and the
		/// main tab. The read-only and enable changes below apply only to configurations 1–3.
		/// </summary>
		void GeofencingInstance_GeofenceEnabledChanged(object sender, GeofenceEnableChangedEventArgs e)
		{
			// Prevent GpsGroupUserControl to check GeofenceEnabled checkbox
			if (GpsGroupUserControl.Instance.GeofencingEnabled != e.Enabled)
			{
				GpsGroupUserControl.Instance.GeofencingEnabled = e.Enabled;
			}

			// Disables all geofence settings (this panel)
			// if this is specific configuration [1-3]
			if (_CurrentConfigurationNum > 0)
			{
				GeoFenceTabsUserControl.Instance.ReadOnly = !e.Enabled;

                if (GeoFenceTabsUserControl.Instance.EnableGeofence != e.Enabled)
                {
                    GeoFenceTabsUserControl.Instance.EnableGeofence = e.Enabled;
                }

				GeoFenceTabsUserControl.Instance.AllowControlGeofencingAccess = true;
			}
		}

		/// <summary>
		/// Fills the requesting page with ConfigManager's active configuration rather than its own
		/// number's messages. The sender must be a ConfigControlsPanelUserControl, otherwise the
		/// cast throws.
		/// </summary>
		void ConfigurationUserControl_ActiveConfigCopyRequested(object sender, ActiveConfigCopyRequestedEventArgs e)
		{
			log.DebugFormat("ConfigControl Nr. {0} requested active configuration", e.RequestingControlNumber);

			ConfigControlsPanelUserControl requestingControl = (ConfigControlsPanelUserControl)sender;

			ConfigMessages activeConfiguration =
				ConfigManager.Instance.GetConfiguration(
					ConfigManager.Instance.ActiveConfigurationNum);

			requestingControl.InitializeGroups(activeConfiguration);

			// Refresh selected
			requestingControl.Refresh();
		}

		/// <summary>
		/// Exactly one of pages 1–3, the sender, is marked as holding the active configuration. The
		/// number stored in MainConfigUserControl is what tabControl1_DrawItem reads to pick the
		/// green tab.
		/// </summary>
		void ConfigurationUserControl_ActiveConfigNumberChanged(object sender, ActiveConfigNumberChangedEventArgs e)
		{
			(_config1Panel as ConfigControlsPanelUserControl)
				.HasActiveConfiguration = object.ReferenceEquals(sender, _config1Panel);
			(_config2Panel as ConfigControlsPanelUserControl)
				.HasActiveConfiguration = object.ReferenceEquals(sender, _config2Panel);
			(_config3Panel as ConfigControlsPanelUserControl)
				.HasActiveConfiguration = object.ReferenceEquals(sender, _config3Panel);

			MainConfigUserControl.Instance.ActiveConfigNumber = e.Number;

			CheckActiveConfig();
		}
		#endregion // end of Private Methods

		#region InitializeGroups/GetConfiguration

		/// <summary>
		/// Initializes groups with corresponding messages.
		/// </summary>
		public void InitializeGroups()
		{
			// Numbered pages are refreshed from their stored configuration. The main page is
			// refreshed every time, whichever tab is selected.
			if (_CurrentConfigurationNum != -1)
			{
				ConfigMessages messages =
					ConfigManager.Instance.GetConfiguration(
					_CurrentConfigurationNum);
				_CurrentConfigPanel.InitializeGroups(messages);
			}

			_mainConfigPanel.InitializeGroups(ConfigManager.Instance.MainConfiguration);

			CheckActiveConfig();
		}

		/// <summary>
		/// Refreshes configurations 1–3 and the main page regardless of the selected tab.
		/// Configuration 0's page is not refreshed here.
		/// </summary>
		public void InitializeAllGroups()
		{
			_config1Panel.InitializeGroups(ConfigManager.Instance.GetConfiguration(1));
			_config2Panel.InitializeGroups(ConfigManager.Instance.GetConfiguration(2));
			_config3Panel.InitializeGroups(ConfigManager.Instance.GetConfiguration(3));
			_mainConfigPanel.InitializeGroups(ConfigManager.Instance.MainConfiguration);

			CheckActiveConfig();
		}

		/// <summary>
		/// Sets corresponding messages with data from all groups.
		/// </summary>
		public void GetConfigurationFromGroups()
		{
			// Only the selected page is read here. Edits on other pages were already stored by
			// tabControl1_Deselecting when the user left them.
			if (_CurrentConfigurationNum != -1)
			{
				ConfigMessages messages = WithUnshownSections(
					_CurrentConfigPanel.GetConfigurationFromGroups(), _CurrentConfigurationNum);
				ConfigManager.Instance.SetConfiguration(
					_CurrentConfigurationNum, messages);
			}

			ConfigManager.Instance.MainConfiguration =
				_mainConfigPanel.GetConfigurationFromGroups();
		}

		/// <summary>
		/// Reads configurations 1–3 and the main page regardless of the selected tab. Configuration
		/// 0 is not read.
		/// </summary>
		public void GetAllConfigurationFromGroups()
		{
			ConfigMessages messages1 = WithUnshownSections(_config1Panel.GetConfigurationFromGroups(), 1);
			ConfigMessages messages2 = WithUnshownSections(_config2Panel.GetConfigurationFromGroups(), 2);
			ConfigMessages messages3 = WithUnshownSections(_config3Panel.GetConfigurationFromGroups(), 3);

			ConfigManager.Instance.SetConfiguration(1, messages1);
			ConfigManager.Instance.SetConfiguration(2, messages2);
			ConfigManager.Instance.SetConfiguration(3, messages3);

			ConfigManager.Instance.MainConfiguration =
				_mainConfigPanel.GetConfigurationFromGroups();
		}

		/// <summary>
		/// No page shows some sections (the zones: the text of GEO, RFZONE; NTFY, PTS, ABAT): the
		/// sections of configuration num of a type the pages do not return stay with the profile.
		/// </summary>
		private static ConfigMessages WithUnshownSections(ConfigMessages messages, int num)
		{
			// The stored configuration is read before callers overwrite it with SetConfiguration,
			// and that order matters. Example: stored types GEO, NTFY, PTS and page types GEO only
			// give GEO from the page plus the stored NTFY and PTS. The page's messages object
			// itself is extended and returned.
			var kept = new ConfigMessages();
			foreach (ConfigMessage held in ConfigManager.Instance.GetConfiguration(num))
				if (messages.FindFirstByType(held.Type) == null)
					kept.Add(held);
			messages.Add(kept);
			return messages;
		}

		/// <summary>
		/// Clears all messages changes.
		/// </summary>
		public void ClearChanges()
		{
			// Clears change tracking on all five pages, configuration 0 included.
			_mainConfigPanel.ClearChanges();
			_config0Panel.ClearChanges();
			_config1Panel.ClearChanges();
			_config2Panel.ClearChanges();
			_config3Panel.ClearChanges();
		}
		#endregion // end of InitializeGroups/GetConfiguration

		#region Event Handlers
		/// <summary>
		/// Each button handler forwards to the public method for the same action.
		/// </summary>
		private void readSettingsButton_Click(object sender, EventArgs e)
		{
			ReadConfiguration();
		}

		private void sendAllButton_Click(object sender, EventArgs e)
		{
			SendConfigurations();
		}

		private void sendChangesButton_Click(object sender, EventArgs e)
		{
			SendChanges();
		}

		private void loadButton_Click(object sender, EventArgs e)
		{
			LoadConfiguration();
		}

		private void saveButton_Click(object sender, EventArgs e)
		{
			SaveConfiguration();
		}

		private void resetButton_Click(object sender, EventArgs e)
		{
			ResetConfigurations();
		}

		/// <summary>
		/// Raises ConfigControlChanged only when it has subscribers.
		/// configContainer_ConfigControlChanged relays a container's event through here.
		/// </summary>
		protected virtual void OnConfigControlChanged(IConfigControl configControl)
		{
			if (this.ConfigControlChanged != null)
			{
				this.ConfigControlChanged(
					this, new ConfigControlChangedEventArgs(configControl));
			}
		}

		protected virtual void OnCurrentConfigurationChanged()
		{
			if (this.CurrentConfigurationChanged != null)
			{
				this.CurrentConfigurationChanged(this, EventArgs.Empty);
			}
		}

		void configContainer_ConfigControlChanged(object sender, ConfigControlChangedEventArgs e)
		{
			OnConfigControlChanged(e.ConfigControl);
		}

		/// <summary>
		/// Runs after Deselecting has stored the outgoing page, so the newly selected page is
		/// filled from up-to-date data before listeners are told the current configuration changed.
		/// </summary>
		private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
		{
			InitializeGroups();
			OnCurrentConfigurationChanged();
		}

		/// <summary>
		/// Taken from the selected tab's first child. This needs a selected tab with at least one
		/// control, and gives null when that child is not an IConfigControlsPanel.
		/// </summary>
		private IConfigControlsPanel _CurrentConfigPanel
		{
			get
			{
				Control selected = tabControl1.SelectedTab.Controls[0];
				IConfigControlsPanel result = selected as IConfigControlsPanel;
				return result;
			}
		}

		/// <summary>
		/// Gives 0–3 for a ConfigControlsPanelUserControl page and -1 for any other page, such as
		/// the main tab.
		/// </summary>
		private int _CurrentConfigurationNum
		{
			get
			{
				if (_CurrentConfigPanel is ConfigControlsPanelUserControl)
				{
					return (_CurrentConfigPanel as ConfigControlsPanelUserControl).ConfigurationNumber;
				}

				return -1;
			}
		}

		/// <summary>
		/// Copies the outgoing page into ConfigManager before the selection changes, unless
		/// ReadConfiguration has just replaced ConfigManager's data.
		/// </summary>
		private void tabControl1_Deselecting(object sender, TabControlCancelEventArgs e)
		{
			if (!this._beforeInitializing)
			{
				GetConfigurationFromGroups();
			}
		}

		private void tabControl1_Deselected(object sender, TabControlEventArgs e)
		{

		}

		private void tabControl1_Selecting(object sender, TabControlCancelEventArgs e)
		{

		}

		private void tabControl1_Selected(object sender, TabControlEventArgs e)
		{

		}

		/// <summary>
		/// Fills a tab green when its index minus one equals a non-zero active number. Active
		/// configuration 2 colours tab 3, and an active number of 0 colours no tab. Other tabs use
		/// their page's BackColor, and the caption is centred 2 pixels below the top of the tab.
		/// </summary>
		private void tabControl1_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Get current active configuration number
			int activeConfig = MainConfigUserControl.Instance.ActiveConfigNumber;
			TabPage selectedTabPage = tabControl1.TabPages[e.Index];

			Brush brush;
			if (activeConfig != 0 && e.Index - 1 == activeConfig)
			{
				brush = new SolidBrush(ActiveConfigButtonColor);
			}
			else
			{
				brush = new SolidBrush(selectedTabPage.BackColor);
			}

			using(brush)
			{
				e.Graphics.FillRectangle(brush, e.Bounds);	
			}

			using (StringFormat stringFormat = new StringFormat())
			{
				using (Brush foreBrush = new SolidBrush(selectedTabPage.ForeColor))
				{
					stringFormat.Alignment = StringAlignment.Center;

					Rectangle textArea = new Rectangle(
						e.Bounds.X, e.Bounds.Y + 2, e.Bounds.Width, e.Bounds.Height - 2);

					e.Graphics.DrawString(
						selectedTabPage.Text, selectedTabPage.Font, foreBrush, textArea, stringFormat);
				}
			}
		}
		#endregion // end of Event Handlers
	}
}
