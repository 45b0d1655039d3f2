/*
 * Stores and reads track-log entries in the TrackLog table of a SQL Server Compact database.
 * Insert pushes a DataTable through a SqlCeDataAdapter and raises LogEntryInserted once for each
 * row the adapter reports as written without errors. ReadCount and both ReadList overloads filter
 * by LogId, and the second overload also filters by a Date range. Each method opens its own
 * connection through GetConnectionProxy and closes it before returning, and only Insert joins an
 * outer transaction. A SqlCeException is logged through DbLayer.Logger and rethrown unchanged;
 * other exceptions pass through unlogged.
 */
namespace GH1x00Configurator.DataStorage.Db.Dbo
{
    using System;
    using System.Data;
    using System.Data.SqlServerCe;
    using System.Globalization;

    /// <summary>
    /// Tracklog data base object.
    /// </summary>
    internal sealed class DboTrackLog : DboCrudObject
	{
        #region Events

        /// <summary>
        /// Backing delegate for LogEntryInserted; the explicit add and remove forward to it so
        /// OnLogEntryInserted can test and invoke it directly.
        /// </summary>
        event EventHandler logEntryInserted;

        /// <summary>
        /// Public log Insert event.
        /// </summary>
        public event EventHandler LogEntryInserted
        {
            add { logEntryInserted += value; }
            remove { logEntryInserted -= value; }
        }
        #endregion
		/// <summary>
		/// Initializes a new instance of the <see cref="DboTrackLog"/> class.
		/// </summary>
        public DboTrackLog()
            : base("TrackLog")
		{
        }

        #region Public methods

        /// <summary>
        /// Inserts the specified data.
        /// </summary>
        /// <param name="data">Data.</param>
        public void Insert(
            DataTable data)
        {
            try
            {
                // Update sends InsertCommand only for rows whose RowState is Added, so the row
                // state is handled before the adapter sees the table; because data is passed by
                // ref, the helper may replace the caller's reference.
                SetRowAddedState(ref data);

                using (var connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();
                    using (var command = connectionProxy.CreateCommand())
                    {
                        // When an outer transaction is active the insert is enlisted in it, so
                        // these rows commit or roll back together with the caller's other work.
                        if (IsInOuterTransaction)
                        {
                            command.Transaction = GetDatabaseTransaction();
                        }
                        command.CommandText =
                            "INSERT INTO TrackLog(LogId, Type, Date, Lat, Long, Alt, Speed, Satellites, CellId, Angle, SignalQuality, OperatorCode, HDOP, VDOP, PDOP, BATTERY, USB, ADC0, ADC1, LIVE, TimetoFix, ExtraData) " + 
                            "VALUES(@LogId, @Type, @Date, @Lat, @Long, @Alt, @Speed, @Satellites, @CellId, @Angle, @SignalQuality, @OperatorCode,@HDOP, @VDOP, @PDOP, @BATTERY, @USB, @ADC0, @ADC1, @LIVE, @TimetoFix, @ExtraData)";

                        // The last argument of each Add is the source column: for every row Update
                        // copies the value of the same-named column in data into the parameter, so
                        // data needs columns named exactly like these; the NVarChar fields are
                        // declared with lengths 100, 20 and 1024.
                        command.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId");
                        command.Parameters.Add("@Type", SqlDbType.TinyInt, 1, "Type");
                        command.Parameters.Add("@Date", SqlDbType.DateTime, 0, "Date");
                        command.Parameters.Add("@Lat", SqlDbType.Float, 8, "Lat");
                        command.Parameters.Add("@Long", SqlDbType.Float, 8, "Long");
                        command.Parameters.Add("@Alt", SqlDbType.Int, 4, "Alt");
                        command.Parameters.Add("@Speed", SqlDbType.Int, 4, "Speed");
                        command.Parameters.Add("@Satellites", SqlDbType.Int, 4, "Satellites");
                        command.Parameters.Add("@CellId", SqlDbType.NVarChar, 100, "CellId");
                        command.Parameters.Add("@Angle", SqlDbType.Int, 4, "Angle");
                        command.Parameters.Add("@SignalQuality", SqlDbType.Int, 4, "SignalQuality");
                        command.Parameters.Add("@OperatorCode", SqlDbType.NVarChar, 20, "OperatorCode");
                        command.Parameters.Add("@HDOP", SqlDbType.Float, 8, "HDOP");
                        command.Parameters.Add("@VDOP", SqlDbType.Float, 8, "VDOP");
                        command.Parameters.Add("@PDOP", SqlDbType.Float, 8, "PDOP");
                        command.Parameters.Add("@BATTERY", SqlDbType.Int, 4, "BATTERY");
                        command.Parameters.Add("@USB", SqlDbType.Bit, 1, "USB");
                        command.Parameters.Add("@ADC0", SqlDbType.Int, 4, "ADC0");
                        command.Parameters.Add("@ADC1", SqlDbType.Int, 4, "ADC1");
                        command.Parameters.Add("@LIVE", SqlDbType.BigInt, 8, "LIVE");
                        command.Parameters.Add("@TimetoFix", SqlDbType.BigInt, 8, "TimetoFix");
                        command.Parameters.Add("@ExtraData", SqlDbType.NVarChar, 1024, "ExtraData");                      

                        using (var adapter = new SqlCeDataAdapter())
                        {
                            adapter.InsertCommand = command;
                            // RowUpdated fires after each row is sent and a null Errors marks
                            // success, so a three-row table inserted cleanly raises
                            // LogEntryInserted three times.
                            adapter.RowUpdated += (sender, e) =>
                            {
                                if (e.Errors == null)
                                {
                                    OnLogEntryInserted();
                                }
                            };
                            // With the adapter's default settings a failing row makes Update
                            // throw, so later rows are not sent; events already raised for earlier
                            // rows are not withdrawn.
                            adapter.Update(data);
                        }
                    }
                    connectionProxy.Close();
                }
            }
                catch (SqlCeException ex)
                {
                    DbLayer.Logger.Error("DboTrackLog.Insert()", ex);
                    // A bare throw rethrows the original exception with its stack trace once it
                    // has been logged.
                    throw;
                }
        }

