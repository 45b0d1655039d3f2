/*
 * Converts configuration text in hours:minutes form to a TimeSpan and back, for settings that
 * store durations.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;

namespace GH1x00Configurator.Common
{
    public class TimeSpanHoursMinutesConverter : ConfigurationConverterBase
    {
        public override object ConvertFrom(ITypeDescriptorContext ctx, CultureInfo ci, object data)
        {
            var dataString = data as String;

            if (null == dataString)
            {
                return null;
            }

            // Empty pieces are dropped, so '2:30' gives 2 hours 30 minutes and '5' or '5:' gives 5
            // hours. A third piece, as in '1:2:3', is ignored, and text that leaves no pieces,
            // such as '' or ':', falls through to TimeSpan.Parse.
            var timeParts = dataString.Split(new char[] { ':' }, StringSplitOptions.RemoveEmptyEntries);
            if (1 < timeParts.Length)
            {
                var hours = long.Parse(timeParts[0], CultureInfo.InvariantCulture);
                var minutes = long.Parse(timeParts[1], CultureInfo.InvariantCulture);

                return TimeSpan.FromHours(hours) + TimeSpan.FromMinutes(minutes);
            }
            else if (1 == timeParts.Length)
            {
                var hours = long.Parse(timeParts[0], CultureInfo.InvariantCulture);
                return TimeSpan.FromHours(hours);
            }
            else
            {
                return TimeSpan.Parse(dataString);
            }
        }

        public override object ConvertTo(ITypeDescriptorContext ctx, CultureInfo ci, object value, Type type)
        {
            // Hours are the truncated total hours, so days fold into them: 1 day 2 hours 30
            // minutes gives '26:30'. Seconds are dropped.
            TimeSpan timeSpan = (TimeSpan)value;
            int minutes = timeSpan.Minutes;
            long hours = (long)timeSpan.TotalHours;

            return string.Format(ci, "{0:00}:{1:00}", hours, minutes);
        }
    }
}
