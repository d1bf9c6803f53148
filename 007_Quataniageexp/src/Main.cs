using System.IO;
using System.Resources;
using System.Text;
using System.Windows.Forms;
using Quatania.ProjectManager;

namespace Quatania.ge_exp {

    /// <summary>
    /// Stato dell'esportazione (ultimo sistema e geoide di origine scelti) e scelte della
    /// libreria di esportazione esportstd.
    /// </summary>
    public static class Main {

        //Ultimo sistema cartografico di origine
        public static string _originCartSystDesc = "";
        /// <summary>
        /// Code and description of the last origin system; empty until a selection is confirmed
        /// with OK, since this class assigns them only after OK.
        /// </summary>
        public static string _originCartSystCode = "";
        //Ultimo geoide di origine
        public static StringBuilder _originGeoidDesc = new StringBuilder("", 500);
        public static StringBuilder _originGeoidCode = new StringBuilder("", 20);
        public static StringBuilder _originGeoidGridfullpath = new StringBuilder("", 500);
        public static int _originGeoidTipoInterp;
        public static int _originGeoidUnit;

        //********************************************
        //      Scelta del sistema cartografico
        //********************************************
        public static int InizializzaDesc(StringBuilder codice, StringBuilder desc, StringBuilder codProj) {
            return EsportStd.EsportStd.InizializzaDesc(codice, desc, codProj);
        }

        //********************************************
        //      Scelta del modello delle quote
        //********************************************
        public static int gestioneQuote(StringBuilder geoidDesc, StringBuilder geoidCode, ref int unit, StringBuilder gridFullPath, ref int tipoInterp, StringBuilder geomis) {
            return EsportStd.EsportStd.gestioneQuote(geoidDesc, geoidCode, ref unit, gridFullPath, ref tipoInterp, geomis);
        }

        //********************************************
        //      Lingua di CD (<CD>Language.set)
        //********************************************
        public static Language Lingua() {
            string file = CDProjectManager.Utils().GetCDPath() + "Language.set";
            // A missing file, or text not starting with "ENG" (case-sensitive, leading spaces
            // ignored), falls back to Italian.
            if (File.Exists(file) && File.ReadAllText(file).Trim().StartsWith("ENG"))
                return Language.English;
            return Language.Italian;
        }

        //********************************************
        //  cdge: sistema di origine, geoide e modalità delle quote;
        //  la scelta resta per la chiamata successiva
        //********************************************
        public static DialogResult SelezionaOrigine() {
            string risorse = Lingua() == Language.English ? "Quatania.ge_exp.Lingua_en" : "Quatania.ge_exp.Lingua_it";
            // The base names must match the Lingua_en and Lingua_it resources embedded in this
            // assembly.
            ResourceManager rm = new ResourceManager(risorse, typeof(Main).Assembly);
            StringBuilder codice = new StringBuilder("", 50);
            StringBuilder descrizione = new StringBuilder("", 500);
            StringBuilder cod_proj = new StringBuilder("", 50);
            // the dialog fills the geoid buffers below in place: Annulla puts the previous choice back
            string[] geoide = { _originGeoidDesc.ToString(), _originGeoidCode.ToString(), _originGeoidGridfullpath.ToString() };

            // The buffers passed in start empty. The results are read back through the dialog's
            // properties inside the using block, before the dialog is disposed.
            using (SelSystem sel = new SelSystem(codice, descrizione, cod_proj, rm, (altitudeModeEnum)Properties.Settings.Default.altmode)) {
                DialogResult res = sel.ShowDialog();
                // Any result other than OK, Cancel included, restores the three geoid buffers from
                // the snapshot. This method then leaves the system code, system description,
                // interpolation type and unit as they were.
                if (res != DialogResult.OK) {
                    _originGeoidDesc.Clear().Append(geoide[0]);
                    _originGeoidCode.Clear().Append(geoide[1]);
                    _originGeoidGridfullpath.Clear().Append(geoide[2]);
                    return res;
                }
                _originCartSystCode = sel.Codice.ToString();
                _originCartSystDesc = sel.CartSystDesc.ToString();
                // The fields take the builders the dialog exposes, so the next call snapshots
                // whatever those builders hold.
                _originGeoidDesc = sel.OriginGeoidDesc;
                _originGeoidCode = sel.Geoidcode;
                _originGeoidGridfullpath = sel.Gridfullpath;
                _originGeoidTipoInterp = sel.GeotipoInterp;
                _originGeoidUnit = sel.Geounit;
                return res;
            }
        }
    }//End class

}//End namespace
