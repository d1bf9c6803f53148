/*
 * Shows a small progress dialog while a point-cloud file is imported on a BackgroundWorker, then
 * reports how the import ended and closes itself. The constructor stores the folder, file name,
 * save flag and format, and the setters supply extra inputs that only some formats use; these must
 * be set before the form loads. Load registers the form in CRunningFormReference, disables the
 * loader form, starts the worker and a looping progress-bar timer. The worker picks one
 * CLoaderThread import call by format, and the completion handler maps cancel, result and error to
 * Terminating. Terminating shows a message or removes the partial model, then closes the form, and
 * Closed re-enables and reloads the loader form.
 */
using Quatania.CDTranslatorMgd;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

using Dizfs_namespaceMgd;

using PointCloudLoaderThread;

namespace PointCloudForm
{
    /// <summary>
    /// Private Form
    /// </summary>
    public class CLoaderThreadForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Chosen in HeavyWorkerCompleted: cancel gives ABORT_CLOSE, a result of 1 with no error
        /// gives NORMAL_CLOSE, anything else gives ERROR_CLOSE.
        /// </summary>
        private enum FormCloseType { NORMAL_CLOSE, ABORT_CLOSE, ERROR_CLOSE };

        /// <summary>
        /// Created on Load. It runs the import on the worker thread and, after a cancel, does the
        /// cleanup on the UI thread in Terminating.
        /// </summary>
        private CLoaderThread modelLoaderThread;
        private FormatType formatType;
        /// <summary>
        /// Used for every format, not only ASCII. Terminating joins it with asciiName using a
        /// backslash, so it holds the folder and asciiName holds the file name.
        /// </summary>
        private string asciiPath = "";
        private string asciiName = "";
        /// <summary>
        /// Passed unchanged to every Insert...Mgd call in HeavyWorker.
        /// </summary>
        private bool checkSaveBpcOnLoad = true;

        /// <summary>
        /// Created in the Load handler, not in InitializeComponent, so it exists only once the form
        /// has loaded.
        /// </summary>
        private System.ComponentModel.BackgroundWorker importationProcess;
        /// <summary>
        /// Registered in the components container and ticks at the default Timer interval, since
        /// none is set.
        /// </summary>
        private System.Windows.Forms.Timer progressBar_Timer;

        //
        // Thread-Safe Invocation Elements
        //
        private delegate void SetControlPropertyCallback(Control oControl, string propName, object propValue);
        private delegate void SetProgressBarCallback(Control oControl);
        /// <summary>
        /// Used by CloseForm to re-enter itself on the form's own thread.
        /// </summary>
        private delegate void CloseFormCallback(Form oForm);
        private System.Windows.Forms.ProgressBar progressBar_Tool;
        //
        //

        IDizionarioMgd diz = null;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button button_StopThread;
        private System.Windows.Forms.Label textBox_File;
        private System.Windows.Forms.Label textBox_Importation;

        /// <summary>
        /// Read only by the zfs branch of HeavyWorker, so SetIdzf must be called before the form
        /// loads when the format is zfs.
        /// </summary>
        private IDizf idizf;
        /// <summary>
        /// Read only by the fls branch of HeavyWorker.
        /// </summary>
        private PCDataFormatMgd _dataFormat;
        /// <summary>
        /// Read by the e57 branch, which takes Count without a null check, so SetDataFormatE57 must
        /// be called before loading an e57 file.
        /// </summary>
        private List<PCDataFormatMgd> _pcList;

