/*
 * Loads an alignment from its entity's data (name, description, type, start chainage and axis
 * vertices) and answers queries about it. Chainage along the axis is the start chainage plus the
 * planar distance walked along the vertex polyline. Both the end chainage and the point and
 * azimuth at a given chainage come from that walk. Every query returns 0 or null until caricaDaId
 * succeeds, and liberaPtr returns the object to that state. getCartiglioProfilo uses
 * CercaCartiglio to find the CD-RR* title block whose OBJ1 equals the alignment name.
 */
using System;
using System.Collections.Generic;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.Tracciato
{
    /// <summary>
    /// Tracciato stradale (tipo 2) o ferroviario (tipo 0).
    /// </summary>
    public interface ITracciato
    {
        int getDato(int code, DatoMgd d);
        int getDato(DatoMgd d);
        int getDatiAProg(double prog, Point3DMgd centro, ref double azimut, Point3DMgd ptRif, ref double raggio);
        int caricaDaId(IEntityIDMgd id);
        int getTipoTracciato();
        IEntityIDMgd getEntityID();
        void liberaPtr();
        IGestioneOggettoMgd getCartiglioProfilo();
    }

    public abstract class ITracciatoFactoryMgd
    {
        public static ITracciatoFactoryMgd getFactory(int kind)
        {
            return new TracciatoFactory();
        }

        public abstract object getTracciato(int kind);
    }

    class TracciatoFactory : ITracciatoFactoryMgd
    {
        public override object getTracciato(int kind)
        {
            return new TracciatoMgd();
        }
    }

    /// <summary>
    /// Tracciato caricato dai dati della sua entità (polilinea con xdata della suite o
    /// CDTRACCIATO): 22400 nome, 22403 descrizione, 22401 tipo, 22153/22154 progressive
    /// iniziale e finale, 10 vertici dell'asse.
    /// </summary>
    class TracciatoMgd : ITracciato
    {
        /// <summary>
        /// These codes are requested from GetDato and also serve as the DatoMgd.tipo keys that
        /// getDato answers.
        /// </summary>
        public const int NOME = 22400;
        public const int TIPO = 22401;
        public const int DESCRIZIONE = 22403;
        public const int PROG_INIZIALE = 22153;
        public const int PROG_FINALE = 22154;

        IEntityIDMgd id;
        string nome = "";
        string descrizione = "";
        /// <summary>
        /// -1 until an entity is loaded.
        /// </summary>
        int tipo = -1;
        double progIniziale;
        readonly List<Point3DMgd> vertici = new List<Point3DMgd>();

        public int caricaDaId(IEntityIDMgd entId)
        {
            id = null;
            vertici.Clear();
            if (entId == null || !entId.IsValid())
                return 0;

            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(NOME);
            dati.Add(DESCRIZIONE);
            dati.Add(TIPO);
            dati.Add(PROG_INIZIALE);
            dati.Add(10);
            entId.GetDato(dati);
            // Rejects the entity unless the name slot comes back with physical type 3 and the type
            // slot has a physical type other than 0.
            if (dati[0].TipoFisico != 3 || dati[2].TipoFisico == 0)
                return 0;

            nome = dati[0].GetStringa();
            descrizione = dati[1].GetStringa();
            tipo = dati[2].GetIntero();
            progIniziale = dati[3].GetDouble();
            CADDatoArrayMgd vv = dati[4].GetArray();
            if (vv != null)
                foreach (CADDatoArrayMgd.CADDato v in vv)
                    vertici.Add(v.GetPunto());
            id = entId;
            return 1;
        }

        /// <summary>
        /// Planar length, ignoring z, e.g. vertices (0,0), (3,4), (3,10) give 5 + 6 = 11.
        /// </summary>
        double Lunghezza()
        {
            double l = 0;
            for (int i = 1; i < vertici.Count; i++)
                l += Math.Sqrt(Math.Pow(vertici[i].x - vertici[i - 1].x, 2) + Math.Pow(vertici[i].y - vertici[i - 1].y, 2));
            return l;
        }

        public int getDato(int code, DatoMgd d)
        {
            // Sets the requested code on d, then answers through the single-argument overload.
            d.tipo = code;
            return getDato(d);
        }

        public int getDato(DatoMgd d)
        {
            if (id == null)
                return 0;
            switch (d.tipo)
            {
                case NOME: d.stringa = nome; return 1;
                case DESCRIZIONE: d.stringa = descrizione; return 1;
                // The type is returned as a real, not as a string.
                case TIPO: d.reale = tipo; return 1;
                case PROG_INIZIALE: d.reale = progIniziale; return 1;
                // The end chainage is derived, not read: with start 100 and the 11-unit axis
                // above, it is 111.
                case PROG_FINALE: d.reale = progIniziale + Lunghezza(); return 1;
            }
            return 0;
        }

        /// <summary>
        /// Punto dell'asse alla progressiva, azimut (angolo della tangente in radianti, dall'asse x
        /// in senso antiorario) e raggio (0 in rettifilo).
        /// </summary>
        public int getDatiAProg(double prog, Point3DMgd centro, ref double azimut, Point3DMgd ptRif, ref double raggio)
        {
            if (id == null || vertici.Count < 2)
                return 0;
            // Distance still to walk from the start of the axis. A chainage before the start
            // returns 0.
            double resto = prog - progIniziale;
            if (resto < 0)
                return 0;
            for (int i = 1; i < vertici.Count; i++)
            {
                Point3DMgd a = vertici[i - 1], b = vertici[i];
                double dx = b.x - a.x, dy = b.y - a.y;
                double l = Math.Sqrt(dx * dx + dy * dy);
                // The last segment also takes any remaining distance, so a chainage just past the
                // end can still resolve within the tolerance below.
                if (resto <= l || i == vertici.Count - 1)
                {
                    // A tolerance of 1e-9 absorbs rounding at the very end of the axis; anything
                    // further beyond the end returns 0.
                    if (resto > l + 1e-9)
                        return 0;
                    // On a zero-length segment t is 0, which gives point a and avoids dividing by
                    // zero.
                    double t = l > 0 ? resto / l : 0;
                    // Example with start 100 and vertices (0,0), (3,4), (3,10) at chainage 108:
                    // resto 8 exceeds 5, leaving 3 on the 6-long segment, so t = 0.5, the point is
                    // (3,7) and the azimuth is atan2(6,0) = π/2.
                    centro.x = a.x + t * dx;
                    centro.y = a.y + t * dy;
                    // z is interpolated along the segment, even though the chainage is measured in
                    // plan.
                    centro.z = a.z + t * (b.z - a.z);
                    if (ptRif != null)
                    {
                        ptRif.x = centro.x;
                        ptRif.y = centro.y;
                        ptRif.z = centro.z;
                    }
                    azimut = Math.Atan2(dy, dx);
                    // The axis is made of straight segments, so the radius is always reported as
                    // 0.
                    raggio = 0;
                    return 1;
                }
                resto -= l;
            }
            return 0;
        }

        public int getTipoTracciato()
        {
            return tipo;
        }

        public IEntityIDMgd getEntityID()
        {
            return id;
        }

        public void liberaPtr()
        {
            id = null;
            vertici.Clear();
        }

        /// <summary>
        /// Cartiglio del profilo: riferimento di un blocco CD-RR* con OBJ1 = nome del tracciato.
        /// </summary>
        public IGestioneOggettoMgd getCartiglioProfilo()
        {
            if (id == null)
                return null;
            // An empty section argument matches on OBJ1 alone.
            IEntityIDMgd cart = GestioneOggettoMgd.CercaCartiglio("CD-RR*", nome, "");
            if (cart == null)
                return null;
            GestioneOggettoMgd go = new GestioneOggettoMgd();
            go.caricaDaId(cart);
            return go;
        }
    }
}
