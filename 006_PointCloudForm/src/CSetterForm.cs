/*
 * Runs a dialog that edits how a selected point-cloud entity is displayed, through one
 * PointCloudSetter.CSetter held in entitySetter. The constructor gets the translator diz and
 * relabels the controls. Load creates entitySetter, registers the form in CRunningFormReference
 * and its listViewSubject, fills default values and asks the setter for an entity. Closed undoes
 * these steps in reverse order. Most handlers hide the form, pass a code or number to entitySetter
 * and show the form again, while SetModelParams copies the setter's stored values back into the
 * controls and rebuilds the checked list of named point selections.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Quatania.CDTranslatorMgd;


using System.IO;

namespace PointCloudForm
{
	/// <summary>
	/// Every handler below uses entitySetter, so each one assumes Load has already run and Closed
	/// has not yet run.
	/// </summary>
	public class CSetterForm : System.Windows.Forms.Form, IObserver
	{
		#region Variable
		/// <summary>
		/// Created in Load and disposed in Closed; the designer code sets the text boxes' texts
		/// before it attaches TextChanged, so those early assignments reach no handler while this
		/// is still null.
		/// </summary>
		private PointCloudSetter.CSetter entitySetter= null;
		/// <summary>
		/// Set only from a non-empty name returned by the setter; stays null until then, and
		/// UpdateListView ignores lists for any other name.
		/// </summary>
		private string modelName;
		/// <summary>
		/// Old text of the item being renamed, captured in BeforeLabelEdit, or the name of the item
		/// being erased.
		/// </summary>
		private string selectionName;


	        #region DizionarioMgd Variables
                /// <summary>
                /// Translator for visible strings; assigned in the constructor before
                /// StringTraduction runs.
                /// </summary>
                private Quatania.CDTranslatorMgd.IDizionarioMgd diz;
                #endregion

		private System.ComponentModel.IContainer components;
		#endregion
		
		#region Control
		private System.Windows.Forms.RadioButton radioButton_TrianglesLayerColor;
		private System.Windows.Forms.RadioButton radioButton_TrianglesRGBColor;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_OK;
		private System.Windows.Forms.Button button_Cancel;
		private System.Windows.Forms.CheckBox checkBox_DynamicZoom;
		private System.Windows.Forms.RadioButton radioButton_Tri;
		private System.Windows.Forms.RadioButton radioButton_PointsTri;
		private System.Windows.Forms.RadioButton radioButton_Points;
		private System.Windows.Forms.Button button_SelectEntity;
		private System.Windows.Forms.ListView listView_Selection;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.RadioButton radioButton_PointsLayerColor;
		private System.Windows.Forms.RadioButton radioButton_PointsRGBColor;
		private System.Windows.Forms.Button button_Help;
		private System.Windows.Forms.TextBox textBox_NPV2D;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Button button_Save_Ascii_Selection;
		private System.Windows.Forms.GroupBox groupBox4;
		private System.Windows.Forms.Button button_matimp;
		private System.Windows.Forms.Button button_matexp;
		private System.Windows.Forms.Button button_invert;
		private System.Windows.Forms.Button button_wide;
		private System.Windows.Forms.TextBox textBox_EntityName;
		private System.Windows.Forms.ContextMenuStrip contextMenuStripList;
		private System.Windows.Forms.ToolStripMenuItem rinominaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eliminaToolStripMenuItem;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.TextBox textBox_NPV3D;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TextBox textBox_DIMPN;
		#endregion
		
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CSetterForm));
			this.listView_Selection = new System.Windows.Forms.ListView();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.label1 = new System.Windows.Forms.Label();
			this.radioButton_TrianglesLayerColor = new System.Windows.Forms.RadioButton();
			this.radioButton_TrianglesRGBColor = new System.Windows.Forms.RadioButton();
			this.button_OK = new System.Windows.Forms.Button();
			this.button_Cancel = new System.Windows.Forms.Button();
			this.checkBox_DynamicZoom = new System.Windows.Forms.CheckBox();
			this.radioButton_Tri = new System.Windows.Forms.RadioButton();
			this.radioButton_PointsTri = new System.Windows.Forms.RadioButton();
			this.radioButton_Points = new System.Windows.Forms.RadioButton();
			this.button_SelectEntity = new System.Windows.Forms.Button();
			this.textBox_EntityName = new System.Windows.Forms.TextBox();
			this.radioButton_PointsLayerColor = new System.Windows.Forms.RadioButton();
			this.radioButton_PointsRGBColor = new System.Windows.Forms.RadioButton();
			this.button_Help = new System.Windows.Forms.Button();
			this.textBox_NPV2D = new System.Windows.Forms.TextBox();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.button_Save_Ascii_Selection = new System.Windows.Forms.Button();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.button_invert = new System.Windows.Forms.Button();
			this.button_matexp = new System.Windows.Forms.Button();
			this.button_matimp = new System.Windows.Forms.Button();
			this.button_wide = new System.Windows.Forms.Button();
			this.contextMenuStripList = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.rinominaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.eliminaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.label2 = new System.Windows.Forms.Label();
			this.textBox_NPV3D = new System.Windows.Forms.TextBox();
			this.label3 = new System.Windows.Forms.Label();
			this.textBox_DIMPN = new System.Windows.Forms.TextBox();
			this.groupBox1.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.contextMenuStripList.SuspendLayout();
			this.SuspendLayout();
			// 
			// listView_Selection
			// 
			this.listView_Selection.BackColor = System.Drawing.SystemColors.Window;
			this.listView_Selection.CheckBoxes = true;
			this.listView_Selection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
			this.listView_Selection.FullRowSelect = true;
			this.listView_Selection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.listView_Selection.LabelEdit = true;
			this.listView_Selection.Location = new System.Drawing.Point(260, 12);
			this.listView_Selection.Name = "listView_Selection";
			this.listView_Selection.Size = new System.Drawing.Size(230, 228);
			this.listView_Selection.TabIndex = 11;
			this.listView_Selection.UseCompatibleStateImageBehavior = false;
			this.listView_Selection.View = System.Windows.Forms.View.Details;
			this.listView_Selection.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_Selection_AfterLabelEdit);
			this.listView_Selection.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listView_Selection_BeforeLabelEdit);
			this.listView_Selection.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.listView_Selection_ItemCheck);
			this.listView_Selection.MouseClick += new System.Windows.Forms.MouseEventHandler(this.listView_Selection_MouseClick);
			// 
			// columnHeader1
			// 
			this.columnHeader1.Text = "Lista di Selezioni di Punti";
			this.columnHeader1.Width = 240;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label1.Location = new System.Drawing.Point(9, 291);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Max. Elementi Visibili";
			// 
			// radioButton_TrianglesLayerColor
			// 
			this.radioButton_TrianglesLayerColor.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_TrianglesLayerColor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_TrianglesLayerColor.Location = new System.Drawing.Point(16, 15);
			this.radioButton_TrianglesLayerColor.Name = "radioButton_TrianglesLayerColor";
			this.radioButton_TrianglesLayerColor.Size = new System.Drawing.Size(152, 16);
			this.radioButton_TrianglesLayerColor.TabIndex = 0;
			this.radioButton_TrianglesLayerColor.Text = "Da Layer";
			this.radioButton_TrianglesLayerColor.UseVisualStyleBackColor = false;
			this.radioButton_TrianglesLayerColor.Click += new System.EventHandler(this.radioButton_TrianglesLayerColor_Click);
			// 
			// radioButton_TrianglesRGBColor
			// 
			this.radioButton_TrianglesRGBColor.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_TrianglesRGBColor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_TrianglesRGBColor.Location = new System.Drawing.Point(16, 35);
			this.radioButton_TrianglesRGBColor.Name = "radioButton_TrianglesRGBColor";
			this.radioButton_TrianglesRGBColor.Size = new System.Drawing.Size(140, 16);
			this.radioButton_TrianglesRGBColor.TabIndex = 1;
			this.radioButton_TrianglesRGBColor.Text = "Da File";
			this.radioButton_TrianglesRGBColor.UseVisualStyleBackColor = false;
			this.radioButton_TrianglesRGBColor.CheckedChanged += new System.EventHandler(this.radioButton_TrianglesRGBColor_CheckedChanged);
			// 
			// button_OK
			// 
			this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_OK.BackColor = System.Drawing.SystemColors.Control;
			this.button_OK.Location = new System.Drawing.Point(10, 367);
			this.button_OK.Name = "button_OK";
			this.button_OK.Size = new System.Drawing.Size(61, 23);
			this.button_OK.TabIndex = 5;
			this.button_OK.Text = "OK";
			this.button_OK.UseVisualStyleBackColor = false;
			this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
			// 
			// button_Cancel
			// 
			this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
			this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.button_Cancel.Location = new System.Drawing.Point(80, 367);
			this.button_Cancel.Name = "button_Cancel";
			this.button_Cancel.Size = new System.Drawing.Size(61, 23);
			this.button_Cancel.TabIndex = 6;
			this.button_Cancel.Text = "Annulla";
			this.button_Cancel.UseVisualStyleBackColor = false;
			this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
			// 
			// checkBox_DynamicZoom
			// 
			this.checkBox_DynamicZoom.BackColor = System.Drawing.SystemColors.Control;
			this.checkBox_DynamicZoom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.checkBox_DynamicZoom.Location = new System.Drawing.Point(340, 337);
			this.checkBox_DynamicZoom.Name = "checkBox_DynamicZoom";
			this.checkBox_DynamicZoom.Size = new System.Drawing.Size(116, 24);
			this.checkBox_DynamicZoom.TabIndex = 7;
			this.checkBox_DynamicZoom.Text = "Zoom Dinamico";
			this.checkBox_DynamicZoom.UseVisualStyleBackColor = false;
			this.checkBox_DynamicZoom.Visible = false;
			this.checkBox_DynamicZoom.CheckedChanged += new System.EventHandler(this.checkBox_Zoom_CheckedChanged);
			// 
			// radioButton_Tri
			// 
			this.radioButton_Tri.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_Tri.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_Tri.Location = new System.Drawing.Point(16, 40);
			this.radioButton_Tri.Name = "radioButton_Tri";
			this.radioButton_Tri.Size = new System.Drawing.Size(148, 16);
			this.radioButton_Tri.TabIndex = 17;
			this.radioButton_Tri.Text = "Solo Triangoli";
			this.radioButton_Tri.UseVisualStyleBackColor = false;
			this.radioButton_Tri.Click += new System.EventHandler(this.radioButton_Tri_Click);
			// 
			// radioButton_PointsTri
			// 
			this.radioButton_PointsTri.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_PointsTri.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_PointsTri.Location = new System.Drawing.Point(16, 60);
			this.radioButton_PointsTri.Name = "radioButton_PointsTri";
			this.radioButton_PointsTri.Size = new System.Drawing.Size(160, 16);
			this.radioButton_PointsTri.TabIndex = 18;
			this.radioButton_PointsTri.Text = "Punti e Triangoli";
			this.radioButton_PointsTri.UseVisualStyleBackColor = false;
			this.radioButton_PointsTri.Click += new System.EventHandler(this.radioButton_PointsTri_Click);
			// 
			// radioButton_Points
			// 
			this.radioButton_Points.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_Points.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_Points.Location = new System.Drawing.Point(16, 20);
			this.radioButton_Points.Name = "radioButton_Points";
			this.radioButton_Points.Size = new System.Drawing.Size(128, 16);
			this.radioButton_Points.TabIndex = 16;
			this.radioButton_Points.Text = "Solo Punti";
			this.radioButton_Points.UseVisualStyleBackColor = false;
			this.radioButton_Points.Click += new System.EventHandler(this.radioButton_Points_Click);
			// 
			// button_SelectEntity
			// 
			this.button_SelectEntity.BackColor = System.Drawing.SystemColors.Control;
			this.button_SelectEntity.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
			this.button_SelectEntity.Location = new System.Drawing.Point(12, 9);
			this.button_SelectEntity.Name = "button_SelectEntity";
			this.button_SelectEntity.Size = new System.Drawing.Size(28, 28);
			this.button_SelectEntity.TabIndex = 14;
			this.button_SelectEntity.UseVisualStyleBackColor = false;
			this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
			// 
			// textBox_EntityName
			// 
			this.textBox_EntityName.BackColor = System.Drawing.SystemColors.Control;
			this.textBox_EntityName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
			this.textBox_EntityName.ForeColor = System.Drawing.SystemColors.WindowText;
			this.textBox_EntityName.Location = new System.Drawing.Point(45, 17);
			this.textBox_EntityName.Name = "textBox_EntityName";
			this.textBox_EntityName.ReadOnly = true;
			this.textBox_EntityName.Size = new System.Drawing.Size(195, 13);
			this.textBox_EntityName.TabIndex = 29;
			// 
			// radioButton_PointsLayerColor
			// 
			this.radioButton_PointsLayerColor.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_PointsLayerColor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_PointsLayerColor.Location = new System.Drawing.Point(16, 18);
			this.radioButton_PointsLayerColor.Name = "radioButton_PointsLayerColor";
			this.radioButton_PointsLayerColor.Size = new System.Drawing.Size(132, 16);
			this.radioButton_PointsLayerColor.TabIndex = 0;
			this.radioButton_PointsLayerColor.Text = "Da Layer";
			this.radioButton_PointsLayerColor.UseVisualStyleBackColor = false;
			this.radioButton_PointsLayerColor.Click += new System.EventHandler(this.radioButton_PointsLayerColor_Click);
			// 
			// radioButton_PointsRGBColor
			// 
			this.radioButton_PointsRGBColor.BackColor = System.Drawing.SystemColors.Control;
			this.radioButton_PointsRGBColor.ForeColor = System.Drawing.SystemColors.ControlText;
			this.radioButton_PointsRGBColor.Location = new System.Drawing.Point(16, 38);
			this.radioButton_PointsRGBColor.Name = "radioButton_PointsRGBColor";
			this.radioButton_PointsRGBColor.Size = new System.Drawing.Size(124, 16);
			this.radioButton_PointsRGBColor.TabIndex = 1;
			this.radioButton_PointsRGBColor.Text = "Da File";
			this.radioButton_PointsRGBColor.UseVisualStyleBackColor = false;
			this.radioButton_PointsRGBColor.Click += new System.EventHandler(this.radioButton_PointsRGBColor_Click);
			// 
			// button_Help
			// 
			this.button_Help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_Help.BackColor = System.Drawing.SystemColors.Control;
			this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
			this.button_Help.Location = new System.Drawing.Point(150, 367);
			this.button_Help.Name = "button_Help";
			this.button_Help.Size = new System.Drawing.Size(41, 23);
			this.button_Help.TabIndex = 13;
			this.button_Help.Text = "?";
			this.button_Help.UseVisualStyleBackColor = false;
			this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
			// 
			// textBox_NPV2D
			// 
			this.textBox_NPV2D.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_NPV2D.Location = new System.Drawing.Point(142, 288);
			this.textBox_NPV2D.Name = "textBox_NPV2D";
			this.textBox_NPV2D.Size = new System.Drawing.Size(98, 20);
			this.textBox_NPV2D.TabIndex = 0;
			this.textBox_NPV2D.Text = "textBox1";
			this.textBox_NPV2D.TextChanged += new System.EventHandler(this.textBox_NPV2D_TextChanged);
			// 
			// groupBox1
			// 
			this.groupBox1.BackColor = System.Drawing.SystemColors.Control;
			this.groupBox1.Controls.Add(this.radioButton_PointsLayerColor);
			this.groupBox1.Controls.Add(this.radioButton_PointsRGBColor);
			this.groupBox1.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox1.Location = new System.Drawing.Point(12, 50);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(230, 61);
			this.groupBox1.TabIndex = 30;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Colore Punti";
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.radioButton_PointsTri);
			this.groupBox2.Controls.Add(this.radioButton_Tri);
			this.groupBox2.Controls.Add(this.radioButton_Points);
			this.groupBox2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox2.Location = new System.Drawing.Point(12, 184);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(228, 87);
			this.groupBox2.TabIndex = 31;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Visualizzazione";
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.radioButton_TrianglesRGBColor);
			this.groupBox3.Controls.Add(this.radioButton_TrianglesLayerColor);
			this.groupBox3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.groupBox3.Location = new System.Drawing.Point(12, 117);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(230, 61);
			this.groupBox3.TabIndex = 32;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Colore Triangoli";
			// 
			// button_Save_Ascii_Selection
			// 
			this.button_Save_Ascii_Selection.Location = new System.Drawing.Point(260, 248);
			this.button_Save_Ascii_Selection.Name = "button_Save_Ascii_Selection";
			this.button_Save_Ascii_Selection.Size = new System.Drawing.Size(230, 23);
			this.button_Save_Ascii_Selection.TabIndex = 33;
			this.button_Save_Ascii_Selection.Text = "Esporta ASCII Selezioni";
			this.button_Save_Ascii_Selection.Click += new System.EventHandler(this.button_Save_Ascii_Selection_Click);
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.button_invert);
			this.groupBox4.Controls.Add(this.button_matexp);
			this.groupBox4.Controls.Add(this.button_matimp);
			this.groupBox4.Location = new System.Drawing.Point(260, 282);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(230, 48);
			this.groupBox4.TabIndex = 34;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Import/Export matrice";
			// 
			// button_invert
			// 
			this.button_invert.Location = new System.Drawing.Point(115, 16);
			this.button_invert.Name = "button_invert";
			this.button_invert.Size = new System.Drawing.Size(98, 25);
			this.button_invert.TabIndex = 33;
			this.button_invert.Text = "Annulla Rot.Tra.";
			this.button_invert.UseVisualStyleBackColor = true;
			this.button_invert.Click += new System.EventHandler(this.button_invert_Click);
			// 
			// button_matexp
			// 
			this.button_matexp.Image = global::PointCloudForm.Properties.Resources.matrixExport;
			this.button_matexp.Location = new System.Drawing.Point(66, 17);
			this.button_matexp.Name = "button_matexp";
			this.button_matexp.Size = new System.Drawing.Size(35, 25);
			this.button_matexp.TabIndex = 32;
			this.button_matexp.UseVisualStyleBackColor = true;
			this.button_matexp.Click += new System.EventHandler(this.button_matexp_Click);
			// 
			// button_matimp
			// 
			this.button_matimp.Image = global::PointCloudForm.Properties.Resources.matrixImport;
			this.button_matimp.Location = new System.Drawing.Point(17, 17);
			this.button_matimp.Name = "button_matimp";
			this.button_matimp.Size = new System.Drawing.Size(35, 25);
			this.button_matimp.TabIndex = 31;
			this.button_matimp.UseVisualStyleBackColor = true;
			this.button_matimp.Click += new System.EventHandler(this.button_matimp_Click);
			// 
			// button_wide
			// 
			this.button_wide.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_wide.Location = new System.Drawing.Point(200, 367);
			this.button_wide.Name = "button_wide";
			this.button_wide.Size = new System.Drawing.Size(41, 23);
			this.button_wide.TabIndex = 35;
			this.button_wide.Text = ">>";
			this.button_wide.UseVisualStyleBackColor = true;
			this.button_wide.Click += new System.EventHandler(this.button_wide_Click);
			// 
			// contextMenuStripList
			// 
			this.contextMenuStripList.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.rinominaToolStripMenuItem,
            this.eliminaToolStripMenuItem});
			this.contextMenuStripList.Name = "contextMenuStripList";
			this.contextMenuStripList.Size = new System.Drawing.Size(126, 48);
			// 
			// rinominaToolStripMenuItem
			// 
			this.rinominaToolStripMenuItem.Name = "rinominaToolStripMenuItem";
			this.rinominaToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.rinominaToolStripMenuItem.Text = "Rinomina";
			this.rinominaToolStripMenuItem.Click += new System.EventHandler(this.rinominaToolStripMenuItem_Click);
			// 
			// eliminaToolStripMenuItem
			// 
			this.eliminaToolStripMenuItem.Name = "eliminaToolStripMenuItem";
			this.eliminaToolStripMenuItem.Size = new System.Drawing.Size(125, 22);
			this.eliminaToolStripMenuItem.Text = "Elimina";
			this.eliminaToolStripMenuItem.Click += new System.EventHandler(this.eliminaToolStripMenuItem_Click);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(9, 316);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(105, 13);
			this.label2.TabIndex = 37;
			this.label2.Text = "Max. Punti Visibili 3D";
			this.label2.Visible = false;
			// 
			// textBox_NPV3D
			// 
			this.textBox_NPV3D.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_NPV3D.Location = new System.Drawing.Point(142, 313);
			this.textBox_NPV3D.Name = "textBox_NPV3D";
			this.textBox_NPV3D.Size = new System.Drawing.Size(98, 20);
			this.textBox_NPV3D.TabIndex = 36;
			this.textBox_NPV3D.Text = "textBox1";
			this.textBox_NPV3D.Visible = false;
			this.textBox_NPV3D.TextChanged += new System.EventHandler(this.textBox_NPV3D_TextChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label3.Location = new System.Drawing.Point(9, 328);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(112, 13);
			this.label3.TabIndex = 39;
			this.label3.Text = "Dimensione Punti ( m )";
			// 
			// textBox_DIMPN
			// 
			this.textBox_DIMPN.BackColor = System.Drawing.SystemColors.Window;
			this.textBox_DIMPN.Location = new System.Drawing.Point(142, 325);
			this.textBox_DIMPN.Name = "textBox_DIMPN";
			this.textBox_DIMPN.Size = new System.Drawing.Size(98, 20);
			this.textBox_DIMPN.TabIndex = 38;
			this.textBox_DIMPN.Text = "textBox1";
			this.textBox_DIMPN.TextChanged += new System.EventHandler(this.textBox_DIMPN_TextChanged);
			// 
			// CSetterForm
			// 
			this.AcceptButton = this.button_OK;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.button_Cancel;
			this.ClientSize = new System.Drawing.Size(502, 397);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBox_DIMPN);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.textBox_NPV3D);
			this.Controls.Add(this.groupBox3);
			this.Controls.Add(this.groupBox2);
			this.Controls.Add(this.groupBox4);
			this.Controls.Add(this.groupBox1);
			this.Controls.Add(this.button_Save_Ascii_Selection);
			this.Controls.Add(this.checkBox_DynamicZoom);
			this.Controls.Add(this.button_SelectEntity);
			this.Controls.Add(this.button_Cancel);
			this.Controls.Add(this.button_Help);
			this.Controls.Add(this.button_wide);
			this.Controls.Add(this.textBox_EntityName);
			this.Controls.Add(this.listView_Selection);
			this.Controls.Add(this.button_OK);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.textBox_NPV2D);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "CSetterForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Gestione Entita";
			this.Activated += new System.EventHandler(this.CSetterForm_Activated);
			this.Closed += new System.EventHandler(this.CSetterForm_Closed);
			this.Load += new System.EventHandler(this.CSetterForm_Load);
			this.groupBox1.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox3.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.contextMenuStripList.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion




		/// <summary>
		/// Shows if the form was created or not.
		/// </summary>
		/// <returns>1 if the form is created, 0 otherwise.</returns>	
		public static int GetIfCreated()
		{
			// Nonzero only between Load, which stores this form in
			// CRunningFormReference.setterForm, and Closed, which clears it.
			if(CRunningFormReference.setterForm == null)
				return 0;
			else return 1;
			}

	    //Se true allora allarga
		private bool _shortwidth = true;
		/// <summary>
		/// Constructor.
		/// </summary>
		public CSetterForm()
		{
			// Fetched before anything else because StringTraduction, called at the end of the
			// constructor, looks up every label through diz.
			diz = (Quatania.CDTranslatorMgd.IDizionarioMgd)Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			
			InitializeComponent();
			// Starts at the designer's narrow width; Load recomputes the width from the saved
			// setting.
			this.Width = 260;

			_shortwidth = Properties.Settings.Default.setter_shortwidth;

			StringTraduction();
		}



		/// <summary>
		/// Destructor.
		/// </summary>
		~CSetterForm()
		{
		}


		/// <summary>
		/// Replaces the designer's Italian texts with diz.TrMsg lookups that use the same strings
		/// as keys; label2, label3 and the OK, ? and &gt;&gt; buttons keep their fixed texts.
		/// </summary>
		private void StringTraduction()
		{
			columnHeader1.Text = diz.TrMsg("Lista di Selezioni di Punti");
			label1.Text = diz.TrMsg("Max. Elementi Visibili");
			radioButton_TrianglesLayerColor.Text = diz.TrMsg("Da Layer");
			radioButton_TrianglesRGBColor.Text = diz.TrMsg("Da File");
			checkBox_DynamicZoom.Text = diz.TrMsg("Zoom Dinamico");
			radioButton_Tri.Text = diz.TrMsg("Solo Triangoli");
			radioButton_PointsTri.Text = diz.TrMsg("Punti e Triangoli");
			radioButton_Points.Text = diz.TrMsg("Solo Punti");
		
			radioButton_PointsLayerColor.Text = diz.TrMsg("Da Layer");
			radioButton_PointsRGBColor.Text = diz.TrMsg("Da File");
			


			groupBox1.Text = diz.TrMsg("Colore Punti");
			groupBox2.Text = diz.TrMsg("Visualizzazione");
			groupBox3.Text = diz.TrMsg("Colore Triangoli");
			this.Text = diz.TrMsg("Gestione Entita");
			button_Save_Ascii_Selection.Text = diz.TrMsg("Esporta ASCII Selezioni");
			button_invert.Text = diz.TrMsg("Annulla Rot.Tra.");
			groupBox4.Text = diz.TrMsg("Import/Export matrice");

			button_Cancel.Text = diz.TrMsg("Annulla");

		}

		/// <summary>
		/// Order matters: entitySetter is created before any Checked or Text assignment below,
		/// because several of those assignments raise handlers that call it.
		/// </summary>
		private void CSetterForm_Load(object sender, System.EventArgs e)
		{
			//Variabili di connessione
			entitySetter = new PointCloudSetter.CSetter();

			//Registro la stessa form nella classe
			CRunningFormReference.setterForm = this;
			
			//Registrazione
			CRunningFormReference.listViewSubject.RegisterObserver(this);

			//Inizializzazione
			checkBox_DynamicZoom.Checked = false;
			
			//Controllo RadioButton
			radioButton_Points.Checked = true;
			radioButton_Tri.Checked = false;
			radioButton_PointsTri.Checked = false;
			radioButton_PointsLayerColor.Checked = false;
			radioButton_PointsRGBColor.Checked = true;
			radioButton_TrianglesLayerColor.Checked = false;
			// Turning this on raises CheckedChanged, so the setter receives triangle colour code 2
			// here; the other radio buttons react only to Click, which code assignments do not
			// raise.
			radioButton_TrianglesRGBColor.Checked = true;

			// Each of these assignments raises TextChanged and pushes 200000, 100000 and 0.002 to
			// the setter before SetModelParams may replace them with the entity's own values.
			textBox_NPV2D.Text = "200000";
			textBox_NPV3D.Text = "100000";
			// Formatted with the current culture so that Double.Parse in textBox_DIMPN_TextChanged
			// reads it back; with a comma-decimal culture the text is "0,002".
			textBox_DIMPN.Text = (0.002).ToString();
			textBox_EntityName.Text = diz.TrMsg("Nessuna Entita' Selezionata");

			ToolTip toolTipelement = new System.Windows.Forms.ToolTip();
			// Set up the delays for the ToolTip.
			toolTipelement.AutoPopDelay = 5000;
			toolTipelement.InitialDelay = 1000;
			toolTipelement.ReshowDelay = 500;
			// Force the ToolTip text to be displayed whether or not the form is active.
			toolTipelement.ShowAlways = true;

			// Set up the ToolTip text for the Button and Checkbox.
			toolTipelement.SetToolTip(this.button_SelectEntity, diz.TrMsg("Seleziona Entita'"));
			toolTipelement.SetToolTip(this.button_matimp, diz.TrMsg("Importa Matrice di rototraslazione"));
			toolTipelement.SetToolTip(this.button_matexp, diz.TrMsg("Esporta Matrice di rototraslazione"));
			toolTipelement.SetToolTip(this.button_invert, diz.TrMsg("Annulla la rototraslazione della nuvola"));
			_shortwidth = Properties.Settings.Default.setter_shortwidth;
			// Same widths as button_wide_Click. With the list at x 260 the wide width is
			// 260*515/260 = 515; at a font scaling where Left is 312 it is 312*515/260 = 618,
			// multiplying before the integer division.
			if (!_shortwidth)
			{
				this.Width = listView_Selection.Left * (260 + 255) / 260;
				button_wide.Text = "<<";
			}
			else
			{
				this.Width = listView_Selection.Left;
				button_wide.Text = ">>";
			}

			
			//Seleziona l'entita' e riporta il nome del modello
			string mname = entitySetter.SelectUniqueEntityDataMgd();

			// An empty name means no entity was found; SetModelParams then leaves every control as
			// set above.
			if (mname != "")
			{
				long id = 0;
				entitySetter.GetUniqueEntityDataId(ref id);
			}
			SetModelParams(mname);

		}

		/// <summary>
		/// The selection is reset and refreshed while entitySetter is still alive, then it is
		/// disposed, and the form unregisters so the subject and GetIfCreated no longer see it.
		/// </summary>
		private void CSetterForm_Closed(object sender, System.EventArgs e)
		{
			//Resetto la selezione corrente
			entitySetter.ResetSelectionMgd();
			entitySetter.RefreshMgd();

			entitySetter.Dispose();

			
			
			//Rimuovo form riconosciuta dalla classe
			
			CRunningFormReference.listViewSubject.RemoveObserver(this);
			CRunningFormReference.setterForm = null;


		}

		/// <summary>
		/// The checkbox is hidden, so this runs only when code sets Checked to a different value,
		/// as SetModelParams does with GetDynamicZoomMgd.
		/// </summary>
		private void checkBox_Zoom_CheckedChanged(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetDynamicZoomMgd(checkBox_DynamicZoom.Checked);
			this.Visible = true;
		}


		/// <summary>
		/// Display mode codes sent by these three handlers are 1 points, 2 triangles, 3 both;
		/// SetModelParams maps GetPointTriModeMgd back with the same codes.
		/// </summary>
		private void radioButton_Points_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetPointTriModeMgd(1);	//Tipo visualizzazione punti	
			this.Visible = true;
		}

		private void radioButton_Tri_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetPointTriModeMgd(2);	//Tipo visualizzazione triangoli
			this.Visible = true;
		}

		private void radioButton_PointsTri_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetPointTriModeMgd(3);	//Tipo visualizzazione punti e triangoli
			this.Visible = true;
		}

		/// <summary>
		/// Point colour codes are 1 from layer and 2 from file, matching the values read by
		/// GetPointColorMgd in SetModelParams.
		/// </summary>
		private void radioButton_PointsLayerColor_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetPointColorMgd(1);
			this.Visible = true;
		}

		private void radioButton_PointsRGBColor_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetPointColorMgd(2);
			this.Visible = true;
		}


		/// <summary>
		/// Triangle colour codes are 1 from layer and 2 from file, as read back by
		/// GetTriangleColorMgd.
		/// </summary>
		private void radioButton_TrianglesLayerColor_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetTriangleColorMgd(1);
			this.Visible = true;
		}

		/// <summary>
		/// Unlike the other radio buttons, this one is wired to CheckedChanged, so it also runs
		/// when Checked is set in code; it acts only when the button turns on.
		/// </summary>
		private void radioButton_TrianglesRGBColor_CheckedChanged(object sender, System.EventArgs e)
		{
			// Choosing the layer option unchecks this button and raises the event too; returning
			// here keeps code 2 from being sent in that case.
			if (!radioButton_TrianglesRGBColor.Checked)
				return;
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;
			entitySetter.SetTriangleColorMgd(2);
			this.Visible = true;
		}

		/// <summary>
		/// Hides the form while the count goes to the setter. uint.Parse rejects signs and
		/// fractions: "-5" and "4294967296" throw OverflowException, "abc", "1.5" and "" throw
		/// FormatException, and each of these falls back to 200000, as does "0" through the val
		/// &lt;= 0 branch. The box keeps the typed text.
		/// </summary>
		private void textBox_NPV2D_TextChanged(object sender, System.EventArgs e)
		{
			this.Visible = false;
			//Converto in double
			try
			{
				// Held as double only for the comparison; the cast back to uint is exact for every
				// parsed value.
				double val = uint.Parse(textBox_NPV2D.Text);
				if (val <= 0)
				{					
					entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
				}
				else
				{
					entitySetter.SetMaxNumPointsInsideVport2DMgd((uint)val);
				}
			}
			catch (System.FormatException)
			{
				entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
			}
			catch (System.OverflowException)
			{
				entitySetter.SetMaxNumPointsInsideVport2DMgd(200000);
			}
			this.Visible = true;
		}

		/// <summary>
		/// Same rules as the 2D handler with 100000 as the fallback; this box and label2 are
		/// hidden, so its changes come from Load and SetModelParams.
		/// </summary>
		private void textBox_NPV3D_TextChanged(object sender, System.EventArgs e)
		{
			this.Visible = false;
			//Converto in double
			try
			{
				double val = uint.Parse(textBox_NPV3D.Text);
				if (val <= 0)
				{
					entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
				}
				else
				{
					entitySetter.SetMaxNumPointsInsideVport3DMgd((uint)val);
				}
			}
			catch (System.FormatException)
			{
				entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
			}
			catch (System.OverflowException)
			{
				entitySetter.SetMaxNumPointsInsideVport3DMgd(100000);
			}
			this.Visible = true;
		}

		/// <summary>
		/// Double.Parse follows the current culture. Non-numeric text sends 0.002, as do zero and
		/// negatives such as "-1", while "0.5" is sent as typed; only the value sent changes, not
		/// the box.
		/// </summary>
		private void textBox_DIMPN_TextChanged(object sender, System.EventArgs e)
		{
			this.Visible = false;
			//Converto in double
			try
			{
				double val = Double.Parse(textBox_DIMPN.Text);
				if (val <= 0)
				{
					entitySetter.SetDimPointsInsideVportMgd(0.002);
				}
				else
				{
					entitySetter.SetDimPointsInsideVportMgd(val);
				}
			}
			catch (System.FormatException)
			{
				entitySetter.SetDimPointsInsideVportMgd(0.002);
			}
			this.Visible = true;
		}

		/// <summary>
		/// An empty name from SelectEntityDataMgd leaves modelName and all controls as they were.
		/// </summary>
		private void button_SelectEntity_Click(object sender, System.EventArgs e)
		{
			//Tolgo la visualizzazione per perdere meno tempo
			this.Visible = false;

			//Seleziona l'entita' e riporta il nome del modello
			string mname = entitySetter.SelectEntityDataMgd();
			SetModelParams(mname);

			this.Visible = true;
		}

		/// <summary>
		/// Getters that return 0 count as unset and are replaced by the Load defaults. Writing each
		/// text box, and turning the triangle file-colour button on, raises their handlers, so
		/// these values go straight back to the setter.
		/// </summary>
		private void SetModelParams(string mName)
		{
			//Se il nome non e' vuoto significa che l'utente ha selezionato qualcosa
			if (mName != "")
			{
				modelName = mName;
				textBox_EntityName.Text = modelName;

				//Max numero punti 2D
				uint mnpv2d = entitySetter.GetMaxNumPointsInsideVport2DMgd();
				if (mnpv2d == 0)
				{
					//Se non e' stato settato metto di default
					mnpv2d = 200000;
				}
				textBox_NPV2D.Text = mnpv2d.ToString();

				//Max numero punti 3D
				uint mnpv3d = entitySetter.GetMaxNumPointsInsideVport3DMgd();
				if (mnpv3d == 0)
				{
					//Se non e' stato settato metto di default
					mnpv3d = 100000;
				}
				textBox_NPV3D.Text = mnpv3d.ToString();

				//Dimensioni punti
				double dimpn = entitySetter.GetDimPointsInsideVportMgd();
				if (dimpn == 0)
				{
					//Se non e' stato settato metto di default
					dimpn = 0.002;
				}
				textBox_DIMPN.Text = dimpn.ToString();


		
				//Sincronizzo la form sulle stesse impostazioni che ha la classe

				//Zoom dinamico
				bool iDynamicZoom = entitySetter.GetDynamicZoomMgd();
				checkBox_DynamicZoom.Checked = iDynamicZoom;

				//Tipo visualizzazione punti e triangoli
				int typeView = entitySetter.GetPointTriModeMgd();
				// A code outside 1 to 3 leaves the radio buttons as they were; the colour codes
				// below follow the same rule with 1 and 2.
				if (typeView == 1)
				{
					radioButton_Points.Checked = true;
					radioButton_Tri.Checked = false;
					radioButton_PointsTri.Checked = false;
				}
				else if (typeView == 2)
				{
					radioButton_Points.Checked = false;
					radioButton_Tri.Checked = true;
					radioButton_PointsTri.Checked = false;
				}
				else if (typeView == 3)
				{
					radioButton_Points.Checked = false;
					radioButton_Tri.Checked = false;
					radioButton_PointsTri.Checked = true;
				}

				//Colore punti
				int pColor = entitySetter.GetPointColorMgd();
				if (pColor == 1)
				{
					radioButton_PointsLayerColor.Checked = true;
					radioButton_PointsRGBColor.Checked = false;
				}
				else if (pColor == 2)
				{
					radioButton_PointsLayerColor.Checked = false; ;
					radioButton_PointsRGBColor.Checked = true;
				}

				//Colore triangoli
				int tColor = entitySetter.GetTriangleColorMgd();
				if (tColor == 1)
				{
					radioButton_TrianglesLayerColor.Checked = true;
					radioButton_TrianglesRGBColor.Checked = false;
				}
				else if (tColor == 2)
				{
					radioButton_TrianglesLayerColor.Checked = false;
					radioButton_TrianglesRGBColor.Checked = true;
				}

				//Prendo la lista delle selezioni punti memorizzate per il modello corrente e le seleziona la lista
				string[] pointsSelectionName = entitySetter.GetSelectionNameMgd(modelName);
				string[] selectedSelections = entitySetter.GetSelectedSelectionNameMgd(modelName);

				listView_Selection.Items.Clear();

				// this.modelName was just set to the same name, so the model check in
				// UpdateListView passes.
				UpdateListView(this.modelName, pointsSelectionName, selectedSelections);
			}
		}

		/// <summary>
		/// Checks every listed item whose text matches an entry of selectedSelections; it never
		/// unchecks, and each change raises listView_Selection_ItemCheck.
		/// </summary>
		private void UpdateListViewCheck(string[] selectedSelections)
		{

			foreach (ListViewItem listedItem in listView_Selection.Items)
			{
				foreach (string selSelected in selectedSelections)
				{
					if (listedItem.Text == selSelected)
					{
						listedItem.Checked = true;
						break;
					}
				}
			}				
			
		}


		/// <summary>
		/// Handler del click sulle selezioni.
		/// </summary>
		private void listView_Selection_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			// e.CurrentValue is the state before the toggle, so the first branch handles an item
			// being checked and the second one being unchecked.
			this.Visible = false;

			//Selezionato checkbox
			if (e.CurrentValue == CheckState.Unchecked)
			{
				//Controllo che non sia gia stato toccato un altro
				System.Windows.Forms.ListView.ListViewItemCollection lViewItemCol = this.listView_Selection.Items;
				bool alreadyChecked = false;

				foreach (ListViewItem item in lViewItemCol)
				{
					if (item.Index != e.Index && item.Checked == true)
					{
						alreadyChecked = true;
					}
				}

				// If no other item is checked, the setter's selection is nulled first so the new
				// item becomes the only active one; otherwise it is added. Example: A checked, B
				// clicked: only ActivateSelectionMgd("B") runs.
				if (alreadyChecked == false)
				{
					entitySetter.SetNullSelectionMgd();
				}

				entitySetter.ActivateSelectionMgd(this.listView_Selection.Items[e.Index].Text);
				entitySetter.RefreshMgd();
			}//Selezionato checkbox
			else if (e.CurrentValue == CheckState.Checked)
			{
				//Disattivo tutto e reimposto il modello corretto
				entitySetter.SetNullSelectionMgd();

				// Unchecking rebuilds from scratch: after the null selection each other checked
				// item is activated again; with A and B checked, unchecking A reactivates only B.
				// If none remain, ResetSelectionMgd runs.
				System.Windows.Forms.ListView.ListViewItemCollection lViewItemCol = this.listView_Selection.Items;

				bool flagSel = false;
				foreach (ListViewItem item in lViewItemCol)
				{
					if (item.Index != e.Index && item.Checked == true)
					{
						entitySetter.ActivateSelectionMgd(item.Text);
						flagSel = true;
					}
				}

				if (flagSel == false)
				{
					entitySetter.ResetSelectionMgd();
				}

				entitySetter.RefreshMgd();
			}


			this.Visible = true;
		}


		/// <summary>
		/// Merges selection names for one model into the list and ignores any other model. Empty
		/// names and names already listed are skipped, and names found in selectedSelections get
		/// checked, each raising ItemCheck; nothing is removed or unchecked here.
		/// </summary>
		public void UpdateListView(string modelName, string[] pointsSelectionName, string[] selectedSelections)
		{
			if (this.modelName == modelName)
			{

				foreach (string sel in pointsSelectionName)
				{
					if (sel != "")
					{
						//Prima di aggiungerla ai check controllo che non ci sia gia
						bool found = false;
						foreach (ListViewItem item in listView_Selection.Items)
						{
							if (item.Text == sel)
							{
								found = true;
								break;
							}
						}
						if (found == false)
						{
							//La lista e' cambiata e va aggiornata
							listView_Selection.Items.Add(sel);
						}
					}
				}


				foreach (ListViewItem listedItem in listView_Selection.Items)
				{
					foreach (string selSelected in selectedSelections)
					{
						if (listedItem.Text == selSelected)
						{
							listedItem.Checked = true;
							break;
						}
					}
				}
			}
		}


		private void CSetterForm_Activated(object sender, System.EventArgs e)
		{
			// Puts the dialog above other windows each time it is activated.
			TopMost = true;
		}


		private void listView_Selection_BeforeLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			// SubItems[0] holds the item's own text, saved so that AfterLabelEdit can tell whether
			// the name changed.
			selectionName = listView_Selection.Items[e.Item].SubItems[0].Text;
		}

		private void listView_Selection_AfterLabelEdit(object sender, System.Windows.Forms.LabelEditEventArgs e)
		{
			if (e != null)
			{
				// Label is null when the edit ends without new text, so nothing is sent to the
				// setter.
				if (e.Label != null)
				{
					System.Char[] changedIcs = e.Label.ToCharArray();
					string newName = new string(changedIcs);

					//Modifico nel caso sia cambiato
					if (newName != selectionName)
					{
						// A 0 result from ModifySelectionNameMgd means the rename was refused;
						// CancelEdit then puts the old text back on the item.
						if (entitySetter.ModifySelectionNameMgd(selectionName, newName) == 0)
						{
							System.Windows.Forms.MessageBox.Show(diz.TrMsg("Questa selezione non può essere rinominata!"));
							e.CancelEdit = true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Only OK saves the narrow or wide choice to the user settings; Cancel and the window's
		/// close box leave the saved value unchanged.
		/// </summary>
		private void button_OK_Click(object sender, System.EventArgs e)
		{
			Properties.Settings.Default.setter_shortwidth = _shortwidth;
			Properties.Settings.Default.Save();

			this.Close();
		}

		/// <summary>
		/// The designer also gives this button DialogResult.Cancel and makes it the form's
		/// CancelButton, so Esc reaches the same Close.
		/// </summary>
		private void button_Cancel_Click(object sender, System.EventArgs e)
		{
			//Chiudo dialogo
			// SACN-51817
			// Chiudo giusto nel caso di pressione annulla
			this.Close();			
		}


        private void button_Help_Click(object sender, EventArgs e)
        {
            // The help file is looked for in a Help folder beside the running assembly, and the
            // topic name goes through diz so each language can map to its own page.
            string CDHome = System.IO.Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string helpFileName = CDHome + "\\Help\\CDHelp.chm";
            string helpTopic = diz.TrMsg("Gestione_nuvola_punti_cd_pcle_.htm");

            Help.ShowHelp(this, helpFileName, helpTopic);
        }


        private void button_Save_Ascii_Selection_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialogSave = new SaveFileDialog();

            dialogSave.Filter = "ASCII Files (*.xyz)|*.XYZ";
            dialogSave.CheckFileExists = false;
            string outFileName = "";

            // Nothing happens when the list is empty or the dialog is cancelled; otherwise only
            // the chosen path is passed to WriteASCIISelectionMgd.
            if (listView_Selection.Items.Count != 0)
            {
                if (dialogSave.ShowDialog() == DialogResult.OK)
                {
                    //Recupero il nome del file di output
                    outFileName = dialogSave.FileName;
                    entitySetter.WriteASCIISelectionMgd(outFileName);
                }

            }
        }


        private void button_matimp_Click(object sender, EventArgs e)
        {
            // With no entity shown yet, the setter is asked to pick one, and the result is kept in
            // modelName for the other buttons.
            if (modelName == null || modelName == "")
            {
                //Prima di aprire la form mi riprendo la nuvola selezionata
                modelName = entitySetter.SelectEntityDataMgd();
            }

            if (modelName != null && modelName != "")
            {
                bool loadDone, isImp;
                loadDone = false;
                isImp = true;
                // The constructor reports through loadDone whether it could load; the dialog is
                // shown only then, and using disposes it in both cases.
                using (PointCloud_IOmat mm = new PointCloud_IOmat(diz.TrMsg("Importa matrice di rototraslazione"), modelName, isImp, ref loadDone))
                {
                    if (loadDone)
                    {
                        mm.ShowDialog();
                    }
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Selezionare una nuvola di punti"), diz.TrMsg("Attenzione"));
            }
        }

        private void button_matexp_Click(object sender, EventArgs e)
        {
            // Same flow as import with isImp false, except that an empty name ends here without
            // the warning that import shows.
            if (modelName == null || modelName == "")
            {
                //Prima di aprire la form mi riprendo la nuvola selezionata
                modelName = entitySetter.SelectEntityDataMgd();
            }

            if (modelName != null && modelName != "")
            {
                bool loadDone, isImp;
                loadDone = false;
                isImp = false;

                using (PointCloud_IOmat mm = new PointCloud_IOmat(diz.TrMsg("Esporta matrice di rototraslazione"), modelName, isImp, ref loadDone))
                {
                    if (loadDone)
                    {
                        mm.ShowDialog();
                    }
                }
            }
        }

        private void button_invert_Click(object sender, EventArgs e)
        {
            // Needs a model already shown or picked by an import or export click; unlike them, it
            // does not ask the setter to pick one.
            if (modelName != null && modelName != "")
            {
                entitySetter.UndoRotTransMatrix(modelName);
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(diz.TrMsg("Selezionare una nuvola di punti"), diz.TrMsg("Attenzione"));
            }            
        }

        private void button_wide_Click(object sender, EventArgs e)
        {


            // At 260 only the left column of controls is visible. 260 + 255 = 515 also shows the
            // list, which starts at x 260 and is 230 wide. Both are at the designer's scale, taken
            // from where the list's left edge lies once the font has scaled the controls.
            if (_shortwidth)
            {
                // Changes only the in-memory flag; button_OK_Click is what saves it to the
                // settings.
                _shortwidth = false;
                this.Width = listView_Selection.Left * (260 + 255) / 260;
                button_wide.Text = "<<";
            }
            else
            {
                _shortwidth = true;
                this.Width = listView_Selection.Left;
                button_wide.Text = ">>";
            }
        }

        private void listView_Selection_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // The menu opens only when the right click lands inside the focused item's bounds,
                // so a click on empty space shows nothing.
                if (this.listView_Selection.FocusedItem != null && this.listView_Selection.FocusedItem.Bounds.Contains(e.Location))
                {
                    contextMenuStripList.Show(Cursor.Position);
                }
            }
        }

        private void rinominaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView_Selection.SelectedItems.Count == 1)
            {
                // BeginEdit starts the same label edit path, so BeforeLabelEdit and AfterLabelEdit
                // carry out the rename.
                this.listView_Selection.SelectedItems[0].BeginEdit();
            }
        }

        private void eliminaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.listView_Selection.SelectedItems.Count == 1)
            {
                // The setter erases the selection by name first, then the item leaves the list;
                // selectionName is overwritten here as well.
                this.selectionName = this.listView_Selection.SelectedItems[0].SubItems[0].Text;

                entitySetter.EraseSelectionMgd(this.selectionName);

                ListViewItem item = this.listView_Selection.SelectedItems[0];

                listView_Selection.Items.Remove(item);
            }
        }

    }
}
