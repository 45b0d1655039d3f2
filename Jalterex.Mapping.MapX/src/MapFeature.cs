using AxMapXLib;
using MapXLib;
using System;
using System.Drawing;
using System.Linq;
using Point = MapXLib.Point;

namespace Jalterex.Mapping.MapX
{
    /// <summary>
    /// Holds one map shape (a polygon, a circle or a polyline) with its border colour and width,
    /// and turns it into a styled MapX feature on request. The polygon and polyline constructor
    /// leaves center and radius unset, and the circle constructor leaves points null.
    /// </summary>
    internal class MapFeature
    {
        /// <summary>
        /// Circle feature resolution.
        /// </summary>
        const int circleResolution = 360;

        /// <summary>
        /// The points.
        /// </summary>
        private Points points;

        /// <summary>
        /// The border color.
        /// </summary>
        private Color borderColor;

        /// <summary>
        /// The width of the border.
        /// </summary>
        private short borderWidth;

        /// <summary>
        /// The feature.
        /// </summary>
        private Feature feature;

        /// <summary>
        /// The source feature.
        /// </summary>
        private Feature sourceFeature;

        /// <summary>
        /// Type of the geofence region.
        /// </summary>
        private MapFeatureType geofenceRegionType;

        /// <summary>
        /// The radius (for circular features).
        /// </summary>
        private double radius;

        /// <summary>
        /// The center (for circular features).
        /// </summary>
        private Point center;

