/*
 * Alarm delivery codes; combined values equal sums of SMS (1), Call (2) and Gprs (4).
 */
namespace GH1x00Configurator.Common.Messages
{
	public enum AlarmSendMethod
	{
		SMS = 1,
		Call = 2,
		SMSAndCall = 3,
		OnlyGprs = 4,
		GprsSms = 5
	}


	public enum AlarmSendMethod2
	{
		SMS = 1,
		SMSAndCall = 3
	}
}
