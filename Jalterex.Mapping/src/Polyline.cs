/*
 * Keeps a polyline as two matching lists, its vertices and the segments between them, so either
 * side can be assigned and the other is rebuilt. Assigning points builds one segment per
 * neighbouring pair, then derives the points back from those segments. The length is the sum of
 * the segment lengths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Jalterex.Gps;

namespace Jalterex.Mapping
{
    public sealed class Polyline
    {
        /// <summary>
        /// Segments in order; only each segment's start and the last segment's end become points.
        /// </summary>
        private readonly List<LineSegment> _lineSegmentList =
            new List<LineSegment>();

        private readonly List<IGpsLocation> _points = 
            new List<IGpsLocation>();

        public Polyline()
            : base()
        {
        }

        public Polyline(
            ICollection<IGpsLocation> points,
            Color color,
            int width)
        {
            Color = color;
            Width = width;
            // Must follow Color and Width, since SetPoints stamps their current values into each
            // new segment.
            Points = points;
        }

        public Polyline(IEnumerable<LineSegment> lineSegmentCollection,
            Color color,
            int width)
        {
            Color = color;
            Width = width;
            SetLineSegmentCollection(lineSegmentCollection);
        }

        /// <summary>
        /// The getter returns the live list, so adding to it doesn't rebuild segments; only
        /// assignment does.
        /// </summary>
        public ICollection<IGpsLocation> Points
        {
            get { return _points; }
            set { SetPoints(value); }
        }

        public ICollection<LineSegment> LineSegmentCollection
        {
            get { return _lineSegmentList; }
            set
            {
                SetLineSegmentCollection(value);
            }
        }

        private void SetLineSegmentCollection(IEnumerable<LineSegment> lineSegments)
        {
            _lineSegmentList.Clear();
            
            _lineSegmentList.AddRange(lineSegments);

            _points.Clear();
            for (int i = 0; i < _lineSegmentList.Count; i++)
            {
                IGpsLocation item = _lineSegmentList[i].LocationFrom;
                _points.Add(item);
                
                // For example, segments A→B and B→C give points A, B, C.
                if (i == _lineSegmentList.Count - 1)
                {
                    item = _lineSegmentList[i].LocationTo;
                    _points.Add(item);
                }
            }
        }

        private void SetPoints(ICollection<IGpsLocation> points)
        {
            List<LineSegment> lineSegments =
                new List<LineSegment>();

            // Copying to an array gives indexed access to any ICollection.
            IGpsLocation[] locations = new IGpsLocation[points.Count];
            points.CopyTo(locations, 0);

            // Starting at 1 pairs each point with the one before, so a single point yields no
            // segments and, in turn, no points.
            for (int i = 1; i < locations.Length; i++)
            {
                LineSegment segment = new LineSegment(
                    locations[i - 1], locations[i], Color, Width);

                lineSegments.Add(segment);
            }

            SetLineSegmentCollection(lineSegments);
        }

        public Color Color
        {
            get;
            set;
        }

        public int Width
        {
            get;
            set;
        }

        /// <summary>
        /// Zero when there are no segments.
        /// </summary>
        public double GetLength()
        {
            return 
                _lineSegmentList.Sum(lineSegment => lineSegment.GetLength());
        }
    }
}
