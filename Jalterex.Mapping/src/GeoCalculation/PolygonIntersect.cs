/*
 * Computes the area shared by two polygons given as GPS points, and whether that area is nonzero.
 * Inter scales both point lists onto one integer grid that spans their joint bounding box. It then
 * finds each crossing of an edge of one polygon with an edge of the other, and sums signed
 * trapezoid areas of the edge pieces lying inside the other polygon into ssss. Both public methods
 * reset ssss before calling Inter, so one instance must not run two calls at once.
 */
using System;
using Jalterex.Gps;

namespace Jalterex.Mapping.GeoCalculation
{
    public class PolygonIntersect
    {
        /// <summary>
        /// Width of the integer grid on each axis. Subtracting mid centres the grid on zero, so
        /// coordinates run from about -0.25e9 to 0.25e9 and the products in Area fit in a long.
        /// </summary>
        private const double gamut = 0.5e9;
        private const double mid = 0.25e9;

        /// <summary>
        /// ssss is the area accumulated by CntRib, in grid units. sclx and scly are the grid units
        /// per unit of longitude and latitude, set by Inter.
        /// </summary>
        private long ssss;
        private double sclx, scly;

        /// <summary>
        /// Sets off the calculation of intersection between two polygons
        /// </summary>
        /// <param name="a">Points of the 1st polygon</param>
        /// <param name="b">Points of the 2nd polygon</param>
        public double IntersectionArea(IGpsLocation[] a, IGpsLocation[] b)
        {
            ssss = 0;
            return Inter(a, b);
        }

        /// <summary>
        /// Polygon intersection check
        /// </summary>
        /// <param name="a">Points of the 1st polygon</param>
        /// <param name="b">Points of the 2nd polygon</param>
        /// <returns>True if the polygons are intersecting</returns>
        public bool IsAreasIntersecting(IGpsLocation[] a, IGpsLocation[] b)
        {
            ssss = 0;
            if (Inter(a, b) == 0)
            {
                // False comes only from an exact zero, which includes polygons with fewer than
                // three points.
                return false;
            }
            return true;
        }

        // Point range [min, max] function
        static private void Range(IGpsLocation[] points, int c, Box bbox)
        {
            while (c-- > 0)
            {
                bbox.min.x = Math.Min(bbox.min.x, points[c].Long);
                bbox.min.y = Math.Min(bbox.min.y, points[c].Lat);
                bbox.max.x = Math.Max(bbox.max.x, points[c].Long);
                bbox.max.y = Math.Max(bbox.max.y, points[c].Lat);
            }
        }

        // Area of a triangle
        static private long Area(IPoint a, IPoint p, IPoint q)
        {
            // Twice the signed area of triangle a, p, q, i.e. the cross product (p - a) × (q - a).
            // Its sign tells on which side of the line p→q the point a lies.
            return (long)p.x * (long)q.y - (long)p.y * (long)q.x + (long)a.x * (long)(p.y - q.y) + (long)a.y * (long)(q.x - p.x);
        }

        // Interval overlapping function
        static private bool Ovl(Rng p, Rng q)
        {
            return p.mn < q.mx && q.mn < p.mx;
        }

        // Area calculation function
        private void CntRib(int f_x, int f_y, int t_x, int t_y, int w)
        {
            // Signed trapezoid area between edge f→t and the x axis, weighted by the winding count
            // w. Summing these over a closed path gives its enclosed area; the division truncates
            // per edge.
            ssss += w * ((long)t_x - (long)f_x) * ((long)t_y + (long)f_y) / 2;
        }

        // Boundary index formation function
        private Vertex[] Fit(IGpsLocation[] x, int cx, Vertex[] ix, int fudge, Box B)
        {
            int i = cx;
            while (i-- > 0)
            {
                ix[i] = new Vertex();
                ix[i].ip = new IPoint();
                // Example: for a box 0.01 degrees wide, sclx is 5e10, so the westmost point maps
                // to -250000000 and the eastmost to 250000000. The low three bits are cleared,
                // then bit 1 is set for polygon B (fudge 2), so no coordinate of A equals one of
                // B. Bit 0 of x alternates with the vertex index.
                ix[i].ip.x = ((int)((x[i].Long - B.min.x) * sclx - mid) & -8) | fudge | i & 1;
                ix[i].ip.y = (int)((x[i].Lat - B.min.y) * scly - mid) & -8 | fudge;
            }
            // With an odd count, the last and first vertices both have x bit 0 clear, so bit 0 of
            // the first vertex's y is set instead. Slot cx then repeats vertex 0, so edge i always
            // runs from ix[i] to ix[i + 1].
            ix[0].ip.y += cx & 1;
            ix[cx] = ix[0];

            i = cx;
            while (i-- > 0)
            {
                ix[i].rx = ix[i].ip.x < ix[i + 1].ip.x ? new Rng(ix[i].ip.x, ix[i + 1].ip.x) : new Rng(ix[i + 1].ip.x, ix[i].ip.x);
                ix[i].ry = ix[i].ip.y < ix[i + 1].ip.y ? new Rng(ix[i].ip.y, ix[i + 1].ip.y) : new Rng(ix[i + 1].ip.y, ix[i].ip.y);
                ix[i].In = 0;
            }
            return ix;
        }

