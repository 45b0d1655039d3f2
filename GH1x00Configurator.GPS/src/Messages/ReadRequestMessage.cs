/*
 * Builds "#READ:CFG" followed by the configuration number and a carriage return, e.g. 1 gives
 * "#READ:CFG1\r"; the number is written with invariant culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class ReadRequestMessage : IRequestMessage
    {
        private int _configNum;

        public ReadRequestMessage(int configNum)
        {
            _configNum = configNum;
        }

        public string Request
        {
            get { return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}{3}{4}", "#", "READ", ":CFG", _configNum, "\r"); }
        }
    }
}
