/*
 * Six button identifiers numbered 0 to 5, on/off key first, alarm last.
 */
namespace GH1x00Configurator.Common
{
    public enum HandheldGPSButton
    {
        OnOff = 0,
        Button_1 = 1,
        Button_2 = 2,
        Button_3 = 3,
        Button_4 = 4,
        Alarm = 5
    }
}
