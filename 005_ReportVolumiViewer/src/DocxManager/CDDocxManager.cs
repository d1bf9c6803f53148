using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace Quatania.DocxManager
{
    /// <summary>
    /// Scrittura di un documento Word esistente (.docx): paragrafi, testi e interruzioni di
    /// pagina aggiunti in fondo al corpo, prima delle impostazioni di sezione.
    /// </summary>
    public class CDDocxManager
    {
        private WordprocessingDocument document;
        private Paragraph paragraph;

        public CDDocxManager()
        {
        }

        public void OpenDocx(string path, bool isEditable)
        {
            document = WordprocessingDocument.Open(path, isEditable, new OpenSettings { AutoSave = false });
        }

        private void AppendToBody(OpenXmlElement element)
        {
            Body body = document.MainDocumentPart.Document.Body;
            SectionProperties sectPr = body.Elements<SectionProperties>().LastOrDefault();
            if (sectPr != null)
                body.InsertBefore(element, sectPr);
            else
                body.Append(element);
        }

        /// <summary>Nuovo paragrafo in fondo al corpo; diventa il paragrafo corrente.</summary>
        public void AppendParagraph()
        {
            paragraph = new Paragraph();
            AppendToBody(paragraph);
        }

        /// <summary>Testo nel paragrafo corrente, seguito da un a capo se richiesto.</summary>
        public void AddRun(string text, bool addBreak)
        {
            if (paragraph == null)
                AppendParagraph();
            Run run = new Run(new Text(text ?? "") { Space = SpaceProcessingModeValues.Preserve });
            if (addBreak)
                run.Append(new Break());
            paragraph.Append(run);
        }

        /// <summary>Interruzione di pagina in un paragrafo proprio in fondo al corpo.</summary>
        public void AddPageBreak()
        {
            paragraph = new Paragraph(new Run(new Break { Type = BreakValues.Page }));
            AppendToBody(paragraph);
        }

        public void CloseDocx(bool save)
        {
            if (save)
                document.Save();
            document.Dispose();
            document = null;
            paragraph = null;
        }
    }
}
