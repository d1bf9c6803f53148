/*
 * Dialog that lets the user pick a point-cloud entity and move three tabbed boxes (Box 1 to 3),
 * each driven by its own 0–1000 slider, through a PointCloudSelector.CSelector instance. Load
 * creates that selector, registers the form in CRunningFormReference.selectorForm and preselects
 * an entity. All filter controls stay disabled until the check box turns filtering on. Each
 * control event then forwards the active tab index plus a slider value, range or thickness to the
 * selector, and usually calls RefreshMgd. Closed switches selection off, disposes the selector and
 * clears the static reference, so the selector only lives between Load and Closed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PointCloudForm
{
	/// <summary>
	/// Descrizione di riepilogo per CSelectorForm.
	/// </summary>
	public class CSelectorForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Created in Load only to look up an entity that is already selected when the dialog
		/// opens, and that entity's id.
		/// </summary>
		private PointCloudSetter.CSetter _entitySetter;
		/// <summary>
		/// Created at the start of Load and disposed in Closed; every event handler uses it without
		/// a null check, so none of them must run outside that window.
		/// </summary>
		private PointCloudSelector.CSelector modelSelector;
		/// <summary>
		/// Holds the last non-empty entity name, from Load or from button_Selection_Click, and is
		/// the key passed when saved selections are listed.
		/// </summary>
		private string modelName;
		/// <summary>
		/// Holds the range chosen in the combo box; Load sets it to 100.0 by hand and it is then
		/// sent with every slider move and origin change.
		/// </summary>
		private double rangeSelected;
		/// <summary>
		/// Supplies the translated text for every user-visible string through TrMsg.
		/// </summary>
		private Quatania.CDTranslatorMgd.IDizionarioMgd diz;		

		private System.ComponentModel.Container components;
		private System.Windows.Forms.TabPage tabPage_Box1;
		private System.Windows.Forms.TabPage tabPage_Box2;
		private System.Windows.Forms.TabPage tabPage_Box3;
		private System.Windows.Forms.TabControl tabControl_Selection;
		private System.Windows.Forms.TrackBar trackBar_Box1;
		private System.Windows.Forms.TrackBar trackBar_Box3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox comboBox_Range;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_Thickness;        
        private System.Windows.Forms.CheckBox checkBox_OnOff;
		private System.Windows.Forms.Label label_MaxRange;
		private System.Windows.Forms.Label label_MinRange;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Button button_Help;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.TextBox textBox_EntityName;
        private System.Windows.Forms.Button button_Selection;
        private System.Windows.Forms.Button button_3Point;
        private System.Windows.Forms.Button button_SaveSelection;
        private System.Windows.Forms.Button button_FilterOrigin;
        private System.Windows.Forms.TrackBar trackBar_Box2;
        private System.Windows.Forms.Button button_2Point;			
		private System.Windows.Forms.Button button_Color;

		/// <summary>
		/// constructor.
		/// </summary>
		public CSelectorForm()
		{
			// The dictionary must be loaded before StringTraduction runs below, which uses it.
			diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			//
			// Necessario per il supporto della finestra di progettazione
			//
			InitializeComponent();

			// Runs after InitializeComponent because it overwrites texts on controls that method
			// creates.
			StringTraduction();
		}

		/// <summary>
		/// destructor.
		/// </summary>
		~CSelectorForm()
		{
		}

        /// <summary>
		/// Release resources in use.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer
			// path.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Codice generato da Progettazione Windows Form
		/// <summary>
		/// Metodo necessario per il supporto della finestra di progettazione. 
		/// Non modificare il contenuto del metodo con l'editor di codice.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSelectorForm));
            tabControl_Selection = new System.Windows.Forms.TabControl();
            tabPage_Box1 = new System.Windows.Forms.TabPage();
            label_MaxRange = new System.Windows.Forms.Label();
            label_MinRange = new System.Windows.Forms.Label();
            trackBar_Box1 = new System.Windows.Forms.TrackBar();
            tabPage_Box2 = new System.Windows.Forms.TabPage();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            trackBar_Box2 = new System.Windows.Forms.TrackBar();
            tabPage_Box3 = new System.Windows.Forms.TabPage();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            trackBar_Box3 = new System.Windows.Forms.TrackBar();
            comboBox_Range = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            textBox_Thickness = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            checkBox_OnOff = new System.Windows.Forms.CheckBox();
            button_OK = new System.Windows.Forms.Button();
            button_Cancel = new System.Windows.Forms.Button();
            button_Help = new System.Windows.Forms.Button();
            textBox_EntityName = new System.Windows.Forms.TextBox();
            button_Selection = new System.Windows.Forms.Button();
            button_3Point = new System.Windows.Forms.Button();
            button_Color = new System.Windows.Forms.Button();
            button_SaveSelection = new System.Windows.Forms.Button();
            button_FilterOrigin = new System.Windows.Forms.Button();
            button_2Point = new System.Windows.Forms.Button();
            tabControl_Selection.SuspendLayout();
            tabPage_Box1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box1)).BeginInit();
            tabPage_Box2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box2)).BeginInit();
            tabPage_Box3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box3)).BeginInit();
            SuspendLayout();
            // 
            // tabControl_Selection
            // 
            tabControl_Selection.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            tabControl_Selection.Controls.Add(tabPage_Box1);
            tabControl_Selection.Controls.Add(tabPage_Box2);
            tabControl_Selection.Controls.Add(tabPage_Box3);
            tabControl_Selection.Location = new Point(184, 56);
            tabControl_Selection.Name = "tabControl_Selection";
            tabControl_Selection.SelectedIndex = 0;
            tabControl_Selection.Size = new Size(296, 76);
            tabControl_Selection.TabIndex = 0;
            tabControl_Selection.SelectedIndexChanged += tabControl_Selection_SelectedIndexChanged;
            // 
            // tabPage_Box1
            // 
            tabPage_Box1.BackColor = SystemColors.Control;
            tabPage_Box1.Controls.Add(label_MaxRange);
            tabPage_Box1.Controls.Add(label_MinRange);
            tabPage_Box1.Controls.Add(trackBar_Box1);
            tabPage_Box1.Location = new Point(4, 22);
            tabPage_Box1.Name = "tabPage_Box1";
            tabPage_Box1.Size = new Size(288, 50);
            tabPage_Box1.TabIndex = 0;
            tabPage_Box1.Text = "Box 1";
            // 
            // label_MaxRange
            // 
            label_MaxRange.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            label_MaxRange.BackColor = SystemColors.ControlLightLight;
            label_MaxRange.ForeColor = SystemColors.ControlText;
            label_MaxRange.Location = new Point(226, 24);
            label_MaxRange.Name = "label_MaxRange";
            label_MaxRange.Size = new Size(56, 26);
            label_MaxRange.TabIndex = 5;
            label_MaxRange.Text = "+Range/2";
            label_MaxRange.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label_MinRange
            // 
            label_MinRange.BackColor = SystemColors.ControlLightLight;
            label_MinRange.ForeColor = SystemColors.ControlText;
            label_MinRange.Location = new Point(8, 24);
            label_MinRange.Name = "label_MinRange";
            label_MinRange.Size = new Size(57, 26);
            label_MinRange.TabIndex = 4;
            label_MinRange.Text = "-Range/2";
            label_MinRange.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // trackBar_Box1
            // 
            trackBar_Box1.BackColor = SystemColors.ControlLightLight;
            trackBar_Box1.Dock = DockStyle.Fill;
            trackBar_Box1.LargeChange = 1;
            trackBar_Box1.Location = new Point(0, 0);
            trackBar_Box1.Maximum = 1000;
            trackBar_Box1.Name = "trackBar_Box1";
            trackBar_Box1.Size = new Size(288, 50);
            trackBar_Box1.TabIndex = 1;
            trackBar_Box1.TickStyle = TickStyle.None;
            trackBar_Box1.Value = 500;
            trackBar_Box1.Scroll += trackBar_Box1_Scroll;
            // 
            // tabPage_Box2
            // 
            tabPage_Box2.BackColor = SystemColors.Control;
            tabPage_Box2.Controls.Add(label3);
            tabPage_Box2.Controls.Add(label4);
            tabPage_Box2.Controls.Add(trackBar_Box2);
            tabPage_Box2.Location = new Point(4, 22);
            tabPage_Box2.Name = "tabPage_Box2";
            tabPage_Box2.Size = new Size(288, 50);
            tabPage_Box2.TabIndex = 1;
            tabPage_Box2.Text = "Box 2";
            // 
            // label3
            // 
            label3.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            label3.BackColor = SystemColors.ControlLightLight;
            label3.ForeColor = SystemColors.ControlText;
            label3.Location = new Point(226, 24);
            label3.Name = "label3";
            label3.Size = new Size(56, 26);
            label3.TabIndex = 7;
            label3.Text = "+Range/2";
            label3.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label4
            // 
            label4.BackColor = SystemColors.ControlLightLight;
            label4.ForeColor = SystemColors.ControlText;
            label4.Location = new Point(8, 24);
            label4.Name = "label4";
            label4.Size = new Size(63, 26);
            label4.TabIndex = 6;
            label4.Text = "-Range/2";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // trackBar_Box2
            // 
            trackBar_Box2.BackColor = SystemColors.ControlLightLight;
            trackBar_Box2.Dock = DockStyle.Fill;
            trackBar_Box2.LargeChange = 1;
            trackBar_Box2.Location = new Point(0, 0);
            trackBar_Box2.Maximum = 1000;
            trackBar_Box2.Name = "trackBar_Box2";
            trackBar_Box2.Size = new Size(288, 50);
            trackBar_Box2.TabIndex = 2;
            trackBar_Box2.TickStyle = TickStyle.None;
            trackBar_Box2.Value = 500;
            trackBar_Box2.Scroll += trackBar_Box2_Scroll;
            // 
            // tabPage_Box3
            // 
            tabPage_Box3.BackColor = SystemColors.Control;
            tabPage_Box3.Controls.Add(label5);
            tabPage_Box3.Controls.Add(label6);
            tabPage_Box3.Controls.Add(trackBar_Box3);
            tabPage_Box3.Location = new Point(4, 22);
            tabPage_Box3.Name = "tabPage_Box3";
            tabPage_Box3.Size = new Size(288, 50);
            tabPage_Box3.TabIndex = 2;
            tabPage_Box3.Text = "Box 3";
            // 
            // label5
            // 
            label5.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Right)));
            label5.BackColor = SystemColors.ControlLightLight;
            label5.ForeColor = SystemColors.ControlText;
            label5.Location = new Point(226, 24);
            label5.Name = "label5";
            label5.Size = new Size(56, 26);
            label5.TabIndex = 7;
            label5.Text = "+Range/2";
            label5.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // label6
            // 
            label6.BackColor = SystemColors.ControlLightLight;
            label6.ForeColor = SystemColors.ControlText;
            label6.Location = new Point(8, 24);
            label6.Name = "label6";
            label6.Size = new Size(71, 26);
            label6.TabIndex = 6;
            label6.Text = "-Range/2";
            label6.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // trackBar_Box3
            // 
            trackBar_Box3.BackColor = SystemColors.ControlLightLight;
            trackBar_Box3.Dock = DockStyle.Fill;
            trackBar_Box3.LargeChange = 1;
            trackBar_Box3.Location = new Point(0, 0);
            trackBar_Box3.Maximum = 1000;
            trackBar_Box3.Name = "trackBar_Box3";
            trackBar_Box3.Size = new Size(288, 50);
            trackBar_Box3.TabIndex = 2;
            trackBar_Box3.TickStyle = TickStyle.None;
            trackBar_Box3.Value = 500;
            trackBar_Box3.Scroll += trackBar_Box3_Scroll;
            // 
            // comboBox_Range
            // 
            comboBox_Range.BackColor = SystemColors.Window;
            comboBox_Range.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox_Range.Items.AddRange(new object[] {
            "0.001",
            "0.01",
            "0.1",
            "1.0",
            "10.0",
            "100.0",
            "1000.0",
            "10000.0",
            "100000.0"});
            comboBox_Range.Location = new Point(12, 108);
            comboBox_Range.Name = "comboBox_Range";
            comboBox_Range.Size = new Size(84, 21);
            comboBox_Range.TabIndex = 2;
            comboBox_Range.SelectionChangeCommitted += comboBox_Range_SelectionChangeCommitted;
            // 
            // label1
            // 
            label1.ForeColor = SystemColors.ControlText;
            label1.Location = new Point(100, 108);
            label1.Name = "label1";
            label1.Size = new Size(60, 23);
            label1.TabIndex = 3;
            label1.Text = "Range [m.]";
            label1.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // textBox_Thickness
            // 
            textBox_Thickness.BackColor = SystemColors.Window;
            textBox_Thickness.Location = new Point(12, 80);
            textBox_Thickness.Name = "textBox_Thickness";
            textBox_Thickness.Size = new Size(84, 20);
            textBox_Thickness.TabIndex = 4;
            textBox_Thickness.TextChanged += textBox_Thickness_TextChanged;
            // 
            // label2
            // 
            label2.ForeColor = SystemColors.ControlText;
            label2.Location = new Point(100, 80);
            label2.Name = "label2";
            label2.Size = new Size(76, 23);
            label2.TabIndex = 5;
            label2.Text = "Spessore [m.]";
            label2.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // checkBox_OnOff
            // 
            checkBox_OnOff.Location = new Point(12, 56);
            checkBox_OnOff.Name = "checkBox_OnOff";
            checkBox_OnOff.Size = new Size(104, 16);
            checkBox_OnOff.TabIndex = 9;
            checkBox_OnOff.Text = "Attiva Filtraggio";
            checkBox_OnOff.CheckedChanged += checkBox_OnOff_CheckedChanged;
            // 
            // button_OK
            // 
            button_OK.Anchor = AnchorStyles.Bottom;
            button_OK.BackColor = SystemColors.Control;
            button_OK.ForeColor = SystemColors.ControlText;
            button_OK.Location = new Point(124, 152);
            button_OK.Name = "button_OK";
            button_OK.Size = new Size(75, 23);
            button_OK.TabIndex = 25;
            button_OK.Text = "OK";
            button_OK.UseVisualStyleBackColor = false;
            button_OK.Click += button_OK_Click;
            // 
            // button_Cancel
            // 
            button_Cancel.Anchor = AnchorStyles.Bottom;
            button_Cancel.BackColor = SystemColors.Control;
            button_Cancel.DialogResult = DialogResult.Cancel;
            button_Cancel.ForeColor = SystemColors.ControlText;
            button_Cancel.Location = new Point(208, 152);
            button_Cancel.Name = "button_Cancel";
            button_Cancel.Size = new Size(75, 23);
            button_Cancel.TabIndex = 24;
            button_Cancel.Text = "Annulla";
            button_Cancel.UseVisualStyleBackColor = false;
            button_Cancel.Click += button_Cancel_Click;
            // 
            // button_Help
            // 
            button_Help.Anchor = AnchorStyles.Bottom;
            button_Help.BackColor = SystemColors.Control;
            button_Help.ForeColor = SystemColors.ControlText;
            button_Help.Location = new Point(292, 152);
            button_Help.Name = "button_Help";
            button_Help.Size = new Size(75, 23);
            button_Help.TabIndex = 23;
            button_Help.Text = "?";
            button_Help.UseVisualStyleBackColor = false;
            button_Help.Click += button_Help_Click;
            // 
            // textBox_EntityName
            // 
            textBox_EntityName.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            textBox_EntityName.BackColor = SystemColors.Control;
            textBox_EntityName.BorderStyle = BorderStyle.None;
            textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            textBox_EntityName.ForeColor = SystemColors.WindowText;
            textBox_EntityName.Location = new Point(248, 12);
            textBox_EntityName.Name = "textBox_EntityName";
            textBox_EntityName.ReadOnly = true;
            textBox_EntityName.Size = new Size(232, 13);
            textBox_EntityName.TabIndex = 28;
            // 
            // button_Selection
            // 
            button_Selection.BackColor = SystemColors.Control;
            button_Selection.ForeColor = SystemColors.ControlText;
            button_Selection.Image = (Image)resources.GetObject("button_Selection.Image");
            button_Selection.Location = new Point(12, 12);
            button_Selection.Name = "button_Selection";
            button_Selection.Size = new Size(28, 28);
            button_Selection.TabIndex = 29;
            button_Selection.UseVisualStyleBackColor = false;
            button_Selection.Click += button_Selection_Click;
            // 
            // button_3Point
            // 
            button_3Point.BackColor = SystemColors.Control;
            button_3Point.ForeColor = SystemColors.ControlText;
            button_3Point.Image = (Image)resources.GetObject("button_3Point.Image");
            button_3Point.Location = new Point(50, 12);
            button_3Point.Name = "button_3Point";
            button_3Point.Size = new Size(28, 28);
            button_3Point.TabIndex = 30;
            button_3Point.UseVisualStyleBackColor = false;
            button_3Point.Click += button_3Point_Click;
            // 
            // button_Color
            // 
            button_Color.BackColor = SystemColors.Control;
            button_Color.ForeColor = SystemColors.ControlText;
            button_Color.Image = (Image)resources.GetObject("button_Color.Image");
            button_Color.Location = new Point(202, 12);
            button_Color.Name = "button_Color";
            button_Color.Size = new Size(28, 28);
            button_Color.TabIndex = 31;
            button_Color.UseVisualStyleBackColor = false;
            button_Color.Visible = false;
            button_Color.Click += button_Color_Click;
            // 
            // button_SaveSelection
            // 
            button_SaveSelection.BackColor = SystemColors.Control;
            button_SaveSelection.ForeColor = SystemColors.ControlText;
            button_SaveSelection.Image = (Image)resources.GetObject("button_SaveSelection.Image");
            button_SaveSelection.Location = new Point(126, 12);
            button_SaveSelection.Name = "button_SaveSelection";
            button_SaveSelection.Size = new Size(28, 28);
            button_SaveSelection.TabIndex = 32;
            button_SaveSelection.UseVisualStyleBackColor = false;
            button_SaveSelection.Click += button_SaveSelection_Click;
            // 
            // button_FilterOrigin
            // 
            button_FilterOrigin.BackColor = SystemColors.Control;
            button_FilterOrigin.Image = (Image)resources.GetObject("button_FilterOrigin.Image");
            button_FilterOrigin.Location = new Point(164, 12);
            button_FilterOrigin.Name = "button_FilterOrigin";
            button_FilterOrigin.Size = new Size(28, 28);
            button_FilterOrigin.TabIndex = 33;
            button_FilterOrigin.UseVisualStyleBackColor = false;
            button_FilterOrigin.Click += button_FilterOrigin_Click;
            // 
            // button_2Point
            // 
            button_2Point.Image = (Image)resources.GetObject("button_2Point.Image");
            button_2Point.Location = new Point(88, 12);
            button_2Point.Name = "button_2Point";
            button_2Point.Size = new Size(28, 28);
            button_2Point.TabIndex = 34;
            button_2Point.UseVisualStyleBackColor = true;
            button_2Point.Click += button_2Point_Click;
            // 
            // CSelectorForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            CancelButton = button_Cancel;
            ClientSize = new Size(492, 186);
            Controls.Add(button_2Point);
            Controls.Add(button_FilterOrigin);
            Controls.Add(button_SaveSelection);
            Controls.Add(button_Color);
            Controls.Add(button_3Point);
            Controls.Add(button_Selection);
            Controls.Add(textBox_EntityName);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            Controls.Add(button_Help);
            Controls.Add(checkBox_OnOff);
            Controls.Add(label2);
            Controls.Add(textBox_Thickness);
            Controls.Add(label1);
            Controls.Add(comboBox_Range);
            Controls.Add(tabControl_Selection);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "CSelectorForm";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Selezione Punti";
            TopMost = true;
            Activated += CSelectorForm_Activated;
            Closed += CSelectorForm_Closed;
            Load += CSelectorForm_Load;
            tabControl_Selection.ResumeLayout(false);
            tabPage_Box1.ResumeLayout(false);
            tabPage_Box1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box1)).EndInit();
            tabPage_Box2.ResumeLayout(false);
            tabPage_Box2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box2)).EndInit();
            tabPage_Box3.ResumeLayout(false);
            tabPage_Box3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBar_Box3)).EndInit();
            ResumeLayout(false);
            PerformLayout();

		}
		#endregion

		/// <summary>
		/// returns 1 if form is created, otherwise 0.
		/// </summary>
		static public int GetIfCreated()
		{
			// The reference is set in Load and cleared in Closed, so this returns 1 only while a
			// loaded form is open.
			if (CRunningFormReference.selectorForm == null)
				return 0;
			return 1;
		}

		/// <summary>
		/// convert label,buttons,tooltips,message and so on.
		/// </summary>
		private void StringTraduction()
		{
			// label
			label2.Text = diz.TrMsg("Spessore [m.]");
			// Only these four texts are replaced; the other designer texts keep their literal
			// values.
			checkBox_OnOff.Text = diz.TrMsg("Attiva Filtraggio");
			this.Text = diz.TrMsg("Selezione Punti");
			button_Cancel.Text = diz.TrMsg("Annulla");
		}

		#region event management.
		/// <summary>
		/// manages load event for selector form.
		/// </summary>
		private void CSelectorForm_Load(object sender, System.EventArgs e)
		{
			// The selector is created before any control value is set below, because setting
			// textBox_Thickness.Text changes it from empty and fires TextChanged, which calls the
			// selector.
			modelSelector = new PointCloudSelector.CSelector();
			CRunningFormReference.selectorForm = this;

			//initializes combobox range.
			this.comboBox_Range.SelectedItem = "100.0";
			// Setting SelectedItem in code does not raise SelectionChangeCommitted, so the
			// matching double is stored here as well.
			this.rangeSelected=100.0;

			//initializes textboxes.
			this.textBox_Thickness.Text = (1.0).ToString("0.0");

			//initializes controls state.
			this.checkBox_OnOff.Checked = false;
			// These controls start disabled and are enabled together by
			// checkBox_OnOff_CheckedChanged.
			this.button_SaveSelection.Enabled = false;
			this.button_FilterOrigin.Enabled = false;
			this.textBox_Thickness.Enabled = false;
			this.comboBox_Range.Enabled = false;
			this.trackBar_Box1.Enabled = false;
			this.trackBar_Box2.Enabled = false;
			this.trackBar_Box3.Enabled = false;

			//initializes PointCloud rapresentation.
			modelSelector.SetDialogOnOffSelectionMgd(false);
			// Box index 0 matches the tab shown first.
			modelSelector.SetActiveBoxMgd(0);
			System.Windows.Forms.ToolTip buttonTips = new System.Windows.Forms.ToolTip();
			buttonTips.AutoPopDelay = 5000;
			buttonTips.InitialDelay = 1000;
			buttonTips.ReshowDelay = 500;
			buttonTips.ShowAlways = true;
			buttonTips.SetToolTip(button_Selection, diz.TrMsg("Seleziona Entita'"));
			buttonTips.SetToolTip(button_3Point, diz.TrMsg("Seleziona 3 Punti"));
			buttonTips.SetToolTip(button_2Point, diz.TrMsg("Seleziona 2 Punti, il piano selezionato e' ortogonale al piano xy"));
			buttonTips.SetToolTip(button_Color, diz.TrMsg("Seleziona Colore Filtraggio"));
			buttonTips.SetToolTip(button_SaveSelection, diz.TrMsg("Salva Selezione"));
			buttonTips.SetToolTip(button_FilterOrigin, diz.TrMsg("Setta Nuova Origine"));

			_entitySetter = new PointCloudSetter.CSetter();
			// An empty name means no entity was found; the form then opens with no entity shown
			// and modelName unset.
			string eName = _entitySetter.SelectUniqueEntityDataMgd();
			if (eName != "") 
			{
				long entityId = 0;
				// The id is filled through the ref argument after the name is known, then handed
				// to the selector.
				_entitySetter.GetUniqueEntityDataId(ref entityId);
				modelSelector.SelByPlaneSetId(entityId);
				modelName = eName;
				textBox_EntityName.Text = modelName;
			}
		}

		/// <summary>
		/// Manages closing event of CSelectorForm.
		/// </summary>
		private void CSelectorForm_Closed(object sender, System.EventArgs e)
		{
			// Filtering is switched off and the view refreshed before the selector is disposed,
			// since it cannot be called afterwards.
			modelSelector.SetDialogOnOffSelectionMgd(false);
			modelSelector.RefreshMgd();
			modelSelector.Dispose();
			// Clearing this lets GetIfCreated return 0 again.
			CRunningFormReference.selectorForm = null;
		}

		/// <summary>
		/// Moves boxes during the scrolling of trackBar_Box1.
		/// </summary>
		private void trackBar_Box1_Scroll(object sender, System.EventArgs e)
		{
			// The form is hidden while the selector moves the active box and redraws, then shown
			// again.
			this.Visible = false;
			// The labels mark the slider ends as -Range/2 and +Range/2, so the value 500 is the
			// midpoint of the 0–1000 scale.
			modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box1.Value, rangeSelected);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}

		/// <summary>
		/// Moves boxes during the scrolling of trackBar_Box2.
		/// </summary>
		private void trackBar_Box2_Scroll(object sender, System.EventArgs e)
		{
			this.Visible = false;
			modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box2.Value, rangeSelected);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}

		/// <summary>
		/// Moves boxes during the scrolling of trackBar_Box3.
		/// </summary>
		private void trackBar_Box3_Scroll(object sender, System.EventArgs e)
		{
			this.Visible = false;
			modelSelector.SetTrackBarBoxMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box3.Value, rangeSelected);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}

		/// <summary>
		/// Initializes origin to current box position and moves trackbar to center.
		/// </summary>
		private void button_FilterOrigin_Click(object sender, System.EventArgs e)
		{
			// The slider value is read before it is reset to 500, so the new origin is taken from
			// the box's current position.
			if (this.tabControl_Selection.SelectedIndex == 0)
			{
				modelSelector.SetBoxNewOriginMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box1.Value, rangeSelected);
				this.trackBar_Box1.Value=500;
			}
			else if (this.tabControl_Selection.SelectedIndex == 1)
			{
				modelSelector.SetBoxNewOriginMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box2.Value, rangeSelected);
				this.trackBar_Box2.Value=500;
			}
			else if (this.tabControl_Selection.SelectedIndex == 2)
			{
				modelSelector.SetBoxNewOriginMgd(this.tabControl_Selection.SelectedIndex, this.trackBar_Box3.Value, rangeSelected);
				this.trackBar_Box3.Value=500;
			}
		}

		/// <summary>
		/// Selects range for linear displacement. 
		/// </summary>
		private void comboBox_Range_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// Any item text not listed below leaves rangeSelected unchanged.
			string val = this.comboBox_Range.SelectedItem.ToString();
			
			//convert parameters in double.
			if (val == "0.001")
				rangeSelected = 0.001;
			else if (val == "0.01") 
				rangeSelected = 0.01;
			else if (val == "0.1")
				rangeSelected = 0.1;
			else if (val == "1.0")
				rangeSelected = 1.0;
			else if (val == "10.0")
				rangeSelected = 10.0;
			else if (val == "100.0")
				rangeSelected = 100.0;
			else if (val == "1000.0")
				rangeSelected = 1000.0;
			else if (val == "10000.0")
				rangeSelected = 10000.0;
			else if (val == "100000.0")
				rangeSelected = 100000.0;

			//moves box to zero range.
			if (this.tabControl_Selection.SelectedIndex == 0) 
				this.trackBar_Box1.Value=500;
			else if (this.tabControl_Selection.SelectedIndex == 1) 
				this.trackBar_Box2.Value=500;
			else if (this.tabControl_Selection.SelectedIndex == 2) 
				this.trackBar_Box3.Value=500;
		}

		/// <summary>
		/// enables or disables filtering.
		/// </summary>
		private void checkBox_OnOff_CheckedChanged(object sender, System.EventArgs e)
		{
			//setting visibility of entity selection rectangle.
			this.Visible = false;
			// Every filter control is enabled or disabled as one group, mirroring the check box.
			if (this.checkBox_OnOff.Checked == false)
			{
				this.button_SaveSelection.Enabled = false;
				this.button_FilterOrigin.Enabled = false;
				this.textBox_Thickness.Enabled = false;
				this.comboBox_Range.Enabled = false;
				this.trackBar_Box1.Enabled = false;
				this.trackBar_Box2.Enabled = false;
				this.trackBar_Box3.Enabled = false;
			}

			else
			{
				this.button_SaveSelection.Enabled = true;
				this.button_FilterOrigin.Enabled = true;
				this.textBox_Thickness.Enabled = true;
				this.comboBox_Range.Enabled = true;
				this.trackBar_Box1.Enabled = true;
				this.trackBar_Box2.Enabled = true;
				this.trackBar_Box3.Enabled = true;
			}
			// The same checked state is sent to the selector, and the view is refreshed to match
			// it.
			modelSelector.SetDialogOnOffSelectionMgd(this.checkBox_OnOff.Checked);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}

		/// <summary>
		/// changes thickness value.
		/// </summary>
		private void textBox_Thickness_TextChanged(object sender, System.EventArgs e)
		{
			this.Visible = false;
			try
			{
				// Zero or negative thickness is replaced by 1.0, as is text that cannot be parsed,
				// such as an empty box. For example, "0" sends 1.0, and "2.5" sends 2.5 under a
				// culture that uses a point as the decimal separator.
				if (double.Parse(this.textBox_Thickness.Text) <= 0.0) 
					modelSelector.SetThicknessMgd(this.tabControl_Selection.SelectedIndex, 1.0);
				else 
					modelSelector.SetThicknessMgd(this.tabControl_Selection.SelectedIndex, double.Parse(this.textBox_Thickness.Text));

			}
			catch (System.FormatException)	
			{
				modelSelector.SetThicknessMgd(this.tabControl_Selection.SelectedIndex, 1.0);
			}
			this.Visible = true;
		}

		/// <summary>
		/// changes box index.
		/// </summary>
		private void tabControl_Selection_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Switching tabs activates that box and resends the current thickness, so each box
			// gets the value shown in the shared text box.
			modelSelector.SetActiveBoxMgd(this.tabControl_Selection.SelectedIndex);
			double thickness;
			// Unparsable text falls back to 1.0, as in textBox_Thickness_TextChanged.
			if (!double.TryParse(this.textBox_Thickness.Text, out thickness))
				thickness = 1.0;
			modelSelector.SetThicknessMgd(this.tabControl_Selection.SelectedIndex, thickness);
		}

		/// <summary>
		/// manages button_Selection click event.
		/// </summary>
		private void button_Selection_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
			string eName = modelSelector.SelectEntityMgd();
			// An empty result keeps the previously selected entity and name.
			if (eName != "") 
			{
				modelName = eName;
				textBox_EntityName.Text = modelName;
			}
			this.Visible = true;
		}

		/// <summary>
		/// manages button_3Point click event.
		/// </summary>
		private void button_3Point_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
			// The plane is set on the box of the active tab, and the view is then refreshed.
			modelSelector.Set3PointPlaneMgd(this.tabControl_Selection.SelectedIndex);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}

		/// <summary>
		/// manages button_SaveSelection click event.
		/// </summary>
		private void button_SaveSelection_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
			// After saving, the selection names for modelName are fetched and pushed to the list
			// view held in CRunningFormReference.
			modelSelector.SaveSelectionMgd(false);
			string[] selName = modelSelector.GetSelectionNameMgd(modelName);
			CRunningFormReference.listViewSubject.UpdateModelSelections(modelName, selName);
			this.Visible = true;
		}

		private void button_Color_Click(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// TopMost is set again on each activation.
		/// </summary>
		private void CSelectorForm_Activated(object sender, System.EventArgs e)
		{
			this.TopMost = true;	
		}
		#endregion

		#region button OK manager
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			// Closing raises the Closed event, where the selector is disposed.
			this.Close();
		}
		#endregion

		#region button Cancel manager
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			// Closes the dialog directly, and Closed performs the cleanup, as with OK.
			this.Close();
		}
		#endregion

		#region button Help manager
		private void button_Help_Click(object sender, System.EventArgs e)
		{
			// The help file is looked up in a Help folder next to the running assembly.
			string assemblyPath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
			assemblyPath = assemblyPath + "\\Help\\CDHelp.chm";
			// The topic name also goes through the dictionary, so each language can point to its
			// own page.
			Help.ShowHelp(this, assemblyPath, diz.TrMsg("Selezione_e_Visualizzazione_cd_pcls_.htm"));
		}
		#endregion

		private void button_2Point_Click(object sender, System.EventArgs e)
		{
			this.Visible = false;
			// Like button_3Point_Click, but defines the active box's plane from two points.
			modelSelector.Set2Point_zaxisPlaneMgd(this.tabControl_Selection.SelectedIndex);
			modelSelector.RefreshMgd();
			this.Visible = true;
		}
	}
}
