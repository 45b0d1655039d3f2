/*
 * Describes the SMS parameters the device accepts and how each one's message text is built from a
 * user-editable format. SmsParametersManager fills one static list on first access, creating each
 * entry from an id and a per-value length. Each SmsParameter loads its default format, placeholder
 * and current format from CommonConfig.Instance.SmsParameterSettings by id, and writes format
 * changes back there. A regex that tells escaped placeholders from unescaped ones drives the
 * internal format, the value count and the length estimate.
 */
using System;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Collections.Generic;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.GSM;

namespace GH1x00Configurator.Common.GUI
{
    public class SmsParametersManager
    {
        /// <summary>
        /// Shared by every manager instance; it is filled on the first read of SmsParameters and
        /// returned as is afterwards.
        /// </summary>
        static readonly  List<SmsParameter> smsParameters = new List<SmsParameter>();

        public SmsParametersManager()
        {
        }

        public static List<SmsParameter> SmsParameters
        {
            get
            {
                // The list is filled only while it is empty. List order follows the Add calls, not
                // the id: 24, 27, 30 to 34 and 41 are absent, and 72 comes before 42.
                if (smsParameters.Count == 0)
                {
                    smsParameters.Add(new SmsParameter(1, 15));//APN1
                    smsParameters.Add(new SmsParameter(2, 13)); //APN1 username 
                    smsParameters.Add(new SmsParameter(3, 15)); //APN1 password
                    smsParameters.Add(new SmsParameter(4, 19)); //Server IP1
                    smsParameters.Add(new SmsParameter(5, 20)); //Server IP2
                    smsParameters.Add(new SmsParameter(6, 20)); //Server IP3 for UDP test
                    smsParameters.Add(new SmsParameter(7, 5)); //Server Port1
                    smsParameters.Add(new SmsParameter(8, 1)); //Protocol
                    smsParameters.Add(new SmsParameter(9, 3)); //GPS triggered wakeup
                    smsParameters.Add(new SmsParameter(10, 5)); //GPS triggered post-GPSOS time on
                    smsParameters.Add(new SmsParameter(11, 4)); //Min. period trigerred wakeup
                    smsParameters.Add(new SmsParameter(12, 4)); //min period trigerred sleep
                    smsParameters.Add(new SmsParameter(13, 2)); //delta angle
                    smsParameters.Add(new SmsParameter(14, 10)); //SMS password
                    smsParameters.Add(new SmsParameter(15, 10)); //GPRS server password
                    smsParameters.Add(new SmsParameter(16, 4)); //Min. saving min period
                    smsParameters.Add(new SmsParameter(17, 3)); //Time zone
                    smsParameters.Add(new SmsParameter(18, 3)); //Min. sat. in view for valid fix
                    smsParameters.Add(new SmsParameter(19, 2)); //Min time elapsed DOP update
                    smsParameters.Add(new SmsParameter(20, 3)); //Min travel distance for DOP updating
                    smsParameters.Add(new SmsParameter(21, 3)); //Min timeout
                    smsParameters.Add(new SmsParameter(22, 3)); //Max timeout
                    smsParameters.Add(new SmsParameter(23, 7)); //coordinates
                    smsParameters.Add(new SmsParameter(25, 2)); //GPRS server reply timeout
                    // A value length of 0 makes ValueMaxLength zero for this id, whatever the
                    // placeholder count.
                    smsParameters.Add(new SmsParameter(26, 0)); //Fuel block DIG input number
                    smsParameters.Add(new SmsParameter(28, 1)); //Flash GPS before GSM
                    smsParameters.Add(new SmsParameter(29, 2)); //Watchdog timer
                    smsParameters.Add(new SmsParameter(35, 1)); //SMS Source check period
                    smsParameters.Add(new SmsParameter(36, 1)); //Real time coords
                    smsParameters.Add(new SmsParameter(37, 1)); //GPS staleness
                    smsParameters.Add(new SmsParameter(38, 1)); //GPS update check period
                    smsParameters.Add(new SmsParameter(39, 2)); //Cell ID in HDOP
                    smsParameters.Add(new SmsParameter(40, 11)); //DIG3 and DIG4 Settings
                    smsParameters.Add(new SmsParameter(72, 3)); //GSM freq. band
                    smsParameters.Add(new SmsParameter(42, 20)); //Server IP4 for TCP
                    smsParameters.Add(new SmsParameter(43, 20)); //Server IP5 for TCP
                    return smsParameters;
                }
                else
                {
                    return smsParameters;
                }
            }
        }
    }
    /// <summary>
    /// Represents SMS parameter.
    /// </summary>
    public class SmsParameter
    {
        public const string INTERNAL_VALUE_PLACEHOLDER = "%s";
        /// <summary>
        /// The first alternative matches a placeholder with no backslash before it; the second
        /// matches a backslash-escaped one. With "#" the pattern is (?&lt;!\\)#|(\\#), so "\#"
        /// matches with length 2.
        /// </summary>
        private const string INTERNAL_FORMAT_PATTERN = @"(?<!\\){0}|(\\{0})";

