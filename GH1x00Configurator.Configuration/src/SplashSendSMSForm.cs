/*
 * Sends a configuration as SMS messages to a phone number the user enters, and follows progress
 * through events raised by the shared SMS object. OnLoad builds the send routine, calls
 * SuspendEvents and subscribes three handlers. OnShown asks for the number and starts the routine
 * on a thread pool thread, and when the routine finishes it posts Close. OnFormClosing shows the
 * outcome, removes the handlers and calls ResumeEvents. The failure count set by the routine is
 * exposed through AllSMSWereSent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using log4net;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.GSM;
using GH1x00Configurator.Configuration.Properties;

namespace GH1x00Configurator.Configuration
{
	public partial class SplashSendSMSForm : AsyncOpSplashForm
	{
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private ConfigMessages _messages = null;
        private WaitCallback _waitCallback;
        private int totalSmsCount;
        private int sentSmsCount;
        private int failedToSend;
        private string phoneNumber;
        /// <summary>
        /// Handed to the send call and set when a reply starting with the confirmation text
        /// arrives; it is created on the worker just before sending.
        /// </summary>
        private AutoResetEvent smsResponseEvent;
        /// <summary>
        /// Set only when the phone number dialog returns OK; it gates both the send and the result
        /// display at closing.
        /// </summary>
        private bool _readyToSend = false;
        private Exception _error;
        public SplashSendSMSForm()
		{
			InitializeComponent();
		}

        public SplashSendSMSForm(ConfigMessages messages)
            : this()
        {
            _messages = messages;
            sentSmsCount = 0;
            // failedToSend starts equal to the total, so if the send never runs or throws, every
            // message counts as failed; e.g. four messages and a cancelled dialog leave
            // AllSMSWereSent false. With zero messages it starts at zero.
            failedToSend = totalSmsCount = ConfigurationUserControl.Default.GetConfigurationSMSCount(messages);
        }
        protected override void  OnLoad(EventArgs e)
        {
 	          base.OnLoad(e);
              
           _waitCallback = new WaitCallback(delegate(object state)
           {
               try
               {
                   if (!_readyToSend)
                       return;
                   smsResponseEvent = new AutoResetEvent(false);
                   int[] refNumbers = ConfigurationUserControl.Default.SendConfigurationThroughSMS(_messages, phoneNumber, smsResponseEvent);
                   // A reference number of -1 marks a message that was not sent; e.g. {12, -1, 13,
                   // -1} gives failedToSend 2.
                   failedToSend = Array.FindAll<int>(refNumbers, delegate(int refNumber) { return refNumber == -1; }).Length;
               }
               catch (Exception ex)
               {
                   log.ErrorFormat(@"waitCallback execution error={0}", ex);
                   _error = ex;
               }
           });

            // Paired with ResumeEvents in OnFormClosing.
            SMS.Default.SuspendEvents();
            SMS.Default.MessageStateChanged += new EventHandler<MessageStateChangedEventArgs>(SMS_MessageStateChanged);
            SMS.Default.NewMessageReceived += new EventHandler<MessageEventArgs>(SMS_NewMessageReceived);
            SMS.Default.SendingMessage += new EventHandler<CancelEventArgs>(SMS_SendingMessage);
         }

        private void InvokeRtlAwareMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon)
        {
            MethodInvoker method = delegate()
    {
        Jalterex.Windows.Forms.RtlAwareMessageBox.Show(owner, text, caption, buttons, icon);
    };
            if (this.InvokeRequired)
                this.Invoke(method);
            else
                method();
        }

        /// <summary>
        /// Runs on the thread that raises the SMS event; Invoke blocks it until the label shows the
        /// message about to go out, one past the count already sent.
        /// </summary>
        private void SMS_SendingMessage(object sender, CancelEventArgs e)
        {
            MethodInvoker method = delegate()
            {
                Label.Text = String.Format(Resources.SendingMessage, sentSmsCount + 1, totalSmsCount, phoneNumber);
            };
            if (this.InvokeRequired)
                this.Invoke(method);
            else
                method();
        }

        private void SMS_MessageStateChanged(object sender, MessageStateChangedEventArgs e)
        {
            if (e.MessageState == MessageState.Sent)
            {
                MethodInvoker method = delegate()
                {
                    sentSmsCount++;
                    Label.Text = String.Format(Resources.SentMessage, sentSmsCount, totalSmsCount, phoneNumber);
                    // Each Sent state adds one and scales the count to a percentage, e.g. 3 of 4
                    // sent gives 75.
                    ProgressBar.Value = (int)(sentSmsCount * 100f / totalSmsCount * 1f);
                };
                if (this.InvokeRequired)
                    this.Invoke(method);
                else
                    method();
            }
        }
        private void SMS_NewMessageReceived(object sender, MessageEventArgs e)
        {
            if (e.Message.MessageText.StartsWith("CFG changed!"))
                smsResponseEvent.Set();//Release the sending thread
        }
        protected override void OnShown(EventArgs e)
        {
            // If the phone number dialog is cancelled, _readyToSend stays false and the send
            // thread returns without sending, so the form closes.
            phoneNumber = string.Empty;
            using (PhoneNumberForm phoneNumberForm = new PhoneNumberForm())
            {
                if (phoneNumberForm.ShowDialog(this) == DialogResult.OK)
                {
                    phoneNumber = phoneNumberForm.PhoneNumber;
                    _readyToSend = true;
                }
            }
            
            base.OnShown(e);
            IAsyncResult asyncResult = _waitCallback.BeginInvoke(null, new AsyncCallback(CloseCallback), null);
        }

        /// <summary>
        /// Posts Close to the UI thread when the worker ends, including when it returned early
        /// because no number was given.
        /// </summary>
        private void CloseCallback(IAsyncResult asyncResult)
        {
            if (InvokeRequired)
                BeginInvoke(new MethodInvoker(Close));
            else
                Close();
        }

        /// <summary>
        /// When a send was attempted, it shows sent against total, in red if any message failed,
        /// forces a repaint and holds the result for two seconds. Removing the handlers with new
        /// delegate instances works because delegates with the same target and method compare
        /// equal.
        /// </summary>
        protected override void  OnFormClosing(FormClosingEventArgs e)
        {
 	        if(_readyToSend)
            {
                if (failedToSend != 0)
                    Label.ForeColor = Color.Red;
                Label.Text = string.Format(Resources.ConfigSMSSendingResult, totalSmsCount - failedToSend, totalSmsCount);
                ProgressBar.Value = 100;
                Update();
                System.Threading.Thread.Sleep(2000);
            }
            SMS.Default.MessageStateChanged -= new EventHandler<MessageStateChangedEventArgs>(SMS_MessageStateChanged);
            SMS.Default.NewMessageReceived -= new EventHandler<MessageEventArgs>(SMS_NewMessageReceived);
            SMS.Default.SendingMessage -= new EventHandler<CancelEventArgs>(SMS_SendingMessage);
            SMS.Default.ResumeEvents();
            base.OnFormClosing(e);
        }
        public Exception Error
        {
            get { return _error; }
        }
        /// <summary>
        /// True when no message is marked as failed; it stays false after a cancelled dialog unless
        /// the configuration had no messages.
        /// </summary>
        public bool AllSMSWereSent
        {
            get { return failedToSend == 0; }
        }
    }
}
