// Stands in for SpreadsheetLight's SLDocument (the package is not served): a workbook kept in
// memory (sheets, cells, cell styles, column widths), written as .xlsx with DocumentFormat.OpenXml.
// Rows and columns are 1-based, as in SpreadsheetLight. Only the members part 005 calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;

namespace SpreadsheetLight
{
    public class SLDocument
    {
        public const string DefaultFirstSheetName = "Sheet1";

        const int MaxRow = 1048576, MaxColumn = 16384;

        class SLCell
        {
            public string Text = "";
            public bool Numeric;
            public int Style;
        }

        class SLSheet
        {
            public string Name;
            public readonly SortedDictionary<int, SortedDictionary<int, SLCell>> Rows = new SortedDictionary<int, SortedDictionary<int, SLCell>>();
            public readonly SortedDictionary<int, double> Widths = new SortedDictionary<int, double>();
        }

        readonly List<SLSheet> sheets = new List<SLSheet>();
        SLSheet current;
        // index 0 is the default format; each other entry is one distinct SLStyle
        readonly List<SLStyle> styles = new List<SLStyle> { null };
        readonly Dictionary<string, int> styleIds = new Dictionary<string, int>();

        public SLDocument()
        {
            current = new SLSheet { Name = DefaultFirstSheetName };
            sheets.Add(current);
        }

