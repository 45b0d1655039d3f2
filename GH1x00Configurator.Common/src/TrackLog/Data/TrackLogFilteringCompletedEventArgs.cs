/*
 * Carries the result of an asynchronous track log filtering run as completion event data. Reading
 * TrackLog first calls RaiseExceptionIfNecessary, so it throws when the run failed or was
 * cancelled instead of returning the collection.
 */
using System;
using System.ComponentModel;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public class TrackLogFilteringCompletedEventArgs : AsyncCompletedEventArgs
    {
        private ITrackLogCollection _trackLog;

        public TrackLogFilteringCompletedEventArgs(ITrackLogCollection trackLog, Exception error, bool cancelled, Object userState)
            : base(error, cancelled, userState)
        {
            this._trackLog = trackLog;
        }

        public ITrackLogCollection TrackLog
        {
            get
            {
                RaiseExceptionIfNecessary();
                return this._trackLog;
            }
        }

    }
}
