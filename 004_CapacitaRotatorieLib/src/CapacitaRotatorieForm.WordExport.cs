/*
 * Exports the roundabout analysis on this form to a Word document through OfficeWordInterop when
 * the Word menu item is clicked. The handler writes sections in a fixed order, and each one
 * depends on a flag of _printOptions or on _showLegend: geometry and flows, Setra tables, Setra
 * graphs, Kimber tables, Kimber graphs, combined graphs, then the legend. Every grid is copied the
 * same way: a Word table one row taller than the grid, a header row from the column header texts,
 * then the data cells, with numeric ones formatted to two decimals. Graphs are drawn off screen by
 * new Graphic or FlowDiagram controls into bitmaps, which are inserted as images. Any exception
 * stops the export at that point and is shown in a message box.
 */
#region using

using System;
using System.Windows.Forms;
using RepoUtils;
using SetraLib;

#endregion

namespace CapacitaRotatorieLib
{
    #region Main form

    /// <summary>
    ///     Analysis form.
    /// </summary>
    public partial class CapacitaRotatorieForm : Form
    {
        /// <summary>
        /// Reads what the form's grids, labels and numeric inputs hold at the moment of the click
        /// and computes nothing itself. Every write goes to the one rep object in call order, so
        /// the order of the blocks below is the order of the document. Neither sender nor e is
        /// used.
        /// </summary>
        private void wordToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shared by every table below and set again before each CreateTable call; rows always
            // counts one extra row for the header.
            int rows, cols;

