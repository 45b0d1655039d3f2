using System;
using System.Text.RegularExpressions;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class ProtocolVersionResponseMessage : IResponseMessage
    {
        string _fullVersion;
        Version _version = null;
        static readonly Regex _versionRegex = new Regex(@"\d+\.\d+", RegexOptions.Compiled | RegexOptions.CultureInvariant);

        /// <summary>
        /// Keeps the raw reply text; Version stays null when no "digits.digits" run is found.
        /// </summary>
        public ProtocolVersionResponseMessage(string versionStr)
        {
            _fullVersion = versionStr;

            // The pattern takes only the first "major.minor" pair, e.g. "V 2.15 b3" gives "2.15".
            var m = _versionRegex.Match(versionStr);
            if (m.Success)
            {
                var vStrs = m.Value.Split('.');
                // Convert.ToInt32 throws on a part too large for an int.
                var vInts = Array.ConvertAll(vStrs, Convert.ToInt32);
                // With this pattern the match always has two parts, so only case 2 is reached.
                switch (vInts.Length)
                {
                    case 2:
                    case 3:
                    case 4:
                        _version = new Version(m.Value);
                        break;
                    case 5: // fourth dot became part of version string represented as one string
                            // the reason is because we are using standard BCL Version from framework as internal version representation
                            // and standard constructor expects maximum 4 parts of the version.
                        _version = new Version(vInts[0], vInts[1], vInts[2], Convert.ToInt32(vStrs[3] + vStrs[4]));
                        break;
                }
            }
        }

        public Version Version
        {
            get { return _version; }
        }

        public string FullVersion
        {
            get { return _fullVersion; }
        }
    }
}
