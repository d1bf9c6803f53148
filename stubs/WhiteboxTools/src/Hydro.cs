// Stand-in for WhiteboxTools (see Program.cs): the raster hydrology, in the simplest way.
using System;
using System.Collections.Generic;
using System.Linq;

namespace WhiteboxToolsStandIn
{
    static class Hydro
    {
        /// <summary>
        /// Depressions removed by a priority flood from the edges: each cell is raised to a hair
        /// above the lowest way out, so that every cell has a downslope path (BreachDepressions).
        /// </summary>
        public static Grid Fill(Grid dem)
        {
            Grid o = dem.Like(0);
            Array.Copy(dem.V, o.V, dem.N);
            bool[] done = new bool[dem.N];
            var open = new SortedSet<(double z, int i)>();
            for (int i = 0; i < dem.N; i++)
            {
                if (!dem.Valid(i))
                    continue;
                if (Enumerable.Range(0, 8).Any(k => !dem.Valid(dem.Nb(i, k))))
                {
                    done[i] = true;
                    open.Add((o.V[i], i));
                }
            }
            const double eps = 1e-4;
            while (open.Count > 0)
            {
                var m = open.Min;
                open.Remove(m);
                for (int k = 0; k < 8; k++)
                {
                    int n = dem.Nb(m.i, k);
                    if (!dem.Valid(n) || done[n])
                        continue;
                    done[n] = true;
                    if (o.V[n] <= m.z + eps)
                        o.V[n] = m.z + eps;
                    open.Add((o.V[n], n));
                }
            }
            return o;
        }

        /// <summary>D8 pointer (1 NE, 2 E, 4 SE, 8 S, 16 SW, 32 W, 64 NW, 128 N; 0 = no downslope neighbour).</summary>
        public static Grid D8(Grid dem)
        {
            Grid p = dem.Like(dem.NoData);
            for (int i = 0; i < dem.N; i++)
            {
                if (!dem.Valid(i))
                    continue;
                double best = 0;
                int code = 0;
                for (int k = 0; k < 8; k++)
                {
                    int n = dem.Nb(i, k);
                    if (!dem.Valid(n))
                        continue;
                    double s = (dem.V[i] - dem.V[n]) / (k % 2 == 0 ? Math.Sqrt(2) : 1);
                    if (s > best)
                    {
                        best = s;
                        code = 1 << k;
                    }
                }
                p.V[i] = code;
            }
            return p;
        }

        /// <summary>Downstream cell of i along the pointer, -1 at an outlet.</summary>
        public static int Down(Grid pntr, int i)
        {
            if (!pntr.Valid(i) || pntr.V[i] <= 0)
                return -1;
            int k = (int)Math.Round(Math.Log(pntr.V[i], 2));
            return pntr.Nb(i, k);
        }

        /// <summary>Cells in upstream-first order, each with the number of cells draining into it.</summary>
        static List<int> Order(Grid pntr, Func<int, bool> member)
        {
            int[] indeg = new int[pntr.N];
            for (int i = 0; i < pntr.N; i++)
            {
                int d = Down(pntr, i);
                if (member(i) && d >= 0 && member(d))
                    indeg[d]++;
            }
            Queue<int> q = new Queue<int>(Enumerable.Range(0, pntr.N).Where(i => member(i) && indeg[i] == 0));
            List<int> order = new List<int>();
            while (q.Count > 0)
            {
                int i = q.Dequeue();
                order.Add(i);
                int d = Down(pntr, i);
                if (d >= 0 && member(d) && --indeg[d] == 0)
                    q.Enqueue(d);
            }
            return order;
        }

        /// <summary>Number of cells draining through each cell, itself included.</summary>
        public static Grid Accumulation(Grid pntr)
        {
            Grid a = pntr.Like(pntr.NoData);
            List<int> order = Order(pntr, pntr.Valid);
            foreach (int i in order)
                a.V[i] = 0;
            foreach (int i in order)
            {
                a.V[i] += 1;
                int d = Down(pntr, i);
                if (pntr.Valid(d))
                    a.V[d] += a.V[i];
            }
            return a;
        }

        public static bool IsStream(Grid s, int i)
        {
            return s.Valid(i) && s.V[i] > 0;
        }

        /// <summary>Strahler order of each stream cell: a head is 1; two inflows of the highest order m give m + 1.</summary>
        public static Grid Strahler(Grid pntr, Grid streams)
        {
            Grid o = streams.Like(streams.NoData);
            int[] max = new int[o.N], count = new int[o.N];
            foreach (int i in Order(pntr, i => IsStream(streams, i)))
            {
                int ord = max[i] == 0 ? 1 : (count[i] >= 2 ? max[i] + 1 : max[i]);
                o.V[i] = ord;
                int d = Down(pntr, i);
                if (d < 0 || !IsStream(streams, d))
                    continue;
                if (ord > max[d])
                {
                    max[d] = ord;
                    count[d] = 1;
                }
                else if (ord == max[d])
                    count[d]++;
            }
            return o;
        }

