using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;

using Quatania.GenericDatoMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;

using PointCloudIsocurveThread;
using PointCloudForm;
using System.Collections.Generic;
using Quatania.CDFoundationMix;

namespace PointCloudForm
{
    /// <summary>
    /// Summary description for IsocurvesDialogInterface
    /// </summary>
    public class CIsoThreadForm : System.Windows.Forms.Form
    {
        // my stuff ---------------------------------------------------------------------
        /// <summary>
        /// Oggetto di comunicazione con il thread di creazione delle isocurve.
        /// </summary>
        private PointCloudIsocurveThread.CIsocurveThread ?_creaisocurvesThread = null;
        /// <summary>
        /// Analysis parameters kept as received and passed unchanged to CreateIsoCurves by
        /// WorkerThread1.
        /// </summary>
        private string _modelName;
        private string _selectionName;
        private string _layname;
        private double _minelev;
        private double _maxelev;
        private double _equidist;
        private int _draw_isocurve;
        private int _draw_curveA;
        private int _passo_curveA;
        private int _draw_curveB;
        private int _passo_curveB;
        private int _draw_isocolor_pts;
        private Point3DMgd _legend_pt;

        /// <summary>
        /// Nome del file di PointCloud.
        /// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }

        /// <summary>
        /// Thread di creazione.
        /// </summary>
        private Thread _curvesThread = null;	

        /// <summary>
        /// Thread di aggiornamento della barra di progresso.
        /// </summary>
        private Thread _progressThread = null;

        /// <summary>
        /// Dizionario di traduzioni.
        /// </summary>
        private IDizionarioMgd _diz;

        /// <summary>
        /// Filled once by the parameterised constructor; it stays empty when the parameterless
        /// constructor is used.
        /// </summary>
        private List<CDColorRangeMgd> _colorList = new List<CDColorRangeMgd>();
        // fine MY stuff -------------------------------------------------------------------------

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox_File;
        private System.Windows.Forms.ProgressBar progressBar_curve;
        private System.Windows.Forms.Button button_StopThread;
        private System.Windows.Forms.TextBox textBox_curves;

        /// <summary>
        /// Costruttore della classe.
        /// </summary>
        public CIsoThreadForm()
        {
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll"); ;

            //
            // Required for Windows Form Designer support
            //	
            InitializeComponent();

            // Must follow InitializeComponent, because it writes translated texts into the
            // controls created there. It also needs _diz to be set already.
            StringTranslate();
        }
		
        public CIsoThreadForm(string selModel, string selectionName, string layname, double minelev,
            double maxelev, double equidist, int isocurve_princ, int draw_curveA, int passo_curveA, int draw_curveB, int passo_curveB,
            int isocolor_pts, List<ColorData> colors, Point3DMgd legend_pt)
		{
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

			//
			// Required for Windows Form Designer support
			//	
			InitializeComponent();

            StringTranslate();

			_modelName			=	selModel;
			_selectionName		=	selectionName;
			_layname			=	layname;
			_minelev			=	minelev;
			_maxelev			=	maxelev;
			_equidist			=	equidist;
            _draw_isocurve      =   isocurve_princ;
            _draw_curveA        =   draw_curveA;
            _passo_curveA       =   passo_curveA;
            _draw_curveB        =   draw_curveB;
            _passo_curveB       =   passo_curveB;
            _draw_isocolor_pts  =   isocolor_pts;
            _legend_pt          =   legend_pt;

            // Each ColorData becomes one range, in the same order: _from goes to Min, _to to Max
            // and _col to Color. An empty list gives an empty _colorList, and a null list throws
            // here.
            for (int i = 0; i < colors.Count; i++)
            {
                CDColorRangeMgd r = new CDColorRangeMgd();
                r.Color = colors[i]._col;
                r.Max = colors[i]._to;
                r.Min = colors[i]._from;
                _colorList.Add(r);
            }
		}

