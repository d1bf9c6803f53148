// Stand-in for WhiteboxTools (see Program.cs): vector outputs (NetTopologySuite shapefiles),
// raster to vector and TIN gridding.
using System;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using NetTopologySuite.Triangulate;

namespace WhiteboxToolsStandIn
{
    static class Vector
    {
        static readonly GeometryFactory gf = new GeometryFactory();

        /// <summary>Shapefile with the fields FID (1..n) and, when given, a value field.</summary>
        public static void Write(string path, ShapeType type, List<Geometry> geoms, string field = null, List<double> values = null)
        {
            var options = new ShapefileWriterOptions(type);
            options.Fields.AddNumericInt32Field("FID");
            if (field != null)
                options.Fields.AddNumericDoubleField(field);
            using (ShapefileWriter w = Shapefile.OpenWrite(path, options))
                for (int i = 0; i < geoms.Count; i++)
                {
                    w.Geometry = geoms[i];
                    w.Fields["FID"].Value = i + 1;
                    if (field != null)
                        w.Fields[field].Value = values[i];
                    w.Write();
                }
        }

        /// <summary>Points of a shapefile with the value of a field (or their Z when field is null).</summary>
        public static List<Coordinate> ReadPoints(string path, string field)
        {
            List<Coordinate> pts = new List<Coordinate>();
            using (var r = Shapefile.OpenRead(path))
                while (r.Read(out bool deleted))
                    foreach (Coordinate c in r.Geometry.Coordinates)
                    {
                        double z = field == null ? c.Z : Convert.ToDouble(r.Fields[field].Value, System.Globalization.CultureInfo.InvariantCulture);
                        pts.Add(new CoordinateZ(c.X, c.Y, z));
                    }
            return pts;
        }

        /// <summary>Each stream link as a line through its cell centres, joined to the cell it flows into; STRM_VAL = its value.</summary>
        public static void StreamsToVector(Grid streams, Grid pntr, string output)
        {
            List<Geometry> lines = new List<Geometry>();
            List<double> vals = new List<double>();
            foreach (List<int> link in Hydro.Links(pntr, streams, out int[] linkOf))
            {
                List<int> cells = new List<int>(link);
                int next = Hydro.Down(pntr, link[link.Count - 1]);
                if (next >= 0 && Hydro.IsStream(streams, next))
                    cells.Add(next);
                if (cells.Count < 2)
                    continue;
                lines.Add(gf.CreateLineString(cells.Select(i => new Coordinate(streams.Xc(i), streams.Yc(i))).ToArray()));
                vals.Add(streams.V[link[0]]);
            }
            Write(output, ShapeType.PolyLine, lines, "STRM_VAL", vals);
        }

        /// <summary>One polygon per group of 4-connected cells of equal value (no data skipped); VALUE = the value.</summary>
        public static void RasterToPolygons(Grid g, string output)
        {
            int[] clump = Enumerable.Repeat(-1, g.N).ToArray();
            List<Geometry> polys = new List<Geometry>();
            List<double> vals = new List<double>();
            for (int s = 0; s < g.N; s++)
            {
                if (!g.Valid(s) || clump[s] >= 0)
                    continue;
                int id = polys.Count;
                List<int> cells = new List<int>();
                Stack<int> st = new Stack<int>();
                st.Push(s);
                clump[s] = id;
                while (st.Count > 0)
                {
                    int i = st.Pop();
                    cells.Add(i);
                    for (int k = 1; k < 8; k += 2)
                    {
                        int n = g.Nb(i, k);
                        if (n >= 0 && clump[n] < 0 && g.V[n] == g.V[s])
                        {
                            clump[n] = id;
                            st.Push(n);
                        }
                    }
                }
                polys.Add(Outline(g, cells, i => i >= 0 && clump[i] == id));
                vals.Add(g.V[s]);
            }
            Write(output, ShapeType.Polygon, polys, "VALUE", vals);
        }

