using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.IO;
using System.Threading;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    /// <summary>
    /// Writes a track log to a file on a worker thread; progress and completion are raised on the
    /// caller's synchronisation context. Subclasses write the file format.
    /// </summary>
    public abstract class TrackLogWriterBase
    {
        public event TrackLogWriteProgressChangedEventHandler ProgressChanged;
        public event TrackLogWriteCompletedEventHandler TrackLogWriten;

        /// <summary>
        /// Maps each task id to its AsyncOperation while the task runs. Complete removes the entry,
        /// so only the first completion of a task is posted. Always access it under SyncRoot.
        /// </summary>
        private readonly HybridDictionary _userStateToLifetime = new HybridDictionary();
        private readonly SendOrPostCallback _completedDelegate;
        private readonly SendOrPostCallback _progressReportDelegate;

        private delegate void WorkerEventHandler(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, string fileName, List<string> csvHeader, AsyncOperation asyncOp);

        protected TrackLogWriterBase()
        {
            // The event fields are read when the callback runs, so handlers added after the call
            // still hear it.
            _completedDelegate = state => { if (TrackLogWriten != null) TrackLogWriten(this, (AsyncCompletedEventArgs)state); };
            _progressReportDelegate = state => { if (ProgressChanged != null) ProgressChanged((ProgressChangedEventArgs)state); };
        }

        public void WriteTrackLogAsync(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, string fileName, object taskId)
        {
            WriteTrackLogAsync(header, data, converter, fileName, taskId, null);
        }

        /// <summary>
        /// With a csvHeader the CSV form is written (WriteCsvTrackLog), otherwise WriteTrackLog.
        /// </summary>
        public void WriteTrackLogAsync(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, string fileName, object taskId, List<string> csvHeader)
        {
            // CreateOperation captures the current synchronisation context. Call this from the
            // thread that should receive the events.
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);

            lock (_userStateToLifetime.SyncRoot)
            {
                // An id can be reused once its earlier task has completed or been cancelled.
                if (_userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException("Task ID parameter must be unique", "taskId");
                }

                _userStateToLifetime[taskId] = asyncOp;
            }

            WorkerEventHandler worker = Worker;
            // Runs Worker on a thread pool thread. Worker catches its own exceptions, so no
            // EndInvoke is needed to see them.
            worker.BeginInvoke(header, data, converter, fileName, csvHeader, asyncOp, null, null);
        }

        /// <summary>
        /// Completes the task at once as cancelled; the worker then reports nothing more.
        /// </summary>
        public void CancelWriteTrackLogAsync(object taskId)
        {
            lock (_userStateToLifetime.SyncRoot)
            {
                // An unknown or already completed id yields null, and nothing happens.
                AsyncOperation asyncOp = _userStateToLifetime[taskId] as AsyncOperation;
                if (asyncOp != null)
                {
                    Complete(asyncOp, null, true);
                }
            }
        }

        protected abstract void WriteTrackLog(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate);

        protected abstract void WriteCsvTrackLog(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, Stream stream, AsyncOperation asyncOp, SendOrPostCallback reportProgressDelegate, List<string> headerCsvFile);

        private void Worker(TrackLogHeader header, IEnumerable data, Converter<object, LogEntry> converter, string fileName, List<string> csvHeader, AsyncOperation asyncOp)
        {
            Exception error = null;
            try
            {
                // FileMode.Create truncates an existing file. A failure to open is reported the
                // same way as a write failure.
                using (Stream stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                {
                    if (csvHeader != null)
                    {
                        WriteCsvTrackLog(header, data, converter, stream, asyncOp, _progressReportDelegate, csvHeader);
                    }
                    else
                    {
                        WriteTrackLog(header, data, converter, stream, asyncOp, _progressReportDelegate);
                    }
                }
            }
            catch (Exception exc)
            {
                // Exceptions from subclasses also end up here and go out as the completion's
                // Error.
                error = exc;
            }

            lock (_userStateToLifetime.SyncRoot)
            {
                // If the task was cancelled meanwhile, its entry is gone and its completion was
                // already posted. PostOperationCompleted may be called only once per operation.
                if (_userStateToLifetime.Contains(asyncOp.UserSuppliedState))
                {
                    Complete(asyncOp, error, false);
                }
            }
        }

        /// <summary>
        /// Callers hold the lock. The entry is removed before posting so the other path cannot
        /// complete the task a second time.
        /// </summary>
        private void Complete(AsyncOperation asyncOp, Exception error, bool cancelled)
        {
            _userStateToLifetime.Remove(asyncOp.UserSuppliedState);
            asyncOp.PostOperationCompleted(_completedDelegate, new AsyncCompletedEventArgs(error, cancelled, asyncOp.UserSuppliedState));
        }
    }
}
