using System;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Funzioni comuni delle scansioni laser: scelta e formato del file, cella della scansione di
    /// un pixel della sua immagine, file dei punti di georeferenziazione.
    /// </summary>
    public static class Util
    {
        /// <summary>Differenza di quota del prisma, tolta alla quota dei punti laser.</summary>
        public static double Prysmelev;

        public static string Formatfilter = "Z+F (*.zfs)|*.zfs|FARO (*.fls)|*.fls|All files (*.*)|*.*";

        /// <summary>
        /// Chiede il file della scansione quando <paramref name="fullPath"/> e' vuoto e ne decide il
        /// formato; true solo per .zfs e .fls.
        /// </summary>
        public static bool SelectFormat(ref string fullPath, ref string msg, ref FormatType format)
        {
            if (fullPath.Length == 0)
            {
                using (OpenFileDialog dlg = new OpenFileDialog())
                {
                    dlg.Filter = Formatfilter;
                    dlg.CheckFileExists = true;
                    dlg.InitialDirectory = Properties.Settings.Default.last_folder;
                    if (dlg.ShowDialog() != DialogResult.OK)
                    {
                        msg = "";
                        return false;
                    }
                    fullPath = dlg.FileName;
                }
            }
            string ext = "";
            SelectFormat2(fullPath, ref ext, ref format);
            msg = ext;
            return format == FormatType.zfs || format == FormatType.fls;
        }

        /// <summary>Formato dall'estensione del file; false se non e' un formato di nuvola.</summary>
        public static bool SelectFormat2(string fullPath, ref string ext, ref FormatType format)
        {
            ext = Path.GetExtension(fullPath).ToLowerInvariant();
            format = FormatType.none;
            GetFormatType(ext, ref format);
            return format != FormatType.none;
        }

        /// <summary>
        /// Cella della scansione mostrata dal pixel (imgX, imgY) della sua immagine (un pixel per
        /// cella): row = riga (linea Z+F), col = colonna, limitate alla griglia (Z+F dal lettore,
        /// FARO dal numero di colonne).
        /// </summary>
        public static void FromImg2FileTbl(FormatType format, int imgX, int imgY, int numCols, ref int row, ref int col, IDizf idizf)
        {
            int rows = int.MaxValue, cols = int.MaxValue;
            if (format == FormatType.zfs && idizf != null && idizf.Getlinenum() > 0)
            {
                rows = idizf.Getlinenum();
                cols = idizf.Getpixnum();
            }
            else if (format == FormatType.fls && numCols > 0)
                cols = numCols;
            row = Math.Max(0, Math.Min(rows - 1, imgY));
            col = Math.Max(0, Math.Min(cols - 1, imgX));
        }

        /// <summary>
        /// Legge dal file di testo i tre punti laser1 (stazione), laser2 (orientamento) e target
        /// (appoggio): le prime tre righe che finiscono con tre coordinate ("[nome] x y z",
        /// separatori tab ; , * | e spazio, quindi il punto decimale), rese nella cultura corrente
        /// come le leggono i chiamanti. False se il file non si legge o ha meno di tre punti.
        /// </summary>
        public static bool ReadPointsFile(string fullPath, ref string[] laser1, ref string[] laser2, ref string[] target)
        {
            string[][] pts = new string[3][];
            int n = 0;
            try
            {
                foreach (string line in File.ReadAllLines(fullPath))
                {
                    string[] v = line.Split(new[] { '\t', ';', ',', '*', '|', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    if (v.Length < 3 || n == 3)
                        continue;
                    string[] xyz = new string[3];
                    Array.Copy(v, v.Length - 3, xyz, 0, 3);
                    if (Array.TrueForAll(xyz, s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out double d)))
                        pts[n++] = Array.ConvertAll(xyz, s => double.Parse(s, CultureInfo.InvariantCulture).ToString());
                }
            }
            catch (IOException)
            {
                return false;
            }
            if (n < 3)
                return false;
            laser1 = pts[0];
            laser2 = pts[1];
            target = pts[2];
            return true;
        }

        public static void GetFormatType(string ext, ref FormatType format)
        {
            if (Enum.TryParse(ext.TrimStart('.'), true, out FormatType f) && f != FormatType.none)
                format = f;
        }

        /// <summary>Estensione del formato (".zfs"), "" per nessuno.</summary>
        public static string GetFormatTypeStr(FormatType format)
        {
            return format == FormatType.none ? "" : "." + format;
        }
    }
}
