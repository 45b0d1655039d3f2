/*
 * Defines the argument and handler types for the completion and progress of asynchronous track-log
 * reads. The completion arguments carry an array of track-log collections alongside the standard
 * error, cancellation and user-state values. The progress handler takes only the progress
 * arguments, with no sender.
 */
using System;
using System.ComponentModel;
using GH1x00Configurator.Common.TrackLog.Data;

namespace GH1x00Configurator.Common.TrackLog
{
    public delegate void TrackLogsReadCompletedEventHandler(
    object sender, TrackLogsReadCompletedEventArgs e);

    public class TrackLogsReadCompletedEventArgs : AsyncCompletedEventArgs
    {
        private ITrackLogCollection[] _trackLogs = null;

        public TrackLogsReadCompletedEventArgs(ITrackLogCollection[] trackLogs, Exception error,
            bool cancelled, object userState)
            : base(error, cancelled, userState)
        {
            _trackLogs = trackLogs;
        }

        /// <summary>
        /// Reading this after a failed or cancelled operation throws instead of returning the
        /// array.
        /// </summary>
        public ITrackLogCollection[] TrackLogs
        {
            get
            {
                // Raise an exception if an error occurred.
                RaiseExceptionIfNecessary();
                
                // If no errors occurred, return the TrackLog data.
                return (_trackLogs);
            }
        }
    }

    public delegate void TrackLogReadCompletedEventHandler(
    object sender, TrackLogReadCompletedEventArgs e);

    public delegate void TrackLogReadProgressChangedEventHandler(
        ProgressChangedEventArgs e);
}
