/*
 * Builds the configuration SMS text for the selected configuration controls, shows it in the
 * inherited text box and sends it. The Replace, Append and All buttons fill configControls.
 * GetMessages formats each control's ConfigMessage and splits records that are too long parameter
 * by parameter. It then packs the parts into messages that fit SMS.MaxMessageLength in septets,
 * each starting with an optional password, an N-numbered id and a CFG prefix taken from the parent
 * panel. The last message ends with the reset command. Preview text hides GSM and APN values with
 * '*'; sending rebuilds the messages with ForSending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Configuration.Panels;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.Common;
using System.Globalization;
using System.Text;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator.Configuration
{
  public class ConfigurationViaSmsPanel : SendSmsPanel
  {
    /// <summary>
    /// Appended to the last message, or sent alone under the next id when it does not fit, so any
    /// non-empty result of GetMessages ends with it.
    /// </summary>
    private const string RESET_MESSAGE = "RST;";

    private System.ComponentModel.IContainer components = null;

    private Button allButton;
    private Button appendButton;
    private Button replaceButton;
    private Label messageCountLabel;
    /// <summary>
    /// One limit serves the text box MaxLength and the packing checks, where lengths are counted in
    /// septets by Converter.SeptetsFromString.
    /// </summary>
    private int maxCharacters = SMS.MaxMessageLength;
    /// <summary>
    /// Each character of a hidden parameter becomes this character in preview text; a value of "~"
    /// is left as it is.
    /// </summary>
    private const char hidingChar = '*';

    private Label label2;
    private IConfigControl configControl;
    /// <summary>
    /// Controls whose messages are packed, in list order; addConfigControl inserts some
    /// prerequisite controls ahead of the chosen one.
    /// </summary>
    private List<IConfigControl> configControls;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConfigurationViaSmsPanel));
      this.allButton = new System.Windows.Forms.Button();
      this.appendButton = new System.Windows.Forms.Button();
      this.replaceButton = new System.Windows.Forms.Button();
      this.messageCountLabel = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.smsGroupBox.SuspendLayout();
      this.SuspendLayout();
      // 
      // smsGroupBox
      // 
      this.smsGroupBox.AccessibleDescription = null;
      this.smsGroupBox.AccessibleName = null;
      resources.ApplyResources(this.smsGroupBox, "smsGroupBox");
      this.smsGroupBox.BackgroundImage = null;
      this.smsGroupBox.Controls.Add(this.messageCountLabel);
      this.smsGroupBox.Controls.Add(this.label2);
      this.smsGroupBox.Controls.Add(this.allButton);
      this.smsGroupBox.Controls.Add(this.appendButton);
      this.smsGroupBox.Controls.Add(this.replaceButton);
      this.smsGroupBox.Font = null;
      this.smsGroupBox.Controls.SetChildIndex(this.smsWillBeSentToLabel, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.smsTextTextBox, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.sendButton, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.label3, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.charactersLeftLabel, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.replaceButton, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.appendButton, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.allButton, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.label2, 0);
      this.smsGroupBox.Controls.SetChildIndex(this.messageCountLabel, 0);
      // 
      // sendButton
      // 
      this.sendButton.AccessibleDescription = null;
      this.sendButton.AccessibleName = null;
      resources.ApplyResources(this.sendButton, "sendButton");
      this.sendButton.BackgroundImage = null;
      this.sendButton.Font = null;
      // 
      // smsTextTextBox
      // 
      this.smsTextTextBox.AccessibleDescription = null;
      this.smsTextTextBox.AccessibleName = null;
      resources.ApplyResources(this.smsTextTextBox, "smsTextTextBox");
      this.smsTextTextBox.BackColor = System.Drawing.SystemColors.Window;
      this.smsTextTextBox.BackgroundImage = null;
      this.smsTextTextBox.Font = null;
      // 
      // smsWillBeSentToLabel
      // 
      this.smsWillBeSentToLabel.AccessibleDescription = null;
      this.smsWillBeSentToLabel.AccessibleName = null;
      resources.ApplyResources(this.smsWillBeSentToLabel, "smsWillBeSentToLabel");
      this.smsWillBeSentToLabel.Font = null;
      // 
      // charactersLeftLabel
      // 
      this.charactersLeftLabel.AccessibleDescription = null;
      this.charactersLeftLabel.AccessibleName = null;
      resources.ApplyResources(this.charactersLeftLabel, "charactersLeftLabel");
      this.charactersLeftLabel.Font = null;
      // 
      // label3
      // 
      this.label3.AccessibleDescription = null;
      this.label3.AccessibleName = null;
      resources.ApplyResources(this.label3, "label3");
      this.label3.Font = null;
      // 
      // allButton
      // 
      this.allButton.AccessibleDescription = null;
      this.allButton.AccessibleName = null;
      resources.ApplyResources(this.allButton, "allButton");
      this.allButton.BackgroundImage = null;
      this.allButton.Font = null;
      this.allButton.Name = "allButton";
      this.allButton.UseVisualStyleBackColor = true;
      this.allButton.Click += new System.EventHandler(this.allButton_Click);
      // 
      // appendButton
      // 
      this.appendButton.AccessibleDescription = null;
      this.appendButton.AccessibleName = null;
      resources.ApplyResources(this.appendButton, "appendButton");
      this.appendButton.BackgroundImage = null;
      this.appendButton.Font = null;
      this.appendButton.Name = "appendButton";
      this.appendButton.UseVisualStyleBackColor = true;
      this.appendButton.Click += new System.EventHandler(this.appendButton_Click);
      // 
      // replaceButton
      // 
      this.replaceButton.AccessibleDescription = null;
      this.replaceButton.AccessibleName = null;
      resources.ApplyResources(this.replaceButton, "replaceButton");
      this.replaceButton.BackgroundImage = null;
      this.replaceButton.Font = null;
      this.replaceButton.Name = "replaceButton";
      this.replaceButton.UseVisualStyleBackColor = true;
      this.replaceButton.Click += new System.EventHandler(this.replaceButton_Click);
      // 
      // messageCountLabel
      // 
      this.messageCountLabel.AccessibleDescription = null;
      this.messageCountLabel.AccessibleName = null;
      resources.ApplyResources(this.messageCountLabel, "messageCountLabel");
      this.messageCountLabel.Font = null;
      this.messageCountLabel.Name = "messageCountLabel";
      // 
      // label2
      // 
      this.label2.AccessibleDescription = null;
      this.label2.AccessibleName = null;
      resources.ApplyResources(this.label2, "label2");
      this.label2.Font = null;
      this.label2.Name = "label2";
      // 
      // ConfigurationViaSmsPanel
      // 
      this.AccessibleDescription = null;
      this.AccessibleName = null;
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackgroundImage = null;
      this.Font = null;
      this.Name = "ConfigurationViaSmsPanel";
      this.smsGroupBox.ResumeLayout(false);
      this.smsGroupBox.PerformLayout();
      this.ResumeLayout(false);

    }
    #endregion

    #region Constructors

    public ConfigurationViaSmsPanel()
    {
      InitializeComponent();

      configControls = new List<IConfigControl>();

      // The text box starts empty, so the full limit is shown as characters left.
      charactersLeftLabel.Text = maxCharacters.ToString(CultureInfo.InvariantCulture);
      smsTextTextBox.MaxLength = maxCharacters;

      // Parent is still null here, so checkIfReplaceAppendEnabled enables all three buttons until
      // the configuration changes again.
      if (ConfigurationUserControl.Default != null)
      {
        ConfigurationUserControl.Default.CurrentConfigurationChanged += new EventHandler<EventArgs>(ConfigurationUserControl_CurrentConfigurationChanged);
        checkIfReplaceAppendEnabled();
      }
    }

    /// <summary>
    /// Chaining to the parameterless constructor creates the list and the event subscription before
    /// the control used by Replace and Append is stored.
    /// </summary>
    public ConfigurationViaSmsPanel(IConfigControl configControl)
      : this()
    {
      this.configControl = configControl;
    }
    #endregion
    
    #region Public Methods and Properties

    public IConfigControl ConfigControl
    {
      get { return configControl; }
      set { configControl = value; }
    }

    public List<string> GetMessages(FormatKind formatKind)
    {
      // An empty password makes getPasswordPrefix return an empty string, so no PSW part is
      // written.
      return GetMessages(string.Empty, formatKind);
    }

    /// <summary>
    /// With no selected controls the result is an empty list and nothing is sent. With password
    /// "1234" and a parent panel numbered 2, the first message starts "PSW:1234;N00;CFG2;" and the
    /// next one "PSW:1234;N01;CFG2;".
    /// </summary>
    public List<string> GetMessages(string password, FormatKind formatKind)
    {
      bool isFirstSMS = false;
      int id = 0;

      List<string> result = new List<string>();
      StringBuilder currentMessage = new StringBuilder();

      if (configControls.Count > 0)
      {
        currentMessage.Append(getPasswordPrefix(password));
        currentMessage.Append(getIDPrefix(id));
        currentMessage.Append(MessagePrefix);

        // A main control in the selection makes the profile record get appended after the packed
        // parts.
        isFirstSMS = configControls.Exists(configControl => configControl is MainSndConfigUserControl);

        int charsCount;
        int configurationNumber = 0;

        List<string> formattedMessages = new List<string>();
        for (int i = 0; i < configControls.Count; i++)
        {
          Control shown = configControls[i] as Control;
          if (shown != null)
            TypedNumbers.Take(shown);
          var tmpMessagesArray = getFormattedMessage(configControls[i], configurationNumber, password, formatKind);
          // configurationNumber counts the parts made so far and is used as the id when sizing the
          // next control's record. For example, a control that yields two parts makes the next one
          // be checked as "N02;". Ids below 100 all give a four-character prefix.
          configurationNumber += tmpMessagesArray.Length;

          formattedMessages.AddRange(tmpMessagesArray);
        }

        foreach (var formattedMessage in formattedMessages)
        {
          // Septets are counted on the text the message would have if this part were added.
          Converter.SeptetsFromString(currentMessage.ToString() + formattedMessage, out charsCount);

          // When a part does not fit, the current message is closed and a new one starts with the
          // next id; a single part longer than the limit still goes into the new message as it is,
          // and a message holding no part yet is not closed.
          if (charsCount > maxCharacters && currentMessage.Length > (getPasswordPrefix(password) + getIDPrefix(id) + MessagePrefix).Length)
          {
            result.Add(currentMessage.ToString());

            id++;
            currentMessage = new StringBuilder();
            currentMessage.Append(getPasswordPrefix(password));
            currentMessage.Append(getIDPrefix(id));
            currentMessage.Append(MessagePrefix);
          }

          currentMessage.Append(formattedMessage);
        }

        // The profile record is written with its own password, id and CFG prefix, and the CFG
        // number comes from ConfigManager.ActiveConfigurationNum rather than from the parent
        // panel.
        if (isFirstSMS && (ConfigManager.Instance.ConfigMessages != null))
        {
          ConfigMessage configuration = ConfigManager.Instance.ConfigMessages.FindFirstByType(ConfigMessageType.Pofile);

          // A profile record is only included when it has exactly two parameters.
          if ((configuration != null) && (configuration.Parameters.Count == 2))
          {
            string messagePrefix = string.Format(CultureInfo.InvariantCulture, "CFG{0};", ConfigManager.Instance.ActiveConfigurationNum);

            currentMessage.Append(getPasswordPrefix(password)).Append(getIDPrefix(id)).Append(messagePrefix).Append(getFormattedConfigMessage(configuration));
          }
        }

        // If the limit were 160 and the message already held 158 septets, adding "RST;" would make
        // 162. The message then goes out as it is and a separate message follows, carrying only
        // the next id and "RST;".
        Converter.SeptetsFromString(currentMessage.ToString() + RESET_MESSAGE, out charsCount);

        if (charsCount > maxCharacters)
        {
          result.Add(currentMessage.ToString());

          id++;
          result.Add(getIDPrefix(id) + RESET_MESSAGE);
        }
        else
        {
          result.Add(currentMessage.ToString() + RESET_MESSAGE);
        }
      }

      return result;
    }
    #endregion

    /// <summary>
    /// The text in the box is not sent. Messages are rebuilt unmasked and handed together to
    /// SMS.Default for the current profile's phone.
    /// </summary>
    protected override void SmsSend(string messageText)
    {
      List<string> messages = GetMessages(FormatKind.ForSending);
      SMS.Default.SendSMSAsync(ConfigManager.Instance.CurrentProfile.Phone, messages);
    }

    protected override void SmsSend(string messageText, string password)
    {
      // Each message goes out through the base class, one call per message, in order.
      List<string> messages = GetMessages(password, FormatKind.ForSending);
      
      foreach (var message in messages)
      {
        base.SmsSend(message);
      }
    }

    /// <summary>
    /// Empty on purpose: the counter labels here are set by displayMessages.
    /// </summary>
    protected override void OnSmsTextChanged() { }

    private string[] getFormattedMessage(IConfigControl configControl, int currentMessageID, string password, FormatKind formatKind)
    {
      return getFormattedMessage(configControl.GetMessage(), currentMessageID, password, formatKind);
    }

    /// <summary>
    /// Masking writes into the Parameters of the message passed in, and it only happens while this
    /// panel has a control set. GSM records are expected to have at least five parameters, and APN
    /// records at least four.
    /// </summary>
    private string[] getFormattedMessage(ConfigMessage configMessage, int currentMessageID, string password, FormatKind formatKind)
    {
      if (configControl != null)
      {
        switch (formatKind)
        {
          case FormatKind.ForDisplaying:
            switch (configMessage.Type)
            {
              case ConfigMessageType.GSM:
                string appn = configMessage.Parameters[3].Value;
                string password_ = configMessage.Parameters[4].Value;

                if (!appn.Equals("~")) configMessage.Parameters[3].Value = new string(hidingChar, appn.Length);
                if (!password_.Equals("~")) configMessage.Parameters[4].Value = new string(hidingChar, password_.Length);
                break;
              case ConfigMessageType.APN:
                string appnGprs = configMessage.Parameters[3].Value;

                if (!appnGprs.Equals("~")) configMessage.Parameters[3].Value = new string(hidingChar, appnGprs.Length);
                break;
            }
            break;
          case FormatKind.ForSending:
            break;
        }
      }

      // A record that fits with the full prefix becomes one part; otherwise it is split so that
      // each piece keeps the record code.
      if (isCorrectSMSMessageLength(configMessage, currentMessageID, password, MessagePrefix))
        return new string[] { getFormattedConfigMessage(configMessage) };
      else
        return splitLongMessage(configMessage, password, MessagePrefix, currentMessageID);
    }

    /// <summary>
    /// Line breaks are removed, leading '#' characters are trimmed and ';' ends the part, so
    /// "#APN0:a,b\r\n" becomes "APN0:a,b;".
    /// </summary>
    private string getFormattedConfigMessage(ConfigMessage configMessage)
    {
      string result = configMessage.ToString();
      result = result.Replace("\n", "");
      result = result.Replace("\r", "");
      result = result.TrimStart('#');
      result += ';';

      return result;
    }

    private string getFormattedConfigMessage(string configMessagePrefix, string commaSeparatedParameters)
    {
      string result = configMessagePrefix + ":" + commaSeparatedParameters;
      result = result.Replace("\n", "");
      result = result.Replace("\r", "");
      result = result.TrimStart('#');
      result += ';';

      return result;
    }

    /// <summary>
    /// The prefix is read from Parent on each call: "CFG3;" under a configuration panel numbered 3,
    /// empty under one numbered 0 or under any other parent, and "CFG0;" under the main panel.
    /// </summary>
    private string MessagePrefix
    {
      get
      {
        ConfigControlsPanelUserControl panel = this.Parent as ConfigControlsPanelUserControl;

        if (panel != null)
        {
          string result = string.Empty;

          if (panel.ConfigurationNumber > 0)
          {
            result = string.Format(CultureInfo.InvariantCulture, "CFG{0};", panel.ConfigurationNumber);
          }

          return result;
        }
        else
        {
          MainControlsPanelUserControl mainPanel = this.Parent as MainControlsPanelUserControl;

          if (mainPanel != null)
            return string.Format(CultureInfo.InvariantCulture, "CFG{0};", 0);
          else
            return string.Empty;
        }
      }
    }

    private string getPasswordPrefix(string password)
    {
      string result = string.Empty;

      if (!string.IsNullOrEmpty(password))
      {
        result = string.Format(CultureInfo.InvariantCulture, "PSW:{0};", password);
      }

      return result;
    }

    private string getIDPrefix(int id)
    {
      // Negative ids are rejected; id 5 gives "N05;" and id 123 gives "N123;".
      if (id < 0) throw new ArgumentException("ID value is expected to be greater than 0.", "id");

      return string.Format(CultureInfo.InvariantCulture, "N{0:D2};", id);
    }

    /// <summary>
    /// The buttons are disabled only under a configuration panel whose number is 0.
    /// </summary>
    private void checkIfReplaceAppendEnabled()
    {
      ConfigControlsPanelUserControl panel = this.Parent as ConfigControlsPanelUserControl;

      if (panel != null)
      {
        if (panel.ConfigurationNumber > 0)
        {
          replaceButton.Enabled = true;
          appendButton.Enabled = true;
          allButton.Enabled = true;
        }
        else
        {
          replaceButton.Enabled = false;
          appendButton.Enabled = false;
          allButton.Enabled = false;
        }
      }
      else
      {
        replaceButton.Enabled = true;
        appendButton.Enabled = true;
        allButton.Enabled = true;
      }
    }

    /// <summary>
    /// Prerequisite controls are added before the chosen one so that their records come first. A
    /// server control while the GPRS section is shown brings in the AGPS control. The chosen
    /// control itself is skipped if the same instance is already listed.
    /// </summary>
    private void addConfigControl(IConfigControl configControl)
    {
      if (configControl is ServerGroupUserControl && (ConfigurationUserControl.Default.ConfigurationGroupIndex == (int)EditGroupSection.GPRS))
      {
        Control agpsControl = ConfigurationUserControl.Default.GetConfigControl(typeof(AgpsGroupUserControl));
        if (agpsControl != null)
        {
          IConfigControl agpsConfigControl = agpsControl as IConfigControl;
          if (agpsConfigControl != null)
          {
            if (!configControls.Contains(agpsConfigControl))
            {
              configControls.Add(agpsConfigControl);
            }
          }
        }
      }

      // If user selected Data2 control, the GPRS control must be added ahead.
      if (configControl is Data2GroupUserControl)
      {
        IConfigControl correspondingGPRSControl = ConfigurationUserControl.Default.ConfigControls.Find(control => control.GetType().Equals(typeof(GprsUserControl)));
        if (correspondingGPRSControl != null && !configControls.Contains(correspondingGPRSControl))
          configControls.Add(correspondingGPRSControl);
      }

      // If user selected Geo Fence control, the Gps control must be added ahead.
      if (configControl is GeoFenceGroupUserControl)
      {
        IConfigControl correspondingGPSControl = ConfigurationUserControl.Default.ConfigControls.Find(control => control.GetType().Equals(typeof(GpsGroupUserControl)));
        if (correspondingGPSControl != null && !configControls.Contains(correspondingGPSControl))
          configControls.Add(correspondingGPSControl);
      }

      bool exists = configControls.Exists(cc => object.ReferenceEquals(cc, configControl));

      if (!exists)
      {
        configControls.Add(configControl);
      }
    }

    /// <summary>
    /// Messages are shown one per line.
    /// </summary>
    private void displayMessages(List<string> messages)
    {
      StringBuilder text = new StringBuilder();

      foreach (var message in messages)
      {
        if (text.Length > 0)
        {
          text.Append(Environment.NewLine);
        }

        text.Append(message);
      }

      smsTextTextBox.Text = text.ToString();
      
      int charsCount = 0;

      if (messages.Count > 0)
      {
        Converter.SeptetsFromString(messages[messages.Count - 1], out charsCount);
      }

      // The characters-left figure refers to the last message only; messageCountLabel shows how
      // many messages will be sent.
      charactersLeftLabel.Text = (maxCharacters - charsCount).ToString(CultureInfo.InvariantCulture);
      messageCountLabel.Text = messages.Count.ToString(CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The full prefix is rebuilt the same way GetMessages builds it, so the result says whether
    /// this record would fit in a message of its own.
    /// </summary>
    private bool isCorrectSMSMessageLength(ConfigMessage configMessage, int currentMessageID, string password, string messagePrefix)
    {
      StringBuilder resultMessage = new StringBuilder();
      resultMessage.Append(getPasswordPrefix(password)).Append(getIDPrefix(currentMessageID));
      resultMessage.Append(MessagePrefix).Append(getFormattedConfigMessage(configMessage));

      int charsCount = 0;
      Converter.SeptetsFromString(resultMessage.ToString(), out charsCount);

      return SMS.MaxMessageLength >= charsCount;
    }

    /// <summary>
    /// Same check as the overload above, but for an already formatted piece such as one made by
    /// splitLongMessage.
    /// </summary>
    private bool isCorrectSMSMessageLength(string formattedConfigMessage, int currentMessageID, string password, string messagePrefix)
    {
      StringBuilder resultMessage = new StringBuilder();
      resultMessage.Append(getPasswordPrefix(password)).Append(getIDPrefix(currentMessageID));
      resultMessage.Append(MessagePrefix).Append(formattedConfigMessage);

      int charsCount = 0;
      Converter.SeptetsFromString(resultMessage.ToString(), out charsCount);

      return SMS.MaxMessageLength >= charsCount;
    }

    /// <summary>
    /// Parameters are packed greedily into pieces that share the record code. Each new piece starts
    /// with one empty field for every parameter before it, which keeps positions. For example, if
    /// a,b fit and c does not, the pieces are "CODE:a,b;" and "CODE:,,c;".
    /// </summary>
    private string[] splitLongMessage(ConfigMessage configMessage, string password, string messagePrefix, int currentMessageID)
    {
      List<string> resultContainer = new List<string>();

      // Joining and splitting on commas turns a parameter value that contains commas into several
      // items.
      var commaSeparatedParameters = string.Join(",", configMessage.Parameters).Split(',');
      string lastValidMessage = null;
      StringBuilder buffer = new StringBuilder();

      for (int i = 0; i < commaSeparatedParameters.Length; i++)
      {
        // This snapshot is the piece without the current parameter, ready to be emitted if adding
        // the parameter overflows.
        lastValidMessage = buffer.ToString();

        if (buffer.Length > 0)
        {
          buffer.Append(',');
        }
        else
        {
          for (int j = 0; j < i; j++) buffer.Append(',');
        }

        buffer.Append(commaSeparatedParameters[i]);
        // The code carries the record number (APN0, RQST5), as in the whole message.
        var candidateMessage = getFormattedConfigMessage(configMessage.FormatedCode, buffer.ToString());

        if (!isCorrectSMSMessageLength(candidateMessage, currentMessageID, password, messagePrefix))
        {
          // One parameter that is too long on its own goes out alone, as it is.
          if (lastValidMessage.Length == 0)
          {
            resultContainer.Add(candidateMessage);
            // Every emitted piece moves the id used for the next length check.
            ++currentMessageID;
            buffer.Remove(0, buffer.Length);
            continue;
          }

          resultContainer.Add(getFormattedConfigMessage(configMessage.FormatedCode, lastValidMessage));

          ++currentMessageID;
          // Stepping i back reprocesses the parameter that did not fit, at the start of an empty
          // buffer.
          --i;

          buffer.Remove(0, buffer.Length);
        }
      }

      // Parameters still in the buffer after the loop form the last piece.
      if (buffer.Length > 0)
      {
        resultContainer.Add(getFormattedConfigMessage(configMessage.FormatedCode, buffer.ToString()));
      }

      return resultContainer.ToArray();
    }

    private void replaceButton_Click(object sender, EventArgs e)
    {
      // The list is reset to just this panel's control and its prerequisites.
      configControls.Clear();
      addConfigControl(this.configControl);

      displayMessages(GetMessages(FormatKind.ForDisplaying));
    }

    private void appendButton_Click(object sender, EventArgs e)
    {
      // The control is added to the existing selection; adding one already present leaves the
      // selection unchanged.
      addConfigControl(this.configControl);

      displayMessages(GetMessages(FormatKind.ForDisplaying));
    }

    private void allButton_Click(object sender, EventArgs e)
    {
      configControls.Clear();
      // Copy everything from all group.
      configControls.AddRange(ConfigurationUserControl.Default.ConfigControls);

      displayMessages(GetMessages(FormatKind.ForDisplaying));
    }

    private void ConfigurationUserControl_ConfigControlChanged(object sender, ConfigControlChangedEventArgs e)
    {
      ConfigControl = e.ConfigControl;
    }

    private void ConfigurationUserControl_CurrentConfigurationChanged(object sender, EventArgs e)
    {
      // The configuration number may have changed, so the button state is worked out again.
      checkIfReplaceAppendEnabled();
    }
  }
}
