using System;
using System.Collections.Generic;
using System.Globalization;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Punti quotati nel disegno. Un punto è un riferimento al blocco CDPQ_&lt;simbolo&gt; con gli
    /// attributi NOME, QUOTA, CODICE, DESCRIZIONE, inserito alla sua quota (z) sul layer
    /// CD-PQ-&lt;piano quotato&gt;. Piani e ultimi numeri si leggono da questi blocchi.
    /// </summary>
    public class DrawUtlity
    {
        public const String LAYER_PIANO = "CD-PQ-";
        public const String BLOCCO_SIMBOLO = "CDPQ_";
        const int TABELLA_BLOCCHI = 10053;
        static readonly String[] TAG = { "NOME", "QUOTA", "CODICE", "DESCRIZIONE" };
        /// <summary>Cifre decimali delle quote (impostazione della suite).</summary>
        const int DECIMALI = 2;

        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
        private List<String> elencoPianiQuotati = new List<String>();
        private List<int> lastPointPianiQuotati = new List<int>();
        private CDPunto cdp;
        private CDSostituzione pntsost = new CDSostituzione();

        public DrawUtlity(CDPunto punto)
        {
            cdp = punto;
        }

        public List<String> ElencoPianiQuotati
        {
            get { return elencoPianiQuotati; }
        }

        /// <summary>Numero più alto dei nomi dei punti di ogni piano, con lo stesso indice di ElencoPianiQuotati.</summary>
        public List<int> LastPointPianiQuotati
        {
            get { return lastPointPianiQuotati; }
        }

        public CDPunto CDP
        {
            get { return cdp; }
        }

        public CDSostituzione PNTsost
        {
            get { return pntsost; }
        }

        public int GetDecimali()
        {
            return DECIMALI;
        }

        /// <summary>
        /// Legge dal disegno i piani quotati (in ordine alfabetico) e il numero più alto dei nomi
        /// dei loro punti (le prime cifre del nome: "P12a" = 12). Con nuovoPiano il primo posto è la
        /// voce del piano nuovo, il cui nome si digita a parte (sostituzione).
        /// </summary>
        public void LeggiPianiQuotati(bool nuovoPiano)
        {
            SortedDictionary<String, int> piani = new SortedDictionary<String, int>(StringComparer.OrdinalIgnoreCase);
            foreach (IBlockRefIDMgd id in Seleziona("_X", "INSERT", BLOCCO_SIMBOLO + "*", true))
            {
                int last = 0, numero = 0;
                String piano = Piano(id);
                String nome = Attributo(id, TAG[0]);
                int i = 0;
                while (i < nome.Length && !Char.IsDigit(nome[i]))
                    i++;
                int j = i;
                while (j < nome.Length && Char.IsDigit(nome[j]))
                    j++;
                Int32.TryParse(nome.Substring(i, j - i), out numero);
                piani.TryGetValue(piano, out last);
                piani[piano] = Math.Max(last, numero);
            }

            elencoPianiQuotati.Clear();
            lastPointPianiQuotati.Clear();
            if (nuovoPiano)
            {
                elencoPianiQuotati.Add(_diz.TrMsg("<Nuovo piano quotato>"));
                lastPointPianiQuotati.Add(0);
            }
            foreach (KeyValuePair<String, int> piano in piani)
            {
                elencoPianiQuotati.Add(piano.Key);
                lastPointPianiQuotati.Add(piano.Value);
            }
        }

        /// <summary>
        /// L'utente indica il punto quotato da modificare; i suoi dati passano in CDP. null se
        /// non ne indica nessuno.
        /// </summary>
        public IBlockRefIDMgd ScegliPunto()
        {
            CADFactory.GetGeneralUtils().Prompt(_diz.TrMsg("Selezionare il punto quotato da modificare"));
            List<IEntityIDMgd> sel = Seleziona(null, "INSERT", BLOCCO_SIMBOLO + "*", true);
            if (sel.Count == 0)
                return null;
            IBlockRefIDMgd id = (IBlockRefIDMgd)sel[0];
            cdp.Nome = Attributo(id, TAG[0]);
            cdp.Codice = Attributo(id, TAG[2]);
            cdp.Descrizione = Attributo(id, TAG[3]);
            cdp.NomePianoQuotato = Piano(id);
            cdp.Simbolo = Dato(id, 2).GetStringa().Substring(BLOCCO_SIMBOLO.Length);
            cdp.Pnt = Dato(id, 10).GetPunto();
            cdp.Prefisso = "";
            cdp.Suffiso = "";
            return id;
        }

        /// <summary>
        /// L'utente indica nel disegno il blocco (o il punto) da sostituire: PNTsost.NomeBlocco
        /// ("" per un punto) e, con conAttributi, i tag in PNTsost.AttTag. 1 = scelta valida.
        /// </summary>
        public int ScegliBloccoDaSostituire(bool conAttributi)
        {
            CADFactory.GetGeneralUtils().Prompt(_diz.TrMsg(conAttributi ? "Selezionare un blocco con attributi" : "Selezionare un punto o un blocco senza attributi"));
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(sel, null, null, null, null, 10003) <= 0)
                return 0;
            IBlockRefIDMgd blk = sel[0].GetEntityID() as IBlockRefIDMgd;
            pntsost.NomeBlocco = blk == null ? "" : Dato(blk, 2).GetStringa();
            pntsost.AttTag = null;
            if (!conAttributi)
                return 1;
            if (blk == null)
                return 0;
            CADDatoArrayMgd att = new CADDatoArrayMgd();
            att.Add(2);
            blk.GetAttributes(att);
            pntsost.AttTag = att.GetArray(2);
            return pntsost.AttTag != null && pntsost.AttTag.GetCount() > 0 ? 1 : 0;
        }

        /// <summary>
        /// Inserisce i punti di CDP nei punti indicati dall'utente: uno solo, o di seguito fino a
        /// INVIO con i nomi numerati da CDP.Nome. La quota è la z del punto indicato
        /// (zDaDisegno) o CDP.Pnt.z. Restituisce il numero di punti inseriti.
        /// </summary>
        public int InserisciPunti(bool singolo, bool zDaDisegno)
        {
            IGeneralUtilsMgd gen = CADFactory.GetGeneralUtils();
            int numero = 0, n = 0, ret;
            Point3DMgd pt;
            if (!singolo)
                Int32.TryParse(cdp.Nome, out numero);
            String msg = _diz.TrMsg(singolo ? "Punto di inserimento:" : "Punto di inserimento (INVIO per terminare):");
            while ((ret = gen.GetPoint(null, msg, out pt)) > 0 && ret != 5000)
            {
                if (!zDaDisegno)
                    pt.z = cdp.Pnt.z;
                String nome = singolo ? cdp.Nome : Convert.ToString(numero + n);
                n += Disegna(pt, cdp.Prefisso + nome + cdp.Suffiso, cdp.Codice, cdp.Descrizione);
                cdp.Pnt = pt;
                if (singolo)
                    break;
            }
            return n;
        }

        /// <summary>Ridisegna il punto con i dati di CDP (simbolo, attributi, quota); il piano resta.</summary>
        public int ModificaPunto(IBlockRefIDMgd id)
        {
            if (Disegna(cdp.Pnt, cdp.Nome, cdp.Codice, cdp.Descrizione) == 0)
                return 0;
            return id.Erase();
        }

        /// <summary>
        /// Sostituisce con punti quotati del piano CDP.NomePianoQuotato ogni blocco PNTsost.NomeBlocco
        /// o, con SoloPunti e nessun blocco scelto, ogni punto (POINT). Nome, codice, quota e
        /// descrizione vengono dagli attributi associati; un nome non associato è numerato da
        /// BlkNumini (PntNumini per SoloPunti) con prefisso e suffisso. Restituisce i punti sostituiti.
        /// </summary>
        public int SostituisciPunti()
        {
            List<IEntityIDMgd> sel = pntsost.SoloPunti && pntsost.NomeBlocco == ""
                ? Seleziona("_X", "POINT", null, false)
                : Seleziona("_X", "INSERT", pntsost.NomeBlocco, false);
            int numero = pntsost.SoloPunti ? pntsost.PntNumini : pntsost.BlkNumini;
            int n = 0;
            foreach (IEntityIDMgd id in sel)
            {
                Point3DMgd pos = Dato(id, 10).GetPunto();
                String nome = cdp.Prefisso + Convert.ToString(numero + n) + cdp.Suffiso;
                String codice = pntsost.SoloPunti ? cdp.Codice : "";
                String descrizione = pntsost.SoloPunti ? cdp.Descrizione : "";
                String quota = null;
                if (!pntsost.SoloPunti)
                {
                    nome = Associato(id, 0) ?? nome;
                    codice = Associato(id, 1) ?? codice;
                    quota = Associato(id, 2);
                    descrizione = Associato(id, 3) ?? descrizione;
                }
                double z;
                // virgola o punto decimale; una quota non numerica lascia la z del blocco
                if (quota != null && Double.TryParse(quota.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out z))
                    pos.z = z;
                if (Disegna(pos, nome, codice, descrizione) > 0)
                {
                    id.Erase();
                    n++;
                }
            }
            return n;
        }

        /// <summary>Valore dell'attributo associato al campo (0 nome, 1 codice, 2 quota, 3 descrizione); null se non associato.</summary>
        String Associato(IEntityIDMgd id, int campo)
        {
            String tag;
            if (!pntsost.AttTagAssociation.TryGetValue(campo, out tag) || tag == _diz.TrMsg("Nessuna Corrispondenza"))
                return null;
            return Attributo((IBlockRefIDMgd)id, tag);
        }

        /// <summary>Disegna un punto quotato di CDP (simbolo, piano) in pos; 1 = fatto.</summary>
        int Disegna(Point3DMgd pos, String nome, String codice, String descrizione)
        {
            ITableUtilsMgd tab = CADFactory.GetTableUtils();
            ITableRecordIDMgd blocco;
            String nomeBlocco = BLOCCO_SIMBOLO + cdp.Simbolo;
            if (tab.FindTableRecord(out blocco, TABELLA_BLOCCHI, nomeBlocco, null) <= 0)
            {
                CADDatoArrayMgd def = new CADDatoArrayMgd();
                foreach (String tag in TAG)
                    def.Add(2, tag);
                tab.AddTableRecord(out blocco, TABELLA_BLOCCHI, nomeBlocco, def, null);
            }

            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(10, pos);
            dati.Add(8, LAYER_PIANO + cdp.NomePianoQuotato);
            IBlockRefIDMgd id;
            if (CADFactory.GetEntityUtils().DrawBlockRef(out id, blocco as IBlockIDMgd, dati) <= 0)
                return 0;
            CADDatoArrayMgd valori = new CADDatoArrayMgd();
            valori.Add(1, nome);
            valori.Add(1, pos.z.ToString("F" + DECIMALI, CultureInfo.InvariantCulture));
            valori.Add(1, codice);
            valori.Add(1, descrizione);
            CADDatoArrayMgd att = new CADDatoArrayMgd();
            att.Add(1, valori);
            return id.SetAttributes(att) > 0 ? 1 : 0;
        }

        /// <summary>Entità del tipo (e del blocco) dato: mode "_X" tutto il disegno, null scelta dell'utente; soloPiani = sui layer dei piani quotati.</summary>
        static List<IEntityIDMgd> Seleziona(String mode, String tipo, String blocco, bool soloPiani)
        {
            CADDatoArrayMgd filtro = new CADDatoArrayMgd();
            filtro.Add(0, tipo);
            if (blocco != null)
                filtro.Add(2, blocco);
            if (soloPiani)
                filtro.Add(8, LAYER_PIANO + "*");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            List<IEntityIDMgd> ids = new List<IEntityIDMgd>();
            if (CADFactory.GetEntityUtils().SSGetEntity(sel, mode, null, null, filtro, 10003) > 0)
                foreach (CADDatoArrayMgd.CADDato d in sel)
                    ids.Add(d.GetEntityID());
            return ids;
        }

        static String Piano(IEntityIDMgd id)
        {
            String layer = "";
            id.GetLayer(ref layer);
            return layer.Substring(LAYER_PIANO.Length);
        }

        static CADDatoArrayMgd.CADDato Dato(IEntityIDMgd id, int codice)
        {
            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(codice);
            id.GetDato(dati);
            return dati[0];
        }

        static String Attributo(IBlockRefIDMgd id, String tag)
        {
            CADDatoArrayMgd val = new CADDatoArrayMgd();
            val.Add(1);
            return id.GetAttribute(tag, val) > 0 ? val[0].GetStringa() : "";
        }
    }
}
