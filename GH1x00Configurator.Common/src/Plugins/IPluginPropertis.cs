/*
 * Per-panel plugin settings: enable and visibility state, an identifier, and an XML settings node
 * applied by ApplySettings.
 */
using System.Xml;

namespace GH1x00Configurator.Common.Plugins
{
    public interface IPluginPropertis
    {
        bool IsEnabled { get; set; }
        string NamePanel { get; }
        string Id { get; }
        XmlNode XmlSettings { get; set; }

        void ApplySettings();
        void SetEnableControls();
        void SetVisibleControls(bool val);
    }
}
