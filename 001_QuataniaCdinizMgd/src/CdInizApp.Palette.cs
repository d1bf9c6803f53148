using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Quatania.CADFactoryMgd;
using Quatania.PaletteCivil;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Parte 002: toolbox strade e ferrovie, e il reattore che la aggiorna.
    /// </summary>
    public partial class CdInizApp
    {
        static Database disegnoCollegato;

        /// <summary>
        /// Toolbox strade: 0 = agganciata, completa (tracciati stradali ordinati per nome);
        /// &gt; 0 = mobile, ridotta (tutti i tracciati, l'ultimo scelto).
        /// </summary>
        [CommandMethod("cdpalroad")]
        public static void CdPalRoad()
        {
            CDPaletteCommand.StartRoad(TipoAttivazione());
        }

        /// <summary>
        /// Toolbox ferrovie, come cdpalroad.
        /// </summary>
        [CommandMethod("cdpalrail")]
        public static void CdPalRail()
        {
            CDPaletteCommand.StartRail(TipoAttivazione());
        }

        static int TipoAttivazione()
        {
            double tipo;
            if (CADFactory.GetGeneralUtils().GetReal("\nAttivazione [0 = agganciata / 1 = mobile] <0>: ", out tipo) > 0)
                return (int)tipo;
            return 0;
        }

        /// <summary>
        /// Reattore della toolbox: ogni entità aggiunta o modificata nel disegno corrente arriva a
        /// UpdateRoad con il nome del comando in corso.
        /// </summary>
        static void AvviaReattorePalette()
        {
            Application.DocumentManager.DocumentBecameCurrent += (s, e) => CollegaDisegno(e.Document);
            CollegaDisegno(Application.DocumentManager.MdiActiveDocument);
        }

        static void CollegaDisegno(Document doc)
        {
            if (disegnoCollegato != null)
            {
                disegnoCollegato.ObjectAppended -= Disegno_Modified;
                disegnoCollegato.ObjectModified -= Disegno_Modified;
            }
            disegnoCollegato = doc?.Database;
            if (disegnoCollegato != null)
            {
                disegnoCollegato.ObjectAppended += Disegno_Modified;
                disegnoCollegato.ObjectModified += Disegno_Modified;
            }
        }

        static void Disegno_Modified(object sender, ObjectEventArgs e)
        {
            string comando = Application.DocumentManager.MdiActiveDocument.CommandInProgress.ToUpperInvariant();
            CDPaletteCommand.UpdateRoad(CADFactory.GetEntityID(e.DBObject.ObjectId), 0, comando);
        }
    }
}
