using System;
using System.Globalization;
using System.Windows.Forms;
using GH1x00Configurator.Common.DB;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// A box of SMS text with a Send button; the text goes through SMS.Default to the phone of
    /// the current profile.
    /// </summary>
    public class SendSmsPanel : UserControl
    {
        protected GroupBox smsGroupBox;
        protected Button sendButton;
        protected TextBox smsTextTextBox;
        protected Label smsWillBeSentToLabel;
        protected Label charactersLeftLabel;
        protected Label label3;

        public SendSmsPanel()
        {
            // The characters-left label stays blank until the text first changes.
            InitializeComponent();
        }

        public string SmsText
        {
            get { return smsTextTextBox.Text; }
            set { smsTextTextBox.Text = value; }
        }

        protected virtual void SmsSend(string messageText)
        {
            // Returns before the SMS is sent. The phone number is read from the current profile at
            // send time.
            SMS.Default.SendSMSAsync(ConfigManager.Instance.CurrentProfile.Phone, messageText);
        }

        /// <summary>
        /// This overload ignores the password and sends the text as it is.
        /// </summary>
        protected virtual void SmsSend(string messageText, string password)
        {
            SmsSend(messageText);
        }

        /// <summary>
        /// Shows how many characters are left for the typed text.
        /// </summary>
        protected virtual void OnSmsTextChanged()
        {
            int charsCount;
            // Counted in septets as Converter reports them, so this can differ from the typed
            // character count. Past SMS.MaxMessageLength the label shows a negative number.
            Converter.SeptetsFromString(smsTextTextBox.Text, out charsCount);
            charactersLeftLabel.Text = (SMS.MaxMessageLength - charsCount).ToString(CultureInfo.InvariantCulture);
        }

        private void sendButton_Click(object sender, EventArgs e)
        {
            SmsSend(smsTextTextBox.Text);
        }

        private void smsTextTextBox_TextChanged(object sender, EventArgs e)
        {
            OnSmsTextChanged();
        }

        private void InitializeComponent()
        {
            this.smsGroupBox = new System.Windows.Forms.GroupBox();
            this.sendButton = new System.Windows.Forms.Button();
            this.smsTextTextBox = new System.Windows.Forms.TextBox();
            this.smsWillBeSentToLabel = new System.Windows.Forms.Label();
            this.charactersLeftLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.smsGroupBox.SuspendLayout();
            this.SuspendLayout();
            this.smsGroupBox.Controls.Add(this.smsWillBeSentToLabel);
            this.smsGroupBox.Controls.Add(this.smsTextTextBox);
            this.smsGroupBox.Controls.Add(this.sendButton);
            this.smsGroupBox.Controls.Add(this.label3);
            this.smsGroupBox.Controls.Add(this.charactersLeftLabel);
            this.smsGroupBox.Dock = DockStyle.Fill;
            this.smsGroupBox.Name = "smsGroupBox";
            this.smsGroupBox.Text = "SMS";
            this.smsWillBeSentToLabel.Location = new System.Drawing.Point(6, 16);
            this.smsWillBeSentToLabel.AutoSize = true;
            this.smsWillBeSentToLabel.Name = "smsWillBeSentToLabel";
            this.smsTextTextBox.Location = new System.Drawing.Point(6, 34);
            this.smsTextTextBox.Multiline = true;
            this.smsTextTextBox.Size = new System.Drawing.Size(300, 60);
            this.smsTextTextBox.Name = "smsTextTextBox";
            this.smsTextTextBox.TextChanged += new System.EventHandler(this.smsTextTextBox_TextChanged);
            this.label3.Location = new System.Drawing.Point(6, 100);
            this.label3.AutoSize = true;
            this.label3.Name = "label3";
            this.label3.Text = "Characters left:";
            this.charactersLeftLabel.Location = new System.Drawing.Point(100, 100);
            this.charactersLeftLabel.AutoSize = true;
            this.charactersLeftLabel.Name = "charactersLeftLabel";
            this.sendButton.Location = new System.Drawing.Point(230, 100);
            this.sendButton.Name = "sendButton";
            this.sendButton.Text = "Send";
            this.sendButton.Click += new System.EventHandler(this.sendButton_Click);
            this.Controls.Add(this.smsGroupBox);
            this.Name = "SendSmsPanel";
            this.smsGroupBox.ResumeLayout(false);
            this.smsGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
