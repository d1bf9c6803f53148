using System;
using System.Collections.Generic;

namespace PointCloudModel
{
    /// <summary>
    /// Selezione di punti con nome di un modello: indici dei punti, attiva o no, origine (griglia
    /// ASC, 3DFACE del disegno) e la sua triangolazione (3 indici di punti per triangolo).
    /// </summary>
    public class CSelection
    {
        public string Name;
        public int[] Indices;
        public bool Active;
        public bool FromAsc;
        public bool From3DFace;
        /// <summary>Triangoli della selezione, null se non triangolata.</summary>
        public int[] Triangles;
    }

    /// <summary>Impostazioni di visualizzazione dell'entita' di un modello (0 = non impostato).</summary>
    public class CDisplaySettings
    {
        /// <summary>1 punti, 2 triangoli, 3 entrambi.</summary>
        public int PointTriMode = 1;
        /// <summary>1 da layer, 2 da file (RGB).</summary>
        public int PointColor = 2;
        public int TriangleColor = 2;
        public uint MaxPoints2D;
        public uint MaxPoints3D;
        public double PointSize;
        public bool DynamicZoom;
    }

    /// <summary>
    /// Modello di nuvola di punti in memoria. I punti restano nel sistema del file; la matrice 4x4
    /// (righe r1..r4, [R | t] con la traslazione nella quarta colonna, r4 = 0 0 0 1) li porta nel
    /// disegno: x' = r1 . (x, y, z, 1), y' = r2 . (...), z' = r3 . (...).
    /// </summary>
    public class CCloudModel
    {
        public string Name;
        /// <summary>File da cui viene il modello, o il suo BPC una volta scritto.</summary>
        public string Path = "";
        public bool BpcSaved;
        public int Count;
        /// <summary>3 valori per punto.</summary>
        public double[] Xyz;
        /// <summary>3 valori per punto, null se il modello non ha colore.</summary>
        public byte[] Rgb;
        public double[] Matrix = Identity();
        public readonly Stack<double[]> MatrixUndo = new Stack<double[]>();
        public readonly List<CSelection> Selections = new List<CSelection>();
        public readonly CDisplaySettings Display = new CDisplaySettings();

        public CCloudModel(string name, List<double> xyz, List<byte> rgb)
        {
            Name = name;
            Xyz = xyz.ToArray();
            Count = Xyz.Length / 3;
            Rgb = rgb != null && rgb.Count == Xyz.Length ? rgb.ToArray() : null;
        }

        public static double[] Identity()
        {
            return new double[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
        }

        public static bool IsIdentity(double[] m)
        {
            double[] id = Identity();
            for (int i = 0; i < 16; i++)
                if (m[i] != id[i])
                    return false;
            return true;
        }

        /// <summary>Punto i portato nel disegno dalla matrice.</summary>
        public void WorldPoint(int i, double[] p)
        {
            double x = Xyz[3 * i], y = Xyz[3 * i + 1], z = Xyz[3 * i + 2];
            double[] m = Matrix;
            p[0] = m[0] * x + m[1] * y + m[2] * z + m[3];
            p[1] = m[4] * x + m[5] * y + m[6] * z + m[7];
            p[2] = m[8] * x + m[9] * y + m[10] * z + m[11];
        }

        /// <summary>Ingombro dei punti nel sistema del file (world = false) o nel disegno.</summary>
        public void Bounds(bool world, double[] min, double[] max)
        {
            double[] p = new double[3];
            for (int k = 0; k < 3; k++)
            {
                min[k] = Count > 0 ? double.MaxValue : 0;
                max[k] = Count > 0 ? double.MinValue : 0;
            }
            for (int i = 0; i < Count; i++)
            {
                if (world)
                    WorldPoint(i, p);
                else
                    Array.Copy(Xyz, 3 * i, p, 0, 3);
                for (int k = 0; k < 3; k++)
                {
                    min[k] = Math.Min(min[k], p[k]);
                    max[k] = Math.Max(max[k], p[k]);
                }
            }
        }

        public CSelection FindSelection(string name)
        {
            return Selections.Find(s => s.Name == name);
        }
    }

    /// <summary>I modelli in memoria, per nome, nell'ordine di caricamento.</summary>
    public static class CModelStore
    {
        static readonly List<CCloudModel> models = new List<CCloudModel>();
        static readonly object guard = new object();

        public static List<CCloudModel> Models
        {
            get { lock (guard) return new List<CCloudModel>(models); }
        }

        public static CCloudModel Find(string name)
        {
            lock (guard) return models.Find(m => m.Name == name);
        }

        /// <summary>Aggiunge il modello; uno con lo stesso nome viene sostituito.</summary>
        public static void Put(CCloudModel model)
        {
            lock (guard)
            {
                int i = models.FindIndex(m => m.Name == model.Name);
                if (i >= 0)
                    models[i] = model;
                else
                    models.Add(model);
            }
        }

        public static bool Remove(string name)
        {
            lock (guard) return models.RemoveAll(m => m.Name == name) > 0;
        }
    }

    /// <summary>Riga della lista dei modelli caricati.</summary>
    public class CManagedModel
    {
        public string Name;
        public int PointsNum;
        /// <summary>1 = il BPC del modello e' scritto.</summary>
        public int AutomaticSavedBPC;
        public double MinElev, MaxElev;
        public string Path;
    }

    public class CLOUDFILE_ENUM_CODES_MGD
    {
        public enum FILE_TYPES { PLY_ASCII, PLY_BINARY, LAS_NON_COMPRESSED }
        /// <summary>COMPLIANT_PLY: coordinate float e colori uchar, leggibili da ogni lettore PLY; NON_COMPLIANT: coordinate double.</summary>
        public enum FILE_MODE { NON_COMPLIANT, COMPLIANT_PLY }
    }
}
