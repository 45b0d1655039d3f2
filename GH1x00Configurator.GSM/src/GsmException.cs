using System;
using System.Globalization;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// An error the modem reported: the number of a +CMS ERROR or +CME ERROR, or 500 for a plain
    /// ERROR.
    /// </summary>
    public class GsmException : ApplicationException
    {
        private int code;

        public GsmException(int code)
            : base(string.Format(CultureInfo.InvariantCulture, "GSM modem error {0}.", code))
        {
            this.code = code;
        }

        public int Code
        {
            get { return code; }
        }
    }
}
