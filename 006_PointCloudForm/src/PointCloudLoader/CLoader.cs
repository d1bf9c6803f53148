using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using PointCloudModel;

namespace PointCloudLoader
{
    /// <summary>Gestione dei modelli in memoria: carica / salva BPC, esporta, unisce, disegna.</summary>
    public class CLoader
    {
        static bool dialogSaveBpc = true;

        /// <summary>Opzione "scrivi BPC in lettura" del gestore modelli.</summary>
        public void SetDialogSaveBPC(bool save)
        {
            dialogSaveBpc = save;
        }

        /// <summary>I modelli in memoria (CManagedModel), null se non ce n'e' nessuno.</summary>
        public ArrayList GetModelsInMemoryMgd()
        {
            List<CCloudModel> models = CModelStore.Models;
            if (models.Count == 0)
                return null;
            ArrayList list = new ArrayList();
            double[] min = new double[3], max = new double[3];
            foreach (CCloudModel m in models)
            {
                m.Bounds(true, min, max);
                list.Add(new CManagedModel
                {
                    Name = m.Name,
                    PointsNum = m.Count,
                    AutomaticSavedBPC = m.BpcSaved ? 1 : 0,
                    MinElev = min[2],
                    MaxElev = max[2],
                    Path = m.Path
                });
            }
            return list;
        }

        /// <summary>1 se il modello e' disegnato nel disegno corrente.</summary>
        public int GetIsEntityMgd(string model)
        {
            return CCloudEntity.Find(model) != null ? 1 : 0;
        }

        /// <summary>Scarica il modello e cancella la sua entita'.</summary>
        public void DestroyModelByNameMgd(string model)
        {
            CCloudEntity.Erase(model);
            CModelStore.Remove(model);
        }

        /// <summary>Legge un .bpc / .bpcz; il nome del modello e' quello del file senza estensione. 1 = OK.</summary>
        public int InsertModelFromBinaryMgd(string fileName, string dir, bool saveBpc)
        {
            string file = Path.Combine(dir, fileName);
            CCloudModel m = CBpcFile.Read(file, Path.GetFileNameWithoutExtension(fileName));
            if (m == null)
                return 0;
            m.Path = file;
            m.BpcSaved = true;
            CModelStore.Put(m);
            return 1;
        }

        /// <summary>BPC del modello: il suo file se e' gia' un BPC, altrimenti accanto al file d'origine.</summary>
        static string OwnBpc(CCloudModel m)
        {
            string ext = Path.GetExtension(m.Path).ToLowerInvariant();
            return ext == ".bpc" || ext == ".bpcz" ? m.Path : Path.ChangeExtension(m.Path, ".bpc");
        }

        public void WriteBinaryMgd(string model)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m == null)
                return;
            WriteBinaryAsMgd(model, OwnBpc(m));
        }

        /// <summary>Scrive il modello in un .bpc (o .bpcz compresso), che diventa il suo file.</summary>
        public void WriteBinaryAsMgd(string model, string file)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m == null)
                return;
            CBpcFile.Write(m, file);
            m.Path = file;
            m.BpcSaved = true;
        }

        public bool WriteASCIIMgd(string model, string file)
        {
            CCloudModel m = CModelStore.Find(model);
            return m != null && CCloudFiles.WriteXyz(m, file);
        }

        /// <summary>PLY (ASCII / binario, mode = CLOUDFILE_ENUM_CODES_MGD.FILE_MODE) o LAS non compresso.</summary>
        public bool WriteFileCloudMgd(int mode, int type, int precision, string model, string file)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m == null)
                return false;
            switch ((CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES)type)
            {
                case CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_ASCII:
                case CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_BINARY:
                    return CCloudFiles.WritePly(m, file, type == (int)CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_BINARY,
                        mode == (int)CLOUDFILE_ENUM_CODES_MGD.FILE_MODE.COMPLIANT_PLY, precision);
                default:
                    return CCloudFiles.WriteLas(m, file);
            }
        }

        public void CreateCustomEntityMgd(string model)
        {
            CCloudModel m = CModelStore.Find(model);
            if (m != null)
                CCloudEntity.Draw(m);
        }

        /// <summary>
        /// Unisce i modelli (nel disegno, con le loro matrici) in un BPC. Senza sovrapposizioni
        /// (keepOverlaps = 0) un punto di un modello successivo e' scartato se cade nell'area gia'
        /// coperta: le celle di un reticolo con il passo medio dei punti del primo modello,
        /// centrate sui suoi nodi, che contengono punti dei modelli precedenti.
        /// </summary>
        public void MergeBinaryMgd(List<string> models, string dir, string file, int keepOverlaps)
        {
            List<CCloudModel> ms = models.ConvertAll(CModelStore.Find).FindAll(m => m != null);
            if (ms.Count == 0)
                return;
            if (Path.GetExtension(file) == "")
                file += ".bpc";
            bool colored = ms.TrueForAll(m => m.Rgb != null);
            List<double> xyz = new List<double>();
            List<byte> rgb = colored ? new List<byte>() : null;

            double[] min = new double[3], max = new double[3], p = new double[3];
            ms[0].Bounds(true, min, max);
            double step = Spacing(max[0] - min[0], max[1] - min[1], ms[0].Count);
            double ox = min[0] - step / 2, oy = min[1] - step / 2;
            HashSet<long> covered = new HashSet<long>();
            foreach (CCloudModel m in ms)
            {
                List<long> cells = new List<long>();
                for (int i = 0; i < m.Count; i++)
                {
                    m.WorldPoint(i, p);
                    long cell = ((long)Math.Floor((p[0] - ox) / step) << 32) ^ (uint)(int)Math.Floor((p[1] - oy) / step);
                    if (keepOverlaps == 0 && covered.Contains(cell))
                        continue;
                    cells.Add(cell);
                    xyz.AddRange(p);
                    if (colored)
                        for (int k = 0; k < 3; k++)
                            rgb.Add(m.Rgb[3 * i + k]);
                }
                covered.UnionWith(cells);
            }
            CBpcFile.Write(new CCloudModel(Path.GetFileNameWithoutExtension(file), xyz, rgb), Path.Combine(dir, file));
        }

        /// <summary>
        /// Passo medio di n punti su un rettangolo w x h: il d per cui n celle d x d coprono il
        /// rettangolo allargato di mezza cella per lato, (w + d)(h + d) = n d^2 (esatto su una griglia regolare).
        /// </summary>
        static double Spacing(double w, double h, int n)
        {
            if (n < 2 || w + h <= 0)
                return 1;
            if (w * h <= 0)
                return (w + h) / (n - 1);
            return ((w + h) + Math.Sqrt((w + h) * (w + h) + 4.0 * (n - 1) * w * h)) / (2.0 * (n - 1));
        }
    }
}
