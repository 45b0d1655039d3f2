/*
 * Exposes the fields of a geofence configuration message as typed properties, converting between
 * user-facing units and stored values. A name-to-index table gives each property a field position,
 * and every accessor reads or writes through the base class's GetPropertyValue and
 * SetPropertyValue by name. Setters clamp or rescale their input and store only when the result
 * differs from the current value, then raise a change notification. Radius and fence thickness are
 * stored in units of ten metres, and weekdays as a seven-bit mask.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Globalization;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.Common.Mapping;

namespace GH1x00Configurator.Common.MessageMapping
{
    /// <summary>
    /// Contains business logic that is specific to Geo configuration message (e.g. property 
    /// value convertion, validation etc.).
    /// </summary>
    public sealed class GeoMessageView : NumberedConfigMessageView
    {
        /// <summary>
        /// Limits used by the setters to clamp input. Radius and thickness limits are in metres and
        /// are divided by GEO_UNIT_SCALE before comparing with stored values.
        /// </summary>
        public const double MIN_LONGITUDE = -180;
        public const double MAX_LONGITUDE = 180;
        public const double MIN_LATITUDE = -90;
        public const double MAX_LATITUDE = 90;
        public const double MIN_RADIUS = 10;
        public const double MAX_RADIUS = 655350;
        public const double MIN_FENCE_THICKNESS = 10;
        public const double MAX_FENCE_THICKNESS = 99990;

        /// <summary>
        /// Metres per stored unit for radius and thickness, so a stored 5 means 50 m.
        /// </summary>
        private const int GEO_UNIT_SCALE = 10;

        public GeoMessageView(ConfigMessage geoConfigMessage)
            : base(geoConfigMessage)
        {
        }

        protected override bool CheckConfigMessageType(ConfigMessageType type)
        {
            // Only GeoFence messages are accepted by this view.
            return type == ConfigMessageType.GeoFence;
        }

        protected override void FillPropertyIndexMapping(IDictionary<string, int> mapping)
        {
            // Each property name maps to its field position in the message, 0 through 8; the names
            // must match the strings the accessors pass.
            mapping.Add("Enabled", 0);
            mapping.Add("ZoneName", 1);
            mapping.Add("CentreLatitude", 2);
            mapping.Add("CentreLongitude", 3);
            mapping.Add("Radius", 4);
            mapping.Add("FenceThickness", 5);
            mapping.Add("WeekDays", 6);
            mapping.Add("StartTime", 7);
            mapping.Add("EndTime", 8);
        }

        public bool Enabled
        {
            get
            {
                return Convert.ToBoolean(GetPropertyValue("Enabled", typeof(bool)));
            }
            set
            {
                // Writing and notifying happen only on an actual change, so setting the same value
                // raises no event.
                if (value != Enabled)
                {
                    SetPropertyValue("Enabled", value);
                    OnPropertyChanged("Enabled");
                }
            }
        }

        public string ZoneName
        {
            get
            {
                // The stored value is returned through ToString, whatever type it has.
                return GetPropertyValue("ZoneName").ToString();
            }
            set
            {
                if (value != ZoneName)
                {
                    SetPropertyValue("ZoneName", value);
                    OnPropertyChanged("ZoneName");
                }
            }
        }

        public double CentreLatitude
        {
            get
            {
                return (double)GetPropertyValue("CentreLatitude", typeof(double));
            }
            set
            {
                // Out-of-range input is clamped rather than rejected, e.g. 95 becomes 90.
                if (value < MIN_LATITUDE)
                    value = MIN_LATITUDE;
                if (value > MAX_LATITUDE)
                    value = MAX_LATITUDE;

                // Rounding happens before the comparison, so 51.12345678 is stored as 51.123457
                // and re-setting it raises no event.
                value = Math.Round(value, 6);
                if (value != CentreLatitude)
                {
                    SetPropertyValue("CentreLatitude", value);
                    OnPropertyChanged("CentreLatitude");
                }
            }
        }

        public double CentreLongitude
        {
            get
            {
                return (double)GetPropertyValue("CentreLongitude", typeof(double));
            }
            set
            {
                if (value < MIN_LONGITUDE)
                    value = MIN_LONGITUDE;
                if (value > MAX_LONGITUDE)
                    value = MAX_LONGITUDE;

                // The comparison uses the clamped but unformatted value; the value is then stored
                // as an invariant-culture string with six decimals, e.g. -0.5 becomes "-0.500000".
                if (value != CentreLongitude)
                {
                    SetPropertyValue("CentreLongitude",
                        value.ToString("0.000000", CultureInfo.InvariantCulture.NumberFormat));
                    OnPropertyChanged("CentreLongitude");
                }
            }
        }

        /// <summary>
        /// Gets and sets radius property value in metres.
        /// </summary>
        public double Radius
        {
            get
            {
                // Converts stored units to metres, e.g. stored 123 reads as 1230.
                return (double)GetPropertyValue("Radius", typeof(double)) * GEO_UNIT_SCALE;
            }
            set
            {
                // Metres to stored units, truncated: 1234.5 m gives 123.45, then 123. The limits
                // become 1 and 65535 stored units, so 5 m is raised to 1 (10 m).
                value = value / GEO_UNIT_SCALE; 
                value = Math.Truncate(value);
                if (value < MIN_RADIUS / GEO_UNIT_SCALE)
                    value = MIN_RADIUS / GEO_UNIT_SCALE;
                if (value > MAX_RADIUS / GEO_UNIT_SCALE)
                    value = MAX_RADIUS / GEO_UNIT_SCALE;

                // Compares in metres against the getter, so 1234.5 m and 1230 m count as the same
                // value.
                if (value * GEO_UNIT_SCALE != Radius)
                {
                    // Stored as an int; clamping keeps it within 1..65535.
                    SetPropertyValue("Radius", (int)value);
                    OnPropertyChanged("Radius");
                }
            }
        }

        /// <summary>
        /// Gets and sets thickness property in metres.
        /// </summary>
        public double FenceThickness
        {
            get
            {
                return (double)GetPropertyValue("FenceThickness", typeof(double)) * GEO_UNIT_SCALE;
            }
            set
            {
                // Same conversion as Radius: 257 m becomes 25 stored units (250 m), clamped to
                // 1..9999.
                value = value / GEO_UNIT_SCALE;
                value = Math.Truncate(value);
                if (value < MIN_FENCE_THICKNESS / GEO_UNIT_SCALE)
                    value = MIN_FENCE_THICKNESS / GEO_UNIT_SCALE;
                if (value > MAX_FENCE_THICKNESS / GEO_UNIT_SCALE)
                    value = MAX_FENCE_THICKNESS / GEO_UNIT_SCALE;

                if (value * GEO_UNIT_SCALE != FenceThickness)
                {
                    // Unlike Radius, the truncated value is passed as a double.
                    SetPropertyValue("FenceThickness", value);
                    OnPropertyChanged("FenceThickness");
                }
            }
        }

        public WeekDay WeekDays
        {
            get
            {
                // Bit 0x01 is Monday through bit 0x40 for Sunday; bit 0x80 is ignored.
                byte v = Convert.ToByte(GetPropertyValue("WeekDays"));
                WeekDay wd = WeekDay.Empty;
                
                if ((v & 0x01) == 0x01)
                    wd |= WeekDay.Monday;
                if ((v & 0x02) == 0x02)
                    wd |= WeekDay.Tuesday;
                if ((v & 0x04) == 0x04)
                    wd |= WeekDay.Wednesday;
                if ((v & 0x08) == 0x08)
                    wd |= WeekDay.Thursday;
                if ((v & 0x10) == 0x10)
                    wd |= WeekDay.Friday;
                if ((v & 0x20) == 0x20)
                    wd |= WeekDay.Saturday;
                if ((v & 0x40) == 0x40)
                    wd |= WeekDay.Sunday;                

                return wd;
            }
            set
            {
                // The first check compares enum values; the second compares the rebuilt byte with
                // the stored byte, so a change only in dropped bits writes nothing.
                if (value != WeekDays)
                {
                    byte v = 0;
                                       
                    // Copies only the low seven bits of the enum's byte value, e.g. 0x83 becomes
                    // 0x03.
                    if (((byte)value & 0x01) == 0x01) v |= 0x01;
                    if (((byte)value & 0x02) == 0x02) v |= 0x02;
                    if (((byte)value & 0x04) == 0x04) v |= 0x04;
                    if (((byte)value & 0x08) == 0x08) v |= 0x08;
                    if (((byte)value & 0x10) == 0x10) v |= 0x10;
                    if (((byte)value & 0x20) == 0x20) v |= 0x20;
                    if (((byte)value & 0x40) == 0x40) v |= 0x40;

                    if (v != Convert.ToByte(GetPropertyValue("WeekDays")))
                    {
                        SetPropertyValue("WeekDays", v);
                        OnPropertyChanged("WeekDays");
                    }

                }
            }
        }

        public int StartTime
        {
            get
            {
                // Read as a plain integer with no unit conversion or range check.
                return Convert.ToInt32(GetPropertyValue("StartTime"));
            }
            set
            {
                // Any integer is accepted; no check against EndTime is made here.
                if (value != StartTime)
                {
                    SetPropertyValue("StartTime", value);
                    OnPropertyChanged("StartTime");
                }
            }
        }

        public int EndTime
        {
            get
            {
                return Convert.ToInt32(GetPropertyValue("EndTime"));
            }
            set
            {
                // Like StartTime, stored unchanged and without validation.
                if (value != EndTime)
                {
                    SetPropertyValue("EndTime", value);
                    OnPropertyChanged("EndTime");
                }
            }
        }
    }
}
