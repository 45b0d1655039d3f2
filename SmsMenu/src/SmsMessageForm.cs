using System;
using System.Globalization;
using System.Windows.Forms;

namespace SMSMenu
{
    /// <summary>
    /// Shows one message. Its hash code is made from address, date and text, so the list finds the
    /// window already open for a message.
    /// </summary>
    public class SmsMessageForm : Form
    {
        private readonly int smsHash;
        private readonly Label addressLabel;
        private readonly string address;
        private MessageType messageType;

        public SmsMessageForm(string address, DateTime date, string text)
        {
            this.address = address;
            smsHash = CalculateSmsHash(address, date, text);
            Width = 400;
            Height = 260;
            Text = string.Format(CultureInfo.CurrentCulture, Properties.Resources.CommaSpaceTimeFormat, address, date);
            addressLabel = new Label { Dock = DockStyle.Top };
            Label dateLabel = new Label { Dock = DockStyle.Top, Text = date.ToString(CultureInfo.CurrentCulture) };
            TextBox messageTextBox = new TextBox { Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = text };
            // Docking runs from the last control added. The address goes on top, the date below
            // it, and the text fills the rest.
            Controls.Add(messageTextBox);
            Controls.Add(dateLabel);
            Controls.Add(addressLabel);
            // Set only after addressLabel exists, because the setter writes its text. A new window
            // shows From.
            MessageType = MessageType.None;
        }

        /// <summary>
        /// Received messages show From, sent ones To.
        /// </summary>
        public MessageType MessageType
        {
            get { return messageType; }
            set
            {
                messageType = value;
                addressLabel.Text = (value == MessageType.Sent ? Properties.Resources.HeaderTextTo : Properties.Resources.HeaderTextFrom) + " " + address;
            }
        }

        public static int CalculateSmsHash(string address, DateTime date, string text)
        {
            // The date is written with the invariant round-trip format, so the value does not
            // depend on culture. String hash codes are not guaranteed stable between runs, so
            // compare only with hashes made in the same process.
            return string.Concat(address, "\n", date.ToString("o", CultureInfo.InvariantCulture), "\n", text).GetHashCode();
        }

        /// <summary>
        /// Equal for windows of the same message. Different messages can still collide, as with any
        /// 32-bit hash.
        /// </summary>
        public override int GetHashCode()
        {
            return smsHash;
        }
    }
}
