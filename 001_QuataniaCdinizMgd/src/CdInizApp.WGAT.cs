using Autodesk.AutoCAD.Runtime;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Comandi della parte 008 (WGATUtility): bacini idrografici, ordinamento di Strahler,
    /// parametri di Horton, DEM da punti.
    /// </summary>
    public partial class CdInizApp
    {
        [CommandMethod("cdbacwgat")]
        public static void Cdbacwgat()
        {
            WGATUtility.Program.cdbacwgat();
        }

        [CommandMethod("cdstrahlerwgat")]
        public static void Cdstrahlerwgat()
        {
            WGATUtility.Program.cdstrahlerwgat();
        }

        [CommandMethod("cdbacwgatOLD")]
        public static void CdbacwgatOLD()
        {
            WGATUtility.Program.cdbacwgatOLD();
        }

        [CommandMethod("cdstrahlerwgatOLD")]
        public static void CdstrahlerwgatOLD()
        {
            WGATUtility.Program.cdstrahlerwgatOLD();
        }

        [CommandMethod("cdhorton")]
        public static void Cdhorton()
        {
            WGATUtility.Program.cdhorton();
        }

        [CommandMethod("PointsToDem")]
        public static void PointsToDem()
        {
            WGATUtility.Program.PointsToDem();
        }
    }
}
