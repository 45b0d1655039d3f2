/*
 * Builds the configuration mode switch from the flag given to the constructor: true gives
 * "#CONFIG_MODE\r" to enter the mode, false gives "#CONFIG_EXIT\r" to leave it. The choice is made
 * each time Request is read.
 */
using System;
using System.Globalization;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    internal class SetConfigureModeRequest : IRequestMessage
    {
        bool position = false;
        public SetConfigureModeRequest(bool on)
        {
            position = on;
        }
        public string Request
        {
            get {
                
                if(position)
                    return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", "#", "CONFIG_MODE", "\r");
                else
                    return String.Format(CultureInfo.InvariantCulture, "{0}{1}{2}", "#", "CONFIG_EXIT", "\r"); 
            }
        }
    }
}