        /// <summary>
        /// Constructor
        /// </summary>
        public CLoaderThreadForm()
        {
            // Dizionario
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            // 
            // Init GUI
            // 
            InitializeComponent();

            //
            // Traduzione del testo 
            //
            StringTraduction();
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path"></param>
        /// <param name="name"></param>
        /// <param name="saveBpcOnLoad"></param>
        /// <param name="format"></param>
        public CLoaderThreadForm(string path, string name, bool saveBpcOnLoad, FormatType format)
        {            
            // Dizionario
            diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

            // 
            // Init GUI
            // 
            InitializeComponent();

            //
            // Traduzione del testo 
            //
            StringTraduction();

            // These four values are read later on the worker thread in HeavyWorker and again in
            // Terminating.
            asciiPath = path;
            asciiName = name;
            checkSaveBpcOnLoad = saveBpcOnLoad;
            formatType = format;
        }

        public void SetIdzf(IDizf id)
        {
            idizf = id;
        }

        public IDizf GetIdzf()
        {
            return idizf;
        }

        public void SetDataFormatE57(List<PCDataFormatMgd> pcList)
        {
            _pcList = pcList;
        }

        public void SetDataFormat(PCDataFormatMgd format)
        {
            _dataFormat = format;
        }

        public PCDataFormatMgd GetDataFormat()
        {
            return _dataFormat;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                importationProcess.Dispose();
                progressBar_Timer.Dispose();
                progressBar_Tool.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Init GUI
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CLoaderThreadForm));
            this.button_StopThread = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_File = new System.Windows.Forms.Label();
            this.textBox_Importation = new System.Windows.Forms.Label();
            this.progressBar_Tool = new System.Windows.Forms.ProgressBar();
            this.progressBar_Timer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // button_StopThread
            // 
            this.button_StopThread.BackColor = System.Drawing.SystemColors.Control;
            this.button_StopThread.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button_StopThread.Location = new System.Drawing.Point(102, 123);
            this.button_StopThread.Name = "button_StopThread";
            this.button_StopThread.Size = new System.Drawing.Size(90, 22);
            this.button_StopThread.TabIndex = 2;
            this.button_StopThread.Text = "Annulla";
            this.button_StopThread.UseVisualStyleBackColor = false;
            this.button_StopThread.Click += new System.EventHandler(this.button_StopThread_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(11, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(31, 15);
            this.label1.TabIndex = 7;
            this.label1.Text = "File :";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_File
            // 
            this.textBox_File.AutoSize = true;
            this.textBox_File.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_File.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.textBox_File.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox_File.Location = new System.Drawing.Point(57, 15);
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.Size = new System.Drawing.Size(61, 15);
            this.textBox_File.TabIndex = 8;
            this.textBox_File.Text = "Nome File";
            // 
            // textBox_Importation
            // 
            this.textBox_Importation.AutoSize = true;
            this.textBox_Importation.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_Importation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.textBox_Importation.Location = new System.Drawing.Point(12, 47);
            this.textBox_Importation.Name = "textBox_Importation";
            this.textBox_Importation.Size = new System.Drawing.Size(134, 15);
            this.textBox_Importation.TabIndex = 11;
            this.textBox_Importation.Text = "Importazione in corso!...";
            // 
            // progressBar_Tool
            // 
            this.progressBar_Tool.BackColor = System.Drawing.Color.Silver;
            this.progressBar_Tool.Location = new System.Drawing.Point(11, 81);
            this.progressBar_Tool.Name = "progressBar_Tool";
            this.progressBar_Tool.Size = new System.Drawing.Size(271, 22);
            this.progressBar_Tool.Step = 1;
            this.progressBar_Tool.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar_Tool.TabIndex = 12;
            // 
            // progressBar_Timer
            // 
            this.progressBar_Timer.Tick += new System.EventHandler(this.progressBar_TimerAdvance);
            // 
            // CLoaderThreadForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(294, 157);
            this.ControlBox = false;
            this.Controls.Add(this.progressBar_Tool);
            this.Controls.Add(this.textBox_File);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBox_Importation);
            this.Controls.Add(this.button_StopThread);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(150, 150);
            this.Name = "CLoaderThreadForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Importazione Nuvole Punti";
            this.TopMost = true;
            this.Closed += new System.EventHandler(this.ImportDialogInterface_Closed);
            this.Load += new System.EventHandler(this.ImportDialogInterface_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Funzione di traduzione delle stringhe
        /// </summary>
        private void StringTraduction()
        {
            // Replaces the designer's Italian captions with the dictionary's translations. Load
            // later overwrites textBox_File with the file name.
            button_StopThread.Text = diz.TrMsg("Annulla");
            textBox_File.Text = diz.TrMsg("Nome File");
            textBox_Importation.Text =  diz.TrMsg("Importazione in corso!...");
            this.Text = diz.TrMsg("Importazione Nuvole Punti");
        }

        /// <summary>
        /// handle event Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportDialogInterface_Load(object sender, EventArgs e)
        {
            // A fresh loader object is created on each load, so no import state carries over from
            // an earlier dialog.
            modelLoaderThread = new CLoaderThread();            

            // ref to this form
            CRunningFormReference.loaderThreadForm = this;

            // disable  model list form
            if (CRunningFormReference.loaderForm != null)
                CRunningFormReference.loaderForm.ControlAbilitation(false);                       

            //
            // Init Data
            //
            textBox_File.Text = asciiName;
            // Resets the status text, because Terminating or a stop click may have changed it on a
            // form shown before.
            textBox_Importation.Text = diz.TrMsg("Importazione in corso!...");

            //
            importationProcess = new System.ComponentModel.BackgroundWorker();
            //
            importationProcess.WorkerSupportsCancellation = true;
            // Both handlers are attached before RunWorkerAsync, so the completion event cannot
            // fire unhandled.
            importationProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(HeavyWorker);
            importationProcess.RunWorkerCompleted += HeavyWorkerCompleted;            
            //
            importationProcess.RunWorkerAsync();
            


            //
            // ProgressBar Timer Starting Point
            //
            progressBar_Timer.Start();
            
        }

        /// <summary>
        /// Da utilizzare per importazione e, 
        /// ricostruire la lista dopo l'importazione
        /// gestione dell'errore anche.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeavyWorkerCompleted(object sender,
                         System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Read first because, after a cancel, reading e.Result throws
            // InvalidOperationException.
            bool isTaskCancelled = e.Cancelled;

            //
            // Termina timer progressBar
            //
            progressBar_Timer.Stop();

            // Imposta Bottone StopThread non visibile
            button_StopThread.Visible = false;
            // The stop button is hidden once the work has finished, since CancelAsync would have
            // nothing left to cancel.
            button_StopThread.Enabled = false;

            // progressBar al massimo
            progressBar_Tool.Value = progressBar_Tool.Maximum;

            //
            // destroy event binding
            //            
            ((System.ComponentModel.BackgroundWorker)sender).RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HeavyWorkerCompleted);
            ((System.ComponentModel.BackgroundWorker)sender).DoWork -= new System.ComponentModel.DoWorkEventHandler(HeavyWorker);
            // Unhooking Tick as well as stopping the timer keeps any Tick already queued from
            // moving the bar off its final full value.
            progressBar_Timer.Tick -= new System.EventHandler(progressBar_TimerAdvance);
            //

            if (isTaskCancelled == true)
            {
                Terminating(FormCloseType.ABORT_CLOSE);
            }
            else if (e.Error == null && (int)e.Result == 1)
            {
                // The && short-circuit means e.Result is read only when e.Error is null, because
                // reading Result after a worker exception throws. An import call returning 1
                // counts as success.
                Terminating(FormCloseType.NORMAL_CLOSE);
            }
            else // caso di fallimento per import modello
            {
                // Reached for a worker exception or for any import return value other than 1.
                Terminating(FormCloseType.ERROR_CLOSE);
            }

        }

