// Stand-in for the Z+F scanner SDK (namespace Dizfs_namespaceMgd): a .zfs scan is the simple
// scan file of ScanFile.cs. Z+F counts vertical lines (the columns of the panorama) and the
// pixels along a line (its rows).
using System.Collections.Generic;
using ScannerSDK;

namespace Dizfs_namespaceMgd
{
    public interface IDizf
    {
        /// <summary>Reads the scan's header and grid; 0 when the file cannot be read.</summary>
        int GetGeneralData(string file);
        /// <summary>Vertical lines of the scan (columns).</summary>
        int Getlinenum();
        /// <summary>Pixels along a line (rows).</summary>
        int Getpixnum();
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
                return scan?.Cols ?? 0;
            }

            public int Getpixnum()
            {
                return scan?.Rows ?? 0;
            }

            public int GetPoint(int line, int pix, double[] xyz)
            {
                return scan != null && scan.Get(pix, line, xyz) ? 1 : 0;
            }
        }
    }
}
