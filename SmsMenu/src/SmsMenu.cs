using System;
using System.Collections.Generic;
using GH1x00Configurator.Common.Plugins;
using SMSMenu.Properties;

namespace SMSMenu
{
    /// <summary>
    /// The SMS plugin: the Commands, Inbox and Sent panels, whose map requests go to the main form.
    /// </summary>
    public class SmsMenu : IPlugin
    {
        public event RecivedCurrConfigEventHandler RecivedCurrConfig;
        public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;

        /// <summary>
        /// Keyed by panel Id. A repeated Id throws ArgumentException at Add in the constructor.
        /// </summary>
        private readonly Dictionary<string, PluginsUserControl> menuItems = new Dictionary<string, PluginsUserControl>();
        private readonly Dictionary<string, bool> dicChangedParameters = new Dictionary<string, bool>();
        private IMainForm mainForm;

        public SmsMenu()
        {
            PanelCommands panelCommands = new PanelCommands("panelCommands", Resources.panelCommands, this);
            PanelInbox panelInbox = new PanelInbox("panelInbox", Resources.panelInbox, this);
            PanelSent panelSent = new PanelSent("panelSent", Resources.panelSent, this);
            // All three panels send their map requests to one handler.
            panelCommands.ShowPinOnMap += panel_ShowPinOnMap;
            panelInbox.ShowPinOnMap += panel_ShowPinOnMap;
            panelSent.ShowPinOnMap += panel_ShowPinOnMap;
            menuItems.Add(panelCommands.Id, panelCommands);
            menuItems.Add(panelInbox.Id, panelInbox);
            menuItems.Add(panelSent.Id, panelSent);
        }

        public string ID
        {
            get { return "SMS"; }
        }

        public string Name
        {
            get { return Resources.tabSMS; }
        }

        public int IconNumber
        {
            get { return 1; }
        }

        public IMainForm MainForm
        {
            set { mainForm = value; }
        }

        public Dictionary<string, PluginsUserControl> MenuItems
        {
            get { return menuItems; }
        }

        public Dictionary<string, bool> DicChangesParameters
        {
            get { return dicChangedParameters; }
        }

        public Plugin CurrPlugin { get; set; }

        public bool NeedNovigation
        {
            get { return false; }
        }

        public void AddChange(string parameter, bool val)
        {
            // A repeated parameter keeps only its last value.
            dicChangedParameters[parameter] = val;
        }

        public void SaveParameters()
        {
        }

        /// <summary>
        /// Matches on NamePanel, not on the Id key. It returns the first match in dictionary order,
        /// or null if there is none.
        /// </summary>
        public PluginsUserControl PanelItem(string nameMenu)
        {
            foreach (PluginsUserControl panel in menuItems.Values)
            {
                if (panel.NamePanel.Equals(nameMenu))
                {
                    return panel;
                }
            }
            return null;
        }

        private void panel_ShowPinOnMap(object sender, ShowPinOnMapEventArgs e)
        {
            // Map requests raised before MainForm is set are dropped.
            if (mainForm != null)
            {
                mainForm.ShowOnMap(e.Pushpin);
            }
        }
    }
}
