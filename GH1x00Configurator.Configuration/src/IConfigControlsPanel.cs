using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// One tab of the configuration screen (main or a profile): a list of groups and the page of
    /// the selected one.
    /// </summary>
    public interface IConfigControlsPanel
    {
        int ConfigurationGroupIndex { get; }

        List<IConfigControl> ConfigControls { get; }

        event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;

        Control GetConfigControl(Type type);

        void BuildMenuAndControls(string version);

        void InitializeGroups(ConfigMessages configuration);

        ConfigMessages GetConfigurationFromGroups();

        void ClearChanges();
    }
}
