/*
 * Matches an FLTR reply of 22 comma-separated digit fields and builds a Filter config response
 * from only the first two. The other twenty fields must be present for a match but are dropped.
 */
#region Using Directives

using System.Text.RegularExpressions;
using GH1x00Configurator.GPS.Protocol.Messages;

using GH1x00Configurator.Common.Messages;
#endregion
namespace GH1x00Configurator.GPS.Protocol
{
	/// <summary>
	/// Turns an FLTR reply into a FIR_FILTER config response carrying only enable and mode.
	/// </summary>
	class ConfigFilterParser : MessageRegex, IMessageParser
	{
		/// <summary>
		/// Enable and mode accept only a single 0 or 1, so a reply with enable 2, or with fewer
		/// than 22 fields, fails the match.
		/// </summary>
		static readonly Regex FilterRegex = MessageRegex.GetMessageRegex("FLTR",
			"(?<enable>0|1)," +
			"(?<mode>0|1)," +
			"(?<p3>\\d+)," +
			"(?<p4>\\d+)," +
			"(?<p5>\\d+)," +
			"(?<p6>\\d+)," +
			"(?<p7>\\d+)," +
			"(?<p8>\\d+)," +
			"(?<p9>\\d+)," +
			"(?<p10>\\d+)," +
			"(?<p11>\\d+)," +
			"(?<p12>\\d+)," +
			"(?<p13>\\d+)," +
			"(?<p14>\\d+)," +
			"(?<p15>\\d+)," +
			"(?<p16>\\d+)," +
			"(?<p17>\\d+)," +
			"(?<p18>\\d+)," +
			"(?<p19>\\d+)," +
			"(?<p20>\\d+)," +
			"(?<p21>\\d+)," +
			"(?<p22>\\d+)");

		#region IMessageParser Members

		public IResponseMessage ParseMessage(string input)
		{
			Match FilterMatch = FilterRegex.Match(input);
			if (FilterMatch.Success)
			{
				// Only enable then mode are passed, each as the string "0" or "1"; groups p3 to
				// p22 are never read.
				object[] Parameters = new object[]
				{
						FilterMatch.Groups["enable"].Value,
						FilterMatch.Groups["mode"].Value
					};

				ConfigMessage Message = ConfigMessageBuilder.Create(ConfigMessageType.Filter, "FLTR",
					Parameters);

				IResponseMessage Response = new DefaultConfigResponseMessage(Message);
				return Response;
			}
			// A failed match yields null.
			return null;
		}

		#endregion
	}
}
