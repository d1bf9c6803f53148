/*
 * Runs the legacy hydrology forms through their commands. Dialogs handles each window by the text
 * given to On, in the order the test lists them, filling named controls and clicking buttons.
 * Shapefiles written with NetTopologySuite are placed where the import step reads them. The tool
 * path is set to /bin/true, which exits at once, so launching it returns. Each test checks the
 * generated script, the files left in the CD folder and in Watersheds, and the layers, blocks,
 * attributes and xdata drawn.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Quatania.ProjectManager;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 008: the legacy Whitebox GAT form (cdbacwgatOLD, cdstrahlerwgatOLD) and its settings.</summary>
    public class WGATFormTests
    {
        /// <summary>
        /// Writes one record per shape, with FID counting from 1 and the value in the named double
        /// field. Disposing the writer closes the files before the form reads them.
        /// </summary>
        static void Shp(string path, ShapeType type, string field, params (Geometry g, double v)[] shapes)
        {
            var options = new ShapefileWriterOptions(type);
            options.Fields.AddNumericInt32Field("FID");
            options.Fields.AddNumericDoubleField(field);
            using (ShapefileWriter w = Shapefile.OpenWrite(path, options))
                for (int i = 0; i < shapes.Length; i++)
                {
                    w.Geometry = shapes[i].g;
                    w.Fields["FID"].Value = i + 1;
                    w.Fields[field].Value = shapes[i].v;
                    w.Write();
                }
        }

        static object Field(Form f, string name)
        {
            // A wrong name makes GetField return null, and the GetValue call then fails.
            return f.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
        }

        static void ToolButton(Form f, string name)
        {
            Dialogs.Find<ToolStrip>(f, "toolStripMenu").Items[name].PerformClick();
        }

        /// <summary>
        /// cdstrahlerwgatOLD: the Strahler script with basins is generated for an ASCII grid model
        /// (copied to the work folder); the results are drawn by order; the settings empty the work
        /// folder and save the .jar path, which is then launched.
        /// </summary>
        [Fact]
        public void CdstrahlerwgatOLD_ScriptSettingsLaunchAndImport()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            File.WriteAllText(cd + "dtm.asc", "ncols 1\nnrows 1\nxllcorner 0\nyllcorner 0\ncellsize 1\n5\n");
            string script = null;
            using (Dialogs d = new Dialogs()
                .On("Ordinamento di Strahler: rete e sottobacini", f =>
                {
                    // The model list and type are held by the form's private WgatUti object, so
                    // they are set there as well as in the toolbar box.
                    var uti = (WGATUtility.WGATutility)Field(f, "WgatUti");
                    uti.ModelFiles.Add(cd + "dtm.asc");
                    uti.ModelType = WGATUtility.WGATutility.MODEL_TYPE.ASC;
                    ((ToolStripTextBox)Dialogs.Find<ToolStrip>(f, "toolStripMenu").Items["toolStripTextBoxModel"]).Text = cd + "dtm.asc";
                    Dialogs.Find<CheckBox>(f, "ck_strahler_bas").Checked = true;
                    Dialogs.Click(f, "button1");
                    // button1 generates the script, with basins because of the check box; the text
                    // is kept and checked after the command ends.
                    script = Dialogs.Find<RichTextBox>(f, "rtb_RIS").Text;
                })
                .On("CIVIL Design", f => f.Close())
                .On("Ordinamento di Strahler: rete e sottobacini", f =>
                {
                    // STRM_VAL values 1 and 2 pick the layers CD-STRAHLER-NET-1 and -2. The
                    // segments are 50 long (a 30-40-50 triangle) and 100 long.
                    Shp(cd + "Watersheds/strahler_streams.shp", ShapeType.PolyLine, "STRM_VAL",
                        (new LineString(new[] { new Coordinate(0, 0), new Coordinate(30, 40) }), 1),
                        (new LineString(new[] { new Coordinate(30, 40), new Coordinate(30, 140) }), 2));
                    Shp(cd + "Watersheds/strahler_basins.shp", ShapeType.Polygon, "VALUE",
                        (new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(0, 100), new Coordinate(100, 100), new Coordinate(100, 0), new Coordinate(0, 0) })), 1));
                    Dialogs.Click(f, "b_import");
                })
                .On("CIVIL Design", f => f.Close())
                .On("Ordinamento di Strahler: rete e sottobacini", f => ToolButton(f, "toolStripButtonSettings"))
                .On("Impostazioni", f =>
                {
                    // Deleting the temporary files empties Watersheds, which is why the shapefiles
                    // written above are gone at the end.
                    Dialogs.Click(f, "b_delete_tempfiles");
                    Dialogs.Find<Label>(f, "l_wgatpath").Text = "/bin/true";
                    Dialogs.Click(f, "button1");
                })
                .On("CIVIL Design", f => f.Close())
                .On("Ordinamento di Strahler: rete e sottobacini", f =>
                {
                    Dialogs.Click(f, "b_wgat");
                    f.Close();
                }))
            {
                Host.Commands.Submit("cdstrahlerwgatOLD\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Contains("<Wgat_path>/bin/true</Wgat_path>", File.ReadAllText(cd + "settings.xml"));
            Assert.Contains("inputFiles = wd + \"dtm.asc;\"", script);
            Assert.Empty(Directory.GetFiles(cd + "Watersheds"));
            // The plugin name is the first text between double quotes on each runPlugin line; the
            // seven plugins must run in this order.
            string[] plugins = script.Split('\n').Where(l => l.StartsWith("pluginHost.runPlugin")).Select(l => l.Split('"')[1]).ToArray();
            Assert.Equal(new[] { "ImportArcAsciiGrid", "FastBreachDepressions", "ExtractStreams", "StreamOrder", "StrahlerOrderBasins",
                "RasterStreamsToVector", "RasterToVectorPolygons" }, plugins);
            Assert.Contains("channelThreshold = \"1000\"", script);

            Entity s1 = Assert.Single(dwg.Entities, e => e.Layer == "CD-STRAHLER-NET-1");
            Entity s2 = Assert.Single(dwg.Entities, e => e.Layer == "CD-STRAHLER-NET-2");
            Entity b1 = Assert.Single(dwg.Entities, e => e.Layer == "CD-STRAHLER-BAS-1");
            // The values match the order, the length and the area: the streams have lengths 50 and
            // 100 and no area; the basin is a 100 by 100 square of area 10000 with no length.
            Assert.Equal(new object[] { 1, 50.0, 0.0 }, s1.GetXData("CD-C_STRAHLER").Items.Select(i => i.Value));
            Assert.Equal(new object[] { 2, 100.0, 0.0 }, s2.GetXData("CD-C_STRAHLER").Items.Select(i => i.Value));
            Assert.Equal(new object[] { 1, 0.0, 10000.0 }, b1.GetXData("CD-C_STRAHLER").Items.Select(i => i.Value));
        }

        /// <summary>
        /// cdbacwgatOLD with a truncated settings.xml: the reading error is shown, and the path
        /// chosen in the settings is saved over the file.
        /// </summary>
        [Fact]
        public void CdbacwgatOLD_TruncatedSettings_PathSavedAgain()
        {
            Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            // The XML breaks off inside Wgat_path, so reading it fails.
            string truncated = "<?xml version=\"1.0\"?>\n<Settings><Wgat_path>/x";
            File.WriteAllText(cd + "settings.xml", truncated);
            string error = null;
            try
            {
                // XmlSerializer wraps malformed XML in an InvalidOperationException. Reading the
                // same text here gives the exact message the form shows, and that message keys the
                // first handler.
                new System.Xml.Serialization.XmlSerializer(typeof(WGATUtility.Settings)).Deserialize(new StringReader(truncated));
            }
            catch (System.InvalidOperationException ex)
            {
                error = ex.Message;
            }
            using (Dialogs d = new Dialogs()
                .On(error, f => f.Close())
                .On("Rete idrografica e delimitazione bacini idrografici", f =>
                {
                    ToolButton(f, "toolStripButtonSettings");
                    f.Close();
                })
                .On("Impostazioni", f =>
                {
                    Dialogs.Find<Label>(f, "l_wgatpath").Text = "/bin/true";
                    Dialogs.Click(f, "button1");
                }))
            {
                Host.Commands.Submit("cdbacwgatOLD\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Contains("<Wgat_path>/bin/true</Wgat_path>", File.ReadAllText(cd + "settings.xml"));
        }

        /// <summary>
        /// cdbacwgatOLD, basins: sections inserted as bloccoSezione blocks (loaded from the CD
        /// folder, numbered 1..n); "Elimina lista" drops them all; a section block selected in the
        /// drawing is the one outlet written, with the snap radius of the form in the script.
        /// </summary>
        [Fact]
        public void CdbacwgatOLD_OutletsInsertedClearedAndSelected()
        {
            Drawing dwg = Suite.Start("<drawing><entity type='INSERT' handle='S1' block='bloccoSezione'><pt>1300,2300</pt><att tag='ID'>7</att></entity></drawing>");
            string cd = CDProjectManager.Utils().GetCDPath();
            // The block file is copied from the test output's CD folder into the CD path, where
            // b_inserisci loads it.
            File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "CD", "bloccoSezione.dwg"), cd + "bloccoSezione.dwg");
            Directory.CreateDirectory(cd + "Watersheds");
            foreach (string f in new[] { "dem_breach.dep", "streams.dep", "dem_breach_flow_pntr.dep" })
                File.WriteAllText(cd + "Watersheds/" + f, "");
            string script = null;
            // Starts true, so the assertion fails if the check after clearing never ran.
            bool csvAfterClear = true;
            using (Dialogs d = new Dialogs()
                .On("Rete idrografica e delimitazione bacini idrografici", f =>
                {
                    Dialogs.Find<TabControl>(f, "tabControlWGAT").SelectedIndex = 1;
                    Dialogs.Click(f, "b_inserisci");
                    // Clearing the list leaves the inserted blocks in the drawing, but b_copy2
                    // then writes no outlets.csv.
                    Dialogs.Find<ListView>(f, "lw_outlet").ContextMenuStrip.Items["eliminaListaToolStripMenuItem"].PerformClick();
                    Dialogs.Click(f, "b_copy2");
                    csvAfterClear = File.Exists(cd + "Watersheds/outlets.csv");
                    // b_seleziona picks S1, whose insertion point becomes the single outlet,
                    // written as x;y.
                    Dialogs.Click(f, "b_seleziona");
                    Dialogs.Find<TextBox>(f, "tb_raggio").Text = "250";
                    Dialogs.Click(f, "b_copy2");
                    script = Dialogs.Find<RichTextBox>(f, "rtb_DBI").Text;
                    f.Close();
                })
                .On("CIVIL Design", f => f.Close())
                .On("CIVIL Design", f => f.Close()))
            {
                // The lines after the command answer its prompts in order: two insertion points,
                // an empty line that ends the insertion, then the handle to select.
                Host.Commands.Submit("cdbacwgatOLD\n1100,2100\n1200,2200\n\nS1\n");
                Assert.Equal(0, d.Pending);
            }
            // S1 is excluded, so only the form's two inserts are checked; they are numbered 1 and
            // 2, whatever S1's ID of 7.
            List<Entity> blocks = dwg.Entities.Where(e => e.BlockName == "bloccoSezione" && e.Handle != "S1").ToList();
            Assert.Equal(new[] { "1100,2100,0", "1200,2200,0" }, blocks.Select(b => b.Points[0].ToString()));
            Assert.Equal(new[] { "1", "2" }, blocks.Select(b => b.GetAttribute("ID").Value));
            Assert.False(csvAfterClear);
            Assert.Equal(new[] { "1300;2300" }, File.ReadAllLines(cd + "Watersheds/outlets.csv"));
            Assert.Contains("snapDist = \"250.0\"", script);
            Assert.Contains("pluginHost.runPlugin(\"Watershed\", args, False)", script);
        }

        /// <summary>
        /// cdbacwgatOLD, subbasins only (no outlets) after an older run with outlets: the script
        /// makes no basins, so the import draws the subbasins and not the basins left by that run.
        /// </summary>
        [Fact]
        public void CdbacwgatOLD_SubbasinsOnly_DrawsNoBasinsOfAnOlderRun()
        {
            Drawing dwg = Suite.Start();
            string cd = CDProjectManager.Utils().GetCDPath();
            Directory.CreateDirectory(cd + "Watersheds");
            foreach (string f in new[] { "dem_breach.dep", "streams.dep", "dem_breach_flow_pntr.dep" })
                File.WriteAllText(cd + "Watersheds/" + f, "");
            Polygon square = new Polygon(new LinearRing(new[] { new Coordinate(0, 0), new Coordinate(0, 100), new Coordinate(100, 100), new Coordinate(100, 0), new Coordinate(0, 0) }));
            // basins.shp is left as an earlier run with outlets would leave it.
            Shp(cd + "Watersheds/basins.shp", ShapeType.Polygon, "VALUE", (square, 1));
            bool imported = false;
            using (Dialogs d = new Dialogs()
                .On("Rete idrografica e delimitazione bacini idrografici", f =>
                {
                    Dialogs.Find<TabControl>(f, "tabControlWGAT").SelectedIndex = 1;
                    Dialogs.Find<CheckBox>(f, "ck_subbasins").Checked = true;
                    Dialogs.Click(f, "b_copy2");
                    // subbasins.shp is written after the script is generated and before b_import2
                    // reads it.
                    Shp(cd + "Watersheds/subbasins.shp", ShapeType.Polygon, "VALUE", (square, 1));
                    Dialogs.Click(f, "b_import2");
                    // the dialog closes only after a successful import
                    imported = !f.Visible;
                    if (!imported)
                        f.Close();
                })
                .On("CIVIL Design", f => f.Close())
                .On("CIVIL Design", f => f.Close()))
            {
                Host.Commands.Submit("cdbacwgatOLD\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.True(imported);
            Assert.Single(dwg.Entities, e => e.Layer == "CD-SUBBASINS-POLYGON");
            // basins.shp is on disk, yet it is not drawn, because a script without outlets makes
            // no basins.
            Assert.DoesNotContain(dwg.Entities, e => e.Layer == "CD-WATERSHEDS-POLYGON");
        }
    }
}
