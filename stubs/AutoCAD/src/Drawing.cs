// Stand-in for the CAD program's drawing database: an in-memory drawing (entities, layers,
// blocks, xdata, handles), read from and saved to a plain XML file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace CadHost
{
    /// <summary>Point of the drawing.</summary>
    public struct Pnt
    {
        public double X, Y, Z;

        public Pnt(double x, double y, double z = 0)
        {
            X = x;
            Y = y;
            Z = z;
        }

        /// <summary>"x,y" or "x,y,z" in invariant culture; false when the text is no point.</summary>
        public static bool TryParse(string text, out Pnt p)
        {
            p = new Pnt();
            string[] v = (text ?? "").Split(',');
            double[] d = new double[3];
            if (v.Length < 2 || v.Length > 3)
                return false;
            for (int i = 0; i < v.Length; i++)
                if (!double.TryParse(v[i].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d[i]))
                    return false;
            p = new Pnt(d[0], d[1], d[2]);
            return true;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", X, Y, Z);
        }
    }

    public class Layer
    {
        public string Name;
        public int Color = 7;
        public bool On = true;
        public string Linetype = "CONTINUOUS";
        /// <summary>True colour "r,g,b", or null.</summary>
        public string Rgb;
    }

    public class Attribute
    {
        public string Tag;
        public string Value;
    }

    public class BlockDef
    {
        public string Name;
        public Pnt Base;
        public List<Attribute> AttDefs = new List<Attribute>();
        public List<Entity> Entities = new List<Entity>();
    }

    /// <summary>One xdata group: the application name and its items (group code, value).</summary>
    public class XDataGroup
    {
        public string App;
        public List<KeyValuePair<int, object>> Items = new List<KeyValuePair<int, object>>();
    }

    public class Entity
    {
        /// <summary>POINT, LINE, POLYLINE, INSERT, HATCH, 3DFACE, TEXT, CDTRACCIATO, ...</summary>
        public string Type;
        public string Handle;
        public string Layer = "0";
        public int Color = 256;
        /// <summary>Position (POINT, INSERT, TEXT), ends (LINE), vertices (POLYLINE, HATCH, 3DFACE).</summary>
        public List<Pnt> Points = new List<Pnt>();
        public bool Closed;
        public string BlockName;
        public List<Attribute> Attributes = new List<Attribute>();
        public List<XDataGroup> XData = new List<XDataGroup>();
        /// <summary>Other properties by group code: hatch pattern (2), scale (41), angle (52), text (1), the suite's codes (22400, ...).</summary>
        public SortedDictionary<int, object> Data = new SortedDictionary<int, object>();
        public bool Erased;

        public XDataGroup GetXData(string app)
        {
            return XData.FirstOrDefault(g => string.Equals(g.App, app, StringComparison.OrdinalIgnoreCase));
        }

        public Attribute GetAttribute(string tag)
        {
            return Attributes.FirstOrDefault(a => string.Equals(a.Tag, tag, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class Drawing
    {
        public string FileName;
        public List<Entity> Entities = new List<Entity>();
        public List<Layer> Layers = new List<Layer> { new Layer { Name = "0" } };
        public List<BlockDef> Blocks = new List<BlockDef>();
        int nextHandle = 0x100;

        /// <summary>Current environment of the suite (CD_PX, CD_SE, CD_RR), its object and the UCS origin.</summary>
        public string Ambiente = "";
        public string AmbienteHandle = "";
        public Pnt UcsOrigin;
        /// <summary>Window of the current view.</summary>
        public Pnt ViewMin, ViewMax;
        /// <summary>Implied (pickfirst) selection.</summary>
        public List<Entity> PickFirst = new List<Entity>();

        /// <summary>Raised after an entity is added.</summary>
        public event Action<Entity> Appended;

        /// <summary>Raised after an entity is changed.</summary>
        public event Action<Entity> Modified;

        public void OnModified(Entity e)
        {
            Modified?.Invoke(e);
        }

        public Entity Add(Entity e)
        {
            if (string.IsNullOrEmpty(e.Handle))
                e.Handle = (nextHandle++).ToString("X");
            Entities.Add(e);
            // A layer name not in the table is added here as a new default layer, whereas AutoCAD
            // refuses to set an entity's layer to a name missing from the layer table.
            if (GetLayer(e.Layer) == null)
                Layers.Add(new Layer { Name = e.Layer });
            Appended?.Invoke(e);
            return e;
        }

        public Entity Find(string handle)
        {
            return Entities.FirstOrDefault(e => !e.Erased && string.Equals(e.Handle, handle, StringComparison.OrdinalIgnoreCase));
        }

        public Layer GetLayer(string name)
        {
            return Layers.FirstOrDefault(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public BlockDef GetBlock(string name)
        {
            return Blocks.FirstOrDefault(b => string.Equals(b.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Bounding box of the entity; an INSERT adds its block's geometry at the insertion point.</summary>
        public bool Extents(Entity e, out Pnt min, out Pnt max)
        {
            List<Pnt> pts = new List<Pnt>(e.Points);
            BlockDef b = e.Type == "INSERT" ? GetBlock(e.BlockName) : null;
            // Block geometry is only shifted by the insertion point minus the block base: scale,
            // rotation and nested inserts are not applied, and TEXT counts only its position
            // point, whereas AutoCAD's extents apply the full block transform and the text box.
            if (b != null && e.Points.Count > 0)
                foreach (Entity be in b.Entities)
                    foreach (Pnt p in be.Points)
                        pts.Add(new Pnt(e.Points[0].X + p.X - b.Base.X, e.Points[0].Y + p.Y - b.Base.Y, e.Points[0].Z + p.Z - b.Base.Z));
            min = max = new Pnt();
            if (pts.Count == 0)
                return false;
            min = new Pnt(pts.Min(p => p.X), pts.Min(p => p.Y), pts.Min(p => p.Z));
            max = new Pnt(pts.Max(p => p.X), pts.Max(p => p.Y), pts.Max(p => p.Z));
            return true;
        }

        public static double Length(Entity e)
        {
            double l = 0;
            for (int i = 1; i < e.Points.Count; i++)
                l += Dist(e.Points[i - 1], e.Points[i]);
            if (e.Closed && e.Points.Count > 2)
                l += Dist(e.Points[e.Points.Count - 1], e.Points[0]);
            return l;
        }

        /// <summary>Area enclosed by the vertices (shoelace).</summary>
        public static double Area(Entity e)
        {
            double a = 0;
            int n = e.Points.Count;
            for (int i = 0; i < n; i++)
            {
                Pnt p = e.Points[i], q = e.Points[(i + 1) % n];
                a += p.X * q.Y - q.X * p.Y;
            }
            return Math.Abs(a) / 2;
        }

        static double Dist(Pnt a, Pnt b)
        {
            return Math.Sqrt((a.X - b.X) * (a.X - b.X) + (a.Y - b.Y) * (a.Y - b.Y) + (a.Z - b.Z) * (a.Z - b.Z));
        }

        #region File

        static string Fmt(object v)
        {
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        /// <summary>Value of an xdata or data item read from text: DXF ranges for xdata codes, else int, real or string.</summary>
        public static object ParseValue(int code, string text)
        {
            if (code >= 1010 && code <= 1013 && Pnt.TryParse(text, out Pnt p))
                return p;
            if (code >= 1040 && code <= 1042)
                return double.Parse(text, CultureInfo.InvariantCulture);
            // Codes 1060 to 1071 all give a 32-bit int here, where AutoCAD returns a 16-bit short
            // for 1070 and a 32-bit int for 1071.
            if (code >= 1060 && code <= 1071)
                return int.Parse(text, CultureInfo.InvariantCulture);
            if (code >= 1000 && code <= 1009)
                return text;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
                return i;
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                return d;
            return text;
        }

        static Entity ReadEntity(XElement x)
        {
            Entity e = new Entity
            {
                Type = ((string)x.Attribute("type") ?? "POINT").ToUpperInvariant(),
                Handle = (string)x.Attribute("handle"),
                Layer = (string)x.Attribute("layer") ?? "0",
                Color = (int?)x.Attribute("color") ?? 256,
                Closed = (string)x.Attribute("closed") == "1",
                BlockName = (string)x.Attribute("block"),
            };
            foreach (XElement p in x.Elements("pt"))
                if (Pnt.TryParse(p.Value, out Pnt pt))
                    e.Points.Add(pt);
            foreach (XElement a in x.Elements("att"))
                e.Attributes.Add(new Attribute { Tag = (string)a.Attribute("tag"), Value = a.Value });
            foreach (XElement g in x.Elements("xdata"))
            {
                XDataGroup grp = new XDataGroup { App = (string)g.Attribute("app") };
                foreach (XElement i in g.Elements("i"))
                {
                    int code = (int)i.Attribute("code");
                    grp.Items.Add(new KeyValuePair<int, object>(code, ParseValue(code, i.Value)));
                }
                e.XData.Add(grp);
            }
            foreach (XElement d in x.Elements("data"))
            {
                int code = (int)d.Attribute("code");
                e.Data[code] = ParseValue(code, d.Value);
            }
            return e;
        }

        static XElement WriteEntity(Entity e)
        {
            XElement x = new XElement("entity", new XAttribute("type", e.Type));
            if (e.Handle != null) x.Add(new XAttribute("handle", e.Handle));
            x.Add(new XAttribute("layer", e.Layer));
            if (e.Color != 256) x.Add(new XAttribute("color", e.Color));
            if (e.Closed) x.Add(new XAttribute("closed", "1"));
            if (e.BlockName != null) x.Add(new XAttribute("block", e.BlockName));
            foreach (Pnt p in e.Points) x.Add(new XElement("pt", p.ToString()));
            foreach (Attribute a in e.Attributes) x.Add(new XElement("att", new XAttribute("tag", a.Tag), a.Value));
            foreach (XDataGroup g in e.XData)
                x.Add(new XElement("xdata", new XAttribute("app", g.App),
                    g.Items.Select(i => new XElement("i", new XAttribute("code", i.Key), Fmt(i.Value)))));
            foreach (var d in e.Data) x.Add(new XElement("data", new XAttribute("code", d.Key), Fmt(d.Value)));
            return x;
        }

        public static Drawing Load(string path)
        {
            Drawing dwg = new Drawing { FileName = path };
            XElement root = XDocument.Load(path).Root;
            foreach (XElement l in root.Elements("layer"))
            {
                Layer layer = dwg.GetLayer((string)l.Attribute("name"));
                if (layer == null)
                    dwg.Layers.Add(layer = new Layer { Name = (string)l.Attribute("name") });
                layer.Color = (int?)l.Attribute("color") ?? 7;
                layer.On = (string)l.Attribute("on") != "0";
                layer.Linetype = (string)l.Attribute("linetype") ?? "CONTINUOUS";
                layer.Rgb = (string)l.Attribute("rgb");
            }
            foreach (XElement b in root.Elements("block"))
            {
                BlockDef block = new BlockDef { Name = (string)b.Attribute("name") };
                Pnt.TryParse((string)b.Attribute("base") ?? "0,0", out block.Base);
                foreach (XElement a in b.Elements("attdef"))
                    block.AttDefs.Add(new Attribute { Tag = (string)a.Attribute("tag"), Value = (string)a.Attribute("value") ?? "" });
                foreach (XElement e in b.Elements("entity"))
                    block.Entities.Add(ReadEntity(e));
                dwg.Blocks.Add(block);
            }
            foreach (XElement e in root.Elements("entity"))
            {
                Entity ent = ReadEntity(e);
                int h;
                if (ent.Handle != null && int.TryParse(ent.Handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out h) && h >= dwg.nextHandle)
                    dwg.nextHandle = h + 1;
                dwg.Entities.Add(ent);
                if (dwg.GetLayer(ent.Layer) == null)
                    dwg.Layers.Add(new Layer { Name = ent.Layer });
            }
            foreach (Entity ent in dwg.Entities.Where(en => string.IsNullOrEmpty(en.Handle)))
                ent.Handle = (dwg.nextHandle++).ToString("X");
            return dwg;
        }

        public void Save(string path)
        {
            XElement root = new XElement("drawing");
            foreach (Layer l in Layers)
            {
                XElement x = new XElement("layer", new XAttribute("name", l.Name), new XAttribute("color", l.Color));
                if (!l.On) x.Add(new XAttribute("on", "0"));
                if (l.Linetype != "CONTINUOUS") x.Add(new XAttribute("linetype", l.Linetype));
                if (l.Rgb != null) x.Add(new XAttribute("rgb", l.Rgb));
                root.Add(x);
            }
            foreach (BlockDef b in Blocks)
                root.Add(new XElement("block", new XAttribute("name", b.Name), new XAttribute("base", b.Base.ToString()),
                    b.AttDefs.Select(a => new XElement("attdef", new XAttribute("tag", a.Tag), new XAttribute("value", a.Value ?? ""))),
                    b.Entities.Select(WriteEntity)));
            foreach (Entity e in Entities.Where(en => !en.Erased))
                root.Add(WriteEntity(e));
            new XDocument(root).Save(path);
            FileName = path;
        }

        /// <summary>Text listing of the drawing (the host's LIST command).</summary>
        public string ListText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (Entity e in Entities.Where(en => !en.Erased))
            {
                sb.AppendFormat("{0} handle={1} layer={2}", e.Type, e.Handle, e.Layer);
                if (e.Color != 256) sb.Append(" color=" + e.Color);
                if (e.BlockName != null) sb.Append(" block=" + e.BlockName);
                if (e.Points.Count > 0) sb.Append(" pts=" + string.Join(" ", e.Points.Select(p => "(" + p + ")")));
                if (e.Closed) sb.Append(" closed");
                sb.AppendLine();
                foreach (Attribute a in e.Attributes)
                    sb.AppendFormat("  att {0}={1}", a.Tag, a.Value).AppendLine();
                foreach (XDataGroup g in e.XData)
                    sb.AppendFormat("  xdata {0}: {1}", g.App, string.Join(" ", g.Items.Select(i => i.Key + "=" + Fmt(i.Value)))).AppendLine();
                foreach (var d in e.Data)
                    sb.AppendFormat("  data {0}={1}", d.Key, Fmt(d.Value)).AppendLine();
            }
            foreach (Layer l in Layers)
                sb.AppendFormat("LAYER {0} color={1}{2}{3}{4}", l.Name, l.Color, l.Rgb != null ? " rgb=" + l.Rgb : "",
                    l.On ? "" : " off", l.Linetype != "CONTINUOUS" ? " linetype=" + l.Linetype : "").AppendLine();
            sb.AppendFormat("Ambiente: {0} {1} UCS origin ({2})", Ambiente == "" ? "-" : Ambiente, AmbienteHandle, UcsOrigin).AppendLine();
            sb.AppendFormat("View: ({0}) - ({1})", ViewMin, ViewMax).AppendLine();
            return sb.ToString();
        }

        #endregion
    }
}
