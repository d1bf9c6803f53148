using Quatania.CADInterfaceMgd;

namespace Quatania.CDPlSez
{
    /// <summary>
    /// Sezione del profilo che il comando cdprsez1 modifica; null = nuova sezione.
    /// </summary>
    public class CDPrSez1Command
    {
        public static IBlockRefIDMgd LastSelectedId;
    }
}
