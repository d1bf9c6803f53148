using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using A = DocumentFormat.OpenXml.Drawing;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;

namespace RepoUtils
{
    /// <summary>
    /// Il resoconto in un documento Word (Open XML): paragrafi, tabelle, immagini, salti pagina,
    /// nell'ordine delle chiamate. Quando chi scrive ha finito (al ritorno alla coda dei messaggi
    /// dell'interfaccia) il documento si salva in un file temporaneo e si apre con il programma
    /// associato; se nessuno lo apre, un messaggio dice dov'è.
    /// </summary>
    public class OfficeWordInterop
    {
        readonly MemoryStream _stream = new MemoryStream();
        readonly WordprocessingDocument _doc;
        readonly Body _body = new Body();
        Table _table;
        uint _images;

        public OfficeWordInterop()
        {
            _doc = WordprocessingDocument.Create(_stream, WordprocessingDocumentType.Document);
            _doc.AddMainDocumentPart().Document = new Document(_body);
            SynchronizationContext.Current.Post(Termina, null);
        }

        /// <summary>Paragrafo; align "Center" lo centra. Le tabulazioni del testo restano tali.</summary>
        public void WriteParagraph(string text, bool bold, int pointSize, string align)
        {
            Paragraph p = new Paragraph();
            if (align == "Center")
                p.Append(new ParagraphProperties(new Justification { Val = JustificationValues.Center }));
            p.Append(NewRun(text, bold, pointSize));
            _body.Append(p);
        }

        static Run NewRun(string text, bool bold, int pointSize)
        {
            RunProperties rp = new RunProperties();
            if (bold)
                rp.Append(new Bold());
            rp.Append(new FontSize { Val = (pointSize * 2).ToString() });
            Run r = new Run(rp);
            string[] parts = text.Split('\t');
            for (int i = 0; i < parts.Length; i++)
            {
                if (i > 0)
                    r.Append(new TabChar());
                r.Append(new Text(parts[i]) { Space = SpaceProcessingModeValues.Preserve });
            }
            return r;
        }

        /// <summary>Nuova tabella vuota, bordata, di cols colonne e rows righe.</summary>
        public void CreateTable(int cols, int rows)
        {
            _table = new Table(new TableProperties(
                new TableBorders(
                    new TopBorder { Val = BorderValues.Single, Size = 4 },
                    new BottomBorder { Val = BorderValues.Single, Size = 4 },
                    new LeftBorder { Val = BorderValues.Single, Size = 4 },
                    new RightBorder { Val = BorderValues.Single, Size = 4 },
                    new InsideHorizontalBorder { Val = BorderValues.Single, Size = 4 },
                    new InsideVerticalBorder { Val = BorderValues.Single, Size = 4 }),
                new TableWidth { Type = TableWidthUnitValues.Auto, Width = "0" }));
            TableGrid grid = new TableGrid();
            for (int c = 0; c < cols; c++)
                grid.Append(new GridColumn { Width = "1100" });
            _table.Append(grid);
            for (int r = 0; r < rows; r++)
            {
                TableRow row = new TableRow();
                for (int c = 0; c < cols; c++)
                    row.Append(new TableCell(new Paragraph()));
                _table.Append(row);
            }
            _body.Append(_table);
        }

        /// <summary>Testo di una cella dell'ultima tabella (colonna e riga da 1).</summary>
        public void SetTableCell(int col, int row, string text, bool bold)
        {
            Paragraph p = _table.Elements<TableRow>().ElementAt(row - 1).Elements<TableCell>().ElementAt(col - 1)
                .GetFirstChild<Paragraph>();
            p.RemoveAllChildren<Run>();
            p.Append(NewRun(text, bold, 9));
        }

        /// <summary>Immagine in un paragrafo a sé, alle sue dimensioni a 96 dpi.</summary>
        public void InsertImage(Bitmap bmp)
        {
            ImagePart part = _doc.MainDocumentPart.AddImagePart(ImagePartType.Png);
            using (MemoryStream ms = new MemoryStream())
            {
                bmp.Save(ms, ImageFormat.Png);
                ms.Position = 0;
                part.FeedData(ms);
            }
            string relId = _doc.MainDocumentPart.GetIdOfPart(part);
            long cx = bmp.Width * 9525L, cy = bmp.Height * 9525L;
            uint id = ++_images;
            Drawing drawing = new Drawing(
                new DW.Inline(
                    new DW.Extent { Cx = cx, Cy = cy },
                    new DW.EffectExtent { LeftEdge = 0L, TopEdge = 0L, RightEdge = 0L, BottomEdge = 0L },
                    new DW.DocProperties { Id = id, Name = "Grafico " + id },
                    new DW.NonVisualGraphicFrameDrawingProperties(new A.GraphicFrameLocks { NoChangeAspect = true }),
                    new A.Graphic(new A.GraphicData(
                        new PIC.Picture(
                            new PIC.NonVisualPictureProperties(
                                new PIC.NonVisualDrawingProperties { Id = 0U, Name = "grafico" + id + ".png" },
                                new PIC.NonVisualPictureDrawingProperties()),
                            new PIC.BlipFill(new A.Blip { Embed = relId }, new A.Stretch(new A.FillRectangle())),
                            new PIC.ShapeProperties(
                                new A.Transform2D(new A.Offset { X = 0L, Y = 0L }, new A.Extents { Cx = cx, Cy = cy }),
                                new A.PresetGeometry(new A.AdjustValueList()) { Preset = A.ShapeTypeValues.Rectangle })))
                    { Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }))
                { DistanceFromTop = 0U, DistanceFromBottom = 0U, DistanceFromLeft = 0U, DistanceFromRight = 0U });
            _body.Append(new Paragraph(new Run(drawing)));
        }

        public void InsertPageBreak()
        {
            _body.Append(new Paragraph(new Run(new Break { Type = BreakValues.Page })));
        }

        void Termina(object state)
        {
            string file = Path.Combine(Path.GetTempPath(), "CapacitaRotatorie-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".docx");
            try
            {
                _doc.Close();
                File.WriteAllBytes(file, _stream.ToArray());
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Esportazione");
                return;
            }
            Apri(file);
        }

        /// <summary>Apre il file con il programma associato; se non c'è, dice dov'è.</summary>
        internal static void Apri(string file)
        {
            try
            {
                Process.Start(new ProcessStartInfo(file) { UseShellExecute = true });
            }
            catch (Exception)
            {
                MessageBox.Show("Nessun programma trovato per aprire il file.\nFile salvato in " + file, "Esportazione");
            }
        }
    }
}
