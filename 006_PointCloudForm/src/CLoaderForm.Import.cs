/*
 * Imports a point-cloud model chosen from disk. The click handler picks a file, maps its extension
 * to a FormatType, reads header data for that format, asks before replacing loaded models with the
 * same names, and hands everything to a CLoaderThreadForm that performs the load. For E57 files
 * with more than one scan, CE57ScanForm writes import flags into the shared scan list, and the
 * handler reads them back. TIF input is first converted to an ASC grid and then imported as ASC.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Dizfs_namespaceMgd;
using PCFormat_Management;
using PointCloudLoaderThread;
using PointCloudModel;

namespace PointCloudForm
{
    public partial class CLoaderForm
    {
        /// <summary>
        /// "Importa Modello Da File": sceglie il file, ne ricava il formato dall'estensione, chiede
        /// prima di sostituire un modello con lo stesso nome e avvia l'importazione in
        /// CLoaderThreadForm. Un TIF passa da una griglia ASC temporanea (cancellata quando la
        /// lista si ricarica).
        /// </summary>
        private void button_LoadAsciiFile_Click(object sender, System.EventArgs e)
        {
            string fileNameComplete;
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Point Cloud Files|*.xyz;*.txt;*.ply;*.las;*.laz;*.zfs;*.fls;*.e57;*.asc;*.tif;*.tiff" +
                    "|ASCII Files (*.xyz;*.txt)|*.xyz;*.txt|PLY Files (*.ply)|*.ply|LAS Files (*.las;*.laz)|*.las;*.laz" +
                    "|Z+F Files (*.zfs)|*.zfs|FARO Files (*.fls)|*.fls|E57 Files (*.e57)|*.e57|ESRI ASCII Grid (*.asc)|*.asc" +
                    "|TIF Files (*.tif;*.tiff)|*.tif;*.tiff|All files (*.*)|*.*";
                dialog.CheckFileExists = true;
                dialog.InitialDirectory = Properties.Settings.Default.last_folder;
                if (dialog.ShowDialog() != DialogResult.OK)
                    return;
                fileNameComplete = dialog.FileName;
            }
            string dir = Path.GetDirectoryName(fileNameComplete);
            string fileName = Path.GetFileName(fileNameComplete);
            // The folder is saved before the format check, so even an unsupported file sets the
            // next starting folder.
            Properties.Settings.Default.last_folder = dir;
            Properties.Settings.Default.Save();

            // The "All files" filter lets any extension through, so the none result here is the
            // only check for unsupported files.
            FormatType format = FormatOf(fileName);
            if (format == FormatType.none)
            {
                MessageBox.Show(diz.TrMsg("Formato del file non supportato"), diz.TrMsg("Manager Modelli"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Only the branch that matches the format fills one of these; the others stay null and
            // are still passed to the thread form. data is a reused buffer whose first two slots
            // are read as rows and columns.
            IDizf idizf = null;
            PCDataFormatMgd dataFormat = null;
            List<PCDataFormatMgd> scans = null;
            List<string> modelNames = new List<string> { Path.GetFileNameWithoutExtension(fileName) };
            double[] data = new double[6];
            if (format == FormatType.zfs)
            {
                idizf = IDizfFactoryMgd.getFactory().getDizf();
                // A zero return means the header could not be read; the same reader instance is
                // given to the thread form later.
                if (idizf.GetGeneralData(fileNameComplete) == 0)
                {
                    MessageBox.Show(diz.TrMsg("Errore nella lettura di ") + fileNameComplete, diz.TrMsg("Manager Modelli"));
                    return;
                }
            }
            else if (format == FormatType.fls)
            {
                if (new FaroManagerMgd().GetGeneralData("GetRowNumColNum", fileNameComplete, 0, data) == 0)
                {
                    MessageBox.Show(diz.TrMsg("Errore nella lettura di ") + fileNameComplete, diz.TrMsg("Manager Modelli"));
                    return;
                }
                dataFormat = new PCDataFormatMgd { _index = 0, _name = modelNames[0], _rows = (int)data[0], _cols = (int)data[1] };
            }
            else if (format == FormatType.e57)
            {
                E57ManagerMgd e57 = new E57ManagerMgd();
                List<string> names = e57.GetScanNames(fileNameComplete);
                // No names means the file could not be read or has no scans, and the import stops
                // either way.
                if (names == null || names.Count == 0)
                {
                    MessageBox.Show(diz.TrMsg("Errore nella lettura di ") + fileNameComplete, diz.TrMsg("Manager Modelli"));
                    return;
                }
                scans = new List<PCDataFormatMgd>();
                for (int i = 0; i < names.Count; i++)
                {
                    // Each scan's counts are copied out of the shared buffer before the next index
                    // overwrites it.
                    e57.GetGeneralData("GetRowNumColNum", fileNameComplete, i, data);
                    scans.Add(new PCDataFormatMgd { _index = i, _name = names[i], _rows = (int)data[0], _cols = (int)data[1] });
                }
                // With one scan no dialog appears and modelNames keeps the plain file name. With
                // several, each checked scan becomes its own model: site.e57 with scans A and B,
                // only A checked, gives modelNames = [site_A].
                if (scans.Count > 1)
                {
                    using (CE57ScanForm choose = new CE57ScanForm(diz, scans))
                        if (choose.ShowDialog() != DialogResult.OK)
                            return;
                    modelNames.Clear();
                    foreach (PCDataFormatMgd s in scans)
                        if (s._inImport == 1)
                            modelNames.Add(Path.GetFileNameWithoutExtension(fileName) + "_" + s._name);
                    // Cancel, or nothing checked, ends the import before any loaded model is
                    // touched.
                    if (modelNames.Count == 0)
                        return;
                }
            }

            // stessa domanda del caricamento binario prima di sostituire un modello
            ArrayList list = modelLoader.GetModelsInMemoryMgd();
            // One matching name triggers a single question. After OK, every name in modelNames is
            // destroyed and deselected, not only the matching one; the list then reloads once and
            // the loop stops.
            if (list != null)
            {
                foreach (CManagedModel loadedModel in list)
                {
                    if (!modelNames.Contains(loadedModel.Name))
                        continue;
                    if (MessageBox.Show(diz.TrMsg("Il modello verra' sovrascritto! Continuare?"), diz.TrMsg("Manager Modelli"), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) != DialogResult.OK)
                        return;
                    foreach (string name in modelNames)
                    {
                        modelLoader.DestroyModelByNameMgd(name);
                        selectedModel.Remove(name);
                    }
                    ReloadList();
                    break;
                }
            }

            if (format == FormatType.tif)
            {
                // la griglia temporanea accanto al TIF, o nella cartella temporanea se c'e' gia' un .asc con quel nome
                string asc = Path.ChangeExtension(fileNameComplete, ".asc");
                if (File.Exists(asc))
                    asc = Path.Combine(Path.GetTempPath(), Path.GetFileNameWithoutExtension(fileName) + ".asc");
                if (!CTifToAsc.Convert(fileNameComplete, asc))
                {
                    MessageBox.Show(diz.TrMsg("Errore nella lettura di ") + fileNameComplete, diz.TrMsg("Manager Modelli"));
                    return;
                }
                // Keeping the grid path lets the list reload delete it. dir, fileName and format
                // are then switched so that the thread form reads the grid as an ordinary ASC
                // file.
                ascFileFromTif = asc;
                dir = Path.GetDirectoryName(asc);
                fileName = Path.GetFileName(asc);
                format = FormatType.asc;
            }

            CLoaderThreadForm threadForm = new CLoaderThreadForm(dir, fileName, save_bpcOnLoad, format);
            threadForm.SetIdzf(idizf);
            threadForm.SetDataFormat(dataFormat);
            threadForm.SetDataFormatE57(scans);
            threadForm.Show();
        }

        /// <summary>
        /// The comparison is case-insensitive, so .LAS maps to las; a name without an extension
        /// gives an empty string and falls through to none.
        /// </summary>
        static FormatType FormatOf(string fileName)
        {
            switch (Path.GetExtension(fileName).ToLowerInvariant())
            {
                case ".xyz": case ".txt": return FormatType.xyz;
                case ".ply": return FormatType.ply;
                case ".las": return FormatType.las;
                case ".laz": return FormatType.laz;
                case ".zfs": return FormatType.zfs;
                case ".fls": return FormatType.fls;
                case ".e57": return FormatType.e57;
                case ".asc": return FormatType.asc;
                case ".tif": case ".tiff": return FormatType.tif;
            }
            return FormatType.none;
        }
    }

    /// <summary>Scelta delle scansioni da importare da un file E57 (tutte spuntate all'inizio).</summary>
    public class CE57ScanForm : Form
    {
        private CheckedListBox checkedListBox_Scans;
        private Button button_Ok;
        private Button button_Cancel;
        /// <summary>
        /// This is the caller's own list, not a copy; the OK handler writes flags into it, and the
        /// caller reads them after the dialog closes.
        /// </summary>
        private readonly List<PCDataFormatMgd> scans;

        /// <summary>
        /// Items are added in list order and all start checked, so item i stays aligned with
        /// scans[i].
        /// </summary>
        public CE57ScanForm(Quatania.CDTranslatorMgd.IDizionarioMgd diz, List<PCDataFormatMgd> scanList)
        {
            scans = scanList;
            InitializeComponent();
            Text = diz.TrMsg("Scansioni E57");
            button_Cancel.Text = diz.TrMsg("Annulla");
            foreach (PCDataFormatMgd s in scans)
                checkedListBox_Scans.Items.Add(s._name + " (" + s._rows + " x " + s._cols + ")", true);
        }

        /// <summary>
        /// Runs when OK is clicked, before the form closes through the button's DialogResult;
        /// Cancel leaves the flags unchanged.
        /// </summary>
        private void button_Ok_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < scans.Count; i++)
                scans[i]._inImport = checkedListBox_Scans.GetItemChecked(i) ? 1 : 0;
        }

        /// <summary>
        /// CheckOnClick makes one click toggle a scan; AcceptButton and CancelButton also bind
        /// Enter and Esc to OK and Cancel.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkedListBox_Scans = new System.Windows.Forms.CheckedListBox();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // checkedListBox_Scans
            // 
            this.checkedListBox_Scans.CheckOnClick = true;
            this.checkedListBox_Scans.Location = new System.Drawing.Point(12, 12);
            this.checkedListBox_Scans.Name = "checkedListBox_Scans";
            this.checkedListBox_Scans.Size = new System.Drawing.Size(260, 140);
            this.checkedListBox_Scans.TabIndex = 0;
            // 
            // button_Ok
            // 
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Location = new System.Drawing.Point(60, 162);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(80, 26);
            this.button_Ok.TabIndex = 1;
            this.button_Ok.Text = "OK";
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(150, 162);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 26);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "Annulla";
            // 
            // CE57ScanForm
            // 
            this.AcceptButton = this.button_Ok;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(284, 200);
            this.Controls.Add(this.checkedListBox_Scans);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CE57ScanForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Scansioni E57";
            this.ResumeLayout(false);
        }
    }
}
