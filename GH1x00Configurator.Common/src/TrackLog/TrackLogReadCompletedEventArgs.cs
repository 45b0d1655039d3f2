/*
 * Completion arguments that carry an ITrackLogCollection. TrackLogs calls
 * RaiseExceptionIfNecessary first, so reading it after an error or a cancellation throws instead
 * of returning.
 */
using System;
using System.ComponentModel;

using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    public class TrackLogReadCompletedEventArgs : AsyncCompletedEventArgs
    {
        ITrackLogCollection _trackLog;

        public TrackLogReadCompletedEventArgs(ITrackLogCollection trackLogs, Exception error, Boolean cancelled, Object userState)
            : base(error, cancelled, userState) { this._trackLog = trackLogs; }

        public ITrackLogCollection TrackLogs { get { RaiseExceptionIfNecessary(); return this._trackLog; } }
    }
}
