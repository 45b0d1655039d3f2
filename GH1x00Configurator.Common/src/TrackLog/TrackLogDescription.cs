using System;

namespace GH1x00Configurator.Common.TrackLog
{
    /// <summary>
    /// Wrapper for track or log description.
    /// </summary>
    public struct TrackLogDescription
    {
        /// <summary>
        /// Locations is NaN when built through the five-argument constructor, meaning the count is
        /// unknown.
        /// </summary>
        string _name;

        string _fullName;

        DateTime _created;

        DateTime _dateFrom;

        DateTime _dateTo;

        double _locations;


        /// <summary>
        /// Initializes a new instance of the TrackLogDescription class.
        /// </summary>
        /// <param name="name">Name of track or log.</param>
        /// <param name="fullName">Full name of track or log.</param>
        /// <param name="created">Date of track or log creation.</param>
        /// <param name="dateFrom">Date of first location from file.</param>
        /// <param name="dateTo">Date of last location from file.</param>
        public TrackLogDescription(string name, string fullName, DateTime created, DateTime dateFrom, DateTime dateTo)
        {
            _name = name;
            _fullName = fullName;
            _created = created;
            _dateFrom = dateFrom;
            _dateTo = dateTo;
            // NaN marks an unknown location count; callers must test with double.IsNaN because NaN
            // never compares equal.
            _locations = double.NaN;
        }


        /// <summary>
        /// Initializes a new instance of the TrackLogDescription class.
        /// </summary>
        /// <param name="name">Name of track or log.</param>
        /// <param name="fullName">Full name of track or log.</param>
        /// <param name="created">Date of track or log creation.</param>
        /// <param name="dateFrom">Date of first location from file.</param>
        /// <param name="dateTo">Date of last location from file.</param>
        /// <param name="locations">Count of locations.</param>
        public TrackLogDescription(string name, string fullName, DateTime created, DateTime dateFrom, DateTime dateTo, double locations)
            : this(name, fullName, created, dateFrom, dateTo)
        {
            _locations = locations;
        }


        /// <summary>
        /// Gets a value that represents track or log name.
        /// </summary>
        public string Name { get { return _name; } }


        /// <summary>
        /// Gets a value that represents track or log full name.
        /// </summary>
        public string FullName { get { return _fullName; } }


        /// <summary>
        /// Gets a value that represents track or log creation date.
        /// </summary>
        public DateTime Created { get { return _created; } }


        /// <summary>
        /// Gets a value that represents track or log date from.
        /// </summary>
        public DateTime DateFrom { get { return _dateFrom; } }


        /// <summary>
        /// Gets a value that represents track or log date to.
        /// </summary>
        public DateTime DateTo { get { return _dateTo; } }


        /// <summary>
        /// Gets a value that represents track or log locations count.
        /// </summary>
        public double Locations { get { return _locations; } }
    }
}
