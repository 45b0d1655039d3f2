using System;

namespace GH1x00Configurator.Common.GUI
{
    /// <summary>
    /// Carries log and profile identifiers of a changed log.
    /// </summary>
    public class LogBindingSourceChangedEventArgs : EventArgs
    {
        #region Fields

        /// <summary>
        /// Both IDs stay -1 when the parameterless constructor is used; SaveLog treats a log ID of
        /// -1 or less as not saved.
        /// </summary>
        private int _logId = -1;
        private int _profileId = -1;

        #endregion

        #region Ctor

        public LogBindingSourceChangedEventArgs()
        {
        }
        public LogBindingSourceChangedEventArgs(int logId, int profileId)
        {
            _logId = logId;
            _profileId = profileId;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Log ID.
        /// </summary>
        public int LogId
        {
            get { return _logId; }
        }

        /// <summary>
        /// Profile ID.
        /// </summary>
        public int ProfileId
        {
            get { return _profileId; }
        }

        #endregion
    }
}
