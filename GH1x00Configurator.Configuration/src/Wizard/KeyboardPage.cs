/*
 * Edits the keyboard configuration messages: the alarm key (number 0) and four function keys (1 to
 * 4), each holding a function id in parameter 0 and its data in parameter 1. InitializePage must
 * run first: it builds the controls, binds each key's function combo to its own binding source,
 * and hooks CurrentChanged handlers that show the data box when the row's NeedData is true and,
 * for the Sms function, narrow it to make room for an SMS type combo. SetConfigMessages then binds
 * the message parameters through Format and Parse handlers that split and join SMS data as "type
 * phone". Phone boxes are checked on Validating, and leaving the page blanks the data of functions
 * that take none.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Configuration.Properties;

using System.Text.RegularExpressions;
using log4net;
using log4net.Core;
using GH1x00Configurator.Common;


namespace GH1x00Configurator.Configuration.Wizard
{
  /// <summary>
  /// Besides the wizard page behaviour, it offers the second alarm page through Pages, and shows or
  /// hides that page as the alarm key's function changes.
  /// </summary>
  public class KeyboardPage : WizardPage, ICheckPointPage
  {
    private PictureBox pictureBox1;
    private TextBox func2TextBox;
    private ComboBox func2ComboBox;
    private TextBox func1TextBox;
    private ComboBox func1ComboBox;
    private TextBox func4TextBox;
    private ComboBox func4ComboBox;
    private Label label1;
    private GroupBox groupBox1;
    private Label label2;
    /// <summary>
    /// Source of the alarm key's function list. Its Current row decides both whether alarmTextBox
    /// shows (column "NeedData") and whether _alarmPage2 is visible (column "Id").
    /// </summary>
    private BindingSource _alarmKeyFunctions = Util.AlarmKeyFunctionsBindingSource;
    /// <summary>
    /// Function list for key 1. Its rows are read as DataRowView with "Id" (a KeyFunction), "Name"
    /// (shown text) and "NeedData" (bool) columns; keys 2 to 4 use the fields below in the same
    /// way.
    /// </summary>
    private BindingSource _func1KeyFunctions = Util.KeyFunctionsForKeyboardPageBindingSource;
    private BindingSource _func2KeyFunctions = Util.KeyFunctionsForKeyboardPageBindingSource;
    private BindingSource _func3KeyFunctions = Util.KeyFunctionsForKeyboardPageBindingSource;
    private BindingSource _func4KeyFunctions = Util.KeyFunctionsForKeyboardPageBindingSource;
    private ErrorProvider errorProvider;
    private ComboBox sms1ComboBox;
    private ComboBox sms2ComboBox;
    private ComboBox sms4ComboBox;
    private ComboBox alarmComboBox;
    private TextBox alarmTextBox;
    private ToolTip phoneNumberToolTip;
    private Label alarmPhoneNumberLabel;
    private Label phoneNumber4Label;
    private Label phoneNumber2Label;
    private Label phoneNumber3Label;
    private Label phoneNumber1Label;
    private ComboBox sms3ComboBox;
    private TextBox func3TextBox;
    private ComboBox func3ComboBox;
    /// <summary>
    /// Created in InitializePage, so it is null before then; Pages hands it out and the alarm
    /// CurrentChanged handler sets its IsVisible.
    /// </summary>
    private IWizardPage _alarmPage2;
    /// <summary>
    /// Null until SetConfigMessages runs; DropStaleKeyData relies on that to do nothing before any
    /// messages are loaded.
    /// </summary>
    private ConfigMessages _configMessages;
    /// <summary>
    /// Set by SetConfigMessages and read by key 1's Format, Parse and SMS handlers; it stays null
    /// when no keyboard message 1 exists, and those handlers are attached only when it is found
    /// with 2 params.
    /// </summary>
    private ConfigMessage key1Message;
    private ConfigMessage key2Message;
    private ConfigMessage key3Message;
    private ConfigMessage key4Message;
    /// <summary>
    /// Owns the error provider and the tooltip, so disposing it in Dispose releases both.
    /// </summary>
    private IContainer components = null;
    /// <summary>
    /// Stored SMS data is a type digit 0 to 4, one space, and an optional phone number of digits
    /// with a leading "+". "1 " matches with an empty phone; "5 123" does not match.
    /// </summary>
    private static readonly Regex _smsFuncRegex = new Regex(
      @"^(?<smsType>0|1|2|3|4) (?<phone>\+?\d+)?$",
      RegexOptions.CultureInvariant | RegexOptions.Compiled
    );

    #region Constructors, Destructors, Finalizers

    /// <summary>
    /// Neither constructor creates controls; InitializePage calls InitializeComponent, and every
    /// control field stays null until it has run.
    /// </summary>
    public KeyboardPage()
    {
    }

    public KeyboardPage(Form owner) : base(owner)
    {
    }

    /// <summary>
    /// Only the components container is disposed here; child controls go with the base class
    /// disposal.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #endregion

    #region Component Designer generated code

    /// <summary>
    /// Lays out the page from the class's resources. Each function data box gets the shared
    /// VisibleChanged and TextChanged handlers; the alarm box gets only VisibleChanged, and the
    /// page itself gets KeyboardPage_VisibleChanged. The picture set here is replaced in
    /// InitializePage.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      ComponentResourceManager resources = new ComponentResourceManager(typeof(KeyboardPage));
      pictureBox1 = new PictureBox();
      func1ComboBox = new ComboBox();
      func1TextBox = new TextBox();
      func2ComboBox = new ComboBox();
      func2TextBox = new TextBox();
      func4ComboBox = new ComboBox();
      func4TextBox = new TextBox();
      label1 = new Label();
      groupBox1 = new GroupBox();
      phoneNumber4Label = new Label();
      alarmPhoneNumberLabel = new Label();
      phoneNumber2Label = new Label();
      phoneNumber1Label = new Label();
      alarmTextBox = new TextBox();
      alarmComboBox = new ComboBox();
      sms4ComboBox = new ComboBox();
      sms2ComboBox = new ComboBox();
      sms3ComboBox = new ComboBox();
      sms1ComboBox = new ComboBox();
      func3TextBox = new TextBox();
      func3ComboBox = new ComboBox();
      phoneNumber3Label = new Label();
      label2 = new Label();
      errorProvider = new ErrorProvider(components);
      phoneNumberToolTip = new ToolTip(components);
      basePanel.SuspendLayout();
      ((ISupportInitialize)pictureBox1).BeginInit();
      groupBox1.SuspendLayout();
      ((ISupportInitialize)errorProvider).BeginInit();
      SuspendLayout();
      // 
      // basePanel
      // 
      basePanel.AccessibleDescription = null;
      basePanel.AccessibleName = null;
      resources.ApplyResources(basePanel, "basePanel");
      basePanel.BackgroundImage = null;
      basePanel.Controls.Add(groupBox1);
      errorProvider.SetError(basePanel, resources.GetString("basePanel.Error"));
      basePanel.Font = null;
      localizedHelpProvider.SetHelpKeyword(basePanel, null);
      localizedHelpProvider.SetHelpNavigator(basePanel, (HelpNavigator)resources.GetObject("basePanel.HelpNavigator"));
      localizedHelpProvider.SetHelpString(basePanel, null);
      errorProvider.SetIconAlignment(basePanel, (ErrorIconAlignment)resources.GetObject("basePanel.IconAlignment"));
      errorProvider.SetIconPadding(basePanel, (int)resources.GetObject("basePanel.IconPadding"));
      localizedHelpProvider.SetShowHelp(basePanel, (bool)resources.GetObject("basePanel.ShowHelp"));
      phoneNumberToolTip.SetToolTip(basePanel, resources.GetString("basePanel.ToolTip"));
      // 
      // titleLabel
      // 
      titleLabel.AccessibleDescription = null;
      titleLabel.AccessibleName = null;
      resources.ApplyResources(titleLabel, "titleLabel");
      errorProvider.SetError(titleLabel, resources.GetString("titleLabel.Error"));
      localizedHelpProvider.SetHelpKeyword(titleLabel, null);
      localizedHelpProvider.SetHelpNavigator(titleLabel, (HelpNavigator)resources.GetObject("titleLabel.HelpNavigator"));
      localizedHelpProvider.SetHelpString(titleLabel, null);
      errorProvider.SetIconAlignment(titleLabel, (ErrorIconAlignment)resources.GetObject("titleLabel.IconAlignment"));
      errorProvider.SetIconPadding(titleLabel, (int)resources.GetObject("titleLabel.IconPadding"));
      localizedHelpProvider.SetShowHelp(titleLabel, (bool)resources.GetObject("titleLabel.ShowHelp"));
      phoneNumberToolTip.SetToolTip(titleLabel, resources.GetString("titleLabel.ToolTip"));
      // 
      // localizedHelpProvider
      // 
      localizedHelpProvider.HelpNamespace = null;
      // 
      // pictureBox1
      // 
      pictureBox1.AccessibleDescription = null;
      pictureBox1.AccessibleName = null;
      resources.ApplyResources(pictureBox1, "pictureBox1");
      pictureBox1.BackgroundImage = null;
      errorProvider.SetError(pictureBox1, resources.GetString("pictureBox1.Error"));
      pictureBox1.Font = null;
      localizedHelpProvider.SetHelpKeyword(pictureBox1, null);
      localizedHelpProvider.SetHelpNavigator(pictureBox1, (HelpNavigator)resources.GetObject("pictureBox1.HelpNavigator"));
      localizedHelpProvider.SetHelpString(pictureBox1, null);
      errorProvider.SetIconAlignment(pictureBox1, (ErrorIconAlignment)resources.GetObject("pictureBox1.IconAlignment"));
      errorProvider.SetIconPadding(pictureBox1, (int)resources.GetObject("pictureBox1.IconPadding"));
      pictureBox1.Image = Resources.Keyb_gh_1202;
      pictureBox1.ImageLocation = null;
      pictureBox1.Name = "pictureBox1";
      localizedHelpProvider.SetShowHelp(pictureBox1, (bool)resources.GetObject("pictureBox1.ShowHelp"));
      pictureBox1.TabStop = false;
      phoneNumberToolTip.SetToolTip(pictureBox1, resources.GetString("pictureBox1.ToolTip"));
      // 
      // func1ComboBox
      // 
      func1ComboBox.AccessibleDescription = null;
      func1ComboBox.AccessibleName = null;
      resources.ApplyResources(func1ComboBox, "func1ComboBox");
      func1ComboBox.BackgroundImage = null;
      func1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(func1ComboBox, resources.GetString("func1ComboBox.Error"));
      func1ComboBox.Font = null;
      func1ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(func1ComboBox, resources.GetString("func1ComboBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func1ComboBox, (HelpNavigator)resources.GetObject("func1ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func1ComboBox, null);
      errorProvider.SetIconAlignment(func1ComboBox, (ErrorIconAlignment)resources.GetObject("func1ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(func1ComboBox, (int)resources.GetObject("func1ComboBox.IconPadding"));
      func1ComboBox.Name = "func1ComboBox";
      localizedHelpProvider.SetShowHelp(func1ComboBox, (bool)resources.GetObject("func1ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func1ComboBox, resources.GetString("func1ComboBox.ToolTip"));
      // 
      // func1TextBox
      // 
      func1TextBox.AccessibleDescription = null;
      func1TextBox.AccessibleName = null;
      resources.ApplyResources(func1TextBox, "func1TextBox");
      func1TextBox.BackgroundImage = null;
      errorProvider.SetError(func1TextBox, resources.GetString("func1TextBox.Error"));
      func1TextBox.Font = null;
      localizedHelpProvider.SetHelpKeyword(func1TextBox, resources.GetString("func1TextBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func1TextBox, (HelpNavigator)resources.GetObject("func1TextBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func1TextBox, null);
      errorProvider.SetIconAlignment(func1TextBox, (ErrorIconAlignment)resources.GetObject("func1TextBox.IconAlignment"));
      errorProvider.SetIconPadding(func1TextBox, (int)resources.GetObject("func1TextBox.IconPadding"));
      func1TextBox.Name = "func1TextBox";
      localizedHelpProvider.SetShowHelp(func1TextBox, (bool)resources.GetObject("func1TextBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func1TextBox, resources.GetString("func1TextBox.ToolTip"));
      func1TextBox.VisibleChanged += funcDataTextBox_VisibleChanged;
      func1TextBox.TextChanged += funcDataTextBox_TextChanged;
      // 
      // func2ComboBox
      // 
      func2ComboBox.AccessibleDescription = null;
      func2ComboBox.AccessibleName = null;
      resources.ApplyResources(func2ComboBox, "func2ComboBox");
      func2ComboBox.BackgroundImage = null;
      func2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(func2ComboBox, resources.GetString("func2ComboBox.Error"));
      func2ComboBox.Font = null;
      func2ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(func2ComboBox, resources.GetString("func2ComboBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func2ComboBox, (HelpNavigator)resources.GetObject("func2ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func2ComboBox, null);
      errorProvider.SetIconAlignment(func2ComboBox, (ErrorIconAlignment)resources.GetObject("func2ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(func2ComboBox, (int)resources.GetObject("func2ComboBox.IconPadding"));
      func2ComboBox.Name = "func2ComboBox";
      localizedHelpProvider.SetShowHelp(func2ComboBox, (bool)resources.GetObject("func2ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func2ComboBox, resources.GetString("func2ComboBox.ToolTip"));
      // 
      // func2TextBox
      // 
      func2TextBox.AccessibleDescription = null;
      func2TextBox.AccessibleName = null;
      resources.ApplyResources(func2TextBox, "func2TextBox");
      func2TextBox.BackgroundImage = null;
      errorProvider.SetError(func2TextBox, resources.GetString("func2TextBox.Error"));
      func2TextBox.Font = null;
      localizedHelpProvider.SetHelpKeyword(func2TextBox, resources.GetString("func2TextBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func2TextBox, (HelpNavigator)resources.GetObject("func2TextBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func2TextBox, null);
      errorProvider.SetIconAlignment(func2TextBox, (ErrorIconAlignment)resources.GetObject("func2TextBox.IconAlignment"));
      errorProvider.SetIconPadding(func2TextBox, (int)resources.GetObject("func2TextBox.IconPadding"));
      func2TextBox.Name = "func2TextBox";
      localizedHelpProvider.SetShowHelp(func2TextBox, (bool)resources.GetObject("func2TextBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func2TextBox, resources.GetString("func2TextBox.ToolTip"));
      func2TextBox.VisibleChanged += funcDataTextBox_VisibleChanged;
      func2TextBox.TextChanged += funcDataTextBox_TextChanged;
      // 
      // func4ComboBox
      // 
      func4ComboBox.AccessibleDescription = null;
      func4ComboBox.AccessibleName = null;
      resources.ApplyResources(func4ComboBox, "func4ComboBox");
      func4ComboBox.BackgroundImage = null;
      func4ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(func4ComboBox, resources.GetString("func4ComboBox.Error"));
      func4ComboBox.Font = null;
      func4ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(func4ComboBox, resources.GetString("func4ComboBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func4ComboBox, (HelpNavigator)resources.GetObject("func4ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func4ComboBox, null);
      errorProvider.SetIconAlignment(func4ComboBox, (ErrorIconAlignment)resources.GetObject("func4ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(func4ComboBox, (int)resources.GetObject("func4ComboBox.IconPadding"));
      func4ComboBox.Name = "func4ComboBox";
      localizedHelpProvider.SetShowHelp(func4ComboBox, (bool)resources.GetObject("func4ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func4ComboBox, resources.GetString("func4ComboBox.ToolTip"));
      // 
      // func4TextBox
      // 
      func4TextBox.AccessibleDescription = null;
      func4TextBox.AccessibleName = null;
      resources.ApplyResources(func4TextBox, "func4TextBox");
      func4TextBox.BackgroundImage = null;
      errorProvider.SetError(func4TextBox, resources.GetString("func4TextBox.Error"));
      func4TextBox.Font = null;
      localizedHelpProvider.SetHelpKeyword(func4TextBox, resources.GetString("func4TextBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func4TextBox, (HelpNavigator)resources.GetObject("func4TextBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func4TextBox, null);
      errorProvider.SetIconAlignment(func4TextBox, (ErrorIconAlignment)resources.GetObject("func4TextBox.IconAlignment"));
      errorProvider.SetIconPadding(func4TextBox, (int)resources.GetObject("func4TextBox.IconPadding"));
      func4TextBox.Name = "func4TextBox";
      localizedHelpProvider.SetShowHelp(func4TextBox, (bool)resources.GetObject("func4TextBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func4TextBox, resources.GetString("func4TextBox.ToolTip"));
      func4TextBox.VisibleChanged += funcDataTextBox_VisibleChanged;
      func4TextBox.TextChanged += funcDataTextBox_TextChanged;
      // 
      // label1
      // 
      label1.AccessibleDescription = null;
      label1.AccessibleName = null;
      resources.ApplyResources(label1, "label1");
      errorProvider.SetError(label1, resources.GetString("label1.Error"));
      label1.ForeColor = Color.Maroon;
      localizedHelpProvider.SetHelpKeyword(label1, null);
      localizedHelpProvider.SetHelpNavigator(label1, (HelpNavigator)resources.GetObject("label1.HelpNavigator"));
      localizedHelpProvider.SetHelpString(label1, null);
      errorProvider.SetIconAlignment(label1, (ErrorIconAlignment)resources.GetObject("label1.IconAlignment"));
      errorProvider.SetIconPadding(label1, (int)resources.GetObject("label1.IconPadding"));
      label1.Name = "label1";
      localizedHelpProvider.SetShowHelp(label1, (bool)resources.GetObject("label1.ShowHelp"));
      phoneNumberToolTip.SetToolTip(label1, resources.GetString("label1.ToolTip"));
      // 
      // groupBox1
      // 
      groupBox1.AccessibleDescription = null;
      groupBox1.AccessibleName = null;
      resources.ApplyResources(groupBox1, "groupBox1");
      groupBox1.BackgroundImage = null;
      groupBox1.Controls.Add(func4TextBox);
      groupBox1.Controls.Add(phoneNumber4Label);
      groupBox1.Controls.Add(alarmPhoneNumberLabel);
      groupBox1.Controls.Add(phoneNumber2Label);
      groupBox1.Controls.Add(phoneNumber1Label);
      groupBox1.Controls.Add(alarmTextBox);
      groupBox1.Controls.Add(alarmComboBox);
      groupBox1.Controls.Add(sms4ComboBox);
      groupBox1.Controls.Add(sms2ComboBox);
      groupBox1.Controls.Add(sms3ComboBox);
      groupBox1.Controls.Add(sms1ComboBox);
      groupBox1.Controls.Add(func1ComboBox);
      groupBox1.Controls.Add(func1TextBox);
      groupBox1.Controls.Add(func3TextBox);
      groupBox1.Controls.Add(func3ComboBox);
      groupBox1.Controls.Add(func2ComboBox);
      groupBox1.Controls.Add(func2TextBox);
      groupBox1.Controls.Add(func4ComboBox);
      groupBox1.Controls.Add(pictureBox1);
      groupBox1.Controls.Add(label1);
      groupBox1.Controls.Add(phoneNumber3Label);
      groupBox1.Controls.Add(label2);
      errorProvider.SetError(groupBox1, resources.GetString("groupBox1.Error"));
      groupBox1.Font = null;
      localizedHelpProvider.SetHelpKeyword(groupBox1, null);
      localizedHelpProvider.SetHelpNavigator(groupBox1, (HelpNavigator)resources.GetObject("groupBox1.HelpNavigator"));
      localizedHelpProvider.SetHelpString(groupBox1, null);
      errorProvider.SetIconAlignment(groupBox1, (ErrorIconAlignment)resources.GetObject("groupBox1.IconAlignment"));
      errorProvider.SetIconPadding(groupBox1, (int)resources.GetObject("groupBox1.IconPadding"));
      groupBox1.Name = "groupBox1";
      localizedHelpProvider.SetShowHelp(groupBox1, (bool)resources.GetObject("groupBox1.ShowHelp"));
      groupBox1.TabStop = false;
      phoneNumberToolTip.SetToolTip(groupBox1, resources.GetString("groupBox1.ToolTip"));
      // 
      // phoneNumber4Label
      // 
      phoneNumber4Label.AccessibleDescription = null;
      phoneNumber4Label.AccessibleName = null;
      resources.ApplyResources(phoneNumber4Label, "phoneNumber4Label");
      errorProvider.SetError(phoneNumber4Label, resources.GetString("phoneNumber4Label.Error"));
      phoneNumber4Label.Font = null;
      localizedHelpProvider.SetHelpKeyword(phoneNumber4Label, null);
      localizedHelpProvider.SetHelpNavigator(phoneNumber4Label, (HelpNavigator)resources.GetObject("phoneNumber4Label.HelpNavigator"));
      localizedHelpProvider.SetHelpString(phoneNumber4Label, null);
      errorProvider.SetIconAlignment(phoneNumber4Label, (ErrorIconAlignment)resources.GetObject("phoneNumber4Label.IconAlignment"));
      errorProvider.SetIconPadding(phoneNumber4Label, (int)resources.GetObject("phoneNumber4Label.IconPadding"));
      phoneNumber4Label.Name = "phoneNumber4Label";
      localizedHelpProvider.SetShowHelp(phoneNumber4Label, (bool)resources.GetObject("phoneNumber4Label.ShowHelp"));
      phoneNumberToolTip.SetToolTip(phoneNumber4Label, resources.GetString("phoneNumber4Label.ToolTip"));
      // 
      // alarmPhoneNumberLabel
      // 
      alarmPhoneNumberLabel.AccessibleDescription = null;
      alarmPhoneNumberLabel.AccessibleName = null;
      resources.ApplyResources(alarmPhoneNumberLabel, "alarmPhoneNumberLabel");
      errorProvider.SetError(alarmPhoneNumberLabel, resources.GetString("alarmPhoneNumberLabel.Error"));
      alarmPhoneNumberLabel.Font = null;
      localizedHelpProvider.SetHelpKeyword(alarmPhoneNumberLabel, null);
      localizedHelpProvider.SetHelpNavigator(alarmPhoneNumberLabel, (HelpNavigator)resources.GetObject("alarmPhoneNumberLabel.HelpNavigator"));
      localizedHelpProvider.SetHelpString(alarmPhoneNumberLabel, null);
      errorProvider.SetIconAlignment(alarmPhoneNumberLabel, (ErrorIconAlignment)resources.GetObject("alarmPhoneNumberLabel.IconAlignment"));
      errorProvider.SetIconPadding(alarmPhoneNumberLabel, (int)resources.GetObject("alarmPhoneNumberLabel.IconPadding"));
      alarmPhoneNumberLabel.Name = "alarmPhoneNumberLabel";
      localizedHelpProvider.SetShowHelp(alarmPhoneNumberLabel, (bool)resources.GetObject("alarmPhoneNumberLabel.ShowHelp"));
      phoneNumberToolTip.SetToolTip(alarmPhoneNumberLabel, resources.GetString("alarmPhoneNumberLabel.ToolTip"));
      // 
      // phoneNumber2Label
      // 
      phoneNumber2Label.AccessibleDescription = null;
      phoneNumber2Label.AccessibleName = null;
      resources.ApplyResources(phoneNumber2Label, "phoneNumber2Label");
      errorProvider.SetError(phoneNumber2Label, resources.GetString("phoneNumber2Label.Error"));
      phoneNumber2Label.Font = null;
      localizedHelpProvider.SetHelpKeyword(phoneNumber2Label, null);
      localizedHelpProvider.SetHelpNavigator(phoneNumber2Label, (HelpNavigator)resources.GetObject("phoneNumber2Label.HelpNavigator"));
      localizedHelpProvider.SetHelpString(phoneNumber2Label, null);
      errorProvider.SetIconAlignment(phoneNumber2Label, (ErrorIconAlignment)resources.GetObject("phoneNumber2Label.IconAlignment"));
      errorProvider.SetIconPadding(phoneNumber2Label, (int)resources.GetObject("phoneNumber2Label.IconPadding"));
      phoneNumber2Label.Name = "phoneNumber2Label";
      localizedHelpProvider.SetShowHelp(phoneNumber2Label, (bool)resources.GetObject("phoneNumber2Label.ShowHelp"));
      phoneNumberToolTip.SetToolTip(phoneNumber2Label, resources.GetString("phoneNumber2Label.ToolTip"));
      // 
      // phoneNumber1Label
      // 
      phoneNumber1Label.AccessibleDescription = null;
      phoneNumber1Label.AccessibleName = null;
      resources.ApplyResources(phoneNumber1Label, "phoneNumber1Label");
      errorProvider.SetError(phoneNumber1Label, resources.GetString("phoneNumber1Label.Error"));
      phoneNumber1Label.Font = null;
      localizedHelpProvider.SetHelpKeyword(phoneNumber1Label, null);
      localizedHelpProvider.SetHelpNavigator(phoneNumber1Label, (HelpNavigator)resources.GetObject("phoneNumber1Label.HelpNavigator"));
      localizedHelpProvider.SetHelpString(phoneNumber1Label, null);
      errorProvider.SetIconAlignment(phoneNumber1Label, (ErrorIconAlignment)resources.GetObject("phoneNumber1Label.IconAlignment"));
      errorProvider.SetIconPadding(phoneNumber1Label, (int)resources.GetObject("phoneNumber1Label.IconPadding"));
      phoneNumber1Label.Name = "phoneNumber1Label";
      localizedHelpProvider.SetShowHelp(phoneNumber1Label, (bool)resources.GetObject("phoneNumber1Label.ShowHelp"));
      phoneNumberToolTip.SetToolTip(phoneNumber1Label, resources.GetString("phoneNumber1Label.ToolTip"));
      // 
      // alarmTextBox
      // 
      alarmTextBox.AccessibleDescription = null;
      alarmTextBox.AccessibleName = null;
      resources.ApplyResources(alarmTextBox, "alarmTextBox");
      alarmTextBox.BackgroundImage = null;
      errorProvider.SetError(alarmTextBox, resources.GetString("alarmTextBox.Error"));
      alarmTextBox.Font = null;
      localizedHelpProvider.SetHelpKeyword(alarmTextBox, null);
      localizedHelpProvider.SetHelpNavigator(alarmTextBox, (HelpNavigator)resources.GetObject("alarmTextBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(alarmTextBox, null);
      errorProvider.SetIconAlignment(alarmTextBox, (ErrorIconAlignment)resources.GetObject("alarmTextBox.IconAlignment"));
      errorProvider.SetIconPadding(alarmTextBox, (int)resources.GetObject("alarmTextBox.IconPadding"));
      alarmTextBox.Name = "alarmTextBox";
      localizedHelpProvider.SetShowHelp(alarmTextBox, (bool)resources.GetObject("alarmTextBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(alarmTextBox, resources.GetString("alarmTextBox.ToolTip"));
      alarmTextBox.VisibleChanged += funcDataTextBox_VisibleChanged;
      // 
      // alarmComboBox
      // 
      alarmComboBox.AccessibleDescription = null;
      alarmComboBox.AccessibleName = null;
      resources.ApplyResources(alarmComboBox, "alarmComboBox");
      alarmComboBox.BackgroundImage = null;
      alarmComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(alarmComboBox, resources.GetString("alarmComboBox.Error"));
      alarmComboBox.Font = null;
      alarmComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(alarmComboBox, null);
      localizedHelpProvider.SetHelpNavigator(alarmComboBox, (HelpNavigator)resources.GetObject("alarmComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(alarmComboBox, null);
      errorProvider.SetIconAlignment(alarmComboBox, (ErrorIconAlignment)resources.GetObject("alarmComboBox.IconAlignment"));
      errorProvider.SetIconPadding(alarmComboBox, (int)resources.GetObject("alarmComboBox.IconPadding"));
      alarmComboBox.Name = "alarmComboBox";
      localizedHelpProvider.SetShowHelp(alarmComboBox, (bool)resources.GetObject("alarmComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(alarmComboBox, resources.GetString("alarmComboBox.ToolTip"));
      // 
      // sms4ComboBox
      // 
      sms4ComboBox.AccessibleDescription = null;
      sms4ComboBox.AccessibleName = null;
      resources.ApplyResources(sms4ComboBox, "sms4ComboBox");
      sms4ComboBox.BackgroundImage = null;
      sms4ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(sms4ComboBox, resources.GetString("sms4ComboBox.Error"));
      sms4ComboBox.Font = null;
      sms4ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(sms4ComboBox, null);
      localizedHelpProvider.SetHelpNavigator(sms4ComboBox, (HelpNavigator)resources.GetObject("sms4ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(sms4ComboBox, null);
      errorProvider.SetIconAlignment(sms4ComboBox, (ErrorIconAlignment)resources.GetObject("sms4ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(sms4ComboBox, (int)resources.GetObject("sms4ComboBox.IconPadding"));
      sms4ComboBox.Name = "sms4ComboBox";
      localizedHelpProvider.SetShowHelp(sms4ComboBox, (bool)resources.GetObject("sms4ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(sms4ComboBox, resources.GetString("sms4ComboBox.ToolTip"));
      // 
      // sms2ComboBox
      // 
      sms2ComboBox.AccessibleDescription = null;
      sms2ComboBox.AccessibleName = null;
      resources.ApplyResources(sms2ComboBox, "sms2ComboBox");
      sms2ComboBox.BackgroundImage = null;
      sms2ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(sms2ComboBox, resources.GetString("sms2ComboBox.Error"));
      sms2ComboBox.Font = null;
      sms2ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(sms2ComboBox, null);
      localizedHelpProvider.SetHelpNavigator(sms2ComboBox, (HelpNavigator)resources.GetObject("sms2ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(sms2ComboBox, null);
      errorProvider.SetIconAlignment(sms2ComboBox, (ErrorIconAlignment)resources.GetObject("sms2ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(sms2ComboBox, (int)resources.GetObject("sms2ComboBox.IconPadding"));
      sms2ComboBox.Name = "sms2ComboBox";
      localizedHelpProvider.SetShowHelp(sms2ComboBox, (bool)resources.GetObject("sms2ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(sms2ComboBox, resources.GetString("sms2ComboBox.ToolTip"));
      // 
      // sms3ComboBox
      // 
      sms3ComboBox.AccessibleDescription = null;
      sms3ComboBox.AccessibleName = null;
      resources.ApplyResources(sms3ComboBox, "sms3ComboBox");
      sms3ComboBox.BackgroundImage = null;
      sms3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(sms3ComboBox, resources.GetString("sms3ComboBox.Error"));
      sms3ComboBox.Font = null;
      sms3ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(sms3ComboBox, null);
      localizedHelpProvider.SetHelpNavigator(sms3ComboBox, (HelpNavigator)resources.GetObject("sms3ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(sms3ComboBox, null);
      errorProvider.SetIconAlignment(sms3ComboBox, (ErrorIconAlignment)resources.GetObject("sms3ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(sms3ComboBox, (int)resources.GetObject("sms3ComboBox.IconPadding"));
      sms3ComboBox.Name = "sms3ComboBox";
      localizedHelpProvider.SetShowHelp(sms3ComboBox, (bool)resources.GetObject("sms3ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(sms3ComboBox, resources.GetString("sms3ComboBox.ToolTip"));
      // 
      // sms1ComboBox
      // 
      sms1ComboBox.AccessibleDescription = null;
      sms1ComboBox.AccessibleName = null;
      resources.ApplyResources(sms1ComboBox, "sms1ComboBox");
      sms1ComboBox.BackgroundImage = null;
      sms1ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(sms1ComboBox, resources.GetString("sms1ComboBox.Error"));
      sms1ComboBox.Font = null;
      sms1ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(sms1ComboBox, null);
      localizedHelpProvider.SetHelpNavigator(sms1ComboBox, (HelpNavigator)resources.GetObject("sms1ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(sms1ComboBox, null);
      errorProvider.SetIconAlignment(sms1ComboBox, (ErrorIconAlignment)resources.GetObject("sms1ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(sms1ComboBox, (int)resources.GetObject("sms1ComboBox.IconPadding"));
      sms1ComboBox.Name = "sms1ComboBox";
      localizedHelpProvider.SetShowHelp(sms1ComboBox, (bool)resources.GetObject("sms1ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(sms1ComboBox, resources.GetString("sms1ComboBox.ToolTip"));
      // 
      // func3TextBox
      // 
      func3TextBox.AccessibleDescription = null;
      func3TextBox.AccessibleName = null;
      resources.ApplyResources(func3TextBox, "func3TextBox");
      func3TextBox.BackgroundImage = null;
      errorProvider.SetError(func3TextBox, resources.GetString("func3TextBox.Error"));
      func3TextBox.Font = null;
      localizedHelpProvider.SetHelpKeyword(func3TextBox, resources.GetString("func3TextBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func3TextBox, (HelpNavigator)resources.GetObject("func3TextBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func3TextBox, null);
      errorProvider.SetIconAlignment(func3TextBox, (ErrorIconAlignment)resources.GetObject("func3TextBox.IconAlignment"));
      errorProvider.SetIconPadding(func3TextBox, (int)resources.GetObject("func3TextBox.IconPadding"));
      func3TextBox.Name = "func3TextBox";
      localizedHelpProvider.SetShowHelp(func3TextBox, (bool)resources.GetObject("func3TextBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func3TextBox, resources.GetString("func3TextBox.ToolTip"));
      func3TextBox.VisibleChanged += funcDataTextBox_VisibleChanged;
      func3TextBox.TextChanged += funcDataTextBox_TextChanged;
      // 
      // func3ComboBox
      // 
      func3ComboBox.AccessibleDescription = null;
      func3ComboBox.AccessibleName = null;
      resources.ApplyResources(func3ComboBox, "func3ComboBox");
      func3ComboBox.BackgroundImage = null;
      func3ComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
      errorProvider.SetError(func3ComboBox, resources.GetString("func3ComboBox.Error"));
      func3ComboBox.Font = null;
      func3ComboBox.FormattingEnabled = true;
      localizedHelpProvider.SetHelpKeyword(func3ComboBox, resources.GetString("func3ComboBox.HelpKeyword"));
      localizedHelpProvider.SetHelpNavigator(func3ComboBox, (HelpNavigator)resources.GetObject("func3ComboBox.HelpNavigator"));
      localizedHelpProvider.SetHelpString(func3ComboBox, null);
      errorProvider.SetIconAlignment(func3ComboBox, (ErrorIconAlignment)resources.GetObject("func3ComboBox.IconAlignment"));
      errorProvider.SetIconPadding(func3ComboBox, (int)resources.GetObject("func3ComboBox.IconPadding"));
      func3ComboBox.Name = "func3ComboBox";
      localizedHelpProvider.SetShowHelp(func3ComboBox, (bool)resources.GetObject("func3ComboBox.ShowHelp"));
      phoneNumberToolTip.SetToolTip(func3ComboBox, resources.GetString("func3ComboBox.ToolTip"));
      // 
      // phoneNumber3Label
      // 
      phoneNumber3Label.AccessibleDescription = null;
      phoneNumber3Label.AccessibleName = null;
      resources.ApplyResources(phoneNumber3Label, "phoneNumber3Label");
      errorProvider.SetError(phoneNumber3Label, resources.GetString("phoneNumber3Label.Error"));
      phoneNumber3Label.Font = null;
      localizedHelpProvider.SetHelpKeyword(phoneNumber3Label, null);
      localizedHelpProvider.SetHelpNavigator(phoneNumber3Label, (HelpNavigator)resources.GetObject("phoneNumber3Label.HelpNavigator"));
      localizedHelpProvider.SetHelpString(phoneNumber3Label, null);
      errorProvider.SetIconAlignment(phoneNumber3Label, (ErrorIconAlignment)resources.GetObject("phoneNumber3Label.IconAlignment"));
      errorProvider.SetIconPadding(phoneNumber3Label, (int)resources.GetObject("phoneNumber3Label.IconPadding"));
      phoneNumber3Label.Name = "phoneNumber3Label";
      localizedHelpProvider.SetShowHelp(phoneNumber3Label, (bool)resources.GetObject("phoneNumber3Label.ShowHelp"));
      phoneNumberToolTip.SetToolTip(phoneNumber3Label, resources.GetString("phoneNumber3Label.ToolTip"));
      // 
      // label2
      // 
      label2.AccessibleDescription = null;
      label2.AccessibleName = null;
      resources.ApplyResources(label2, "label2");
      errorProvider.SetError(label2, resources.GetString("label2.Error"));
      label2.Font = null;
      label2.ForeColor = Color.FromArgb(64, 64, 64);
      localizedHelpProvider.SetHelpKeyword(label2, null);
      localizedHelpProvider.SetHelpNavigator(label2, (HelpNavigator)resources.GetObject("label2.HelpNavigator"));
      localizedHelpProvider.SetHelpString(label2, null);
      errorProvider.SetIconAlignment(label2, (ErrorIconAlignment)resources.GetObject("label2.IconAlignment"));
      errorProvider.SetIconPadding(label2, (int)resources.GetObject("label2.IconPadding"));
      label2.Name = "label2";
      localizedHelpProvider.SetShowHelp(label2, (bool)resources.GetObject("label2.ShowHelp"));
      phoneNumberToolTip.SetToolTip(label2, resources.GetString("label2.ToolTip"));
      // 
      // errorProvider
      // 
      errorProvider.ContainerControl = this;
      resources.ApplyResources(errorProvider, "errorProvider");
      // 
      // KeyboardPage
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.BackgroundImage = null;
      errorProvider.SetError(this, resources.GetString("$this.Error"));
      this.Font = null;
      localizedHelpProvider.SetHelpKeyword(this, null);
      localizedHelpProvider.SetHelpNavigator(this, (HelpNavigator)resources.GetObject("$this.HelpNavigator"));
      localizedHelpProvider.SetHelpString(this, null);
      errorProvider.SetIconAlignment(this, (ErrorIconAlignment)resources.GetObject("$this.IconAlignment"));
      errorProvider.SetIconPadding(this, (int)resources.GetObject("$this.IconPadding"));
      this.Name = "KeyboardPage";
      localizedHelpProvider.SetShowHelp(this, (bool)resources.GetObject("$this.ShowHelp"));
      phoneNumberToolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
      this.VisibleChanged += KeyboardPage_VisibleChanged;
      basePanel.ResumeLayout(false);
      ((ISupportInitialize)pictureBox1).EndInit();
      groupBox1.ResumeLayout(false);
      groupBox1.PerformLayout();
      ((ISupportInitialize)errorProvider).EndInit();
      ResumeLayout(false);
      PerformLayout();
    }

    #endregion

    #region Protected methods

    /// <summary>
    /// The base page is set up before InitializeComponent, and every handler below refers to
    /// controls that InitializeComponent creates, so the order of these calls must stay.
    /// </summary>
    protected override void InitializePage()
    {
      base.InitializePage();

      InitializeComponent();

      // Replaces the picture that InitializeComponent loaded.
      pictureBox1.Image = Resources.Graphic_Keyboard_Empty;

      // All five data boxes share one tooltip handler pair and one validation handler, each of
      // which works on the sender.
      func1TextBox.MouseEnter += funcTextBox_MouseEnter;
      func2TextBox.MouseEnter += funcTextBox_MouseEnter;
      func3TextBox.MouseEnter += funcTextBox_MouseEnter;
      func4TextBox.MouseEnter += funcTextBox_MouseEnter;
      alarmTextBox.MouseEnter += funcTextBox_MouseEnter;

      func1TextBox.MouseLeave += funcTextBox_MouseLeave;
      func2TextBox.MouseLeave += funcTextBox_MouseLeave;
      func3TextBox.MouseLeave += funcTextBox_MouseLeave;
      func4TextBox.MouseLeave += funcTextBox_MouseLeave;
      alarmTextBox.MouseLeave += funcTextBox_MouseLeave;

      func1TextBox.Validating += funcTextBox_Validating;
      func2TextBox.Validating += funcTextBox_Validating;
      func3TextBox.Validating += funcTextBox_Validating;
      func4TextBox.Validating += funcTextBox_Validating;
      alarmTextBox.Validating += funcTextBox_Validating;

      // Created before the alarm CurrentChanged handler is attached, because that handler sets its
      // IsVisible as soon as the current row changes.
      _alarmPage2 = new AlarmPage2();
      _alarmKeyFunctions.CurrentChanged += (sender, e) =>
      {
        // Current is assumed to be a DataRowView with an "Id" column holding a KeyFunction; an
        // empty binding source would make Current null and throw here.
        DataRowView current = (DataRowView)((BindingSource)sender).Current;
        alarmTextBox.Visible = (bool)current["NeedData"];
        // The second alarm page is shown only when the alarm key is not set to the Alarm function.
        _alarmPage2.IsVisible = !((KeyFunction)current["Id"] == KeyFunction.AlarmOn);
      };
      // The number box shows while the alarm key's function needs data; the CurrentChanged
      // handler above and SetConfigMessages set it the same way.
      alarmTextBox.DataBindings.Add("Visible", _alarmKeyFunctions, "NeedData");
      // The combo shows the "Name" column and its SelectedValue is the "Id", which the
      // SetConfigMessages binding ties to the message's parameter 0.
      alarmComboBox.DisplayMember = "Name";
      alarmComboBox.ValueMember = "Id";
      alarmComboBox.DataSource = _alarmKeyFunctions;
      // Sizing the drop-down to the item count shows every function without a scroll bar.
      alarmComboBox.MaxDropDownItems = _alarmKeyFunctions.Count;

      // Key 1 sits in the left column at y 135; key 3 repeats this layout at y 216.
      _func1KeyFunctions.CurrentChanged += (sender, e) =>
      {
        DataRowView current = (DataRowView)((BindingSource)sender).Current;
        // The box is hidden while it is resized and moved, then shown again only if it was visible
        // before, so the "NeedData" binding keeps control of visibility.
        bool visible = func1TextBox.Visible;
        func1TextBox.Visible = false;
        // Showing the SMS type combo shrinks the text box and shifts it right by 58 pixels (2→60,
        // width 149→91) so both fit in the same row.
        if ((KeyFunction)current["Id"] == KeyFunction.Sms)
        {
          func1TextBox.Size = new Size(91, 20);
          func1TextBox.Location = new Point(60, 135);
          sms1ComboBox.Visible = true;
        }
        else
        {
          func1TextBox.Size = new Size(149, 20);
          func1TextBox.Location = new Point(2, 135);
          sms1ComboBox.Visible = false;
        }
        if (visible)
        {
          func1TextBox.Visible = true;
        }
      };
      func1TextBox.DataBindings.Add("Visible", _func1KeyFunctions, "NeedData");
      func1ComboBox.DisplayMember = "Name";
      func1ComboBox.ValueMember = "Id";
      func1ComboBox.DataSource = _func1KeyFunctions;
      func1ComboBox.MaxDropDownItems = _func1KeyFunctions.Count;

      // The SMS type combo shows the "Value" column and yields "Id", which the Format and Parse
      // handlers compare with SMSFunction values.
      sms1ComboBox.DisplayMember = "Value";
      sms1ComboBox.ValueMember = "Id";
      sms1ComboBox.DataSource = Util.SmsFuncBindingSource;

      // Key 2 sits in the right column at y 135: with Sms the box moves from x 261 to 319 and its
      // width drops from 148 to 91.
      _func2KeyFunctions.CurrentChanged += (sender, e) =>
      {
        DataRowView current = (DataRowView)((BindingSource)sender).Current;
        bool visible = func2TextBox.Visible;
        func2TextBox.Visible = false;
        if ((KeyFunction)current["Id"] == KeyFunction.Sms)
        {
          func2TextBox.Size = new Size(91, 20);
          func2TextBox.Location = new Point(319, 135);
          sms2ComboBox.Visible = true;
        }
        else
        {
          func2TextBox.Size = new Size(148, 20);
          func2TextBox.Location = new Point(261, 135);
          sms2ComboBox.Visible = false;
        }
        if (visible)
        {
          func2TextBox.Visible = true;
        }
      };
      func2ComboBox.DisplayMember = "Name";
      func2ComboBox.ValueMember = "Id";
      func2ComboBox.DataSource = _func2KeyFunctions;
      func2ComboBox.MaxDropDownItems = _func2KeyFunctions.Count;

      func2TextBox.DataBindings.Add("Visible", _func2KeyFunctions, "NeedData");
      sms2ComboBox.DisplayMember = "Value";
      sms2ComboBox.ValueMember = "Id";
      sms2ComboBox.DataSource = Util.SmsFuncBindingSource;
      _func3KeyFunctions.CurrentChanged += (sender, e) =>
      {
        DataRowView current = (DataRowView)((BindingSource)sender).Current;
        bool visible = func3TextBox.Visible;
        func3TextBox.Visible = false;
        if ((KeyFunction)current["Id"] == KeyFunction.Sms)
        {
          func3TextBox.Size = new Size(91, 20);
          func3TextBox.Location = new Point(60, 216);
          sms3ComboBox.Visible = true;
        }
        else
        {
          func3TextBox.Size = new Size(149, 20);
          func3TextBox.Location = new Point(2, 216);
          sms3ComboBox.Visible = false;
        }
        if (visible)
        {
          func3TextBox.Visible = true;
        }
      };
      func3TextBox.DataBindings.Add("Visible", _func3KeyFunctions, "NeedData");
      func3ComboBox.DisplayMember = "Name";
      func3ComboBox.ValueMember = "Id";
      func3ComboBox.DataSource = _func3KeyFunctions;
      func3ComboBox.MaxDropDownItems = _func3KeyFunctions.Count;
      sms3ComboBox.DisplayMember = "Value";
      sms3ComboBox.ValueMember = "Id";
      sms3ComboBox.DataSource = Util.SmsFuncBindingSource;

      // Key 4 sits in the right column at y 218: with Sms the box moves from x 262 to 319 and its
      // width drops from 148 to 91.
      _func4KeyFunctions.CurrentChanged += (sender, e) =>
      {
        DataRowView current = (DataRowView)((BindingSource)sender).Current;
        bool visible = func4TextBox.Visible;
        func4TextBox.Visible = false;
        if ((KeyFunction)current["Id"] == KeyFunction.Sms)
        {
          func4TextBox.Size = new Size(91, 20);
          func4TextBox.Location = new Point(319, 218);
          sms4ComboBox.Visible = true;
        }
        else
        {
          func4TextBox.Size = new Size(148, 20);
          func4TextBox.Location = new Point(262, 218);
          sms4ComboBox.Visible = false;
        }
        if (visible)
        {
          func4TextBox.Visible = true;
        }
      };
      func4ComboBox.DisplayMember = "Name";
      func4ComboBox.ValueMember = "Id";
      func4ComboBox.DataSource = _func4KeyFunctions;
      func4ComboBox.MaxDropDownItems = _func4KeyFunctions.Count;

      func4TextBox.DataBindings.Add("Visible", _func4KeyFunctions, "NeedData");
      sms4ComboBox.DisplayMember = "Value";
      sms4ComboBox.ValueMember = "Id";
      sms4ComboBox.DataSource = Util.SmsFuncBindingSource;
    }

    #endregion

    /// <summary>
    /// Passing false tells bound controls that only the items changed, not the schema, so each
    /// combo rereads its list and current position without rebuilding its columns.
    /// </summary>
    private void ResetBindings()
    {
      _alarmKeyFunctions.ResetBindings(false);
      _func1KeyFunctions.ResetBindings(false);
      _func2KeyFunctions.ResetBindings(false);
      _func3KeyFunctions.ResetBindings(false);
      _func4KeyFunctions.ResetBindings(false);
    }

    #region Public properties

    /// <summary>
    /// A new list is built on each call, so callers cannot change the page's own state through it;
    /// before InitializePage the single entry is null.
    /// </summary>
    public IList<IWizardPage> Pages
    {
      get { return new List<IWizardPage> { _alarmPage2 }; }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Each key is bound only when its message exists with exactly two params, so a missing key
    /// leaves its controls bound to whatever an earlier call gave them.
    /// </summary>
    public override void SetConfigMessages(ConfigMessages configMessages)
    {
      base.SetConfigMessages(configMessages);
      _configMessages = configMessages;
      // Bindings are refreshed before rebinding so the combo boxes pick up the current rows of
      // their sources.
      ResetBindings();

      // ALARM
      var alarmMessage = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 0);
      // The alarm key is KEY0 and keys 1 to 4 are KEY1 to KEY4, as the Device configuration's
      // keyboard page holds them. Only messages with exactly 2 params are bound; any other count
      // leaves the controls without bindings rather than indexing out of range. Param 0 holds the
      // function id and param 1 its data.
      if (alarmMessage != null && alarmMessage.Parameters.Count == 2)
      {
        // The alarm combo ends up with one binding, which is why DataBindings[0] below is the one
        // just added.
        alarmComboBox.DataBindings.Clear();
        alarmComboBox.DataBindings.Add(
          "SelectedValue",
          alarmMessage.Parameters[0],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        // The Format handler is attached after the binding was added, so the first read ran
        // without it.
        alarmComboBox.DataBindings[0].Format += FunctionId_Format;
        // ReadValue formats the param again, now through FunctionId_Format, so the combo can match
        // the stored id.
        alarmComboBox.DataBindings[0].ReadValue();
        alarmTextBox.DataBindings.Clear();
        // The alarm data is bound with no Format or Parse handler, so the text is stored exactly
        // as typed.
        alarmTextBox.DataBindings.Add(
          "Text",
          alarmMessage.Parameters[1],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
      }

      // KEY 1
      key1Message = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 1);
      if (key1Message != null && key1Message.Parameters.Count == 2)
      {
        // OnPropertyChanged writes the chosen function id into parameter 0 as soon as the
        // selection changes, not only when the combo loses focus.
        var key1Function1Binding = new Binding(
          "SelectedValue",
          key1Message.Parameters[0],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        // Parse runs when the user picks a function. ButtonLight forces the data to "1" and locks
        // the box; any other function unlocks it.
        key1Function1Binding.Format += FunctionId_Format;
        key1Function1Binding.Parse += (sender, e) =>
        {
          if (Convert.ToInt16(e.Value) == (int)KeyFunction.ButtonLight)
          {
            func1TextBox.Text = "1";
            func1TextBox.ReadOnly = true;
          }
          else
          {
            func1TextBox.ReadOnly = false;
          }
        };
        // Clearing first keeps a repeated call of this method from adding a second binding on the
        // same property, which WinForms rejects.
        func1ComboBox.DataBindings.Clear();
        func1ComboBox.DataBindings.Add(key1Function1Binding);

        // The data box shows and edits parameter 1; for Sms its Format and Parse handlers split
        // off and rejoin the SMS type held by sms1ComboBox.
        var key1DataBinding = new Binding(
          "Text",
          key1Message.Parameters[1],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        key1DataBinding.Format += func1DataBinding_Format;
        key1DataBinding.Parse += func1DataBinding_Parse;
        func1TextBox.DataBindings.Clear();
        // Clearing the text box bindings also removed the visibility binding added in
        // InitializePage, so it is added back here.
        func1TextBox.DataBindings.Add("Visible", _func1KeyFunctions, "NeedData");
        // The visibility binding is added before the data binding, so NeedData settles whether the
        // box shows before its text is formatted.
        func1TextBox.DataBindings.Add(key1DataBinding);
        // This handler is added on every call, so calling SetConfigMessages more than once
        // subscribes it again.
        sms1ComboBox.SelectedValueChanged += sms1ComboBox_SelectedValueChanged;
        // A message loaded with ButtonLight gets its data set to "1" at once, matching what the
        // Parse handler does when the user chooses it.
        if (Convert.ToInt16(key1Message.Parameters[0].Value) == (int)KeyFunction.ButtonLight)
        {
          key1Message.Parameters[1].Value = "1";
          func1TextBox.ReadOnly = true;
        }
      }

      // KEY 2
      key2Message = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 2);
      if (key2Message != null && key2Message.Parameters.Count == 2)
      {
        var key2Function2Binding = new Binding(
          "SelectedValue",
          key2Message.Parameters[0],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        key2Function2Binding.Format += FunctionId_Format;
        key2Function2Binding.Parse += (sender, e) =>
        {
          if (Convert.ToInt16(e.Value) == (int)KeyFunction.ButtonLight)
          {
            func2TextBox.Text = "1";
            func2TextBox.ReadOnly = true;
          }
          else
          {
            func2TextBox.ReadOnly = false;
          }
        };
        func2ComboBox.DataBindings.Clear();
        func2ComboBox.DataBindings.Add(key2Function2Binding);

        var key2DataBinding = new Binding(
          "Text",
          key2Message.Parameters[1],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        key2DataBinding.Format += func2DataBinding_Format;
        key2DataBinding.Parse += func2DataBinding_Parse;
        func2TextBox.DataBindings.Clear();
        func2TextBox.DataBindings.Add("Visible", _func2KeyFunctions, "NeedData");
        func2TextBox.DataBindings.Add(key2DataBinding);
        sms2ComboBox.SelectedValueChanged += sms2ComboBox_SelectedValueChanged;

        if (Convert.ToInt16(key2Message.Parameters[0].Value) == (int)KeyFunction.ButtonLight)
        {
          key2Message.Parameters[1].Value = "1";
          func2TextBox.ReadOnly = true;
        }
      }

      // KEY 3
      key3Message = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 3);
      if (key3Message != null && key3Message.Parameters.Count == 2)
      {
        var key3Function3Binding = new Binding(
          "SelectedValue",
          key3Message.Parameters[0],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        key3Function3Binding.Format += FunctionId_Format;
        key3Function3Binding.Parse += (sender, e) =>
        {
          if (Convert.ToInt16(e.Value) == (int)KeyFunction.ButtonLight)
          {
            func3TextBox.Text = "1";
            func3TextBox.ReadOnly = true;
          }
          else
          {
            func3TextBox.ReadOnly = false;
          }
        };
        func3ComboBox.DataBindings.Clear();
        func3ComboBox.DataBindings.Add(key3Function3Binding);

        var key3DataBinding = new Binding(
          "Text",
          key3Message.Parameters[1],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );

        key3DataBinding.Format += func3DataBinding_Format;
        key3DataBinding.Parse += func3DataBinding_Parse;
        func3TextBox.DataBindings.Clear();
        func3TextBox.DataBindings.Add("Visible", _func3KeyFunctions, "NeedData");
        func3TextBox.DataBindings.Add(key3DataBinding);
        sms3ComboBox.SelectedValueChanged += sms3ComboBox_SelectedValueChanged;
        if (Convert.ToInt16(key3Message.Parameters[0].Value) == (int)KeyFunction.ButtonLight)
        {
          key3Message.Parameters[1].Value = "1";
          func3TextBox.ReadOnly = true;
        }
      }

      // KEY 4
      key4Message = configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 4);
      if (key4Message != null && key4Message.Parameters.Count == 2)
      {
        var key4Function4Binding = new Binding(
          "SelectedValue",
          key4Message.Parameters[0],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );
        key4Function4Binding.Format += FunctionId_Format;
        key4Function4Binding.Parse += (sender, e) =>
        {
          if (Convert.ToInt16(e.Value) == (int)KeyFunction.ButtonLight)
          {
            func4TextBox.Text = "1";
            func4TextBox.ReadOnly = true;
          }
          else
          {
            func4TextBox.ReadOnly = false;
          }
        };
        func4ComboBox.DataBindings.Clear();
        func4ComboBox.DataBindings.Add(key4Function4Binding);

        var key4DataBinding = new Binding(
          "Text",
          key4Message.Parameters[1],
          "Value",
          true,
          DataSourceUpdateMode.OnPropertyChanged
        );

        key4DataBinding.Format += func4DataBinding_Format;
        key4DataBinding.Parse += func4DataBinding_Parse;
        func4TextBox.DataBindings.Clear();
        func4TextBox.DataBindings.Add("Visible", _func4KeyFunctions, "NeedData");
        func4TextBox.DataBindings.Add(key4DataBinding);
        sms4ComboBox.SelectedValueChanged += sms4ComboBox_SelectedValueChanged;

        if (Convert.ToInt16(key4Message.Parameters[0].Value) == (int)KeyFunction.ButtonLight)
        {
          key4Message.Parameters[1].Value = "1";
          func4TextBox.ReadOnly = true;
        }
      }

      // Runs even when no alarm message was found, so it relies on the alarm binding source having
      // a current row.
      DataRowView r = (DataRowView)_alarmKeyFunctions.Current;
      // This mirrors the alarm CurrentChanged handler for the row current after the bindings were
      // reset.
      alarmTextBox.Visible = (bool)r["NeedData"];

      // Hands the page's Validating handler and all five data boxes to the base class once every
      // binding is in place.
      CheckAfterBindings(funcTextBox_Validating, alarmTextBox, func1TextBox, func2TextBox, func3TextBox, func4TextBox);
    }

    #endregion

    /// <summary>
    /// Written to only by key 3's Format and Parse handlers.
    /// </summary>
    private static readonly ILog log = 
      LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

    #region Private static methods
    #endregion

    #region Private methods

    /// <summary>
    /// Mono's combo box finds only a value of its list's own type: the function id, kept as text,
    /// is given as a number.
    /// </summary>
    private static void FunctionId_Format(object sender, ConvertEventArgs e)
    {
      // For example "7" becomes the number 7; text that is not a whole number, and values that are
      // not strings, pass through unchanged.
      int id;
      if (e.Value is string && int.TryParse((string)e.Value, out id))
        e.Value = id;
    }

    /// <summary>
    /// Splits the stored SMS data "&lt;type&gt; &lt;phone&gt;" into the type combo and the phone
    /// text. For example "2 +391234" selects type 2 and shows "+391234". Data that does not match,
    /// including an empty string, selects None and shows nothing.
    /// </summary>
    private void func1DataBinding_Format(object sender, ConvertEventArgs e)
    {
      // The function is read from the message, not from the combo, so the split follows the id
      // already written to parameter 0.
      KeyFunction kf = (KeyFunction)key1Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        Match match = _smsFuncRegex.Match(key1Message.Parameters[1].Value);

        if (match.Success)
        {
          // The captured type is converted to int before it is assigned, so SelectedValue gets a
          // number rather than text; "3 555" selects the type whose Id is 3.
          sms1ComboBox.SelectedValue = Convert.ToInt32(match.Groups["smsType"].Value);
          e.Value = match.Groups["phone"].Value;
        }
        else
        {
          // A stored value that fails the pattern, such as "9 123" or text with no space, falls
          // back to None and an empty phone.
          sms1ComboBox.SelectedValue = SMSFunction.None;
          e.Value = string.Empty;
        }
      }
      else
      {
        // Functions other than Sms show their stored data unchanged.
        e.Value = key1Message.Parameters[1].Value;
      }
    }

    /// <summary>
    /// Builds the stored value back as "&lt;type&gt; &lt;phone&gt;" using the invariant culture,
    /// for example type 3 with "0123" gives "3 0123". None stores an empty string. Any other
    /// function leaves e.Value as the bound text.
    /// </summary>
    private void func1DataBinding_Parse(object sender, ConvertEventArgs e)
    {
      var kf = (KeyFunction)key1Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        // A null selection is replaced by the first item so the cast below does not fail on null.
        if(sms1ComboBox.SelectedValue == null) sms1ComboBox.SelectedIndex = 0;
        // Picking None drops whatever phone text is in the box and stores an empty string instead.
        var cmd = ((SMSFunction)sms1ComboBox.SelectedValue == SMSFunction.None) ?
          string.Empty : 
          string.Format(CultureInfo.InvariantCulture, "{0} {1}", sms1ComboBox.SelectedValue, func1TextBox.Text);
        e.Value = cmd;
      }
      else
      {
      }
    }

    /// <summary>
    /// Changing the SMS type writes the param directly, because the text box binding only pushes a
    /// new value when the text changes.
    /// </summary>
    private void sms1ComboBox_SelectedValueChanged(object sender, EventArgs e)
    {
      // Writes "type phone" for every selection, None included. It is also raised when a Format
      // handler sets SelectedValue, so reading the data back writes parameter 1 as well.
      key1Message.Parameters[1].Value = string.Format(
        CultureInfo.InvariantCulture, 
        "{0} {1}", 
        sms1ComboBox.SelectedValue, 
        func1TextBox.Text);
    }

    /// <summary>
    /// Same split as key 1, except that a null SMS selection is first replaced by the list's first
    /// item.
    /// </summary>
    private void func2DataBinding_Format(object sender, ConvertEventArgs e)
    {
      KeyFunction kf = (KeyFunction)key2Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        if(sms2ComboBox.SelectedValue == null) sms2ComboBox.SelectedIndex = 0;
        Match match = _smsFuncRegex.Match(key2Message.Parameters[1].Value);

        if (match.Success)
        {
          sms2ComboBox.SelectedValue = Convert.ToInt32(match.Groups["smsType"].Value);
          e.Value = match.Groups["phone"].Value;
        }
        else
        {
          sms2ComboBox.SelectedValue = SMSFunction.None;
          e.Value = string.Empty;
        }
      }
      else
      {
        e.Value = key2Message.Parameters[1].Value;
      }
    }

    /// <summary>
    /// Same join as key 1's Parse handler, applied to key 2's message and controls.
    /// </summary>
    private void func2DataBinding_Parse(object sender, ConvertEventArgs e)
    {
      var kf = (KeyFunction)key2Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        var cmd = ((SMSFunction)sms2ComboBox.SelectedValue == SMSFunction.None) ?
          string.Empty :
        string.Format(CultureInfo.InvariantCulture, "{0} {1}", sms2ComboBox.SelectedValue, func2TextBox.Text);
        e.Value = cmd;
      }
      else
      {
      }
    }

    /// <summary>
    /// Same direct write as key 1's handler, for key 2's message and text box.
    /// </summary>
    private void sms2ComboBox_SelectedValueChanged(object sender, EventArgs e)
    {
      key2Message.Parameters[1].Value = string.Format(
        CultureInfo.InvariantCulture, 
        "{0} {1}", 
        sms2ComboBox.SelectedValue, 
        func2TextBox.Text);
    }

    /// <summary>
    /// Same split as key 2, with the result also written to the debug log.
    /// </summary>
    private void func3DataBinding_Format(object sender, ConvertEventArgs e)
    {
      KeyFunction kf = (KeyFunction)key3Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        if(sms3ComboBox.SelectedValue == null) sms3ComboBox.SelectedIndex = 0;
        Match match = _smsFuncRegex.Match(key3Message.Parameters[1].Value);

        if (match.Success)
        {
          sms3ComboBox.SelectedValue = Convert.ToInt32(match.Groups["smsType"].Value);
          e.Value = match.Groups["phone"].Value;
        }
        else
        {
          sms3ComboBox.SelectedValue = SMSFunction.None;
          e.Value = string.Empty;
        }
      }
      else
      {
        e.Value = key3Message.Parameters[1].Value;
      }
      // The trailing "<" marks where the value ends, so trailing spaces show in the log.
      log.DebugFormat("func3DataBinding.Format e.Value={0}<", e.Value);
    }

    /// <summary>
    /// Same join as key 1's Parse handler, with the stored result also written to the debug log.
    /// </summary>
    private void func3DataBinding_Parse(object sender, ConvertEventArgs e)
    {
      var kf = (KeyFunction)key3Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        if(sms3ComboBox.SelectedValue == null) sms3ComboBox.SelectedIndex = 0;
        var cmd = ((SMSFunction)sms3ComboBox.SelectedValue == SMSFunction.None) ?
          string.Empty :
        string.Format(CultureInfo.InvariantCulture, "{0} {1}", sms3ComboBox.SelectedValue, func3TextBox.Text);
        e.Value = cmd;
      }
      else
      {
      }
      log.DebugFormat("func3DataBinding.Parse e.Value={0}<", e.Value);
    }

    /// <summary>
    /// Same direct write as key 1's handler, for key 3's message and text box.
    /// </summary>
    private void sms3ComboBox_SelectedValueChanged(object sender, EventArgs e)
    {
      key3Message.Parameters[1].Value = string.Format(
        CultureInfo.InvariantCulture,
        "{0} {1}", 
        sms3ComboBox.SelectedValue, 
        func3TextBox.Text);
    }

    /// <summary>
    /// Same split as key 2, for key 4's message and controls.
    /// </summary>
    private void func4DataBinding_Format(object sender, ConvertEventArgs e)
    {
      KeyFunction kf = (KeyFunction)key4Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        if(sms4ComboBox.SelectedValue == null) sms4ComboBox.SelectedIndex = 0;
        Match match = _smsFuncRegex.Match(key4Message.Parameters[1].Value);

        if (match.Success)
        {
          sms4ComboBox.SelectedValue = Convert.ToInt32(match.Groups["smsType"].Value);
          e.Value = match.Groups["phone"].Value;
        }
        else
        {
          sms4ComboBox.SelectedValue = SMSFunction.None;
          e.Value = string.Empty;
        }
      }
      else
      {
        e.Value = key4Message.Parameters[1].Value;
      }
    }

    /// <summary>
    /// Same join as key 1's Parse handler, for key 4's message and controls.
    /// </summary>
    private void func4DataBinding_Parse(object sender, ConvertEventArgs e)
    {
      KeyFunction kf = (KeyFunction)key4Message.Parameters[0].ToInt32;

      if (kf == KeyFunction.Sms)
      {
        if(sms4ComboBox.SelectedValue == null) sms4ComboBox.SelectedIndex = 0;
        var cmd = ((SMSFunction)sms4ComboBox.SelectedValue == SMSFunction.None) ?
          string.Empty :
          string.Format(CultureInfo.InvariantCulture, "{0} {1}", sms4ComboBox.SelectedValue, func4TextBox.Text);
        e.Value = cmd;
      }
      else
      {
      }
    }

    /// <summary>
    /// Same direct write as key 1's handler, for key 4's message and text box.
    /// </summary>
    private void sms4ComboBox_SelectedValueChanged(object sender, EventArgs e)
    {
      key4Message.Parameters[1].Value = string.Format(
        CultureInfo.InvariantCulture,
        "{0} {1}", 
        sms4ComboBox.SelectedValue, 
        func4TextBox.Text);
    }

    /// <summary>
    /// Recomputes all five labels no matter which box raised the event, so the sender is not
    /// needed.
    /// </summary>
    private void funcDataTextBox_VisibleChanged(object sender, EventArgs e)
    {
      // Each phone label follows its own data box, so a key whose function needs no data shows
      // neither box nor label.
      if (func1TextBox.Visible)
      {
        phoneNumber1Label.Visible = true;
      }
      else
      {
        phoneNumber1Label.Visible = false;
      }
      if (func2TextBox.Visible)
      {
        phoneNumber2Label.Visible = true;
      }
      else
      {
        phoneNumber2Label.Visible = false;
      }
      if (func3TextBox.Visible)
      {
        phoneNumber3Label.Visible = true;
      }
      else
      {
        phoneNumber3Label.Visible = false;
      }
      if (func4TextBox.Visible)
      {
        phoneNumber4Label.Visible = true;
      }
      else
      {
        phoneNumber4Label.Visible = false;
      }
      if (alarmTextBox.Visible)
      {
        alarmPhoneNumberLabel.Visible = true;
      }
      else
      {
        alarmPhoneNumberLabel.Visible = false;
      }

    }

    private void funcDataTextBox_TextChanged(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// A visible box with an invalid number is cleared, flagged, and keeps focus through e.Cancel.
    /// A hidden box always passes. Passing clears every error on the provider, not just this box's.
    /// </summary>
    private void funcTextBox_Validating(object sender, CancelEventArgs e)
    {
      // Only the five data boxes are subscribed, so the cast always holds.
      TextBox tbox = (TextBox)sender;
      if (tbox.Visible && !PhoneNumberValidator.IsValid(tbox, false))
      {
        // The box is emptied as well as flagged, so the invalid text is not kept in the bound
        // parameter.
        errorProvider.SetError(tbox, Resources.ValidNumberReq);
        tbox.Text = string.Empty;
        e.Cancel = true;
      }
      else
      {
        errorProvider.Clear();
        e.Cancel = false;
      }
    }

    /// <summary>
    /// Same check as the Validating handler but with the other validator flag, and without holding
    /// focus; it clears only this box's error.
    /// </summary>
    private void ValidateDataTextBox(TextBox tbox)
    {
      if (tbox.Visible && !PhoneNumberValidator.IsValid(tbox, true))
      {
        errorProvider.SetError(tbox, Resources.ValidNumberReq);
        tbox.Text = string.Empty;
      }
      else
      {
        errorProvider.SetError(tbox, string.Empty);
      }

    }

    private void funcTextBox_MouseEnter(object sender, EventArgs e)
    {
      // Only TextBox controls are subscribed, so the "as" cast does not yield null here.
      TextBox tbox = sender as TextBox;
      // Hidden boxes get no tooltip, so hovering over the empty spot of a key with no data shows
      // nothing.
      if (tbox.Visible) phoneNumberToolTip.SetToolTip(tbox, "Inserisci il numero telefonico");
    }

    private void funcTextBox_MouseLeave(object sender, EventArgs e)
    {
      TextBox tbox = sender as TextBox;
      // Hides only for visible boxes, matching the case in which MouseEnter set the tooltip.
      if (tbox.Visible) phoneNumberToolTip.Hide(tbox);
    }

    /// <summary>
    /// Handles both directions: showing the page refreshes the labels, and hiding it cleans the
    /// message data.
    /// </summary>
    private void KeyboardPage_VisibleChanged(object sender, EventArgs e)
    {
      // Becoming visible re-syncs the phone-number labels with the text boxes, since data bindings
      // may have changed their visibility while the page was hidden.
      if (Visible)
      {
        funcDataTextBox_VisibleChanged(func1TextBox, EventArgs.Empty);
        funcDataTextBox_VisibleChanged(func2TextBox, EventArgs.Empty);
        funcDataTextBox_VisibleChanged(func3TextBox, EventArgs.Empty);
        funcDataTextBox_VisibleChanged(func4TextBox, EventArgs.Empty);
        funcDataTextBox_VisibleChanged(alarmTextBox, EventArgs.Empty);
      }
      else
      {
        // Hiding covers leaving the page by Back or any other path that hides it.
        DropStaleKeyData();
      }
    }

    /// <summary>
    /// The wizard leaves the page on Next by taking it out of its panel, which raises no
    /// VisibleChanged: the stale data is dropped here too, once the page is valid.
    /// </summary>
    public override bool ValidatePage()
    {
      // The base check runs first, so an invalid page keeps its data untouched and the wizard
      // stays on it.
      if (!base.ValidatePage()) return false;
      DropStaleKeyData();
      return true;
    }

    private void DropStaleKeyData()
    {
        // Leaving the page is where stale data is dropped; before SetConfigMessages has run there
        // is nothing to fix.
        if (_configMessages == null) return;
        // Alarm (KEY0) and keys 1 to 4 share the same parameter layout, so one routine cleans
        // all five.
        FixKeyMessageData(_configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 0));
        // Keys 1 to 4 are looked up again from the stored messages instead of through the key
        // fields, so a message added after binding is cleaned as well.
        FixKeyMessageData(_configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 1));
        FixKeyMessageData(_configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 2));
        FixKeyMessageData(_configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 3));
        FixKeyMessageData(_configMessages.FindFirstByTypeAndNumber(ConfigMessageType.Keyboard, 4));
    }

    /// <summary>
    /// Clears the data parameter (1) when the function (0) takes no data, so a stale phone
    /// number is not written back. A null message is skipped.
    /// </summary>
    private void FixKeyMessageData(ConfigMessage configMessage)
    {
      // Parameter 0 and parameter 1 are read without checking the count, so this expects a message
      // that has both.
      if (configMessage == null) return;
      // Which function ids take no data is decided by Util; for those, any leftover text such as
      // an earlier phone number is replaced by an empty string.
      if (Util.IsKeyFunctionParameterless(configMessage.Parameters[0].ToInt32))
      {
        configMessage.Parameters[1].Value = string.Empty;
      }
    }

    #endregion
  }
}
