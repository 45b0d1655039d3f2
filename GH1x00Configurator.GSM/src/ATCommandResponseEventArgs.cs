using System;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// AT command response event data type
    /// </summary>
    public class ATCommandResponseEventArgs : EventArgs
    {
        private CommandResponse commandResponse;

        public ATCommandResponseEventArgs(CommandResponse commandResponse)
        {
            this.commandResponse = commandResponse;
        }

        public CommandResponse CommandResponse
        {
            get { return commandResponse; }
        }
    }
}
