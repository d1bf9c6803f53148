using System.Collections.Generic;
using System.Linq;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace PointCloudModel
{
    /// <summary>
    /// L'entita' del disegno che mostra un modello (tipo CDPOINTCLOUD, una per modello), tramite
    /// il collegamento della suite al CAD. Dati: 1 nome del modello, 90 numero punti, 10 ingombro
    /// nel disegno (minimo, massimo), 70 punti/triangoli, 71 colore punti, 72 colore triangoli
    /// (1 layer, 2 file), 91 / 92 massimo punti 2D / 3D, 40 dimensione punti, 290 zoom dinamico,
    /// 300 selezioni attive mostrate (separate da ';').
    /// </summary>
    public static class CCloudEntity
    {
        public const string TIPO = "CDPOINTCLOUD";

        static CADDatoArrayMgd Filtro(string model)
        {
            CADDatoArrayMgd f = new CADDatoArrayMgd();
            f.Add(0, TIPO);
            if (model != null)
                f.Add(1, model);
            return f;
        }

        /// <summary>Entita' del modello nel disegno corrente, null se non e' disegnato.</summary>
        public static IEntityIDMgd Find(string model)
        {
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(res, "_X", null, null, Filtro(model)) <= 0)
                return null;
            return res[0].GetEntityID();
        }

        /// <summary>Nome del modello di un'entita' nuvola, "" per le altre entita'.</summary>
        public static string ModelOf(IEntityIDMgd id)
        {
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(0);
            d.Add(1);
            if (id == null || id.GetDato(d) != 1 || d[0].GetStringa() != TIPO)
                return "";
            return d[1].GetStringa();
        }

        /// <summary>
        /// Entita' nuvola scelte: "_I" la selezione implicita, null chiedendole sulla riga di
        /// comando. Null se annullato o se nessuna e' una nuvola.
        /// </summary>
        public static List<IEntityIDMgd> Select(string mode)
        {
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(res, mode, null, null, Filtro(null)) <= 0)
                return null;
            return res.Cast<CADDatoArrayMgd.CADDato>().Select(d => d.GetEntityID()).ToList();
        }

        /// <summary>Disegna il modello (o aggiorna la sua entita' se c'e' gia').</summary>
        public static IEntityIDMgd Draw(CCloudModel m)
        {
            IEntityIDMgd id = Find(m.Name);
            if (id == null)
            {
                CADDatoArrayMgd d = new CADDatoArrayMgd();
                d.Add(0, TIPO);
                d.Add(1, m.Name);
                CADFactory.GetEntityUtils().DrawEntity(out id, 10000, d, null);
            }
            Update(m, "");
            return id;
        }

        /// <summary>Riporta sull'entita' del modello (se disegnato) ingombro e impostazioni.</summary>
        public static void Update(CCloudModel m, string shownSelections)
        {
            IEntityIDMgd id = Find(m.Name);
            if (id == null)
                return;
            double[] min = new double[3], max = new double[3];
            m.Bounds(true, min, max);
            CADDatoArrayMgd box = new CADDatoArrayMgd();
            box.Add(0, new Point3DMgd(min[0], min[1], min[2]));
            box.Add(1, new Point3DMgd(max[0], max[1], max[2]));
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(10, box);
            d.Add(90, m.Count);
            d.Add(70, m.Display.PointTriMode);
            d.Add(71, m.Display.PointColor);
            d.Add(72, m.Display.TriangleColor);
            d.Add(91, (int)m.Display.MaxPoints2D);
            d.Add(92, (int)m.Display.MaxPoints3D);
            d.Add(40, m.Display.PointSize);
            d.Add(290, m.Display.DynamicZoom ? 1 : 0);
            d.Add(300, shownSelections);
            id.SetDato(d);
        }

        public static void Erase(string model)
        {
            Find(model)?.Erase();
        }
    }
}
