/*
 * Shows a track-log map beside a docked logs form, with a collapsible splitter that can hide the
 * log panel. The constructor builds a log-type map panel, activates the first log map that loads,
 * places that map's control in the map container and docks the logs form inside the log panel. The
 * logs form then drives the view: picking a track-log map swaps the control in the map container,
 * and its full-screen request toggles the main form between full screen and the work screen.
 * Escape on the map leaves full screen and hides the log panel.
 */
using System;
using System.Windows.Forms;
using System.Threading;


using GH1x00Configurator.Common;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Plugins;

using Jalterex.Mapping;

using WeifenLuo.WinFormsUI.Docking;

using NJFLib.Controls;
namespace TracksLogsMenu
{
    public partial class PanelTrackPoints : PluginsUserControl
    {
        private GH1x00Configurator.Mapping.GUI.MapPanel mapPanel;
        private DockPanel trackLogDockPanel;
        private LogsForm _logsForm;
        private IMainForm mainForm;

        /// <summary>
        /// Wait handle for the one-shot thread-pool wait registered when the map container's
        /// visibility first changes.
        /// </summary>
        private AutoResetEvent ev = new AutoResetEvent(false);
        bool firstLoad = true;

        private bool IsInFullScreen;
        public PanelTrackPoints()
        {
            InitializeComponent();
        }

        public override void InitializeParameters()
        {
        }

        public PanelTrackPoints(string id, string name,IPlugin pl)
            : base(id, name,pl)
        {
            InitializeComponent();
            mapPanel = new GH1x00Configurator.Mapping.GUI.MapPanel();
            mapPanel.TypeMap = TypeMap.Log;
            mapPanel.ActivateMe += mapPanel_ActivateMe;
            mapPanel.ActiveMapChanged += mapPanel_ActiveMapChanged;
            mapPanel.KeyDownPressedEvent += new KeyEventHandler(mapPanel_KeyDownPressedEvent);
            _logsForm = new LogsForm(mapPanel);
            _logsForm.TrackLogMapChanged += new EventHandler<TrackLogMapChangedEventArgs>(_logsForm_TrackLogMapChanged);
            _logsForm.ToFullScreen += new EventHandler(_logsForm_ToFullScreen);

            mapPanel.Dock = DockStyle.Fill;
            string id1 = null;
            // Tries log maps in dictionary order and keeps the first one SetActiveMap accepts;
            // maps that throw are skipped silently.
            foreach (IInterMap map in MapsManager.Default.MapsLog.Values)
            {
                id1 = map.ID;
                try
                {
                    mapPanel.SetActiveMap(id1);
                    break;
                }
                catch (Exception)
                {
                }
            }

            // The container holds the active map's own control, not the map panel, so this control
            // has to be replaced whenever the active map changes.
            mapPanelContainer.Controls.Add(mapPanel.ActiveMapControl);
            mapPanel.Dock = DockStyle.Fill;

            mapPanelContainer.BringToFront();

            trackLogDockPanel = new DockPanel();
            trackLogDockPanel.Dock = DockStyle.Fill;
            trackLogDockPanel.DocumentStyle = DocumentStyle.DockingSdi;
            logPanel.Controls.Add(trackLogDockPanel);

            // The logs form opens as the single document of the SDI dock panel that fills the log
            // panel.
            _logsForm.Show(trackLogDockPanel, WeifenLuo.WinFormsUI.Docking.DockState.Document);

            mapPanelContainer.ControlAdded += new ControlEventHandler(mapPanelContainer_ControlAdded);
            mapPanelContainer.ControlRemoved += new ControlEventHandler(mapPanelContainer_ControlRemoved);


        }

        void mapPanel_KeyDownPressedEvent(object sender, KeyEventArgs e)
        {
            // mainForm is assigned only in _logsForm_ToFullScreen, which is also the only place
            // IsInFullScreen becomes true, so mainForm is set whenever this branch runs.
            if (e.KeyCode == Keys.Escape && IsInFullScreen)
            {
                logPanel.Visible = false;
                mainForm.WorkScreen();
                IsInFullScreen = false;
            }
        }

        void mainForm_InFullScreen(object sender, EventArgs e)
        {
            // The event carries the full-screen flag as its sender, so true hides the log panel
            // and false shows it again.
            bool SetInFullScreen = (bool)sender;
            logPanel.Visible = !SetInFullScreen;            
        }

        void _logsForm_ToFullScreen(object sender, EventArgs e)
        {
            // The sender holds the current full-screen state: false switches to full screen, true
            // returns to the work screen.
            bool InFullScreen = (bool)sender;
            mainForm = TracksLogsMenu.GetMainForm();
            mainForm.InFullScreen += new EventHandler(mainForm_InFullScreen);
            if (!InFullScreen)
            {
                mainForm.FullScreen();
                IsInFullScreen = true;
            }
            else
            {
                mainForm.WorkScreen();
                IsInFullScreen = false;
            }
        }

        void mapPanelContainer_ControlRemoved(object sender, ControlEventArgs e)
        {
        }

        void mapPanelContainer_ControlAdded(object sender, ControlEventArgs e)
        {
        }

        void _logsForm_TrackLogMapChanged(object sender, TrackLogMapChangedEventArgs e)
        {
            // Activates the chosen map first, then clears the container before adding the new
            // active control so that only one map control is shown.
            mapPanel.SetActiveMap(e.ID);
            mapPanelContainer.Controls.Clear();
            mapPanelContainer.Controls.Add(mapPanel.ActiveMapControl);
            
        }

        void mapPanel_ActiveMapChanged(object sender, EventArgs e)
        {
            
        }

        void mapPanel_ActivateMe(object sender, EventArgs e)
        {
            
        }

        public static void GetLocationMap()
        {   
        }

        private void ResizeMap(object state, bool timeout)
        {

        }

        private void mapPanelContainer_VisibleChanged(object sender, EventArgs e)
        {
            if (firstLoad)
            {
                // Runs ResizeMap on a thread-pool thread once, when ev is signalled or after 1000
                // ms, whichever comes first.
                ThreadPool.RegisterWaitForSingleObject(ev, this.ResizeMap, null, 1000,true);
            }
        }

        public bool TurnLogsFormDeviceMeniuOn
        {
            get
            {
                return _logsForm.TurnDeviceMeniuOn;
            }
            set
            {
                _logsForm.TurnDeviceMeniuOn = value;
            }
        }

        private void collapsibleSplitter1_LocationChanged(object sender, EventArgs e)
        {
            // Keeps the splitter from moving above the top edge: a Y of -5, for example, resets
            // the splitter to (0, 0).
            if (collapsibleSplitter1.Location.Y < 0)
            {
                collapsibleSplitter1.Location = new System.Drawing.Point(0, 0);
            }
        }

        private void logPanel_LocationChanged(object sender, EventArgs e)
        {
            // A negative Y puts the log panel back at (0, 2), just inside the top edge.
            if (logPanel.Location.Y < 0)
            {
                logPanel.Location = new System.Drawing.Point(0, 2);
            }
        }
    }
}
