using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// The Keyboard section: one tab per key (KEY0..KEY4), each the key's function and its data, as
    /// the wizard's keyboard page binds them.
    /// </summary>
    public class KeyboardTabsUserControl : ParamsTabsUserControl
    {
        private static KeyboardTabsUserControl _instance;

        public KeyboardTabsUserControl()
            : base(ConfigMessageType.Keyboard, "KEY", "Keyboard", new int[] { 0, 1, 2, 3, 4 }, "Function", "Data")
        {
        }

        /// <summary>
        /// Created on first access and reused afterwards.
        /// </summary>
        public static KeyboardTabsUserControl Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new KeyboardTabsUserControl();
                }
                return _instance;
            }
        }
    }
}
