using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PointCloudModel;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace PointCloudSelector
{
    /// <summary>
    /// Selezione dei punti di un modello con tre box: ciascuna e' una fascia di spessore t
    /// attorno a un piano (3 punti, o 2 punti su un piano verticale), spostabile lungo la sua
    /// normale. Un punto (nel disegno) e' nella box se |distanza dal piano| &lt;= t/2; la
    /// selezione salvata tiene i punti dentro tutte le box definite. Il modello e' l'ultima
    /// nuvola scelta (dal selettore o dal triangolatore), come nel disegno.
    /// Finche' il filtro e' attivo l'entita' del modello riporta nel dato 93 i punti mostrati
    /// (quelli dentro le box; tutti col filtro spento).
    /// </summary>
    public partial class CSelector : IDisposable
    {
        /// <summary>Modello scelto per ultimo, comune a selettore e triangolatore.</summary>
        static string current = "";

        class CBox
        {
            public double[] Origin, Normal;
            public double Offset, Thickness = 1.0;
        }

        readonly CBox[] boxes = { new CBox(), new CBox(), new CBox() };
        int activeBox;
        bool filterOn;

        static IGeneralUtilsMgd Gen
        {
            get { return CADFactory.GetGeneralUtils(); }
        }

        /// <summary>Sceglie il modello della nuvola indicata; "" se annullato o non e' una nuvola in memoria.</summary>
        internal static string PickModel()
        {
            List<IEntityIDMgd> ids = CCloudEntity.Select(null);
            string name = ids != null ? CCloudEntity.ModelOf(ids[0]) : "";
            if (name == "" || CModelStore.Find(name) == null)
                return "";
            return current = name;
        }

        /// <summary>Modello dell'entita' nuvola con quell'handle, "" se non c'e'.</summary>
        static string ModelOfHandle(long id)
        {
            foreach (IEntityIDMgd e in CCloudEntity.Select("_X") ?? new List<IEntityIDMgd>())
            {
                string h = "";
                if (e.GetAsciiHandle(ref h) == 1 && long.TryParse(h, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out long v) && v == id)
                    return CCloudEntity.ModelOf(e);
            }
            return "";
        }

        public string SelectEntityMgd()
        {
            return PickModel();
        }

        public void SelByPlaneSetId(long entId)
        {
            string name = ModelOfHandle(entId);
            if (name != "")
                current = name;
        }

        public void SetActiveBoxMgd(int box)
        {
            activeBox = box;
        }

        public void SetDialogOnOffSelectionMgd(bool on)
        {
            filterOn = on;
        }

        static Point3DMgd Ask(string prompt)
        {
            return Gen.GetPoint(null, prompt, out Point3DMgd p) == 1 ? p : null;
        }

        /// <summary>Piano della box per tre punti indicati nel disegno.</summary>
        public void Set3PointPlaneMgd(int box)
        {
            Point3DMgd p1 = Ask("\nPrimo punto del piano: ");
            Point3DMgd p2 = p1 != null ? Ask("\nSecondo punto del piano: ") : null;
            Point3DMgd p3 = p2 != null ? Ask("\nTerzo punto del piano: ") : null;
            if (p3 != null)
                SetPlane(box, P(p1), P(p2), P(p3));
        }

        /// <summary>Piano verticale della box per due punti indicati nel disegno.</summary>
        public void Set2Point_zaxisPlaneMgd(int box)
        {
            Point3DMgd p1 = Ask("\nPrimo punto del piano verticale: ");
            Point3DMgd p2 = p1 != null ? Ask("\nSecondo punto del piano verticale: ") : null;
            if (p2 != null)
                SetPlane(box, P(p1), P(p2), new[] { p1.x, p1.y, p1.z + 1 });
        }

        /// <summary>Piano della box senza chiederlo (type = box), con il suo spessore.</summary>
        public void Set3PointForPlaneMgd(int type, double[] p1, double[] p2, double[] p3, double thickness)
        {
            if (SetPlane(type, p1, p2, p3))
                boxes[type].Thickness = thickness;
        }

        static double[] P(Point3DMgd p)
        {
            return new[] { p.x, p.y, p.z };
        }

        /// <summary>Piano per tre punti (origine nel primo); false se sono allineati.</summary>
        bool SetPlane(int box, double[] p1, double[] p2, double[] p3)
        {
            double[] u = { p2[0] - p1[0], p2[1] - p1[1], p2[2] - p1[2] };
            double[] v = { p3[0] - p1[0], p3[1] - p1[1], p3[2] - p1[2] };
            double[] n = { u[1] * v[2] - u[2] * v[1], u[2] * v[0] - u[0] * v[2], u[0] * v[1] - u[1] * v[0] };
            double len = Math.Sqrt(n[0] * n[0] + n[1] * n[1] + n[2] * n[2]);
            if (len == 0)
                return false;
            CBox b = boxes[box];
            b.Origin = (double[])p1.Clone();
            b.Normal = new[] { n[0] / len, n[1] / len, n[2] / len };
            b.Offset = 0;
            return true;
        }

        /// <summary>Sposta la box lungo la normale di (value - 500) / 1000 * range.</summary>
        public void SetTrackBarBoxMgd(int box, int value, double range)
        {
            boxes[box].Offset = (value - 500) / 1000.0 * range;
        }

        /// <summary>La posizione data dalla barra diventa l'origine della box.</summary>
        public void SetBoxNewOriginMgd(int box, int value, double range)
        {
            CBox b = boxes[box];
            SetTrackBarBoxMgd(box, value, range);
            if (b.Origin != null)
                for (int k = 0; k < 3; k++)
                    b.Origin[k] += b.Offset * b.Normal[k];
            b.Offset = 0;
        }

        public void SetThicknessMgd(int box, double t)
        {
            boxes[box].Thickness = t;
        }

        /// <summary>Indici dei punti del modello dentro tutte le box definite (nessuno se non ce n'e').</summary>
        List<int> Inside(CCloudModel m)
        {
            List<int> inside = new List<int>();
            CBox[] defined = boxes.Where(b => b.Origin != null).ToArray();
            if (defined.Length == 0)
                return inside;
            double[] p = new double[3];
            for (int i = 0; i < m.Count; i++)
            {
                m.WorldPoint(i, p);
                if (defined.All(b => Math.Abs((p[0] - b.Origin[0]) * b.Normal[0] + (p[1] - b.Origin[1]) * b.Normal[1]
                                              + (p[2] - b.Origin[2]) * b.Normal[2] - b.Offset) <= b.Thickness / 2))
                    inside.Add(i);
            }
            return inside;
        }

        /// <summary>Ridisegna il modello: col filtro attivo mostra i soli punti dentro le box.</summary>
        public void RefreshMgd()
        {
            CCloudModel m = CModelStore.Find(current);
            IEntityIDMgd id = m != null ? CCloudEntity.Find(m.Name) : null;
            if (id == null)
                return;
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(93, filterOn ? Inside(m).Count : m.Count);
            id.SetDato(d);
        }

        public void SaveSelectionMgd(bool auto)
        {
            Save(auto, CModelStore.Find(current));
        }

        public void SaveSelectionMgd(bool auto, long entId)
        {
            string name = ModelOfHandle(entId);
            if (name != "")
                current = name;
            Save(auto, CModelStore.Find(name));
        }

        /// <summary>
        /// Salva i punti dentro le box come nuova selezione: "modello_TUTTI" quella automatica
        /// (che resta com'e', con la sua triangolazione, se ha gli stessi punti), altrimenti
        /// "modello_SELn" con il primo n libero.
        /// </summary>
        void Save(bool auto, CCloudModel m)
        {
            if (m == null || boxes.All(b => b.Origin == null))
                return;
            int[] indices = Inside(m).ToArray();
            string name = m.Name + "_TUTTI";
            if (auto)
            {
                CSelection old = m.FindSelection(name);
                if (old != null && old.Indices.SequenceEqual(indices))
                    return;
                m.Selections.RemoveAll(s => s.Name == name);
            }
            else
            {
                int n = 1;
                while (m.FindSelection(m.Name + "_SEL" + n) != null)
                    n++;
                name = m.Name + "_SEL" + n;
            }
            m.Selections.Add(new CSelection { Name = name, Indices = indices });
        }

        public string[] GetSelectionNameMgd(string model)
        {
            CCloudModel m = CModelStore.Find(model);
            return m == null ? new string[0] : m.Selections.Select(s => s.Name).ToArray();
        }

        public void Dispose()
        {
        }
    }
}
