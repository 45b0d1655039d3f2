namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// What every configuration page offers, whether it edits one message or holds several
    /// pages: read-only switching, building its controls and the help keyword.
    /// </summary>
    public interface IConfigBase
    {
        bool ReadOnly { get; set; }

        void BuildControls();

        string HelpKeyword { get; }
    }
}
