// Stand-in binding (see CADFactory.cs): conversions between the interfaces' data and the drawing.
using System.Collections.Generic;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADFactoryMgd
{
    static class Conv
    {
        public static Point3DMgd P(Pnt p)
        {
            return new Point3DMgd(p.X, p.Y, p.Z);
        }

        public static Pnt P(Point3DMgd p)
        {
            return p == null ? new Pnt() : new Pnt(p.x, p.y, p.z);
        }

        /// <summary>Xdata value as the interfaces carry it (points as Point3DMgd).</summary>
        public static object ToMgd(object v)
        {
            return v is Pnt p ? P(p) : v;
        }

        public static object FromMgd(object v)
        {
            return v is Point3DMgd p ? P(p) : v;
        }

        /// <summary>An xdata group read from a list opened by its 1001 application name; the list may hold several groups.</summary>
        public static List<XDataGroup> XData(CADDatoArrayMgd list)
        {
            List<XDataGroup> groups = new List<XDataGroup>();
            XDataGroup g = null;
            foreach (CADDatoArrayMgd.CADDato d in list)
            {
                if (d.Codice == 1001)
                    groups.Add(g = new XDataGroup { App = d.GetStringa() });
                else if (g != null)
                    g.Items.Add(new KeyValuePair<int, object>(d.Codice, FromMgd(d.Valore)));
            }
            return groups;
        }

        public static void SetXData(Entity e, CADDatoArrayMgd list)
        {
            foreach (XDataGroup g in XData(list))
            {
                e.XData.RemoveAll(x => string.Equals(x.App, g.App, System.StringComparison.OrdinalIgnoreCase));
                e.XData.Add(g);
            }
        }
    }
}
