namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Rows of a profile panel's group list, in the order ConfigControlsPanelUserControl shows
    /// them; the value is the row index (ConfigurationGroupIndex).
    /// </summary>
    public enum EditGroupSection
    {
        System,
        GPS,
        Track,
        Filter,
        GeoFence,
        GSM,
        GPRS,
        APN,
        Server,
        Security,
        Keyboard,
        Alarm,
        SilentCall,
        Call
    }
}
