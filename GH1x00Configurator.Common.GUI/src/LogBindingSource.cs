/*
 * Binds the stored log list to Windows Forms controls and writes user edits back to log storage.
 * Each constructor gets the storage and then calls RefreshList. RefreshList reads the list, adds
 * and fills a local-time column, makes LogId the primary key, and binds a copy of the table,
 * optionally filtered by profile. Renaming a row's Name cell or deleting a row reaches storage
 * through the table's events. Only when storage reports success is the matching On... hook called,
 * which accepts the table's pending changes. Subclasses can override the column, constraint, fill
 * and hook steps.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.Windows.Forms;

using GH1x00Configurator.Common.Config;
using GH1x00Configurator.DataStorage;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Provides log data for UI operations.
    /// </summary>
    public class LogBindingSource : System.Windows.Forms.BindingSource
    {
        #region Constants

        /// <summary>
        /// Row filter text for BindingSource.Filter; with profile 7 it becomes "ProfileId = 7".
        /// </summary>
        private const string _PROFILE_FILTER_FORMAT = "ProfileId = {0}";

        #endregion

        #region Fields

        /// <summary>
        /// Readed data table.
        /// </summary>
        protected DataTable _DataTable;

        /// <summary>
        /// Log storage.
        /// </summary>
        protected ILogStorage _LogStorage;

        #endregion

        #region Events

        /// <summary>
        /// Occurs when new log is saved.
        /// </summary>
        public event ProgressChangedEventHandler SaveLogProgressChanged
        {
            // Handlers are attached straight to the storage's LogEntrySaved event, so this class
            // keeps no handler list of its own.
            add { this._LogStorage.LogEntrySaved += value; }
            remove { this._LogStorage.LogEntrySaved -= value; }
        }

        #endregion

        #region Ctor

        public LogBindingSource() : base()
        {
            // Storage must be set before RefreshList runs, because RefreshList reads from it.
            _LogStorage = StorageAccess.GetLogStorage();
            RefreshList();
        }
        public LogBindingSource(int profileId) : base()
        {
            _LogStorage = StorageAccess.GetLogStorage();
            RefreshList(profileId);
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns the ID the storage gives back, and only a value above -1 counts as saved and
        /// calls OnLogCreated. This method does not add the new log to the bound table.
        /// </summary>
        public int SaveLog(string name, int profileId, System.Data.DataTable data, DateTime created)
        {
            int logId = this._LogStorage.SaveLog(name, profileId, data, created);
            if (logId > -1)
            {
                this.OnLogCreated(new LogBindingSourceChangedEventArgs(logId, profileId));
            }
            return logId;
        }

        /// <summary>
        /// Refreshes log list.
        /// </summary>
        public void RefreshList()
        {
            // The three protected steps reshape the storage's table in order, and the local-time
            // column must exist before FillDataTable writes to it.
            DataTable data = this._LogStorage.ReadLogList();

            this.AddAdditionalColumns(ref data);
            this.ApplyConstraints(ref data);
            this.FillDataTable(ref data);

            // Handlers go on the copy only after filling, so the fill sends no rename or delete
            // calls to storage. Each refresh builds a new table and rebinds to it.
            this._DataTable = data.Copy();
            this._DataTable.ColumnChanged += this._DataTable_ColumnChanged;
            this._DataTable.RowDeleted += this._DataTable_RowDeleted;

            // DataMember is cleared before DataSource is set, because the table itself is the list
            // to bind.
            this.DataMember = string.Empty;
            this.DataSource = this._DataTable;
        }
        /// <summary>
        /// Refreshes log list and filters by profile ID.
        /// </summary>
        /// <param name="profileId">Profile ID.</param>
        public void RefreshList(int profileId)
        {
            // Refreshing rebinds a new table, so the filter is set afterwards.
            this.RefreshList();
            this.ApplyProfileFilter(profileId);
        }
        /// <summary>
        /// Applies profile ID filter.
        /// </summary>
        /// <param name="profileId">Profile ID.</param>
        public void ApplyProfileFilter(int profileId)
        {
            // Invariant culture formats the ID the same way on every locale, matching what the
            // DataView filter syntax expects.
            this.Filter = string.Format(CultureInfo.InvariantCulture, _PROFILE_FILTER_FORMAT, profileId);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Apply constrainsts to data.
        /// </summary>
        /// <param name="data">Readed data.</param>
        protected virtual void ApplyConstraints(ref DataTable data)
        {
            // With LogId as primary key, rows can be found by ID, and duplicate IDs in the read
            // data make this assignment throw.
            data.PrimaryKey = new DataColumn[] { data.Columns["LogId"] };
        }
        /// <summary>
        /// Adds additional columns.
        /// </summary>
        /// <param name="data">Readed data.</param>
        protected virtual void AddAdditionalColumns(ref DataTable data)
        {
            data.Columns.Add("CreatedLocalTime", typeof(DateTime));
        }
        /// <summary>
        /// Fills additional columns.
        /// </summary>
        /// <param name="data">Readed data.</param>
        protected virtual void FillDataTable(ref DataTable data)
        {
            // Daylight-saving shift in hours for the current year, for example 1.0 where clocks
            // move one hour. It is computed once and reused for every row.
            double DSTOffset = System.TimeZone.CurrentTimeZone.GetDaylightChanges(DateTime.Now.Year).Delta.TotalHours;
            DateTime created;
           
            foreach (DataRow row in data.Rows)
            {
                // Created is read with invariant format, then shifted by the configured TimeOffset
                // hours plus the DST shift if that moment falls in daylight time. For example,
                // 10:00 with offset 2 in summer and a 1-hour shift gives 13:00.
                created = Convert.ToDateTime(row["Created"], DateTimeFormatInfo.InvariantInfo);
                row["CreatedLocalTime"] = created.AddHours(CommonConfig.Instance.TimeOffset + (System.TimeZone.CurrentTimeZone.IsDaylightSavingTime(created) ? DSTOffset : 0));
                // Accepting each row keeps the filled column from leaving rows marked as modified.
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Handles log created event.
        /// </summary>
        /// <param name="e"><see cref="LogBindingSourceChangedEventArgs"/>.</param>
        protected virtual void OnLogCreated(LogBindingSourceChangedEventArgs e)
        {
            // Commits pending row states so the bound table shows no unsaved changes.
            this._DataTable.AcceptChanges();
        }
        /// <summary>
        /// Handles log name changed event.
        /// </summary>
        /// <param name="e"><see cref="LogBindingSourceChangedEventArgs"/>.</param>
        protected virtual void OnLogNameChanged(LogBindingSourceChangedEventArgs e)
        {
            this._DataTable.AcceptChanges();
        }
        /// <summary>
        /// Handles log deleted event.
        /// </summary>
        /// <param name="e"><see cref="LogBindingSourceChangedEventArgs"/>.</param>
        protected virtual void OnLogDeleted(LogBindingSourceChangedEventArgs e)
        {
            this._DataTable.AcceptChanges();
        }

        #endregion

        #region Private methods

        private void _DataTable_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            // ColumnChanged fires for every column, but only Name edits go to storage, using the
            // proposed new value. The hook runs only when RenameLog returns true.
            if (e.Column.ColumnName.Equals("Name", StringComparison.InvariantCultureIgnoreCase))
            {
                int logId = Convert.ToInt32(e.Row["LogId"], NumberFormatInfo.InvariantInfo);
                if (this._LogStorage.RenameLog(logId, e.ProposedValue.ToString()))
                {
                    int profileId = Convert.ToInt32(e.Row["ProfileId"], NumberFormatInfo.InvariantInfo);
                    this.OnLogNameChanged(
                        new LogBindingSourceChangedEventArgs(logId, profileId)
                        );
                }
            }
        }
        private void _DataTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            // A deleted row's current values can't be read, so both IDs come from its Original
            // version.
            int logId = Convert.ToInt32(e.Row["LogId", DataRowVersion.Original], NumberFormatInfo.InvariantInfo);
            if (this._LogStorage.DeleteLog(logId))
            {
                int profileId = Convert.ToInt32(e.Row["ProfileId", DataRowVersion.Original], NumberFormatInfo.InvariantInfo);
                this.OnLogDeleted(
                    new LogBindingSourceChangedEventArgs(logId, profileId)
                    );
            }
        }

        #endregion
    }
}
