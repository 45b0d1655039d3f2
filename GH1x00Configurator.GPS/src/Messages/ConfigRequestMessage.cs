/*
 * Builds the text command that asks the device for one numbered configuration profile.
 */
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
   public class ConfigRequestMessage : IRequestMessage
    {
       int _number;
        public ConfigRequestMessage(int number)
        {
            _number = number;
        }
        #region IRequestMessage Members
        
        public  string Request
        {
            // For number 3 this yields "#GET:CFG3\r", and the invariant culture keeps the number
            // free of locale formatting.
            get { return string.Format(CultureInfo.InvariantCulture, "{0}GET{1}CFG{2}{3}", "#", ":", _number, "\r"); }
        }

        #endregion
    }
}
