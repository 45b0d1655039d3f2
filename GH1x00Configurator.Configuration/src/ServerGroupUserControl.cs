using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// One server record (SRVn).
    /// </summary>
    public class ServerGroupUserControl : ParamsGroupUserControl
    {
        private int _number;

        public ServerGroupUserControl()
            : base(ConfigMessageType.Server, "SRV", "Server")
        {
        }

        /// <summary>
        /// The number shown to the user.
        /// </summary>
        public int Number
        {
            get { return _number; }
            set { _number = value; }
        }

        /// <summary>
        /// The number of the SRV message this group edits.
        /// </summary>
        public int InternalNumber
        {
            get { return MessageNumber; }
            set { MessageNumber = value; }
        }
    }
}