        /// <summary>
        /// Makes the bar loop while the import gives no real progress. With the default Maximum of
        /// 100, Step 1 and the default 100 ms interval, one full sweep takes about 10 s before it
        /// wraps.
        /// </summary>
        private void progressBar_TimerAdvance(object sender, EventArgs e)
        {
            if (progressBar_Tool.Value < progressBar_Tool.Maximum)
            {
                progressBar_Tool.PerformStep();
            }
            else
            {
                // Wraps back to Minimum instead of stopping at full, so the bar keeps cycling.
                progressBar_Tool.Value = progressBar_Tool.Minimum;
            }
        }

        /// <summary>
        /// Aggiorna la lista all'uscita di questa form
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ImportDialogInterface_Closed(object sender, EventArgs e)
        {
            // ref to this form
            CRunningFormReference.loaderThreadForm = null;

            // enable form
            if (CRunningFormReference.loaderForm != null)
            {
                // Re-enables the loader form disabled in Load. Because this runs on Closed, it
                // also runs after an abort or an error.
                CRunningFormReference.loaderForm.ControlAbilitation(true);
                // reload model list                
                CRunningFormReference.loaderForm.ReloadList();
            }
        }


        /// <summary>
        /// handle event Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_StopThread_Click(object sender, System.EventArgs e)
        {
            // stop progressbar tool
            progressBar_Timer.Stop();

            //
            // Imposta proprietà oggetti, con invocazione sicura dei thread
            //
            this.SetControlProperty(button_StopThread, "enabled", false);
            // The property names are matched without regard to case by SetControlProperty, so
            // "enabled", "text" and "value" reach Enabled, Text and Value.
            this.SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione in sospensione!..."));
            this.SetControlProperty(progressBar_Tool, "value", progressBar_Tool.Maximum);
            //

            if (importationProcess.IsBusy)
            {
                // CancelAsync only sets CancellationPending. HeavyWorker checks it only after the
                // import call returns, so the running import is not interrupted, and the cancel
                // takes effect when the work ends.
                importationProcess.CancelAsync();
            }            
        }
        
