/*
 * Shows three full-width buttons that each send a command name ending in a newline to
 * LaunchCommandCallBack. Their captions are translated when the control is built, and every button
 * in the table is then styled by ButtonHelper.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
  public class uc_cmd_analisi : UserControl
  {
    /// <summary>
    /// The owner must assign this before any button is clicked, because the click handlers invoke
    /// it without checking for null.
    /// </summary>
    public LaunchCommandDelegate LaunchCommandCallBack;
    public delegate void LaunchCommandDelegate(string cmd);

    private System.ComponentModel.IContainer components = null;
    private Button b_vertr;
    private TableLayoutPanel tbl_cmd;
    private Button b_cdviewtr;
    private Button b_cursc;

    public uc_cmd_analisi(TranslationManager diz)
    {
      InitializeComponent();

      b_vertr.Click += B_vertr_Click;
      b_cdviewtr.Click += B_cdviewtr_Click;
      b_cursc.Click += B_cursc_Click;

      // The designer captions are Italian, so TrMsg keeps each one unless the English dictionary
      // holds an exact match.
      b_vertr.Text = diz.TrMsg(b_vertr.Text);
      b_cdviewtr.Text = diz.TrMsg(b_cdviewtr.Text);
      b_cursc.Text = diz.TrMsg(b_cursc.Text);

      foreach (Control c in tbl_cmd.Controls)
        if (c is Button)
          ButtonHelper.Define(c as Button);
    }

    private void B_cursc_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("cursc\n");
    }

    private void B_cdviewtr_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("cdviewtr\n");
    }

    private void B_vertr_Click(object sender, EventArgs e)
    {
      LaunchCommandCallBack("vertr\n");
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
        components.Dispose();
      base.Dispose(disposing);
    }

    /// <summary>
    /// Buttons sit in column 0 and span all three columns, so they stack top to bottom as vertr,
    /// cursc and cdviewtr.
    /// </summary>
    private void InitializeComponent()
    {
      tbl_cmd = new TableLayoutPanel();
      b_vertr = new Button();
      b_cdviewtr = new Button();
      b_cursc = new Button();
      tbl_cmd.SuspendLayout();
      SuspendLayout();
      // 
      // tbl_cmd
      // 
      tbl_cmd.ColumnCount = 3;
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33332F));
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
      tbl_cmd.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 33.33334F));
      tbl_cmd.Controls.Add(b_vertr, 0, 0);
      tbl_cmd.Controls.Add(b_cdviewtr, 0, 2);
      tbl_cmd.Controls.Add(b_cursc, 0, 1);
      tbl_cmd.Dock = DockStyle.Fill;
      tbl_cmd.ForeColor = SystemColors.WindowText;
      tbl_cmd.Location = new Point(0, 0);
      tbl_cmd.Name = "tbl_cmd";
      tbl_cmd.RowCount = 3;
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Percent, 33.33333F));
      tbl_cmd.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
      tbl_cmd.Size = new Size(300, 153);
      tbl_cmd.TabIndex = 0;
      // 
      // b_vertr
      // 
      b_vertr.BackColor = Color.White;
      tbl_cmd.SetColumnSpan(b_vertr, 3);
      b_vertr.Dock = DockStyle.Fill;
      b_vertr.FlatStyle = FlatStyle.Flat;
      b_vertr.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_vertr.ForeColor = SystemColors.WindowText;
      b_vertr.Image = Quatania.PaletteCivil.Properties.Resources.VERTR;
      b_vertr.Location = new Point(10, 10);
      b_vertr.Margin = new Padding(10);
      b_vertr.Name = "b_vertr";
      b_vertr.Size = new Size(280, 31);
      b_vertr.TabIndex = 0;
      b_vertr.Text = "Analisi tracciato stradale";
      b_vertr.TextAlign = ContentAlignment.MiddleRight;
      b_vertr.TextImageRelation = TextImageRelation.ImageBeforeText;
      b_vertr.UseVisualStyleBackColor = false;
      // 
      // b_cdviewtr
      // 
      b_cdviewtr.BackColor = Color.White;
      tbl_cmd.SetColumnSpan(b_cdviewtr, 3);
      b_cdviewtr.Dock = DockStyle.Fill;
      b_cdviewtr.FlatStyle = FlatStyle.Flat;
      b_cdviewtr.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_cdviewtr.ForeColor = SystemColors.WindowText;
      b_cdviewtr.Image = Quatania.PaletteCivil.Properties.Resources.cdviewtr;
      b_cdviewtr.Location = new Point(10, 112);
      b_cdviewtr.Margin = new Padding(10);
      b_cdviewtr.Name = "b_cdviewtr";
      b_cdviewtr.Size = new Size(280, 31);
      b_cdviewtr.TabIndex = 1;
      b_cdviewtr.Text = "Tabella dati tracciato";
      b_cdviewtr.TextAlign = ContentAlignment.MiddleRight;
      b_cdviewtr.TextImageRelation = TextImageRelation.ImageBeforeText;
      b_cdviewtr.UseVisualStyleBackColor = false;
      // 
      // b_cursc
      // 
      b_cursc.BackColor = Color.White;
      tbl_cmd.SetColumnSpan(b_cursc, 3);
      b_cursc.Dock = DockStyle.Fill;
      b_cursc.FlatStyle = FlatStyle.Flat;
      b_cursc.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
      b_cursc.ForeColor = SystemColors.WindowText;
      b_cursc.Image = Quatania.PaletteCivil.Properties.Resources.cursc;
      b_cursc.Location = new Point(10, 61);
      b_cursc.Margin = new Padding(10);
      b_cursc.Name = "b_cursc";
      b_cursc.Size = new Size(280, 31);
      b_cursc.TabIndex = 2;
      b_cursc.Text = "Curvature e scostamenti";
      b_cursc.TextAlign = ContentAlignment.MiddleRight;
      b_cursc.TextImageRelation = TextImageRelation.ImageBeforeText;
      b_cursc.UseVisualStyleBackColor = false;
      // 
      // uc_cmd_analisi
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      BorderStyle = BorderStyle.FixedSingle;
      Controls.Add(tbl_cmd);
      Name = "uc_cmd_analisi";
      Size = new Size(300, 153);
      tbl_cmd.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
