// Stand-in for edizfs.exe (the Z+F image renderer):
//   edizfs GetBmpFromRangePoint "<dir>" "<name>" <type> <minLine> <maxLine> <minPixel> <maxPixel> <filter>
// reads <dir>/<name>.zfs (the simple scan file of ScannerSDK) and writes <dir>/<name>.bmp, lines
// minLine..maxLine - 1 (rows) by pixels minPixel..maxPixel - 1 (columns). Exit code 1 = OK, 0 = error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ScannerSDK;

namespace EdizfsStandIn
{
    static class Program
    {
        static int Main(string[] args)
        {
            try
            {
                if (args.Length < 8 || args[0] != "GetBmpFromRangePoint")
                    return 0;
                List<Scan> scans = ScanFile.Read(Path.Combine(args[1], args[2] + ".zfs"));
                if (scans == null || scans.Count != 1)
                    return 0;
                int[] v = new int[4];
                for (int i = 0; i < 4; i++)
                    v[i] = int.Parse(args[4 + i], CultureInfo.InvariantCulture);
                ScanFile.WriteImage(scans[0], Path.Combine(args[1], args[2] + ".bmp"), v[0], v[1], v[2], v[3]);
                return 1;
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e.Message);
                return 0;
            }
        }
    }
}
