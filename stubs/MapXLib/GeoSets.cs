// Stand-in for the MapX interop assembly (the control is Windows-only); the geosets the control knows and its coordinate systems.
using System.Collections;
using System.Collections.Generic;

namespace MapXLib
{
    public class GeoSet
    {
        public string UserName { get; set; }
    }

    /// <summary>
    /// Geosets, 1-based.
    /// </summary>
    public class Geosets : IEnumerable
    {
        private readonly List<GeoSet> geosets = new List<GeoSet>();

        public int Count
        {
            get { return geosets.Count; }
        }

        public GeoSet this[object Index]
        {
            get { return geosets[(int)Index - 1]; }
        }

        public IEnumerator GetEnumerator()
        {
            return geosets.GetEnumerator();
        }
    }

    public class CoordSys
    {
        public short Type { get; set; }
    }
}
