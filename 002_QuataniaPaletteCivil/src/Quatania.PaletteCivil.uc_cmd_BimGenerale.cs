/*
 * Builds a panel of command buttons in a two-column grid, and turns each click into a command
 * string for the host. The constructor lays out the controls, attaches a click handler to 14 of
 * the buttons and translates their captions through the supplied TranslationManager. It then
 * passes every button in the grid to ButtonHelper.Define. Each handler sends its own fixed command
 * text through LaunchCommandCallBack, so the host must assign that delegate before any click.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Layout;

namespace Quatania.PaletteCivil;

public class uc_cmd_BimGenerale : UserControl
{
	/// <summary>
	/// Receives the complete command text, including its trailing newline.
	/// </summary>
	public delegate void LaunchCommandDelegate(string cmd);

	public delegate void ZoomTrDelegate();

	/// <summary>
	/// The host must assign this before the first click. Invoking a null delegate throws
	/// NullReferenceException.
	/// </summary>
	public LaunchCommandDelegate LaunchCommandCallBack;

	public ZoomTrDelegate ZoomTrCallBack;

	private IContainer components;

	private TableLayoutPanel tbl_cmd;

	private Button b_cd3dobj;

	private Button b_cdbimpqman;

	private Button b_cddef3dobj;

	private Button b_cdinsert3dobj;

	private Button b_cdbimpqset;

	private Button b_cdbimclas;

	private Button b_cdbimmat;

	private Button b_cdbimvol;

	private Button b_cddef3dobjs;

	private Button b_cdsweepsez;

	private Button b_cdbimset;

	private Button b_cdbimspaces;

	private Button button3;

	private Button button2;

	private Button b_cdbimsign;

	private Button b_cdbimagg;

	/// <summary>
	/// Each caption is looked up with its designer text as the key, so translation has to come
	/// after InitializeComponent. ButtonHelper.Define runs after translation and reaches every
	/// Button in tbl_cmd, including button2 and button3, which get no handler and no translation.
	/// </summary>
	public uc_cmd_BimGenerale(TranslationManager diz)
	{
		InitializeComponent();
		b_cd3dobj.Click += B_cd3dobj_Click;
		b_cdbimclas.Click += B_cdbimclas_Click;
		b_cdbimmat.Click += B_cdbimmat_Click;
		b_cdbimpqman.Click += B_cdbimpqman_Click;
		b_cdbimpqset.Click += B_cdbimpqset_Click;
		b_cdbimvol.Click += B_cdbimvol_Click;
		b_cddef3dobj.Click += B_cddef3dobj_Click;
		b_cddef3dobjs.Click += B_cddef3dobjs_Click;
		b_cdinsert3dobj.Click += B_cdinsert3dobj_Click;
		b_cdsweepsez.Click += B_cdsweepsez_Click;
		b_cdbimset.Click += B_cdbimset_Click;
		b_cdbimspaces.Click += B_cdbimspaces_Click;
		b_cdbimsign.Click += B_cdbimsign_Click;
		b_cdbimagg.Click += B_cdbimagg_Click;
		b_cd3dobj.Text = diz.TrMsg(b_cd3dobj.Text);
		b_cdbimclas.Text = diz.TrMsg(b_cdbimclas.Text);
		b_cdbimmat.Text = diz.TrMsg(b_cdbimmat.Text);
		b_cdbimpqman.Text = diz.TrMsg(b_cdbimpqman.Text);
		b_cdbimpqset.Text = diz.TrMsg(b_cdbimpqset.Text);
		b_cdbimvol.Text = diz.TrMsg(b_cdbimvol.Text);
		b_cddef3dobj.Text = diz.TrMsg(b_cddef3dobj.Text);
		b_cddef3dobjs.Text = diz.TrMsg(b_cddef3dobjs.Text);
		b_cdinsert3dobj.Text = diz.TrMsg(b_cdinsert3dobj.Text);
		b_cdsweepsez.Text = diz.TrMsg(b_cdsweepsez.Text);
		b_cdbimset.Text = diz.TrMsg(b_cdbimset.Text);
		b_cdbimspaces.Text = diz.TrMsg(b_cdbimspaces.Text);
		b_cdbimsign.Text = diz.TrMsg(b_cdbimsign.Text);
		b_cdbimagg.Text = diz.TrMsg(b_cdbimagg.Text);
		foreach (Control control in tbl_cmd.Controls)
		{
			if (control is Button)
			{
				ButtonHelper.Define(control as Button);
			}
		}
	}

	private void B_cddef3dobjs_Click(object sender, EventArgs e)
	{
		// Every handler sends its command followed by "\n". For example, clicking b_cddef3dobjs
		// passes "cddef3dobjs\n" to the host.
		LaunchCommandCallBack("cddef3dobjs\n");
	}

	private void B_cdsweepsez_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdsweepsez\n");
	}

	private void B_cdinsert3dobj_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdinsert3dobj\n");
	}

	private void B_cddef3dobj_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cddef3dobj\n");
	}

	private void B_cdbimvol_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimvol\n");
	}

	private void B_cdbimpqset_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimpqset\n");
	}

	private void B_cdbimpqman_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimpqman\n");
	}

	private void B_cdbimmat_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimmat\n");
	}

	private void B_cdbimclas_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimclas\n");
	}

	private void B_cd3dobj_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cd3dobj\n");
	}

	private void B_cdbimset_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimset\n");
	}

	private void B_cdbimspaces_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimspaces\n");
	}

	private void B_cdbimsign_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimsign\n");
	}

	private void B_cdbimagg_Click(object sender, EventArgs e)
	{
		LaunchCommandCallBack("cdbimagg\n");
	}

	protected override void Dispose(bool disposing)
	{
		// The container is disposed only on an explicit Dispose call, not on a finalizer pass.
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// The first seven rows each take 14.28571 percent, about 100/7. The eighth row is fixed at 1
	/// pixel, so button2 and button3 in row 7 get a height of 1.
	/// </summary>
	private void InitializeComponent()
	{
		tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
		b_cdbimagg = new System.Windows.Forms.Button();
		button3 = new System.Windows.Forms.Button();
		button2 = new System.Windows.Forms.Button();
		b_cdbimsign = new System.Windows.Forms.Button();
		b_cdbimpqman = new System.Windows.Forms.Button();
		b_cddef3dobj = new System.Windows.Forms.Button();
		b_cdsweepsez = new System.Windows.Forms.Button();
		b_cdinsert3dobj = new System.Windows.Forms.Button();
		b_cdbimpqset = new System.Windows.Forms.Button();
		b_cdbimclas = new System.Windows.Forms.Button();
		b_cdbimmat = new System.Windows.Forms.Button();
		b_cdbimvol = new System.Windows.Forms.Button();
		b_cddef3dobjs = new System.Windows.Forms.Button();
		b_cd3dobj = new System.Windows.Forms.Button();
		b_cdbimset = new System.Windows.Forms.Button();
		b_cdbimspaces = new System.Windows.Forms.Button();
		tbl_cmd.SuspendLayout();
		SuspendLayout();
		tbl_cmd.ColumnCount = 2;
		tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50f));
		tbl_cmd.Controls.Add(b_cdbimagg, 1, 2);
		tbl_cmd.Controls.Add(button3, 0, 7);
		tbl_cmd.Controls.Add(button2, 0, 7);
		tbl_cmd.Controls.Add(b_cdbimsign, 1, 6);
		tbl_cmd.Controls.Add(b_cdbimpqman, 0, 4);
		tbl_cmd.Controls.Add(b_cddef3dobj, 1, 3);
		tbl_cmd.Controls.Add(b_cdsweepsez, 0, 5);
		tbl_cmd.Controls.Add(b_cdinsert3dobj, 1, 5);
		tbl_cmd.Controls.Add(b_cdbimpqset, 1, 4);
		tbl_cmd.Controls.Add(b_cdbimclas, 1, 1);
		tbl_cmd.Controls.Add(b_cdbimmat, 0, 1);
		tbl_cmd.Controls.Add(b_cdbimvol, 0, 6);
		tbl_cmd.Controls.Add(b_cddef3dobjs, 0, 3);
		tbl_cmd.Controls.Add(b_cd3dobj, 1, 0);
		tbl_cmd.Controls.Add(b_cdbimset, 0, 0);
		tbl_cmd.Controls.Add(b_cdbimspaces, 0, 2);
		tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
		tbl_cmd.ForeColor = System.Drawing.SystemColors.WindowText;
		tbl_cmd.Location = new System.Drawing.Point(0, 0);
		tbl_cmd.Name = "tbl_cmd";
		tbl_cmd.RowCount = 8;
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 14.28571f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 1f));
		tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20f));
		tbl_cmd.Size = new System.Drawing.Size(300, 410);
		tbl_cmd.TabIndex = 0;
		b_cdbimagg.BackColor = System.Drawing.Color.White;
		b_cdbimagg.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimagg.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimagg.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimagg.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimagg.Image = Quatania.PaletteCivil.Properties.Resources.cdbimagg;
		b_cdbimagg.Location = new System.Drawing.Point(156, 122);
		b_cdbimagg.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimagg.Name = "b_cdbimagg";
		b_cdbimagg.Size = new System.Drawing.Size(138, 46);
		b_cdbimagg.TabIndex = 15;
		b_cdbimagg.Text = "Aggregazioni";
		b_cdbimagg.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimagg.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimagg.UseVisualStyleBackColor = false;
		button3.BackColor = System.Drawing.Color.White;
		button3.Dock = System.Windows.Forms.DockStyle.Fill;
		button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		button3.ForeColor = System.Drawing.SystemColors.WindowText;
		button3.Image = Quatania.PaletteCivil.Properties.Resources.cdbimvol;
		button3.Location = new System.Drawing.Point(153, 409);
		button3.Name = "button3";
		button3.Size = new System.Drawing.Size(144, 1);
		button3.TabIndex = 14;
		button3.Text = "STERRI e RIPORTI";
		button3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		button3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		button3.UseVisualStyleBackColor = false;
		button2.BackColor = System.Drawing.Color.White;
		button2.Dock = System.Windows.Forms.DockStyle.Fill;
		button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		button2.ForeColor = System.Drawing.SystemColors.WindowText;
		button2.Image = Quatania.PaletteCivil.Properties.Resources.cdbimvol;
		button2.Location = new System.Drawing.Point(3, 409);
		button2.Name = "button2";
		button2.Size = new System.Drawing.Size(144, 1);
		button2.TabIndex = 13;
		button2.Text = "STERRI e RIPORTI";
		button2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		button2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		button2.UseVisualStyleBackColor = false;
		b_cdbimsign.BackColor = System.Drawing.Color.White;
		b_cdbimsign.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimsign.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimsign.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimsign.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimsign.Image = Quatania.PaletteCivil.Properties.Resources.sign0;
		b_cdbimsign.Location = new System.Drawing.Point(156, 354);
		b_cdbimsign.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimsign.Name = "b_cdbimsign";
		b_cdbimsign.Size = new System.Drawing.Size(138, 46);
		b_cdbimsign.TabIndex = 12;
		b_cdbimsign.Text = "Segnaletica";
		b_cdbimsign.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimsign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimsign.UseVisualStyleBackColor = false;
		b_cdbimpqman.BackColor = System.Drawing.Color.White;
		b_cdbimpqman.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimpqman.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimpqman.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimpqman.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimpqman.Image = Quatania.PaletteCivil.Properties.Resources.cdbimpqman;
		b_cdbimpqman.Location = new System.Drawing.Point(6, 238);
		b_cdbimpqman.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimpqman.Name = "b_cdbimpqman";
		b_cdbimpqman.Size = new System.Drawing.Size(138, 46);
		b_cdbimpqman.TabIndex = 1;
		b_cdbimpqman.Text = "Proprietà e Quantità";
		b_cdbimpqman.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimpqman.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimpqman.UseVisualStyleBackColor = false;
		b_cddef3dobj.BackColor = System.Drawing.Color.White;
		b_cddef3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cddef3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cddef3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cddef3dobj.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cddef3dobj.Image = Quatania.PaletteCivil.Properties.Resources.cddef3dobj;
		b_cddef3dobj.Location = new System.Drawing.Point(156, 180);
		b_cddef3dobj.Margin = new System.Windows.Forms.Padding(6);
		b_cddef3dobj.Name = "b_cddef3dobj";
		b_cddef3dobj.Size = new System.Drawing.Size(138, 46);
		b_cddef3dobj.TabIndex = 2;
		b_cddef3dobj.Text = "Definizione singola";
		b_cddef3dobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cddef3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cddef3dobj.UseVisualStyleBackColor = false;
		b_cdsweepsez.BackColor = System.Drawing.Color.White;
		b_cdsweepsez.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdsweepsez.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdsweepsez.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdsweepsez.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdsweepsez.Image = Quatania.PaletteCivil.Properties.Resources.cdsweepsez;
		b_cdsweepsez.Location = new System.Drawing.Point(6, 296);
		b_cdsweepsez.Margin = new System.Windows.Forms.Padding(6);
		b_cdsweepsez.Name = "b_cdsweepsez";
		b_cdsweepsez.Size = new System.Drawing.Size(138, 46);
		b_cdsweepsez.TabIndex = 5;
		b_cdsweepsez.Text = "Oggetti 3D lineari";
		b_cdsweepsez.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdsweepsez.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdsweepsez.UseVisualStyleBackColor = false;
		b_cdinsert3dobj.BackColor = System.Drawing.Color.White;
		b_cdinsert3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdinsert3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdinsert3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdinsert3dobj.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdinsert3dobj.Image = Quatania.PaletteCivil.Properties.Resources.cdinsert3dobj;
		b_cdinsert3dobj.Location = new System.Drawing.Point(156, 296);
		b_cdinsert3dobj.Margin = new System.Windows.Forms.Padding(6);
		b_cdinsert3dobj.Name = "b_cdinsert3dobj";
		b_cdinsert3dobj.Size = new System.Drawing.Size(138, 46);
		b_cdinsert3dobj.TabIndex = 6;
		b_cdinsert3dobj.Text = "Oggetti 3D puntuali";
		b_cdinsert3dobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdinsert3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdinsert3dobj.UseVisualStyleBackColor = false;
		b_cdbimpqset.BackColor = System.Drawing.Color.White;
		b_cdbimpqset.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimpqset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimpqset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimpqset.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimpqset.Image = Quatania.PaletteCivil.Properties.Resources.cdbimpqset;
		b_cdbimpqset.Location = new System.Drawing.Point(156, 238);
		b_cdbimpqset.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimpqset.Name = "b_cdbimpqset";
		b_cdbimpqset.Size = new System.Drawing.Size(138, 46);
		b_cdbimpqset.TabIndex = 7;
		b_cdbimpqset.Text = "Assegna/Modifica";
		b_cdbimpqset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimpqset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimpqset.UseVisualStyleBackColor = false;
		b_cdbimclas.BackColor = System.Drawing.Color.White;
		b_cdbimclas.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimclas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimclas.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimclas.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimclas.Image = Quatania.PaletteCivil.Properties.Resources.cdbimclass;
		b_cdbimclas.Location = new System.Drawing.Point(156, 64);
		b_cdbimclas.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimclas.Name = "b_cdbimclas";
		b_cdbimclas.Size = new System.Drawing.Size(138, 46);
		b_cdbimclas.TabIndex = 8;
		b_cdbimclas.Text = "Classificazioni";
		b_cdbimclas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimclas.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimclas.UseVisualStyleBackColor = false;
		b_cdbimmat.BackColor = System.Drawing.Color.White;
		b_cdbimmat.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimmat.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimmat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimmat.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimmat.Image = Quatania.PaletteCivil.Properties.Resources.cdbimmat;
		b_cdbimmat.Location = new System.Drawing.Point(6, 64);
		b_cdbimmat.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimmat.Name = "b_cdbimmat";
		b_cdbimmat.Size = new System.Drawing.Size(138, 46);
		b_cdbimmat.TabIndex = 9;
		b_cdbimmat.Text = "Materiali";
		b_cdbimmat.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimmat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimmat.UseVisualStyleBackColor = false;
		b_cdbimvol.BackColor = System.Drawing.Color.White;
		b_cdbimvol.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimvol.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimvol.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimvol.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimvol.Image = Quatania.PaletteCivil.Properties.Resources.cdbimvol;
		b_cdbimvol.Location = new System.Drawing.Point(6, 354);
		b_cdbimvol.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimvol.Name = "b_cdbimvol";
		b_cdbimvol.Size = new System.Drawing.Size(138, 46);
		b_cdbimvol.TabIndex = 10;
		b_cdbimvol.Text = "Sterri e Riporti";
		b_cdbimvol.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimvol.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimvol.UseVisualStyleBackColor = false;
		b_cddef3dobjs.BackColor = System.Drawing.Color.White;
		b_cddef3dobjs.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cddef3dobjs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cddef3dobjs.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cddef3dobjs.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cddef3dobjs.Image = Quatania.PaletteCivil.Properties.Resources.cddef3dobjs;
		b_cddef3dobjs.Location = new System.Drawing.Point(6, 180);
		b_cddef3dobjs.Margin = new System.Windows.Forms.Padding(6);
		b_cddef3dobjs.Name = "b_cddef3dobjs";
		b_cddef3dobjs.Size = new System.Drawing.Size(138, 46);
		b_cddef3dobjs.TabIndex = 11;
		b_cddef3dobjs.Text = "Definizione globale";
		b_cddef3dobjs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cddef3dobjs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cddef3dobjs.UseVisualStyleBackColor = false;
		b_cd3dobj.BackColor = System.Drawing.Color.White;
		b_cd3dobj.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cd3dobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cd3dobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cd3dobj.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cd3dobj.Image = Quatania.PaletteCivil.Properties.Resources.cd3dobj;
		b_cd3dobj.Location = new System.Drawing.Point(156, 6);
		b_cd3dobj.Margin = new System.Windows.Forms.Padding(6);
		b_cd3dobj.Name = "b_cd3dobj";
		b_cd3dobj.Size = new System.Drawing.Size(138, 46);
		b_cd3dobj.TabIndex = 0;
		b_cd3dobj.Text = "Progetto -> Oggetti 3D";
		b_cd3dobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cd3dobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cd3dobj.UseVisualStyleBackColor = false;
		b_cdbimset.BackColor = System.Drawing.Color.White;
		b_cdbimset.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimset.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimset.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimset.Image = Quatania.PaletteCivil.Properties.Resources.CDBIMSET;
		b_cdbimset.Location = new System.Drawing.Point(6, 6);
		b_cdbimset.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimset.Name = "b_cdbimset";
		b_cdbimset.Size = new System.Drawing.Size(138, 46);
		b_cdbimset.TabIndex = 0;
		b_cdbimset.Text = "Impostazioni";
		b_cdbimset.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
		b_cdbimset.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimset.UseVisualStyleBackColor = false;
		b_cdbimspaces.BackColor = System.Drawing.Color.White;
		b_cdbimspaces.Dock = System.Windows.Forms.DockStyle.Fill;
		b_cdbimspaces.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		b_cdbimspaces.Font = new System.Drawing.Font("Microsoft Sans Serif", 9f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		b_cdbimspaces.ForeColor = System.Drawing.SystemColors.WindowText;
		b_cdbimspaces.Image = Quatania.PaletteCivil.Properties.Resources.cdbimspaces;
		b_cdbimspaces.Location = new System.Drawing.Point(6, 122);
		b_cdbimspaces.Margin = new System.Windows.Forms.Padding(6);
		b_cdbimspaces.Name = "b_cdbimspaces";
		b_cdbimspaces.Size = new System.Drawing.Size(138, 46);
		b_cdbimspaces.TabIndex = 9;
		b_cdbimspaces.Text = "Gestione degli spazi";
		b_cdbimspaces.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
		b_cdbimspaces.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
		b_cdbimspaces.UseVisualStyleBackColor = false;
		base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
		base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		base.Controls.Add(tbl_cmd);
		Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
		base.Name = "uc_cmd_BimGenerale";
		base.Size = new System.Drawing.Size(300, 410);
		tbl_cmd.ResumeLayout(false);
		ResumeLayout(false);
	}
}
