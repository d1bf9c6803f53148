/*
 * Computes Horton ratios for a Strahler-ordered stream network: per order, the number of segments,
 * their mean length and their mean area. This data is either typed or pasted into the input grid,
 * or read from CAD entities whose extended data carries a "CD-C_STRAHLER" record. Both paths fill
 * the public lists N, L_M and S_M. CalcolaParametriHorton turns those lists into per-step
 * bifurcation, length and area ratios and their means, and b_CalcHortonParam_Click writes these to
 * the results grid and labels. ordineMax is shared state: InizializzaForm sizes the input grid to
 * ordineMax rows and the results grid to one row fewer, so OrdineMax must be set before
 * InizializzaForm or setDataToForm is called.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace WGATUtility
{
    public partial class ParametriHorton : Form
    {
        /// <summary>
        /// Dictionary through which every visible caption and message is passed with TrMsg.
        /// </summary>
        private IDizionarioMgd _diz;
        /// <summary>
        /// Main window handle of the current process, captured on Load; the user32 wrappers below
        /// enable, activate and focus it during interactive selection.
        /// </summary>
        private IntPtr _CADWindowHandle;
        /// <summary>
        /// Fixed en-US culture for number formatting and for parsing counts, so decimals use a dot
        /// and thousands use a comma whatever the machine culture.
        /// </summary>
        System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Indexed by order minus one: N[i] is the segment count of order i+1, L_M[i] the mean
        /// length in km and S_M[i] the mean area in km². They are public so a caller can preload
        /// them before setDataToForm and read them after a calculation.
        /// </summary>
        public List<int> N = new List<int>();
        public List<double> L_M = new List<double>();
        public List<double> S_M = new List<double>();

        [DllImport("user32.dll", EntryPoint = "EnableWindow")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll", EntryPoint = "SetActiveWindow")]
        private static extern IntPtr SetActiveWindow(IntPtr hwnd);

        [DllImport("user32.dll", EntryPoint = "SetFocus")]
        private static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// Means of the RB, RA and RL lists, filled by CalcolaParametriHorton and exposed through
        /// the properties below.
        /// </summary>
        private double rb_m, ra_m, rl_m;

        public double RB_m
        {
            get { return rb_m; }
            set { rb_m = value; }
        }
        public double RA_m
        {
            get { return ra_m; }
            set { ra_m = value; }
        }
        public double RL_m
        {
            get { return rl_m; }
            set { rl_m = value; }
        }

        /// <summary>
        /// Highest Strahler order, equal to the input grid's row count; the results grid gets
        /// ordineMax - 1 rows, one for each step between consecutive orders.
        /// </summary>
        private int ordineMax;
        /// <summary>
        /// Summed length of the top-order segments from the last CAD selection; it keeps its
        /// default of 0 after manual entry.
        /// </summary>
        private double lungAstaOrdineMax;
        public int OrdineMax
        {
            get { return ordineMax; }
            set { ordineMax = value; }
        }

        public double LungAstaOrdineMax
        {
            get { return lungAstaOrdineMax; }
            set { lungAstaOrdineMax = value; }
        }
        /// <summary>
        /// Per-step ratios: RB[i] belongs to order i+1 and RL[i], RA[i] to order i+2, matching the
        /// two order columns of the results grid.
        /// </summary>
        List<double> RB = new List<double>();
        List<double> RA = new List<double>();
        List<double> RL = new List<double>();


        /// <summary>
        /// Elements read by the last successful caricaStrahler; null until then.
        /// </summary>
        List<HortonElement> ListHortonEl;

        /// <summary>
        /// Checking rb_Smanual fires its CheckedChanged handler, which enables "Seleziona..." and
        /// disables "Calcola"; geometric-progression formulas start switched on.
        /// </summary>
        public ParametriHorton (IDizionarioMgd diz)
        {
            InitializeComponent();
            _diz = diz;

            rb_Smanual.Checked = true;
            ck_calc.Checked = true;
            pulisciDialog();
            traduciStringhe();
        }

        /// <summary>
        /// Each caption's current Italian text is used as the lookup key for its translation.
        /// </summary>
        private void traduciStringhe()
        {
            //label di intestazione dialogo
            this.Text = _diz.TrMsg("Parametri di Horton");

            //bottone
            b_accetta.Text = _diz.TrMsg(b_accetta.Text);
            b_CalcHortonParam.Text = _diz.TrMsg(b_CalcHortonParam.Text);
            b_selectStrhaler.Text = _diz.TrMsg(b_selectStrhaler.Text);
            l_arrow.Text = _diz.TrMsg(l_arrow.Text);
            L_m.HeaderText = _diz.TrMsg(L_m.HeaderText);
            l_RAm.Text = _diz.TrMsg(l_RAm.Text);
            l_RBm.Text = _diz.TrMsg(l_RBm.Text);
            l_RLm.Text = _diz.TrMsg(l_RLm.Text);
            N_elem.HeaderText = _diz.TrMsg(N_elem.HeaderText);
            ordine.HeaderText = _diz.TrMsg(ordine.HeaderText);
            ordineResRb.HeaderText = _diz.TrMsg(ordineResRb.HeaderText);
            ordineResRLRA.HeaderText = _diz.TrMsg(ordineResRLRA.HeaderText);
            RA_col.HeaderText = _diz.TrMsg(RA_col.HeaderText);
            RB_col.HeaderText = _diz.TrMsg(RB_col.HeaderText);
            RL_col.HeaderText = _diz.TrMsg(RL_col.HeaderText);
            S_m.HeaderText = _diz.TrMsg(S_m.HeaderText);
            toolStripMenuItemCopia.Text = _diz.TrMsg(toolStripMenuItemCopia.Text);
            toolStripMenuItemCopia2.Text = _diz.TrMsg(toolStripMenuItemCopia2.Text);
            toolStripMenuItemIncolla.Text = _diz.TrMsg(toolStripMenuItemIncolla.Text);

            rb_Smanual.Text = _diz.TrMsg(rb_Smanual.Text);
            rb_Sauto.Text = _diz.TrMsg(rb_Sauto.Text);
            ck_calc.Text = _diz.TrMsg(ck_calc.Text);
            b_Sauto.Text = _diz.TrMsg(b_Sauto.Text);


            foreach (DataGridViewColumn col in dataGridViewHorton.Columns)
            {
                col.HeaderText = _diz.TrMsg(col.HeaderText);
            }

            foreach (DataGridViewColumn col in dataGridViewResults.Columns)
            {
                col.HeaderText = _diz.TrMsg(col.HeaderText);
            }
        }


        /// <summary>
        /// A value of 1 also empties N, L_M and S_M; any other value keeps them, which
        /// setDataToForm relies on when it passes 0. Both grids are rebuilt from ordineMax, e.g.
        /// ordineMax 4 gives input rows labelled "1" to "4" and three result rows.
        /// </summary>
        public void InizializzaForm(int azzeraStrutture)
        {
            if (azzeraStrutture == 1)
            {
                N.Clear();
                L_M.Clear();
                S_M.Clear();
            }

            dataGridViewHorton.Rows.Clear();
            dataGridViewResults.Rows.Clear();

            //svuoto la struttura della griglia
            if (dataGridViewHorton.RowCount != 0)
                for (int i = 0; i < dataGridViewHorton.RowCount; i++)
                {
                    dataGridViewHorton.Rows.RemoveAt(i);
                }

            // Esci stays hidden until a calculation succeeds.
            b_accetta.Visible = false;

            //setto la griglia
            dataGridViewHorton.RowCount = ordineMax;
            // Column 0 holds the order number as text; it is read-only and selCell keeps it from
            // being selected.
            for (int i = 0; i < dataGridViewHorton.RowCount; i++)
            {
                int j = i + 1;
                dataGridViewHorton[0, i].Value = j.ToString();
            }

            //do il colore del backcolor alla prima colonna
            dataGridViewHorton.Columns[0].DefaultCellStyle.BackColor = Color.LightGray;

            //setto i parametri delle colonne della griglia
            for (int i = 0; i < dataGridViewHorton.Columns.Count; i++)
            {
                dataGridViewHorton.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewHorton.Columns[i].Resizable = DataGridViewTriState.False;
            }


            //pulisco la 2° datagrid
            if (dataGridViewResults.RowCount != 0)
                for (int i = 0; i < dataGridViewResults.RowCount; i++)
                {
                    dataGridViewResults.Rows.RemoveAt(i);
                }

            // One result row per ratio between adjacent orders.
            dataGridViewResults.RowCount = ordineMax - 1;
            for (int i = 0; i < dataGridViewResults.Columns.Count; i++)
            {
                dataGridViewResults.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                dataGridViewResults.Columns[i].Resizable = DataGridViewTriState.False;

                // Columns 0 and 2 hold order numbers and are greyed and unselectable (selCell2);
                // the ratio columns are drawn in red.
                if (i == 0 || i == 2)
                    dataGridViewResults.Columns[i].DefaultCellStyle.BackColor = Color.LightGray;
                else
                    dataGridViewResults.Columns[i].DefaultCellStyle.ForeColor = Color.Red;
            }

            l_arrow.Text = "";
            l_RBm.Text = "";
            l_RLm.Text = "";
            l_RAm.Text = "";
            L_ord_max.Text = "";
        }

        /// <summary>
        /// Counts use "N0", so 1234 shows as "1,234", which the AllowThousands parse in
        /// b_CalcHortonParam_Click reads back. Lengths get three decimals and areas six. Each list
        /// must have no more entries than the grid has rows.
        /// </summary>
        public void setDataToForm()
        {
            InizializzaForm(0);

            //setto solo le prime 3 colonne con i valori passati dalla finestra dei risultati
            if (N != null)
            {
                for (int i = 0; i < N.Count; i++)
                {
                    dataGridViewHorton[1, i].Value = N[i].ToString("N0", ci);
                }
            }
            if (L_M != null)
            {
                for (int i = 0; i < L_M.Count; i++)
                {
                    dataGridViewHorton[2, i].Value = L_M[i].ToString("F3", ci);
                }
            }
            if (S_M != null)
            {
                for (int i = 0; i < S_M.Count; i++)
                {
                    dataGridViewHorton[3, i].Value = S_M[i].ToString("F6", ci);
                }
            }
        }

        /// <summary>
        /// Blanks the result labels and empties both grids; the constructor calls it before the
        /// grids are sized.
        /// </summary>
        public void pulisciDialog()
        {
            l_arrow.Text = "";
            l_RBm.Text = "";
            l_RLm.Text = "";
            l_RAm.Text = "";
            L_ord_max.Text = "";

            //svuoto la griglia
            dataGridViewHorton.Rows.Clear();

            int count = dataGridViewHorton.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                var x = dataGridViewHorton.Rows[i];
                dataGridViewHorton.Rows.Remove(x);
            }

            //svuoto anche la tabella dei risultati
            dataGridViewResults.Rows.Clear();
            for (int i = 0; i < count; i++)
            {
                var x = dataGridViewResults.Rows[i];
                dataGridViewResults.Rows.Remove(x);
            }
        }

        /// <summary>
        /// Ctrl+C copies the selection. Ctrl+V pastes clipboard text from the current cell, one
        /// line per row and tab-separated cells per column, clipped at the last row and column.
        /// Delete removes whole selected rows, or blanks the selected cells if no row is selected.
        /// Every key press ends by running validation.
        /// </summary>
        private void  dataGridViewHorton_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.C)
            {
                Clipboard.SetDataObject(dataGridViewHorton.GetClipboardContent());
                e.Handled = true;
            }
            else if (e.Control && e.KeyCode == Keys.V)
            {
                string[] clipRows = Clipboard.GetText().Split('\n');
                int r = dataGridViewHorton.CurrentCell.RowIndex;
                int c = dataGridViewHorton.CurrentCell.ColumnIndex;
                // Pasting is refused when the current cell is in the order column.
                if (c == 0)
                    return;

                // This only warns; the paste still runs and stops at the last row. With five lines
                // pasted from row 0 into a four-row grid, rows 0 to 3 are filled and the fifth
                // line is dropped.
                if (clipRows.Length > dataGridViewHorton.Rows.Count)
                    MessageBox.Show(_diz.TrMsg("Dimensione dei dati non compatibile con la griglia!"));

                foreach (string rowData in clipRows)
                {
                    // An empty line, such as the one after a trailing newline, ends the paste.
                    if (r == dataGridViewHorton.RowCount || rowData.Length <= 0)
                        break;

                    string[] cells = rowData.Split('\t');
                    for (int i = 0; i < cells.GetLength(0); i++)
                    {
                        if (c + i == dataGridViewHorton.ColumnCount) break;
                        dataGridViewHorton[c + i, r].Value = System.Convert.ChangeType(cells[i], dataGridViewHorton[c + i, r].ValueType);
                    }

                    r += 1;
                }
            }
            else if (e.KeyCode == Keys.Delete)
            {
                if (dataGridViewHorton.SelectedRows.Count != 0)
                {
                    // Collects the cell values of every row that is not selected, in grid order.
                    List<object[]> OrdRow = new List<object[]>();

                    foreach (DataGridViewRow r in dataGridViewHorton.Rows)
                    {
                        int numRiga = r.Index;

                        // cnt stays 0 when row r is not among the selected rows, and only such
                        // rows are kept.
                        int cnt = 0;
                        foreach (DataGridViewRow row in dataGridViewHorton.SelectedRows)
                        {
                            if (r == row)
                                cnt++;
                        }

                        if (cnt == 0)
                            OrdRow.Add(dataGridViewHorton.Rows[numRiga].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                    }

                    // The unselected rows, order labels and data, are written back after the
                    // clearing, and the results grid follows the row count.
                    dataGridViewHorton.Rows.Clear();
                    dataGridViewResults.RowCount = Math.Max(OrdRow.Count - 1, 0);
                    // Deleting the second of four rows leaves three rows labelled 1, 3 and 4,
                    // ordineMax 3 and two result rows.
                    ordineMax = OrdRow.Count;

                    if (OrdRow.Count != 0)
                    {
                        dataGridViewHorton.RowCount = OrdRow.Count;
                        for (int i = 0; i < OrdRow.Count; i++)
                        {
                            dataGridViewHorton.Rows[i].SetValues(OrdRow[i]);
                        }
                    }
                }
                else
                {
                    // Order-column cells are never selected (selCell), so their labels survive
                    // this blanking.
                    foreach (DataGridViewCell cell in dataGridViewHorton.SelectedCells)
                    {
                        cell.Value = "";
                    }
                }
            }

            controlladataGridViewHorton();
        }

        //controlla i dati presenti nel datagrid
        private bool controlladataGridViewHorton()
        {
            // Checks every row across all four columns. A null cell, or a row with an empty order
            // label, is set to "" and fails the check at once with no message. Otherwise column 0
            // must convert to Int32 and columns 1 to 3 to Double; the first failure shows the
            // exception text and returns false. The method returns true only when every cell
            // passes.
            bool empty = false;

            for (int r = 0; r < dataGridViewHorton.RowCount; r++)
            {
                for (int c = 0; c < 4; c++)
                {
                    if (dataGridViewHorton[c, r].Value == null || dataGridViewHorton[0, r].Value.ToString() == "")
                    {
                        dataGridViewHorton[c, r].Value = "";
                        empty = true;
                    }

                    if (!empty)
                    {
                        try
                        {
                            // The conversions only test the text; their results are discarded.
                            if (c == 0)
                                Convert.ToInt32(dataGridViewHorton[c, r].Value.ToString());
                            else
                                Convert.ToDouble(dataGridViewHorton[c, r].Value.ToString());

                        }
                        catch (Exception e)
                        {
                            MessageBox.Show(e.Message);
                            return false;
                        }

                        empty = false;
                    }
                    else
                        return false;
                }
            }


            return true;
        }

        private void b_CalcHortonParam_Click(object sender, EventArgs e)
        {
            // When validation fails the click does nothing beyond any message validation showed.
            if (controlladataGridViewHorton())
            {
                N.Clear();
                L_M.Clear();
                S_M.Clear();
                int num = 0;
                double tmp = 0;

                //leggo i dati della griglia per eseguire i caloli corrispondenti
                for (int r = 0; r < dataGridViewHorton.RowCount; r++)
                {
                    // Counts are parsed in en-US with thousands allowed, so "1,234" becomes 1234.
                    num = int.Parse(dataGridViewHorton[1, r].Value.ToString(), System.Globalization.NumberStyles.Integer | System.Globalization.NumberStyles.AllowThousands, ci);
                    N.Add(num);

                    tmp = Convert.ToDouble(dataGridViewHorton[2, r].Value);
                    L_M.Add(tmp);

                    tmp = Convert.ToDouble(dataGridViewHorton[3, r].Value);
                    S_M.Add(tmp);
                }

                int tipoCalcolo = 0; //verra' calcolato con la formula della progressione geometrica
                
                // With the box unchecked, each ratio is a plain quotient of consecutive orders.
                if (!(ck_calc.Checked))
                    tipoCalcolo = 1;

                CalcolaParametriHorton(tipoCalcolo);

                l_arrow.Text = "----->";
                l_arrow.Font = new Font(l_arrow.Font, FontStyle.Bold);

                l_RBm.Text = _diz.TrMsg("RB(medio) = ") + RB_m.ToString("F2", ci);
                l_RLm.Text = _diz.TrMsg("RL(medio) = ") + RL_m.ToString("F2", ci);
                l_RAm.Text = _diz.TrMsg("RA(medio) = ") + RA_m.ToString("F2", ci);

                // This value comes from the last CAD selection, not from the grid, and is shown
                // unscaled.
                L_ord_max.Text = _diz.TrMsg("Lunghezza Asta Ordine Massimo [m] = ") + LungAstaOrdineMax.ToString("F3", ci);

                l_RBm.ForeColor = Color.Red;
                l_RLm.ForeColor = Color.Red;
                l_RAm.ForeColor = Color.Red;

                // Reads RB[r], RL[r] and RA[r], so each list needs at least as many entries as
                // there are result rows, which holds when the input grid has ordineMax rows.
                for (int r = 0; r < dataGridViewResults.RowCount; r++)
                {
                    dataGridViewResults[0, r].Value = r+1;
                    dataGridViewResults[1, r].Value = RB[r].ToString("F2", ci);
                    dataGridViewResults[2, r].Value = r + 2;
                    dataGridViewResults[3, r].Value = RL[r].ToString("F2", ci);
                    dataGridViewResults[4, r].Value = RA[r].ToString("F2", ci);
                }

                b_accetta.Visible = true;  //compare il bottone di conferma
            }
        }

        /// <summary>
        /// tipoCalc 0 uses geometric-progression roots; any other value uses adjacent-order
        /// quotients. For N = [16, 4, 1] with ordineMax 3, both give RB = [4, 4] and RB_m = 4. For
        /// L_M = [0.5, 1.0, 2.5], the roots give RL = [2, about 2.236] and the quotients give [2,
        /// 2.5]. All six outputs are reset first, so an empty list leaves its mean at 0.
        /// </summary>
        private void CalcolaParametriHorton(int tipoCalc)
        {
            RB.Clear();
            RL.Clear();
            RA.Clear();
            RB_m = 0;
            RL_m = 0;
            RA_m = 0;

            //calcolo RB
            double rb = 0;
            for (int i = 0; i<(N.Count-1); i++)
            {
                
                // Takes the (ordineMax - order)th root of N[i]. Once ordineMax is not above i+1
                // that exponent would be 1/0 or negative, so the adjacent quotient is used
                // instead.
                if (ordineMax > i+1 && tipoCalc == 0)
                {
                    rb = Math.Pow(N[i], 1d / (ordineMax-(i+1)));
                    RB.Add(rb);
                }
                else
                {
                    // The cast makes this a floating division, so a zero count on the next order
                    // yields Infinity or NaN rather than an exception.
                    rb = (double)(N[i]) / N[i + 1];
                    RB.Add(rb);
                }
            }

            //calcolo RL
            double rl = 0;
            for (int i = 1; i < L_M.Count; i++)
            {
                if (tipoCalc == 0)
                {
                    // The ith root of each order's length divided by the length of order 1; e.g.
                    // (2.5 / 0.5)^(1/2) is about 2.236.
                    rl = Math.Pow((L_M[i] / L_M[0]), 1d / (i));
                }
                else
                {
                    rl = L_M[i] / L_M[i - 1];
                }

                RL.Add(rl);
            }

            //calcolo RA
            double ra = 0;
            for (int i = 1; i < S_M.Count; i++)
            {
                if (tipoCalc == 0)
                {
                    // Same root form as the lengths, applied to the mean areas.
                    ra = Math.Pow((S_M[i] / S_M[0]), 1d / (i));
                }
                else
                {
                    ra = S_M[i] / S_M[i - 1];
                }

                RA.Add(ra);
            }

            //calcolo RB_m
            for (int i = 0; i<RB.Count; i++)
            {
                // The mean is built as a sum of RB[i] / Count; when RB is empty the loop does not
                // run and RB_m stays 0.
                RB_m = RB_m + (RB[i] / RB.Count);
            }

            //calcolo RL_m
            for (int i = 0; i < RL.Count; i++)
            {
                RL_m = RL_m + (RL[i] / RL.Count);
            }

            //calcolo RA_m
            for (int i = 0; i < RA.Count; i++)
            {
                RA_m = RA_m + (RA[i] / RA.Count);
            }
        }

        /// <summary>
        /// Deselects any order-column cell as soon as it becomes selected, so copy, paste and
        /// blanking leave order labels alone.
        /// </summary>
        private void selCell(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            if (e.Cell.ColumnIndex == 0)
            {
                e.Cell.Selected = false;
            }
        }
        /// <summary>
        /// Keeps both order columns of the results grid out of the selection.
        /// </summary>
        private void selCell2(object sender, DataGridViewCellStateChangedEventArgs e)
        {
            int index = e.Cell.ColumnIndex;
            if (index == 0 || index == 2)
                e.Cell.Selected = false;
        }

        private void toolStripMenuItemCopia_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(dataGridViewHorton.GetClipboardContent());
        }

        /// <summary>
        /// Same paste rules as Ctrl+V, but no validation runs afterwards.
        /// </summary>
        private void toolStripMenuItemIncolla_Click(object sender, EventArgs e)
        {
            string[] clipRows = Clipboard.GetText().Split('\n');
            int r = dataGridViewHorton.CurrentCell.RowIndex;
            int c = dataGridViewHorton.CurrentCell.ColumnIndex;
            if (c == 0)
                return;

            if (clipRows.Length > dataGridViewHorton.Rows.Count)
                MessageBox.Show(_diz.TrMsg("Dimensione dei dati non compatibile con la griglia!"));

            foreach (string rowData in clipRows)
            {
                if (r == dataGridViewHorton.RowCount || rowData.Length <= 0)
                    break;

                string[] cells = rowData.Split('\t');
                for (int i = 0; i < cells.GetLength(0); i++)
                {
                    if (c + i == dataGridViewHorton.ColumnCount) break;
                    dataGridViewHorton[c + i, r].Value = System.Convert.ChangeType(cells[i], dataGridViewHorton[c + i, r].ValueType);
                }

                r += 1;
            }
        }

        private void toolStripMenuItemCopia2_Click(object sender, EventArgs e)
        {
            Clipboard.SetDataObject(dataGridViewResults.GetClipboardContent());
        }

        /// <summary>
        /// The designer sets this button's DialogResult to OK, so a modal caller sees OK after
        /// Close.
        /// </summary>
        private void b_accetta_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Both buttons share this handler: "Seleziona..." starts interactive picking (0), and
        /// "Calcola" starts the non-interactive selection (1).
        /// </summary>
        private void b_selectStrhaler_Click(object sender, EventArgs e)
        {
            Button aux = (sender as Button);
            if (aux == b_selectStrhaler)
                caricaStrahler(0);
            else
                caricaStrahler(1);
        }

        /// <summary>
        /// Selects entities filtered on the "CD-C_STRAHLER" extended-data application and reads
        /// order, length and area from each. Records with area 0 give the segment count and mean
        /// length per order; records with length 0 give the area sum, divided by that same count.
        /// Lengths are divided by 1e3 and areas by 1e6, e.g. lengths 400, 500 and 600 with areas
        /// summing 3,000,000 give N = 3, L = 0.5, S = 1.0.
        /// </summary>
        private void caricaStrahler(int tipoAnalisi)
        {
            IEntityUtilsMgd util_entity = CADFactory.GetEntityUtils();
            CADDatoArrayMgd selent = new CADDatoArrayMgd();
            CADDatoArrayMgd datArr = new CADDatoArrayMgd();
            Point3DMgd pPicked = new Point3DMgd();
            CADDatoArrayMgd pFilter = new CADDatoArrayMgd();

            // Code 1001 in the filter matches the extended-data application name.
            pFilter.Add(1001, "CD-C_STRAHLER");

            int ret = 0;
            // Mode 0 enables and activates the CAD main window and hides the dialog for the pick.
            // Afterwards the dialog is shown again and the main window disabled once more.
            if (tipoAnalisi == 0)
            {
                //apro input grafico
                _EnableMainWindow(true);
                _SetActiveMainWindow();
                //nascondo il dialogo
                this.Visible = false;
                _SetFocusMainWindow();
                
                ret = util_entity.SSGetEntity(selent, null, null, null, pFilter, 10000);
            
                this.Visible = true;
                _EnableMainWindow(false);
            }
            else
                ret = util_entity.SSGetEntity(selent, "_X", null, null, pFilter, 10000);

            

            // Any return other than 1 is reported as a failed selection.
            if (ret == 1)
            {
                ListHortonEl = new List<HortonElement>();

                for (int i = 0; i < selent.GetCount(); i++)
                {
                    IEntityIDMgd en = selent[i].GetEntityID();

                    if (en != null)
                    {
                        CADDatoArrayMgd xdata = new CADDatoArrayMgd();
                        if (tipoAnalisi == 1)
                        {
                            string layer = "";
                            en.GetLayer(ref layer);
                            // In mode 1, only entities on layers whose names start with either
                            // prefix are read, compared in upper case.
                            if (!(layer.ToUpper().StartsWith("CD-STRAHLER-BAS") ||
                                  layer.ToUpper().StartsWith("CD-STRAHLER-NET")))
                                continue;
                        }

                        if (en.GetXData(xdata) == 1 && xdata.GetCount() != 0)
                        {
                            int posit = 0;
                            // Finds the string item (TipoFisico 3) equal to the marker; the next
                            // three items are taken as order, length and area.
                            for (int j = 0; j < xdata.GetCount(); j++)
                            {
                                if (xdata[j].TipoFisico == 3 &&
                                    xdata[j].GetStringa() == "CD-C_STRAHLER")
                                {
                                    posit = j;
                                    break;
                                }
                            }

                            HortonElement el = new HortonElement();

                            el.Ordine = xdata[posit + 1].GetIntero();
                            el.Lung = xdata[posit + 2].GetDouble();
                            el.Area = xdata[posit + 3].GetDouble();
                            
                            ListHortonEl.Add(el);
                        }
                    }
                }

                N.Clear();
                L_M.Clear();
                S_M.Clear();

                int ordineMaxNew = 0;
                LungAstaOrdineMax = 0;

                {
                    // Highest order among area-0 records; DefaultIfEmpty(0) turns an empty
                    // selection into 0, which leads to the failure message.
                    ordineMaxNew = (
                        from t in ListHortonEl
                        where t.Area == 0
                        select t.Ordine
                    ).DefaultIfEmpty(0).Max();
                    
                    // Orders that have no area-0 records add nothing to the three lists.
                    for (int i = 0; i < ordineMaxNew; i++)
                    {
                        var data = from t in ListHortonEl
                                  where t.Ordine == i + 1 && t.Area == 0
                                  select t;

                        int count = data.Count();

                        if (count != 0)
                        {
                            var data2 = from t in ListHortonEl
                                    where t.Ordine == i + 1 && t.Lung == 0
                                    select t;

                            N.Add(count);
                            L_M.Add(data.Sum(t => t.Lung) / count / 1.0e03);
                            S_M.Add(data2.Sum(t => t.Area) / count / 1.0e06);
                        }
                    }

                    // A sum, not a mean, of the top-order segment lengths, left unscaled.
                    LungAstaOrdineMax = ((
                                        from t in ListHortonEl
                                        where t.Ordine == ordineMaxNew && t.Area == 0
                                        select t
                                        ).Sum(t => t.Lung));
                }

                // ordineMax changes only when something was found; setDataToForm then resizes both
                // grids and writes the lists into them.
                if (ordineMaxNew != 0)
                {
                    ordineMax = ordineMaxNew;
                    setDataToForm();
                }
                else
                    MessageBox.Show(_diz.TrMsg("Selezione non riuscita!"));
            }
            else
                MessageBox.Show(_diz.TrMsg("Selezione non riuscita!"));
        }

        /// <summary>
        /// Highest Ordine over all elements of the last selection, area records included, or 0 when
        /// the list is empty; it requires ListHortonEl to have been set by caricaStrahler.
        /// </summary>
        public int H_el_FindMaxOrdine()
        {
            int ordine = 0;
            foreach (HortonElement h in ListHortonEl)
            {
                if (h.Ordine > ordine)
                    ordine = h.Ordine;
            }

            return ordine;
        }
        
        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }

        private void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }

        private void ParametriHorton_Load(object sender, EventArgs e)
        {
            // Captured on Load, before either selection button can be clicked.
            _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        }

        private void aggiungiRigaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            dataGridViewHorton.Rows.Add();
        }

        private void aggiungiRigaToolStripMenuItem_Click_1(object sender, EventArgs e)
        {
            // A grid with 4 rows gets a fifth row labelled "5", ordineMax becomes 5 and the
            // results grid gets 4 rows.
            dataGridViewHorton.Rows.Add();
            // the new row is the next order; one more ratio in the results
            ordineMax = dataGridViewHorton.RowCount;
            dataGridViewHorton[0, ordineMax - 1].Value = ordineMax.ToString();
            dataGridViewResults.RowCount = ordineMax - 1;
        }

        private void rb_Smanual_CheckedChanged(object sender, EventArgs e)
        {
            // The two radio handlers keep exactly one of the two selection buttons enabled.
            b_selectStrhaler.Enabled = rb_Smanual.Checked;
            b_Sauto.Enabled = !(rb_Smanual.Checked);
        }

        private void rb_Sauto_CheckedChanged(object sender, EventArgs e)
        {
            b_Sauto.Enabled = rb_Sauto.Checked;
            b_selectStrhaler.Enabled = !(rb_Sauto.Checked);
        }
    }
}
