/*
 * Builds the request that sets the device clock, writing the stored time with the invariant
 * culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages {
    class SetTimeRequestMessage : IRequestMessage {
        private DateTime _dateTime;

        public SetTimeRequestMessage(DateTime dateTime){
            _dateTime = dateTime;
        }

        public string Request {
            get {
                // HH keeps hours in the range 00 to 23, and the DateTime is formatted without any
                // time zone conversion.
                string time = _dateTime.ToString("yyyy.MM.dd HH:mm:ss", CultureInfo.InvariantCulture);
                return String.Format(CultureInfo.InvariantCulture, "{0}TIME{1}{2}{3}", Constants.RequestStart, Constants.CommandSeperator, time, Constants.LineEndingChar);
            }
        }
    }
}
