using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CadHost;
using Dizfs_namespaceMgd;
using PointCloudForm;
using PointCloudModel;
using Quatania.Tests.Helpers;
using Xunit;
using static Quatania.Tests.PointCloudTests;

namespace Quatania.Tests
{
    /// <summary>Part 006, laser scans: georeferencing (cd_zfgeo), drawing from the image (cd_zfpic), registration (cd_zfpcj), tunnel clearance (cd_cle).</summary>
    public class PointCloudScanTests
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        // the station, 30 degrees from x to the backsight
        static readonly double[] S = { 1000, 2000, 100 };
        const double Theta = Math.PI / 6;

        /// <summary>
        /// A Z+F scan of 18 rows (zenith 45..135) by 36 columns (0..360), on a cylinder of radius 8
        /// around the scanner; the cell (6, 9) holds the target, 6 m away.
        /// </summary>
        static string Scan(string dir, string name)
        {
            StringBuilder sb = new StringBuilder("SCAN " + name + " 18 36 0 360 45 135\n");
            for (int r = 0; r < 18; r++)
                for (int c = 0; c < 36; c++)
                {
                    double[] p = Cell(r, c);
                    sb.AppendLine(string.Format(Inv, "{0:R} {1:R} {2:R}", p[0], p[1], p[2]));
                }
            string f = Path.Combine(dir, name + ".zfs");
            File.WriteAllText(f, sb.ToString());
            return f;
        }

        static double[] Cell(int r, int c)
        {
            double h = (c + 0.5) * 10 * Math.PI / 180, z = (45 + (r + 0.5) * 5) * Math.PI / 180;
            double d = r == 6 && c == 9 ? 6 : 8 / Math.Sin(z);
            return new[] { d * Math.Sin(z) * Math.Cos(h), d * Math.Sin(z) * Math.Sin(h), d * Math.Cos(z) };
        }

        static double[] World(double[] p)
        {
            return new[] { S[0] + Math.Cos(Theta) * p[0] - Math.Sin(Theta) * p[1], S[1] + Math.Sin(Theta) * p[0] + Math.Cos(Theta) * p[1], S[2] + p[2] };
        }

        static void Clear()
        {
            foreach (CCloudModel m in CModelStore.Models)
                CModelStore.Remove(m.Name);
        }

        /// <summary>The scan imported as a model and drawn; its entity picked first.</summary>
        static Entity DrawnScan(Drawing dwg, string dir, string name)
        {
            IDizf z = IDizfFactoryMgd.getFactory().getDizf();
            z.GetGeneralData(Path.Combine(dir, name + ".zfs"));
            new PointCloudLoaderThread.CLoaderThread().InsertModelFromZFSMgd(dir, name + ".zfs", false, z);
            new PointCloudLoader.CLoader().CreateCustomEntityMgd(name);
            Entity cloud = dwg.Entities.Last(e => e.Type == "CDPOINTCLOUD");
            dwg.PickFirst.Clear();
            dwg.PickFirst.Add(cloud);
            return cloud;
        }

