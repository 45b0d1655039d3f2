/*
 * Loads track-log rows from the log storage into a TrackData that carries a header, a data set and
 * an optional converted result. One reader queries by log id, the other by profile and date range.
 * The abstract wrapper passes the call to an inner reader, so WToPushpinTrackStorageReader can sit
 * on top of either one and turn each table into a PushpinCollection stored in Result.
 */
using System;
using GH1x00Configurator.Common.TrackLog.Data;
using System.Data;
using GH1x00Configurator.DataStorage;
using System.Globalization;
using GH1x00Configurator.Common.Config;
using System.Collections.Generic;
using GH1x00Configurator.Common.TrackLog;
using Jalterex.Gps;
using Jalterex.Mapping;
using GH1x00Configurator.Common.Mapping;

namespace TracksLogsMenu
{
    /// <summary>
    /// A struct, so each copy has its own fields; setting Result on a local copy changes only that
    /// copy, which is why the pushpin reader returns the TrackData it changed.
    /// </summary>
    public struct TrackData
    {
        private TrackLogHeader _header;
        private DataSet _dataSet;
        private object _result;

        public TrackData(TrackLogHeader header, DataSet dataSet, object result)
        {
            _header = header;
            _dataSet = dataSet;
            _result = result;
        }

        public TrackLogHeader Header
        {
            get { return _header; }
            set { _header = value; }
        }

        public DataSet DataSet
        {
            get { return _dataSet; }
            set { _dataSet = value; }
        }

        public object Result
        {
            get { return _result; }
            set { _result = value; }
        }
    }

    public sealed class ByLogIdTrackStorageReader : ITrackStorageReader
    {
        private int _logId;

        public ByLogIdTrackStorageReader(int logId)
        {
            _logId = logId;
        }

        /// <summary>
        /// Takes the header's creation time from the first Log row and its date span from the min
        /// and max Date over the TrackLog rows. With no TrackLog rows the span stays
        /// MaxValue..MinValue and the count is 0; an empty Log table makes Rows[0] throw.
        /// </summary>
        public TrackData ReadFromStorage()
        {
            ILogStorage logStorage = StorageAccess.GetLogStorage();
            DataSet dataset = logStorage.ReadLogEntryList(_logId);
            DateTime logCreateDate = Convert.ToDateTime(dataset.Tables["Log"].Rows[0]["Created"], DateTimeFormatInfo.InvariantInfo);

            DateTime minDate = DateTime.MaxValue;
            DateTime maxDate = DateTime.MinValue;
            DateTime dbDate;
            foreach (DataRow row in dataset.Tables["TrackLog"].Rows)
            {
                dbDate = Convert.ToDateTime(row["Date"], DateTimeFormatInfo.InvariantInfo);
                if (dbDate < minDate) minDate = dbDate;
                if (dbDate > maxDate) maxDate = dbDate;
            }

            TrackLogHeader header = new TrackLogHeader(String.Empty, logCreateDate, minDate, maxDate, dataset.Tables["TrackLog"].Rows.Count);
            header.Source = TrackLogSource.DataStorage;

            DataSet resultData = new DataSet();
            DataTable resultTable = dataset.Tables["TrackLog"];
            // A DataTable can belong to only one DataSet, so it must leave the original set before
            // it is added to the new one, or Add throws ArgumentException; AcceptChanges then
            // marks all its rows unchanged.
            dataset.Tables.Remove(resultTable);
            resultData.Tables.Add(resultTable);
            resultData.AcceptChanges();

            TrackData td = new TrackData(header, resultData, null);

            return td;
        }
    }

    public sealed class ByProfileAndDateTrackStorageReader : ITrackStorageReader
    {
        private int _profileId;
        private DateTime _fromDateTime;
        private DateTime _toDateTime;

        public ByProfileAndDateTrackStorageReader(int profileId, DateTime fromDateTime, DateTime toDateTime)
        {
            _profileId = profileId;
            _fromDateTime = fromDateTime;
            _toDateTime = toDateTime;
        }

        public TrackData ReadFromStorage()
        {
            ILogStorage logStorage = StorageAccess.GetLogStorage();
            // Dropping the Log table leaves only track tables, so a data set with more than one
            // table becomes a list of collections in the pushpin reader. The returned TrackData
            // carries a null Header.
            DataSet resultDataSet = logStorage.ReadLogEntryList(_profileId, _fromDateTime, _toDateTime);
            resultDataSet.Tables.Remove("Log");
            TrackLogHeader header = new TrackLogHeader(null, DateTime.Now, DateTime.Now, DateTime.Now);
            header.Source = TrackLogSource.DataStorage;
            TrackData td = new TrackData(null, resultDataSet, null);
            return td;
        }
    }

    /// <summary>
    /// Base for wrapping readers: by default it returns the inner reader's result unchanged, and
    /// subclasses override ReadFromStorage to post-process it.
    /// </summary>
    public abstract class WTrackStorageReader : ITrackStorageReader
    {
        private ITrackStorageReader _trackStorageReader;

        public WTrackStorageReader(ITrackStorageReader trackStorageReader)
        {
            _trackStorageReader = trackStorageReader;
        }

        public virtual TrackData ReadFromStorage()
        {
            return _trackStorageReader.ReadFromStorage();
        }
    }

    public class WToPushpinTrackStorageReader : WTrackStorageReader
    {
        public WToPushpinTrackStorageReader(ITrackStorageReader trackStorageReader)
            : base(trackStorageReader) { }

        /// <summary>
        /// With one table, Result is a single PushpinCollection; with more, it is a
        /// List&lt;PushpinCollection&gt; in table order. With a null data set or no tables, Result
        /// keeps the inner reader's value, so callers must check the type of Result.
        /// </summary>
        public override TrackData ReadFromStorage()
        {
            TrackData td = base.ReadFromStorage();
            if (td.DataSet != null && td.DataSet.Tables.Count > 0)
            {
                if (td.DataSet.Tables.Count > 1)
                {
                    List<PushpinCollection> resultColl = new List<PushpinCollection>();
                    foreach (DataTable dataTable in td.DataSet.Tables)
                    {
                        resultColl.Add(ToPushpinCollection(dataTable));
                    }
                    td.Result = resultColl;
                }
                else
                {
                    td.Result = ToPushpinCollection(td.DataSet.Tables[0]);
                }
            }
            return td;
        }

        /// <summary>
        /// Works on a copy, so shifting Date by the configured offset does not alter the table in
        /// td.DataSet; with an offset of 2, a row at 10:00 becomes a pushpin at 12:00.
        /// </summary>
        private PushpinCollection ToPushpinCollection(DataTable data)
        {
            PushpinCollection pushpinCollection = new PushpinCollection();
            foreach (DataRow row in data.Copy().Rows)
            {
                DateTime date = Convert.ToDateTime(row["Date"], DateTimeFormatInfo.InvariantInfo);
                row["Date"] = date.AddHours(CommonConfig.Instance.TimeOffset);
                Pushpin single = TrackLogConverter.DataRowToPushpin(row);
                pushpinCollection.Add(single);
            }
            return pushpinCollection;
        }

       
    }

   
}
