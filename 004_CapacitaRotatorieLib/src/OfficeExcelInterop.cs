using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using ClosedXML.Excel;
using ClosedXML.Excel.Drawings;

namespace OfficeExcelInterop
{
    /// <summary>
    /// Il resoconto in una cartella Excel (ClosedXML): fogli, celle, formati, immagini; si scrive
    /// sempre nell'ultimo foglio aggiunto. Quando chi scrive ha finito (al ritorno alla coda dei
    /// messaggi dell'interfaccia) la cartella si salva in un file temporaneo e si apre con il
    /// programma associato; se nessuno la apre, un messaggio dice dov'è.
    /// </summary>
    public class OfficeExcelInterop
    {
        readonly XLWorkbook _workbook = new XLWorkbook();
        IXLWorksheet _sheet;

        public OfficeExcelInterop()
        {
            SynchronizationContext.Current.Post(Termina, null);
        }

        public void AddWorkSheet(string name)
        {
            _sheet = _workbook.Worksheets.Add(name);
        }

        /// <summary>
        /// Formato dell'intervallo fromCell:toCell. Il formato numerico è scritto nella notazione
        /// locale della suite ("#.##0,00": punto delle migliaia, virgola dei decimali).
        /// </summary>
        public void FormatCells(string fromCell, string toCell, string numberFormat, float pointSize, bool bold, bool borders = false)
        {
            IXLRange range = _sheet.Range(fromCell + ":" + toCell);
            if (numberFormat != "")
            {
                char[] f = numberFormat.ToCharArray();
                for (int i = 0; i < f.Length; i++)
                    f[i] = f[i] == '.' ? ',' : f[i] == ',' ? '.' : f[i];
                range.Style.NumberFormat.Format = new string(f);
            }
            range.Style.Font.FontSize = pointSize;
            range.Style.Font.Bold = bold;
            if (borders)
            {
                range.Style.Border.OutsideBorder = XLBorderStyleValues.Thin;
                range.Style.Border.InsideBorder = XLBorderStyleValues.Thin;
            }
        }

        /// <summary>Scrive un numero se il testo lo è (nella cultura corrente), altrimenti il testo.</summary>
        public void WriteCell(int row, int col, string text)
        {
            IXLCell cell = _sheet.Cell(row, col);
            double d;
            if (double.TryParse(text, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out d))
                cell.SetValue(d);
            else
                cell.SetValue(text);
        }

        /// <summary>Immagine con l'angolo in alto a sinistra nella cella fromCell.</summary>
        public void InsertImage(string fromCell, string toCell, Bitmap bmp)
        {
            MemoryStream ms = new MemoryStream();
            bmp.Save(ms, ImageFormat.Png);
            ms.Position = 0;
            _sheet.AddPicture(ms, XLPictureFormat.Png).MoveTo(_sheet.Cell(fromCell));
        }

        void Termina(object state)
        {
            if (_workbook.Worksheets.Count == 0)
                return;
            string file = Path.Combine(Path.GetTempPath(), "CapacitaRotatorie-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".xlsx");
            try
            {
                _workbook.SaveAs(file);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Esportazione");
                return;
            }
            RepoUtils.OfficeWordInterop.Apri(file);
        }
    }
}
