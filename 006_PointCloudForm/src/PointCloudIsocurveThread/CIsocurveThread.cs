using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PointCloudModel;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDFoundationMix;
using Quatania.GenericDatoMgd;

namespace PointCloudIsocurveThread
{
    /// <summary>
    /// Analisi altimetrica di una selezione triangolata: curve di livello e colorazione dei punti
    /// per fasce di quota, con la legenda.
    /// </summary>
    public class CIsocurveThread
    {
        /// <summary>
        /// Curve alle quote zMin + i * equidist (fino a zMax): intersezione dei triangoli con il
        /// piano della quota, segmenti uniti in polilinee (alla quota) sul layer, o su layer + "B"
        /// ogni stepB curve (con drawB), altrimenti layer + "A" ogni stepA curve (con drawA) (princ
        /// 1; 0 = nessuna curva, 2 = tutte sul layer). colorPts 1: i punti della selezione prendono
        /// il colore della loro fascia e, se legendPt c'e', la legenda vi e' disegnata. False se
        /// non si e' fatto niente.
        /// </summary>
        public bool CreateIsoCurves(string model, string sel, string layer, double zMin, double zMax, double equidist, int princ,
            int drawA, int stepA, int drawB, int stepB, int colorPts, List<CDColorRangeMgd> bands, Point3DMgd legendPt)
        {
            CCloudModel m = CModelStore.Find(model);
            CSelection s = m?.FindSelection(sel);
            if (s?.Triangles == null)
                return false;
            double[] z = new double[m.Count];
            double[] xy = new double[2 * m.Count];
            double[] p = new double[3];
            for (int i = 0; i < m.Count; i++)
            {
                m.WorldPoint(i, p);
                xy[2 * i] = p[0];
                xy[2 * i + 1] = p[1];
                z[i] = p[2];
            }
            bool made = false;
            int levels = equidist > 0 && zMax >= zMin ? (int)Math.Floor((zMax - zMin) / equidist + 1e-9) : -1;
            for (int k = 0; princ != 0 && k <= levels; k++)
            {
                double level = zMin + k * equidist;
                string lay = layer;
                if (princ == 1)
                    lay = layer + (drawB == 1 && stepB > 0 && k % stepB == 0 ? "B" : drawA == 1 && stepA > 0 && k % stepA == 0 ? "A" : "");
                foreach (List<double[]> line in Contour(s.Triangles, xy, z, level))
                {
                    CADDatoArrayMgd vertices = new CADDatoArrayMgd();
                    foreach (double[] v in line)
                        vertices.Add(10, new Point3DMgd(v[0], v[1], level));
                    CADDatoArrayMgd d = new CADDatoArrayMgd();
                    d.Add(8, lay);
                    d.Add(10, vertices);
                    CADFactory.GetEntityUtils().DrawPolyline(out IPolylineIDMgd id, 10022, d, null);
                    made = true;
                }
            }
            if (colorPts == 1 && bands != null && bands.Count > 0)
            {
                if (m.Rgb == null)
                    m.Rgb = Enumerable.Repeat((byte)255, 3 * m.Count).ToArray();
                foreach (int i in s.Indices)
                {
                    CDColorRangeMgd b = bands.FirstOrDefault(r => z[i] >= r.Min && z[i] < r.Max)
                                        ?? bands.FirstOrDefault(r => z[i] == r.Max);
                    if (b == null)
                        continue;
                    m.Rgb[3 * i] = b.Color.R;
                    m.Rgb[3 * i + 1] = b.Color.G;
                    m.Rgb[3 * i + 2] = b.Color.B;
                }
                m.Display.PointColor = 2;
                CCloudEntity.Update(m, "");
                if (legendPt != null)
                    Legend(m, layer, bands, legendPt);
                made = true;
            }
            return made;
        }

