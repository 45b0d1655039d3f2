/*
 * Implements a configurator plugin that offers one contacts panel under the key "Contacts", built
 * once in the constructor from resource strings. The host gets the panel by reading MenuItems and
 * can later find it by panel name through PanelItem. PanelItem searches the dictionary that
 * MenuItems fills, so MenuItems must be read first. Changed settings are recorded by name in a
 * flag dictionary that the host can read back.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Globalization;
using ContactsMenu.Properties;
using GH1x00Configurator.Common.Plugins;

namespace ContactsMenu
{
    public class ContactsSMS : IPlugin
    {
        #region events
        public event RecivedCurrConfigEventHandler RecivedCurrConfig;
        public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;
        /// <summary>
        /// The getter returns the thread's current culture, but the setter assigns only the calling
        /// thread's UI culture.
        /// </summary>
        public CultureInfo globalCulture
        {
            get
            {
                return CultureInfo.CurrentCulture;
            }
            set
            {
                Thread.CurrentThread.CurrentUICulture = value;
            }
        }


        #endregion

        private Plugin plugin;
        public Plugin CurrPlugin
        {
            get { return plugin; }
            set { plugin = value; }
        }
        private bool needNovigation;

        private Dictionary<string, PluginsUserControl> menuItems = new Dictionary<string, PluginsUserControl>();
        private Dictionary<string, bool> dicChangedParameters = new Dictionary<string, bool>();

        public ContactsSMS()
        {

            contactsPanel = new PanelContacts(Resources.menuContacts, Resources.panelContacts, this);
            // Nothing in this class sets the flag to true, so NeedNovigation reports false.
            needNovigation = false;
        }


        #region IPlugin Members

        public bool NeedNovigation
        {
            get { return needNovigation; }
        }
        public Dictionary<string, PluginsUserControl> MenuItems
        {
            get
            {
                // The dictionary is cleared before the add because Dictionary.Add throws on a
                // duplicate key, so a second read would otherwise fail on "Contacts".
                menuItems.Clear();
                menuItems.Add("Contacts", contactsPanel);
                return menuItems;
            }
        }

        private PanelContacts contactsPanel;

        /// <summary>
        /// Возвращает имя плагина
        /// </summary>
        public string Name
        {
            get { return Resources.panelContacts; }
        }
        /// <summary>
        /// Возвращает идентификатор меню
        /// </summary>
        public string ID
        {
            get { return "Contacts"; }
        }
        /// <summary>
        /// Возвращает номер иконки
        /// </summary>
        public int IconNumber
        {
            get { return 0; }
        }
        public PluginsUserControl PanelItem(string nameMenu)
        {
            // Yields null before MenuItems has been read, and also when no panel implements
            // IPluginPropertis with a NamePanel equal to nameMenu.
            foreach (PluginsUserControl o in menuItems.Values)
            {
                if (o is IPluginPropertis)
                {
                    IPluginPropertis menuItem = o as IPluginPropertis;
                    if (menuItem.NamePanel.Equals(nameMenu))
                    {
                        return o;
                    }
                }
            }
            return null;
        }

        public void AddChange(string parameter, bool val)
        {
            // Assigning through the indexer overwrites an existing entry instead of throwing, so
            // the last value reported for a parameter wins.
            dicChangedParameters[parameter] = val;
        }
        public Dictionary<string, bool> DicChangesParameters { get { return dicChangedParameters; } }

        IMainForm form;
        public IMainForm MainForm { set { form = value; } }

        public void SaveParameters()
        {

        }

        #endregion
    }
}
