/*
 * APN authentication choices: none (0), PAP (1) or CHAP (2).
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum ApnAuthenticationType
	{
		None = 0,
		PAP = 1,
		CHAP = 2
	}
}
