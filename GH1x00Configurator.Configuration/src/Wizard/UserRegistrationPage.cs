/*
 * Sets up a wizard page that reads the tracker's IMEI and firmware version over the GPS serial
 * port, picks the stored profile for that IMEI and fills the name, phone and emergency-briefs
 * boxes from it. The device-name box is data-bound to parameter 5 of the first Main config
 * message. TextChanged handlers keep trimmed copies of the user's input in the page properties,
 * and Validating handlers keep focus in the name or phone box until its input passes.
 * InitializePage must run before SetConfigMessages, because SetConfigMessages writes to controls
 * that only exist once InitializeComponent has run.
 */
using System;
using System.Linq;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.GPS;
using GH1x00Configurator.Configuration.ControlsEx;

namespace GH1x00Configurator.Configuration.Wizard
{
	/// <summary>
	/// Wizard page that shows the connected tracker's IMEI and firmware version and collects the
	/// profile name, phone, emergency briefs and device name.
	/// </summary>
	public class UserRegistrationPage : WizardPage
	{
		/// <summary>
		/// The Main message bound in SetConfigMessages. It is null until a message with 9
		/// parameters is seen, and DeviceName writes through it.
		/// </summary>
		private GH1x00Configurator.Common.Messages.ConfigMessage _mainConfigMessage;

		private string _profileName = string.Empty;
		private string _profilePhone = string.Empty;
		private string _emergencyBriefs = string.Empty;
		/// <summary>
		/// Unlike the three fields above, this one starts as null rather than empty.
		/// </summary>
		private string _deviceName;
		private string _profileVersion;
		private string _profileImei;

		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox nameTextBox;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox phoneTextBox;
		private System.Windows.Forms.ErrorProvider nameErrorProvider;
		private System.Windows.Forms.ErrorProvider phoneErrorProvider;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.TextBox deviceNameTextBox;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox emergencyBriefsTextBox;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.TextBox imeiTextBox;
		private System.Windows.Forms.TextBox versionTextBox;
		private System.ComponentModel.IContainer components = null;

		private HelpIcon helpIconUser;
		private HelpIcon helpIconPhone;
		private HelpIcon helpIconBrief;
		private HelpIcon helpIconDeviceName;

		public UserRegistrationPage()
		{
		}

		public UserRegistrationPage(Form owner) : base(owner)
		{
		}

		public override void SetConfigMessages(GH1x00Configurator.Common.Messages.ConfigMessages configMessages)
		{
			base.SetConfigMessages (configMessages);
			// Only the first Main message is considered; any later ones are ignored.
			GH1x00Configurator.Common.Messages.ConfigMessage cm = configMessages.FindFirstByType(ConfigMessageType.Main);
			if(cm != null)
			{
				// Only a message with exactly 9 params is bound, with the device name at index 5.
				// Otherwise the device name box stays unbound and DeviceName stays null.
				if(cm.Parameters.Count == 9)
				{
					_mainConfigMessage = cm;
					// This method can run more than once. A second "Text" binding on the same
					// control throws, so the old one is cleared first.
					this.deviceNameTextBox.DataBindings.Clear();
					// OnPropertyChanged writes every keystroke straight into Params[5].Value.
					this.deviceNameTextBox.DataBindings.Add("Text", cm.Parameters[5], "Value", false, DataSourceUpdateMode.OnPropertyChanged);
					// The field is filled from ToString of the parameter, not from Value. Typing
					// in the bound box changes Value through the binding but does not update this
					// field.
					_deviceName = cm.Parameters[5].ToString();
				}
			}

			ProfileImei = GpsSerialPort.Instance.GetImei();
			// A null version is shown as an empty box rather than throwing on ToString.
			Version ver = GpsSerialPort.Instance.GetVersion();
			ProfileVersion = ver != null ? ver.ToString() : string.Empty;

			imeiTextBox.Text = ProfileImei;
			versionTextBox.Text = ProfileVersion;

			// The profile is looked up by IMEI only when the tracker reported one. An empty IMEI
			// keeps whatever profile is current.
			if(!string.IsNullOrEmpty(ProfileImei))
				ConfigManager.Instance.SetProfileByDevice(ProfileImei);

			if(ConfigManager.Instance.CurrentProfile != null)
			{
				// Assigning Text raises TextChanged, so the handlers below refresh ProfileName,
				// ProfilePhone and EmergencyBriefs from these values in trimmed form.
				nameTextBox.Text = ConfigManager.Instance.CurrentProfile.Name;
				// Values typed earlier on this page win over the stored profile, so going back to
				// the page keeps the user's edits. The name, however, is always reloaded from the
				// profile.
				phoneTextBox.Text = string.IsNullOrEmpty(ProfilePhone) ? ConfigManager.Instance.CurrentProfile.Phone : ProfilePhone;
				// With nothing typed and no AlarmEventHandlingInfo, the box receives
				// EmergencyBriefs itself, which is still empty.
				emergencyBriefsTextBox.Text = !string.IsNullOrEmpty(EmergencyBriefs) ? EmergencyBriefs : (ConfigManager.Instance.CurrentProfile.AlarmEventHandlingInfo != null ? ConfigManager.Instance.CurrentProfile.AlarmEventHandlingInfo.EmergencyBriefs : EmergencyBriefs);
			}
		}

