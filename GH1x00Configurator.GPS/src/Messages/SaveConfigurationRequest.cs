/*
 * Builds "#SAVE:CFG" followed by the given number and a carriage return, e.g. 3 gives
 * "#SAVE:CFG3\r", using invariant culture.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    public class SaveConfigurationRequest : IRequestMessage
    {
        private int _num;
        public SaveConfigurationRequest(int num)
        {
            _num = num;
        }
        public string Request { get { return String.Format(CultureInfo.InvariantCulture, "{0}SAVE:CFG{1}{2}", "#", _num, "\r"); } }
    }
}
