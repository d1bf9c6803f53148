using System;
using System.Globalization;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.GestOggetto;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.GenericDatoMgd;

namespace Quatania.CartManager
{
    /// <summary>
    /// Azioni sui cartigli del disegno: ambiente del cartiglio (sezione CD-SE*, profilo CD-RR*)
    /// o della planimetria, vista del cartiglio, quota di riferimento e scale (attributi del
    /// blocco), ricerca della sezione planimetrica di un cartiglio e del cartiglio di una sezione.
    /// Il cartiglio dice il suo tracciato nell'attributo OBJ1 e la sua sezione in OBJ2.
    /// </summary>
    public class CDCartManager
    {
        public enum TIPOCARTIGLIO { FROMAP, DASEZ, PROF }

        const string APP_PD = "CD-CIVIL_DESIGN-CD-PD";
        const string ATT_TRACCIATO = "OBJ1";
        const string ATT_SEZIONE = "OBJ2";
        const string ATT_QUOTA_RIF = "QRIF";
        const string ATT_SCALA_H = "SCALAH";
        const string ATT_SCALA_V = "SCALAV";

        /// <summary>
        /// Rende corrente l'ambiente del cartiglio (UCS nel punto di inserimento); FROMAP torna
        /// alla planimetria, nel WCS del tracciato del cartiglio se c'è.
        /// </summary>
        public void AttivaCartiglio(TIPOCARTIGLIO tipo, IBlockRefIDMgd blk)
        {
            if (tipo == TIPOCARTIGLIO.FROMAP)
            {
                AttivaPlanimetria(blk);
                return;
            }
            if (blk == null || !blk.IsValid())
                return;
            IGestioneOggettoMgd go = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory(4).getGestioneOggetto(0);
            if (go.caricaDaId(blk) != 0)
                go.Attiva();
            go.liberaPtr();
        }

        /// <summary>
        /// Vista del cartiglio: DASEZ e PROF attivano il cartiglio e inquadrano il blocco;
        /// FROMAP torna alla planimetria e inquadra il tracciato (blocco anche nullo).
        /// </summary>
        public void VistaDefCartiglio(TIPOCARTIGLIO tipo, IBlockRefIDMgd blk)
        {
            AttivaCartiglio(tipo, blk);
            if (tipo == TIPOCARTIGLIO.FROMAP)
                Zoom(TrovaTracciato(Attributo(blk, ATT_TRACCIATO)));
            else
                Zoom(blk);
        }

        /// <summary>
        /// Chiede la nuova quota di riferimento e la scrive nell'attributo del cartiglio.
        /// </summary>
        public void ModificaQuotaRiferimento(TIPOCARTIGLIO tipo, IBlockRefIDMgd blk)
        {
            ChiediAttributo(tipo, blk, ATT_QUOTA_RIF, "Quota di riferimento");
        }

        /// <summary>
        /// Chiede le nuove scale orizzontale e verticale e le scrive negli attributi del cartiglio.
        /// </summary>
        public void ModificaScaleCartiglio(TIPOCARTIGLIO tipo, IBlockRefIDMgd blk)
        {
            if (ChiediAttributo(tipo, blk, ATT_SCALA_H, "Scala orizzontale"))
                ChiediAttributo(tipo, blk, ATT_SCALA_V, "Scala verticale");
        }

        /// <summary>
        /// Cerca la sezione planimetrica del cartiglio di sezione (LINE con xdata della suite:
        /// voce 1 = 200, voce 2 = tracciato, voce 4 = sezione) e la inquadra.
        /// </summary>
        public void CercaSezionePlanimetricaCartSez(IBlockRefIDMgd blk)
        {
            string tracciato = Attributo(blk, ATT_TRACCIATO);
            string sezione = Attributo(blk, ATT_SEZIONE);
            if (tracciato == null || sezione == null)
                return;

            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(1001, APP_PD);
            filter.Add(DatoEnum.FILTER_ENTITY, "LINE");
            CADDatoArrayMgd hand = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(hand, "_X", null, null, filter, 10000) > 0)
            {
                foreach (CADDatoArrayMgd.CADDato d in hand)
                {
                    CADDatoArrayMgd buf = new CADDatoArrayMgd();
                    if (d.GetEntityID().GetXData(APP_PD, buf) > 0 && buf.GetCount() > 5 &&
                        buf[1].GetIntero() == 200 && buf[2].GetStringa() == tracciato && buf[4].GetStringa() == sezione)
                    {
                        Zoom(d.GetEntityID());
                        return;
                    }
                }
            }
            CADFactory.GetGeneralUtils().Prompt("\nSezione planimetrica " + sezione + " del tracciato " + tracciato + " non trovata.");
        }

