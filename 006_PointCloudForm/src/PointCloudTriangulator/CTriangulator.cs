using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.Triangulate;
using PointCloudModel;

namespace PointCloudTriangulator
{
    /// <summary>Dati del modello e delle sue selezioni per la form del triangolatore.</summary>
    public class CTriangulator : IDisposable
    {
        /// <summary>Chiede di indicare una nuvola, che diventa il modello del selettore; "" se annullato.</summary>
        public string SelectEntityDataMgd()
        {
            return PointCloudSelector.CSelector.PickModel();
        }

        /// <summary>Ingombro del modello nel disegno: minimo e massimo in X, Y e le quote minima e massima. 1 = OK.</summary>
        public int Get3DBoundingBoxMgd(string model, double[] minXY, double[] maxXY, double[] zMinMax)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m == null || m.Count == 0)
                return 0;
            double[] min = new double[3], max = new double[3];
            m.Bounds(true, min, max);
            minXY[0] = min[0];
            minXY[1] = min[1];
            maxXY[0] = max[0];
            maxXY[1] = max[1];
            zMinMax[0] = min[2];
            zMinMax[1] = max[2];
            return 1;
        }

        public string[] GetSelectionNameMgd(string model)
        {
            CCloudModel m = CModelStore.Find(model);
            return m == null ? new string[0] : m.Selections.Select(s => s.Name).ToArray();
        }

        /// <summary>Le selezioni attive.</summary>
        public string[] GetSelectedSelectionNameMgdW(string model)
        {
            CCloudModel m = CModelStore.Find(model);
            return m == null ? new string[0] : m.Selections.Where(s => s.Active).Select(s => s.Name).ToArray();
        }

        static CSelection Sel(string model, string sel)
        {
            return CModelStore.Find(model)?.FindSelection(sel);
        }

        public bool IsSelectionNameFromCad3DFACE(string model, string sel)
        {
            return Sel(model, sel)?.From3DFace == true;
        }

        public bool IsSelectionNameFromASC(string model, string sel)
        {
            return Sel(model, sel)?.FromAsc == true;
        }

        public bool IsSelectionTriangulated(string model, string sel)
        {
            return Sel(model, sel)?.Triangles != null;
        }

        public void Dispose()
        {
        }
    }
}

namespace PointCloudTriangulatorThread
{
    /// <summary>
    /// Triangolazione 2.5D delle selezioni: Delaunay sui punti nel disegno in pianta (X, Y);
    /// dei punti con le stesse X, Y resta il primo. Triangoli antiorari, 3 indici di punti del
    /// modello ciascuno, memorizzati sulla selezione.
    /// </summary>
    public class CTriangulatorThread
    {
        /// <summary>Triangoli che le selezioni avevano prima di questa triangolazione.</summary>
        readonly Dictionary<CSelection, int[]> previous = new Dictionary<CSelection, int[]>();

        public void TriangulateSelectionMgd(string model, ArrayList selNames)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m == null)
                return;
            foreach (string name in selNames.Cast<string>().ToList())
            {
                CSelection s = m.FindSelection(name);
                if (s == null)
                    continue;
                if (!previous.ContainsKey(s))
                    previous[s] = s.Triangles;
                s.Triangles = Triangulate(m, s.Indices);
            }
        }

        /// <summary>Annulla la triangolazione fatta da questo oggetto: le selezioni tornano come prima.</summary>
        public void DestroyTriangulateSelectionMgd(string model, ArrayList selNames)
        {
            CCloudModel m = CModelStore.Find(model);
            foreach (string name in selNames.Cast<string>())
            {
                CSelection s = m?.FindSelection(name);
                if (s != null && previous.TryGetValue(s, out int[] old))
                {
                    s.Triangles = old;
                    previous.Remove(s);
                }
            }
        }

        static int[] Triangulate(CCloudModel m, int[] indices)
        {
            Dictionary<Coordinate, int> index = new Dictionary<Coordinate, int>();
            double[] p = new double[3];
            foreach (int i in indices)
            {
                m.WorldPoint(i, p);
                Coordinate c = new Coordinate(p[0], p[1]);
                if (!index.ContainsKey(c))
                    index[c] = i;
            }
            List<int> tri = new List<int>();
            if (index.Count < 3)
                return tri.ToArray();
            DelaunayTriangulationBuilder builder = new DelaunayTriangulationBuilder();
            builder.SetSites(index.Keys.ToList());
            foreach (Coordinate[] t in builder.GetSubdivision().GetTriangleCoordinates(false))
            {
                double area = (t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[2].X - t[0].X) * (t[1].Y - t[0].Y);
                if (area == 0)
                    continue;
                tri.Add(index[t[0]]);
                tri.Add(index[area > 0 ? t[1] : t[2]]);
                tri.Add(index[area > 0 ? t[2] : t[1]]);
            }
            return tri.ToArray();
        }
    }
}
