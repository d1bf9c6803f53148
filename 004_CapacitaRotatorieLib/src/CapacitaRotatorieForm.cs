using System;
using System.Drawing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    public partial class CapacitaRotatorieForm : Form
    {
        /// <summary>
        /// Gestisce le richieste di ingrandimento dei grafici
        /// Chiama la form di visualizzazione grafico
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void grafico_ShowGraphWindowEv(object sender, EventArgs e)
        {
            // Each chart has its own enlarged window. A new one opens only if none exists or the
            // previous one has closed, so repeated requests do not stack windows.
            if (sender == graphicWait)
            {
                // Richiesto un ingrandimento del grafico
                if (_fgWait is null || (_fgWait is not null && !_fgWait.IsOpen))
                {
                    // Grafico non ancora attivo
                    _fgWait = new FormGraphics(graphicWait.TypeDraw, graphicWait.Serie, graphicWait.MaxY,
                      graphicWait.StepY, graphicWait.Approaches, graphicWait.SerieName,
                      graphicWait.Colors, graphicWait.Categories, graphicWait.LOSref,
                      new Font("Verdana", 10.0F)
                      );
                    // The enlarged window takes its title from the label above the chart.
                    _fgWait.Text = labelGraphicWait.Text;
                    _fgWait.Show();
                }
            }
            else if(sender == graphicLmm)
            {
                // Richiesto un ingrandimento del grafico
                if (_fgLmm is null || (_fgLmm is not null && !_fgLmm.IsOpen))
                {
                    // Grafico non ancora attivo
                    _fgLmm = new FormGraphics(graphicLmm.TypeDraw, graphicLmm.Serie, graphicLmm.MaxY,
                      graphicLmm.StepY, graphicLmm.Approaches, graphicLmm.SerieName,
                      graphicLmm.Colors, graphicLmm.Categories, graphicLmm.LOSref,
                      new Font("Verdana", 10.0F)
                      );
                    _fgLmm.Text = labelGraphicLmm.Text;
                    _fgLmm.Show();
                }
            }
            else if(sender == graphicCap)
            {
                // Richiesto un ingrandimento del grafico
                if (_fgCap is null || (_fgCap is not null && !_fgCap.IsOpen))
                {
                    // Grafico non ancora attivo
                    _fgCap = new FormGraphics(graphicCap.TypeDraw, graphicCap.Serie, graphicCap.MaxY,
                        graphicCap.StepY, graphicCap.Approaches, graphicCap.SerieName,
                        graphicCap.Colors, graphicCap.Categories, graphicCap.LOSref,
                        new Font("Verdana", 10.0F)
                        );
                    _fgCap.Text = labelGraphicCap.Text;
                    _fgCap.Show();
                }
            }
        }

        private void comboBoxTypeGraphWait_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cambia tipologia di vista nel diagramma
            if (comboBoxTypeGraphWait.SelectedIndex == 0)
            {
                // Index 0 selects the Method view, and any other index selects the Approach view.
                graphicWait.TypeDraw = GraphType.Method;
            }
            else
            {
                graphicWait.TypeDraw = GraphType.Approach;
            }
            // Fa ridisegnare il grafico
            graphicWait.Invalidate();
        }

        private void comboBoxTypeGraphLmm_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cambia tipologia di vista nel diagramma
            if (comboBoxTypeGraphLmm.SelectedIndex == 0)
            {
                graphicLmm.TypeDraw = GraphType.Method;
            }
            else
            {
                graphicLmm.TypeDraw = GraphType.Approach;
            }
            // Fa ridisegnare il grafico
            graphicLmm.Invalidate();
        }

        private void comboBoxTypeGraphCap_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cambia tipologia di vista nel diagramma
            if (comboBoxTypeGraphCap.SelectedIndex == 0)
            {
                graphicCap.TypeDraw = GraphType.Method;
            }
            else
            {
                graphicCap.TypeDraw = GraphType.Approach;
            }
            // Fa ridisegnare il grafico
            graphicCap.Invalidate();
        }

        private void dataGridViewGeomSetra_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            double _d;

            // Any text that does not convert becomes 0.0, so the grid never holds a non-numeric
            // value.
            try
            {
                // Verifico se valore in formato numerico
                _d = Convert.ToDouble(dataGridViewGeomSetra.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                // Writes the value back as a double, so later reads get a number and not the typed
                // text.
                dataGridViewGeomSetra.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _d;
            }
            catch (Exception)
            {
                // Errore di formato: mette a zero
                dataGridViewGeomSetra.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0.0;
            }
            if (dataGridViewGeomSetra.Rows.Count > 0 && dataGridViewGeomKimber.Rows.Count > 0)
            {
                // Sincronizzo i campi comuni
                for (int i = 0; i < _approachNum; i++)
                {
                    // Entry width is shared by both methods. Copying every row, not just the
                    // edited cell, keeps the two grids equal, and the row-count check avoids
                    // indexing an empty grid.
                    dataGridViewGeomKimber["E", i].Value = dataGridViewGeomSetra["ENT", i].Value;
                }
            }
            // Ricalcolo portate
            UpdateCalc();
        }

        private void dataGridViewGeomKimber_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            double _d;

            try
            {
                // Verifico se valore in formato numerico
                _d = Convert.ToDouble(dataGridViewGeomKimber.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
                dataGridViewGeomKimber.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = _d;
            }
            catch (Exception)
            {
                // Errore di formato: mette a zero
                dataGridViewGeomKimber.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = 0.0;
            }
            if (dataGridViewGeomSetra.Rows.Count > 0 && dataGridViewGeomKimber.Rows.Count > 0)
            {
                // Sincronizzo i campi comuni
                for (int i = 0; i < _approachNum; i++)
                {
                    // Mirror of the copy in the other grid. Setting a value from code raises no
                    // CellValidated event, so this does not loop back.
                    dataGridViewGeomSetra["ENT", i].Value = dataGridViewGeomKimber["E", i].Value;
                }
            }
            // Ricalcolo portate
            UpdateCalc();
        }

        /// <summary>
        /// Radius and ring width feed the flow and capacity calculation, so any change recomputes
        /// everything.
        /// </summary>
        private void numericUpDownRaggio_ValueChanged(object sender, EventArgs e)
        {
            // Aggiorno il diagramma
            UpdateCalc();
        }

        private void numericUpDownRingWidth_ValueChanged(object sender, EventArgs e)
        {
            // Aggiorno il diagramma
            UpdateCalc();
        }

        private void UpdateCalc()
        {
            // While _noRedraw is set, edits made by code do not trigger the flow and capacity
            // chain. The new-project routine clears it only after the input tables are filled.
            if (!_noRedraw)
            {
                // Effettua i calcoli delle portate
                CalcOutFlow();
                // Order matters: outflow, ring flow and the entry and exit totals are computed
                // before the diagram and capacity calculation that read them.
                CalcRingFlow();
                CalcQeTot();
                CalcQuTot();
                // Aggiorna il diagramma
                UpdateDiagram();
                // Fa partire i calcoli della capacità
                Calculate();
            }
        }

        private void nuovoToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Nuova pagina di valori iniziali: nessun ricalcolo finché le tabelle non sono pronte,
            // distribuzione e flussi entranti ripartono da zero
            _noRedraw = true;
            dataGridViewFlowMatrix.Rows.Clear();
            dataGridViewInFlow.Rows.Clear();
            // Numero di bracci: 4
            numericUpDownApproachNum.Value = 4;
            // _approachNum is expected to be updated by the change to numericUpDownApproachNum
            // above, so the loop fills 4 rows.
            for (int i = 0; i < _approachNum; i++)
            {
                // Offset dall'asse centrale: 7.5 metri
                dataGridViewGeomSetra["SEP", i].Value = 7.5;
                // Ampiezza approccio: 3.5 metri
                dataGridViewGeomSetra["ENT", i].Value = 3.5;
                // Ampiezza di entrata: 3.5 (sincronizzato con il precedente)
                dataGridViewGeomKimber["V", i].Value = 3.5;
                // Ampiezza di entrata: 3.5 (sincronizzato con il precedente)
                dataGridViewGeomKimber["E", i].Value = 3.5;
                // Lunghezza di sovrapposizione: 10 metri
                dataGridViewGeomKimber["Lsv", i].Value = 10.0;
                // Raggio di curvatura interna: 10 metri
                dataGridViewGeomKimber["RadIng", i].Value = 10.0;
                // Ampiezza di ingresso interna: 20 gradi
                dataGridViewGeomKimber["AngIng", i].Value = 20.0;
                // Cambia il disegno e calcola l'angolo del braccio
                dataGridViewGeometry["Angle", i].Value = 360.0 / _approachNum * i;
                // Assegna il nome approccio pari alla stringa "Approach" + numero dell'approccio
                dataGridViewGeometry["AppName", i].Value = CapacitaRotatorie.Approach + (i + 1).ToString();
            }
            // Recalcola gli angoli relativi fra i bracci
            AngleUpdate();
            // Aggiorna la tabella delle matrici origine destinazione con i dati di input: NB in questo caso tutti a 0.0
            FlowMatrixUpdate();
            // Aggiorna la tabella delle portate di ingresso
            InFlowUpdate();
            // Abilita il disegno
            _noRedraw = false;
            // Aggiorna la tabella delle portate in uscita
            OutFlowUpdate();
            // Aggiorna la tabella delle portate interne all'anello
            RingFlowUpdate();
            // Impsota il progetto ad un progetto fantasma
            _filePath = "";
            // An empty file path and name mark the project as not yet saved.
            _fileName = "";
            // Azzera le intestazioni di stampa
            _printHeader = "";
            _printFooter = "";
            // Cambia l'intestazione della finestra dell'applicativo
            this.Text = _title;
        }

        private void CapacitaRotatorieForm_Load(object sender, EventArgs e)
        {
            // When _fromArx is set, the avvio check is skipped.
            if (!_fromArx)
            {
                // A return value of 0 from avvio closes the form during load.
                if (avvio() == 0)
                {
                    this.Close();
                }
            }
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Decimal)
            {
                System.Globalization.NumberFormatInfo fi = (System.Globalization.NumberFormatInfo)(
                    System.Globalization.CultureInfo.CurrentCulture.NumberFormat.Clone());

                if (fi.NumberDecimalSeparator == ",")
                {
                    msg.WParam = (nint)188;
                    return base.ProcessCmdKey(ref msg, Keys.Oemcomma);
                }
                else
                {
                    // Any other culture gets the period key in place of the keypad decimal.
                    return base.ProcessCmdKey(ref msg, Keys.OemPeriod);
                }
            }
            else
            {
                return base.ProcessCmdKey(ref msg, keyData);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
