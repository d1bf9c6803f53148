/*
 * Lays out a two-column grid of six buttons for track analysis commands. Clicks on the wired
 * buttons send their command name, ending in a newline, to LaunchCommandCallBack. Captions pass
 * through TrMsg at construction, and ButtonHelper then styles every button in the table.
 */
using Quatania.PaletteCivil.Properties;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
  public class uc_cmd_analisiFerr : UserControl
  {
    /// <summary>
    /// The owner must assign this before any click, since the handlers call it without a null
    /// check.
    /// </summary>
    public LaunchCommandDelegate LaunchCommandCallBack;
    public delegate void LaunchCommandDelegate(string cmd);

    private System.ComponentModel.IContainer components = null;
    private Button b_corrtr;
    private Button b_cursc;
    private Button b_pentam;
    private Button b_ancur;
    private TableLayoutPanel tbl_cmd;
    private Button b_cdrmconvert;
    private Button b_cdviewtr;

    public uc_cmd_analisiFerr(TranslationManager diz)
    {
      InitializeComponent();

      b_ancur.Click += B_ancur_Click;
      b_cursc.Click += B_cursc_Click;
      b_cdrmconvert.Click += B_cdrmconvert_Click;
      b_corrtr.Click += B_corrtr_Click;
      b_cdviewtr.Click += B_cdviewtr_Click;

      // The Italian designer texts are the lookup keys, so a caption edited in the designer must
      // match its dictionary entry exactly to be translated.
      b_ancur.Text = diz.TrMsg(b_ancur.Text);
      b_pentam.Text = diz.TrMsg(b_pentam.Text);
      b_cursc.Text = diz.TrMsg(b_cursc.Text);
      b_cdrmconvert.Text = diz.TrMsg(b_cdrmconvert.Text);
      b_corrtr.Text = diz.TrMsg(b_corrtr.Text);
      b_cdviewtr.Text = diz.TrMsg(b_cdviewtr.Text);

      // This runs after the translation, so the styling sees the final captions.
      foreach (Control c in tbl_cmd.Controls)
        if (c is Button)
          ButtonHelper.Define(c as Button);
    }

    private void B_corrtr_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("corrtr\n");
    }

    private void B_cdrmconvert_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("cdrmconvert\n");
    }

    private void B_cursc_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("cursc\n");
    }

    private void B_ancur_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("ancur\n");
    }

    private void B_cdviewtr_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("cdviewtr\n");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Grid cells are column then row: ancur and cdviewtr fill row 0, corrtr and cursc row 1,
    /// pentam and cdrmconvert row 2.
    /// </summary>
    private void InitializeComponent()
    {
      b_corrtr = new Button();
      b_cursc = new Button();
      b_pentam = new Button();
      b_ancur = new Button();
      tbl_cmd = new TableLayoutPanel();
      b_cdrmconvert = new Button();
      b_cdviewtr = new Button();
      tbl_cmd.SuspendLayout();
      SuspendLayout();
      // 
      // b_corrtr
      // 
      b_corrtr.BackColor = Color.White;
      b_corrtr.Dock = DockStyle.Fill;
      b_corrtr.FlatStyle = FlatStyle.Flat;
      b_corrtr.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_corrtr.ForeColor = SystemColors.WindowText;
      b_corrtr.Location = new Point(10, 80);
      b_corrtr.Margin = new Padding(10);
      b_corrtr.Name = "b_corrtr";
      b_corrtr.Size = new Size(129, 50);
      b_corrtr.TabIndex = 3;
      b_corrtr.Text = "Scostamenti da tracciato";
      b_corrtr.UseVisualStyleBackColor = false;
      // 
      // b_cursc
      // 
      b_cursc.BackColor = Color.White;
      b_cursc.Dock = DockStyle.Fill;
      b_cursc.FlatStyle = FlatStyle.Flat;
      b_cursc.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_cursc.ForeColor = SystemColors.WindowText;
      b_cursc.Image = Resources.cursc;
      b_cursc.Location = new Point(159, 80);
      b_cursc.Margin = new Padding(10);
      b_cursc.Name = "b_cursc";
      b_cursc.Size = new Size(131, 50);
      b_cursc.TabIndex = 2;
      b_cursc.Text = "Curvature e scoscamenti";
      b_cursc.TextAlign = ContentAlignment.BottomCenter;
      b_cursc.TextImageRelation = TextImageRelation.ImageAboveText;
      b_cursc.UseVisualStyleBackColor = false;
      // 
      // b_pentam
      // 
      b_pentam.BackColor = Color.White;
      b_pentam.Dock = DockStyle.Fill;
      b_pentam.FlatStyle = FlatStyle.Flat;
      b_pentam.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_pentam.ForeColor = SystemColors.WindowText;
      b_pentam.Location = new Point(10, 150);
      b_pentam.Margin = new Padding(10);
      b_pentam.Name = "b_pentam";
      b_pentam.Size = new Size(129, 50);
      b_pentam.TabIndex = 1;
      b_pentam.Text = "Pentametrazione doppio binario";
      b_pentam.TextImageRelation = TextImageRelation.ImageBeforeText;
      b_pentam.UseVisualStyleBackColor = false;
      // 
      // b_ancur
      // 
      b_ancur.BackColor = Color.White;
      b_ancur.Dock = DockStyle.Fill;
      b_ancur.FlatStyle = FlatStyle.Flat;
      b_ancur.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_ancur.ForeColor = SystemColors.WindowText;
      b_ancur.Location = new Point(10, 10);
      b_ancur.Margin = new Padding(10);
      b_ancur.Name = "b_ancur";
      b_ancur.Size = new Size(129, 50);
      b_ancur.TabIndex = 0;
      b_ancur.Text = "Analisi curvature";
      b_ancur.UseVisualStyleBackColor = false;
      // 
      // tbl_cmd
      // 
      tbl_cmd.ColumnCount = 2;
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 49.99999F));
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50.00002F));
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
      tbl_cmd.Controls.Add(b_ancur, 0, 0);
      tbl_cmd.Controls.Add(b_pentam, 0, 2);
      tbl_cmd.Controls.Add(b_cursc, 1, 1);
      tbl_cmd.Controls.Add(b_corrtr, 0, 1);
      tbl_cmd.Controls.Add(b_cdrmconvert, 1, 2);
      tbl_cmd.Controls.Add(b_cdviewtr, 1, 0);
      tbl_cmd.Dock = DockStyle.Fill;
      tbl_cmd.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      tbl_cmd.ForeColor = SystemColors.WindowText;
      tbl_cmd.Location = new Point(0, 0);
      tbl_cmd.Name = "tbl_cmd";
      tbl_cmd.RowCount = 3;
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tbl_cmd.Size = new Size(300, 210);
      tbl_cmd.TabIndex = 0;
      // 
      // b_cdrmconvert
      // 
      b_cdrmconvert.BackColor = Color.White;
      b_cdrmconvert.Dock = DockStyle.Fill;
      b_cdrmconvert.FlatStyle = FlatStyle.Flat;
      b_cdrmconvert.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_cdrmconvert.ForeColor = SystemColors.WindowText;
      b_cdrmconvert.Location = new Point(159, 150);
      b_cdrmconvert.Margin = new Padding(10);
      b_cdrmconvert.Name = "b_cdrmconvert";
      b_cdrmconvert.Size = new Size(131, 50);
      b_cdrmconvert.TabIndex = 4;
      b_cdrmconvert.Text = "Esporta Matisa-Plasser";
      b_cdrmconvert.UseVisualStyleBackColor = false;
      // 
      // b_cdviewtr
      // 
      b_cdviewtr.BackColor = Color.White;
      b_cdviewtr.Dock = DockStyle.Fill;
      b_cdviewtr.FlatStyle = FlatStyle.Flat;
      b_cdviewtr.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_cdviewtr.ForeColor = SystemColors.WindowText;
      b_cdviewtr.Image = Resources.cdviewtr;
      b_cdviewtr.Location = new Point(159, 10);
      b_cdviewtr.Margin = new Padding(10);
      b_cdviewtr.Name = "b_cdviewtr";
      b_cdviewtr.Size = new Size(131, 50);
      b_cdviewtr.TabIndex = 0;
      b_cdviewtr.Text = "Tabella dati tracciato";
      b_cdviewtr.TextImageRelation = TextImageRelation.ImageAboveText;
      b_cdviewtr.UseVisualStyleBackColor = false;
      // 
      // uc_cmd_analisiFerr
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(tbl_cmd);
      Name = "uc_cmd_analisiFerr";
      Size = new Size(300, 210);
      tbl_cmd.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
