/*
 * Renders one printed page per PrintPage call for the roundabout capacity form, choosing what to
 * draw from the page kind stored at _printPages[_printPageNumber - 1] and from the _printOptions
 * flags. A page can hold the geometry and flow-matrix grids, the Setra or Kimber result grids with
 * their totals, Setra, Kimber or combined charts, or, as a final extra page, a legend of symbols.
 * Grids are drawn through print helper objects whose TopOffset and LeftOffset are set just before
 * each DrawDataGridView call. Charts are rendered off-screen into bitmaps and scaled onto the
 * page. Paging state lives in fields shared between calls: _printPageNumber advances once per
 * page, _printLegend marks the legend pass, and both are reset after the last page so the next
 * print job starts from page one.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Globalization;
using System.Reflection.Emit;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    // ReSharper disable once RedundantExtendsListEntry
    public partial class CapacitaRotatorieForm : Form
    {

        #region Printing

        /// <summary>
        /// Called by the print document once per physical page. Each call draws at most one
        /// section, chosen by the current entry of _printPages, then sets e.HasMorePages and
        /// updates _printPageNumber and _printLegend for the next call. With _totalPrintPages = 2
        /// and _showLegend true, the calls print page 1, then page 2, then the legend, and the
        /// third call resets the counter to 1.
        /// </summary>
        private void printDocumentData_PrintPage(object sender, PrintPageEventArgs e)
        {
            //dati iniziali
            bool printLandscape = e.PageSettings.Landscape;
            // Numbers on the page are formatted with Italian conventions whatever the machine's
            // culture, so a comma is the decimal separator: 3.5 formatted with "{0:F}" prints as
            // "3,50".
            CultureInfo culture = new CultureInfo("it-IT");
            Graphics graph = e.Graphics;
            //execution conditions control
            if(_printPages.Count == 0)
            {
                // With no pages queued nothing is drawn and HasMorePages keeps its default of
                // false, so the job ends after this single blank page. Returning here also stops
                // the index _printPageNumber - 1 below from reading an empty list.
                return;
            }

            //variabili
            StringFormat stringFormat = new StringFormat();
            // This one StringFormat is shared by every section below and is changed in place. The
            // chart captions switch Alignment to Near, and the legend adds tab stops and Near line
            // alignment, so any later use sees the latest settings rather than the centred
            // defaults.
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
            // A copy of the margin rectangle is handed to the header, title, border and footer
            // helpers; the sections themselves read e.MarginBounds directly.
            Rectangle MarginBounds = new Rectangle(e.MarginBounds.Left, e.MarginBounds.Top, e.MarginBounds.Width, e.MarginBounds.Height);
            // These are the running layout cursor: top starts at 170, just below the title band
            // that ends at 160, and left starts at 10. Text positions add them to the margin's
            // top-left corner, while the grid helpers receive them unchanged as offsets.
            int top = 170;
            int left = 10;
            string printString = "";

            #region page 1
            //se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber - 1] == PrintPages.General && _printOptions.GeometryFlows)
            {
                //dati aggiuntivi 
                printDrawHeader(e, MarginBounds, 100);
                // Every page uses this common frame: a header band of 100, a title at 100 with
                // height 60, the border call with 160 and Height − 220, and the footer at Height −
                // 60 with height 60. The numbers chain, since 100 + 60 = 160 and 160 + (Height −
                // 220) = Height − 60, so each band starts where the previous one ends.
                printDrawTitle(e, MarginBounds, tabPageGeometry.Text + ", " + tabPageFlowDistr.Text, 100, 60);
                printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 
                
                // The general page indents its text and grids to 30 instead of the default 10.
                left = 30;
                // Each input line moves the cursor down 15. The approach count uses the plain
                // "{0}" format, so an integer such as 4 prints without decimals. Radius and ring
                // width use "{0:F}", so 12.5 prints as "12,50".
                printString = CapacitaRotatorie.Rami + " = " + String.Format(culture, "{0}", (float)numericUpDownApproachNum.Value);
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top));
                top += 15;
                printString = CapacitaRotatorie.Raggio + " = " + String.Format(culture, "{0:F}", (float)numericUpDownRaggio.Value);
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top));
                top += 15;
                printString = CapacitaRotatorie.AnnLarg + " (m) = " + String.Format(culture, "{0:F}", (float)numericUpDownRingWidth.Value);
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top));
                // An extra 25 below the last text line separates it from the geometry grid, which
                // is placed at the cursor as it stands at this point.
                top += 25;
                _geomPrint.TopOffset = top;
                _geomPrint.LeftOffset = left;
                _geomPrint.DrawDataGridView(graph);

                //matrice dei flussi
                top += (int)_geomPrint.TheDataGridViewHeigth + 50;
                // The flow-matrix caption sits 50 below the geometry grid, using the height the
                // helper reports after drawing that grid.
                graph.DrawString(labelFlowMatrix.Text, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top));
                top += 25;
                //scrittura verticale
                GraphicsState verticalContext = graph.Save();  //save GraphState
                // After a -90° rotation a world point (x, y) lands at page position (y, −x).
                // Drawing at (−(top + 100), 50) therefore centres the label at x = 50, y = top +
                // 100, reading bottom to top beside the matrix. These coordinates do not include
                // the margin offsets.
                graph.RotateTransform(-90F);
                stringFormat.LineAlignment = StringAlignment.Center;
                graph.DrawString(CapacitaRotatorie.Out_approaches, _printFont, Brushes.Black, -(top + 100), 50, stringFormat);
                // Restoring the saved state removes the rotation; every drawing call after this
                // relies on the unrotated coordinate system.
                graph.Restore(verticalContext);  //load GraphState

                // The main flow matrix is drawn first at the cursor, and its reported width
                // decides where the next grid starts.
                _flowMatrixPrint.TopOffset = top;
                _flowMatrixPrint.LeftOffset = left;
                _flowMatrixPrint.DrawDataGridView(graph);

                left += (int)_flowMatrixPrint.TheDataGridViewWidth + 10;
                // The in, out and ring flow grids sit 12 lower than the main matrix, side by side
                // with a gap of 10. Each left edge is the previous left plus the previous grid's
                // reported width plus 10.
                top += 12;
                _inFlowMatrixPrint.TopOffset = top;
                _inFlowMatrixPrint.LeftOffset = left;
                _inFlowMatrixPrint.DrawDataGridView(graph);

                left += (int)_inFlowMatrixPrint.TheDataGridViewWidth + 10;
                _outFlowMatrixPrint.TopOffset = top;
                _outFlowMatrixPrint.LeftOffset = left;
                _outFlowMatrixPrint.DrawDataGridView(graph);

                left += (int)_outFlowMatrixPrint.TheDataGridViewWidth + 10;
                _ringFlowMatrixPrint.TopOffset = top;
                _ringFlowMatrixPrint.LeftOffset = left;
                _ringFlowMatrixPrint.DrawDataGridView(graph);

                // The cursor moves 50 below the row, measured from the out-flow grid's height on
                // top of the 12 already added.
                top += (int)_outFlowMatrixPrint.TheDataGridViewHeigth + 50;
                left = 25;
                // The analysis period line is written at indent 25. The resource string is joined
                // directly to the formatted value, so 15 appends "15,00".
                printString = CapacitaRotatorie.Analisys_period + String.Format(culture, "{0:F}", (float)numericUpDownPeriod.Value);
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top));

              


                // stampa del numero di pagina... 
                if (_showNumber == true)
                {
                    // The page number goes 2 below the margin area, in the bottom margin, with its
                    // left edge at the horizontal centre of the margins. It is drawn only when a
                    // section runs, so the legend page and pages whose section was skipped carry
                    // no number.
                    top = e.MarginBounds.Bottom + 2;
                    left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                    graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                }
            }
            #endregion

            #region page 2
            //se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber -1] == PrintPages.Setra && _printOptions.SetraData)
            {
                //dati aggiuntivi 
                
                printDrawHeader(e, MarginBounds, 100);
                // The Setra results page starts its grids at the initial cursor of 170 and 10. The
                // capacity grid goes on the left and the total-capacity grid to its right.
                printDrawTitle(e, MarginBounds, CapacitaRotatorie.MetodoSetra, 100, 60);
                printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 
                
                _capacityPrintSetra.TopOffset = top;
                _capacityPrintSetra.LeftOffset = left;
                _capacityPrintSetra.DrawDataGridView(graph);
                left += (int)_capacityPrintSetra.TheDataGridViewWidth + 10;
                _totCapPrintSetra.TopOffset = top;
                _totCapPrintSetra.LeftOffset = left;
                // The total grid's left edge is the capacity grid's start plus its reported width
                // plus 10.
                _totCapPrintSetra.DrawDataGridView(e.Graphics);

                left = 10;
                // The second row is spaced from the height of the capacity grid just drawn above it.
                top += (int)_capacityPrintSetra.TheDataGridViewHeigth + 100;
                _serviceLevelPrintSetra.TopOffset = top;
                _serviceLevelPrintSetra.LeftOffset = left;

                //Inserisci colonna entry-approaches e stampa 
                _serviceLevelPrintSetra.TheDataGridView.Columns[0].Visible = true;
                // Column 0 of the service-level grid is hidden on screen. It is made visible only
                // for this draw and hidden again right after, so the printed copy shows the
                // entry-approach column while the form's grid is left as it was. The visibility
                // change must happen before DrawDataGridView runs.
                _serviceLevelPrintSetra.DrawDataGridView(e.Graphics);
                //Toglie colonna entry-approaches
                _serviceLevelPrintSetra.TheDataGridView.Columns[0].Visible = false;
                left += (int)_serviceLevelPrintSetra.TheDataGridViewWidth + 10;

                // The Setra geometry grid goes on the same row as the service-level grid, to its
                // right.
                _geomPrintSetra.TopOffset = top;
                _geomPrintSetra.LeftOffset = left;
                _geomPrintSetra.DrawDataGridView(e.Graphics);

                // The cursor steps 10 below the service-level grid. The text lines below add
                // further fixed amounts and grid heights on top of this.
                top += (int)_serviceLevelPrintSetra.TheDataGridViewHeigth + 10;
                left = 10;
                double value = 0;
                string valuestring = labelDeltaMinValSetra.Text;
                // Label texts are parsed with the current culture and, when parsing succeeds,
                // rewritten in Italian format, so 0.25 prints as "0,25". If parsing fails, the
                // label text is printed exactly as shown on the form.
                if (double.TryParse(valuestring, out value))
                {
                    valuestring = value.ToString(culture);
                }
                string in_flow_capacity_tot = labelInFlowCapTotDataSetra.Text;
                if (double.TryParse(in_flow_capacity_tot, out value))
                {
                    in_flow_capacity_tot = value.ToString(culture);
                }
                // The two values are joined into one string; the newline makes DrawString put the
                // second line directly under the first.
                printString = "δi,min\t\t= " + valuestring + "\n" + 
                              "Qe,k,tot (eph)\t= " + in_flow_capacity_tot;
                
                // The y position is the margin top, plus the cursor, plus 35, plus the capacity
                // grid's height. The first-row grid's height is therefore added again on top of
                // the advances already in top.
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top + 35 + (int)_capacityPrintSetra.TheDataGridViewHeigth));
                
                // top rises by 10 only for the Ctot line. Its y is the margin top, plus top, plus
                // 49, plus the total-capacity grid's height.
                top += 10;
                string roundabout_capacity_tot = labelCtotDataSetra.Text;
                if (double.TryParse(roundabout_capacity_tot, out value))
                {
                    roundabout_capacity_tot = value.ToString(culture);
                }
                // Ctot is reformatted the same way as the two values above, and its label text is
                // kept when it does not parse.
                printString = "Ctot (eph)\t= " + roundabout_capacity_tot;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top + 49 + (int)_totCapPrintSetra.TheDataGridViewHeigth));

                // stampa del numero di pagina... 
                if (_showNumber == true)
                {
                    top = e.MarginBounds.Bottom + 2;
                    left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                    graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                }
            }
            #endregion

            #region page 3
            //se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber - 1] == PrintPages.SetraGraph)
            {

                //dati aggiuntivi 
                if (_printOptions.SetraGraphCap || _printOptions.SetraGraphLength || _printOptions.SetraGraphTime)
                {
                    // calcolo offset grafici in base al landscape
                    int graphOffset = printLandscape ? (e.MarginBounds.Width - 750) / 4 : (e.MarginBounds.Width - 500) / 3;

                    //stampa intestazione e titolo
                    printDrawHeader(e, MarginBounds, 100);
                    printDrawTitle(e, MarginBounds, CapacitaRotatorie.GraficiSetra, 100, 60);
                    printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                    printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 

                    // Only the Setra grids go to the chart builder on this page, each wrapped in a
                    // one-element array.
                    DataGridView[] serviceLevelDataGridViews = { dataGridViewServiceLevelSetra };
                    DataGridView[] totCapDataGridViews = { dataGridViewTotCapSetra };

                    
                    // top becomes 270 and is used as an absolute page y for the charts, not added
                    // to the margin top as in the text sections.
                    top += 100;
                    // graphOffset spaces the 250-wide charts evenly across the margin width:
                    // landscape leaves room for three charts and four gaps, portrait for two
                    // charts and three gaps. With a width of 1000, landscape gives (1000 − 750) /
                    // 4 = 62 after integer division; with 650, portrait gives (650 − 500) / 3 =
                    // 50. Charts use page coordinates directly, so left adds the margin's left
                    // edge.
                    left = graphOffset + e.MarginBounds.Left;

                    //stampa Grafico Tm
                    if (_printOptions.SetraGraphTime)
                    {
                        // Each chart draws its caption at the cursor, then moves down 10 so the
                        // chart box starts just under it.
                        printString = labelGraphicWait.Text; //"Grafico Tm"
                        stringFormat.Alignment = StringAlignment.Near;
                        graph.DrawString(printString, _printFont, Brushes.Black, new Point(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicTm = new Graphic();
                        // The chart control is built only to be rendered off-screen: a white
                        // 500×500 control with colour output that is never added to the form.
                        theGraphicTm.BackColor = Color.White;
                        theGraphicTm.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicTm.Size = new Size(500, 500);
                        theGraphicTm.PrintColors = true;
                        // PrepareSingleGraph is given the control, the grids and a series name.
                        // The two flags are true, false on this page; false, true on the Kimber
                        // chart page; and true, true on the combined page, which also passes both
                        // methods' grids.
                        PrepareSingleGraph(theGraphicTm, true, false, serviceLevelDataGridViews, "Tm", _gPrintType, true);
                        // The control is rasterised to a bitmap of its client size, then scaled
                        // into a 250×250 box, so a 500×500 control prints at half size.
                        Bitmap bmapTm = new Bitmap(theGraphicTm.ClientRectangle.Width, theGraphicTm.ClientRectangle.Height);
                        theGraphicTm.DrawToBitmap(bmapTm, theGraphicTm.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapTm, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);

                        // The next chart starts one chart width plus one gap to the right, and top
                        // returns to the caption baseline after the 10 added above.
                        left += 250 + graphOffset;
                        top -= 10;
                    }

                    //stampa Grafico Lmm
                    if (_printOptions.SetraGraphLength)
                    {
                        printString = labelGraphicLmm.Text; //"Grafico Lmm"
                        stringFormat.Alignment = StringAlignment.Near;
                        graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicLmm = new Graphic();
                        theGraphicLmm.BackColor = Color.White;
                        theGraphicLmm.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicLmm.Size = new Size(500, 500);
                        theGraphicLmm.PrintColors = true;
                        // The Lmm chart uses the same service-level grids as Tm; only the series
                        // name and the last argument differ (false here, true for Tm).
                        PrepareSingleGraph(theGraphicLmm, true, false, serviceLevelDataGridViews, "Lmm", _gPrintType, false);
                        Bitmap bmapLmm = new Bitmap(theGraphicLmm.ClientRectangle.Width, theGraphicLmm.ClientRectangle.Height);
                        theGraphicLmm.DrawToBitmap(bmapLmm, theGraphicLmm.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapLmm, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);

                        // aggiusta il posizionamento del prossimo grafico in base al landscape
                        if (printLandscape)
                        {
                            // In landscape the third chart stays on the same row, one column to
                            // the right, with top back at the caption baseline.
                            top -= 10;
                            left += 250 + graphOffset;
                        }
                        else
                        {
                            // In portrait only two charts fit per row. top is baseline + 10 here,
                            // so adding 270 puts the next caption at baseline + 280, which is 20
                            // under the box ending at baseline + 260; left returns to the first
                            // column.
                            top += 270;
                            left = graphOffset + e.MarginBounds.Left;
                        }
                    }

                    //stampa Grafico QAstE
                    if (_printOptions.SetraGraphCap)
                    {
                        // The capacity chart is built from the total-capacity grid rather than the
                        // service-level grid. It is the last chart, so the cursor is not moved
                        // afterwards.
                        printString = labelGraphicCap.Text; //"Grafico QAstE"
                        graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicQAstE = new Graphic();
                        theGraphicQAstE.BackColor = Color.White;
                        theGraphicQAstE.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicQAstE.Size = new Size(500, 500);
                        theGraphicQAstE.PrintColors = true;
                        PrepareSingleGraph(theGraphicQAstE, true, false, totCapDataGridViews, "QAstE", _gPrintType, false);
                        Bitmap bmapQAstE = new Bitmap(theGraphicQAstE.ClientRectangle.Width, theGraphicQAstE.ClientRectangle.Height);
                        theGraphicQAstE.DrawToBitmap(bmapQAstE, theGraphicQAstE.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapQAstE, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);
                    }

                    // stampa del numero di pagina... 
                    if (_showNumber == true)
                    {
                        top = e.MarginBounds.Bottom + 2;
                        left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                        graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                    }
                }
            }
            #endregion

            #region page 4
            // se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber - 1] == PrintPages.Kimber && _printOptions.KimberData)
            {

                //dati aggiuntivi 
                printDrawHeader(e, MarginBounds, 100);
                // The Kimber results page repeats the Setra page layout with the Kimber grids and
                // labels, starting from the same initial cursor.
                printDrawTitle(e, MarginBounds, CapacitaRotatorie.MetodoKimber, 100, 60);
                printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 

                _capacityPrintKimber.TopOffset = top;
                _capacityPrintKimber.LeftOffset = left;
                _capacityPrintKimber.DrawDataGridView(graph);
                left += (int)_capacityPrintKimber.TheDataGridViewWidth + 10;
                _totCapPrintKimber.TopOffset = top;
                _totCapPrintKimber.LeftOffset = left;
                _totCapPrintKimber.DrawDataGridView(e.Graphics);

                left = 10;
                // As on the Setra page, the vertical step uses the height of the capacity grid.
                top += (int)_capacityPrintKimber.TheDataGridViewHeigth + 100;
                _serviceLevelPrintKimber.TopOffset = top;
                _serviceLevelPrintKimber.LeftOffset = left;

                //Inserisci colonna entry-approaches e stampa 
                _serviceLevelPrintKimber.TheDataGridView.Columns[0].Visible = true;
                // As on the Setra page, column 0 is shown only while printing and hidden again
                // straight after.
                _serviceLevelPrintKimber.DrawDataGridView(e.Graphics);
                //Toglie colonna entry-approaches
                _serviceLevelPrintKimber.TheDataGridView.Columns[0].Visible = false;
                left += (int)_serviceLevelPrintKimber.TheDataGridViewWidth + 10;

                _geomPrintKimber.TopOffset = top;
                _geomPrintKimber.LeftOffset = left;
                _geomPrintKimber.DrawDataGridView(graph);

                // Here the cursor steps 10 below the Kimber geometry grid, which shares a row with
                // the service-level grid.
                top += (int)_geomPrintKimber.TheDataGridViewHeigth + 10;
                left = 10;

                double value = 0;
                string valuestring = labelDeltaMinValKimber.Text;
                // Values that parse are rewritten in Italian format; the others print as shown on
                // the form.
                if (double.TryParse(valuestring, out value))
                {
                    valuestring = value.ToString(culture);
                }
                string in_flow_capacity_tot = labelInFlowCapTotDataKimber.Text;
                if (double.TryParse(in_flow_capacity_tot, out value))
                {
                    in_flow_capacity_tot = value.ToString(culture);
                }
                printString = "δi,min\t\t= " + valuestring + "\n" +
                              "Qe,k,tot (eph)\t= " + in_flow_capacity_tot;

                // The y position is the margin top, plus top, plus 35, plus the Kimber capacity
                // grid's height.
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top + 35 + (int)_capacityPrintKimber.TheDataGridViewHeigth));
                
                top += 10;
                string roundabout_capacity_tot = labelCtotDataKimber.Text;
                if (double.TryParse(roundabout_capacity_tot, out value))
                {
                    roundabout_capacity_tot = value.ToString(culture);
                }
                printString = "Ctot (eph)\t= " + roundabout_capacity_tot;
                // The Ctot y is the margin top, plus top (already raised by 10), plus 49, plus the
                // Kimber total-capacity grid's height.
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top + 49 + (int)_totCapPrintKimber.TheDataGridViewHeigth));

                // stampa del numero di pagina... 
                if (_showNumber == true)
                {
                    top = e.MarginBounds.Bottom + 2;
                    left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                    graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                }
            }
            #endregion

            #region page 5
            // se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber - 1] == PrintPages.KimberGraph)
            {

                //dati aggiuntivi 
                if (_printOptions.KimberGraphCap || _printOptions.KimberGraphLength ||_printOptions.KimberGraphTime)
                {
                    // calcolo offset grafici in base al landscape
                    int graphOffset = printLandscape ? (e.MarginBounds.Width - 750) / 4 : (e.MarginBounds.Width - 500) / 3;

                    //stampa intestazione e titolo
                    printDrawHeader(e, MarginBounds, 100);
                    // The Kimber chart page follows the Setra chart page step for step, with the
                    // Kimber grids and title.
                    printDrawTitle(e, MarginBounds, CapacitaRotatorie.GraficiKimber, 100, 60);
                    printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                    printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 

                    DataGridView[] serviceLevelDataGridViews = { dataGridViewServiceLevelKimber };
                    DataGridView[] totCapDataGridViews = { dataGridViewTotCapKimber };

                    
                    top += 100;
                    left = graphOffset + e.MarginBounds.Left;

                    //stampa Grafico Tm
                    if (_printOptions.KimberGraphTime)
                    {
                        printString = labelGraphicWait.Text; //"Grafico Tm"
                        stringFormat.Alignment = StringAlignment.Near;
                        graph.DrawString(printString, _printFont, Brushes.Black, new Point(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicTm = new Graphic();
                        theGraphicTm.BackColor = Color.White;
                        theGraphicTm.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicTm.Size = new Size(500, 500);
                        theGraphicTm.PrintColors = true;
                        // The flags are false, true here, where the Setra chart page passes true,
                        // false.
                        PrepareSingleGraph(theGraphicTm, false, true, serviceLevelDataGridViews, "Tm", _gPrintType, true);
                        Bitmap bmapTm = new Bitmap(theGraphicTm.ClientRectangle.Width, theGraphicTm.ClientRectangle.Height);
                        theGraphicTm.DrawToBitmap(bmapTm, theGraphicTm.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapTm, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);

                        left += 250 + graphOffset;
                        top -= 10;
                    }

                    //stampa Grafico Lmm
                    if (_printOptions.KimberGraphLength)
                    {
                        printString = labelGraphicLmm.Text; //"Grafico Lmm"
                        stringFormat.Alignment = StringAlignment.Near;
                        graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicLmm = new Graphic();
                        theGraphicLmm.BackColor = Color.White;
                        theGraphicLmm.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicLmm.Size = new Size(500, 500);
                        theGraphicLmm.PrintColors = true;
                        PrepareSingleGraph(theGraphicLmm, false, true, serviceLevelDataGridViews, "Lmm", _gPrintType, false);
                        Bitmap bmapLmm = new Bitmap(theGraphicLmm.ClientRectangle.Width, theGraphicLmm.ClientRectangle.Height);
                        theGraphicLmm.DrawToBitmap(bmapLmm, theGraphicLmm.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapLmm, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);

                        // aggiusta il posizionamento del prossimo grafico in base al landscape
                        if (printLandscape)
                        {
                            top -= 10;
                            left += 250 + graphOffset;
                        }
                        else
                        {
                            // In portrait the capacity chart wraps to a second row, as on the
                            // Setra chart page.
                            top += 270;
                            left = graphOffset + e.MarginBounds.Left;
                        }
                    }

                    //stampa Grafico QAstE
                    if (_printOptions.KimberGraphCap)
                    {
                        printString = labelGraphicCap.Text; //"Grafico QAstE"
                        graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                        top += 10;
                        //Preparazione oggetto grafico
                        Graphic theGraphicQAstE = new Graphic();
                        theGraphicQAstE.BackColor = Color.White;
                        theGraphicQAstE.LabelFont = new Font("Verdana", 10.0F);
                        theGraphicQAstE.Size = new Size(500, 500);
                        theGraphicQAstE.PrintColors = true;
                        // The capacity chart is built from the Kimber total-capacity grid.
                        PrepareSingleGraph(theGraphicQAstE, false, true, totCapDataGridViews, "QAstE", _gPrintType, false);
                        Bitmap bmapQAstE = new Bitmap(theGraphicQAstE.ClientRectangle.Width, theGraphicQAstE.ClientRectangle.Height);
                        theGraphicQAstE.DrawToBitmap(bmapQAstE, theGraphicQAstE.ClientRectangle);
                        //Stampa nell'apposito rettangolo
                        Rectangle rect = new Rectangle(left, top, 250, 250);
                        graph.DrawImage(bmapQAstE, rect);
                        //Stampa la cornice al rettangolo
                        graph.DrawRectangle(Pens.Black, rect);
                    }

                    // stampa del numero di pagina... 
                    if (_showNumber == true)
                    {
                        top = e.MarginBounds.Bottom + 2;
                        left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                        graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                    }
                }
            }
            #endregion

            #region page 6
            // se non è in stampa legenda, controlla cosa stampa...
            if (!_printLegend && _printPages[_printPageNumber - 1] == PrintPages.Graph && _printOptions.GenGraph)
            {
                // calcolo offset grafici in base al landscape
                int graphOffset = printLandscape ? (e.MarginBounds.Width - 1000) / 5 : (e.MarginBounds.Width - 500) / 3;

                //stampa intestazione e titolo
                printDrawHeader(e, MarginBounds, 100);
                printDrawTitle(e, MarginBounds, CapacitaRotatorie.Grafici, 100, 60);
                printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60);

                // Each array holds the Setra grid followed by the Kimber grid, so the charts here
                // receive both methods' results.
                DataGridView[] serviceLevelDataGridViews = { dataGridViewServiceLevelSetra, dataGridViewServiceLevelKimber };
                DataGridView[] totCapDataGridViews = { dataGridViewTotCapSetra, dataGridViewTotCapKimber };

                top += 100;
                // On the combined page up to four charts share a row in landscape, so graphOffset
                // splits what remains after 1000 units into five gaps (a width of 1100 gives 20).
                // Portrait keeps two per row with three gaps.
                left = graphOffset + e.MarginBounds.Left;

                //stampa diagramma dei flussi
                if (_printOptions.GenGraphFlow)
                {
                    // The flow diagram gets a caption with the same 10-unit drop before its box.
                    printString = labelFlowDiag.Text;
                    stringFormat.Alignment = StringAlignment.Near;
                    graph.DrawString(printString, _printFont, Brushes.Black, new Point(left, top), stringFormat);
                    top += 10;
                    //Preparazione oggetto diagramma dei flussi
                    FlowDiagram theFlowDiagram = new FlowDiagram();
                    // The flow diagram is sized 500×500 like the charts and printed at half scale.
                    // Its data comes from PrepareDiagramData, and ShowDetails is set before
                    // DrawToBitmap so the rendering uses it.
                    theFlowDiagram.Height = 500;
                    theFlowDiagram.Width = 500;
                    theFlowDiagram.BackColor = Color.White;
                    theFlowDiagram.LocalFont = new Font("Verdana", 10.0F);
                    theFlowDiagram.Data = PrepareDiagramData();
                    // Attiva showdetail...
                    theFlowDiagram.ShowDetails = true;
                    Bitmap bmapFlow = new Bitmap(theFlowDiagram.ClientRectangle.Width, theFlowDiagram.ClientRectangle.Height);
                    theFlowDiagram.DrawToBitmap(bmapFlow, theFlowDiagram.ClientRectangle);
                    //Stampa nell'apposito rettangolo
                    Rectangle rect = new Rectangle(left, top, 250, 250);
                    graph.DrawImage(bmapFlow, rect);
                    //Stampa la cornice al rettangolo
                    graph.DrawRectangle(Pens.Black, rect);

                    // The next item moves one column to the right, back on the caption baseline.
                    left += 250 + graphOffset;
                    top -= 10;
                }

                //stampa Grafico Tm
                if (_printOptions.GenGraphTime)
                {
                    printString = labelGraphicWait.Text; //"Grafico Tm"
                    stringFormat.Alignment = StringAlignment.Near;
                    graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                    top += 10;
                    //Preparazione oggetto grafico
                    Graphic theGraphicTm = new Graphic();
                    theGraphicTm.BackColor = Color.White;
                    theGraphicTm.LabelFont = new Font("Verdana", 10.0F);
                    theGraphicTm.Size = new Size(500, 500);
                    theGraphicTm.PrintColors = true;
                    // This Tm chart gets both service-level grids with the flags true, true.
                    PrepareSingleGraph(theGraphicTm, true, true, serviceLevelDataGridViews, "Tm", _gPrintType, true);
                    Bitmap bmapTm = new Bitmap(theGraphicTm.ClientRectangle.Width, theGraphicTm.ClientRectangle.Height);
                    theGraphicTm.DrawToBitmap(bmapTm, theGraphicTm.ClientRectangle);
                    //Stampa nell'apposito rettangolo
                    Rectangle rect = new Rectangle(left, top, 250, 250);
                    graph.DrawImage(bmapTm, rect);
                    //Stampa la cornice al rettangolo
                    graph.DrawRectangle(Pens.Black, rect);

                    // aggiusta il posizionamento del prossimo grafico in base al landscape
                    if (printLandscape)
                    {
                        // In landscape, Lmm follows on the same row.
                        top -= 10;
                        left += 250 + graphOffset;
                    }
                    else
                    {
                        // In portrait, the flow diagram and Tm fill the first row, so Lmm starts
                        // the second row in the first column.
                        top += 270;
                        left = graphOffset + e.MarginBounds.Left;
                    }
                }

                //stampa Grafico Lmm
                if (_printOptions.GenGraphLength)
                {
                    printString = labelGraphicLmm.Text; //"Grafico Lmm"
                    stringFormat.Alignment = StringAlignment.Near;
                    graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                    top += 10;
                    //Preparazione oggetto grafico
                    Graphic theGraphicLmm = new Graphic();
                    theGraphicLmm.BackColor = Color.White;
                    theGraphicLmm.LabelFont = new Font("Verdana", 10.0F);
                    theGraphicLmm.Size = new Size(500, 500);
                    theGraphicLmm.PrintColors = true;
                    PrepareSingleGraph(theGraphicLmm, true, true, serviceLevelDataGridViews, "Lmm", _gPrintType, false);
                    Bitmap bmapLmm = new Bitmap(theGraphicLmm.ClientRectangle.Width, theGraphicLmm.ClientRectangle.Height);
                    theGraphicLmm.DrawToBitmap(bmapLmm, theGraphicLmm.ClientRectangle);
                    //Stampa nell'apposito rettangolo
                    Rectangle rect = new Rectangle(left, top, 250, 250);
                    graph.DrawImage(bmapLmm, rect);
                    //Stampa la cornice al rettangolo
                    graph.DrawRectangle(Pens.Black, rect);

                    // Here Lmm is not the wrap point: the capacity chart goes one column to its
                    // right.
                    left += 250 + graphOffset;
                    top -= 10;
                }

                //stampa Grafico QAstE
                if (_printOptions.GenGraphCap)
                {
                    printString = labelGraphicCap.Text; //"Grafico QAstE"
                    stringFormat.Alignment = StringAlignment.Near;
                    graph.DrawString(printString, _printFont, Brushes.Black, new PointF(left, top), stringFormat);
                    top += 10;
                    //Preparazione oggetto grafico
                    Graphic theGraphicQAstE = new Graphic();
                    theGraphicQAstE.BackColor = Color.White;
                    theGraphicQAstE.LabelFont = new Font("Verdana", 10.0F);
                    theGraphicQAstE.Size = new Size(500, 500);
                    theGraphicQAstE.PrintColors = true;
                    // The capacity chart gets both total-capacity grids.
                    PrepareSingleGraph(theGraphicQAstE, true, true, totCapDataGridViews, "QAstE", _gPrintType, false);
                    Bitmap bmapQAstE = new Bitmap(theGraphicQAstE.ClientRectangle.Width, theGraphicQAstE.ClientRectangle.Height);
                    theGraphicQAstE.DrawToBitmap(bmapQAstE, theGraphicQAstE.ClientRectangle);
                    //Stampa nell'apposito rettangolo
                    Rectangle rect = new Rectangle(left, top, 250, 250);
                    graph.DrawImage(bmapQAstE, rect);
                    //Stampa la cornice al rettangolo
                    graph.DrawRectangle(Pens.Black, rect);
                }

                // stampa del numero di pagina... 
                if (_showNumber == true)
                {
                    top = e.MarginBounds.Bottom + 2;
                    left = e.MarginBounds.Left + (e.MarginBounds.Width / 2);
                    graph.DrawString(_printPageNumber.ToString(), _printFont, Brushes.Black, new PointF(left, top));
                }
            }
            #endregion

            #region page 7 - LEGEND
            // se è in stampa legenda..
            if (_showLegend && _printLegend)
            {
                //dati aggiuntivi 
                printDrawHeader(e, MarginBounds, 100);
                // The legend is drawn only on the extra call after the last queued page, once the
                // paging logic below has set _printLegend. Every page section above is skipped on
                // that call because each requires _printLegend to be false.
                printDrawTitle(e, MarginBounds, CapacitaRotatorie.Legend, 100, 60);
                printDrawBorders(e, MarginBounds, 160, e.MarginBounds.Height - 220);
                printDrawFooter(e, MarginBounds, e.MarginBounds.Height - 60, 60); 

                // Legend lines start at 205 (170 + 35) below the margin top, indented 25.
                top += 35;
                left = 25;
                //Imposta tabulatori
                float[] tabs = new float[] { 50F };
                // A single tab stop of 50 repeats every 50 units from the line start, so the tab
                // in each entry lines the descriptions up in one column. Near alignment makes the
                // given point the top-left corner of the text.
                stringFormat.SetTabStops(0, tabs);
                stringFormat.Alignment = StringAlignment.Near;
                stringFormat.LineAlignment = StringAlignment.Near;

                // The resource strings hold a backslash followed by t. Replace turns that
                // two-character sequence into a real tab so the tab stops apply.
                printString = CapacitaRotatorie.eph.Replace(@"\t", "\t");
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qe.Replace(@"\t", "\t");
                // Each entry is drawn 15 below the previous one with no text measuring. With 26
                // entries the last one lands at 205 + 25 × 15 = 580 below the margin top.
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qu.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Q1e.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Q1u.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qc.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qd.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.ANN.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.SEP.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.ENT.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.K1.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.DeltaI.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.DeltaI_min.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.K.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qe_k.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Qe_k_tot.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Delta_K.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Q_per_e.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Ctot.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.X.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Tm_s.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Lm.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Lm_m.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Lmax.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                printString = CapacitaRotatorie.Lmax_m.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

                // LOS is the last legend entry, and the legend page gets no page number.
                printString = CapacitaRotatorie.LOS.Replace(@"\t", "\t");
                top += 15;
                graph.DrawString(printString, _printFont, Brushes.Black, new PointF(e.MarginBounds.Left + left, e.MarginBounds.Top + top), stringFormat);

            }
            #endregion

            #region printing management
            // se è da stampare legenda e le legende vanno stampate... apri altra pagina
            if (_showLegend && _totalPrintPages == _printPageNumber && !_printLegend)
            {
                // The last queued page is done and a legend is wanted but not yet printed, so this
                // requests one more call and switches to legend mode. _printPageNumber stays at
                // the last page, so the tests below treat the legend call as the final one.
                e.HasMorePages = true;
                _printLegend = true;
                return;
            }

            // se vanno stampati numeri e _vanno_ stampati anche legenda 
            if (_showLegend && _totalPrintPages == _printPageNumber && _printLegend)
            {
                // The legend has just been printed, so the job ends. The counter and legend flag
                // are reset so the next print or preview starts again at page 1.
                _printPageNumber = 1;
                _printLegend = false;
                e.HasMorePages = false;
                return;
            }

            // se vanno stampati i numeri e _non_ va stampata legenda
            if (!_showLegend && _totalPrintPages == _printPageNumber)
            {
                // Without a legend, the last queued page ends the job and the counter is reset for
                // the next run.
                _printPageNumber = 1;
                e.HasMorePages = false;
                return;
            }

            // Se ancora non ha stampato tutto... 
            e.HasMorePages = true;
            // On any other page this asks for another call and moves to the next entry of
            // _printPages. The end tests compare the counter with _totalPrintPages, so with 3
            // pages the counter goes 1, 2, 3 and the third call ends the job.
            _printPageNumber++;
            #endregion
        }

       
    #endregion

    }
}
