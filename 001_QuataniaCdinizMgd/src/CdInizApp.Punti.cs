using Autodesk.AutoCAD.Runtime;
using CDPuntiMGD;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Comandi dei punti quotati (parte 003, CDPuntiMGD).
    /// </summary>
    public partial class CdInizApp
    {
        /// <summary>Inserisce uno o più punti quotati.</summary>
        [CommandMethod("INSPNT2")]
        public static void Inspnt2()
        {
            CDPuntiCommand.Inspnt2();
        }

        /// <summary>Modifica un punto quotato indicato.</summary>
        [CommandMethod("cdmodpnt")]
        public static void CdModPnt()
        {
            CDPuntiCommand.ModificaPunto();
        }

        /// <summary>Sostituisce punti o blocchi con punti quotati.</summary>
        [CommandMethod("PNTSOST2")]
        public static void Pntsost2()
        {
            CDPuntiCommand.Pntsost2();
        }
    }
}