        SLSheet Find(string name)
        {
            return sheets.FirstOrDefault(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
        }

        public bool RenameWorksheet(string WorksheetName, string NewWorksheetName)
        {
            SLSheet s = Find(WorksheetName);
            if (s == null || string.IsNullOrEmpty(NewWorksheetName))
                return false;
            SLSheet other = Find(NewWorksheetName);
            if (other != null && other != s)
                return false;
            s.Name = NewWorksheetName;
            return true;
        }

        /// <summary>Adds a sheet at the end and selects it.</summary>
        public bool AddWorksheet(string WorksheetName)
        {
            if (string.IsNullOrEmpty(WorksheetName) || Find(WorksheetName) != null)
                return false;
            current = new SLSheet { Name = WorksheetName };
            sheets.Add(current);
            return true;
        }

        public bool SelectWorksheet(string WorksheetName)
        {
            SLSheet s = Find(WorksheetName);
            if (s == null)
                return false;
            current = s;
            return true;
        }

        public List<string> GetWorksheetNames()
        {
            return sheets.Select(s => s.Name).ToList();
        }

        SLCell Cell(int row, int col)
        {
            if (row < 1 || row > MaxRow || col < 1 || col > MaxColumn)
                return null;
            SortedDictionary<int, SLCell> cells;
            if (!current.Rows.TryGetValue(row, out cells))
                current.Rows[row] = cells = new SortedDictionary<int, SLCell>();
            SLCell c;
            if (!cells.TryGetValue(col, out c))
                cells[col] = c = new SLCell();
            return c;
        }

        /// <summary>The text is a number in the invariant culture, the form the workbook stores.</summary>
        public bool SetCellValueNumeric(int RowIndex, int ColumnIndex, string Data)
        {
            double v;
            if (!double.TryParse(Data, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out v))
                return false;
            SLCell c = Cell(RowIndex, ColumnIndex);
            if (c == null)
                return false;
            c.Text = v.ToString("R", CultureInfo.InvariantCulture);
            c.Numeric = true;
            return true;
        }

        public bool SetCellValue(int RowIndex, int ColumnIndex, string Data)
        {
            SLCell c = Cell(RowIndex, ColumnIndex);
            if (c == null)
                return false;
            c.Text = Data ?? "";
            c.Numeric = false;
            return true;
        }

        public bool SetCellStyle(int RowIndex, int ColumnIndex, SLStyle Style)
        {
            SLCell c = Cell(RowIndex, ColumnIndex);
            if (c == null || Style == null)
                return false;
            int id;
            if (!styleIds.TryGetValue(Style.Key, out id))
            {
                id = styles.Count;
                styles.Add(Style.Clone());
                styleIds[Style.Key] = id;
            }
            c.Style = id;
            return true;
        }

        /// <summary>
        /// Width of each column from its longest text (characters plus a margin); a start below 1
        /// is taken as 1.
        /// </summary>
        public void AutoFitColumn(int StartColumnIndex, int EndColumnIndex)
        {
            if (StartColumnIndex > EndColumnIndex)
            {
                int t = StartColumnIndex;
                StartColumnIndex = EndColumnIndex;
                EndColumnIndex = t;
            }
            StartColumnIndex = Math.Max(1, StartColumnIndex);
            EndColumnIndex = Math.Min(MaxColumn, EndColumnIndex);
            for (int col = StartColumnIndex; col <= EndColumnIndex; col++)
            {
                int len = -1;
                foreach (SortedDictionary<int, SLCell> cells in current.Rows.Values)
                {
                    SLCell c;
                    if (cells.TryGetValue(col, out c))
                        len = Math.Max(len, c.Text.Length);
                }
                // The width is the longest text length plus 2 characters, capped at 255.
                // SpreadsheetLight itself measures the text in the cell's font, so widths can
                // differ for wide or narrow characters.
                if (len >= 0)
                    current.Widths[col] = Math.Min(255, len + 2);
            }
        }

        public void SaveAs(string FileName)
        {
            using (SpreadsheetDocument doc = SpreadsheetDocument.Create(FileName, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart wb = doc.AddWorkbookPart();
                wb.Workbook = new Workbook();
                wb.AddNewPart<WorkbookStylesPart>().Stylesheet = Stylesheet();

                SharedStringTable sst = new SharedStringTable();
                Dictionary<string, int> strings = new Dictionary<string, int>();
                int refs = 0;
                Sheets list = new Sheets();
                for (int i = 0; i < sheets.Count; i++)
                {
                    SLSheet s = sheets[i];
                    Worksheet ws = new Worksheet();
                    ws.Append(new SheetViews(new SheetView { TabSelected = s == current, WorkbookViewId = 0U }));
                    if (s.Widths.Count > 0)
                        ws.Append(new Columns(s.Widths.Select(w => new Column { Min = (uint)w.Key, Max = (uint)w.Key, Width = w.Value, CustomWidth = true })));
                    SheetData data = new SheetData();
                    foreach (KeyValuePair<int, SortedDictionary<int, SLCell>> r in s.Rows)
                    {
                        Row row = new Row { RowIndex = (uint)r.Key };
                        foreach (KeyValuePair<int, SLCell> c in r.Value)
                        {
                            Cell cell = new Cell { CellReference = ColumnName(c.Key) + r.Key };
                            if (c.Value.Style > 0)
                                cell.StyleIndex = (uint)c.Value.Style;
                            if (c.Value.Numeric)
                                cell.CellValue = new CellValue(c.Value.Text);
                            else
                            {
                                int id;
                                if (!strings.TryGetValue(c.Value.Text, out id))
                                {
                                    strings[c.Value.Text] = id = strings.Count;
                                    sst.Append(new SharedStringItem(new Text(c.Value.Text) { Space = SpaceProcessingModeValues.Preserve }));
                                }
                                refs++;
                                cell.DataType = CellValues.SharedString;
                                cell.CellValue = new CellValue(id.ToString(CultureInfo.InvariantCulture));
                            }
                            row.Append(cell);
                        }
                        data.Append(row);
                    }
                    ws.Append(data);
                    WorksheetPart wp = wb.AddNewPart<WorksheetPart>();
                    wp.Worksheet = ws;
                    list.Append(new Sheet { Id = wb.GetIdOfPart(wp), SheetId = (uint)(i + 1), Name = s.Name });
                }
                sst.Count = (uint)refs;
                sst.UniqueCount = (uint)strings.Count;
                wb.AddNewPart<SharedStringTablePart>().SharedStringTable = sst;
                wb.Workbook.Append(new BookViews(new WorkbookView { ActiveTab = (uint)sheets.IndexOf(current) }));
                wb.Workbook.Append(list);
            }
        }

        static EnumValue<BorderStyleValues> Edge(SLBorderProperties p)
        {
            return p.style == null ? null : new EnumValue<BorderStyleValues>(p.style.Value);
        }

        /// <summary>1 = A, 27 = AA.</summary>
        static string ColumnName(int col)
        {
            string name = "";
            for (; col > 0; col = (col - 1) / 26)
                name = (char)('A' + (col - 1) % 26) + name;
            return name;
        }

        /// <summary>One font; the default fills and border; one fill, border and format per style.</summary>
        Stylesheet Stylesheet()
        {
            Fills fills = new Fills(new Fill(new PatternFill { PatternType = PatternValues.None }),
                new Fill(new PatternFill { PatternType = PatternValues.Gray125 }));
            Borders borders = new Borders(new Border(new LeftBorder(), new RightBorder(), new TopBorder(), new BottomBorder(), new DiagonalBorder()));
            CellFormats formats = new CellFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U, FormatId = 0U });
            foreach (SLStyle st in styles.Skip(1))
            {
                PatternFill pf = new PatternFill { PatternType = st.Fill.pattern ?? PatternValues.None };
                if (st.Fill.foreground != null)
                    pf.Append(new ForegroundColor { Rgb = new HexBinaryValue(st.Fill.foreground.Value.ToArgb().ToString("X8")) });
                fills.Append(new Fill(pf));
                borders.Append(new Border(
                    new LeftBorder { Style = Edge(st.Border.LeftBorder) },
                    new RightBorder { Style = Edge(st.Border.RightBorder) },
                    new TopBorder { Style = Edge(st.Border.TopBorder) },
                    new BottomBorder { Style = Edge(st.Border.BottomBorder) },
                    new DiagonalBorder()));
                formats.Append(new CellFormat
                {
                    NumberFormatId = 0U, FontId = 0U, FormatId = 0U,
                    FillId = (uint)(fills.ChildElements.Count - 1), BorderId = (uint)(borders.ChildElements.Count - 1),
                    ApplyFill = st.Fill.pattern != null, ApplyBorder = true
                });
            }
            return new Stylesheet(
                new Fonts(new Font(new FontSize { Val = 11D }, new FontName { Val = "Calibri" })),
                fills,
                borders,
                new CellStyleFormats(new CellFormat { NumberFormatId = 0U, FontId = 0U, FillId = 0U, BorderId = 0U }),
                formats,
                new CellStyles(new CellStyle { Name = "Normal", FormatId = 0U, BuiltinId = 0U }));
        }
    }
}
