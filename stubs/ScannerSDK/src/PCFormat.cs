// Stand-in for the FARO LS SDK and the E57 reader (namespace PCFormat_Management): a .fls or
// .e57 scan is the simple scan file of ScanFile.cs (an .e57 may hold several scans).
using System.Collections.Generic;
using ScannerSDK;

namespace PCFormat_Management
{
    public class FaroManagerMgd
    {
        /// <summary>
        /// "GetRowNumColNum": rows, columns, horizontal from / to, vertical from and span (radians)
        /// of scan <paramref name="idx"/>; 0 when the file cannot be read.
        /// </summary>
        public int GetGeneralData(string fn, string file, int idx, double[] data)
        {
            return General(ScanFile.Read(file), idx, data);
        }

        /// <summary>Every point of scan <paramref name="idx"/> with a return; its count, -1 when the file cannot be read.</summary>
        public int ReadPoints(string file, int idx, List<double> xyz, List<byte> rgb)
        {
            return Points(ScanFile.Read(file), idx, xyz, rgb);
        }

        internal static int General(List<Scan> scans, int idx, double[] data)
        {
            if (scans == null || idx < 0 || idx >= scans.Count)
                return 0;
            Scan s = scans[idx];
            data[0] = s.Rows;
            data[1] = s.Cols;
            data[2] = s.HorFrom;
            data[3] = s.HorTo;
            data[4] = s.VertFrom;
            data[5] = s.VertTo - s.VertFrom;
            return 1;
        }

        internal static int Points(List<Scan> scans, int idx, List<double> xyz, List<byte> rgb)
        {
            if (scans == null || idx < 0 || idx >= scans.Count)
                return -1;
            return ScanFile.ReadPoints(scans[idx], xyz, rgb);
        }
    }

    public class E57ManagerMgd
    {
        /// <summary>Names of the scans in the file; null when it cannot be read.</summary>
        public List<string> GetScanNames(string file)
        {
            List<Scan> scans = ScanFile.Read(file);
            return scans?.ConvertAll(s => s.Name);
        }

        /// <summary>As <see cref="FaroManagerMgd.GetGeneralData"/>, for scan <paramref name="idx"/> of the file.</summary>
        public int GetGeneralData(string fn, string file, int idx, double[] data)
        {
            return FaroManagerMgd.General(ScanFile.Read(file), idx, data);
        }

        public int ReadPoints(string file, int idx, List<double> xyz, List<byte> rgb)
        {
            return FaroManagerMgd.Points(ScanFile.Read(file), idx, xyz, rgb);
        }
    }
}
