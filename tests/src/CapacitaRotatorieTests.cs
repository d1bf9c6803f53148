/*
 * Exercises the roundabout capacity tool end to end and checks its formulas directly. Most tests
 * start the suite and write a project XML to a uniquely named temp file. They then register
 * Dialogs handlers by window title, listing a title once per expected appearance, and submit
 * cdcaprot to the CAD host. The main-form handler copies values into locals, and the assertions on
 * them run after the tool has closed. File dialogs are answered through RispondiFile and menu
 * items are found through Menu, while grids and labels are read with Colonna and Etichetta. The
 * last two tests call Setra, Kimber, Flussi, Rotatoria and LivelloServizio with no window at all.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using DocumentFormat.OpenXml.Packaging;
using CapacitaRotatorieLib;
using Quatania.Tests.Helpers;
using SetraLib;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Quatania.Tests
{
    /// <summary>Part 004: the roundabout capacity tool (cdcaprot), its project file and its computation.</summary>
    public class CapacitaRotatorieTests
    {
        /// <summary>
        /// Caption the main-form handlers are keyed on; after a save, the window caption must read
        /// this text, a dash and the saved file name.
        /// </summary>
        const string Titolo = "Capacità delle rotatorie";

        /// <summary>
        /// A project of four arms, E N W S counterclockwise, 600 eph entering each; of each entry 30 %
        /// takes the first exit, 40 % the second, 30 % the third (columns = entries, rows = exits).
        /// </summary>
        static string Progetto(string angoloNord = "90", string ann = "8", bool estVersoOvest = false)
        {
            // Arms are listed in the counterclockwise order of their angles, and the circulation
            // runs in this order (E to N to W to S), so index arithmetic modulo 4 below walks the
            // ring.
            string[] nomi = { "Est", "Nord", "Ovest", "Sud" };
            string[] angoli = { "0", angoloNord, "180", "270" };
            int[] quota = { 0, 30, 40, 30 };
            // Share of entry i that leaves at exit j, chosen by how many arms on j lies from i.
            // For entry Est (i = 0), exit Nord gives quota[1] = 30, Ovest quota[2] = 40, Sud
            // quota[3] = 30 and Est itself quota[0] = 0. For entry Nord (i = 1), exit Est gives (0
            // - 1 + 4) % 4 = 3, so 30. With estVersoOvest the Est column instead sends 100 to
            // Ovest (j = 2). Every column sums to 100.
            Func<int, int, int> q = (j, i) => estVersoOvest && i == 0 ? (j == 2 ? 100 : 0) : quota[(j - i + 4) % 4];
            // The arguments are pasted into the XML unchanged, so angoloNord and ann must already
            // be in invariant notation such as 22.5, whatever the current culture.
            string x = "<NewDataSet><Nome><NomeRot>Rotatoria</NomeRot></Nome><NumeroRami><Numero>4</Numero></NumeroRami>"
                + "<Raggio><ValoreRaggio>30</ValoreRaggio></Raggio><LarghezzaAnello><ANN>" + ann + "</ANN></LarghezzaAnello>";
            for (int i = 0; i < 4; i++)
                x += "<Rami><NomeRami>" + nomi[i] + "</NomeRami><Angoli>" + angoli[i] + "</Angoli></Rami>";
            for (int i = 0; i < 4; i++)
                x += "<GeometriaSetra><SEP>7.5</SEP><ENT>3.5</ENT></GeometriaSetra>";
            for (int i = 0; i < 4; i++)
                x += "<GeometriaKimber><V>3.5</V><E>3.5</E><Lsv>10</Lsv><RadIng>10</RadIng><AngIng>20</AngIng></GeometriaKimber>";
            // Each DistribuzioneFlussi element is exit row j, and its children, named after the
            // arms, are the entry columns, so a child's element name decides which column a share
            // lands in.
            for (int j = 0; j < 4; j++)
                x += "<DistribuzioneFlussi>" + string.Concat(Enumerable.Range(0, 4).Select(i =>
                    "<" + nomi[i] + ">" + q(j, i) + "</" + nomi[i] + ">")) + "</DistribuzioneFlussi>";
            for (int i = 0; i < 4; i++)
                x += "<FlussiEntrata><FlussoEntrata>600</FlussoEntrata></FlussiEntrata>";
            // The simulation test swaps this exact Periodo text for 1 by string replacement, so
            // the text must stay as written here.
            return x + "<PeriodoAnalisi><Periodo>0.25</Periodo></PeriodoAnalisi>"
                + "<HeaderFooter><Header>Comune di Prova</Header><Footer>Verifica</Footer></HeaderFooter></NewDataSet>";
        }

        static string Scrivi(string xml)
        {
            // A GUID in the name keeps repeated or parallel tests from overwriting each other's
            // project files.
            string f = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(f, xml);
            return f;
        }

        /// <summary>A project of three arms (0°, 100°, 230°) whose SETRA waiting-time chart runs to 10 s.</summary>
        const string TreBracci = "<NewDataSet><Nome><NomeRot>Rotatoria</NomeRot></Nome><NumeroRami><Numero>3</Numero></NumeroRami>"
            + "<Raggio><ValoreRaggio>25</ValoreRaggio></Raggio><LarghezzaAnello><ANN>9</ANN></LarghezzaAnello>"
            + "<Rami><NomeRami>Braccio 1</NomeRami><Angoli>0</Angoli></Rami><Rami><NomeRami>Braccio 2</NomeRami><Angoli>100</Angoli></Rami>"
            + "<Rami><NomeRami>Braccio 3</NomeRami><Angoli>230</Angoli></Rami>"
            + "<GeometriaSetra><SEP>6</SEP><ENT>4</ENT></GeometriaSetra><GeometriaSetra><SEP>10</SEP><ENT>5</ENT></GeometriaSetra>"
            + "<GeometriaSetra><SEP>6</SEP><ENT>4</ENT></GeometriaSetra>"
            + "<GeometriaKimber><V>3.5</V><E>4</E><Lsv>12</Lsv><RadIng>15</RadIng><AngIng>25</AngIng></GeometriaKimber>"
            + "<GeometriaKimber><V>3.5</V><E>5</E><Lsv>12</Lsv><RadIng>15</RadIng><AngIng>25</AngIng></GeometriaKimber>"
            + "<GeometriaKimber><V>3.5</V><E>4</E><Lsv>12</Lsv><RadIng>20</RadIng><AngIng>40</AngIng></GeometriaKimber>"
            + "<DistribuzioneFlussi><B1>0</B1><B2>30</B2><B3>55</B3></DistribuzioneFlussi>"
            + "<DistribuzioneFlussi><B1>60</B1><B2>0</B2><B3>35</B3></DistribuzioneFlussi>"
            + "<DistribuzioneFlussi><B1>40</B1><B2>70</B2><B3>10</B3></DistribuzioneFlussi>"
            + "<FlussiEntrata><FlussoEntrata>500</FlussoEntrata></FlussiEntrata><FlussiEntrata><FlussoEntrata>300</FlussoEntrata></FlussiEntrata>"
            + "<FlussiEntrata><FlussoEntrata>700</FlussoEntrata></FlussiEntrata><PeriodoAnalisi><Periodo>0.25</Periodo></PeriodoAnalisi>"
            + "<HeaderFooter><Header /><Footer /></HeaderFooter></NewDataSet>";

        static T Ctl<T>(Form f, string name) where T : Control
        {
            return Dialogs.Find<T>(f, name);
        }

        static DataGridView Grid(Form f, string name)
        {
            return Ctl<DataGridView>(f, name);
        }

        static ToolStripMenuItem Menu(Form f, string name)
        {
            // Declared as null first so that the lambda can call itself for the drop-down items.
            // The walk lists each item before its children, so First finds top-level and nested
            // items alike, and it throws if no item has the name.
            Func<ToolStripItemCollection, IEnumerable<ToolStripMenuItem>> all = null;
            all = items => items.OfType<ToolStripMenuItem>().SelectMany(i => new[] { i }.Concat(all(i.DropDownItems)));
            return all(Ctl<MenuStrip>(f, "menuStripMain").Items).First(i => i.Name == name);
        }

        /// <summary>Answers Mono's file dialog with a file name.</summary>
        static void RispondiFile(Form f, string file)
        {
            List<Control> all = new List<Control>();
            Action<Control> walk = null;
            walk = c => { foreach (Control x in c.Controls) { all.Add(x); walk(x); } };
            walk(f);
            // The dialog's controls are picked by exact type and tab index rather than by name:
            // the ComboBox of tab index 1 takes the file name and the button of tab index 4
            // confirms. GetType() == typeof(ComboBox) skips any subclass of ComboBox.
            all.First(c => c.GetType() == typeof(ComboBox) && c.TabIndex == 1).Text = file;
            all.OfType<Button>().First(b => b.TabIndex == 4).PerformClick();
        }

        /// <summary>The user types in a cell and leaves it for the next row.</summary>
        static void Modifica(DataGridView g, int riga, int col, string testo)
        {
            g.CurrentCell = g[col, riga];
            g.BeginEdit(true);
            // Moving to the row below after EndEdit makes the grid leave the cell as a user would,
            // so anything that reacts to leaving the cell sees the edit. The grid needs a row at
            // riga + 1; every edit here is in row 0.
            g.EditingControl.Text = testo;
            g.EndEdit();
            g.CurrentCell = g[col, riga + 1];
        }

        static double[] Colonna(DataGridView g, string col, int righe = 4)
        {
            return Enumerable.Range(0, righe).Select(r => Convert.ToDouble(g[col, r].Value)).ToArray();
        }

        static double Etichetta(Form f, string name)
        {
            // Parsed with the current culture, so a label written with a decimal comma reads
            // correctly under a culture that uses one.
            return double.Parse(Ctl<Label>(f, name).Text, CultureInfo.CurrentCulture);
        }

        static void Vicini(double atteso, IEnumerable<double> valori, double tol = 0.05)
        {
            // Each value must lie within tol of atteso, bounds included; an empty sequence passes.
            foreach (double v in valori)
                Assert.InRange(v, atteso - tol, atteso + tol);
        }

        /// <summary>
        /// cdcaprot opens the tool the CAD way; File → Apri loads a symmetric 4-arm project: equal
        /// circulating flows, and in each method the capacities worked out by hand (SETRA: Qd = 800,
        /// C = 770, simple = total capacity 687.9 an entry; Kimber: C = 781.5, 726.0 an entry). A new
        /// entry flow typed in recomputes the flows along the circulation (E → N → W → S); a fifth
        /// arm starts with no flow and the totals are recomputed.
        /// </summary>
        [Fact]
        public void Cdcaprot_OpensAProjectAndComputesTheRoundabout()
        {
            Suite.Start();
            string file = Scrivi(Progetto());
            // Filled inside the main-form handler and asserted only after the using block, once
            // the tool has closed and the command has returned.
            double[] qc = null, qd = null, kSetra = null, qekSetra = null, qAstSetra = null, kKimber = null, qekKimber = null, qcDopo = null;
            double[] quintoBraccio = null, totaliCinque = null, qeCinque = null;
            double ctotSetra = 0, qekTotKimber = 0, deltaMin = 0, qeTot = 0;
            string[] los = null, colonne = null;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
                    // Apri raises the Open dialog, which the Open handler registered below answers
                    // with the project file.
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    qc = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                    qd = Colonna(Grid(f, "dataGridViewCapacitySetra"), "QdSetra");
                    kSetra = Colonna(Grid(f, "dataGridViewCapacitySetra"), "KSetra");
                    qekSetra = Colonna(Grid(f, "dataGridViewCapacitySetra"), "QekSetra");
                    qAstSetra = Colonna(Grid(f, "dataGridViewTotCapSetra"), "QAstESetra");
                    ctotSetra = Etichetta(f, "labelCtotDataSetra");
                    deltaMin = Etichetta(f, "labelDeltaMinValSetra");
                    kKimber = Colonna(Grid(f, "dataGridViewCapacityKimber"), "KKimber");
                    qekKimber = Colonna(Grid(f, "dataGridViewCapacityKimber"), "QekKimber");
                    qekTotKimber = Etichetta(f, "labelInFlowCapTotDataKimber");
                    los = Enumerable.Range(0, 4).Select(r => (string)Grid(f, "dataGridViewServiceLevelSetra")["LOSSetra", r].Value).ToArray();
                    colonne = Grid(f, "dataGridViewFlowMatrix").Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText).ToArray();

                    Ctl<TabControl>(f, "tabControl").SelectedIndex = 1;
                    // Row 0, column 0 is the Est entry flow, and typing 900 over 600 recomputes
                    // the ring. In front of Nord pass 70 % of Est's 900 plus 30 % of Sud's 600:
                    // 630 + 180 = 810. In front of Ovest pass 70 % of Nord's 600 plus 30 % of
                    // Est's 900: 420 + 270 = 690. Est and Sud stay at 600.
                    Modifica(Grid(f, "dataGridViewInFlow"), 0, 0, "900");
                    qcDopo = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                    // Row 4 of the entry grid is the total row: 900 + 3 × 600 = 2700.
                    qeTot = Convert.ToDouble(Grid(f, "dataGridViewInFlow")[0, 4].Value);

                    // a fifth arm starts with nothing: its exit row and its entry column 0, its flow 0
                    Ctl<NumericUpDown>(f, "numericUpDownApproachNum").Value = 5;
                    DataGridView m = Grid(f, "dataGridViewFlowMatrix");
                    // Row 4 of the matrix is the fifth arm's exit row. It is read from column 1
                    // because column 0 holds the exit name under the Uscita header. In5 is the
                    // fifth entry column over the first four rows.
                    quintoBraccio = Enumerable.Range(1, 5).Select(c => Convert.ToDouble(m[c, 4].Value))
                        .Concat(Colonna(m, "In5")).ToArray();
                    // Row 5 is now the total row: each of the first four entry columns still sums
                    // to 100, and the fifth sums to 0.
                    totaliCinque = Enumerable.Range(1, 5).Select(c => Convert.ToDouble(m[c, 5].Value)).ToArray();
                    // Six rows of the entry grid: five arms and the total, which stays 2700
                    // because the new arm enters nothing.
                    qeCinque = Colonna(Grid(f, "dataGridViewInFlow"), "Column1", 6);
                    f.Close();
                })
                .On("Open", f => RispondiFile(f, file)))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "Uscita", "Est", "Nord", "Ovest", "Sud" }, colonne);
            // In front of Est pass 70 % of Sud's 600 (those bound for Nord and Ovest) and 30 % of
            // Ovest's 600 (those bound for Nord): 420 + 180 = 600. The same holds before every
            // entry of this symmetric project.
            Vicini(600, qc);
            Vicini(800, qd);
            Vicini(770, kSetra);
            // The least reserve equals capacity over demand less one: 770 / 600 - 1 ≈ 0.28,
            // checked to two decimals.
            Assert.Equal(770.0 / 600 - 1, deltaMin, 2);
            Vicini(687.93, qekSetra);
            Vicini(687.93, qAstSetra);
            // Four entries at 687.93 each give 2751.72, which is 2751.7 to one decimal.
            Assert.Equal(2751.7, ctotSetra, 1);
            Vicini(781.5, kKimber);
            Vicini(726.0, qekKimber);
            // The total is four times about 726.05, which the 0.05 tolerance above accepts as
            // 726.0.
            Assert.Equal(2904.2, qekTotKimber, 1);
            Assert.All(los, l => Assert.Equal("C", l));
            // Rounded to one decimal because the recomputed flows are sums of percentages of the
            // typed value and need not come out as exact doubles.
            Assert.Equal(new double[] { 600, 810, 690, 600 }, qcDopo.Select(v => Math.Round(v, 1)));
            Assert.Equal(2700, qeTot);
            Assert.All(quintoBraccio, v => Assert.Equal(0, v));
            Assert.Equal(new double[] { 100, 100, 100, 100, 0 }, totaliCinque);
            Assert.Equal(new double[] { 900, 600, 600, 600, 0, 2700 }, qeCinque);
        }

        /// <summary>
        /// File → Salva come under an Italian culture writes the tables of the project as they were
        /// read (an angle of 22.5°, a ring 7.5 m wide); Nuovo clears the flows, and the saved file
        /// opens again with the same grids.
        /// </summary>
        [Fact]
        public void SaveAs_New_Open_RoundTripUnderItalianCulture()
        {
            Suite.Start();
            // An angle and a ring width with decimals, so that saving under the Italian culture
            // shows whether numbers get written with a comma.
            string file = Scrivi(Progetto("22.5", "7.5"));
            string copia = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N") + ".xml");
            double[] inNuovo = null, matriceNuovo = null, qcPrima = null, qcDopo = null;
            string titolo = null;
            Suite.InItalian(() =>
            {
                using (Dialogs d = new Dialogs()
                    .On(Titolo, f =>
                    {
                        Menu(f, "apriToolStripMenuItem").PerformClick();
                        qcPrima = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                        // Salva come raises the Save As dialog, which is answered with copia; the
                        // caption read right after must name the saved file.
                        Menu(f, "salvaComeToolStripMenuItem").PerformClick();
                        titolo = f.Text;
                        // Nuovo must zero the entry flows and every matrix cell read below.
                        Menu(f, "nuovoToolStripMenuItem").PerformClick();
                        inNuovo = Colonna(Grid(f, "dataGridViewInFlow"), "Column1");
                        matriceNuovo = Enumerable.Range(1, 4).SelectMany(c => Colonna(Grid(f, "dataGridViewFlowMatrix"), "In" + c)).ToArray();
                        // The second Open handler answers this dialog, so the saved copy, not the
                        // original, is loaded again.
                        Menu(f, "apriToolStripMenuItem").PerformClick();
                        qcDopo = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                        f.Close();
                    })
                    .On("Open", f => RispondiFile(f, file))
                    .On("Save As", f => RispondiFile(f, copia))
                    .On("Open", f => RispondiFile(f, copia)))
                {
                    Host.Commands.Submit("cdcaprot\n");
                    Assert.Equal(0, d.Pending);
                }
            });
            DataSet letto = new DataSet(), scritto = new DataSet();
            letto.ReadXml(file);
            scritto.ReadXml(copia);
            // Every table of the original file is compared row by row with the table of the same
            // name in the copy. Values that parse as invariant numbers are rewritten in invariant
            // form, so 7.50 and 7.5 compare equal. A comma form such as 7,5 does not parse under
            // NumberStyles.Float, stays text and fails the match.
            foreach (DataTable t in letto.Tables)
                Assert.Equal(t.Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray.Select(v => double.TryParse((string)v,
                        NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n.ToString(CultureInfo.InvariantCulture) : v))),
                    scritto.Tables[t.TableName].Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray.Select(v => double.TryParse((string)v,
                        NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n.ToString(CultureInfo.InvariantCulture) : v))));
            Assert.Equal(Titolo + " - " + Path.GetFileName(copia), titolo);
            Assert.All(inNuovo, v => Assert.Equal(0, v));
            Assert.All(matriceNuovo, v => Assert.Equal(0, v));
            // Exact double equality: the reopened copy must give the very same ring flows as the
            // original.
            Assert.Equal(qcPrima, qcDopo);
        }

        static string Messaggio(Form box)
        {
            // Reads the text of Mono's message box from its private field msgbox_text. GetField
            // gives null when no such field exists, and the ?. then returns null instead of
            // throwing.
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
        }

        /// <summary>
        /// File → Esporta, HTML, Word and Excel, of the symmetric project: each writes a file whose
        /// tables hold the grids' values (the approach names included) and the charts as images:
        /// JPEG files beside the page, pictures in the document and in the workbook, one sheet per
        /// section with the legend on a sheet of its own. Then the HTML of a 3-arm project: its grids
        /// and all ten charts.
        /// </summary>
        [Fact]
        public void Exports_WriteTheGridsAndTheCharts()
        {
            Suite.Start();
            string progetto = Scrivi(Progetto()), treBracci = Scrivi(TreBracci);
            // The 3-arm export gets its own subfolder because both HTML exports write their charts
            // beside the page under the same JPEG names.
            string dir = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(dir, "tre"));
            List<string> messaggi = new List<string>();
            // Handlers follow the order in which the windows appear. After the first HTML export
            // comes a message box with an empty title, then one titled Esportazione after each of
            // Word and Excel, and another empty-titled one after the second HTML export. Each of
            // these stores its text in messaggi, in that order.
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    Menu(f, "impostaPaginaToolStripMenuItem").PerformClick();
                    Menu(f, "hTMLToolStripMenuItem").PerformClick();
                    Menu(f, "wordToolStripMenuItem").PerformClick();
                    // Lets queued window messages run between the Word and Excel exports and
                    // before the next project is opened.
                    Application.DoEvents();
                    Menu(f, "excelToolStripMenuItem").PerformClick();
                    Application.DoEvents();
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    Menu(f, "hTMLToolStripMenuItem").PerformClick();
                    f.Close();
                })
                .On("Open", f => RispondiFile(f, progetto))
                .On("Imposta pagina", f =>
                {
                    // every section, and the legend
                    foreach (TreeNode n in Ctl<TreeView>(f, "treeViewPrint").Nodes)
                    {
                        // Set false and then true, so that each node goes through a change of
                        // value even when it was already ticked.
                        n.Checked = false;
                        n.Checked = true;
                    }
                    Ctl<CheckBox>(f, "checkBoxLegend").Checked = true;
                    Dialogs.Click(f, "buttonOk");
                })
                .On("Esporta in HTML", f => RispondiFile(f, Path.Combine(dir, "rapporto.html")))
                .On("", f => { messaggi.Add(Messaggio(f)); f.Close(); })
                .On("Esportazione", f => { messaggi.Add(Messaggio(f)); f.Close(); })
                .On("Esportazione", f => { messaggi.Add(Messaggio(f)); f.Close(); })
                .On("Open", f => RispondiFile(f, treBracci))
                .On("Esporta in HTML", f => RispondiFile(f, Path.Combine(dir, "tre", "rapporto.html")))
                .On("", f => { messaggi.Add(Messaggio(f)); f.Close(); }))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }

            string html = File.ReadAllText(Path.Combine(dir, "rapporto.html"));
            // The Est row of the SETRA table, written with two decimals: the name, 600, 600, 800
            // and 770, the same leading values the Word table shows.
            Assert.Contains("<td>Est</td>\n<td>600.00</td>\n<td>600.00</td>\n<td>800.00</td>\n<td>770.00</td>", html);
            Assert.Contains("<td>Est</td>\n<td>0.78</td>", html);
            // Splitting on the literal tags counts them, so equal counts mean every bare <div> has
            // a closing tag; a div written with attributes is not counted.
            Assert.Equal(html.Split(new[] { "<div>" }, StringSplitOptions.None).Length, html.Split(new[] { "</div>" }, StringSplitOptions.None).Length);
            // the 3-arm project too: after the SETRA waiting-time chart (66 px a second) the next
            // charts draw their labels (the Kimber queue length ended the host)
            string tre = File.ReadAllText(Path.Combine(dir, "tre", "rapporto.html"));
            // Formatted with the current culture's N2 pattern, so the export must write this value
            // with the culture's group separator, for example 1,033.73 in English.
            Assert.Contains("<td>" + 1033.73.ToString("N2") + "</td>", tre);
            foreach (string img in new[] { "SetraTm", "SetraLmm", "SetraCap", "KimberTm", "KimberLmm", "KimberCap", "Flows", "Tm", "Lmm", "Cap" })
                foreach (string d in new[] { dir, Path.Combine(dir, "tre") })
                {
                    // Each chart must be referenced by an img tag and saved as a real JPEG,
                    // checked by the decoded image format rather than by the file extension.
                    Assert.Contains("<img src=\"" + img + ".jpg\"", File.ReadAllText(Path.Combine(d, "rapporto.html")));
                    using (Image i = Image.FromFile(Path.Combine(d, img + ".jpg")))
                        Assert.Equal(System.Drawing.Imaging.ImageFormat.Jpeg.Guid, i.RawFormat.Guid);
                }

            // Mono opens no document through the shell: the message says where each one is
            Assert.Equal("Esportazione terminata", messaggi[0]);
            Assert.Equal("Esportazione terminata", messaggi[3]);
            // The Word and Excel messages give their path after "File salvato in ", a 16-character
            // prefix that the offset skips.
            string[] file = messaggi.Skip(1).Take(2).Select(m => m.Substring(m.IndexOf("File salvato in ") + 16)).ToArray();
            Assert.Equal(new[] { ".docx", ".xlsx" }, file.Select(Path.GetExtension));

            using (WordprocessingDocument doc = WordprocessingDocument.Open(file[0], false))
            {
                // Every table of the document as rows of cell texts. tabelle[1] is the flow
                // matrix, whose row 5 is the total row of 100 for each entry.
                List<string[][]> tabelle = doc.MainDocumentPart.Document.Body.Descendants<W.Table>().Select(t =>
                    t.Elements<W.TableRow>().Select(r => r.Elements<W.TableCell>().Select(c => c.InnerText).ToArray()).ToArray()).ToList();
                Assert.Equal(new[] { "Uscita", "Est", "Nord", "Ovest", "Sud" }, tabelle[1][0]);
                Assert.Equal(new[] { "Totale", "100.00", "100.00", "100.00", "100.00" }, tabelle[1][5]);
                Assert.Equal(new[] { "Est", "600.00", "600.00", "800.00", "770.00", "0.28", "687.93", "687.93", "0.00" }, tabelle[6][1]);
                Assert.Equal(new[] { "Sud", "0.77", "21.93", "3.66", "21.93", "7.46", "44.78", "C" }, tabelle[12][4]);
                // Ten pictures, one per chart, matching the ten JPEG names checked for the HTML
                // export.
                Assert.Equal(10, doc.MainDocumentPart.ImageParts.Count());
            }

            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(file[1], false))
            {
                WorkbookPart wb = doc.WorkbookPart;
                List<X.Sheet> fogli = wb.Workbook.Descendants<X.Sheet>().ToList();
                Assert.Equal(new[] { "Geometria e flussi", "Dati Setra", "Grafici Setra", "Dati Kimber", "Grafici Kimber", "Grafici", "Legenda" },
                    fogli.Select(s => s.Name.Value));
                X.SharedStringItem[] testi = wb.SharedStringTablePart.SharedStringTable.Elements<X.SharedStringItem>().ToArray();
                // Maps each cell reference of sheet n to its text. A shared-string cell is looked
                // up in the shared string table by its index; any other cell gives its stored
                // value, or null when it has none.
                Func<int, Dictionary<string, string>> celle = n => ((WorksheetPart)wb.GetPartById(fogli[n].Id)).Worksheet.Descendants<X.Cell>()
                    .ToDictionary(c => c.CellReference.Value, c => c.DataType?.Value == X.CellValues.SharedString
                        ? testi[int.Parse(c.CellValue.Text)].InnerText : c.CellValue?.Text);
                Dictionary<string, string> geo = celle(0), setra = celle(1), legenda = celle(6);
                // the entry flows: header, four arms and the total
                Assert.Equal(new[] { "Qe", "600", "600", "600", "600", "2400" }, Enumerable.Range(23, 6).Select(r => geo["A" + r]));
                Assert.Equal(new[] { "Est", "600", "600", "800", "770", "0.28", "687.93", "687.93", "0" },
                    "ABCDEFGHI".Select(c => setra[c + "13"]));
                Assert.Equal(new[] { "Est", "0.78", "22.98", "3.83", "22.98", "7.76", "46.54", "C" }, "ABCDEFGH".Select(c => setra[c + "29"]));
                Assert.Equal("Ctot (eph) =", setra["A37"]);
                Assert.Equal("2751.7", setra["B37"]);
                Assert.Equal(new[] { "eph", "Autovetture equivalenti all'ora" }, new[] { legenda["A2"], legenda["B2"] });
                // Sheets 2, 4 and 5 are the three chart sheets, holding 3 SETRA, 3 Kimber and 4
                // general pictures, 10 in all as in the Word document.
                Assert.Equal(new[] { 3, 3, 4 }, new[] { 2, 4, 5 }.Select(n => ((WorksheetPart)wb.GetPartById(fogli[n].Id)).DrawingsPart.ImageParts.Count()));
            }
            // The Word and Excel files are not under dir, so they are removed by the paths taken
            // from the messages.
            foreach (string f in file)
                File.Delete(f);
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Imposta pagina: unticking "Metodo Kimber" unticks its pages; the print then queues the
        /// general page, the SETRA data and charts and the general charts, the legend after them.
        /// (Rendering the pages needs an installed printer: Mono's page settings refuse without one.)
        /// </summary>
        [Fact]
        public void PageSetup_ChoosesThePrintedPages()
        {
            Suite.Start();
            string file = Scrivi(Progetto());
            bool[] kimber = null;
            object pagine = null, legenda = null;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    Menu(f, "impostaPaginaToolStripMenuItem").PerformClick();
                    Type t = typeof(CapacitaRotatorieForm);
                    // PreparaStampa, _printPages and _showLegend are private members of the form
                    // reached by name, so renaming any of them breaks this test only when it runs.
                    t.GetMethod("PreparaStampa", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
                    pagine = t.GetField("_printPages", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    legenda = t.GetField("_showLegend", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                    f.Close();
                })
                .On("Open", f => RispondiFile(f, file))
                .On("Imposta pagina", f =>
                {
                    TreeView tree = Ctl<TreeView>(f, "treeViewPrint");
                    // Only the parent node is unticked here; the child and grandchild read next
                    // show whether the untick reached every level below it.
                    tree.Nodes["NodeKimber"].Checked = false;
                    kimber = new[] { tree.Nodes["NodeKimber"].Nodes["NodeKimberData"].Checked,
                        tree.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagCap"].Checked };
                    Dialogs.Click(f, "buttonOk");
                }))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { false, false }, kimber);
            Assert.Equal(new[] { PrintPages.General, PrintPages.Setra, PrintPages.SetraGraph, PrintPages.Graph }, ((List<PrintPages>)pagine).ToArray());
            Assert.Equal(true, legenda);
        }

        /// <summary>
        /// Simulazione → Riproduci, with "AVI" and a file: the window plays the project's roundabout
        /// (vehicles on the arms, in the ring, leaving) and records it until the analysis period, an
        /// hour, ends at 3600 s; over the hour the exits of each entry follow the distribution (all
        /// of Est to Ovest, 30/40/30 from the others); the file is a RIFF AVI whose header and index
        /// count every recorded JPEG frame, one a second played.
        /// </summary>
        [Fact]
        public void Simulation_PlaysTheRoundaboutAndRecordsAnAvi()
        {
            Suite.Start();
            // A period of 1 makes the analysis last an hour, 3600 s, which the recorded stop time
            // is checked against; estVersoOvest sends all of Est's traffic to Ovest.
            string file = Scrivi(Progetto(estVersoOvest: true).Replace("<Periodo>0.25</Periodo>", "<Periodo>1</Periodo>"));
            string avi = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N") + ".avi");
            int frames = 0;
            double tempo = 0;
            int[] stadi = null, entrati = null;
            int[,] usciti = null;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    Ctl<TabControl>(f, "tabControl").SelectedIndex = 4;
                    Ctl<CheckBox>(f, "checkBoxAvi").Checked = true;
                    // Opens the Save As dialog, which is answered with the AVI path.
                    Dialogs.Click(f, "buttonAviFile");
                    Ctl<TrackBar>(f, "trackBarVelocita").Value = 3;
                    Dialogs.Click(f, "buttonRiproduci");
                    // Single fails unless exactly one simulation window is open.
                    SimulaRotatoria.Environment sim = Application.OpenForms.OfType<SimulaRotatoria.Environment>().Single();
                    DateTime fine = DateTime.Now.AddSeconds(20);
                    // Pumps messages for at most 20 s of wall time, until 40 frames are recorded
                    // and someone is on stage 1. The deadline keeps a stalled simulation from
                    // hanging the test, and the asserts below then fail.
                    while ((sim.Frames < 40 || sim.OnStage[1] == 0) && DateTime.Now < fine)
                        Application.DoEvents();
                    stadi = sim.OnStage;
                    // the hour but its last 3 s at once, then the window plays them (a frame a second)
                    // and stops at the end of the period
                    frames = sim.Frames + 3;
                    for (int t = sim.Frames; t < 3597; t++)
                        sim.Advance(1);
                    fine = DateTime.Now.AddSeconds(20);
                    while (sim.Frames > 0 && DateTime.Now < fine)
                        Application.DoEvents();
                    tempo = sim.Time;
                    sim.Close();
                    // Counts are read after Close. Entered is indexed by entry; Left[i, j] counts
                    // vehicles from entry i to exit j, as the checks below use it.
                    entrati = sim.Entered;
                    usciti = sim.Left;
                    f.Close();
                })
                .On("Open", f => RispondiFile(f, file))
                .On("Save As", f => RispondiFile(f, avi)))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.True(stadi[0] + stadi[2] > 0 && stadi[1] > 0, string.Join(",", stadi));
            Assert.Equal(3600, tempo, 6);
            // About 600 vehicles an hour enter each arm, and the range allows 20 % either way.
            Assert.All(entrati, n => Assert.InRange(n, 480, 720));
            int[] daEst = Enumerable.Range(0, 4).Select(j => usciti[0, j]).ToArray();
            // All of Est's exits must fall at index 2, Ovest, as the estVersoOvest distribution
            // asks.
            Assert.Equal(daEst.Sum(), daEst[2]);
            for (int i = 1; i < 4; i++)
            {
                double tot = Enumerable.Range(0, 4).Sum(j => usciti[i, j]);
                Assert.InRange(tot, 450, 720);
                Assert.Equal(0, usciti[i, i]);
                // For entry i, the first exit (i + 1) % 4 should take 30 % and the second (i + 2)
                // % 4 should take 40 %, each within 8 points; the third exit takes the rest of the
                // total.
                Assert.InRange(usciti[i, (i + 1) % 4] / tot, 0.22, 0.38);
                Assert.InRange(usciti[i, (i + 2) % 4] / tot, 0.32, 0.48);
            }

            byte[] b = File.ReadAllBytes(avi);
            Func<int, int> u32 = i => BitConverter.ToInt32(b, i);
            Func<int, string> cc = i => System.Text.Encoding.ASCII.GetString(b, i, 4);
            Assert.Equal("RIFF", cc(0));
            // The RIFF size excludes the 8 bytes of the RIFF id and the size field itself.
            Assert.Equal(b.Length - 8, u32(4));
            Assert.Equal("AVI ", cc(8));
            // The 12-byte RIFF header and the 12 bytes of the LIST header with its hdrl id put the
            // avih chunk at offset 24. Its data starts 8 bytes later, and the total frame count is
            // its fifth 32-bit field, 16 bytes in.
            Assert.Equal("avih", cc(24));
            Assert.Equal(frames, u32(24 + 8 + 16));
            Assert.True(frames >= 40);
            // Finds the first movi list id; its chunks start right after the 4-byte id.
            int movi = Enumerable.Range(0, b.Length - 4).First(i => cc(i) == "movi");
            int at = movi + 4, n = 0;
            while (cc(at) == "00dc")
            {
                // Every 00dc chunk (stream 0 video) must hold a JPEG, which starts with the FF D8
                // start-of-image marker.
                Assert.Equal(new byte[] { 0xFF, 0xD8 }, b.Skip(at + 8).Take(2).ToArray());
                // Steps over the 8-byte chunk header, the data, and a pad byte when the size is
                // odd, because RIFF chunks are word aligned. A 1001-byte frame moves the offset by
                // 8 + 1001 + 1 = 1010 bytes.
                at += 8 + u32(at + 4) + u32(at + 4) % 2;
                n++;
            }
            Assert.Equal(frames, n);
            Assert.Equal("idx1", cc(at));
            // The idx1 index holds one 16-byte entry per frame.
            Assert.Equal(frames * 16, u32(at + 4));
            File.Delete(avi);
        }

        /// <summary>
        /// A chart switches to the approach view and opens enlarged on a double-click; the flow
        /// matrix copies with its headers and, after an edit, "Ripristina" puts it back; Esci closes.
        /// </summary>
        [Fact]
        public void ChartsMatrixCopyRestoreAndExit()
        {
            Suite.Start();
            string file = Scrivi(Progetto());
            GraphType vista = GraphType.Method;
            int categorie = 0;
            bool ingrandito = false;
            string copia = null;
            double modificato = 0, ripristinato = 0, totale = 0;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
                    Menu(f, "apriToolStripMenuItem").PerformClick();
                    // Index 1 of the chart-type box switches the waiting-time chart to the
                    // approach view, which is read back from TypeDraw.
                    Ctl<ComboBox>(f, "comboBoxTypeGraphWait").SelectedIndex = 1;
                    Graphic g = Ctl<Graphic>(f, "graphicWait");
                    vista = g.TypeDraw;
                    categorie = g.Categories;
                    // OnDoubleClick is protected, so it is invoked by reflection on the chart's
                    // inner labelChart to stand in for the user's double-click. DoEvents then lets
                    // the enlarged window appear.
                    typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(Dialogs.Find<Label>(g, "labelChart"), new object[] { EventArgs.Empty });
                    Application.DoEvents();
                    FormGraphics zoom = Application.OpenForms.OfType<FormGraphics>().Single();
                    // The enlarged window must be open and carry the chart's caption label as its
                    // title.
                    ingrandito = zoom.IsOpen && zoom.Text == Ctl<Label>(f, "labelGraphicWait").Text;
                    zoom.Close();

                    Ctl<TabControl>(f, "tabControl").SelectedIndex = 1;
                    DataGridView m = Grid(f, "dataGridViewFlowMatrix");
                    m.ClearSelection();
                    // Row 0 of the Est and Nord entry columns is selected and copied. The
                    // clipboard text must start with their two headers once any leading tabs are
                    // trimmed.
                    m[1, 0].Selected = true;
                    m[2, 0].Selected = true;
                    m.ContextMenuStrip.Items["copiaToolStripMenuItem"].PerformClick();
                    copia = Clipboard.GetText();
                    // Row 0 of the Nord column, Nord's share leaving at Est, goes from 30 to 55,
                    // so its total row becomes 100 - 30 + 55 = 125. Ripristina then puts back 30
                    // and a total of 100.
                    Modifica(m, 0, 2, "55");
                    modificato = Convert.ToDouble(m[2, 4].Value);
                    m.ContextMenuStrip.Items["ripristinaToolStripMenuItem"].PerformClick();
                    ripristinato = Convert.ToDouble(m[2, 0].Value);
                    totale = Convert.ToDouble(m[2, 4].Value);
                    // Esci closes the form itself, so this handler does not call Close.
                    Menu(f, "esciToolStripMenuItem").PerformClick();
                })
                .On("Open", f => RispondiFile(f, file)))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(GraphType.Approach, vista);
            Assert.Equal(2, categorie);
            Assert.True(ingrandito);
            Assert.StartsWith("Est\tNord", copia.TrimStart('\t'));
            Assert.Equal(125, modificato);
            Assert.Equal(30, ripristinato);
            Assert.Equal(100, totale);
        }

        /// <summary>The standalone start keeps its licence check: with no licence the tool does not open.</summary>
        [Fact]
        public void StandaloneStart_RefusesWithoutALicence()
        {
            Suite.Start();
            bool visto = false;
            // A window with the tool's title that is not the tool's form must appear, and it is
            // closed; the form itself must end up not shown.
            using (Dialogs d = new Dialogs().On(Titolo, f => { visto = !(f is CapacitaRotatorieForm); f.Close(); }))
            using (CapacitaRotatorieForm form = new CapacitaRotatorieForm())
            {
                form.ShowDialog();
                Assert.True(visto);
                Assert.False(form.Visible);
            }
        }

        /// <summary>
        /// The formulas at their check values: SETRA with a splitter island narrower and wider than
        /// 15 m, Kimber with the default geometry.
        /// </summary>
        [Fact]
        public void SetraAndKimber_CheckValues()
        {
            // At a splitter island of 7.5 m the second argument adds 166.67 to the first. At 15 m,
            // checked below, it adds nothing, so Disturbo returns exactly 600.
            Assert.Equal(766.67, Setra.Disturbo(600, 500, 7.5, 8), 2);
            Assert.Equal(793.33, Setra.Capacita(Setra.Disturbo(600, 500, 7.5, 8), 3.5), 2);
            Assert.Equal(600, Setra.Disturbo(600, 500, 15, 8), 6);
            Capacita s = Setra.Coefficienti(7.5, 3.5, 8);
            // Coefficienti packs the same SETRA geometry into a Capacita whose Calcola reproduces
            // the two-step result of 793.33.
            Assert.Equal(793.33, s.Calcola(600, 500), 2);
            Capacita k = Kimber.Coefficienti(3.5, 3.5, 10, 10, 20, 60);
            // The same Kimber geometry as the default project, giving the entry capacity of 781.5
            // that the roundabout test expects, with 600 as the first argument.
            Assert.Equal(781.5, k.Calcola(600, 0), 1);
            Assert.Equal(1060.5, Kimber.F(3.5, 3.5, 10), 6);
            Assert.Equal(0.44625, Kimber.Fc(3.5, 3.5, 10, 60), 6);
        }

        /// <summary>
        /// Circulating flows follow the arms by angle, not by row: with the rows in the order
        /// 0°, 240°, 120° a trip from the first arm to the second passes the third; a U-turn passes
        /// every other entry; an entry with no capacity gets no flow at total capacity.
        /// </summary>
        [Fact]
        public void RingFlows_FollowTheAngles_AndTotalCapacityDropsAnEntryWithoutCapacity()
        {
            double[] angoli = { 0, 240, 120 };
            double[,] soloVersoSecondo = new double[3, 3];
            soloVersoSecondo[1, 0] = 100;
            // Rows 0, 1 and 2 lie at 0°, 240° and 120°. The trip from row 0 to row 1 passes 120°
            // before it reaches 240°, so only row 2 sees the 100.
            Assert.Equal(new double[] { 0, 0, 100 }, Flussi.Circolanti(soloVersoSecondo, new double[] { 100, 0, 0 }, angoli));
            double[,] inversione = new double[3, 3];
            inversione[0, 0] = 100;
            // A U-turn from row 0 carries its 50 past both other entries: 50 in front of each of
            // them and none in front of itself.
            Assert.Equal(new double[] { 0, 50, 50 }, Flussi.Circolanti(inversione, new double[] { 50, 0, 0 }, angoli));

            double[,] distr = { { 0, 50, 50 }, { 50, 0, 50 }, { 50, 50, 0 } };
            // The middle entry's Capacita starts at -10, which gives that entry no capacity.
            Capacita[] c = { new Capacita(1000, 1, 0), new Capacita(-10, 1, 0), new Capacita(1000, 1, 0) };
            double[] tot = new Rotatoria(distr, new double[] { 0, 120, 240 }, c).Totale();
            Assert.Equal(0, tot[1]);
            // the third entry (240°) sees only the second's flow, the first sees half the third's
            Assert.Equal(500, tot[0], 6);
            Assert.Equal(1000, tot[2], 6);
            // 900 against 800 over a 0.25 period gives level F, while 100 against 1000 gives A.
            Assert.Equal("F", LivelloServizio.Calcola(900, 800, 0.25).LOS);
            Assert.Equal("A", LivelloServizio.Calcola(100, 1000, 0.25).LOS);
        }
    }
}
