/*
 * Matches a CRSHD reply whose single field is a run of digits, passes that digit string unchanged
 * to ConfigMessageBuilder under the CRSHD config type, and wraps the built config message in a
 * DefaultConfigResponseMessage.
 */
#region Using Directives

using System.Text.RegularExpressions;
using GH1x00Configurator.GPS.Protocol.Messages;

using GH1x00Configurator.Common.Messages;
#endregion
namespace GH1x00Configurator.GPS.Protocol
{
	/// <summary>
	/// Turns a CRSHD reply with one digit field into an SP_CRASHDETECTOR config response.
	/// </summary>
	class ConfigCrashdetectorParser : MessageRegex, IMessageParser
	{
		static readonly Regex NotificMessageRegex = MessageRegex.GetMessageRegex("CRSHD",
			"(?<crshd>\\d+)");

		#region IMessageParser Members

		public IResponseMessage ParseMessage(string input)
		{
			Match CrshdMatch = NotificMessageRegex.Match(input);
			if (CrshdMatch.Success)
			{
				// The field stays a string, so a reply such as one carrying 0 yields the parameter
				// "0".
				object[] Parameters = new object[]
				{
						CrshdMatch.Groups["crshd"].Value
					};

				ConfigMessage Message = ConfigMessageBuilder.Create(ConfigMessageType.CRSHD, "CRSHD",
					Parameters);

				IResponseMessage Response = new DefaultConfigResponseMessage(Message);
				return Response;
			}
			// Input that does not match yields null rather than an exception.
			return null;
		}

		#endregion
	}
}
