/*
 * Builds "#GH+SETPSW=" followed by the given password and a carriage return; the password is
 * inserted unchanged.
 */
using System;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    class ChGhPswRequest : IRequestMessage
    {
        string _psw;
        public ChGhPswRequest(string psw)
        {
            _psw = psw;
        }
        public string Request
        {
            get { return String.Format("{0}GH+SETPSW={1}{2}", "#", _psw, "\r"); }
        }
    }
}