        /// <summary>
        /// Initializes a new instance of the <see cref="MapFeature"/> class.
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="points">The points.</param>
        /// <param name="borderColor">The border color.</param>
        /// <param name="borderWidth">Width of the border.</param>
        internal MapFeature(MapFeatureType type, Points points, Color borderColor, short borderWidth)
        {
            this.GeofenceRegionType = type;
            this.points = points;
            this.borderColor = borderColor;
            this.borderWidth = borderWidth;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MapFeature"/> class.
        /// </summary>
        /// <param name="center">The center.</param>
        /// <param name="radius">The radius.</param>
        /// <param name="borderColor">The border color.</param>
        /// <param name="borderWidth">Width of the border.</param>
        internal MapFeature(Point center, double radius, Color borderColor, short borderWidth)
        {
            this.GeofenceRegionType = MapFeatureType.Circle;
            this.center = center;
            this.radius = radius;
            this.borderColor = borderColor;
            this.borderWidth = borderWidth;
        }

        /// <summary>
        /// Gets or sets the center.
        /// </summary>
        /// <value>The center.</value>
        internal Point Center
        {
            get
            {
                return this.center;
            }

            set
            {
                this.center = value;
            }
        }

        /// <summary>
        /// Gets or sets the radius.
        /// </summary>
        /// <value>The radius.</value>
        internal double Radius
        {
            get
            {
                return this.radius;
            }

            set
            {
                this.radius = value;
            }
        }

        /// <summary>
        /// Gets or sets the type of the geofence region.
        /// </summary>
        /// <value>The type of the geofence region.</value>
        internal MapFeatureType GeofenceRegionType
        {
            get 
            { 
                return this.geofenceRegionType;
            }

            set 
            {
                this.geofenceRegionType = value;
            }
        }

        /// <summary>
        /// Gets the source feature.
        /// </summary>
        /// <value>The source feature.</value>
        internal Feature SourceFeature
        {
            get
            {
                return this.sourceFeature;
            }
        }

        /// <summary>
        /// Gets the feature.
        /// </summary>
        /// <value>The feature.</value>
        internal Feature Feature
        {
            get
            {
                return this.feature;
            }
        }

        /// <summary>
        /// Gets or sets the width of the border.
        /// </summary>
        /// <value>The width of the border.</value>
        internal short BorderWidth
        {
            get
            {
                return this.borderWidth;
            }

            set
            {
                this.borderWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the color of the border.
        /// </summary>
        /// <value>The color of the border.</value>
        internal Color BorderColor
        {
            get
            {
                return this.borderColor;
            }

            set
            {
                this.borderColor = value;
            }
        }

        /// <summary>
        /// Gets or sets the points.
        /// </summary>
        /// <value>The points.</value>
        internal Points Points
        {
            get
            {
                return this.points;
            }

            set
            {
                this.points = value;
            }
        }

        /// <summary>
        /// Add layer feature to map.
        /// </summary>
        /// <param name="map">The map.</param>
        /// <param name="layer">The layer.</param>
        /// <returns>Resulting map layer</returns>
        internal Feature AddToMapLayer(AxMap map, Layer layer)
        {
            // A null return means nothing was added to the layer. SourceFeature and Feature then
            // keep their values from any earlier call.
            if (this.GeofenceRegionType == MapFeatureType.Polygon)
            {
                // A region needs more than two points, so at least three. With fewer, null is
                // returned before sourceFeature is changed.
                if (this.points.Count > 2)
                {
                    this.sourceFeature = this.createGeofenceRegionSourceFeature(map);
                }
                else
                {
                    return null;
                }
            }
            else if (this.GeofenceRegionType == MapFeatureType.Circle)
            {
                // A circle uses only center and radius, so points is never read here and may be
                // null.
                this.sourceFeature = this.createGeofenceCircularRegionSourceFeature(map);
            }
            else if (this.GeofenceRegionType == MapFeatureType.Polyline)
            {
                // A polyline needs at least two points, so a single point is rejected and
                // returns null.
                if (this.points.Count > 1)
                {
                    this.sourceFeature = this.createPolylineSourceFeature(map);
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // Any other feature type returns null and leaves the layer unchanged.
                return null;
            }

            // AddFeature returns the feature as stored in the layer, which is kept apart from the
            // source feature. Both stay reachable through the Feature and SourceFeature
            // properties.
            this.feature = layer.AddFeature(this.sourceFeature);

            return this.feature;
        }

        /// <summary>
        /// Create source feature from geofence region.
        /// </summary>
        /// <param name="axMap">Map control.</param>
        /// <returns>Created map feature</returns>
        private Feature createGeofenceRegionSourceFeature(AxMap axMap)
        {
            Feature feature = new Feature();
            // The new feature is bound to the map control before its type, style and parts are
            // set.
            feature.Attach(axMap.GetOcx());

            feature.Type = FeatureTypeConstants.miFeatureTypeRegion;

            // ToOle gives a BGR-ordered value, so Color.Red becomes 0x0000FF (255). It is cast to
            // uint for MapX.
            feature.Style.RegionBorderColor = (uint)ColorTranslator.ToOle(this.BorderColor);
            feature.Style.RegionBorderStyle = PenStyleConstants.miPenStyleSolid;
            feature.Style.RegionBorderWidth = this.BorderWidth;
            // The border width is measured in screen pixels, so the line keeps the same thickness
            // at every zoom level.
            feature.Style.RegionBorderWidthUnit = StyleUnitConstants.miStyleUnitPixel;
            // With a transparent region and no fill pattern, only the outline is drawn and the map
            // underneath stays visible.
            feature.Style.RegionTransparent = true;
            feature.Style.RegionPattern = FillPatternConstants.miPatternNone;

            // All points are added as a single part. Their order sets the order of the region's
            // vertices.
            feature.Parts.Add(this.Points);

            return feature;
        }

        /// <summary>
        /// Create source feature from geofence circular region.
        /// </summary>
        /// <param name="axMap">Map control.</param>
        /// <returns>Created map feature</returns>
        private Feature createGeofenceCircularRegionSourceFeature(AxMap axMap)
        {
            // This style matches the one set on polygon regions, so circles and polygons look the
            // same.
            Style style = new Style();
            style.RegionBorderColor = (uint)ColorTranslator.ToOle(this.borderColor);
            style.RegionBorderWidth = this.borderWidth;
            style.RegionBorderWidthUnit = StyleUnitConstants.miStyleUnitPixel;
            style.RegionBorderStyle = PenStyleConstants.miPenStyleSolid;
            style.RegionTransparent = true;
            style.RegionPattern = FillPatternConstants.miPatternNone;

            // The radius is read in kilometres, so a radius of 2.5 gives a circle 5 km across. The
            // outline is drawn with 360 points.
            Feature feature = axMap.FeatureFactory.CreateCircularRegion(
                CircleTypeConstants.miCircleTypeMap,
                this.center,
                this.radius,
                MapUnitConstants.miUnitKilometer,
                circleResolution,
                style);
            return feature;
        }

        /// <summary>
        /// Create source feature from polyline.
        /// </summary>
        /// <param name="axMap">Map control.</param>
        /// <returns>Created map feature</returns>
        private Feature createPolylineSourceFeature(AxMap axMap)
        {
            Feature feature = new Feature();
            feature.Attach(axMap.GetOcx());

            feature.Type = FeatureTypeConstants.miFeatureTypeLine;

            // Lines use the border colour and width as their line colour and width. The width is
            // measured in pixels.
            feature.Style.LineColor = (uint)ColorTranslator.ToOle(this.BorderColor);
            feature.Style.LineStyle = PenStyleConstants.miPenStyleSolid;
            feature.Style.LineWidth = this.BorderWidth;
            feature.Style.LineWidthUnit = StyleUnitConstants.miStyleUnitPixel;

            // The points are used in their given order as the vertices of the polyline.
            feature.Parts.Add(this.Points);

            return feature;
        }
    }
}
