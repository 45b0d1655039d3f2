/*
 * Shows a panel listing SMS messages in a data grid backed by an in-memory DataTable, with a
 * contact name beside each number, filtered by number prefix and an optional date range and sorted
 * newest first. Rows enter the table only through the FillMessageTable overloads: one takes
 * decoded SmsMessage objects, the other pairs each decoded message with its stored
 * SmsMessageRowData, and a non-empty MessageData cell is what marks a row as kept on the computer.
 * The storage steps (RefreshMessages, MoveMessagesToLocalStorage, LoadMessagesFromLocalStorage,
 * DeleteMessagesFromLocalStorage) are virtual and do little or nothing here, so subclasses decide
 * where messages come from and go. Grid events drive reading, deleting, opening a message window
 * and raising a map event for responses that carry a location. Device work goes through
 * SMS.Default, and the memory label and phone-message updates are marshalled onto the UI thread.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using System.Data;

using Jalterex.Logging;
using Jalterex.Windows.Forms;
using Jalterex.Gps;
using Jalterex.Mapping;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.DataStorage;
using GH1x00Configurator.GSM;
using System.Globalization;

#endregion

namespace SMSMenu
{
    /// <summary>
    /// Base panel for the message lists. It owns the grid, the filter controls and the table, and
    /// leaves storage to overrides.
    /// </summary>
    public class SmsListBase : BasePanel, ISmsList
    {
        /// <summary>
        /// One logger per declaring type. It receives the refresh errors caught in OnLoad and the
        /// label-width debug output.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

        #region Fields

        /// <summary>
        /// Wraps the table's DefaultView. Its Filter carries the number and date filter, and its
        /// Current and Position follow the grid's current row. Integer indexes into it follow the
        /// grid's sorted and filtered row order, not the table's order.
        /// </summary>
        protected BindingSource messageBindingSource;
        /// <summary>
        /// Holds one row per listed message, with columns built by createMessageTable. The grid
        /// reads it only through messageBindingSource.
        /// </summary>
        private DataTable messageTable;
        /// <summary>
        /// Set to true at the end of each SetPhoneMessages run and reset by ClearPhoneMessages.
        /// When it is true, OnLoad skips the device refresh.
        /// </summary>
        private bool phoneMessagesShowing;
        /// <summary>
        /// Obtained when the panel is constructed and used only by DeleteMessages, to look up the
        /// stored id of a row that was saved without one.
        /// </summary>
        private ISmsStorage smsStorage = StorageAccess.GetSmsStorage();

        #endregion


        #region Events

        /// <summary>
        /// Backing delegate for SelectedMessageChanged, invoked by OnSelectedMessageChanged.
        /// </summary>
        private event EventHandler selectedMessageChanged;
        /// <summary>
        /// Backing delegate for MessageListChanged, invoked by OnMessageListChanged after every
        /// FillMessageTable call.
        /// </summary>
        private event EventHandler messageListChanged;

        #endregion


        /// <summary>
        /// The setup order matters. The pickers, the table, the binding, the sort and the filter
        /// all exist before any grid handler is attached, so building them does not run selection
        /// or formatting code against a half-built table.
        /// </summary>
        public SmsListBase()
        {
            InitializeComponent();

            // The pickers get a range running from one month back to now. Because they are left
            // unchecked, setFilter passes DateTime.MinValue and DateTime.MaxValue, and no date
            // limit applies until the user ticks a picker.
            this.filterFromDateTimePicker.Value = DateTime.Now.AddMonths(-1);
            this.filterToDateTimePicker.Value = DateTime.Now;
            this.filterFromDateTimePicker.Checked = false;
            this.filterToDateTimePicker.Checked = false;

            // The designer columns bind by DataPropertyName. Without this line the grid would add
            // a further column for every table column, including the object-typed Message and
            // MessageData.
            this.dataGridView.AutoGenerateColumns = false;
            this.messageTable = this.createMessageTable();
            this.messageBindingSource = new BindingSource(this.messageTable.DefaultView, "");
            this.dataGridView.DataSource = this.messageBindingSource;

     
            // Sorting on the timestamp column sets the binding source's sort before any rows
            // exist. OnLoad applies the same sort again after loading.
            this.dataGridView.Sort(this.timeStampColumn, ListSortDirection.Descending);
   
            // Runs with an empty number box and unchecked pickers, so the first filter matches
            // every address prefix and every date.
            this.setFilter();

            this.dataGridView.SelectionChanged += new EventHandler(dataGridView_SelectionChanged);
            this.dataGridView.PreviewKeyDown += new PreviewKeyDownEventHandler(dataGridView_PreviewKeyDown);
            this.dataGridView.CellFormatting += new DataGridViewCellFormattingEventHandler(dataGridView_CellFormatting);
            this.dataGridView.CellContentClick += new DataGridViewCellEventHandler(dataGridView_CellContentClick);
            this.dataGridView.CellMouseEnter += new DataGridViewCellEventHandler(dataGridView_CellMouseEnter);
            this.dataGridView.CellDoubleClick += new DataGridViewCellEventHandler(dataGridView_CellDoubleClick);
            this.dataGridView.KeyDown += new KeyEventHandler(dataGridView_KeyDown);
        }


        #region Events

        /// <summary>
        /// Explicit accessors forward to the private event. Only executeRowCommand raises it,
        /// passing a pushpin built from a location response.
        /// </summary>
        public event EventHandler<ShowPinOnMapEventArgs> MapLinckClicked
        {
            add { this._mapLinckClicked += value; }
            remove { this._mapLinckClicked -= value; }
        }
        private event EventHandler<ShowPinOnMapEventArgs> _mapLinckClicked;

        /// <summary>
        /// Subscribers learn that rows were added. It fires once per FillMessageTable call, even
        /// when that call adds nothing, and nothing raises it when rows are removed.
        /// </summary>
        public event EventHandler MessageListChanged
        {
            add { this.messageListChanged += value; }
            remove { this.messageListChanged -= value; }
        }

        #endregion


        #region Properties

        /// <summary>
        /// Gets the value indicating signs that phone messages are showing.
        /// </summary>
        public bool PhoneMessagesShowing
        {
            get { return this.phoneMessagesShowing; }
        }

        /// <summary>
        /// Gets currently selected message.
        /// </summary>
        public SmsMessage SelectedMessage
        {
            // Reading this can have a side effect: it decodes the current row's fields when its
            // Message cell is empty. It returns null when the grid has no selected row.
            get { return this.getSelectedMessage(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Base behaviour only updates the memory label and reports false. Subclasses override it
        /// to read messages from the device, and OnLoad calls it when the device is connected.
        /// </summary>
        public virtual bool RefreshMessages()
        {
            this.RefreshMemoryUsage();
            return false;
        }

        /// <summary>
        /// Nothing happens unless rows are selected and the user answers Yes. The dialog's default
        /// button is the second one, so pressing Enter declines. Rows that have MessageData go to
        /// local storage in one batch; the others are deleted on the device one at a time.
        /// </summary>
        public void DeleteMessages()
        {
            if (dataGridView.SelectedRows.Count > 0 && DialogResult.Yes == RtlAwareMessageBox.Show(
                this, Properties.Resources.DeleteSelectedMessages,
                Properties.Resources.MessageBoxTitleConfirm,
                MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                MessageBoxDefaultButton.Button2))
            {
                SmsMessage SmsMessage;
                SmsMessageRowData smsMessageRowData;
                List<SmsMessageRowData> localSmsMessageList = new List<SmsMessageRowData>();
                DataGridViewRow dataGridViewRow;
                DataRowView dataRowView;
                // The array is sized to the selection count captured before any row is removed.
                DataGridViewRow[] removeableGridViewRows = new DataGridViewRow[dataGridView.SelectedRows.Count];

                // Selected rows are copied into an array first, because removing rows from the
                // table changes the grid's SelectedRows collection during the loop.
                dataGridView.SelectedRows.CopyTo(removeableGridViewRows, 0);
                for (int i = 0; i < removeableGridViewRows.Length; i++)
                {
                    dataGridViewRow = removeableGridViewRows[i];
                    // Rows that are not bound to a DataRowView are skipped and are neither deleted
                    // nor counted.
                    dataRowView = dataGridViewRow.DataBoundItem as DataRowView;
                    if (dataRowView != null)
                    {
                        // MessageData is DBNull for rows added from device messages, so the 'as'
                        // cast yields null and the row takes the device branch below.
                        smsMessageRowData = dataRowView["MessageData"] as SmsMessageRowData;

                        // try to find missing Message.ID
                        if (smsMessageRowData != null && smsMessageRowData.Id == 0)
                        {
                            // Local rows saved without an id are matched back to storage by PDU; a
                            // PDU starting with "0011000b" (an SMS-SUBMIT as SMS.FormatSmsInPdu
                            // builds it) is looked up among sent messages, anything else among
                            // received ones.
                            SmsMessageType messageType = smsMessageRowData.PDU.Substring(0, 8) == "0011000b" ? SmsMessageType.Sent : SmsMessageType.Received;

                            // The whole stored list of that type is read and converted row by row
                            // each time an id is missing. When no PDU and timestamp match is
                            // found, Id stays 0.
                            DataTable sourceMessageTable = smsStorage.ReadSms((byte)messageType);
                            SmsMessageRowData localRef;
                            foreach (DataRow dataRow in sourceMessageTable.Rows)
                            {
                                localRef = new SmsMessageRowData(
                                    Convert.ToInt64(dataRow["SmsMessageId"], NumberFormatInfo.InvariantInfo),
                                    Convert.ToString(dataRow["PDU"], CultureInfo.InvariantCulture),
                                    Convert.ToDateTime(dataRow["TimeStamp"], DateTimeFormatInfo.InvariantInfo));

                                // Comparing the PDU first cheaply narrows the candidates before
                                // the timestamp check.
                                if (smsMessageRowData.PDU == localRef.PDU)
                                {
                                    // The timestamps are compared by summing year, month, hour,
                                    // minute and second, so day and millisecond are ignored and
                                    // different dates can collide. For example, 2020-03 10:05:07
                                    // and 2020-03 10:05:07 on another day both sum to 2045. The
                                    // first match wins.
                                    if ((smsMessageRowData.TimeStamp.Year + smsMessageRowData.TimeStamp.Month +
                                        smsMessageRowData.TimeStamp.Hour + smsMessageRowData.TimeStamp.Minute +
                                        smsMessageRowData.TimeStamp.Second) ==
                                        (localRef.TimeStamp.Year + localRef.TimeStamp.Month + localRef.TimeStamp.Hour +
                                        localRef.TimeStamp.Minute + localRef.TimeStamp.Second))
                                    {
                                        // The found id is written back into the row data so the
                                        // later local-storage delete can address the stored
                                        // record.
                                        smsMessageRowData.Id = localRef.Id;
                                        break;
                                    }
                                }
                            }
                        }

                        // Read after the id lookup. This value decides the branch only when
                        // MessageData is absent.
                        SmsMessage = dataRowView["Message"] as SmsMessage;
                        if (smsMessageRowData != null)
                        {
                            // Rows with MessageData come from local storage and are deleted in one
                            // batch after the loop. Rows with only a Message are deleted on the
                            // device right away.
                            localSmsMessageList.Add(smsMessageRowData);
                            // The grid row index is used to look up the row through the binding
                            // source, because grid rows follow the current sort and filter, not
                            // the underlying table order.
                            this.removeFromMessageTable(((DataRowView)this.messageBindingSource[dataGridViewRow.Index]).Row);
                        }
                        else if (SmsMessage != null)
                        {
                            // The device delete runs before the row is taken out of the table. If
                            // that call throws, the row stays and the rest of the selection is not
                            // processed.
                            SMS.Default.DeleteMessageFromStorage(SmsMessage);
                            this.removeFromMessageTable(((DataRowView)this.messageBindingSource[dataGridViewRow.Index]).Row);
                        }
                    }
                }

                // The local batch runs only after the loop. Its rows are already gone from the
                // grid, and the bool returned by DeleteMessagesFromLocalStorage is not checked.
                if (localSmsMessageList.Count > 0)
                {
                    this.DeleteMessagesFromLocalStorage(localSmsMessageList);
                }
            }

            // Memory usage is refreshed even when the user declined the delete or nothing was
            // selected.
            if (SMS.Default.IsConnected)
            {
                this.RefreshMemoryUsage();
            }
        }

        /// <summary>
        /// Builds its own DataView over the whole table, so the number prefix filter and the date
        /// pickers do not apply. Only the dates passed in matter, and both ends are inclusive. The
        /// list is in the view's default order.
        /// </summary>
        public List<SmsMessage> GetMessages(DateTime fromDate, DateTime toDate)
        {
            List<SmsMessage> returnList = new List<SmsMessage>();
            if (this.messageTable != null)
            {
                DataView filteredDataView = new DataView(this.messageTable);
                // TimeStamp = MinValue rows always pass, so messages without a real timestamp are
                // never hidden by a date range. Dates are formatted with the invariant culture
                // because the DataView filter syntax expects #MM/dd/yyyy# literals.
                filteredDataView.RowFilter = string.Format(CultureInfo.InvariantCulture, 
                    "(TimeStamp >= #{0}# AND TimeStamp <= #{1}# OR TimeStamp = #{2}#)",
                    fromDate, toDate, DateTime.MinValue);

                foreach (DataRowView row in filteredDataView)
                {
                    // Rows already detached from the table may still show in the view; they are
                    // skipped so deleted messages are not returned.
                    if (row.Row.RowState != DataRowState.Detached)
                    {
                        returnList.Add((SmsMessage)row["Message"]);
                    }
                }
            }

            return returnList;
        }

        /// <summary>
        /// Raised by OnSelectedMessageChanged after the text box and the read status have been
        /// updated.
        /// </summary>
        public event EventHandler SelectedMessageChanged
        {
            add { selectedMessageChanged += value; }
            remove { selectedMessageChanged -= value; }
        }

        public void ShowAllOnMap()
        {
        }

        /// <summary>
        /// Find searches the binding source's view, so a message hidden by the current filter gives
        /// -1, and the selection then stays where it was.
        /// </summary>
        public void SelectMessage(SmsMessage smsMessage)
        {
            // Messages are located by timestamp alone, so when two messages share a timestamp the
            // first match in the current sort order is selected.
            int index = this.messageBindingSource.Find("TimeStamp", smsMessage.TimeStamp);
            if (index != -1)
            {
                // Moving Position changes Current, which the bound grid follows; the resulting
                // selection change runs OnSelectedMessageChanged.
                this.messageBindingSource.Position = index;
            }
        }

        /// <summary>
        /// Subclasses that override this should call the base to keep MessageListChanged firing.
        /// </summary>
        protected virtual void OnMessageListChanged()
        {
            if (this.messageListChanged != null)
            {
                this.messageListChanged(this, EventArgs.Empty);
            }
        }

        #endregion



        #region Sims and Phone sms response

        /// <summary>
        /// Shared with subclasses. ClearPhoneMessages empties it together with the tracked rows.
        /// </summary>
        protected List<SmsMessage> phoneMessageList = new List<SmsMessage>();
        /// <summary>
        /// Rows tracked as phone rows. ClearPhoneMessages removes all of them from the table, and
        /// the single-row removeFromMessageTable drops a row from here when it deletes that row.
        /// </summary>
        private List<DataRow> phoneMessageDataRowList = new List<DataRow>();

        /// <summary>
        /// These column accessors let subclasses adjust the designer columns without reaching the
        /// private fields.
        /// </summary>
        protected DataGridViewImageColumn StatusColumn
        {
            get { return this.statusColumn; }
        }

        protected DataGridViewTextBoxColumn AddressColumn
        {
            get { return this.addressColumn; }
        }

        protected DataGridViewTextBoxColumn MessageTextColumn
        {
            get { return this.messageTextColumn; }
        }

        protected DataGridViewTextBoxColumn TimeStampColumn
        {
            get { return this.timeStampColumn; }
        }

        protected DataGridViewImageColumn CommandColumn
        {
            get { return this.commandColumn; }
        }

        /// <summary>
        /// Delegate with SetPhoneMessages' signature, so the call can be queued through
        /// BeginInvoke.
        /// </summary>
        private delegate void SetPhoneMessagesHandler(List<SmsMessage> messages, bool clearPreviouse);
        /// <summary>
        /// The list passed in is changed in place: old messages are removed from it. When the call
        /// is marshalled, the same list object is used later on the UI thread, so the caller should
        /// not reuse it.
        /// </summary>
        protected void SetPhoneMessages(List<SmsMessage> messages, bool clearPreviouse)
        {
            if (this.dataGridView.InvokeRequired)
            {
                // This can be called from a device worker thread; it is marshalled to the grid's
                // UI thread, and the caller returns before the work runs.
                this.dataGridView.BeginInvoke(new SetPhoneMessagesHandler(this.SetPhoneMessages), messages, clearPreviouse);
            }
            else
            {
                // Previous phone rows are removed before the new batch is handled, so a refresh
                // does not duplicate rows.
                if (clearPreviouse)
                {
                    this.ClearPhoneMessages();
                }

                // An empty list skips storage and the label refresh, but still marks phone
                // messages as showing.
                if (messages.Count > 0)
                {
                    // move old messages into local storage if needed
                    SmsMessage tempSms;
                    List<SmsMessage> oldMessages = new List<SmsMessage>();
                    for (int i = 0; i < messages.Count; i++)
                    {
                        tempSms = messages[i];
                        // A message with both status and storage undefined is taken as an old one.
                        // It is pulled out of the list, marked unread and stored separately. The
                        // i-- keeps the loop from skipping the element that slides into the
                        // removed slot.
                        if (tempSms.Status == MessageStatus.None && tempSms.MemoryStorage == MemoryStorageName.None)
                        {
                            messages.RemoveAt(i);
                            i--;
                            // The status is changed on the SmsMessage object itself, so any other
                            // holder of that object sees REC_UNREAD.
                            tempSms.Status = MessageStatus.REC_UNREAD;
                            oldMessages.Add(tempSms);
                        }
                    }

                    if (oldMessages.Count > 0)
                    {
                        // Old messages are stored in their own call, before the remaining ones.
                        this.MoveMessagesToLocalStorage(oldMessages);
                    }
                    // The remaining messages are handed to local storage too, so the base class
                    // shows nothing until a subclass overrides MoveMessagesToLocalStorage.
                    this.MoveMessagesToLocalStorage(messages);
                    this.RefreshMemoryUsage();
                }

                // Set only on the UI thread path. The marshalled call sets it when it runs.
                this.phoneMessagesShowing = true;
            }
        }

        #endregion


        #region Control Event Handlers

        /// <summary>
        /// base.OnLoad runs first so BasePanel's own load work happens before any rows are added.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Local messages are loaded before any device refresh, so phone messages that arrive
            // later are added on top of them. The sort is then reapplied so the newest message
            // ends up first.
            this.FillMessageTable(this.LoadMessagesFromLocalStorage());

            // A refresh failure is logged and swallowed, so the panel still loads with whatever
            // local rows it has.
            if (SMS.Default.IsConnected && !this.PhoneMessagesShowing)
            {
                try
                {
                    this.RefreshMessages();
                }
                catch (Exception ex)
                {
                    log.Error("While refreshing sms list.", ex);
                }
            }

            this.dataGridView.Sort(this.timeStampColumn, ListSortDirection.Descending);
            // After the descending sort, the first position is the newest message, so it becomes
            // the selected row.
            this.messageBindingSource.MoveFirst();
        }

        /// <summary>
        /// Runs on every grid selection change. It fills the preview box, marks an unread message
        /// as read and then notifies subscribers.
        /// </summary>
        protected void OnSelectedMessageChanged()
        {
            SmsMessage selectedMessage = this.getSelectedMessage();
            if (selectedMessage != null)
            {
                // The text goes through normalizeNewLines so that lone line-break characters show
                // as breaks in the TextBox.
                this.messageTextTextBox.Text = this.normalizeNewLines(selectedMessage.MessageText);
            }
            else
            {
                this.messageTextTextBox.Clear();
            }

            // Selecting an unread message marks it read both in memory and on the device; just
            // moving the selection through the grid has this side effect.
            if (selectedMessage != null && selectedMessage.Status == MessageStatus.REC_UNREAD)
            {
                selectedMessage.Status = MessageStatus.REC_READ;
                // The in-memory status changes first, so the status icon shows read on the next
                // repaint even while the device call is still running.
                SMS.Default.SetMessageStateRead(selectedMessage);
            }

            if (this.selectedMessageChanged != null)
            {
                this.selectedMessageChanged(this, new EventArgs());
            }
        }

        #endregion

        #region Utilities

        /// <summary>
        /// Builds the memory usage label. When the device supports neither phone nor SIM storage,
        /// the label is left unchanged.
        /// </summary>
        protected virtual void RefreshMemoryUsage()
        {
            if (!SMS.Default.IsConnected)
            {
                return;
            }
            // The connection check runs before marshalling, so a disconnect leaves the label as it
            // was.
            if (this.InvokeRequired)
            {
                // The queued call re-enters this method on the UI thread and repeats the
                // connection check there.
                this.BeginInvoke(new MethodInvoker(this.RefreshMemoryUsage));
            }
            else
            {
                // Records whether the phone part was written, so the SIM part knows whether to
                // append to it or replace it.
                bool mem1Supported = false;
                // The label is built for the phone memory first, then for the SIM.
                // SetPreferredMessageStorage switches Mem1, and Mem1 is read after each switch so
                // each part of the label shows the counts for that memory; for example, Total 50
                // and Used 12 shows 12 used out of 50.
                if (SMS.Default.SupportedMessageStorage[MemoryStorageType.mem3].Contains(MemoryStorageName.ME.ToString()))
                {
                    mem1Supported = true;
                    // The name comparison ignores case, and the storage is switched only when the
                    // current Mem1 is another memory, which avoids a device call.
                    if (!SMS.Default.Mem1.Name.Equals(MemoryStorageName.ME.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        SMS.Default.SetPreferredMessageStorage(MemoryStorageName.ME);
                    }
                    this.memoryStorageCapacityLabel.Text = 
                        string.Format(CultureInfo.InvariantCulture,
                        Properties.Resources.PhoneMemoryUsageFormat, SMS.Default.Mem1.Used,
                        SMS.Default.Mem1.Total);
                }

                // When both memories are supported, this block leaves the preferred storage on SM
                // after the label is built.
                if (SMS.Default.SupportedMessageStorage[MemoryStorageType.mem3].Contains(MemoryStorageName.SM.ToString()))
                {
                    if (!SMS.Default.Mem1.Name.Equals(MemoryStorageName.SM.ToString(), StringComparison.OrdinalIgnoreCase))
                    {
                        SMS.Default.SetPreferredMessageStorage(MemoryStorageName.SM);
                    }

                    // When there is no phone part, the label is reset first so SIM text is not
                    // appended to stale text.
                    if (mem1Supported)
                    {
                        this.memoryStorageCapacityLabel.Text += "; ";
                    }
                    else
                    {
                        this.memoryStorageCapacityLabel.Text = string.Empty;
                    }
                    this.memoryStorageCapacityLabel.Text += 
                        string.Format(CultureInfo.InvariantCulture,
                        Properties.Resources.SimMemoryUsageFormat, 
                        SMS.Default.Mem1.Used,
                        SMS.Default.Mem1.Total);
                }
            }
        }

        /// <summary>
        /// Base no-op. SetPhoneMessages calls it, so whether incoming phone messages are saved and
        /// shown as rows is up to the subclass.
        /// </summary>
        protected virtual void MoveMessagesToLocalStorage(List<SmsMessage> messages)
        {
        }

        /// <summary>
        /// Base returns an empty list, so OnLoad adds no local rows unless a subclass supplies
        /// them.
        /// </summary>
        protected virtual List<SmsMessageRowData> LoadMessagesFromLocalStorage()
        {
            return new List<SmsMessageRowData>();
        }

        /// <summary>
        /// Base deletes nothing and returns false. DeleteMessages calls it only when local rows
        /// were selected.
        /// </summary>
        protected virtual bool DeleteMessagesFromLocalStorage(List<SmsMessageRowData> messages)
        {
            return false;
        }

        /// <summary>
        /// Deletes each message on the device in list order. The table is not touched, so the
        /// caller must remove the rows.
        /// </summary>
        protected void DeleteMessagesFromPhone(List<SmsMessage> messages)
        {
            foreach (SmsMessage message in messages)
            {
                SMS.Default.DeleteMessageFromStorage(message);
            }
        }

        /// <summary>
        /// MessageData stays DBNull in these rows, which is what makes them show the in-phone icon
        /// and be deleted on the device by DeleteMessages. The added rows are returned so callers
        /// can track them.
        /// </summary>
        protected List<DataRow> FillMessageTable(List<SmsMessage> sourceMessageList)
        {
            List<DataRow> returnList = new List<DataRow>(sourceMessageList.Count);
            DataRow tempRow;
            foreach (SmsMessage message in sourceMessageList)
            {
                tempRow = this.messageTable.NewRow();
                tempRow["Message"] = message;
                tempRow["Status"] = message.Status;
                tempRow["Address"] = message.Address;
                tempRow["MessageText"] = message.MessageText;
                tempRow["TimeStamp"] = message.TimeStamp;
                // findName builds a fresh contacts source and query for every row, so filling cost
                // grows with both message and contact count.
                tempRow["Identification"] = this.findName(message.Address);
                this.messageTable.Rows.Add(tempRow);
                returnList.Add(tempRow);
            }
            this.OnMessageListChanged();

            return returnList;
        }

        /// <summary>
        /// Each key is a newly decoded SmsMessage. Enumeration order of a Dictionary is not
        /// defined, so the displayed order comes from the grid sort, not from the input list.
        /// </summary>
        protected List<DataRow> FillMessageTable(List<SmsMessageRowData> sourceMessageList)
        {
            // Each PDU is decoded once into an SmsMessage key. The key is paired with its stored
            // row data, whose timestamp is used instead of the decoded one.
            Dictionary<SmsMessage, SmsMessageRowData> dic = new Dictionary<SmsMessage, SmsMessageRowData>(sourceMessageList.Count);
            foreach (SmsMessageRowData message in sourceMessageList)
            {
                dic[new SmsMessage(message.PDU)] = message;
            }
            return this.FillMessageTable(dic);
        }

        /// <summary>
        /// Status, Address and MessageText come from the decoded message; only TimeStamp comes from
        /// the stored row data.
        /// </summary>
        protected List<DataRow> FillMessageTable(Dictionary<SmsMessage, SmsMessageRowData> sourceMessageDictionary)
        {
            List<DataRow> returnList = new List<DataRow>(sourceMessageDictionary.Count);
            DataRow tempRow;
            SmsMessageRowData smsMessageRowData;
            foreach (SmsMessage sms in sourceMessageDictionary.Keys)
            {
                smsMessageRowData = sourceMessageDictionary[sms];
                tempRow = this.messageTable.NewRow();
                tempRow["MessageData"] = smsMessageRowData;
                tempRow["Message"] = sms;
                tempRow["Status"] = sms.Status;
                tempRow["Address"] = sms.Address;
                tempRow["MessageText"] = sms.MessageText;
                tempRow["TimeStamp"] = smsMessageRowData.TimeStamp;
                tempRow["Identification"] = this.findName(sms.Address);
                this.messageTable.Rows.Add(tempRow);
                returnList.Add(tempRow);
            }
            this.OnMessageListChanged();

            return returnList;
        }

        /// <summary>
        /// Returns the matched contact's name, or an empty string. When the contacts DataSource is
        /// not a DataTable, selectedContacts is null, the Select call throws, and the catch yields
        /// the empty name.
        /// </summary>
        public string findName(string phone)
        {
            ContactsBindingSource contacts = new ContactsBindingSource();
            DataTable selectedContacts = contacts.DataSource as DataTable;
            try
            {
                DataRow[] foundRows;
                // The phone number is put into the filter expression unquoted; any number that
                // makes the expression fail, or finds no match, falls through to an empty name.
                foundRows = selectedContacts.Select(string.Format("Phone = {0}", phone));
                if (foundRows.Length > 0)
                {
                    object[] foundrow = foundRows[0].ItemArray;
                    // Columns 2 and 3 of the contacts table are taken to be first and last name.
                    return string.Format("{0} {1}", foundrow[2].ToString(), foundrow[3].ToString());
                }
            }
            catch
            {
                // No matching contact - just dont populate
            }
            return "";
        }

        /// <summary>
        /// Opens a window for the binding source's current row, which with multiple selection may
        /// not be every selected row. Nothing happens when no row is selected.
        /// </summary>
        protected virtual void ShowCurrentMessageForm()
        {
            if (dataGridView.SelectedRows.Count > 0)
            {
                DataRowView rowView = this.messageBindingSource.Current as DataRowView;
                if (rowView != null)
                {
                    string messageAddress = rowView["Address"] as string;
                    // The direct cast assumes TimeStamp is set. FillMessageTable always sets it.
                    DateTime messageDate = (DateTime)rowView["TimeStamp"];
                    string messageText = rowView["MessageText"] as string;

                    // IntPtr.Zero means no open window for this message was found.
                    IntPtr localRef = IntPtr.Zero;
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is SmsMessageForm)
                        {
                            // An open message form is recognised by its hash code matching the
                            // hash of address, date and text. This lets the same message bring its
                            // existing window to the front instead of opening a duplicate.
                            if (form.GetHashCode() ==
                                SmsMessageForm.CalculateSmsHash(messageAddress, messageDate, messageText))
                            {
                                localRef = form.Handle;
                                break;
                            }
                        }
                    }

                    if (localRef == IntPtr.Zero)
                    {
                        // Shown with this panel as owner, tagged with the subclass's MessageType.
                        SmsMessageForm smsMessageForm = new SmsMessageForm(messageAddress, messageDate, messageText);
                        smsMessageForm.MessageType = this.MessageType;
                        smsMessageForm.Show(this);
                    }
                    else
                    {
                        (Control.FromHandle(localRef) as Form).Activate();
                        // The existing window is brought to the front and flashed to draw
                        // attention instead of a second copy opening.
                        WindowAnimator.FlashWindow(localRef, 2);
                    }
                }
            }
        }

        /// <summary>
        /// Base value None. Subclasses override it so SmsMessageForm knows which kind of list
        /// opened it.
        /// </summary>
        protected virtual MessageType MessageType
        {
            get { return MessageType.None; }
        }

        /// <summary>
        /// Rows are removed from the table before the tracking list is cleared. MessageListChanged
        /// is not raised here, and the flag reset lets OnLoad refresh from the device again.
        /// </summary>
        protected void ClearPhoneMessages()
        {
            this.removeFromMessageTable(this.phoneMessageDataRowList);
            this.phoneMessageDataRowList.Clear();
            this.phoneMessageList.Clear();
            this.phoneMessagesShowing = false;
        }
        
        /// <summary>
        /// Converts lone line-break characters in two passes, "\r" first and then "\n". For
        /// example, "a\rb" becomes "a\r\nb" in the first pass, and the second pass then finds that
        /// "\n" preceded by "\r" and skips it. A null input is returned unchanged.
        /// </summary>
        private string normalizeNewLines(string source)
        {
            if (source == null)
            {
                return source;
            }

            string returnString = source;
            int index;
            foreach (string searchString in new string[] { "\r", "\n" })
            {
                index = 0;
                // Each lone "\r" or "\n" becomes "\r\n" so the multiline TextBox breaks lines. For
                // example, "a\nb" becomes "a\r\nb". Characters that are already part of a "\r\n"
                // pair are skipped by moving on one position, so existing pairs are left as they
                // are.
                while (index > -1 && index < returnString.Length)
                {
                    index = returnString.IndexOf(searchString, index);
                    if (index != -1)
                    {
                        // The third test also skips a character that is directly followed by a
                        // "\r\n" pair.
                        if (returnString.Length >= index + 2 
                            && (returnString.Substring(index, 2) == "\r\n"
                            || (index > 0 && returnString.Substring(index - 1, 2) == "\r\n")
                            || (returnString.Length >= index + 3 && returnString.Substring(index + 1, 2) == "\r\n")))
                        {
                            index++;
                        }
                        else
                        {
                            returnString = returnString.Remove(index, 1);
                            returnString = returnString.Insert(index, "\r\n");
                            // Jumping past the inserted pair keeps the same character from being
                            // matched again.
                            index += 2;
                        }
                    }
                }
            }
            return returnString;
        }
        
        /// <summary>
        /// Requires a selected grid row, but reads the binding source's Current row, which is the
        /// grid's current row.
        /// </summary>
        private SmsMessage getSelectedMessage()
        {
            if (this.dataGridView.SelectedRows.Count > 0)
            {
                DataRowView rowView = this.messageBindingSource.Current as DataRowView;
                if (rowView != null)
                {
                    // Rows loaded from local storage hold only the PDU at first. The SmsMessage
                    // and display fields are decoded on first access and stored in the row.
                    if (rowView["Message"] == DBNull.Value)
                    {
                        this.fillMissingMessageFields(rowView.Row);
                    }
                    return rowView["Message"] as SmsMessage;
                }
            }
            return null;
        }

        /// <summary>
        /// rowIndex is a binding source index, which matches the grid row index. The row's fields
        /// are decoded first if needed. The result is null when the Message cell holds no
        /// SmsMessage, otherwise whatever ParseResponse returns.
        /// </summary>
        private ISmsResponse parseSmsResponse(int rowIndex)
        {
            ISmsResponse returnResponse = null;
            if (((DataRowView)this.messageBindingSource[rowIndex])["Message"] == DBNull.Value)
            {
                this.fillMissingMessageFields(((DataRowView)this.messageBindingSource[rowIndex]).Row);
            }
            SmsMessage message = ((DataRowView)this.messageBindingSource[rowIndex])["Message"] as SmsMessage;
            if (message != null)
            {
                returnResponse = SmsResponseParser.ParseResponse(message);
            }

            return returnResponse;
        }

        #endregion

        #region Creation utilities

        /// <summary>
        /// The column names must match the designer columns' DataPropertyName values and the string
        /// indexers used across this class; renaming one silently breaks binding or throws at
        /// runtime. The invariant Locale keeps filter and sort comparisons independent of the
        /// user's culture.
        /// </summary>
        private DataTable createMessageTable()
        {
            DataTable messageTable = new DataTable("Messages");
            messageTable.Locale = CultureInfo.InvariantCulture;
            DataColumn column = new DataColumn();

            column.ColumnName = "Message";
            column.DataType = typeof(SmsMessage);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "MessageData";
            column.DataType = typeof(SmsMessageRowData);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Status";
            column.DataType = typeof(MessageStatus);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Address";
            column.DataType = typeof(string);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "MessageText";
            column.DataType = typeof(string);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "TimeStamp";
            column.DataType = typeof(DateTime);
            messageTable.Columns.Add(column);

            column = new DataColumn();
            column.ColumnName = "Identification";
            column.DataType = typeof(string);
            messageTable.Columns.Add(column);

            return messageTable;
        }

        /// <summary>
        /// Removes rows from the table without touching phoneMessageDataRowList. That is what lets
        /// ClearPhoneMessages pass that list itself here without altering it mid-enumeration.
        /// </summary>
        private void removeFromMessageTable(List<DataRow> messageDataRowList)
        {
            foreach (DataRow dataRow in messageDataRowList)
            {
                this.messageTable.Rows.Remove(dataRow);
            }
        }

        /// <summary>
        /// Keeps the phone-row tracking list in step with the table, so a later ClearPhoneMessages
        /// does not try to remove a row that is already gone.
        /// </summary>
        private void removeFromMessageTable(DataRow row)
        {
            if (this.phoneMessageDataRowList.Contains(row))
            {
                this.phoneMessageDataRowList.Remove(row);
            }
            this.messageTable.Rows.Remove(row);
        }

        /// <summary>
        /// Requires MessageData to hold SmsMessageRowData, because the cast throws otherwise.
        /// TimeStamp is not rewritten, so the stored timestamp stays.
        /// </summary>
        private void fillMissingMessageFields(DataRow dataRow)
        {
            SmsMessageRowData smsMessageRowData = (SmsMessageRowData)dataRow["MessageData"];
            SmsMessage smsMessage = new SmsMessage(smsMessageRowData.PDU);
            dataRow["Message"] = smsMessage;
            dataRow["Status"] = smsMessage.Status;
            dataRow["Address"] = smsMessage.Address;
            dataRow["MessageText"] = smsMessage.MessageText;
            dataRow["Identification"] = this.findName(smsMessage.Address);
        }

        #endregion


        #region Control Event Handers

        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            this.OnSelectedMessageChanged();
        }

        /// <summary>
        /// PreviewKeyDown sees Delete before the grid handles the key, so deletion always goes
        /// through the confirmation in DeleteMessages.
        /// </summary>
        private void dataGridView_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                this.DeleteMessages();
            }
        }

        /// <summary>
        /// Runs for every visible cell on each paint. It both decodes rows lazily and chooses the
        /// status and command icons.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            DataRowView messageView = (DataRowView)this.messageBindingSource[e.RowIndex];
            // A row with no decoded message is only filled in on this pass, and no image is set
            // for it. The grid shows its icons on the next repaint.
            if (messageView["Message"] == DBNull.Value && messageView["MessageData"] != DBNull.Value)
            {
                this.fillMissingMessageFields(messageView.Row);
            }
            else
            {
                SmsMessage message = messageView["Message"] as SmsMessage;
                // apply status column design

                if (this.dataGridView.Columns[e.ColumnIndex] == this.statusColumn)
                {
                    if (message.Status == MessageStatus.REC_UNREAD)
                    {
                        // Unread takes precedence, so an unread saved message shows the unread
                        // icon rather than the saved one.
                        e.Value = global::SMSMenu.Properties.Resources.eps_closedHS;
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.MessageUnread;
                    }
                    else if (messageView["MessageData"] != DBNull.Value)
                    {
                        e.Value = Properties.Resources.MessageOpenSaved;
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.MessageInComputer;
                    }
                    else if (messageView["MessageData"] == DBNull.Value && messageView["Message"] != DBNull.Value)
                    {
                        e.Value = Properties.Resources.MessageOpenCellphone;
                        dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.MessageInPhone;
                    }
                    else
                    {
                        e.Value = global::SMSMenu.Properties.Resources.eps_openHS;
                    }
                    // Setting FormattingApplied stops the grid from trying to convert the Status
                    // enum value into an image itself.
                    e.FormattingApplied = true;
                }
                else if (this.dataGridView.Columns[e.ColumnIndex] == this.commandColumn)
                {
                    // The response is parsed again every time the cell is formatted, on mouse
                    // enter and on click; nothing is cached.
                    ISmsResponse response = this.parseSmsResponse(e.RowIndex);
                    if (response != null)
                    {
                        ISmsResponse tef = response;
                        // Alarms get the error icon whether or not they carry a location. The map
                        // tooltip is added only when they do.
                        if (response.SmsResponseType == SmsResponseType.Alarm)
                        {
                            e.Value = transformImage(Properties.Resources.Icon_Error.ToBitmap());
                            if ((tef.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
                            {
                                this.dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.CommandShowOnMap;
                            }
                            e.FormattingApplied = true;
                        }
                        else if ((tef.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
                        {
                            e.Value = transformImage(global::SMSMenu.Properties.Resources.eventlogInfo.ToBitmap());
                            this.dataGridView[e.ColumnIndex, e.RowIndex].ToolTipText = Properties.Resources.CommandShowOnMap;
                            e.FormattingApplied = true;
                        }
                    }

                    // apply empty command column design
                    if (!e.FormattingApplied)
                    {
                        // A blank image is supplied so the image column does not fall back to its
                        // default image for cells with no command.
                        e.Value = global::SMSMenu.Properties.Resources.Blank;
                    }
                }
            }
        }

        /// <summary>
        /// A new 16x16 thumbnail is created on every call, which happens on every format of a
        /// command cell.
        /// </summary>
        Image transformImage(Image source)
        {
            // Resource icons are shrunk to 16x16 and their background made transparent to fit the
            // row height.
            Image returnImage = source.GetThumbnailImage(16, 16, null, IntPtr.Zero);
            if (returnImage is Bitmap)
            {
                ((Bitmap)returnImage).MakeTransparent();
            }

            return returnImage;
        }

        private void dataGridView_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A negative RowIndex means the header, which has no message behind it.
            if (this.dataGridView.Columns[e.ColumnIndex] == this.commandColumn && e.RowIndex >= 0)
            {
                this.executeRowCommand(e.RowIndex);
            }
        }

        /// <summary>
        /// Only responses flagged with Location do anything: a pushpin at their coordinates is sent
        /// to MapLinckClicked subscribers. Any other response, or no response, is ignored.
        /// </summary>
        private void executeRowCommand(int rowIndex)
        {
            ISmsResponse response = this.parseSmsResponse(rowIndex);
            if (response != null)
            {
                if ((response.SmsResponseDataType & SmsResponseDataType.Location) == SmsResponseDataType.Location)
                {
                    IGpsLocation gpsLocation = new GpsLocation(response.Latitude, response.Longitude);
                    Pushpin pushPin = new Pushpin(gpsLocation, string.Empty, string.Empty, Symbol.GreenDot);
                    // Details has three lines: the time, then the satellite count (shown as "n/a"
                    // when it is 0), then the cell.
                    pushPin.Details = string.Format(CultureInfo.CurrentCulture, "{0}\n{1}\n{2}", 
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MapPushpinDetailsTimeFormat, response.Time), 
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MapPushpinDetailsSatellitesFormat, response.Satellites == 0 ? 
                        "n/a" : response.Satellites.ToString()), 
                        string.Format(CultureInfo.CurrentCulture, Properties.Resources.MapPushpinDetailsCellFormat, response.Cell));
                    // Replaces the GreenDot given in the constructor with RedDot for alarms.
                    pushPin.Symbol = response.SmsResponseType == SmsResponseType.Alarm ? Symbol.RedDot : Symbol.GreenDot;
                    pushPin.Size = SymbolSize.Normal;
                    pushPin.BalloonState = BalloonState.Balloon;
                    pushPin.Title = response.ID;
                    pushPin.SymbolState = SymbolState.Active;
                    // The event is raised without a null check, so a location click with no
                    // subscriber throws.
                    this._mapLinckClicked(this, new ShowPinOnMapEventArgs(pushPin));
                }
            }
        }

        /// <summary>
        /// The hand cursor appears for any command cell whose row parses to a response, even when
        /// that response has no location and a click would do nothing.
        /// </summary>
        private void dataGridView_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if (this.dataGridView.Columns[e.ColumnIndex] == this.commandColumn && e.RowIndex >= 0)
            {
                ISmsResponse response = this.parseSmsResponse(e.RowIndex);
                if (response != null && response != null)
                {
                    this.dataGridView.Cursor = Cursors.Hand;
                }
                else
                {
                    this.dataGridView.Cursor = Cursors.Default;
                }
            }
            else
            {
                this.dataGridView.Cursor = Cursors.Default;
            }
        }

        private void filterFromDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.setFilter();
        }

        private void filterToDateTimePicker_ValueChanged(object sender, EventArgs e)
        {
            this.setFilter();
        }

        /// <summary>
        /// Each change of the number text scans all contacts for an exact Phone match before
        /// refiltering. An empty contacts table leaves the label as it was.
        /// </summary>
        private void filterNumberTextBox_TextChanged(object sender, EventArgs e)
        {
            ContactsBindingSource Contacts = new ContactsBindingSource();
            DataTable selectedContacts = Contacts.DataSource as DataTable;
            // The label keeps the first exact phone match. When nothing matches, the last row
            // visited has already cleared it.
            foreach (DataRow row in selectedContacts.Rows)
            {
                // Equals on the cell object matches only when Phone holds a string equal to the
                // text, with no trimming or number normalisation.
                if (row["Phone"].Equals(this.filterNumberTextBox.Text))
                {
                    this.label5.Text = string.Format("{0} {1}", row["Name"].ToString(), row["LastName"].ToString());
                    break;
                }
                else
                {
                    this.label5.Text = "";
                }
            }
            this.setFilter();
        }

        /// <summary>
        /// An unchecked picker removes that bound. A checked "to" picker is widened to the last
        /// tick of its day, so messages from anywhere in the chosen end date are included.
        /// </summary>
        private void setFilter()
        {
            this.setFilter(
                this.filterNumberTextBox.Text,
                this.filterFromDateTimePicker.Checked ? this.filterFromDateTimePicker.Value.Date : DateTime.MinValue,
                this.filterToDateTimePicker.Checked ? this.filterToDateTimePicker.Value.Date.AddDays(1).AddTicks(-1) : DateTime.MaxValue);
        }

        /// <summary>
        /// LIKE 'text%' makes the number a prefix match, and an empty or null text matches every
        /// address. Single quotes are doubled so typed text cannot end the literal. As in
        /// GetMessages, rows whose TimeStamp is MinValue pass any date range.
        /// </summary>
        private void setFilter(string address, DateTime dateFrom, DateTime dateTo)
        {
            if (this.messageBindingSource != null)
            {
                this.messageBindingSource.Filter = string.Format(CultureInfo.InvariantCulture, 
                    "Address LIKE '{0}%' AND (TimeStamp >= #{1}# AND TimeStamp <= #{2}# OR TimeStamp = #{3}#)",
                    address == null ? address : address.Replace("'", "''"), dateFrom, dateTo, DateTime.MinValue);
            }
        }

        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.ShowCurrentMessageForm();
        }

        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Enter opens the message window, the same as a double-click.
            if (e.KeyCode == Keys.Return && e.Control)
            {
                this.ShowCurrentMessageForm();
            }
            // Space only runs a command when the current cell is in the command column.
            if (e.KeyCode == Keys.Space && dataGridView.CurrentCell != null && dataGridView.CurrentCell.ColumnIndex == this.commandColumn.Index)
            {
                this.executeRowCommand(dataGridView.CurrentCell.RowIndex);
            }
        }

        /// <summary>
        /// Collects the Message of every row in the current filtered and sorted view, in view
        /// order. The direct cast throws on a row whose Message cell is still empty.
        /// </summary>
        private List<SmsMessage> getMessageList()
        {
            List<SmsMessage> returnList = new List<SmsMessage>(this.messageBindingSource.Count);
            foreach (DataRowView rowView in this.messageBindingSource)
            {
                returnList.Add((SmsMessage)rowView["Message"]);
            }

            return returnList;
        }
    
        /// <summary>
        /// A move of the edge marker and a change of the label text both lead to the same measuring
        /// step.
        /// </summary>
        private void edgeMarkingLabel_LocationChanged(object sender, EventArgs e)
        {
            this.AdjustMemoryStorageInfoLocation();
        }

        private void memoryStorageCapacityLabel_TextChanged(object sender, EventArgs e)
        {
            this.AdjustMemoryStorageInfoLocation();
        }

        private void AdjustMemoryStorageInfoLocation()
        {
            int textWidth;

            // The measured width is only logged; the label is not moved.
            SizeF textSize = Graphics.FromHwnd(this.memoryStorageCapacityLabel.Handle).MeasureString(
                this.memoryStorageCapacityLabel.Text, this.memoryStorageCapacityLabel.Font);
            textWidth = (int)textSize.Width;

            log.DebugFormat("textWidth={0}, memoryStorageCapacityLabel.Location={1}, edgeMarkingLabel.Location={2}",
                textWidth, this.memoryStorageCapacityLabel.Location, this.edgeMarkingLabel.Location);
        }

        /// <summary>
        /// Setting the number text raises TextChanged, which refilters and sets label5 from the
        /// contacts scan. The line after it then overwrites label5 with the name returned by the
        /// dialog.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            SelectContactForm form = new SelectContactForm();
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                this.filterNumberTextBox.Text = form.PhoneNumber;
                this.label5.Text = string.Format("{0} {1}", form.CName, form.CLastName);
                DataGridViewRow row = form.SelectedRow;
            }
        }

        #endregion





        #region Control initialization


        /// <summary>
        /// Disposes the designer container, which holds the tooltip, before BasePanel's own
        /// disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.TextBox messageTextTextBox;
        private System.Windows.Forms.Label memoryStorageCapacityLabel;
        /// <summary>
        /// protected internal so subclasses and other code in this assembly can reach the grid
        /// directly.
        /// </summary>
        protected internal System.Windows.Forms.DataGridView dataGridView;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label edgeMarkingLabel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.DateTimePicker filterFromDateTimePicker;
        private System.Windows.Forms.DateTimePicker filterToDateTimePicker;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.TextBox filterNumberTextBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DataGridViewImageColumn statusColumn;
        /// <summary>
        /// Despite the names, this column shows Address (the number), while addressColumn shows
        /// Identification (the contact name found by findName).
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Number;
        private System.Windows.Forms.DataGridViewTextBoxColumn addressColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn messageTextColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeStampColumn;
        private System.Windows.Forms.DataGridViewImageColumn commandColumn;

        /// <summary>
        /// Builds the controls and grid columns. The texts, sizes and positions come from the
        /// resource file through ApplyResources, and the final SetChildIndex calls fix the docking
        /// order of the inherited panel, the split container and the edge label.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmsListBase));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.dataGridView = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.memoryStorageCapacityLabel = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.filterFromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.filterToDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.filterNumberTextBox = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.messageTextTextBox = new System.Windows.Forms.TextBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.edgeMarkingLabel = new System.Windows.Forms.Label();
            this.statusColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.Number = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addressColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.messageTextColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timeStampColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.commandColumn = new System.Windows.Forms.DataGridViewImageColumn();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel
            // 
            resources.ApplyResources(this.panel, "panel");
            // 
            // splitContainer
            // 
            resources.ApplyResources(this.splitContainer, "splitContainer");
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.dataGridView);
            this.splitContainer.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.messageTextTextBox);
            // 
            // dataGridView
            // 
            this.dataGridView.AllowUserToAddRows = false;
            this.dataGridView.AllowUserToDeleteRows = false;
            this.dataGridView.AllowUserToOrderColumns = true;
            this.dataGridView.AllowUserToResizeRows = false;
            this.dataGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.statusColumn,
            this.Number,
            this.addressColumn,
            this.messageTextColumn,
            this.timeStampColumn,
            this.commandColumn});
            resources.ApplyResources(this.dataGridView, "dataGridView");
            this.dataGridView.Name = "dataGridView";
            this.dataGridView.ReadOnly = true;
            this.dataGridView.RowHeadersVisible = false;
            this.dataGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView.StandardTab = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.groupBox2);
            this.panel1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.memoryStorageCapacityLabel);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // memoryStorageCapacityLabel
            // 
            resources.ApplyResources(this.memoryStorageCapacityLabel, "memoryStorageCapacityLabel");
            this.memoryStorageCapacityLabel.Name = "memoryStorageCapacityLabel";
            this.memoryStorageCapacityLabel.TextChanged += new System.EventHandler(this.memoryStorageCapacityLabel_TextChanged);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.tableLayoutPanel1);
            this.groupBox1.Controls.Add(this.linkLabel1);
            this.groupBox1.Controls.Add(this.filterNumberTextBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterFromDateTimePicker, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.filterToDateTimePicker, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.label4, 3, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // filterFromDateTimePicker
            // 
            this.filterFromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.filterFromDateTimePicker, "filterFromDateTimePicker");
            this.filterFromDateTimePicker.Name = "filterFromDateTimePicker";
            this.filterFromDateTimePicker.ShowCheckBox = true;
            this.filterFromDateTimePicker.ValueChanged += new System.EventHandler(this.filterFromDateTimePicker_ValueChanged);
            // 
            // filterToDateTimePicker
            // 
            this.filterToDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            resources.ApplyResources(this.filterToDateTimePicker, "filterToDateTimePicker");
            this.filterToDateTimePicker.Name = "filterToDateTimePicker";
            this.filterToDateTimePicker.ShowCheckBox = true;
            this.filterToDateTimePicker.ValueChanged += new System.EventHandler(this.filterToDateTimePicker_ValueChanged);
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // filterNumberTextBox
            // 
            resources.ApplyResources(this.filterNumberTextBox, "filterNumberTextBox");
            this.filterNumberTextBox.Name = "filterNumberTextBox";
            this.filterNumberTextBox.TextChanged += new System.EventHandler(this.filterNumberTextBox_TextChanged);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // messageTextTextBox
            // 
            this.messageTextTextBox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.messageTextTextBox, "messageTextTextBox");
            this.messageTextTextBox.Name = "messageTextTextBox";
            this.messageTextTextBox.ReadOnly = true;
            this.toolTip.SetToolTip(this.messageTextTextBox, resources.GetString("messageTextTextBox.ToolTip"));
            // 
            // edgeMarkingLabel
            // 
            resources.ApplyResources(this.edgeMarkingLabel, "edgeMarkingLabel");
            this.edgeMarkingLabel.Name = "edgeMarkingLabel";
            this.edgeMarkingLabel.LocationChanged += new System.EventHandler(this.edgeMarkingLabel_LocationChanged);
            // 
            // statusColumn
            // 
            this.statusColumn.DataPropertyName = "Status";
            resources.ApplyResources(this.statusColumn, "statusColumn");
            this.statusColumn.Name = "statusColumn";
            this.statusColumn.ReadOnly = true;
            // 
            // Number
            // 
            this.Number.DataPropertyName = "Address";
            resources.ApplyResources(this.Number, "Number");
            this.Number.Name = "Number";
            this.Number.ReadOnly = true;
            // 
            // addressColumn
            // 
            this.addressColumn.DataPropertyName = "Identification";
            resources.ApplyResources(this.addressColumn, "addressColumn");
            this.addressColumn.Name = "addressColumn";
            this.addressColumn.ReadOnly = true;
            // 
            // messageTextColumn
            // 
            this.messageTextColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.messageTextColumn.DataPropertyName = "MessageText";
            resources.ApplyResources(this.messageTextColumn, "messageTextColumn");
            this.messageTextColumn.Name = "messageTextColumn";
            this.messageTextColumn.ReadOnly = true;
            // 
            // timeStampColumn
            // 
            this.timeStampColumn.DataPropertyName = "TimeStamp";
            resources.ApplyResources(this.timeStampColumn, "timeStampColumn");
            this.timeStampColumn.Name = "timeStampColumn";
            this.timeStampColumn.ReadOnly = true;
            // 
            // commandColumn
            // 
            resources.ApplyResources(this.commandColumn, "commandColumn");
            this.commandColumn.Name = "commandColumn";
            this.commandColumn.ReadOnly = true;
            this.commandColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // SmsListBase
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.edgeMarkingLabel);
            this.Controls.Add(this.splitContainer);
            this.Name = "SmsListBase";
            this.Controls.SetChildIndex(this.panel, 0);
            this.Controls.SetChildIndex(this.splitContainer, 0);
            this.Controls.SetChildIndex(this.edgeMarkingLabel, 0);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }


        #endregion
    }
}
