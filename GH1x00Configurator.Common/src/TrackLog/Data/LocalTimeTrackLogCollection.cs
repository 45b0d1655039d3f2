/*
 * Converts a track log collection to local time by adding the hour offset from CommonConfig. The
 * copy constructor shifts Created when the source collection's kind is not Local. ConvertTime
 * shifts only entries marked Utc before handing them to the base conversion.
 */
using System;
using GH1x00Configurator.Common.Config;

namespace GH1x00Configurator.Common.TrackLog.Data
{
    public class LocalTimeTrackLogCollection : TrackLogCollection
    {
        public LocalTimeTrackLogCollection(ITrackLogCollection logs)
            : base(logs)
        {
            if (logs.DateTimeKind != DateTimeKind.Local)
            {
                this.Created = this.Created.AddHours(CommonConfig.Instance.TimeOffset);
                // SpecifyKind only relabels the value; the offset was already added on the line
                // above.
                this.Created = DateTime.SpecifyKind(this.Created, DateTimeKind.Local);
            }
        }

        public LocalTimeTrackLogCollection(string deviceId, DateTime created)
            : base(deviceId, created)
        {
        }

        public LocalTimeTrackLogCollection()
            : base()
        {
        }

        public override DateTimeKind DateTimeKind
        {
            get { return DateTimeKind.Local; }
        }

        protected override LogEntry ConvertTime(LogEntry entry)
        {
            if (entry.TimeKind == DateTimeKind.Utc)
            {
                // With an offset of 2, an entry at 10:00 UTC becomes 12:00; entries already Local
                // or Unspecified pass through unchanged.
                entry.Date = entry.Date.AddHours(CommonConfig.Instance.TimeOffset);
            }

            return base.ConvertTime(entry);
        }
    }
}