        /// <summary>
        /// The stream links: each starts at a head, a confluence or a change of value and runs
        /// down to the next start; the list of cells of each link, and the link id (1..n) of every stream cell.
        /// </summary>
        public static List<List<int>> Links(Grid pntr, Grid streams, out int[] linkOf)
        {
            int[] inflow = new int[streams.N];
            int[] from = Enumerable.Repeat(-1, streams.N).ToArray();
            for (int i = 0; i < streams.N; i++)
            {
                int d = Down(pntr, i);
                if (IsStream(streams, i) && d >= 0 && IsStream(streams, d))
                {
                    inflow[d]++;
                    from[d] = i;
                }
            }
            bool[] start = new bool[streams.N];
            for (int i = 0; i < streams.N; i++)
                start[i] = IsStream(streams, i) && (inflow[i] != 1 || streams.V[from[i]] != streams.V[i]);
            linkOf = new int[streams.N];
            List<List<int>> links = new List<List<int>>();
            for (int s = 0; s < streams.N; s++)
            {
                if (!start[s])
                    continue;
                List<int> cells = new List<int>();
                links.Add(cells);
                int cur = s;
                while (cur >= 0 && IsStream(streams, cur) && linkOf[cur] == 0 && (cur == s || !start[cur]))
                {
                    linkOf[cur] = links.Count;
                    cells.Add(cur);
                    cur = Down(pntr, cur);
                }
            }
            return links;
        }

        /// <summary>Every cell takes the label of the first seed cell down its flow path (seeds: label ≠ NaN); others get no data.</summary>
        public static Grid Label(Grid pntr, Func<int, double> seed)
        {
            Grid o = pntr.Like(pntr.NoData);
            bool[] known = new bool[o.N];
            for (int i = 0; i < o.N; i++)
            {
                double s = seed(i);
                if (!double.IsNaN(s))
                {
                    o.V[i] = s;
                    known[i] = true;
                }
            }
            for (int i = 0; i < o.N; i++)
            {
                List<int> path = new List<int>();
                int cur = i;
                while (cur >= 0 && pntr.Valid(cur) && !known[cur])
                {
                    path.Add(cur);
                    known[cur] = true;
                    cur = Down(pntr, cur);
                }
                double val = cur >= 0 && pntr.Valid(cur) ? o.V[cur] : o.NoData;
                foreach (int p in path)
                    o.V[p] = val;
            }
            return o;
        }

        /// <summary>Slope in degrees by Horn's 3x3 method; missing neighbours take the centre value.</summary>
        public static Grid Slope(Grid dem)
        {
            Grid o = dem.Like(dem.NoData);
            for (int i = 0; i < dem.N; i++)
            {
                if (!dem.Valid(i))
                    continue;
                double[] z = new double[8];
                for (int k = 0; k < 8; k++)
                {
                    int n = dem.Nb(i, k);
                    z[k] = dem.Valid(n) ? dem.V[n] : dem.V[i];
                }
                // z: 0 NE, 1 E, 2 SE, 3 S, 4 SW, 5 W, 6 NW, 7 N
                double dzdx = ((z[0] + 2 * z[1] + z[2]) - (z[6] + 2 * z[5] + z[4])) / (8 * dem.Cell);
                double dzdy = ((z[6] + 2 * z[7] + z[0]) - (z[4] + 2 * z[3] + z[2])) / (8 * dem.Cell);
                double g = Math.Sqrt(dzdx * dzdx + dzdy * dzdy);
                o.V[i] = Math.Atan(g) * 180 / Math.PI;
            }
            return o;
        }

        /// <summary>Mosaic by nearest neighbour over the union of the inputs, at the first input's cell size; earlier inputs win.</summary>
        public static Grid Mosaic(List<Grid> inputs)
        {
            Grid f = inputs[0];
            double x0 = inputs.Min(g => g.X0), y0 = inputs.Min(g => g.Y0);
            double x1 = inputs.Max(g => g.X0 + g.Cols * g.Cell), y1 = inputs.Max(g => g.Y0 + g.Rows * g.Cell);
            Grid o = new Grid { X0 = x0, Y0 = y0, Cell = f.Cell, NoData = f.NoData,
                Cols = (int)Math.Ceiling((x1 - x0) / f.Cell - 1e-9), Rows = (int)Math.Ceiling((y1 - y0) / f.Cell - 1e-9) };
            o = o.Like(f.NoData);
            for (int i = 0; i < o.N; i++)
                foreach (Grid g in inputs)
                {
                    int j = g.At(o.Xc(i), o.Yc(i));
                    if (g.Valid(j))
                    {
                        o.V[i] = g.V[j];
                        break;
                    }
                }
            return o;
        }
    }
}