        readonly string _defaultFormat;
        readonly int _valueLen = 0;
        int _id;
        string _format;
        string _valuePlaceholder = "#";

        SmsParameter(int id, string defaultFormat, int valueLen, string valuePlaceholder, string format)
        {
            _id = id;
            // The default gets the placeholder appended, e.g. "X=" with "#" gives "X=#", and Reset
            // restores that value.
            _defaultFormat = defaultFormat + valuePlaceholder;
            _valuePlaceholder = valuePlaceholder;
            _valueLen = valueLen;
            // Assigned through the property so '%' is replaced. Since _format starts null, this
            // first assignment always writes back to the config.
            Format = format;
        }
        /// <summary>
        /// Reads the default format, the placeholder and the current format from the config entry
        /// with the same id.
        /// </summary>
        public SmsParameter(int id, int valueLen)
            :this(id, CommonConfig.Instance.SmsParameterSettings[id].DefaultFormat, valueLen,
                  CommonConfig.Instance.SmsParameterSettings[id].ValuePlaceholder,
                  CommonConfig.Instance.SmsParameterSettings[id].Format)
        { }

        public int Id
        {
            get { return _id; }
        }
        public string Format
        {
            get { return _format; }
            set
            {
                // Turning '%' into '_' keeps user text in Format from producing the %s token that
                // InternalFormat uses for values.
                value = value.Replace('%', '_');
                // The config entry is written only when the format really changes.
                if (_format != value)
                {
                    _format = value;       
                    CommonConfig.Instance.SmsParameterSettings[_id].Format = value;
                }
           }
        }
        public string ValuePlaceholder
        {
            get { return _valuePlaceholder; }
        }
        public string InternalFormat
        {
            get
            {
                // An unescaped placeholder matches with exactly the placeholder's length and
                // becomes %s. An escaped one is longer and becomes the bare placeholder. With "#",
                // "a#\#" becomes "a%s#".
                return _ParameterRegex.Replace(Format, delegate(Match match)
                {
                    return match.Length == ValuePlaceholder.Length ?
                           INTERNAL_VALUE_PLACEHOLDER : ValuePlaceholder;
                });
            }
        }
        public int IdCount
        {
            get
            {
                int count = 0;
                MatchCollection matchCollection = _ParameterRegex.Matches(Format);
                for (int i = 0; i < matchCollection.Count; i++)
                {
                    // Counts only unescaped placeholders, by the same length test; "#,#,\#" gives
                    // 2.
                    if (matchCollection[i].Value.Length == ValuePlaceholder.Length)
                        count++;
                }
                return count;
            }
        }
        public virtual int AvgLength
        {
            get
            {
                int len = 0;
                // Removes the %s tokens and takes the length Converter.SeptetsFromString reports
                // for the remaining literal text, then adds the room reserved for values.
                string temp = InternalFormat.Replace(INTERNAL_VALUE_PLACEHOLDER, string.Empty);
                Converter.SeptetsFromString(temp, out len);
                return len + ValueMaxLength;
            }
        }
        public int ValueMaxLength
        {
            get
            {
                // E.g. two unescaped placeholders with a value length of 15 give 30.
                return IdCount * _valueLen;
            }
        }
        public void Reset()
        {
            Format = _defaultFormat;
        }
        public override bool Equals(object obj)
        {
            SmsParameter param = obj as SmsParameter;
            // Equality depends only on Id, matching GetHashCode, so two entries with the same id
            // compare equal even if their formats differ.
            return param != null && Id == param.Id;
        }
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}: {1}", Id, Format);
        }
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        /// <summary>
        /// A new Regex is built on every use from the current placeholder, which is inserted into
        /// the pattern as given.
        /// </summary>
        Regex _ParameterRegex
        {
            get
            {
                string pattern = string.Format(CultureInfo.InvariantCulture,
                                               INTERNAL_FORMAT_PATTERN, ValuePlaceholder);
                return new Regex(pattern, RegexOptions.CultureInvariant);
            }
        }
    }
}
