/*
 * Shows a modal dialog that moves a four-by-four matrix of doubles between a drawn point-cloud
 * model, an on-screen grid and a text file, and also defines GeoParam, a holder for three 3D
 * points. The main constructor reads the model's matrix through CSetter and, in export mode, shows
 * it in the grid. The file button either reads a file into the grid or only records an export
 * path. OK parses the grid and, in export mode, writes the file, while the apply button sends the
 * grid to the model. The grid is the only hand-off between these steps, and the last folder used
 * is kept in the application settings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using System.IO;
using Quatania.CDTranslatorMgd;
using PointCloudSetter;

namespace PointCloudForm
{
    /// <summary>
    /// Holds three independent points, target, laser1 and laser2, each as three doubles that start
    /// at zero and are set and read one coordinate at a time.
    /// </summary>
    public class GeoParam
    {
        /// <summary>
        /// Index 0, 1 and 2 hold X, Y and Z, as the setters and getters below use them.
        /// </summary>
        double[] target = new double[3];
        double[] laser1 = new double[3];
        double[] laser2 = new double[3];

        public GeoParam(){}

        public void setTargetX(double p)
        {
            target[0] = p;
        }
        public void setTargetY(double p)
        {
            target[1] = p;
        }
        public void setTargetZ(double p)
        {
            target[2] = p;
        }
        public double getTargetX()
        {
            return target[0];
        }
        public double getTargetY()
        {
            return target[1];
        }
        public double getTargetZ()
        {
            return target[2];
        }
        /// <summary>
        /// Returns the stored array itself, so a caller that writes into it changes this GeoParam
        /// too; getLaser1 and getLaser2 behave the same.
        /// </summary>
        public double[] getTarget()
        {
            return target;
        }

        public void setLaser1X(double p)
        {
            laser1[0] = p;
        }
        public void setLaser1Y(double p)
        {
            laser1[1] = p;
        }
        public void setLaser1Z(double p)
        {
            laser1[2] = p;
        }
        public double getLaser1X()
        {
            return laser1[0];
        }
        public double getLaser1Y()
        {
            return laser1[1];
        }
        public double getLaser1Z()
        {
            return laser1[2];
        }
        public double[] getLaser1()
        {
            return laser1;
        }

        public void setLaser2X(double p)
        {
            laser2[0] = p;
        }
        public void setLaser2Y(double p)
        {
            laser2[1] = p;
        }
        public void setLaser2Z(double p)
        {
            laser2[2] = p;
        }
        public double getLaser2X()
        {
            return laser2[0];
        }
        public double getLaser2Y()
        {
            return laser2[1];
        }
        public double getLaser2Z()
        {
            return laser2[2];
        }
        public double[] getLaser2()
        {
            return laser2;
        }
    }

    #region Form import/export matrice rototraslazione
    /// <summary>
    /// Import or export dialog for one model's matrix; _isImport, set once in the constructor,
    /// decides what the file button and OK do.
    /// </summary>
    public class PointCloud_IOmat : Form
    {
        /// <summary>
        /// Translator for every caption, tooltip and message; both constructors load it before any
        /// text is shown.
        /// </summary>
        IDizionarioMgd diz;

        #region defined variables

        /// <summary>
        /// Reads and writes the matrix of the model named by _modelName; a return of 0 from its
        /// calls is treated as failure.
        /// </summary>
        PointCloudSetter.CSetter _entitySetter = new PointCloudSetter.CSetter();

        /// <summary>
        /// Holds the full chosen path for a moment, then is cut down to its folder before being
        /// saved to the settings.
        /// </summary>
        private string _lastOpenFilePath = "";
        public string _modelName = "";
        /// <summary>
        /// Defaults to true, so a form built with the parameterless constructor works in import
        /// mode.
        /// </summary>
        bool _isImport = true;
        /// <summary>
        /// Empty until the save dialog sets it or a caller sets Export_filename; WriteMatrix2File
        /// refuses to write while it is empty.
        /// </summary>
        string _export_filename = "";
        public string Export_filename { get { return _export_filename; } set { _export_filename = value; } }
        #endregion

        #region windows_components
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripOk;
        private System.Windows.Forms.ToolStripButton toolStripCancel;
        private System.Windows.Forms.ToolStripButton toolStriphelp;
        private System.Windows.Forms.TextBox textBoxptfile;
        private System.Windows.Forms.Button buttonselfile;
        private System.Windows.Forms.DataGridView dataGridViewmat;
        private System.Windows.Forms.Label label_selfile;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;

        private System.Windows.Forms.DataGridViewTextBoxColumn point;
        private System.Windows.Forms.DataGridViewTextBoxColumn col1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Col4;
        private System.Windows.Forms.Button button_apply_mat;
        #endregion

        #region constructors

        /// <summary>
        /// Builds the bare form only: it reads no matrix, sets no tooltips and does not translate
        /// the designer captions.
        /// </summary>
        public PointCloud_IOmat()
        {
            InitializeComponent();

            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        }
        /// <summary>
        /// pcfound tells the caller whether the model's matrix could be read; the form is fully
        /// built either way, so the caller decides whether to show it.
        /// </summary>
        public PointCloud_IOmat(string caption, string modelName, bool isImport, ref bool pcfound)
        {
            InitializeComponent();

            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            this.Text = caption;
            // Designer texts are passed through the translator as keys, so they must match the
            // translator's entries.
            button_apply_mat.Text = diz.TrMsg(button_apply_mat.Text);
            label_selfile.Text = (diz.TrMsg(label_selfile.Text));

            _modelName = modelName;
            _isImport = isImport;

            // Fresh arrays that GetRotTransMatrix fills; they are only shown when the call returns
            // nonzero.
            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            //se il nome del modello in edit non è un nuvola xxx_PC non posso gestire la matrice sul dwg corrente
            if (_entitySetter.GetRotTransMatrix(_modelName, row1, row2, row3, row4) == 0)
            {
                pcfound = false;
                MessageBox.Show(diz.TrMsg("Nuvola punti non trovata: seleziona un modello di nuvola punti disegnato"), diz.TrMsg("Attenzione"));
            }
            else
            {
                pcfound = true;

                // Only export mode prefills the grid; in import mode the grid stays empty until a
                // file is read, so OK or apply on an empty grid shows a warning.
                if (!_isImport)
                {
                    //stampo sulla dataGridView la matrice letta
                    SetDataGridView(row1, row2, row3, row4);
                }
            }

            // Delays are in milliseconds: the tooltip appears after 1 s and hides after 5 s.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(this.dataGridViewmat, diz.TrMsg("Matrice di rototraslazione"));
            // Items[0] is the OK button and Items[1] the cancel button, in the order
            // InitializeComponent adds them to the tool strip.
            toolStrip1.Items[1].ToolTipText = (diz.TrMsg("Annulla l'operazione"));
            if (_isImport)
            {
                toolStrip1.Items[0].ToolTipText = (diz.TrMsg("Importa matrice di rototraslazione"));
                toolTip1.SetToolTip(this.buttonselfile, diz.TrMsg("File da cui importare la matrice di rototraslazione"));
                toolTip1.SetToolTip(this.textBoxptfile, diz.TrMsg("File da cui importare la matrice di rototraslazione"));
            }
            else
            {
                toolStrip1.Items[0].ToolTipText = (diz.TrMsg("Esporta matrice di rototraslazione"));
                toolTip1.SetToolTip(this.buttonselfile, diz.TrMsg("File in cui esportare la matrice di rototraslazione"));
                toolTip1.SetToolTip(this.textBoxptfile, diz.TrMsg("File in cui esportare la matrice di rototraslazione"));
            }
        }

        /// <summary>
        /// The first cell holds the read-only label r1 to r4, and cells 1 to 4 hold the values that
        /// GetDataGridView reads back by position.
        /// </summary>
        private void SetDataGridView(double[] row1, double[] row2, double[] row3, double[] row4)
        {
            this.dataGridViewmat.Rows.Add(new Object[] { "r1", row1[0], row1[1], row1[2], row1[3] });
            this.dataGridViewmat.Rows.Add(new Object[] { "r2", row2[0], row2[1], row2[2], row2[3] });
            this.dataGridViewmat.Rows.Add(new Object[] { "r3", row3[0], row3[1], row3[2], row3[3] });
            this.dataGridViewmat.Rows.Add(new Object[] { "r4", row4[0], row4[1], row4[2], row4[3] });
        }

        #endregion

        #region events
        /// <summary>
        /// In import mode the chosen file is read into the grid at once; in export mode only the
        /// path is stored, and writing waits for OK.
        /// </summary>
        private void buttonselfile_Click(object sender, EventArgs e)
        {
            if (this._isImport)
            {
                openFileDialog1.Filter = "Txt Files (*.txt)|*.TXT|All files (*.*)|*.*";
                openFileDialog1.CheckFileExists = true;
                openFileDialog1.InitialDirectory = Properties.Settings.Default.last_folder;
                // Proposes the model name as the file name, in the last folder used.
                openFileDialog1.FileName = _modelName;
                if (openFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _lastOpenFilePath = openFileDialog1.FileName;
                    //Salvataggio in settings dell'ultimo file letto
                    string fileNameAndExtension = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                    fileNameAndExtension = fileNameAndExtension.Remove(0, 1);
                    _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), fileNameAndExtension.Length + 1);
                    //
                    Properties.Settings.Default.last_folder = _lastOpenFilePath;
                    Properties.Settings.Default.Save();
                    textBoxptfile.Text = openFileDialog1.FileName;

                    // Kept as text, because ReadMatrixFile returns the values as strings and the
                    // grid shows them as they are.
                    string[] row1 = new string[4];
                    string[] row2 = new string[4];
                    string[] row3 = new string[4];
                    string[] row4 = new string[4];

                    // On false the grid keeps whatever it showed before.
                    if (this.ReadMatrixFile(openFileDialog1.FileName, ref row1, ref row2, ref row3, ref row4))
                    {
                        // The rows replace any matrix read before, since GetDataGridView reads
                        // only rows 0 to 3.
                        dataGridViewmat.Rows.Clear();
                        dataGridViewmat.Rows.Add(new Object[] { "r1", row1[0], row1[1], row1[2], row1[3] });
                        dataGridViewmat.Rows.Add(new Object[] { "r2", row2[0], row2[1], row2[2], row2[3] });
                        dataGridViewmat.Rows.Add(new Object[] { "r3", row3[0], row3[1], row3[2], row3[3] });
                        dataGridViewmat.Rows.Add(new Object[] { "r4", row4[0], row4[1], row4[2], row4[3] });
                    }
                }
            }/*if isImport*/
            else
            {
                saveFileDialog1.Filter = "Txt Files (*.txt)|*.TXT|All files (*.*)|*.*";
                // Lets the user type a new file name; an existing file is overwritten when OK
                // writes it.
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.InitialDirectory = Properties.Settings.Default.last_folder;
                saveFileDialog1.FileName = _modelName;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    _lastOpenFilePath = saveFileDialog1.FileName;
                    //Salvataggio in settings dell'ultimo file letto
                    string fileNameAndExtension = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                    fileNameAndExtension = fileNameAndExtension.Remove(0, 1);
                    _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), fileNameAndExtension.Length + 1);
                    //
                    Properties.Settings.Default.last_folder = _lastOpenFilePath;
                    Properties.Settings.Default.Save();
                    textBoxptfile.Text = saveFileDialog1.FileName;
                    // Only the path is recorded here; toolStripOk_Click later writes the file
                    // through WriteMatrix2File.
                    _export_filename = saveFileDialog1.FileName;
                }
            }/*if isExport*/
        }

        /// <summary>
        /// Reads up to four matrix rows from a text file, one row per non-empty line with four
        /// fields. Any one of tab, semicolon, comma, asterisk, pipe or space ends a field, so two
        /// separators in a row give an empty field, and the numbers have a decimal point whatever the
        /// culture. Values stay as strings, in the current culture, and are parsed only in
        /// GetDataGridView. Returns false only when the file does not exist, and then only writes a
        /// console message.
        /// </summary>
        private bool ReadMatrixFile(string fullPath, ref string[] row1, ref string[] row2, ref string[] row3, ref string[] row4)
        {
            // The dialog already checks that the file exists, so this guards against it vanishing
            // in between; the message goes to the console, not to the user.
            if (!File.Exists(fullPath))
            {
                Console.WriteLine("{0} does not exist.", fullPath);
                return false;
            }
            else
            {
                // Open the file to read from.
                using (StreamReader sr = File.OpenText(fullPath))
                {
                    // Counts non-empty lines from 1, choosing the row each line fills; lines after
                    // the fourth are still split, but no switch case matches them, so they are
                    // ignored.
                    int i = 1;
                    string line;
                    // Each character is a separator on its own, so ", " between two values yields
                    // an extra empty field.
                    char[] separator = new char[6] { '\t', ';', ',', '*', '|', ' ' };
                    while ((line = sr.ReadLine()) != null)
                    {
                        //read line
                        if (line.Length != 0)
                        {
                            // a row with fewer than four fields gets empty ones (read as 0)
                            while (line.Split(separator).Length < 4)
                                line += " ";
                            // After padding, the line has at least three separators, so the first
                            // three searches below always find one.
                            int index = 0;
                            index = line.IndexOfAny(separator, index);
                            int old_index = index;
                            // Example "1.5;0;0;10": the first separator is at 3, so column 0 is
                            // "1.5".
                            string str_col0 = line.Substring(0, old_index);
                            switch (i)
                            {
                                case 1:
                                    row1[0] = str_col0;
                                    break;
                                case 2:
                                    row2[0] = str_col0;
                                    break;
                                case 3:
                                    row3[0] = str_col0;
                                    break;
                                case 4:
                                    row4[0] = str_col0;
                                    break;
                            }

                            // In the example the next separator is at 5, so column 1 is
                            // Substring(4, 1), "0".
                            index = line.IndexOfAny(separator, index + 1);
                            string str_col1 = line.Substring(old_index + 1, index - (old_index + 1));
                            switch (i)
                            {
                                case 1:
                                    row1[1] = str_col1;
                                    break;
                                case 2:
                                    row2[1] = str_col1;
                                    break;
                                case 3:
                                    row3[1] = str_col1;
                                    break;
                                case 4:
                                    row4[1] = str_col1;
                                    break;
                            }

                            old_index = index;
                            index = line.IndexOfAny(separator, index + 1);
                            string str_col2 = "";
                            // With three separators guaranteed, this search finds one, so the
                            // first branch is not reached for padded lines.
                            if (index == -1)
                            {
                                str_col2 = line.Substring(old_index + 1, line.Length - (old_index + 1));
                            }
                            else
                            {
                                str_col2 = line.Substring(old_index + 1, index - (old_index + 1));
                            }
                            switch (i)
                            {
                                case 1:
                                    row1[2] = str_col2;
                                    break;
                                case 2:
                                    row2[2] = str_col2;
                                    break;
                                case 3:
                                    row3[2] = str_col2;
                                    break;
                                case 4:
                                    row4[2] = str_col2;
                                    break;
                            }

                            old_index = index;
                            // The fourth separator may be missing: in the example the search
                            // returns -1 and column 3 takes the rest of the line, "10". If there
                            // are more than four fields, column 3 stops at the fourth separator
                            // and the extra fields are dropped.
                            index = line.IndexOfAny(separator, index + 1);
                            string str_col3 = "";
                            if (index == -1)
                            {
                                str_col3 = line.Substring(old_index + 1, line.Length - (old_index + 1));
                            }
                            else
                            {
                                str_col3 = line.Substring(old_index + 1, index - (old_index + 1));
                            }
                            switch (i)
                            {
                                case 1:
                                    row1[3] = str_col3;
                                    break;
                                case 2:
                                    row2[3] = str_col3;
                                    break;
                                case 3:
                                    row3[3] = str_col3;
                                    break;
                                case 4:
                                    row4[3] = str_col3;
                                    break;
                            }
                            // Only non-empty lines advance the row, so blank lines between rows
                            // are skipped.
                            i++;
                        }/*if (line.Length != 0)*/
                    }/*while ((line = sr.ReadLine()) != null)*/
                }/*using (StreamReader sr = File.OpenText(fullPath))*/
                // Rewrites each value that parses with a decimal point in the current culture, so
                // "1.5" becomes "1,5" where the comma is the decimal mark. Values that do not
                // parse, such as empty fields or the nulls of rows the file never reached, are
                // left unchanged.
                foreach (string[] row in new[] { row1, row2, row3, row4 })
                    for (int k = 0; k < 4; k++)
                        if (double.TryParse(row[k], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double v))
                            row[k] = v.ToString();
            }
            // Also returns true when the file had fewer than four non-empty lines; the missing
            // rows keep null entries.
            return true;
        }  //end

        /// <summary>
        /// Parses grid cells 1 to 4 of rows 0 to 3 into the caller's arrays, using the current
        /// culture. A cell that fails to parse writes 0, because TryParse sets its out value to 0.
        /// A null cell leaves that entry untouched, which is 0 in the fresh arrays both callers
        /// pass.
        /// </summary>
        private bool GetDataGridView(ref double[] row1, ref double[] row2, ref double[] row3, ref double[] row4)
        {
            // An empty grid is the only case reported as invalid. Once any row exists, all four
            // must exist, as SetDataGridView and the import path always add the four rows
            // together.
            if (dataGridViewmat.RowCount == 0)
                return false;

            double col;

            if (dataGridViewmat.Rows[0].Cells[1].Value != null)
            {
                // The cell value is read through ToString, so strings from the import and doubles
                // from SetDataGridView are both parsed from text.
                double.TryParse(dataGridViewmat.Rows[0].Cells[1].Value.ToString(), out col);
                row1[0] = col;
            }
            if (dataGridViewmat.Rows[0].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[2].Value.ToString(), out col);
                row1[1] = col;
            }
            if (dataGridViewmat.Rows[0].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[3].Value.ToString(), out col);
                row1[2] = col;
            }
            if (dataGridViewmat.Rows[0].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[0].Cells[4].Value.ToString(), out col);
                row1[3] = col;
            }

            if (dataGridViewmat.Rows[1].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[1].Value.ToString(), out col);
                row2[0] = col;
            }
            if (dataGridViewmat.Rows[1].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[2].Value.ToString(), out col);
                row2[1] = col;
            }
            if (dataGridViewmat.Rows[1].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[3].Value.ToString(), out col);
                row2[2] = col;
            }
            if (dataGridViewmat.Rows[1].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[1].Cells[4].Value.ToString(), out col);
                row2[3] = col;
            }

            if (dataGridViewmat.Rows[2].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[1].Value.ToString(), out col);
                row3[0] = col;
            }
            if (dataGridViewmat.Rows[2].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[2].Value.ToString(), out col);
                row3[1] = col;
            }
            if (dataGridViewmat.Rows[2].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[3].Value.ToString(), out col);
                row3[2] = col;
            }
            if (dataGridViewmat.Rows[2].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[2].Cells[4].Value.ToString(), out col);
                row3[3] = col;
            }

            if (dataGridViewmat.Rows[3].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[1].Value.ToString(), out col);
                row4[0] = col;
            }
            if (dataGridViewmat.Rows[3].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[2].Value.ToString(), out col);
                row4[1] = col;
            }
            if (dataGridViewmat.Rows[3].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[3].Value.ToString(), out col);
                row4[2] = col;
            }
            if (dataGridViewmat.Rows[3].Cells[4].Value != null)
            {
                double.TryParse(dataGridViewmat.Rows[3].Cells[4].Value.ToString(), out col);
                row4[3] = col;
            }

            return true;
        }/*end GetDataGridView*/

        /// <summary>
        /// The result is set before the matrix is checked, so a modal form closes with OK even
        /// after the empty-grid warning. In import mode this handler does nothing more.
        /// </summary>
        private void toolStripOk_Click(object sender, EventArgs e)
        {
            // A form opened without a model name cannot be confirmed and closes as cancelled.
            if (_modelName == null || _modelName == "")
            {
                MessageBox.Show(diz.TrMsg("Nessuna nuvola punti selezionata!"), diz.TrMsg("Attenzione"));
                this.DialogResult = DialogResult.Cancel; return;
            }
            this.DialogResult = DialogResult.OK;

            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            // Fresh zero arrays are passed, so any null cell exports as 0.
            if (this.GetDataGridView(ref row1, ref row2, ref row3, ref row4)) //mat. valida
            {
                if (!this._isImport)
                {
                    // The write result is not checked; WriteMatrix2File reports its own failures
                    // in a message box.
                    this.WriteMatrix2File(row1, row2, row3, row4);
                    return;
                }
            }
            else
            {
                MessageBox.Show(diz.TrMsg("Selezionare un file con la matrice da importare"), diz.TrMsg("Attenzione"));
                return;
            }
        }/*end toolStripOk_Click*/

        /// <summary>
        /// Writes four lines of four values each, with a decimal point whatever the culture, so
        /// ReadMatrixFile can read the file back. An existing file is replaced. Returns false,
        /// after showing a message, on a missing path or any exception.
        /// </summary>
        private bool WriteMatrix2File(double[] row1, double[] row2, double[] row3, double[] row4)
        {
            try
            {
                // The path comes only from the save dialog or the Export_filename property, so OK
                // without choosing a file stops here.
                if (_export_filename.Length == 0)
                {
                    MessageBox.Show(diz.TrMsg("Inserire il nome del file destinazione."), diz.TrMsg("Attenzione"));
                    return false;
                }
                //write the values to a text file.
                using (StreamWriter writer = new StreamWriter(_export_filename))
                {
                    // Each row is written as four space-separated values with a decimal point, as
                    // ReadMatrixFile reads them. Space is one of its separators.
                    foreach (double[] row in new[] { row1, row2, row3, row4 })
                        writer.WriteLine(string.Join(" ", row.Select(v => v.ToString(System.Globalization.CultureInfo.InvariantCulture))));
                }
            }
            catch (Exception ex)
            {
                // Any I/O error, such as a denied path, is shown by its own message, and the
                // method returns false.
                MessageBox.Show(ex.Message, diz.TrMsg("Attenzione"));
                return false;
            }
            return true;   //success
        }

        /// <summary>
        /// Only the result is set, which closes a modal form without touching the model or any
        /// file.
        /// </summary>
        private void toolStripCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }/*end toolStripCancel_Click*/

        /// <summary>
        /// Sends the grid matrix to the model in either mode, then leaves the form's result as OK
        /// even when the setter reports failure.
        /// </summary>
        private void button_apply_mat_Click(object sender, EventArgs e)
        {
            if (_modelName == null || _modelName == "")
            {
                MessageBox.Show(diz.TrMsg("Nessuna nuvola punti selezionata!"), diz.TrMsg("Attenzione"));
                this.DialogResult = DialogResult.Cancel; return;
            }
            this.DialogResult = DialogResult.OK;

            double[] row1 = new double[4];
            double[] row2 = new double[4];
            double[] row3 = new double[4];
            double[] row4 = new double[4];

            if (this.GetDataGridView(ref row1, ref row2, ref row3, ref row4)) //mat. valida
            {
                // A return of 0 from SetRotTransMatrix means the model was not found as a drawn
                // point cloud.
                if (_entitySetter.SetRotTransMatrix(_modelName, row1, row2, row3, row4) == 0)
                {
                    MessageBox.Show(diz.TrMsg("Applicazione della matrice non riuscito: selezionare un modello di nuvola punti disegnato"), diz.TrMsg("Attenzione"));
                    return;
                }
            }
            else //mat. non valida
            {
                MessageBox.Show(diz.TrMsg("Inserire la matrice da applicare"), diz.TrMsg("Attenzione"));
                return;
            }
        }/*end button_apply_mat_Click*/
        #endregion

        #region windows_forms_code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the tooltip, so disposing it also releases the tooltip.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_IOmat));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripOk = new System.Windows.Forms.ToolStripButton();
            this.toolStripCancel = new System.Windows.Forms.ToolStripButton();
            this.toolStriphelp = new System.Windows.Forms.ToolStripButton();
            this.textBoxptfile = new System.Windows.Forms.TextBox();
            this.buttonselfile = new System.Windows.Forms.Button();
            this.dataGridViewmat = new System.Windows.Forms.DataGridView();
            this.point = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Col4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_selfile = new System.Windows.Forms.Label();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.button_apply_mat = new System.Windows.Forms.Button();
            this.toolStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmat)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripOk,
            this.toolStripCancel,
            this.toolStriphelp});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(500, 25);
            this.toolStrip1.TabIndex = 4;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripOk
            // 
            this.toolStripOk.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripOk.Image = ((System.Drawing.Image)(resources.GetObject("toolStripOk.Image")));
            this.toolStripOk.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripOk.Name = "toolStripOk";
            this.toolStripOk.Size = new System.Drawing.Size(23, 22);
            this.toolStripOk.Text = "ok";
            this.toolStripOk.ToolTipText = "ok";
            this.toolStripOk.Click += new System.EventHandler(this.toolStripOk_Click);
            // 
            // toolStripCancel
            // 
            this.toolStripCancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripCancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripCancel.Image")));
            this.toolStripCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripCancel.Name = "toolStripCancel";
            this.toolStripCancel.Size = new System.Drawing.Size(23, 22);
            this.toolStripCancel.Text = "Cancel";
            this.toolStripCancel.Click += new System.EventHandler(this.toolStripCancel_Click);
            // 
            // toolStriphelp
            // 
            this.toolStriphelp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStriphelp.Image = ((System.Drawing.Image)(resources.GetObject("toolStriphelp.Image")));
            this.toolStriphelp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStriphelp.Name = "toolStriphelp";
            this.toolStriphelp.Size = new System.Drawing.Size(23, 22);
            this.toolStriphelp.Text = "?";
            // 
            // textBoxptfile
            // 
            this.textBoxptfile.Location = new System.Drawing.Point(136, 42);
            this.textBoxptfile.Name = "textBoxptfile";
            this.textBoxptfile.Size = new System.Drawing.Size(341, 20);
            this.textBoxptfile.TabIndex = 8;
            // 
            // buttonselfile
            // 
            this.buttonselfile.Location = new System.Drawing.Point(95, 42);
            this.buttonselfile.Name = "buttonselfile";
            this.buttonselfile.Size = new System.Drawing.Size(38, 21);
            this.buttonselfile.TabIndex = 9;
            this.buttonselfile.Text = "...";
            this.buttonselfile.UseVisualStyleBackColor = true;
            this.buttonselfile.Click += new System.EventHandler(this.buttonselfile_Click);
            // 
            // dataGridViewmat
            // 
            this.dataGridViewmat.AllowUserToAddRows = false;
            this.dataGridViewmat.AllowUserToDeleteRows = false;
            this.dataGridViewmat.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridViewmat.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewmat.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.point,
            this.col1,
            this.col2,
            this.col3,
            this.Col4});
            this.dataGridViewmat.Location = new System.Drawing.Point(20, 78);
            this.dataGridViewmat.MinimumSize = new System.Drawing.Size(460, 112);
            this.dataGridViewmat.Name = "dataGridViewmat";
            this.dataGridViewmat.Size = new System.Drawing.Size(460, 112);
            this.dataGridViewmat.TabIndex = 10;
            // 
            // point
            // 
            this.point.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.point.Frozen = true;
            this.point.HeaderText = "Mat. ro. tra.";
            this.point.Name = "point";
            this.point.ReadOnly = true;
            this.point.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.point.Width = 70;
            // 
            // col1
            // 
            this.col1.FillWeight = 150.7174F;
            this.col1.HeaderText = "Col1";
            this.col1.Name = "col1";
            this.col1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col1.Width = 85;
            // 
            // col2
            // 
            this.col2.FillWeight = 4.39759F;
            this.col2.HeaderText = "Col2";
            this.col2.Name = "col2";
            this.col2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col2.Width = 85;
            // 
            // col3
            // 
            this.col3.FillWeight = 12.92625F;
            this.col3.HeaderText = "Col3";
            this.col3.Name = "col3";
            this.col3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.col3.Width = 85;
            // 
            // Col4
            // 
            this.Col4.HeaderText = "Col4";
            this.Col4.Name = "Col4";
            this.Col4.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Col4.Width = 85;
            // 
            // label_selfile
            // 
            this.label_selfile.AutoSize = true;
            this.label_selfile.Location = new System.Drawing.Point(16, 45);
            this.label_selfile.Name = "label_selfile";
            this.label_selfile.Size = new System.Drawing.Size(72, 13);
            this.label_selfile.TabIndex = 14;
            this.label_selfile.Text = "Seleziona file:";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // button_apply_mat
            // 
            this.button_apply_mat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_apply_mat.Location = new System.Drawing.Point(201, 206);
            this.button_apply_mat.Name = "button_apply_mat";
            this.button_apply_mat.Size = new System.Drawing.Size(98, 22);
            this.button_apply_mat.TabIndex = 15;
            this.button_apply_mat.Text = "Applica matrice";
            this.button_apply_mat.UseVisualStyleBackColor = true;
            this.button_apply_mat.Click += new System.EventHandler(this.button_apply_mat_Click);
            // 
            // PointCloud_IOmat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(500, 237);
            this.Controls.Add(this.button_apply_mat);
            this.Controls.Add(this.label_selfile);
            this.Controls.Add(this.dataGridViewmat);
            this.Controls.Add(this.buttonselfile);
            this.Controls.Add(this.textBoxptfile);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_IOmat";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importa matrice di rototraslazione";
            this.TopMost = true;
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewmat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }/*end class PointCloud_IOmat*/
    #endregion Form import/export matrice rototraslazione
}/*end namespace PointCloudForm*/
