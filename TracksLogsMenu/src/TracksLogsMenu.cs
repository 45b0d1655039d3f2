/*
 * Plugin for the monitoring tab: it supplies the menu keys, one PanelTrackPoints panel and a
 * dictionary of changed parameters. Setting MainForm stores the form in a static field shared by
 * all instances and subscribes to selected-log changes, tracker connect and disconnect, and
 * LogsForm reloads. Connection state is passed to the panel's TurnLogsFormDeviceMeniuOn flag,
 * selected-log changes are re-raised through the static ChangeSelectedLog event, and reloads call
 * RelodeLogsPanel on the stored form.
 */
using System;
using System.Collections.Generic;
using GH1x00Configurator.Common.Config;
using GH1x00Configurator.Common;



using System.Threading;





using GH1x00Configurator.Common.Plugins;
using System.Globalization;
using System.Windows.Forms;
using Jalterex.Gps;

namespace TracksLogsMenu
{
    public class TracksLogsMenu : IPlugin
    {
        #region non IPlugin

        public event EventHandler<CurrentProfileChangedEventArgs> CurrentProfileChanged;
        public event EventHandler LogsReloading;
        public event RecivedCurrConfigEventHandler RecivedCurrConfig;
        public static event EventHandler ChangeSelectedLog;
        /// <summary>
        /// The getter reads the thread's CurrentCulture while the setter changes only
        /// CurrentUICulture, so a value set here changes resource lookup, not number or date
        /// formatting, and may not be what the getter returns.
        /// </summary>
        public CultureInfo globalCulture
        {
            get { return CultureInfo.CurrentCulture; }
            set { Thread.CurrentThread.CurrentUICulture = value; }
        }
        public Plugin CurrPlugin
        {
            get { return this.plugin; }
            set { this.plugin = value; }
        }
        #endregion
        /// <summary>
        /// Filled only when MenuItems is read; GetPanelName and PanelItem search whatever it holds
        /// at that moment.
        /// </summary>
        Dictionary<string, PluginsUserControl> menuItems = new Dictionary<string, PluginsUserControl>();
        Dictionary<string, bool> dicChangedParameters = new Dictionary<string, bool>();
       
        public TracksLogsMenu()
        {
            // The one monitoring panel this plugin owns; MenuItems and TurnLogsFormDeviceMeniuOn
            // both use this instance.
            panTrackPoints = new PanelTrackPoints("TrackPointsPanel", "Monitoring",this as IPlugin);
            needNovigation = false;
        }

        /// <summary>
        /// Does nothing until MainForm has been assigned.
        /// </summary>
        private void Instance_LogsReloading(object sender, EventArgs e)
        {
            if (mainForm != null)
            {
                mainForm.RelodeLogsPanel();
            }
        }
        bool needNovigation;   
        //****Statickos savybes;
        static IMainForm mainForm;
        public bool NeedNovigation
        {
            get { return needNovigation; }
        }
        #region IPlugin
      
        PanelTrackPoints panTrackPoints;
        Plugin plugin;

        /// <summary>
        /// Clears before adding, so repeated reads rebuild the same three keys without a
        /// duplicate-key exception; only "Monitoring" has a control, the other two map to null.
        /// </summary>
        public Dictionary<string, PluginsUserControl> MenuItems
        {
            get
            {
                menuItems.Clear();
                menuItems.Add("SavedLogsList", null);
                menuItems.Add("MapPanel", null);
                menuItems.Add("Monitoring", panTrackPoints);
                return menuItems;
            }
        }


        /// <summary>
        /// A key missing from menuItems throws KeyNotFoundException, so MenuItems must have been
        /// read first.
        /// </summary>
        public string GetPanelName(string keyMenu)
        {
            IPluginPropertis plugUC = menuItems[keyMenu];
            return plugUC.NamePanel;
        }

        /// <summary>
        /// Skips null entries and compares NamePanel to nameMenu, returning the first match, or
        /// null when none matches or MenuItems has not been read yet.
        /// </summary>
        public PluginsUserControl PanelItem(string nameMenu)
        {
            foreach (PluginsUserControl item in menuItems.Values)
            {
                if (item != null)
                {
                    IPluginPropertis tempProp = item;
                    if (tempProp.NamePanel.Equals(nameMenu))
                    {
                        return item;
                    }
                }
            }
            return null;
        }


        public string Name
        {
            get { return global::TracksLogsMenu.Properties.Resources.tabMonitoring; }
        }


        public string ID
        {
            get { return "TracksLogs"; }
        }


        public int IconNumber
        {
            get { return 4; }
        }


        public Dictionary<string, bool> DicChangesParameters
        {
            get { return this.dicChangedParameters; }           
        }

        /// <summary>
        /// The indexer adds a new key or overwrites an existing one, so a repeated parameter keeps
        /// its last value.
        /// </summary>
        public void AddChange(string parameter, bool val)
        {
            this.dicChangedParameters[parameter] = val;
        }

        public IMainForm MainForm
        {
            set 
            { 
                mainForm = value;
                mainForm.ChangeSelectedLog += new EventHandler(mainForm_ChangeSelectedLog);
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.ConnectionCompleted += new EventHandler<GH1x00Configurator.Common.GUI.Conn.ConnectionStateEventArgs>(TrackerConnHandler_ConnectionCompleted);
                GH1x00Configurator.Common.GUI.Conn.ConnHandler.TrackerConnHandler.Disconnected += new EventHandler(TrackerConnHandler_Disconnected);
                LogsForm.Instance.LogsReloading += new EventHandler(Instance_LogsReloading);
                        

            }
        }

        void TrackerConnHandler_Disconnected(object sender, EventArgs e)
        {
            TurnLogsFormDeviceMeniuOn = false;
        }

        /// <summary>
        /// Only an established connection turns the flag on; a failed attempt leaves it as it was,
        /// and Disconnected turns it off.
        /// </summary>
        void TrackerConnHandler_ConnectionCompleted(object sender, GH1x00Configurator.Common.GUI.Conn.ConnectionStateEventArgs e)
        {
            if(e.Estabilished)
            {
                TurnLogsFormDeviceMeniuOn = true;
            }       
        }

        private void mainForm_Connected(object sender, EventArgs e)
        {
            bool isConnected = (bool)sender;

         
        }

        /// <summary>
        /// Re-raises with the original sender and arguments; the null check skips the call when
        /// nothing is subscribed.
        /// </summary>
        void mainForm_ChangeSelectedLog(object sender, EventArgs e)
        {
            if(ChangeSelectedLog!= null)
            ChangeSelectedLog(sender, e);
        }

        #endregion
       

        /// <summary>
        /// Static, so it returns the form last assigned through MainForm on any instance, or null
        /// before any assignment.
        /// </summary>
        public static IMainForm GetMainForm()
        {
            return mainForm;
        }

        /// <summary>
        /// Holds no state itself; reads and writes go straight to the panel's flag.
        /// </summary>
        public bool TurnLogsFormDeviceMeniuOn
        {
            get
            {
                return this.panTrackPoints.TurnLogsFormDeviceMeniuOn;
            }

            set
            {
                this.panTrackPoints.TurnLogsFormDeviceMeniuOn = value;
            }
        }


        /// <summary>
        /// Has an empty body, so saving leaves this plugin's state unchanged.
        /// </summary>
        public void SaveParameters()
        {
        }


    }
}
