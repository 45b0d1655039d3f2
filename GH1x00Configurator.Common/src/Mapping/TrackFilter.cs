/*
 * Filters the rows of a GPS track DataTable into a list of converted points. A row is kept only if
 * its speed is known and it passes distance, implied-speed, satellite and engine-state thresholds
 * read from AppConfig.Default. Process resets the remembered previous point, then walks the rows
 * in order, calling Check on each row and Convert on the rows it accepts. The result therefore
 * depends on row order and on state shared between calls during one run. The derived filter
 * reports progress before each check.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Jalterex.Gps;
using System.Data;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Implements base functionality for track filtering.
    /// </summary>
    /// <typeparam name="T">Filtered track item type.</typeparam>
    public abstract class TrackFilter<T>
    {
        public const int UNKNOWN_SPEED = 255;
        /// <summary>
        /// Time and position of the last accepted row; a NaN latitude or longitude means no row has
        /// been accepted yet in the current Process run.
        /// </summary>
        DateTime _prevTime;
        double _prevLatitude;
        double _prevLongitude;        
        /// <summary>
        /// When false, every row that clears the speed checks is accepted, whatever the distance,
        /// engine and satellite tests say.
        /// </summary>
        bool _optimize = true;

        protected abstract T Convert(DataRow trackRow);

        public TrackFilter() { }

        public TrackFilter(bool optimize)
            : this()
        {
            _optimize = optimize;
        }

        public bool Optimize
        {
            get { return _optimize; }
            set { _optimize = value; }
        }

        public virtual ICollection<T> Process(DataTable trackData)
        {
            // Resetting here lets one instance filter several tables without carrying over a
            // previous point.
            _prevTime = DateTime.MinValue;
            _prevLatitude = _prevLongitude = double.NaN;
            ICollection<T> list = new List<T>();
            foreach (DataRow row in trackData.Rows)
                if (Check(row, trackData))
                {
                    T t = Convert(row);
                    // A null from Convert drops the row, although Check has already made it the
                    // previous point.
                    if (t != null)
                        list.Add(t);
                }
            return list;
        }

        protected virtual bool Check(DataRow trackRow, DataTable trackData)
        {
            int speed = UNKNOWN_SPEED;
            // A row whose Speed is not an integer, or equals UNKNOWN_SPEED, is rejected before any
            // state changes, even when Optimize is false.
            if (!int.TryParse(trackRow["Speed"].ToString(), NumberStyles.Integer, CultureInfo.InvariantCulture, out speed))
                return false;
            if (speed == UNKNOWN_SPEED)
                return false;
            // The last row skips the distance and engine-off tests so the track keeps its end
            // point, but the satellite test still applies.
            bool lastDataRow = (trackData.Rows.IndexOf(trackRow) == (trackData.Rows.Count - 1));

            bool engineOff;

            if (trackData.Columns.Contains("EngineOn"))
            {
                engineOff = !(bool)trackRow["EngineOn"];
            }
            else
            {
                engineOff = MapUtils.GetEngineValue(trackRow) == 0;
            }

            DateTime dateTime = System.Convert.ToDateTime(trackRow["DateTime"], CultureInfo.InvariantCulture);
            double longitude = System.Convert.ToDouble(trackRow["X"]);
            double latitude = System.Convert.ToDouble(trackRow["Y"]);
            int altitude = System.Convert.ToInt32(trackRow["Altitude"]);
            int satellites = System.Convert.ToInt32(trackRow["VisibleSatellites"]);
            int heading = System.Convert.ToInt32(trackRow["Angle"]);

            AppConfig config = AppConfig.Default;
            bool pass = false;

            if (double.IsNaN(_prevLatitude) || double.IsNaN(_prevLongitude))
            {
                pass = !(config.ExcludeEngineOffPoints && engineOff && !lastDataRow) && satellites >= config.MinSatellitesInTrack;
            }
            else
            {
                double dist = Jalterex.Gps.GpsUtil.Distance(
                    _prevLongitude, _prevLatitude,
                    longitude, latitude);

                // Implied speed is the distance divided by the hours since the last accepted
                // point. A row above MaxSpeedInTrack is rejected even with Optimize off; for
                // example, 2 units in 0.01 h gives 200, which is rejected under a limit of 150.
                if (config.MaxSpeedInTrack > 0 && _prevTime != DateTime.MinValue)
                {
                    TimeSpan t = dateTime.Subtract(_prevTime);
                    double speedKmh = dist / t.TotalHours;
                    if (speedKmh > config.MaxSpeedInTrack)
                        return false;
                }

                // With engine-off exclusion on and the engine off, a point must also be at least
                // MinDistanceInTrackWhenEngineOff away.
                pass = (!config.ExcludeEngineOffPoints
                    || !engineOff
                    || (dist >= config.MinDistanceInTrackWhenEngineOff)
                    || lastDataRow)
                    && ((dist >= config.MinDistanceInTrack) || lastDataRow)
                    && satellites >= config.MinSatellitesInTrack;
            }

            // Only accepted rows become the previous point, so distances are measured from the
            // last kept point, not from the last row read.
            if (!_optimize || pass)
            {
                _prevTime = dateTime;
                _prevLatitude = latitude;
                _prevLongitude = longitude;
                return true;
            }

            return false;
        }
    }

    /// <summary>
    /// Implements functionality of track filter with ability to report progress via <see cref="Jalterex.Mapping.OperationProgressHandler"/>.
    /// </summary>
    /// <typeparam name="T">Filtered track item type.</typeparam>
    public abstract class MapTrackFilterBase<T> : TrackFilter<T>
    {
        private Jalterex.Mapping.OperationProgressHandler _operationProgressHandler;

        public MapTrackFilterBase(bool optimize) : base(optimize) { }

        public MapTrackFilterBase(bool optimize, Jalterex.Mapping.OperationProgressHandler operationProgressHandler)
            : this(optimize)
        {
            _operationProgressHandler = operationProgressHandler;
        }

        protected override bool Check(DataRow trackRow, DataTable trackData)
        {
            // Progress is the row index as a percentage of the row count: index 5 of 20 rows gives
            // 25, and the last index, 19, gives 95.
            OnProgressChanged(new Jalterex.Mapping.OperationProgressEventArgs
                ((int)(((float)trackData.Rows.IndexOf(trackRow) * 100) / trackData.Rows.Count)));
            return base.Check(trackRow, trackData);
        }

        protected virtual void OnProgressChanged(Jalterex.Mapping.OperationProgressEventArgs e)
        {
            if (_operationProgressHandler != null)
                _operationProgressHandler(this, e);
        }
    }

    /// <summary>
    /// Implements filter class for track data.
    /// </summary>
    public class MapTrackFilter : MapTrackFilterBase<IGpsLocation>
    {
        public MapTrackFilter(bool optimize) : base(optimize) { }

        public MapTrackFilter(bool optimize, Jalterex.Mapping.OperationProgressHandler operationProgressHandler)
            : base(optimize, operationProgressHandler) { }

        protected override IGpsLocation Convert(DataRow trackRow)
        {
            // Column Y is passed as latitude and X as longitude, matching how Check reads them.
            return new GpsLocation(System.Convert.ToDouble(trackRow["Y"]),
                                                  System.Convert.ToDouble(trackRow["X"]),
                                                  System.Convert.ToInt32(trackRow["Altitude"]));
        }
    }
}
