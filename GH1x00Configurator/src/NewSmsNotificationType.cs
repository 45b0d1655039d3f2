/*
 * Three modes for new-SMS notification: none, always, or only when inactive.
 */
namespace GH1x00Configurator
{
    public enum NewSmsNotificationType
    {
        None,
        Allways,
        OnlyWhenNotActive
    }
}
