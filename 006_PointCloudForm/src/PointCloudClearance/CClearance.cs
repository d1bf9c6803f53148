using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;
using PointCloudModel;
using Quatania.GenericDatoMgd;

namespace PointCloudClearance
{
    /// <summary>
    /// Clearance di una galleria: punti della nuvola vicini al piano di una sezione e loro distanza
    /// dalla sezione tipo. La sezione tipo e' una polilinea nel piano della sezione (x = scostamento
    /// dall'asse, positivo a destra; y = altezza sulla quota del profilo), vertici Point3DMgd e
    /// bulge (double, tan(angolo/4), positivo in senso antiorario) di ogni tratto.
    /// </summary>
    public class CClearance
    {
        /// <summary>Tratto della polilinea: segmento o arco.</summary>
        class Tratto
        {
            public double ax, ay, bx, by, len;
            public bool arco;
            public double cx, cy, r, a0, sweep;

            public Tratto(Point3DMgd a, Point3DMgd b, double bulge)
            {
                ax = a.x; ay = a.y; bx = b.x; by = b.y;
                double c = Math.Sqrt((bx - ax) * (bx - ax) + (by - ay) * (by - ay));
                arco = bulge != 0 && c > 0;
                if (!arco)
                {
                    len = c;
                    return;
                }
                double f = (1 - bulge * bulge) / (4 * bulge);
                cx = (ax + bx) / 2 - (by - ay) * f;
                cy = (ay + by) / 2 + (bx - ax) * f;
                r = Math.Sqrt((ax - cx) * (ax - cx) + (ay - cy) * (ay - cy));
                a0 = Math.Atan2(ay - cy, ax - cx);
                sweep = 4 * Math.Atan(bulge);
                len = r * Math.Abs(sweep);
            }

            /// <summary>Angolo percorso dall'inizio dell'arco fino alla direzione phi; NaN se fuori dall'arco.</summary>
            double Rel(double phi)
            {
                double rel = phi - a0;
                rel -= 2 * Math.PI * Math.Floor(rel / (2 * Math.PI));
                if (sweep < 0 && rel > 0)
                    rel -= 2 * Math.PI;
                return Math.Abs(rel) <= Math.Abs(sweep) + 1e-12 ? rel : double.NaN;
            }

            public void Punto(double t, out double x, out double y)
            {
                if (!arco)
                {
                    x = ax + t * (bx - ax);
                    y = ay + t * (by - ay);
                    return;
                }
                x = cx + r * Math.Cos(a0 + t * sweep);
                y = cy + r * Math.Sin(a0 + t * sweep);
            }

            /// <summary>Distanza di (x, y) dal tratto e ascissa curvilinea del punto piu' vicino.</summary>
            public double Distanza(double x, double y, out double s)
            {
                double t;
                if (arco)
                {
                    double rel = Rel(Math.Atan2(y - cy, x - cx));
                    if (!double.IsNaN(rel))
                    {
                        s = r * Math.Abs(rel);
                        return Math.Abs(Math.Sqrt((x - cx) * (x - cx) + (y - cy) * (y - cy)) - r);
                    }
                    double da = (x - ax) * (x - ax) + (y - ay) * (y - ay), db = (x - bx) * (x - bx) + (y - by) * (y - by);
                    t = da <= db ? 0 : 1;
                }
                else
                    t = len > 0 ? Math.Max(0, Math.Min(1, ((x - ax) * (bx - ax) + (y - ay) * (by - ay)) / (len * len))) : 0;
                Punto(t, out double px, out double py);
                s = t * len;
                return Math.Sqrt((x - px) * (x - px) + (y - py) * (y - py));
            }

            /// <summary>Ascissa curvilinea del primo incrocio con la verticale x = 0, NaN se non la incrocia.</summary>
            public double IncrocioAsse()
            {
                if (!arco)
                {
                    if ((ax > 0 && bx > 0) || (ax < 0 && bx < 0) || ax == bx)
                        return ax == 0 ? 0 : double.NaN;
                    return len * ax / (ax - bx);
                }
                if (Math.Abs(cx) > r)
                    return double.NaN;
                double best = double.NaN, phi = Math.Acos(-cx / r);
                foreach (double p in new[] { phi, -phi })
                {
                    double rel = Rel(p);
                    if (!double.IsNaN(rel) && (double.IsNaN(best) || r * Math.Abs(rel) < best))
                        best = r * Math.Abs(rel);
                }
                return best;
            }
        }

        static List<Tratto> Tratti(ArrayList poly, ArrayList bulges)
        {
            List<Tratto> tt = new List<Tratto>();
            for (int i = 0; i + 1 < poly.Count; i++)
                tt.Add(new Tratto((Point3DMgd)poly[i], (Point3DMgd)poly[i + 1], bulges != null && i < bulges.Count ? Convert.ToDouble(bulges[i]) : 0));
            return tt;
        }

        /// <summary>La sezione tipo come spezzata (ogni arco in 32 tratti), per disegnarla.</summary>
        public static List<double[]> Spezzata(ArrayList secPoly, ArrayList bulges)
        {
            List<double[]> pts = new List<double[]>();
            foreach (Tratto t in Tratti(secPoly, bulges))
                for (int k = 0, passi = t.arco ? 32 : 1; k <= passi; k++)
                {
                    t.Punto((double)k / passi, out double x, out double y);
                    pts.Add(new[] { x, y });
                }
            return pts;
        }

