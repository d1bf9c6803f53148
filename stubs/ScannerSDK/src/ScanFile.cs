// Stand-in for the scanner SDKs (Z+F, FARO, E57): the simple scan file made for checks that
// every stand-in reads in place of the makers' formats.
//
// Text, invariant culture, '#' starts a comment line. A scan is a header line
//   SCAN <name> <rows> <cols> <horFrom> <horTo> <vertFrom> <vertTo>      (angles in degrees)
// followed by rows x cols lines "x y z [r g b]" in the scanner's local frame, row by row (row 0
// first, columns left to right); a line "-" is a cell with no return. A .zfs or .fls file holds
// one scan, an .e57 file one or more. The vertical angles are zenith angles (row 0 at vertFrom);
// the image of a scan has one pixel per cell, x = column, y = row.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;

namespace ScannerSDK
{
    public class Scan
    {
        public string Name;
        public int Rows, Cols;
        /// <summary>Angular ranges in radians.</summary>
        public double HorFrom, HorTo, VertFrom, VertTo;
        /// <summary>3 values per cell (row-major), NaN where the cell has no return.</summary>
        public double[] Xyz;
        /// <summary>3 values per cell, null when the scan has no colour.</summary>
        public byte[] Rgb;

        /// <summary>XYZ of a cell; false outside the grid or with no return.</summary>
        public bool Get(int row, int col, double[] xyz)
        {
            if (row < 0 || col < 0 || row >= Rows || col >= Cols)
                return false;
            int i = (row * Cols + col) * 3;
            if (double.IsNaN(Xyz[i]))
                return false;
            xyz[0] = Xyz[i];
            xyz[1] = Xyz[i + 1];
            xyz[2] = Xyz[i + 2];
            return true;
        }
    }

    public static class ScanFile
    {
        static readonly char[] Sep = { ' ', '\t' };

        /// <summary>The scans of the file; null when it cannot be read.</summary>
        public static List<Scan> Read(string path)
        {
            try
            {
                List<Scan> scans = new List<Scan>();
                Scan s = null;
                int cell = 0;
                foreach (string raw in File.ReadLines(path))
                {
                    string line = raw.Trim();
                    if (line == "" || line.StartsWith("#"))
                        continue;
                    string[] v = line.Split(Sep, StringSplitOptions.RemoveEmptyEntries);
                    if (v[0].Equals("SCAN", StringComparison.OrdinalIgnoreCase))
                    {
                        if (s != null && cell != s.Rows * s.Cols)
                            return null;
                        s = new Scan { Name = v[1], Rows = int.Parse(v[2]), Cols = int.Parse(v[3]) };
                        s.HorFrom = Rad(v[4]); s.HorTo = Rad(v[5]); s.VertFrom = Rad(v[6]); s.VertTo = Rad(v[7]);
                        s.Xyz = new double[s.Rows * s.Cols * 3];
                        scans.Add(s);
                        cell = 0;
                        continue;
                    }
                    if (s == null || cell >= s.Rows * s.Cols)
                        return null;
                    int i = cell * 3;
                    if (v[0] == "-")
                        s.Xyz[i] = s.Xyz[i + 1] = s.Xyz[i + 2] = double.NaN;
                    else
                    {
                        for (int k = 0; k < 3; k++)
                            s.Xyz[i + k] = double.Parse(v[k], CultureInfo.InvariantCulture);
                        if (v.Length >= 6)
                        {
                            if (s.Rgb == null)
                                s.Rgb = new byte[s.Xyz.Length];
                            for (int k = 0; k < 3; k++)
                                s.Rgb[i + k] = byte.Parse(v[3 + k], CultureInfo.InvariantCulture);
                        }
                    }
                    cell++;
                }
                if (s == null || cell != s.Rows * s.Cols)
                    return null;
                return scans;
            }
            catch (Exception)
            {
                return null;
            }
        }

        static double Rad(string deg)
        {
            return double.Parse(deg, CultureInfo.InvariantCulture) * Math.PI / 180.0;
        }

        /// <summary>Every point of the scan with a return (x, y, z) and its colour when it has one.</summary>
        public static int ReadPoints(Scan s, List<double> xyz, List<byte> rgb)
        {
            double[] p = new double[3];
            int n = 0;
            for (int r = 0; r < s.Rows; r++)
                for (int c = 0; c < s.Cols; c++)
                {
                    if (!s.Get(r, c, p))
                        continue;
                    xyz.AddRange(p);
                    if (s.Rgb != null && rgb != null)
                    {
                        int i = (r * s.Cols + c) * 3;
                        rgb.Add(s.Rgb[i]); rgb.Add(s.Rgb[i + 1]); rgb.Add(s.Rgb[i + 2]);
                    }
                    n++;
                }
            return n;
        }
    
        /// <summary>
        /// The scan's image as a BMP: rows <paramref name="row0"/>..<paramref name="row1"/> - 1 and
        /// columns <paramref name="col0"/>..<paramref name="col1"/> - 1 (clamped to the grid), one
        /// pixel per cell; the cell's colour, else grey by range (near = light); black = no return.
        /// </summary>
        public static void WriteImage(Scan s, string bmp, int row0 = 0, int row1 = int.MaxValue, int col0 = 0, int col1 = int.MaxValue)
        {
            row0 = Math.Max(0, row0); col0 = Math.Max(0, col0);
            row1 = Math.Min(s.Rows, row1); col1 = Math.Min(s.Cols, col1);
            double rmin = double.MaxValue, rmax = 0;
            double[] p = new double[3];
            for (int r = row0; r < row1; r++)
                for (int c = col0; c < col1; c++)
                    if (s.Get(r, c, p))
                    {
                        double d = Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]);
                        rmin = Math.Min(rmin, d);
                        rmax = Math.Max(rmax, d);
                    }
            using (Bitmap b = new Bitmap(Math.Max(1, col1 - col0), Math.Max(1, row1 - row0), PixelFormat.Format24bppRgb))
            {
                for (int r = row0; r < row1; r++)
                    for (int c = col0; c < col1; c++)
                    {
                        Color col = Color.Black;
                        if (s.Get(r, c, p))
                        {
                            int i = (r * s.Cols + c) * 3;
                            if (s.Rgb != null)
                                col = Color.FromArgb(s.Rgb[i], s.Rgb[i + 1], s.Rgb[i + 2]);
                            else
                            {
                                double d = Math.Sqrt(p[0] * p[0] + p[1] * p[1] + p[2] * p[2]);
                                int g = rmax > rmin ? (int)(235 - 175 * (d - rmin) / (rmax - rmin)) : 200;
                                col = Color.FromArgb(g, g, g);
                            }
                        }
                        b.SetPixel(c - col0, r - row0, col);
                    }
                b.Save(bmp, ImageFormat.Bmp);
            }
        }
    }
}
