/*
 * Supplies an OpenStreetMap flavour of the OpenLayers-based map by overriding the base map's
 * identity, icon and configuration. The layer and option properties return JavaScript literal text
 * that is built once per instance, with localized titles from resources spliced in.
 */
using System.Drawing;
using Jalterex.Mapping.OpenLayers;

namespace Jalterex.Mapping.OpenStreetMap
{
	public sealed class Map : OpenLayers.Map
	{
		private const string MapName = "OpenStreetMap";
		private const string DefaultUrls = "[" +
											"   \"http://a.tile.openstreetmap.org/${z}/${x}/${y}.png\"," +
											"   \"http://b.tile.openstreetmap.org/${z}/${x}/${y}.png\"," +
											"   \"http://c.tile.openstreetmap.org/${z}/${x}/${y}.png\"" +
											"]";

		/// <summary>
		/// A JavaScript array holding a single OSM base layer that round-robins over three tile
		/// hosts; buffer 0 loads no tiles beyond the visible area, which the localized layer title
		/// states.
		/// </summary>
		private readonly string _defaultLayers = "[" +
												"   new OpenLayers.Layer.OSM('OSM (" + Properties.Resources.WithoutBuffer + ")', [" +
												"   \"http://a.tile.openstreetmap.org/${z}/${x}/${y}.png\"," +
												"   \"http://b.tile.openstreetmap.org/${z}/${x}/${y}.png\"," +
												"   \"http://c.tile.openstreetmap.org/${z}/${x}/${y}.png\"], {" +
												"       buffer: 0," +
												"       attribution: 'CC-By-SA 2.0"
												+ " by <a href=\"http://openstreetmap.org/\">OpenStreetMap</a>'," +
												"       isBaseLayer: true" +
												"    })" +
												"]";

		/// <summary>
		/// A JavaScript object literal that selects the spherical Mercator projection and names the
		/// zone, polyline and pushpin layers with resource titles.
		/// </summary>
		private readonly string _defaultMapOptions = "{" +
													"    transitionEffect: 'resize'," +
													"    projection: new OpenLayers.Projection('EPSG:900913')," +
													"    ZonesLayerTitle: '" + Properties.Resources.ZonesLayerTitle + "'," +
													"    PolylinesLayerTitle: '" + Properties.Resources.PolylinesLayerTitle + "'," +
													"    PushpinsLayerTitle: '" + Properties.Resources.PushpinsLayerTitle + "'" + "}";

		#region Overrides of Map

		/// <summary>
		/// ID and Name both return the same constant.
		/// </summary>
		public override string ID
		{
			get { return MapName; }
		}

		public override string Name
		{
			get { return MapName; }
		}

		public override Icon MapIcon
		{
			// A new Icon is created from the resource bitmap on every read.
			get { return Icon.FromHandle(Properties.Resources.map_icon.GetHicon()); }
		}

		public override string MapOptions
		{
			get { return _defaultMapOptions; }
		}

		public override string Layer
		{
			get { return _defaultLayers; }
		}

		#endregion
	}
}
