using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Stampa di una griglia come tabella: riga di intestazione con i titoli delle colonne visibili,
    /// poi le righe con i valori formattati come nella griglia (righe in grassetto comprese). La
    /// tabella si disegna dai margini della pagina più gli scostamenti; dopo il disegno ne sono
    /// note larghezza e altezza.
    /// </summary>
    public class DataGridViewPrinter
    {
        readonly PrintDocument _document;
        readonly Font _font;

        public DataGridView TheDataGridView { get; private set; }
        public int TopOffset { get; set; }
        public int LeftOffset { get; set; }
        public float TheDataGridViewWidth { get; private set; }
        public float TheDataGridViewHeigth { get; private set; }

        public DataGridViewPrinter(DataGridView grid, PrintDocument document, Font font)
        {
            TheDataGridView = grid;
            _document = document;
            _font = font;
        }

        public void DrawDataGridView(Graphics g)
        {
            DataGridView grid = TheDataGridView;
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();
            foreach (DataGridViewColumn c in grid.Columns)
                if (c.Visible)
                    cols.Add(c);
            cols.Sort((a, b) => a.DisplayIndex.CompareTo(b.DisplayIndex));

            using (Font bold = new Font(_font, FontStyle.Bold))
            {
                float rowHeight = _font.GetHeight(g) + 6;
                float[] widths = new float[cols.Count];
                for (int k = 0; k < cols.Count; k++)
                {
                    widths[k] = g.MeasureString(cols[k].HeaderText, bold).Width;
                    foreach (DataGridViewRow r in grid.Rows)
                        widths[k] = Math.Max(widths[k], g.MeasureString(Text(r.Cells[cols[k].Index]), bold).Width);
                    widths[k] += 8;
                }
                float x0 = _document.DefaultPageSettings.Margins.Left + LeftOffset;
                float y = _document.DefaultPageSettings.Margins.Top + TopOffset;
                StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };

                float x = x0;
                for (int k = 0; k < cols.Count; k++)
                {
                    RectangleF cell = new RectangleF(x, y, widths[k], rowHeight);
                    g.FillRectangle(Brushes.Gainsboro, cell);
                    g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                    g.DrawString(cols[k].HeaderText, bold, Brushes.Black, cell, format);
                    x += widths[k];
                }
                y += rowHeight;
                foreach (DataGridViewRow r in grid.Rows)
                {
                    Font font = r.DefaultCellStyle.Font != null && r.DefaultCellStyle.Font.Bold ? bold : _font;
                    x = x0;
                    for (int k = 0; k < cols.Count; k++)
                    {
                        RectangleF cell = new RectangleF(x, y, widths[k], rowHeight);
                        g.DrawRectangle(Pens.Black, cell.X, cell.Y, cell.Width, cell.Height);
                        g.DrawString(Text(r.Cells[cols[k].Index]), font, Brushes.Black, cell, format);
                        x += widths[k];
                    }
                    y += rowHeight;
                }
                TheDataGridViewWidth = x - x0;
                TheDataGridViewHeigth = y - (_document.DefaultPageSettings.Margins.Top + TopOffset);
            }
        }

        static string Text(DataGridViewCell cell)
        {
            object v = cell.FormattedValue;
            return v == null ? "" : v.ToString();
        }
    }
}
