/*
 * Works out which pages to print from the current print options, saves those options to the
 * application settings, and draws the boxed header, title, border and footer areas of a print
 * page. AddPrintPages rebuilds the shared _printPages list and the _totalPrintPages counter, so it
 * has to run before anything walks those pages. Each drawing helper starts from the page
 * rectangle, moves the top edge down by an offset (none for the header), sets a fixed height and
 * outlines the box.
 */
using System.Drawing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Classe associata alla Form principale dell'applicativo
    /// </summary>
    public partial class CapacitaRotatorieForm : Form
    {
        #region Attributi specifici della stampa

        /// <summary>
        /// Configura le pagine da stampare 
        /// </summary>
        private void AddPrintPages()
        {
            // Clearing and zeroing first means repeated calls don't append duplicate pages. The
            // counter stays equal to the list length because both change together.
            _printPages.Clear();
            _totalPrintPages = 0;

            // Each option is written to settings whether or not its page is added, so unchecked
            // choices are remembered as well.
            Properties.Settings.Default.printGeometryFlows = _printOptions.GeometryFlows;
            if (_printOptions.GeometryFlows)
            {
                _printPages.Add(PrintPages.General);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printSetraData = _printOptions.SetraData;
            if (_printOptions.SetraData)
            {
                _printPages.Add(PrintPages.Setra);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printSetraGraphCap = _printOptions.SetraGraphCap;
            Properties.Settings.Default.printSetraGraphLength = _printOptions.SetraGraphLength;
            Properties.Settings.Default.printSetraGraphTime = _printOptions.SetraGraphTime;
            // The three Setra graph choices share one page. It is added once if any of them is
            // set, and left out when all three are false.
            if (_printOptions.SetraGraphCap || _printOptions.SetraGraphLength || _printOptions.SetraGraphTime)
            {
                _printPages.Add(PrintPages.SetraGraph);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printKimberData = _printOptions.KimberData;
            if (_printOptions.KimberData)
            {
                _printPages.Add(PrintPages.Kimber);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printKimberGraphCap = _printOptions.KimberGraphCap;
            Properties.Settings.Default.printKimberGraphLength = _printOptions.KimberGraphLength;
            Properties.Settings.Default.printKimberGraphTime = _printOptions.KimberGraphTime;
            // The Kimber graph choices follow the same rule: one shared page if at least one flag
            // is set.
            if (_printOptions.KimberGraphCap || _printOptions.KimberGraphLength || _printOptions.KimberGraphTime)
            {
                _printPages.Add(PrintPages.KimberGraph);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printGenGraph = _printOptions.GenGraph;
            Properties.Settings.Default.printGenGraphFlow = _printOptions.GenGraphFlow;
            Properties.Settings.Default.printGenGraphTime = _printOptions.GenGraphTime;
            Properties.Settings.Default.printGenGraphLength = _printOptions.GenGraphLength;
            Properties.Settings.Default.printGenGraphCap = _printOptions.GenGraphCap;
            // Only GenGraph decides whether the general graph page is added. The flow, time,
            // length and cap flags are saved but add no pages here.
            if (_printOptions.GenGraph)
            {
                _printPages.Add(PrintPages.Graph);
                _totalPrintPages++;
            }

            Properties.Settings.Default.printShowPage = _showNumber;
            Properties.Settings.Default.printShowLegend = _showLegend;

            // For any other graph type, the stored method letter keeps its previous value.
            if (_gPrintType == GraphType.Method)
                Properties.Settings.Default.printGraphMethod = "M";
            else if (_gPrintType == GraphType.Approach)
                Properties.Settings.Default.printGraphMethod = "A";


            // Writes every setting assigned above to persistent storage in one call.
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Disegna l'intestazione nel documento di stampa
        /// </summary>
        private void printDrawHeader(System.Drawing.Printing.PrintPageEventArgs e, Rectangle rect, int height)
        {
            StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // Inflating by zero gives a copy at the rectangle's own position. Setting Height then
            // keeps the top edge, so the header covers the top height units of the rectangle.
            Rectangle header = Rectangle.Inflate(rect, 0, 0);
            header.Height = height;
            e.Graphics.DrawRectangle(Pens.Black, header);
            e.Graphics.DrawString(_printHeader, _printFontHeader, Brushes.Black, header, format);
        }

        /// <summary>
        /// Disegna un titolo nel documento di stampa
        /// </summary>
        private void printDrawTitle(System.Drawing.Printing.PrintPageEventArgs e, Rectangle rect, string title, int offset, int height)
        {
            StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // Inflating by -offset moves the top edge down by offset, and Height then replaces the
            // bottom. For example, rect top 100, offset 50 and height 30 give a box from 150 to
            // 180.
            Rectangle titolo = Rectangle.Inflate(rect, 0, -offset);
            titolo.Height = height;
            e.Graphics.DrawRectangle(Pens.Black, titolo);
            e.Graphics.DrawString(title, _printFontTitle, Brushes.Black, titolo, format);
        }

        /// <summary>
        /// Disegna il bordo nel documento di stampa
        /// </summary>
        private void printDrawBorders(System.Drawing.Printing.PrintPageEventArgs e, Rectangle rect, int offset, int height)
        {
            // Uses the same placement as the title, but draws only the outline with no text.
            Rectangle border = Rectangle.Inflate(rect, 0, -offset);
            border.Height = height;
            e.Graphics.DrawRectangle(Pens.Black, border);
        }

        /// <summary>
        /// Disegna il piè di pagina nel documento di stampa
        /// </summary>
        private void printDrawFooter(System.Drawing.Printing.PrintPageEventArgs e, Rectangle rect, int offset, int height)
        {
            StringFormat format = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            // The footer's vertical position depends entirely on the offset the caller passes, not
            // on the bottom of the rectangle.
            Rectangle footer = Rectangle.Inflate(rect, 0, -offset);
            footer.Height = height;
            e.Graphics.DrawRectangle(Pens.Black, footer);
            e.Graphics.DrawString(_printFooter, _printFontFooter, Brushes.Black, footer, format);
        }
        #endregion

    }

}