        /// <summary>Boundary of a set of cells: the cell edges with the set on their left, linked into rings (counter-clockwise shell, clockwise holes).</summary>
        static Geometry Outline(Grid g, List<int> cells, Func<int, bool> inside)
        {
            // corners (col, row) as one number; edges from corner to corner
            int W = g.Cols + 1;
            var edges = new Dictionary<int, List<int>>();
            void Edge(int c0, int r0, int c1, int r1)
            {
                int a = r0 * W + c0;
                if (!edges.TryGetValue(a, out List<int> l))
                    edges[a] = l = new List<int>();
                l.Add(r1 * W + c1);
            }
            foreach (int i in cells)
            {
                int r = i / g.Cols, c = i % g.Cols;
                if (!inside(r + 1 < g.Rows ? i + g.Cols : -1)) Edge(c, r + 1, c + 1, r + 1);   // south, eastwards
                if (!inside(c + 1 < g.Cols ? i + 1 : -1)) Edge(c + 1, r + 1, c + 1, r);        // east, northwards
                if (!inside(r > 0 ? i - g.Cols : -1)) Edge(c + 1, r, c, r);                    // north, westwards
                if (!inside(c > 0 ? i - 1 : -1)) Edge(c, r, c, r + 1);                          // west, southwards
            }
            Coordinate P(int v) { return new Coordinate(g.X0 + v % W * g.Cell, g.Y0 + (g.Rows - v / W) * g.Cell); }
            List<LinearRing> shells = new List<LinearRing>(), holes = new List<LinearRing>();
            while (edges.Count > 0)
            {
                int start = edges.Keys.First(), prev = start, cur = Take(edges, start, -1, W);
                List<Coordinate> ring = new List<Coordinate> { P(start) };
                while (cur != start)
                {
                    int next = Take(edges, cur, prev, W);
                    if ((cur % W - prev % W) != (next % W - cur % W) || (cur / W - prev / W) != (next / W - cur / W))
                        ring.Add(P(cur));
                    prev = cur;
                    cur = next;
                }
                ring.Add(P(start));
                LinearRing lr = gf.CreateLinearRing(ring.ToArray());
                (NetTopologySuite.Algorithm.Orientation.IsCCW(lr.CoordinateSequence) ? shells : holes).Add(lr);
            }
            Polygon[] polys = shells.Select(sh => gf.CreatePolygon(sh,
                holes.Where(h => gf.CreatePolygon(sh).Covers(h)).ToArray())).ToArray();
            return polys.Length == 1 ? (Geometry)polys[0] : gf.CreateMultiPolygon(polys);
        }

        /// <summary>Takes the edge leaving corner v; where two leave (cells touching at a corner), the left turn.</summary>
        static int Take(Dictionary<int, List<int>> edges, int v, int prev, int W)
        {
            List<int> outs = edges[v];
            int pick = 0;
            if (outs.Count > 1 && prev >= 0)
            {
                int dx = v % W - prev % W, dy = -(v / W - prev / W);
                pick = outs.FindIndex(n => dx * -(n / W - v / W) - dy * (n % W - v % W) > 0);
                if (pick < 0) pick = 0;
            }
            int next = outs[pick];
            outs.RemoveAt(pick);
            if (outs.Count == 0)
                edges.Remove(v);
            return next;
        }

        /// <summary>Delaunay triangles of the points, each cell centre inside one taking the value of the triangle's plane.</summary>
        public static Grid Tin(List<Coordinate> pts, double res)
        {
            double x0 = pts.Min(p => p.X), y0 = pts.Min(p => p.Y);
            Grid o = new Grid { Cell = res, X0 = x0 - res / 2, Y0 = y0 - res / 2,
                Cols = (int)Math.Floor((pts.Max(p => p.X) - x0) / res) + 1, Rows = (int)Math.Floor((pts.Max(p => p.Y) - y0) / res) + 1 };
            o = o.Like(o.NoData);
            var z = new Dictionary<(double, double), double>();
            foreach (Coordinate p in pts)
                z[(p.X, p.Y)] = p.Z;
            // Every Delaunay triangle is gridded however long its edges. WhiteboxTools' TIN
            // gridding also takes a maximum triangle edge length, beyond which cells stay no data;
            // this stub has no parameter for it.
            var b = new DelaunayTriangulationBuilder();
            b.SetSites(pts.Select(p => new Coordinate(p.X, p.Y)).ToArray());
            Geometry tris = b.GetTriangles(gf);
            for (int t = 0; t < tris.NumGeometries; t++)
            {
                Coordinate[] c = tris.GetGeometryN(t).Coordinates;
                double[] zz = Enumerable.Range(0, 3).Select(k => z[(c[k].X, c[k].Y)]).ToArray();
                double det = (c[1].Y - c[2].Y) * (c[0].X - c[2].X) + (c[2].X - c[1].X) * (c[0].Y - c[2].Y);
                if (det == 0)
                    continue;
                Envelope e = tris.GetGeometryN(t).EnvelopeInternal;
                for (int i = 0; i < o.N; i++)
                {
                    double x = o.Xc(i), y = o.Yc(i);
                    if (!e.Intersects(new Coordinate(x, y)))
                        continue;
                    double l0 = ((c[1].Y - c[2].Y) * (x - c[2].X) + (c[2].X - c[1].X) * (y - c[2].Y)) / det;
                    double l1 = ((c[2].Y - c[0].Y) * (x - c[2].X) + (c[0].X - c[2].X) * (y - c[2].Y)) / det;
                    double l2 = 1 - l0 - l1;
                    if (l0 >= -1e-9 && l1 >= -1e-9 && l2 >= -1e-9)
                        o.V[i] = l0 * zz[0] + l1 * zz[1] + l2 * zz[2];
                }
            }
            return o;
        }
    }
}
