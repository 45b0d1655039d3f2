using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Jalterex.Mapping;
using Jalterex.Logging;
using System.Reflection;
using GH1x00Configurator.Common.Mapping;

namespace GH1x00Configurator.Mapping.GUI
{
	/// <summary>
	/// Panel component used solely for displaying and manipulating maps
	/// </summary>
	public partial class MapPanel : UserControl
	{

		#region Logging
		static readonly ILog Log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
		#endregion

		#region Fields

		/// <summary>
		/// Identifies which map is currently active
		/// </summary>
		string _activeMapId;

		/// <summary>
		/// Stores registered map controls (mapId as key)
		/// </summary>
		readonly Dictionary<string, Control> _mapControls = new Dictionary<string, Control>();

		/// <summary>
		/// Holds currently active map control
		/// </summary>
		Control _activeMapControl;

		Control activeControlPanel;

		/// <summary>
		/// Type of maps handled by this control
		/// </summary>
		TypeMap _typeMap;

		#endregion

		#region Events
		/// <summary>
		/// Event raised when active map changes
		/// </summary>
		event EventHandler activeMapChanged;

		/// <summary>
		/// Invoked wnen mouse goes up while double clicking the map. 
		/// </summary>
		event EventHandler activateMe;

		/// <summary>
		/// Event raised when a key is pressed on a map control
		/// </summary>
		event KeyEventHandler keyDownPressedEvent;

		#endregion

		#region Constructors

		/// <summary>
		/// Basic constructor
		/// </summary>
		public MapPanel()
		{
			InitializeComponent();
			InitializeMaps();
		}

		/// <summary>
		/// Prepares map configuration parameters (based upon the configuration).
		/// </summary>
		void InitializeMaps()
		{
			#region Common parameters

			var configParams = new Dictionary<string, object>();
			var googleMapParams = new Dictionary<string, object>();
			configParams.Add("GoogleMaps", googleMapParams);
			configParams.Add("TwoDalraraMaps", true);

			var dalraraParam = new Dictionary<string, object>();
			dalraraParam.Add("allowTitleChange", false);
			configParams.Add("Dalrara1", dalraraParam);
			// Both entries share one dictionary instance, so changing it for one changes it for
			// both.
			configParams.Add("Dalrara2", dalraraParam);
			#endregion

			#region Proxy Configuration parameters
			var proxyServer = new Dictionary<string, object>();
			proxyServer.Add("UseCustomProxyServer", Common.AppConfig.Default.UseCustomProxyServer);
			proxyServer.Add("CustomProxyServerAddress", Common.AppConfig.Default.CustomProxyServerAddress); // addr
			proxyServer.Add("CustomProxyServerPort", Common.AppConfig.Default.CustomProxyServerPort); // port
			proxyServer.Add("CustomProxyServerReqAuth", Common.AppConfig.Default.CustomProxyServerReqAuth); // reqAuth
			proxyServer.Add("CustomProxyServerUserName", Common.AppConfig.Default.CustomProxyServerUserName); // username
			proxyServer.Add("CustomProxyServerPassword", Common.AppConfig.Default.CustomProxyServerPassword); // pwd

			configParams.Add("CommonParameters", proxyServer);
			#endregion
		}

		#endregion

		#region Properties

		/// <summary>
		/// Assigns type map to the this control. Must be called before calling any other methods.
		/// </summary>
		public TypeMap TypeMap
		{
			set
			{
				_typeMap = value;
			}
			get
			{
				return _typeMap;
			}
		}

		/// <summary>
		/// Raised when keyboard key is pressed on the active map control.
		/// </summary>
		public event KeyEventHandler KeyDownPressedEvent
		{
			add
			{
				keyDownPressedEvent += value;
			}
			remove
			{
				keyDownPressedEvent -= value;
			}
		}

		/// <summary>
		/// Raised when active map changes. Can be raised from code(using methods of the same control,e.g. it (Map panel) is used as
		/// data source for several other controls), in the case server, or client synchronously changes map.
		/// </summary>
		public event EventHandler ActiveMapChanged
		{
			add
			{
				activeMapChanged += value;
			}
			remove
			{
				activeMapChanged -= value;
			}
		}

