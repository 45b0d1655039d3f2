/*
 * Builds "#GH+PSW=" with the given password and a carriage return; it differs from the "#GH+PSW?"
 * status query only in "=" and the value.
 */
using System;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    class SetGhPswRequest : IRequestMessage
    {
        string _psw;
        public SetGhPswRequest(string psw)
        {
            _psw = psw;
        }
        public string Request
        {
            get { return String.Format("{0}GH+PSW={1}{2}", "#", _psw, "\r"); }
        }
    }
}