        /// <summary>
        /// Imposta proprietà controllo per quel thread a cui appartengono, usando oggetto Invoker del controllo
        /// </summary>
        /// <param name="oControl"></param>
        /// <param name="propName"></param>
        /// <param name="propValue"></param>
        private void SetControlProperty(Control oControl, String propName, object propValue)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (oControl.InvokeRequired)
            {
                SetControlPropertyCallback d = new SetControlPropertyCallback(SetControlProperty);
                // Invoke is synchronous, so the caller waits until the UI thread has set the
                // property.
                oControl.Invoke(d, new object[] { oControl, propName, propValue });
            }
            else
            {        
                // Finds the property through reflection on the control's runtime type, comparing
                // upper-cased names. The first match is set and the loop stops; if no name
                // matches, nothing is changed and no error is raised.
                PropertyInfo[] properties = oControl.GetType().GetProperties();
                foreach (PropertyInfo item in properties)
                {
                    if (item.Name.ToUpper() == propName.ToUpper())
                    {
                        // SetValue throws if propValue cannot be assigned to the property's type,
                        // for example a string passed to Value.
                        item.SetValue(oControl, propValue, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Chiude una form, usando oggetto Invoker della form
        /// </summary>
        /// <param name="oForm"></param>
        private void CloseForm(Form oForm)
        {
            // InvokeRequired required compares the thread ID of the
            // calling thread to the thread ID of the creating thread.
            // If these threads are different, it returns true.
            if (oForm.InvokeRequired)
            {
                // Re-enters CloseForm on the form's thread, where InvokeRequired is false and
                // Close runs.
                CloseFormCallback d = new CloseFormCallback(CloseForm);
                oForm.Invoke(d, new object[] { oForm });
            }
            else
            {
                // Closing raises the Closed event, which clears the running-form reference and
                // reloads the loader form's list.
                oForm.Close();
            }
        }

        /// <summary>
        /// Call second thread to run
        /// Importa il modello attraverso funzione unmanaged dll e side effect sul manager C#
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HeavyWorker(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Starts at the success code, so a format that matches no branch, or an e57 list with
            // no cloud marked for import, still completes as a success.
            int importProcess = 1;
            
            if (formatType == FormatType.xyz)
            {               
                // Each branch makes one blocking call on the worker thread and keeps its integer
                // return code, where 1 means success to HeavyWorkerCompleted.
                importProcess = modelLoaderThread.InsertModelFromASCIIMgd(asciiPath, asciiName, checkSaveBpcOnLoad);
            }
            else if (formatType == FormatType.ply)
            {              
                importProcess = modelLoaderThread.InsertModelFromPLYMgd(asciiPath, asciiName, checkSaveBpcOnLoad);
            }
            else if (formatType == FormatType.zfs)
            {           
                importProcess = modelLoaderThread.InsertModelFromZFSMgd(asciiPath, asciiName, checkSaveBpcOnLoad, idizf);
            }
            else if (formatType == FormatType.las)
            {              
                importProcess = modelLoaderThread.InsertModelFromLASMgd(asciiPath, asciiName, checkSaveBpcOnLoad);
            }
            else if (formatType == FormatType.laz)
            {              
                importProcess = modelLoaderThread.InsertModelFromLAZMgd(asciiPath, asciiName, checkSaveBpcOnLoad);
            }
            else if(formatType == FormatType.fls)
            {
                importProcess = modelLoaderThread.InsertModelFromFLSMgd(asciiPath, asciiName, checkSaveBpcOnLoad, _dataFormat);
            }
            else if (formatType == FormatType.e57)
            {              
                // Every cloud whose _inImport is 1 is imported in list order. Each call overwrites
                // importProcess, so only the last imported cloud's code decides the outcome.
                for (int i = 0; i < _pcList.Count; i++)
                {
                    if (_pcList[i]._inImport == 1)
                    {
                        importProcess = modelLoaderThread.InsertModelFromE57Mgd(asciiPath, asciiName, checkSaveBpcOnLoad, _pcList[i]);
                    }
                }                
            }
            else if (formatType == FormatType.asc)
            {
                importProcess = modelLoaderThread.InsertModelFromASCMgd(asciiPath, asciiName, checkSaveBpcOnLoad);
            }

            // Checked only after the import has returned. If a stop was requested, Cancel is set
            // and Result stays unset, so the completion handler takes the abort path.
            if (importationProcess.CancellationPending)
            {
                e.Cancel = true;
            }
            else
            {
                e.Result = importProcess;
            }
        }

        /// <summary>
        /// In MainThread StopThread signal 
        /// Operazione da compiere alla chiusura del dialog con azione: Stop, Normale Chiusura
        /// </summary>
        /// <param name="closeType"></param>
        private void Terminating(FormCloseType closeType)
        {
            // Runs on the UI thread from HeavyWorkerCompleted, so the SetControlProperty calls
            // below set the properties directly.
            string messageBoxCaption = "";
            MessageBoxButtons messageBoxButtons = MessageBoxButtons.OK;

            switch (closeType)
            {
                case FormCloseType.NORMAL_CLOSE:
                    {
                        // Shows the final status before the blocking message box appears, so the
                        // text is visible while the box is open.
                        this.SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione terminata!"));
                        this.SetControlProperty(progressBar_Tool, "value", progressBar_Tool.Maximum);

                        string messageBoxText = diz.TrMsg("Importazione terminata!");
                        messageBoxCaption = diz.TrMsg("Manager Modelli");
                        System.Windows.Forms.MessageBox.Show(messageBoxText, messageBoxCaption, messageBoxButtons, MessageBoxIcon.Warning);
                    }
                    break;
                case FormCloseType.ABORT_CLOSE:
                    // After a stop, the model loaded under asciiName is destroyed, and then its
                    // binary file is removed.
                    modelLoaderThread.DestroyModelByNameMgd(asciiName);

                    // Builds the file path as folder, backslash, name; for folder D and name N
                    // this gives D\N.
                    string tmpName = asciiPath + "\\" + asciiName;
                    modelLoaderThread.DestroyModelBinaryFileMgd(tmpName);
                    break;
                // Failure path: no cleanup is done, and only the error status and message are
                // shown.
                case FormCloseType.ERROR_CLOSE:
                    {
                        this.SetControlProperty(textBox_Importation, "text", diz.TrMsg("Importazione terminata con errore!"));
                        this.SetControlProperty(progressBar_Tool, "value", progressBar_Tool.Maximum);

                        string messageBoxText = diz.TrMsg("Importazione terminata con errore!");
                        messageBoxCaption = diz.TrMsg("Manager Modelli");
                        System.Windows.Forms.MessageBox.Show(messageBoxText, messageBoxCaption, messageBoxButtons, MessageBoxIcon.Warning);
                    }
                    break;
                default:
                    break;
            }
            

            // Every outcome ends here, including the abort case, which shows no message box.
            CloseForm(this);
        }

    }
}
