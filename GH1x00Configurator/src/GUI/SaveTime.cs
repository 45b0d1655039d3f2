/*
 * Delegate for handlers that receive a time offset to save.
 */
namespace GH1x00Configurator.GUI
{
    public delegate void SaveTime(double timeOffset);
}
