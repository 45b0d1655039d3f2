using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// New message indication settings of the modem (+CNMI): the current mode, mt, bm and ds
    /// values and the values the modem supports for each.
    /// </summary>
    public class MessageIndication
    {
        private static Regex regexCurrent = new Regex(@"\+CNMI:\ ?(?<mode>\d+),\ ?(?<mt>\d+),\ ?(?<bm>\d+),\ ?(?<ds>\d+)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);
        private static Regex regexSupported = new Regex(@"\+CNMI:\ ?\((?<mode>[^\)]*)\),\ ?\((?<mt>[^\)]*)\),\ ?\((?<bm>[^\)]*)\),\ ?\((?<ds>[^\)]*)\)", RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

        private int mode = -1;
        private int mt = -1;
        private int bm = -1;
        private int ds = -1;
        private List<int> supMode = new List<int>();
        private List<int> supMt = new List<int>();
        private List<int> supBm = new List<int>();
        private List<int> supDs = new List<int>();

        public int Mode
        {
            get { return mode; }
        }

        public int Mt
        {
            get { return mt; }
        }

        public int Bm
        {
            get { return bm; }
        }

        public int Ds
        {
            get { return ds; }
        }

        public List<int> SupMode
        {
            get { return supMode; }
        }

        public List<int> SupMt
        {
            get { return supMt; }
        }

        public List<int> SupBm
        {
            get { return supBm; }
        }

        public List<int> SupDs
        {
            get { return supDs; }
        }

        /// <summary>
        /// Reads the current values from a +CNMI? answer line such as "+CNMI: 2,1,0,0,0". Other
        /// lines (OK) leave the values as they are.
        /// </summary>
        public void ParseCurrent(string line)
        {
            Match m = regexCurrent.Match(line);
            if (m.Success)
            {
                mode = int.Parse(m.Groups["mode"].Value, CultureInfo.InvariantCulture);
                mt = int.Parse(m.Groups["mt"].Value, CultureInfo.InvariantCulture);
                bm = int.Parse(m.Groups["bm"].Value, CultureInfo.InvariantCulture);
                ds = int.Parse(m.Groups["ds"].Value, CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Reads the supported values from a +CNMI=? answer line such as
        /// "+CNMI: (0-3),(0-3),(0,2),(0-2),(0,1)". Other lines leave the lists as they are.
        /// </summary>
        public void ParseSupported(string line)
        {
            Match m = regexSupported.Match(line);
            if (m.Success)
            {
                supMode = parseValues(m.Groups["mode"].Value);
                supMt = parseValues(m.Groups["mt"].Value);
                supBm = parseValues(m.Groups["bm"].Value);
                supDs = parseValues(m.Groups["ds"].Value);
            }
        }

        /// <summary>
        /// A group may mix single values and ranges, as "0,2-3"; each part goes to
        /// Parser.ParseIntList on its own.
        /// </summary>
        private static List<int> parseValues(string group)
        {
            List<int> values = new List<int>();
            foreach (string part in group.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                values.AddRange(Parser.ParseIntList(part.Trim()));
            }
            return values;
        }
    }
}
