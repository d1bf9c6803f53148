// Stand-in for the Z+F scanner SDK (namespace Dizfs_namespaceMgd): a .zfs scan is the simple
// scan file of ScanFile.cs. Z+F counts the lines of its image (the rows of the scan) and the
// pixels along a line (its columns); the image (edizfs) has one pixel per cell.
using System.Collections.Generic;
using ScannerSDK;

namespace Dizfs_namespaceMgd
{
    public interface IDizf
    {
        /// <summary>Reads the scan's header and grid; 0 when the file cannot be read.</summary>
        int GetGeneralData(string file);
        /// <summary>Lines of the scan (rows of its image).</summary>
        int Getlinenum();
        /// <summary>Pixels along a line (columns of its image).</summary>
        int Getpixnum();
        int GetImgWidth();
        int GetImgHeight();
        /// <summary>Horizontal angle of the first column (radians).</summary>
        double GetHorFromAngle();
        /// <summary>Zenith angle of the first row (radians).</summary>
        double GetVertFromAnglerad();
        /// <summary>Radians per column.</summary>
        double GetHorPerPixel();
        /// <summary>Radians per row.</summary>
        double GetVertPerPixel();
        /// <summary>Local XYZ of a cell; 0 when it has no return.</summary>
        int GetPoint(int line, int pix, double[] xyz);
    }

    public class IDizfFactoryMgd
    {
        public static IDizfFactoryMgd getFactory()
        {
            return new IDizfFactoryMgd();
        }

        public IDizf getDizf()
        {
            return new Dizf();
        }

        class Dizf : IDizf
        {
            Scan scan;

            public int GetGeneralData(string file)
            {
                List<Scan> scans = ScanFile.Read(file);
                scan = scans != null && scans.Count == 1 ? scans[0] : null;
                return scan == null ? 0 : 1;
            }

            public int Getlinenum()
            {
                return scan?.Rows ?? 0;
            }

            public int Getpixnum()
            {
                return scan?.Cols ?? 0;
            }

            public int GetImgWidth()
            {
                return Getpixnum();
            }

            public int GetImgHeight()
            {
                return Getlinenum();
            }

            public double GetHorFromAngle()
            {
                return scan?.HorFrom ?? 0;
            }

            public double GetVertFromAnglerad()
            {
                return scan?.VertFrom ?? 0;
            }

            public double GetHorPerPixel()
            {
                return scan == null ? 0 : (scan.HorTo - scan.HorFrom) / scan.Cols;
            }

            public double GetVertPerPixel()
            {
                return scan == null ? 0 : (scan.VertTo - scan.VertFrom) / scan.Rows;
            }

            public int GetPoint(int line, int pix, double[] xyz)
            {
                return scan != null && scan.Get(line, pix, xyz) ? 1 : 0;
            }
        }
    }
}
