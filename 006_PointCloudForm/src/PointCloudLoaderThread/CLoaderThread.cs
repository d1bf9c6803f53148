using System;
using System.Collections.Generic;
using System.IO;
using Dizfs_namespaceMgd;
using PCFormat_Management;
using PointCloudModel;

namespace PointCloudLoaderThread
{
    /// <summary>Una scansione di un file FARO o E57 da importare.</summary>
    public class PCDataFormatMgd
    {
        /// <summary>1 = da importare.</summary>
        public int _inImport = 1;
        /// <summary>Indice della scansione nel file.</summary>
        public int _index;
        public string _name = "";
        public int _rows, _cols;
    }

    /// <summary>
    /// Importazione di un file in un nuovo modello (lanciata dal thread di CLoaderThreadForm).
    /// Il modello prende il nome del file senza estensione (per un E57 con piu' scansioni
    /// "file_scansione"); con saveBpc il suo BPC e' scritto accanto al file. 1 = OK.
    /// </summary>
    public class CLoaderThread
    {
        /// <summary>Modelli e BPC creati da questo caricatore, per file importato.</summary>
        readonly Dictionary<string, List<string>> madeModels = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
        readonly List<string> madeFiles = new List<string>();

        delegate int Reader(string file, List<double> xyz, List<byte> rgb);

        int Insert(string dir, string name, bool saveBpc, Reader read, string modelName = null, List<int> tin = null)
        {
            string file = Path.Combine(dir, name);
            List<double> xyz = new List<double>();
            List<byte> rgb = new List<byte>();
            int n;
            try
            {
                n = read(file, xyz, rgb);
            }
            catch (IOException)
            {
                n = -1;
            }
            if (n < 0)
                return 0;
            CCloudModel m = new CCloudModel(modelName ?? Path.GetFileNameWithoutExtension(name), xyz, rgb) { Path = file };
            if (tin != null)
            {
                int[] all = new int[m.Count];
                for (int i = 0; i < all.Length; i++)
                    all[i] = i;
                m.Selections.Add(new CSelection { Name = m.Name + "_ASC", Indices = all, FromAsc = true, Triangles = tin.ToArray() });
            }
            if (saveBpc)
            {
                string bpc = Path.Combine(dir, m.Name + ".bpc");
                CBpcFile.Write(m, bpc);
                madeFiles.Add(bpc);
                m.Path = bpc;
                m.BpcSaved = true;
            }
            CModelStore.Put(m);
            if (!madeModels.ContainsKey(name))
                madeModels[name] = new List<string>();
            madeModels[name].Add(m.Name);
            return 1;
        }

        public int InsertModelFromASCIIMgd(string dir, string name, bool saveBpc)
        {
            return Insert(dir, name, saveBpc, CCloudFiles.ReadXyz);
        }

        public int InsertModelFromPLYMgd(string dir, string name, bool saveBpc)
        {
            return Insert(dir, name, saveBpc, CCloudFiles.ReadPly);
        }

        public int InsertModelFromLASMgd(string dir, string name, bool saveBpc)
        {
            return Insert(dir, name, saveBpc, CCloudFiles.ReadLas);
        }

        /// <summary>Griglia ESRI ASCII: i centri delle celle e la loro TIN in una selezione "da ASC".</summary>
        public int InsertModelFromASCMgd(string dir, string name, bool saveBpc)
        {
            List<int> tin = new List<int>();
            return Insert(dir, name, saveBpc, (f, xyz, rgb) => CCloudFiles.ReadAsc(f, xyz, tin), null, tin);
        }

        /// <summary>LAZ: decompresso in un LAS temporaneo, poi letto come LAS.</summary>
        public int InsertModelFromLAZMgd(string dir, string name, bool saveBpc)
        {
            return Insert(dir, name, saveBpc, (f, xyz, rgb) =>
            {
                string las = Path.GetTempFileName();
                try
                {
                    return LasZip.LazReader.Decompress(f, las) == 1 ? CCloudFiles.ReadLas(las, xyz, rgb) : -1;
                }
                finally
                {
                    File.Delete(las);
                }
            });
        }

        /// <summary>Scansione Z+F, gia' letta da <paramref name="idizf"/> (GetGeneralData): i punti con ritorno.</summary>
        public int InsertModelFromZFSMgd(string dir, string name, bool saveBpc, IDizf idizf)
        {
            return Insert(dir, name, saveBpc, (f, xyz, rgb) =>
            {
                double[] p = new double[3];
                int n = 0;
                for (int line = 0; line < idizf.Getlinenum(); line++)
                    for (int pix = 0; pix < idizf.Getpixnum(); pix++)
                        if (idizf.GetPoint(line, pix, p) == 1)
                        {
                            xyz.AddRange(p);
                            n++;
                        }
                return n;
            });
        }

        public int InsertModelFromFLSMgd(string dir, string name, bool saveBpc, PCDataFormatMgd scan)
        {
            return Insert(dir, name, saveBpc, (f, xyz, rgb) => new FaroManagerMgd().ReadPoints(f, scan._index, xyz, rgb));
        }

        public int InsertModelFromE57Mgd(string dir, string name, bool saveBpc, PCDataFormatMgd scan)
        {
            string model = Path.GetFileNameWithoutExtension(name);
            List<string> scans = new E57ManagerMgd().GetScanNames(Path.Combine(dir, name));
            if (scans != null && scans.Count > 1)
                model += "_" + scan._name;
            return Insert(dir, name, saveBpc, (f, xyz, rgb) => new E57ManagerMgd().ReadPoints(f, scan._index, xyz, rgb), model);
        }

        /// <summary>Scarica i modelli importati da questo caricatore dal file <paramref name="name"/> (o il modello di quel nome).</summary>
        public void DestroyModelByNameMgd(string name)
        {
            if (madeModels.TryGetValue(name, out List<string> made))
                made.ForEach(m => CModelStore.Remove(m));
            else
                CModelStore.Remove(Path.GetFileNameWithoutExtension(name));
        }

        /// <summary>
        /// Cancella i BPC scritti da questo caricatore importando <paramref name="path"/> (cartella e
        /// nome del file); un BPC che c'era gia' resta.
        /// </summary>
        public void DestroyModelBinaryFileMgd(string path)
        {
            foreach (string f in madeFiles)
                if (File.Exists(f))
                    File.Delete(f);
            madeFiles.Clear();
        }
    }
}
