/*
 * Drives the point-cloud slab selection, triangulation, contour, colour-band and CAD conversion
 * commands through their forms, and checks the results against brute-force counts on a known
 * plane. Each test starts a drawing and imports and picks a grid with DrawnGrid. It then opens a
 * command's form and queues the replies: command-line answers through Answers, and dialog handlers
 * through Dialogs.On, registered in the order the dialogs are expected to appear. Results are read
 * back from the model in CModelStore and from the drawing's entities. Host.Commands.WaitInput is
 * shared static state, so every test that sets it clears it again in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using PointCloudForm;
using PointCloudModel;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 006: slab selection (cd_pcls), triangulation and contours (cd_pclt), drawing / BPC conversions (cd_dtmpcl).</summary>
    public class PointCloudSurfaceTests
    {
        /// <summary>The 10 x 10 grid of 1 m, z = 0.1 x + 0.2 y, imported and drawn, its entity picked first.</summary>
        static Entity DrawnGrid(Drawing dwg, string dir, int n = 10)
        {
            // Destroys every model already in memory first, so the newly imported "grid" is the
            // only model with that name.
            PointCloudLoader.CLoader loader = new PointCloudLoader.CLoader();
            foreach (CManagedModel m in loader.GetModelsInMemoryMgd() ?? new System.Collections.ArrayList())
                loader.DestroyModelByNameMgd(m.Name);
            // Points are written with y in the outer loop and x in the inner one, so point i has x
            // = i % n and y = i / n. For example, point 23 is (3, 2) with z = 0.3 + 0.4 = 0.7.
            // With n = 10, z runs from 0 at (0,0) to 2.7 at (9,9). Invariant culture keeps the
            // decimal point whatever the current culture is.
            File.WriteAllLines(Path.Combine(dir, "grid.xyz"), from y in Enumerable.Range(0, n) from x in Enumerable.Range(0, n)
                                                               select string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, 0.1 * x + 0.2 * y));
            new PointCloudLoaderThread.CLoaderThread().InsertModelFromASCIIMgd(dir, "grid.xyz", true);
            loader.CreateCustomEntityMgd("grid");
            // Single fails the test unless exactly one point-cloud entity was drawn.
            Entity cloud = dwg.Entities.Single(e => e.Type == "CDPOINTCLOUD");
            dwg.PickFirst.Add(cloud);
            return cloud;
        }

        /// <summary>
        /// Submits the command and returns the only open form with the given title. Single throws
        /// if that form did not open or opened twice.
        /// </summary>
        static Form Open(string command, string title)
        {
            Host.Commands.Submit(command + "\n");
            return Application.OpenForms.Cast<Form>().Single(f => f.Text == title);
        }

        /// <summary>Prompts are answered with these lines, in order.</summary>
        static void Answers(params string[] lines)
        {
            // Once the queue is empty, the prompt gets null instead of an answer, so extra prompts
            // do not reuse old replies.
            Queue<string> q = new Queue<string>(lines);
            Host.Commands.WaitInput = () => q.Count > 0 ? q.Dequeue() : null;
        }

        static void WaitFor(Func<bool> done)
        {
            // Pumps the message loop every 20 ms until the condition holds or 30 s pass. A timeout
            // does not fail the test here; the assertions that follow do.
            DateTime end = DateTime.Now.AddSeconds(30);
            while (!done() && DateTime.Now < end)
            {
                // DoEvents lets queued dialogs show and background-thread forms close while the
                // test thread waits.
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
        }

        /// <summary>
        /// cd_pcls: box 1 on the plane z = 1 (3 points) moved up 1 m with the track bar and made
        /// the new origin, box 2 a vertical plane y = 4.5 (2 points) 3 m thick: the entity counts
        /// the points inside as soon as each box is defined, the saved selection holds the points
        /// inside both, as a brute-force count finds them, and the open cd_pcle form lists it.
        /// </summary>
        [Fact]
        public void CdPcls_SavesThePointsInsideTheBoxes_AndTheSetterListsThem()
        {
            Drawing dwg = Suite.Start();
            Entity cloud = DrawnGrid(dwg, Suite.NewCdPath());
            Form setter = Open("cd_pcle", "Gestione Entita");
            Form f = Open("cd_pcls", "Selezione Punti");
            CCloudModel m = CModelStore.Find("grid");
            try
            {
                Assert.Equal("grid", Dialogs.Find<TextBox>(f, "textBox_EntityName").Text);
                Dialogs.Find<CheckBox>(f, "checkBox_OnOff").Checked = true;
                Answers("0,0,1", "1,0,1", "0,1,1");
                Dialogs.Click(f, "button_3Point");
                // Entry 93 of the entity's data is compared with a brute-force count of the points
                // whose z is within 0.5 m of the plane z = 1, i.e. half of the 1 m start
                // thickness.
                Assert.Equal(Enumerable.Range(0, 100).Count(i => Math.Abs(m.Xyz[3 * i + 2] - 1) <= 0.5), cloud.Data[93]);
                TrackBar bar = Dialogs.Find<TrackBar>(f, "trackBar_Box1");
                bar.Value = 510;
                // Setting Value alone does not raise Scroll, so OnScroll is invoked through
                // reflection to run the form's scroll handler. The test expects 510 against the
                // origin 500 to move the box up 1 m, hence the count at z = 2 below.
                typeof(TrackBar).GetMethod("OnScroll", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { EventArgs.Empty });
                int inBox1 = Enumerable.Range(0, 100).Count(i => Math.Abs(m.Xyz[3 * i + 2] - 2) <= 0.5);
                Assert.Equal(inBox1, cloud.Data[93]);
                Dialogs.Click(f, "button_FilterOrigin");
                // Making the moved box the new origin puts the track bar back at its middle value
                // 500.
                Assert.Equal(500, bar.Value);

                // The second tab defines the vertical box from two picked points and the typed
                // thickness.
                Dialogs.Find<TabControl>(f, "tabControl_Selection").SelectedIndex = 1;
                Dialogs.Find<TextBox>(f, "textBox_Thickness").Text = "3";
                Answers("0,4.5", "1,4.5");
                Dialogs.Click(f, "button_2Point");
                Dialogs.Click(f, "button_SaveSelection");
            }
            finally
            {
                Host.Commands.WaitInput = null;
            }
            // Points inside both boxes: |z - 2| <= 0.5 and |y - 4.5| <= 1.5, i.e. rows y = 3 to 6.
            // With z = 0.1 x + 0.2 y, row 3 keeps x = 9, row 4 keeps x = 7..9, row 5 keeps x =
            // 5..9 and row 6 keeps x = 3..9. That gives 1 + 3 + 5 + 7 = 16 points.
            int[] expected = Enumerable.Range(0, 100).Where(i => Math.Abs(m.Xyz[3 * i + 2] - 2) <= 0.5 && Math.Abs(m.Xyz[3 * i + 1] - 4.5) <= 1.5).ToArray();
            Assert.Equal(16, expected.Length);
            Assert.Equal(16, cloud.Data[93]);
            // The saved selection is named after the model with the suffix _SEL1, and its indices
            // are expected in ascending order, as Where yields them.
            Assert.Equal(expected, m.FindSelection("grid_SEL1").Indices);
            // The cd_pcle form, opened before cd_pcls, must list the new selection while it is
            // still open.
            Assert.Contains("grid_SEL1", Dialogs.Find<ListView>(setter, "listView_Selection").Items.Cast<ListViewItem>().Select(i => i.Text));
            Dialogs.Click(f, "button_OK");
            setter.Close();
            // After OK and closing the setter, the test expects the selection form to be reported
            // as not created, and the entity's count back to all 100 points.
            Assert.Equal(0, CSelectorForm.GetIfCreated());
            Assert.Equal(100, cloud.Data[93]);
        }

        /// <summary>
        /// cd_pcls in Italian (decimal comma, dot for thousands): the thickness shown at start is
        /// 1 m, and box 1 on the plane z = 1 keeps the points within 0.5 m of it.
        /// </summary>
        [Fact]
        public void CdPcls_StartThicknessIsOneMetre_InItalian()
        {
            Drawing dwg = Suite.Start();
            Entity cloud = DrawnGrid(dwg, Suite.NewCdPath());
            CCloudModel m = CModelStore.Find("grid");
            try
            {
                // Runs the form under an Italian culture, where the start thickness reads "1,0"
                // with a decimal comma.
                Suite.InItalian(() =>
                {
                    Form f = Open("cd_pcls", "Selezione Punti");
                    Assert.Equal("1,0", Dialogs.Find<TextBox>(f, "textBox_Thickness").Text);
                    Dialogs.Find<CheckBox>(f, "checkBox_OnOff").Checked = true;
                    // The picked points are answered with commas between coordinates; the slab
                    // must still keep the points within 0.5 m of z = 1.
                    Answers("0,0,1", "1,0,1", "0,1,1");
                    Dialogs.Click(f, "button_3Point");
                    Assert.Equal(Enumerable.Range(0, 100).Count(i => Math.Abs(m.Xyz[3 * i + 2] - 1) <= 0.5), cloud.Data[93]);
                    Dialogs.Click(f, "button_OK");
                });
            }
            finally
            {
                Host.Commands.WaitInput = null;
            }
        }

        /// <summary>cd_pclt on the picked cloud, with its full-model selection checked.</summary>
        static Form Triangulator()
        {
            Form f = Open("cd_pclt", "Superfici Nuvole Punti");
            ListView list = Dialogs.Find<ListView>(f, "listView_Selection");
            // Right after import, the form lists only the full-model selection, named after the
            // model with the suffix _TUTTI.
            Assert.Equal(new[] { "grid_TUTTI" }, list.Items.Cast<ListViewItem>().Select(i => i.Text));
            list.Items[0].Checked = true;
            return f;
        }

        /// <summary>
        /// cd_pclt makes the full-model selection; Triangola runs in the background and gives the
        /// 2 x 9 x 9 = 162 counter-clockwise triangles covering the 81 m² of the grid.
        /// </summary>
        [Fact]
        public void CdPclt_TriangulatesTheFullModelSelection_InTheBackground()
        {
            Drawing dwg = Suite.Start();
            DrawnGrid(dwg, Suite.NewCdPath());
            Form f = Triangulator();
            // The background run ends with a message box titled Triangolazioni, answered OK by the
            // handler.
            using (Dialogs d = new Dialogs().On("Triangolazioni", PointCloudTests.Answer("OK")))
            {
                Dialogs.Click(f, "button_Triangulate");
                // Waits until that message has been answered and the background form reference has
                // been cleared.
                WaitFor(() => d.Pending == 0 && CRunningFormReference.triangulatorThreadForm == null);
            }
            f.Close();
            CCloudModel m = CModelStore.Find("grid");
            int[] t = m.FindSelection("grid_TUTTI").Triangles;
            // Nine by nine cells of 1 m give 81 cells; two triangles per cell give 162 triangles,
            // each stored as 3 point indices.
            Assert.Equal(162 * 3, t.Length);
            // For each triangle, the 2D cross product of its edges from the first vertex is twice
            // its signed area. A counter-clockwise half-square gives +1, so all 162 values equal
            // to 1 mean counter-clockwise triangles covering 162 x 0.5 = 81 m².
            double[] area = Enumerable.Range(0, 162).Select(k =>
                (m.Xyz[3 * t[3 * k + 1]] - m.Xyz[3 * t[3 * k]]) * (m.Xyz[3 * t[3 * k + 2] + 1] - m.Xyz[3 * t[3 * k] + 1])
                - (m.Xyz[3 * t[3 * k + 2]] - m.Xyz[3 * t[3 * k]]) * (m.Xyz[3 * t[3 * k + 1] + 1] - m.Xyz[3 * t[3 * k] + 1])).ToArray();
            Assert.All(area, a => Assert.Equal(1, a, 9));
            // Closing the cd_pclt form must also clear its static reference.
            Assert.Null(CRunningFormReference.triangulatorForm);
        }

        /// <summary>Annulla during the background triangulation: the selection is left as it was, without triangles.</summary>
        [Fact]
        public void CdPclt_Annulla_DropsThePartialTriangulation()
        {
            Drawing dwg = Suite.Start();
            // A 150 x 150 grid has 22,500 points, which gives the background triangulation enough
            // time to still be running when Stop is clicked.
            DrawnGrid(dwg, Suite.NewCdPath(), 150);
            Form f = Open("cd_pclt", "Superfici Nuvole Punti");
            Dialogs.Find<ListView>(f, "listView_Selection").Items[0].Checked = true;
            Dialogs.Click(f, "button_Triangulate");
            Dialogs.Click(CRunningFormReference.triangulatorThreadForm, "button_StopThread");
            WaitFor(() => CRunningFormReference.triangulatorThreadForm == null);
            f.Close();
            Assert.Null(CRunningFormReference.triangulatorThreadForm);
            // The stopped run must leave no triangles on the selection.
            Assert.Null(CModelStore.Find("grid").FindSelection("grid_TUTTI").Triangles);
        }

        /// <summary>
        /// Curve di livello at 0.5 m on the triangulated plane: one straight polyline per level
        /// 0.5 ... 2.5 (level 0 only touches a corner) at its elevation, along 0.1 x + 0.2 y =
        /// level from edge to edge; main curves B every 3 levels (1.5 m, as their form shows), else
        /// A every 2 levels, on the layers "B" and "A". The settings saved before by cd_pcl keep
        /// their values (Mono wrote the untouched ones empty).
        /// </summary>
        [Fact]
        public void CdPclt_ContoursAtHalfMetre_AreStraightLinesAtTheirLevels_OnTheirLayers()
        {
            Drawing dwg = Suite.Start();
            DrawnGrid(dwg, Suite.NewCdPath());
            // Running cd_pcl and confirming its form saves its settings first; the contour run
            // must keep them as they are.
            using (Dialogs d = new Dialogs().On("Carica Nuvole Punti", l => Dialogs.Click(l, "button_Ok")))
                Host.Commands.Submit("cd_pcl\n");
            Form f = Triangulator();
            // Triangulates synchronously through the thread class, so the contour step has
            // triangles without waiting for a background run.
            new PointCloudTriangulatorThread.CTriangulatorThread().TriangulateSelectionMgd("grid", new System.Collections.ArrayList { "grid_TUTTI" });
            using (Dialogs d = new Dialogs())
            {
                d.On("Analisi altimetrica", iso =>
                {
                    // The equidistance is written in the current culture, so its decimal separator
                    // matches the one the form parses.
                    Dialogs.Find<TextBox>(iso, "textBox_equidist").Text = (0.5).ToString(CultureInfo.CurrentCulture);
                    Dialogs.Find<CheckBox>(iso, "checkBox_prin_curv").Checked = true;
                    Dialogs.Click(iso, "button_prin_curv");
                    Dialogs.Click(iso, "button_ok");
                }).On("Impostazione curve principali", c =>
                {
                    Dialogs.Find<CheckBox>(c, "checkBox_curveA").Checked = true;
                    Dialogs.Find<TextBox>(c, "textBox_passoA").Text = "2";
                    Dialogs.Find<CheckBox>(c, "checkBox_curveB").Checked = true;
                    Dialogs.Find<TextBox>(c, "textBox_passoB").Text = "3";
                    Dialogs.Click(c, "button_ok");
                }).On("Analisi altimetrica", PointCloudTests.Answer("OK"));
                Dialogs.Click(f, "button_levelCurves");
                WaitFor(() => d.Pending == 0);
            }
            f.Close();
            // Contours are sorted by the elevation of their first point, since every point of a
            // contour shares that elevation.
            List<Entity> lines = dwg.Entities.Where(e => e.Type == "POLYLINE").OrderBy(e => e.Points[0].Z).ToList();
            // Levels are multiples of 0.5 between z = 0 and z = 2.7: 0.5, 1, 1.5, 2 and 2.5. Level
            // 0 meets the surface only at corner (0,0) and gives no line.
            Assert.Equal(new[] { 0.5, 1, 1.5, 2, 2.5 }, lines.Select(e => e.Points[0].Z));
            // Taking the levels as steps k = 1..5 of 0.5 m: step B = 3 marks k = 3 (1.5 m), step A
            // = 2 marks k = 2 and 4 (1 m and 2 m), and k = 1 and 5 stay on the plain layer.
            Assert.Equal(new[] { "CURVE_LIVELLO", "CURVE_LIVELLOA", "CURVE_LIVELLOB", "CURVE_LIVELLOA", "CURVE_LIVELLO" }, lines.Select(e => e.Layer));
            foreach (Entity e in lines)
            {
                Assert.Equal(2, e.Points.Count);
                foreach (Pnt p in e.Points)
                {
                    Assert.Equal(e.Points[0].Z, p.Z);
                    Assert.Equal(p.Z, 0.1 * p.X + 0.2 * p.Y, 9);
                    // On a plane each contour is one straight segment, so both of its ends must
                    // lie on x = 0, x = 9, y = 0 or y = 9.
                    Assert.True(new[] { p.X, 9 - p.X, p.Y, 9 - p.Y }.Min() < 1e-9, "end on the grid's edge");
                }
            }
            // The test expects colours 3, 2 and 1 on the plain, A and B layers.
            Assert.Equal(new[] { 3, 2, 1 }, new[] { "CURVE_LIVELLO", "CURVE_LIVELLOA", "CURVE_LIVELLOB" }.Select(n => dwg.GetLayer(n).Color));
        }

        /// <summary>
        /// The main curves form with curve A on and its step left empty: OK stores nothing and
        /// leaves the form open, so the step can be typed; the other step box left empty with
        /// curve A off is not read.
        /// </summary>
        [Fact]
        public void CdPclt_MainCurvesForm_EmptyStep_StaysOpenAndStoresNothing()
        {
            Drawing dwg = Suite.Start();
            DrawnGrid(dwg, Suite.NewCdPath());
            Form f = Triangulator();
            new PointCloudTriangulatorThread.CTriangulatorThread().TriangulateSelectionMgd("grid", new System.Collections.ArrayList { "grid_TUTTI" });
            Form first = null;
            bool open = false;
            string passoB = null;
            List<string> shown = new List<string>();
            using (Dialogs d = new Dialogs())
            {
                d.On("Analisi altimetrica", iso =>
                {
                    Dialogs.Find<CheckBox>(iso, "checkBox_prin_curv").Checked = true;
                    // Opens the main curves form three times; the first opening takes two handlers
                    // because OK with an empty step leaves it open.
                    for (int k = 0; k < 3; k++)
                        Dialogs.Click(iso, "button_prin_curv");
                    Dialogs.Click(iso, "button_cancel");
                }).On("Impostazione curve principali", c =>
                {
                    Dialogs.Find<CheckBox>(c, "checkBox_curveA").Checked = true;
                    Dialogs.Find<CheckBox>(c, "checkBox_curveB").Checked = false;
                    Dialogs.Find<TextBox>(c, "textBox_passoA").Text = "";
                    // OK with curve A on and its step empty must not close the form. The next
                    // handler then gets the same form and records whether it is the same one.
                    Dialogs.Click(c, "button_ok");
                    first = c;
                }).On("Impostazione curve principali", c =>
                {
                    open = c == first;
                    Dialogs.Find<TextBox>(c, "textBox_passoA").Text = "4";
                    Dialogs.Click(c, "button_ok");
                }).On("Impostazione curve principali", c =>
                {
                    // On the second opening, the form must show the values stored by the previous
                    // OK: A on with step 4.
                    shown.Add(Dialogs.Find<CheckBox>(c, "checkBox_curveA").Checked + " " + Dialogs.Find<TextBox>(c, "textBox_passoA").Text);
                    passoB = Dialogs.Find<TextBox>(c, "textBox_passoB").Text;
                    Dialogs.Find<CheckBox>(c, "checkBox_curveA").Checked = false;
                    // With curve A off, the empty B box must not be read.
                    Dialogs.Find<TextBox>(c, "textBox_passoB").Text = "";
                    Dialogs.Click(c, "button_ok");
                }).On("Impostazione curve principali", c =>
                {
                    // On the third opening, A is off and the B box still holds the text seen
                    // before, so "False " + passoB shows that the empty value was not stored.
                    shown.Add(Dialogs.Find<CheckBox>(c, "checkBox_curveA").Checked + " " + Dialogs.Find<TextBox>(c, "textBox_passoB").Text);
                    Dialogs.Click(c, "button_cancel");
                });
                Dialogs.Click(f, "button_levelCurves");
                // Every handler must have run synchronously by the time the click returns.
                Assert.Equal(0, d.Pending);
            }
            f.Close();
            Assert.True(open);
            Assert.Equal(new[] { "True 4", "False " + passoB }, shown);
        }

        /// <summary>
        /// Colour bands: the colour form proposes 6 bands of 0.5 m from the minimum, a band added
        /// in its grid is kept and saved beside the assembly; OK then colours the points by band
        /// and draws the legend (a filled box and its range per band) at the typed point.
        /// </summary>
        [Fact]
        public void CdPclt_ColourBands_AddedRowIsSaved_PointsColouredAndLegendDrawn()
        {
            Drawing dwg = Suite.Start();
            DrawnGrid(dwg, Suite.NewCdPath());
            // The colour bands are saved in a file beside the assembly. It is deleted first so
            // that a file from an earlier run cannot pass the count check.
            string saved = Path.Combine(Path.GetDirectoryName(typeof(CSelectorForm).Assembly.Location), "grid_TUTTI_isocolor.txt");
            File.Delete(saved);
            Form f = Triangulator();
            new PointCloudTriangulatorThread.CTriangulatorThread().TriangulateSelectionMgd("grid", new System.Collections.ArrayList { "grid_TUTTI" });
            // Answers the legend's insertion point.
            Answers("20,9");
            Exception added = null;
            try
            {
                using (Dialogs d = new Dialogs())
                {
                    d.On("Analisi altimetrica", iso =>
                    {
                        Dialogs.Find<TextBox>(iso, "textBox_equidist").Text = (0.5).ToString(CultureInfo.CurrentCulture);
                        Dialogs.Find<CheckBox>(iso, "checkBox_curve").Checked = false;
                        Dialogs.Find<CheckBox>(iso, "checkBox_rangecolor").Checked = true;
                        Dialogs.Click(iso, "button_color");
                        Dialogs.Click(iso, "button_ok");
                    }).On("Imposta i colori", c =>
                    {
                        DataGridView grid = Dialogs.Find<DataGridView>(c, "dataGridView1");
                        // From the minimum z = 0, six bands of 0.5 m cover the range up to 3.0,
                        // which includes the maximum 2.7; the seventh row is the grid's row for
                        // new entries.
                        Assert.Equal(6 + 1, grid.Rows.Count);
                        try
                        {
                            // Any exception from adding the row is kept and asserted after the
                            // dialogs close, so the failure is reported by the test and not lost
                            // inside the handler.
                            grid.Rows.Add(3.0, 3.5);
                        }
                        catch (ArgumentOutOfRangeException ex)
                        {
                            added = ex;
                        }
                        Dialogs.Click(c, "button_ok");
                    }).On("Analisi altimetrica", PointCloudTests.Answer("OK"));
                    Dialogs.Click(f, "button_levelCurves");
                    WaitFor(() => d.Pending == 0);
                }
            }
            finally
            {
                Host.Commands.WaitInput = null;
                f.Close();
            }
            Assert.Null(added);
            // The six proposed bands plus the added 3.0 to 3.5 band give seven saved colours.
            Assert.Equal(7, new Serializer().DeSerializeObject(saved).Colors.Count);
            File.Delete(saved);
            CCloudModel m = CModelStore.Find("grid");
            System.Drawing.Color violet = System.Drawing.Color.Violet;
            // Point 0 is at (0,0) with z = 0, in the first band, and must take that band's colour,
            // violet.
            Assert.Equal(new[] { violet.R, violet.G, violet.B }, m.Rgb.Take(3));
            // Contour drawing was turned off, so only the legend is drawn.
            Assert.Empty(dwg.Entities.Where(e => e.Type == "POLYLINE"));
            List<Entity> boxes = dwg.Entities.Where(e => e.Type == "HATCH").ToList();
            Assert.Equal(7, boxes.Count);
            // One filled box per band; the first one starts at the answered point (20, 9) with z
            // 0.
            Assert.Equal(new Pnt(20, 9, 0), boxes[0].Points[0]);
            // ToArgb includes alpha in the top byte, so the mask keeps only the RGB part to
            // compare with the box's colour entry.
            Assert.Equal(violet.ToArgb() & 0xFFFFFF, boxes[0].Data[420]);
            // The last legend text is the range of the added band.
            Assert.Equal("3 - 3.5", dwg.Entities.Last(e => e.Type == "TEXT").Data[1]);
        }

        /// <summary>
        /// The contour form refuses a minimum above the maximum, an equidistance of 0, a minimum
        /// that is not a number, and an empty equidistance with band colouring on: it stays open
        /// and draws nothing. With the equidistance empty, Colori and Imposta still open their forms.
        /// </summary>
        [Fact]
        public void CdPclt_ContourForm_RefusesWrongElevationsAndEquidistance()
        {
            Drawing dwg = Suite.Start();
            DrawnGrid(dwg, Suite.NewCdPath());
            Form f = Triangulator();
            new PointCloudTriangulatorThread.CTriangulatorThread().TriangulateSelectionMgd("grid", new System.Collections.ArrayList { "grid_TUTTI" });
            List<string> said = new List<string>();
            using (Dialogs d = new Dialogs())
            {
                // Each refusal is followed by a message box with an empty title; its text is
                // collected in said, and the contour form then shows again for the next handler.
                d.On("Analisi altimetrica", iso =>
                {
                    // A minimum of 3 is above the grid's highest point, 2.7.
                    Dialogs.Find<TextBox>(iso, "textBox_minelev").Text = "3";
                    Dialogs.Click(iso, "button_ok");
                }).On("", PointCloudTests.Answer("OK", said)).On("Analisi altimetrica", iso =>
                {
                    Dialogs.Find<TextBox>(iso, "textBox_minelev").Text = "0";
                    Dialogs.Find<TextBox>(iso, "textBox_equidist").Text = "0";
                    Dialogs.Click(iso, "button_ok");
                }).On("", PointCloudTests.Answer("OK", said)).On("Analisi altimetrica", iso =>
                {
                    // A minimum that is not a number gets the same message as a wrong pair of
                    // elevations.
                    Dialogs.Find<TextBox>(iso, "textBox_minelev").Text = "x";
                    Dialogs.Find<TextBox>(iso, "textBox_equidist").Text = "1";
                    Dialogs.Click(iso, "button_ok");
                }).On("", PointCloudTests.Answer("OK", said)).On("Analisi altimetrica", iso =>
                {
                    Dialogs.Find<TextBox>(iso, "textBox_minelev").Text = "0";
                    // With the equidistance empty, the Colori and Imposta buttons must still open
                    // their forms, both cancelled here, before OK is refused.
                    Dialogs.Find<TextBox>(iso, "textBox_equidist").Text = "";
                    Dialogs.Find<CheckBox>(iso, "checkBox_rangecolor").Checked = true;
                    Dialogs.Find<CheckBox>(iso, "checkBox_prin_curv").Checked = true;
                    Dialogs.Click(iso, "button_color");
                    Dialogs.Click(iso, "button_prin_curv");
                    Dialogs.Click(iso, "button_ok");
                }).On("Imposta i colori", c => Dialogs.Click(c, "button_cancel"))
                .On("Impostazione curve principali", c => Dialogs.Click(c, "button_cancel"))
                .On("", PointCloudTests.Answer("OK", said)).On("Analisi altimetrica", iso => Dialogs.Click(iso, "button_cancel"));
                Dialogs.Click(f, "button_levelCurves");
                Assert.Equal(0, d.Pending);
            }
            f.Close();
            Assert.Equal(new[] { "Le quote inserite non sono corrette.", "La distanza tra isoipse deve essere > 0",
                                 "Le quote inserite non sono corrette.", "La distanza tra isoipse deve essere > 0" }, said);
            Assert.Empty(dwg.Entities.Where(e => e.Type == "POLYLINE"));
        }

        /// <summary>
        /// Title of the cd_dtmpcl dialog, which shows again after each browse or refused OK, so
        /// several handlers are registered under it.
        /// </summary>
        const string Dtmpcl = "CAD <-> Nuvola Punti";

        /// <summary>
        /// Runs cd_dtmpcl and requires every registered handler to have been used by the time the
        /// command returns.
        /// </summary>
        static void CdDtmpcl(Dialogs d)
        {
            Host.Commands.Submit("cd_dtmpcl\n");
            Assert.Equal(0, d.Pending);
        }

        /// <summary>
        /// cd_dtmpcl, Nuvola Punti -> Nuvola Punti: OK with no input file is refused and the dialog
        /// stays open; the grid's BPC clipped by a square polyline (picked on the command line)
        /// keeps only the 16 points inside; the new model is loaded.
        /// </summary>
        [Fact]
        public void CdDtmpcl_ClipsTheBpcByAPolyline_AndLoadsIt()
        {
            // The closed square from (2.5, 2.5) to (6.5, 6.5) encloses the grid points with x and
            // y in 3..6: 4 x 4 = 16 points.
            Drawing dwg = Suite.Start("<drawing><entity type=\"POLYLINE\" handle=\"A1\" closed=\"1\"><pt>2.5,2.5</pt><pt>6.5,2.5</pt><pt>6.5,6.5</pt><pt>2.5,6.5</pt></entity></drawing>");
            string dir = Suite.NewCdPath();
            DrawnGrid(dwg, dir);
            string clip = Path.Combine(dir, "clip.bpc");
            List<string> said = new List<string>();
            // Answers the polyline pick with the handle A1.
            Answers("A1");
            try
            {
                using (Dialogs d = new Dialogs())
                {
                    d.On(Dtmpcl, f =>
                        {
                            // OK with no input path must give a message and show the dialog again,
                            // handled by the next registrations.
                            Dialogs.Find<RadioButton>(f, "PCL2PCL").Checked = true;
                            Dialogs.Find<TextBox>(f, "textBoxPathImport").Text = ""; // as before any file is chosen
                            Dialogs.Click(f, "buttonOK");
                        }).On("CIVIL Design", PointCloudTests.Answer("OK", said))
                        .On(Dtmpcl, f => Dialogs.Click(f, "buttonSfogliaFileIN"))
                        .On("Apri file bpc", PointCloudTests.File_(Path.Combine(dir, "grid.bpc")))
                        .On(Dtmpcl, f => Dialogs.Click(f, "buttonSfogliaFileOUT")).On("Salva DTM su file", PointCloudTests.File_(clip))
                        .On(Dtmpcl, f => Dialogs.Click(f, "buttonOK"))
                        .On("Manager Modelli", PointCloudTests.Answer("Yes", said)).On("Manager Modelli", PointCloudTests.Answer("OK", said));
                    CdDtmpcl(d);
                }
            }
            finally
            {
                Host.Commands.WaitInput = null;
            }
            Assert.Equal("Selezionare un file!", said[0]);
            Assert.Contains("caricato", said[2]);
            double[] xyz = CModelStore.Find("clip").Xyz;
            // The model is stored with three coordinates per point.
            Assert.Equal(16, xyz.Length / 3);
            Assert.All(Enumerable.Range(0, 16), i => Assert.True(xyz[3 * i] >= 3 && xyz[3 * i] <= 6 && xyz[3 * i + 1] >= 3 && xyz[3 * i + 1] <= 6));
        }

        /// <summary>
        /// cd_dtmpcl, DTM -> Nuvola Punti: 8 3DFACEs over 2 x 2 m become a BPC of 9 points with
        /// their triangles; Nuvola Punti -> DTM draws back as 3DFACEs the 2 triangles inside a
        /// polyline around the first cell.
        /// </summary>
        [Fact]
        public void CdDtmpcl_DtmToBpc_AndItsTrianglesBackInsideAPolyline()
        {
            string faces = "";
            for (int k = 0; k < 8; k++)
            {
                // Pairs of k share a cell: k = 0,1 is cell (0,0), 2,3 is (1,0), 4,5 is (0,1) and
                // 6,7 is (1,1). Even k is the lower-right triangle and odd k the upper-left one.
                int x = k / 2 % 2, y = k / 4;
                int[][] c = k % 2 == 0 ? new[] { new[] { x, y }, new[] { x + 1, y }, new[] { x + 1, y + 1 } }
                                       : new[] { new[] { x, y }, new[] { x + 1, y + 1 }, new[] { x, y + 1 } };
                // Each face repeats its third corner as a fourth point, with z = x + y. The eight
                // faces share the 3 x 3 = 9 vertices of the 2 x 2 m area.
                faces += "<entity type=\"3DFACE\" handle=\"F" + k + "\">" + string.Concat(c.Concat(new[] { c[2] }).Select(p => "<pt>" + p[0] + "," + p[1] + "," + (p[0] + p[1]) + "</pt>")) + "</entity>";
            }
            // The polyline from (-0.5, -0.5) to (1.5, 1.5) wholly contains only the first cell, so
            // only its two triangles qualify.
            Drawing dwg = Suite.Start("<drawing>" + faces + "<entity type=\"POLYLINE\" handle=\"A1\" closed=\"1\"><pt>-0.5,-0.5</pt><pt>1.5,-0.5</pt><pt>1.5,1.5</pt><pt>-0.5,1.5</pt></entity></drawing>");
            string dtm = Path.Combine(Suite.NewCdPath(), "dtm.bpc");
            // The first answer selects the eight faces for the export; the second picks the
            // polyline for the import.
            Answers("F0 F1 F2 F3 F4 F5 F6 F7", "A1");
            try
            {
                using (Dialogs d = new Dialogs())
                {
                    d.On(Dtmpcl, f => { Dialogs.Find<RadioButton>(f, "DTM2PCL_Export").Checked = true; Dialogs.Click(f, "buttonSfogliaFileOUT"); })
                        .On("Salva DTM su file", PointCloudTests.File_(dtm)).On(Dtmpcl, f => Dialogs.Click(f, "buttonOK"))
                        .On("CIVIL Design", PointCloudTests.Answer("OK"));
                    CdDtmpcl(d);
                    d.On(Dtmpcl, f => { Dialogs.Find<RadioButton>(f, "PCL2DTM_Import").Checked = true; Dialogs.Click(f, "buttonSfogliaFileIN"); })
                        .On("Apri file bpc", PointCloudTests.File_(dtm)).On(Dtmpcl, f => Dialogs.Click(f, "buttonOK"))
                        .On("CIVIL Design", PointCloudTests.Answer("OK"));
                    CdDtmpcl(d);
                }
            }
            finally
            {
                Host.Commands.WaitInput = null;
            }
            // Reads the written file back directly to check its points and its single selection.
            CCloudModel m = CBpcFile.Read(dtm, "dtm");
            Assert.Equal(9, m.Count);
            CSelection s = Assert.Single(m.Selections);
            Assert.True(s.From3DFace);
            // The selection keeps all eight triangles, 3 indices each.
            Assert.Equal(8 * 3, s.Triangles.Length);
            // Skips the eight faces from the start drawing and keeps only the ones drawn back by
            // the import.
            List<Entity> back = dwg.Entities.Where(e => e.Type == "3DFACE").Skip(8).ToList();
            Assert.Equal(2, back.Count);
            // Every drawn-back corner lies within the first cell, x <= 1 and y <= 1.
            Assert.All(back.SelectMany(e => e.Points), p => Assert.True(p.X <= 1 && p.Y <= 1));
        }
    }
}