        /// <summary>
        /// Traduzione stringhe form.
        /// </summary>
        private void StringTranslate()
        {
            this.button_StopThread.Text = _diz.TrMsg("Annulla");
            this.textBox_File.Text = _diz.TrMsg("Nome File");
            this.textBox_curves.Text = _diz.TrMsg("Analisi altimetrica in corso!...");
            this.Text = _diz.TrMsg("Analisi altimetrica su Nuvole Punti");
        }

        /// <summary>
        /// Thread di creazione analisi altimetrica.
        /// In caso di esito negativo viene chiamata la funzione "Terminating" 
        /// con <see cref="FormCloseType.NORESULT_CLOSE"/>, altrimenti con 
        /// <see cref="FormCloseType.NORMAL_CLOSE"/>.
        /// </summary>
        public void WorkerThread1()
        {
            // Runs on the creation thread. The boolean result picks the close type: false reports
            // that no analysis was made, true that it finished.
            if (!_creaisocurvesThread.CreateIsoCurves(_modelName, _selectionName, _layname, _minelev, _maxelev, _equidist,
                _draw_isocurve, _draw_curveA, _passo_curveA, _draw_curveB, _passo_curveB,
                _draw_isocolor_pts, _colorList, _legend_pt))
            {
                Terminating(FormCloseType.NORESULT_CLOSE);
            }
            else
            {
                Terminating(FormCloseType.NORMAL_CLOSE);
            }
        }

        /// <summary>
        /// Aggiorna ciclicamente la barra di progresso.
        /// </summary>
        public void WorkerThread2()
        {
            // This loop has no exit condition of its own; it runs until the thread is stopped from
            // outside. Terminating calls Interrupt on it.
            while (true)
            {
                // The empty loop only spaces out the steps, so how fast the bar moves depends on
                // processor speed.
                for (int i = 0; i < 10000000; i++)
                {
                }
                SetProgressBar(progressBar_curve);
            }
        }

        /// <summary>
        /// Funzione chiamata dal thread sotto chiamante per permettere l'update della progress bar tramite delegato.
        /// Quando la barra raggiunge il massimo viene azzerata.
        /// </summary>
        /// <param name="oControl"> Variabile di tipo <see cref="Control"></see> </param> 
        private void SetProgressBar(Control oControl)
        {
            // Off the UI thread the call is sent again through Invoke, which blocks until the UI
            // thread has run it. There InvokeRequired is false, so the else branch runs.
            if (oControl.InvokeRequired)
            {
                SetProgressBarCallback delCallback1 = new SetProgressBarCallback(SetProgressBar);
                oControl.Invoke(delCallback1, new object[] { oControl });
            }
            else
            {
                ((ProgressBar)oControl).PerformStep();
                // The bar cycles instead of measuring progress. With Maximum 1000 and Step 1, the
                // 1000th step reaches 1000 and the value drops back to 0.
                if (((ProgressBar)oControl).Value == ((ProgressBar)oControl).Maximum)
                    ((ProgressBar)oControl).Value = 0;
            }
        }

