/*
 * Classifies a drawing entity as a working environment and activates that environment through
 * CADBinding. caricaDaId reads the entity's type, block name and point. A CD-SE* or CD-RR* block
 * reference becomes a section or profile title block whose origin is that point; any other entity
 * means the plan. Attiva then passes the environment, the entity and the origin to SetAmbiente.
 * CercaCartiglio finds a title block by its OBJ1/OBJ2 attributes, and the factories ignore kind
 * and return new instances.
 */
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CDEngineeringMix.GestOggetto
{
    /// <summary>
    /// Ambiente di lavoro del disegno: nessuno, planimetria, cartiglio sezione, cartiglio profilo.
    /// </summary>
    public enum AMBIENTE { NONE, CD_PX, CD_SE, CD_RR }

    /// <summary>
    /// Oggetto che definisce un ambiente (tracciato o cartiglio) e lo attiva.
    /// </summary>
    public interface IGestioneOggettoMgd
    {
        int caricaDaId(IEntityIDMgd id);
        void AttivaWCS();
        void Attiva();
        bool isValido();
        void liberaPtr();
    }

    public abstract class IGestioneOggettoFactoryMgd
    {
        public static IGestioneOggettoFactoryMgd getFactory(int kind)
        {
            return new GestioneOggettoFactory();
        }

        public abstract object getGestioneOggetto(int kind);
    }

    class GestioneOggettoFactory : IGestioneOggettoFactoryMgd
    {
        public override object getGestioneOggetto(int kind)
        {
            return new GestioneOggettoMgd();
        }
    }

    /// <summary>
    /// Un riferimento di blocco CD-SE* è un cartiglio di sezione, CD-RR* un cartiglio di
    /// profilo; ogni altra entità (il tracciato) definisce la planimetria.
    /// </summary>
    class GestioneOggettoMgd : IGestioneOggettoMgd
    {
        IEntityIDMgd id;
        /// <summary>
        /// NONE until a successful caricaDaId.
        /// </summary>
        AMBIENTE ambiente = AMBIENTE.NONE;
        Point3DMgd origine = new Point3DMgd();

        public int caricaDaId(IEntityIDMgd entId)
        {
            // Cleared first, so a rejected entity leaves isValido false and makes Attiva and
            // AttivaWCS do nothing.
            id = null;
            ambiente = AMBIENTE.NONE;
            if (entId == null || !entId.IsValid())
                return 0;

            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            // The requested slots are 0 entity type, 2 block name and 10 point, read back by
            // position as dati[0], dati[1] and dati[2].
            dati.Add(0);
            dati.Add(2);
            dati.Add(10);
            entId.GetDato(dati);
            // Upper-casing makes the prefix test case-insensitive, e.g. "cd-rr_x" counts as CD-RR.
            string nomeBlocco = dati[1].GetStringa().ToUpperInvariant();
            if (dati[0].GetStringa() == "INSERT" && nomeBlocco.StartsWith("CD-SE"))
                ambiente = AMBIENTE.CD_SE;
            else if (dati[0].GetStringa() == "INSERT" && nomeBlocco.StartsWith("CD-RR"))
                ambiente = AMBIENTE.CD_RR;
            else
                ambiente = AMBIENTE.CD_PX;
            // Only title blocks use an origin; the plan is always activated with a zero origin.
            if (ambiente != AMBIENTE.CD_PX && dati[2].GetPunto() != null)
                origine = dati[2].GetPunto();
            id = entId;
            return 1;
        }

        public void AttivaWCS()
        {
            if (id == null)
                return;
            // The plan is activated in world coordinates, whatever entity defines it.
            CADBinding.GetGeneralUtils().SetAmbiente(AMBIENTE.CD_PX.ToString(), id, new Point3DMgd());
        }

        public void Attiva()
        {
            if (id == null)
                return;
            if (ambiente == AMBIENTE.CD_PX)
                AttivaWCS();
            else
                CADBinding.GetGeneralUtils().SetAmbiente(ambiente.ToString(), id, origine);
        }

        public bool isValido()
        {
            return id != null && id.IsValid();
        }

        public void liberaPtr()
        {
            id = null;
        }

        /// <summary>
        /// Ultimo riferimento del blocco (nome con caratteri jolly) i cui attributi OBJ1 e, se dato,
        /// OBJ2 valgono tracciato e sezione.
        /// </summary>
        internal static IEntityIDMgd CercaCartiglio(string blocco, string tracciato, string sezione)
        {
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // The filter selects INSERT entities of the given block name (wildcards allowed)
            // across the whole drawing ("_X"), returned as block references (10002).
            filter.Add(DatoEnum.FILTER_ENTITY, "INSERT");
            filter.Add(2, blocco);
            CADDatoArrayMgd hand = new CADDatoArrayMgd();
            if (CADBinding.GetEntityUtils().SSGetEntity(hand, "_X", null, null, filter, 10002) <= 0)
                return null;
            // Scanning from the end means the last matching reference in the selection wins.
            for (int i = hand.GetCount() - 1; i >= 0; i--)
            {
                IBlockRefIDMgd blk = hand[i].GetEntityID() as IBlockRefIDMgd;
                if (blk == null)
                    continue;
                CADDatoArrayMgd val = new CADDatoArrayMgd();
                // GetAttribute writes the value into a reserved slot, so one must be added first.
                val.Add(1);
                if (blk.GetAttribute("OBJ1", val) <= 0 || val[0].GetStringa() != tracciato)
                    continue;
                // An empty section means a match on OBJ1 alone.
                if (sezione != "")
                {
                    val = new CADDatoArrayMgd();
                    val.Add(1);
                    if (blk.GetAttribute("OBJ2", val) <= 0 || val[0].GetStringa() != sezione)
                        continue;
                }
                return blk;
            }
            return null;
        }
    }
}
