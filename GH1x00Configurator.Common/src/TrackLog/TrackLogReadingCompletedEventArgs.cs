/*
 * Arguments for TrackLogReader's Completed event, carrying the parsed header and the entry table.
 * Both getters call RaiseExceptionIfNecessary, which throws InvalidOperationException after a
 * cancellation and TargetInvocationException wrapping Error after a failure.
 */
using System;
using System.ComponentModel;
using System.Data;

using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    public class TrackLogReadingCompletedEventArgs : AsyncCompletedEventArgs
    {
        private TrackLogHeader _header = null;
        private DataTable _data = null;

        public TrackLogReadingCompletedEventArgs(TrackLogHeader header, DataTable data, Exception error, Boolean cancelled, Object userState)
            : base(error, cancelled, userState) { this._header = header; this._data = data; }

        public TrackLogHeader Header { get { RaiseExceptionIfNecessary(); return this._header; } }

        public DataTable Data { get { RaiseExceptionIfNecessary(); return this._data; } }
    }
}
