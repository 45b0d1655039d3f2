/*
 * SMS message classes. None takes 0, so Class0 through Class3 are valued 1 to 4.
 */
namespace GH1x00Configurator.GSM
{
	public enum SmsMessageClass
	{
		None,
		Class0,
		Class1,
		Class2,
		Class3 
	}
}
