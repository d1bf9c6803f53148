using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CadHost;
using Quatania.ProjectManager;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 008: the WhiteboxTools flows (stand-in engine), Horton parameters, points to DEM.</summary>
    public class WGATTests
    {
        /// <summary>
        /// A 21 x 21 DEM (cells of 10 m, lower left corner 1000,2000) with one valley along the
        /// middle column, falling to the south: z = 100 - 2 row + 3 |col - 10|.
        /// </summary>
        static string Valley(string cd)
        {
            string f = cd + "valley.asc";
            File.WriteAllText(f, "ncols 21\nnrows 21\nxllcorner 1000\nyllcorner 2000\ncellsize 10\nNODATA_value -9999\n" +
                string.Join("\n", Enumerable.Range(0, 21).Select(r => string.Join(" ", Enumerable.Range(0, 21).Select(c => 100 - 2 * r + 3 * Math.Abs(c - 10))))));
            return f;
        }

        static string[] Tools(string cd)
        {
            return File.ReadAllLines(cd + "Watersheds/temp/whitebox_tools.log").Select(l => l.Split(' ')[0].Substring(6)).ToArray();
        }

        static Action<Form> Params(params string[] nameValue)
        {
            return f =>
            {
                for (int i = 0; i < nameValue.Length; i += 2)
                    Dialogs.Find<Control>(f, nameValue[i]).Text = nameValue[i + 1];
                Dialogs.Click(f, "b_ok");
            };
        }

        static object[] XData(Entity e)
        {
            return e.GetXData("CD-C_STRAHLER").Items.Select(i => i.Value).ToArray();
        }

        /// <summary>
        /// cdstrahlerwgat: the tool chain runs in order on the DEM, the network is drawn by order on
        /// CD-STRAHLER-NET-n (colour n, xdata order and length) and the basins on CD-STRAHLER-BAS-n
        /// (xdata order and area); the plain network on CD-STREAMS-POLYLINE.
        /// </summary>
        [Fact]
        public void Cdstrahlerwgat_DrawsNetworkAndBasinsByOrder()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            using (Dialogs d = new Dialogs().On("Parametri WhiteboxTools", Params("tb_dem", Valley(cd), "tb_threshold", "3")))
            {
                Host.Commands.Submit("cdstrahlerwgat\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "BreachDepressions", "D8Pointer", "D8FlowAccumulation", "ExtractStreams", "RasterStreamsToVector",
                "StrahlerStreamOrder", "RasterStreamsToVector", "StrahlerOrderBasins", "RasterToVectorPolygons" }, Tools(cd));
            Assert.Contains("--threshold=3", File.ReadAllText(cd + "Watersheds/temp/whitebox_tools.log"));

            Assert.Equal(4, dwg.GetLayer("CD-STREAMS-POLYLINE").Color);
            Assert.Contains(dwg.Entities, e => e.Layer == "CD-STREAMS-POLYLINE");
            for (int order = 1; order <= 2; order++)
            {
                var net = dwg.Entities.Where(e => e.Layer == "CD-STRAHLER-NET-" + order).ToList();
                var bas = dwg.Entities.Where(e => e.Layer == "CD-STRAHLER-BAS-" + order).ToList();
                Assert.NotEmpty(net);
                Assert.NotEmpty(bas);
                Assert.Equal(order, dwg.GetLayer("CD-STRAHLER-NET-" + order).Color);
                Assert.Equal(order, dwg.GetLayer("CD-STRAHLER-BAS-" + order).Color);
                foreach (Entity e in net)
                    Assert.Equal(new object[] { order, Drawing.Length(e), 0.0 }, XData(e));
                foreach (Entity e in bas)
                    Assert.Equal(new object[] { order, 0.0, Drawing.Area(e) }, XData(e));
            }
            // the valley below its first junction is of order 2: one line down the middle column
            Assert.Contains(dwg.Entities, e => e.Layer == "CD-STRAHLER-NET-2" && e.Points.All(p => Math.Abs(p.X - 1105) < 1e-9));
            Assert.DoesNotContain(dwg.Layers, l => l.Name == "CD-STRAHLER-NET-0");
        }

        /// <summary>
        /// cdbacwgat, perimeter + analysis, one outlet from a CSV file near the valley: streams,
        /// sub-basins and the basin of the snapped outlet (all the cells that drain to it) are drawn.
        /// </summary>
        [Fact]
        public void Cdbacwgat_DrawsStreamsSubbasinsAndTheOutletBasin()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            File.WriteAllText(cd + "outlets.csv", "1105;2013\n");
            using (Dialogs d = new Dialogs()
                .On("Analisi Bacino - DEM", f => Dialogs.Click(f, "button2"))
                .On("Parametri WhiteboxTools", f =>
                {
                    Dialogs.Find<CheckBox>(f, "ck_subbasins").Checked = true;
                    Params("tb_dem", Valley(cd), "tb_threshold", "3", "tb_csv", cd + "outlets.csv", "tb_snap", "15")(f);
                }))
            {
                Host.Commands.Submit("cdbacwgat\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "BreachDepressions", "D8Pointer", "D8FlowAccumulation", "ExtractStreams", "RasterStreamsToVector",
                "Subbasins", "RasterToVectorPolygons", "JensonSnapPourPoints", "Watershed", "RasterToVectorPolygons" }, Tools(cd));
            Assert.Contains("--snap_dist=15", File.ReadAllText(cd + "Watersheds/temp/whitebox_tools.log"));

            Assert.Contains(dwg.Entities, e => e.Layer == "CD-STREAMS-POLYLINE");
            Assert.Equal(30, dwg.GetLayer("CD-SUBBASINS-POLYGON").Color);
            Assert.Contains(dwg.Entities, e => e.Layer == "CD-SUBBASINS-POLYGON");
            Entity basin = Assert.Single(dwg.Entities, e => e.Layer == "CD-WATERSHEDS-POLYGON");
            Assert.Equal(2, dwg.GetLayer("CD-WATERSHEDS-POLYGON").Color);
            // outlet snapped to the valley cell of row 19: the valley above it and, per side,
            // the 10 + c cells of each column c whose diagonal flow meets the valley above row 20
            Assert.Equal(310 * 100.0, Drawing.Area(basin), 6);
        }

        /// <summary>
        /// cdbacwgat, analysis only: just Slope runs (degrees, Horn's method), nothing is drawn.
        /// </summary>
        [Fact]
        public void Cdbacwgat_AnalysisOnly_WritesTheSlopeAndDrawsNothing()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            using (Dialogs d = new Dialogs()
                .On("Analisi Bacino - DEM", f =>
                {
                    Dialogs.Find<RadioButton>(f, "rb_no_perim").Checked = true;
                    Dialogs.Click(f, "button2");
                })
                .On("Parametri WhiteboxTools", Params("tb_dem", Valley(cd)))
                .On("WhiteboxTools", f => f.Close()))
            {
                Host.Commands.Submit("cdbacwgat\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "Slope" }, Tools(cd));
            Assert.Empty(dwg.Entities);
            // row 5, column 3 (hillside): dz/dx = 3/10, dz/dy = 2/10
            string[] row = File.ReadAllLines(cd + "Watersheds/temp/slope.asc")[6 + 5].Split(' ');
            Assert.Equal(System.Math.Atan(System.Math.Sqrt(0.09 + 0.04)) * 180 / System.Math.PI, double.Parse(row[3], CultureInfo.InvariantCulture), 9);
        }

        /// <summary>
        /// An engine failure (a DEM it cannot read) stops the chain at that tool with its message,
        /// and nothing is imported, not even the outputs left by an earlier run.
        /// </summary>
        [Fact]
        public void Cdstrahlerwgat_EngineError_StopsTheChainAndImportsNothing()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            using (Dialogs d = new Dialogs().On("Parametri WhiteboxTools", Params("tb_dem", Valley(cd), "tb_threshold", "3")))
                Host.Commands.Submit("cdstrahlerwgat\n");
            dwg = Suite.Start();
            File.WriteAllText(cd + "bad.tif", "not a raster");
            Environment.SetEnvironmentVariable("CD_PATH", cd);
            bool shown = false;
            using (Dialogs d = new Dialogs()
                .On("Parametri WhiteboxTools", Params("tb_dem", cd + "bad.tif"))
                .On("WhiteboxTools", f => { shown = true; f.Close(); }))
            {
                Host.Commands.Submit("cdstrahlerwgat\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.True(shown);
            Assert.Equal("BreachDepressions", Tools(cd).Last());
            Assert.Empty(dwg.Entities);
            Assert.Empty(Directory.GetFiles(cd + "Watersheds/temp", "*.shp"));
        }

        /// <summary>
        /// PointsToDem: picked points and a block (their Z on the plane z = 10 + x/2 + y/4) become a
        /// point shapefile, TIN gridding turns it into a DEM on that plane, the shapefile is removed.
        /// </summary>
        [Fact]
        public void PointsToDem_GridsThePickedPointsAndRemovesTheShapefile()
        {
            Drawing dwg = Suite.Start(@"<drawing>
  <block name='QUOTA' base='0,0'/>
  <entity type='POINT' handle='A1'><pt>0,0,10</pt></entity>
  <entity type='POINT' handle='A2'><pt>100,0,60</pt></entity>
  <entity type='POINT' handle='A3'><pt>0,100,35</pt></entity>
  <entity type='POINT' handle='A4'><pt>100,100,85</pt></entity>
  <entity type='INSERT' handle='A5' block='QUOTA'><pt>40,60,45</pt></entity>
  <entity type='LINE' handle='A6'><pt>0,0,0</pt><pt>50,50,0</pt></entity>
</drawing>");
            string cd = CDProjectManager.Utils().GetCDPath();
            string dem = cd + "dem.asc";
            using (Dialogs d = new Dialogs()
                .On("Parametri WhiteboxTools", Params("tb_resolution", "10", "tb_output", dem))
                .On("WhiteboxTools", f => f.Close()))
            {
                Host.Commands.Submit("PointsToDem\nA1 A2 A3 A4 A5 A6\n");
                Assert.Equal(0, d.Pending);
            }
            string log = File.ReadAllText(cd + "Watersheds/temp/whitebox_tools.log");
            Assert.Contains("--run=TINGridding", log);
            Assert.Contains("tingriddingpnts.shp --field=Z", log);
            Assert.Contains("--resolution=10", log);
            Assert.Empty(Directory.GetFiles(cd + "Watersheds/temp", "tingriddingpnts*"));

            string[] grid = File.ReadAllLines(dem);
            Assert.Equal("ncols 11", grid[0]);
            Assert.Equal("nrows 11", grid[1]);
            for (int r = 0; r < 11; r++)
            {
                double[] row = grid[6 + r].Split(' ').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
                for (int c = 0; c < 11; c++)
                    Assert.Equal(10 + c * 10 / 2.0 + (100 - r * 10) / 4.0, row[c], 6);
            }
        }
    }
}
