/*
 * Loads a longitudinal profile from a polyline whose vertices carry chainage in x and elevation in
 * y, and answers elevation queries by linear interpolation. caricaDaId must succeed before getDato
 * returns anything. The vertices are sorted by chainage so that getDato can find the enclosing
 * segment in a single forward scan. Outside the vertex range, the elevation of the nearest end
 * vertex is returned.
 */
using System.Collections.Generic;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Profilo
{
    /// <summary>
    /// Profilo longitudinale di un tracciato: quota lungo la progressiva.
    /// </summary>
    public interface IProfilo
    {
        /// <summary>3148: quota alla progressiva in <c>d.reale</c>; 1 = letto.</summary>
        int getDato(double prog, DatoMgd d);
        int caricaDaId(IEntityIDMgd id);
    }

    public abstract class IProfiloFactoryMgd
    {
        public static IProfiloFactoryMgd getFactory(int kind)
        {
            return new ProfiloFactory();
        }

        public abstract object getProfilo(int kind);
    }

    class ProfiloFactory : IProfiloFactoryMgd
    {
        public override object getProfilo(int kind)
        {
            return new ProfiloMgd();
        }
    }

    /// <summary>
    /// Profilo caricato da una polilinea del disegno i cui vertici sono (progressiva, quota):
    /// la quota è interpolata linearmente, costante oltre il primo e l'ultimo vertice.
    /// </summary>
    class ProfiloMgd : IProfilo
    {
        public const int QUOTA = 3148;
        readonly List<Point3DMgd> vertici = new List<Point3DMgd>();

        public int caricaDaId(IEntityIDMgd entId)
        {
            vertici.Clear();
            if (entId == null || !entId.IsValid())
                return 0;
            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(10);
            entId.GetDato(dati);
            CADDatoArrayMgd vv = dati[0].GetArray();
            if (vv != null)
                foreach (CADDatoArrayMgd.CADDato v in vv)
                    vertici.Add(v.GetPunto());
            // Sorting by chainage is what the forward scan in getDato relies on. Vertices with
            // equal chainage are kept.
            vertici.Sort((a, b) => a.x.CompareTo(b.x));
            return vertici.Count > 0 ? 1 : 0;
        }

        public int getDato(double prog, DatoMgd d)
        {
            // Only the elevation code is answered; any other code, or an empty profile, returns 0.
            if (d.tipo != QUOTA || vertici.Count == 0)
                return 0;
            // A chainage before the first vertex keeps the first elevation.
            d.reale = vertici[0].y;
            for (int i = 0; i < vertici.Count; i++)
            {
                Point3DMgd b = vertici[i];
                if (prog <= b.x)
                {
                    // Interpolates inside the segment, e.g. vertices (0,100) and (50,110) at
                    // chainage 20 give 100 + 20/50·10 = 104. When two vertices share a chainage,
                    // b.y is taken, which avoids dividing by zero.
                    if (i > 0 && b.x > vertici[i - 1].x)
                    {
                        Point3DMgd a = vertici[i - 1];
                        d.reale = a.y + (prog - a.x) / (b.x - a.x) * (b.y - a.y);
                    }
                    else
                        d.reale = b.y;
                    return 1;
                }
                // Carrying b.y forward means a chainage past the last vertex ends with the last
                // elevation.
                d.reale = b.y;
            }
            return 1;
        }
    }
}