        /// <summary>
        /// Cerca il cartiglio di sezione (CD-SE*) del tracciato e della sezione, dall'ultimo
        /// inserito; lo inquadra se richiesto.
        /// </summary>
        public bool CercaCartiglioSezione(string tracciato, string sezione, ref IBlockRefIDMgd cartiglio, bool zoom)
        {
            cartiglio = null;
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(DatoEnum.FILTER_ENTITY, "INSERT");
            filter.Add(2, "CD-SE*");
            CADDatoArrayMgd hand = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(hand, "_X", null, null, filter, 10002) > 0)
            {
                for (int i = hand.GetCount() - 1; i >= 0 && cartiglio == null; i--)
                {
                    IBlockRefIDMgd blk = hand[i].GetEntityID() as IBlockRefIDMgd;
                    if (Attributo(blk, ATT_TRACCIATO) == tracciato && Attributo(blk, ATT_SEZIONE) == sezione)
                        cartiglio = blk;
                }
            }
            if (cartiglio == null)
            {
                CADFactory.GetGeneralUtils().Prompt("\nCartiglio della sezione " + sezione + " del tracciato " + tracciato + " non trovato.");
                return false;
            }
            if (zoom)
                Zoom(cartiglio);
            return true;
        }

        void AttivaPlanimetria(IBlockRefIDMgd blk)
        {
            IEntityIDMgd tr = TrovaTracciato(Attributo(blk, ATT_TRACCIATO));
            if (tr == null)
            {
                CADFactory.GetGeneralUtils().SetAmbiente(AMBIENTE.CD_PX.ToString(), null, new Point3DMgd());
                return;
            }
            IGestioneOggettoMgd go = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory(4).getGestioneOggetto(0);
            go.caricaDaId(tr);
            go.AttivaWCS();
            go.liberaPtr();
        }

        /// <summary>
        /// Entità del tracciato di quel nome (polilinea con xdata della suite o CDTRACCIATO).
        /// </summary>
        static IEntityIDMgd TrovaTracciato(string nome)
        {
            if (nome == null)
                return null;
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(-4, "<or");
            filter.Add(-4, "<and");
            filter.Add(1001, APP_PD);
            filter.Add(DatoEnum.FILTER_ENTITY, "POLYLINE");
            filter.Add(-4, "and>");
            filter.Add(DatoEnum.FILTER_ENTITY, "CDTRACCIATO");
            filter.Add(-4, "or>");
            CADDatoArrayMgd hand = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(hand, "_X", null, null, filter, 10000) <= 0)
                return null;
            foreach (CADDatoArrayMgd.CADDato d in hand)
            {
                ITracciato tr = (ITracciato)ITracciatoFactoryMgd.getFactory(0).getTracciato(0);
                DatoMgd dato = new DatoMgd();
                if (tr.caricaDaId(d.GetEntityID()) != 0 && tr.getDato(22400, dato) != 0 && dato.stringa == nome)
                    return d.GetEntityID();
            }
            return null;
        }

        /// <summary>
        /// Valore dell'attributo del cartiglio; null senza cartiglio o senza attributo.
        /// </summary>
        static string Attributo(IBlockRefIDMgd blk, string tag)
        {
            if (blk == null || !blk.IsValid())
                return null;
            CADDatoArrayMgd val = new CADDatoArrayMgd();
            val.Add(1);
            return blk.GetAttribute(tag, val) > 0 ? val[0].GetStringa() : null;
        }

        /// <summary>
        /// Chiede un valore (invio = valore attuale) e lo scrive nell'attributo; false se la
        /// richiesta è annullata o il cartiglio non ha l'attributo.
        /// </summary>
        static bool ChiediAttributo(TIPOCARTIGLIO tipo, IBlockRefIDMgd blk, string tag, string messaggio)
        {
            IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
            string attuale = tipo == TIPOCARTIGLIO.FROMAP ? null : Attributo(blk, tag);
            if (attuale == null)
            {
                gu.Prompt("\nIl cartiglio non ha l'attributo " + tag + ".");
                return false;
            }
            double valore;
            int ret = gu.GetReal("\n" + messaggio + " <" + attuale + ">: ", out valore);
            if (ret < 0)
                return false;
            if (ret == 0)
                return true;

            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(1);
            dati.Add(2);
            blk.GetAttributes(dati);
            CADDatoArrayMgd valori = dati.GetArray(1);
            CADDatoArrayMgd tags = dati.GetArray(2);
            CADDatoArrayMgd nuovi = new CADDatoArrayMgd();
            for (int i = 0; i < valori.GetCount(); i++)
                nuovi.Add(1, string.Equals(tags[i].GetStringa(), tag, StringComparison.OrdinalIgnoreCase)
                    ? valore.ToString(CultureInfo.InvariantCulture) : valori[i].GetStringa());
            CADDatoArrayMgd scrivi = new CADDatoArrayMgd();
            scrivi.Add(1, nuovi);
            gu.LockCurDoc(true);
            blk.SetAttributes(scrivi);
            gu.LockCurDoc(false);
            return true;
        }

        /// <summary>
        /// Inquadra l'entità con un margine del 10% per lato.
        /// </summary>
        static void Zoom(IEntityIDMgd id)
        {
            if (id == null || !id.IsValid())
                return;
            Point3DMgd p1, p2;
            id.GetGeomExtents(out p1, out p2);
            double dx = Math.Abs(p1.x - p2.x);
            double dy = Math.Abs(p1.y - p2.y);
            p1.x -= 0.1 * dx;
            p1.y -= 0.1 * dy;
            p2.x += 0.1 * dx;
            p2.y += 0.1 * dy;
            string cmd = "_zoom\n_w\n";
            cmd += p1.x.ToString(CultureInfo.InvariantCulture) + "," + p1.y.ToString(CultureInfo.InvariantCulture) + "\n";
            cmd += p2.x.ToString(CultureInfo.InvariantCulture) + "," + p2.y.ToString(CultureInfo.InvariantCulture) + "\n";
            CADFactory.GetGeneralUtils().SendToExecute(cmd);
        }
    }
}
