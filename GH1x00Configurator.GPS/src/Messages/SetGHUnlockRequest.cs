/*
 * Builds "#GH+UNLOCK=" followed by the given code and a carriage return; the code is inserted
 * unchanged.
 */
using System;

namespace GH1x00Configurator.GPS.Protocol.Messages
{
    class SetGHUnlockRequest : IRequestMessage
    {
        string _unlock;
        public SetGHUnlockRequest(string unlock)
        {
            _unlock = unlock;
        }
        public string Request
        {
            get { return String.Format("{0}GH+UNLOCK={1}{2}", "#", _unlock, "\r"); }
        }
    }
}
