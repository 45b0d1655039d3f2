/*
 * Converts a track log collection to UTC by subtracting the hour offset from CommonConfig. The
 * copy constructor shifts Created back when the source collection's kind is not Utc. ConvertTime
 * shifts only entries marked Local before the base conversion runs.
 */
using System;
using GH1x00Configurator.Common.Config;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public class UTCTimeTrackLogCollection : TrackLogCollection
    {
        public UTCTimeTrackLogCollection(ITrackLogCollection logs)
            : base(logs)
        {
            if (logs.DateTimeKind != DateTimeKind.Utc)
            {
                DateTime created = this.Created.AddHours(-CommonConfig.Instance.TimeOffset);
                // The kind is set after the subtraction, so the stored value reads as UTC.
                this.Created = DateTime.SpecifyKind(created, DateTimeKind.Utc);
            }
        }

        public UTCTimeTrackLogCollection(string deviceId, DateTime created)
            : base(deviceId, created)
        {
        }

        public UTCTimeTrackLogCollection()
            : base()
        {
        }

        public override DateTimeKind DateTimeKind
        {
            get { return DateTimeKind.Utc; }
        }

        protected override LogEntry ConvertTime(LogEntry entry)
        {
            if (entry.TimeKind == DateTimeKind.Local)
            {
                // With an offset of 2, an entry at 14:00 local becomes 12:00 UTC; Utc and
                // Unspecified entries are left as they are.
                entry.Date = entry.Date.AddHours(-CommonConfig.Instance.TimeOffset);
            }

            return base.ConvertTime(entry);
        }
    }
}