		protected override void InitializePage()
		{
			base.InitializePage ();
			InitializeComponent();
			IsVisible = false;
		}
		#region Page Data
		public string DeviceName
		{
			get
			{
				return _deviceName;
			}
			private set
			{
				_deviceName = value;
				// With no bound message, only the field changes. Otherwise parameter 5 is kept
				// equal to the field.
				if(_mainConfigMessage != null)
				{
					_mainConfigMessage.Parameters[5].Value = value;
				}
			}
		}

		public string ProfileName
		{
			get
			{
				return _profileName;
			}
			private set
			{
				_profileName = value;
			}
		}

		public string ProfilePhone
		{
			get
			{
				return _profilePhone;
			}
			private set
			{
				_profilePhone = value;
			}
		}

		public string EmergencyBriefs
		{
			get
			{
				return _emergencyBriefs;
			}
			private set
			{
				_emergencyBriefs = value;
			}
		}

		public string ProfileVersion
		{
			get
			{
				return _profileVersion;
			}
			private set
			{
				_profileVersion = value;
			}
		}

		public string ProfileImei
		{
			get
			{
				return _profileImei;
			}
			private set
			{
				_profileImei = value;
			}
		}
		#endregion

		#region Events
		/// <summary>
		/// The properties always hold trimmed text, matching what validation checks.
		/// </summary>
		private void nameTextBox_TextChanged(object sender, System.EventArgs e)
		{
			ProfileName = nameTextBox.Text.Trim();
		}

		private void phoneTextBox_TextChanged(object sender, System.EventArgs e)
		{
			ProfilePhone = phoneTextBox.Text.Trim();
		}

		private void emergencyBriefsTextBox_TextChanged(object sender, System.EventArgs e)
		{
			EmergencyBriefs = emergencyBriefsTextBox.Text.Trim();
		}

