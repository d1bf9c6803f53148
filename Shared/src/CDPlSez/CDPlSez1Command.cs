using Quatania.CADInterfaceMgd;

namespace Quatania.CDPlSez
{
    /// <summary>
    /// Sezione planimetrica che il comando cdplsez1 modifica; null = nuova sezione.
    /// </summary>
    public class CDPlSez1Command
    {
        public static IEntityIDMgd LastSelectedId;
    }
}
