using System;
using System.Reflection;
using Quatania.CADInterfaceMgd;

namespace Quatania.CDEngineeringMix
{
    /// <summary>
    /// Binding della suite al CAD in cui gira: la factory Quatania.CADFactoryMgd.CADFactory
    /// dell'assembly Quatania.CADFactoryMgd, caricata per nome (i motori non dipendono dal CAD).
    /// </summary>
    static class CADBinding
    {
        static Type factory;

        static object Chiama(string metodo)
        {
            if (factory == null)
                factory = Type.GetType("Quatania.CADFactoryMgd.CADFactory, Quatania.CADFactoryMgd", true);
            return factory.GetMethod(metodo, BindingFlags.Public | BindingFlags.Static).Invoke(null, null);
        }

        public static IGeneralUtilsMgd GetGeneralUtils()
        {
            return (IGeneralUtilsMgd)Chiama("GetGeneralUtils");
        }

        public static IEntityUtilsMgd GetEntityUtils()
        {
            return (IEntityUtilsMgd)Chiama("GetEntityUtils");
        }
    }
}
