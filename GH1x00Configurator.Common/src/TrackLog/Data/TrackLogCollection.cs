/*
 * Keeps a device's track log as an in-memory list of cloned LogEntry objects whose TimeKind is
 * stamped by the concrete subclass, and derives filtered copies of it: by date range, by minimum
 * spacing between points, by both, or by dropping points that look implausible against averages of
 * satellites, speed and interval. Each filter builds its result through the static CreateInstance
 * factory and copies DeviceId and Created, so the result's time kind follows the requested
 * DateTimeKind. The three date and distance filters also have event-based asynchronous forms. A
 * start method registers the caller's task id in a shared dictionary, and a delegate runs the
 * worker on another thread. Progress and completion are posted back through the AsyncOperation,
 * and cancelling removes the task id so the worker stops at its next check. A completion method
 * removes the id before posting, which limits each task id to one completion event.
 */
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Xml.Serialization;
using GpsUtil = Jalterex.Gps.GpsUtil;
using System;
using System.Threading;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    /// <summary>
    /// Serialized under the root element name trackLog. Subclasses supply DateTimeKind.
    /// CreateInstance builds the two concrete kinds, LocalTimeTrackLogCollection and
    /// UTCTimeTrackLogCollection.
    /// </summary>
    [XmlRoot("trackLog")]
    public abstract class TrackLogCollection : ITrackLogCollection
    {
        #region Protected Members

        /// <summary>
        /// Backing store of LogEntry objects in insertion order. Entries added through Add are
        /// clones, so changing a caller's LogEntry later does not change this list. Entries set
        /// through the indexer are stored as given.
        /// </summary>
        protected IList _list;
        protected string _deviceId;
        protected DateTime _created;

        #endregion // Protected Members

        /// <summary>
        /// Maps each caller-supplied task id to the AsyncOperation of its running filter. An id
        /// that is present means the task is still live. Cancel and completion remove it, and
        /// workers poll it to notice cancellation. Every access is done under its SyncRoot lock
        /// because workers run on other threads.
        /// </summary>
        private HybridDictionary userStateToLifetime = new HybridDictionary();

        #region Constructors

        /// <summary>
        /// Every constructor chains here, so the list and all SendOrPostCallback fields exist
        /// before any Add or async call. The async start methods pass those fields to the worker
        /// and to AsyncOperation.Post, and would pass null if this step were skipped.
        /// </summary>
        protected TrackLogCollection()
        {
            _list = new ArrayList();
            InitializeFilteringLogDelegates();
        }

        protected TrackLogCollection(string deviceId, DateTime created) : this()
        {
            _deviceId = deviceId;
            _created = created;
        }

        /// <summary>
        /// Copies another collection's DeviceId, Created and entries. Entries are snapshotted into
        /// an array with CopyTo and then go through Add, so each one is cloned and gets this
        /// subclass's TimeKind. The source keeps its own instances.
        /// </summary>
        protected TrackLogCollection(ITrackLogCollection logs) : this(logs.DeviceId, logs.Created)
        {
            double offset = Config.CommonConfig.Instance.TimeOffset;
            LogEntry[] entrys = new LogEntry[logs.Count];
            logs.CopyTo(entrys, 0);
            Add(entrys);
        }

        #endregion // Constructors

        #region ITrackLogCollection Members

        /// <summary>
        /// Replaces rather than duplicates: an entry the list reports as already contained is
        /// removed first. A clone, with its TimeKind set by ConvertTime, is then appended at the
        /// end. Re-adding an existing entry therefore moves its clone to the end of the list.
        /// </summary>
        public virtual void Add(LogEntry logEntry)
        {
            if (_list.Contains(logEntry)) _list.Remove(logEntry);
            LogEntry entry = (LogEntry)logEntry.Clone();
            _list.Add(ConvertTime(entry));
        }

        /// <summary>
        /// Each entry goes through the single-entry Add, so cloning, time-kind stamping and
        /// duplicate replacement apply to every element.
        /// </summary>
        public virtual void Add(ITrackLogCollection logs)
        {
            foreach (LogEntry entry in logs)
            {
                Add(entry);
            }
        }

        public virtual void Add(LogEntry[] logs)
        {
            foreach (LogEntry entry in logs)
            {
                Add(entry);
            }
        }

        /// <summary>
        /// Does not clone, so the match is made by the list's equality test against the stored
        /// clones.
        /// </summary>
        public virtual void Remove(LogEntry logEntry)
        {
            _list.Remove(logEntry);
        }

        public virtual bool Contains(LogEntry logEntry)
        {
            return _list.Contains(logEntry);
        }

        public virtual void Clear()
        {
            _list.Clear();
        }

        /// <summary>
        /// Uses this collection's own DateTimeKind, so the result has the same time kind as the
        /// source.
        /// </summary>
        public ITrackLogCollection FilterByDate(DateTime fromDate, DateTime toDate)
        {
            ITrackLogCollection childLogs = FilterByDate(fromDate, toDate,
              DateTimeKind);
            return childLogs;
        }

        /// <summary>
        /// Both bounds are inclusive. For example, from 10:00 to 10:05 keeps entries dated exactly
        /// 10:00 and 10:05.
        /// </summary>
        public ITrackLogCollection FilterByDate(DateTime fromDate, DateTime toDate,
          DateTimeKind dateTimeKind)
        {
            // CreateInstance returns null for DateTimeKind.Unspecified. The DeviceId assignment on
            // the next line then throws NullReferenceException.
            ITrackLogCollection childLogs = CreateInstance(dateTimeKind);

            childLogs.DeviceId = this.DeviceId;
            childLogs.Created = this.Created;

            // Reads _list directly in stored order. The entry is cloned here and cloned again by
            // childLogs.Add, so the result shares no instances with this list.
            foreach (LogEntry logEntry in this._list)
            {
                LogEntry entry = (LogEntry)logEntry.Clone();

                if (fromDate <= entry.Date && entry.Date <= toDate)
                {
                    childLogs.Add(entry);
                }
            }

            return childLogs;
        }

        /// <summary>
        /// Asynchronous form of FilterByDate that uses this collection's DateTimeKind. The result
        /// arrives through the TrackLogFilteredByDate event.
        /// </summary>
        public void FilterTrackLogByDateAsync(DateTime dateFrom, DateTime dateTo,
          Object taskId)
        {
            FilterTrackLogByDateAsync(dateFrom, dateTo, DateTimeKind, taskId);
        }

        public void FilterTrackLogByDateAsync(DateTime dateFrom, DateTime dateTo,
          DateTimeKind dateTimeKind, Object taskId)
        {
            // CreateOperation captures the caller's synchronization context. Later Post and
            // PostOperationCompleted calls run progress and completion handlers on that context
            // instead of the worker thread.
            AsyncOperation asyncOp =
              AsyncOperationManager.CreateOperation(taskId);

            lock (userStateToLifetime.SyncRoot)
            {
                // The task id is the dictionary key and the only handle for cancelling. A second
                // concurrent task with the same id is rejected before any work starts.
                if (userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException(
                      "Task ID parameter must be unique", "taskId");
                }

                userStateToLifetime[taskId] = asyncOp;
            }

            // The delegate field is overwritten on every call. The running worker does not read
            // it, so starting another task while one is in progress does not affect the first.
            trackLogFilteringByDateWorkerDelegate =
              new TrackLogFilteringByDateWorkerEventHandler(
                TrackLogFilteringByDateWorker);

            // Delegate BeginInvoke runs the worker on a thread-pool thread. The completion
            // callback is passed as an ordinary argument, and the worker calls it itself at the
            // end. The two trailing nulls are the unused AsyncCallback and its state.
            trackLogFilteringByDateWorkerDelegate.BeginInvoke(dateFrom, dateTo,
              dateTimeKind, asyncOp, trackLogFilteringByDateCompletionMethodDelegate,
              null, null);
        }

        /// <summary>
        /// Cancelling an id that is not registered, or that has already completed, does nothing
        /// because the lookup yields null.
        /// </summary>
        public void CancelFilteringByDateAsync(Object taskId)
        {
            AsyncOperation asyncOp;
            TrackLogFilteringState state;

            lock (userStateToLifetime.SyncRoot)
            {
                Object userToken = userStateToLifetime[taskId];

                if (userToken != null)
                {
                    asyncOp = userToken as AsyncOperation;
                    state = new TrackLogFilteringState(null, null, true, asyncOp);

                    // Runs the completion method synchronously on the caller's thread with
                    // Cancelled set and no track log. That removes the id and posts the completed
                    // event. When the worker next polls, the lookup no longer matches, so it
                    // stops, and its own completion call returns early without a second event.
                    TrackLogFilteringByDateCompletionMethod(state);
                }
            }
        }

        public ITrackLogCollection FilterByDistance(double distance)
        {
            ITrackLogCollection childLogs = FilterByDistance(distance, DateTimeKind);
            return childLogs;
        }

        /// <summary>
        /// Thins the track so that each kept point is at least the given distance from the
        /// previously kept point. The first entry is kept unconditionally. Distances come from
        /// GpsUtil.Distance in whatever unit it returns.
        /// </summary>
        public ITrackLogCollection FilterByDistance(double distance,
          DateTimeKind dateTimeKind)
        {
            ITrackLogCollection childLogs = CreateInstance(dateTimeKind);

            childLogs.DeviceId = this.DeviceId;
            childLogs.Created = this.Created;

            LogEntry currentLogEntry = null;

            for (int index = 0; index < Count; ++index)
            {
                LogEntry entry = (LogEntry)this[index].Clone();

                if (currentLogEntry == null)
                {
                    currentLogEntry = entry;
                    childLogs.Add(entry);
                }
                else
                {
                    // The index + 1 == Count test always keeps the final entry, even when it is
                    // closer than distance to the last kept point, so the thinned track still ends
                    // where the log ends.
                    if (index + 1 == Count || GpsUtil.Distance(entry.Longitude,
                      entry.Latitude, currentLogEntry.Longitude,
                      currentLogEntry.Latitude) >= distance)
                    {
                        currentLogEntry = entry;
                        childLogs.Add(entry);
                    }
                }
            }

            // Because the final point was forced in, kept points just before it may lie within
            // distance of it. This pass removes them from the end backwards and never goes below
            // two points. Example with distance 100 and points along a line at 0, 40, 120 and 130:
            // the loop keeps 0, 120 and 130. Then 120 is within 10 of 130 and is removed, leaving
            // 0 and 130.
            if (childLogs.Count > 2)
            {
                LogEntry entry = childLogs[childLogs.Count - 1];
                LogEntry prevEntry = childLogs[childLogs.Count - 2];

                while (childLogs.Count > 2 && GpsUtil.Distance(prevEntry.Longitude,
                  prevEntry.Latitude, entry.Longitude, entry.Latitude) < distance)
                {
                    childLogs.Remove(prevEntry);
                    prevEntry = childLogs[childLogs.Count - 2];
                }
            }
            return childLogs;
        }

        public void FilterByDistanceAsync(double distance, Object taskId)
        {
            FilterByDistanceAsync(distance, DateTimeKind, taskId);
        }

        /// <summary>
        /// Same task-id registration and thread-pool start as FilterTrackLogByDateAsync. The result
        /// arrives through TrackLogFilteredByDistance.
        /// </summary>
        public void FilterByDistanceAsync(double distance,
          DateTimeKind dateTimeKind, Object taskId)
        {
            AsyncOperation asyncOp =
              AsyncOperationManager.CreateOperation(taskId);

            lock (userStateToLifetime.SyncRoot)
            {
                if (userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException(
                      "Task ID parameter must be unique", "taskId");
                }

                userStateToLifetime[taskId] = asyncOp;
            }

            trackLogFilteringByDistanceWorkerDelegate =
              new TrackLogFilteringByDistanceWorkerEventHandler(
                TrackLogFilteringByDistanceWorker);

            trackLogFilteringByDistanceWorkerDelegate.BeginInvoke(distance,
              dateTimeKind, asyncOp, trackLogFilteringByDistanceCompletionMethodDelegate, null, null);
        }

        /// <summary>
        /// Same cancellation flow as CancelFilteringByDateAsync, but it raises the distance
        /// completion event.
        /// </summary>
        public void CancelFilteringByDistanceAsync(Object taskId)
        {
            AsyncOperation asyncOp;
            TrackLogFilteringState state;

            lock (userStateToLifetime.SyncRoot)
            {
                Object userToken = userStateToLifetime[taskId];

                if (userToken != null)
                {
                    asyncOp = userToken as AsyncOperation;
                    state = new TrackLogFilteringState(null, null, true, asyncOp);

                    TrackLogFilteringByDistanceCompletionMethod(state);
                }
            }
        }

        public ITrackLogCollection FilterByDateAndDistance(DateTime dateFrom,
          DateTime dateTo, double distance)
        {
            ITrackLogCollection childLogs = FilterByDateAndDistance(dateFrom, dateTo,
              distance, DateTimeKind);

            return childLogs;
        }

        /// <summary>
        /// Applies the inclusive date range first, then the spacing rule among entries inside that
        /// range. Unlike FilterByDistance, the last in-range entry is not forced in, so the
        /// trailing pass below only trims kept points that lie close to the last kept point.
        /// </summary>
        public ITrackLogCollection FilterByDateAndDistance(DateTime dateFrom,
          DateTime dateTo, double distance, DateTimeKind dateTimeKind)
        {
            ITrackLogCollection childLogs = CreateInstance(dateTimeKind);

            childLogs.DeviceId = this.DeviceId;
            childLogs.Created = this.Created;

            LogEntry currentLogEntry = null;

            foreach (LogEntry logEntry in this)
            {
                LogEntry entry = (LogEntry)logEntry.Clone();

                if (dateFrom <= entry.Date && entry.Date <= dateTo)
                {
                    if (currentLogEntry == null)
                    {
                        currentLogEntry = entry;
                        childLogs.Add(entry);
                    }
                    else
                    {
                        if (GpsUtil.Distance(entry.Longitude, entry.Latitude,
                          currentLogEntry.Longitude, currentLogEntry.Latitude) >=
                          distance)
                        {
                            currentLogEntry = entry;
                            childLogs.Add(entry);
                        }
                    }
                }
            }

            // Removes kept points before the last one while they are within distance of it,
            // stopping at two points. The first two spacing checks are made against different
            // reference points, so this loop may or may not find anything to remove.
            if (childLogs.Count > 2)
            {
                LogEntry entry = childLogs[childLogs.Count - 1];
                LogEntry prevEntry = childLogs[childLogs.Count - 2];

                while (childLogs.Count > 2 && GpsUtil.Distance(prevEntry.Longitude,
                  prevEntry.Latitude, entry.Longitude, entry.Latitude) < distance)
                {
                    childLogs.Remove(prevEntry);
                    prevEntry = childLogs[childLogs.Count - 2];
                }
            }

            return childLogs;
        }

        public void FilterByDateAndDistanceAsync(DateTime dateFrom, DateTime dateTo,
          double distance, Object taskId)
        {
            FilterByDateAndDistanceAsync(dateFrom, dateTo, distance, DateTimeKind,
              taskId);
        }

        public void FilterByDateAndDistanceAsync(DateTime dateFrom, DateTime dateTo,
          double distance, DateTimeKind dateTimeKind, Object taskId)
        {
            AsyncOperation asyncOp =
              AsyncOperationManager.CreateOperation(taskId);

            lock (userStateToLifetime.SyncRoot)
            {
                if (userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException(
                      "Task ID parameter must be unique", "taskId");
                }

                userStateToLifetime[taskId] = asyncOp;
            }

            trackLogFilteringByDateAndDistanceWorkerDelegate =
              new TrackLogFilteringByDateAndDistanceWorkerEventHandler(
                TrackLogFilteringByDateAndDistanceWorker);

            trackLogFilteringByDateAndDistanceWorkerDelegate.BeginInvoke(dateFrom,
              dateTo, distance, dateTimeKind, asyncOp,
              trackLogFilteringByDateAndDistanceCompletionMethodDelegate, null, null);
        }

        public void CancelFilteringByDateAndDistanceAsync(Object taskId)
        {
            AsyncOperation asyncOp;
            TrackLogFilteringState state;

            lock (userStateToLifetime.SyncRoot)
            {
                Object userToken = userStateToLifetime[taskId];

                if (userToken != null)
                {
                    asyncOp = userToken as AsyncOperation;
                    state = new TrackLogFilteringState(null, null, true, asyncOp);

                    TrackLogFilteringByDateAndDistanceCompletionMethod(state);
                }
            }
        }

        /// <summary>
        /// An entry is kept if any of three tests passes, checked in order. First, more satellites
        /// than the integer average. Second, speed within the given fraction of the local
        /// three-point average. Third, interval since the previous entry within the given fraction
        /// of the average interval. Entries failing all three are dropped. Each test looks the
        /// entry up in this list, so iteration runs over this collection's own stored entries.
        /// </summary>
        public ITrackLogCollection FilterIncorectPoints(float avgSpeedPercentRange,
          float avgTrackingIntervalPercentRange)
        {
            ITrackLogCollection childLogs = CreateInstance(this.DateTimeKind);
            // Computed once before the loop because each read of the property re-scans the whole
            // list.
            int averageSattelites = AverageSattelites;

            foreach (LogEntry child in this)
            {
                if (child.Satellites > averageSattelites)
                {
                    //Include all child elements that has more trackable satellites 
                    //than AverageSattelites, because in less trackable satellites 
                    //positions may be GPS Invalid
                    childLogs.Add(child);
                }
                else if (IsLogEntryValidByAverageSpeed(child, avgSpeedPercentRange))
                {
                    //Include all child elements that Speed is valid by AverageSpeed 
                    //and specified range.
                    childLogs.Add(child);
                }
                else if (IsLogEntryValidByAverageTrackingInterval(child,
                  avgTrackingIntervalPercentRange))
                {
                    //Include all child elements that Tracking Interval is valid by 
                    //AverageTrackingInterval and specified range.
                    childLogs.Add(child);
                }
            }

            return childLogs;
        }

        /// <summary>
        /// The setter stores the value as given. It does not clone the value or set its TimeKind,
        /// unlike Add.
        /// </summary>
        public LogEntry this[int index]
        {
            get
            {
                return (LogEntry)_list[index];
            }
            set
            {
                _list[index] = value;
            }
        }

        /// <summary>
        /// Gets or sets the device id.
        /// </summary>
        public string DeviceId
        {
            get
            {
                return _deviceId;
            }
            set
            {
                _deviceId = value;
            }
        }

        /// <summary>
        /// Gets or sets date of creation.
        /// </summary>
        public DateTime Created
        {
            get
            {
                return _created;
            }
            set
            {
                _created = value;
            }
        }

        /// <summary>
        /// Linear scan for the earliest date. An empty list yields DateTime.MinValue rather than
        /// MaxValue. A list whose entries all carry DateTime.MaxValue also yields MinValue, because
        /// the sentinel cannot be told apart from a real date.
        /// </summary>
        public DateTime MinDate
        {
            get
            {
                DateTime date = DateTime.MaxValue;

                foreach (LogEntry logEntry in _list)
                {
                    DateTime logEntryDate = logEntry.Date;

                    if (date > logEntryDate)
                    {
                        date = logEntryDate;
                    }
                }

                if (date == DateTime.MaxValue) date = DateTime.MinValue;

                return date;
            }
        }

        /// <summary>
        /// Linear scan for the latest date. An empty list yields DateTime.MaxValue, so MinDate to
        /// MaxDate then spans every possible date. Entries all dated DateTime.MinValue likewise
        /// yield MaxValue.
        /// </summary>
        public DateTime MaxDate
        {
            get
            {
                DateTime date = DateTime.MinValue;

                foreach (LogEntry logEntry in _list)
                {
                    DateTime logEntryDate = logEntry.Date;

                    if (date < logEntryDate)
                    {
                        date = logEntryDate;
                    }
                }

                if (date == DateTime.MinValue) date = DateTime.MaxValue;

                return date;
            }
        }

        #endregion // ITrackLogCollection Members

        #region ICollection Members

        public void CopyTo(Array array, int index)
        {
            _list.CopyTo(array, index);
        }

        public int Count
        {
            get
            {
                return _list.Count;
            }
        }

        /// <summary>
        /// Reports false because no member locks the list. Callers that share an instance across
        /// threads must lock SyncRoot themselves.
        /// </summary>
        public bool IsSynchronized
        {
            get
            {
                return false;
            }
        }

        public object SyncRoot
        {
            get
            {
                return _list.SyncRoot;
            }
        }

        #endregion // ICollection Members

        #region ITrackLogStatistics Members

        /// <summary>
        /// Uses integer division, so the fraction is dropped. For example, 5, 6 and 8 satellites
        /// total 19, and 19 / 3 gives 6. An empty list returns 0 without dividing.
        /// </summary>
        public int AverageSattelites
        {
            get
            {
                int averageSattelites = 0;

                if (_list.Count > 0)
                {
                    int totalSattelites = 0;

                    foreach (LogEntry child in _list)
                    {
                        totalSattelites += child.Satellites;
                    }

                    averageSattelites = totalSattelites / _list.Count;
                }

                return averageSattelites;
            }
        }

        /// <summary>
        /// Because each consecutive difference is added, the total works out to the last entry's
        /// date minus the first entry's date in list order. If the list is not in date order,
        /// intermediate negative differences cancel out. For example, entries at 0 s, 10 s and 25 s
        /// give 25 seconds.
        /// </summary>
        public TimeSpan TrackingDuration
        {
            get
            {
                double totalSeconds = 0.0d;
                LogEntry childLogEntry = null;

                foreach (LogEntry entry in this)
                {
                    if (childLogEntry != null)
                    {
                        // Each pair adds the later-listed entry's date minus the earlier one. An
                        // empty or single-entry log gives zero.
                        TimeSpan timeSpan = entry.Date.Subtract(childLogEntry.Date);
                        totalSeconds += timeSpan.TotalSeconds;
                    }

                    childLogEntry = entry;
                }

                return TimeSpan.FromSeconds((double)totalSeconds);
            }
        }

        #endregion // ITrackLogStatistics Members

        #region IEnumerable Members

        public IEnumerator GetEnumerator()
        {
            return _list.GetEnumerator();
        }

        #endregion // IEnumerable Members

        #region Public Members

        /// <summary>
        /// Fixed by each subclass. It decides the TimeKind stamped on added entries and the kind of
        /// filtered copies made by the overloads that take no kind argument.
        /// </summary>
        [XmlIgnore]
        public abstract DateTimeKind DateTimeKind
        {
            get;
        }

        #endregion // Public Members

        #region Protected Members

        /// <summary>
        /// Called on the clone made in Add, so it can change the entry in place without touching
        /// the caller's object. Subclasses may override it to adjust the time as well as the kind.
        /// </summary>
        protected virtual LogEntry ConvertTime(LogEntry entry)
        {
            entry.TimeKind = this.DateTimeKind;
            return entry;
        }

        #endregion // Protected Members

        #region Static Member

        /// <summary>
        /// Maps Local and Utc to the two concrete collections. Any other kind, namely
        /// DateTimeKind.Unspecified, returns null, and callers must handle that.
        /// </summary>
        public static ITrackLogCollection CreateInstance(DateTimeKind kind)
        {
            ITrackLogCollection logCollection;

            switch (kind)
            {
                case DateTimeKind.Local:
                    logCollection = new LocalTimeTrackLogCollection();
                    break;
                case DateTimeKind.Utc:
                    logCollection = new UTCTimeTrackLogCollection();
                    break;
                default:
                    logCollection = null;
                    break;
            }

            return logCollection;
        }

        /// <summary>
        /// Same mapping, but it passes logs to the copying constructor, so the new collection holds
        /// clones of every entry stamped with the target kind. Unspecified returns null without
        /// copying.
        /// </summary>
        public static ITrackLogCollection CreateInstance(DateTimeKind kind,
          ITrackLogCollection logs)
        {
            ITrackLogCollection logCollection;

            switch (kind)
            {
                case DateTimeKind.Local:
                    logCollection = new LocalTimeTrackLogCollection(logs);
                    break;
                case DateTimeKind.Utc:
                    logCollection = new UTCTimeTrackLogCollection(logs);
                    break;
                default:
                    logCollection = null;
                    break;
            }

            return logCollection;
        }

        #endregion // Static Member

        #region Private Member

        /// <summary>
        /// Creates every SendOrPostCallback once per instance. The async start methods and workers
        /// only read these fields and hand them to AsyncOperation.Post or PostOperationCompleted.
        /// </summary>
        private void InitializeFilteringLogDelegates()
        {
            onTrackLogFilteringByDateCompletedDelegate =
              new SendOrPostCallback(TrackLogFilteringByDateCompleted);

            trackLogFilteringByDateCompletionMethodDelegate =
              new SendOrPostCallback(TrackLogFilteringByDateCompletionMethod);

            onTrackLogFilteringByDateProgressReportDelegate =
              new SendOrPostCallback(TrackLogFilteringByDateReportProgress);

            onTrackLogFilteringByDistanceCompletedDelegate =
              new SendOrPostCallback(TrackLogFilteringByDistanceCompleted);

            trackLogFilteringByDistanceCompletionMethodDelegate =
              new SendOrPostCallback(TrackLogFilteringByDistanceCompletionMethod);

            onTrackLogFilteringByDistanceProgressReportDelegate =
              new SendOrPostCallback(TrackLogFilteringByDistanceReportProgress);

            onTrackLogFilteringByDateAndDistanceCompletedDelegate =
              new SendOrPostCallback(TrackLogFilteringByDateAndDistanceCompleted);

            trackLogFilteringByDateAndDistanceCompletionMethodDelegate =
              new SendOrPostCallback(
                TrackLogFilteringByDateAndDistanceCompletionMethod);

            onTrackLogFilteringByDateAndDistanceProgressReportDelegate =
              new SendOrPostCallback(TrackLogFilteringByDateAndDistanceReportProgress);
        }

        /// <summary>
        /// A task counts as cancelled once its id no longer maps to this exact AsyncOperation
        /// instance. That happens when cancel or completion has removed the id; the lookup then
        /// yields null and the reference check fails.
        /// </summary>
        private bool IsAsyncOperationCancelled(AsyncOperation asyncOp)
        {
            bool cancel;

            lock (userStateToLifetime.SyncRoot)
            {
                cancel = !object.ReferenceEquals(userStateToLifetime[asyncOp.UserSuppliedState], asyncOp);
            }

            return cancel;
        }

        #endregion // Private Member

        #region TrackLogFilteringByDate

        public event TrackLogFilterCompletedEventHandler TrackLogFilteredByDate;

        /// <summary>
        /// Runs on the captured synchronization context via PostOperationCompleted, so
        /// TrackLogFilteredByDate handlers run there rather than on the worker thread.
        /// </summary>
        private SendOrPostCallback onTrackLogFilteringByDateCompletedDelegate;

        private void TrackLogFilteringByDateCompleted(object operationState)
        {
            TrackLogFilteringCompletedEventArgs e =
              operationState as TrackLogFilteringCompletedEventArgs;

            OnTrackLogFilteringByDateCompleted(e);
        }

        /// <summary>
        /// Raises TrackLogFilteredByDate with this collection as sender. Nothing happens when there
        /// are no subscribers.
        /// </summary>
        protected void OnTrackLogFilteringByDateCompleted(
          TrackLogFilteringCompletedEventArgs e)
        {
            if (TrackLogFilteredByDate != null)
            {
                TrackLogFilteredByDate(this, e);
            }
        }

        public event TrackLogFilterProgressChangedEventHandler
          FilteringByDateProgressChanged;

        private SendOrPostCallback onTrackLogFilteringByDateProgressReportDelegate;

        private void TrackLogFilteringByDateReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnFilteringByDateProgressChanged(e);
        }

        /// <summary>
        /// The progress event takes only the event args, not a sender.
        /// </summary>
        protected void OnFilteringByDateProgressChanged(ProgressChangedEventArgs e)
        {
            if (FilteringByDateProgressChanged != null)
            {
                FilteringByDateProgressChanged(e);
            }
        }

        private SendOrPostCallback trackLogFilteringByDateCompletionMethodDelegate;

        /// <summary>
        /// Shared end point for normal completion and for cancellation. The completion args are
        /// built before the lock, and only the path that finds its own AsyncOperation still
        /// registered gets past the check.
        /// </summary>
        private void TrackLogFilteringByDateCompletionMethod(object state)
        {
            TrackLogFilteringState state_ = state as TrackLogFilteringState;

            TrackLogFilteringCompletedEventArgs e =
              new TrackLogFilteringCompletedEventArgs(state_.TrackLog,
              state_.Error, state_.Cancelled, state_.AsyncOp.UserSuppliedState);

            lock (userStateToLifetime.SyncRoot)
            {
                // If the id is gone or belongs to another operation, another path has already
                // completed this task. Returning here prevents a second PostOperationCompleted on
                // the same AsyncOperation.
                if (userStateToLifetime[state_.AsyncOp.UserSuppliedState] != state_.AsyncOp)
                {
                    return;
                }
                userStateToLifetime.Remove(state_.AsyncOp.UserSuppliedState);
            }

            // Posts the completion outside the lock. This also ends the AsyncOperation, so no
            // further progress posts from it are valid afterwards.
            state_.AsyncOp.PostOperationCompleted(
                onTrackLogFilteringByDateCompletedDelegate, e);
        }

        private delegate void TrackLogFilteringByDateWorkerEventHandler(
            DateTime dateFrom, DateTime dateTo, DateTimeKind dateTimeKind, 
            AsyncOperation asyncOp, SendOrPostCallback completionMethodDelegate);

        private TrackLogFilteringByDateWorkerEventHandler
          trackLogFilteringByDateWorkerDelegate;

        /// <summary>
        /// Runs on a thread-pool thread. Any exception, including the null result from
        /// CreateInstance for Unspecified, is captured and reported as the Error of the completion
        /// event rather than thrown.
        /// </summary>
        private void TrackLogFilteringByDateWorker(DateTime dateFrom, DateTime dateTo,
          DateTimeKind dateTimeKind, AsyncOperation asyncOp,
          SendOrPostCallback completionMethodDelegate)
        {
            ITrackLogCollection trackLog = null;
            Exception e = null;

            try
            {
                trackLog = CreateInstance(dateTimeKind);
                trackLog.DeviceId = this.DeviceId;
                trackLog.Created = this.Created;

                int progressPercentage = 0;

                foreach (LogEntry entry in this)
                {
                    LogEntry logEntry = (LogEntry)entry.Clone();

                    // Polled once per entry, so cancellation takes effect between entries and the
                    // partial result is discarded by the completion guard.
                    if (IsAsyncOperationCancelled(asyncOp))
                    {
                        break;
                    }

                    ++progressPercentage;

                    if (dateFrom <= logEntry.Date && logEntry.Date <= dateTo)
                    {
                        trackLog.Add(logEntry);
                    }

                    // Progress counts every entry scanned, not just matches. For example, after 50
                    // of 200 entries it reports (50 / 200) * 100 = 25.
                    int percentage = (int)(((float)progressPercentage /
                      (float)Count) * 100);

                    ProgressChangedEventArgs progressChangedEventArg =
                      new ProgressChangedEventArgs(percentage,
                      asyncOp.UserSuppliedState);

                    asyncOp.Post(onTrackLogFilteringByDateProgressReportDelegate,
                      progressChangedEventArg);
                }
            }
            catch (Exception ex)
            {
                e = ex;
            }

            // Cancelled is false here even if the loop broke on cancellation. In that case the
            // cancel method has already posted a cancelled completion, and this state is dropped
            // by the guard.
            TrackLogFilteringState state = new TrackLogFilteringState(trackLog, e,
              false, asyncOp);

            // Invoked directly on the worker thread. The completion method then marshals the event
            // to the captured context.
            completionMethodDelegate(state);
        }

        /// <summary>
        /// Carries a worker's or canceller's outcome into the completion method. TrackLog is null
        /// on cancel, and also on error when creation failed.
        /// </summary>
        private class TrackLogFilteringState
        {
            public ITrackLogCollection TrackLog;
            public Exception Error;
            public bool Cancelled;
            public AsyncOperation AsyncOp;

            public TrackLogFilteringState(ITrackLogCollection trackLog,
              Exception error, bool cancelled, AsyncOperation asyncOp)
            {
                TrackLog = trackLog;
                Error = error;
                Cancelled = cancelled;
                AsyncOp = asyncOp;
            }
        }

        #endregion // TrackLogFilteringByDate

        #region TrackLogFilteringByDistance

        public event TrackLogFilterCompletedEventHandler TrackLogFilteredByDistance;

        private SendOrPostCallback onTrackLogFilteringByDistanceCompletedDelegate;

        private void TrackLogFilteringByDistanceCompleted(object operationState)
        {
            TrackLogFilteringCompletedEventArgs e =
                operationState as TrackLogFilteringCompletedEventArgs;

            OnTrackLogFilteringByDistanceCompleted(e);
        }

        protected void OnTrackLogFilteringByDistanceCompleted(
          TrackLogFilteringCompletedEventArgs e)
        {
            if (TrackLogFilteredByDistance != null)
            {
                TrackLogFilteredByDistance(this, e);
            }
        }

        public event TrackLogFilterProgressChangedEventHandler
          FilteringByDistanceProgressChanged;

        private SendOrPostCallback onTrackLogFilteringByDistanceProgressReportDelegate;

        private void TrackLogFilteringByDistanceReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnFilteringByDistanceProgressChanged(e);
        }

        protected void OnFilteringByDistanceProgressChanged(ProgressChangedEventArgs e)
        {
            if (FilteringByDistanceProgressChanged != null)
            {
                FilteringByDistanceProgressChanged(e);
            }
        }

        private SendOrPostCallback trackLogFilteringByDistanceCompletionMethodDelegate;

        private void TrackLogFilteringByDistanceCompletionMethod(object state)
        {
            TrackLogFilteringState state_ = state as TrackLogFilteringState;

            TrackLogFilteringCompletedEventArgs e =
              new TrackLogFilteringCompletedEventArgs(state_.TrackLog, state_.Error,
                state_.Cancelled, state_.AsyncOp.UserSuppliedState);

            lock (userStateToLifetime.SyncRoot)
            {
                if (userStateToLifetime[state_.AsyncOp.UserSuppliedState] != state_.AsyncOp)
                {
                    return;
                }
                userStateToLifetime.Remove(state_.AsyncOp.UserSuppliedState);
            }

            state_.AsyncOp.PostOperationCompleted(
                onTrackLogFilteringByDistanceCompletedDelegate, e);
        }

        private delegate void TrackLogFilteringByDistanceWorkerEventHandler(
            double distance, DateTimeKind dateTimeKind, AsyncOperation asyncOp, 
            SendOrPostCallback completionMethodDelegate);

        private TrackLogFilteringByDistanceWorkerEventHandler
          trackLogFilteringByDistanceWorkerDelegate;

        /// <summary>
        /// Thread-pool counterpart of FilterByDistance with the same first-point, forced-last-point
        /// and trailing-trim rules. Cancellation and progress are checked per entry.
        /// </summary>
        private void TrackLogFilteringByDistanceWorker(double distance,
          DateTimeKind dateTimeKind, AsyncOperation asyncOp,
          SendOrPostCallback completionMethodDelegate)
        {
            ITrackLogCollection trackLog = null;
            Exception e = null;

            try
            {
                trackLog = CreateInstance(dateTimeKind);
                trackLog.DeviceId = this.DeviceId;
                trackLog.Created = this.Created;

                LogEntry currentLogEntry = null;

                for (int index = 0; index < Count; ++index)
                {
                    LogEntry entry = (LogEntry)this[index].Clone();

                    if (IsAsyncOperationCancelled(asyncOp))
                    {
                        break;
                    }

                    if (currentLogEntry == null)
                    {
                        currentLogEntry = entry;
                        trackLog.Add(entry);
                    }
                    else
                    {
                        if (index + 1 == Count || GpsUtil.Distance(entry.Longitude,
                          entry.Latitude, currentLogEntry.Longitude,
                          currentLogEntry.Latitude) >= distance)
                        {
                            currentLogEntry = entry;
                            trackLog.Add(entry);
                        }
                    }

                    // Uses index + 1, so the first entry reports progress after one step. For
                    // example, with 4 entries the reports are 25, 50, 75 and 100.
                    int percentage = (int)((((float)index + 1) / (float)Count) * 100);

                    ProgressChangedEventArgs progressChangedEventArg =
                      new ProgressChangedEventArgs(percentage,
                      asyncOp.UserSuppliedState);

                    asyncOp.Post(onTrackLogFilteringByDistanceProgressReportDelegate,
                      progressChangedEventArg);
                }

                // Same backwards trim as FilterByDistance, run only after the loop. It still runs
                // on a partial list if cancellation broke the loop, although that result is
                // discarded.
                if (trackLog.Count > 2)
                {
                    LogEntry entry = trackLog[trackLog.Count - 1];
                    LogEntry prevEntry = trackLog[trackLog.Count - 2];

                    while (trackLog.Count > 2 && GpsUtil.Distance(prevEntry.Longitude,
                      prevEntry.Latitude, entry.Longitude, entry.Latitude) < distance)
                    {
                        trackLog.Remove(prevEntry);
                        prevEntry = trackLog[trackLog.Count - 2];
                    }
                }
            }
            catch (Exception ex)
            {
                e = ex;
            }

            TrackLogFilteringState state = new TrackLogFilteringState(trackLog, e,
              false, asyncOp);

            completionMethodDelegate(state);
        }

        #endregion // TrackLogFilteringByDistance

        #region TrackLogFilteringByDateAndDistance

        public event TrackLogFilterCompletedEventHandler
          TrackLogFilteredByDateAndDistance;

        private SendOrPostCallback
          onTrackLogFilteringByDateAndDistanceCompletedDelegate;

        private void TrackLogFilteringByDateAndDistanceCompleted(object operationState)
        {
            TrackLogFilteringCompletedEventArgs e =
                operationState as TrackLogFilteringCompletedEventArgs;

            OnTrackLogFilteringByDateAndDistanceCompleted(e);
        }

        protected void OnTrackLogFilteringByDateAndDistanceCompleted(
          TrackLogFilteringCompletedEventArgs e)
        {
            if (TrackLogFilteredByDateAndDistance != null)
            {
                TrackLogFilteredByDateAndDistance(this, e);
            }
        }

        public event TrackLogFilterProgressChangedEventHandler
          FilteringByDateAndDistanceProgressChanged;

        private SendOrPostCallback
          onTrackLogFilteringByDateAndDistanceProgressReportDelegate;

        private void TrackLogFilteringByDateAndDistanceReportProgress(object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnFilteringByDateAndDistanceProgressChanged(e);
        }

        protected void OnFilteringByDateAndDistanceProgressChanged(
          ProgressChangedEventArgs e)
        {
            if (FilteringByDateAndDistanceProgressChanged != null)
            {
                FilteringByDateAndDistanceProgressChanged(e);
            }
        }

        private SendOrPostCallback
          trackLogFilteringByDateAndDistanceCompletionMethodDelegate;

        private void TrackLogFilteringByDateAndDistanceCompletionMethod(object state)
        {
            TrackLogFilteringState state_ = state as TrackLogFilteringState;

            TrackLogFilteringCompletedEventArgs e =
              new TrackLogFilteringCompletedEventArgs(state_.TrackLog, state_.Error,
                state_.Cancelled, state_.AsyncOp.UserSuppliedState);

            lock (userStateToLifetime.SyncRoot)
            {
                if (userStateToLifetime[state_.AsyncOp.UserSuppliedState] != state_.AsyncOp)
                {
                    return;
                }
                userStateToLifetime.Remove(state_.AsyncOp.UserSuppliedState);
            }

            state_.AsyncOp.PostOperationCompleted(
                onTrackLogFilteringByDateAndDistanceCompletedDelegate, e);
        }

        private delegate void TrackLogFilteringByDateAndDistanceWorkerEventHandler(
            DateTime dateFrom, DateTime dateTo, double distance, 
            DateTimeKind dateTimeKind, AsyncOperation asyncOp, 
            SendOrPostCallback competionMethodDelegate);

        TrackLogFilteringByDateAndDistanceWorkerEventHandler
          trackLogFilteringByDateAndDistanceWorkerDelegate;

        /// <summary>
        /// Thread-pool counterpart of FilterByDateAndDistance. Entries outside the inclusive date
        /// range are skipped before the spacing test, and the last in-range entry is not forced in.
        /// </summary>
        private void TrackLogFilteringByDateAndDistanceWorker(DateTime dateFrom,
          DateTime dateTo, double distance, DateTimeKind dateTimeKind,
          AsyncOperation asyncOp,
          SendOrPostCallback completionMethodDelegate)
        {
            ITrackLogCollection trackLog = null;
            Exception e = null;

            try
            {
                trackLog = CreateInstance(dateTimeKind);
                trackLog.DeviceId = this.DeviceId;
                trackLog.Created = this.Created;

                int progressPercentage = 0;
                LogEntry currentLogEntry = null;

                foreach (LogEntry logEntry in this)
                {
                    LogEntry entry = (LogEntry)logEntry.Clone();

                    if (IsAsyncOperationCancelled(asyncOp))
                    {
                        break;
                    }

                    ++progressPercentage;

                    if (dateFrom <= entry.Date && entry.Date <= dateTo)
                    {
                        if (currentLogEntry == null)
                        {
                            currentLogEntry = entry;
                            trackLog.Add(entry);
                        }
                        else
                        {
                            if (GpsUtil.Distance(entry.Longitude, entry.Latitude,
                              currentLogEntry.Longitude, currentLogEntry.Latitude) >=
                              distance)
                            {
                                currentLogEntry = entry;
                                trackLog.Add(entry);
                            }
                        }

                        // Progress is posted only for entries inside the date range but is counted
                        // over all entries scanned. The reported percentage can therefore jump,
                        // and it may never reach 100 if the last entries fall outside the range.
                        int percentage = (int)(((float)progressPercentage /
                          (float)Count) * 100);

                        ProgressChangedEventArgs progressChangedEventArg =
                          new ProgressChangedEventArgs(percentage,
                          asyncOp.UserSuppliedState);

                        asyncOp.Post(
                          onTrackLogFilteringByDateAndDistanceProgressReportDelegate,
                          progressChangedEventArg);
                    }
                }

                if (trackLog.Count > 2)
                {
                    LogEntry entry = trackLog[trackLog.Count - 1];
                    LogEntry prevEntry = trackLog[trackLog.Count - 2];

                    while (trackLog.Count > 2 && GpsUtil.Distance(prevEntry.Longitude,
                      prevEntry.Latitude, entry.Longitude, entry.Latitude) < distance)
                    {
                        trackLog.Remove(prevEntry);
                        prevEntry = trackLog[trackLog.Count - 2];
                    }
                }
            }
            catch (Exception ex)
            {
                e = ex;
            }

            TrackLogFilteringState state = new TrackLogFilteringState(trackLog, e,
              false, asyncOp);

            completionMethodDelegate(state);
        }

        #endregion // TrackLogFilteringByDateAndDistance

        #region Filter Incorect Points

        /// <summary>
        /// Compares an entry's speed with the mean of itself and two neighbours. The entry passes
        /// if it lies within plus or minus the absolute percentageRange times that mean. Lists of
        /// fewer than three entries pass every entry found. An entry not found in the list fails.
        /// </summary>
        private bool IsLogEntryValidByAverageSpeed(LogEntry logEntry,
          float percentageRange)
        {
            bool valid = false;
            int index = _list.IndexOf(logEntry);

            if (index != -1)
            {
                LogEntry previous = null;
                LogEntry next = null;

                // Edge entries borrow both neighbours from one side. The first entry uses the next
                // two entries, and the last entry uses the two before it, so every entry in a list
                // of three or more gets a three-point average.
                if (Count >= 3)
                {
                    if (index == 0)
                    {
                        previous = this[index + 1];
                        next = this[index + 2];
                    }
                    else if (index == Count - 1)
                    {
                        previous = this[index - 1];
                        next = this[index - 2];
                    }
                    else
                    {
                        previous = this[index - 1];
                        next = this[index + 1];
                    }
                }

                // Calculate speed range only if count >= 3 in tracklog,
                // because in order to calculate speed we need atleast
                // 3 locations, minimum 2.
                if (previous != null && next != null)
                {
                    // Calculate average speed
                    double avgSpeed = (previous.Speed + logEntry.Speed +
                      next.Speed) / 3;
                    // The range is a fraction of the average, not an absolute speed. For example,
                    // speeds 10, 12 and 20 average 14. With percentageRange 0.5 the band is 7 to
                    // 21, so the middle speed 12 passes. A negative range is treated as positive
                    // by Math.Abs.
                    double percentage = Math.Abs(percentageRange) * avgSpeed;
                    double from = avgSpeed - percentage;
                    double to = avgSpeed + percentage;

                    valid = (from <= logEntry.Speed && logEntry.Speed <= to);
                }
                else
                {
                    // With fewer than three entries there are not enough neighbours to judge
                    // speed, so the entry is accepted.
                    valid = true;
                }
            }

            return valid;
        }

        /// <summary>
        /// Checks the gap since the previous entry against the average interval, widened by plus or
        /// minus the absolute percentageRange. An entry not found in the list fails.
        /// </summary>
        private bool IsLogEntryValidByAverageTrackingInterval(LogEntry logEntry,
          float percentageRange)
        {
            bool valid = false;
            int index = _list.IndexOf(logEntry);

            if (index != -1)
            {
                // The first entry has no previous entry to measure from, so it always passes this
                // test.
                if (index == 0)
                {
                    valid = true;
                }
                else
                {
                    // Calculate average tracking interval
                    double avgTrackingInterval = TrackingDuration.TotalSeconds / Count;
                    // The average divides the total duration by Count, not by the number of gaps.
                    // For example, four entries at 0, 10, 20 and 30 s give 30 / 4 = 7.5 s. With
                    // range 0.5 the band is 3.75 to 11.25, so each 10 s gap passes.
                    // TrackingDuration is recomputed by a full scan on each call.
                    double percentage = Math.Abs(percentageRange) *
                      avgTrackingInterval;

                    double from = avgTrackingInterval - percentage;
                    double to = avgTrackingInterval + percentage;

                    LogEntry previous = this[index - 1];

                    // The interval is taken as this entry's date minus the previous entry's date.
                    // This matches how TrackingDuration sums each consecutive pair.
                    TimeSpan timeSpan = logEntry.Date.Subtract(previous.Date);
                    valid = (from <= timeSpan.TotalSeconds &&
                      timeSpan.TotalSeconds <= to);
                }
            }

            return valid;
        }

        #endregion // Filter Incorect Points
    }
}
