/*
 * Loads the application settings from AppConfig.Default into an options dialog, lets the user edit
 * them, and writes them back when OK is pressed. The constructor builds the controls, fills them
 * from the stored configuration, records itself as the static instance, and then takes the SMS,
 * track and geofence pages out of the tab control. okButton_Click has both serial-port controls
 * save, runs the language, SMS and misc save methods, and then saves AppConfig. A language change
 * sets a flag that leads to a restart prompt. CheckedChanged and TextChanged handlers keep
 * dependent controls enabled or disabled to match their check boxes and the sound path.
 */
namespace GH1x00Configurator.GUI
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Media;
	using System.Windows.Forms;

	using GH1x00Configurator.Common.Config;
	using GH1x00Configurator.Properties;

	using Jalterex.Localization;
	using Jalterex.Logging;
	using Jalterex.Windows.Forms;

	public partial class OptionsForm : Form
	{
		#region Private Fields

		private readonly ILog _logger;
		/// <summary>
		/// One player is reused for every preview; each click sets its SoundLocation again before
		/// playing.
		/// </summary>
		private readonly SoundPlayer _soundPlayer;
		/// <summary>
		/// Set only by SaveLanguageConfig when the chosen culture differs from the stored one;
		/// okButton_Click reads it afterwards to decide whether to offer a restart.
		/// </summary>
		private bool _willTakeEffectAfterRestart;

		#endregion

		#region Private Static Fields

		/// <summary>
		/// Holds the most recently constructed form, assigned at the end of the constructor.
		/// </summary>
		private static OptionsForm _instance;

		#endregion

		#region Constructors and Destructors

		public OptionsForm()
		{
			// Must run first: every Initialize method below writes into controls that this call
			// creates.
			InitializeComponent();
			_logger = LogManager.GetLogger(GetType());
			_soundPlayer = new SoundPlayer();

			// Runs while all six tab pages are still attached, so every page gets the background
			// change.
			InitializeUi();
			InitializeLangugeOptions();
			InitializeSmsOptions();
			InitializeMiscOptions();
			_instance = this;

			// Only the pages are detached; their controls stay alive and are still loaded and
			// saved, so their stored values are written back unchanged on OK.
			tabControl.Controls.Remove(smsTabPage);
			tabControl.Controls.Remove(trackOptionsTabPage);
			tabControl.Controls.Remove(geoFenceOptionsTabPage);
		}

		#endregion

		#region Properties

		public static OptionsForm Instance
		{
			get
			{
				return _instance;
			}
		}

		public SerialPortConfig GpsSerialPortConfig
		{
			get
			{
				return gpsSerialPortOptionsUserControl.Configuration;
			}
		}

		public SerialPortConfig GsmModemPortConfig
		{
			get
			{
				return gsmModemSerialPortOptionsUserControl.Configuration;
			}
		}

		#endregion

		#region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null) this.components.Dispose();
			base.Dispose(disposing);
		}

		/// <summary>
		/// Cancel never reaches this handler because its DialogResult is set in the designer.
		/// SaveLanguageConfig must run before the flag check below, because it is the only code
		/// that sets the flag.
		/// </summary>
		private void okButton_Click(object sender, EventArgs e)
		{
			this.gpsSerialPortOptionsUserControl.Save();
			this.gsmModemSerialPortOptionsUserControl.Save();

			SaveLanguageConfig();
			SaveSmsConfig();
			SaveMiscConfig();
			AppConfig.Default.Save();

			if (_willTakeEffectAfterRestart)
			{
				// The "{1}{0}{2}" format places the information text, then a line break, then the
				// question.
				DialogResult result = RtlAwareMessageBox.Show(
					this,
					String.Format(
						CultureInfo.InvariantCulture,
						"{1}{0}{2}",
						Environment.NewLine,
						Resources.OptionsChangesAfterRestartInfo,
						Resources.OptionsChangesAfterRestartQuestion),
					Resources.OptionsChangesAfterRestartTitle,
					MessageBoxButtons.YesNo,
					MessageBoxIcon.Question);

				if (result == DialogResult.Yes)
				{
					// The mutex is released and closed so this process no longer holds it when
					// Application.Restart starts a new instance.
					MainForm.AppMutex.ReleaseMutex();
					MainForm.AppMutex.Close();
					Application.Restart();
				}
			}

			// Setting DialogResult closes the modal dialog. This also runs after a restart was
			// requested.
			this.DialogResult = DialogResult.OK;
		}

		private void InitializeSmsOptions()
		{
			// The check box means any type other than None, and each radio button mirrors one
			// stored value.
			moveSmsToComputerCheckBox.Checked = AppConfig.Default.MoveSmsToComputerType != MoveSmsToComputerType.None;
			moveSmsAskRadioButton.Checked = AppConfig.Default.MoveSmsToComputerType == MoveSmsToComputerType.Ask;
			moveSmsAllRadioButton.Checked = AppConfig.Default.MoveSmsToComputerType == MoveSmsToComputerType.All;
			this.moveSmsAskRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
			this.moveSmsAllRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
			// When the feature is off, Ask is preselected so that turning the check box on later
			// has a radio button already chosen.
			if (!moveSmsToComputerCheckBox.Checked) moveSmsAskRadioButton.Checked = true;


			smsNotificationCheckBox.Checked = AppConfig.Default.NewSmsNotificationType != NewSmsNotificationType.None;
			smsNotificationAllwaysRadioButton.Checked = AppConfig.Default.NewSmsNotificationType == NewSmsNotificationType.Allways;
			smsNotificationNotActiveRadioButton.Checked = AppConfig.Default.NewSmsNotificationType == NewSmsNotificationType.OnlyWhenNotActive;
			this.smsNotificationAllwaysRadioButton.Enabled = this.smsNotificationCheckBox.Checked;
			this.smsNotificationNotActiveRadioButton.Enabled = this.smsNotificationCheckBox.Checked;
			// Same pattern as above, with OnlyWhenNotActive as the preselected default.
			if (!smsNotificationCheckBox.Checked) smsNotificationNotActiveRadioButton.Checked = true;

			// This is a bitwise test, so only the Alarm flag shows; any other flags in the stored
			// value are not shown.
			smsPopupOnAlarmCheckbox.Checked = (AppConfig.Default.AutomaticallyPopupSmsEvents & SmsEventType.Alarm) == SmsEventType.Alarm;
			smsPlaySoundCheckbox.Checked = AppConfig.Default.PlaySoundOnSmsEvent;
			smsAlarmSoundFileTextBox.Text = AppConfig.Default.SmsEventSoundFilePath;
			// The play button follows the stored flag here, whether or not a path is set.
			playSmsAlarmSoundFile.Enabled = AppConfig.Default.PlaySoundOnSmsEvent;
		}

		private void InitializeMiscOptions()
		{
			autoConnectModemCheckBox.Checked = AppConfig.Default.AutoConnectModem;
			minimizeToTrayCheckBox.Checked = AppConfig.Default.MinimizeToTrayAfterStart;
		}

		private void SaveMiscConfig()
		{
			AppConfig.Default.AutoConnectModem = autoConnectModemCheckBox.Checked;
			AppConfig.Default.MinimizeToTrayAfterStart = minimizeToTrayCheckBox.Checked;
		}

		/// <summary>
		/// A cleared check box maps to None whatever radio button is checked. ModemItemConfigs is
		/// set to null for All and None and kept only for Ask.
		/// </summary>
		private void SaveSmsConfig()
		{
			if (moveSmsToComputerCheckBox.Checked && moveSmsAskRadioButton.Checked)
				AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.Ask;
			else if (moveSmsToComputerCheckBox.Checked && moveSmsAllRadioButton.Checked)
			{
				AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.All;
				AppConfig.Default.ModemItemConfigs = null;
			}
			else
			{
				AppConfig.Default.MoveSmsToComputerType = MoveSmsToComputerType.None;
				AppConfig.Default.ModemItemConfigs = null;
			}

			if (smsNotificationCheckBox.Checked && smsNotificationAllwaysRadioButton.Checked)
				AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.Allways;
			else if (smsNotificationCheckBox.Checked && smsNotificationNotActiveRadioButton.Checked)
				AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.OnlyWhenNotActive;
			else
				AppConfig.Default.NewSmsNotificationType = NewSmsNotificationType.None;

			// Replaces the whole flags value, so any flag other than Alarm that was loaded is not
			// kept.
			AppConfig.Default.AutomaticallyPopupSmsEvents = smsPopupOnAlarmCheckbox.Checked ? SmsEventType.Alarm : SmsEventType.None;
			AppConfig.Default.PlaySoundOnSmsEvent = smsPlaySoundCheckbox.Checked;
			AppConfig.Default.SmsEventSoundFilePath = smsAlarmSoundFileTextBox.Text;
		}

		/// <summary>
		///     Sets the enabled state of connectPushpinsCheckBox's dependent components depending on check state
		/// </summary>
		private void CheckIfConnectPushpinsEnabled()
		{
			trackLineWidthNumericUpDown.Enabled = connectPushpinsCheckBox.Checked;
			this.trackLineColorPicker.Enabled = connectPushpinsCheckBox.Checked;
			this.trackLineOpacityTrackBar.Enabled = connectPushpinsCheckBox.Checked;
		}

		private void connectPushpinsCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.CheckIfConnectPushpinsEnabled();
		}

		private void smsNotificationCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.smsNotificationAllwaysRadioButton.Enabled = smsNotificationCheckBox.Checked;
			this.smsNotificationNotActiveRadioButton.Enabled = smsNotificationCheckBox.Checked;
		}

		/// <summary>
		/// Lists the cultures that have resources in the executing assembly, leaves out the names
		/// lt, nl and pt, and binds NativeName for display and Name as the value.
		/// </summary>
		private void InitializeLangugeOptions()
		{
			var availableCultures = new LocalizedCultureCollection(System.Reflection.Assembly.GetExecutingAssembly());
			var cultures = new List<CultureInfo>();
			foreach (var culture in availableCultures)
			{
				switch (culture.Name)
				{
					case "lt":
					case "nl":
					case "pt":
						continue;
					default:
						cultures.Add(culture);
						break;
				}
			}
			languageComboBox.DataSource = cultures;
			languageComboBox.DisplayMember = "NativeName";
			languageComboBox.ValueMember = "Name";

			// new CultureInfo throws if the stored name is not a valid culture. Fallback order:
			// the stored culture, its parent, the current UI culture, then its parent. For
			// example, a stored "de-AT" with only "de" in the list selects "de".
			var uiCulture = new CultureInfo(AppConfig.Default.UICulture);
			if (cultures.Contains(uiCulture))
				this.languageComboBox.SelectedValue = uiCulture.Name;
			else if (cultures.Contains(uiCulture.Parent))
				this.languageComboBox.SelectedValue = uiCulture.Parent.Name;
			else if (cultures.Contains(CultureInfo.CurrentUICulture))
				this.languageComboBox.SelectedValue = CultureInfo.CurrentUICulture.Name;
			else if (cultures.Contains(CultureInfo.CurrentUICulture.Parent))
				this.languageComboBox.SelectedValue = CultureInfo.CurrentUICulture.Parent.Name;
		}

		private void SaveLanguageConfig()
		{
			// A null SelectedValue, for example from an empty list, or an unchanged culture leaves
			// the configuration untouched.
			if (this.languageComboBox.SelectedValue != null && this.languageComboBox.SelectedValue.ToString() != AppConfig.Default.UICulture)
			{
				_willTakeEffectAfterRestart = true;
				AppConfig.Default.UICulture = languageComboBox.SelectedValue.ToString();
				// Saves the new UICulture at once. Language is set after this save, and is
				// persisted by the AppConfig save at the end of okButton_Click.
				AppConfig.Default.Save();
				CultureInfo culture = new CultureInfo(AppConfig.Default.UICulture);
				// Stores the culture's keyboard layout id as a decimal string.
				AppConfig.Default.Language = $"{culture.KeyboardLayoutId}";
			}
		}

		private void moveSmsToComputerCheckBox_CheckedChanged(object sender, EventArgs e)
		{
			this.moveSmsAllRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
			this.moveSmsAskRadioButton.Enabled = moveSmsToComputerCheckBox.Checked;
		}

		private void browseSmsAlarmSoundFileButton_Click(object sender, EventArgs e)
		{
			// Opens in the user's Music folder with the WAV filter from resources. Cancelling
			// leaves the path unchanged. A chosen file sets Text, which fires TextChanged and
			// enables the play button.
			using (FileDialog dialog = new OpenFileDialog())
			{
				dialog.Filter = Resources.FileFilter_WAV;
				dialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyMusic);
				dialog.RestoreDirectory = false;

				if (dialog.ShowDialog(this) == DialogResult.OK)
					this.smsAlarmSoundFileTextBox.Text = dialog.FileName;
			}
		}

		private void playSmsAlarmSoundFile_Click(object sender, EventArgs e)
		{
			// A missing file returns without any message.
			if (!File.Exists(this.smsAlarmSoundFileTextBox.Text)) return;

			Exception ex = null;
			string message = null;

			// Each caught exception type is mapped to its own localized message. Exceptions of any
			// other type are not caught here.
			try
			{
				this._soundPlayer.SoundLocation = this.smsAlarmSoundFileTextBox.Text;
				this._soundPlayer.Play();
			}
			catch (TimeoutException timeoutException)
			{
				ex = timeoutException;
				message = Resources.PlaySoundFile_Timeout;
			}
			catch (InvalidOperationException invalidOperationException)
			{
				ex = invalidOperationException;
				message = Resources.PlaySoundFile_Corrupted;
			}
			catch (FileNotFoundException fileNotFoundException)
			{
				ex = fileNotFoundException;
				message = Resources.PlaySoundFile_FileNotFound;
			}
			catch (System.Security.SecurityException securityException)
			{
				ex = securityException;
				message = Resources.PlaySoundFile_PermissionRequired;
			}


			// On a failure the handler beeps, logs the message with the exception, and shows it in
			// an error box.
			if (ex != null)
			{
				SystemSounds.Beep.Play();
				this._logger.Error(message, ex);
				RtlAwareMessageBox.Show(this, message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		private void smsPlaySoundCheckbox_CheckedChanged(object sender, EventArgs e)
		{
			// Browse follows the check box. Play is enabled only when a path is present as well,
			// while unchecking disables both buttons.
			if (this.smsPlaySoundCheckbox.Checked)
			{
				this.browseSmsAlarmSoundFileButton.Enabled = true;
				if (this.smsAlarmSoundFileTextBox.Text.Length > 0)
					this.playSmsAlarmSoundFile.Enabled = true;
			}
			else
			{
				this.browseSmsAlarmSoundFileButton.Enabled = false;
				this.playSmsAlarmSoundFile.Enabled = false;
			}
		}

		private void smsAlarmSoundFileTextBox_TextChanged(object sender, EventArgs e)
		{
			// Depends on the path length alone, without looking at the play-sound check box.
			this.playSmsAlarmSoundFile.Enabled = this.smsAlarmSoundFileTextBox.Text.Length > 0;
		}

		/// <summary>
		/// Sets UseVisualStyleBackColor to false on every page present at call time, undoing the
		/// designer's true.
		/// </summary>
		private void InitializeUi()
		{
			for (int tabIndex = 0; tabIndex < tabControl.TabCount; tabIndex++)
				tabControl.TabPages[tabIndex].UseVisualStyleBackColor = false;
		}

		#endregion
	}
}