        /// <summary>
        /// Reads the count.
        /// </summary>
        /// <returns>The count.</returns>
        /// <param name="logId">Log identifier.</param>
        public long ReadCount(
            int logId)
        {
            try
            {
                // Starts at zero so the method returns 0 when the scalar is DBNull.
                long count = 0;
                using (var connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();

                    using (var command = connectionProxy.CreateCommand())
                    {
                        command.CommandText = "SELECT Count(*) FROM TrackLog WHERE LogId = @LogId";
                        command.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId").Value = logId;

                        // COUNT(*) yields one row even when nothing matches, so an unknown logId
                        // gives 0 rather than no result.
                        var value = command.ExecuteScalar();
                        if (value != DBNull.Value)
                        {
                            // Convert accepts whatever boxed integer type the provider returns and
                            // widens it to long.
                            count = Convert.ToInt64(value, CultureInfo.InvariantCulture);
                        }
                    }

                    connectionProxy.Close();
                }

                return count;
            }
            catch (SqlCeException e)
            {
                DbLayer.Logger.Error("DboTrackLog.ReadCount()", e);
                throw;
            }
        }

        /// <summary>
        /// Reads the list.
        /// </summary>
        /// <returns>
        /// The list.
        /// </returns>
        /// <param name='logId'>
        /// Log identifier.
        /// </param>
        public DataTable ReadList(
            int logId)
        {
            try
            {
                DataTable table = null;
                using (var connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();

                    using (var command = connectionProxy.CreateCommand())
                    {
                        // TableDirect opens the TrackLog table itself instead of running a query,
                        // and the named index decides which column the range and seek keys apply
                        // to; if that index does not exist, ExecuteReader throws a SqlCeException,
                        // which is logged and rethrown below.
                        command.CommandText = "TrackLog";
                        command.CommandType = CommandType.TableDirect;
                        command.IndexName = "FK_TrackLog_Log";
                        // A Match range with one key restricts the reader to rows whose leading
                        // index column equals logId; the null end key is not used for Match.
                        command.SetRange(DbRangeOptions.Match, new object[] { logId }, null);
                        using (var reader = command.ExecuteReader())
                        {
                            // Seek positions the reader on the first matching row; its Boolean
                            // result is not checked, so an absent logId is left to
                            // ReadToDataTable.
                            reader.Seek(DbSeekOptions.FirstEqual, new object[] { logId });
                            table = ReadToDataTable(reader);
                            reader.Close();
                        }
                    }
                    connectionProxy.Close();
                }
                return table;
            }
            catch (SqlCeException e)
            {
                DbLayer.Logger.Error("DboTrackLog.ReadList()", e);
                throw;
            }
        }

        /// <summary>
        /// Reads the list.
        /// </summary>
        /// <returns>
        /// The list.
        /// </returns>
        /// <param name='logId'>
        /// Log identifier.
        /// </param>
        /// <param name='fromDate'>
        /// From date.
        /// </param>
        /// <param name='toDate'>
        /// To date.
        /// </param>
        public DataTable ReadList(
            int logId, 
            DateTime fromDate, 
            DateTime toDate)
        {
            try
            {
                DataTable table = null;
                using (var connectionProxy = GetConnectionProxy())
                {
                    connectionProxy.Open();

                    using (var command = connectionProxy.CreateCommand())
                    {
                        // BETWEEN is inclusive at both ends, so an entry stamped exactly at toDate
                        // is returned. A toDate at midnight leaves out the rest of that day, and a
                        // fromDate later than toDate matches nothing. Without ORDER BY the row
                        // order is not fixed.
                        command.CommandText = "SELECT * FROM TrackLog WHERE LogId = @LogId AND Date BETWEEN @FromDate AND @ToDate";
                        command.Parameters.Add("@LogId", SqlDbType.Int, 4, "LogId").Value = logId;
                        command.Parameters.Add("@FromDate", SqlDbType.DateTime, 0).Value = fromDate;
                        command.Parameters.Add("@ToDate", SqlDbType.DateTime, 0).Value = toDate;

                        using (var reader = command.ExecuteReader())
                        {
                            table = ReadToDataTable(reader);
                            reader.Close();
                        }
                    }
                    connectionProxy.Close();
                }
                return table;
            }
            catch (SqlCeException e)
            {
                DbLayer.Logger.Error("DboTrackLog.ReadList()", e);
                throw;
            }
        }

        /// <summary>
        /// Raises the log entry inserted event.
        /// </summary>
        void OnLogEntryInserted()
        {
           // The null check covers the case with no subscribers, where invoking the delegate would
           // throw NullReferenceException.
           if (logEntryInserted != null)
            {
                logEntryInserted(this, EventArgs.Empty);
            }
        }
        #endregion
	}
}
