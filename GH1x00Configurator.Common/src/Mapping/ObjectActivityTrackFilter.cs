/*
 * Produces line segments for an object's activity track through the base filter's Process. It then
 * closes gaps: wherever one segment's end differs from the next segment's start, it inserts a
 * connecting segment in the configured map line colour and width.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Jalterex.Mapping;
using Jalterex.Gps;

namespace GH1x00Configurator.Common.Mapping
{
    /// <summary>
    /// Filters object activity points into <see cref="LineSegment"/>s that
    /// can be rendered onto the map.
    /// </summary>
    public class ObjectActivityTrackFilter : MapTrackFilterBase<LineSegment>
    {
        private DataRow _prevTrackRow;

        public ObjectActivityTrackFilter(bool optimize)
            : base(optimize) { }

        public ObjectActivityTrackFilter(bool optimize, OperationProgressHandler operationProgressHandler)
            : this(optimize) { }

        public override ICollection<LineSegment> Process(DataTable trackData)
        {
            ICollection<LineSegment> trackPoints = base.Process(trackData);
            List<LineSegment> linesegments = new List<LineSegment>(trackPoints);

            // The delegate serves only as an equality test: it returns 0 when latitude and
            // longitude both match exactly and -1 otherwise.
            Comparison<IGpsLocation> comp = delegate(IGpsLocation loc1, IGpsLocation loc2)
            {
                if (loc1.Lat == loc2.Lat && loc1.Long == loc2.Long)
                {
                    return 0;
                }
                return -1;
            };

            for (int i = 0; i < linesegments.Count; i++)
            {
                if (i - 1 >= 0)
                {
                    if (comp(linesegments[i - 1].LocationTo, linesegments[i].LocationFrom) != 0)
                    {
                        LineSegment ls = new LineSegment(linesegments[i - 1].LocationTo, linesegments[i].LocationFrom, AppConfig.Default.MapLineColor, AppConfig.Default.MapLineWidth);
                        // Inserting at i pushes the current segment to i+1. On the next pass, the
                        // new segment's end equals that segment's start, so no second bridge is
                        // added. For example, A then B with a gap becomes A, bridge, B.
                        linesegments.Insert(i, ls);
                    }
                }
            }

            return linesegments;
        }

        protected override LineSegment Convert(DataRow trackRow)
        {
            LineSegment line = new LineSegment();

            return line;
        }
    }
}
