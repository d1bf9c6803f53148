// Stand-in for WhiteboxTools (whitebox_tools.exe), the outside raster hydrology engine that part
// 008 runs (it cannot be had here). It takes the same command line
//   --run=Tool [--wd=folder] --name=value ... [-v]
// appends it to <wd>/whitebox_tools.log, and writes each declared output computed from its inputs
// in the simplest way: rasters are ESRI ASCII grids (.asc), vectors shapefiles. Exit code 0 = done,
// 1 = error (message on stderr).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;

namespace WhiteboxToolsStandIn
{
    static class Program
    {
        static readonly Dictionary<string, string> opt = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, string> alias = new Dictionary<string, string>
        {
            { "i", "input" }, { "o", "output" }, { "dem", "input" }, { "d8_pntr", "pntr" }, { "flow_accum", "input" }
        };

        static int Main(string[] args)
        {
            foreach (string a in args)
            {
                string t = a.TrimStart('-');
                int eq = t.IndexOf('=');
                string key = eq < 0 ? t : t.Substring(0, eq), val = eq < 0 ? "true" : t.Substring(eq + 1).Trim('"', '\'');
                opt[alias.TryGetValue(key, out string k) ? k : key] = val;
            }
            string wd = Fix(Get("wd", Directory.GetCurrentDirectory()));
            try
            {
                File.AppendAllText(Path.Combine(wd, "whitebox_tools.log"), string.Join(" ", args) + Environment.NewLine);
                string tool = Get("run", null) ?? throw new Exception("no tool given (--run=ToolName)");
                Run(tool, wd);
                Console.WriteLine(tool + ": done");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Error: " + ex.Message);
                return 1;
            }
        }

        static string Get(string key, string def)
        {
            return opt.TryGetValue(key, out string v) ? v : def;
        }

        static double Num(string key, double def)
        {
            return double.Parse(Get(key, def.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);
        }

        /// <summary>Windows separators work here too.</summary>
        static string Fix(string p)
        {
            return Path.DirectorySeparatorChar == '/' ? p.Replace('\\', '/') : p;
        }

        static string File_(string key, string wd)
        {
            string p = Get(key, null) ?? throw new Exception("missing argument --" + key);
            p = Fix(p);
            return Path.IsPathRooted(p) ? p : Path.Combine(wd, p);
        }

        static void Run(string tool, string wd)
        {
            Func<string, Grid> In = k => Grid.Read(File_(k, wd));
            string output = File_("output", wd);
            switch (tool.ToLowerInvariant())
            {
                case "mosaic":
                    // Any --method argument is ignored and nearest neighbour is always used, while
                    // WhiteboxTools' Mosaic also offers bilinear and cubic convolution resampling.
                    Hydro.Mosaic(Get("inputs", "").Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(f => Grid.Read(Path.Combine(wd, Fix(f.Trim())))).ToList()).Write(output);
                    break;
                case "breachdepressions":
                    // The stub fills depressions, raising cells to their spill level, where
                    // WhiteboxTools' BreachDepressions lowers cells to cut outlet channels. The
                    // resulting elevations therefore differ.
                    Hydro.Fill(In("input")).Write(output);
                    break;
                case "d8pointer":
                    Hydro.D8(In("input")).Write(output);
                    break;
                case "d8flowaccumulation":
                    // The input is always treated as a DEM and the result is always a count of
                    // cells. The tool's --pntr switch, for an input that is already a D8 pointer,
                    // and its --out_type choice are ignored.
                    Hydro.Accumulation(Hydro.D8(In("input"))).Write(output);
                    break;
                case "extractstreams":
                    {
                        Grid a = In("input");
                        double t = Num("threshold", 0);
                        Grid s = a.Like(a.NoData);
                        for (int i = 0; i < a.N; i++)
                            s.V[i] = a.Valid(i) && a.V[i] > t ? 1 : a.NoData;
                        s.Write(output);
                        break;
                    }
                case "strahlerstreamorder":
                    {
                        Hydro.Strahler(In("pntr"), In("streams")).Write(output);
                        break;
                    }
                case "strahlerorderbasins":
                    {
                        Grid p = In("pntr"), s = In("streams");
                        Grid ord = Hydro.Strahler(p, s);
                        Hydro.Label(p, i => Hydro.IsStream(ord, i) ? ord.V[i] : double.NaN).Write(output);
                        break;
                    }
                case "subbasins":
                    {
                        Grid p = In("pntr"), s = In("streams");
                        Hydro.Links(p, s, out int[] linkOf);
                        Hydro.Label(p, i => linkOf[i] > 0 ? linkOf[i] : double.NaN).Write(output);
                        break;
                    }
                case "watershed":
                    {
                        Grid p = In("pntr");
                        Dictionary<int, double> outlet = new Dictionary<int, double>();
                        List<Coordinate> pts = Vector.ReadPoints(File_("pour_pts", wd), null);
                        for (int k = 0; k < pts.Count; k++)
                        {
                            int i = p.At(pts[k].X, pts[k].Y);
                            if (i >= 0 && !outlet.ContainsKey(i))
                                outlet[i] = k + 1;
                        }
                        Hydro.Label(p, i => outlet.TryGetValue(i, out double v) ? v : double.NaN).Write(output);
                        break;
                    }
                case "jensonsnappourpoints":
                    {
                        Grid s = In("streams");
                        double snap = Num("snap_dist", 0);
                        List<Geometry> moved = new List<Geometry>();
                        foreach (Coordinate c in Vector.ReadPoints(File_("pour_pts", wd), null))
                        {
                            int best = Enumerable.Range(0, s.N).Where(i => Hydro.IsStream(s, i))
                                .OrderBy(i => Math.Pow(s.Xc(i) - c.X, 2) + Math.Pow(s.Yc(i) - c.Y, 2)).DefaultIfEmpty(-1).First();
                            bool near = best >= 0 && Math.Sqrt(Math.Pow(s.Xc(best) - c.X, 2) + Math.Pow(s.Yc(best) - c.Y, 2)) <= snap;
                            moved.Add(new Point(near ? s.Xc(best) : c.X, near ? s.Yc(best) : c.Y));
                        }
                        Vector.Write(output, ShapeType.Point, moved);
                        break;
                    }
                case "rasterstreamstovector":
                    Vector.StreamsToVector(In("streams"), In("pntr"), output);
                    break;
                case "rastertovectorpolygons":
                    Vector.RasterToPolygons(In("input"), output);
                    break;
                case "slope":
                    // Any --units or --zfactor argument is ignored, so the result is always in
                    // degrees with no vertical scaling.
                    Hydro.Slope(In("input")).Write(output);
                    break;
                case "tingridding":
                    Vector.Tin(Vector.ReadPoints(File_("input", wd), Get("field", "FID")), Num("resolution", 1)).Write(output);
                    break;
                default:
                    // Only the tools listed above exist here, while WhiteboxTools offers many more
                    // under these names.
                    throw new Exception("tool not available in this stand-in: " + tool);
            }
        }
    }
}
