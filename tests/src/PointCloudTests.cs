using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using BitMiracle.LibTiff.Classic;
using PointCloudModel;
using System.Windows.Forms;
using CadHost;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 006: point-cloud models (cd_pcl) and the display settings of their entities (cd_pcle).</summary>
    public class PointCloudTests
    {
        const string Loader = "Carica Nuvole Punti", Manager = "Manager Modelli";

        /// <summary>A 10 x 10 grid of 1 m, z = 0.1 x + 0.2 y, shifted by dx.</summary>
        static string Grid(string dir, string name, double dx = 0)
        {
            string f = Path.Combine(dir, name);
            File.WriteAllLines(f, from y in Enumerable.Range(0, 10) from x in Enumerable.Range(0, 10)
                                  select string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x + dx, y, 0.1 * x + 0.2 * y));
            return f;
        }

        internal static List<Control> All(Control root)
        {
            List<Control> all = new List<Control>();
            foreach (Control c in root.Controls)
            {
                all.Add(c);
                all.AddRange(All(c));
            }
            return all;
        }

        /// <summary>Answers the file dialog: the file name, and the file type when given (1-based, as FilterIndex).</summary>
        internal static Action<Form> File_(string file, int filterIndex = 0)
        {
            return f =>
            {
                List<Control> all = All(f);
                if (filterIndex > 0)
                    all.OfType<ComboBox>().First(c => c.TabIndex != 1).SelectedIndex = filterIndex - 1;
                all.First(c => c.GetType() == typeof(ComboBox) && c.TabIndex == 1).Text = file;
                all.OfType<Button>().First(b => b.TabIndex == 4).PerformClick();
            };
        }

        /// <summary>Answers a message box with the button of that text, keeping its message.</summary>
        internal static Action<Form> Answer(string button, List<string> messages = null)
        {
            return f =>
            {
                messages?.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        static Action<Form> Click(string name)
        {
            return f => Dialogs.Click(f, name);
        }

        /// <summary>Rows of the model list: name, points, entity, BPC, min Z, max Z, path.</summary>
        static string[][] Rows(Form loader)
        {
            return Dialogs.Find<ListView>(loader, "listView_Models").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        static void Select(Form loader, params string[] models)
        {
            foreach (ListViewItem i in Dialogs.Find<ListView>(loader, "listView_Models").Items)
                i.Selected = models.Contains(i.Text);
        }

        /// <summary>Runs cd_pcl; the steps act on its dialogs, then the loader is closed (unless a step closed it).</summary>
        static void CdPcl(Dialogs d, bool close = true)
        {
            if (close)
                d.On(Loader, Click("button_Ok"));
            Host.Commands.Submit("cd_pcl\n");
            Assert.Equal(0, d.Pending);
        }

        /// <summary>Steps that import a file through "Importa Modello Da File" and the background import.</summary>
        static void Clear()
        {
            PointCloudLoader.CLoader loader = new PointCloudLoader.CLoader();
            foreach (CManagedModel m in loader.GetModelsInMemoryMgd() ?? new System.Collections.ArrayList())
                loader.DestroyModelByNameMgd(m.Name);
        }

        static Dialogs Import(Dialogs d, string file)
        {
            return d.On(Loader, Click("button_LoadAsciiFile")).On("Open", File_(file)).On(Manager, Answer("OK"));
        }

        /// <summary>
        /// cd_pcl: a grid made as XYZ imports in the background and lists 100 points with its
        /// elevations; its BPC is written beside it. Unloaded and loaded again from the BPC it
        /// lists the same; loading it once more asks before replacing the model.
        /// </summary>
        [Fact]
        public void CdPcl_ImportsXyz_SavesLoadsAndReplacesTheBpc()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string xyz = Grid(dir, "grid.xyz"), bpc = Path.Combine(dir, "grid.bpc");
            string[][] imported = null, reloaded = null, replaced = null;
            List<string> asked = new List<string>();
            using (Dialogs d = new Dialogs())
            {
                Import(d, xyz).On(Loader, f => imported = Rows(f))
                    .On(Loader, f => { Select(f, "grid"); Dialogs.Click(f, "button_DeleteModel"); }).On(Manager, Answer("OK"))
                    .On(Loader, Click("button_LoadBinaryFile")).On("Open", File_(bpc)).On(Loader, f => reloaded = Rows(f))
                    .On(Loader, Click("button_LoadBinaryFile")).On("Open", File_(bpc)).On(Manager, Answer("OK", asked))
                    .On(Loader, f => replaced = Rows(f));
                CdPcl(d);
            }
            Assert.Equal(new[] { new[] { "grid", "100", "No", "Si", "0.000", "2.700", bpc } }, imported);
            Assert.True(File.Exists(bpc));
            Assert.Equal(imported, reloaded);
            Assert.Contains("sovrascritto", Assert.Single(asked));
            Assert.Equal(imported, replaced);
        }

        /// <summary>"Salva Modello" with two models selected, neither with its BPC yet: both BPCs are written and listed.</summary>
        [Fact]
        public void CdPcl_SavesTheBpcOfEverySelectedModel()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            foreach (string n in new[] { "a", "b" })
                new PointCloudLoaderThread.CLoaderThread().InsertModelFromASCIIMgd(dir, Path.GetFileName(Grid(dir, n + ".xyz")), false);
            string[][] saved = null;
            using (Dialogs d = new Dialogs())
            {
                d.On(Loader, f => { Select(f, "a", "b"); Dialogs.Click(f, "button_WriteBinaryFile"); }).On(Manager, Answer("OK"))
                    .On(Loader, f => saved = Rows(f));
                CdPcl(d);
            }
            Assert.True(File.Exists(Path.Combine(dir, "a.bpc")));
            Assert.True(File.Exists(Path.Combine(dir, "b.bpc")));
            Assert.Equal(new[] { "Si", "Si" }, saved.Select(r => r[3]));
        }

        static double[] Points(string model)
        {
            return CModelStore.Find(model).Xyz;
        }

        /// <summary>Steps that export the selected model to the file type (1 XYZ, 2 PLY, 3 LAS) of the export dialog.</summary>
        static Dialogs Export(Dialogs d, string model, string file, int type, Action<Form> plyOptions = null)
        {
            d.On(Loader, f => { Select(f, model); Dialogs.Click(f, "button_SaveAsciiFile"); }).On("Save As", File_(file, type));
            if (type == 2)
                d.On("Esportazione PLY", plyOptions);
            return d.On(Manager, Answer("OK"));
        }

        /// <summary>Annulla during a background import: no model is left and the BPC it wrote is deleted.</summary>
        [Fact]
        public void CdPcl_CancelledImport_LeavesNoModelAndNoBpc()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string big = Path.Combine(dir, "big.xyz");
            using (StreamWriter w = new StreamWriter(big))
                for (int i = 0; i < 1500000; i++)
                    w.WriteLine(i % 1000 + " " + i / 1000 + " 1.5");
            using (Dialogs d = new Dialogs())
            {
                d.On(Loader, Click("button_LoadAsciiFile")).On("Open", File_(big))
                    .On("Importazione Nuvole Punti", Click("button_StopThread"));
                CdPcl(d);
                // the import goes on to its end, then its form closes without a message
                DateTime end = DateTime.Now.AddSeconds(60);
                while (PointCloudForm.CRunningFormReference.loaderThreadForm != null && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
            }
            Assert.Null(PointCloudForm.CRunningFormReference.loaderThreadForm);
            Assert.Null(CModelStore.Find("big"));
            Assert.False(File.Exists(Path.Combine(dir, "big.bpc")));
            File.Delete(big);
        }

        /// <summary>
        /// Export to XYZ, PLY (ASCII with its decimals, binary, binary with float coordinates) and
        /// LAS, imported back: the same points (LAS to its millimetre, float to its precision).
        /// </summary>
        [Fact]
        public void CdPcl_ExportsXyzPlyLas_AndTheyImportBackToTheSamePoints()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string xyz = Grid(dir, "grid.xyz");
            string[] files = { "e.xyz", "a.ply", "b.ply", "c.ply", "l.las" };
            using (Dialogs d = new Dialogs())
            {
                Import(d, xyz);
                Export(d, "grid", Path.Combine(dir, files[0]), 1);
                Export(d, "grid", Path.Combine(dir, files[1]), 2, f => { Dialogs.Find<NumericUpDown>(f, "numericUpDown_Precision").Value = 3; Dialogs.Click(f, "button_Ok"); });
                Export(d, "grid", Path.Combine(dir, files[2]), 2, f => { Dialogs.Find<RadioButton>(f, "radioButton_Binary").Checked = true; Dialogs.Click(f, "button_Ok"); });
                Export(d, "grid", Path.Combine(dir, files[3]), 2, f =>
                {
                    Dialogs.Find<RadioButton>(f, "radioButton_Binary").Checked = true;
                    Dialogs.Find<CheckBox>(f, "checkBox_Compliant").Checked = true;
                    Dialogs.Click(f, "button_Ok");
                });
                Export(d, "grid", Path.Combine(dir, files[4]), 3);
                foreach (string f in files)
                    Import(d, Path.Combine(dir, f));
                CdPcl(d);
            }
            Assert.Contains("1.000 0.000 0.100", File.ReadAllLines(Path.Combine(dir, "a.ply")));
            Assert.StartsWith("ply\nformat binary_little_endian 1.0\nelement vertex 100\nproperty double x", File.ReadAllText(Path.Combine(dir, "b.ply")));
            Assert.Contains("property float x", File.ReadAllText(Path.Combine(dir, "c.ply")));
            double[] grid = Points("grid");
            Assert.Equal(300, grid.Length);
            foreach (string f in files)
            {
                double[] back = Points(Path.GetFileNameWithoutExtension(f));
                Assert.Equal(grid.Length, back.Length);
                for (int i = 0; i < grid.Length; i++)
                    Assert.Equal(grid[i], back[i], 6);
            }
        }

        /// <summary>A LAS header of the given version and point format, with n points of the record length.</summary>
        static byte[] LasHeader(int minor, int format, int length, int n, double scale, double offset)
        {
            int size = minor >= 4 ? 375 : 227;
            byte[] h = new byte[size];
            Encoding.ASCII.GetBytes("LASF").CopyTo(h, 0);
            h[24] = 1; h[25] = (byte)minor;
            BitConverter.GetBytes((ushort)size).CopyTo(h, 94);
            BitConverter.GetBytes((uint)size).CopyTo(h, 96);
            h[104] = (byte)format;
            BitConverter.GetBytes((ushort)length).CopyTo(h, 105);
            if (minor >= 4)
                BitConverter.GetBytes((ulong)n).CopyTo(h, 247);
            else
                BitConverter.GetBytes((uint)n).CopyTo(h, 107);
            for (int k = 0; k < 3; k++)
            {
                BitConverter.GetBytes(scale).CopyTo(h, 131 + 8 * k);
                BitConverter.GetBytes(offset).CopyTo(h, 155 + 8 * k);
            }
            return h;
        }

        /// <summary>
        /// The import of every format through the loader: PLY binary big endian with colours (and
        /// a face element after the vertices); LAS 1.4 point format 7 (16-bit colours) and LAS 1.0
        /// format 1; an ESRI grid with NODATA (points at the cell centres, the TIN of the full cells
        /// in a selection from ASC); a float TIF with its world file (through a temporary grid,
        /// deleted afterwards); Z+F, FARO and E57 scan files (the E57 scans chosen in a dialog);
        /// a LAZ with uncompressed points, while a compressed one fails.
        /// </summary>
        [Fact]
        public void CdPcl_ImportsPlyLasAscTifScansAndLaz()
        {
            Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            Func<string, string> F = n => Path.Combine(dir, n);

            using (BinaryWriter w = new BinaryWriter(File.Create(F("be.ply"))))
            {
                w.Write(Encoding.ASCII.GetBytes("ply\nformat binary_big_endian 1.0\nelement vertex 2\nproperty float x\nproperty float y\nproperty float z\n" +
                    "property uchar red\nproperty uchar green\nproperty uchar blue\nelement face 1\nproperty list uchar int vertex_indices\nend_header\n"));
                foreach (float[] v in new[] { new float[] { 1.5f, 2, 3 }, new float[] { -4, 5, 6.25f } })
                {
                    foreach (float c in v)
                        w.Write(Enumerable.Reverse(BitConverter.GetBytes(c)).ToArray());
                    w.Write(new byte[] { 10, 20, 30 });
                }
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(F("p7.las"))))
            {
                w.Write(LasHeader(4, 7, 36, 2, 0.01, 1000));
                foreach (int i in new[] { 0, 1 })
                {
                    byte[] p = new byte[36];
                    BitConverter.GetBytes(100 * i + 5).CopyTo(p, 0);
                    BitConverter.GetBytes(200 * i).CopyTo(p, 4);
                    BitConverter.GetBytes(-50).CopyTo(p, 8);
                    BitConverter.GetBytes((ushort)(256 * 200)).CopyTo(p, 30);
                    BitConverter.GetBytes((ushort)(256 * 100)).CopyTo(p, 32);
                    BitConverter.GetBytes((ushort)65535).CopyTo(p, 34);
                    w.Write(p);
                }
            }
            using (BinaryWriter w = new BinaryWriter(File.Create(F("p1.las"))))
            {
                w.Write(LasHeader(0, 1, 28, 1, 0.5, 0));
                byte[] p = new byte[28];
                BitConverter.GetBytes(2).CopyTo(p, 0);
                BitConverter.GetBytes(4).CopyTo(p, 4);
                BitConverter.GetBytes(6).CopyTo(p, 8);
                w.Write(p);
            }
            File.WriteAllText(F("dem.asc"), "ncols 3\nnrows 3\nxllcorner 100\nyllcorner 200\ncellsize 10\nNODATA_value -9999\n1 2 3\n4 5 -9999\n7 8 9\n");
            using (Tiff t = Tiff.Open(F("rilievo.tif"), "w"))
            {
                t.SetField(TiffTag.IMAGEWIDTH, 3);
                t.SetField(TiffTag.IMAGELENGTH, 2);
                t.SetField(TiffTag.BITSPERSAMPLE, 32);
                t.SetField(TiffTag.SAMPLESPERPIXEL, 1);
                t.SetField(TiffTag.SAMPLEFORMAT, SampleFormat.IEEEFP);
                t.SetField(TiffTag.PHOTOMETRIC, Photometric.MINISBLACK);
                t.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
                t.SetField(TiffTag.ROWSPERSTRIP, 2);
                for (int r = 0; r < 2; r++)
                {
                    byte[] line = new byte[12];
                    for (int c = 0; c < 3; c++)
                        BitConverter.GetBytes(10f * r + c).CopyTo(line, 4 * c);
                    t.WriteScanline(line, r);
                }
            }
            File.WriteAllLines(F("rilievo.tfw"), new[] { "2", "0", "0", "-2", "501", "999" });
            string scan = "SCAN {0} 2 2 0 90 -45 45\n1 0 0\n0 1 0\n-\n{1} 1 1\n";
            File.WriteAllText(F("zf.zfs"), string.Format(scan, "s", 2));
            File.WriteAllText(F("fa.fls"), string.Format(scan, "s", 3));
            File.WriteAllText(F("two.e57"), string.Format(scan, "s1", 4) + string.Format(scan, "s2", 5));

            using (Dialogs d = new Dialogs())
            {
                Import(d, Grid(dir, "grid.xyz"));
                Export(d, "grid", F("u.laz"), 3);
                foreach (string f in new[] { "be.ply", "p7.las", "p1.las", "dem.asc", "rilievo.tif", "zf.zfs", "fa.fls", "u.laz" })
                    Import(d, F(f));
                d.On(Loader, Click("button_LoadAsciiFile")).On("Open", File_(F("two.e57")))
                    .On("Scansioni E57", f => { Dialogs.Find<CheckedListBox>(f, "checkedListBox_Scans").SetItemChecked(0, false); Dialogs.Click(f, "button_Ok"); })
                    .On(Manager, Answer("OK"));
                List<string> error = new List<string>();
                d.On(Loader, f =>
                {
                    byte[] laz = File.ReadAllBytes(F("u.laz"));
                    laz[104] |= 0x80;
                    File.WriteAllBytes(F("z.laz"), laz);
                    Dialogs.Click(f, "button_LoadAsciiFile");
                }).On("Open", File_(F("z.laz"))).On(Manager, Answer("OK", error));
                CdPcl(d);
                Assert.Equal(new[] { "Importazione terminata con errore!" }, error);
            }
            Assert.Equal(new double[] { 1.5, 2, 3, -4, 5, 6.25 }, Points("be"));
            Assert.Equal(new byte[] { 10, 20, 30, 10, 20, 30 }, CModelStore.Find("be").Rgb);
            Assert.Equal(new[] { 1000.05, 1000, 999.5, 1001.05, 1002, 999.5 }, Points("p7").Select(v => Math.Round(v, 6)));
            Assert.Equal(new byte[] { 200, 100, 255, 200, 100, 255 }, CModelStore.Find("p7").Rgb);
            Assert.Equal(new double[] { 1, 2, 3 }, Points("p1"));
            Assert.Null(CModelStore.Find("p1").Rgb);

            CCloudModel dem = CModelStore.Find("dem");
            Assert.Equal(new double[] { 105, 225, 1, 115, 225, 2, 125, 225, 3, 105, 215, 4, 115, 215, 5, 105, 205, 7, 115, 205, 8, 125, 205, 9 }, dem.Xyz);
            CSelection tin = Assert.Single(dem.Selections);
            Assert.True(tin.FromAsc);
            Assert.Equal("dem_ASC", tin.Name);
            // the two full cells on the left, two triangles each
            Assert.Equal(new[] { 3, 4, 0, 0, 4, 1, 5, 6, 3, 3, 6, 4 }, tin.Triangles);
            Assert.Equal(Enumerable.Range(0, 8), tin.Indices);

            Assert.Equal(new double[] { 501, 999, 0, 503, 999, 1, 505, 999, 2, 501, 997, 10, 503, 997, 11, 505, 997, 12 }, Points("rilievo"));
            Assert.False(File.Exists(F("rilievo.asc")));
            Assert.True(File.Exists(F("rilievo.bpc")));
            // Z+F (line by line), FARO and E57: row by row; the cell with no return left out
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 2, 1, 1 }, Points("zf"));
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 3, 1, 1 }, Points("fa"));
            Assert.Null(CModelStore.Find("two_s1"));
            Assert.Equal(new double[] { 1, 0, 0, 0, 1, 0, 5, 1, 1 }, Points("two_s2"));
            Assert.Equal(Points("grid").Select(v => Math.Round(v, 6)), Points("u").Select(v => Math.Round(v, 6)));
            Assert.Null(CModelStore.Find("z"));
        }

        const string Setter = "Gestione Entita";

        /// <summary>The grid as a drawn model, its entity picked first (as the user selects it before the command).</summary>
        static Entity DrawnGrid(Drawing dwg, string dir)
        {
            Grid(dir, "grid.xyz");
            new PointCloudLoaderThread.CLoaderThread().InsertModelFromASCIIMgd(dir, "grid.xyz", false);
            new PointCloudLoader.CLoader().CreateCustomEntityMgd("grid");
            Entity cloud = dwg.Entities.Single(e => e.Type == "CDPOINTCLOUD");
            dwg.PickFirst.Add(cloud);
            return cloud;
        }

        /// <summary>cd_pcle on the picked-first cloud: its open form.</summary>
        static Form CdPcle()
        {
            Host.Commands.Submit("cd_pcle\n");
            return Application.OpenForms.Cast<Form>().Single(f => f.Text == Setter);
        }

        /// <summary>
        /// cd_pcle takes the cloud picked first (or picked with its button); display mode, colours,
        /// limits, point size and dynamic zoom go to its entity and stay with the model: the form
        /// opened again on the cloud shows them.
        /// </summary>
        [Fact]
        public void CdPcle_DisplaySettings_GoToTheEntity_AndStayWithTheModel()
        {
            Drawing dwg = Suite.Start();
            Clear();
            Entity cloud = DrawnGrid(dwg, Suite.NewCdPath());
            using (Form f = CdPcle())
            {
                Assert.Equal("grid", Dialogs.Find<TextBox>(f, "textBox_EntityName").Text);
                Dialogs.Find<RadioButton>(f, "radioButton_Tri").PerformClick();
                Dialogs.Find<RadioButton>(f, "radioButton_PointsLayerColor").PerformClick();
                Dialogs.Find<RadioButton>(f, "radioButton_TrianglesLayerColor").PerformClick();
                Dialogs.Find<TextBox>(f, "textBox_NPV2D").Text = "5000";
                Dialogs.Find<TextBox>(f, "textBox_NPV3D").Text = "abc";
                Dialogs.Find<TextBox>(f, "textBox_DIMPN").Text = (0.05).ToString(CultureInfo.CurrentCulture);
                Dialogs.Find<CheckBox>(f, "checkBox_DynamicZoom").Checked = true;
                Dialogs.Click(f, "button_OK");
            }
            object[] expected = { 2, 1, 1, 5000, 100000, 0.05, 1 };
            int[] codes = { 70, 71, 72, 91, 92, 40, 290 };
            Assert.Equal(expected, codes.Select(c => cloud.Data[c]));

            // opened again with nothing picked first: the cloud is picked on the command line
            dwg.PickFirst.Clear();
            using (Form f = CdPcle())
            {
                Assert.Equal("Nessuna Entita' Selezionata", Dialogs.Find<TextBox>(f, "textBox_EntityName").Text);
                Host.Commands.WaitInput = () => cloud.Handle;
                try
                {
                    Dialogs.Click(f, "button_SelectEntity");
                }
                finally
                {
                    Host.Commands.WaitInput = null;
                }
                Assert.Equal("grid", Dialogs.Find<TextBox>(f, "textBox_EntityName").Text);
                Assert.True(Dialogs.Find<RadioButton>(f, "radioButton_Tri").Checked);
                Assert.True(Dialogs.Find<RadioButton>(f, "radioButton_PointsLayerColor").Checked);
                Assert.True(Dialogs.Find<RadioButton>(f, "radioButton_TrianglesLayerColor").Checked);
                Assert.Equal("5000", Dialogs.Find<TextBox>(f, "textBox_NPV2D").Text);
                Assert.True(Dialogs.Find<CheckBox>(f, "checkBox_DynamicZoom").Checked);
                Dialogs.Click(f, "button_Cancel");
            }
            Assert.Equal(expected, codes.Select(c => cloud.Data[c]));
        }

        /// <summary>
        /// The selections of the model: ">>" / "<<" stay inside the form, whose wide width shows the
        /// list and the matrix buttons (Mono's font scales the controls up); checking one activates
        /// it (the entity shows the active ones), a rename to a name in use is refused, a rename
        /// and a delete change the model; "Esporta ASCII Selezioni" writes the points of the active
        /// selections, once each.
        /// </summary>
        [Fact]
        public void CdPcle_Selections_ActivateRenameDeleteAndExport()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            Entity cloud = DrawnGrid(dwg, dir);
            CCloudModel m = CModelStore.Find("grid");
            m.Selections.Add(new CSelection { Name = "A", Indices = new[] { 0, 1, 2 }, Active = true });
            m.Selections.Add(new CSelection { Name = "B", Indices = new[] { 2, 11 } });
            m.Selections.Add(new CSelection { Name = "C", Indices = new[] { 99 } });
            string xyz = Path.Combine(dir, "sel.xyz");
            List<string> refused = new List<string>();
            using (Form f = CdPcle())
            {
                ListView list = Dialogs.Find<ListView>(f, "listView_Selection");
                Button wide = Dialogs.Find<Button>(f, "button_wide");
                for (int k = 0; k < 2; k++)
                {
                    Dialogs.Click(f, "button_wide");
                    Assert.True(wide.Right <= f.ClientSize.Width, wide.Text + " inside the form");
                    Assert.Equal(wide.Text == "<<", list.Right <= f.ClientSize.Width && Dialogs.Find<GroupBox>(f, "groupBox4").Right <= f.ClientSize.Width);
                }
                Assert.Equal(new[] { "A True", "B False", "C False" }, list.Items.Cast<ListViewItem>().Select(i => i.Text + " " + i.Checked));
                list.Items[1].Checked = true;
                Assert.Equal("A;B", cloud.Data[300]);

                MethodInfo before = typeof(ListView).GetMethod("OnBeforeLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                MethodInfo after = typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance);
                using (Dialogs d = new Dialogs().On("", Answer("OK", refused)))
                {
                    before.Invoke(list, new object[] { new LabelEditEventArgs(2) });
                    after.Invoke(list, new object[] { new LabelEditEventArgs(2, "A") });
                }
                before.Invoke(list, new object[] { new LabelEditEventArgs(1) });
                after.Invoke(list, new object[] { new LabelEditEventArgs(1, "Bordo") });

                list.Items[0].Selected = true;
                list.Items[0].Focused = true;
                ToolStripMenuItem erase = (ToolStripMenuItem)f.GetType().GetField("eliminaToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                erase.PerformClick();

                using (Dialogs d = new Dialogs().On("Save As", File_(xyz)))
                    Dialogs.Click(f, "button_Save_Ascii_Selection");
                Dialogs.Click(f, "button_OK");
            }
            Assert.Contains("non può essere rinominata", Assert.Single(refused));
            Assert.Equal(new[] { "Bordo True", "C False" }, m.Selections.Select(x => x.Name + " " + x.Active));
            Assert.Equal(new[] { "2 0 0.2", "1 1 0.3" }, File.ReadAllLines(xyz));
        }

        /// <summary>
        /// The 4x4 matrix of the drawn model: a matrix file (90 degrees about Z, then 10.5, 5, 2)
        /// imported and applied moves the entity; exported it gives the same rows; undone the
        /// entity is back where it was.
        /// </summary>
        [Fact]
        public void CdPcle_MatrixImportApplyExportAndUndo()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            Entity cloud = DrawnGrid(dwg, dir);
            string mat = Path.Combine(dir, "mat.txt"), back = Path.Combine(dir, "back.txt");
            File.WriteAllLines(mat, new[] { "0 -1 0 10.5", "1;0;0;5", "0\t0\t1\t2", "0 0 0 1" });
            List<Pnt> moved = null;
            using (Form f = CdPcle())
            {
                using (Dialogs d = new Dialogs()
                    .On("Importa matrice di rototraslazione", f2 => Dialogs.Click(f2, "buttonselfile"))
                    .On("Open", File_(mat))
                    .On("Importa matrice di rototraslazione", f2 => Dialogs.Click(f2, "button_apply_mat")))
                {
                    Dialogs.Click(f, "button_matimp");
                    Assert.Equal(0, d.Pending);
                }
                moved = cloud.Points.ToList();
                using (Dialogs d = new Dialogs()
                    .On("Esporta matrice di rototraslazione", f2 => Dialogs.Click(f2, "buttonselfile"))
                    .On("Save As", File_(back))
                    .On("Esporta matrice di rototraslazione", f2 => ((ToolStrip)f2.Controls.Find("toolStrip1", true)[0]).Items[0].PerformClick()))
                {
                    Dialogs.Click(f, "button_matexp");
                    Assert.Equal(0, d.Pending);
                }
                Dialogs.Click(f, "button_invert");
                Dialogs.Click(f, "button_OK");
            }
            // x' = -y + 10.5, y' = x + 5, z' = z + 2 over the grid 0..9 x 0..9 x 0..2.7
            Assert.Equal(new[] { new Pnt(1.5, 5, 2), new Pnt(10.5, 14, 4.7) }, moved);
            Assert.Equal(new[] { "0 -1 0 10.5", "1 0 0 5", "0 0 1 2", "0 0 0 1" }, File.ReadAllLines(back));
            Assert.Equal(new[] { new Pnt(0, 0, 0), new Pnt(9, 9, 2.7) }, cloud.Points);
        }

        /// <summary>The matrix in Italian (decimal comma): the file keeps its decimal point, read and written.</summary>
        [Fact]
        public void CdPcle_MatrixImportApplyExportAndUndo_InItalian()
        {
            Suite.InItalian(CdPcle_MatrixImportApplyExportAndUndo);
        }

        /// <summary>
        /// A second matrix file chosen in the same import dialog replaces the first: applied, it
        /// moves the entity as the second says. An export whose folder is gone when OK is pressed
        /// is reported, and no file is written.
        /// </summary>
        [Fact]
        public void CdPcle_SecondMatrixImportReplacesTheFirst_FailedExportIsReported()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            Entity cloud = DrawnGrid(dwg, dir);
            string first = Path.Combine(dir, "first.txt"), mat = Path.Combine(dir, "mat.txt"), gone = Path.Combine(dir, "gone"), back = Path.Combine(gone, "back.txt");
            File.WriteAllLines(first, new[] { "1 0 0 100", "0 1 0 0", "0 0 1 0", "0 0 0 1" });
            File.WriteAllLines(mat, new[] { "0 -1 0 10", "1 0 0 5", "0 0 1 2", "0 0 0 1" });
            Directory.CreateDirectory(gone);
            List<string> messages = new List<string>();
            using (Form f = CdPcle())
            {
                using (Dialogs d = new Dialogs()
                    .On("Importa matrice di rototraslazione", f2 => Dialogs.Click(f2, "buttonselfile"))
                    .On("Open", File_(first))
                    .On("Importa matrice di rototraslazione", f2 => Dialogs.Click(f2, "buttonselfile"))
                    .On("Open", File_(mat))
                    .On("Importa matrice di rototraslazione", f2 => Dialogs.Click(f2, "button_apply_mat")))
                {
                    Dialogs.Click(f, "button_matimp");
                    Assert.Equal(0, d.Pending);
                }
                Assert.Equal(new[] { new Pnt(1, 5, 2), new Pnt(10, 14, 4.7) }, cloud.Points);
                using (Dialogs d = new Dialogs()
                    .On("Esporta matrice di rototraslazione", f2 => Dialogs.Click(f2, "buttonselfile"))
                    .On("Save As", File_(back))
                    .On("Esporta matrice di rototraslazione", f2 =>
                    {
                        Directory.Delete(gone);
                        ((ToolStrip)f2.Controls.Find("toolStrip1", true)[0]).Items[0].PerformClick();
                    })
                    .On("Attenzione", Answer("OK", messages)))
                {
                    Dialogs.Click(f, "button_matexp");
                    Assert.Equal(0, d.Pending);
                }
                Dialogs.Click(f, "button_OK");
            }
            Assert.Contains("back.txt", Assert.Single(messages));
            Assert.False(File.Exists(back));
        }

        /// <summary>
        /// Two grids 5 m apart merge into a BPC of 200 points keeping the overlaps, 150 without
        /// (the 50 points of the second inside the first are dropped); drawing a model adds its
        /// cloud entity and closes the loader.
        /// </summary>
        [Fact]
        public void CdPcl_MergesWithAndWithoutOverlaps_AndDrawsTheModel()
        {
            Drawing dwg = Suite.Start();
            Clear();
            string dir = Suite.NewCdPath();
            string a = Grid(dir, "a.xyz"), b = Grid(dir, "b.xyz", 5);
            string keep = Path.Combine(dir, "keep.bpc"), drop = Path.Combine(dir, "drop.bpc");
            string[][] rows = null;
            using (Dialogs d = new Dialogs())
            {
                Import(d, a);
                Import(d, b);
                d.On(Loader, Click("button_CloudMerge")).On("Save As", File_(keep)).On(Manager, Answer("Yes")).On("CIVIL Design", Answer("OK"));
                d.On(Loader, Click("button_CloudMerge")).On("Save As", File_(drop)).On(Manager, Answer("No")).On("CIVIL Design", Answer("OK"));
                foreach (string f in new[] { keep, drop })
                    d.On(Loader, Click("button_LoadBinaryFile")).On("Open", File_(f));
                d.On(Loader, f => rows = Rows(f));
                d.On(Loader, f => { Select(f, "b"); Dialogs.Click(f, "button_Draw"); });
                CdPcl(d, false);
            }
            Assert.Equal(new[] { "a 100", "b 100", "keep 200", "drop 150" }, rows.Select(r => r[0] + " " + r[1]));
            Entity cloud = Assert.Single(dwg.Entities, e => e.Type == "CDPOINTCLOUD");
            Assert.Equal("b", cloud.Data[1]);
            Assert.Equal(100, cloud.Data[90]);
            Assert.Equal(new[] { new Pnt(5, 0, 0), new Pnt(14, 9, 2.7) }, cloud.Points);
            Assert.Equal(1, new PointCloudLoader.CLoader().GetIsEntityMgd("b"));
        }
    }
}
