namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Whether configuration SMS text is built to be shown (secrets masked) or to be sent.
    /// </summary>
    public enum FormatKind
    {
        ForDisplaying,
        ForSending
    }
}
