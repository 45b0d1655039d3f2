using System;
using System.Collections.Generic;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.TrackLog
{
    /// <summary>
    /// GPS part of a track log record: "mask,lat,lon,alt,angle,speed,sat,cellId,signal,opCode";
    /// fields left out at the end read as null.
    /// </summary>
    public class GpsElement : ILogElement
    {
        private static readonly string[] FieldNames =
            { "LATITUDE", "LONGITUDE", "ALTITUDE", "ANGLE", "SPEED", "SATELLITES", "CELLID", "SIGNALQUALITY", "OPCODE" };

        private readonly Dictionary<string, object> _fields = new Dictionary<string, object>();
        private readonly bool _isValid = true;

        public GpsElement(string input)
        {
            // The first field is the mask the record header ends with.
            string[] values = input.Split(',');
            for (int i = 1; i < values.Length && i <= FieldNames.Length; i++)
            {
                string name = FieldNames[i - 1];
                string value = values[i].Trim();
                if (name == "CELLID" || name == "OPCODE")
                {
                    _fields[name] = value;
                    continue;
                }

                if (i <= 2)
                {
                    double coordinate;
                    if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out coordinate))
                        _fields[name] = coordinate;
                    continue;
                }

                int number;
                if (int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
                    _fields[name] = number;
                else
                    _isValid = false;
            }

            // A record needs a position inside the ranges of latitude and longitude.
            _isValid &= this["LATITUDE"] != null && this["LONGITUDE"] != null
                        && Math.Abs((double)this["LATITUDE"]) <= 90 && Math.Abs((double)this["LONGITUDE"]) <= 180;
        }

        public object this[string name]
        {
            get
            {
                object value;
                return _fields.TryGetValue(name, out value) ? value : null;
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
        }
    }
}
