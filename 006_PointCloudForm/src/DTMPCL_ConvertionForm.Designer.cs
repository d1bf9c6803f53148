namespace PointCloudForm
{
  partial class DTMPCL_ConvertionForm
  {
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DTMPCL_ConvertionForm));
      this.buttonSfogliaFileIN = new System.Windows.Forms.Button();
      this.textBoxPathImport = new System.Windows.Forms.TextBox();
      this.groupBoxFileOUT = new System.Windows.Forms.GroupBox();
      this.buttonSfogliaFileOUT = new System.Windows.Forms.Button();
      this.textBoxPathExport = new System.Windows.Forms.TextBox();
      this.DTM2PCL_Export = new System.Windows.Forms.RadioButton();
      this.PCL2DTM_Import = new System.Windows.Forms.RadioButton();
      this.buttonOK = new System.Windows.Forms.Button();
      this.buttonHelp = new System.Windows.Forms.Button();
      this.buttonAnnulla = new System.Windows.Forms.Button();
      this.gb_filtro = new System.Windows.Forms.GroupBox();
      this.ck_grid = new System.Windows.Forms.CheckBox();
      this.tb_grid = new System.Windows.Forms.TextBox();
      this.groupBox2 = new System.Windows.Forms.GroupBox();
      this.onlyPointsCheckBox = new System.Windows.Forms.CheckBox();
      this.PCL2PCL = new System.Windows.Forms.RadioButton();
      this.PCL2POINT_Import = new System.Windows.Forms.RadioButton();
      this.POINT2PCL_Export = new System.Windows.Forms.RadioButton();
      this.groupBoxFileIN = new System.Windows.Forms.GroupBox();
      this.groupBoxFileIN.SuspendLayout();
      this.groupBoxFileOUT.SuspendLayout();
      this.gb_filtro.SuspendLayout();
      this.groupBox2.SuspendLayout();
      this.SuspendLayout();
      // 
      // groupBoxFileIN
      // 
      this.groupBoxFileIN.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxFileIN.Controls.Add(this.buttonSfogliaFileIN);
      this.groupBoxFileIN.Controls.Add(this.textBoxPathImport);
      this.groupBoxFileIN.Location = new System.Drawing.Point(4, 171);
      this.groupBoxFileIN.Name = "groupBoxFileIN";
      this.groupBoxFileIN.Size = new System.Drawing.Size(400, 47);
      this.groupBoxFileIN.TabIndex = 0;
      this.groupBoxFileIN.TabStop = false;
      // 
      // buttonSfogliaFileIN
      // 
      this.buttonSfogliaFileIN.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSfogliaFileIN.Location = new System.Drawing.Point(326, 15);
      this.buttonSfogliaFileIN.Name = "buttonSfogliaFileIN";
      this.buttonSfogliaFileIN.Size = new System.Drawing.Size(68, 22);
      this.buttonSfogliaFileIN.TabIndex = 1;
      this.buttonSfogliaFileIN.Text = "Sfoglia...";
      this.buttonSfogliaFileIN.UseVisualStyleBackColor = true;
      this.buttonSfogliaFileIN.Click += new System.EventHandler(this.buttonSfogliaFileIN_Click);
      // 
      // textBoxPathImport
      // 
      this.textBoxPathImport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPathImport.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxPathImport.Location = new System.Drawing.Point(8, 15);
      this.textBoxPathImport.Name = "textBoxPathImport";
      this.textBoxPathImport.ReadOnly = true;
      this.textBoxPathImport.Size = new System.Drawing.Size(301, 22);
      this.textBoxPathImport.TabIndex = 0;
      // 
      // groupBoxFileOUT
      // 
      this.groupBoxFileOUT.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBoxFileOUT.Controls.Add(this.buttonSfogliaFileOUT);
      this.groupBoxFileOUT.Controls.Add(this.textBoxPathExport);
      this.groupBoxFileOUT.Enabled = false;
      this.groupBoxFileOUT.Location = new System.Drawing.Point(4, 224);
      this.groupBoxFileOUT.Name = "groupBoxFileOUT";
      this.groupBoxFileOUT.Size = new System.Drawing.Size(400, 47);
      this.groupBoxFileOUT.TabIndex = 6;
      this.groupBoxFileOUT.TabStop = false;
      // 
      // buttonSfogliaFileOUT
      // 
      this.buttonSfogliaFileOUT.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonSfogliaFileOUT.Location = new System.Drawing.Point(326, 16);
      this.buttonSfogliaFileOUT.Name = "buttonSfogliaFileOUT";
      this.buttonSfogliaFileOUT.Size = new System.Drawing.Size(68, 23);
      this.buttonSfogliaFileOUT.TabIndex = 1;
      this.buttonSfogliaFileOUT.Text = "Sfoglia...";
      this.buttonSfogliaFileOUT.UseVisualStyleBackColor = true;
      this.buttonSfogliaFileOUT.Click += new System.EventHandler(this.buttonSfogliaFileOUT_Click);
      // 
      // textBoxPathExport
      // 
      this.textBoxPathExport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.textBoxPathExport.BackColor = System.Drawing.SystemColors.Control;
      this.textBoxPathExport.Location = new System.Drawing.Point(8, 16);
      this.textBoxPathExport.Name = "textBoxPathExport";
      this.textBoxPathExport.ReadOnly = true;
      this.textBoxPathExport.Size = new System.Drawing.Size(301, 22);
      this.textBoxPathExport.TabIndex = 0;
      // 
      // DTM2PCL_Export
      // 
      this.DTM2PCL_Export.AutoSize = true;
      this.DTM2PCL_Export.Location = new System.Drawing.Point(212, 23);
      this.DTM2PCL_Export.Name = "DTM2PCL_Export";
      this.DTM2PCL_Export.Size = new System.Drawing.Size(150, 20);
      this.DTM2PCL_Export.TabIndex = 0;
      this.DTM2PCL_Export.Text = "DTM -> Nuvola Punti";
      this.DTM2PCL_Export.UseVisualStyleBackColor = true;
      this.DTM2PCL_Export.CheckedChanged += new System.EventHandler(this.DTM2PCL_Import_CheckedChanged);
      // 
      // PCL2DTM_Import
      // 
      this.PCL2DTM_Import.AutoSize = true;
      this.PCL2DTM_Import.Location = new System.Drawing.Point(8, 46);
      this.PCL2DTM_Import.Name = "PCL2DTM_Import";
      this.PCL2DTM_Import.Size = new System.Drawing.Size(150, 20);
      this.PCL2DTM_Import.TabIndex = 0;
      this.PCL2DTM_Import.Text = "Nuvola Punti -> DTM";
      this.PCL2DTM_Import.UseVisualStyleBackColor = true;
      this.PCL2DTM_Import.CheckedChanged += new System.EventHandler(this.PCL2DTM_Import_CheckedChanged);
      // 
      // buttonOK
      // 
      this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.buttonOK.Location = new System.Drawing.Point(75, 290);
      this.buttonOK.Name = "buttonOK";
      this.buttonOK.Size = new System.Drawing.Size(238, 23);
      this.buttonOK.TabIndex = 1;
      this.buttonOK.Text = "OK";
      this.buttonOK.UseVisualStyleBackColor = true;
      this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
      // 
      // buttonHelp
      // 
      this.buttonHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.buttonHelp.Location = new System.Drawing.Point(12, 290);
      this.buttonHelp.Name = "buttonHelp";
      this.buttonHelp.Size = new System.Drawing.Size(30, 23);
      this.buttonHelp.TabIndex = 2;
      this.buttonHelp.Text = "?";
      this.buttonHelp.UseVisualStyleBackColor = true;
      this.buttonHelp.Click += new System.EventHandler(this.buttonHelp_Click);
      // 
      // buttonAnnulla
      // 
      this.buttonAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
      this.buttonAnnulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.buttonAnnulla.Location = new System.Drawing.Point(330, 290);
      this.buttonAnnulla.Name = "buttonAnnulla";
      this.buttonAnnulla.Size = new System.Drawing.Size(68, 23);
      this.buttonAnnulla.TabIndex = 2;
      this.buttonAnnulla.Text = "Annulla";
      this.buttonAnnulla.UseVisualStyleBackColor = true;
      this.buttonAnnulla.Click += new System.EventHandler(this.buttonAnnulla_Click);
      // 
      // gb_filtro
      // 
      this.gb_filtro.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.gb_filtro.Controls.Add(this.ck_grid);
      this.gb_filtro.Controls.Add(this.tb_grid);
      this.gb_filtro.Location = new System.Drawing.Point(4, 115);
      this.gb_filtro.Name = "gb_filtro";
      this.gb_filtro.Size = new System.Drawing.Size(400, 58);
      this.gb_filtro.TabIndex = 4;
      this.gb_filtro.TabStop = false;
      this.gb_filtro.Text = "Opzioni di importazione";
      // 
      // ck_grid
      // 
      this.ck_grid.AutoSize = true;
      this.ck_grid.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.ck_grid.Location = new System.Drawing.Point(8, 24);
      this.ck_grid.Name = "ck_grid";
      this.ck_grid.Size = new System.Drawing.Size(266, 20);
      this.ck_grid.TabIndex = 9;
      this.ck_grid.Text = "Usa griglia di filtraggio. Lato griglia [m] =";
      this.ck_grid.UseVisualStyleBackColor = true;
      this.ck_grid.CheckedChanged += new System.EventHandler(this.ck_grid_CheckedChanged);
      // 
      // tb_grid
      // 
      this.tb_grid.Location = new System.Drawing.Point(279, 22);
      this.tb_grid.Name = "tb_grid";
      this.tb_grid.Size = new System.Drawing.Size(115, 22);
      this.tb_grid.TabIndex = 8;
      // 
      // groupBox2
      // 
      this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.groupBox2.Controls.Add(this.onlyPointsCheckBox);
      this.groupBox2.Controls.Add(this.PCL2PCL);
      this.groupBox2.Controls.Add(this.PCL2POINT_Import);
      this.groupBox2.Controls.Add(this.PCL2DTM_Import);
      this.groupBox2.Controls.Add(this.POINT2PCL_Export);
      this.groupBox2.Controls.Add(this.DTM2PCL_Export);
      this.groupBox2.Location = new System.Drawing.Point(4, 12);
      this.groupBox2.Name = "groupBox2";
      this.groupBox2.Size = new System.Drawing.Size(400, 97);
      this.groupBox2.TabIndex = 5;
      this.groupBox2.TabStop = false;
      this.groupBox2.Text = "Operazione";
      // 
      // onlyPointsCheckBox
      // 
      this.onlyPointsCheckBox.AutoSize = true;
      this.onlyPointsCheckBox.Enabled = false;
      this.onlyPointsCheckBox.Location = new System.Drawing.Point(273, 71);
      this.onlyPointsCheckBox.Name = "onlyPointsCheckBox";
      this.onlyPointsCheckBox.Size = new System.Drawing.Size(88, 20);
      this.onlyPointsCheckBox.TabIndex = 1;
      this.onlyPointsCheckBox.Text = "Solo punti";
      this.onlyPointsCheckBox.UseVisualStyleBackColor = true;
      // 
      // PCL2PCL
      // 
      this.PCL2PCL.AutoSize = true;
      this.PCL2PCL.Location = new System.Drawing.Point(8, 71);
      this.PCL2PCL.Name = "PCL2PCL";
      this.PCL2PCL.Size = new System.Drawing.Size(195, 20);
      this.PCL2PCL.TabIndex = 0;
      this.PCL2PCL.Text = "Nuvola Punti -> Nuvola Punti";
      this.PCL2PCL.UseVisualStyleBackColor = true;
      this.PCL2PCL.CheckedChanged += new System.EventHandler(this.PCL2PCL_IO_CheckedChanged);
      // 
      // PCL2POINT_Import
      // 
      this.PCL2POINT_Import.AutoSize = true;
      this.PCL2POINT_Import.Location = new System.Drawing.Point(8, 23);
      this.PCL2POINT_Import.Name = "PCL2POINT_Import";
      this.PCL2POINT_Import.Size = new System.Drawing.Size(149, 20);
      this.PCL2POINT_Import.TabIndex = 0;
      this.PCL2POINT_Import.Text = "Nuvola Punti -> Punti";
      this.PCL2POINT_Import.UseVisualStyleBackColor = true;
      this.PCL2POINT_Import.CheckedChanged += new System.EventHandler(this.PCL2POINT_Import_CheckedChanged);
      // 
      // POINT2PCL_Export
      // 
      this.POINT2PCL_Export.AutoSize = true;
      this.POINT2PCL_Export.Location = new System.Drawing.Point(212, 46);
      this.POINT2PCL_Export.Name = "POINT2PCL_Export";
      this.POINT2PCL_Export.Size = new System.Drawing.Size(149, 20);
      this.POINT2PCL_Export.TabIndex = 0;
      this.POINT2PCL_Export.Text = "Punti -> Nuvola Punti";
      this.POINT2PCL_Export.UseVisualStyleBackColor = true;
      this.POINT2PCL_Export.CheckedChanged += new System.EventHandler(this.DTM2PCL_Import_CheckedChanged);
      // 
      // DTMPCL_ConvertionForm
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.ClientSize = new System.Drawing.Size(410, 325);
      this.Controls.Add(this.groupBoxFileOUT);
      this.Controls.Add(this.gb_filtro);
      this.Controls.Add(this.buttonAnnulla);
      this.Controls.Add(this.buttonHelp);
      this.Controls.Add(this.buttonOK);
      this.Controls.Add(this.groupBoxFileIN);
      this.Controls.Add(this.groupBox2);
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.MinimumSize = new System.Drawing.Size(370, 290);
      this.Name = "DTMPCL_ConvertionForm";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "CAD <-> Nuvola Punti";
      this.TopMost = true;
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DTMPCL_FormClosing);
      this.Load += new System.EventHandler(this.DTMPCL_ConvertionForm_Load);
      this.groupBoxFileIN.ResumeLayout(false);
      this.groupBoxFileIN.PerformLayout();
      this.groupBoxFileOUT.ResumeLayout(false);
      this.groupBoxFileOUT.PerformLayout();
      this.gb_filtro.ResumeLayout(false);
      this.gb_filtro.PerformLayout();
      this.groupBox2.ResumeLayout(false);
      this.groupBox2.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.GroupBox groupBoxFileIN;
    private System.Windows.Forms.RadioButton DTM2PCL_Export;
    private System.Windows.Forms.RadioButton PCL2DTM_Import;
    private System.Windows.Forms.Button buttonSfogliaFileIN;
    private System.Windows.Forms.Button buttonSfogliaFileOUT;
    private System.Windows.Forms.Button buttonOK;
    private System.Windows.Forms.Button buttonHelp;
    private System.Windows.Forms.Button buttonAnnulla;
    private System.Windows.Forms.GroupBox groupBoxFileOUT;
    private System.Windows.Forms.TextBox textBoxPathImport;
    private System.Windows.Forms.TextBox textBoxPathExport;
    private System.Windows.Forms.GroupBox gb_filtro;
    private System.Windows.Forms.GroupBox groupBox2;
    private System.Windows.Forms.RadioButton PCL2POINT_Import;
    private System.Windows.Forms.TextBox tb_grid;
    private System.Windows.Forms.CheckBox ck_grid;
    private System.Windows.Forms.RadioButton POINT2PCL_Export;
    private System.Windows.Forms.CheckBox onlyPointsCheckBox;
    private System.Windows.Forms.RadioButton PCL2PCL;
  }
}
