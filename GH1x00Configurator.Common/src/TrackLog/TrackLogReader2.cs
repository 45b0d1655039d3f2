/*
 * Reads GPS track log XML files on thread-pool threads and reports progress and results through
 * the event-based asynchronous pattern. A single file or every top-level .xml file in a directory
 * whose date range overlaps a requested window can be read. Each start registers its
 * AsyncOperation in a table keyed by the caller's task ID; cancellation, IsBusy and the workers'
 * cancellation polling all consult that table, and completion removes the entry before posting the
 * result. Files are validated against the schema that matches their detected version, then parsed
 * by a version-specific reader that builds an ITrackLogCollection, optionally thinning points
 * closer than a minimum distance.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Xml;
using System.Xml.Schema;
using System.IO;
using System.ComponentModel;
using System.Threading;
using Jalterex.Gps;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
	public class TrackLogReader2
	{
		/// <summary>
		/// Result carrier for a single-file read, passed from the worker or a cancel call to
		/// TrackLogReadCompletionMethod; TrackLogs is null when the read failed or was cancelled.
		/// </summary>
		private class TrackLogReadState
		{
			public ITrackLogCollection TrackLogs;
			public Exception Error;
			public bool Cancelled;
			public AsyncOperation AsyncOp;
			public TrackLogReadState(ITrackLogCollection trackLogs, Exception error, bool cancelled, AsyncOperation asyncOp)
			{
				TrackLogs = trackLogs;
				Error = error;
				Cancelled = cancelled;
				AsyncOp = asyncOp;
			}
		}
		/// <summary>
		/// Result carrier for a by-date directory read; TrackLogs holds one date-filtered
		/// collection per matching file, or null when built by a cancel call.
		/// </summary>
		private class TrackLogsReadState
		{
			public ITrackLogCollection[] TrackLogs;
			public Exception Error;
			public bool Cancelled;
			public AsyncOperation AsyncOp;
			public TrackLogsReadState(ITrackLogCollection[] trackLogs, Exception error, bool cancelled, AsyncOperation asyncOp)
			{
				TrackLogs = trackLogs;
				Error = error;
				Cancelled = cancelled;
				AsyncOp = asyncOp;
			}
		}
		/// <summary>
		/// Raised once per single-file read, on the context captured when the read started, with
		/// the collection, any error and the cancelled flag.
		/// </summary>
		public event TrackLogReadCompletedEventHandler TrackLogRead;
		public event TrackLogReadProgressChangedEventHandler ProgressChanged;
		/// <summary>
		/// Raised for a by-date read, on the captured context, with an array of collections in the
		/// order the directory listing returned the files.
		/// </summary>
		public event TrackLogsReadCompletedEventHandler TrackLogsReadByDate;
		public event TrackLogReadProgressChangedEventHandler ProgressReadByDateChanged;

		public const DateTimeKind DefaultDateTimeKind = DateTimeKind.Utc;
		public const double DefaultMinDistance = 0;
		/// <summary>
		/// Maps each caller task ID to its running AsyncOperation; both read kinds share it, so an
		/// ID must be unique across single-file and by-date reads. All access goes through
		/// SyncRoot.
		/// </summary>
		private HybridDictionary userStateToLifetime = new HybridDictionary();

		/// <summary>
		/// Completion and progress callbacks are created once in the constructor and reused by
		/// every read, so workers never build delegates themselves.
		/// </summary>
		private SendOrPostCallback onTrackLogReadCompletedDelegate;
		private SendOrPostCallback trackLogReadCompletionMethodDelegate;
		private SendOrPostCallback onTrackLogReadProgressReportDelegate;
		private TrackLogReadWorkerEventHandler trackLogReadWorkerDelegate;

		private SendOrPostCallback onTrackLogsReadByDateCompletedDelegate;
		private SendOrPostCallback trackLogsReadByDateCompletionMethodDelegate;
		private SendOrPostCallback onTrackLogsReadByDateProgressReportDelegate;
		private TrackLogsReadByDateWorkerEventHandler trackLogReadByDateWorkerDelegate;

		/// <summary>
		/// The delegates must exist before any read starts, because the workers and completion
		/// methods use them without null checks.
		/// </summary>
		public TrackLogReader2()
		{
			InitializeReadTrackLogDelegates();
		}

		public void ReadTrackLogAsync(string trackLogFile, DateTimeKind dateTimeKind, double minDistance, Object taskId)
		{
			// The operation captures the caller's synchronization context, so events later posted
			// through it run there, for example on a UI thread.
			AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);
			lock (userStateToLifetime.SyncRoot)
			{
				// A duplicate ID is refused while the earlier read is still registered; once its
				// completion or cancel removes it, the ID can be reused.
				if (userStateToLifetime.Contains(taskId))
				{
					throw new ArgumentException("Task ID parameter must be unique", "taskId");
				}
				userStateToLifetime[taskId] = asyncOp;
			}
			trackLogReadWorkerDelegate = TrackLogReadWorker;
			// BeginInvoke runs TrackLogReadWorker on a thread-pool thread; the worker calls the
			// completion delegate itself rather than relying on an async callback.
			trackLogReadWorkerDelegate.BeginInvoke(trackLogFile, dateTimeKind, minDistance, asyncOp, trackLogReadCompletionMethodDelegate, null, null);
		}

		public void ReadTrackLogAsync(string trackLogFile, Object taskId)
		{
			ReadTrackLogAsync(trackLogFile, DefaultDateTimeKind, DefaultMinDistance, taskId);
		}

		/// <summary>
		/// Reports cancellation at once: the completion method runs here with Cancelled set,
		/// removing the ID and posting the completed event, and the worker, polling
		/// IsAsyncOperationCancelled, then finds the ID gone and skips its own completion.
		/// </summary>
		public void CancelReadTrackLogAsync(Object taskId)
		{
			lock (userStateToLifetime.SyncRoot)
			{
				object oj = userStateToLifetime[taskId];
				if (oj != null)
				{
					AsyncOperation asyncOp = oj as AsyncOperation;
					TrackLogReadState state = new TrackLogReadState(null, null, true, asyncOp);
					// The completion method takes the same lock again; C# lock is reentrant on one
					// thread, so this nested acquire does not block.
					this.TrackLogReadCompletionMethod(state);
				}
			}
		}

		public void ReadTrackLogsByDateAsync(string dir, DateTime dateFrom, DateTime dateTo, double distance, DateTimeKind dateTimeKind, Object taskId)
		{
			AsyncOperation asyncOp = AsyncOperationManager.CreateOperation(taskId);
			lock (userStateToLifetime.SyncRoot)
			{
				if (userStateToLifetime.Contains(taskId))
				{
					throw new ArgumentException("Task ID parameter must be unique", "taskId");
				}
				userStateToLifetime[taskId] = asyncOp;
			}
			trackLogReadByDateWorkerDelegate = TrackLogsReadByDateWorker;
			// Runs TrackLogsReadByDateWorker on a thread-pool thread with the same registration
			// and completion scheme as the single-file read.
			trackLogReadByDateWorkerDelegate.BeginInvoke(dir, dateFrom, dateTo, distance, dateTimeKind, asyncOp, trackLogsReadByDateCompletionMethodDelegate, null, null);
		}

		public void ReadTrackLogsByDateAsync(string dir, DateTime dateFrom, DateTime dateTo, Object taskId)
		{
			ReadTrackLogsByDateAsync(dir, dateFrom, dateTo, DefaultMinDistance, DefaultDateTimeKind, taskId);
		}

		public void CancelReadTrackLogByDateAsync(Object taskId)
		{
			lock (userStateToLifetime.SyncRoot)
			{
				object oj = userStateToLifetime[taskId];
				if (oj != null)
				{
					AsyncOperation asyncOp = oj as AsyncOperation;
					TrackLogsReadState state = new TrackLogsReadState(null, null, true, asyncOp);
					this.TrackLogsReadByDateCompletionMethod(state);
				}
			}
		}

		/// <summary>
		/// True from the start call until completion or cancel removes the ID; the HybridDictionary
		/// indexer yields null for an unknown key.
		/// </summary>
		public bool IsBusy(Object taskId)
		{
			lock (userStateToLifetime.SyncRoot)
			{
				object oj = userStateToLifetime[taskId];
				if (oj != null)
				{
					return true;
				}
			}
			return false;
		}

		private void InitializeReadTrackLogDelegates()
		{
			onTrackLogReadCompletedDelegate = TrackLogReadCompleted;
			trackLogReadCompletionMethodDelegate = TrackLogReadCompletionMethod;
			onTrackLogReadProgressReportDelegate = TrackLogReadReportProgress;

			onTrackLogsReadByDateCompletedDelegate = TrackLogsReadByDateCompleted;
			trackLogsReadByDateCompletionMethodDelegate = TrackLogsReadByDateCompletionMethod;
			onTrackLogsReadByDateProgressReportDelegate = TrackLogsReadByDateReportProgress;
		}

		/// <summary>
		/// Runs on the captured context via PostOperationCompleted, unpacking the event args posted
		/// by the completion method.
		/// </summary>
		private void TrackLogReadCompleted(object operationState)
		{
			TrackLogReadCompletedEventArgs e = operationState as TrackLogReadCompletedEventArgs;
			OnTrackLogReadCompleted(e);
		}

		protected void OnTrackLogReadCompleted(TrackLogReadCompletedEventArgs e)
		{
			if (TrackLogRead != null)
			{
				TrackLogRead(this, e);
			}
		}

		/// <summary>
		/// Runs on the captured context for each asyncOp.Post made by the parsers during a
		/// single-file read.
		/// </summary>
		private void TrackLogReadReportProgress(object state)
		{
			ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
			OnProgressChanged(e);
		}

		protected void OnProgressChanged(ProgressChangedEventArgs e)
		{
			if (ProgressChanged != null)
			{
				ProgressChanged(e);
			}
		}

		/// <summary>
		/// Runs on the worker thread, or on the caller's thread when cancelling. The ID is removed
		/// before posting, so IsBusy is already false and the ID is reusable when TrackLogRead
		/// handlers run; PostOperationCompleted also ends the AsyncOperation.
		/// </summary>
		private void TrackLogReadCompletionMethod(object state)
		{
			TrackLogReadState completionState = state as TrackLogReadState;
			TrackLogReadCompletedEventArgs trackLogReadResult = new TrackLogReadCompletedEventArgs(
				completionState.TrackLogs, completionState.Error, completionState.Cancelled, completionState.AsyncOp.UserSuppliedState);

			lock (userStateToLifetime.SyncRoot)
			{
				userStateToLifetime.Remove(completionState.AsyncOp.UserSuppliedState);
			}

			completionState.AsyncOp.PostOperationCompleted(onTrackLogReadCompletedDelegate, trackLogReadResult);
		}

		private delegate void TrackLogReadWorkerEventHandler(string trackLogFile, 
			DateTimeKind dateTimeKind, double minDistance, AsyncOperation asyncOp, 
			SendOrPostCallback competionMethodDelegate);

		/// <summary>
		/// Exceptions are caught and handed back through the Error field, since nothing else
		/// observes this thread-pool thread; on failure the collection stays null.
		/// </summary>
		private void TrackLogReadWorker(string trackLogFile, 
			DateTimeKind dateTimeKind, double minDistance, AsyncOperation asyncOp, 
			SendOrPostCallback completionMethodDelegate)
		{
			Exception exc = null;
			ITrackLogCollection _trackLog = null;
			try
			{
				if (!File.Exists(trackLogFile))
				{
					// Checked up front so a missing path reaches the caller as
					// FileNotFoundException through Error.
					throw new FileNotFoundException("TrackLogFile", trackLogFile);
				}
				using (FileStream stream = new FileStream(trackLogFile, FileMode.Open, FileAccess.Read))
				{
					_trackLog = ReadTrackLogFile(stream, dateTimeKind, minDistance, asyncOp, onTrackLogReadProgressReportDelegate);
				}
			}
			catch (Exception exception)
			{
				exc = exception;
			}

			// Cancelled is passed as false because a cancel call has already posted its own
			// cancelled result and removed the ID.
			if (!IsAsyncOperationCancelled(asyncOp))
			{
				TrackLogReadState state = new TrackLogReadState(_trackLog, exc, false, asyncOp);
				completionMethodDelegate(state);
			}
		}

		private void TrackLogsReadByDateCompleted(object operationState)
		{
			TrackLogsReadCompletedEventArgs e = operationState as TrackLogsReadCompletedEventArgs;
			OnTrackLogsReadByDateCompleted(e);
		}

		protected void OnTrackLogsReadByDateCompleted(TrackLogsReadCompletedEventArgs e)
		{
			if (TrackLogsReadByDate != null)
			{
				TrackLogsReadByDate(this, e);
			}
		}

		private void TrackLogsReadByDateReportProgress(object state)
		{
			ProgressChangedEventArgs e = state as ProgressChangedEventArgs;
			OnByDateProgressChanged(e);
		}

		protected void OnByDateProgressChanged(ProgressChangedEventArgs e)
		{
			if (ProgressReadByDateChanged != null)
			{
				ProgressReadByDateChanged(e);
			}
		}

		/// <summary>
		/// Same ordering as the single-file completion: remove the ID under the lock, then post the
		/// result to the captured context.
		/// </summary>
		private void TrackLogsReadByDateCompletionMethod(object state)
		{
			TrackLogsReadState completionState = state as TrackLogsReadState;
			TrackLogsReadCompletedEventArgs trackLogReadResult = new TrackLogsReadCompletedEventArgs(
				completionState.TrackLogs, completionState.Error, completionState.Cancelled, completionState.AsyncOp.UserSuppliedState);

			lock (userStateToLifetime.SyncRoot)
			{
				userStateToLifetime.Remove(completionState.AsyncOp.UserSuppliedState);
			}

			completionState.AsyncOp.PostOperationCompleted(onTrackLogsReadByDateCompletedDelegate, trackLogReadResult);
		}

		private delegate void TrackLogsReadByDateWorkerEventHandler(string dir, DateTime dateFrom, DateTime dateTo, 
			double distance, DateTimeKind dateTimeKind, AsyncOperation asyncOp, 
			SendOrPostCallback competionMethodDelegate);

		/// <summary>
		/// An exception in any file stops the scan; collections already gathered are still
		/// delivered together with the error.
		/// </summary>
		private void TrackLogsReadByDateWorker(string dir, DateTime dateFrom, DateTime dateTo, 
			double distance, DateTimeKind dateTimeKind, AsyncOperation asyncOp, 
			SendOrPostCallback completionMethodDelegate)
		{
			Exception exc = null;
			ITrackLogCollection[] trackLogs = new ITrackLogCollection[0];
			try
			{
				DirectoryInfo directoryInfo = new DirectoryInfo(dir);
				// Only the top directory is searched, and only files with an .xml extension.
				FileInfo[] files = directoryInfo.GetFiles("*.xml", SearchOption.TopDirectoryOnly);
				foreach (FileInfo fileInfo in files)
				{
					// Cancellation is checked between files; within a file the parser loop polls
					// as well.
					if (IsAsyncOperationCancelled(asyncOp))
					{
						break;
					}
					using (Stream stream = new FileStream(fileInfo.FullName, FileMode.Open, FileAccess.Read))
					{
						TrackLogHeader header = TrackLogResolver.GetHeader(stream, dateTimeKind);
						// Files without a readable header are skipped quietly rather than failing
						// the whole scan.
						if (header == null)
						{
							continue;
						}
						// Skips files whose whole range lies outside the window: with a window of
						// days 10 to 20, a file covering days 1 to 9 fails on dateFrom > DateTo,
						// while one covering days 18 to 25 overlaps and is read.
						if (dateFrom > header.DateTo || dateTo < header.DateFrom)
						{
							continue;
						}
						ITrackLogCollection trackLog = ReadTrackLogFile(stream, dateTimeKind, distance, asyncOp, onTrackLogsReadByDateProgressReportDelegate);
						// A file that only partly overlaps still contributes just the entries
						// inside the window.
						ITrackLogCollection filteredLog = trackLog.FilterByDate(dateFrom, dateTo, dateTimeKind);
						// The array grows by one slot per matching file, keeping files in listing
						// order.
						Array.Resize(ref trackLogs, trackLogs.Length + 1);
						trackLogs[trackLogs.Length - 1] = filteredLog;
					}
				}
			}
			catch (Exception exception)
			{
				exc = exception;
			}

			if (!IsAsyncOperationCancelled(asyncOp))
			{
				TrackLogsReadState state = new TrackLogsReadState(trackLogs, exc, false, asyncOp);
				completionMethodDelegate(state);
			}
		}

		/// <summary>
		/// Detects the format version, validates against that version's schema while parsing, and
		/// dispatches to the matching parser; a version with a schema but no case here yields null.
		/// </summary>
		private ITrackLogCollection ReadTrackLogFile(Stream stream, 
			DateTimeKind dateTimeKind, double minDistance, AsyncOperation asyncOp, 
			SendOrPostCallback progressReportDelegate)
		{
			ITrackLogCollection trackLog = null;
			int version = TrackLogResolver.ResolveTrackLogVersion(stream);
			XmlSchema schema = TrackLogResolver.ResolveXmlSchema(version);
			if (schema == null)
			{
				throw new Exception("Not track log file.");
			}
			// Resolving the version read from the stream, so it is rewound before the validating
			// reader starts at the beginning.
			stream.Position = 0;
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.Schemas.Add(schema);
			settings.ValidationType = ValidationType.Schema;
			settings.ValidationFlags |= XmlSchemaValidationFlags.ReportValidationWarnings;
			// Throwing from the handler turns every validation error or warning into an exception,
			// so a file that does not match its schema aborts the read.
			settings.ValidationEventHandler += delegate(object sender, ValidationEventArgs e) { throw e.Exception; };
			Exception exc = null;
			XmlReader reader = XmlReader.Create(stream, settings);
			try
			{
				switch (version)
				{
					case 1:
						trackLog = ReadTrackLogFileV1(stream, reader, dateTimeKind, minDistance, asyncOp, progressReportDelegate);
						break;
					case 2:
						trackLog = ReadTrackLogFileV2(reader, dateTimeKind, minDistance, asyncOp, progressReportDelegate);
						break;
				}
			}
			catch (Exception exception)
			{
				exc = exception;
			}
			finally
			{
				// The reader is closed before the captured exception is rethrown; the stream
				// itself is left to the caller's using block.
				if (reader != null)
				{
					reader.Close();

				}
				if (exc != null)
				{
					throw exc;
				}
			}
			return trackLog;
		}

		/// <summary>
		/// Parses the element-based version 1 format. Each "if not on X, ReadToFollowing X" step is
		/// needed because ReadElementContentAs* already advances past the element it reads, often
		/// landing on the next one.
		/// </summary>
		private ITrackLogCollection ReadTrackLogFileV1(Stream stream, XmlReader reader,
			DateTimeKind dateTimeKind, double minDistance, AsyncOperation asyncOp, 
			SendOrPostCallback progressReportDelegate)
		{
			ITrackLogCollection trackLog = null;
			reader.MoveToContent();
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "logHeader")
			{
				reader.ReadToFollowing("logHeader");
			}
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "deviceId")
			{
				reader.ReadToFollowing("deviceId");
			}
			string deviceId = reader.ReadElementContentAsString();
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "created")
			{
				// ReadToNextSibling keeps the search for created inside the header element.
				reader.ReadToNextSibling("created");
			}
			DateTime created = reader.ReadElementContentAsDateTime();
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "logEntry")
			{
				reader.ReadToFollowing("logEntry");
			}
			trackLog = TrackLogCollection.CreateInstance(dateTimeKind);
			trackLog.DeviceId = deviceId;
			trackLog.Created = created;
			do
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Name == "logEntry")
				{
					string logDate;
					// Attribute values are read by moving to the attribute and then onto its text
					// node; the following ReadToFollowing moves back into element content.
					reader.MoveToAttribute("date");
					reader.ReadAttributeValue();
					logDate = reader.Value;
					string logTime;
					reader.MoveToAttribute("time");
					reader.ReadAttributeValue();
					logTime = reader.Value;
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "latitude")
					{
						reader.ReadToFollowing("latitude");
					}
					double lat = reader.ReadElementContentAsDouble();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "longitude")
					{
						reader.ReadToFollowing("longitude");
					}
					double lon = reader.ReadElementContentAsDouble();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "height")
					{
						reader.ReadToFollowing("height");
					}
					int height = reader.ReadElementContentAsInt();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "angle")
					{
						reader.ReadToFollowing("angle");
					}
					int angle = reader.ReadElementContentAsInt();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "speed")
					{
						reader.ReadToFollowing("speed");
					}
					int speed = reader.ReadElementContentAsInt();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "satellites")
					{
						reader.ReadToFollowing("satellites");
					}
					int satellites = reader.ReadElementContentAsInt();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "cellId")
					{
						reader.ReadToFollowing("cellId");
					}
					string cellId = reader.ReadElementContentAsString();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "signalQuality")
					{
						reader.ReadToFollowing("signalQuality");
					}
					int signalQuality = reader.ReadElementContentAsInt();
					if (reader.NodeType != XmlNodeType.Element || reader.Name != "opCode")
					{
						reader.ReadToFollowing("opCode");
					}
					string oper = reader.ReadElementContentAsString();
					// Date and time arrive as separate attribute strings and are combined by
					// TrackLogConverter; every entry is built as UTC.
					LogEntry logEntry = new LogEntry(TrackLogConverter.ConvertLogDate(logDate, logTime), 
						lat, lon, height, speed, satellites, cellId, angle, signalQuality, oper, DateTimeKind.Utc);
					trackLog.Add(logEntry);
					// Progress is the share of the underlying stream consumed so far: position
					// 5120 of length 10240 gives 50.
					int progressChanged = (int)(((float)stream.Position / (float)stream.Length) * 100);
					ProgressChangedEventArgs progressArgs = new ProgressChangedEventArgs(progressChanged, asyncOp.UserSuppliedState);
					asyncOp.Post(progressReportDelegate, progressArgs);
					// Sleep(0) gives up the rest of the time slice so other threads, including the
					// one receiving progress posts, can run.
					Thread.Sleep(0);
				}
			} while (reader.ReadToFollowing("logEntry") && !IsAsyncOperationCancelled(asyncOp));
			// Rebuilds the collection in the requested kind when the collection's kind differs
			// from it.
			if (trackLog != null && trackLog.DateTimeKind != dateTimeKind)
			{
				trackLog = TrackLogCollection.CreateInstance(dateTimeKind, trackLog);
			}
			return trackLog;
		}
		/// <summary>
		/// Parses the attribute-based version 2 format, where each logEntry carries its values in
		/// short attributes and the logs element states the entry count used for progress.
		/// </summary>
		private ITrackLogCollection ReadTrackLogFileV2(XmlReader reader,
			DateTimeKind dateTimeKind, double minDistance, AsyncOperation asyncOp,
			SendOrPostCallback progressReportDelegate)
		{
			ITrackLogCollection trackLog = null;
			reader.MoveToContent();
			if (reader.NodeType == XmlNodeType.Element || reader.Name == "logHeader")
			{
				reader.ReadToFollowing("logHeader");
			}
			reader.MoveToAttribute("deviceId");
			reader.ReadAttributeValue();
			string deviceId = reader.Value;
			reader.MoveToAttribute("created");
			reader.ReadAttributeValue();
			DateTime created = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "latitude")
			{
				reader.ReadToFollowing("logs");
			}
			trackLog = TrackLogCollection.CreateInstance(dateTimeKind);
			trackLog.DeviceId = deviceId;
			trackLog.Created = created;
			reader.MoveToAttribute("count");
			reader.ReadAttributeValue();
			int logCount = XmlConvert.ToInt32(reader.Value);
			if (reader.NodeType != XmlNodeType.Element || reader.Name != "logEntry")
			{
				reader.ReadToFollowing("logEntry");
			}
			int entryNo = 0;
			LogEntry lastEntry = null;
			do
			{
				if (reader.NodeType == XmlNodeType.Element && reader.Name == "logEntry")
				{
					entryNo++;
					reader.MoveToAttribute("dt");
					reader.ReadAttributeValue();
					DateTime date = XmlConvert.ToDateTime(reader.Value, XmlDateTimeSerializationMode.Utc);
					reader.MoveToAttribute("y");
					reader.ReadAttributeValue();
					double lat = XmlConvert.ToDouble(reader.Value);
					reader.MoveToAttribute("x");
					reader.ReadAttributeValue();
					double lon = XmlConvert.ToDouble(reader.Value);
					reader.MoveToAttribute("h");
					reader.ReadAttributeValue();
					int height = XmlConvert.ToInt32(reader.Value);
					reader.MoveToAttribute("a");
					reader.ReadAttributeValue();
					int angle = XmlConvert.ToInt32(reader.Value);
					reader.MoveToAttribute("s");
					reader.ReadAttributeValue();
					int speed = XmlConvert.ToInt32(reader.Value);
					reader.MoveToAttribute("sat");
					reader.ReadAttributeValue();
					int satellites = XmlConvert.ToInt32(reader.Value);
					reader.MoveToAttribute("cell");
					reader.ReadAttributeValue();
					string cellId = reader.Value;
					reader.MoveToAttribute("sigq");
					reader.ReadAttributeValue();
					int signalQuality = XmlConvert.ToInt32(reader.Value);
					reader.MoveToAttribute("opc");
					reader.ReadAttributeValue();
					string oper = reader.Value;
					// The dilution values and extra data are optional: the defaults of NaN and an
					// empty string stay unless ReadAttributeValue reports a value.
					float hdop = float.NaN;
					reader.MoveToAttribute("hdop");
					if (reader.ReadAttributeValue())
						hdop = XmlConvert.ToSingle(reader.Value);
					float vdop = float.NaN;
					reader.MoveToAttribute("vdop");
					if (reader.ReadAttributeValue())
						vdop = XmlConvert.ToSingle(reader.Value);
					float pdop = float.NaN;
					reader.MoveToAttribute("pdop");
					if (reader.ReadAttributeValue())
						pdop = XmlConvert.ToSingle(reader.Value);
					string exData = string.Empty;
					reader.MoveToAttribute("exData");
					if (reader.ReadAttributeValue())
						exData = reader.Value;
					LogEntry logEntry = new LogEntry(date, 
						lat, lon, height, speed, satellites, cellId, angle, signalQuality, oper, 
						hdop, vdop, pdop, DateTimeKind.Utc);
					logEntry.ExtraData = exData;
					// An entry is kept only if it lies at least minDistance from the last kept
					// entry; the first is always kept. With the default of 0 every entry passes,
					// since a distance is never negative.
					int keptCount = trackLog.Count;
					if (trackLog.Count > 0)
					{
						LogEntry lastLogEntry = trackLog[trackLog.Count - 1];
						if (GpsUtil.Distance(lastLogEntry.Longitude, lastLogEntry.Latitude, lon, lat) >= minDistance)
						{
							trackLog.Add(logEntry);
						}
					}
					else
					{
						trackLog.Add(logEntry);
					}
					// Add stores a clone, so the kept entry is the one in the collection.
					lastEntry = trackLog.Count > keptCount ? trackLog[trackLog.Count - 1] : logEntry;
					// Progress counts entries read, kept or not, against the declared count: entry
					// 25 of 200 gives 12.
					int progressChanged = (int)(((float)entryNo / (float)logCount) * 100);
					ProgressChangedEventArgs progressArgs = new ProgressChangedEventArgs(progressChanged, asyncOp.UserSuppliedState);
					asyncOp.Post(progressReportDelegate, progressArgs);
					Thread.Sleep(0);
				}
			} while (reader.ReadToFollowing("logEntry") && !IsAsyncOperationCancelled(asyncOp));
			// If the final entry read was dropped by the distance filter, it is appended so the
			// track still ends at the last recorded point.
			if (lastEntry != null && !object.ReferenceEquals(trackLog[trackLog.Count - 1], lastEntry))
			{
				trackLog.Add(lastEntry);
			}
			// Trims entries just before the final one that lie within minDistance of it, always
			// leaving at least two. With minDistance 10 and A, B, C where B is 3 from C, B is
			// removed and A, C remain.
			if (trackLog.Count > 2)
			{
				LogEntry lastLogEntry = trackLog[trackLog.Count - 1];
				LogEntry previousLogEntry = trackLog[trackLog.Count - 2];
				while (trackLog.Count > 2 && GpsUtil.Distance(previousLogEntry.Longitude, previousLogEntry.Latitude,
					lastLogEntry.Longitude, lastLogEntry.Latitude) < minDistance)
				{
					trackLog.Remove(previousLogEntry);
					previousLogEntry = trackLog[trackLog.Count - 2];
				}
			}
			return trackLog;
		}

		/// <summary>
		/// A task counts as cancelled once its ID is gone from the lifetime table, either because a
		/// Cancel method ran or because completion already removed it, or once the ID belongs to a
		/// newer read. Workers poll this instead of using a separate flag.
		/// </summary>
		private bool IsAsyncOperationCancelled(AsyncOperation asyncOp)
		{
			bool retVal = false;
			lock (userStateToLifetime.SyncRoot)
			{
				// Find out if the operation has been canceled.
				object oj = userStateToLifetime[asyncOp.UserSuppliedState];
				// Cancelled unless the table still maps this task ID to this exact operation, so a
				// missing entry or one registered by a newer read both count.
				retVal = !object.ReferenceEquals(oj, asyncOp);
			}
			return retVal;
		}
	}
}
