// Stand-in for WhiteboxTools (see Program.cs): rasters as ESRI ASCII grids.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace WhiteboxToolsStandIn
{
    /// <summary>A raster: row 0 is the northern row; values row by row.</summary>
    class Grid
    {
        public int Cols, Rows;
        public double X0, Y0, Cell, NoData = -32768;
        public double[] V;

        /// <summary>Offsets of the D8 pointer codes 1, 2, 4, ... 128 (NE, E, SE, S, SW, W, NW, N).</summary>
        public static readonly int[] DR = { -1, 0, 1, 1, 1, 0, -1, -1 };
        public static readonly int[] DC = { 1, 1, 1, 0, -1, -1, -1, 0 };

        public Grid Like(double fill)
        {
            Grid g = new Grid { Cols = Cols, Rows = Rows, X0 = X0, Y0 = Y0, Cell = Cell, NoData = NoData };
            g.V = Enumerable.Repeat(fill, Cols * Rows).ToArray();
            return g;
        }

        public int N { get { return Cols * Rows; } }
        public bool Valid(int i) { return i >= 0 && V[i] != NoData; }
        public double Xc(int i) { return X0 + (i % Cols + 0.5) * Cell; }
        public double Yc(int i) { return Y0 + (Rows - i / Cols - 0.5) * Cell; }

        /// <summary>Index of the k-th neighbour (D8 order), -1 outside the grid.</summary>
        public int Nb(int i, int k)
        {
            int r = i / Cols + DR[k], c = i % Cols + DC[k];
            return r < 0 || c < 0 || r >= Rows || c >= Cols ? -1 : r * Cols + c;
        }

        /// <summary>Index of the cell holding the point, -1 outside.</summary>
        public int At(double x, double y)
        {
            int c = (int)Math.Floor((x - X0) / Cell), r = Rows - 1 - (int)Math.Floor((y - Y0) / Cell);
            return r < 0 || c < 0 || r >= Rows || c >= Cols ? -1 : r * Cols + c;
        }

        static void CheckFormat(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            // Only .asc and .txt paths are accepted here, while WhiteboxTools also reads and
            // writes GeoTIFF and other raster formats.
            if (ext != ".asc" && ext != ".txt")
                throw new Exception("this stand-in reads and writes ESRI ASCII grids (.asc) only: " + path);
        }

        public static Grid Read(string path)
        {
            CheckFormat(path);
            Grid g = new Grid();
            string[] tok = File.ReadAllText(path).Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            int t = 0;
            bool center = false;
            while (t < tok.Length && char.IsLetter(tok[t][0]))
            {
                string key = tok[t].ToLowerInvariant();
                double v = double.Parse(tok[t + 1], CultureInfo.InvariantCulture);
                t += 2;
                switch (key)
                {
                    case "ncols": g.Cols = (int)v; break;
                    case "nrows": g.Rows = (int)v; break;
                    case "xllcorner": g.X0 = v; break;
                    case "yllcorner": g.Y0 = v; break;
                    case "xllcenter": g.X0 = v; center = true; break;
                    case "yllcenter": g.Y0 = v; center = true; break;
                    case "cellsize": g.Cell = v; break;
                    case "nodata_value": g.NoData = v; break;
                }
            }
            if (center)
            {
                g.X0 -= g.Cell / 2;
                g.Y0 -= g.Cell / 2;
            }
            if (tok.Length - t < g.N || g.N == 0)
                throw new Exception("bad ESRI ASCII grid: " + path);
            g.V = new double[g.N];
            for (int i = 0; i < g.N; i++)
                g.V[i] = double.Parse(tok[t + i], CultureInfo.InvariantCulture);
            return g;
        }

        public void Write(string path)
        {
            CheckFormat(path);
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(CultureInfo.InvariantCulture, "ncols {0}\nnrows {1}\nxllcorner {2}\nyllcorner {3}\ncellsize {4}\nNODATA_value {5}\n",
                Cols, Rows, X0, Y0, Cell, NoData);
            for (int r = 0; r < Rows; r++)
                sb.AppendLine(string.Join(" ", Enumerable.Range(r * Cols, Cols).Select(i => V[i].ToString("R", CultureInfo.InvariantCulture))));
            File.WriteAllText(path, sb.ToString());
        }
    }
}
