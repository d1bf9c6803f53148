using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DocumentFormat.OpenXml.Packaging;
using Quatania.Tests.Helpers;
using ReportVolumiViewer;
using Xunit;
using W = DocumentFormat.OpenXml.Wordprocessing;
using X = DocumentFormat.OpenXml.Spreadsheet;

namespace Quatania.Tests
{
    /// <summary>Part 005: the volume report viewer (a program of its own) and its exports.</summary>
    public class ReportVolumiViewerTests
    {
        const string Titolo = "Civil Design - report calcolo volumi";

        // A report as the volume computation hands it over: header keys, sections, rows of 7 cells.
        static readonly string[] Righe = {
            "Calcolo volumi", "HDR1", "Pagina 1", "1;0.00;0.00;12.5;3.2;0;0", "2;20.00;20.00;10.0;4.0;225.0;72.0",
            "Pagina 2", "3;40.00;20.00;8.0;6.0;180.0;100.0", "HDR2", "Totale;;;;;405.0;172.0" };

        // HDR1 expands to 8 cells, more than any line of the report.
        static readonly string[] Intestazioni = {
            "HDR1=Sezione;Progressiva;Distanza;Area sterro;Area riporto;Volume sterro;Volume riporto;Note<acapo>;m;m;mq;mq;mc;mc",
            @"HDR2=Totali\n;;;;;mc;mc" };

        /// <summary>A new CD folder with the shipped files of the given names.</summary>
        static string NuovaCd(params string[] files)
        {
            string cd = Suite.NewCdPath();
            foreach (string f in files)
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CD", f), cd + f);
            return cd;
        }

        static T Campo<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static string Messaggio(Form box)
        {
            return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box);
        }

        /// <summary>Types the file name into Mono's open/save dialog and confirms it.</summary>
        static void RispondiFile(Form f, string file)
        {
            List<Control> all = new List<Control>();
            Action<Control> walk = null;
            walk = c => { foreach (Control x in c.Controls) { all.Add(x); walk(x); } };
            walk(f);
            all.First(c => c.GetType() == typeof(ComboBox) && c.TabIndex == 1).Text = file;
            all.OfType<Button>().First(b => b.TabIndex == 4).PerformClick();
        }

