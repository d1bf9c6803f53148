/*
 * Shows matching point pairs from two point clouds side by side in a grid, lets the user edit,
 * copy and paste them, and computes a 3D or 2D roto-translation from the rows flagged for use. The
 * constructor that takes a Registration fills the grid from its two JoinData point lists, and the
 * save methods rebuild those lists from the grid and write the registration to XML. A calculate
 * handler stores a 16-value matrix in _rotra_matrix and sets _res to 1 on success, then writes
 * residuals and RMS values back into the grid. The apply handler needs _res == 1 and clears it
 * afterwards, so each result can be applied once. A hidden per-row id from _internalRowCounter
 * links computed residuals to their rows.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Quatania.CDTranslatorMgd;


namespace PointCloudForm
{
    /// <summary>
    /// Grid of matching point pairs used to compute and apply a roto-translation between two point clouds.
    /// </summary>
    public class UserControlJoinC : UserControl
    {
        /// <summary>
        /// Container owning designer components such as the context menu; it is disposed in
        /// Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView2;

        /// <summary>
        /// Registration whose PcDatas holds two JoinData entries; the grid is loaded from and saved
        /// back into their Pts lists.
        /// </summary>
        private Registration _reg;
        public Registration Reg
        {
            get { return _reg; }
            set { _reg = value; }
        }

		private Button button_rotra3D;
		private Button button_applyrotra3D;
		private SaveFileDialog saveFileDialog1;
		private Label label_dualpoints;
		private Button button_rotra2D;
		private Button button_viewmat;
		/// <summary>
		/// Dictionary through which every caption and message is passed with TrMsg, using the
		/// designer's Italian text as the key.
		/// </summary>
		private IDizionarioMgd _diz;
		/// <summary>
		/// Indices into _reg.PcDatas for the destination and origin clouds, set to 0 and 1 in some
		/// order by the Registration constructor; both stay 0 with the parameterless constructor.
		/// </summary>
		private int _index_todest;
		private int _index_fromOrig;
		/// <summary>
		/// Text box holding the registration name; the save methods act only when it is not empty.
		/// </summary>
		private ToolStripTextBox _txtbox;
		/// <summary>
		/// Flat list of 16 doubles filled by the roto-translation calculation, read in groups of
		/// four by the apply handler; null until the first calculation.
		/// </summary>
		private ArrayList _rotra_matrix;
		/// <summary>
		/// 1 after a successful calculation; reset to 0 after an apply or when there are too few
		/// points, which blocks a second apply.
		/// </summary>
		private int _res;
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem cutToolStripMenuItem;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem pasteToolStripMenuItem;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewCheckBoxColumn Column3;
		private DataGridViewTextBoxColumn Column14;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column4;
		private DataGridViewTextBoxColumn Column5;
		private DataGridViewTextBoxColumn Column6;
		private DataGridViewTextBoxColumn Column13;
		private DataGridViewTextBoxColumn Column7;
		private DataGridViewTextBoxColumn Column8;
		private DataGridViewTextBoxColumn Column9;
		private DataGridViewTextBoxColumn Column10;
		private DataGridViewTextBoxColumn Column11;
		private DataGridViewTextBoxColumn Column12;
		private DataGridViewTextBoxColumn internal_id;
        private Label label_stddevx;
        private Label label_stddevy;
        private Label label_stddevz;
        private TextBox textBox_stddevx;
        private TextBox textBox_stddevy;
        private TextBox textBox_stddevz;
		private Label label_stddev;
		private TextBox textBox_stddev;
		/// <summary>
		/// Next value for the hidden id column (index 14); it only increases, so no two rows are
		/// given the same id.
		/// </summary>
		private int _internalRowCounter = 1;
 
		/// <summary>
		/// Parameterless constructor: builds and translates the UI but leaves _reg and _txtbox
		/// unset and the grid empty.
		/// </summary>
		public UserControlJoinC()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

			// Must follow InitializeComponent, because translate reads the captions the designer
			// has just set.
			_diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			translate();
            
			// Copies cell values only, so copied text lines up cell for cell with what
			// ClipBoardValues parses on paste.
			dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
			button_applyrotra3D.Enabled=true;
		}

        /// <summary>
        /// Loads the grid from reg, pairing origin and destination points by index; txtbox is the
        /// name field used later by the save methods.
        /// </summary>
        public UserControlJoinC(Registration reg, ToolStripTextBox txtbox)
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();
            
			dataGridView2.ClipboardCopyMode = DataGridViewClipboardCopyMode.EnableWithoutHeaderText;
            
			// Prepare the dictionary
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			_reg = reg;
			_txtbox = txtbox;

			//Place to and from in the correct order
			button_applyrotra3D.Enabled=true;
            
			// IsDest == 1 on entry 0 makes it the destination; any other value makes entry 0 the
			// origin and entry 1 the destination.
			if (((JoinData)_reg.PcDatas[0]).IsDest == 1)
			{
				_index_todest = 0;
				_index_fromOrig = 1;
			}
			else
			{
				_index_todest = 1;
				_index_fromOrig = 0;
			}
			// Only index-matched pairs up to the shorter list are shown; for example 5 origin and
			// 3 destination points give 3 rows. Since saving rebuilds both lists from the grid,
			// points past that count are not written back.
			int min=0;
			if (((JoinData)_reg.PcDatas[0]).Pts.Count<=((JoinData)_reg.PcDatas[1]).Pts.Count)
			{
                min = ((JoinData)_reg.PcDatas[0]).Pts.Count;
			}
			else
			{
				min = ((JoinData)_reg.PcDatas[1]).Pts.Count;
			}
            
			int rowCounter=0;
			for (int i=0; i < min; i++)
			{
                ArrayList ar_orig = ((JoinData)_reg.PcDatas[_index_fromOrig]).Pts;
                ArrayList ar_dest = ((JoinData)_reg.PcDatas[_index_todest]).Pts;

                // Values follow the column order: number, use flag, weight, origin name and XYZ,
                // destination name and XYZ, zeroed Dx/Dy/Dz, and the hidden id. The flag and
                // weight come from the origin point only.
                dataGridView2.Rows.Add(new object[] {
                    rowCounter.ToString(),
                    ((PointData)ar_orig[i]).Useinrotra,
                    ((PointData)ar_orig[i]).Weight,
                    ((PointData)ar_orig[i]).Name,
                    ((PointData)ar_orig[i]).X,
                    ((PointData)ar_orig[i]).Y,
                    ((PointData)ar_orig[i]).Z,
                    ((PointData)ar_dest[i]).Name,
                    ((PointData)ar_dest[i]).X,
                    ((PointData)ar_dest[i]).Y,
                    ((PointData)ar_dest[i]).Z,
                    0,
                    0,
                    0,
                    _internalRowCounter});
                
                rowCounter++; // This variable increments for every row added, but it is not used to set the id
				_internalRowCounter++; // This variable increments for ONLY the "added new" rows. It will be used throughout the _session_
			}
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes owned components only on an explicit Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			this.dataGridView2 = new System.Windows.Forms.DataGridView();
			this.button_rotra3D = new System.Windows.Forms.Button();
			this.button_applyrotra3D = new System.Windows.Forms.Button();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.label_dualpoints = new System.Windows.Forms.Label();
			this.button_rotra2D = new System.Windows.Forms.Button();
			this.button_viewmat = new System.Windows.Forms.Button();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.Column14 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column13 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column11 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column12 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.internal_id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label_stddevx = new System.Windows.Forms.Label();
            this.label_stddevy = new System.Windows.Forms.Label();
            this.label_stddevz = new System.Windows.Forms.Label();
            this.textBox_stddevx = new System.Windows.Forms.TextBox();
            this.textBox_stddevy = new System.Windows.Forms.TextBox();
            this.textBox_stddevz = new System.Windows.Forms.TextBox();
			this.label_stddev = new System.Windows.Forms.Label();
			this.textBox_stddev = new System.Windows.Forms.TextBox();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView2
            // 
            this.dataGridView2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.dataGridView2.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView2.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column3,
            this.Column14,
            this.Column2,
            this.Column4,
            this.Column5,
            this.Column6,
            this.Column13,
            this.Column7,
            this.Column8,
            this.Column9,
            this.Column10,
            this.Column11,
            this.Column12,
			this.internal_id});
			this.dataGridView2.Location = new System.Drawing.Point(16, 31);
			this.dataGridView2.Name = "dataGridView2";
			this.dataGridView2.RowHeadersWidth = 30;
			this.dataGridView2.Size = new System.Drawing.Size(1002, 178);
			this.dataGridView2.TabIndex = 3;
			this.dataGridView2.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView2_CellMouseClick);
			this.dataGridView2.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView2_RowEnter);
			this.dataGridView2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dataGridView2_KeyDown);
            // 
            // Column1
            // 
            this.Column1.Frozen = true;
            this.Column1.HeaderText = "Num";
            this.Column1.MinimumWidth = 10;
            this.Column1.Name = "Column1";
            this.Column1.Width = 35;
            // 
            // Column3
            // 
            this.Column3.Frozen = true;
            this.Column3.HeaderText = "usa";
            this.Column3.Name = "Column3";
            this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.Column3.Width = 30;
            // 
            // Column14
            // 
            this.Column14.HeaderText = "Peso";
            this.Column14.Name = "Column14";
            this.Column14.Width = 40;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Nome Origine";
            this.Column2.Name = "Column2";
            this.Column2.Width = 80;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "X Origine";
            this.Column4.Name = "Column4";
            this.Column4.Width = 80;
            // 
            // Column5
            // 
            this.Column5.HeaderText = "Y Origine";
            this.Column5.Name = "Column5";
            this.Column5.Width = 80;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Z Origine";
            this.Column6.Name = "Column6";
            this.Column6.Width = 80;
            // 
            // Column13
            // 
            this.Column13.HeaderText = "Nome Destinazione";
            this.Column13.Name = "Column13";
            // 
            // Column7
            // 
            this.Column7.HeaderText = "X Destinazione";
            this.Column7.Name = "Column7";
            this.Column7.Width = 85;
            // 
            // Column8
            // 
            this.Column8.HeaderText = "Y Destinazione";
            this.Column8.Name = "Column8";
            this.Column8.Width = 85;
            // 
            // Column9
            // 
            this.Column9.HeaderText = "Z Destinazione";
            this.Column9.Name = "Column9";
            this.Column9.Width = 85;
            // 
            // Column10
            // 
            this.Column10.HeaderText = "Dx";
            this.Column10.Name = "Column10";
            this.Column10.Width = 80;
            // 
            // Column11
            // 
            this.Column11.HeaderText = "Dy";
            this.Column11.Name = "Column11";
            this.Column11.Width = 80;
            // 
            // Column12
            // 
            this.Column12.HeaderText = "Dz";
            this.Column12.Name = "Column12";
            this.Column12.Width = 80;
            // 
            // internal_id
            // 
            this.internal_id.HeaderText = "internal_id";
            this.internal_id.Name = "internal_id";
            this.internal_id.Visible = false;
            // 
            // button_rotra3D
            // 
            this.button_rotra3D.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.button_rotra3D.Location = new System.Drawing.Point(17, 223);
            this.button_rotra3D.Name = "button_rotra3D";
            this.button_rotra3D.Size = new System.Drawing.Size(158, 31);
            this.button_rotra3D.TabIndex = 4;
            this.button_rotra3D.Text = "Calcola rototraslazione 3D";
            this.button_rotra3D.UseVisualStyleBackColor = true;
            this.button_rotra3D.Click += new System.EventHandler(this.button_calc_Click);
            // 
            // button_applyrotra3D
            // 
            this.button_applyrotra3D.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_applyrotra3D.Location = new System.Drawing.Point(892, 231);
            this.button_applyrotra3D.Name = "button_applyrotra3D";
            this.button_applyrotra3D.Size = new System.Drawing.Size(126, 39);
            this.button_applyrotra3D.TabIndex = 5;
            this.button_applyrotra3D.Text = "Rototrasla su disegno";
            this.button_applyrotra3D.UseVisualStyleBackColor = true;
            this.button_applyrotra3D.Click += new System.EventHandler(this.button_rotra_Click);
            // 
            // label_dualpoints
            // 
            this.label_dualpoints.AutoSize = true;
            this.label_dualpoints.Location = new System.Drawing.Point(26, 7);
            this.label_dualpoints.Name = "label_dualpoints";
            this.label_dualpoints.Size = new System.Drawing.Size(76, 13);
            this.label_dualpoints.TabIndex = 7;
            this.label_dualpoints.Text = "Punti omologhi";
            // 
            // button_rotra2D
            // 
            this.button_rotra2D.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.button_rotra2D.Location = new System.Drawing.Point(17, 260);
            this.button_rotra2D.Name = "button_rotra2D";
            this.button_rotra2D.Size = new System.Drawing.Size(158, 23);
            this.button_rotra2D.TabIndex = 8;
            this.button_rotra2D.Text = "Calcola rototraslazione 2D";
            this.button_rotra2D.UseVisualStyleBackColor = true;
            this.button_rotra2D.Click += new System.EventHandler(this.button_rotra2D_Click);
            // 
            // button_viewmat
            // 
            this.button_viewmat.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Bottom)
             | System.Windows.Forms.AnchorStyles.Left)));
            this.button_viewmat.Location = new System.Drawing.Point(197, 239);
            this.button_viewmat.Name = "button_viewmat";
            this.button_viewmat.Size = new System.Drawing.Size(158, 23);
            this.button_viewmat.TabIndex = 10;
            this.button_viewmat.Text = "Matrice di rototraslazione";
            this.button_viewmat.UseVisualStyleBackColor = true;
            this.button_viewmat.Click += new System.EventHandler(this.button_viewmat_Click);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(113, 70);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.cutToolStripMenuItem.Text = "Cut";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(112, 22);
            this.pasteToolStripMenuItem.Text = "Paste";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // label_stddevx
            // 
            this.label_stddevx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevx.AutoSize = true;
            this.label_stddevx.Location = new System.Drawing.Point(448, 226);
            this.label_stddevx.Name = "label_stddevx";
            this.label_stddevx.Size = new System.Drawing.Size(132, 13);
            this.label_stddevx.TabIndex = 11;
            this.label_stddevx.Text = "Scarto quadratico medio X";
            // 
            // label_stddevy
            // 
            this.label_stddevy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevy.AutoSize = true;
            this.label_stddevy.Location = new System.Drawing.Point(448, 247);
            this.label_stddevy.Name = "label_stddevy";
            this.label_stddevy.Size = new System.Drawing.Size(132, 13);
            this.label_stddevy.TabIndex = 12;
            this.label_stddevy.Text = "Scarto quadratico medio Y";
            // 
            // label_stddevz
            // 
            this.label_stddevz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_stddevz.AutoSize = true;
            this.label_stddevz.Location = new System.Drawing.Point(448, 269);
            this.label_stddevz.Name = "label_stddevz";
            this.label_stddevz.Size = new System.Drawing.Size(132, 13);
            this.label_stddevz.TabIndex = 13;
            this.label_stddevz.Text = "Scarto quadratico medio Z";
            // 
            // textBox_stddevx
            // 
            this.textBox_stddevx.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevx.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_stddevx.Location = new System.Drawing.Point(585, 221);
            this.textBox_stddevx.Name = "textBox_stddevx";
            this.textBox_stddevx.ReadOnly = true;
            this.textBox_stddevx.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevx.TabIndex = 14;
            // 
            // textBox_stddevy
            // 
            this.textBox_stddevy.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevy.Location = new System.Drawing.Point(585, 245);
            this.textBox_stddevy.Name = "textBox_stddevy";
            this.textBox_stddevy.ReadOnly = true;
            this.textBox_stddevy.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevy.TabIndex = 15;
            // 
            // textBox_stddevz
            // 
            this.textBox_stddevz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_stddevz.Location = new System.Drawing.Point(585, 269);
            this.textBox_stddevz.Name = "textBox_stddevz";
            this.textBox_stddevz.ReadOnly = true;
            this.textBox_stddevz.Size = new System.Drawing.Size(104, 20);
            this.textBox_stddevz.TabIndex = 16;
			// 
			// label_stddev
			// 
			this.label_stddev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_stddev.AutoSize = true;
			this.label_stddev.Location = new System.Drawing.Point(704, 232);
			this.label_stddev.Name = "label_stddev";
			this.label_stddev.Size = new System.Drawing.Size(122, 13);
			this.label_stddev.TabIndex = 17;
			this.label_stddev.Text = "Scarto quadratico medio";
			// 
			// textBox_stddev
			// 
			this.textBox_stddev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_stddev.Location = new System.Drawing.Point(713, 252);
			this.textBox_stddev.Name = "textBox_stddev";
			this.textBox_stddev.ReadOnly = true;
			this.textBox_stddev.Size = new System.Drawing.Size(104, 20);
			this.textBox_stddev.TabIndex = 18;
			// 
            // UserControlJoinC
			//
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.textBox_stddev);
			this.Controls.Add(this.label_stddev);
            this.Controls.Add(this.textBox_stddevz);
            this.Controls.Add(this.textBox_stddevy);
            this.Controls.Add(this.textBox_stddevx);
            this.Controls.Add(this.label_stddevz);
            this.Controls.Add(this.label_stddevy);
            this.Controls.Add(this.label_stddevx);
			this.Controls.Add(this.button_rotra2D);
            this.Controls.Add(this.button_viewmat);
			this.Controls.Add(this.label_dualpoints);			
            this.Controls.Add(this.button_rotra3D);
            this.Controls.Add(this.button_applyrotra3D);
            this.Controls.Add(this.dataGridView2);
            this.Name = "UserControlJoinC";
            this.Size = new System.Drawing.Size(1035, 293);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView2)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

		/// <summary>
		/// Replaces every visible caption and column header with its dictionary entry; the hidden
		/// internal_id header is left as it is.
		/// </summary>
		private void translate()
		{
			this.button_applyrotra3D.Text = _diz.TrMsg(this.button_applyrotra3D.Text);
			this.button_rotra2D.Text = _diz.TrMsg(this.button_rotra2D.Text);
			this.button_rotra3D.Text = _diz.TrMsg(this.button_rotra3D.Text);
			this.button_viewmat.Text = _diz.TrMsg(this.button_viewmat.Text);
			this.Column1.HeaderText = _diz.TrMsg(this.Column1.HeaderText);
			this.Column10.HeaderText = _diz.TrMsg(this.Column10.HeaderText);
			this.Column11.HeaderText = _diz.TrMsg(this.Column11.HeaderText);
			this.Column12.HeaderText = _diz.TrMsg(this.Column12.HeaderText);
			this.Column13.HeaderText = _diz.TrMsg(this.Column13.HeaderText);
			this.Column14.HeaderText = _diz.TrMsg(this.Column14.HeaderText);
			this.Column2.HeaderText = _diz.TrMsg(this.Column2.HeaderText);
			this.Column3.HeaderText = _diz.TrMsg(this.Column3.HeaderText);
			this.Column4.HeaderText = _diz.TrMsg(this.Column4.HeaderText);
			this.Column5.HeaderText = _diz.TrMsg(this.Column5.HeaderText);
			this.Column6.HeaderText = _diz.TrMsg(this.Column6.HeaderText);
			this.Column7.HeaderText = _diz.TrMsg(this.Column7.HeaderText);
			this.Column8.HeaderText = _diz.TrMsg(this.Column8.HeaderText);
			this.Column9.HeaderText = _diz.TrMsg(this.Column9.HeaderText);
			this.label_stddev.Text = _diz.TrMsg(this.label_stddev.Text);
			this.label_stddevx.Text = _diz.TrMsg(this.label_stddevx.Text);
			this.label_stddevy.Text = _diz.TrMsg(this.label_stddevy.Text);
			this.label_stddevz.Text = _diz.TrMsg(this.label_stddevz.Text);
			this.label_dualpoints.Text = _diz.TrMsg(this.label_dualpoints.Text);
		}

		/// <summary>
		/// The checkbox cell can hold a bool or, after a paste, a string. bool.TryParse accepts
		/// "True" or "false" in any case; null, "1", empty or other text count as not set.
		/// </summary>
		private static bool IsUseFlagSet(object value)
		{
			if (value is bool)
				return (bool)value;
			bool parsed;
			return value != null && bool.TryParse(value.ToString(), out parsed) && parsed;
		}
      
		/// <summary>
		/// Appends one JoinPtData to pt_list for each flagged data row. Returns false after a
		/// message if any data row, flagged or not, lacks a required cell; otherwise returns true
		/// only when at least three rows were added.
		/// </summary>
		private bool PrepareRotraList(ref ArrayList pt_list)
		{
            // Fill rotra array
            for (int i = 0; i < dataGridView2.RowCount; i++)
			{
                // The grid's blank input row has null cells and would otherwise fail the
                // completeness check.
                if (!dataGridView2.Rows[i].IsNewRow)
                {
                    // Check for empty values
                    if ((dataGridView2.Rows[i].Cells[1].Value == null)
						|| (dataGridView2.Rows[i].Cells[2].Value == null)
						|| (dataGridView2.Rows[i].Cells[4].Value == null)
						|| (dataGridView2.Rows[i].Cells[5].Value == null) 
						|| (dataGridView2.Rows[i].Cells[6].Value == null) 
						|| (dataGridView2.Rows[i].Cells[8].Value == null) 
						|| (dataGridView2.Rows[i].Cells[9].Value == null) 
						|| (dataGridView2.Rows[i].Cells[10].Value == null))
                    {
                        MessageBox.Show(_diz.TrMsg("Dati di calcolo non completi. Matrice non calcolata."), "PointCloud join");
                        return false;
                    }

                    // Prepare rotation array
                    if (IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value))
                    {
                        PointCloudRotoTransla.JoinPtData pt_data = new PointCloudRotoTransla.JoinPtData();

                        // The hidden id is what InsertDifferences later uses to find this row's
                        // result.
                        int.TryParse(dataGridView2.Rows[i].Cells[14].Value.ToString(), out pt_data._id);
                        
                        double val = 0;
                        // Text that does not parse leaves val at 0 and so takes the non-positive
                        // branch: "abc" or "-2" triggers the warning, and the weight becomes 1.0
                        // both in the list and in the grid.
                        double.TryParse(dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        if (val <= 0)
                        {
                            MessageBox.Show(_diz.TrMsg("Peso: valori ammissibili > 0"), "PointCloud join");
                            val = 1;
                            dataGridView2.Rows[i].Cells[2].Value = 1.0d;
                        }
                        pt_data._weight = val;
                        
                        // Coordinates are parsed with the current culture; text that does not
                        // parse becomes 0 without a warning.
                        double.TryParse(dataGridView2.Rows[i].Cells[4].Value.ToString(), out val);
						pt_data._orx = val;
						double.TryParse(dataGridView2.Rows[i].Cells[5].Value.ToString(), out val);
						pt_data._ory = val;
						double.TryParse(dataGridView2.Rows[i].Cells[6].Value.ToString(), out val);
						pt_data._orz = val;
						double.TryParse(dataGridView2.Rows[i].Cells[8].Value.ToString(), out val);
						pt_data._dex = val;
						double.TryParse(dataGridView2.Rows[i].Cells[9].Value.ToString(), out val);
						pt_data._dey = val;
						double.TryParse(dataGridView2.Rows[i].Cells[10].Value.ToString(), out val);
						pt_data._dez = val;

                        pt_list.Add(pt_data);
                    }
                }
            }

            // A rigid motion needs at least three point pairs; fewer flagged rows count as
            // failure.
            if (pt_list.Count >= 3)
            {
                return true;
            }

            return false;
		}

		/// <summary>
		/// Writes each flagged row's residuals from the calculated pt_list into columns 11–13,
		/// matching rows by hidden id, blanks them for unflagged rows, and shows per-axis and
		/// combined RMS values. Always returns true.
		/// </summary>
		private bool InsertDifferences(ArrayList pt_list)
		{
			int count = 0;
			double sum_x = 0;
			double sum_y = 0;
			double sum_z = 0;

			// Fill rotra array
			for (int i = 0; i < dataGridView2.RowCount; i++)
			{
				if (!dataGridView2.Rows[i].IsNewRow)
				{
					int idToLookUp = -1;
					int.TryParse(dataGridView2.Rows[i].Cells[14].Value.ToString(), out idToLookUp);
					
					if (IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value))
					{
						PointCloudRotoTransla.JoinPtData foundObj = null;
						// Linear search per row, so the cost grows with rows times points.
						foreach(PointCloudRotoTransla.JoinPtData itr in pt_list)
						{
							if(itr._id == idToLookUp)
							{
								foundObj = itr;
								break;
							}
						}

						// A flagged row with no match, for example one flagged after the
						// calculation, keeps its old residual cells and is left out of the RMS.
						if(foundObj != null)
						{
                            dataGridView2.Rows[i].Cells[11].Value = foundObj._dix.ToString();
							dataGridView2.Rows[i].Cells[12].Value = foundObj._diy.ToString();
							dataGridView2.Rows[i].Cells[13].Value = foundObj._diz.ToString();

							count++;
							sum_x += foundObj._dix * foundObj._dix;
							sum_y += foundObj._diy * foundObj._diy;
							sum_z += foundObj._diz * foundObj._diz;
						}
					}
					else
					{
						dataGridView2.Rows[i].Cells[11].Value = "";
						dataGridView2.Rows[i].Cells[12].Value = "";
						dataGridView2.Rows[i].Cells[13].Value = "";
					}
				}
			}

			if (count > 0)
			{
				// RMS of the residuals: square root of the mean squared value, per axis and over
				// all three axes together. Example: two rows with dx 3 and 4 and zero dy/dz give X
				// = sqrt(25/2) ≈ 3.5355339, and the combined value is the same.
				double stddevxyz = System.Math.Sqrt((sum_x + sum_y + sum_z) / count);
				sum_x = System.Math.Sqrt(sum_x / count);
				sum_y = System.Math.Sqrt(sum_y / count);
				sum_z = System.Math.Sqrt(sum_z / count);

				// N7 gives seven decimals with the current culture's group separators.
				textBox_stddevx.Text = string.Format("{0:N7}",sum_x);	
				textBox_stddevy.Text = string.Format("{0:N7}",sum_y);	
				textBox_stddevz.Text = string.Format("{0:N7}",sum_z);	
				textBox_stddev.Text  = string.Format("{0:N7}",stddevxyz);	
			}
			else
			{
				// Without any matched row, the statistics are cleared rather than left from an
				// earlier run.
				textBox_stddevx.Text = "";	
				textBox_stddevy.Text = "";	
				textBox_stddevz.Text = "";	
				textBox_stddev.Text  = "";	
			}

			return true;
		}

        /// <summary>
        /// Asks for an XML file and saves the registration there, doing nothing when the name box
        /// is empty. Both point lists are cleared and rebuilt from the grid before the dialog
        /// opens, so they stay replaced even if the user cancels.
        /// </summary>
        public void SaveAsRegistration()
        {
            if (_txtbox.Text.Length > 0) 
            {
                for (int i = 0; i < _reg.PcDatas.Count; i++)
                {
                    ((JoinData)_reg.PcDatas[i]).Pts.Clear();
                }

                for (int i = 0; i < dataGridView2.RowCount; i++)
                {
                    if (!dataGridView2.Rows[i].IsNewRow)
                    {
                        // Each row yields an origin point (columns 3–6) and a destination point
                        // (columns 7–10); both take the flag and weight from columns 1 and 2.
                        PointData ptdata = new PointData();
                        PointData PtData = new PointData();
                        // The direct casts need the name and coordinate cells to hold strings.
                        PtData.Useinrotra = IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value);
                        double  val;
                        // Unlike PrepareRotraList, the weight is not validated here: unparsable
                        // text is stored as 0.
                        double.TryParse(dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        PtData.Weight = val;
                        PtData.Name = (string)dataGridView2.Rows[i].Cells[3].Value;
                        PtData.X = (string)dataGridView2.Rows[i].Cells[4].Value;
                        PtData.Y = (string)dataGridView2.Rows[i].Cells[5].Value;
                        PtData.Z = (string)dataGridView2.Rows[i].Cells[6].Value;
                        ((JoinData)_reg.PcDatas[_index_fromOrig]).Pts.Add(PtData);

                        ptdata.Useinrotra = IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value);
                        ptdata.Weight = val;
                        ptdata.Name = (string)dataGridView2.Rows[i].Cells[7].Value;
                        ptdata.X = (string)dataGridView2.Rows[i].Cells[8].Value;
                        ptdata.Y = (string)dataGridView2.Rows[i].Cells[9].Value;
                        ptdata.Z = (string)dataGridView2.Rows[i].Cells[10].Value;
                        ((JoinData)_reg.PcDatas[_index_todest]).Pts.Add(ptdata);

                    }
                }

                _reg.Register_name = _txtbox.Text;
                saveFileDialog1.Filter = "XML Files (*.xml)|*.XML"; 
                saveFileDialog1.CheckFileExists = false;
                saveFileDialog1.InitialDirectory = _reg.Register_fullpath;
                saveFileDialog1.FileName = _txtbox.Text;
                if (saveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    // The chosen file name without its extension becomes both the registration
                    // name and the box text, so a later SaveRegistration sees matching names and
                    // writes straight to this path.
                    string part = Path.GetFileNameWithoutExtension(saveFileDialog1.FileName);
                    _reg.Register_name = part;
                    _reg.Register_fullpath = saveFileDialog1.FileName;
                    _txtbox.Text = part; // facoltativo
                    
                    ObjectXMLSerializer<Registration>.Save(_reg, saveFileDialog1.FileName);
                    _reg.IsModified = true;
                }
            }
        }

        /// <summary>
        /// Overwrites the file at Register_fullpath with the grid's contents. It falls back to
        /// SaveAsRegistration when no path is known yet or the name in the box differs from the
        /// saved one, so renaming creates a new file. An empty name shows a message.
        /// </summary>
        public void SaveRegistration()
        {
            if (_txtbox.Text.Length > 0) 
            {
                if ((_reg.Register_fullpath == null) || (_txtbox.Text != _reg.Register_name)) // devo inserire nuova registrazione da salvare in forms
                {
                    SaveAsRegistration();
                    return;
                }
            
                for (int i = 0; i < _reg.PcDatas.Count; i++)
                {
                    ((JoinData)_reg.PcDatas[i]).Pts.Clear();
                }

                //Fill rest of the arrays
                for (int i = 0; i < dataGridView2.RowCount; i++)
                {
                    if (!dataGridView2.Rows[i].IsNewRow)
                    {
                        PointData ptdata = new PointData();
                        PointData PtData = new PointData();
						PtData.Useinrotra = IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value);
						double val;
						double.TryParse(dataGridView2.Rows[i].Cells[2].Value.ToString(), out val);
                        PtData.Weight = val;
						PtData.Name = (string)dataGridView2.Rows[i].Cells[3].Value;
						PtData.X = (string)dataGridView2.Rows[i].Cells[4].Value;
						PtData.Y = (string)dataGridView2.Rows[i].Cells[5].Value;
						PtData.Z = (string)dataGridView2.Rows[i].Cells[6].Value;
						((JoinData)_reg.PcDatas[_index_fromOrig]).Pts.Add(PtData);

						ptdata.Useinrotra = IsUseFlagSet(dataGridView2.Rows[i].Cells[1].Value);
						ptdata.Weight = val;
						ptdata.Name = (string)dataGridView2.Rows[i].Cells[7].Value;
						ptdata.X = (string)dataGridView2.Rows[i].Cells[8].Value;
						ptdata.Y = (string)dataGridView2.Rows[i].Cells[9].Value;
						ptdata.Z = (string)dataGridView2.Rows[i].Cells[10].Value;
						((JoinData)_reg.PcDatas[_index_todest]).Pts.Add(ptdata);
					}
                }

                _reg.IsModified = true;
                ObjectXMLSerializer<Registration>.Save(_reg, _reg.Register_fullpath);
			}
            else
            {
                MessageBox.Show(_diz.TrMsg("Inserire il nome della registrazione."));
            }

        }

		/// <summary>
		/// Computes a 3D rigid motion from the flagged rows. A result of 1 is treated as success;
		/// any other value shows an error. A new matrix list is created before each call, so a
		/// failed calculation replaces the previous matrix.
		/// </summary>
		private void button_calc_Click(object sender, EventArgs e)
		{
			ArrayList pt_list = new ArrayList();
			if (PrepareRotraList(ref pt_list))
			{
				_rotra_matrix = new ArrayList();
				PointCloudRotoTransla.RotoTrasla rott = new PointCloudRotoTransla.RotoTrasla();
				int dim=3;
				bool byte_order=false;
				// Calculate the rotation matrix
				_res = rott.CalcolaMatriceRotoTraRigidMotion(dim, pt_list, _rotra_matrix, byte_order);
				if (_res == 1)
				{
					InsertDifferences(pt_list);
					// Re-enables the apply button, which a previous successful apply disabled.
					button_applyrotra3D.Enabled=true;
				}
				else
				{
					MessageBox.Show(_diz.TrMsg("Errore in calcolo matrice di rototraslazione."));
				}
			}
			else
			{
				_res = 0;
				MessageBox.Show(_diz.TrMsg("Numero di punti insufficiente per la trasformazione."));
			}
		}

		/// <summary>
		/// Sends the last computed matrix to the origin cloud's model through CSetter. A return of
		/// 0 is reported as failure with a hint to import the clouds. On success the button is
		/// relabelled and disabled until the next successful calculation. _res is cleared in both
		/// cases.
		/// </summary>
		private void button_rotra_Click(object sender, EventArgs e)
		{
			if (_res == 1)
			{
				// Apply Matrix to the drawing
				double [] ax1 = new double [4];
				double [] ay1 = new double [4];
				double [] az1 = new double [4];
				double [] off = new double [4];
				// The 16 values are split in order: 0–3 into ax1, 4–7 into ay1, 8–11 into az1 and
				// 12–15 into off. Each element must be a boxed double for these casts.
				ax1[0] = (double)_rotra_matrix[0];
				ax1[1] = (double)_rotra_matrix[1];
				ax1[2] = (double)_rotra_matrix[2];
				ax1[3] = (double)_rotra_matrix[3];

				ay1[0] = (double)_rotra_matrix[4];
				ay1[1] = (double)_rotra_matrix[5];
				ay1[2] = (double)_rotra_matrix[6];
				ay1[3] = (double)_rotra_matrix[7];

				az1[0] = (double)_rotra_matrix[8];
				az1[1] = (double)_rotra_matrix[9];
				az1[2] = (double)_rotra_matrix[10];
				az1[3] = (double)_rotra_matrix[11];

				off[0] = (double)_rotra_matrix[12];
				off[1] = (double)_rotra_matrix[13];
				off[2] = (double)_rotra_matrix[14];
				off[3] = (double)_rotra_matrix[15];

				PointCloudSetter.CSetter settercs = new PointCloudSetter.CSetter();

				// Apply rotation matrix
				if (settercs.SetRotTransMatrix(((JoinData)_reg.PcDatas[_index_fromOrig]).ModelName, ax1, ay1, az1, off)==0){
					MessageBox.Show(
						_diz.TrMsg("Applicazione della matrice non riuscito: eseguire l'importazione delle nuvole punti."),
						_diz.TrMsg("Attenzione"));
				}
				else
				{
					this.button_applyrotra3D.Text = _diz.TrMsg("Rototraslazione eseguita");
					this.button_applyrotra3D.Enabled=false;
				}
				_res = 0;
			}
			else
			{
				MessageBox.Show(_diz.TrMsg("Trasformazione non applicabile."));
			}
		}

		/// <summary>
		/// Same flow as the 3D handler with dim 2, except that a result other than 1 shows no
		/// message and leaves the grid unchanged.
		/// </summary>
		private void button_rotra2D_Click(object sender, EventArgs e)
		{
			ArrayList pt_list = new ArrayList();
			if (PrepareRotraList(ref pt_list))
			{
				_rotra_matrix = new ArrayList();
				PointCloudRotoTransla.RotoTrasla rott = new PointCloudRotoTransla.RotoTrasla();
				int dim=2;
				bool byte_order=false;
				// Calculate the rotation matrix
				_res = rott.CalcolaMatriceRotoTraRigidMotion(dim, pt_list, _rotra_matrix, byte_order);
				if (_res == 1)
				{
					InsertDifferences(pt_list);
					button_applyrotra3D.Enabled=true;
				}
			}
			else
			{
				_res = 0;
				MessageBox.Show(_diz.TrMsg("Numero di punti insufficiente per la trasformazione."));
			}
		}

		/// <summary>
		/// _rotra_matrix is null only before the first calculation; after that, the list from the
		/// latest calculation is shown whatever its result.
		/// </summary>
		private void button_viewmat_Click(object sender, EventArgs e)
		{
			if (_rotra_matrix == null)
			{
				MessageBox.Show(_diz.TrMsg("Matrice non calcolata."));
				return;
			}
			using (MatrixForm frm = new MatrixForm(_diz.TrMsg("Matrice di rototraslazione"), _rotra_matrix))
				frm.ShowDialog();
			return;
		}

        /// <summary>
        /// The context menu is attached only after a click while cells are selected, and stays
        /// attached afterwards.
        /// </summary>
        private void dataGridView2_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (dataGridView2.SelectedCells.Count > 0)
                dataGridView2.ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Cut copies first, then stores empty strings. These pass PrepareRotraList's null checks
        /// but parse as 0, so a cut weight is reset to 1 and cut coordinates become 0.
        /// </summary>
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
            foreach (DataGridViewCell dgvCell in dataGridView2.SelectedCells)
                dgvCell.Value = string.Empty;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            CopyToClipboard();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PasteClipboardValue();
        }

		/// <summary>
		/// Modifiers must be exactly Control, so Ctrl+Shift+C is ignored. Clipboard errors are
		/// shown as a warning instead of propagating.
		/// </summary>
		private void dataGridView2_KeyDown(object sender, KeyEventArgs e)
		{
			try
			{
				if ((int)e.Modifiers == (int)Keys.Control)
				{
					switch (e.KeyCode)
					{
						case Keys.C: // Copy
							CopyToClipboard();
							break;
						case Keys.V: // Paste
							PasteClipboardValue();
							break;
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show("Copy/paste operation failed. " + ex.Message, "Copy/Paste", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

        /// <summary>
        /// Copies the selected cells as tab- and newline-separated text without headers; nothing is
        /// copied when the grid returns no content.
        /// </summary>
        private void CopyToClipboard()
        {
            DataObject dataObj = dataGridView2.GetClipboardContent();
            if (dataObj != null)
                Clipboard.SetDataObject(dataObj);
        }

        /// <summary>
        /// Pastes clipboard text starting at the selection's top-left cell, moving right across
        /// columns and down across rows. Rows are added when the text has more lines than the grid
        /// has from that row down. Values past the last column are dropped, and empty values leave
        /// the target cell as it was.
        /// </summary>
        private void PasteClipboardValue()
        {
            if (dataGridView2.SelectedCells.Count == 0)
            {
                MessageBox.Show("Please select a cell", "Paste", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            DataGridViewCell startCell = GetStartCell(dataGridView2);
            // Counts rows from the start row to the end, including the blank new row. Example: 5
            // rows and start row 3 give 2; pasting 4 lines adds 2 rows, each with a fresh id.
            int iRowsNeeded = dataGridView2.RowCount - startCell.RowIndex;
            Dictionary<int, Dictionary<int, string>> clipBoardValues = ClipBoardValues(Clipboard.GetText());

            int rowIndex = startCell.RowIndex;

            if (clipBoardValues.Count > iRowsNeeded)
            {
                int amountOfRowsToAdd = clipBoardValues.Count - iRowsNeeded;
                for (int i = 0; i < amountOfRowsToAdd; i++)
                {
                    int addedIndex = dataGridView2.Rows.Add();
                    dataGridView2.Rows[addedIndex].Cells[14].Value = _internalRowCounter.ToString();
                    _internalRowCounter++;
                }
            }

            foreach (int iRow in clipBoardValues.Keys)
            {
                int colIndex = startCell.ColumnIndex;

                foreach (int iCol in clipBoardValues[iRow].Keys)
                {
                    if (colIndex <= dataGridView2.Columns.Count - 1 && rowIndex <= dataGridView2.Rows.Count - 1)
                    {
                        DataGridViewCell cell = dataGridView2[colIndex, rowIndex];

                        if (clipBoardValues[iRow][iCol] != string.Empty)
                        {
							// On pasting, for some reason an '\r' is being attached, causing errors
							string pastedString = clipBoardValues[iRow][iCol];

							// Lines are split on '\n' only, so Windows line ends leave a trailing
							// '\r'. The string is known to be non-empty here, so reading its last
							// character is valid.
							if (pastedString[pastedString.Length - 1] == '\r')
							{
								pastedString = pastedString.Substring(0, pastedString.Length - 1);
							}
							cell.Value = pastedString;
                        }
                        
                    }

                    colIndex++;
                }

                // Added logic for updating internal id counter
                DataGridViewRow currentRow = dataGridView2.Rows[rowIndex];
                // A line pasted into the grid's blank new row stamps that row with a fresh id, as
                // RowEnter does.
                if (currentRow.IsNewRow)
                {
                    // The pasted row IS newRow :: update internal counter
                    currentRow.Cells[14].Value = _internalRowCounter.ToString();
                    _internalRowCounter++;
                }

                rowIndex++;
            }
        }

        /// <summary>
        /// Takes the smallest row index and the smallest column index over the whole selection,
        /// each on its own. For cells (row 2, col 5) and (row 4, col 1) it returns (row 2, col 1),
        /// which need not be selected. Returns null when nothing is selected.
        /// </summary>
        private DataGridViewCell GetStartCell(DataGridView dgView)
        {
            if (dgView.SelectedCells.Count == 0)
                return null;

            int rowIndex = dgView.Rows.Count - 1;
            int colIndex = dgView.Columns.Count - 1;

            foreach (DataGridViewCell dgvCell in dgView.SelectedCells)
            {
                if (dgvCell.RowIndex < rowIndex)
                    rowIndex = dgvCell.RowIndex;

                if (dgvCell.ColumnIndex < colIndex)
                    colIndex = dgvCell.ColumnIndex;
            }

            return dgView[colIndex, rowIndex];
        }

        /// <summary>
        /// Parses clipboard text into line index → column index → cell text, splitting on '\n' and
        /// then '\t', and dropping one trailing empty line. Example: "a\tb\r\nc\td\r\n" gives 2
        /// lines, the first {0:"a", 1:"b\r"}. Empty text gives no lines, so the paste changes
        /// nothing.
        /// </summary>
        private Dictionary<int, Dictionary<int, string>> ClipBoardValues(string clipboardValue)
        {
            Dictionary<int, Dictionary<int, string>> copyValues = new Dictionary<int, Dictionary<int, string>>();

            string[] lines = clipboardValue.Split('\n');
            // Clean data
            string[] clpLines = null;
            if (lines.Length > 0)
            {
                int clpMaxLength = lines.Length; // If clipboard is empty, return only one line;
                if (lines[lines.Length - 1] == "")
                {
                    clpMaxLength = lines.Length - 1; // Set to actual length if last line is empty
                }
                clpLines = new string[clpMaxLength];

                for (int i = 0; i < clpMaxLength; i++)
                {
                    clpLines[i] = lines[i];
                }
            }

            for (int i = 0; i <= clpLines.Length - 1; i++)
            {
                copyValues[i] = new Dictionary<int, string>();
                string[] lineContent = clpLines[i].Split('\t');

                if (lineContent.Length == 0)
                    copyValues[i][0] = string.Empty;
                else
                {
                    for (int j = 0; j <= lineContent.Length - 1; j++)
                        copyValues[i][j] = lineContent[j];
                }
            }

            return copyValues;
        }

		/// <summary>
		/// Entering the blank new row gives it a fresh id, so a row typed by hand already has one
		/// when it is read. Each entry consumes a number, so ids can have gaps.
		/// </summary>
		private void dataGridView2_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			DataGridViewRow currentRow = dataGridView2.Rows[e.RowIndex];
			if (currentRow.IsNewRow)
			{
				currentRow.Cells[14].Value = _internalRowCounter.ToString();
				_internalRowCounter++;
			}
		}	
	}
}
