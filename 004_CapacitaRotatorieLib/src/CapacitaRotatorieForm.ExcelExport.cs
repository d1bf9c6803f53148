/*
 * Copies the form's inputs, result grids, label texts and charts into an Excel workbook through
 * the OfficeExcelInterop wrapper, with one worksheet for each selected part. NumericUpDown values,
 * DataGridView cells and Label texts become strings for WriteCell. Charts are filled on off-screen
 * Graphic and FlowDiagram controls, copied to bitmaps with DrawToBitmap and passed to InsertImage.
 * Every block shares the same local cursor variables: it sets its size, styles its range with
 * FormatCells, writes its cells, then moves the row cursor below itself. Each sheet is added
 * before any of its cells are touched, and the cursor restarts at A1 on every new sheet.
 */
using SimulaRotatoria;
using System;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using CapacitaRotatorieLib;

namespace CapacitaRotatorieLib
{
    public partial class CapacitaRotatorieForm : Form
    {
        /// <summary>
        /// Exports every part chosen in _printOptions to its own worksheet, in a fixed order:
        /// geometry and flows, Setra data, Setra charts, Kimber data, Kimber charts, general
        /// charts, legend. Each section adds its sheet and then resets its own row and column
        /// cursors, so sections do not depend on where the previous one stopped. Any exception
        /// inside stops the export at that point and is shown to the user as a message; sheets
        /// already written stay in the workbook.
        /// </summary>
        private void excelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // One try block covers the whole export, so a failure in any section skips all the
            // sections after it.
            try
            {
                // One wrapper instance receives every sheet, format, cell and image call in this
                // method, so all sheets end up in the workbook it manages. If the constructor
                // throws, the catch at the end shows the message and no sheet is written.
                OfficeExcelInterop.OfficeExcelInterop mPrintCapRot = new OfficeExcelInterop.OfficeExcelInterop();

                if (mPrintCapRot == null)
                {
                    return;
                }

                // nNumRows and nNumCols give the size of the block that FormatCells styles next.
                // They are set again before each block and are 1 for a single title cell.
                int nNumRows, nNumCols;
                // Column letters are computed by adding to this char, so a range can only end
                // within 'A'..'Z'. For example, 'A' + 3 - 1 gives 'C' for a three-column grid; a
                // grid with more than 26 columns would produce a character that is not a column
                // letter.
                char cStartExcelCol = 'A';

                // nStartExcelRow and nStartExcelCol are the 1-based row and column that WriteCell
                // takes. nStartExcelRow also supplies the row number in the range strings. Column
                // 1 here matches the letter 'A' in cStartExcelCol, and each sheet start resets the
                // two as a pair. If the starting column is moved, both must change together, or
                // the formatted ranges and the written cells will no longer line up.
                int nStartExcelRow = 1;
                int nStartExcelCol = 1;

                // 1) Geometrié
                /////////////////////////////////////////////////
                if (_printOptions.GeometryFlows)
                {
                    // GEOMETRIA E FLUSSI
                    ////////////////////////////////////////////////////////////////////////////////
                    #region GEOMETRIA E FLUSSI
                    ////////////////////////////////////////////////////////////////////////////////
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.GeometriaFlussi);

                    // Section start: the cursor goes back to A1 because this section writes on a
                    // newly added sheet.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;
                    // A 1x1 range, A1:A1, is formatted as a 14 pt bold title before the text is
                    // written into it.
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title joins the two tab captions. The post-increment moves the cursor to
                    // the next row.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, tabPageGeometry.Text + ", " + tabPageFlowDistr.Text);

                    // Label and value pairs go in columns A and B. Only the value write advances
                    // the row, so each pair stays on one line.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, CapacitaRotatorie.Rami);
                    // The number of approaches is written without a format specifier, so it shows
                    // as a plain number. The radius and ring width below use "{0:F}", which gives
                    // two decimals in the current culture.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, string.Format("{0}", (float)numericUpDownApproachNum.Value));
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, CapacitaRotatorie.Raggio + " (m)");
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, string.Format("{0:F}", (float)numericUpDownRaggio.Value));
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, CapacitaRotatorie.AnnLarg + " (m)");
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, string.Format("{0:F}", (float)numericUpDownRingWidth.Value));

                    // This fixed row leaves one blank row after the three parameter lines (rows 2
                    // to 4).
                    nStartExcelRow = 6;

                    // The sizes are still 1 from the section start, so this range is A6:A6. Only
                    // the caption cell on row 6 gets the 12 pt bold style. The caption is written
                    // there and the post-increment moves the cursor to row 7, where the geometry
                    // grid block begins.
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGeometry.Text);

                    // One extra row is counted for the header line, which is written from the
                    // column HeaderText values.
                    nNumRows = dataGridViewGeometry.RowCount + 1;
                    // Worked example: a geometry grid with 4 rows and 3 columns gives nNumRows = 5
                    // and nNumCols = 3. With the cursor at row 7 the range is A7:C11, with the
                    // header on row 7 and data on rows 8 to 11. Grid blocks are styled 9 pt and
                    // not bold, together with the number format string. The trailing true is
                    // passed only for grid ranges, never for caption cells.
                    nNumCols = dataGridViewGeometry.ColumnCount;
                    // The number format and font size are applied to the whole grid block, header
                    // row included, before any cell is written.
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    // i counts block rows from 1. Row 1 is the header, and data row i maps to grid
                    // row i - 2. For example, block row i = 2 reads grid row 0.
                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        // col runs from 1 to nNumCols because WriteCell is 1-based, while the
                        // grid's Columns collection and its indexer are 0-based, hence col - 1 on
                        // every grid access. The DataGridView indexer takes the column first and
                        // the row second.
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            // The header is written only on the first pass of the outer loop. It
                            // comes from each column's HeaderText, not from cell values, so the
                            // sheet shows the captions the grid displays. RowCount counts every
                            // row the grid holds, including the new-row placeholder when the grid
                            // allows adding rows.
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewGeometry.Columns[col - 1].HeaderText);
                            else
                            {
                                // Geometry cells are written as the cell's own ToString text,
                                // without numeric conversion. A null cell Value throws here and
                                // the outer handler ends the export.
                                if (col == 1 || col == 2)
                                    mPrintCapRot.WriteCell(row, col, dataGridViewGeometry[col - 1, i - 2].Value.ToString());
                                else
                                    mPrintCapRot.WriteCell(row, col, dataGridViewGeometry[col - 1, i - 2].Value.ToString());
                            }
                        }
                    }
                    // The next block starts two blank rows after this one. For example, a 4-row
                    // block starting at row 7 ends at row 10, and the next block starts at row 13.
                    nStartExcelRow += nNumRows + 2;
                    #endregion // GEOMETRIA E FLUSSI
                    ////////////////////////////////////////////////////////////////////////////////

                    // MATRICE DEI FLUSSI
                    ////////////////////////////////////////////////////////////////////////////////
                    #region MATRICE DEI FLUSSI
                    ////////////////////////////////////////////////////////////////////////////////
                    nNumRows = 1;
                    // The cursor is now two rows past the geometry grid. The sizes return to 1 so
                    // that the next two FormatCells calls style single caption cells instead of a
                    // stale grid-sized range.
                    nNumCols = 1;

                    // Section and table captions reuse the 1x1 range at the current row. Here they
                    // are 12 pt bold.
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Two captions stack on consecutive rows: labelFlowMatrix first, then
                    // labelInApproach on the row below, each one advancing the cursor by one row.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelFlowMatrix.Text);

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelInApproach.Text);

                    // The flow matrix gets no extra row because no header is written for it: its
                    // grid rows go straight to the sheet, row for row.
                    nNumRows = dataGridViewFlowMatrix.RowCount;
                    // Example: a 4x4 matrix with the cursor at row 15 gives the range A15:D18.
                    // Inside the loop, sheet row 15 reads grid row 0 through row - nStartExcelRow,
                    // and sheet row 18 reads grid row 3.
                    nNumCols = dataGridViewFlowMatrix.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow; row < nStartExcelRow + nNumRows; row++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            // Matrix cells are written as their ToString text, not parsed to
                            // numbers, so a null cell Value throws here.
                            mPrintCapRot.WriteCell(row, col, dataGridViewFlowMatrix[col - 1, row - nStartExcelRow].Value.ToString());
                        }
                    }
                    // The in-flow grid starts two rows below the matrix and gets no caption of its
                    // own. The out-flow and ring-flow grids after it also get none, so only the
                    // matrix block is preceded by captions.
                    nStartExcelRow += nNumRows + 2;

                    // The in-flow, out-flow and ring-flow blocks share one shape: a header row
                    // from HeaderText, then every data cell converted to float and written as N2
                    // text, with two blank rows after each block.
                    nNumRows = dataGridViewInFlow.RowCount + 1;
                    nNumCols = dataGridViewInFlow.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewInFlow.Columns[col - 1].HeaderText);
                            else
                            {
                                // Any value that Convert.ToSingle cannot parse is written as 0.00.
                                // A null Value also converts to 0, so empty cells look the same as
                                // real zeros in the sheet.
                                float value = 0;
                                try
                                {
                                    // For a string Value, Convert.ToSingle parses with the current
                                    // culture. The text "1,5" reads as 1.5 under a comma-decimal
                                    // culture but as 15 under a culture that uses the comma as a
                                    // group separator. A DBNull Value throws InvalidCastException
                                    // and non-numeric text throws FormatException, and both end up
                                    // in the catch below.
                                    value = Convert.ToSingle(dataGridViewInFlow[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    // The catch accepts every exception type, so a bad cell never
                                    // stops the table or the export. The write below still runs
                                    // with value 0, which prints as 0.00.
                                    value = 0;
                                }
                                // "N2" gives two decimals with the current culture's group and
                                // decimal separators. The resulting text is what reaches
                                // WriteCell.
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // Example: an in-flow grid with 3 data rows starting at row 20 fills rows 20
                    // to 23, header included. The cursor then moves to 26, leaving rows 24 and 25
                    // empty before the out-flow table.
                    nStartExcelRow += nNumRows + 2;

                    // The out-flow and ring-flow tables each get a header row, so they count
                    // RowCount + 1 rows.
                    nNumRows = dataGridViewOutFlow.RowCount + 1;
                    nNumCols = dataGridViewOutFlow.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewOutFlow.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    // Same parse-or-zero rule as the in-flow table. The index i -
                                    // 2 skips the header pass and shifts from the loop's 1-based
                                    // count to the grid's 0-based rows.
                                    value = Convert.ToSingle(dataGridViewOutFlow[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // Same two-row gap. The ring-flow table starts at the new cursor position
                    // without a caption.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = dataGridViewRingFlow.RowCount + 1;
                    nNumCols = dataGridViewRingFlow.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewRingFlow.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    // Ring-flow cells go through the same conversion, so a blank
                                    // or non-numeric cell appears as 0.00, the same as a real
                                    // zero.
                                    value = Convert.ToSingle(dataGridViewRingFlow[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // After this gap the cursor sits on the row where the analysis period is
                    // written, the last content line of the geometry sheet.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;
                    // The analysis period goes on the row straight after the ring-flow block's
                    // two-row gap. No formatting is applied to it.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, CapacitaRotatorie.Analisys_period);
                    // The period is written like the radius: the decimal control value is cast to
                    // float and formatted with {0:F}. The row advance after it changes nothing on
                    // later sheets, because every following section resets the cursor when its
                    // sheet is added.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, string.Format("{0:F}", (float)numericUpDownPeriod.Value));
                }
                #endregion // MATRICE DEI FLUSSI
                ////////////////////////////////////////////////////////////////////////////////

                // DATI IN INPUT SETRA
                ////////////////////////////////////////////////////////////////////////////////
                #region DATI IN INPUT SETRA
                ////////////////////////////////////////////////////////////////////////////////
                if (_printOptions.SetraData)
                {
                    // The Setra data sheet uses the same layout steps as the geometry sheet: a 14
                    // pt title at A1, then captioned grids starting at row 3.
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.DatiSetra);
                    // Reset to A1 with 1x1 sizes. The previous section may have left the cursor
                    // anywhere, and this section can run even when the geometry section was
                    // skipped, so nothing from earlier sheets may be relied on.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title cell uses CapacitaRotatorie.MetodoSetra, while the sheet name
                    // comes from CapacitaRotatorie.DatiSetra, so the tab name and the title text
                    // are set separately.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.MetodoSetra);

                    // The post-increment above already put the cursor on row 2. This assignment
                    // moves it to row 3, leaving row 2 blank between the title and the first
                    // caption.
                    nStartExcelRow = 3;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // The caption reuses labelGeometry, the same control text used on the geometry
                    // sheet, so both sheets show the same heading above their geometry tables.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGeometry.Text);

                    // The Setra geometry grid is converted cell by cell with the parse-or-zero
                    // rule.
                    nNumRows = dataGridViewGeomSetra.RowCount + 1;
                    // Unlike the geometry grid on the first sheet, which is copied as text, every
                    // data cell here is parsed to float. A non-numeric cell prints as 0.00 instead
                    // of its text, and a null cell does not end the export.
                    nNumCols = dataGridViewGeomSetra.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewGeomSetra.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    value = Convert.ToSingle(dataGridViewGeomSetra[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                // WriteCell receives a string formatted by N2 under the current
                                // culture. For example, 1234.5 becomes 1,234.50 under en-US, with
                                // group separators included.
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // The cursor moves past the geometry block plus two blank rows, ready for the
                    // capacity caption.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Caption for the capacity table, styled 12 pt bold on a single cell like the
                    // geometry caption above it.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelAppCapacitySetra.Text);

                    // Example: a capacity grid with 4 rows and 5 columns gives nNumRows = 5. The
                    // block covers columns A to E over five sheet rows, the first of them the
                    // header.
                    nNumRows = dataGridViewCapacitySetra.RowCount + 1;
                    nNumCols = dataGridViewCapacitySetra.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewCapacitySetra.Columns[col - 1].HeaderText);
                            else
                            {
                                // In the capacity grid, the first column is written as text and is
                                // never parsed. Every other column goes through the parse-or-zero
                                // rule.
                                if (col == 1)
                                    mPrintCapRot.WriteCell(row, col, dataGridViewCapacitySetra[col - 1, i - 2].Value.ToString());
                                else
                                {
                                    // Only columns 2 and above reach this parse. A null Value in
                                    // column 1 throws at the ToString call above, and the outer
                                    // catch ends the export there. A null in a parsed column
                                    // simply becomes 0.
                                    float value = 0;
                                    try
                                    {
                                        value = Convert.ToSingle(dataGridViewCapacitySetra[col - 1, i - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        value = 0;
                                    }
                                    mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                                }
                            }
                        }
                    }
                    // Two blank rows separate the capacity table from the total-capacity caption.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // The total-capacity caption follows the same single-cell 12 pt bold pattern.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelTotalCapSetra.Text);

                    // The total-capacity grid is converted entirely with parse-or-zero, first
                    // column included, unlike the capacity grid above, which keeps its first
                    // column as text.
                    nNumRows = dataGridViewTotCapSetra.RowCount + 1;
                    nNumCols = dataGridViewTotCapSetra.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewTotCapSetra.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    value = Convert.ToSingle(dataGridViewTotCapSetra[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Caption for the service-level table.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelLOSSetra.Text);

                    // nNumCols is the grid's ColumnCount, so col == nNumCols inside the loop picks
                    // out the last column whatever the grid's width. Adding a column to the grid
                    // changes which column is kept as text.
                    nNumRows = dataGridViewServiceLevelSetra.RowCount + 1;
                    nNumCols = dataGridViewServiceLevelSetra.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewServiceLevelSetra.Columns[col - 1].HeaderText);
                            else
                            {
                                // In the service-level grid the first column (the approach names)
                                // and the last are written as text. Every other column is parsed
                                // and written to two decimals.
                                if (col == 1 || col == nNumCols)
                                    mPrintCapRot.WriteCell(row, col, dataGridViewServiceLevelSetra[col - 1, i - 2].Value.ToString());
                                else
                                {
                                    float value = 0;
                                    try
                                    {
                                        // Middle columns only: in a 6-column grid, columns 2 to 5
                                        // are parsed, and columns 1 and 6 are copied with
                                        // ToString, so a null in either of those two throws.
                                        value = Convert.ToSingle(dataGridViewServiceLevelSetra[col - 1, i - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        value = 0;
                                    }
                                    mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                                }
                            }
                        }
                    }
                    // The closing pairs start two rows below the service-level table.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    // Three label and value pairs close the Setra sheet. The values are copied as
                    // the text shown in the form's labels, with no reformatting.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelDeltaMinSetra.Text);
                    // The value labels are copied as they stand at the moment the menu item is
                    // clicked, so the cells hold whatever text those labels display then, with no
                    // number formatting applied by this method.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelDeltaMinValSetra.Text);

                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelInFlowCapTotSetra.Text);
                    // Second pair, one row below the first. Only the column B write moves the
                    // cursor.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelInFlowCapTotDataSetra.Text);

                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelCtotSetra.Text);
                    // Third and last pair of the Setra sheet. The cursor advance after it is not
                    // read again before the next sheet resets it.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelCtotDataSetra.Text);
                }
                #endregion // DATI IN INPUT SETRA
                ////////////////////////////////////////////////////////////////////////////////

                // GRAFICI SETRA
                ////////////////////////////////////////////////////////////////////////////////
                #region GRAFICI SETRA
                ////////////////////////////////////////////////////////////////////////////////
                if (_printOptions.SetraGraphCap || _printOptions.SetraGraphLength || _printOptions.SetraGraphTime)
                {
                    // The chart sheet is added if at least one Setra chart option is set. Each
                    // chart is placed only when its own flag is true.
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.GraficiSetra);
                    // Reset to A1 with 1x1 sizes for the chart sheet. The sizes stay at 1 for
                    // every caption and image anchor on this sheet.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title uses the same resource string as the sheet name,
                    // CapacitaRotatorie.GraficiSetra, while the data sheets take their title and
                    // sheet name from different strings.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.GraficiSetra);

                    // Any chart block placed after this point moves the cursor before using it.
                    nStartExcelRow = 3;

                    // These arrays are what PrepareSingleGraph plots from: the service-level grid
                    // for the time and length charts, and the total-capacity grid for the capacity
                    // chart.
                    DataGridView[] _MyDataGrids = { dataGridViewServiceLevelSetra };
                    // Both arrays are built even when only some charts are requested. Each holds a
                    // single grid, and these are the arrays passed with only the first flag set.
                    DataGridView[] _MyDataGridsCap = { dataGridViewTotCapSetra };

                    if (_printOptions.SetraGraphTime)
                    {
                        // The wait-time chart label goes below the sheet title.
                        nStartExcelRow = 3;
                        // Setting row 3 again gives the time chart a fixed position.
                        // nStartExcelCol returns to 1, while cStartExcelCol keeps the 'A' set at
                        // the sheet start.
                        nStartExcelCol = 1;

                        // The 1x1 caption range uses the sizes set at the sheet start. Chart
                        // captions are styled 14 pt bold like the sheet title, not 12 pt like the
                        // table captions on the data sheets.
                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicWait.Text);

                        // Each chart is drawn by a Graphic control that is created here and never
                        // shown on screen. It is sized to 400x400 and given a white background so
                        // the bitmap does not pick up the form's colours.
                        Graphic graph = new Graphic();

                        // Size, colour, PrintColors and LabelFont are all set before
                        // PrepareSingleGraph and DrawToBitmap are called, so they are in place
                        // when the chart is filled and then drawn.
                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        // Every Graphic chart in this method gets the same PrintColors value and
                        // the same 9 pt Verdana label font, so all exported charts share one label
                        // style.
                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // The two booleans select which method's data are plotted. Here it is
                        // (true, false); the Kimber sheet passes (false, true) and the general
                        // sheet passes (true, true). The "Tm" call is the only one that passes the
                        // extra final true.
                        PrepareSingleGraph(graph, true, false, _MyDataGrids, "Tm", _gPrintType, true);

                        // The bitmap is one pixel wider and taller than the client area.
                        // DrawToBitmap draws only the ClientRectangle, so the extra row and column
                        // keep its background.
                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        // The second argument is the destination rectangle inside the bitmap.
                        // ClientRectangle starts at 0,0, so the chart is drawn from the bitmap's
                        // top-left corner at client-area size, and the one-pixel strip on the
                        // right and bottom stays as the bitmap was created.
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        // The extra increment leaves a blank row between the caption and the
                        // image. With all three charts on, the positions are: time caption on row
                        // 3 and image on row 5, length on rows 27 and 29, capacity on rows 51 and
                        // 53.
                        nStartExcelRow++;
                        // The image is anchored at a 1x1 range, the row below the label, one blank
                        // row further down.
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    if (_printOptions.SetraGraphLength)
                    {
                        // A 22-row step from the previous position leaves room below the earlier
                        // chart for a 400-pixel image. If the time chart is off, the step starts
                        // from row 3 instead.
                        nStartExcelRow += 22;
                        // Resetting the sizes and the column here makes this block independent of
                        // the time block, so its caption and image still use a 1x1 range in column
                        // A when the time chart is skipped.
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        // The caption comes from labelGraphicLmm. The same control supplies the
                        // length-chart caption on all three chart sheets.
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicLmm.Text);

                        // A new Graphic is created for each chart rather than reusing the previous
                        // one, so each chart starts from a freshly configured control.
                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // The length chart uses the same service-level grid as the time chart,
                        // with the "Lmm" key.
                        PrepareSingleGraph(graph, true, false, _MyDataGrids, "Lmm", _gPrintType);

                        // Same one-pixel-larger bitmap as the time chart, filled from the top-left
                        // corner.
                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        // The image is anchored two rows below the caption row, the same pattern
                        // as the time chart: caption, blank row, image.
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    // The capacity chart is placed last, 22 rows below wherever the last placed
                    // chart left the cursor. With only the capacity chart on, its caption lands on
                    // row 25 and its image on row 27.
                    if (_printOptions.SetraGraphCap)
                    {
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        // The caption text comes from labelGraphicCap, the control shared with the
                        // other two chart sheets.
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicCap.Text);

                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // The capacity chart reads the total-capacity grid with the "QAstE" key.
                        PrepareSingleGraph(graph, true, false, _MyDataGridsCap, "QAstE", _gPrintType);

                        // Same bitmap size rule as the other Graphic charts: the client area plus
                        // one pixel in each direction.
                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        // The last image on the Setra chart sheet. The cursor left here is
                        // discarded when the next sheet resets it.
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }
                }
                #endregion // GRAFICI SETRA
                ////////////////////////////////////////////////////////////////////////////////

                // DATI IN INPUT KIMBER
                ////////////////////////////////////////////////////////////////////////////////
                #region DATI IN INPUT KIMBER
                ////////////////////////////////////////////////////////////////////////////////
                if (_printOptions.KimberData)
                {
                    // The Kimber data sheet repeats the Setra layout, using the Kimber grids and
                    // labels.
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.DatiKimber);
                    // Reset to A1 with 1x1 sizes. As on the Setra sheet, no earlier section has to
                    // have run.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title is CapacitaRotatorie.MetodoKimber and the sheet name is
                    // CapacitaRotatorie.DatiKimber, so the two can differ.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.MetodoKimber);

                    // Row 2 stays blank. The first caption starts on row 3, matching the Setra
                    // data sheet row for row.
                    nStartExcelRow = 3;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // The same labelGeometry caption is used here as on the geometry and Setra
                    // sheets.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGeometry.Text);

                    // Every geometry cell is parsed to float, as on the Setra sheet. The Kimber
                    // section runs the same loops over different controls, so a change to a column
                    // rule in one method's section must be copied to the other to keep the two
                    // sheets alike.
                    nNumRows = dataGridViewGeomKimber.RowCount + 1;
                    nNumCols = dataGridViewGeomKimber.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewGeomKimber.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    // A null or non-numeric geometry cell is written as 0.00 here,
                                    // the same as in the Setra geometry table.
                                    value = Convert.ToSingle(dataGridViewGeomKimber[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // Two blank rows before the capacity caption.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Caption from labelAppCapacityKimber, styled like its Setra counterpart.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelAppCapacityKimber.Text);

                    // The header row is counted in nNumRows, so a capacity grid with N rows
                    // occupies N + 1 sheet rows.
                    nNumRows = dataGridViewCapacityKimber.RowCount + 1;
                    nNumCols = dataGridViewCapacityKimber.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewCapacityKimber.Columns[col - 1].HeaderText);
                            else
                            {
                                // As in the Setra capacity grid, the first column is text and the
                                // rest are parsed numbers.
                                if (col == 1)
                                    mPrintCapRot.WriteCell(row, col, dataGridViewCapacityKimber[col - 1, i - 2].Value.ToString());
                                else
                                {
                                    float value = 0;
                                    try
                                    {
                                        // Columns from 2 onward are parsed. A null in column 1
                                        // throws at ToString and ends the export, while a null
                                        // here prints as 0.00.
                                        value = Convert.ToSingle(dataGridViewCapacityKimber[col - 1, i - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        value = 0;
                                    }
                                    mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                                }
                            }
                        }
                    }
                    // Cursor moves two blank rows past the capacity block.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Caption for the Kimber total-capacity table.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelTotalCapKimber.Text);

                    // As in the Setra section, the whole total-capacity grid, first column
                    // included, goes through parse-or-zero.
                    nNumRows = dataGridViewTotCapKimber.RowCount + 1;
                    nNumCols = dataGridViewTotCapKimber.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewTotCapKimber.Columns[col - 1].HeaderText);
                            else
                            {
                                float value = 0;
                                try
                                {
                                    // Cells that fail to convert become 0 and print as 0.00.
                                    value = Convert.ToSingle(dataGridViewTotCapKimber[col - 1, i - 2].Value);
                                }
                                catch (Exception)
                                {
                                    value = 0;
                                }
                                mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                            }
                        }
                    }
                    // Two blank rows before the service-level caption.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 12f, true);
                    // Caption for the Kimber service-level table.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelLOSKimber.Text);

                    // col == nNumCols inside the loop picks the last column from this grid's own
                    // ColumnCount, which need not match the Setra grid's.
                    nNumRows = dataGridViewServiceLevelKimber.RowCount + 1;
                    nNumCols = dataGridViewServiceLevelKimber.ColumnCount;
                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", $"#.##0,00", 9f, false, true);

                    for (int row = nStartExcelRow, i = 1; row < nStartExcelRow + nNumRows; row++, i++)
                    {
                        for (int col = 1; col <= nNumCols; col++)
                        {
                            if (i == 1)
                                mPrintCapRot.WriteCell(row, col, dataGridViewServiceLevelKimber.Columns[col - 1].HeaderText);
                            else
                            {
                                // As in the Setra service-level grid, the first and last columns are text.
                                if (col == 1 || col == nNumCols)
                                    mPrintCapRot.WriteCell(row, col, dataGridViewServiceLevelKimber[col - 1, i - 2].Value.ToString());
                                else
                                {
                                    float value = 0;
                                    try
                                    {
                                        // Middle columns are parsed and written with N2. The first
                                        // and last columns are copied as text, so a null in either
                                        // of them throws.
                                        value = Convert.ToSingle(dataGridViewServiceLevelKimber[col - 1, i - 2].Value);
                                    }
                                    catch (Exception)
                                    {
                                        value = 0;
                                    }
                                    mPrintCapRot.WriteCell(row, col, value.ToString("N2"));
                                }
                            }
                        }
                    }
                    // The three closing pairs start two rows below the table.
                    nStartExcelRow += nNumRows + 2;

                    nNumRows = 1;
                    nNumCols = 1;

                    // The caption goes to column A and the value label's text to column B. Only
                    // the second write moves the cursor.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelDeltaMinKimber.Text);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelDeltaMinValKimber.Text);

                    // Second pair, on the next row.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelInFlowCapTotKimber.Text);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelInFlowCapTotDataKimber.Text);

                    // Last pair of the Kimber data sheet, written as label text with no
                    // reformatting.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, labelCtotKimber.Text);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, labelCtotDataKimber.Text);
                }
                #endregion  // DATI IN INPUT KIMBER
                ////////////////////////////////////////////////////////////////////////////////

                // GRAFICI KIMBER
                ////////////////////////////////////////////////////////////////////////////////
                #region GRAFICI KIMBER
                ////////////////////////////////////////////////////////////////////////////////
                if (_printOptions.KimberGraphCap || _printOptions.KimberGraphLength || _printOptions.KimberGraphTime)
                {
                    // The Kimber chart sheet follows the same rules as the Setra chart sheet: it
                    // is added when any of the three flags is set, and each block appears only
                    // when its own flag is set.
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.GraficiKimber);
                    // Reset for the Kimber chart sheet, identical to the Setra chart sheet reset.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title and the sheet name both come from CapacitaRotatorie.GraficiKimber.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.GraficiKimber);

                    nStartExcelRow = 3;

                    // Single-grid arrays holding the Kimber service-level and total-capacity
                    // grids. These are passed with only the second flag set.
                    DataGridView[] _MyDataGrids = { dataGridViewServiceLevelKimber };
                    DataGridView[] _MyDataGridsCap = { dataGridViewTotCapKimber };

                    if (_printOptions.KimberGraphTime)
                    {
                        // The wait-time chart label goes below the sheet title, as on the Setra chart sheet.
                        nStartExcelRow = 3;
                        // The time chart's caption is fixed at row 3 and column 1, whatever the
                        // cursor held before.
                        nStartExcelCol = 1;

                        // Chart captions here are 14 pt bold on a single cell, like the title.
                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicWait.Text);

                        // The chart setup is the same as on the Setra sheet; only the grid arrays
                        // and the two flags passed to PrepareSingleGraph differ.
                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // The flags (false, true) select only the Kimber data from the grid array.
                        PrepareSingleGraph(graph, false, true, _MyDataGrids, "Tm", _gPrintType, true);

                        // Client area plus one pixel in each direction, as for every Graphic chart
                        // in this method.
                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        // A blank row between caption and image. With all three charts on, the
                        // images land on rows 5, 29 and 53.
                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    // Same 22-row step as on the Setra chart sheet. With the time chart off, the
                    // length caption lands on row 25.
                    if (_printOptions.KimberGraphLength)
                    {
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        // The length caption uses labelGraphicLmm, shared with the other chart
                        // sheets.
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicLmm.Text);

                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // Length chart from the Kimber service-level grid with the "Lmm" key,
                        // called without the final argument.
                        PrepareSingleGraph(graph, false, true, _MyDataGrids, "Lmm", _gPrintType);

                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    if (_printOptions.KimberGraphCap)
                    {
                        // The capacity block steps 22 rows from the last position, so its row
                        // depends on how many of the earlier charts were placed.
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        // The capacity caption uses labelGraphicCap.
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicCap.Text);

                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // Capacity chart from the Kimber total-capacity grid with the "QAstE" key.
                        PrepareSingleGraph(graph, false, true, _MyDataGridsCap, "QAstE", _gPrintType);

                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }
                }
                #endregion // GRAFICI KIMBER
                ////////////////////////////////////////////////////////////////////////////////

                // GRAFICI
                ////////////////////////////////////////////////////////////////////////////////
                #region GRAFICI
                ////////////////////////////////////////////////////////////////////////////////
                if (_printOptions.GenGraph)
                {
                    // The general chart sheet is named with the literal "Grafici". Its title cell
                    // uses the resource string CapacitaRotatorie.Grafici.
                    mPrintCapRot.AddWorkSheet("Grafici");
                    // Reset for the general chart sheet. This sheet depends only on GenGraph, and
                    // each of its four blocks checks its own flag, so GenGraph alone gives a sheet
                    // holding just the title.
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title cell shows CapacitaRotatorie.Grafici, while the tab name is the
                    // fixed text passed to AddWorkSheet above.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.Grafici);

                    // The first chart caption on this sheet starts on row 3, with row 2 left
                    // blank.
                    nStartExcelRow = 3;

                    // Each array holds both methods' grids, Setra first and then Kimber, so each
                    // chart draws the two side by side.
                    DataGridView[] _MyDataGrids = { dataGridViewServiceLevelSetra, dataGridViewServiceLevelKimber };
                    // The Setra and Kimber sheets pass one-element arrays with a single flag set.
                    // These two-element arrays are passed with both flags set.
                    DataGridView[] _MyDataGridsCap = { dataGridViewTotCapSetra, dataGridViewTotCapKimber };

                    if (_printOptions.GenGraphFlow)
                    {
                        // Diagramma dei flussi
                        nStartExcelRow = 3;
                        // The flow diagram is the first block on this sheet, so its caption is
                        // fixed at row 3, like the wait-time charts on the other chart sheets.
                        nStartExcelCol = 1;

                        // Caption from labelFlowDiag, 14 pt bold on one cell.
                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelFlowDiag.Text);

                        // The flow diagram is square: its width is set from its height. Its data
                        // come from PrepareDiagramData, and ShowDetails is turned on before
                        // drawing.
                        FlowDiagram graph = new FlowDiagram();

                        graph.Height = 400;
                        graph.Width = graph.Height;
                        graph.BackColor = System.Drawing.Color.White;
                        // A new data object from PrepareDiagramData is assigned to the diagram on
                        // every export, before the bitmap is drawn.
                        graph.Data = PrepareDiagramData();
                        graph.ShowDetails = true;

                        // Unlike the Graphic charts, this bitmap matches the client area exactly,
                        // with no extra pixel.
                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width, graph.ClientRectangle.Height);
                        // The destination rectangle is the client area at 0,0 and the bitmap has
                        // exactly that size, so the drawing fills the whole bitmap.
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);
                        nStartExcelRow++;
                        // With the flow diagram on, its image sits on row 5, and the next chart's
                        // caption comes 22 rows further down, on row 27.
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    // This sheet keeps the time, length, capacity order of the other chart sheets,
                    // with the flow diagram ahead of them.
                    if (_printOptions.GenGraphTime)
                    {
                        // If the flow diagram is off, this 22-row step starts from row 3.
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        // The wait-time caption reuses labelGraphicWait, the same control as on
                        // the Setra and Kimber chart sheets.
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicWait.Text);

                        // A fresh Graphic control with the same size, colour, PrintColors and font
                        // settings as every other chart here.
                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // (true, true) asks PrepareSingleGraph for both methods' series on the
                        // same chart.
                        PrepareSingleGraph(graph, true, true, _MyDataGrids, "Tm", _gPrintType, true);

                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    // The length chart follows the time chart. With all four charts on, its
                    // caption is on row 51 and its image on row 53.
                    if (_printOptions.GenGraphLength)
                    {
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicLmm.Text);

                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // Both grids are passed with both flags set, with the "Lmm" key and no
                        // final argument.
                        PrepareSingleGraph(graph, true, true, _MyDataGrids, "Lmm", _gPrintType);

                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }

                    // The capacity chart is the last block. With all four charts on, its caption
                    // is on row 75 and its image on row 77.
                    if (_printOptions.GenGraphCap)
                    {
                        nStartExcelRow += 22;
                        nNumRows = 1;
                        nNumCols = 1;
                        cStartExcelCol = 'A';
                        nStartExcelCol = 1;

                        mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                        mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, labelGraphicCap.Text);

                        Graphic graph = new Graphic();

                        graph.BackColor = System.Drawing.Color.White;
                        graph.Size = new System.Drawing.Size(400, 400);

                        graph.PrintColors = true;
                        graph.LabelFont = new System.Drawing.Font("Verdana", 9f);

                        // Both total-capacity grids are passed with the "QAstE" key.
                        PrepareSingleGraph(graph, true, true, _MyDataGridsCap, "QAstE", _gPrintType);

                        System.Drawing.Bitmap graphBmp = new System.Drawing.Bitmap(graph.ClientRectangle.Width + 1, graph.ClientRectangle.Height + 1);
                        graph.DrawToBitmap(graphBmp, graph.ClientRectangle);

                        nStartExcelRow++;
                        mPrintCapRot.InsertImage($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", graphBmp);
                    }
                }
                #endregion // GRAFICI
                ////////////////////////////////////////////////////////////////////////////////

                // LEGENDA
                ////////////////////////////////////////////////////////////////////////////////
                #region LEGENDA
                ////////////////////////////////////////////////////////////////////////////////
                if (_showLegend)
                {
                    // The legend sheet depends on the form field _showLegend, not on
                    // _printOptions, so it follows a separate setting from every other sheet.
                    mPrintCapRot.AddWorkSheet(CapacitaRotatorie.Legend);
                    nNumRows = 1;
                    nNumCols = 1;
                    cStartExcelCol = 'A';
                    nStartExcelRow = 1;
                    nStartExcelCol = 1;

                    mPrintCapRot.FormatCells($"{cStartExcelCol}{nStartExcelRow}", $"{(char)(cStartExcelCol + nNumCols - 1)}{nStartExcelRow + nNumRows - 1}", "", 14f, true);
                    // The title text and the sheet name both come from CapacitaRotatorie.Legend.
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol, CapacitaRotatorie.Legend);

                    // Each legend entry is split into a symbol, written to column A, and a
                    // description, written to column B.
                    string str1, str2;
                    // The split looks for the two-character text backslash plus 't', not a tab
                    // character. If a resource string does not contain it, IndexOf returns -1,
                    // Substring throws, and the rest of the legend is skipped.
                    str1 = CapacitaRotatorie.eph.Substring(0, CapacitaRotatorie.eph.IndexOf("\\t"));
                    // The description starts four characters after the start of the separator, so
                    // two characters beyond the backslash and 't' are dropped as well.
                    str2 = CapacitaRotatorie.eph.Substring(CapacitaRotatorie.eph.IndexOf("\\t") + 4);
                    // Worked example of the split: with the separator at index 2, str1 takes
                    // indices 0 and 1, and str2 begins at index 6, skipping the two separator
                    // characters and the two after them. The first entry lands on row 2, directly
                    // under the title.
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    // The same split repeats for each resource string, and the entries fill
                    // consecutive rows with no gaps between them.
                    str1 = CapacitaRotatorie.Qe.Substring(0, CapacitaRotatorie.Qe.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qe.Substring(CapacitaRotatorie.Qe.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Qu.Substring(0, CapacitaRotatorie.Qu.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qu.Substring(CapacitaRotatorie.Qu.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Q1e.Substring(0, CapacitaRotatorie.Q1e.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Q1e.Substring(CapacitaRotatorie.Q1e.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Q1u.Substring(0, CapacitaRotatorie.Q1u.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Q1u.Substring(CapacitaRotatorie.Q1u.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Qc.Substring(0, CapacitaRotatorie.Qc.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qc.Substring(CapacitaRotatorie.Qc.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Qd.Substring(0, CapacitaRotatorie.Qd.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qd.Substring(CapacitaRotatorie.Qd.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    // Each entry calls IndexOf twice on the same string, and both calls return the
                    // same index, so str1 and str2 split at the same point.
                    str1 = CapacitaRotatorie.ANN.Substring(0, CapacitaRotatorie.ANN.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.ANN.Substring(CapacitaRotatorie.ANN.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.SEP.Substring(0, CapacitaRotatorie.SEP.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.SEP.Substring(CapacitaRotatorie.SEP.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.ENT.Substring(0, CapacitaRotatorie.ENT.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.ENT.Substring(CapacitaRotatorie.ENT.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.K1.Substring(0, CapacitaRotatorie.K1.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.K1.Substring(CapacitaRotatorie.K1.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.DeltaI.Substring(0, CapacitaRotatorie.DeltaI.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.DeltaI.Substring(CapacitaRotatorie.DeltaI.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.DeltaI_min.Substring(0, CapacitaRotatorie.DeltaI_min.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.DeltaI_min.Substring(CapacitaRotatorie.DeltaI_min.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    // The order of these blocks sets the row order in the sheet. Inserting an
                    // entry between two blocks moves every later entry down one row.
                    str1 = CapacitaRotatorie.K.Substring(0, CapacitaRotatorie.K.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.K.Substring(CapacitaRotatorie.K.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Qe_k.Substring(0, CapacitaRotatorie.Qe_k.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qe_k.Substring(CapacitaRotatorie.Qe_k.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Qe_k_tot.Substring(0, CapacitaRotatorie.Qe_k_tot.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Qe_k_tot.Substring(CapacitaRotatorie.Qe_k_tot.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Delta_K.Substring(0, CapacitaRotatorie.Delta_K.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Delta_K.Substring(CapacitaRotatorie.Delta_K.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Q_per_e.Substring(0, CapacitaRotatorie.Q_per_e.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Q_per_e.Substring(CapacitaRotatorie.Q_per_e.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Ctot.Substring(0, CapacitaRotatorie.Ctot.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Ctot.Substring(CapacitaRotatorie.Ctot.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.X.Substring(0, CapacitaRotatorie.X.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.X.Substring(CapacitaRotatorie.X.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    // Entries keep writing symbol to column A and description to column B, with
                    // only the column B write advancing the cursor.
                    str1 = CapacitaRotatorie.Tm_s.Substring(0, CapacitaRotatorie.Tm_s.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Tm_s.Substring(CapacitaRotatorie.Tm_s.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Lm.Substring(0, CapacitaRotatorie.Lm.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Lm.Substring(CapacitaRotatorie.Lm.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Lm_m.Substring(0, CapacitaRotatorie.Lm_m.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Lm_m.Substring(CapacitaRotatorie.Lm_m.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Lmax.Substring(0, CapacitaRotatorie.Lmax.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Lmax.Substring(CapacitaRotatorie.Lmax.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    str1 = CapacitaRotatorie.Lmax_m.Substring(0, CapacitaRotatorie.Lmax_m.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.Lmax_m.Substring(CapacitaRotatorie.Lmax_m.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);

                    // LOS is the last of 26 entries, written on row 27. An exception in any
                    // earlier entry leaves it and every entry after that one unwritten.
                    str1 = CapacitaRotatorie.LOS.Substring(0, CapacitaRotatorie.LOS.IndexOf("\\t"));
                    str2 = CapacitaRotatorie.LOS.Substring(CapacitaRotatorie.LOS.IndexOf("\\t") + 4);
                    mPrintCapRot.WriteCell(nStartExcelRow, nStartExcelCol, str1);
                    mPrintCapRot.WriteCell(nStartExcelRow++, nStartExcelCol + 1, str2);
                }
                #endregion //LEGENDA
                ////////////////////////////////////////////////////////////////////////////////

            }
            catch (Exception ex)
            {
                // Only the exception message is shown. The workbook keeps the sheets already
                // written and is not closed here.
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
