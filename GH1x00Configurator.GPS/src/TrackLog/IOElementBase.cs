using System.Collections.Generic;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.TrackLog
{
    /// <summary>
    /// IO part of a track log record: "mask,id:value,id:value,...". Every pair goes to ExData; the
    /// named fields read the ids below.
    /// </summary>
    public class IOElementBase : ILogElement
    {
        private const int BatteryId = 67;
        private const int UsbId = 69;
        private const int PdopId = 181;
        private const int HdopId = 182;
        private const int VdopId = 183;
        private const int LiveId = 199;

        private readonly Dictionary<int, object> _exData = new Dictionary<int, object>();
        private readonly Dictionary<int, string> _values = new Dictionary<int, string>();
        private readonly bool _isValid = true;

        public IOElementBase(string input)
        {
            // Example: "7,67:85,69:1" gives ExData {67: 85, 69: 1}, this["BATTERY"] 85u and
            // this["USB"] true.
            string[] pairs = input.Split(',');
            // The first field is the mask the record header ends with.
            for (int i = 1; i < pairs.Length; i++)
            {
                string[] pair = pairs[i].Split(':');
                int id;
                long value;
                // A field without exactly one colon, or with a non-numeric id, marks the record
                // invalid. The remaining pairs are still read.
                if (pair.Length != 2 || !int.TryParse(pair[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id))
                {
                    _isValid = false;
                    continue;
                }

                // A repeated id keeps its last value. A non-numeric value is stored in ExData as
                // the trimmed text.
                _values[id] = pair[1].Trim();
                if (long.TryParse(pair[1], NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    _exData[id] = (int)value;
                else
                    _exData[id] = _values[id];
            }

            // A record holding only the mask, such as "7", has no pairs and is invalid.
            _isValid &= _values.Count > 0;
        }

        public Dictionary<int, object> ExData
        {
            get { return _exData; }
        }

        public object this[string name]
        {
            get
            {
                // Unknown names, and ids absent from the record, give null. The text is parsed on
                // every read and throws if it does not fit the type.
                switch (name)
                {
                    case "BATTERY":
                        return Read(BatteryId, s => (object)uint.Parse(s, CultureInfo.InvariantCulture));
                    case "USB":
                        // Any text other than "0" reads as true.
                        return Read(UsbId, s => (object)(s != "0"));
                    case "HDOP":
                        return Read(HdopId, s => (object)float.Parse(s, CultureInfo.InvariantCulture));
                    case "VDOP":
                        return Read(VdopId, s => (object)float.Parse(s, CultureInfo.InvariantCulture));
                    case "PDOP":
                        return Read(PdopId, s => (object)float.Parse(s, CultureInfo.InvariantCulture));
                    case "LIVE":
                        return Read(LiveId, s => (object)ulong.Parse(s, CultureInfo.InvariantCulture));
                }

                return null;
            }
        }

        public bool IsValid
        {
            get { return _isValid; }
        }

        private object Read(int id, System.Func<string, object> convert)
        {
            string value;
            return _values.TryGetValue(id, out value) ? convert(value) : null;
        }
    }
}
