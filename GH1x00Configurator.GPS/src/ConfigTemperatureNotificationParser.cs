/*
 * Recognises a "TEMP" reply with five comma-separated digit fields and passes their captured text,
 * in pattern order, to ConfigMessageBuilder as a TEMP config message, then returns it wrapped in
 * DefaultConfigResponseMessage, or returns null on no match.
 */
#region Using Directives

using GH1x00Configurator.GPS.Protocol.Messages;
using System.Text.RegularExpressions;
using GH1x00Configurator.Common.Messages;

#endregion

namespace GH1x00Configurator.GPS.Protocol
{
	class ConfigTemperatureNotificationParser : MessageRegex, IMessageParser
	{
		/// <summary>
		/// Built once and shared; every group accepts only digits, so a TempMin or TempMax written
		/// with a minus sign cannot be captured.
		/// </summary>
		static readonly Regex NotificMessageRegex = GetMessageRegex("TEMP"
			 , "(?<CheckInterval>\\d+)"
			 + ",(?<TempMin>\\d+)"
			 + ",(?<TempMax>\\d+)"
			 + ",(?<ErrorChange>\\d+)"
			 + ",(?<SmsFormat>\\d+)"
			 );

		#region IMessageParser Members

		public IResponseMessage ParseMessage(string input)
		{
			Match NotificMatch = NotificMessageRegex.Match(input);
			if (NotificMatch.Success)
			{
				// Values stay as the matched text, so leading zeros or very large numbers pass
				// through unchanged to the builder.
				object[] Parameters = new object[]
					{
							NotificMatch.Groups["CheckInterval"].Value,
							NotificMatch.Groups["TempMin"].Value,
							NotificMatch.Groups["TempMax"].Value,
							NotificMatch.Groups["ErrorChange"].Value,
							NotificMatch.Groups["SmsFormat"].Value
						};

				ConfigMessage Message = ConfigMessageBuilder.Create(ConfigMessageType.TEMP, "TEMP",
					Parameters);

				IResponseMessage Response = new DefaultConfigResponseMessage(Message);
				return Response;
			}
			return null;
		}

		#endregion
	}
}