        /// <summary>
        /// out[0] = lunghezza sviluppata della sezione tipo, out[1] = lunghezza sviluppata dal suo
        /// primo vertice al primo incrocio con la verticale dell'asse (0 se non la incrocia).
        /// </summary>
        public void GetDistanceFromZeroMgd(ArrayList secPoly, ArrayList bulges, double[] lenAndAxis)
        {
            double len = 0, asse = double.NaN;
            foreach (Tratto t in Tratti(secPoly, bulges))
            {
                double x = t.IncrocioAsse();
                if (double.IsNaN(asse) && !double.IsNaN(x))
                    asse = len + x;
                len += t.len;
            }
            lenAndAxis[0] = len;
            lenAndAxis[1] = double.IsNaN(asse) ? 0 : asse;
        }

        /// <summary>
        /// Punti del modello dell'ultima nuvola scelta (nel disegno) entro il riquadro in pianta
        /// (allargato della banda) e a distanza non oltre la banda dal piano verticale per A-B:
        /// x, y, z (e con colore r, g, b come ushort) di seguito in <paramref name="pts"/>.
        /// </summary>
        public int GetModelPointNearPolyMgd(double[] bbMin, double[] bbMax, double band, double[] endA, double[] endB, ArrayList pts, bool color)
        {
            CCloudModel m = CModelStore.Find(PointCloudSetter.CSetter.LastModel);
            double lx = endB[0] - endA[0], ly = endB[1] - endA[1], l = Math.Sqrt(lx * lx + ly * ly);
            if (m == null || l == 0)
                return 0;
            double[] p = new double[3];
            int n = 0;
            for (int i = 0; i < m.Count; i++)
            {
                m.WorldPoint(i, p);
                if (p[0] < bbMin[0] - band || p[0] > bbMax[0] + band || p[1] < bbMin[1] - band || p[1] > bbMax[1] + band)
                    continue;
                if (Math.Abs((-ly * (p[0] - endA[0]) + lx * (p[1] - endA[1])) / l) > band)
                    continue;
                pts.Add(p[0]);
                pts.Add(p[1]);
                pts.Add(p[2]);
                if (color)
                    for (int k = 0; k < 3; k++)
                        pts.Add((ushort)(m.Rgb != null ? m.Rgb[3 * i + k] : 0));
                n++;
            }
            return n;
        }

        /// <summary>
        /// Per ogni punto (scostamento, altezza, distanza dal piano in drawPt) la distanza dalla
        /// sezione tipo, negativa fuori dalla sezione e positiva dentro (come chiede la scelta dei
        /// colori; la sezione e' chiusa dal tratto tra l'ultimo e il primo vertice): in ptInDist (distanza dal piano, ascissa sviluppata del punto piu' vicino,
        /// distanza), in planePtDraw (scostamento, altezza, distanza); in ptList il punto proiettato.
        /// </summary>
        public void GetPointInDistanceFromPolyMgd(double[] drawPt, int n, ArrayList bulges, ArrayList poly, ArrayList ptInDist,
            ArrayList planePtDraw, ArrayList projected, ArrayList ptList)
        {
            List<Tratto> tt = Tratti(poly, bulges);
            if (tt.Count == 0)
                return;
            List<double[]> chiusa = new List<double[]>();
            foreach (Tratto t in tt)
                for (int k = 0, passi = t.arco ? 32 : 1; k < passi; k++)
                {
                    t.Punto((double)k / passi, out double x, out double y);
                    chiusa.Add(new[] { x, y });
                }
            Tratto ultimo = tt[tt.Count - 1];
            chiusa.Add(new[] { ultimo.bx, ultimo.by });

            for (int i = 0; i < n; i++)
            {
                double x = drawPt[3 * i], y = drawPt[3 * i + 1], dpl = drawPt[3 * i + 2];
                double best = double.MaxValue, sBest = 0, len = 0;
                foreach (Tratto t in tt)
                {
                    double d = t.Distanza(x, y, out double s);
                    if (d < best)
                    {
                        best = d;
                        sBest = len + s;
                    }
                    len += t.len;
                }
                if (!Dentro(chiusa, x, y))
                    best = -best;
                ptInDist.Add(dpl);
                ptInDist.Add(sBest);
                ptInDist.Add(best);
                planePtDraw.Add(x);
                planePtDraw.Add(y);
                planePtDraw.Add(best);
                ptList.Add(projected[i]);
            }
        }

        static bool Dentro(List<double[]> pg, double x, double y)
        {
            bool dentro = false;
            for (int i = 0, j = pg.Count - 1; i < pg.Count; j = i++)
                if ((pg[i][1] > y) != (pg[j][1] > y) && x < (pg[j][0] - pg[i][0]) * (y - pg[i][1]) / (pg[j][1] - pg[i][1]) + pg[i][0])
                    dentro = !dentro;
            return dentro;
        }

        /// <summary>
        /// Scrive i punti (x, y, z [r, g, b] come da GetModelPointNearPolyMgd) in un disegno del
        /// CAD (il formato di disegno dell'host): un POINT per punto, con il colore RGB in 420.
        /// </summary>
        public void SavePtInBandAsdwg(ArrayList pts, string file, bool color)
        {
            int passo = color ? 6 : 3;
            XElement dwg = new XElement("drawing");
            for (int i = 0; i + passo <= pts.Count; i += passo)
            {
                XElement e = new XElement("entity", new XAttribute("type", "POINT"),
                    new XElement("pt", string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", pts[i], pts[i + 1], pts[i + 2])));
                if (color)
                    e.Add(new XElement("data", new XAttribute("code", 420),
                        ((ushort)pts[i + 3] << 16 | (ushort)pts[i + 4] << 8 | (ushort)pts[i + 5]).ToString(CultureInfo.InvariantCulture)));
                dwg.Add(e);
            }
            dwg.Save(file);
        }
    }
}