        /// <summary>A left click on the image control at the image pixel (x, y) (zoom 1).</summary>
        static void ClickPixel(UserControlImg img, int x, int y)
        {
            int cx = img.ClientRectangle.Width / 2 + (int)img.XOriginImg + x, cy = img.ClientRectangle.Height / 2 + (int)img.YOriginImg + y;
            typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(img, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cx, cy, 0) });
        }

        /// <summary>A key pressed on the control (Ctrl+C, Ctrl+V on a grid).</summary>
        static void Key(Control c, Keys keys)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(c, new object[] { new KeyEventArgs(keys) });
        }

        /// <summary>The text typed into the grid's cell, as the user edits it.</summary>
        static void Type(DataGridView g, int col, int row, string text)
        {
            g.CurrentCell = g[col, row];
            g.BeginEdit(false);
            g.EditingControl.Text = text;
            g.EndEdit();
        }

        static void ToolClick(Form f, string name)
        {
            All(f).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).PerformClick();
        }

        static string ToolText(Form f, string name)
        {
            return All(f).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name).Text;
        }

        /// <summary>Acts once the condition holds (the file dialog that opened before has given back its file).</summary>
        static void When(Form f, Func<bool> ready, Action act)
        {
            if (ready())
                act();
            else
                f.BeginInvoke((Action)(() => When(f, ready, act)));
        }

        /// <summary>
        /// cd_zfgeo: station, backsight and support point from a points file (station with the
        /// prism 1.5 m above the scanner), the scan's image marks the predicted target, the click
        /// on the target georeferences the model: its matrix maps every local point to the world.
        /// </summary>
        [Fact]
        public void CdZfgeo_GeoreferencesTheScanFromStationBacksightAndTarget()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string scan = Scan(dir, "st");
            DrawnScan(dwg, dir, "st");
            double[] t = World(Cell(6, 9));
            string pts = Path.Combine(dir, "punti.txt");
            File.WriteAllText(pts, string.Format(Inv, "Laser1 {0} {1} {2}\nLaser2;{3};{4};{5}\nTarget\t{6}\t{7}\t{8}\n",
                S[0], S[1], S[2] + 1.5, S[0] + 50 * Math.Cos(Theta), S[1] + 50 * Math.Sin(Theta), S[2], t[0], t[1], t[2]));
            Point predicted = Point.Empty;
            const string Title = "Georeferenziazione Nuvola Punti";
            using (Dialogs d = new Dialogs()
                .On(Title, f => Dialogs.Click(f, "buttonselfile")).On("Open", File_(pts))
                .On(Title, f => { Dialogs.Find<TextBox>(f, "textBoxprysmelev").Text = (1.5).ToString(CultureInfo.CurrentCulture); ToolClick(f, "toolStripOk"); })
                .On("Open", File_(scan))
                .On("Immagine della scansione: st", f =>
                {
                    UserControlImg img = Dialogs.Find<UserControlImg>(f, "userControlImg1");
                    predicted = img.Pts[0];
                    ClickPixel(img, 9, 6);
                    Dialogs.Click(f, "button_ok");
                }))
            {
                Host.Commands.Submit("cd_zfgeo\n");
                Assert.Equal(0, d.Pending);
            }
            // the predicted target is cell (row 6, column 9) of the 36 x 18 image centred at (-18, -9)
            Assert.Equal(new Point(9 - 18, 6 - 9), predicted);
            CCloudModel m = CModelStore.Find("st");
            double[] w = new double[3];
            for (int i = 0; i < m.Count; i++)
            {
                m.WorldPoint(i, w);
                double[] e = World(new[] { m.Xyz[3 * i], m.Xyz[3 * i + 1], m.Xyz[3 * i + 2] });
                for (int k = 0; k < 3; k++)
                    Assert.True(Math.Abs(w[k] - e[k]) < 1e-6, $"point {i}: {w[k]} != {e[k]}");
            }
            Assert.Equal(0, CGeorefForm.GetIfCreated());
        }

        /// <summary>cd_zfgeo in Italian (decimal comma): the points file, with its decimal points, georeferences the scan alike.</summary>
        [Fact]
        public void CdZfgeo_GeoreferencesTheScan_InItalian()
        {
            Suite.InItalian(CdZfgeo_GeoreferencesTheScanFromStationBacksightAndTarget);
        }

        /// <summary>
        /// cd_zfpic: the image is made from the scan (edizfs); with the drawn cloud's matrix each
        /// click draws a point, or a 3D polyline ended by "Termina polilinea", at the clicked
        /// cell's point in the drawing; the XYZ and the distance from the previous click are shown.
        /// A middle-button drag pans the image and its marks together.
        /// </summary>
        [Fact]
        public void CdZfpic_ClicksOnTheImageDrawPointsAndA3DPolylineAtTheScanXyz()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string scan = Scan(dir, "pk");
            DrawnScan(dwg, dir, "pk");
            double c = Math.Cos(Theta), s = Math.Sin(Theta);
            new PointCloudSetter.CSetter().SetRotTransMatrix("pk", new[] { c, -s, 0, S[0] }, new[] { s, c, 0, S[1] }, new[] { 0, 0, 1, S[2] }, new double[] { 0, 0, 0, 1 });
            Host.Commands.Submit("cd_zfpic\n");
            Form f = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Disegna Entita' da Immagine Nuvola");
            try
            {
                Assert.Equal("pk", Dialogs.Find<TextBox>(f, "cloudtbox").Text);
                using (Dialogs d = new Dialogs().On("Open", File_(scan)))
                    Dialogs.Click(f, "buttonselfile");
                Dialogs.Click(f, "buttonCreateBmp");
                Assert.True(File.Exists(Path.Combine(dir, "pk.bmp")));
                UserControlImg img = Dialogs.Find<UserControlImg>(f, "userControlImg1");
                Assert.Equal(new Size(36, 18), img.Zfbmp.Size);
                ClickPixel(img, 3, 2);
                Dialogs.Find<RadioButton>(f, "radioButLine").Checked = true;
                foreach (int[] rc in new[] { new[] { 4, 1 }, new[] { 4, 20 }, new[] { 12, 20 } })
                    ClickPixel(img, rc[1], rc[0]);
                Assert.Equal(Distance(World(Cell(4, 20)), World(Cell(12, 20))).ToString("N3"), Dialogs.Find<TextBox>(f, "textBox_dist").Text);
                Dialogs.Click(f, "buttonclosepoly");
                ClickPixel(img, 0, 0);
                // a middle-button drag of (5, 3) pixels
                MethodInfo down = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo move = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
                down.Invoke(img, new object[] { new MouseEventArgs(MouseButtons.Middle, 1, 10, 10, 0) });
                move.Invoke(img, new object[] { new MouseEventArgs(MouseButtons.Middle, 0, 15, 13, 0) });
                Assert.Equal(new PointF(-13, -6), new PointF(img.XOriginImg, img.YOriginImg));
                // the point's mark at pixel (3, 2), left of and above the centre, moves along
                Assert.Equal(new[] { new Point(3 - 13, 2 - 6) }, img.Pts);
                Dialogs.Click(f, "buttonexit");
            }
            finally
            {
                f.Dispose();
            }
            Pnt P(double[] p) => new Pnt(Math.Round(p[0], 6), Math.Round(p[1], 6), Math.Round(p[2], 6));
            Pnt[] R(IEnumerable<Pnt> pp) => pp.Select(p => new Pnt(Math.Round(p.X, 6), Math.Round(p.Y, 6), Math.Round(p.Z, 6))).ToArray();
            Assert.Equal(new[] { P(World(Cell(2, 3))) }, R(dwg.Entities.Single(e => e.Type == "POINT").Points));
            // the line ended, the next click starts a new one
            Entity[] lines = dwg.Entities.Where(e => e.Type == "POLYLINE").ToArray();
            Assert.Equal(2, lines.Length);
            Assert.Equal(new[] { P(World(Cell(4, 1))), P(World(Cell(4, 20))), P(World(Cell(12, 20))) }, R(lines[0].Points));
            Assert.Equal(new[] { P(World(Cell(0, 0))) }, R(lines[1].Points));
        }

        static double Distance(double[] a, double[] b)
        {
            return Math.Sqrt(Math.Pow(a[0] - b[0], 2) + Math.Pow(a[1] - b[1], 2) + Math.Pow(a[2] - b[2], 2));
        }

        /// <summary>A 2 x 4 scan: its first or second row holds the points, the other row has no return.</summary>
        static void SmallScan(string dir, string name, double[][] pts, bool secondRow)
        {
            IEnumerable<string> row = pts.Select(p => string.Format(Inv, "{0:R} {1:R} {2:R}", p[0], p[1], p[2]));
            IEnumerable<string> empty = Enumerable.Repeat("-", 4);
            File.WriteAllLines(Path.Combine(dir, name + ".zfs"), new[] { "SCAN " + name + " 2 4 0 360 60 120" }.Concat(secondRow ? empty.Concat(row) : row.Concat(empty)));
        }

        /// <summary>
        /// cd_zfpcj: a registration XML names the two scans; four homologous points picked on each
        /// image (the origin's rotated by 30 degrees about z and shifted by (10, 5, 2) into the
        /// destination's) give back that motion with residuals 0; it moves the origin model and
        /// the registration is saved with its points.
        /// </summary>
        [Fact]
        public void CdZfpcj_FourPointsGiveBackTheRigidMotion()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            double c = Math.Cos(Theta), s = Math.Sin(Theta);
            double[][] orig = { new double[] { 1, 2, 3 }, new double[] { -4, 1, 0.5 }, new double[] { 2, -3, -1 }, new double[] { 0, 5, 2 } };
            double[][] dest = orig.Select(p => new[] { c * p[0] - s * p[1] + 10, s * p[0] + c * p[1] + 5, p[2] + 2 }).ToArray();
            SmallScan(dir, "dst", dest, false);
            SmallScan(dir, "org", orig, true);
            DrawnScan(dwg, dir, "org");
            string reg = ScanRegistration(dir, "reg", "dst", "org");
            const string Title = "Unione di Nuvole Punti";
            string[][] rows = null;
            string rms = null;
            double[] matrix = null;
            using (Dialogs d = new Dialogs()
                .On(Title, f => ToolClick(f, "toolStripButton_open")).On("Open", File_(reg))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg", () =>
                {
                    Dialogs.Click(f, "button_next");
                    SplitContainer sc = Dialogs.Find<SplitContainer>(f, "splitContainer1");
                    UserControlImg di = sc.Panel1.Controls.OfType<UserControlImg>().Single(), oi = sc.Panel2.Controls.OfType<UserControlImg>().Single();
                    for (int i = 0; i < 4; i++)
                    {
                        ClickPixel(di, i, 0);
                        ClickPixel(oi, i, 1);
                    }
                    Dialogs.Click(f, "button_next");
                    Dialogs.Click(f, "button_rotra3D");
                    DataGridView g = Dialogs.Find<DataGridView>(f, "dataGridView2");
                    rows = g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value, Inv)).ToArray()).ToArray();
                    rms = Dialogs.Find<TextBox>(f, "textBox_stddev").Text;
                    Dialogs.Click(f, "button_viewmat");
                }))
                .On("Matrice di rototraslazione", f =>
                {
                    matrix = Dialogs.Find<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                        .Select(x => double.Parse((string)x.Value, Inv)).ToArray();
                    Dialogs.Click(f, "button_ok");
                })
                .On(Title, f =>
                {
                    Dialogs.Click(f, "button_applyrotra3D");
                    ToolClick(f, "toolStripBut_save");
                    ToolClick(f, "toolStripButton_cancel");
                }))
            {
                Host.Commands.Submit("cd_zfpcj\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(4, rows.Length);
            foreach (string[] r in rows)
                for (int k = 11; k <= 13; k++)
                    Assert.True(Math.Abs(double.Parse(r[k], CultureInfo.CurrentCulture)) < 1e-9, r[k]);
            Assert.Equal((0.0).ToString("N7"), rms);
            Assert.Equal(new[] { c, -s, 0, 10, s, c, 0, 5, 0, 0, 1, 2, 0, 0, 0, 1 }.Select(v => Math.Round(v, 6)), matrix);
            double[] w = new double[3];
            CCloudModel m = CModelStore.Find("org");
            m.WorldPoint(0, w);
            Assert.Equal(dest[0].Select(v => Math.Round(v, 9)), w.Select(v => Math.Round(v, 9)));
            Registration saved = ObjectXMLSerializer<Registration>.Load(reg);
            JoinData sd = saved.PcDatas.Cast<JoinData>().Single(j => j.IsDest == 1);
            Assert.Equal(new[] { "dest_pt0", "dest_pt1", "dest_pt2", "dest_pt3" }, sd.Pts.Cast<PointData>().Select(p => p.Name));
            Assert.Equal(dest[3][0], double.Parse(((PointData)sd.Pts[3]).X, CultureInfo.CurrentCulture), 9);
        }

        static string PointsXml(double[][] pts, string prefix)
        {
            return "<Pts>" + string.Concat(pts.Select((p, i) => string.Format(Inv, "<PointData><Name>{0}{1}</Name><X>{2:R}</X><Y>{3:R}</Y><Z>{4:R}</Z><Weight>1</Weight><Useinrotra>{5}</Useinrotra></PointData>",
                prefix, i, p[0], p[1], p[2], i < 3 ? "true" : "false"))) + "</Pts>";
        }

        /// <summary>
        /// A registration whose scans already have their points goes straight to the pairs; the
        /// pair left out of the calculation (its use flag off, its points wrong) neither spoils the
        /// motion (2D, about z) nor gets residuals; without a drawn origin model nothing is moved.
        /// </summary>
        [Fact]
        public void CdZfpcj_PairsLeftOutAndAMissingModel()
        {
            Suite.Start();
            Clear();
            double c = Math.Cos(Theta), s = Math.Sin(Theta);
            string reg = PairsRegistration(Suite.NewCdPath());
            const string Title = "Unione di Nuvole Punti";
            string[][] rows = null;
            double[] matrix = null;
            List<string> messages = new List<string>();
            using (Dialogs d = new Dialogs()
                .On(Title, f => ToolClick(f, "toolStripButton_open")).On("Open", File_(reg))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg", () =>
                {
                    Dialogs.Click(f, "button_next");
                    Dialogs.Click(f, "button_rotra2D");
                    DataGridView g = Dialogs.Find<DataGridView>(f, "dataGridView2");
                    rows = g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value, Inv)).ToArray()).ToArray();
                    Dialogs.Click(f, "button_viewmat");
                }))
                .On("Matrice di rototraslazione", f =>
                {
                    matrix = Dialogs.Find<DataGridView>(f, "dataGridView1").Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>())
                        .Select(x => double.Parse((string)x.Value, Inv)).ToArray();
                    Dialogs.Click(f, "button_ok");
                })
                .On(Title, f => Dialogs.Click(f, "button_applyrotra3D"))
                .On("Attenzione", Answer("OK", messages))
                .On(Title, f => ToolClick(f, "toolStripButton_cancel")))
            {
                Host.Commands.Submit("cd_zfpcj\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "o0", "o1", "o2", "o3" }, rows.Select(r => r[3]));
            for (int i = 0; i < 3; i++)
                for (int k = 11; k <= 13; k++)
                    Assert.True(Math.Abs(double.Parse(rows[i][k], CultureInfo.CurrentCulture)) < 1e-9, rows[i][k]);
            Assert.Equal(new[] { "", "", "" }, rows[3].Skip(11).Take(3));
            Assert.Equal(new[] { c, -s, 0, 10, s, c, 0, 5, 0, 0, 1, 2, 0, 0, 0, 1 }.Select(v => Math.Round(v, 6)), matrix);
            Assert.Equal(new[] { "Applicazione della matrice non riuscito: eseguire l'importazione delle nuvole punti." }, messages);
        }

        /// <summary>A registration of two scans, org and dst, with their points: three pairs used (dst = org turned by Theta about z and moved by 10, 5, 2), the fourth left out with wrong points.</summary>
        static string PairsRegistration(string dir)
        {
            double c = Math.Cos(Theta), s = Math.Sin(Theta);
            double[][] orig = { new double[] { 1, 2, 3 }, new double[] { -4, 1, 0.5 }, new double[] { 2, -3, -1 }, new double[] { 9, 9, 9 } };
            double[][] dest = orig.Take(3).Select(p => new[] { c * p[0] - s * p[1] + 10, s * p[0] + c * p[1] + 5, p[2] + 2 }).Concat(new[] { new double[] { 0, 0, 0 } }).ToArray();
            string reg = Path.Combine(dir, "reg.xml");
            File.WriteAllText(reg, "<Registration><Register_name>reg</Register_name><PcDatas>"
                + "<JoinData><IsDest>0</IsDest><ModelName>org</ModelName><Modelpath>" + dir + "</Modelpath><NodeName>O</NodeName>" + PointsXml(orig, "o") + "</JoinData>"
                + "<JoinData><IsDest>1</IsDest><ModelName>dst</ModelName><Modelpath>" + dir + "</Modelpath><NodeName>D</NodeName>" + PointsXml(dest, "d") + "</JoinData>"
                + "</PcDatas></Registration>");
            return reg;
        }

        /// <summary>
        /// cd_zfpcj: the first three pairs copied (weight to destination Z) and pasted from the
        /// fourth row on run past the last row; the row added for them, ticked, takes part in the
        /// motion like the others, with residuals 0.
        /// </summary>
        [Fact]
        public void CdZfpcj_PairsPastedPastTheLastRow_AreComputed()
        {
            Suite.Start();
            Clear();
            string reg = PairsRegistration(Suite.NewCdPath());
            const string Title = "Unione di Nuvole Punti";
            string[][] rows = null;
            string rms = null;
            using (Dialogs d = new Dialogs()
                .On(Title, f => ToolClick(f, "toolStripButton_open")).On("Open", File_(reg))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg", () =>
                {
                    Dialogs.Click(f, "button_next");
                    DataGridView g = Dialogs.Find<DataGridView>(f, "dataGridView2");
                    g.ClearSelection();
                    for (int r = 0; r < 3; r++)
                        for (int k = 2; k <= 10; k++)
                            g[k, r].Selected = true;
                    Key(g, Keys.Control | Keys.C);
                    g.CurrentCell = g[2, 3];
                    Key(g, Keys.Control | Keys.V);
                    g[1, 4].Value = true;
                    Dialogs.Click(f, "button_rotra3D");
                    rows = g.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells.Cast<DataGridViewCell>().Select(x => Convert.ToString(x.Value, Inv)).ToArray()).ToArray();
                    rms = Dialogs.Find<TextBox>(f, "textBox_stddev").Text;
                    ToolClick(f, "toolStripButton_cancel");
                })))
            {
                Host.Commands.Submit("cd_zfpcj\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "o0", "o1", "o2", "o0", "o1" }, rows.Select(r => r[3]));
            foreach (int i in new[] { 0, 1, 2, 4 })
                for (int k = 11; k <= 13; k++)
                    Assert.True(Math.Abs(double.Parse(rows[i][k], CultureInfo.CurrentCulture)) < 1e-9, rows[i][k]);
            Assert.Equal(new[] { "", "", "" }, rows[3].Skip(11).Take(3));
            Assert.Equal((0.0).ToString("N7"), rms);
        }

        /// <summary>
        /// cd_zfpcj: a pair typed by hand into the new row, its use box left empty, is saved with
        /// the registration as a pair left out.
        /// </summary>
        [Fact]
        public void CdZfpcj_PairTypedByHand_IsSavedLeftOut()
        {
            Suite.Start();
            Clear();
            string reg = PairsRegistration(Suite.NewCdPath());
            const string Title = "Unione di Nuvole Punti";
            using (Dialogs d = new Dialogs()
                .On(Title, f => ToolClick(f, "toolStripButton_open")).On("Open", File_(reg))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg", () =>
                {
                    Dialogs.Click(f, "button_next");
                    DataGridView g = Dialogs.Find<DataGridView>(f, "dataGridView2");
                    string[] typed = { "1", "o4", "1", "1", "1", "d4", "2", "2", "2" };
                    for (int k = 0; k < typed.Length; k++)
                        Type(g, k + 2, 4, typed[k]);
                    g.CurrentCell = g[0, 0];
                    ToolClick(f, "toolStripBut_save");
                    ToolClick(f, "toolStripButton_cancel");
                })))
            {
                Host.Commands.Submit("cd_zfpcj\n");
                Assert.Equal(0, d.Pending);
            }
            Registration saved = ObjectXMLSerializer<Registration>.Load(reg);
            PointData[] pts = saved.PcDatas.Cast<JoinData>().Single(j => j.IsDest == 0).Pts.Cast<PointData>().ToArray();
            Assert.Equal(new[] { "o0", "o1", "o2", "o3", "o4" }, pts.Select(p => p.Name));
            Assert.Equal(new[] { true, true, true, false, false }, pts.Select(p => p.Useinrotra));
            Assert.Equal("d4", ((PointData)saved.PcDatas.Cast<JoinData>().Single(j => j.IsDest == 1).Pts[4]).Name);
        }

        /// <summary>A registration of the two scans dest and orig (folder dir, format .zfs) as the file name.xml.</summary>
        static string ScanRegistration(string dir, string name, string dest, string orig)
        {
            string reg = Path.Combine(dir, name + ".xml");
            File.WriteAllText(reg, "<Registration><Register_name>" + name + "</Register_name><PcDatas>"
                + "<JoinData><IsDest>1</IsDest><ModelName>" + dest + "</ModelName><Modelpath>" + dir + "</Modelpath><Extension>.zfs</Extension><NodeName>D</NodeName></JoinData>"
                + "<JoinData><IsDest>0</IsDest><ModelName>" + orig + "</ModelName><Modelpath>" + dir + "</Modelpath><Extension>.zfs</Extension><NodeName>O</NodeName></JoinData>"
                + "</PcDatas></Registration>");
            return reg;
        }

        /// <summary>The image control of the destination (panel 1) or origin (panel 2) scan; null when the panel shows none.</summary>
        static UserControlImg Img(Form f, int panel)
        {
            SplitContainer sc = Dialogs.Find<SplitContainer>(f, "splitContainer1");
            return (panel == 1 ? sc.Panel1 : sc.Panel2).Controls.OfType<UserControlImg>().SingleOrDefault();
        }

        /// <summary>
        /// cd_zfpcj: back in step 1, another registration opened shows its own scans in step 2,
        /// without the points picked on the first one's; a click stores its scan's point. After a
        /// save in step 3, the points picked in step 2 and dropped by going back to step 1 (the
        /// registration read again) are no longer drawn: drawn and stored points agree.
        /// </summary>
        [Fact]
        public void CdZfpcj_ImagesFollowTheRegistrationOpenedOrReadAgain()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            double[][] orig = { new double[] { 1, 2, 3 }, new double[] { -4, 1, 0.5 }, new double[] { 2, -3, -1 }, new double[] { 0, 5, 2 } };
            double[][] dest = orig.Select(p => new[] { p[0] + 10, p[1] + 5, p[2] + 2 }).ToArray();
            SmallScan(dir, "dst", dest, false);
            SmallScan(dir, "org", orig, true);
            Scan(dir, "st1");
            Scan(dir, "st2");
            string reg1 = ScanRegistration(dir, "reg1", "dst", "org"), reg2 = ScanRegistration(dir, "reg2", "st1", "st2");
            const string Title = "Unione di Nuvole Punti";
            Size size = Size.Empty;
            int[] marks = { -1, -1 };
            using (Dialogs d = new Dialogs()
                .On(Title, f => ToolClick(f, "toolStripButton_open")).On("Open", File_(reg2))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg2", () =>
                {
                    Dialogs.Click(f, "button_next");
                    ClickPixel(Img(f, 1), 0, 0);
                    ClickPixel(Img(f, 2), 0, 0);
                    Dialogs.Click(f, "button_prev");
                    ToolClick(f, "toolStripButton_open");
                }))
                .On("Open", File_(reg1))
                .On(Title, f => When(f, () => ToolText(f, "toolStripTextBox_reg") == "reg1", () =>
                {
                    Dialogs.Click(f, "button_next");
                    size = Img(f, 1).Zfbmp.Size;
                    marks[0] = Img(f, 1).Pts.Count;
                    ClickPixel(Img(f, 1), 0, 0);
                    ClickPixel(Img(f, 2), 0, 1);
                    Dialogs.Click(f, "button_next");
                    ToolClick(f, "toolStripBut_save");
                    Dialogs.Click(f, "button_prev");
                    ClickPixel(Img(f, 1), 1, 0);
                    ClickPixel(Img(f, 2), 1, 1);
                    Dialogs.Click(f, "button_prev");
                    Dialogs.Click(f, "button_next");
                    marks[1] = Img(f, 1)?.Pts.Count ?? -1;
                    if (Img(f, 1) != null)
                    {
                        ClickPixel(Img(f, 1), 2, 0);
                        ClickPixel(Img(f, 2), 2, 1);
                    }
                    Dialogs.Click(f, "button_next");
                    ToolClick(f, "toolStripBut_save");
                    ToolClick(f, "toolStripButton_cancel");
                })))
            {
                Host.Commands.Submit("cd_zfpcj\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new Size(4, 2), size);
            Assert.Equal(new[] { 0, 1 }, marks);
            Registration saved = ObjectXMLSerializer<Registration>.Load(reg1);
            PointData[] pts = saved.PcDatas.Cast<JoinData>().Single(j => j.IsDest == 1).Pts.Cast<PointData>().ToArray();
            Assert.Equal(new[] { "dest_pt0", "dest_pt1" }, pts.Select(p => p.Name));
            Assert.Equal(new[] { dest[0][0], dest[2][0] }, pts.Select(p => double.Parse(p.X, CultureInfo.CurrentCulture)));
        }

        /// <summary>A points file line with a name and fewer than three coordinates is refused with a message, as a name too short is.</summary>
        [Fact]
        public void JoinFormPointsFile_LineWithFewFields_IsRefused()
        {
            string file = Path.Combine(Suite.NewCdPath(), "punti.txt");
            File.WriteAllLines(file, new[] { "Nome;X;Y;Z", "P1;10;20;30", "P2;10;20" });
            List<string> messages = new List<string>();
            bool read;
            using (Dialogs d = new Dialogs().On("", Answer("OK", messages)))
                read = PointCloud_JoinForm.ReadPointsFile(file, new ArrayList());
            Assert.False(read);
            Assert.Equal(new[] { "Error in reading file." }, messages);
        }

        /// <summary>
        /// cd_cle: an alignment along x with a level profile at 50, a circular typical section of
        /// radius 5 (two arcs, its axis 5 m above the profile) and a cloud on a cylinder of radius
        /// 5.1 around the same axis: every point of every section is 0.1 m outside the section
        /// (the colour band -0.101 to -0.099: outside is negative), drawn on the section at radius 5.1; the two images are
        /// saved side by side.
        /// </summary>
        [Fact]
        public void CdCle_CylinderOfRadius5_1AroundASectionOfRadius5_GivesClearance0_1()
        {
            Drawing dwg = Suite.Start("<drawing>"
                + "<entity type=\"CDTRACCIATO\" handle=\"A1\"><pt>0,0</pt><pt>20,0</pt><data code=\"22400\">GAL</data><data code=\"22401\">2</data></entity>"
                + "<entity type=\"POLYLINE\" handle=\"B1\"><pt>0,50</pt><pt>20,50</pt></entity>"
                + "<entity type=\"POLYLINE\" handle=\"C1\"><pt>-5,5</pt><pt>5,5</pt><pt>-5,5</pt><data code=\"42\">-1 -1 0</data></entity>"
                + "</drawing>");
            Clear();
            string dir = Suite.NewCdPath();
            List<string> xyz = new List<string>();
            for (int i = 0; i <= 80; i++)
                for (int a = 0; a < 360; a += 15)
                    xyz.Add(string.Format(Inv, "{0} {1:R} {2:R}", i * 0.25, 5.1 * Math.Sin(a * Math.PI / 180), 55 + 5.1 * Math.Cos(a * Math.PI / 180)));
            File.WriteAllLines(Path.Combine(dir, "gal.xyz"), xyz);
            new PointCloudLoaderThread.CLoaderThread().InsertModelFromASCIIMgd(dir, "gal.xyz", false);
            new PointCloudLoader.CLoader().CreateCustomEntityMgd("gal");
            string cloud = dwg.Entities.Single(e => e.Type == "CDPOINTCLOUD").Handle;
            string jpg = Path.Combine(dir, "gal.jpg");

            Host.Commands.Submit("cd_cle\n");
            Form f = Application.OpenForms.Cast<Form>().Single(x => x.Text == "Tunnel Clearance");
            ArrayList strip, section;
            try
            {
                Queue<string> picks = new Queue<string>(new[] { cloud, "A1", "B1", "C1" });
                Host.Commands.WaitInput = () => picks.Dequeue();
                try
                {
                    foreach (string b in new[] { "button_cloud", "button_align", "button_profile", "button_section" })
                        Dialogs.Click(f, b);
                }
                finally
                {
                    Host.Commands.WaitInput = null;
                }
                Dialogs.Find<TextBox>(f, "textBox_band").Text = (0.5).ToString(CultureInfo.CurrentCulture);
                Dialogs.Click(f, "button_next");
                DataGridView colors = Dialogs.Find<DataGridView>(f, "dataGridView1");
                colors.Rows.Clear();
                int row = colors.Rows.Add((-0.101).ToString(CultureInfo.CurrentCulture), (-0.099).ToString(CultureInfo.CurrentCulture));
                colors.Rows[row].Cells[2].Style.BackColor = Color.Lime;
                Dialogs.Click(f, "button_next");
                Dialogs.Find<TextBox>(f, "textBox_inichain").Text = "2";
                Dialogs.Find<TextBox>(f, "textBox_endchain").Text = "8";
                Dialogs.Click(f, "button_calc");
                strip = Dialogs.Find<UserControlCleImg>(f, "userControlCleImg1").PtDrawList;
                section = All(f).OfType<UserControlSectionImg>().Single().PtDrawList;
                using (Dialogs d = new Dialogs().On("Save As", File_(jpg)))
                    Dialogs.Click(f, "button_saveimg");
            }
            finally
            {
                f.Close();
                f.Dispose();
            }
            // 13 sections 0.5 m apart, each with the 7 rings of points within 0.75 m of its plane
            Assert.Equal(13 * 7 * 24, strip.Count);
            Assert.All(strip.Cast<DrawPt>(), p => Assert.Equal(Color.Lime.ToArgb(), p.Col.ToArgb()));
            Assert.Equal(7 * 24, section.Count);
            Assert.All(section.Cast<DrawPt>(), p => Assert.Equal(5.1, Math.Sqrt(p.Pt.X * p.Pt.X + (p.Pt.Y - 5) * (p.Pt.Y - 5)), 4));
            using (Bitmap b = new Bitmap(jpg))
                Assert.True(b.Width > b.Height);
        }
    }
}
