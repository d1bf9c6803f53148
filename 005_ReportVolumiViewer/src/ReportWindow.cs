/*
 * Shows a volume-calculation report as a grid and can also write it to an Excel workbook. Report
 * lines are semicolon-separated text, and each one becomes a grid row with one cell per field.
 * They can come from a file, a single string or an ArrayList; only the ArrayList path expands
 * headings through ManagerIntestazioni and records section rows. Those section rows, whose first
 * cell contains "pagina", drive the grey highlighting and the << and >> navigation buttons.
 * ReportExcel reuses fillFromRows with CreateXLSX set, so each sheet's rows arrive in tableXLSX
 * instead of the grid.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Quatania.CDTranslatorMgd;
using SpreadsheetLight;

namespace ReportVolumiViewer
{
	public partial class ReportWindow : Form
	{
		/// <summary>
		/// The list last passed to fillFromRows; the CSV save writes these raw lines, so headings
		/// are not expanded and units are not replaced.
		/// </summary>
		protected ArrayList rows;
		/// <summary>
		/// Set by translate and used again by ReportExcel for its error message.
		/// </summary>
		protected IDizionarioMgd dizionario;
		
		/// <summary>
		/// Reloaded at the start of every fillFromRows, so heading changes made through the
		/// Intestazioni dialog take effect on the next fill.
		/// </summary>
		protected ManagerIntestazioni managerIntestazioni = new ManagerIntestazioni();
		/// <summary>
		/// Holds a copy of the table built by fillFromRows when CreateXLSX is true; ReportExcel
		/// reads it after each fill.
		/// </summary>
		private System.Data.DataTable tableXLSX;
		/// <summary>
		/// When true, fillFromRows fills tableXLSX and leaves the grid and section highlighting
		/// untouched.
		/// </summary>
		public bool CreateXLSX { get; set; }
		
		/// <summary>
		/// True once sections matches the grid; the navigation buttons call figureOutSections only
		/// while it is false.
		/// </summary>
		private bool sectionsFlag = false;
		/// <summary>
		/// Grid row indices of section starts, in ascending order, because they are added while
		/// rows are appended or scanned top to bottom.
		/// </summary>
		private List<int> sections = new List<int>();
		
		
		public ReportWindow()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because it overwrites the captions the designer has
			// just set.
			translate();
		}
		
		private void translate()
		{
			// If the dictionary or any lookup throws, the message is shown and any caption not yet
			// reached keeps its designer text.
			try {
				dizionario = IDizionarioFactoryMgd.getFactory().getDizionario("ReportVolumiViewer.dll");
				copiaSelezioneToolStripMenuItem.Text = dizionario.TrMsg("Copia selezione");
				copiaTuttoToolStripMenuItem.Text = dizionario.TrMsg("Copia tutto");
				editStripDropDownButton.Text = dizionario.TrMsg("Modifica");
				intestazioniToolStripMenuItem.Text = dizionario.TrMsg("Intestazioni");
				toolStripMenuItem1.Text = dizionario.TrMsg("Apri report");
				salvaComputoInCSVToolStripMenuItem.Text = dizionario.TrMsg("Salva computo in CSV");					
				selezionaTuttoToolStripMenuItem.Text = dizionario.TrMsg("Seleziona tutto");
				toolStrip1.Text = dizionario.TrMsg("toolStrip1");
				toolStripButton4.Text = dizionario.TrMsg("Evidenzia inizio sezioni");
				toolStripButton4.ToolTipText = dizionario.TrMsg("Evidenzia inizio sezioni");
				toolStripDropDownButtonOptions.Text = dizionario.TrMsg("Opzioni");
				this.Text = dizionario.TrMsg("Civil Design - report calcolo volumi");	
				
				
			} catch (Exception translateException) {		
				MessageBox.Show(translateException.Message);
			}
		}
		
		public void testFill() {			
			DataTable testTable = new DataTable();
			DataColumn testColumn1 = new DataColumn();
			DataColumn testColumn2 = new DataColumn();
			testTable.Columns.Add(testColumn1);
			testTable.Columns.Add(testColumn2);
			DataRow testRow1 = testTable.NewRow();
			DataRow testRow2 = testTable.NewRow();
			List<Object> testList = new List<Object>();
			testList.Add("test"); testList.Add(1.0);
			testRow1.ItemArray = testList.ToArray();
			testRow2.ItemArray = testList.ToArray();
			testTable.Rows.Add(testRow1);
			testTable.Rows.Add(testRow2);
			DataView testView = new DataView(testTable);
			testView.AllowDelete = true;
			testView.AllowEdit = true;
			testView.AllowNew = true;
			
			dataGridView1.AutoGenerateColumns = true;
			dataGridView1.DataSource = testView;			
		}
		
		public void fillFromFile() {
			OpenFileDialog openDialog = new OpenFileDialog();
			openDialog.RestoreDirectory = true;
			openDialog.ShowReadOnly = true;
			if(openDialog.ShowDialog() != DialogResult.OK)
				return;
			string fileName = openDialog.FileName;
			
			List<string> lines = new List<string>();
			StreamReader reader = new StreamReader(fileName);
			while(!reader.EndOfStream) {
				String line = reader.ReadLine();
				lines.Add(line);
			}
			reader.Close();
			
			// The table needs as many columns as the longest line: for "a;b" and "c;d;e" it gets
			// 3, and the shorter row leaves its third column empty.
			int columnCount = 1;
			string[] splitter = {";"};
			foreach(var l in lines) {
				string[] cells = l.Split(splitter, StringSplitOptions.None);
				if(cells.Length>columnCount)
					columnCount = cells.Length;
			}
			
			DataTable table = new DataTable();
			for(int i=0; i<columnCount; i++) {
				DataColumn col = new DataColumn();
				table.Columns.Add(col);
			}
			foreach(var l in lines) {
				string[] cells = l.Split(splitter, StringSplitOptions.None);
				DataRow newRow = table.NewRow();
				newRow.ItemArray = cells;
				table.Rows.Add(newRow);
			}
			
			DataView tableView = new DataView(table);
			tableView.AllowDelete = true;
			tableView.AllowEdit = true;
			tableView.AllowNew = true;
			
			dataGridView1.AutoGenerateColumns = true;
			// Mono's grid cannot size the columns while it binds them: they are sized once bound.
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			dataGridView1.DataSource = tableView;			
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
		}
		
		public void fillFromRows(ArrayList rows) {
			managerIntestazioni.load();
			sections.Clear();
			
			this.rows = rows;
			string[] splitter = {";"};
			int columnCount = 1;
			foreach(var a in rows) {
				string line = a as string;
				if (line!=null) {
					// One report item can expand into several grid lines, so columns are counted
					// on the expanded lines; empty pieces are dropped, so blank lines add no row.
					foreach(var x in expandIntestazioni(line).Split(new string[] {"\n"}, StringSplitOptions.RemoveEmptyEntries)) {
						string[] cells = x.Split(splitter, StringSplitOptions.None);
						if(cells.Length>columnCount)
							columnCount = cells.Length;
					}
				}
				
			}
			
			DataTable table = new DataTable();
			for(int i=0; i<columnCount; i++) {
				DataColumn col = new DataColumn();
				table.Columns.Add(col);
			}
			
			// Counts every grid row added, so the section indices match grid rows as long as the
			// view is unsorted.
			int o = 0;
			foreach(var a in rows) {
				string l = a as string;
				if (l!=null) {
					string lx = expandIntestazioni(l);
					
					string[] saux = {"\n"};
					var lines = lx.Split(saux, StringSplitOptions.RemoveEmptyEntries);
					foreach(var line in lines) {
						string[] cells = line.Split(splitter, StringSplitOptions.None);
						
						DataRow newRow = table.NewRow();
						for(int k=0; k<cells.Length; k++) {
							// Only whole cells equal to "mq" or "mc" are replaced; text that
							// merely contains them is left as is.
							if (cells[k]=="mq") 
								cells[k] = "m²";
							if (cells[k]=="mc")
								cells[k] = "m³";
						}
						newRow.ItemArray = cells;
						table.Rows.Add(newRow);
						
						// A row starts a section when its first cell contains "pagina" in any
						// letter case.
						if(cells.Length>0 && cells[0].ToLower().Contains("pagina")) {
							sections.Add(o);
						}
						o++;
					}
				}
			}
			if (CreateXLSX) {
				tableXLSX = table.Copy();
			}
			else {			
				DataView tableView = new DataView(table);
				tableView.AllowDelete = true;
				tableView.AllowEdit = true;
				tableView.AllowNew = true;
				
				dataGridView1.AutoGenerateColumns = true;
				// Mono's grid cannot size the columns while it binds them: they are sized once bound.
				dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
				dataGridView1.DataSource = tableView;
				dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
				
				dataGridView1.AllowUserToResizeColumns = true;
				dataGridView1.AllowUserToResizeRows = true;
				sectionsFlag = true;
				// The grid has just been bound, so the indices in sections can be painted straight
				// away.
				highlightSections();
			}
		}
		
		/// <summary>
		/// Replaces the first heading key found in the line with its text, then turns a literal \n,
		/// &lt;acapo&gt; or &lt;newline&gt; into a real line break. For example, if a key maps to
		/// "A&lt;acapo&gt;B", a line holding that key then ";x" becomes "A\nB;x", which
		/// fillFromRows shows as two rows. A line with no matching key, or whose key maps to null,
		/// comes back unchanged.
		/// </summary>
		private string expandIntestazioni(string line) {
			string retValue = null;
			if(line == null) return null;
			bool foundLookUp = false;
			
			foreach(var key in managerIntestazioni.Properties.Keys) {
				if(line.Contains(key) && managerIntestazioni.Properties[key]!=null) {
					retValue = line.Replace(key, managerIntestazioni.Properties[key]);
					if(retValue.Contains(@"\n")) {
						retValue = retValue.Replace(@"\n", "\n");
					}  if(retValue.Contains(@"<acapo>")) {
						retValue = retValue.Replace("<acapo>", "\n");
					}  if(retValue.Contains(@"<newline>")) {
						retValue = retValue.Replace("<newline>", "\n");
					}
					foundLookUp = true;
					// Only one key is applied per line; which key wins when several match depends
					// on the order in which Properties enumerates its keys.
					break;
				}
			}
			if(foundLookUp) {
				return retValue;
			}
			else {
				return line;
			}
		}
		
		public void fillFromString(string csvString) {
			List<string> lines = new List<string>();
			char[] splitter = {'\n'};
			// Empty entries are kept, so a trailing newline gives an empty last row, and a \r
			// before each \n stays at the end of that line's last cell.
			string[] split = csvString.Split(splitter, StringSplitOptions.None);
			lines.AddRange(split);
			
			int columnCount = 1;
			string[] splitter2 = {";"};
			foreach(var l in lines) {
				string[] cells = l.Split(splitter2, StringSplitOptions.None);
				if(cells.Length>columnCount)
					columnCount = cells.Length;
			}
			
			DataTable table = new DataTable();
			for(int i=0; i<columnCount; i++) {
				DataColumn col = new DataColumn();
				table.Columns.Add(col);
			}
			foreach(var l in lines) {
				string[] cells = l.Split(splitter2, StringSplitOptions.None);
				DataRow newRow = table.NewRow();
				newRow.ItemArray = cells;
				table.Rows.Add(newRow);
			}
			
			DataView tableView = new DataView(table);
			tableView.AllowDelete = true;
			tableView.AllowEdit = true;
			tableView.AllowNew = true;
			
			dataGridView1.AutoGenerateColumns = true;
			// Mono's grid cannot size the columns while it binds them: they are sized once bound.
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
			dataGridView1.DataSource = tableView;		
			dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCellsExceptHeader;
		}
		
		/// <summary>
		/// Copies the whole grid to the clipboard, the same as the "Copia tutto" menu item.
		/// </summary>
		public void test0() {
			this.dataGridView1.SelectAll();
			DataObject retrievedData = this.dataGridView1.GetClipboardContent();
        	System.Windows.Forms.Clipboard.SetDataObject(retrievedData);
		}
		
		void ToolStripMenuItem1Click(object sender, EventArgs e)
		{
			fillFromFile();
		}
		
		void ToolStripButton4Click(object sender, EventArgs e)
		{
			// Unlike fillFromRows, this checks every cell of a row for "pagina", not only the
			// first.
			for(int i=0; i<dataGridView1.RowCount; i++) {
				bool isSectionRow = false;
				foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
					if(cell!= null && cell.Value!=null && cell.Value.ToString().ToLower().Contains("pagina")) {
						isSectionRow = true;
					}
				if (isSectionRow) {
					foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
					{
						cell.Style.BackColor = Color.Gainsboro;
					}
				}
			}
		}
		
		void SelezionaTuttoToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.dataGridView1.SelectAll();
		}
		
		void CopiaTuttoToolStripMenuItemClick(object sender, EventArgs e)
		{
			this.dataGridView1.SelectAll();
			DataObject retrievedData = this.dataGridView1.GetClipboardContent();
        	System.Windows.Forms.Clipboard.SetDataObject(retrievedData);
		}
		
		void CopiaSelezioneToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Copies only the cells currently selected; GetClipboardContent gives text and HTML
			// forms of them.
			DataObject retrievedData = this.dataGridView1.GetClipboardContent();
        	System.Windows.Forms.Clipboard.SetDataObject(retrievedData);
		}
		
		void SalvaComputoInCSVToolStripMenuItemClick(object sender, EventArgs e)
		{
			// Nothing is saved until fillFromRows has supplied rows; grids filled from a file or a
			// string cannot be saved here.
			if(rows == null) return;
			
			SaveFileDialog saveDialog = new SaveFileDialog();
			saveDialog.Filter = "File CSV  (*.csv)|*.csv|Tutti i file (*.*)|*.*";
			saveDialog.AddExtension = true;
			saveDialog.RestoreDirectory = true;
			if(saveDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return;
			
			try {
				StreamWriter writer = new StreamWriter(saveDialog.FileName);
				if(saveDialog == null) return;
				// Each item goes on its own line; a non-null item that is not a string is written
				// as an empty line.
				foreach(var a in rows) {
					string line = a as string;
					if(a!= null)
						writer.WriteLine(line);
				}
				writer.Close();
			} catch(Exception e1) {
				Console.WriteLine(e1.Message);
				MessageBox.Show(e1.Message,@"Errore durante il salvataggio del report",MessageBoxButtons.OK,MessageBoxIcon.Error);
			}
		}
		
		void ReportWindow_Load(object sender, EventArgs e)
		{
		}
		
		void FlowLayoutPanel1Paint(object sender, PaintEventArgs e)
		{
		}
		
		void NextSectionToolStripButtonClick(object sender, EventArgs e)
		{
			// Grids filled without fillFromRows have no section list yet, so it is built from the
			// cells on the first click.
			if(!sectionsFlag) 
				figureOutSections();
			if(sections.Count<1) return;
			
			int position = dataGridView1.CurrentRow.Index;
			
			// The negative start value is rejected by the check below when no section lies after
			// the current row.
			int newPosition = -27;
			
			// Takes the first section after the current row: with sections 0, 40 and 80 and the
			// cursor on row 50, it moves to 80.
			foreach(var i in sections)
				if(i>position) {
					newPosition = i;
					break;
				}
			
			// The target must also be below RowCount-1 before the view scrolls to it and the
			// cursor moves to its first cell.
			if( newPosition>=0 && newPosition<(dataGridView1.RowCount-1) ) {
				dataGridView1.FirstDisplayedScrollingRowIndex = newPosition;
				dataGridView1.CurrentCell = dataGridView1[0, newPosition];
			}
		}
		
		/// <summary>
		/// Scans every cell of every grid row, records each row holding "pagina", and marks the
		/// list as valid.
		/// </summary>
		private void figureOutSections() {
			this.sections.Clear();
			
			for(int i=0; i<dataGridView1.RowCount; i++) {
				bool isSectionRow = false;
				foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
					if(cell!= null && cell.Value!=null && cell.Value.ToString().ToLower().Contains("pagina")) {
						isSectionRow = true;
					}
				if (isSectionRow) 
					this.sections.Add(i);
			}
			
			sectionsFlag = true;
		}
		
		/// <summary>
		/// Paints the recorded section rows grey; it does nothing until a section list exists.
		/// </summary>
		protected void highlightSections() {
			if(!sectionsFlag) return;

			foreach(var i in sections) {
				foreach (DataGridViewCell cell in dataGridView1.Rows[i].Cells)
				{
					cell.Style.BackColor = Color.Gainsboro;
				}
			}
		}
		
		protected void undo_under_dev() {
		}
			
		void PreviousSectionToolStripButtonClick(object sender, EventArgs e)
		{
			if(!sectionsFlag) 
				figureOutSections();
			if(sections.Count<1) return;
			
			int position = dataGridView1.CurrentRow.Index;
			
			int newPosition = -27;
			
			// Keeps the last section strictly before the current row: with sections 0, 40 and 80,
			// row 50 moves to 40 and row 40 moves to 0. Setting CurrentCell scrolls the row into
			// view.
			foreach(var i in sections)
				if(i>=position) {
					break;
				}
				else newPosition = i;
			
			if( newPosition>=0 ) {
				dataGridView1.CurrentCell = dataGridView1.Rows[newPosition].Cells[0];
			}
		}
		
		void IntestazioniToolStripMenuItemClick(object sender, EventArgs e)
		{
			if(managerIntestazioni!=null)
				managerIntestazioni.bringUpUI();
		}
		
		/// <summary>
		/// Esegue il Report calcolo volumi con SpreadsheetLight.
		/// Apre i file creati in Excel in automatico con ProcessStartInfo.
		/// </summary>
		/// <param name="report">Righe del report volumi, un elenco per ogni foglio</param>
		public void ReportExcel(List<ArrayList> report)
		{
			//Crea il percorso per il Report Excel.
			string filepath = System.IO.Path.GetTempPath()+ @"\calcvol.xlsx";
			SLDocument doc = new SLDocument();
			doc.RenameWorksheet(SLDocument.DefaultFirstSheetName, "Calcolo Volumi " + 1.ToString());
						
			SLStyle st = new SLStyle();
			st.Border.BottomBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			st.Border.LeftBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			st.Border.TopBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			st.Border.RightBorder.BorderStyle = DocumentFormat.OpenXml.Spreadsheet.BorderStyleValues.Thin;
			st.Fill.SetPatternType(DocumentFormat.OpenXml.Spreadsheet.PatternValues.Solid);
			st.Fill.SetPatternForegroundColor(System.Drawing.Color.White);
						
			
			// The first sheet was renamed above, so this adds sheets 2 to N. An empty list still
			// saves one blank sheet.
			for (int i = 1; i < report.Count; i++) {
				doc.AddWorksheet("Calcolo Volumi " + (i + 1).ToString());
			}
			
			for (int i = 0; i < report.Count; i++) {
				// Selects sheets by position, which relies on GetWorksheetNames listing them in
				// the order they were created.
				doc.SelectWorksheet(doc.GetWorksheetNames()[i]);
				// This only fills tableXLSX when CreateXLSX is true; otherwise the rows go into
				// the grid instead.
				fillFromRows(report[i]);
				
				int m = tableXLSX.Columns.Count;
				int n = tableXLSX.Rows.Count;
				string lvls = "";
				double lvlValue;
				for (int j = 0; j < n; j++) {
					for (int k = 0; k < m; k++) {
						lvls = tableXLSX.Rows[j][k].ToString();
						lvlValue = 0;
						// Text that parses as a number in the current culture is stored as a
						// numeric cell written in invariant form: under Italian settings "1,5"
						// becomes 1.5. SpreadsheetLight rows and columns start at 1, hence the +1.
						if (double.TryParse(lvls, out lvlValue)) {
							doc.SetCellValueNumeric(j+1, k+1, lvlValue.ToString(System.Globalization.CultureInfo.InvariantCulture));
						} else {
							doc.SetCellValue(j + 1, k + 1, lvls);
						}
						// Only non-empty cells get the bordered white style, so blank cells keep
						// no borders.
						if (lvls != "") {
							doc.SetCellStyle(j + 1, k + 1, st);
						}
					}
				}
				doc.AutoFitColumn(0, m);
			}
			// Makes the first sheet active, so the workbook opens on it.
			doc.SelectWorksheet(doc.GetWorksheetNames()[0]);
			
			try {
				doc.SaveAs(filepath);
			}
			catch (Exception xlseex) {
				MessageBox.Show(null, xlseex.Message, "CIVIL Design");
				// If the save fails, it stops here without trying to open the file.
				return;
			}

			try {
				// UseShellExecute opens the workbook with the program that the system associates
				// with .xlsx files.
				System.Diagnostics.ProcessStartInfo psi = new System.Diagnostics.ProcessStartInfo(filepath);
				psi.UseShellExecute = true;
				System.Diagnostics.Process.Start(psi);
			}
			catch {
				MessageBox.Show(null, dizionario.TrMsg("Nessun programma trovato per aprire il file.\nFile salvato in " + filepath), "CIVIL Design");
			}
		}
	}
}
