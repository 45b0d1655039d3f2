/*
 * Shows the sent messages kept in SmsMessageStorage and keeps the table in step with it. Loading
 * the list records the rows it shows. Each later change to the stored sent list adds only rows not
 * yet recorded, and changes before the first load are ignored because the load brings those rows.
 */
using System;
using System.Collections.Generic;

namespace SMSMenu
{
    /// <summary>
    /// Sent messages stored on the computer; rows stored later are added as they come.
    /// </summary>
    public class SmsSentItems : SmsListBase
    {
        /// <summary>
        /// Rows already put in the table, checked against the stored list to find new ones.
        /// </summary>
        private readonly List<SmsMessageRowData> shownMessages = new List<SmsMessageRowData>();
        private bool loaded;

        public SmsSentItems()
        {
            SmsMessageStorage.Default.SentSmsMessageListChanged += SmsMessageStorage_SentSmsMessageListChanged;
        }

        protected override MessageType MessageType
        {
            get { return MessageType.Sent; }
        }

        protected override List<SmsMessageRowData> LoadMessagesFromLocalStorage()
        {
            loaded = true;
            // Recording the loaded rows here stops the change handler from adding them a second
            // time.
            shownMessages.AddRange(SmsMessageStorage.Default.SentSmsMessages);
            return SmsMessageStorage.Default.SentSmsMessages;
        }

        protected override bool DeleteMessagesFromLocalStorage(List<SmsMessageRowData> messages)
        {
            return SmsMessageStorage.Default.RemoveSentSmsMessages(messages);
        }

        /// <summary>
        /// Before the list is loaded the new rows come with the load.
        /// </summary>
        private void SmsMessageStorage_SentSmsMessageListChanged(object sender, EventArgs e)
        {
            if (!loaded)
            {
                return;
            }
            // A change whose list holds no unrecorded rows leaves the table as it is.
            List<SmsMessageRowData> added = SmsMessageStorage.Default.SentSmsMessages.FindAll(m => !shownMessages.Contains(m));
            shownMessages.AddRange(added);
            if (added.Count > 0)
            {
                FillMessageTable(added);
            }
        }
    }
}
