using System;
using System.ComponentModel;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.GPS
{
    /// <summary>
    /// Result of GpsSerialPort.ReadConfigurationAsync: the main sections, the default main sections
    /// and the profiles read, or the error that stopped the read.
    /// </summary>
    public class ConfigurationReceivedEventArgs : AsyncCompletedEventArgs
    {
        private readonly GHStatus _ghStatus;
        private readonly ConfigMessages _main;
        private readonly ConfigMessages _defaultMain;
        private readonly ConfigMessages[] _profiles;

        /// <summary>
        /// Cancelled is always false, so a stopped read is reported only through error. A null
        /// profiles array becomes empty, so Profiles is never null.
        /// </summary>
        public ConfigurationReceivedEventArgs(GHStatus ghStatus, ConfigMessages main, ConfigMessages defaultMain,
            ConfigMessages[] profiles, Exception error, object userState)
            : base(error, false, userState)
        {
            _ghStatus = ghStatus;
            _main = main;
            _defaultMain = defaultMain;
            _profiles = profiles ?? new ConfigMessages[0];
        }

        public GHStatus GHStatus { get { return _ghStatus; } }

        public ConfigMessages Main { get { return _main; } }

        public ConfigMessages DefaultMain { get { return _defaultMain; } }

        public ConfigMessages Config0 { get { return GetProfile(0); } }

        public ConfigMessages Config1 { get { return GetProfile(1); } }

        public ConfigMessages Config2 { get { return GetProfile(2); } }

        public ConfigMessages Config3 { get { return GetProfile(3); } }

        public ConfigMessages[] Profiles { get { return _profiles; } }

        private ConfigMessages GetProfile(int number)
        {
            // A number past the profiles read gives null. For example, Config3 is null when only
            // two profiles came back.
            return number < _profiles.Length ? _profiles[number] : null;
        }
    }
}
