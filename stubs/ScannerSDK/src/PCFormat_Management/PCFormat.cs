// Stand-in for the FARO LS SDK and the E57 reader (namespace PCFormat_Management): a .fls or
// .e57 scan is the simple scan file of ScanFile.cs (an .e57 may hold several scans). Their
// images have one pixel per cell (x = column, y = row).
using System.Collections.Generic;
using System.IO;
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

        /// <summary>
        /// XYZ (out[0..2]) of the cell shown at pixel (<paramref name="x"/>, <paramref name="y"/>)
        /// of the scan's image; 0 when the cell has no return or the file cannot be read.
        /// </summary>
        public int ReadSinglePoint(string file, int nscans, int scan, int x, int y, int tableX, int tableY, double[] data)
        {
            List<Scan> scans = ScanFile.Read(file);
            if (scans == null || scan < 0 || scan >= scans.Count)
                return 0;
            return scans[scan].Get(y, x, data) ? 1 : 0;
        }

        /// <summary>
        /// "GetFaroBmpMix": writes the image of scan <paramref name="serie"/> of
        /// <c>dir/name.fls</c> as <c>outDir/name.bmp</c>; ratio = image pixels per cell. 1 = OK.
        /// </summary>
        public int GetFaroBitmap(string fn, string dir, string name, string outDir, int serie, int valueType, int bmpSize, double[] ratio)
        {
            return Image(Path.Combine(dir, name + ".fls"), serie, Path.Combine(outDir, name + ".bmp"), ratio);
        }

        internal static int Image(string file, int idx, string bmp, double[] ratio)
        {
            List<Scan> scans = ScanFile.Read(file);
            if (scans == null || idx < 0 || idx >= scans.Count)
                return 0;
            ScanFile.WriteImage(scans[idx], bmp);
            ratio[0] = ratio[1] = 1;
            return 1;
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

    public interface IPCFormatMgd
    {
        /// <summary>Writes the image of scan <paramref name="index"/> of <c>dir/name</c> as <c>dir/name.bmp</c>; 1 = OK.</summary>
        int GetImage(string dir, string name, string imgFile, int index, int ratio, double[] pointRatio);
    }

    public class E57ManagerMgd : IPCFormatMgd
    {
        int IPCFormatMgd.GetImage(string dir, string name, string imgFile, int index, int ratio, double[] pointRatio)
        {
            return FaroManagerMgd.Image(Path.Combine(dir, name + ".e57"), index, Path.Combine(dir, name + ".bmp"), pointRatio);
        }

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