		/// <summary>
		/// Represents active map id.
		/// </summary>
		public string ActiveMapId
		{
			get
			{
				return _activeMapId;
			}
			set
			{
				// Setting the property goes through SetActiveMap, so it swaps the control and
				// raises ActiveMapChanged.
				SetActiveMap(value);
			}
		}

		/// <summary>
		/// Returns control of active map (<see cref="ActiveMapId"/>)
		/// </summary>
		public Control ActiveMapControl
		{
			get
			{
				return _activeMapControl;
			}
		}

		/// <summary>
		/// Raised upon another control double clicks on this control.
		/// </summary>
		public event EventHandler ActivateMe
		{
			add
			{
				activateMe += value;
			}
			remove
			{
				activateMe -= value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Sets active map. Sets internal reference to the active map and the control of the map. Once this happens it is also added to the viable map controls (<see cref="_mapControls"/>)
		/// </summary>
		/// <param name="mapId"></param>
		public void SetActiveMap(string mapId)
		{
			// Assigning the id that is already active does nothing and raises no event. A null
			// mapId differs from a set id, but the dictionary lookups below throw on a null key.
			if (_activeMapId != mapId)
			{
				Control newMapControl = null;
				Dictionary<string, IInterMap> mapsIndexedByIds = null;

				// Any TypeMap other than GeoFence uses the trip-log maps.
				if (_typeMap == TypeMap.GeoFence)
				{
					mapsIndexedByIds = Common.Mapping.MapsManager.Default.MapsGeoFence;
					foreach (var m in mapsIndexedByIds.Values)
					{
						// Removing the handler before adding it keeps exactly one subscription per
						// map, however often this method runs.
						m.KeyDownEvent -= MapPanel_KeyDownEvent;
						m.KeyDownEvent += MapPanel_KeyDownEvent;
					}
				}
				else
				{
					mapsIndexedByIds = Common.Mapping.MapsManager.Default.MapsLog;
					foreach (var m in mapsIndexedByIds.Values)
					{
						m.KeyDownEvent -= MapPanel_KeyDownEvent;
						m.KeyDownEvent += MapPanel_KeyDownEvent;
					}
				}

				// get newMapControl control
				if (!_mapControls.ContainsKey(mapId))
				{
					// An id found in neither the cache nor the manager leaves newMapControl null,
					// so the shown map and ActiveMapId stay unchanged.
					if (mapsIndexedByIds.ContainsKey(mapId))
					{
						try
						{
							newMapControl = mapsIndexedByIds[mapId].MapControl;
							// Docking is set once here; cached controls are reused with it already
							// set.
							newMapControl.Dock = DockStyle.Fill;
							_mapControls.Add(mapId, newMapControl);
						}
						catch (Exception e)
						{
							Log.Error("While creating map: " + mapId, e);
							// Rethrown after logging, so the map is not cached, the active map
							// stays as it was, and no change event is raised.
							throw;
						}
					}
				}
				else
				{
					// otherwise use from cache
					if (_mapControls.ContainsKey(mapId))
					{
						newMapControl = _mapControls[mapId];
					}
				}

				if (newMapControl != null)
				{
					// remove current map control
					if(_activeMapControl != null)
					{
						// Only one map control is a child of the panel at a time; the removed one
						// stays in the cache for reuse.
						panel.Controls.Remove(_activeMapControl);
					}

					// add the active map control to child controls.
					panel.Controls.Add(newMapControl);

					// update active map
					_activeMapId = mapId;
					_activeMapControl = newMapControl;
				}

				// Raised for every id that differs from the active one, including an unknown id
				// where the active map did not change.
				OnActiveMapChanged();
			}
		}

		void MapPanel_KeyDownEvent(object sender, KeyEventArgs e)
		{
			// The sender is the map that raised the key press and is passed on unchanged.
			OnKeyDownPressedEvent(sender, e);
		}

		protected virtual void OnKeyDownPressedEvent(object sender, KeyEventArgs e)
		{
			// The delegate is null when nobody has subscribed.
			if (keyDownPressedEvent != null)
			{
				keyDownPressedEvent(sender, e);
			}
		}

		protected virtual void OnActiveMapChanged()
		{
			if (activeMapChanged != null)
			{
				activeMapChanged(this, EventArgs.Empty);
			}
		}
		#endregion

		#region Dispose
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion


	}
}
