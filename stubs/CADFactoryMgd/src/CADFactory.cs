// Stand-in for the suite's binding to its CAD program (Quatania.CADFactoryMgd): the
// Quatania.CADInterfaceMgd interfaces implemented over the host's in-memory drawing.
using Autodesk.AutoCAD.DatabaseServices;
using CadHost;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADFactoryMgd
{
    public static class CADFactory
    {
        public static IGeneralUtilsMgd GetGeneralUtils()
        {
            return new GeneralUtils();
        }

        public static IEntityUtilsMgd GetEntityUtils()
        {
            return new EntityUtils();
        }

        public static ITableUtilsMgd GetTableUtils()
        {
            return new TableUtils();
        }

        /// <summary>Id of an entity of the current drawing (as the CAD's reactors hand it on).</summary>
        public static IEntityIDMgd GetEntityID(ObjectId id)
        {
            return EntityID.Of(Host.Drawing, id.Entity);
        }

        /// <summary>Drawing of the given side database, else the current one.</summary>
        internal static Drawing Dwg(IDatabaseMgd db = null)
        {
            return (db as DatabaseMgd)?.Drawing ?? Host.Drawing;
        }
    }

    /// <summary>A drawing read from file beside the current one.</summary>
    class DatabaseMgd : IDatabaseMgd
    {
        public DatabaseMgd(Drawing drawing)
        {
            Drawing = drawing;
        }

        public Drawing Drawing { get; }
    }
}
