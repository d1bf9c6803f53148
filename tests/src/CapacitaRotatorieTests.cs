using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CadHost;
using CapacitaRotatorieLib;
using Quatania.Tests.Helpers;
using SetraLib;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 004: the roundabout capacity tool (cdcaprot), its project file and its computation.</summary>
    public class CapacitaRotatorieTests
    {
        const string Titolo = "Capacità delle rotatorie";

        /// <summary>
        /// A project of four arms, E N W S counterclockwise, 600 eph entering each; of each entry 30 %
        /// takes the first exit, 40 % the second, 30 % the third (columns = entries, rows = exits).
        /// </summary>
        static string Progetto(string angoloNord = "90", string ann = "8")
        {
            string[] nomi = { "Est", "Nord", "Ovest", "Sud" };
            string[] angoli = { "0", angoloNord, "180", "270" };
            int[] quota = { 0, 30, 40, 30 };
            string x = "<NewDataSet><Nome><NomeRot>Rotatoria</NomeRot></Nome><NumeroRami><Numero>4</Numero></NumeroRami>"
                + "<Raggio><ValoreRaggio>30</ValoreRaggio></Raggio><LarghezzaAnello><ANN>" + ann + "</ANN></LarghezzaAnello>";
            for (int i = 0; i < 4; i++)
                x += "<Rami><NomeRami>" + nomi[i] + "</NomeRami><Angoli>" + angoli[i] + "</Angoli></Rami>";
            for (int i = 0; i < 4; i++)
                x += "<GeometriaSetra><SEP>7.5</SEP><ENT>3.5</ENT></GeometriaSetra>";
            for (int i = 0; i < 4; i++)
                x += "<GeometriaKimber><V>3.5</V><E>3.5</E><Lsv>10</Lsv><RadIng>10</RadIng><AngIng>20</AngIng></GeometriaKimber>";
            for (int j = 0; j < 4; j++)
                x += "<DistribuzioneFlussi>" + string.Concat(Enumerable.Range(0, 4).Select(i =>
                    "<" + nomi[i] + ">" + quota[(j - i + 4) % 4] + "</" + nomi[i] + ">")) + "</DistribuzioneFlussi>";
            for (int i = 0; i < 4; i++)
                x += "<FlussiEntrata><FlussoEntrata>600</FlussoEntrata></FlussiEntrata>";
            return x + "<PeriodoAnalisi><Periodo>0.25</Periodo></PeriodoAnalisi>"
                + "<HeaderFooter><Header>Comune di Prova</Header><Footer>Verifica</Footer></HeaderFooter></NewDataSet>";
        }

        static string Scrivi(string xml)
        {
            string f = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(f, xml);
            return f;
        }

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
            all.First(c => c.GetType() == typeof(ComboBox) && c.TabIndex == 1).Text = file;
            all.OfType<Button>().First(b => b.TabIndex == 4).PerformClick();
        }

        /// <summary>The user types in a cell and leaves it for the next row.</summary>
        static void Modifica(DataGridView g, int riga, int col, string testo)
        {
            g.CurrentCell = g[col, riga];
            g.BeginEdit(true);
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
            return double.Parse(Ctl<Label>(f, name).Text, CultureInfo.CurrentCulture);
        }

        static void Vicini(double atteso, IEnumerable<double> valori, double tol = 0.05)
        {
            foreach (double v in valori)
                Assert.InRange(v, atteso - tol, atteso + tol);
        }

        /// <summary>
        /// cdcaprot opens the tool the CAD way; File → Apri loads a symmetric 4-arm project: equal
        /// circulating flows, and in each method the capacities worked out by hand (SETRA: Qd = 800,
        /// C = 770, simple = total capacity 687.9 an entry; Kimber: C = 781.5, 726.0 an entry). A new
        /// entry flow typed in recomputes the flows along the circulation (E → N → W → S).
        /// </summary>
        [Fact]
        public void Cdcaprot_OpensAProjectAndComputesTheRoundabout()
        {
            Suite.Start();
            string file = Scrivi(Progetto());
            double[] qc = null, qd = null, kSetra = null, qekSetra = null, qAstSetra = null, kKimber = null, qekKimber = null, qcDopo = null;
            double ctotSetra = 0, qekTotKimber = 0, deltaMin = 0, qeTot = 0;
            string[] los = null, colonne = null;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f =>
                {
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
                    Modifica(Grid(f, "dataGridViewInFlow"), 0, 0, "900");
                    qcDopo = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                    qeTot = Convert.ToDouble(Grid(f, "dataGridViewInFlow")[0, 4].Value);
                    f.Close();
                })
                .On("Open", f => RispondiFile(f, file)))
            {
                Host.Commands.Submit("cdcaprot\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "Uscita", "Est", "Nord", "Ovest", "Sud" }, colonne);
            Vicini(600, qc);
            Vicini(800, qd);
            Vicini(770, kSetra);
            Assert.Equal(770.0 / 600 - 1, deltaMin, 2);
            Vicini(687.93, qekSetra);
            Vicini(687.93, qAstSetra);
            Assert.Equal(2751.7, ctotSetra, 1);
            Vicini(781.5, kKimber);
            Vicini(726.0, qekKimber);
            Assert.Equal(2904.2, qekTotKimber, 1);
            Assert.All(los, l => Assert.Equal("C", l));
            Assert.Equal(new double[] { 600, 810, 690, 600 }, qcDopo.Select(v => Math.Round(v, 1)));
            Assert.Equal(2700, qeTot);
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
            string file = Scrivi(Progetto("22.5", "7.5"));
            string copia = Path.Combine(Path.GetTempPath(), "rot-" + Guid.NewGuid().ToString("N") + ".xml");
            double[] inNuovo = null, matriceNuovo = null, qcPrima = null, qcDopo = null;
            string titolo = null;
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                using (Dialogs d = new Dialogs()
                    .On(Titolo, f =>
                    {
                        Menu(f, "apriToolStripMenuItem").PerformClick();
                        qcPrima = Colonna(Grid(f, "dataGridViewRingFlow"), "Column3");
                        Menu(f, "salvaComeToolStripMenuItem").PerformClick();
                        titolo = f.Text;
                        Menu(f, "nuovoToolStripMenuItem").PerformClick();
                        inNuovo = Colonna(Grid(f, "dataGridViewInFlow"), "Column1");
                        matriceNuovo = Enumerable.Range(1, 4).SelectMany(c => Colonna(Grid(f, "dataGridViewFlowMatrix"), "In" + c)).ToArray();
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
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            DataSet letto = new DataSet(), scritto = new DataSet();
            letto.ReadXml(file);
            scritto.ReadXml(copia);
            foreach (DataTable t in letto.Tables)
                Assert.Equal(t.Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray.Select(v => double.TryParse((string)v,
                        NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n.ToString(CultureInfo.InvariantCulture) : v))),
                    scritto.Tables[t.TableName].Rows.Cast<DataRow>().Select(r => string.Join(";", r.ItemArray.Select(v => double.TryParse((string)v,
                        NumberStyles.Float, CultureInfo.InvariantCulture, out double n) ? n.ToString(CultureInfo.InvariantCulture) : v))));
            Assert.Equal(Titolo + " - " + Path.GetFileName(copia), titolo);
            Assert.All(inNuovo, v => Assert.Equal(0, v));
            Assert.All(matriceNuovo, v => Assert.Equal(0, v));
            Assert.Equal(qcPrima, qcDopo);
        }

        /// <summary>The standalone start keeps its licence check: with no licence the tool does not open.</summary>
        [Fact]
        public void StandaloneStart_RefusesWithoutALicence()
        {
            Suite.Start();
            bool visto = false;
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
            Assert.Equal(766.67, Setra.Disturbo(600, 500, 7.5, 8), 2);
            Assert.Equal(793.33, Setra.Capacita(Setra.Disturbo(600, 500, 7.5, 8), 3.5), 2);
            Assert.Equal(600, Setra.Disturbo(600, 500, 15, 8), 6);
            Capacita s = Setra.Coefficienti(7.5, 3.5, 8);
            Assert.Equal(793.33, s.Calcola(600, 500), 2);
            Capacita k = Kimber.Coefficienti(3.5, 3.5, 10, 10, 20, 60);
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
            Assert.Equal(new double[] { 0, 0, 100 }, Flussi.Circolanti(soloVersoSecondo, new double[] { 100, 0, 0 }, angoli));
            double[,] inversione = new double[3, 3];
            inversione[0, 0] = 100;
            Assert.Equal(new double[] { 0, 50, 50 }, Flussi.Circolanti(inversione, new double[] { 50, 0, 0 }, angoli));

            double[,] distr = { { 0, 50, 50 }, { 50, 0, 50 }, { 50, 50, 0 } };
            Capacita[] c = { new Capacita(1000, 1, 0), new Capacita(-10, 1, 0), new Capacita(1000, 1, 0) };
            double[] tot = new Rotatoria(distr, new double[] { 0, 120, 240 }, c).Totale();
            Assert.Equal(0, tot[1]);
            // the third entry (240°) sees only the second's flow, the first sees half the third's
            Assert.Equal(500, tot[0], 6);
            Assert.Equal(1000, tot[2], 6);
            Assert.Equal("F", LivelloServizio.Calcola(900, 800, 0.25).LOS);
            Assert.Equal("A", LivelloServizio.Calcola(100, 1000, 0.25).LOS);
        }
    }
}
