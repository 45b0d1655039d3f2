/*
 * Presents a GPS configuration message as typed properties. CheckConfigMessageType reports true
 * only for the GPS type. FillPropertyIndexMapping pairs each property name with an integer slot.
 * Each property reads through GetPropertyValue and writes through SetPropertyValue, using the same
 * name string. Setters raise OnPropertyChanged only when the stored value actually changes, and
 * the two integer properties first clamp their input to the declared constant ranges.
 */
namespace GH1x00Configurator.Common.MessageMapping
{
    using System;
    using System.Collections.Generic;

    using GH1x00Configurator.Common.Messages;

    /// <summary>
    /// This message view can be used to interact with Gps configuration.
    /// </summary>
    public sealed class GpsMessageView : ConfigMessageView
    {
        /// <summary>
        /// Minimum value which can be passed to Timeout property.
        /// </summary>
        public const int MIN_TIMEOUT = 0;

        /// <summary>
        /// Maximum value which can be passed to Timeout property.
        /// </summary>
        public const int MAX_TIMEOUT = 9999;

        /// <summary>
        /// Minimum value which can be passed to TimeFixValid property.
        /// </summary>
        public const int MIN_TIMEFIXVALID = 0;

        /// <summary>
        /// Maximum value which can be passed to TimeFixValid property.
        /// </summary>
        public const int MAX_TIMEFIXVALID = 2592000; // 60*60*24*30

        public GpsMessageView(ConfigMessage configMessage)
            : base(configMessage)
        { 
        }

        protected override bool CheckConfigMessageType(ConfigMessageType type)
        {
            return type == ConfigMessageType.GPS;
        }

        /// <summary>
        /// The names here must match the strings the properties pass to GetPropertyValue and
        /// SetPropertyValue. Slots 3 and 4, Start and Period, are mapped even though this class
        /// exposes no typed property for them. Each name is added once.
        /// </summary>
        protected override void FillPropertyIndexMapping(IDictionary<string, int> mapping)
        {
            // fill mapping details
            mapping.Add("Enabled", 0);
            mapping.Add("EnableAtStart", 1);
            mapping.Add("Timeout", 2);
            mapping.Add("Start", 3);
            mapping.Add("Period", 4);
            mapping.Add("TimeFixValid", 5);
            mapping.Add("EnableGeofencing", 6);
        }

        public bool Enabled
        {
            // The typeof(bool) argument is passed along with the name, and the returned object is
            // unboxed to bool, so the value must come back as a bool.
            get { return (bool)this.GetPropertyValue("Enabled", typeof(bool)); }

            set
            {
                // Comparing against the current value first means that assigning the same value
                // neither writes nor raises a change notification.
                if (value != this.Enabled)
                {
                    this.SetPropertyValue("Enabled", value);
                    this.OnPropertyChanged("Enabled");
                }
            }
        }

        public bool EnableAtStart
        {
            get { return (bool)this.GetPropertyValue("EnableAtStart", typeof(bool)); }

            set
            {
                if (value != this.EnableAtStart)
                {
                    this.SetPropertyValue("EnableAtStart", value);
                    this.OnPropertyChanged("EnableAtStart");
                }
            }
        }

        public int Timeout
        {
            // Convert.ToInt32 converts whatever object is returned, and a null result yields 0.
            get { return Convert.ToInt32(this.GetPropertyValue("Timeout")); }

            set
            {
                // Out-of-range input is clamped rather than rejected: setting -5 stores 0 and
                // setting 12000 stores 9999.
                if (value < MIN_TIMEOUT)
                {
                    value = MIN_TIMEOUT;
                }

                if (value > MAX_TIMEOUT)
                {
                    value = MAX_TIMEOUT;
                }

                // The comparison uses the clamped value, so setting 12000 while Timeout is already
                // 9999 writes nothing and raises no notification.
                if (value != this.Timeout)
                {
                    this.SetPropertyValue("Timeout", value);
                    this.OnPropertyChanged("Timeout");
                }
            }
        }

        public int TimeFixValid
        {
            get { return Convert.ToInt32(this.GetPropertyValue("TimeFixValid")); }
            set
            {
                // This is clamped like Timeout: 3000000 becomes MAX_TIMEFIXVALID, which is
                // 2592000, and any negative value becomes 0.
                if (value < MIN_TIMEFIXVALID)
                {
                    value = MIN_TIMEFIXVALID;
                }

                if (value > MAX_TIMEFIXVALID)
                {
                    value = MAX_TIMEFIXVALID;
                }

                if (value != this.TimeFixValid)
                {
                    this.SetPropertyValue("TimeFixValid", value);
                    this.OnPropertyChanged("TimeFixValid");
                }
            }
        }

        public bool EnableGeofencing
        {
            get { return (bool)this.GetPropertyValue("EnableGeofencing", typeof(bool)); }

            set
            {
                if (value != this.EnableGeofencing)
                {
                    this.SetPropertyValue("EnableGeofencing", value);
                    this.OnPropertyChanged("EnableGeofencing");
                }
            }
        }
    }
}
