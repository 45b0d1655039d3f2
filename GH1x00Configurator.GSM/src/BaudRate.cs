/*
 * Serial line speeds. Each value equals the rate in its name, so casting BaudRate_9600 to int
 * gives 9600.
 */
namespace GH1x00Configurator.GSM
{
	public enum BaudRate
	{
		BaudRate_110 = 110,
		BaudRate_300 = 300,
		BaudRate_1200 = 1200,
		BaudRate_2400 = 2400,
		BaudRate_4800 = 4800,
		BaudRate_9600 = 9600,
		BaudRate_14400 = 14400,
		BaudRate_19200 = 19200,
		BaudRate_38400 = 38400,
		BaudRate_57600 = 57600,
		BaudRate_115200 = 115200,
		BaudRate_230400 = 230400,
		BaudRate_460800 = 460800,
		BaudRate_921600 = 921600
	}
}
