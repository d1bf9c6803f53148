/*
 * A Windows Forms dialog that lists the point-cloud models held in memory by a
 * PointCloudLoader.CLoader and lets the user load binary files, unload, save, export, merge and
 * draw them. The Load handler creates the loader and the selection set, so every button handler
 * depends on Load having run first. Selecting rows fills selectedModel with model names, and each
 * action walks the loader's current model list and acts only on models whose name is in that set.
 * After a change, ReloadList rebuilds every row from the loader. Window size, last folder and the
 * save-BPC flag are kept in the application settings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using Control = System.Windows.Forms.Control;
using PointCloudForm.Loader_pc;
using PointCloudModel;
using WaitWnd;
using System.IO;
using System.Globalization;

namespace PointCloudForm
{
    public partial class CLoaderForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Static, so it is shared by every instance of the form. It starts at the startup folder
        /// and is overwritten with the folder of the last loaded binary file or merge target. The
        /// export dialog opens here.
        /// </summary>
        private static string lastOpenFilePath = System.Windows.Forms.Application.StartupPath;
        /// <summary>
        /// Static flag passed to InsertModelFromBinaryMgd. It is seeded from the settings in the
        /// Load handler (only when no loader thread form is registered) and then follows the
        /// checkbox.
        /// </summary>
        private static bool save_bpcOnLoad = true;
        /// <summary>
        /// Created in the Load handler, not in the constructor, so no handler can use it before
        /// Load has run.
        /// </summary>
        private PointCloudLoader.CLoader modelLoader;
        /// <summary>
        /// Holds the text of the first column of each selected row, which is the model name.
        /// Handlers match the loader's models against it by name, so names act as unique keys.
        /// </summary>
        private HashSet<string> selectedModel;
        private IDizionarioMgd diz;
        private WaitWndFun waitControl;
        private System.ComponentModel.Container components;
        private System.Windows.Forms.Button button_LoadAsciiFile;
        private System.Windows.Forms.ListView listView_Models;
        private System.Windows.Forms.Button button_SaveAsciiFile;
        private System.Windows.Forms.Button button_WriteBinaryFileAs;
        private System.Windows.Forms.Button button_DeleteModel;
        private System.Windows.Forms.Button button_WriteBinaryFile;
        private System.Windows.Forms.Button button_DeleteAll;
        private System.Windows.Forms.Button button_LoadBinaryFile;
        private System.Windows.Forms.Button button_Ok;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.Button button_Draw;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.Button button_CloudMerge;
        private CheckBox checkBox_saveBPC;
        /// <summary>
        /// The en-US culture makes the elevation columns independent of the user's locale. For
        /// example, 1234.5 formatted with "N3" gives "1,234.500".
        /// </summary>
        private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-US");
        /// <summary>
        /// Path of a temporary .asc file. ReloadList deletes the file when this is not "" and then
        /// resets it to "".
        /// </summary>
        private string ascFileFromTif = "";

        public CLoaderForm()
        {
            // diz must exist before the wait window is built on the next line and before
            // StringTraduction uses it.
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            // The wait window is shown around each export write and closed in that export's
            // finally block.
            waitControl = new WaitWndFun(diz.TrMsg("Esportazione in corso..."), GIF_TYPE.GIF_INFO, Color.White, Color.Black);
            InitializeComponent();
            // Runs after InitializeComponent because the controls it relabels are null until the
            // designer code creates them.
            StringTraduction();
        }

        /*********************
         * Distruttore        
         * *******************/
        ~CLoaderForm()
        {

        }

        /**********************
         * StringTraduction   
         * ********************/
        private void StringTraduction()
        {
            // The headers are in the same order as the subitems added in the Load handler and in
            // ReloadList: name, points, entity, BPC file, min elevation, max elevation, path.
            // Adding or moving a column means changing both row builders.
            columnHeader1.Text = diz.TrMsg("Nome");
            columnHeader2.Text = diz.TrMsg("Punti");
            columnHeader3.Text = diz.TrMsg("Entita");
            columnHeader4.Text = diz.TrMsg("File BPC");
            columnHeader5.Text = diz.TrMsg("Min. Elev.");
            columnHeader6.Text = diz.TrMsg("Max. Elev.");
            columnHeader7.Text = diz.TrMsg("Percorso");

            button_Cancel.Text = diz.TrMsg("Annulla");
            button_Ok.Text = diz.TrMsg("OK");
            checkBox_saveBPC.Text = diz.TrMsg("Scrivi BPC in lettura");

            // The form title replaces the designer text, as the column and button texts do above.
            Text = diz.TrMsg("Carica Nuvole Punti");
        }

        /*************************
         * PointCloudDialog_Load
         * **********************/
        private void PointCloudDialogInterface_Load(object sender, System.EventArgs e)
        {
            // A fresh loader and an empty selection are created on every Load. The list is then
            // filled from whatever models GetModelsInMemoryMgd reports.
            modelLoader = new PointCloudLoader.CLoader();
            selectedModel = new HashSet<string>();

            // Publishes this form through CRunningFormReference. The Closed handler sets it back
            // to null.
            CRunningFormReference.loaderForm = this;

            // When a loader thread form is registered, the list is left empty, the saved size is
            // not applied and the action buttons are disabled. They stay disabled until
            // ControlAbilitation(true) is called.
            if (CRunningFormReference.loaderThreadForm == null)
            {
                // Setting Checked raises CheckedChanged, which writes the same value back to
                // save_bpcOnLoad and the setting, so the three agree. The loader is told the same
                // flag.
                save_bpcOnLoad = Properties.Settings.Default.check_SaveBpcOnLoad;
                checkBox_saveBPC.Checked = save_bpcOnLoad;
                modelLoader.SetDialogSaveBPC(save_bpcOnLoad);

                // A null list leaves the view empty. The row building below duplicates ReloadList.
                ArrayList list = modelLoader.GetModelsInMemoryMgd();

                if (list != null)
                {
                    foreach (CManagedModel loadedModel in list)
                    {
                        ListViewItem item = new ListViewItem(loadedModel.Name);
                        item.SubItems.Add(loadedModel.PointsNum.ToString());
                        // GetIsEntityMgd returns an int, and only 1 counts as "yes". Every other
                        // value shows "No".
                        if (modelLoader.GetIsEntityMgd(loadedModel.Name) == 1)
                            item.SubItems.Add(diz.TrMsg("Si"));
                        else
                            item.SubItems.Add(diz.TrMsg("No"));
                        // Only an AutomaticSavedBPC value of 1 shows "yes" in the BPC column.
                        if (loadedModel.AutomaticSavedBPC == 1)
                            item.SubItems.Add(diz.TrMsg("Si"));
                        else
                            item.SubItems.Add(diz.TrMsg("No"));
                        // "N3" gives three decimals with group separators under ci, for example
                        // -12.3456 gives "-12.346".
                        item.SubItems.Add(loadedModel.MinElev.ToString("N3", ci));
                        item.SubItems.Add(loadedModel.MaxElev.ToString("N3", ci));
                        item.SubItems.Add(loadedModel.Path);
                        listView_Models.Items.Add(item);
                    }
                }

                System.Drawing.Size size = Properties.Settings.Default.LoaderForm_WindowSize;
                // Restores the size stored by the FormClosing handler.
                this.Size = Properties.Settings.Default.LoaderForm_WindowSize;
            }
            else
            {
                this.ControlAbilitation(false);
            }

            // Delays are in milliseconds: a tip appears after 1 s, stays 5 s and takes 0.5 s to
            // move between controls. ShowAlways shows tips even when the form is not active.
            ToolTip tp = new ToolTip();
            tp.AutoPopDelay = 5000;
            tp.InitialDelay = 1000;
            tp.ReshowDelay = 500;
            tp.ShowAlways = true;

            tp.SetToolTip(this.button_LoadBinaryFile, diz.TrMsg("Carica Modello"));
            tp.SetToolTip(this.button_DeleteModel, diz.TrMsg("Scarica Modello"));
            tp.SetToolTip(this.button_WriteBinaryFile, diz.TrMsg("Salva Modello"));
            tp.SetToolTip(this.button_WriteBinaryFileAs, diz.TrMsg("Salva Modello Come"));
            tp.SetToolTip(this.button_LoadAsciiFile, diz.TrMsg("Importa Modello Da File"));
            tp.SetToolTip(this.button_SaveAsciiFile, diz.TrMsg("Esporta Modello Su File"));
            tp.SetToolTip(this.button_Draw, diz.TrMsg("Disegna Modello"));
            tp.SetToolTip(this.button_CloudMerge, diz.TrMsg("Unisci Nuvole Punti"));
            tp.SetToolTip(this.checkBox_saveBPC, diz.TrMsg("Scrive file BPC quando importa un modello"));

            // Forces a repaint so the filled rows and restored size show at once.
            this.Refresh();
        }

        /***************************
         * PointCloudDialogInterface_FormClosing   
         * *************************/
        private void PointCloudDialogInterface_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // When the window is maximized or minimized, Size reflects that state. RestoreBounds
            // then supplies the normal size, so the next Load never reopens at full-screen size.
            // Save also persists check_SaveBpcOnLoad, which the checkbox handler only sets in
            // memory.
            System.Drawing.Size size;
            if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                size = this.Size;
            else
                size = this.RestoreBounds.Size;
            Properties.Settings.Default.LoaderForm_WindowSize = size;

            Properties.Settings.Default.Save();
        }

        private void PointCloudDialogInterface_Closed(object sender, System.EventArgs e)
        {
            // Clears the reference set in the Load handler so other code no longer reaches a
            // closed form.
            CRunningFormReference.loaderForm = null;
        }

        /***********************
         * ControlAbilitation
         * *********************/ 
        public void ControlAbilitation(bool abilitation)
        {
            // Toggles the same nine controls in both branches. The list, OK, Cancel and Help stay
            // usable either way, and button_DeleteAll is not touched.
            if (!abilitation)
            {
                button_LoadBinaryFile.Enabled = false;
                button_DeleteModel.Enabled = false;
                button_WriteBinaryFile.Enabled = false;
                button_WriteBinaryFileAs.Enabled = false;
                button_LoadAsciiFile.Enabled = false;
                button_SaveAsciiFile.Enabled = false;
                button_CloudMerge.Enabled = false;
                button_Draw.Enabled = false;
                checkBox_saveBPC.Enabled = false;
            }
            else
            {
                button_LoadBinaryFile.Enabled = true;
                button_DeleteModel.Enabled = true;
                button_WriteBinaryFile.Enabled = true;
                button_WriteBinaryFileAs.Enabled = true;
                button_LoadAsciiFile.Enabled = true;
                button_SaveAsciiFile.Enabled = true;
                button_CloudMerge.Enabled = true;
                button_Draw.Enabled = true;
                checkBox_saveBPC.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to ResizeEnd. The window size is stored only when the form closes, not here.
        /// </summary>
        private void CLoaderForm_Resize(object sender, System.EventArgs e)
        {
            Control TempControl = (Control)sender;
        }

        /***************************
         * ReloadList  
         * *************************/
        public void ReloadList()
        {
            // The rows are rebuilt from the loader each time, so the list always reflects the
            // models in memory, not earlier edits to the rows.
            // (a copy of the rows: Mono's collection does not allow removing while enumerating it)
            foreach (ListViewItem item in listView_Models.Items.Cast<ListViewItem>().ToArray())
                listView_Models.Items.Remove(item);


            // The loader's list may be null, in which case the view stays empty after the clear
            // above.
            ArrayList list = modelLoader.GetModelsInMemoryMgd();

            if (list != null)
            {
                foreach (CManagedModel loadedModel in list)
                {
                    ListViewItem item = new ListViewItem(loadedModel.Name);
                    item.SubItems.Add(loadedModel.PointsNum.ToString());
                    // The entity flag comes from a separate call by name, while the other columns
                    // come from the model object.
                    if (modelLoader.GetIsEntityMgd(loadedModel.Name) == 1)
                        item.SubItems.Add(diz.TrMsg("Si"));
                    else
                        item.SubItems.Add(diz.TrMsg("No"));
                    if (loadedModel.AutomaticSavedBPC == 1)
                        item.SubItems.Add(diz.TrMsg("Si"));
                    else
                        item.SubItems.Add(diz.TrMsg("No"));
                    item.SubItems.Add(loadedModel.MinElev.ToString("N3", ci));
                    item.SubItems.Add(loadedModel.MaxElev.ToString("N3", ci));
                    item.SubItems.Add(loadedModel.Path);

                    listView_Models.Items.Add(item);
                }
            }

            //Cancello i file *.asc temporanei dalle cartelle del documento corrente importati da Tif
            if (ascFileFromTif != "")
            {
                // A failed delete is ignored. The field is cleared anyway, so deletion is not
                // retried on the next reload.
                try
                {
                    File.Delete(ascFileFromTif);
                }
                catch { }
                ascFileFromTif = "";
            }

            // Repaint after the rows are replaced.
            this.Refresh();
        }

        /***************************************
         * button_LoadBinaryFile_Click   
         * *************************************/
        private void button_LoadBinaryFile_Click(object sender, System.EventArgs e)
        {
            // The first filter entry accepts both .bpc and .bpcz. CheckFileExists makes the dialog
            // reject names that do not exist.
            OpenFileDialog loadBinaryFilesDialog = new OpenFileDialog();
            loadBinaryFilesDialog.Filter = "Binary Files (*.bpc;*.bpcz)|*.bpc;*.bpcz|All files (*.*)|*.*";
            loadBinaryFilesDialog.CheckFileExists = true;
            loadBinaryFilesDialog.InitialDirectory = Properties.Settings.Default.last_folder;

            string fileName = "";
            if (loadBinaryFilesDialog.ShowDialog() == DialogResult.OK)
            {
                string fileNameComplete = loadBinaryFilesDialog.FileName;
                // Splits the chosen path at the last separator. For example, "C:\data\site.bpc"
                // gives "\site.bpc", and removing the first character gives "site.bpc".
                fileName = fileNameComplete.Substring(fileNameComplete.LastIndexOf(Path.DirectorySeparatorChar));
                fileName = fileName.Remove(0, 1);

                // Cuts the name and its separator off the end. With the example above,
                // "C:\data\site.bpc" becomes "C:\data", with no trailing separator. The folder is
                // stored immediately, even if the load is later cancelled.
                lastOpenFilePath = fileNameComplete.Remove(fileNameComplete.LastIndexOf(Path.DirectorySeparatorChar), fileName.Length + 1);
                Properties.Settings.Default.last_folder = lastOpenFilePath;
                Properties.Settings.Default.Save();

                string modelLoadName = fileName;
                // The model name is the file name without extension, for example "site.bpc" gives
                // "site". It is compared with loaded names to detect an overwrite.
                if (!string.IsNullOrEmpty(Path.GetExtension(fileName)))
                    modelLoadName = Path.GetFileNameWithoutExtension(fileName);

                // At most one clash is handled because of the break. OK destroys the old model and
                // refreshes the list before loading, while Cancel leaves the method without
                // loading anything.
                ArrayList list = modelLoader.GetModelsInMemoryMgd();

                if (list != null)
                {
                    foreach (CManagedModel loadedModel in list)
                    {
                        if (loadedModel.Name == modelLoadName)
                        {
                            string messageText = diz.TrMsg("Il modello verra' sovrascritto! Continuare?");
                            string viewMessSubcaption = diz.TrMsg("Manager Modelli");
                            MessageBoxButtons viewMessButtom = MessageBoxButtons.OKCancel;

                            if (System.Windows.Forms.MessageBox.Show(messageText, viewMessSubcaption, viewMessButtom, MessageBoxIcon.Warning) == DialogResult.OK)
                            {
                                this.modelLoader.DestroyModelByNameMgd(loadedModel.Name);
                                this.ReloadList();
                                // The name is also dropped from the selection, since that model no
                                // longer exists in the loader.
                                this.selectedModel.Remove(loadedModel.Name);
                                break;
                            }
                            else
                                return;
                        }
                    }
                }

                // The finally block restores the cursor even when the load throws. The exception
                // itself is not caught here.
                try
                {
                    Cursor.Current = Cursors.WaitCursor;

                    // File name (with extension) and folder are passed separately, together with
                    // the current save-BPC flag.
                    modelLoader.InsertModelFromBinaryMgd(fileName, lastOpenFilePath, save_bpcOnLoad);

                    ReloadList();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
            }
        }

        /***********************************
         * button_DeleteModel_Click 
         * *********************************/
        private void button_DeleteModel_Click(object sender, System.EventArgs e)
        {
            // Nothing happens without a selection. The confirmation text switches to the plural
            // form for two or more models.
            ArrayList list = modelLoader.GetModelsInMemoryMgd();
            if (list != null && selectedModel.Count() > 0)
            {
                string messageText = diz.TrMsg("Il modello selezionato verrà cancellato! Continuare?");
                
                if(selectedModel.Count() > 1)
                    messageText = diz.TrMsg("I modelli selezionati verranno cancellati! Continuare?");

                string viewMessSubcaption = diz.TrMsg("Manager Modelli");
                MessageBoxButtons viewMessButtom = MessageBoxButtons.OKCancel;

                if (System.Windows.Forms.MessageBox.Show(messageText, viewMessSubcaption, viewMessButtom, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // Each selected model is destroyed by name and its name dropped from the set.
                    // The view is rebuilt once after the loop.
                    foreach (CManagedModel loadedModel in list)
                    {
                        if (selectedModel.Contains(loadedModel.Name))
                        {
                            this.modelLoader.DestroyModelByNameMgd(loadedModel.Name);
                            selectedModel.Remove(loadedModel.Name);
                        }
                    }

                    ReloadList();
                }
            }
        }

        /*******************************
         * button_DeleteAll_Click  
         * *****************************/
        private void button_DeleteAll_Click(object sender, System.EventArgs e)
        {
            // The question is asked before the list is checked. With a null list the answer has no
            // effect, and on Cancel the list is still rebuilt. The designer creates this button
            // hidden and disabled.
            ArrayList list = modelLoader.GetModelsInMemoryMgd();

            string messageText = diz.TrMsg("Tutti i modelli verranno cancellati! Continuare?");
            string viewMessSubcaption = diz.TrMsg("Manager Modelli");
            MessageBoxButtons viewMessButtom = MessageBoxButtons.OKCancel;
            DialogResult question = System.Windows.Forms.MessageBox.Show(messageText, viewMessSubcaption, viewMessButtom, MessageBoxIcon.Warning);

            if (list != null)
            {
                if (question == DialogResult.OK)
                {
                    foreach (CManagedModel loadedModel in list)
                    {
                        this.modelLoader.DestroyModelByNameMgd(loadedModel.Name);
                    }
                    selectedModel.Clear();
                }
                ReloadList();
            }
        }

        /*******************************
         * button_WriteBinaryFile_Click  
         * *****************************/
        private void button_WriteBinaryFile_Click(object sender, System.EventArgs e)
        {
            // Saves selected models to their existing binary files after one overwrite
            // confirmation, using the plural text for two or more models.
            ArrayList list = modelLoader.GetModelsInMemoryMgd();

            if (list != null && selectedModel.Count() > 0)
            {
                string messageTextByFile = diz.TrMsg("Manager Modelli");
                string messageText = diz.TrMsg("Il file binario verrà sovrascritto! Continuare?");
                if (selectedModel.Count() > 1)
                    messageText = diz.TrMsg("I file binari verranno sovrascritti! Continuare?");
                MessageBoxButtons viewMessButtom = MessageBoxButtons.OKCancel;

                if (MessageBox.Show(messageText, messageTextByFile, viewMessButtom, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    try
                    {
                        bool reload = false;
                        foreach (CManagedModel loadedModel in list)
                        {
                            // AutomaticSavedBPC is read before WriteBinaryMgd runs. The list is
                            // rebuilt once after the loop if a saved model had no BPC file before,
                            // so its "File BPC" column changes after the first save.
                            int kk = loadedModel.AutomaticSavedBPC;
                            // Only selected models are written. The wait cursor is set on each
                            // pass and reset once in the finally block.
                            if (selectedModel.Contains(loadedModel.Name))
                            {
                                Cursor.Current = Cursors.WaitCursor;
                                //Salvataggio del modello binario
                                modelLoader.WriteBinaryMgd(loadedModel.Name);
                                if (kk == 0)
                                    reload = true;
                            }
                        }
                        if (reload)
                            ReloadList();
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                    }
                }
            }
        }

        /*****************************************
         * button_WriteBinaryFileAs_Click
         * ***************************************/
        private void button_WriteBinaryFileAs_Click(object sender, System.EventArgs e)
        {
            // The using block disposes the dialog. Each selected model gets its own prompt with
            // its name prefilled, and cancelling one prompt skips only that model.
            using (SaveFileDialog SaveFileDialog1 = new SaveFileDialog())
            {
                // The filter only decides the extension of the chosen name. WriteBinaryAsMgd
                // receives the full path either way.
                SaveFileDialog1.Filter = "Binary Files (*.bpc)|*.bpc|Compressed Binary Files (*.bpcz)|*.bpcz";
                SaveFileDialog1.CheckFileExists = false;
                SaveFileDialog1.InitialDirectory = Properties.Settings.Default.last_folder;
                string fileName = "";

                ArrayList list = modelLoader.GetModelsInMemoryMgd();
                if (list != null && selectedModel.Count() > 0)
                {
                    foreach (CManagedModel loadedModel in list)
                    {
                        if (selectedModel.Contains(loadedModel.Name))
                        {
                            //Imposto il nome del modello come nome file
                            SaveFileDialog1.FileName = loadedModel.Name;
                            if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                            {
                                try
                                {
                                    Cursor.Current = Cursors.WaitCursor;
                                    fileName = SaveFileDialog1.FileName;
                                    //Salvataggio del modello binario
                                    modelLoader.WriteBinaryAsMgd(loadedModel.Name, fileName);
                                }
                                finally
                                {
                                    Cursor.Current = Cursors.Default;
                                }
                            }
                        }
                    }
                }
            }
        }

        /************************************
         * button_ExportFile_Click   
         * **********************************/
        private void button_ExportFile_Click(object sender, System.EventArgs e)
        {
            // FilterIndex is 1-based: 1 is XYZ, 2 is PLY, 3 is LAS. The same dialog object is
            // reused for every selected model, so it reopens with the previous choice.
            SaveFileDialog SaveFileDialog1 = new SaveFileDialog();
            SaveFileDialog1.Filter = "ASCII Files (*.xyz)|*.XYZ|PLY Files (*.ply)|*.PLY|LAS Files (*.las;*.laz)|*.LAS;*.LAZ";
            SaveFileDialog1.CheckFileExists = false;
            SaveFileDialog1.InitialDirectory = lastOpenFilePath;

            string fileName = "";
            // ret decides whether the completion message is shown in the finally block. It starts
            // true.
            bool ret = true;

            ArrayList list = modelLoader.GetModelsInMemoryMgd();
            if (list != null)
            {
                foreach (CManagedModel loadedModel in list)
                {
                    if (selectedModel.Contains(loadedModel.Name))
                    {
                        // Cancelling the file dialog skips this model and moves to the next
                        // selected one.
                        if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                        {
                            try
                            {
                                fileName = SaveFileDialog1.FileName;
                                if (SaveFileDialog1.FilterIndex == 1)
                                {
                                    //Esporto nello standard ASCII
                                    waitControl.Show();
                                    // The return value of WriteASCIIMgd feeds ret.
                                    ret = modelLoader.WriteASCIIMgd(loadedModel.Name, fileName);
                                }
                                else if (SaveFileDialog1.FilterIndex == 2)
                                {
                                   
                                        // PLY options are asked per model. Cancel continues with
                                        // the next model, passing through the finally block first.
                                        using (PlyExportMessageBox plyExport = new PlyExportMessageBox())
                                        {
                                        if (plyExport.ShowDialog() == DialogResult.Cancel)
                                            continue;
                                  
                                    // The options dialog chooses binary or ASCII PLY and compliant
                                    // or non-compliant mode, and these become the enum values sent
                                    // to the loader.
                                    CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES fileType = plyExport.IsBinary ? CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_BINARY : CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.PLY_ASCII;
                                    CLOUDFILE_ENUM_CODES_MGD.FILE_MODE fileMode = plyExport.IsPixyCompliant ? CLOUDFILE_ENUM_CODES_MGD.FILE_MODE.COMPLIANT_PLY : CLOUDFILE_ENUM_CODES_MGD.FILE_MODE.NON_COMPLIANT;
                                    // Binary PLY always uses precision 4. ASCII uses the precision
                                    // chosen in the options dialog.
                                    int precision = 4;

                                    if (!plyExport.IsBinary)
                                        precision = plyExport.CoordinatePrecision;

                                    waitControl.Show();
                                    // The enums are passed to the loader as ints, in the order
                                    // mode, type, precision, model name, path.
                                    ret = modelLoader.WriteFileCloudMgd((int)fileMode, (int)fileType, precision, loadedModel.Name, fileName);
                                        }
                                }
                                else if (SaveFileDialog1.FilterIndex == 3)
                                {
                                    //Esporto nello standard LAS
                                    waitControl.Show();
                                    CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES fileType = CLOUDFILE_ENUM_CODES_MGD.FILE_TYPES.LAS_NON_COMPRESSED;
                                    // LAS is written with mode 0 and precision 0, and the type is
                                    // always LAS_NON_COMPRESSED.
                                    ret = modelLoader.WriteFileCloudMgd(0, (int)fileType, 0, loadedModel.Name, fileName);

                                }
                            }
                            finally
                            {
                                // The wait window is closed whatever the outcome. The success
                                // message depends only on ret.
                                waitControl.Close();
                                if (ret)
                                    MessageBox.Show(diz.TrMsg("Esportazione terminata!"), diz.TrMsg("Manager Modelli"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                            }
                        }
                    }
                }
            }
        }

        /***********************************
         * listView_Models_SelectedIndexChanged
         * *********************************/
        private void listView_Models_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Rows painted with the Highlight colour are first reset to GhostWhite, keeping red
            // text red and turning other text black. The current selection is then repainted, and
            // selectedModel is rebuilt from it.
            ListView.SelectedListViewItemCollection objSelectedListViewItemCollection = listView_Models.SelectedItems;

            foreach (ListViewItem item in listView_Models.Items)
            {
                if (item.BackColor == Color.FromKnownColor(KnownColor.Highlight))
                {
                    if (item.ForeColor == Color.Red)
                    {
                        item.BackColor = Color.GhostWhite;
                        item.ForeColor = Color.Red;
                    }
                    else
                    {
                        item.BackColor = Color.GhostWhite;
                        item.ForeColor = Color.Black;
                    }
                }
            }

            // The set is cleared and refilled, so it always equals the current selection and never
            // accumulates old names.
            selectedModel.Clear();

            foreach (ListViewItem item in objSelectedListViewItemCollection)
            {
                // On selection red text stays red, while any other text turns white on the
                // Highlight background.
                if (item.ForeColor == Color.Red)
                {
                    item.BackColor = Color.FromKnownColor(KnownColor.Highlight);
                    item.ForeColor = Color.Red;
                }
                else
                {
                    item.BackColor = Color.FromKnownColor(KnownColor.Highlight);
                    item.ForeColor = Color.White;
                }

                // SubItems[0] is the row's own text, which is the model name given to the
                // ListViewItem constructor.
                string lvitem = item.SubItems[0].Text;
                selectedModel.Add(lvitem);
            }
        }

        /***************************
         * button_Draw_Click
         * *************************/
        private void button_Draw_Click(object sender, System.EventArgs e)
        {
            // Needs at least one loaded model and one selected model. Otherwise an information
            // message is shown and nothing is drawn.
            ArrayList list = modelLoader.GetModelsInMemoryMgd();
            if (list != null && list.Count > 0 && selectedModel.Count() > 0)
            {
                foreach (CManagedModel loadedModel in list)
                {
                    if (selectedModel.Contains(loadedModel.Name))
                    {
                        Cursor.Current = Cursors.WaitCursor;

                        //Richiamo del metodo per inserimento entità
                        this.modelLoader.CreateCustomEntityMgd(loadedModel.Name);

                        Cursor.Current = Cursors.Default;

                        // The form is hidden after the first entity is created. Later Hide calls
                        // change nothing.
                        this.Hide();
                    }
                }

                // The form is closed once after all selected models are drawn, which also runs the
                // FormClosing size save.
                this.Close();
            }
            else
                MessageBox.Show(diz.TrMsg("E' necessario selezionare almeno un modello"), diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /****************************
         * button_Ok_Click   
         * **************************/
        private void button_Ok_Click(object sender, System.EventArgs e)
        {
            // OK only closes. Settings are written by the FormClosing handler.
            this.Close();
        }

        /****************************
         * button_Cancel_Click   
         * **************************/
        private void button_Cancel_Click(object sender, System.EventArgs e)
        {
            // Also reached through CancelButton and the DialogResult set in the designer. Closing
            // runs the same FormClosing save as OK.
            this.Close();
        }

        /***********************
         * button_Help_Click    
         * **********************/
        private void button_Help_Click(object sender, System.EventArgs e)
        {
            // The help file path is the executing assembly's folder followed by
            // "\Help\CDHelp.chm". The topic is the diz.TrMsg result for the page name.
            string currentDir = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            currentDir += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, currentDir, diz.TrMsg("Carica_Nuvole_Punti_cd_pcl_.htm"));
        }

        /// <summary>
        /// The checks run in order: no list, fewer than two loaded models, exactly one selected
        /// model. With none selected, every loaded model is merged. For example, with three models
        /// loaded and none selected all three are merged, and with two selected only those two are.
        /// </summary>
        private void Cloud_Merge_Click(object sender, System.EventArgs e)
        {
            using (SaveFileDialog SaveFileDialog1 = new SaveFileDialog())
            {
                SaveFileDialog1.Filter = "Binary Files (*.bpc)|*.BPC|All files (*.*)|*.*";
                SaveFileDialog1.CheckFileExists = false;
                SaveFileDialog1.InitialDirectory = Properties.Settings.Default.last_folder;

                ArrayList list = modelLoader.GetModelsInMemoryMgd();
                if (list == null)
                {
                    MessageBox.Show(diz.TrMsg("Nessun modello caricato"), diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (list.Count < 2)
                {
                    MessageBox.Show(diz.TrMsg("E' necessario caricare un numero di modelli maggiore di 1"), diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                else if (selectedModel.Count() > 0 && selectedModel.Count() < 2)
                {
                    MessageBox.Show(diz.TrMsg("E' necessario selezionare almeno 2 modelli"), diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // Nothing is merged unless a target file is chosen.
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    //Messaggio che chiede se vogliamo mantenere eventuali sovrapposizioni 
                    string messageText = diz.TrMsg("Si desidera mantenere eventuali sovrapposizioni ?");
                    string title = diz.TrMsg("Manager Modelli");
                    MessageBoxButtons buttons = MessageBoxButtons.YesNo;
                    // The overlap answer is passed as 1 for Yes and 0 for No.
                    int keepOverlaps = MessageBox.Show(messageText, title, buttons, MessageBoxIcon.Question) == DialogResult.Yes ? 1 : 0;

                    //Controlliamo se sono stati selezionati dei modelli 
                    List<string> modelli = selectedModel.ToList<string>();
                    // An empty selection falls back to the names of all loaded models, in loader
                    // order.
                    if (modelli.Count() == 0)
                    {
                        foreach (CManagedModel loadedModel in list)
                        {
                            modelli.Add(loadedModel.Name);  
                        }
                    }
                    string nomeFile;
                    string fileNameComplete = SaveFileDialog1.FileName;
                    // The path is split the same way as in the binary load. lastOpenFilePath is
                    // updated, but the last_folder setting is not.
                    nomeFile = fileNameComplete.Substring(fileNameComplete.LastIndexOf(Path.DirectorySeparatorChar));
                    nomeFile = nomeFile.Remove(0, 1);

                    lastOpenFilePath = fileNameComplete.Remove(fileNameComplete.LastIndexOf(Path.DirectorySeparatorChar), nomeFile.Length + 1);
                    try
                    {
                        Cursor.Current = Cursors.WaitCursor;
                        // The merge receives the model names, the target folder and file name
                        // separately, and the overlap flag.
                        modelLoader.MergeBinaryMgd(modelli, lastOpenFilePath, nomeFile, keepOverlaps);
                    }
                    finally
                    {
                        Cursor.Current = Cursors.Default;
                        // The completion message sits in the finally block, after the cursor
                        // reset.
                        MessageBox.Show(diz.TrMsg("Unione terminata"), diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
        }

        private void saveBPC_CheckedChanged(object sender, System.EventArgs e)
        {
            // Changes the flag used by later loads and the setting, saved when the form closes.
            save_bpcOnLoad = checkBox_saveBPC.Checked;
            Properties.Settings.Default.check_SaveBpcOnLoad = save_bpcOnLoad;
        }

        /*******************************************************
         *      Windows Form Designer Generated Code 
         * *****************************************************/
        /**** Myclean up resources ****/
        protected override void Dispose(bool disposing)
        {
            // The components container is disposed only when disposing is true, meaning a call
            // from Dispose rather than from the finalizer. base.Dispose always runs and disposes
            // the form's controls.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /**************************
         * InitializeComponent          
         * ************************/
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLoaderForm));
            this.button_DeleteAll = new System.Windows.Forms.Button();
            this.button_Help = new System.Windows.Forms.Button();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.listView_Models = new System.Windows.Forms.ListView();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Draw = new System.Windows.Forms.Button();
            this.button_LoadBinaryFile = new System.Windows.Forms.Button();
            this.button_DeleteModel = new System.Windows.Forms.Button();
            this.button_WriteBinaryFile = new System.Windows.Forms.Button();
            this.button_WriteBinaryFileAs = new System.Windows.Forms.Button();
            this.button_LoadAsciiFile = new System.Windows.Forms.Button();
            this.button_SaveAsciiFile = new System.Windows.Forms.Button();
            this.button_CloudMerge = new System.Windows.Forms.Button();
            this.checkBox_saveBPC = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // button_DeleteAll
            // 
            this.button_DeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_DeleteAll.BackColor = System.Drawing.SystemColors.Control;
            this.button_DeleteAll.Enabled = false;
            this.button_DeleteAll.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_DeleteAll.Location = new System.Drawing.Point(638, 14);
            this.button_DeleteAll.Name = "button_DeleteAll";
            this.button_DeleteAll.Size = new System.Drawing.Size(34, 32);
            this.button_DeleteAll.TabIndex = 4;
            this.button_DeleteAll.TabStop = false;
            this.button_DeleteAll.Text = "ST";
            this.button_DeleteAll.UseVisualStyleBackColor = false;
            this.button_DeleteAll.Visible = false;
            this.button_DeleteAll.Click += new System.EventHandler(this.button_DeleteAll_Click);
            // 
            // button_Help
            // 
            this.button_Help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Help.BackColor = System.Drawing.SystemColors.Control;
            this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Help.Location = new System.Drawing.Point(401, 289);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(90, 28);
            this.button_Help.TabIndex = 7;
            this.button_Help.Text = "?";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Nome";
            this.columnHeader1.Width = 200;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Punti";
            this.columnHeader2.Width = 70;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Entita";
            this.columnHeader3.Width = 50;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "File BPC";
            this.columnHeader4.Width = 66;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "Min. Elev.";
            this.columnHeader5.Width = 80;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Max. Elev.";
            this.columnHeader6.Width = 80;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "Percorso";
            this.columnHeader7.Width = 300;
            // 
            // listView_Models
            // 
            this.listView_Models.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Models.BackColor = System.Drawing.SystemColors.Window;
            this.listView_Models.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader7});
            this.listView_Models.FullRowSelect = true;
            this.listView_Models.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.listView_Models.HideSelection = false;
            this.listView_Models.Location = new System.Drawing.Point(14, 65);
            this.listView_Models.Name = "listView_Models";
            this.listView_Models.Size = new System.Drawing.Size(658, 172);
            this.listView_Models.TabIndex = 1;
            this.listView_Models.UseCompatibleStateImageBehavior = false;
            this.listView_Models.View = System.Windows.Forms.View.Details;
            this.listView_Models.SelectedIndexChanged += new System.EventHandler(this.listView_Models_SelectedIndexChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Cancel.Location = new System.Drawing.Point(300, 289);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(90, 28);
            this.button_Cancel.TabIndex = 21;
            this.button_Cancel.Text = "Annulla";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            // 
            // button_Ok
            // 
            this.button_Ok.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Ok.BackColor = System.Drawing.SystemColors.Control;
            this.button_Ok.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Ok.Location = new System.Drawing.Point(202, 289);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(89, 28);
            this.button_Ok.TabIndex = 22;
            this.button_Ok.Text = "OK";
            this.button_Ok.UseVisualStyleBackColor = false;
            this.button_Ok.Click += new System.EventHandler(this.button_Ok_Click);
            // 
            // button_Draw
            // 
            this.button_Draw.BackColor = System.Drawing.SystemColors.Control;
            this.button_Draw.Image = ((System.Drawing.Image)(resources.GetObject("button_Draw.Image")));
            this.button_Draw.Location = new System.Drawing.Point(257, 14);
            this.button_Draw.Name = "button_Draw";
            this.button_Draw.Size = new System.Drawing.Size(33, 32);
            this.button_Draw.TabIndex = 27;
            this.button_Draw.UseVisualStyleBackColor = false;
            this.button_Draw.Click += new System.EventHandler(this.button_Draw_Click);
            // 
            // button_LoadBinaryFile
            // 
            this.button_LoadBinaryFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_LoadBinaryFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_LoadBinaryFile.Image = ((System.Drawing.Image)(resources.GetObject("button_LoadBinaryFile.Image")));
            this.button_LoadBinaryFile.Location = new System.Drawing.Point(14, 14);
            this.button_LoadBinaryFile.Name = "button_LoadBinaryFile";
            this.button_LoadBinaryFile.Size = new System.Drawing.Size(34, 32);
            this.button_LoadBinaryFile.TabIndex = 2;
            this.button_LoadBinaryFile.UseVisualStyleBackColor = false;
            this.button_LoadBinaryFile.Click += new System.EventHandler(this.button_LoadBinaryFile_Click);
            // 
            // button_DeleteModel
            // 
            this.button_DeleteModel.BackColor = System.Drawing.SystemColors.Control;
            this.button_DeleteModel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_DeleteModel.Image = ((System.Drawing.Image)(resources.GetObject("button_DeleteModel.Image")));
            this.button_DeleteModel.Location = new System.Drawing.Point(49, 14);
            this.button_DeleteModel.Name = "button_DeleteModel";
            this.button_DeleteModel.Size = new System.Drawing.Size(34, 32);
            this.button_DeleteModel.TabIndex = 3;
            this.button_DeleteModel.UseVisualStyleBackColor = false;
            this.button_DeleteModel.Click += new System.EventHandler(this.button_DeleteModel_Click);
            // 
            // button_WriteBinaryFile
            // 
            this.button_WriteBinaryFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_WriteBinaryFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_WriteBinaryFile.Image = ((System.Drawing.Image)(resources.GetObject("button_WriteBinaryFile.Image")));
            this.button_WriteBinaryFile.Location = new System.Drawing.Point(84, 14);
            this.button_WriteBinaryFile.Name = "button_WriteBinaryFile";
            this.button_WriteBinaryFile.Size = new System.Drawing.Size(32, 32);
            this.button_WriteBinaryFile.TabIndex = 5;
            this.button_WriteBinaryFile.UseVisualStyleBackColor = false;
            this.button_WriteBinaryFile.Click += new System.EventHandler(this.button_WriteBinaryFile_Click);
            // 
            // button_WriteBinaryFileAs
            // 
            this.button_WriteBinaryFileAs.BackColor = System.Drawing.SystemColors.Control;
            this.button_WriteBinaryFileAs.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_WriteBinaryFileAs.Image = ((System.Drawing.Image)(resources.GetObject("button_WriteBinaryFileAs.Image")));
            this.button_WriteBinaryFileAs.Location = new System.Drawing.Point(118, 14);
            this.button_WriteBinaryFileAs.Name = "button_WriteBinaryFileAs";
            this.button_WriteBinaryFileAs.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.button_WriteBinaryFileAs.Size = new System.Drawing.Size(34, 32);
            this.button_WriteBinaryFileAs.TabIndex = 6;
            this.button_WriteBinaryFileAs.UseVisualStyleBackColor = false;
            this.button_WriteBinaryFileAs.Click += new System.EventHandler(this.button_WriteBinaryFileAs_Click);
            // 
            // button_LoadAsciiFile
            // 
            this.button_LoadAsciiFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_LoadAsciiFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_LoadAsciiFile.Image = ((System.Drawing.Image)(resources.GetObject("button_LoadAsciiFile.Image")));
            this.button_LoadAsciiFile.Location = new System.Drawing.Point(152, 14);
            this.button_LoadAsciiFile.Name = "button_LoadAsciiFile";
            this.button_LoadAsciiFile.Size = new System.Drawing.Size(34, 32);
            this.button_LoadAsciiFile.TabIndex = 10;
            this.button_LoadAsciiFile.UseVisualStyleBackColor = false;
            this.button_LoadAsciiFile.Click += new System.EventHandler(this.button_LoadAsciiFile_Click);
            // 
            // button_SaveAsciiFile
            // 
            this.button_SaveAsciiFile.BackColor = System.Drawing.SystemColors.Control;
            this.button_SaveAsciiFile.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_SaveAsciiFile.Image = ((System.Drawing.Image)(resources.GetObject("button_SaveAsciiFile.Image")));
            this.button_SaveAsciiFile.Location = new System.Drawing.Point(187, 14);
            this.button_SaveAsciiFile.Name = "button_SaveAsciiFile";
            this.button_SaveAsciiFile.Size = new System.Drawing.Size(34, 32);
            this.button_SaveAsciiFile.TabIndex = 11;
            this.button_SaveAsciiFile.UseVisualStyleBackColor = false;
            this.button_SaveAsciiFile.Click += new System.EventHandler(this.button_ExportFile_Click);
            // 
            // button_CloudMerge
            // 
            this.button_CloudMerge.BackColor = System.Drawing.SystemColors.Control;
            this.button_CloudMerge.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button_CloudMerge.Font = new System.Drawing.Font("Microsoft Sans Serif", 5.910448F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button_CloudMerge.Image = ((System.Drawing.Image)(resources.GetObject("button_CloudMerge.Image")));
            this.button_CloudMerge.Location = new System.Drawing.Point(222, 14);
            this.button_CloudMerge.Name = "button_CloudMerge";
            this.button_CloudMerge.Size = new System.Drawing.Size(34, 32);
            this.button_CloudMerge.TabIndex = 28;
            this.button_CloudMerge.UseVisualStyleBackColor = false;
            this.button_CloudMerge.Click += new System.EventHandler(this.Cloud_Merge_Click);
            // 
            // checkBox_saveBPC
            // 
            this.checkBox_saveBPC.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.checkBox_saveBPC.Checked = true;
            this.checkBox_saveBPC.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox_saveBPC.Location = new System.Drawing.Point(14, 244);
            this.checkBox_saveBPC.Name = "checkBox_saveBPC";
            this.checkBox_saveBPC.Size = new System.Drawing.Size(795, 22);
            this.checkBox_saveBPC.TabIndex = 29;
            this.checkBox_saveBPC.Text = "Save BPC";
            this.checkBox_saveBPC.UseVisualStyleBackColor = false;
            this.checkBox_saveBPC.CheckedChanged += new System.EventHandler(this.saveBPC_CheckedChanged);
            // 
            // CLoaderForm
            // 
            this.AcceptButton = this.button_Ok;
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(686, 327);
            this.Controls.Add(this.button_CloudMerge);
            this.Controls.Add(this.button_Draw);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.listView_Models);
            this.Controls.Add(this.button_LoadBinaryFile);
            this.Controls.Add(this.button_DeleteModel);
            this.Controls.Add(this.button_DeleteAll);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_WriteBinaryFile);
            this.Controls.Add(this.button_WriteBinaryFileAs);
            this.Controls.Add(this.button_LoadAsciiFile);
            this.Controls.Add(this.button_SaveAsciiFile);
            this.Controls.Add(this.checkBox_saveBPC);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(360, 231);
            this.Name = "CLoaderForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Carica Nuvole Punti";
            this.Closed += new System.EventHandler(this.PointCloudDialogInterface_Closed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PointCloudDialogInterface_FormClosing);
            this.Load += new System.EventHandler(this.PointCloudDialogInterface_Load);
            this.ResizeEnd += new System.EventHandler(this.CLoaderForm_Resize);
            this.ResumeLayout(false);

        }
    }

}
