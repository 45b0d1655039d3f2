/*
 * Holds summary data for one track log. The device id, creation time, covered date range and
 * location count are fixed at construction and are read-only afterwards. Source and Owner can be
 * set later by whoever loads or holds the log. The shorter constructor leaves Locations at 0, and
 * Source starts as Unknown.
 */
using System;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public class TrackLogHeader
    {
        private string _deviceId;
        private DateTime _created;
        private DateTime _dateFrom;
        private DateTime _dateTo;
        /// <summary>
        /// TrackLog2KMLWriter divides its running entry count by this value to get a progress
        /// percentage.
        /// </summary>
        private int _locations = 0;
        private TrackLogSource _source = TrackLogSource.Unknown;
        private Object _owner;

        public TrackLogHeader(string deviceId, DateTime created, 
            DateTime dateFrom, DateTime dateTo)
        {
            this._deviceId = deviceId;
            this._created = created;
            this._dateFrom = dateFrom;
            this._dateTo = dateTo;
        }

        /// <summary>
        /// Chains to the four-argument constructor, then records the location count.
        /// </summary>
        public TrackLogHeader(string deviceId, DateTime created, 
            DateTime dateFrom, DateTime dateTo, int locations)
            : this(deviceId, created, dateFrom, dateTo)
        {
            this._locations = locations;
        }

        public string DeviceId
        {
            get { return _deviceId; }
        }

        public DateTime Created
        {
            get { return _created; }
        }

        public DateTime DateFrom
        {
            get { return _dateFrom; }
        }

        public DateTime DateTo
        {
            get { return _dateTo; }
        }

        public int Locations
        {
            get { return _locations; }
        }

        public TrackLogSource Source
        {
            get { return this._source; }
            set { this._source = value; }
        }

        public Object Owner
        {
            get { return this._owner; }
            set { this._owner = value; }
        }
    }
}
