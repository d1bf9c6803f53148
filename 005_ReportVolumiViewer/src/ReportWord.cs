using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;
using System;
using System.Linq;
using System.Text;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using System.Diagnostics;
using System.Drawing.Text;
using System.Windows.Forms;
using Quatania.DocxManager;


namespace ReportVolumiViewer
{
    public class ReportWord
    {
        private IDizionarioMgd diz;

        public ReportWord()
        {
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("ReportVolumiViewer.dll");
        }

        public void Write(int command)
        {
            WriteDOCX_NET8(command);
        }

        private void WriteDOCX_NET8(int command)
        {
            String file = "";
            String sampleDocx = "";
            String resultDocx = "";

            // Only 1 and 3 are handled. Any other value leaves the path as cdPath alone.
            // File.Exists returns false for a directory, so the error box is shown.
            if (command == 1)
            {
                file = "\\CalcVolReport.txt";
                sampleDocx = "calcvolTemplate.docx";
                resultDocx = "calcvol.docx";
            }
            else if (command == 3)
            {
                file = "\\SRModReport.txt";
                sampleDocx = "srmodTemplate.docx";
                resultDocx = "srmod.docx";
            }

            string cdPath = CADFactory.GetGeneralUtils().GetCDPath();
            String fileToRead = cdPath + file;

            if (!File.Exists(fileToRead))
            {
                MessageBox.Show(null, "Impossibile creare il report!", "CIVIL Design");
                return;
            }

            String fileSample = cdPath + sampleDocx;
            String fileToWrite = cdPath + resultDocx;

            System.Drawing.Text.InstalledFontCollection installedFontCollection = new InstalledFontCollection();
            var families = installedFontCollection.Families;
            // Column alignment in the report relies on this monospaced font, which the template
            // applies to the whole document.
            var firstFont = families.FirstOrDefault(t => t.Name == "Consolas");

            if (firstFont == null || firstFont.Name == null)
            {
                MessageBox.Show(null, "Font mancante! Installare il" + @" "+ @" "+ "font " + "\"Consolas\"", "CIVIL Design");
                return;
            }

            try
            {
                // ASCII decoding turns every byte above 0x7F into '?'.
                StreamReader reader = new StreamReader(fileToRead, Encoding.ASCII);
                if (reader == null)
                {
                    return;
                }

                // Overwrites any earlier output. If that file is open elsewhere, the copy throws
                // and the catch reports it.
                File.Copy(fileSample, fileToWrite, true);

                // Create a Word document from the sample using the new DocxManager wrapper
                CDDocxManager manager = new CDDocxManager();

                // Create the Word 'Document' by using the CDDocxManager open existing docx for edit
                manager.OpenDocx(fileToWrite, true);
                
                // Append a new paragraph (and 2 empty rows) at the end of the body.
                manager.AppendParagraph();
                manager.AddRun("", true);
                manager.AddRun("", true);
                
                string line = "";

                char FORM_FEED = (char)12;

                while (!reader.EndOfStream)
                {
                    line = reader.ReadLine();
                    // Only a line that is exactly one form feed starts a new page. A form feed
                    // mixed with text is written as is.
                    if (line.Length == 1 && line == FORM_FEED.ToString())
                    {
                        //Insert a page break at the end of the current body
                        manager.AddPageBreak();
                        //Append a new paragraph (and 2 empty rows) at the end of the body.
                        manager.AppendParagraph();
                        manager.AddRun("", true);
                        manager.AddRun("", true);
                    }
                    else if (line != "" && command == 1)
                    {
                        // Every '?', including those that came from non-ASCII bytes, becomes '|'.
                        String lineToWrite = line.Replace("?", "|");
                        //do not format anything, the Consolas font has been selected for the whole document
                        manager.AddRun(lineToWrite, true);
                    }
                    else if (line != "" && command == 3)
                    {
                        // The ASCII input cannot already contain '│', so this swap only affects
                        // '|' from the file.
                        String lineToWrite = line.Replace("|", "│");
                        if (lineToWrite.Contains("----"))
                        {
                            // Only lines with a run of four hyphens are treated as rules. In those
                            // lines every hyphen becomes '─'.
                            lineToWrite = lineToWrite.Replace("-", "─");
                        }
                        if (lineToWrite.Contains("Pag."))
                        {
                            // The page-number line is blanked to the same length, so the line is
                            // kept but its text is hidden.
                            lineToWrite = new String(' ', lineToWrite.Length);
                        }

                        //do not format anything, the Consolas font has been selected for the whole document
                        manager.AddRun(lineToWrite, true);
                    }

                }
                reader.Close();
                // The document is closed before it is launched, so the opener gets the finished
                // file.
                manager.CloseDocx(true);

                // Open the document using the default program
                Process.Start(new ProcessStartInfo(fileToWrite) { UseShellExecute = true });
            }
            catch (Exception e)
            {
                MessageBox.Show(null, e.Message, "CIVIL Design");
            }
        }

    }
}
