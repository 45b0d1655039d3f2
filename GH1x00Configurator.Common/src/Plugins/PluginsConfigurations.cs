namespace GH1x00Configurator.Common.Plugins
{
    /// <summary>
    /// The root class for plugins configuration data
    /// </summary>
    public class PluginsConfigurations
    {
        public PluginsConfigurations()
        {

        }

    }
}
