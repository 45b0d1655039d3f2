using System;
using Jalterex.Mapping;

namespace GH1x00Configurator.Common.Plugins
{
    /// <summary>
    /// Interface between main form and plugin.
    /// Allow send informations to main form.
    /// </summary>
    public interface IMainForm
    {
        /// <summary>События</summary>
        event EventHandler ConfigurationReceived,
            SendConfigurationEventHaldler,
            NeedConfigEventHandler,
            InFullScreen,
            ChangeSelectedLog,
            SaveAllConfigurationsEvent,
            GetAllConfigurationsEvent,
            LoadAllConfigurationsEvent,
            LoadAllConfigurationsFromCmdLineEvent,
            SaveAllChangesToConfigurationsEvent,
            DisconnectWhenDeviceRemoved,
            GetGeoZones;

        /// <summary>Open report panel in full srceen mode</summary>
        void InMapMode(bool show);

        /// <summary>Пнследнее состояние панелт met в полноэкранном режиме</summary>
        void FullScreen();

        /// <summary>Пнследнее состояние панелт met в режиме доклада</summary>
        void WorkScreen();
        /// <summary>
        /// Enables or disables the log panel in the main form.
        /// </summary>
        void SetEnableLogPanel(bool enabled);
        /// <summary>
        /// Returns whether the configuration was read successfully.
        /// </summary>
        bool ReadConfiguration();
        void OnRefreshInReport();
        string[] GetCommandLineArgs();
        /// <summary>
        /// Centres or marks the given pushpin on the main map.
        /// </summary>
        void ShowOnMap(Pushpin pushpin);

        /// <summary>Отобразить текущих лого</summary>
        void RelodeLogsPanel();
        /// <summary>
        /// Lets plugins check for a connected device before talking to it.
        /// </summary>
        bool IsDeviceConnected();
    }
}