        // Boundary intersections handling function
        private void Cross(Vertex a, Vertex b, Vertex c, Vertex d, double a1, double a2, double a3, double a4)
        {
            // a12 is the fraction along a→b where the crossing lies, taken from the two side
            // areas; areas 1 and 3 put it a quarter of the way. The pieces added run from the
            // crossing to b and from d to the crossing. In records the winding change at a and c
            // for Inness.
            double a12 = a1 / (a1 + a2);
            double a34 = a3 / (a3 + a4);

            CntRib((int)(a.ip.x + a12 * (b.ip.x - a.ip.x)), (int)(a.ip.y + a12 * (b.ip.y - a.ip.y)), b.ip.x, b.ip.y, +1);
            CntRib(d.ip.x, d.ip.y, (int)(c.ip.x + a34 * (d.ip.x - c.ip.x)), (int)(c.ip.y + a34 * (d.ip.y - c.ip.y)), +1);
            a.In += 1;
            c.In -= 1;
        }

        // Tread me alone function
        // If calculated area is zero, figure may be or not be isolated.
        private void Inness(Vertex[] P, int cP, Vertex[] Q, int cQ)
        {
            // Winding count of P's first vertex with respect to Q, counted over Q's edges whose
            // x-range strictly spans that vertex.
            int w = 0;
            int j = cQ;
            IPoint p = P[0].ip;
            while (j-- > 0)
            {
                if (Q[j].rx.mn < p.x && p.x < Q[j].rx.mx)
                {
                    bool q = 0 < Area(p, Q[j].ip, Q[j + 1].ip) ? true : false;
                    w += q != Q[j].ip.x < Q[j + 1].ip.x ? 0 : (q ? -1 : +1);
                }
            }

            for (int i = 0; i < cP; i++)
            {
                // Only edges of P lying inside Q (nonzero winding) add to the area. In then shifts
                // the winding for crossings found on this edge.
                if (w != 0)
                {
                    CntRib(P[i].ip.x, P[i].ip.y, P[i + 1].ip.x, P[i + 1].ip.y, w);
                }
                w += P[i].In;
            }
        }

        private double Inter(IGpsLocation[] a, IGpsLocation[] b)
        {
            int cA = a.Length;
            int cB = b.Length;
            // Bound incides of polygons A and B + 1 (cyclic list)
            Vertex[] BndA = new Vertex[cA + 1];
            Vertex[] BndB = new Vertex[cB + 1];
            Box bBox = new Box(
                        new Point(double.MaxValue, double.MaxValue),
                        new Point(double.MinValue, double.MinValue));

            // Fewer than three points on either side give zero area.
            if (cA < 3 || cB < 3)
            {
                return 0;
            }

            Range(a, cA, bBox);
            Range(b, cB, bBox);

            double dx = bBox.max.x - bBox.min.x;
            sclx = gamut / dx;
            double dy = bBox.max.y - bBox.min.y;
            scly = gamut / dy;
            double scl = sclx * scly;

            BndA = Fit(a, cA, BndA, 0, bBox);
            BndB = Fit(b, cB, BndB, 2, bBox);

            // Finding intersections between the boundaries of the two figures
            for (int i = 0; i < cA; i++)
            {
                for (int j = 0; j < cB; j++)
                {
                    if (Ovl(BndA[i].rx, BndB[j].rx) && Ovl(BndA[i].ry, BndB[j].ry))
                    {
                        long t = -Area(BndA[i].ip, BndB[j].ip, BndB[j + 1].ip);
                        long u = Area(BndA[i + 1].ip, BndB[j].ip, BndB[j + 1].ip);
                        // t and u differ in sign when A's edge endpoints lie on opposite sides of
                        // B's edge line. v and w test B's edge against A's in the same way, so
                        // both together mean a proper crossing. af then decides which edge is
                        // passed to Cross first.
                        bool af = t < 0;
                        if (af == u < 0)
                        {
                            long v = Area(BndB[j].ip, BndA[i].ip, BndA[i + 1].ip);
                            long w = -Area(BndB[j + 1].ip, BndA[i].ip, BndA[i + 1].ip);
                            if ((v < 0) == (w < 0))
                            {
                                if (af)
                                {
                                    Cross(BndA[i], BndA[i + 1], BndB[j], BndB[j + 1], t, u, v, w);
                                }
                                else
                                {
                                    Cross(BndB[j], BndB[j + 1], BndA[i], BndA[i + 1], v, w, t, u);
                                }
                            }
                        }
                    }
                }
            }
            // Each polygon's inside edges are summed against the other; together with the crossing
            // pieces, they trace the boundary of the overlap.
            Inness(BndA, cA, BndB, cB);
            Inness(BndB, cB, BndA, cA);

            // Dividing by scl converts grid units back to the product of the Long and Lat units.
            return ssss / scl;
        }
    }
}
