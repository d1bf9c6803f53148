// Stand-in binding (see CADFactory.cs): filtered selection and creation of entities.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace Quatania.CADFactoryMgd
{
    class EntityUtils : IEntityUtilsMgd
    {
        /// <summary>
        /// "_X" whole drawing, "_I" implied selection, null: handles typed on the command line.
        /// 1 = entities selected, 0 = none, -1 = cancelled.
        /// </summary>
        public int SSGetEntity(CADDatoArrayMgd result, string mode, Point3DMgd p1, Point3DMgd p2, CADDatoArrayMgd filter, int idKind = 10000)
        {
            Drawing dwg = Host.Drawing;
            IEnumerable<Entity> candidates;
            if (mode == null)
            {
                string line = Host.Commands.Prompt("Select objects (handles):");
                if (line == null)
                    return -1;
                candidates = line.Split(new[] { ' ', ',', ';' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(dwg.Find).Where(e => e != null).ToList();
            }
            else if (mode.TrimStart('_').ToUpperInvariant() == "I")
                candidates = dwg.PickFirst.ToList();
            else
                candidates = dwg.Entities.ToList();

            int n = 0;
            foreach (Entity e in candidates)
            {
                if (e.Erased || (filter != null && !Matches(e, filter.Cast<CADDatoArrayMgd.CADDato>().ToList())))
                    continue;
                if (idKind == 10002 && e.Type != "INSERT")
                    continue;
                if (idKind == 10003 && e.Type != "INSERT" && e.Type != "POINT")
                    continue;
                result.Add(-1, EntityID.Of(dwg, e));
                n++;
            }
            return n > 0 ? 1 : 0;
        }

        /// <summary>Wildcards of the CAD: * ? # @ and comma-separated alternatives, any case.</summary>
        public static bool WcMatch(string value, string pattern)
        {
            if (value == null)
                return false;
            foreach (string alt in pattern.Split(','))
            {
                // Only * ? # @ and commas are translated; AutoCAD's wildcards also use . for a
                // non-alphanumeric character, ~ for negation, [...] classes and the ` escape,
                // which this stub matches literally.
                string re = "^" + Regex.Escape(alt).Replace("\\*", ".*").Replace("\\?", ".").Replace("\\#", "[0-9]").Replace("@", "[A-Za-z]") + "$";
                if (Regex.IsMatch(value, re, RegexOptions.IgnoreCase))
                    return true;
            }
            return false;
        }

        static bool Test(Entity e, CADDatoArrayMgd.CADDato d)
        {
            string v = d.GetStringa();
            switch (d.Codice)
            {
                case 0:
                case (int)DatoEnum.FILTER_ENTITY: return WcMatch(e.Type, v);
                case 2: return WcMatch(e.BlockName, v);
                case 8: return WcMatch(e.Layer, v);
                case 62: return e.Color == d.GetIntero();
                case 1001: return e.XData.Any(g => WcMatch(g.App, v));
            }
            return e.Data.TryGetValue(d.Codice, out object val) && Convert.ToString(val, System.Globalization.CultureInfo.InvariantCulture) == v;
        }

        /// <summary>All items must hold; -4 "&lt;or" ... "or&gt;", "&lt;and" ... "and&gt;", "&lt;not" ... "not&gt;" group them.</summary>
        static bool Matches(Entity e, List<CADDatoArrayMgd.CADDato> items)
        {
            int i = 0;
            bool ok = true;
            while (i < items.Count)
                ok &= Term(e, items, ref i);
            return ok;
        }

        static bool Term(Entity e, List<CADDatoArrayMgd.CADDato> items, ref int i)
        {
            CADDatoArrayMgd.CADDato d = items[i++];
            if (d.Codice != -4)
                return Test(e, d);
            string op = d.GetStringa().Trim().ToLowerInvariant();
            // Relational operators such as = or > are not applied in this stub: the operator
            // counts as true and the next item is still tested for equality, whereas AutoCAD
            // compares that item with the operator.
            if (!op.StartsWith("<"))
                return true;
            op = op.Substring(1);
            List<bool> terms = new List<bool>();
            while (i < items.Count && !(items[i].Codice == -4 && items[i].GetStringa().Trim().EndsWith(">")))
                terms.Add(Term(e, items, ref i));
            i++;
            switch (op)
            {
                case "or": return terms.Any(t => t);
                case "not": return !terms.All(t => t);
                case "xor": return terms.Count(t => t) == 1;
                default: return terms.All(t => t);
            }
        }

        public int DrawEntity(out IEntityIDMgd id, int kind, CADDatoArrayMgd data, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            Entity e = Fill(new Entity { Type = kind == 10029 ? "POINT" : "ENTITY" }, data);
            id = EntityID.Of(dwg, dwg.Add(e));
            return 1;
        }

        public int DrawPolyline(out IPolylineIDMgd id, int kind, CADDatoArrayMgd data, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            Entity e = Fill(new Entity { Type = "POLYLINE" }, data);
            id = (IPolylineIDMgd)EntityID.Of(dwg, dwg.Add(e));
            return 1;
        }

        public int DrawBlockRef(out IBlockRefIDMgd id, IBlockIDMgd block, CADDatoArrayMgd data)
        {
            Drawing dwg = Host.Drawing;
            BlockDef def = (block as BlockID)?.Block;
            id = null;
            if (def == null)
                return 0;
            Entity e = new Entity { Type = "INSERT", BlockName = def.Name };
            foreach (CadHost.Attribute a in def.AttDefs)
                e.Attributes.Add(new CadHost.Attribute { Tag = a.Tag, Value = a.Value });
            id = (IBlockRefIDMgd)EntityID.Of(dwg, dwg.Add(Fill(e, data)));
            return 1;
        }

        /// <summary>0 type (the suite's custom entities), 8 layer, 62 colour, 10 point or vertex list; other codes become the entity's data.</summary>
        static Entity Fill(Entity e, CADDatoArrayMgd data)
        {
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                switch (d.Codice)
                {
                    case 0: e.Type = d.GetStringa().ToUpperInvariant(); break;
                    case 8: e.Layer = d.GetStringa(); break;
                    case 62: e.Color = d.GetIntero(); break;
                    case 10:
                        if (d.GetPunto() != null)
                            e.Points.Add(Conv.P(d.GetPunto()));
                        else if (d.GetArray() != null)
                            foreach (CADDatoArrayMgd.CADDato v in d.GetArray())
                                e.Points.Add(Conv.P(v.GetPunto()));
                        break;
                    default: e.Data[d.Codice] = Conv.FromMgd(d.Valore); break;
                }
            }
            return e;
        }
    }
}
