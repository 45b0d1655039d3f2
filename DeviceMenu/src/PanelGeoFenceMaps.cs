/*
 * Hosts a geofence map on which the user draws a circle or polygon zone for the device. Toolbar
 * clicks put MapsManager into capture mode for one zone type. Each captured zone comes back
 * through GeoFencingZoneEvent and is written into one shared DataTable, which also decides whether
 * Done is enabled. Done, Cancel and zone-selection events pass that table on to subscribers. When
 * the active map is not Enabled, capture and drawing are deferred through a thread-pool wait with
 * a 3000 ms timeout and then marshalled back to the UI thread. Full-screen state is tracked only
 * through the main form's InFullScreen callback.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using GH1x00Configurator.Common;
using GH1x00Configurator.Common.GUI;
using GH1x00Configurator.Common.Mapping;
using GH1x00Configurator.Common.Plugins;
using GH1x00Configurator.Mapping.GUI;
using Jalterex.Gps;
using Jalterex.Mapping;

namespace Device
{
    public partial class PanelGeoFenceMaps : PluginsUserControl
    {
        /// <summary>
        /// Set only in mainform_InFullScreen, so it changes when the main form reports the switch,
        /// not when a switch is requested.
        /// </summary>
        private bool _fullScreen;
        /// <summary>
        /// True means the circle and polygon tools are disabled and their clicks are ignored;
        /// DisableButtons sets it and EnableButtons clears it.
        /// </summary>
        public bool ViewGeofenceMode;
        /// <summary>
        /// A single instance is reused for every capture: it is cleared and refilled on each zone
        /// event, and the same reference is handed to Done and Select subscribers.
        /// </summary>
        readonly DataTable _zoneTable;
        /// <summary>
        /// Wait handle for the deferred capture and draw calls; a registered wait runs its callback
        /// with timeout set to true if 3000 ms pass without a signal.
        /// </summary>
        private readonly AutoResetEvent _ev = new AutoResetEvent(false);

        /// <summary>
        /// Raised with the zone table as the sender, not this control.
        /// </summary>
        public event EventHandler DoneEventHaldler;
        public event EventHandler CancelEventHaldler;
        public event EventHandler<SelectGeoZoneEventArgs> SelectGeoZoneEventHandler;

        private readonly MapPanel _map;

        public PanelGeoFenceMaps(string id, string name, IPlugin pl) : base(id, name, pl)
        {
            InitializeComponent();
            _zoneTable = GeoZone.GetCleerPointsTable();

            MapsManager.Default.GetAvailableMaps(TypeMap.GeoFence, new Dictionary<string, object>());

            _map = new MapPanel
            {
                TypeMap = TypeMap.GeoFence,
                Dock = DockStyle.Fill
            };
            // Holds the last map ID tried, not necessarily the one that activated: if every
            // SetActiveMap throws, it still names the last map, and it stays null only when no
            // geofence maps exist.
            string i = null; 
            foreach (IInterMap map in MapsManager.Default.MapsGeoFence.Values)
            {
                i = map.ID;
                // A map that fails to activate is skipped so the next one can be tried; the first
                // success ends the loop.
                try
                {
                    _map.SetActiveMap(i);
                    break;
                }
                catch
                {
                }
            }

            panel1.Controls.Add(_map.ActiveMapControl);
            _map.BringToFront();
            InitializeToolStripButRefresh();

            _map.KeyDownPressedEvent += map_KeyDownPressedEvent;
            // Only the map picked here gets the capture-support subscription;
            // toolStripButRefresh_DropDownItemClicked moves it when another map is chosen.
            if (i != null)
            {
                Jalterex.Mapping.IInterMap m = MapsManager.Default.MapsGeoFence[i];
                m.SupportsCaptureModeChanged += OnSupportsCaptureModeChanged;
            }
        }

        /// <summary>
        /// Any key pressed on the map while in full screen returns the main form to the work
        /// screen.
        /// </summary>
        void map_KeyDownPressedEvent(object sender, KeyEventArgs e)
        {
            if (_fullScreen)
            {
                IMainForm mainform = DeviceMenu.GetMainForm();
                mainform.WorkScreen();
                toolStripButtonFullScreen.Text = _fullScreen ? Properties.Resources.ExitFullScreenTExt : Properties.Resources.InFullScreenText;
             }
        }

        /// <summary>
        /// Tools follow the active map: when it stops supporting capture, any capture in progress
        /// is ended and the tools are locked into move mode.
        /// </summary>
        private void OnSupportsCaptureModeChanged(object sender, EventArgs e)
        {
            var map = MapsManager.Default.MapsGeoFence[_map.ActiveMapId];
            if (map.SupportsCaptureMode)
            {
                EnableButtons();
            }
            else
            {
                ExitCaptureMode();
                DisableButtons();
            }
        }

        /// <summary>
        /// Builds one drop-down item per geofence map, in key order. With several maps each item is
        /// checkable and starts unchecked; with exactly one, the sole item starts checked. The
        /// array is sized by Count, so s never runs past it, and with no maps an empty array is
        /// added.
        /// </summary>
        private void InitializeToolStripButRefresh()
        {
            ToolStripMenuItem mi;
            var getTestItems = new ToolStripItem[MapsManager.Default.MapsGeoFence.Count];
            var s = 0;
            foreach (string mapName in MapsManager.Default.MapsGeoFence.Keys)
            {
                if (MapsManager.Default.MapsGeoFence.Keys.Count > 1)
                {
                    mi = new ToolStripMenuItem
                    {
                        Checked = false,
                        CheckOnClick = true,
                        CheckState = CheckState.Unchecked,
                        Text = mapName
                    };
                    getTestItems[s] = mi;
                    s++;
                }
                else
                {
                    var m = new ToolStripMenuItem
                    {
                        Checked = true,
                        CheckState = CheckState.Checked,
                        Text = mapName
                    };
                    getTestItems[s] = m;
                    s++;
                }
            }


            toolStripButRefresh.DropDownItems.AddRange(getTestItems);

        }

        /// <summary>
        /// Passes y before x to MapsManager.DrawCircle, with fixed colours Red and Orange and a
        /// width of 3.
        /// </summary>
        public void DrawCircle(double x, double y, double radius)
        {
            MapsManager.Default.DrawCircle(TypeMap.GeoFence, y, x, radius, true, Color.Red, Color.Orange, 3);
        }

        /// <summary>
        /// Rebuilds the zone table from the captured shape and gates Done. A circle gives one row
        /// numbered 0 with its centre and radius. A polygon with 3 or more points gives one row per
        /// point, numbered from 1, but saving is allowed only up to 10 points: 12 points still
        /// yield 12 rows with Done disabled and a tooltip. Fewer than 3 points leave the table
        /// empty.
        /// </summary>
        void MapsManager_GeoFencingZoneEvent(object sender, GeoFenceZoneSelectedEventArgs e)
        {
            switch (e.GeoFenceZoneType)
            {
                case GeoFenceZoneType.Circle:
                    _zoneTable.Clear();
                    _zoneTable.TableName = "ZoneCircleZone";
                    DataRow pointZoneRow = _zoneTable.NewRow();
                    pointZoneRow["Num"] = 0;
                    pointZoneRow["Y"] = e.CircleCenter.Lat;
                    pointZoneRow["X"] = e.CircleCenter.Long;
                    pointZoneRow["Radius"] = e.CircleRadius;
                    _zoneTable.Rows.Add(pointZoneRow);
                    AllowSaving(true);
                    break;

                case GeoFenceZoneType.Polygon:
                    _zoneTable.Clear();
                    if (e.Points.Count >= 3)
                    {
                        _zoneTable.TableName = "PolygonZone";
                        int i = 0;
                        foreach (IGpsLocation point in e.Points)
                        {
                            i++;
                            pointZoneRow = _zoneTable.NewRow();
                            pointZoneRow["Num"] = i;
                            pointZoneRow["X"] = point.Long;
                            pointZoneRow["Y"] = point.Lat;
                            _zoneTable.Rows.Add(pointZoneRow);
                        }
                        if (e.Points.Count > 10)
                        {
                            AllowSaving(false, "The polygon must contain between 3 and 10 points.");
                        }
                        else
                        {
                            AllowSaving(true);
                        }
                    }
                    else
                    {
                        AllowSaving(false);
                    }
                    break;

                default:
                    AllowSaving(false);
                    break;
            }

            // Raised for every zone type, including when the table has just been emptied.
            OnSelectGeoZoneEventHandler(e.GeoFenceZoneType);
        }

        private void OnSelectGeoZoneEventHandler(GeoFenceZoneType geoFenceZoneType)
        {
            if (SelectGeoZoneEventHandler != null)
            {
                SelectGeoZoneEventHandler(this, new SelectGeoZoneEventArgs(_zoneTable, geoFenceZoneType));
            }

        }

        /// <summary>
        /// Subscribers get the table before the view leaves full screen. Unlike Cancel, this does
        /// not end capture mode.
        /// </summary>
        private void DoneToolStripButton_Click(object sender, EventArgs e)
        {
            OnDoneEventHandler(_zoneTable);
            if (_fullScreen)
            {
                IMainForm mainform = DeviceMenu.GetMainForm();
                mainform.InFullScreen += mainform_InFullScreen;
                mainform.WorkScreen();
            }
        }

        private void OnDoneEventHandler(DataTable zoneTable)
        {
            if (DoneEventHaldler != null)
            {
                DoneEventHaldler(zoneTable, new EventArgs());
            }
        }
        /// <summary>
        /// Makes circle the only checked tool and starts circle capture; does nothing while the
        /// tools are locked.
        /// </summary>
        private void cycleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ViewGeofenceMode == false)
            {
                toolStripDropDownButton1.Checked = true;
                toolStripDropDownButton2.Checked = false;
                toolStripButton4.Checked = false;
                InCaptureMode(GeoFenceZoneType.Circle);
            }
        }

        /// <summary>
        /// Changes only the check marks; capture mode is left as it is.
        /// </summary>
        public void CheckCircleButton()
        {
            toolStripDropDownButton1.Checked = true;
            toolStripDropDownButton2.Checked = false;
            toolStripButton4.Checked = false;
        }

        public void CheckMoveButton()
        {
            toolStripDropDownButton1.Checked = false;
            toolStripDropDownButton2.Checked = false;
            toolStripButton4.Checked = true;
        }

        public void EnableButtons()
        {
            ViewGeofenceMode = false;
            toolStripDropDownButton1.Enabled = true;
            toolStripDropDownButton2.Enabled = true;
            toolStripButton4.Enabled = true;
        }

        /// <summary>
        /// Locks the tools into move mode: circle and polygon are disabled and unchecked, and move
        /// stays enabled and checked.
        /// </summary>
        public void DisableButtons()
        {
            ViewGeofenceMode = true;
            toolStripDropDownButton1.Enabled = false;
            toolStripDropDownButton2.Enabled = false;
            toolStripDropDownButton1.Checked = false;
            toolStripDropDownButton2.Checked = false;
            toolStripButton4.Enabled = true;
            toolStripButton4.Checked = true;
        }

        /// <summary>
        /// A null toolTip clears any earlier tooltip text.
        /// </summary>
        public void AllowSaving(bool enalbe, string toolTip = null)
        {
                doneToolStripButton.Enabled = enalbe;
                doneToolStripButton.ToolTipText = toolTip;
        }

        private void poligonToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (ViewGeofenceMode == false)
            {
                toolStripDropDownButton1.Checked = false;
                toolStripDropDownButton2.Checked = true;
                toolStripButton4.Checked = false;
                InCaptureMode(GeoFenceZoneType.Polygon);
            }
        }

        /// <summary>
        /// If the active map is not Enabled, CaptureMode is queued to run once on a pool thread
        /// after _ev is signalled or 3000 ms pass. Otherwise it runs at once with timeout false.
        /// </summary>
        public void InCaptureMode(GeoFenceZoneType geoFenceZoneType)
        {
            if (!MapsManager.Default.MapsGeoFence[_map.ActiveMapId].Enabled)
            {
                ThreadPool.RegisterWaitForSingleObject(_ev, CaptureMode, geoFenceZoneType, 3000, true);
            }
            else
            {
                CaptureMode(geoFenceZoneType, false);
            }
        }

        /// <summary>
        /// Runs the mode switch on the UI thread. After a timeout it first zooms the map to the
        /// band from latitude 70 to -70 and longitude -180 to 180. Exiting before entering keeps a
        /// single active capture mode. The tools are then enabled, and Done stays disabled until a
        /// zone event allows saving.
        /// </summary>
        private void CaptureMode(object state, bool timeout)
        {
            var geoFenceZoneType = (GeoFenceZoneType) state;
            var invoke = new MethodInvoker(delegate
                                               {
                                                   if (timeout)
                                                       MapsManager.Default.ZoomTo(TypeMap.GeoFence,new GpsLocation(70, -180),new GpsLocation(-70,180));
                                                   ExitCaptureMode();
                                                   EnterCaptureMode(geoFenceZoneType);
                                                   MapsManager.Default.KeyDownEvent += map_KeyDownPressedEvent;
                                                   EnableButtons();
                                                   AllowSaving(false);
                                               });
            if (InvokeRequired)
            {
                Invoke((Delegate)invoke);
            }
            else
            {
                invoke();
            }
            
        }

        /// <summary>
        /// Removing the handler before adding it keeps exactly one subscription, however often
        /// capture mode is entered.
        /// </summary>
        private void EnterCaptureMode(GeoFenceZoneType geoFenceZoneType)
        {
            MapsManager.Default.GeoFencingZoneEvent -= MapsManager_GeoFencingZoneEvent;
            MapsManager.Default.GeoFencingZoneEvent += MapsManager_GeoFencingZoneEvent;
            MapsManager.Default.EnterGeoFencingCaptureMode(geoFenceZoneType);
        }

        private void ExitCaptureMode()
        {
            MapsManager.Default.GeoFencingZoneEvent -= MapsManager_GeoFencingZoneEvent;
            MapsManager.Default.ExitGeoFencingCaptureMode();
        }

        /// <summary>
        /// Leaves full screen before raising Cancel, then ends capture mode so no further zone
        /// events update the table.
        /// </summary>
        private void CancelToolStripButton_Click(object sender, EventArgs e)
        {
            if (_fullScreen)
            {
                IMainForm mainform = DeviceMenu.GetMainForm();
                mainform.InFullScreen += mainform_InFullScreen;
                mainform.WorkScreen();
            }
            OnCancelEventHandler();
            ExitCaptureMode();
        }

        private void OnCancelEventHandler()
        {
            if (CancelEventHaldler != null)
            {
                CancelEventHaldler(this, new EventArgs());
                
            }

            
        }

        private void Draw(object state, bool timeout)
        {
            if (InvokeRequired)
            {
                Invoke((MethodInvoker)delegate { Draw(state, timeout); });
                return;
            }
            var zones = (List<GeoZone>) state;
            foreach (var zone in zones)
            {
                if (zone != null)
                {
                    if (zone.IsCircle)
                    {
                        double longt = Convert.ToDouble(zone.ZoneTable.Rows[0]["X"]);
                        double latt = Convert.ToDouble(zone.ZoneTable.Rows[0]["Y"]);
                        double radius = Convert.ToDouble(zone.ZoneTable.Rows[0]["Radius"]);
                        MapsManager.Default.DrawCircle(TypeMap.GeoFence, longt, latt, radius, true, Color.Green, Color.Orange, (int) zone.FenceWidth);
                    }
                    else
                    {
                        DataTable table = zone.ZoneTable;
                        var polygonPoints = new List<IGpsLocation>(table.Rows.Count);
                        for (int i = 0; i < table.Rows.Count; i++)
                        {
                            polygonPoints.Add(new GpsLocation((double)table.Rows[i]["Y"], (double)table.Rows[i]["X"]));
                        }
                        MapsManager.Default.DrawPolygon(TypeMap.GeoFence, polygonPoints, true, Color.Green, Color.Orange, (int) zone.FenceWidth);
                    }
                }
            }
        }

        /// <summary>
        /// Draws nothing when no map is active; otherwise it uses the same deferral as
        /// InCaptureMode when the map is not yet Enabled.
        /// </summary>
        internal void DrawGeoFence(List<GeoZone> zones)
        {
            if (_map.ActiveMapId == null)
                return;
            if (!MapsManager.Default.MapsGeoFence[_map.ActiveMapId].Enabled)
            {
                ThreadPool.RegisterWaitForSingleObject(_ev, Draw, zones, 3000, true);
            }
            else
            {
                Draw(zones, false);
            }
        }

        /// <summary>
        /// Only requests the switch; _fullScreen and the button text are updated when the main form
        /// raises InFullScreen.
        /// </summary>
        private void toolStripButtonFullScreen_Click(object sender, EventArgs e)
        {
            IMainForm mainform = DeviceMenu.GetMainForm();
            mainform.InFullScreen += mainform_InFullScreen;
            if (!_fullScreen)
            {
                mainform.FullScreen();
                
                return;
            }
            mainform.WorkScreen();
            
        }

        /// <summary>
        /// The main form passes the new full-screen state as a boxed bool in sender; any other
        /// sender type makes the cast throw.
        /// </summary>
        private void mainform_InFullScreen(object sender, EventArgs e)
        {
            _fullScreen = (bool)sender;
            toolStripButtonFullScreen.Text = _fullScreen ? Properties.Resources.ExitFullScreenTExt : Properties.Resources.InFullScreenText;
            
        }

        /// <summary>
        /// Keeps a single checked map by unchecking every other item. The foreach cast works
        /// because every drop-down item is built as a ToolStripMenuItem.
        /// </summary>
        private void toolStripButRefresh_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            foreach (ToolStripMenuItem m in toolStripButRefresh.DropDownItems)
            {
                if (m != e.ClickedItem)
                    m.Checked = false;
            }
            // The capture-support subscription moves from the old active map to the new one, so
            // only the displayed map can toggle the tools.
            MapsManager.Default.MapsGeoFence[_map.ActiveMapId].SupportsCaptureModeChanged -=
                OnSupportsCaptureModeChanged;
            _map.SetActiveMap(e.ClickedItem.Text);
            MapsManager.Default.MapsGeoFence[_map.ActiveMapId].SupportsCaptureModeChanged +=
                OnSupportsCaptureModeChanged;
            // The old map's control is removed and replaced by the new map's control.
            panel1.Controls.Clear();
            panel1.Controls.Add(_map.ActiveMapControl);
            // Re-enters capture mode with no zone type and marks move as the current tool.
            if (ViewGeofenceMode == false)
            {
                InCaptureMode(GeoFenceZoneType.None);
                    CheckMoveButton();
                }
        }

        /// <summary>
        /// The designer does not set CheckOnClick here, so Checked is the state before this click.
        /// Clicking an unchecked move button selects move and ends capture. Clicking it while
        /// checked switches to circle capture, unless the tools are locked.
        /// </summary>
        private void toolStripButton4_Click_1(object sender, EventArgs e)
        {
            if (toolStripButton4.Checked == false)
            {
                toolStripDropDownButton1.Checked = false;
                toolStripDropDownButton2.Checked = false;
                toolStripButton4.Checked = true;
                ExitCaptureMode();
            }
            else if (ViewGeofenceMode == false)
            {
                toolStripDropDownButton1.Checked = true;
                toolStripDropDownButton2.Checked = false;
                toolStripButton4.Checked = false;
                InCaptureMode(GeoFenceZoneType.Circle);

            }
        }

        /// <summary>
        /// Escape pressed on the toolbar leaves full screen; other keys, and Escape outside full
        /// screen, are ignored.
        /// </summary>
        private void toolStripMenu_KeyDown(object sender, KeyEventArgs e)
        {
                if (e.KeyCode == Keys.Escape)
                {
                    var mainForm = DeviceMenu.GetMainForm();
                    if (_fullScreen)
                    {
                        mainForm.WorkScreen();
                    }
                }
        }

        public override void InitializeParameters()
        {
        }
    }
}
