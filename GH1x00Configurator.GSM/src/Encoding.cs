/*
 * SMS text encodings. They have no explicit numbers, so their values run 0, 1 and 2.
 */
namespace GH1x00Configurator.GSM
{
	public enum SmsEncoding
	{
		GSM_Default_7Bit,
		ANSI_8Bit,
		Unicode_16Bit
	}
}