        /// <summary>
        /// Questa funzione di sicurezza consente di meglio evidenziare gli 
        /// eventuali errori e di indirizzare il debugging al punto giusto. 
        /// Per evitare questi problemi <b>non è possibile</b> aggiornare 
        /// la GUI da un thread <b>non proprietario</b> degli oggetti. In .NET tutti i controlli Winform 
        /// sono oggetti di .NET con all’atto pratico finalizzati alla GUI.
        /// </summary>
        /// <param name="oControl"> Variabile di tipo <see cref="Control"></see>. </param>
        /// <param name="propName"> Stringa rappresentante il nome della proprietà. </param>
        /// <param name="propValue"> Variabile di tipo <see cref="object"></see>. </param>
        private void SetControlProperty(Control oControl,string propName, object propValue)
        {
            // Same marshalling as SetProgressBar: the property is written only on the thread that
            // owns the control.
            if (oControl.InvokeRequired)
            {
                SetControlPropertyCallback delCallback2 = new SetControlPropertyCallback(SetControlProperty);
                oControl.Invoke(delCallback2, new object[] { oControl, propName, propValue });
            }
            else
            {
                System.Reflection.PropertyInfo[] propInfo;
                propInfo = oControl.GetType().GetProperties();
                foreach (System.Reflection.PropertyInfo pi in propInfo)
                {
                    // Names match case-insensitively, so callers pass "text", "value" and
                    // "enabled". The first matching property is written, and a name that matches
                    // no property is ignored. The value must suit the property type, and for
                    // ProgressBar.Value it must lie between Minimum and Maximum, or SetValue
                    // throws.
                    if (pi.Name.ToUpper() == propName.ToUpper())
                    {
                        pi.SetValue(oControl, propValue, null);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Chiude la form indicata a mezzo di thread.
        /// </summary>
        /// <param name="oForm"> Variabile di tipo <see cref="Form"> </see></param>
        private void CloseForm(Form oForm)
        {
            // Close must run on the UI thread; Invoke blocks the calling worker until it has.
            if (oForm.InvokeRequired)
            {
                CloseFormCallback delCallback3 = new CloseFormCallback(CloseForm);
                oForm.Invoke(delCallback3, new object[] { oForm });
            }
            else
                oForm.Close();
        }


        private void IsoCurvesDialogInterface_Load(object sender, System.EventArgs e)
        {
            this.button_StopThread.Visible = false;
            this.progressBar_curve.Visible = false;
            // With a window height of 100, the button at client y=118 lies outside the visible
            // area.
            System.Drawing.Size s = this.Size;
            s.Height = 100;
            this.Size = s;

            //Abilito/Disabilito Controlli
            if (CRunningFormReference.loaderForm != null)
            {
                CRunningFormReference.loaderForm.ControlAbilitation(false);
            }
            if (CRunningFormReference.triangulatorForm != null)
            {
                CRunningFormReference.triangulatorForm.ControlAbilitation(false);
            }

            //Carico sulle Textbox il nome del file e lo stato dell'analisi
            this.textBox_File.Text = _modelName;
            this.textBox_curves.Text = _diz.TrMsg("Analisi altimetrica in corso!...");

        }

        private void CIsoThreadForm_Closed(object sender, System.EventArgs e)
        {
            // Cleared first so the shared reference no longer points at this closed dialog; then
            // the other forms are re-enabled.
            CRunningFormReference.isocurveThreadForm = null;

            if (CRunningFormReference.loaderForm != null)
            {
                CRunningFormReference.loaderForm.ControlAbilitation(true);
            }
            if (CRunningFormReference.triangulatorForm != null)
            {
                CRunningFormReference.triangulatorForm.ControlAbilitation(true);
            }
        }

        /// <summary>
        /// Enumerazione rapresentante i tre casi di chiusura form:
        ///  normale;
        ///  obbligatoria per interruzione;
        ///  senza risultato.
        /// </summary>
        private enum FormCloseType
        {
            /// <summary>
            /// NORMAL_CLOSE is 0; the other two take 1 and 2 in declaration order.
            /// </summary>
            NORMAL_CLOSE = 0,
            ABORT_CLOSE,
            NORESULT_CLOSE
        };

        /// <summary>
        ///  Funzione utilizzata dai metodi button_StopThread_Click e WorkerThread1 
        ///  per terminare correttamente l'analisi altimetrica in tutte le casistiche:
        ///  1)	Caso di chiusura dell’analisi avvenuta normalmente => FormCloseType.NORMAL_CLOSE
        ///  2)	Caso in cui l’analisi non abbia prodotto un risultato valido => FormCloseType.NORESULT_CLOSE
        ///  3) Quando richiesta la chiusura da parte dell’utente tramite la pressione 
        ///     del pulsante Annulla, previa conferma => FormCloseType.ABORT_CLOSE
        ///  Alla conferma del messaggio la form viene chiusa.
        /// </summary>
        /// <param name="closeType"> Variabile di tipo <see cref="FormCloseType"></see> 
        ///  nella quale è memorizzata la causa della chiusura della form.</param> 
        private void Terminating(FormCloseType closeType)
        {
            // dialogResult starts as 0 (DialogResult.None), so the form closes only if a message
            // box below returned OK. Cancelling the abort prompt leaves the dialog open and
            // neither thread is interrupted.
            string tempStr = "";
            DialogResult dialogResult = 0;

            switch (closeType)
            {
                case FormCloseType.NORMAL_CLOSE:
                    // Interrupt is sent before the bar is set to Maximum, because a further
                    // SetProgressBar step would wrap the value back to 0.
                    _progressThread.Interrupt();

                    SetControlProperty(this.textBox_curves, "text", _diz.TrMsg("Analisi altimetrica terminata!"));
                    // Maximum is 1000, the highest value the bar accepts.
                    SetControlProperty(this.progressBar_curve, "value", this.progressBar_curve.Maximum);
                    
                    string msg1 = _diz.TrMsg("Analisi altimetrica terminata!");
                    tempStr = _diz.TrMsg("Analisi altimetrica");
                    MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                    dialogResult = MessageBox.Show(msg1, tempStr, buttons1, MessageBoxIcon.Warning);
                    
                    break;
                
                case FormCloseType.NORESULT_CLOSE:
                    _progressThread.Interrupt();

                    this.SetControlProperty(this.textBox_curves, "text", _diz.TrMsg("Analisi altimetrica non eseguita!"));
                    this.SetControlProperty(this.progressBar_curve, "value", this.progressBar_curve.Maximum);

                    string msg2 = _diz.TrMsg("Analisi altimetrica non eseguita!");
                    tempStr = _diz.TrMsg("Analisi altimetrica");
                    MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                    dialogResult = MessageBox.Show(msg2, tempStr, buttons2, MessageBoxIcon.Warning);

                    break;

                case FormCloseType.ABORT_CLOSE:
                    string msg3 = _diz.TrMsg("Sospendere la creazione dell'analisi altimetrica ?");
                    tempStr = _diz.TrMsg("Analisi altimetrica");
                    MessageBoxButtons buttons = MessageBoxButtons.OKCancel;
                    dialogResult = MessageBox.Show(msg3, tempStr, buttons, MessageBoxIcon.Warning);
                    // Runs only after confirmation. The button is disabled so a second abort
                    // cannot start. Then both threads are interrupted, and Join waits for the
                    // creation thread to end before the form is closed.
                    if (dialogResult == DialogResult.OK)
                    {
                        SetControlProperty(this.button_StopThread, "enabled", false);
                        SetControlProperty(this.textBox_curves, "text", _diz.TrMsg("Creazione analisi in sospensione!..."));
                        SetControlProperty(this.progressBar_curve, "value", this.progressBar_curve.Maximum);
                        _progressThread.Interrupt();

                        _curvesThread.Interrupt();
                        _curvesThread.Join();
                    }
                    
                    break;
            }

            if (dialogResult == DialogResult.OK)
            {
                CloseForm(this);
            }
            return;
        }

        /// <summary>
        /// Viene visualizzato il messaggio autodescrittivo che segue ed 
        /// alle successive eventuali conferme da parte dell’utente viene 
        /// chiamata la funzione "Terminating" che effettua effettivamente le 
        /// operazioni di stop.
        /// </summary>
        /// <param name="sender"> Oggetto che chiama la funzione e gli appartiene. </param>
        /// <param name="e"> Parametro utilizzato in casi particolari di passaggio parametri. </param> 
        private void button_StopThread_Click(object sender, System.EventArgs e)
        {
            this.Terminating(FormCloseType.ABORT_CLOSE);
        }

        /// <summary>
        /// Mostra l'esito dell'operazione e chiude la form.
        /// </summary>
        /// <param name="ret">true se l'operazione è stata eseguita con successo</param>
        internal void CloseDialog(bool ret)
        {

            // Repeats the success and failure reporting of Terminating but interrupts no thread.
            string tempStr = "";
            DialogResult dialogResult = 0;
            if (ret)
            {
                SetControlProperty(this.textBox_curves, "text", _diz.TrMsg("Analisi altimetrica terminata!"));
                SetControlProperty(this.progressBar_curve, "value", this.progressBar_curve.Maximum);

                string msg1 = _diz.TrMsg("Analisi altimetrica terminata!");
                tempStr = _diz.TrMsg("Analisi altimetrica");
                MessageBoxButtons buttons1 = MessageBoxButtons.OK;
                dialogResult = MessageBox.Show(msg1, tempStr, buttons1, MessageBoxIcon.Warning);
            }
            else
            {
                SetControlProperty(this.textBox_curves, "text", _diz.TrMsg("Analisi altimetrica non eseguita!"));
                SetControlProperty(this.progressBar_curve, "value", this.progressBar_curve.Maximum);

                string msg2 = _diz.TrMsg("Analisi altimetrica non eseguita!");
                tempStr = _diz.TrMsg("Analisi altimetrica");
                MessageBoxButtons buttons2 = MessageBoxButtons.OK;
                dialogResult = MessageBox.Show(msg2, tempStr, buttons2, MessageBoxIcon.Warning);

            }

            // Closes only when the message box returned OK.
            if (dialogResult == DialogResult.OK)
            {
                CloseForm(this);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.textBox_File = new System.Windows.Forms.TextBox();
            this.progressBar_curve = new System.Windows.Forms.ProgressBar();
            this.button_StopThread = new System.Windows.Forms.Button();
            this.textBox_curves = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(32, 16);
            this.label1.TabIndex = 0;
            this.label1.Text = "File:";
            // 
            // textBox_File
            // 
            this.textBox_File.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_File.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_File.Location = new System.Drawing.Point(64, 15);
            this.textBox_File.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_File.Name = "textBox_File";
            this.textBox_File.Size = new System.Drawing.Size(309, 15);
            this.textBox_File.TabIndex = 1;
            this.textBox_File.Text = "Nome File";
            // 
            // progressBar_curve
            // 
            this.progressBar_curve.Location = new System.Drawing.Point(16, 74);
            this.progressBar_curve.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.progressBar_curve.Maximum = 1000;
            this.progressBar_curve.Name = "progressBar_curve";
            this.progressBar_curve.Size = new System.Drawing.Size(364, 20);
            this.progressBar_curve.Step = 1;
            this.progressBar_curve.TabIndex = 3;
            // 
            // button_StopThread
            // 
            this.button_StopThread.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_StopThread.Location = new System.Drawing.Point(147, 118);
            this.button_StopThread.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.button_StopThread.Name = "button_StopThread";
            this.button_StopThread.Size = new System.Drawing.Size(100, 28);
            this.button_StopThread.TabIndex = 4;
            this.button_StopThread.Text = "Annulla";
            this.button_StopThread.UseVisualStyleBackColor = true;
            this.button_StopThread.Click += new System.EventHandler(this.button_StopThread_Click);
            // 
            // textBox_curves
            // 
            this.textBox_curves.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_curves.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_curves.Location = new System.Drawing.Point(15, 44);
            this.textBox_curves.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.textBox_curves.Name = "textBox_curves";
            this.textBox_curves.Size = new System.Drawing.Size(364, 15);
            this.textBox_curves.TabIndex = 5;
            this.textBox_curves.Text = "Analisi altimetrica in corso!...";
            // 
            // CIsoThreadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(120F, 120F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.button_StopThread;
            this.ClientSize = new System.Drawing.Size(397, 160);
            this.Controls.Add(this.textBox_curves);
            this.Controls.Add(this.button_StopThread);
            this.Controls.Add(this.progressBar_curve);
            this.Controls.Add(this.textBox_File);
            this.Controls.Add(this.label1);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "CIsoThreadForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Analisi altimetrica su Nuvole Punti";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.IsoCurvesDialogInterface_Load);
            this.Closed += new System.EventHandler(this.CIsoThreadForm_Closed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// These delegate signatures match the methods they call again through Control.Invoke,
        /// whose argument arrays must fit them.
        /// </summary>
        private delegate void CloseFormCallback(Form oForm);

        private delegate void SetControlPropertyCallback(Control oControl, string propName, object propValue);

        private delegate void SetProgressBarCallback(Control oControl);
    }
}
