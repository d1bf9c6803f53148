// Stand-in binding (see CADFactory.cs): layer and block tables.
using System.Linq;
using CadHost;
using Quatania.CADInterfaceMgd;

namespace Quatania.CADFactoryMgd
{
    class LayerID : ILayerIDMgd
    {
        readonly Drawing dwg;
        public readonly Layer Layer;

        public LayerID(Drawing dwg, Layer layer)
        {
            this.dwg = dwg;
            Layer = layer;
        }

        /// <summary>62 colour, 10207 off (≠ 0), 6 linetype, LAYER_COLOR_R/G/B true colour.</summary>
        public int SetDato(CADDatoArrayMgd data)
        {
            int[] rgb = (Layer.Rgb ?? "0,0,0").Split(',').Select(int.Parse).ToArray();
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                switch (d.Codice)
                {
                    case 62: Layer.Color = d.GetIntero(); break;
                    case 10207: Layer.On = d.GetIntero() == 0; break;
                    case 6: Layer.Linetype = d.GetStringa(); break;
                    case (int)DatoEnum.LAYER_COLOR_R: rgb[0] = d.GetIntero(); Layer.Rgb = string.Join(",", rgb); break;
                    case (int)DatoEnum.LAYER_COLOR_G: rgb[1] = d.GetIntero(); Layer.Rgb = string.Join(",", rgb); break;
                    case (int)DatoEnum.LAYER_COLOR_B: rgb[2] = d.GetIntero(); Layer.Rgb = string.Join(",", rgb); break;
                }
            }
            return 1;
        }

        public int GetDato(CADDatoArrayMgd data)
        {
            foreach (CADDatoArrayMgd.CADDato d in data)
            {
                switch (d.Codice)
                {
                    case 62: d.Valore = Layer.Color; break;
                    case 10207: d.Valore = Layer.On ? 0 : 1; break;
                    case 6: d.Valore = Layer.Linetype; break;
                    case 2: d.Valore = Layer.Name; break;
                }
            }
            return 1;
        }
    }

    class BlockID : IBlockIDMgd
    {
        public BlockID(BlockDef block)
        {
            Block = block;
        }

        public BlockDef Block { get; }
    }

    class TableUtils : ITableUtilsMgd
    {
        const int LAYERS = 10051;
        const int BLOCKS = 10053;

        public int FindLayerNamesByNamePrefix(string prefix, CADDatoArrayMgd names, IDatabaseMgd db)
        {
            return FindTableRecordsByNamePrefix(names, LAYERS, prefix, db);
        }

        public int FindLayerByName(out ILayerIDMgd id, string name, IDatabaseMgd db = null)
        {
            Drawing dwg = CADFactory.Dwg(db);
            Layer l = dwg.GetLayer(name);
            id = l == null ? null : new LayerID(dwg, l);
            return l == null ? 0 : 1;
        }

        /// <summary>Names of the layers (10051) or blocks (10053) starting with the prefix ("" = all); 1 when some.</summary>
        public int FindTableRecordsByNamePrefix(CADDatoArrayMgd names, int table, string prefix, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            var all = table == LAYERS ? dwg.Layers.Select(l => l.Name) : dwg.Blocks.Select(b => b.Name);
            int n = 0;
            foreach (string name in all.Where(s => s.StartsWith(prefix ?? "", System.StringComparison.OrdinalIgnoreCase)))
            {
                names.Add(2, name);
                n++;
            }
            return n > 0 ? 1 : 0;
        }

        public int AddTableRecord(out ITableRecordIDMgd id, int table, string name, CADDatoArrayMgd data, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            if (table == LAYERS)
            {
                int ret = AddLayer(out ILayerIDMgd layer, name, data, db);
                id = layer;
                return ret;
            }
            BlockDef b = dwg.GetBlock(name);
            if (b == null)
            {
                dwg.Blocks.Add(b = new BlockDef { Name = name });
                // items 2 of a new block: the tags of its attribute definitions
                if (data != null)
                    foreach (CADDatoArrayMgd.CADDato d in data)
                        if (d.Codice == 2)
                            b.AttDefs.Add(new CadHost.Attribute { Tag = d.GetStringa(), Value = "" });
            }
            id = new BlockID(b);
            return 1;
        }

        public int AddLayer(out ILayerIDMgd id, string name, CADDatoArrayMgd data, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            Layer l = dwg.GetLayer(name);
            if (l == null)
                dwg.Layers.Add(l = new Layer { Name = name });
            LayerID lid = new LayerID(dwg, l);
            if (data != null)
                lid.SetDato(data);
            id = lid;
            return 1;
        }

        public int FindTableRecord(out ITableRecordIDMgd id, int table, string name, IDatabaseMgd db)
        {
            Drawing dwg = CADFactory.Dwg(db);
            id = null;
            if (table == LAYERS && dwg.GetLayer(name) != null)
                id = new LayerID(dwg, dwg.GetLayer(name));
            else if (table == BLOCKS && dwg.GetBlock(name) != null)
                id = new BlockID(dwg.GetBlock(name));
            return id == null ? 0 : 1;
        }

        /// <summary>Copies a block definition from a side database into the current drawing.</summary>
        public int Insert(out IBlockIDMgd block, string blockName, IDatabaseMgd source)
        {
            Drawing dwg = Host.Drawing;
            BlockDef src = CADFactory.Dwg(source).GetBlock(blockName);
            block = null;
            if (src == null)
                return 0;
            BlockDef b = dwg.GetBlock(blockName);
            if (b == null)
                dwg.Blocks.Add(b = src);
            block = new BlockID(b);
            return 1;
        }
    }
}
