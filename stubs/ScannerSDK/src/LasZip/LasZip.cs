// Stand-in for the LAZ decoder (LASzip), which cannot be had: it hands on the LAS bytes of a
// .laz whose points are stored uncompressed (as the suite's own LAS export writes a .laz) and
// refuses compressed points.
using System.IO;

namespace LasZip
{
    public static class LazReader
    {
        /// <summary>Writes the LAS file of <paramref name="laz"/> to <paramref name="las"/>; 1 = OK, 0 = not readable.</summary>
        public static int Decompress(string laz, string las)
        {
            byte[] b;
            try
            {
                b = File.ReadAllBytes(laz);
            }
            catch (IOException)
            {
                return 0;
            }
            // "LASF", point data format at byte 104: bit 7 (or 6) marks LASzip-compressed points
            if (b.Length < 227 || b[0] != 'L' || b[1] != 'A' || b[2] != 'S' || b[3] != 'F' || (b[104] & 0xC0) != 0)
                return 0;
            File.WriteAllBytes(las, b);
            return 1;
        }
    }
}
