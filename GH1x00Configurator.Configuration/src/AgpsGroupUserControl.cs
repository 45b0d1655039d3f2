using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The AGPS section. It is handed the AGPS message and the two AGPS servers; the servers are
    /// edited on the Server page, so only the AGPS message is edited and given back here.
    /// </summary>
    public class AgpsGroupUserControl : UserControl, IConfigContainer
    {
        /// <summary>
        /// Shared instance, built on the first read of Instance.
        /// </summary>
        private static AgpsGroupUserControl _instance;
        private readonly ParamsGroupUserControl _agpsGroup =
            new ParamsGroupUserControl(ConfigMessageType.AGPS, "AGPS", "AGPS", "Enable", "Update interval", "Server", "Port");
        private readonly List<IConfigControl> _configControls = new List<IConfigControl>();

        public AgpsGroupUserControl()
        {
            _agpsGroup.Dock = DockStyle.Fill;
            Controls.Add(_agpsGroup);
            _configControls.Add(_agpsGroup);
        }

        public static AgpsGroupUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new AgpsGroupUserControl();
                }
                return _instance;
            }
        }

        public void Initialize(ConfigMessages configMessages)
        {
            // A null configuration leaves the shown values as they are.
            if (configMessages != null)
                _agpsGroup.Initialize(configMessages.FindFirstByType(ConfigMessageType.AGPS));
        }

        public ConfigMessages GetMessages()
        {
            ConfigMessages messages = new ConfigMessages();
            // Only the AGPS message comes back, whatever Initialize was given.
            messages.Add(_agpsGroup.GetMessage());
            return messages;
        }

        public void ClearChanges()
        {
            _agpsGroup.ClearChanges();
        }

        public IConfigControl ActiveConfigControl
        {
            get { return _agpsGroup; }
        }

        public List<IConfigControl> ConfigControls
        {
            get { return _configControls; }
        }

        /// <summary>
        /// Never raised here: there is only one control, so the active one never changes.
        /// </summary>
        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;

        public bool ReadOnly
        {
            get { return _agpsGroup.ReadOnly; }
            set { _agpsGroup.ReadOnly = value; }
        }

        /// <summary>
        /// Nothing to build; the single group is created in the constructor.
        /// </summary>
        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            // Fixed keyword for this section's help topic.
            get { return "AGPS"; }
        }
    }
}
