using System;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    /// <summary>
    /// Represents time response message
    /// </summary>
    public class TimeResponseMessage : IResponseMessage {
        DateTime _dateTime;

        /// <summary>
        /// Initializes a new instance of the <see cref="T:TimeResponseMessage"/> class.
        /// </summary>
        /// <param name="year">The year.</param>
        /// <param name="month">The month.</param>
        /// <param name="day">The day.</param>
        /// <param name="hour">The hour.</param>
        /// <param name="min">The min.</param>
        /// <param name="sec">The sec.</param>
        public TimeResponseMessage(int year, int month, int day, int hour, int min, int sec) {
            // Seconds precision only; DateTime throws ArgumentOutOfRangeException if the device
            // reports an impossible date such as month 0.
            _dateTime = new DateTime(year, month, day, hour, min, sec);
        }
        /// <summary>
        /// Gets the GH1000 date and time.
        /// </summary>
        /// <value>The date and time.</value>
        public DateTime DateAndTime {
            // The value has DateTimeKind.Unspecified, so no time zone is implied.
            get { return _dateTime; }
        }
    }
}
