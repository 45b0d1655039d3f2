using System;
using System.Data;
using GH1x00Configurator.Common.TrackLog.Data;

namespace TracksLogsMenu
{
    /// <summary>
    /// The track read from the log storage; Header and Data are null when the read failed.
    /// </summary>
    public class TrackStorageReadingCompletedEventArgs : EventArgs
    {
        private readonly TrackLogHeader _header;
        private readonly DataSet _data;

        public TrackStorageReadingCompletedEventArgs(TrackLogHeader header, DataSet data)
        {
            _header = header;
            _data = data;
        }

        public TrackLogHeader Header
        {
            get { return _header; }
        }

        public DataSet Data
        {
            get { return _data; }
        }
    }
}
