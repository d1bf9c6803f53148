/*
 * Writes the form's current inputs and results to an HTML page at a path the user picks, with JPEG
 * charts saved next to it. One click handler does all the work. It creates a single HTMLUtility
 * writer for the page, then walks a fixed order of sections, and closes the writer at the end.
 * Each section is gated by a flag in _printOptions, or by _showLegend for the legend. Tables are
 * copied from the form's DataGridViews by one repeated pattern: a header row from the column
 * headers, then one row per grid row, with numeric cells parsed to float and formatted. Charts are
 * drawn by off-screen Graphic or FlowDiagram controls, rendered to bitmaps, saved beside the page
 * and then inserted by file name.
 */
#pragma warning disable S101, S1118, S1125, S1481, S3358, S4487, S4462
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
	public partial class CapacitaRotatorieForm : Form
	{
		/// <summary>
		/// Runs the whole export on the UI thread: save dialog, then the page sections in a fixed
		/// order, then closing the page and a completion message. The writer is opened once and
		/// each section only appends to it, so moving an if block moves that section in the page.
		/// Each section wraps its content in OpenDiv and CloseDiv. Each OpenTable and OpenTableRow
		/// is closed before the next block starts, and any new section must keep that pairing.
		/// </summary>
		private void hTMLToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// A new dialog is built on every click with no initial folder or file name set here.
			// The filter limits the listed files to .html.
			SaveFileDialog saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "File HTML|*.html";
			saveFileDialog1.Title = CapacitaRotatorie.EsportaHTML;
			// Cancelling returns before the wait cursor is set and before any HTML or image file
			// is written, so nothing on disk changes.
			if (saveFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // The wait cursor stays on through the whole export, chart rendering included, and is
            // put back only at the end of the method, just before the completion message.
            Cursor.Current = Cursors.WaitCursor;

            // The chosen path is split into its folder and file name. The folder keeps its
            // trailing separator so image names can be appended to it directly.
			string nomeFile = Path.GetFileName(saveFileDialog1.FileName);
			string projectPath = Path.GetDirectoryName(saveFileDialog1.FileName) + Path.DirectorySeparatorChar;

			// Joining the folder and the name gives back the chosen path. For example,
			// C:\out\report.html splits into C:\out\ and report.html, so the page goes to
			// C:\out\report.html and every chart JPEG lands in C:\out\.
			HTMLUtility Pagina = new HTMLUtility(projectPath + nomeFile);
			// The header is written before any section and gets two font-family lists and two
			// sizes as given. Everything after it is appended to the same page.
			Pagina.WriteHeader("'Times New Roman', Times, serif", "Arial, Helvetica, sans-serif", 14, 16);

			// Stampa date geometriche e distribuzione flussi
			if (_printOptions.GeometryFlows)
            {
                // The first section holds the overall inputs, then the geometry and four flow
                // tables, all in one div. Its title joins the two tab captions with a comma.
                Pagina.OpenDiv();
                Pagina.WriteText(tabPageGeometry.Text + ", " + tabPageFlowDistr.Text, "title");

                // The spinner's decimal value is cast to float and printed with the plain {0}
                // format, so 4 prints as 4. Radius and ring width below use {0:F}, which uses the
                // culture's default number of decimals, so 25 prints as 25.00 with a two-decimal
                // culture.
                string oText = CapacitaRotatorie.Rami + " = " + string.Format("{0}", (float)numericUpDownApproachNum.Value);
                Pagina.WriteText(oText, "text");

                oText = CapacitaRotatorie.Raggio + " (m) = " + string.Format("{0:F}", (float)numericUpDownRaggio.Value);
                Pagina.WriteText(oText, "text");

                oText = CapacitaRotatorie.AnnLarg + " (m) = " + string.Format("{0:F}", (float)numericUpDownRingWidth.Value);
                Pagina.WriteText(oText, "text");

                // Empty text lines serve as vertical spacing between blocks all through the page.
                Pagina.WriteText("", "text");
                Pagina.WriteText(labelGeometry.Text, "text");
                // One extra loop row is kept for the header. With 4 grid rows, rowNumber is 5: row
                // 1 writes the headers, and rows 2 to 5 read grid rows 0 to 3 through the row - 2
                // offset. Loop columns are 1-based and shifted down by one for the grid index.
                // Every table below uses the same scheme.
                int rowNumber = dataGridViewGeometry.RowCount + 1;
                int colNumber = dataGridViewGeometry.ColumnCount;
                Pagina.OpenTable(300);
                for (int row = 1; row <= rowNumber; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colNumber; col++)
                    {
                        // The header test has to come first because loop row 1 has no grid row
                        // behind it; row - 2 would be -1 there.
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewGeometry.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1 || col == 2)
                        {
                            Pagina.WriteTableCell(dataGridViewGeometry[col - 1, row - 2].Value.ToString());
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                // Convert.ToSingle turns a null cell into 0 and throws on text
                                // that is not a number. The catch maps any such failure to 0 as
                                // well, so a bad cell prints as 0 instead of stopping the export.
                                value = Convert.ToSingle(dataGridViewGeometry[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            // N0 rounds to a whole number with group separators in the current
                            // culture. For example, 1234.6 prints as 1,235 under an English
                            // culture.
                            Pagina.WriteTableCell(value.ToString("N0"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // The flow matrix is preceded by two caption lines, the matrix label and the
                // entering-approach label, both taken from the form as they currently read.
                Pagina.WriteText(labelFlowMatrix.Text, "text");
                Pagina.WriteText(labelInApproach.Text, "text");
                // In the flow matrix only column 1 is copied as text; every other cell is parsed
                // and printed with N2, two decimals, so 3.5 prints as 3.50.
                rowNumber = dataGridViewFlowMatrix.RowCount + 1;
                colNumber = dataGridViewFlowMatrix.ColumnCount;
                Pagina.OpenTable(300);
                for (int row = 1; row <= rowNumber; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colNumber; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewFlowMatrix.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1)
                        {
                            if (row == rowNumber)
                            {
                                Pagina.WriteTableCell(dataGridViewFlowMatrix[col - 1, row - 2].Value.ToString());
                            }
                            else
                            {
                                Pagina.WriteTableCell(dataGridViewFlowMatrix[col - 1, row - 2].Value.ToString());
                            }
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewFlowMatrix[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            if (row == rowNumber)
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                            else
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // Entering flows: every cell, the first column included, goes through the numeric
                // parse, so a non-numeric value anywhere in this grid prints as 0.00.
                rowNumber = dataGridViewInFlow.RowCount + 1;
                colNumber = dataGridViewInFlow.ColumnCount;
                Pagina.OpenTable(80);
                for (int row = 1; row <= rowNumber; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colNumber; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewInFlow.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewInFlow[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            if (row == rowNumber)
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                            else
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // Exiting flows use the same layout, parsing and N2 format as the entering-flow
                // table just above.
                rowNumber = dataGridViewOutFlow.RowCount + 1;
                colNumber = dataGridViewOutFlow.ColumnCount;
                Pagina.OpenTable(80);
                for (int row = 1; row <= rowNumber; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colNumber; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewOutFlow.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewOutFlow[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            if (row == rowNumber)
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                            else
                            {
                                Pagina.WriteTableCell(value.ToString("N2"));
                            }
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // Ring flows are printed with N1, one decimal, so 3.46 prints as 3.5.
                rowNumber = dataGridViewRingFlow.RowCount + 1;
                colNumber = dataGridViewRingFlow.ColumnCount;
                Pagina.OpenTable(80);
                for (int row = 1; row <= rowNumber; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colNumber; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewRingFlow.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewRingFlow[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N1"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // The period value is appended straight after the resource text, without the " = "
                // that the values at the top of this section add.
                oText = CapacitaRotatorie.Analisys_period + string.Format("{0:F}", (float)numericUpDownPeriod.Value);
                Pagina.WriteText(oText, "text");

                Pagina.WriteText("", "text");

                Pagina.CloseDiv();
            }

            // Capacità
            if (_printOptions.SetraData)
            {
                // The Setra data section holds four tables followed by three caption/value lines,
                // opened by the method name written through WriteBreakText.
                Pagina.OpenDiv();
                Pagina.WriteBreakText(CapacitaRotatorie.MetodoSetra);

                int rowN = dataGridViewGeomSetra.RowCount + 1;
                int colN = dataGridViewGeomSetra.ColumnCount;

                // This geometry caption is the same label already printed in the first section.
                Pagina.WriteText(labelGeometry.Text, "text");
                Pagina.OpenTable(80);
                // Every cell of the Setra geometry grid, first column included, is parsed as a
                // number and printed with two decimals.
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewGeomSetra.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewGeomSetra[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewCapacitySetra.RowCount + 1;
                colN = dataGridViewCapacitySetra.ColumnCount;
                Pagina.WriteText(labelAppCapacitySetra.Text, "text");
                // Capacity per approach: column 1 is copied as text and the remaining columns are
                // numeric with two decimals.
                Pagina.OpenTable(600);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewCapacitySetra.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewCapacitySetra[col - 1, row - 2].Value.ToString());
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewCapacitySetra[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewTotCapSetra.RowCount + 1;
                colN = dataGridViewTotCapSetra.ColumnCount;
                Pagina.WriteText(labelTotalCapSetra.Text, "text");
                // The total-capacity grid is fully numeric, two decimals for every cell.
                Pagina.OpenTable(80);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewTotCapSetra.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewTotCapSetra[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewServiceLevelSetra.RowCount + 1;
                colN = dataGridViewServiceLevelSetra.ColumnCount;
                Pagina.WriteText(labelLOSSetra.Text, "text");
                // In the service-level table both the first and the last columns are copied as
                // text. With 6 columns, columns 1 and 6 are text and columns 2 to 5 are parsed
                // numbers at two decimals.
                Pagina.OpenTable(400);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewServiceLevelSetra.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1 || col == colN)
                        {
                            Pagina.WriteTableCell(dataGridViewServiceLevelSetra[col - 1, row - 2].Value.ToString());
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewServiceLevelSetra[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                // Each summary line pairs a caption label with its value label on the form. It
                // prints whatever those labels show at export time, with no reformatting.
                string branoText = labelDeltaMinSetra.Text + " = " + labelDeltaMinValSetra.Text;
                Pagina.WriteText(branoText, "text");
                branoText = labelInFlowCapTotSetra.Text + " = " + labelInFlowCapTotDataSetra.Text;
                Pagina.WriteText(branoText, "text");
                branoText = labelCtotSetra.Text + " = " + labelCtotDataSetra.Text;
                Pagina.WriteText(branoText, "text");

                Pagina.WriteText("", "text");
                Pagina.CloseDiv();
            }

			// The chart block opens when any of the three Setra chart flags is set. Each chart is
			// then added only under its own flag, in the order time, length, capacity.
			if (_printOptions.SetraGraphCap || _printOptions.SetraGraphLength || _printOptions.SetraGraphTime)
            {
                // The time and length charts read the service-level grid and the capacity chart
                // reads the total-capacity grid; each grid is wrapped in a one-element array.
                DataGridView[] oArray1 = new DataGridView[1] { dataGridViewServiceLevelSetra };
                DataGridView[] oArray2 = new DataGridView[1] { dataGridViewTotCapSetra };

                Pagina.OpenDiv();
                Pagina.WriteBreakText(CapacitaRotatorie.GraficiSetra);

                if (_printOptions.SetraGraphTime)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicWait.Text, "text");

                    // An off-screen Graphic control is sized to 800 by 800 on a white background
                    // and set up for colour printing before its data is loaded.
                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    // The Setra calls pass true then false as the two flags. The Kimber block
                    // passes false then true, and the combined block passes true and true, which
                    // is how the three groups of calls differ besides the grids given. bT is true
                    // only for the time chart.
                    PrepareSingleGraph(oGraph, true, false, oArray1, "Tm", _gPrintType, bT: true);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    // DrawToBitmap renders the control into the bitmap without the control ever
                    // being shown; the bitmap has the same 800 by 800 size as the control.
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    // The image gets a fixed name in the page's folder, so a later export to the
                    // same folder replaces it. Only the bare name is given to InsertImage, so the
                    // page and its images have to stay in the same folder.
                    oBitmap.Save(projectPath + "SetraTm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("SetraTm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.SetraGraphLength)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicLmm.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    // Same render-and-save steps as the time chart, this time for the Lmm series
                    // with bT set to false.
                    PrepareSingleGraph(oGraph, true, false, oArray1, "Lmm", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "SetraLmm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("SetraLmm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.SetraGraphCap)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicCap.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    // The capacity chart draws from oArray2, the total-capacity grid, with the
                    // QAstE series.
                    PrepareSingleGraph(oGraph, true, false, oArray2, "QAstE", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "SetraCap.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("SetraCap.jpg");
                    Pagina.WriteText("", "text");
                }

                Pagina.WriteText("", "text");
                Pagina.CloseDiv();
            }

			// Capacity
			if (_printOptions.KimberData)
            {
                // The Kimber data section mirrors the Setra one table for table, reading the
                // Kimber grids and labels. Some table widths differ, for example geometry opens
                // here with 400 where Setra used 80.
                Pagina.OpenDiv();
                Pagina.WriteBreakText(CapacitaRotatorie.MetodoKimber);

                int rowN = dataGridViewGeomKimber.RowCount + 1;
                int colN = dataGridViewGeomKimber.ColumnCount;

                Pagina.WriteText(labelGeometry.Text, "text");
                Pagina.OpenTable(400);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewGeomKimber.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewGeomKimber[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewCapacityKimber.RowCount + 1;
                colN = dataGridViewCapacityKimber.ColumnCount;
                Pagina.WriteText(labelAppCapacityKimber.Text, "text");
                Pagina.OpenTable(600);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewCapacityKimber.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1)
                        {
                            // As in the Setra capacity table, only the first column is copied as
                            // text.
                            Pagina.WriteTableCell(dataGridViewCapacityKimber[col - 1, row - 2].Value.ToString());
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewCapacityKimber[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewTotCapKimber.RowCount + 1;
                colN = dataGridViewTotCapKimber.ColumnCount;
                Pagina.WriteText(labelTotalCapKimber.Text, "text");
                Pagina.OpenTable(80);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewTotCapKimber.Columns[col - 1].HeaderText);
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewTotCapKimber[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

                Pagina.CloseTable();

                Pagina.WriteText("", "text");
                rowN = dataGridViewServiceLevelKimber.RowCount + 1;
                colN = dataGridViewServiceLevelKimber.ColumnCount;
                Pagina.WriteText(labelLOSKimber.Text, "text");
                Pagina.OpenTable(400);
                for (int row = 1; row <= rowN; row++)
                {
                    Pagina.OpenTableRow();
                    for (int col = 1; col <= colN; col++)
                    {
                        if (row == 1)
                        {
                            Pagina.WriteTableCell(dataGridViewServiceLevelKimber.Columns[col - 1].HeaderText);
                        }
                        else if (col == 1 || col == colN)
                        {
                            // The first and last columns stay text here too, matching the Setra
                            // service-level table.
                            Pagina.WriteTableCell(dataGridViewServiceLevelKimber[col - 1, row - 2].Value.ToString());
                        }
                        else
                        {
                            var value = 0.0F;

                            try
                            {
                                value = Convert.ToSingle(dataGridViewServiceLevelKimber[col - 1, row - 2].Value);
                            }
                            catch (Exception)
                            {
                                value = 0.0f;
                            }

                            Pagina.WriteTableCell(value.ToString("N2"));
                        }
                    }

                    Pagina.CloseTableRow();
                }

				Pagina.CloseTable();

				Pagina.WriteText("", "text");
				// These three lines read the Kimber caption and value labels, printed exactly as
				// the form shows them.
				string branoText = labelDeltaMinKimber.Text + " = " + labelDeltaMinValKimber.Text;
				Pagina.WriteText(branoText, "text");
				branoText = labelInFlowCapTotKimber.Text + " = " + labelInFlowCapTotDataKimber.Text;
				Pagina.WriteText(branoText, "text");
				branoText = labelCtotKimber.Text + " = " + labelCtotDataKimber.Text;
				Pagina.WriteText(branoText, "text");

				Pagina.WriteText("", "text");
				Pagina.CloseDiv();
			}

			// The Kimber chart block follows the same rules as the Setra one: it opens if any of
			// its three flags is set and adds each chart only under its own flag.
			if (_printOptions.KimberGraphCap || _printOptions.KimberGraphLength || _printOptions.KimberGraphTime)
            {
                DataGridView[] oArray1 = new DataGridView[1] { dataGridViewServiceLevelKimber };
                DataGridView[] oArray2 = new DataGridView[1] { dataGridViewTotCapKimber };

                Pagina.OpenDiv();
                Pagina.WriteBreakText(CapacitaRotatorie.GraficiKimber);

                if (_printOptions.KimberGraphTime)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicWait.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    // The flags are false then true for Kimber, the reverse of the Setra calls.
                    PrepareSingleGraph(oGraph, false, true, oArray1, "Tm", _gPrintType, bT: true);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "KimberTm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("KimberTm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.KimberGraphLength)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicLmm.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    PrepareSingleGraph(oGraph, false, true, oArray1, "Lmm", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    // The Kimber prefix keeps these images from overwriting the Setra images
                    // written earlier in the same export.
                    oBitmap.Save(projectPath + "KimberLmm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("KimberLmm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.KimberGraphCap)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicCap.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    PrepareSingleGraph(oGraph, false, true, oArray2, "QAstE", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(800, 800);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "KimberCap.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("KimberCap.jpg");
                    Pagina.WriteText("", "text");
                }

                Pagina.WriteText("", "text");
                Pagina.CloseDiv();
            }

			// Generali
			if (_printOptions.GenGraph)
            {
                // Each array here holds two grids, Setra first and Kimber second, so one chart
                // receives both methods' data.
                DataGridView[] oArray1 = new DataGridView[2] { dataGridViewServiceLevelSetra, dataGridViewServiceLevelKimber };
                DataGridView[] oArray2 = new DataGridView[2] { dataGridViewTotCapSetra, dataGridViewTotCapKimber };

                Pagina.OpenDiv();
                Pagina.WriteBreakText(CapacitaRotatorie.Grafici);

                if (_printOptions.GenGraphFlow)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelFlowDiag.Text, "text");

                    // The flow diagram is made square by copying its height of 400 into the width.
                    // The bitmap below takes its size from the client rectangle rather than from
                    // fixed numbers.
                    FlowDiagram oFlowDiagram = new FlowDiagram
                    {
                        Height = 400
                    };
                    oFlowDiagram.Width = oFlowDiagram.Height;
                    oFlowDiagram.BackColor = Color.White;

                    // The data is assigned before DrawToBitmap because the bitmap captures the
                    // control as it stands at that moment.
                    oFlowDiagram.Data = PrepareDiagramData();
                    oFlowDiagram.ShowDetails = true;

                    Bitmap oBitmap = new Bitmap(oFlowDiagram.ClientRectangle.Width, oFlowDiagram.ClientRectangle.Height);
                    oFlowDiagram.DrawToBitmap(oBitmap, oFlowDiagram.ClientRectangle);
                    oBitmap.Save(projectPath + "Flows.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("Flows.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.GenGraphTime)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicWait.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    PrepareSingleGraph(oGraph, true, true, oArray1, "Tm", _gPrintType, bT: true);

                    // These bitmaps are one pixel wider and taller than the client rectangle,
                    // while DrawToBitmap fills only that rectangle from the top-left corner. For
                    // example, an 800 by 800 client area gives an 801 by 801 image.
                    Bitmap oBitmap = new Bitmap(oGraph.ClientRectangle.Width + 1, oGraph.ClientRectangle.Height + 1);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "Tm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("Tm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.GenGraphLength)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicLmm.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    PrepareSingleGraph(oGraph, true, true, oArray1, "Lmm", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(oGraph.ClientRectangle.Width + 1, oGraph.ClientRectangle.Height + 1);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    // These combined images carry no method prefix: Tm.jpg, Lmm.jpg, Cap.jpg and
                    // Flows.jpg.
                    oBitmap.Save(projectPath + "Lmm.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("Lmm.jpg");
                    Pagina.WriteText("", "text");
                }

                if (_printOptions.GenGraphCap)
                {
                    Pagina.WriteText("", "text");
                    Pagina.WriteText(labelGraphicCap.Text, "text");

                    Graphic oGraph = new Graphic
                    {
                        BackColor = Color.White,
                        Size = new Size(800, 800),
                        PrintColors = true,
                        LabelFont = new Font("Verdana", 14.0F)
                    };

                    PrepareSingleGraph(oGraph, true, true, oArray2, "QAstE", _gPrintType, bT: false);

                    Bitmap oBitmap = new Bitmap(oGraph.ClientRectangle.Width + 1, oGraph.ClientRectangle.Height + 1);
                    oGraph.DrawToBitmap(oBitmap, oGraph.ClientRectangle);
                    oBitmap.Save(projectPath + "Cap.jpg", System.Drawing.Imaging.ImageFormat.Jpeg);

                    Pagina.InsertImage("Cap.jpg");
                    Pagina.WriteText("", "text");
                }

                Pagina.CloseDiv();
            }

            // Legenda
            if (_showLegend)
            {
                Pagina.OpenDiv();

                // Three empty lines separate the legend from the section before it.
                Pagina.WriteText("", "text");
                Pagina.WriteText("", "text");
                Pagina.WriteText("", "text");
                Pagina.WriteText(CapacitaRotatorie.Legend, "title");
                Pagina.WriteText("", "text");

                // Each legend resource string marks its tab stops with the two characters
                // backslash and t. Replace turns each such marker into two real tab characters
                // before the line is written.
                string oText = CapacitaRotatorie.eph.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qe.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qu.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Q1e.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Q1u.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qc.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qd.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.ANN.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.SEP.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.ENT.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.K1.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.DeltaI.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.DeltaI_min.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.K.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qe_k.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Qe_k_tot.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Delta_K.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Q_per_e.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Ctot.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.X.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Tm_s.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Lm.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Lm_m.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.Lmax.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");
                // This entry turns each marker into a single tab rather than two.
                oText = CapacitaRotatorie.Lmax_m.Replace("\\t", "\t");
                Pagina.WriteText(oText, "text");
                oText = CapacitaRotatorie.LOS.Replace("\\t", "\t\t");
                Pagina.WriteText(oText, "text");

                Pagina.CloseDiv();
            }

			// The page is closed only after every section has written, and nothing is appended
			// after this point. The chart images were already saved to disk as each section ran.
			Pagina.Close();

			Cursor.Current = Cursors.Default;
			// The completion message comes after the cursor is reset and the page is closed.
			MessageBox.Show(CapacitaRotatorie.EsportazioneTerminata);
		}
	}
}