        /// <summary>Closes every window, the program's main window last.</summary>
        static void Chiudi()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
                f.Close();
        }

        /// <summary>The user edits a cell of the grid.</summary>
        static void Modifica(DataGridView g, int riga, int col, string testo)
        {
            g.CurrentCell = g[col, riga];
            g.BeginEdit(true);
            g.EditingControl.Text = testo;
            g.EndEdit();
        }

        static string[] Colonna(DataGridView g, int col)
        {
            return Enumerable.Range(0, g.RowCount).Select(r => g[col, r].Value as string).Where(v => v != null).ToArray();
        }

        /// <summary>
        /// The program shows the viewer; Opzioni → Intestazioni shows the header table of the CD folder:
        /// Annulla drops an edit, Salva writes one and then a new key, Ripristina shows the factory
        /// values without writing them; the next view expands with the saved table.
        /// </summary>
        [Fact]
        public void Program_ShowsTheViewer_TheHeaderEditorSavesCancelsAndRestores()
        {
            string cd = NuovaCd("CalcVolReport.properties", "CalcVolReport.factory.properties");
            string file = cd + "CalcVolReport.properties";
            string[] chiavi = null, salvato = null, annullato = null, predefiniti = null, dopo = null;
            object[] vista = null;
            using (Dialogs d = new Dialogs()
                .On(Titolo, f => Campo<ToolStripMenuItem>(f, "intestazioniToolStripMenuItem").PerformClick())
                .On("Intestazioni", f =>
                {
                    try
                    {
                        DataGridView g = Dialogs.Find<DataGridView>(f, "dataGridView1");
                        chiavi = Colonna(g, 0);
                        Modifica(g, 1, 1, "non salvato");
                        Dialogs.Click(f, "buttonCancel");
                        annullato = Colonna(g, 1);
                        Modifica(g, 0, 1, "Sezione;Km<acapo>;;m");
                        Dialogs.Click(f, "buttonConfirm");
                        // a second change after the save: a new key typed into the new row
                        Modifica(g, g.NewRowIndex, 0, "NUOVA");
                        Modifica(g, g.NewRowIndex - 1, 1, "X;Y");
                        Dialogs.Click(f, "buttonConfirm");
                        salvato = File.ReadAllLines(file);
                        Dialogs.Click(f, "buttonFactoryPresets");
                        predefiniti = Colonna(g, 1);
                        dopo = File.ReadAllLines(file);
                        // the next view uses the saved table
                        ReportWindow w = Application.OpenForms.OfType<ReportWindow>().First();
                        w.fillFromRows(new ArrayList { chiavi[0] });
                        DataGridView v = Campo<DataGridView>(w, "dataGridView1");
                        vista = new[] { v[0, 0].Value, v[1, 0].Value, v[2, 1].Value };
                    }
                    finally
                    {
                        Chiudi();
                    }
                }))
            using (System.Windows.Forms.Timer scadenza = new System.Windows.Forms.Timer { Interval = 30000 })
            {
                scadenza.Tick += (s, e) => Chiudi();
                scadenza.Start();
                typeof(ReportWindow).Assembly.EntryPoint.Invoke(null, null);
                Assert.Equal(0, d.Pending);
            }
            string[] fabbrica = File.ReadAllLines(cd + "CalcVolReport.factory.properties");
            Assert.Equal(fabbrica.Select(l => l.Split('=')[0]), chiavi);
            Assert.Equal(fabbrica.Select(l => l.Substring(l.IndexOf('=') + 1)), annullato);
            Assert.Equal(chiavi[0] + "=Sezione;Km<acapo>;;m", salvato[0]);
            Assert.Equal(fabbrica.Skip(1).Concat(new[] { "NUOVA=X;Y" }), salvato.Skip(1));
            Assert.Equal(fabbrica.Select(l => l.Substring(l.IndexOf('=') + 1)), predefiniti);
            Assert.Equal(salvato, dopo);
            Assert.Equal(new object[] { "Sezione", "Km", "m" }, vista);
        }

        /// <summary>
        /// File → Apri report shows a report file as it is; fillFromRows on the same lines expands
        /// the header keys (more cells than the lines), turns mq/mc into m²/m³, marks the "pagina"
        /// rows (only those of the last fill) and << / >> step through them; the CSV holds the lines.
        /// </summary>
        [Fact]
        public void Viewer_OpensAReportFile_AndShowsTheRowsWithHeadersUnitsAndSections()
        {
            string cd = Suite.NewCdPath();
            File.WriteAllLines(cd + "CalcVolReport.properties", Intestazioni);
            string report = cd + "report.csv", csv = cd + "salvato.csv";
            File.WriteAllLines(report, Righe);
            using (ReportWindow w = new ReportWindow())
            {
                w.Show();
                DataGridView g = Campo<DataGridView>(w, "dataGridView1");
                using (Dialogs d = new Dialogs().On("Open", f => RispondiFile(f, report)))
                {
                    Campo<ToolStripMenuItem>(w, "toolStripMenuItem1").PerformClick();
                    Assert.Equal(0, d.Pending);
                }
                Assert.Equal(Righe.Select(l => l.Split(';')[0]), Colonna(g, 0));
                Assert.Equal("72.0", g[6, 4].Value);

                w.fillFromRows(new ArrayList { "Pagina 0", "1;2" });
                w.fillFromRows(new ArrayList(Righe));
                Assert.Equal(new[] { "Calcolo volumi", "Sezione", "", "Pagina 1", "1", "2", "Pagina 2", "3", "Totali", "", "Totale" }, Colonna(g, 0));
                Assert.Equal(8, g.ColumnCount);
                Assert.Equal("Note", g[7, 1].Value);
                Assert.Equal(new object[] { "", "m", "m", "m²", "m²", "m³", "m³" }, Enumerable.Range(0, 7).Select(c => g[c, 2].Value));
                Assert.Equal("m³", g[5, 9].Value);
                Assert.Equal(new[] { 3, 6 }, Enumerable.Range(0, g.RowCount - 1).Where(r => g[1, r].Style.BackColor == Color.Gainsboro));

                ToolStripButton avanti = Campo<ToolStripButton>(w, "nextSectionToolStripButton");
                ToolStripButton indietro = Campo<ToolStripButton>(w, "previousSectionToolStripButton");
                List<int> passi = new List<int>();
                foreach (ToolStripButton b in new[] { avanti, avanti, avanti, indietro, indietro })
                {
                    b.PerformClick();
                    passi.Add(g.CurrentCell.RowIndex);
                }
                Assert.Equal(new[] { 3, 6, 6, 3, 3 }, passi);

                using (Dialogs d = new Dialogs().On("Save As", f => RispondiFile(f, csv)))
                {
                    Campo<ToolStripMenuItem>(w, "salvaComputoInCSVToolStripMenuItem").PerformClick();
                    Assert.Equal(0, d.Pending);
                }
                Assert.Equal(Righe, File.ReadAllLines(csv));
            }
        }

        /// <summary>
        /// The header file: one key=value a line, split on the first '='; a line with an empty key
        /// or value is dropped, on reading and so on saving.
        /// </summary>
        [Fact]
        public void Intestazioni_SplitOnTheFirstEquals_EmptyKeyOrValueDropped()
        {
            string cd = Suite.NewCdPath();
            File.WriteAllLines(cd + "CalcVolReport.properties", new[] { "A=x=y", "B=", "=z", "C=c" });
            ManagerIntestazioni m = new ManagerIntestazioni();
            m.load();
            Assert.Equal(new Dictionary<string, string> { { "A", "x=y" }, { "C", "c" } }, m.Properties);
            m.save();
            Assert.Equal(new[] { "A=x=y", "C=c" }, File.ReadAllLines(cd + "CalcVolReport.properties"));
        }

        /// <summary>
        /// ReportExcel: one sheet per list, named in order; cells that are numbers in the current
        /// culture are numbers ("12,5" under it-IT), the others text; non-empty cells bordered and
        /// filled, empty ones plain.
        /// </summary>
        [Fact]
        public void ReportExcel_WritesOneSheetPerList_NumbersAsNumbers_BorderedCells()
        {
            string cd = Suite.NewCdPath();
            File.WriteAllLines(cd + "CalcVolReport.properties", new[] { "HDR1=Sezione;Area<acapo>;mq" });
            string xlsx = Path.Combine(Path.GetTempPath(), "calcvol.xlsx");
            File.Delete(xlsx);
            Suite.InItalian(() =>
            {
                // no program opens the file here: the viewer says where it saved it
                using (ReportWindow w = new ReportWindow { CreateXLSX = true })
                using (Dialogs d = new Dialogs().On("CIVIL Design", f => f.Close()))
                    w.ReportExcel(new List<ArrayList> { new ArrayList { "HDR1", "S1;12,5", ";" }, new ArrayList { "Pagina 1", "S2;3" } });
            });

            using (SpreadsheetDocument doc = SpreadsheetDocument.Open(xlsx, false))
            {
                WorkbookPart wb = doc.WorkbookPart;
                List<X.Sheet> fogli = wb.Workbook.Descendants<X.Sheet>().ToList();
                Assert.Equal(new[] { "Calcolo Volumi 1", "Calcolo Volumi 2" }, fogli.Select(s => s.Name.Value));
                X.SharedStringItem[] testi = wb.SharedStringTablePart.SharedStringTable.Elements<X.SharedStringItem>().ToArray();
                X.CellFormat[] formati = wb.WorkbookStylesPart.Stylesheet.CellFormats.Elements<X.CellFormat>().ToArray();
                X.Border[] bordi = wb.WorkbookStylesPart.Stylesheet.Borders.Elements<X.Border>().ToArray();
                X.Fill[] riempimenti = wb.WorkbookStylesPart.Stylesheet.Fills.Elements<X.Fill>().ToArray();
                Func<X.Sheet, Dictionary<string, X.Cell>> celle = s =>
                    ((WorksheetPart)wb.GetPartById(s.Id)).Worksheet.Descendants<X.Cell>().ToDictionary(c => c.CellReference.Value);
                Func<X.Cell, string> valore = c => c.DataType?.Value == X.CellValues.SharedString
                    ? "s:" + testi[int.Parse(c.CellValue.Text)].InnerText : "n:" + c.CellValue.Text;

                Dictionary<string, X.Cell> f1 = celle(fogli[0]), f2 = celle(fogli[1]);
                Assert.Equal(new[] { "s:Sezione", "s:Area", "s:", "s:m²", "s:S1", "n:12.5", "s:", "s:" },
                    new[] { "A1", "B1", "A2", "B2", "A3", "B3", "A4", "B4" }.Select(r => valore(f1[r])));
                Assert.Equal(new[] { "s:Pagina 1", "s:", "s:S2", "n:3" }, new[] { "A1", "B1", "A2", "B2" }.Select(r => valore(f2[r])));

                Assert.Null(f1["A2"].StyleIndex);
                Assert.Null(f2["B1"].StyleIndex);
                X.CellFormat cf = formati[f1["B3"].StyleIndex.Value];
                X.Border b = bordi[cf.BorderId.Value];
                Assert.All(new X.BorderPropertiesType[] { b.LeftBorder, b.RightBorder, b.TopBorder, b.BottomBorder },
                    p => Assert.Equal(X.BorderStyleValues.Thin, p.Style.Value));
                X.PatternFill pf = riempimenti[cf.FillId.Value].PatternFill;
                Assert.Equal(X.PatternValues.Solid, pf.PatternType.Value);
                Assert.Equal("FFFFFFFF", pf.ForegroundColor.Rgb.Value);
                Assert.Equal(f1["A1"].StyleIndex.Value, f2["B2"].StyleIndex.Value);
            }
        }

        static List<List<string>> Paragrafi(string docx, out bool sectPrUltimo)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Open(docx, false))
            {
                W.Body body = doc.MainDocumentPart.Document.Body;
                sectPrUltimo = body.LastChild is W.SectionProperties;
                // each run as its text, "+br" when it ends the line, "[page]" for a page break
                return body.Elements<W.Paragraph>().Select(p => p.Elements<W.Run>().Select(r =>
                    r.Elements<W.Break>().Any(x => x.Type?.Value == W.BreakValues.Page) ? "[page]"
                    : r.InnerText + (r.Elements<W.Break>().Any() ? "+br" : "")).ToList()).ToList();
            }
        }

        /// <summary>
        /// ReportWord: CALCVOL (1) and SRMOD (3) reports into copies of their templates: two empty
        /// lines, one line each, a lone form feed = page break and a new paragraph; CALCVOL '?' → '|';
        /// SRMOD '|' → '│', '-' → '─' in rules, "Pag." lines blanked. No report file: a message only.
        /// </summary>
        [Fact]
        public void ReportWord_WritesTheReportsIntoTheTemplates()
        {
            string cd = NuovaCd("calcvolTemplate.docx", "srmodTemplate.docx");
            File.WriteAllText(cd + "CalcVolReport.txt", "CALCOLO VOLUMI\r\nSez. 1?12.50\r\n\f\r\n\r\nTotale\r\n", Encoding.ASCII);
            File.WriteAllText(cd + "SRModReport.txt", "|A  |B|\r\n----+-- x\r\nPag. 1\r\n", Encoding.ASCII);
            List<string> messaggi = new List<string>();
            foreach (int comando in new[] { 1, 3 })
                using (Dialogs d = new Dialogs().On("CIVIL Design", f => { messaggi.Add(Messaggio(f)); f.Close(); }))
                    new ReportWord().Write(comando);

            bool ultimo;
            Assert.Equal(new[] {
                    new List<string> { "+br", "+br", "CALCOLO VOLUMI+br", "Sez. 1|12.50+br" },
                    new List<string> { "[page]" },
                    new List<string> { "+br", "+br", "Totale+br" } },
                Paragrafi(cd + "calcvol.docx", out ultimo));
            Assert.True(ultimo);
            Assert.Equal(new[] { new List<string> { "+br", "+br", "│A  │B│+br", "────+── x+br", "      +br" } },
                Paragrafi(cd + "srmod.docx", out ultimo));
            Assert.True(ultimo);

            File.Delete(cd + "CalcVolReport.txt");
            File.Delete(cd + "calcvol.docx");
            using (Dialogs d = new Dialogs().On("CIVIL Design", f => { messaggi.Add(Messaggio(f)); f.Close(); }))
            {
                new ReportWord().Write(1);
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("Impossibile creare il report!", messaggi.Last());
            Assert.False(File.Exists(cd + "calcvol.docx"));
        }
    }
}
