using System.Collections.Generic;
using System.Text;

namespace GH1x00Configurator.GSM
{
    /// <summary>
    /// An AT command echo (or an unsolicited result code) with the response lines the modem sent
    /// for it. Each response line keeps its "\r\n" framing, so OK is "\r\nOK\r\n".
    /// </summary>
    public class CommandResponse
    {
        private string command;
        private List<string> response;

        public CommandResponse(string command, List<string> response)
        {
            this.command = command;
            this.response = response;
        }

        /// <summary>
        /// Echoed command, for example "AT+CPMS?\r", or the unsolicited line, or empty.
        /// </summary>
        public string Command
        {
            get { return command; }
        }

        /// <summary>
        /// Response lines in the order received.
        /// </summary>
        public List<string> Response
        {
            get { return response; }
        }

        /// <summary>
        /// The command and its response lines on one line, with control characters made visible,
        /// for the log.
        /// </summary>
        public string GetFormatedString()
        {
            StringBuilder sb = new StringBuilder(command);
            foreach (string line in response)
            {
                sb.Append(line);
            }
            return sb.ToString().ReplaceWithVisibleChars();
        }
    }
}
