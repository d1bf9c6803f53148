using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CdinizMgd;
using Quatania.PaletteCivil;
using Quatania.ProjectManager;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Modulo di avvio della suite: il CAD lo carica, chiama Initialize e registra i comandi
    /// di tutte le parti (uno o più file CdInizApp.*.cs per parte).
    /// </summary>
    public partial class CdInizApp : IExtensionApplication
    {
        const string APP_PD = "CD-CIVIL_DESIGN-CD-PD";

        public void Initialize()
        {
            CDProjectManager.Inizializza();
            Application.BeginDoubleClick += Application_BeginDoubleClick;
            AvviaReattorePalette();
        }

        public void Terminate()
        {
            Application.BeginDoubleClick -= Application_BeginDoubleClick;
        }

        /// <summary>
        /// Esportazione KML/KMZ: sistema di origine, geoide e modalità delle quote.
        /// </summary>
        [CommandMethod("cdge")]
        public static void Cdge()
        {
            Quatania.ge_exp.Main.SelezionaOrigine();
        }

        /// <summary>
        /// Doppio clic su un'entità (la selezione implicita): cartiglio sezione CD-SE*,
        /// cartiglio profilo CD-RR*, sezione planimetrica (LINE con xdata della suite, voce 1 = 200)
        /// o sezione del profilo (altro blocco con xdata della suite): il suo menu.
        /// </summary>
        void Application_BeginDoubleClick(object sender, BeginDoubleClickEventArgs e)
        {
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            if (CADFactory.GetEntityUtils().SSGetEntity(sel, "_I", null, null, null) <= 0)
                return;
            IEntityIDMgd id = sel[0].GetEntityID();
            CdEntityMenu.TIPO_ENT tipo = TipoEntita(id);
            if (tipo == CdEntityMenu.TIPO_ENT.NONE)
                return;
            TranslationManager diz = new TranslationManager();
            diz.CreateDictionary();
            CdEntityMenu menu = tipo == CdEntityMenu.TIPO_ENT.SEZ_PLAN
                ? new CdEntityMenu(tipo, id, diz)
                : new CdEntityMenu(tipo, (IBlockRefIDMgd)id, diz);
            menu.ShowEntityMenu();
        }

        static CdEntityMenu.TIPO_ENT TipoEntita(IEntityIDMgd id)
        {
            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            dati.Add(0);
            dati.Add(2);
            id.GetDato(dati);
            string nomeBlocco = dati[1].GetStringa().ToUpperInvariant();
            if (id is IBlockRefIDMgd && nomeBlocco.StartsWith("CD-SE"))
                return CdEntityMenu.TIPO_ENT.CDSE;
            if (id is IBlockRefIDMgd && nomeBlocco.StartsWith("CD-RR"))
                return CdEntityMenu.TIPO_ENT.CDRR;

            CADDatoArrayMgd xd = new CADDatoArrayMgd();
            if (dati[0].GetStringa() == "LINE" && id.GetXData(APP_PD, xd) > 0 && xd.GetCount() > 5 && xd[1].GetIntero() == 200)
                return CdEntityMenu.TIPO_ENT.SEZ_PLAN;
            if (id is IBlockRefIDMgd && id.GetXData(APP_PD, xd) > 0)
                return CdEntityMenu.TIPO_ENT.SEZ_PROF;
            return CdEntityMenu.TIPO_ENT.NONE;
        }
    }
}
