/*
 * Holds the map and track display settings in one shared object that views read and bind to
 * through Default. Each property keeps its own private field, and its setter compares the new
 * value with the stored one before writing and calling OnPropertyChanged with the property's own
 * name. Subscribers attach to PropertyChanged on that shared object and are called synchronously,
 * inside the setter, on the thread that made the assignment. No setter checks ranges or rejects
 * values, and no call order is needed: every property can be read or written at any time.
 */
using System.Collections.Generic;
using System.ComponentModel;

using Jalterex.Mapping;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Map display settings held as one shared instance. Each setter raises PropertyChanged only
    /// when the value actually changes, so bound views don't refresh for no reason.
    /// </summary>
    public class MapConfig : INotifyPropertyChanged
    {
        /// <summary>
        /// Built once when the type is first used. Until set, every field holds its type default:
        /// false, 0, Color.Empty or a null list.
        /// </summary>
        private static MapConfig defaultInstance = new MapConfig();

        /// <summary>
        /// Always returns the same object and has no setter, so the instance itself can't be
        /// swapped out, while its properties stay writable by any caller. The class still has the
        /// implicit public constructor, so new MapConfig() builds a separate object whose changes
        /// don't reach subscribers of Default.
        /// </summary>
        public static MapConfig Default
        {
            get
            {
                return defaultInstance;
            }
        }

        /// <summary>
        /// Handlers receive the property name as a literal string, so renaming a property also
        /// means changing its string or bound listeners will stop matching.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Protected, so a derived class can raise the event for its own properties; the sender
        /// passed to handlers is always this object.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        bool excludeEngineOffPoints;
        /// <summary>
        /// Assigning the value the field already holds raises nothing, e.g. setting true twice in a
        /// row raises one event, not two.
        /// </summary>
        public bool ExcludeEngineOffPoints
        {
            get
            {
                return excludeEngineOffPoints;
            }
            set
            {
                if (excludeEngineOffPoints != value)
                {
                    excludeEngineOffPoints = value;
                    OnPropertyChanged("ExcludeEngineOffPoints");
                }
            }
        }

        double minDistanceInTrackWhenEngineOff;
        /// <summary>
        /// The check uses double !=, so assigning NaN raises the event every time even when the
        /// field already holds NaN, while switching between 0.0 and -0.0 raises nothing because the
        /// two compare equal.
        /// </summary>
        public double MinDistanceInTrackWhenEngineOff
        {
            get
            {
                return minDistanceInTrackWhenEngineOff;
            }
            set
            {
                if (minDistanceInTrackWhenEngineOff != value)
                {
                    minDistanceInTrackWhenEngineOff = value;
                    OnPropertyChanged("MinDistanceInTrackWhenEngineOff");
                }
            }
        }

        double minDistanceInTrack;
        /// <summary>
        /// Only the value is stored; nothing here ties it to MinDistanceInTrackWhenEngineOff or
        /// checks that either distance is positive.
        /// </summary>
        public double MinDistanceInTrack
        {
            get
            {
                return minDistanceInTrack;
            }
            set
            {
                if (minDistanceInTrack != value)
                {
                    minDistanceInTrack = value;
                    OnPropertyChanged("MinDistanceInTrack");
                }
            }
        }

        short stopSpeed;
        /// <summary>
        /// A short, so values run from -32768 to 32767, and negative speeds are accepted as they
        /// are.
        /// </summary>
        public short StopSpeed
        {
            get
            {
                return stopSpeed;
            }
            set
            {
                if (stopSpeed != value)
                {
                    stopSpeed = value;
                    OnPropertyChanged("StopSpeed");
                }
            }
        }

        bool showDirections;
        public bool ShowDirections
        {
            get
            {
                return showDirections;
            }
            set
            {
                if (showDirections != value)
                {
                    showDirections = value;
                    OnPropertyChanged("ShowDirections");
                }
            }
        }

        bool showGeoFenceZones;
        public bool ShowGeoFenceZones
        {
            get
            {
                return showGeoFenceZones;
            }
            set
            {
                if (showGeoFenceZones != value)
                {
                    showGeoFenceZones = value;
                    OnPropertyChanged("ShowGeoFenceZones");
                }
            }
        }

        SymbolSize mapSymbolSize;
        /// <summary>
        /// Change detection relies on the != operator of SymbolSize, so whether two sizes count as
        /// equal is decided by that type.
        /// </summary>
        public SymbolSize MapSymbolSize
        {
            get
            {
                return mapSymbolSize;
            }
            set
            {
                if (mapSymbolSize != value)
                {
                    mapSymbolSize = value;
                    OnPropertyChanged("MapSymbolSize");
                }
            }
        }

        bool showLastKnownLocation;
        public bool ShowLastKnownLocation
        {
            get
            {
                return showLastKnownLocation;
            }
            set
            {
                if (showLastKnownLocation != value)
                {
                    showLastKnownLocation = value;
                    OnPropertyChanged("ShowLastKnownLocation");
                }
            }
        }

        /// <summary>
        /// Color equality compares the stored value and name too, so a named color and the same
        /// ARGB value can count as different.
        /// </summary>
        System.Drawing.Color mapLineColor;
        /// <summary>
        /// The field starts as Color.Empty, so the first assignment of any visible color raises
        /// MapLineColor.
        /// </summary>
        public System.Drawing.Color MapLineColor
        {
            get
            {
                return mapLineColor;
            }
            set
            {
                if (mapLineColor != value)
                {
                    mapLineColor = value;
                    OnPropertyChanged("MapLineColor");
                }
            }
        }

        int mapLineWidth;
        /// <summary>
        /// Zero and negative widths pass through unchanged, for example 0 is stored and announced
        /// like any other value.
        /// </summary>
        public int MapLineWidth
        {
            get
            {
                return mapLineWidth;
            }
            set
            {
                if (mapLineWidth != value)
                {
                    mapLineWidth = value;
                    OnPropertyChanged("MapLineWidth");
                }
            }
        }

        bool showObjectsNumbersInMap;
        public bool ShowObjectsNumbersInMap
        {
            get
            {
                return showObjectsNumbersInMap;
            }
            set
            {
                if (showObjectsNumbersInMap != value)
                {
                    showObjectsNumbersInMap = value;
                    OnPropertyChanged("ShowObjectsNumbersInMap");
                }
            }
        }

        /// <summary>
        /// Changes are detected by reference only. Adding to or removing from the current list
        /// raises no notification; assign a new list to signal a change.
        /// </summary>
        List<string> mapInfoLastLoadedMapPaths;
        /// <summary>
        /// The getter hands out the stored list itself, so a caller that reads it and then adds
        /// paths changes the shared settings for every reader without any event.
        /// </summary>
        public List<string> MapInfoLastLoadedMapPaths
        {
            get
            {
                return mapInfoLastLoadedMapPaths;
            }
            set
            {
                // A different list with the same items still counts as a change.
                if (mapInfoLastLoadedMapPaths != value)
                {
                    // Assigning null after a list is a change too and raises the event, after
                    // which readers get null back.
                    mapInfoLastLoadedMapPaths = value;
                    OnPropertyChanged("MapInfoLastLoadedMapPaths");
                }
            }
        }

        bool useIButton;
        /// <summary>
        /// Stored and announced like the other flags; nothing in this class reads it.
        /// </summary>
        public bool UseIButton
        {
            get
            {
                return useIButton;
            }
            set
            {
                if (useIButton != value)
                {
                    useIButton = value;
                    OnPropertyChanged("UseIButton");
                }
            }
        }

        int minSatellitesInTrack;
        /// <summary>
        /// Any int is accepted, including zero and negative counts.
        /// </summary>
        public int MinSatellitesInTrack
        {
            get
            {
                return minSatellitesInTrack;
            }
            set
            {
                if (minSatellitesInTrack != value)
                {
                    minSatellitesInTrack = value;
                    OnPropertyChanged("MinSatellitesInTrack");
                }
            }
        }

        System.Drawing.Color geofencingNewLineColor;
        /// <summary>
        /// Kept apart from GeofencingLineColor, so the two colors change and notify independently
        /// under different property names.
        /// </summary>
        public System.Drawing.Color GeofencingNewLineColor
        {
            get
            {
                return geofencingNewLineColor;
            }
            set
            {
                if (geofencingNewLineColor != value)
                {
                    geofencingNewLineColor = value;
                    OnPropertyChanged("GeofencingNewLineColor");
                }
            }
        }

        System.Drawing.Color geofencingLineColor;
        /// <summary>
        /// Starts as Color.Empty like the other colors until a caller assigns one.
        /// </summary>
        public System.Drawing.Color GeofencingLineColor
        {
            get
            {
                return geofencingLineColor;
            }
            set
            {
                if (geofencingLineColor != value)
                {
                    geofencingLineColor = value;
                    OnPropertyChanged("GeofencingLineColor");
                }
            }
        }

        int geofencingLineWidth;
        /// <summary>
        /// Like MapLineWidth, no lower or upper bound is enforced.
        /// </summary>
        public int GeofencingLineWidth
        {
            get
            {
                return geofencingLineWidth;
            }
            set
            {
                if (geofencingLineWidth != value)
                {
                    geofencingLineWidth = value;
                    OnPropertyChanged("GeofencingLineWidth");
                }
            }
        }

        /// <summary>
        /// Kept as a raw int; no range is enforced here.
        /// </summary>
        int objectSymbolClientDataSourceType;
        /// <summary>
        /// Callers decide what each number means; the setter only compares and stores it.
        /// </summary>
        public int ObjectSymbolClientDataSourceType
        {
            get
            {
                return objectSymbolClientDataSourceType;
            }
            set
            {
                if (objectSymbolClientDataSourceType != value)
                {
                    objectSymbolClientDataSourceType = value;
                    OnPropertyChanged("ObjectSymbolClientDataSourceType");
                }
            }
        }

        bool optimizedMapCentering;
        /// <summary>
        /// The last setting follows the same pattern: changing it from false to true raises one
        /// event named "OptimizedMapCentering".
        /// </summary>
        public bool OptimizedMapCentering
        {
            get
            {
                return optimizedMapCentering;
            }
            set
            {
                if (optimizedMapCentering != value)
                {
                    optimizedMapCentering = value;
                    OnPropertyChanged("OptimizedMapCentering");
                }
            }
        }
    }
}
