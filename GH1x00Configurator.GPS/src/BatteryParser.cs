/*
 * Matches a reply line against the "BAT" pattern with a status and a level digit field, converts
 * both to integers and returns a BatteryResponseMessage, or returns null when the line does not
 * match.
 */
#region Using Directives

using System;
using System.Globalization;
using System.Text.RegularExpressions;

using GH1x00Configurator.GPS.Protocol.Messages;

#endregion

namespace GH1x00Configurator.GPS.Protocol
{
	internal class BatteryParser : MessageRegex, IMessageParser
	{
		#region IMessageParser Members

		public IResponseMessage ParseMessage(string input)
		{
			Regex MessageRegexBattery = MessageRegex.GetMessageRegex("BAT", "(?<status>\\d+),(?<level>\\d+)");
			Match MatchBattery = MessageRegexBattery.Match(input);

			if (MatchBattery.Success)
			{
				IFormatProvider IFormat = System.Globalization.CultureInfo.InvariantCulture;

				int Status;
				// The pattern lets only digits through, so parsing can fail only when a value is
				// too large for int, and then Status stays 0.
				int.TryParse(MatchBattery.Groups["status"].Value, NumberStyles.Integer, IFormat, out Status);

				int Level;
				int.TryParse(MatchBattery.Groups["level"].Value, NumberStyles.Integer, IFormat, out Level);

				return new BatteryResponseMessage(Status, Level);
			}
		
			return null;
		}

		#endregion
	}
}