        /// <summary>
        /// Le linee della quota: un vertice alla quota conta come sopra, cosi' ogni triangolo
        /// attraversato da' un segmento; i capi sono chiavi (vertice o lato) comuni ai triangoli
        /// vicini e i segmenti sono uniti per chiave. Una linea chiusa ripete il primo vertice.
        /// </summary>
        static List<List<double[]>> Contour(int[] tri, double[] xy, double[] z, double level)
        {
            Dictionary<long, List<long>> next = new Dictionary<long, List<long>>();
            Dictionary<long, double[]> at = new Dictionary<long, double[]>();
            for (int t = 0; t + 2 < tri.Length; t += 3)
            {
                List<long> ends = new List<long>();
                for (int e = 0; e < 3; e++)
                {
                    int a = tri[t + e], b = tri[t + (e + 1) % 3];
                    if ((z[a] >= level) == (z[b] >= level))
                        continue;
                    if (z[a] < level)
                    {
                        int c = a; a = b; b = c;
                    }
                    long key;
                    if (z[a] == level)
                    {
                        key = -1 - a;
                        at[key] = new[] { xy[2 * a], xy[2 * a + 1] };
                    }
                    else
                    {
                        key = ((long)Math.Min(a, b) << 32) | (uint)Math.Max(a, b);
                        double f = (z[a] - level) / (z[a] - z[b]);
                        at[key] = new[] { xy[2 * a] + f * (xy[2 * b] - xy[2 * a]), xy[2 * a + 1] + f * (xy[2 * b + 1] - xy[2 * a + 1]) };
                    }
                    ends.Add(key);
                }
                if (ends.Count != 2 || ends[0] == ends[1])
                    continue;
                for (int e = 0; e < 2; e++)
                {
                    if (!next.TryGetValue(ends[e], out List<long> list))
                        next[ends[e]] = list = new List<long>();
                    list.Add(ends[1 - e]);
                }
            }

            List<List<double[]>> lines = new List<List<double[]>>();
            // prima le linee aperte (da un capo con un solo segmento), poi gli anelli
            foreach (long start in next.Keys.OrderBy(k => next[k].Count == 1 ? 0 : 1).ToList())
            {
                if (next[start].Count == 0)
                    continue;
                List<long> keys = new List<long> { start };
                long cur = start;
                while (next[cur].Count > 0)
                {
                    long nx = next[cur][0];
                    next[cur].Remove(nx);
                    next[nx].Remove(cur);
                    keys.Add(cur = nx);
                }
                lines.Add(Simplify(keys.Select(k => at[k]).ToList()));
            }
            return lines;
        }

        /// <summary>Toglie i vertici allineati con i due vicini.</summary>
        static List<double[]> Simplify(List<double[]> v)
        {
            List<double[]> r = new List<double[]> { v[0] };
            for (int i = 1; i < v.Count - 1; i++)
            {
                double[] a = r[r.Count - 1], b = v[i], c = v[i + 1];
                double cross = (b[0] - a[0]) * (c[1] - a[1]) - (b[1] - a[1]) * (c[0] - a[0]);
                double len = Math.Abs(c[0] - a[0]) + Math.Abs(c[1] - a[1]);
                if (Math.Abs(cross) > 1e-9 * len * len)
                    r.Add(b);
            }
            r.Add(v[v.Count - 1]);
            return r;
        }

        /// <summary>Legenda: per fascia un riquadro pieno del suo colore e il testo "da - a" accanto.</summary>
        static void Legend(CCloudModel m, string layer, List<CDColorRangeMgd> bands, Point3DMgd at)
        {
            double[] min = new double[3], max = new double[3];
            m.Bounds(true, min, max);
            double h = Math.Max(Math.Max(max[0] - min[0], max[1] - min[1]) / 25, 0.1);
            IEntityUtilsMgd ents = CADFactory.GetEntityUtils();
            for (int j = 0; j < bands.Count; j++)
            {
                double x = at.x, y = at.y - j * h;
                CADDatoArrayMgd box = new CADDatoArrayMgd();
                foreach (double[] c in new[] { new[] { x, y }, new[] { x + 2 * h, y }, new[] { x + 2 * h, y - h }, new[] { x, y - h } })
                    box.Add(10, new Point3DMgd(c[0], c[1], at.z));
                CADDatoArrayMgd hatch = new CADDatoArrayMgd();
                hatch.Add(0, "HATCH");
                hatch.Add(8, layer);
                hatch.Add(2, "SOLID");
                hatch.Add(420, bands[j].Color.ToArgb() & 0xFFFFFF);
                hatch.Add(10, box);
                ents.DrawEntity(out IEntityIDMgd id, 10000, hatch, null);
                CADDatoArrayMgd text = new CADDatoArrayMgd();
                text.Add(0, "TEXT");
                text.Add(8, layer);
                text.Add(10, new Point3DMgd(x + 2.5 * h, y - 0.8 * h, at.z));
                text.Add(40, 0.6 * h);
                text.Add(1, string.Format(CultureInfo.InvariantCulture, "{0:0.###} - {1:0.###}", bands[j].Min, bands[j].Max));
                ents.DrawEntity(out IEntityIDMgd tid, 10000, text, null);
            }
        }
    }
}
