using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GH1x00Configurator.Common.Messages;

namespace GH1x00Configurator.Configuration
{
    /// <summary>
    /// Holds one ParamsGroupUserControl tab for each numbered message of one type.
    /// </summary>
    public class ParamsTabsUserControl : UserControl, IConfigContainer
    {
        private readonly ConfigMessageType _type;
        private readonly string _helpKeyword;
        private readonly TabControl _tabControl = new TabControl();
        private readonly List<IConfigControl> _configControls = new List<IConfigControl>();

        /// <summary>
        /// Tabs follow the order of numbers and are titled code plus number, e.g. "X" and 3 give
        /// "X3". Tab index equals the index in _configControls, which ActiveConfigControl relies
        /// on.
        /// </summary>
        public ParamsTabsUserControl(ConfigMessageType type, string code, string helpKeyword, int[] numbers, params string[] parameterNames)
        {
            _type = type;
            _helpKeyword = helpKeyword;
            _tabControl.Dock = DockStyle.Fill;
            Controls.Add(_tabControl);
            foreach (int number in numbers)
            {
                ParamsGroupUserControl group = new ParamsGroupUserControl(type, code, helpKeyword, parameterNames);
                group.MessageNumber = number;
                group.Dock = DockStyle.Fill;
                TabPage page = new TabPage(code + number);
                page.Controls.Add(group);
                _tabControl.TabPages.Add(page);
                _configControls.Add(group);
            }
            // Fires on every tab switch with the newly active group.
            _tabControl.SelectedIndexChanged += delegate
                                                    {
                                                        if (ConfigControlChanged != null)
                                                            ConfigControlChanged(this, new ConfigControlChangedEventArgs(ActiveConfigControl));
                                                    };
        }

        #region IConfigContainer Members

        /// <summary>
        /// Each tab takes the message with its own number; a tab with no message keeps its values.
        /// </summary>
        public void Initialize(ConfigMessages configMessages)
        {
            if (configMessages == null)
                return;

            // The cast holds because the constructor adds only ParamsGroupUserControl items.
            foreach (ParamsGroupUserControl group in _configControls)
            {
                // Tabs are matched to messages by number, not by position.
                group.Initialize(configMessages.FindFirstByTypeAndNumber(_type, group.MessageNumber));
            }
        }

        public ConfigMessages GetMessages()
        {
            ConfigMessages messages = new ConfigMessages();
            foreach (IConfigControl control in _configControls)
            {
                // One message per tab, in tab order.
                messages.Add(control.GetMessage());
            }
            return messages;
        }

        public void ClearChanges()
        {
            foreach (IConfigControl control in _configControls)
            {
                control.ClearChanges();
            }
        }

        public IConfigControl ActiveConfigControl
        {
            // SelectedIndex is -1 when there are no tabs, e.g. an empty numbers array.
            get { return _tabControl.SelectedIndex < 0 ? null : _configControls[_tabControl.SelectedIndex]; }
        }

        public List<IConfigControl> ConfigControls
        {
            get { return _configControls; }
        }

        public event EventHandler<ConfigControlChangedEventArgs> ConfigControlChanged;

        public bool ReadOnly
        {
            // True only when every tab is read-only. With no tabs, TrueForAll gives true.
            get { return _configControls.TrueForAll(control => control.ReadOnly); }
            set { _configControls.ForEach(control => control.ReadOnly = value); }
        }

        public void BuildControls()
        {
        }

        public string HelpKeyword
        {
            get { return _helpKeyword; }
        }

        #endregion
    }
}
