/*
 * Reads a schema-validated track-log XML file, or a stream, into a header and a DataTable of log
 * entries. The read runs on a background delegate thread, and progress and completion go back
 * through an AsyncOperation to the caller's synchronization context. Each read is keyed by a
 * caller-supplied task ID in _userStateToLifetime. Finishing or cancelling removes that key, and
 * the worker checks for its removal after each entry, so cancellation stops the loop and
 * suppresses the worker's own completion. GetHeader reads only the header, synchronously.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml;

using GH1x00Configurator.Common.Properties;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    public class TrackLogReader
    {
        /// <summary>
        /// The task ID is registered before the file is opened, so a duplicate ID throws before any
        /// file access.
        /// </summary>
        public void ReadAsync(string fileName, Object taskId)
        {
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);

            lock (_userStateToLifetime.SyncRoot)
            {
                if (_userStateToLifetime.Contains(taskId))
                {
                    // An ID still in the map means a read with that ID has not finished or been
                    // cancelled.
                    throw new ArgumentException("Task ID parameter must be unique", "taskId");
                }

                _userStateToLifetime[taskId] = asyncOp;
            }

            // Only a non-empty file name starts a worker.
            if (fileName != string.Empty)
            {
                FileStream fileStream;
                try
                {
                    fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                }
                catch
                {
                    // If the file cannot be opened, the registration is undone and the
                    // AsyncOperation is ended before rethrowing, so the ID can be used again.
                    lock (_userStateToLifetime.SyncRoot)
                    {
                        _userStateToLifetime.Remove(taskId);
                    }
                    asyncOp.OperationCompleted();
                    throw;
                }

                this._worker = new WorkerEventHandler(this.AsyncWorker);
                // The worker's reader leaves this stream open, so it is closed once the worker
                // finishes.
                this._worker.BeginInvoke(fileStream, asyncOp, this._progressReportDelegate, this._completionMethodDelegate, delegate(IAsyncResult ar) { fileStream.Dispose(); }, null);
            }
        }

        /// <summary>
        /// The reader never disposes this stream. The caller owns it and must keep it readable
        /// until Completed is raised.
        /// </summary>
        public void ReadAsync(Stream stream, Object taskId)
        {
            AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);

            lock (_userStateToLifetime.SyncRoot)
            {
                if (_userStateToLifetime.Contains(taskId))
                {
                    throw new ArgumentException("Task ID parameter must be unique", "taskId");
                }

                _userStateToLifetime[taskId] = asyncOp;
            }

            this._worker = new WorkerEventHandler(this.AsyncWorker);
            this._worker.BeginInvoke(stream, asyncOp, this._progressReportDelegate, this._completionMethodDelegate, null, null);
        }

        public void CancelAsync(Object taskId)
        {
            lock (_userStateToLifetime.SyncRoot)
            {
                // HybridDictionary returns null for a missing key, so an unknown or already
                // finished ID is ignored.
                object obj = _userStateToLifetime[taskId];

                if (obj != null)
                {
                    AsyncOperation asyncOp = obj as AsyncOperation;
                    State state = new State(null, null, null, true, asyncOp);
                    // Runs CompletionMethod on the calling thread. It removes the ID and posts
                    // Completed with Cancelled set. Re-entering the lock from the same thread is
                    // allowed by Monitor. The worker then sees the missing ID at its next check
                    // and ends without sending a second completion.
                    CompletionMethod(state);
                }
            }
        }


        public TrackLogHeader GetHeader(string fileName)
        { using (Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read)) { return GetHeader(stream); } }

        /// <summary>
        /// Reads only as far as the logs element, so schema validation covers only that part of the
        /// document.
        /// </summary>
        public TrackLogHeader GetHeader(Stream stream)
        {
            TrackLogHeader header = null;
            using (XmlReader reader = CreateReader(stream))
            { header = GetHeaderInternal(reader); }
            return header;
        }


        #region EVENTS

        /// <summary>
        /// Both events are raised through the AsyncOperation, which means on the context that was
        /// current when ReadAsync was called.
        /// </summary>
        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;
        public event EventHandler<TrackLogReadingCompletedEventArgs> Completed;

        #endregion


        #region ASYNC SUPPORT

        /// <summary>
        /// The three callbacks are created once in the constructor, and every read reuses them.
        /// </summary>
        private SendOrPostCallback _completedDelegate;
        private SendOrPostCallback _completionMethodDelegate;
        private SendOrPostCallback _progressReportDelegate;

        /// <summary>
        /// Maps each task ID to its AsyncOperation. Presence of the ID with the same operation
        /// instance means the read is still live.
        /// </summary>
        private HybridDictionary _userStateToLifetime = new HybridDictionary();

        private delegate void WorkerEventHandler(Stream stream, AsyncOperation asyncOp, SendOrPostCallback progressReportDelegate, SendOrPostCallback completionDelegate);
        private WorkerEventHandler _worker;


        public TrackLogReader()
        {
            this._completedDelegate = new SendOrPostCallback(this.TrackLogCompleted);
            this._completionMethodDelegate = new SendOrPostCallback(this.CompletionMethod);
            this._progressReportDelegate = new SendOrPostCallback(this.ReportProgress);
        }


        /// <summary>
        /// Runs on the thread pool. It reads the header, then every logEntry element in order, adds
        /// one row per entry and posts progress after each one. Any exception, including a schema
        /// violation thrown by the validation handler, is captured for the completion instead of
        /// escaping.
        /// </summary>
        private void AsyncWorker(Stream stream, AsyncOperation asyncOp, SendOrPostCallback progressReportDelegate, SendOrPostCallback completionDelegate)
        {
            Exception exception = null;
            XmlReader reader = null;

            TrackLogHeader trackLogHeader = null;
            DataTable trackLogData = null;
            try
            {
                try
                {
                    using (reader = CreateReader(stream))
                    {
                        trackLogHeader = GetHeaderInternal(reader);
                        // Marks the header as having come from a file, even when the input was a
                        // caller's stream.
                        trackLogHeader.Source = TrackLogSource.File;

                        // GetHeaderInternal leaves the reader on the logs element, so the reader
                        // moves forward to the first logEntry here.
                        if (reader.NodeType != XmlNodeType.Element || reader.Name != "logEntry")
                            reader.ReadToFollowing("logEntry");

                        Int32 read = 0;
                        trackLogData = TrackLogConverter.GetDataTable();
                        do
                        {
                            // The guard covers a document with no logEntry, where the reader is
                            // not on one when the loop starts.
                            if (reader.NodeType == XmlNodeType.Element && reader.Name == "logEntry")
                            {
                                ++read;

                                // Each attribute is read by moving to it and reading its value.
                                // dt, y, x, h, a, s, sat, cell, sigq and opc are parsed
                                // unconditionally.
                                reader.MoveToAttribute("dt");
                                reader.ReadAttributeValue(); 
                                // With Utc mode, XmlConvert returns the time as a UTC DateTime.
                                DateTime date = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                                reader.MoveToAttribute("y");
                                reader.ReadAttributeValue();
                                Double lat = XmlConvert.ToDouble(reader.Value);
                                reader.MoveToAttribute("x");
                                reader.ReadAttributeValue();
                                Double lon = XmlConvert.ToDouble(reader.Value);

                                reader.MoveToAttribute("h");
                                reader.ReadAttributeValue();
                                Int32 h = XmlConvert.ToInt32(reader.Value);
                                reader.MoveToAttribute("a");
                                reader.ReadAttributeValue();
                                Int32 a = XmlConvert.ToInt32(reader.Value);
                                reader.MoveToAttribute("s");
                                reader.ReadAttributeValue();
                                Int32 s = XmlConvert.ToInt32(reader.Value);
                                reader.MoveToAttribute("sat");
                                reader.ReadAttributeValue();
                                Int32 sat = XmlConvert.ToInt32(reader.Value);
                                reader.MoveToAttribute("cell");
                                reader.ReadAttributeValue();
                                String cel = reader.Value;
                                reader.MoveToAttribute("sigq");
                                reader.ReadAttributeValue();
                                Int32 sout = XmlConvert.ToInt32(reader.Value);
                                reader.MoveToAttribute("opc");
                                reader.ReadAttributeValue();
                                String opc = reader.Value;

                                // The DOP values and exData are parsed only when
                                // ReadAttributeValue returns true. Otherwise the DOPs stay NaN and
                                // exData stays empty.
                                float hDop = float.NaN;
                                reader.MoveToAttribute("hdop"); if (reader.ReadAttributeValue()) hDop = XmlConvert.ToSingle(reader.Value);
                                float vDop = float.NaN;
                                reader.MoveToAttribute("vdop"); if (reader.ReadAttributeValue()) vDop = XmlConvert.ToSingle(reader.Value);
                                float pDop = float.NaN;
                                reader.MoveToAttribute("pdop"); if (reader.ReadAttributeValue()) pDop = XmlConvert.ToSingle(reader.Value);

                                string extraData = string.Empty;
                                reader.MoveToAttribute("exData"); if (reader.ReadAttributeValue()) extraData = reader.Value;

                                // y becomes latitude, x becomes longitude, h becomes height, s
                                // becomes speed and a becomes angle, following the constructor's
                                // parameter order.
                                LogEntry entry = new LogEntry(date, lat, lon, h, s, sat, cel, a, sout, opc, hDop, vDop, pDop, DateTimeKind.Utc);
                                // Parses the "key:value;" text back into ExData, so a malformed
                                // number there throws and ends the read.
                                entry.ExtraData = extraData;
                                DataRow row = TrackLogConverter.LogEntryToDataRow(trackLogData, entry);
                                trackLogData.Rows.Add(row);

                                // The percentage comes from the header's count. For example, the
                                // 250th entry of 1000 gives 25.
                                Int32 progress = (Int32)(((Single)read / trackLogHeader.Locations) * 100);

                                ProgressChangedEventArgs e = new ProgressChangedEventArgs(progress, asyncOp.UserSuppliedState);
                                // Post runs ReportProgress on the caller's context and does not
                                // wait for it.
                                asyncOp.Post(progressReportDelegate, e);

                                // Make threads leave control voluntarily
                                Thread.Sleep(0);
                            }
                        } while (reader.ReadToFollowing("logEntry") && !IsAsyncOperationCancelled(asyncOp));

                        // Marks every added row as unchanged, so the table reaches the caller with
                        // no pending changes.
                        trackLogData.AcceptChanges();
                    }
                }
                catch (Exception e)
                {
                    exception = e;
                }
            }
            finally
            {
                // The completion delegate is then called directly on this thread, and only if the
                // read was not cancelled, because CancelAsync has already sent a completion in
                // that case.
                if (reader != null && reader.ReadState != ReadState.Closed)
                    reader.Close();
            }


            //Finished
            if (!IsAsyncOperationCancelled(asyncOp))
                completionDelegate(new State(trackLogHeader, trackLogData, exception, false, asyncOp));
        }


        /// <summary>
        /// The schema is parsed again from the TrackLog2 resource on every call. Any validation
        /// error or warning throws from inside the reader, which aborts whatever read is in
        /// progress.
        /// </summary>
        private XmlReader CreateReader(Stream stream)
        {
            // Load the schema for validation
            global::System.Xml.Schema.XmlSchema schema =
            global::System.Xml.Schema.XmlSchema.Read(
                new global::System.IO.StringReader(global::GH1x00Configurator.Common.Properties.Resources.TrackLog2),
                null);

            // Create settings and add the schema
            XmlReaderSettings settings = new XmlReaderSettings();
            settings.Schemas.Add(schema);
            settings.ValidationType = ValidationType.Schema;

            // Report validation warnings
            settings.ValidationFlags |= global::System.Xml.Schema.XmlSchemaValidationFlags.ReportValidationWarnings;

            // Using validation event handler as it is the quickest method to exit the parser just after file integrity violation is detected
            settings.ValidationEventHandler += delegate(Object sender, global::System.Xml.Schema.ValidationEventArgs e) { throw e.Exception; };

            // Create XmlReader
            return XmlReader.Create(stream, settings);
        }

        /// <summary>
        /// Positions the reader on logHeader, reads its attributes, then advances to logs to read
        /// the location count.
        /// </summary>
        private TrackLogHeader GetHeaderInternal(XmlReader reader)
        {
            string deviceId = string.Empty;
            DateTime createdDate = DateTime.MinValue;
            DateTime dateFrom = DateTime.MinValue;
            // These defaults are returned unchanged when no logHeader element is found.
            DateTime dateTo = DateTime.MaxValue;
            int locations = 0;

            reader.MoveToContent();

            if (reader.NodeType != XmlNodeType.Element || reader.Name != "logHeader")
                reader.ReadToFollowing("logHeader");

            if (reader.NodeType == XmlNodeType.Element && reader.Name == "logHeader")
            {
                // Attribute values are read as text. The three dates are parsed as UTC.
                reader.MoveToAttribute("deviceId");
                reader.ReadAttributeValue(); 
                deviceId = reader.Value;

                reader.MoveToAttribute("created");
                reader.ReadAttributeValue();
                createdDate = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                reader.MoveToAttribute("dateFrom");
                reader.ReadAttributeValue();
                dateFrom = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                reader.MoveToAttribute("dateTo");
                reader.ReadAttributeValue();
                dateTo = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);

                while (reader.Name != "logs") reader.Read();

                // The count attribute sets Locations, which AsyncWorker uses as the denominator
                // for progress.
                if (reader.NodeType == XmlNodeType.Element && reader.Name == "logs")
                {
                    reader.MoveToAttribute("count");
                    reader.ReadAttributeValue();
                    locations = XmlConvert.ToInt32(reader.Value);
                }
            }

            TrackLogHeader trackLogHeader = new TrackLogHeader(deviceId, createdDate, dateFrom, dateTo, locations);

            return trackLogHeader;
        }


        /// <summary>
        /// Runs on the caller's context after PostOperationCompleted and raises Completed.
        /// </summary>
        private void TrackLogCompleted(Object operationState)
        {
            TrackLogReadingCompletedEventArgs e = operationState as TrackLogReadingCompletedEventArgs;
            OnTrackLogCompleted(e);
        }


        protected void OnTrackLogCompleted(TrackLogReadingCompletedEventArgs e)
        {
            if (Completed != null)
                Completed(this, e);
        }


        private void ReportProgress(Object state)
        {
            ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
            OnProgressChanged(e);
        }


        protected void OnProgressChanged(ProgressChangedEventArgs e)
        {
            if (this.ProgressChanged != null)
            {
                this.ProgressChanged(this, e);
            }
        }


        /// <summary>
        /// Called directly on the worker thread or from CancelAsync. It removes the task ID before
        /// posting, so a worker still running sees the read as cancelled and the ID can be reused.
        /// </summary>
        private void CompletionMethod(Object stateObj)
        {
            State state = (State)stateObj;

            // Because the SendOrPostCallback delegate requires an Object parameter, all of the information that the method needs must be wrapped in a single object.
            TrackLogReadingCompletedEventArgs trackLogReadingCompleted = new TrackLogReadingCompletedEventArgs(state.Header, state.Data, state.Error, state.Cancelled, state.AsyncOp.UserSuppliedState);

            lock (_userStateToLifetime.SyncRoot)
            {
                // Remove the operation ID since the asynchronous operation has now ended.
                _userStateToLifetime.Remove(state.AsyncOp.UserSuppliedState);
            }

            // PostOperationCompleted ends the AsyncOperation after the callback is queued, so this
            // operation accepts no further posts.
            state.AsyncOp.PostOperationCompleted(_completedDelegate, trackLogReadingCompleted);
        }


        /// <summary>
        /// Holds everything the completion needs in one object. Only CancelAsync sets Cancelled to
        /// true.
        /// </summary>
        private sealed class State
        {
            public TrackLogHeader Header;
            public DataTable Data;
            public Exception Error;
            public Boolean Cancelled;
            public AsyncOperation AsyncOp;

            public State(TrackLogHeader header, DataTable data, Exception error, Boolean cancelled, AsyncOperation asyncOp)
            {
                Header = header;
                Data = data;
                Error = error;
                Cancelled = cancelled;
                AsyncOp = asyncOp;
            }
        }


        /// <summary>
        /// Reports cancellation when the ID is missing or now maps to a different AsyncOperation,
        /// which happens when a newer read has reused the same ID.
        /// </summary>
        private Boolean IsAsyncOperationCancelled(AsyncOperation asyncOp)
        {
            Boolean ret;
            lock (_userStateToLifetime.SyncRoot)
            {
                // If taskId is not in the collection, or belongs to a newer read, operation is cancelled.
                Object obj = _userStateToLifetime[asyncOp.UserSuppliedState];
                ret = !object.ReferenceEquals(obj, asyncOp);
            }

            return ret;
        }

        #endregion
    }
}
