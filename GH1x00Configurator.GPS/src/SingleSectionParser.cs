using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;
using GH1x00Configurator.GPS.Protocol.Messages;

namespace GH1x00Configurator.GPS.Protocol
{
    /// <summary>
    /// Parses one unnumbered section into an entry holding its parameters in the order sent.
    /// </summary>
    internal abstract class SingleSectionParser : MessageRegex, IMessageParser
    {
        private readonly ConfigMessageType type;
        private readonly string code;
        private readonly Regex messageRegex;

        protected SingleSectionParser(ConfigMessageType type, string code)
        {
            this.type = type;
            this.code = code;
            messageRegex = GetMessageRegex(code, @"(?<params>[^\r\n]*)");
        }

        public IResponseMessage ParseMessage(string input)
        {
            var match = messageRegex.Match(input);
            if (!match.Success) return null;

            // Escaped separators stay inside their parameter.
            string[] confMessage = ParamUtils.BuildParameterList(match.Groups["params"].Value);
            var msg = ConfigMessageBuilder.Create(type, code, confMessage);
            return new DefaultConfigResponseMessage(msg);
        }
    }
}
