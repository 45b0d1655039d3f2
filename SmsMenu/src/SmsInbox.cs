using System;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Forms;
using GH1x00Configurator.GSM;
using Jalterex.Logging;

namespace SMSMenu
{
    /// <summary>
    /// Received messages: those stored on the computer, and those on the modem, which are moved to
    /// the computer (and removed from the modem) when listed or when they arrive after the list loaded.
    /// </summary>
    public class SmsInbox : SmsListBase
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public SmsInbox()
        {
            SMS.Default.NewMessageReceived += SMS_NewMessageReceived;
            SMS.Default.ConnectionStateChanged += SMS_ConnectionStateChanged;
        }

        /// <summary>
        /// Lists the messages of every memory the modem receives into (phone, then SIM).
        /// </summary>
        public override bool RefreshMessages()
        {
            if (!SMS.Default.IsConnected)
            {
                return false;
            }
            List<SmsMessage> messages = new List<SmsMessage>();
            foreach (MemoryStorageName memory in new MemoryStorageName[] { MemoryStorageName.ME, MemoryStorageName.SM })
            {
                if (SMS.Default.SupportedMessageStorage[MemoryStorageType.mem3].Contains(memory.ToString()))
                {
                    SMS.Default.SetPreferredMessageStorage(memory);
                    messages.AddRange(SMS.Default.ListMessages(MessageStatus.ALL));
                }
            }
            SetPhoneMessages(messages, true);
            return true;
        }

        protected override MessageType MessageType
        {
            get { return MessageType.Received; }
        }

        protected override void MoveMessagesToLocalStorage(List<SmsMessage> messages)
        {
            Dictionary<SmsMessage, SmsMessageRowData> rows = SmsMessageStorage.RowDataDictionaryFromSmsMessageList(messages);
            SmsMessageStorage.Default.AddReceivedSmsMessages(new List<SmsMessageRowData>(rows.Values));
            FillMessageTable(rows);
            DeleteMessagesFromPhone(messages);
        }

        protected override List<SmsMessageRowData> LoadMessagesFromLocalStorage()
        {
            return SmsMessageStorage.Default.ReceivedSmsMessages;
        }

        protected override bool DeleteMessagesFromLocalStorage(List<SmsMessageRowData> messages)
        {
            return SmsMessageStorage.Default.RemoveReceivedSmsMessages(messages);
        }

        private void SMS_NewMessageReceived(object sender, MessageEventArgs e)
        {
            // Before the handle exists the message stays on the modem, and the list takes it with
            // the others when it loads.
            if (e.Message != null && IsHandleCreated)
            {
                SetPhoneMessages(new List<SmsMessage> { e.Message }, false);
            }
        }

        private void SMS_ConnectionStateChanged(object sender, EventArgs e)
        {
            // Before the handle exists the list is refreshed when it loads.
            if (SMS.Default.IsConnected && IsHandleCreated)
            {
                BeginInvoke(new MethodInvoker(delegate
                {
                    try
                    {
                        RefreshMessages();
                    }
                    catch (Exception ex)
                    {
                        log.Error("While refreshing sms list.", ex);
                    }
                }));
            }
        }
    }
}
