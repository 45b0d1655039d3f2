/*
 * Contract a plugin offers the main form: identity, name and icon index, menu panels keyed by menu
 * name, a map of changed parameters kept through AddChange, and events for a received current
 * configuration and for profile changes.
 */
using System;
using System.Collections.Generic;

namespace GH1x00Configurator.Common.Plugins
{
    /// <summary>
    /// Interface of a plugin used by the main form.
    /// </summary>
    public interface IPlugin
    {
        event RecivedCurrConfigEventHandler RecivedCurrConfig;
        event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;

        string ID { get; }
        string Name { get; }
        int IconNumber { get; }
        /// <summary>
        /// Write-only, so the host can hand its IMainForm to the plugin but never read it back
        /// through this interface.
        /// </summary>
        IMainForm MainForm { set; }
        Dictionary<string, PluginsUserControl> MenuItems { get; }
        Dictionary<string, bool> DicChangesParameters { get; }
        Plugin CurrPlugin { get; set; }
        bool NeedNovigation { get; }

        void AddChange(string parameter, bool val);
        void SaveParameters();
        PluginsUserControl PanelItem(string nameMenu);
    }
}