		private void nameTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Trimming makes whitespace-only input count as empty. For example, "   " has length 0
			// after Trim and is rejected.
			string profileName = nameTextBox.Text.Trim();
			if (profileName.Length == 0)
			{
				nameErrorProvider.SetError(nameTextBox, "Please enter user name");
				// Cancelling keeps focus in the box until a name is entered.
				e.Cancel = true;
			}
			else //Chek name
			{
				// Keeping the current profile's own name is not treated as a duplicate.
				if (ConfigManager.Instance.CurrentProfile != null && 
					ConfigManager.Instance.CurrentProfile.Name == profileName)
				{
					return;
				}

				// The comparison uses ==, which is exact and case-sensitive. "Bob" and "bob" are
				// therefore not seen as duplicates.
				if (Contacts.Instance.Cast<Contact>().Any(contact => contact.Name == profileName))
				{
					nameErrorProvider.SetError(nameTextBox, "Profile already exists. Please choose another name.");
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Validated fires only after Validating passes without cancelling, so this clears the
		/// error once the input is accepted.
		/// </summary>
		private void nameTextBox_Validated(object sender, System.EventArgs e)
		{
			nameErrorProvider.Clear();
		}

		private void phoneTextBox_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// The phone box is held the same way as the name box. What counts as valid, and the
			// effect of the second argument, are decided inside PhoneNumberValidator.
			if (!PhoneNumberValidator.IsValid(phoneTextBox, true))
			{
				phoneErrorProvider.SetError(phoneTextBox,"Invalid phone number");
				e.Cancel = true;
			}
		}	

		private void phoneTextBox_Validated(object sender, System.EventArgs e)
		{
			phoneErrorProvider.Clear();
		}
		#endregion

		#region Component Designer
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// components holds both error providers, so disposing it releases them.
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Builds the controls and takes almost every property value from the page's resources for
		/// localization. Each control gets settings on both error providers and on the help
		/// provider. Name and phone get TextChanged, Validating and Validated handlers, while
		/// emergency briefs gets only TextChanged. The device-name box has no handler, so its text
		/// reaches the config message only through the binding added in SetConfigMessages. Each
		/// help icon is tied to the box beside it.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserRegistrationPage));
			this.label1 = new System.Windows.Forms.Label();
			this.nameTextBox = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.phoneTextBox = new System.Windows.Forms.TextBox();
			this.nameErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.helpIconBrief = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
			this.emergencyBriefsTextBox = new System.Windows.Forms.TextBox();
			this.helpIconPhone = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
			this.helpIconUser = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
			this.versionTextBox = new System.Windows.Forms.TextBox();
			this.imeiTextBox = new System.Windows.Forms.TextBox();
			this.label8 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.helpIconDeviceName = new GH1x00Configurator.Configuration.ControlsEx.HelpIcon();
			this.deviceNameTextBox = new System.Windows.Forms.TextBox();
			this.label5 = new System.Windows.Forms.Label();
			this.phoneErrorProvider = new System.Windows.Forms.ErrorProvider(this.components);
			this.basePanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nameErrorProvider)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpIconBrief)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpIconPhone)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.helpIconUser)).BeginInit();
			this.groupBox2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpIconDeviceName)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).BeginInit();
			this.SuspendLayout();
			// 
			// basePanel
			// 
			this.basePanel.AccessibleDescription = null;
			this.basePanel.AccessibleName = null;
			resources.ApplyResources(this.basePanel, "basePanel");
			this.basePanel.BackgroundImage = null;
			this.basePanel.Controls.Add(this.groupBox2);
			this.basePanel.Controls.Add(this.groupBox1);
			this.phoneErrorProvider.SetError(this.basePanel, resources.GetString("basePanel.Error"));
			this.nameErrorProvider.SetError(this.basePanel, resources.GetString("basePanel.Error1"));
			this.basePanel.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.basePanel, null);
			this.localizedHelpProvider.SetHelpNavigator(this.basePanel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("basePanel.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.basePanel, null);
			this.nameErrorProvider.SetIconAlignment(this.basePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("basePanel.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.basePanel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("basePanel.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this.basePanel, ((int)(resources.GetObject("basePanel.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this.basePanel, ((int)(resources.GetObject("basePanel.IconPadding1"))));
			this.localizedHelpProvider.SetShowHelp(this.basePanel, ((bool)(resources.GetObject("basePanel.ShowHelp"))));
			// 
			// titleLabel
			// 
			this.titleLabel.AccessibleDescription = null;
			this.titleLabel.AccessibleName = null;
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.nameErrorProvider.SetError(this.titleLabel, resources.GetString("titleLabel.Error"));
			this.phoneErrorProvider.SetError(this.titleLabel, resources.GetString("titleLabel.Error1"));
			this.localizedHelpProvider.SetHelpKeyword(this.titleLabel, null);
			this.localizedHelpProvider.SetHelpNavigator(this.titleLabel, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("titleLabel.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.titleLabel, null);
			this.phoneErrorProvider.SetIconAlignment(this.titleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titleLabel.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.titleLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("titleLabel.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this.titleLabel, ((int)(resources.GetObject("titleLabel.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this.titleLabel, ((int)(resources.GetObject("titleLabel.IconPadding1"))));
			this.localizedHelpProvider.SetShowHelp(this.titleLabel, ((bool)(resources.GetObject("titleLabel.ShowHelp"))));
			this.localizedHelpProvider.HelpNamespace = null;
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.nameErrorProvider.SetError(this.label1, resources.GetString("label1.Error"));
			this.phoneErrorProvider.SetError(this.label1, resources.GetString("label1.Error1"));
			this.label1.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label1, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label1.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label1, null);
			this.phoneErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding1"))));
			this.label1.Name = "label1";
			this.localizedHelpProvider.SetShowHelp(this.label1, ((bool)(resources.GetObject("label1.ShowHelp"))));
			// 
			// nameTextBox
			// 
			this.nameTextBox.AccessibleDescription = null;
			this.nameTextBox.AccessibleName = null;
			resources.ApplyResources(this.nameTextBox, "nameTextBox");
			this.nameTextBox.BackgroundImage = null;
			this.nameErrorProvider.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error"));
			this.phoneErrorProvider.SetError(this.nameTextBox, resources.GetString("nameTextBox.Error1"));
			this.nameTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.nameTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.nameTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("nameTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.nameTextBox, resources.GetString("nameTextBox.HelpString"));
			this.nameErrorProvider.SetIconAlignment(this.nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.nameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nameTextBox.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.nameTextBox, ((int)(resources.GetObject("nameTextBox.IconPadding1"))));
			this.nameTextBox.Name = "nameTextBox";
			this.localizedHelpProvider.SetShowHelp(this.nameTextBox, ((bool)(resources.GetObject("nameTextBox.ShowHelp"))));
			this.nameTextBox.TextChanged += new System.EventHandler(this.nameTextBox_TextChanged);
			this.nameTextBox.Validated += new System.EventHandler(this.nameTextBox_Validated);
			this.nameTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.nameTextBox_Validating);
			// 
			// label2
			// 
			this.label2.AccessibleDescription = null;
			this.label2.AccessibleName = null;
			resources.ApplyResources(this.label2, "label2");
			this.nameErrorProvider.SetError(this.label2, resources.GetString("label2.Error"));
			this.phoneErrorProvider.SetError(this.label2, resources.GetString("label2.Error1"));
			this.label2.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label2, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label2.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label2, null);
			this.phoneErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding1"))));
			this.label2.Name = "label2";
			this.localizedHelpProvider.SetShowHelp(this.label2, ((bool)(resources.GetObject("label2.ShowHelp"))));
			// 
			// phoneTextBox
			// 
			this.phoneTextBox.AccessibleDescription = null;
			this.phoneTextBox.AccessibleName = null;
			resources.ApplyResources(this.phoneTextBox, "phoneTextBox");
			this.phoneTextBox.BackgroundImage = null;
			this.nameErrorProvider.SetError(this.phoneTextBox, resources.GetString("phoneTextBox.Error"));
			this.phoneErrorProvider.SetError(this.phoneTextBox, resources.GetString("phoneTextBox.Error1"));
			this.phoneTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.phoneTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.phoneTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("phoneTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.phoneTextBox, resources.GetString("phoneTextBox.HelpString"));
			this.nameErrorProvider.SetIconAlignment(this.phoneTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("phoneTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.phoneTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("phoneTextBox.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.phoneTextBox, ((int)(resources.GetObject("phoneTextBox.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.phoneTextBox, ((int)(resources.GetObject("phoneTextBox.IconPadding1"))));
			this.phoneTextBox.Name = "phoneTextBox";
			this.localizedHelpProvider.SetShowHelp(this.phoneTextBox, ((bool)(resources.GetObject("phoneTextBox.ShowHelp"))));
			this.phoneTextBox.TextChanged += new System.EventHandler(this.phoneTextBox_TextChanged);
			this.phoneTextBox.Validated += new System.EventHandler(this.phoneTextBox_Validated);
			this.phoneTextBox.Validating += new System.ComponentModel.CancelEventHandler(this.phoneTextBox_Validating);
			// 
			// nameErrorProvider
			// 
			this.nameErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.nameErrorProvider, "nameErrorProvider");
			// 
			// groupBox1
			// 
			this.groupBox1.AccessibleDescription = null;
			this.groupBox1.AccessibleName = null;
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.BackgroundImage = null;
			this.groupBox1.Controls.Add(this.helpIconBrief);
			this.groupBox1.Controls.Add(this.helpIconPhone);
			this.groupBox1.Controls.Add(this.helpIconUser);
			this.groupBox1.Controls.Add(this.versionTextBox);
			this.groupBox1.Controls.Add(this.imeiTextBox);
			this.groupBox1.Controls.Add(this.label8);
			this.groupBox1.Controls.Add(this.label7);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.emergencyBriefsTextBox);
			this.groupBox1.Controls.Add(this.label3);
			this.groupBox1.Controls.Add(this.label1);
			this.groupBox1.Controls.Add(this.phoneTextBox);
			this.groupBox1.Controls.Add(this.nameTextBox);
			this.groupBox1.Controls.Add(this.label2);
			this.nameErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error"));
			this.phoneErrorProvider.SetError(this.groupBox1, resources.GetString("groupBox1.Error1"));
			this.groupBox1.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.groupBox1, null);
			this.localizedHelpProvider.SetHelpNavigator(this.groupBox1, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox1.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.groupBox1, null);
			this.nameErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.groupBox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox1.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this.groupBox1, ((int)(resources.GetObject("groupBox1.IconPadding1"))));
			this.groupBox1.Name = "groupBox1";
			this.localizedHelpProvider.SetShowHelp(this.groupBox1, ((bool)(resources.GetObject("groupBox1.ShowHelp"))));
			this.groupBox1.TabStop = false;
			// 
			// helpIconBrief
			// 
			this.helpIconBrief.AccessibleDescription = null;
			this.helpIconBrief.AccessibleName = null;
			resources.ApplyResources(this.helpIconBrief, "helpIconBrief");
			this.helpIconBrief.AssociatedControl = this.emergencyBriefsTextBox;
			this.helpIconBrief.AssociatedHelpProvider = this.localizedHelpProvider;
			this.helpIconBrief.BackgroundImage = null;
			this.helpIconBrief.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nameErrorProvider.SetError(this.helpIconBrief, resources.GetString("helpIconBrief.Error"));
			this.phoneErrorProvider.SetError(this.helpIconBrief, resources.GetString("helpIconBrief.Error1"));
			this.helpIconBrief.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.helpIconBrief, null);
			this.localizedHelpProvider.SetHelpNavigator(this.helpIconBrief, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconBrief.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.helpIconBrief, null);
			this.nameErrorProvider.SetIconAlignment(this.helpIconBrief, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconBrief.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.helpIconBrief, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconBrief.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.helpIconBrief, ((int)(resources.GetObject("helpIconBrief.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.helpIconBrief, ((int)(resources.GetObject("helpIconBrief.IconPadding1"))));
			this.helpIconBrief.ImageLocation = null;
			this.helpIconBrief.Name = "helpIconBrief";
			this.localizedHelpProvider.SetShowHelp(this.helpIconBrief, ((bool)(resources.GetObject("helpIconBrief.ShowHelp"))));
			this.helpIconBrief.TabStop = false;
			// 
			// emergencyBriefsTextBox
			// 
			this.emergencyBriefsTextBox.AccessibleDescription = null;
			this.emergencyBriefsTextBox.AccessibleName = null;
			resources.ApplyResources(this.emergencyBriefsTextBox, "emergencyBriefsTextBox");
			this.emergencyBriefsTextBox.BackgroundImage = null;
			this.nameErrorProvider.SetError(this.emergencyBriefsTextBox, resources.GetString("emergencyBriefsTextBox.Error"));
			this.phoneErrorProvider.SetError(this.emergencyBriefsTextBox, resources.GetString("emergencyBriefsTextBox.Error1"));
			this.emergencyBriefsTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.emergencyBriefsTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.emergencyBriefsTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("emergencyBriefsTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.emergencyBriefsTextBox, resources.GetString("emergencyBriefsTextBox.HelpString"));
			this.nameErrorProvider.SetIconAlignment(this.emergencyBriefsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("emergencyBriefsTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.emergencyBriefsTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("emergencyBriefsTextBox.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.emergencyBriefsTextBox, ((int)(resources.GetObject("emergencyBriefsTextBox.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.emergencyBriefsTextBox, ((int)(resources.GetObject("emergencyBriefsTextBox.IconPadding1"))));
			this.emergencyBriefsTextBox.Name = "emergencyBriefsTextBox";
			this.localizedHelpProvider.SetShowHelp(this.emergencyBriefsTextBox, ((bool)(resources.GetObject("emergencyBriefsTextBox.ShowHelp"))));
			this.emergencyBriefsTextBox.TextChanged += new System.EventHandler(this.emergencyBriefsTextBox_TextChanged);
			// 
			// helpIconPhone
			// 
			this.helpIconPhone.AccessibleDescription = null;
			this.helpIconPhone.AccessibleName = null;
			resources.ApplyResources(this.helpIconPhone, "helpIconPhone");
			this.helpIconPhone.AssociatedControl = this.phoneTextBox;
			this.helpIconPhone.AssociatedHelpProvider = this.localizedHelpProvider;
			this.helpIconPhone.BackgroundImage = null;
			this.helpIconPhone.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nameErrorProvider.SetError(this.helpIconPhone, resources.GetString("helpIconPhone.Error"));
			this.phoneErrorProvider.SetError(this.helpIconPhone, resources.GetString("helpIconPhone.Error1"));
			this.helpIconPhone.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.helpIconPhone, null);
			this.localizedHelpProvider.SetHelpNavigator(this.helpIconPhone, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconPhone.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.helpIconPhone, null);
			this.nameErrorProvider.SetIconAlignment(this.helpIconPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconPhone.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.helpIconPhone, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconPhone.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.helpIconPhone, ((int)(resources.GetObject("helpIconPhone.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.helpIconPhone, ((int)(resources.GetObject("helpIconPhone.IconPadding1"))));
			this.helpIconPhone.ImageLocation = null;
			this.helpIconPhone.Name = "helpIconPhone";
			this.localizedHelpProvider.SetShowHelp(this.helpIconPhone, ((bool)(resources.GetObject("helpIconPhone.ShowHelp"))));
			this.helpIconPhone.TabStop = false;
			// 
			// helpIconUser
			// 
			this.helpIconUser.AccessibleDescription = null;
			this.helpIconUser.AccessibleName = null;
			resources.ApplyResources(this.helpIconUser, "helpIconUser");
			this.helpIconUser.AssociatedControl = this.nameTextBox;
			this.helpIconUser.AssociatedHelpProvider = this.localizedHelpProvider;
			this.helpIconUser.BackgroundImage = null;
			this.helpIconUser.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nameErrorProvider.SetError(this.helpIconUser, resources.GetString("helpIconUser.Error"));
			this.phoneErrorProvider.SetError(this.helpIconUser, resources.GetString("helpIconUser.Error1"));
			this.helpIconUser.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.helpIconUser, null);
			this.localizedHelpProvider.SetHelpNavigator(this.helpIconUser, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconUser.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.helpIconUser, null);
			this.nameErrorProvider.SetIconAlignment(this.helpIconUser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconUser.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.helpIconUser, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconUser.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.helpIconUser, ((int)(resources.GetObject("helpIconUser.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.helpIconUser, ((int)(resources.GetObject("helpIconUser.IconPadding1"))));
			this.helpIconUser.ImageLocation = null;
			this.helpIconUser.Name = "helpIconUser";
			this.localizedHelpProvider.SetShowHelp(this.helpIconUser, ((bool)(resources.GetObject("helpIconUser.ShowHelp"))));
			this.helpIconUser.TabStop = false;
			// 
			// versionTextBox
			// 
			this.versionTextBox.AccessibleDescription = null;
			this.versionTextBox.AccessibleName = null;
			resources.ApplyResources(this.versionTextBox, "versionTextBox");
			this.versionTextBox.BackgroundImage = null;
			this.versionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nameErrorProvider.SetError(this.versionTextBox, resources.GetString("versionTextBox.Error"));
			this.phoneErrorProvider.SetError(this.versionTextBox, resources.GetString("versionTextBox.Error1"));
			this.versionTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.versionTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.versionTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("versionTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.versionTextBox, null);
			this.nameErrorProvider.SetIconAlignment(this.versionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("versionTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.versionTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("versionTextBox.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.versionTextBox, ((int)(resources.GetObject("versionTextBox.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.versionTextBox, ((int)(resources.GetObject("versionTextBox.IconPadding1"))));
			this.versionTextBox.Name = "versionTextBox";
			this.versionTextBox.ReadOnly = true;
			this.localizedHelpProvider.SetShowHelp(this.versionTextBox, ((bool)(resources.GetObject("versionTextBox.ShowHelp"))));
			// 
			// imeiTextBox
			// 
			this.imeiTextBox.AccessibleDescription = null;
			this.imeiTextBox.AccessibleName = null;
			resources.ApplyResources(this.imeiTextBox, "imeiTextBox");
			this.imeiTextBox.BackgroundImage = null;
			this.imeiTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.nameErrorProvider.SetError(this.imeiTextBox, resources.GetString("imeiTextBox.Error"));
			this.phoneErrorProvider.SetError(this.imeiTextBox, resources.GetString("imeiTextBox.Error1"));
			this.imeiTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.imeiTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.imeiTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("imeiTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.imeiTextBox, null);
			this.nameErrorProvider.SetIconAlignment(this.imeiTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("imeiTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.imeiTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("imeiTextBox.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.imeiTextBox, ((int)(resources.GetObject("imeiTextBox.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.imeiTextBox, ((int)(resources.GetObject("imeiTextBox.IconPadding1"))));
			this.imeiTextBox.Name = "imeiTextBox";
			this.imeiTextBox.ReadOnly = true;
			this.localizedHelpProvider.SetShowHelp(this.imeiTextBox, ((bool)(resources.GetObject("imeiTextBox.ShowHelp"))));
			// 
			// label8
			// 
			this.label8.AccessibleDescription = null;
			this.label8.AccessibleName = null;
			resources.ApplyResources(this.label8, "label8");
			this.nameErrorProvider.SetError(this.label8, resources.GetString("label8.Error"));
			this.phoneErrorProvider.SetError(this.label8, resources.GetString("label8.Error1"));
			this.label8.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label8, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label8, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label8.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label8, null);
			this.phoneErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding1"))));
			this.label8.Name = "label8";
			this.localizedHelpProvider.SetShowHelp(this.label8, ((bool)(resources.GetObject("label8.ShowHelp"))));
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.nameErrorProvider.SetError(this.label7, resources.GetString("label7.Error"));
			this.phoneErrorProvider.SetError(this.label7, resources.GetString("label7.Error1"));
			this.label7.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label7, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label7, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label7.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label7, null);
			this.phoneErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding1"))));
			this.label7.Name = "label7";
			this.localizedHelpProvider.SetShowHelp(this.label7, ((bool)(resources.GetObject("label7.ShowHelp"))));
			// 
			// label6
			// 
			this.label6.AccessibleDescription = null;
			this.label6.AccessibleName = null;
			resources.ApplyResources(this.label6, "label6");
			this.nameErrorProvider.SetError(this.label6, resources.GetString("label6.Error"));
			this.phoneErrorProvider.SetError(this.label6, resources.GetString("label6.Error1"));
			this.label6.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label6, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label6, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label6.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label6, null);
			this.phoneErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding1"))));
			this.label6.Name = "label6";
			this.localizedHelpProvider.SetShowHelp(this.label6, ((bool)(resources.GetObject("label6.ShowHelp"))));
			// 
			// label3
			// 
			this.label3.AccessibleDescription = null;
			this.label3.AccessibleName = null;
			resources.ApplyResources(this.label3, "label3");
			this.nameErrorProvider.SetError(this.label3, resources.GetString("label3.Error"));
			this.phoneErrorProvider.SetError(this.label3, resources.GetString("label3.Error1"));
			this.label3.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label3, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label3, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label3.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label3, null);
			this.phoneErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding1"))));
			this.label3.Name = "label3";
			this.localizedHelpProvider.SetShowHelp(this.label3, ((bool)(resources.GetObject("label3.ShowHelp"))));
			// 
			// groupBox2
			// 
			this.groupBox2.AccessibleDescription = null;
			this.groupBox2.AccessibleName = null;
			resources.ApplyResources(this.groupBox2, "groupBox2");
			this.groupBox2.BackgroundImage = null;
			this.groupBox2.Controls.Add(this.helpIconDeviceName);
			this.groupBox2.Controls.Add(this.label5);
			this.groupBox2.Controls.Add(this.deviceNameTextBox);
			this.nameErrorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error"));
			this.phoneErrorProvider.SetError(this.groupBox2, resources.GetString("groupBox2.Error1"));
			this.groupBox2.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.groupBox2, null);
			this.localizedHelpProvider.SetHelpNavigator(this.groupBox2, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("groupBox2.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.groupBox2, null);
			this.nameErrorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.groupBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox2.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this.groupBox2, ((int)(resources.GetObject("groupBox2.IconPadding1"))));
			this.groupBox2.Name = "groupBox2";
			this.localizedHelpProvider.SetShowHelp(this.groupBox2, ((bool)(resources.GetObject("groupBox2.ShowHelp"))));
			this.groupBox2.TabStop = false;
			// 
			// helpIconDeviceName
			// 
			this.helpIconDeviceName.AccessibleDescription = null;
			this.helpIconDeviceName.AccessibleName = null;
			resources.ApplyResources(this.helpIconDeviceName, "helpIconDeviceName");
			this.helpIconDeviceName.AssociatedControl = this.deviceNameTextBox;
			this.helpIconDeviceName.AssociatedHelpProvider = this.localizedHelpProvider;
			this.helpIconDeviceName.BackgroundImage = null;
			this.helpIconDeviceName.Cursor = System.Windows.Forms.Cursors.Hand;
			this.nameErrorProvider.SetError(this.helpIconDeviceName, resources.GetString("helpIconDeviceName.Error"));
			this.phoneErrorProvider.SetError(this.helpIconDeviceName, resources.GetString("helpIconDeviceName.Error1"));
			this.helpIconDeviceName.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.helpIconDeviceName, null);
			this.localizedHelpProvider.SetHelpNavigator(this.helpIconDeviceName, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("helpIconDeviceName.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.helpIconDeviceName, null);
			this.nameErrorProvider.SetIconAlignment(this.helpIconDeviceName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconDeviceName.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.helpIconDeviceName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("helpIconDeviceName.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.helpIconDeviceName, ((int)(resources.GetObject("helpIconDeviceName.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.helpIconDeviceName, ((int)(resources.GetObject("helpIconDeviceName.IconPadding1"))));
			this.helpIconDeviceName.ImageLocation = null;
			this.helpIconDeviceName.Name = "helpIconDeviceName";
			this.localizedHelpProvider.SetShowHelp(this.helpIconDeviceName, ((bool)(resources.GetObject("helpIconDeviceName.ShowHelp"))));
			this.helpIconDeviceName.TabStop = false;
			// 
			// deviceNameTextBox
			// 
			this.deviceNameTextBox.AccessibleDescription = null;
			this.deviceNameTextBox.AccessibleName = null;
			resources.ApplyResources(this.deviceNameTextBox, "deviceNameTextBox");
			this.deviceNameTextBox.BackgroundImage = null;
			this.nameErrorProvider.SetError(this.deviceNameTextBox, resources.GetString("deviceNameTextBox.Error"));
			this.phoneErrorProvider.SetError(this.deviceNameTextBox, resources.GetString("deviceNameTextBox.Error1"));
			this.deviceNameTextBox.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.deviceNameTextBox, null);
			this.localizedHelpProvider.SetHelpNavigator(this.deviceNameTextBox, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("deviceNameTextBox.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.deviceNameTextBox, resources.GetString("deviceNameTextBox.HelpString"));
			this.nameErrorProvider.SetIconAlignment(this.deviceNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("deviceNameTextBox.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this.deviceNameTextBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("deviceNameTextBox.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this.deviceNameTextBox, ((int)(resources.GetObject("deviceNameTextBox.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this.deviceNameTextBox, ((int)(resources.GetObject("deviceNameTextBox.IconPadding1"))));
			this.deviceNameTextBox.Name = "deviceNameTextBox";
			this.localizedHelpProvider.SetShowHelp(this.deviceNameTextBox, ((bool)(resources.GetObject("deviceNameTextBox.ShowHelp"))));
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.nameErrorProvider.SetError(this.label5, resources.GetString("label5.Error"));
			this.phoneErrorProvider.SetError(this.label5, resources.GetString("label5.Error1"));
			this.label5.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this.label5, null);
			this.localizedHelpProvider.SetHelpNavigator(this.label5, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("label5.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this.label5, null);
			this.phoneErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
			this.nameErrorProvider.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment1"))));
			this.nameErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
			this.phoneErrorProvider.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding1"))));
			this.label5.Name = "label5";
			this.localizedHelpProvider.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
			// 
			// phoneErrorProvider
			// 
			this.phoneErrorProvider.ContainerControl = this;
			resources.ApplyResources(this.phoneErrorProvider, "phoneErrorProvider");
			// 
			// UserRegistrationPage
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.phoneErrorProvider.SetError(this, resources.GetString("$this.Error"));
			this.nameErrorProvider.SetError(this, resources.GetString("$this.Error1"));
			this.Font = null;
			this.localizedHelpProvider.SetHelpKeyword(this, null);
			this.localizedHelpProvider.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
			this.localizedHelpProvider.SetHelpString(this, null);
			this.nameErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment"))));
			this.phoneErrorProvider.SetIconAlignment(this, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("$this.IconAlignment1"))));
			this.phoneErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding"))));
			this.nameErrorProvider.SetIconPadding(this, ((int)(resources.GetObject("$this.IconPadding1"))));
			this.Name = "UserRegistrationPage";
			this.localizedHelpProvider.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
			this.basePanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.nameErrorProvider)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpIconBrief)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpIconPhone)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.helpIconUser)).EndInit();
			this.groupBox2.ResumeLayout(false);
			this.groupBox2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.helpIconDeviceName)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.phoneErrorProvider)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
