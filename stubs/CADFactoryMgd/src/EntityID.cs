// Stand-in binding (see CADFactory.cs): ids of the drawing's entities.
using System;
using System.Collections.Generic;
using System.Linq;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADFactoryMgd
{
    class EntityID : IEntityIDMgd
    {
        protected readonly Drawing dwg;
        public readonly Entity Entity;

        protected EntityID(Drawing dwg, Entity e)
        {
            this.dwg = dwg;
            Entity = e;
        }

        /// <summary>Id of the kind that fits the entity: block reference, polyline or generic.</summary>
        public static EntityID Of(Drawing dwg, Entity e)
        {
            if (e.Type == "INSERT")
                return new BlockRefID(dwg, e);
            if (e.Type == "POLYLINE" || e.Type == "LWPOLYLINE")
                return new PolylineID(dwg, e);
            return new EntityID(dwg, e);
        }

        public bool IsValid()
        {
            return Entity != null && !Entity.Erased && dwg.Entities.Contains(Entity);
        }

        public bool IsNull()
        {
            return Entity == null;
        }

        public void GetGeomExtents(out Point3DMgd min, out Point3DMgd max)
        {
            min = new Point3DMgd();
            max = new Point3DMgd();
            if (IsValid() && dwg.Extents(Entity, out Pnt a, out Pnt b))
            {
                min = Conv.P(a);
                max = Conv.P(b);
            }
        }

        public int GetAsciiHandle(ref string handle)
        {
            handle = Entity?.Handle ?? "";
            return IsValid() ? 1 : 0;
        }

        public int Select()
        {
            if (!IsValid())
                return 0;
            dwg.PickFirst.Clear();
            dwg.PickFirst.Add(Entity);
            return 1;
        }

        public int GetXData(string regApp, CADDatoArrayMgd outData)
        {
            XDataGroup g = IsValid() ? Entity.GetXData(regApp) : null;
            if (g == null)
                return 0;
            Add(outData, g);
            return 1;
        }

        public int GetXData(CADDatoArrayMgd outData)
        {
            if (!IsValid())
                return 0;
            foreach (XDataGroup g in Entity.XData)
                Add(outData, g);
            return 1;
        }

        static void Add(CADDatoArrayMgd outData, XDataGroup g)
        {
            outData.Add(1001, g.App);
            foreach (var i in g.Items)
                Put(outData, i.Key, Conv.ToMgd(i.Value));
        }

        static void Put(CADDatoArrayMgd list, int code, object v)
        {
            switch (v)
            {
                case int i: list.Add(code, i); break;
                case short s: list.Add(code, (int)s); break;
                case double d: list.Add(code, d); break;
                case Point3DMgd p: list.Add(code, p); break;
                case CADDatoArrayMgd a: list.Add(code, a); break;
                default: list.Add(code, Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture)); break;
            }
        }

        public int GetLayer(ref string layer)
        {
            if (!IsValid())
                return 0;
            layer = Entity.Layer;
            return 1;
        }

        /// <summary>Fills the requested slots; 1 when all were answered.</summary>
        public int GetDato(CADDatoArrayMgd data)
        {
            if (!IsValid())
                return 0;
            int ok = 1;
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                object v = Value(d.Codice);
                if (v == null)
                    ok = 0;
                else
                    d.Valore = v;
            }
            return ok;
        }

        protected virtual object Value(int code)
        {
            Entity e = Entity;
            switch (code)
            {
                case 0: return e.Type;
                case 2: return e.BlockName;
                case 8: return e.Layer;
                case 62: return e.Color;
                case 10:
                    if (e.Type == "POINT" || e.Type == "INSERT" || e.Type == "TEXT")
                        return e.Points.Count > 0 ? Conv.P(e.Points[0]) : null;
                    CADDatoArrayMgd vv = new CADDatoArrayMgd();
                    for (int i = 0; i < e.Points.Count; i++)
                        vv.Add(i, Conv.P(e.Points[i]));
                    return vv;
                case 11: return e.Points.Count > 1 ? Conv.P(e.Points[1]) : null;
                case 43: return Drawing.Area(e);
                case 44: return Drawing.Length(e);
            }
            return e.Data.TryGetValue(code, out object val) ? Conv.ToMgd(val) : null;
        }

        /// <summary>Writes properties: 8 layer, 62 colour, 10 point(s), -3 xdata group, others as data.</summary>
        public int SetDato(CADDatoArrayMgd data)
        {
            if (!IsValid())
                return 0;
            Entity e = Entity;
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                switch (d.Codice)
                {
                    case -3: Conv.SetXData(e, d.GetArray()); break;
                    case 8:
                        e.Layer = d.GetStringa();
                        if (dwg.GetLayer(e.Layer) == null)
                            dwg.Layers.Add(new Layer { Name = e.Layer });
                        break;
                    case 62: e.Color = d.GetIntero(); break;
                    case 10:
                        if (d.GetPunto() != null)
                        {
                            if (e.Points.Count == 0) e.Points.Add(Conv.P(d.GetPunto()));
                            else e.Points[0] = Conv.P(d.GetPunto());
                        }
                        else if (d.GetArray() != null)
                            e.Points = d.GetArray().Cast<CADDatoArrayMgd.CADDato>().Select(v => Conv.P(v.GetPunto())).ToList();
                        break;
                    default: e.Data[d.Codice] = Conv.FromMgd(d.Valore); break;
                }
            }
            dwg.OnModified(e);
            return 1;
        }

        public int SetXData(CADDatoArrayMgd xdata)
        {
            if (!IsValid())
                return 0;
            Conv.SetXData(Entity, xdata);
            dwg.OnModified(Entity);
            return 1;
        }

        public int Erase()
        {
            if (!IsValid())
                return 0;
            Entity.Erased = true;
            dwg.PickFirst.Remove(Entity);
            dwg.OnModified(Entity);
            return 1;
        }
    }

    class PolylineID : EntityID, IPolylineIDMgd
    {
        public PolylineID(Drawing dwg, Entity e) : base(dwg, e)
        {
        }
    }

    class BlockRefID : EntityID, IBlockRefIDMgd
    {
        public BlockRefID(Drawing dwg, Entity e) : base(dwg, e)
        {
        }

        public int GetAttribute(string tag, CADDatoArrayMgd val)
        {
            CadHost.Attribute a = IsValid() ? Entity.GetAttribute(tag) : null;
            if (val.GetCount() == 0)
                val.Add(1);
            if (a == null)
                return 0;
            val[0].Valore = a.Value;
            return 1;
        }

        /// <summary>Slot 1: the attribute values, slot 2: their tags, each as a nested list.</summary>
        public int GetAttributes(CADDatoArrayMgd data)
        {
            if (!IsValid())
                return 0;
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                if (d.Codice != 1 && d.Codice != 2)
                    continue;
                CADDatoArrayMgd list = new CADDatoArrayMgd();
                foreach (CadHost.Attribute a in Entity.Attributes)
                    list.Add(d.Codice, d.Codice == 1 ? a.Value : a.Tag);
                d.Valore = list;
            }
            return 1;
        }

        /// <summary>Writes the values of slot 1 to the attributes in order.</summary>
        public int SetAttributes(CADDatoArrayMgd data)
        {
            CADDatoArrayMgd values = data.GetArray(1);
            if (!IsValid() || values == null)
                return 0;
            for (int i = 0; i < values.GetCount() && i < Entity.Attributes.Count; i++)
                Entity.Attributes[i].Value = values[i].GetStringa();
            dwg.OnModified(Entity);
            return 1;
        }
    }
}
