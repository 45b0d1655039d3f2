using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.GSM;
using Jalterex.Windows.Forms;
using SMSMenu.GUI;
using SMSMenu.Properties;

namespace SMSMenu
{
    /// <summary>
    /// Hosts SmsCommands and sends the requests its buttons make by SMS to the number in the
    /// recipient box.
    /// </summary>
    public class PanelCommands : PluginsUserControl
    {
        private readonly SmsCommands smsCommands1;
        private readonly TextBox recipientTextBox;

        /// <summary>
        /// Handlers are added to and removed from smsCommands1's event, so unsubscribing must also
        /// go through this panel.
        /// </summary>
        public event EventHandler<ShowPinOnMapEventArgs> ShowPinOnMap
        {
            add { smsCommands1.ShowPinOnMap += value; }
            remove { smsCommands1.ShowPinOnMap -= value; }
        }

        public PanelCommands(string id, string name, IPlugin pl) : base(id, name, pl)
        {
            smsCommands1 = new SmsCommands();
            smsCommands1.Dock = DockStyle.Fill;
            smsCommands1.RequestButtonPressed += smsCommands1_RequestButtonPressed;
            Label recipientLabel = new Label { Text = Resources.Recipient, AutoSize = true, Location = new Point(6, 7) };
            recipientTextBox = new TextBox { Name = "recipientTextBox", Location = new Point(90, 4), Width = 150 };
            Button selectContactButton = new Button { Text = "...", Location = new Point(246, 3), Size = new Size(28, 22) };
            selectContactButton.Click += selectContactButton_Click;
            Panel recipientPanel = new Panel { Dock = DockStyle.Top, Height = 28 };
            recipientPanel.Controls.AddRange(new Control[] { recipientLabel, recipientTextBox, selectContactButton });
            BackColor = SystemColors.ControlLight;
            Controls.Add(smsCommands1);
            // Added after the Fill control so it is docked first and takes the top 28 pixels. In
            // the other order the filled SmsCommands would run under this strip.
            Controls.Add(recipientPanel);
        }

        /// <summary>
        /// The recipient box holding the device's phone number.
        /// </summary>
        private string PhoneNumber
        {
            // Trimmed, so a box holding only spaces counts as empty at the check below.
            get { return recipientTextBox.Text.Trim(); }
            set { recipientTextBox.Text = value; }
        }

        private void selectContactButton_Click(object sender, EventArgs e)
        {
            using (SelectContactForm form = new SelectContactForm())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                {
                    PhoneNumber = form.PhoneNumber;
                }
            }
        }

        /// <summary>
        /// SmsCommands passes the request text as the sender. It is sent to the recipient and
        /// stored among the sent messages.
        /// </summary>
        private void smsCommands1_RequestButtonPressed(object sender, EventArgs e)
        {
            string number = PhoneNumber;
            // Nothing is sent and nothing is stored while there is no number.
            if (number.Length == 0)
            {
                RtlAwareMessageBox.Show(this, Resources.NoNumberEntered, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            if (!SMS.Default.IsConnected)
            {
                RtlAwareMessageBox.Show(this, Resources.ModemNotFoundDetails, Resources.ModemNotFoundTitle, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The sender must be a string. Any other object throws InvalidCastException here,
            // outside the try.
            string text = (string)sender;
            Cursor = Cursors.WaitCursor;
            try
            {
                SMS.Default.SendSMS(number, text);
                // A message is stored only after SendSMS returns. If the send throws, it is
                // reported below and never stored. The stored time is when this line runs.
                int numberOfOctets;
                SmsMessageStorage.Default.AddSentSmsMessages(new List<SmsMessageRowData> {
                    new SmsMessageRowData(SMS.FormatSmsInPdu(number, text, out numberOfOctets), DateTime.Now) });
            }
            catch (Exception ex)
            {
                RtlAwareMessageBox.Show(this, Resources.SmsMessageNotSent + Environment.NewLine + ex.Message, Resources.ErrorTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Restored whether the send succeeds or fails.
                Cursor = Cursors.Default;
            }
        }
    }
}
