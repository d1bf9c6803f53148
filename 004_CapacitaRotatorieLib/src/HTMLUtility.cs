using System.IO;
using System.Net;
using System.Text;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Scrittura di una pagina HTML del resoconto: intestazione con gli stili "title" e "text",
    /// paragrafi, sezioni, tabelle e immagini (per nome di file relativo alla pagina).
    /// </summary>
    public class HTMLUtility
    {
        readonly StreamWriter _writer;

        public HTMLUtility(string fullPath)
        {
            _writer = new StreamWriter(fullPath, false, new UTF8Encoding(false));
            _writer.WriteLine("<!DOCTYPE html>");
            _writer.WriteLine("<html>");
        }

        /// <summary>Stili della pagina: il testo in font1/size1, i titoli in font2/size2 (px).</summary>
        public void WriteHeader(string font1, string font2, int size1, int size2)
        {
            _writer.WriteLine("<head>");
            _writer.WriteLine("<meta charset=\"utf-8\">");
            _writer.WriteLine("<style>");
            _writer.WriteLine(".title {{ font-family: {0}; font-size: {1}px; font-weight: bold; }}", font2, size2);
            _writer.WriteLine(".text {{ font-family: {0}; font-size: {1}px; white-space: pre-wrap; margin: 2px 0; }}", font1, size1);
            _writer.WriteLine("table.text { border-collapse: collapse; white-space: normal; }");
            _writer.WriteLine("table.text td { border: 1px solid #808080; padding: 2px 6px; text-align: right; }");
            _writer.WriteLine("</style>");
            _writer.WriteLine("</head>");
            _writer.WriteLine("<body>");
        }

        public void OpenDiv() { _writer.WriteLine("<div>"); }

        public void CloseDiv() { _writer.WriteLine("</div>"); }

        public void WriteText(string text, string cssClass)
        {
            _writer.WriteLine("<p class=\"{0}\">{1}</p>", cssClass, text.Length == 0 ? "&nbsp;" : WebUtility.HtmlEncode(text));
        }

        /// <summary>Titolo di sezione che comincia una nuova pagina in stampa.</summary>
        public void WriteBreakText(string heading)
        {
            _writer.WriteLine("<p class=\"title\" style=\"page-break-before: always\">{0}</p>", WebUtility.HtmlEncode(heading));
        }

        public void OpenTable(int widthPx)
        {
            _writer.WriteLine("<table class=\"text\" style=\"min-width: {0}px\">", widthPx);
        }

        public void OpenTableRow() { _writer.WriteLine("<tr>"); }

        public void WriteTableCell(string text)
        {
            _writer.WriteLine("<td>{0}</td>", WebUtility.HtmlEncode(text));
        }

        public void CloseTableRow() { _writer.WriteLine("</tr>"); }

        public void CloseTable() { _writer.WriteLine("</table>"); }

        public void InsertImage(string relativeFile)
        {
            _writer.WriteLine("<p><img src=\"{0}\" alt=\"{0}\"></p>", WebUtility.HtmlEncode(relativeFile));
        }

        public void Close()
        {
            _writer.WriteLine("</body>");
            _writer.WriteLine("</html>");
            _writer.Close();
        }
    }
}
