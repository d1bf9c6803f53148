/*
 * Shows a small dialog that runs a triangulation of the given model name and selection list on a
 * BackgroundWorker, while a timer cycles a progress bar. On Load it registers itself in
 * CRunningFormReference, disables the loader and triangulator forms if they exist, and starts the
 * worker. On Closed it clears that reference and re-enables those forms. The completion handler
 * either reports success or, after a cancellation or an error, calls
 * DestroyTriangulateSelectionMgd with the same arguments, then closes the form. The
 * SetControlProperty and CloseForm helpers marshal to the UI thread when needed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.Reflection;

using PointCloudTriangulatorThread;

using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
	/// <summary>
	/// Descrizione di riepilogo per TriangulatorThreadForm.
	/// </summary>
	public class CTriangulatorThreadForm : System.Windows.Forms.Form
	{
		#pragma warning disable 0169,0108,0219        
		/// <summary>
		/// Created in the Load handler, so it is null until the form has loaded. Used by the worker
		/// and by the abort path.
		/// </summary>
		private PointCloudTriangulatorThread.CTriangulatorThread triangulatorThread;
				
		/// <summary>
		/// Set only by the two-argument constructor, together with nameSelList. With the
		/// parameterless constructor both stay null and are passed as such to the triangulation
		/// calls.
		/// </summary>
		private string modelName;
		private ArrayList nameSelList;
		private IDizionarioMgd diz;
		#pragma warning restore 0169

		/// <summary>
		/// Delegate types used to re-enter the helpers through Control.Invoke when they are called
		/// off the UI thread.
		/// </summary>
		private delegate void CloseFormCallback(Form oForm);
		private delegate void SetControlPropertyCallback(Control oControl, string propName, object propValue);
		private delegate void SetProgressBarCallback(Control oControl);

		// worker thread response signals
		private enum FormCloseType{
			/// <summary>
			/// NORMAL_CLOSE follows a completed run; ABORT_CLOSE follows a cancellation or an
			/// exception in the worker.
			/// </summary>
			NORMAL_CLOSE = 0,				
			ABORT_CLOSE
		}		
		
		#region Codice generato da Progettazione Windows Form
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_StopThread;
		private System.Windows.Forms.TextBox textBox_File;
		private System.Windows.Forms.TextBox textBox_Triangulation;
		/// <summary>
		/// Variabile di progettazione necessaria.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.ComponentModel.BackgroundWorker triangulationProcess;
		private System.Windows.Forms.Timer progressBar_Timer;
		private System.Windows.Forms.ProgressBar progressBar_Tool;
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
				// releasing locked resources
				triangulationProcess.Dispose();
				progressBar_Timer.Dispose();
				progressBar_Tool.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTriangulatorThreadForm));
			this.label1 = new System.Windows.Forms.Label();
			this.button_StopThread = new System.Windows.Forms.Button();
			this.textBox_File = new System.Windows.Forms.TextBox();
			this.textBox_Triangulation = new System.Windows.Forms.TextBox();
			this.progressBar_Tool = new System.Windows.Forms.ProgressBar();
			this.progressBar_Timer = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(9, 12);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(35, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "File :";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// button_StopThread
			// 
			this.button_StopThread.BackColor = System.Drawing.SystemColors.Control;
			this.button_StopThread.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_StopThread.Location = new System.Drawing.Point(110, 96);
			this.button_StopThread.Name = "button_StopThread";
			this.button_StopThread.Size = new System.Drawing.Size(75, 23);
			this.button_StopThread.TabIndex = 1;
			this.button_StopThread.Text = "Annulla";
			this.button_StopThread.UseVisualStyleBackColor = false;
			this.button_StopThread.Click += new System.EventHandler(this.button_StopThread_Click);
			// 
			// textBox_File
			// 
			this.textBox_File.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_File.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_File.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textBox_File.Location = new System.Drawing.Point(48, 12);
			this.textBox_File.Name = "textBox_File";
			this.textBox_File.Size = new System.Drawing.Size(236, 13);
			this.textBox_File.TabIndex = 3;
			this.textBox_File.Text = "Nome File";
			// 
			// textBox_Triangulation
			// 
			this.textBox_Triangulation.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_Triangulation.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_Triangulation.ForeColor = System.Drawing.SystemColors.ControlText;
			this.textBox_Triangulation.Location = new System.Drawing.Point(11, 36);
			this.textBox_Triangulation.Name = "textBox_Triangulation";
			this.textBox_Triangulation.Size = new System.Drawing.Size(273, 13);
			this.textBox_Triangulation.TabIndex = 6;
			this.textBox_Triangulation.Text = "Triangolazione in corso!...";
			// 
			// progressBar_Tool
			// 
			this.progressBar_Tool.BackColor = System.Drawing.Color.Silver;
			this.progressBar_Tool.Location = new System.Drawing.Point(12, 60);
			this.progressBar_Tool.Maximum = 100;
			this.progressBar_Tool.Name = "progressBar_Tool";
			this.progressBar_Tool.Size = new System.Drawing.Size(272, 19);
			this.progressBar_Tool.Step = 1;
			this.progressBar_Tool.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
			this.progressBar_Tool.TabIndex = 13;
			// 
			// progressBar_Timer
			// 
			this.progressBar_Timer.Tick += new System.EventHandler(this.progressBar_TimerAdvance);
			// 
			// CTriangulatorThreadForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(294, 132);
			this.ControlBox = false;
			this.Controls.Add(this.progressBar_Tool);
			this.Controls.Add(this.textBox_File);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_Triangulation);
			this.Controls.Add(this.button_StopThread);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Location = new System.Drawing.Point(150, 150);
			this.Name = "CTriangulatorThreadForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Triangolazione Nuvole Punti";
			this.TopMost = true;
			this.Closed += new System.EventHandler(this.CTriangulatorThreadForm_Closed);
			this.Load += new System.EventHandler(this.TriangulationDialogInterface_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
						
		/// <summary>
		/// Costruttore di classe
		/// </summary>
		public CTriangulatorThreadForm()
		{
			// The dictionary must exist before StringTraduction runs, because that method
			// translates the designer texts through TrMsg.
			diz=(IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

			//
			// Necessario per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
			StringTraduction();
		}

		public CTriangulatorThreadForm(string selModel, ArrayList indexList)
		{
			diz=(IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

			//
			// Necessario per il supporto di Progettazione Windows Form
			//
			InitializeComponent();
			StringTraduction();
			modelName = selModel;
			nameSelList = indexList;		
		}
		
		#region Metodi privati
		/// <summary>
		/// Pulire le risorse in uso.
		/// </summary>
		~CTriangulatorThreadForm()
		{
		}

		/// <summary>
		/// Replaces the designer's Italian texts with translated ones. textBox_File is overwritten
		/// again with the model name on Load.
		/// </summary>
		private void StringTraduction(){
			button_StopThread.Text			= diz.TrMsg("Annulla");

			textBox_File.Text				= diz.TrMsg("Nome File");
			textBox_Triangulation.Text		= diz.TrMsg("Triangolazione in corso!...");
			this.Text						= diz.TrMsg("Triangolazione Nuvole Punti");
		}

		private void TriangulationDialogInterface_Load(object sender, System.EventArgs e)
		{
			triangulatorThread = new CTriangulatorThread();

			// Registering here and clearing the reference in the Closed handler lets other forms
			// see that a triangulation is running. The other two forms stay disabled for the
			// dialog's lifetime.
			CRunningFormReference.triangulatorThreadForm = this;
            if (CRunningFormReference.loaderForm != null)
			{
				CRunningFormReference.loaderForm.ControlAbilitation(false);
			}
			if (CRunningFormReference.triangulatorForm != null)
			{
				CRunningFormReference.triangulatorForm.ControlAbilitation(false);
			}	

			textBox_File.Text				= modelName;
			textBox_Triangulation.Text		= diz.TrMsg("Triangolazione in corso!...");

			// The worker is created here rather than in InitializeComponent, so this field is
			// assigned only once the form has loaded.
			triangulationProcess = new System.ComponentModel.BackgroundWorker();
			triangulationProcess.WorkerSupportsCancellation = true;
			triangulationProcess.DoWork += new System.ComponentModel.DoWorkEventHandler(HeavyWorker);
			triangulationProcess.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(HeavyWorkerCompleted);
			// RunWorkerAsync is called from the UI thread, so RunWorkerCompleted is raised back on
			// it and HeavyWorkerCompleted can touch controls directly.
			triangulationProcess.RunWorkerAsync();

			progressBar_Timer.Start();
		}


		private void CTriangulatorThreadForm_Closed(object sender, System.EventArgs e)
		{
			CRunningFormReference.triangulatorThreadForm = null;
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
		/// CancelAsync only sets CancellationPending. The running triangulation call is not
		/// interrupted, so the worker finishes only when that call returns.
		/// </summary>
		private void button_StopThread_Click(object sender, System.EventArgs e)
		{
			progressBar_Timer.Stop();			
			SetControlProperty(button_StopThread,"enabled",false);
			SetControlProperty(textBox_Triangulation,"text",diz.TrMsg("Triangolazione in sospensione!..."));
			SetControlProperty(progressBar_Tool, "value", progressBar_Tool.Maximum);
			// IsBusy avoids calling CancelAsync after the worker has already finished.
			if (triangulationProcess.IsBusy)
			{
				triangulationProcess.CancelAsync();
			}
		}

		/// <summary>
		/// The bar animates rather than measuring real progress. With Step 1 and Maximum 100, it
		/// rises one unit per tick and, once it reaches 100, jumps back to Minimum.
		/// </summary>
		private void progressBar_TimerAdvance(object sender, System.EventArgs e)
		{
			if (progressBar_Tool.Value < progressBar_Tool.Maximum)
			{
				progressBar_Tool.PerformStep();
			}
			else
			{
				progressBar_Tool.Value = progressBar_Tool.Minimum;
			}
		}

		/// <summary>
		/// Sets a property by name through reflection, comparing names case-insensitively, so
		/// "text" matches Text. Only the first match is set, and an unknown name does nothing. From
		/// another thread, Invoke blocks until the UI thread has run the call.
		/// </summary>
		private void SetControlProperty(Control oControl, string propName, object propValue)
		{
			if (oControl.InvokeRequired) 
			{                
				SetControlPropertyCallback d = new SetControlPropertyCallback(SetControlProperty);
				oControl.Invoke(d, new object[] {oControl, propName, propValue });
			}
			else 
			{
				Type t = oControl.GetType();
				PropertyInfo[] props = t.GetProperties();
				foreach (PropertyInfo p in props) 
				{
					if (p.Name.ToUpper() == propName.ToUpper()) 
					{
						p.SetValue(oControl, propValue, null);
						break;
					}
				}
			}
		}

		/// <summary>
		/// Uses the same Invoke pattern, so Close always runs on the form's own thread.
		/// </summary>
		private void CloseForm(Form oForm)
		{
			if (oForm.InvokeRequired) 
			{                
				CloseFormCallback d = new CloseFormCallback(CloseForm);
				oForm.Invoke(d, new object[] {oForm});
			}
			else
			{
				oForm.Close();
			}
		}

		/// <summary>
		/// Runs on a thread-pool thread. CancellationPending is checked only after
		/// TriangulateSelectionMgd returns, and setting e.Cancel then makes RunWorkerCompleted
		/// report Cancelled. An exception thrown here arrives as e.Error in the completion handler.
		/// </summary>
		private void HeavyWorker(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			triangulatorThread.TriangulateSelectionMgd(modelName, nameSelList);
			if(triangulationProcess.CancellationPending)
			{
				e.Cancel = true;
				return;
			}
		}
        
		private void HeavyWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// Holds true when the worker was cancelled or failed, which selects the abort path below.
			bool aborted = e.Cancelled || e.Error != null;
			// Ripristino dello stato iniziale su Tool Dialog
			progressBar_Timer.Stop();
			button_StopThread.Visible = false;
			button_StopThread.Enabled = false;
			progressBar_Tool.Value = progressBar_Tool.Maximum;

			((BackgroundWorker)sender).RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(HeavyWorkerCompleted);
			((BackgroundWorker)sender).DoWork -= new System.ComponentModel.DoWorkEventHandler(HeavyWorker);
			// Detaching the handlers keeps any late timer tick or repeated completion from
			// reaching this form once it starts closing.
			progressBar_Timer.Tick -= new System.EventHandler(progressBar_TimerAdvance);

			if (aborted)
			{
				Terminating(FormCloseType.ABORT_CLOSE);
			}
			else
			{
				Terminating(FormCloseType.NORMAL_CLOSE);
			} 
		}

		private void Terminating(FormCloseType closeType)
		{
			string strMsg		 ="";
			string strTitle		 ="";
			MessageBoxButtons oButton = MessageBoxButtons.OK;

			switch(closeType)
			{
				case FormCloseType.NORMAL_CLOSE:
					SetControlProperty(textBox_Triangulation, "text", diz.TrMsg("Triangolazione terminata!"));
					SetControlProperty(progressBar_Tool, "value", progressBar_Tool.Maximum);
					strMsg					 = diz.TrMsg("Triangolazione terminata!");
					strTitle				 = diz.TrMsg("Triangolazioni");
					MessageBox.Show(strMsg, strTitle, oButton, MessageBoxIcon.Warning);
					break;
				
				case FormCloseType.ABORT_CLOSE:
					// Receives the same model name and list that were passed to the triangulation.
					triangulatorThread.DestroyTriangulateSelectionMgd(modelName, nameSelList);
					break;
			}			
			// Closing raises Closed, which clears the running reference and re-enables the other
			// forms.
			CloseForm(this);	
		}
		#endregion
	}
}
