using Autodesk.AutoCAD.Runtime;
using CapacitaRotatorieLib;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Comando della parte 004 (CapacitaRotatorieLib): capacità delle rotatorie.
    /// </summary>
    public partial class CdInizApp
    {
        /// <summary>Apre lo strumento di calcolo della capacità delle rotatorie, avviato dal CAD.</summary>
        [CommandMethod("cdcaprot")]
        public static void CdCapRot()
        {
            using (CapacitaRotatorieForm form = new CapacitaRotatorieForm(true))
                form.ShowDialog();
        }
    }
}