            // One try covers the whole export: an exception in any section skips all later
            // sections and goes to the message box at the end, and nothing already passed to rep
            // is undone here.
            try
            {
                // All paragraphs, tables, images and page breaks go through this one instance, in
                // the order they are called.
                OfficeWordInterop rep = new OfficeWordInterop();

                if (rep == null)
                    return;

                // General data of the roundabout: approach count, radius and ring width, then the
                // geometry, flow matrix, inflow, outflow and ring flow grids, closed by the
                // analysis period and a page break.
                if (_printOptions.GeometryFlows)
                {
                    // Section titles in this method are written with true, 14 and "Center"; this
                    // title joins the captions of the two tab pages with a comma and a space.
                    rep.WriteParagraph(tabPageGeometry.Text + ", " + tabPageFlowDistr.Text,
                                                          true, 14, "Center");

                    // The "{0}" format prints the float with no fixed decimals, so an approach
                    // count of 4 prints as "4". The radius and width below use "{0:F}", which
                    // prints 12.5 as "12.50" under a culture with two default decimals.
                    string s = CapacitaRotatorie.Rami + " = " + string.Format("{0}",
                                                                                            (float) numericUpDownApproachNum.
                                                                                                 Value);
                    rep.WriteParagraph(s, false, 9, "");

                    // The up-down Value is a decimal; it is cast to float before formatting, so
                    // the printed value passes through single precision.
                    s = CapacitaRotatorie.Raggio + " (m) = "
                        + string.Format("{0:F}", (float) numericUpDownRaggio.Value);
                    rep.WriteParagraph(s, false, 9, "");


                    s = CapacitaRotatorie.AnnLarg + " (m) = "
                        + string.Format("{0:F}", (float) numericUpDownRingWidth.Value);
                    rep.WriteParagraph(s, false, 9, "");

                    // RowCount grid rows plus one for the header: a grid with 4 rows and 3 columns
                    // gives a Word table of 5 rows and 3 columns.
                    rows = dataGridViewGeometry.RowCount + 1;
                    cols = dataGridViewGeometry.ColumnCount;

                    rep.WriteParagraph(labelGeometry.Text, true, 11, "");
                    // CreateTable takes the column count first and the row count second. The
                    // SetTableCell calls that follow also pass column before row, and they fill
                    // the table created most recently.
                    rep.CreateTable(cols, rows);

                    // Table indices start at 1 and table row 1 is the header, so table row r shows
                    // grid row r - 2 and table column c shows grid column c - 1. With rows = 5,
                    // table rows 2 to 5 take grid rows 0 to 3.
                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            // Header cells take the grid's column header text and pass true, as do
                            // the other highlighted cells in this method.
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewGeometry.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                // The first two geometry columns are copied as text through
                                // Value.ToString(). A null cell value here throws and ends the
                                // whole export through the outer catch, while the numeric cells
                                // below turn null into 0.
                                if ((col == 1) || (col == 2))
                                    rep.SetTableCell(col, row,
                                                     dataGridViewGeometry[col - 1, row - 2].Value.ToString(),
                                                     false);
                                else
                                {
                                    float val = 0;
                                    // Convert.ToSingle returns 0 for a null value and throws for
                                    // text that does not parse. The catch turns any such failure
                                    // into 0, so a bad numeric cell prints as 0.00 and the export
                                    // goes on.
                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewGeometry[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }
                                    // "N2" follows the current culture, with group separators and
                                    // two decimals: 1234.5 prints as "1,234.50" under en-US and as
                                    // "1.234,50" under it-IT.
                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    // An empty paragraph separates one table from the next; the same separator
                    // follows every table in this method.
                    rep.WriteParagraph("", true, 9, "");

                    // Flow matrix table: its first column is text, and every cell of its last row
                    // is passed true, so that row is marked like the header.
                    rows = dataGridViewFlowMatrix.RowCount + 1;
                    cols = dataGridViewFlowMatrix.ColumnCount;

                    rep.WriteParagraph(labelFlowMatrix.Text, true, 11, "");
                    // The flow matrix has two captions above it: the matrix label in size 11, then
                    // the approach label in size 9.
                    rep.WriteParagraph(labelInApproach.Text, true, 9, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewFlowMatrix.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                if (col == 1)
                                {
                                    // Only the last table row (row == rows, which holds the last
                                    // grid row) gets true; with rows = 5 that is table row 5, grid
                                    // row 3.
                                    if (row == rows)
                                        rep.SetTableCell(col, row,
                                                         dataGridViewFlowMatrix[col - 1, row - 2].Value.ToString(),
                                                         true);
                                    else
                                        rep.SetTableCell(col, row,
                                                         dataGridViewFlowMatrix[col - 1, row - 2].Value.ToString(),
                                                         false);
                                }
                                else
                                {
                                    // Every flow matrix column after the first goes through the
                                    // numeric conversion.
                                    float val = 0;

                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewFlowMatrix[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }


                                    // Numeric cells of the last row also get true, so the whole
                                    // last row is marked and not just its first cell.
                                    if (row == rows)
                                        rep.SetTableCell(col, row, val.ToString("N2"), true);
                                    else
                                        rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    // The inflow, outflow and ring flow tables have no caption paragraphs of their
                    // own and are separated only by empty paragraphs.
                    rows = dataGridViewInFlow.RowCount + 1;
                    cols = dataGridViewInFlow.ColumnCount;

                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewInFlow.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                // Every inflow cell, the first column included, goes through the
                                // numeric conversion, so a text cell in this grid prints as 0.00.
                                float val = 0;
                                try
                                {
                                    val = Convert.ToSingle(dataGridViewInFlow[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }

                                // As in the flow matrix, every cell of the last row is passed
                                // true.
                                if (row == rows)
                                    rep.SetTableCell(col, row, val.ToString("N2"), true);
                                else
                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    // Same layout as the inflow table: all cells numeric, last row passed true.
                    rows = dataGridViewOutFlow.RowCount + 1;
                    cols = dataGridViewOutFlow.ColumnCount;

                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewOutFlow.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                float val = 0;

                                try
                                {
                                    val = Convert.ToSingle(dataGridViewOutFlow[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }

                                if (row == rows)
                                    rep.SetTableCell(col, row, val.ToString("N2"), true);
                                else
                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    rows = dataGridViewRingFlow.RowCount + 1;
                    cols = dataGridViewRingFlow.ColumnCount;

                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewRingFlow.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                // Ring flow cells are all converted as numbers, like the inflow
                                // and outflow cells.
                                float val = 0;
                                try
                                {
                                    val = Convert.ToSingle(dataGridViewRingFlow[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }

                                // Unlike the three tables before it, the ring flow table passes
                                // false for every data row, the last one included.
                                rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }


                    // An empty paragraph in size 11, then the analysis period below in size 9.
                    rep.WriteParagraph("", true, 11, "");
                    // The resource text and the period are joined with no separator, so any " = "
                    // or spacing must already be part of Analisys_period. A period of 15 prints as
                    // the text followed by "15.00" under a two-decimal culture.
                    string s1 = CapacitaRotatorie.Analisys_period + string.Format("{0:F}", (float) numericUpDownPeriod.Value);
                    rep.WriteParagraph(s1, false, 9, "");
                    rep.WriteParagraph("", true, 9, "");

                    // Each table section ends with a page break, so the next section starts on a
                    // new page; the combined graph section further down is the only one that ends
                    // without one.
                    rep.InsertPageBreak();
                }

                // Setra method: geometry, entry capacity, total capacity and service level tables,
                // then three summary lines and a page break.
                if (_printOptions.SetraData)
                {
                    rep.WriteParagraph(CapacitaRotatorie.MetodoSetra, true, 14, "Center");

                    rows = dataGridViewGeomSetra.RowCount + 1;
                    cols = dataGridViewGeomSetra.ColumnCount;

                    // The Setra geometry table reuses the caption of the general geometry table,
                    // so both sections show the same heading text.
                    rep.WriteParagraph(labelGeometry.Text, true, 11, "");
                    // Every column of the Setra geometry grid is treated as numeric, so a text
                    // cell in it prints as 0.00.
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewGeomSetra.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                float val = 0;

                                try
                                {
                                    val = Convert.ToSingle(dataGridViewGeomSetra[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }
                                rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }
                    rep.WriteParagraph("", true, 9, "");

                    rows = dataGridViewCapacitySetra.RowCount + 1;
                    cols = dataGridViewCapacitySetra.ColumnCount;

                    // Capacity table: the first column is copied as text, the rest are numeric,
                    // and every data row is passed false.
                    rep.WriteParagraph(labelAppCapacitySetra.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewCapacitySetra.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                // This text column behaves like the geometry text columns: a null
                                // value throws and ends the export.
                                if (col == 1)
                                    rep.SetTableCell(col, row,
                                                     dataGridViewCapacitySetra[col - 1, row - 2].Value.ToString(),
                                                     false);
                                else
                                {
                                    float val = 0;

                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewCapacitySetra[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }

                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    rows = dataGridViewTotCapSetra.RowCount + 1;
                    cols = dataGridViewTotCapSetra.ColumnCount;

                    // All columns of the total capacity table are numeric.
                    rep.WriteParagraph(labelTotalCapSetra.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewTotCapSetra.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                float val = 0;
                                try
                                {
                                    val = Convert.ToSingle(dataGridViewTotCapSetra[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }


                                rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    // Service level table with its own caption label; here the last column, found
                    // through the grid's own ColumnCount, is also text.
                    rows = dataGridViewServiceLevelSetra.RowCount + 1;
                    cols = dataGridViewServiceLevelSetra.ColumnCount;

                    rep.WriteParagraph(labelLOSSetra.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewServiceLevelSetra.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                // In the service-level table, the first column (the approach
                                // names) and the last are copied as text, the others are numeric.
                                if (col == 1 || col == cols)
                                    rep.SetTableCell(col, row,
                                                     dataGridViewServiceLevelSetra[col - 1, row - 2].Value.ToString(),
                                                     false);
                                else
                                {
                                    float val = 0;
                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewServiceLevelSetra[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }

                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    // Each summary line is built as "caption = value" from two labels, so it
                    // repeats exactly what those labels show on the form, with their formatting.
                    string s = labelDeltaMinSetra.Text + " = " + labelDeltaMinValSetra.Text;
                    rep.WriteParagraph(s, false, 9, "");

                    s = labelInFlowCapTotSetra.Text + " = " + labelInFlowCapTotDataSetra.Text;
                    rep.WriteParagraph(s, false, 9, "");

                    s = labelCtotSetra.Text + " = " + labelCtotDataSetra.Text;
                    // The third summary line is passed true, like the section headings, unlike the
                    // two lines above it.
                    rep.WriteParagraph(s, true, 9, "");

                    rep.WriteParagraph("", true, 9, "");

                    // Page break that ends the Setra tables.
                    rep.InsertPageBreak();
                }

                // Setra graphs: this block runs when any of the three Setra graph flags is set,
                // and each graph below is drawn only if its own flag is set, in the order wait
                // time, length, capacity.
                if (_printOptions.SetraGraphCap || _printOptions.SetraGraphLength || _printOptions.SetraGraphTime)
                {
                    // The wait-time and length graphs read the Setra service level grid.
                    DataGridView[] dgs = new DataGridView[1];

                    dgs[0] = dataGridViewServiceLevelSetra;

                    // The capacity graph reads the Setra total capacity grid instead.
                    DataGridView[] dgs2 = new DataGridView[1];

                    dgs2[0] = dataGridViewTotCapSetra;

                    rep.WriteParagraph(CapacitaRotatorie.GraficiSetra,
                                                          true, 14, "Center");

                    if (_printOptions.SetraGraphTime)
                    {
                        rep.WriteParagraph(labelGraphicWait.Text, true, 9, "");

                        // A new Graphic is created for each image and never shown on screen. It is
                        // set to 400 by 400 with a white background and colours on before its data
                        // is loaded.
                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        // PrepareSingleGraph gets true then false for the two method flags here,
                        // matching a grid array that holds only the Setra grid; the Kimber graphs
                        // pass false then true, and the combined graphs pass true twice. The key
                        // string selects what is plotted, and the seventh argument is true only
                        // for the "Tm" graphs.
                        PrepareSingleGraph(graphic, true, false, dgs, "Tm", _gPrintType, true, null);

                        // The bitmap is one pixel wider and taller than the client rectangle that
                        // DrawToBitmap fills, so its last row and column stay unpainted.
                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        // DrawToBitmap renders the control as it is at this moment, so
                        // PrepareSingleGraph must run before this call.
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    if (_printOptions.SetraGraphLength)
                    {
                        rep.WriteParagraph(labelGraphicLmm.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont =new System.Drawing.Font("Verdana", 9F);

                        // Same steps as the wait-time graph, with the "Lmm" key and false as the
                        // seventh argument.
                        PrepareSingleGraph(graphic, true, false, dgs, "Lmm", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    if (_printOptions.SetraGraphCap)
                    {
                        rep.WriteParagraph(labelGraphicCap.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont =new System.Drawing.Font("Verdana", 9F);

                        // The capacity graph uses dgs2, the total capacity grid, with the "QAstE"
                        // key.
                        PrepareSingleGraph(graphic, true, false, dgs2, "QAstE", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    // An empty paragraph and a page break close the Setra graph section.
                    rep.WriteParagraph("", true, 9, "");

                    rep.InsertPageBreak();
                }

                // Kimber tables, built the same way as the Setra tables: geometry, entry capacity,
                // total capacity and service level, then summary lines and a page break.
                if (_printOptions.KimberData)
                {
                    rep.WriteParagraph(CapacitaRotatorie.MetodoKimber, true, 14, "Center");

                    rows = dataGridViewGeomKimber.RowCount + 1;
                    cols = dataGridViewGeomKimber.ColumnCount;

                    // As in the Setra section, the caption of the general geometry table is reused
                    // here.
                    rep.WriteParagraph(labelGeometry.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewGeomKimber.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                float val = 0;
                                try
                                {
                                    val = Convert.ToSingle(dataGridViewGeomKimber[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }
                                rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    rows = dataGridViewCapacityKimber.RowCount + 1;
                    cols = dataGridViewCapacityKimber.ColumnCount;

                    rep.WriteParagraph(labelAppCapacityKimber.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewCapacityKimber.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                // First column as text and the others numeric, exactly as in the
                                // Setra capacity table.
                                if (col == 1)
                                    rep.SetTableCell(col, row,
                                                     dataGridViewCapacityKimber[col - 1, row - 2].Value.ToString(),
                                                     false);
                                else
                                {
                                    float val = 0;

                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewCapacityKimber[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }
                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    rows = dataGridViewTotCapKimber.RowCount + 1;
                    cols = dataGridViewTotCapKimber.ColumnCount;

                    // All columns of the Kimber total capacity table are numeric.
                    rep.WriteParagraph(labelTotalCapKimber.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                       dataGridViewTotCapKimber.Columns[col - 1].HeaderText,
                                                       true);
                            else
                            {
                                float val = 0;
                                try
                                {
                                    val = Convert.ToSingle(dataGridViewTotCapKimber[col - 1, row - 2].Value);
                                }
                                catch (Exception)
                                {
                                    val = 0;
                                }

                                rep.SetTableCell(col, row, val.ToString("N2"), false);
                            }
                        }
                    }
                    rep.WriteParagraph("", true, 9, "");

                    // The Kimber service level grid is read with the same column rules as the
                    // Setra one.
                    rows = dataGridViewServiceLevelKimber.RowCount + 1;
                    cols = dataGridViewServiceLevelKimber.ColumnCount;

                    rep.WriteParagraph(labelLOSKimber.Text, true, 11, "");
                    rep.CreateTable(cols, rows);

                    for (int row = 1; row <= rows; row++)
                    {
                        for (int col = 1; col <= cols; col++)
                        {
                            if (row == 1)
                                rep.SetTableCell(col, row,
                                                 dataGridViewServiceLevelKimber.Columns[col - 1].HeaderText,
                                                 true);
                            else
                            {
                                // In the service-level table, the first and last columns are text
                                // and the others numeric, as in the Setra table.
                                if (col == 1 || col == cols)
                                    rep.SetTableCell(col, row,
                                                     dataGridViewServiceLevelKimber[col - 1, row - 2].Value.ToString(),
                                                     false);
                                else
                                {
                                    float val = 0;

                                    try
                                    {
                                        val = Convert.ToSingle(dataGridViewServiceLevelKimber[col - 1, row - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        val = 0;
                                    }

                                    rep.SetTableCell(col, row, val.ToString("N2"), false);
                                }
                            }
                        }
                    }

                    rep.WriteParagraph("", true, 9, "");

                    // Summary lines are built from pairs of labels, and the last one is again
                    // passed true.
                    string s = labelDeltaMinKimber.Text + " = "
                                + labelDeltaMinValKimber.Text;
                    rep.WriteParagraph(s, false, 9, "");

                    s = labelInFlowCapTotKimber.Text + " = "
                        + labelInFlowCapTotDataKimber.Text;
                    rep.WriteParagraph(s, false, 9, "");

                    s = labelCtotKimber.Text + " = " + labelCtotDataKimber.Text;
                    rep.WriteParagraph(s, true, 9, "");

                    rep.WriteParagraph("", true, 9, "");

                    // Page break that ends the Kimber tables.
                    rep.InsertPageBreak();
                }

                // Kimber graphs, built like the Setra graphs: the Kimber service level grid feeds
                // the wait-time and length graphs, and the Kimber total capacity grid feeds the
                // capacity graph.
                if (_printOptions.KimberGraphCap || _printOptions.KimberGraphLength || _printOptions.KimberGraphTime)
                {
                    DataGridView[] dgs = new DataGridView[1];

                    dgs[0] = dataGridViewServiceLevelKimber;

                    DataGridView[] dgs2 = new DataGridView[1];

                    dgs2[0] = dataGridViewTotCapKimber;

                    rep.WriteParagraph(CapacitaRotatorie.GraficiKimber,
                                                          true, 14, "Center");

                    if (_printOptions.KimberGraphTime)
                    {
                        rep.WriteParagraph(labelGraphicWait.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        // The method flags are false then true here, matching the grid array that
                        // holds only the Kimber grid.
                        PrepareSingleGraph(graphic, false, true, dgs, "Tm", _gPrintType, true, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    if (_printOptions.KimberGraphLength)
                    {
                        rep.WriteParagraph(labelGraphicLmm.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        PrepareSingleGraph(graphic, false, true, dgs, "Lmm", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    if (_printOptions.KimberGraphCap)
                    {
                        rep.WriteParagraph(labelGraphicCap.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        // Capacity graph from dgs2, the Kimber total capacity grid.
                        PrepareSingleGraph(graphic, false, true, dgs2, "QAstE", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    // An empty paragraph and a page break close the Kimber graph section.
                    rep.WriteParagraph("", true, 9, "");

                    rep.InsertPageBreak();
                }


                // Graphs that compare both methods. GenGraphFlow, GenGraphTime, GenGraphLength and
                // GenGraphCap are checked only inside this block, so none of these graphs is
                // written unless GenGraph is also set.
                if (_printOptions.GenGraph)
                {

                    // Both grid arrays hold the Setra grid at index 0 and the Kimber grid at index
                    // 1, and the calls below pass true for both method flags.
                    DataGridView[] dgs = new DataGridView[2];

                    dgs[0] = dataGridViewServiceLevelSetra;
                    dgs[1] = dataGridViewServiceLevelKimber;

                    DataGridView[] dgs2 = new DataGridView[2];

                    dgs2[0] = dataGridViewTotCapSetra;
                    dgs2[1] = dataGridViewTotCapKimber;

                    rep.WriteParagraph(CapacitaRotatorie.Grafici,
                                                          true, 14, "Center");

                    // The flow diagram comes first; it uses no grid array and gets its data from
                    // PrepareDiagramData.
                    if (_printOptions.GenGraphFlow)
                    {
                        rep.WriteParagraph(labelFlowDiag.Text, true, 9, "");

                        FlowDiagram flowDiagram = new FlowDiagram();

                        // Width is copied from Height, giving a 400 by 400 square diagram.
                        flowDiagram.Height = 400;
                        flowDiagram.Width = flowDiagram.Height;

                        flowDiagram.BackColor = System.Drawing.Color.White;

                        // Data and ShowDetails are set before drawing, so the bitmap shows this
                        // data with details on.
                        flowDiagram.Data = PrepareDiagramData();
                        flowDiagram.ShowDetails = true;

                        // infine stampo
                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(flowDiagram.ClientRectangle.Width,
                                                                               flowDiagram.ClientRectangle.Height);
                        // Unlike the Graphic images, this bitmap is exactly the client size of the
                        // diagram.
                        flowDiagram.DrawToBitmap(bmp, flowDiagram.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    // Wait-time graph with both methods, from the two service level grids.
                    if (_printOptions.GenGraphTime)
                    {
                        rep.WriteParagraph(labelGraphicWait.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        PrepareSingleGraph(graphic, true, true, dgs, "Tm", _gPrintType, true, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    // Length graph with both methods, also from the two service level grids, with
                    // false as the seventh argument.
                    if (_printOptions.GenGraphLength)
                    {
                        rep.WriteParagraph(labelGraphicLmm.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        PrepareSingleGraph(graphic, true, true, dgs, "Lmm", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }

                    // Capacity graph with both methods, from the two total capacity grids in dgs2.
                    if (_printOptions.GenGraphCap)
                    {
                        rep.WriteParagraph(labelGraphicCap.Text, true, 9, "");

                        Graphic graphic = new Graphic();

                        graphic.BackColor = System.Drawing.Color.White;
                        graphic.Size = new System.Drawing.Size(400, 400);
                        graphic.PrintColors = true;
                        graphic.LabelFont = new System.Drawing.Font("Verdana", 9F);

                        PrepareSingleGraph(graphic, true, true, dgs2, "QAstE", _gPrintType, false, null);

                        System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(graphic.ClientRectangle.Width + 1,
                                                                               graphic.ClientRectangle.Height + 1);
                        graphic.DrawToBitmap(bmp, graphic.ClientRectangle);

                        rep.InsertImage(bmp);
                    }
                }

                // The legend depends on _showLegend, not on _printOptions. No page break follows
                // the combined graphs, so the legend comes right after them.
                if (_showLegend)
                {
                    rep.WriteParagraph(CapacitaRotatorie.Legend,
                                                          true, 14, "Center");

                    rep.WriteParagraph("", false, 9, "");
                    // Replace turns each backslash-and-t pair in the resource text into a real tab
                    // character: a resource holding A, a backslash, t and B is written as A, a
                    // tab, B.
                    string s = CapacitaRotatorie.eph.Replace("\\t", "\t");
                    // Each legend entry is its own paragraph in size 9, in the fixed order of
                    // these calls.
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qe.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qu.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Q1e.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Q1u.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qc.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qd.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.ANN.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.SEP.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.ENT.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.K1.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.DeltaI.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.DeltaI_min.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.K.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qe_k.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Qe_k_tot.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Delta_K.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Q_per_e.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Ctot.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.X.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Tm_s.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Lm.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Lm_m.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Lmax.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    s = CapacitaRotatorie.Lmax_m.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                    // Last legend entry; nothing is written after it, and this method does not
                    // save or close the document.
                    s = CapacitaRotatorie.LOS.Replace("\\t", "\t");
                    rep.WriteParagraph(s, false, 9, "");
                }
            }
            catch (Exception exc)
            {
                // Only the exception message is shown, not its type or stack trace, and the
                // handler then returns normally.
                MessageBox.Show(exc.Message);
            }
        }
    }

    #endregion
}
