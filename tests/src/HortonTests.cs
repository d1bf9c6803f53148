using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using CadHost;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 008: cdhorton, Horton ratios from the Strahler xdata or from data typed in the grid.</summary>
    public class HortonTests
    {
        /// <summary>9 / 3 / 1 streams (or <paramref name="counts"/>) of 1000 / 2000 / 4000 m and their basins of 1 / 3 / 9 km², xdata as cdstrahlerwgat writes it.</summary>
        static string Network(out string handles, params int[] counts)
        {
            if (counts.Length == 0)
                counts = new[] { 9, 3, 1 };
            StringBuilder sb = new StringBuilder("<drawing>");
            List<string> h = new List<string>();
            int n = 0;
            foreach (int order in new[] { 1, 2, 3 })
                for (int i = 0; i < counts[order - 1]; i++)
                    foreach (bool basin in new[] { false, true })
                    {
                        string handle = (0x500 + n++).ToString("X");
                        h.Add(handle);
                        double len = 1000 * (1 << (order - 1)), area = basin ? 1e6 * new[] { 1, 3, 9 }[order - 1] : 0;
                        sb.AppendFormat("<entity type='POLYLINE' handle='{0}' layer='CD-STRAHLER-{1}-{2}'><pt>0,0</pt><pt>{3},0</pt>" +
                            "<xdata app='CD-C_STRAHLER'><i code='1070'>{2}</i><i code='1040'>{4}</i><i code='1040'>{5}</i></xdata></entity>",
                            handle, basin ? "BAS" : "NET", order, len, basin ? 0 : len, area);
                    }
            handles = string.Join(" ", h);
            return sb.Append("</drawing>").ToString();
        }

        static DataGridView Grid(Form f, string name)
        {
            return Dialogs.Find<DataGridView>(f, name);
        }

        /// <summary>Per order N, L, A, then the ratios RB, RL, RA and the labels.</summary>
        static string Results(Form f)
        {
            DataGridView h = Grid(f, "dataGridViewHorton"), r = Grid(f, "dataGridViewResults");
            return string.Join("|", h.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value))))
                + "|" + string.Join("|", r.Rows.Cast<DataGridViewRow>().Select(row => string.Join(" ", row.Cells.Cast<DataGridViewCell>().Select(c => c.Value))))
                + "|" + string.Join("|", new[] { "l_RBm", "l_RLm", "l_RAm", "L_ord_max" }.Select(n => Dialogs.Find<Label>(f, n).Text));
        }

        const string Expected = "1 9 1.000 1.000000|2 3 2.000 3.000000|3 1 4.000 9.000000|1 3.00 2 2.00 3.00|2 3.00 3 2.00 3.00|" +
            "RB(medio) = 3.00|RL(medio) = 2.00|RA(medio) = 3.00|Lunghezza Asta Ordine Massimo [m] = 4000.000";

        /// <summary>
        /// Automatic selection (every Strahler entity on its layers) and manual selection (the
        /// same entities picked) give the same parameters: basins are not counted as streams and
        /// lengths and areas are in km and km².
        /// </summary>
        [Fact]
        public void Cdhorton_AutomaticAndManualSelectionGiveTheRatios()
        {
            Suite.Start(Network(out string handles));
            string auto = null, manual = null;
            using (Dialogs d = new Dialogs().On("Parametri di Horton", f =>
                {
                    Dialogs.Find<RadioButton>(f, "rb_Sauto").Checked = true;
                    Dialogs.Click(f, "b_Sauto");
                    Dialogs.Click(f, "b_CalcHortonParam");
                    auto = Results(f);
                    Dialogs.Find<RadioButton>(f, "rb_Smanual").Checked = true;
                    Dialogs.Click(f, "b_selectStrhaler");
                    Dialogs.Click(f, "b_CalcHortonParam");
                    manual = Results(f);
                    f.Close();
                }))
            {
                Host.Commands.Submit("cdhorton\n" + handles + "\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(Expected, auto);
            Assert.Equal(Expected, manual);
        }

        /// <summary>
        /// Automatic selection of a network with 1024 first-order streams: the count is shown with
        /// its thousands separator and read back for the ratios.
        /// </summary>
        [Fact]
        public void Cdhorton_AutomaticSelection_ThousandStreamsOfAnOrder()
        {
            Suite.Start(Network(out _, 1024, 32, 1));
            string auto = null;
            using (Dialogs d = new Dialogs().On("Parametri di Horton", f =>
                {
                    Dialogs.Find<RadioButton>(f, "rb_Sauto").Checked = true;
                    Dialogs.Click(f, "b_Sauto");
                    Dialogs.Click(f, "b_CalcHortonParam");
                    auto = Results(f);
                    f.Close();
                }))
            {
                Host.Commands.Submit("cdhorton\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("1 1,024 1.000 1.000000|2 32 2.000 3.000000|3 1 4.000 9.000000|1 32.00 2 2.00 3.00|2 32.00 3 2.00 3.00|" +
                "RB(medio) = 32.00|RL(medio) = 2.00|RA(medio) = 3.00|Lunghezza Asta Ordine Massimo [m] = 4000.000", auto);
        }

        /// <summary>
        /// Data typed by hand: added rows get their order and a results row each; deleting a row
        /// keeps the other rows with their order labels and data, and the rest can be computed.
        /// </summary>
        [Fact]
        public void Cdhorton_RowsAddedAndDeletedByHandCanBeComputed()
        {
            Suite.Start();
            string typed = null, kept = null, afterDelete = null;
            using (Dialogs d = new Dialogs().On("Parametri di Horton", f =>
                {
                    DataGridView g = Grid(f, "dataGridViewHorton");
                    for (int i = 0; i < 3; i++)
                        g.ContextMenuStrip.Items["aggiungiRigaToolStripMenuItem"].PerformClick();
                    string[] rows = { "9 1 1", "3 2 3", "1 4 9" };
                    for (int r = 0; r < 3; r++)
                        for (int c = 0; c < 3; c++)
                            g[c + 1, r].Value = rows[r].Split(' ')[c];
                    Dialogs.Click(f, "b_CalcHortonParam");
                    typed = Results(f);

                    g.ClearSelection();
                    g.Rows[1].Selected = true;
                    f.GetType().GetMethod("dataGridViewHorton_KeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(f, new object[] { g, new KeyEventArgs(Keys.Delete) });
                    kept = Results(f);
                    for (int c = 1; c < 4; c++)
                    {
                        g[c, 0].Value = "4";
                        g[c, 1].Value = "1";
                    }
                    Dialogs.Find<CheckBox>(f, "ck_calc").Checked = false;
                    Dialogs.Click(f, "b_CalcHortonParam");
                    afterDelete = Results(f);
                    f.Close();
                }))
            {
                Host.Commands.Submit("cdhorton\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("1 9 1 1|2 3 2 3|3 1 4 9|1 3.00 2 2.00 3.00|2 3.00 3 2.00 3.00|" +
                "RB(medio) = 3.00|RL(medio) = 2.00|RA(medio) = 3.00|Lunghezza Asta Ordine Massimo [m] = 0.000", typed);
            Assert.StartsWith("1 9 1 1|3 1 4 9|", kept);
            Assert.Equal("1 4 4 4|3 1 1 1|1 4.00 2 0.25 0.25|RB(medio) = 4.00|RL(medio) = 0.25|RA(medio) = 0.25|Lunghezza Asta Ordine Massimo [m] = 0.000", afterDelete);
        }
    }
}
