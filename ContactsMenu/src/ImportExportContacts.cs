using GH1x00Configurator.Common.GUI;

namespace ContactsMenu
{
    /// <summary>
    /// Progress form PanelContacts shows while contacts are imported from or exported to a CSV
    /// file: setMaximum, renewStatus and Step of the common progress form.
    /// </summary>
    public class ImportExportContacts : Showprogress
    {
    }
}
