/*
 * Recognises an "ALM" reply with four comma-separated digit fields and returns a
 * DefaultConfigResponseMessage wrapping an Alarm config message from ConfigMessageBuilder, or
 * returns null when the line does not match.
 */
#region Using Directives

using System.Text.RegularExpressions;
using GH1x00Configurator.GPS.Protocol.Messages;

using GH1x00Configurator.Common.Messages;
#endregion
namespace GH1x00Configurator.GPS.Protocol
{
	class ConfigAlarmParser : MessageRegex, IMessageParser
	{
		/// <summary>
		/// The regex is built once and shared by all calls; method is limited to a single digit,
		/// while the other fields take any number of digits.
		/// </summary>
		static readonly Regex AlarmMessageRegex = MessageRegex.GetMessageRegex("ALM",
			"(?<durationTime>\\d+)," +
			"(?<delay>\\d+)," +
			"(?<savingPeriod>\\d+)," +
			"(?<method>\\d{1})");

		#region IMessageParser Members

		public IResponseMessage ParseMessage(string input)
		{
			Match AlarmMatch = AlarmMessageRegex.Match(input);
			if (AlarmMatch.Success)
			{
				// The array keeps the field order of the pattern and passes the captured text as
				// strings, not as numbers.
				object[] Parameters = new object[]
				{
						AlarmMatch.Groups["durationTime"].Value,
						AlarmMatch.Groups["delay"].Value,
						AlarmMatch.Groups["savingPeriod"].Value,
						AlarmMatch.Groups["method"].Value
					};

				ConfigMessage Message = ConfigMessageBuilder.Create(ConfigMessageType.Alarm, "ALM",
					Parameters);

				IResponseMessage Response = new DefaultConfigResponseMessage(Message);
				return Response;
			}
			return null;
		}

		#endregion
	}
}
