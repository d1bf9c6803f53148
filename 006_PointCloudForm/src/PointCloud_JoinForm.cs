/*
 * Runs a three-step wizard that pairs two point-cloud scans through homologous points picked on
 * their images. Step 1 shows UserControlJoinA in the left split panel to open or create a
 * registration. Step 2 shows the destination and origin scan images side by side, and each left
 * click becomes a scan row and column, then a 3D point appended to that scan's entry. Step 3 hands
 * the registration to UserControlJoinC, which the toolbar save buttons call. _currentUControl
 * holds the step, and the Next/Prev handlers move between steps by swapping controls in
 * splitContainer1 and showing or hiding the step-2 controls. The registration, the two image
 * controls and their open file streams are kept across steps and rebuilt only when step 1 yields a
 * different registration or a modified one is reloaded.
 */
namespace PointCloudForm
{
	public class PointCloud_JoinForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private System.Windows.Forms.ToolStripButton toolStripButton_open;
		private System.Windows.Forms.ToolStripButton toolStripButton_cancel;
		private System.Windows.Forms.ToolStripButton toolStripButton_help;
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_next;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Button button_prev;
		private System.Windows.Forms.Label label_dest;
		private System.Windows.Forms.Label label_orig;
		private System.Windows.Forms.Label label_pt;
		private System.Windows.Forms.Button button_delptdest;
		private System.Windows.Forms.Button button_delptorigin;
		private System.Windows.Forms.ToolStripButton toolStripBut_create;
		private System.Windows.Forms.ToolStripLabel toolStripLabel_reg;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_reg;
		private System.Windows.Forms.ToolStripButton toolStripBut_save;
		/// <summary>
		/// Translation dictionary set in the constructor; translate and the help topic lookup both
		/// go through it, so it must exist before either runs.
		/// </summary>
		private Quatania.CDTranslatorMgd.IDizionarioMgd _diz;
		private System.Windows.Forms.TextBox textBox_dest;
		private System.Windows.Forms.TextBox textBox_source;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.NumericUpDown numericUpDown_dest;
		private System.Windows.Forms.NumericUpDown numericUpDown_orig;
		private System.Windows.Forms.Label label_zoomdest;
		private System.Windows.Forms.Label label_zoomorig;
		private System.Windows.Forms.ToolStripButton toolStripBut_saveas;
		/// <summary>
		/// Used in AddImage to extract the preview image for both scans, the origin as well as the
		/// destination.
		/// </summary>
		private UserControlJoinB _joinB_dest_ucon = new UserControlJoinB(FormatType.none);
		public string _modelName = "";
		/// <summary>
		/// Registration taken from step 1 by Next; later steps and both click handlers read it and
		/// append points to its PcDatas entries.
		/// </summary>
		private Registration _registration;
		/// <summary>
		/// Index in PcDatas of the entry with IsDest equal to 1; the origin index is a neighbour of
		/// it. Both keep their earlier values (0 at first) when no entry is marked.
		/// </summary>
		private int _destIndex;
		private int _originIndex;
		/// <summary>
		/// Step 1 control, created once in the constructor and put back into Panel1 whenever the
		/// wizard returns to step 1.
		/// </summary>
		private UserControlJoinA _joinA_ucon;
		/// <summary>
		/// Destination image control; null until step 2 first builds it, and set back to null by
		/// DropImages.
		/// </summary>
		private UserControlImg _dest;
		/// <summary>
		/// Stream the destination bitmap was decoded from. It stays open while the bitmap lives,
		/// since a GDI+ image read from a stream needs that stream for its whole lifetime.
		/// </summary>
		private System.IO.FileStream _dest_fs;
		private UserControlImg _origin;
		private System.IO.FileStream _origin_fs;
		/// <summary>
		/// Step 3 control; a new one is built each time step 3 is entered, and it stays set after
		/// going back.
		/// </summary>
		private UserControlJoinC _joinC_ucon;
		public PointCloud_JoinForm()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();
			//
			// Translates the messages
			//
			_diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll") as Quatania.CDTranslatorMgd.IDizionarioMgd;
			this.translate();
			// The wizard starts on step 1: UserControlJoinA fills the left panel, the right panel
			// is collapsed and only Next is enabled.
			_joinA_ucon = new UserControlJoinA(this.toolStripTextBox_reg);
			_joinA_ucon.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Panel1.Controls.Add(this._joinA_ucon);
			_currentUControl = 1;
			this.splitContainer1.Panel1Collapsed = false;
			this.splitContainer1.Panel2Collapsed = true;
			this.button_next.Enabled = true;
			this.button_prev.Enabled = false;
		}
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
			//
			// Dispose 
			// 
			if (_dest != null && _dest.Zfbmp != null)
			{
				_dest.Zfbmp.Dispose();
				_dest_fs.Dispose();
			}
			if (_origin != null && _origin.Zfbmp != null)
			{
				_origin.Zfbmp.Dispose();
				_origin_fs.Dispose();
			}
		}
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_JoinForm));
			this.button_next = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_open = new System.Windows.Forms.ToolStripButton();
			this.toolStripBut_create = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_cancel = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_help = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel_reg = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_reg = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.toolStripBut_save = new System.Windows.Forms.ToolStripButton();
			this.toolStripBut_saveas = new System.Windows.Forms.ToolStripButton();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.panel1 = new System.Windows.Forms.Panel();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.button_prev = new System.Windows.Forms.Button();
			this.label_dest = new System.Windows.Forms.Label();
			this.label_orig = new System.Windows.Forms.Label();
			this.label_pt = new System.Windows.Forms.Label();
			this.button_delptdest = new System.Windows.Forms.Button();
			this.button_delptorigin = new System.Windows.Forms.Button();
			this.textBox_dest = new System.Windows.Forms.TextBox();
			this.textBox_source = new System.Windows.Forms.TextBox();
			this.numericUpDown_dest = new System.Windows.Forms.NumericUpDown();
			this.numericUpDown_orig = new System.Windows.Forms.NumericUpDown();
			this.label_zoomdest = new System.Windows.Forms.Label();
			this.label_zoomorig = new System.Windows.Forms.Label();
			this.toolStrip1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dest)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_orig)).BeginInit();
			this.SuspendLayout();
			//
			// button_next
			//
			this.button_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_next.Location = new System.Drawing.Point(498, 425);
			this.button_next.Name = "button_next";
			this.button_next.Size = new System.Drawing.Size(51, 22);
			this.button_next.TabIndex = 18;
			this.button_next.Text = "Next >";
			this.button_next.UseVisualStyleBackColor = true;
			this.button_next.Click += new System.EventHandler(this.button_next_Click);
			//
			// toolStrip1
			//
			this.toolStrip1.AutoSize = false;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripButton_open,
            this.toolStripBut_create,
            this.toolStripButton_cancel,
            this.toolStripButton_help,
            this.toolStripLabel_reg,
            this.toolStripTextBox_reg,
            this.toolStripSeparator1,
            this.toolStripBut_save,
            this.toolStripBut_saveas});
			this.toolStrip1.Location = new System.Drawing.Point(0, 0);
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.Size = new System.Drawing.Size(994, 35);
			this.toolStrip1.TabIndex = 1;
			this.toolStrip1.Text = "toolStrip1";
			//
			// toolStripButton_open
			//
			this.toolStripButton_open.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_open.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_open.Image")));
			this.toolStripButton_open.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_open.Name = "toolStripButton_open";
			this.toolStripButton_open.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_open.Text = "Apri Registrazione...";
			this.toolStripButton_open.ToolTipText = "Apri Registrazione...";
			this.toolStripButton_open.Click += new System.EventHandler(this.toolStripButton_ok_Click);
			//
			// toolStripBut_create
			//
			this.toolStripBut_create.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_create.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_create.Image")));
			this.toolStripBut_create.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_create.Name = "toolStripBut_create";
			this.toolStripBut_create.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_create.Text = "Crea Registrazione...";
			this.toolStripBut_create.ToolTipText = "Crea Registrazione...";
			this.toolStripBut_create.Click += new System.EventHandler(this.toolStripBut_create_Click);
			//
			// toolStripButton_cancel
			//
			this.toolStripButton_cancel.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_cancel.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_cancel.Image")));
			this.toolStripButton_cancel.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_cancel.Name = "toolStripButton_cancel";
			this.toolStripButton_cancel.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_cancel.ToolTipText = "Cancel";
			this.toolStripButton_cancel.Click += new System.EventHandler(this.toolStripButton_cancel_Click);
			//
			// toolStripButton_help
			//
			this.toolStripButton_help.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripButton_help.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton_help.Image")));
			this.toolStripButton_help.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripButton_help.Name = "toolStripButton_help";
			this.toolStripButton_help.Size = new System.Drawing.Size(23, 32);
			this.toolStripButton_help.ToolTipText = "?";
			this.toolStripButton_help.Click += new System.EventHandler(this.toolStripButton_help_Click);
			//
			// toolStripLabel_reg
			//
			this.toolStripLabel_reg.Name = "toolStripLabel_reg";
			this.toolStripLabel_reg.Size = new System.Drawing.Size(90, 32);
			this.toolStripLabel_reg.Text = "Registrazione:";
			//
			// toolStripTextBox_reg
			//
			this.toolStripTextBox_reg.Name = "toolStripTextBox_reg";
			this.toolStripTextBox_reg.Size = new System.Drawing.Size(150, 35);
			this.toolStripTextBox_reg.TextChanged += new System.EventHandler(this.toolStripTextBox_reg_TextChanged);
			//
			// toolStripSeparator1
			//
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
			//
			// toolStripBut_save
			//
			this.toolStripBut_save.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_save.Enabled = false;
			this.toolStripBut_save.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_save.Image")));
			this.toolStripBut_save.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_save.Name = "toolStripBut_save";
			this.toolStripBut_save.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_save.Text = "Salva registrazione";
			this.toolStripBut_save.ToolTipText = "Salva registrazione";
			this.toolStripBut_save.Click += new System.EventHandler(this.toolStripBut_save_Click);
			//
			// toolStripBut_saveas
			//
			this.toolStripBut_saveas.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.toolStripBut_saveas.Enabled = false;
			this.toolStripBut_saveas.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBut_saveas.Image")));
			this.toolStripBut_saveas.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.toolStripBut_saveas.Name = "toolStripBut_saveas";
			this.toolStripBut_saveas.Size = new System.Drawing.Size(23, 32);
			this.toolStripBut_saveas.Text = "Salva come...";
			this.toolStripBut_saveas.Click += new System.EventHandler(this.toolStripBut_saveas_Click);
			//
			// openFileDialog1
			//
			this.openFileDialog1.FileName = "openFileDialog1";
			//
			// panel1
			//
			this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel1.Controls.Add(this.splitContainer1);
			this.panel1.Location = new System.Drawing.Point(12, 75);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(970, 337);
			this.panel1.TabIndex = 2;
			//
			// splitContainer1
			//
			this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Size = new System.Drawing.Size(970, 337);
			this.splitContainer1.SplitterDistance = 481;
			this.splitContainer1.TabIndex = 0;
			//
			// button_prev
			//
			this.button_prev.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.button_prev.Location = new System.Drawing.Point(441, 425);
			this.button_prev.Name = "button_prev";
			this.button_prev.Size = new System.Drawing.Size(51, 22);
			this.button_prev.TabIndex = 20;
			this.button_prev.Text = "< Prev";
			this.button_prev.UseVisualStyleBackColor = true;
			this.button_prev.Click += new System.EventHandler(this.button_prev_Click);
			//
			// label_dest
			//
			this.label_dest.AutoSize = true;
			this.label_dest.Location = new System.Drawing.Point(12, 50);
			this.label_dest.Name = "label_dest";
			this.label_dest.Size = new System.Drawing.Size(68, 13);
			this.label_dest.TabIndex = 21;
			this.label_dest.Text = "Destinazione";
			this.label_dest.Visible = false;
			//
			// label_orig
			//
			this.label_orig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.label_orig.AutoSize = true;
			this.label_orig.Location = new System.Drawing.Point(941, 50);
			this.label_orig.Name = "label_orig";
			this.label_orig.Size = new System.Drawing.Size(40, 13);
			this.label_orig.TabIndex = 22;
			this.label_orig.Text = "Origine";
			this.label_orig.Visible = false;
			//
			// label_pt
			//
			this.label_pt.AutoSize = true;
			this.label_pt.Location = new System.Drawing.Point(254, 50);
			this.label_pt.Name = "label_pt";
			this.label_pt.Size = new System.Drawing.Size(179, 13);
			this.label_pt.TabIndex = 23;
			this.label_pt.Text = "Selezionare almeno 3 punti omologhi";
			this.label_pt.Visible = false;
			//
			// button_delptdest
			//
			this.button_delptdest.Location = new System.Drawing.Point(84, 43);
			this.button_delptdest.Name = "button_delptdest";
			this.button_delptdest.Size = new System.Drawing.Size(85, 22);
			this.button_delptdest.TabIndex = 24;
			this.button_delptdest.Text = "Cancella Punti";
			this.button_delptdest.UseVisualStyleBackColor = true;
			this.button_delptdest.Visible = false;
			this.button_delptdest.Click += new System.EventHandler(this.button_delptdest_Click);
			//
			// button_delptorigin
			//
			this.button_delptorigin.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.button_delptorigin.Location = new System.Drawing.Point(850, 45);
			this.button_delptorigin.Name = "button_delptorigin";
			this.button_delptorigin.Size = new System.Drawing.Size(88, 22);
			this.button_delptorigin.TabIndex = 25;
			this.button_delptorigin.Text = "Cancella Punti";
			this.button_delptorigin.UseVisualStyleBackColor = true;
			this.button_delptorigin.Visible = false;
			this.button_delptorigin.Click += new System.EventHandler(this.button_delptorigin_Click);
			//
			// textBox_dest
			//
			this.textBox_dest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.textBox_dest.Location = new System.Drawing.Point(12, 427);
			this.textBox_dest.Name = "textBox_dest";
			this.textBox_dest.ReadOnly = true;
			this.textBox_dest.Size = new System.Drawing.Size(175, 20);
			this.textBox_dest.TabIndex = 26;
			this.textBox_dest.TabStop = false;
			this.textBox_dest.Visible = false;
			//
			// textBox_source
			//
			this.textBox_source.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.textBox_source.Location = new System.Drawing.Point(806, 427);
			this.textBox_source.Name = "textBox_source";
			this.textBox_source.ReadOnly = true;
			this.textBox_source.Size = new System.Drawing.Size(175, 20);
			this.textBox_source.TabIndex = 27;
			this.textBox_source.TabStop = false;
			this.textBox_source.Visible = false;
			//
			// numericUpDown_dest
			//
			this.numericUpDown_dest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.numericUpDown_dest.DecimalPlaces = 1;
			this.numericUpDown_dest.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_dest.Location = new System.Drawing.Point(216, 427);
			this.numericUpDown_dest.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_dest.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_dest.Name = "numericUpDown_dest";
			this.numericUpDown_dest.Size = new System.Drawing.Size(45, 20);
			this.numericUpDown_dest.TabIndex = 28;
			this.numericUpDown_dest.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_dest.Visible = false;
			this.numericUpDown_dest.ValueChanged += new System.EventHandler(this.numericUpDown_dest_ValueChanged);
			//
			// numericUpDown_orig
			//
			this.numericUpDown_orig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.numericUpDown_orig.DecimalPlaces = 1;
			this.numericUpDown_orig.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_orig.Location = new System.Drawing.Point(755, 427);
			this.numericUpDown_orig.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.numericUpDown_orig.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
			this.numericUpDown_orig.Name = "numericUpDown_orig";
			this.numericUpDown_orig.Size = new System.Drawing.Size(42, 20);
			this.numericUpDown_orig.TabIndex = 29;
			this.numericUpDown_orig.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this.numericUpDown_orig.Visible = false;
			this.numericUpDown_orig.ValueChanged += new System.EventHandler(this.numericUpDown_orig_ValueChanged);
			//
			// label_zoomdest
			//
			this.label_zoomdest.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label_zoomdest.AutoSize = true;
			this.label_zoomdest.Location = new System.Drawing.Point(193, 432);
			this.label_zoomdest.Name = "label_zoomdest";
			this.label_zoomdest.Size = new System.Drawing.Size(17, 13);
			this.label_zoomdest.TabIndex = 30;
			this.label_zoomdest.Text = "Z:";
			this.label_zoomdest.Visible = false;
			//
			// label_zoomorig
			//
			this.label_zoomorig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.label_zoomorig.AutoSize = true;
			this.label_zoomorig.Location = new System.Drawing.Point(732, 432);
			this.label_zoomorig.Name = "label_zoomorig";
			this.label_zoomorig.Size = new System.Drawing.Size(17, 13);
			this.label_zoomorig.TabIndex = 31;
			this.label_zoomorig.Text = "Z:";
			this.label_zoomorig.Visible = false;
			//
			// PointCloud_JoinForm
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(994, 462);
			this.Controls.Add(this.label_zoomorig);
			this.Controls.Add(this.label_zoomdest);
			this.Controls.Add(this.numericUpDown_orig);
			this.Controls.Add(this.numericUpDown_dest);
			this.Controls.Add(this.textBox_source);
			this.Controls.Add(this.textBox_dest);
			this.Controls.Add(this.button_delptorigin);
			this.Controls.Add(this.button_delptdest);
			this.Controls.Add(this.label_pt);
			this.Controls.Add(this.label_orig);
			this.Controls.Add(this.label_dest);
			this.Controls.Add(this.button_prev);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.button_next);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(800, 300);
			this.Name = "PointCloud_JoinForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Unione di Nuvole Punti";
			this.TopMost = true;
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_dest)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDown_orig)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		private void toolStripButton_cancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		private void toolStripButton_help_Click(object sender, System.EventArgs e)
		{
			// The help file is looked for in a Help folder beside the executing assembly, and the
			// topic name is passed through the dictionary as well.
			string fullname = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
			fullname += "\\Help\\CDHelp.chm";
			System.Windows.Forms.Help.ShowHelp(this, fullname, _diz.TrMsg("Unione_Nuvole_Punti_cd_zfpcj_.htm"));
		}
		/// <summary>
		/// Wizard step: 1 is the registration choice, 2 the point picking on the two images, 3 the
		/// UserControlJoinC page.
		/// </summary>
		private int _currentUControl;
		/// <summary>
		/// Scan format, set in step 1 from the first entry's extension. It chooses the file
		/// extension, the row/column mapping and the memory estimate for both scans.
		/// </summary>
		private FormatType _format_type;
		private void toolStripButton_ok_Click(object sender, System.EventArgs e)
		{
			// Opening and creating are forwarded only while step 1 is shown; in other steps these
			// buttons do nothing.
			if (_currentUControl == 1)
			{
				_joinA_ucon.OpenRegistration();
			}
		}
		private void toolStripBut_create_Click(object sender, System.EventArgs e)
		{
			if (_currentUControl == 1)
			{
				_joinA_ucon.CreateRegistration();
			}
		}
		private void toolStripBut_save_Click(object sender, System.EventArgs e)
		{
			// _joinC_ucon exists from the first visit to step 3 on, but the save buttons are
			// enabled only while step 3 is shown.
			if (_joinC_ucon != null)
			{
				_joinC_ucon.SaveRegistration();
			}
		}
		private void toolStripBut_saveas_Click(object sender, System.EventArgs e)
		{
			if (_joinC_ucon != null)
			{
				_joinC_ucon.SaveAsRegistration();
			}
		}
		private void buttonselfile_Click(object sender, System.EventArgs e)
		{
		}
		private void buttonfiledest_Click(object sender, System.EventArgs e)
		{
		}
		private void button_prev_Click(object sender, System.EventArgs e)
		{

			// Step 3 back to step 2: the image controls already built are put back with the points
			// they hold, not rebuilt.
			if (_currentUControl == 3)
			{
				this.splitContainer1.Panel2.Controls.Remove(this._joinC_ucon);
				this.splitContainer1.Panel1.Controls.Remove(this._joinA_ucon);

				if (_dest != null)
				{
					this.splitContainer1.Panel1Collapsed = false;
					this.splitContainer1.Panel1.Controls.Add(this._dest);
					this.splitContainer1.Panel1.Show();
				}
				if (_origin != null)
				{
					this.splitContainer1.Panel2Collapsed = false;
					this.splitContainer1.Panel2.Controls.Add(this._origin);
					this.splitContainer1.Panel2.Show();
				}

				SetVisibleControls(true);

				_currentUControl = 2;
				this.button_next.Enabled = true;
				this.button_prev.Enabled = true;

				toolStripBut_save.Enabled = false;
				toolStripBut_saveas.Enabled = false;
			}
			else if (_currentUControl == 2)
			{
				// Step 2 back to step 1: the images leave the panels and the step 1 control fills
				// the left panel again.
				this.splitContainer1.Panel1.Controls.Remove(this._dest);
				this.splitContainer1.Panel2.Controls.Remove(this._origin);

				this.splitContainer1.Panel1.Controls.Add(this._joinA_ucon);

				this.splitContainer1.Panel1Collapsed = false;
				this.splitContainer1.Panel2Collapsed = true;

				_currentUControl = 1;

				SetVisibleControls(false);

				// Reloads the registration from its file when it was modified. This discards the
				// unsaved point picks before returning to step 1, and with them the image controls
				// that draw them.
				if (_registration.IsModified)
				{
					string fullpath = _registration.Register_fullpath;
					_registration = ObjectXMLSerializer<Registration>.Load(fullpath);
					// The loaded copy is marked unmodified and valid, so a later Next takes the
					// normal picking path and not the HasValidData branch.
					_registration.IsModified = false;
					_registration.HasValidData = true;
					DropImages();
					// Giving the reloaded object to the step 1 control makes the reference check
					// in Next see the same registration, so the images dropped here are rebuilt
					// once, from the reloaded points.
					this._joinA_ucon.Reg = _registration;
				}
				
				this.button_next.Enabled = true;
				this.button_prev.Enabled = false;
			}
		}
		private void button_next_Click(object sender, System.EventArgs e)
		{
			////Check the validity of image name and pt registration file
			if (_currentUControl == 1)
			{
				// The format of the whole registration comes from the first entry's extension;
				// with no extension there, _format_type keeps its earlier value.
				if (_joinA_ucon.Reg.PcDatas.Count > 0 && ((_joinA_ucon.Reg.PcDatas[0]) as JoinData).Extension != null)
				{
					PointCloudForm.Util.GetFormatType(((_joinA_ucon.Reg.PcDatas[0]) as JoinData).Extension, ref _format_type);
				}
				// Another registration opened or created in step 1 gets image controls of its own.
				if (_registration != _joinA_ucon.Reg)
					DropImages();
				_registration = _joinA_ucon.Reg;
				// A registration without valid data goes to step 2 with the picking controls
				// shown, but with no images built and no indexes chosen.
				if (!_registration.HasValidData)
				{
					this.splitContainer1.Panel1.Controls.Remove(this._joinA_ucon);
					SetVisibleControls(true);
					_currentUControl = 2;

					this.button_next.Enabled = true;
					this.button_prev.Enabled = true;
					return;
				}

				// For example, with three entries and IsDest set on index 2, dest is 2 and origin
				// is 1; with IsDest on index 0, origin is 1.
				for (int i = 0; i < _registration.PcDatas.Count; i++)
				{
					if (((_registration.PcDatas[i]) as JoinData).IsDest == 1)
					{
						_destIndex = i;
						if (i == 0)
						{
							_originIndex = i + 1;
						}
						else
						{
							_originIndex = i - 1;
						}
						break;
					}
				}

				// With an empty PcDatas nothing below runs, and the wizard stays on step 1.
				if (_registration.PcDatas.Count > 0)
				{

					// When both scans already hold at least three points, step 2 is skipped and
					// step 3 opens at once.
					if (((_registration.PcDatas[_originIndex]) as JoinData).Pts.Count >= 3 && ((_registration.PcDatas[_destIndex]) as JoinData).Pts.Count >= 3)
					{
						this._joinC_ucon = new UserControlJoinC(this._registration, this.toolStripTextBox_reg);

						this._joinC_ucon.Dock = System.Windows.Forms.DockStyle.Fill;
						this.splitContainer1.Panel1Collapsed = true;
						this.splitContainer1.Panel2.Controls.Add(this._joinC_ucon);
						this.splitContainer1.Panel2Collapsed = false;
						this.button_next.Enabled = false;
						this.button_prev.Enabled = true;
						this._currentUControl = 3;

						toolStripBut_save.Enabled = true;
						toolStripBut_saveas.Enabled = true;
						return;
					}

					////Add registration image if not added
					this.splitContainer1.Panel1.Controls.Remove(this._joinA_ucon);
					// bmpfile_ext is passed by ref to both AddImage calls, so the origin call
					// starts from whatever the destination call left in it.
					string bmpfile_ext = "";
					bool first_open = true;
					// panelnum picks the split panel: 1 for the destination image, 2 for the
					// origin image.
					int panelnum = 1;

					// The image is built only when the entry has both a model path and a model
					// name; otherwise its panel is left as it is.
					if (((_registration.PcDatas[_destIndex]) as JoinData).Modelpath != null && ((_registration.PcDatas[_destIndex]) as JoinData).ModelName != null ||
						((_registration.PcDatas[_destIndex]) as JoinData).Modelpath != null && ((_registration.PcDatas[_destIndex]) as JoinData).ModelName != null)
					{

						// The image controls are built once for each registration. On later
						// visits the existing control is shown again, along with the points
						// picked since then.
						if (_dest == null)
						{
							_dest = new UserControlImg(first_open);
							_dest.EventLeftButtonClick += new UserControlImg.LeftButtonClick(_dest_EventLeftButtonClick);
							_dest.DrawPoint = true;
							_dest.Dock = System.Windows.Forms.DockStyle.Fill;

							// Stored points are parsed back from their X and Y strings and
							// truncated into pixel positions, e.g. "12.7" gives 12; a string that
							// does not parse gives 0.
							for (int i = 0; i < ((_registration.PcDatas[_destIndex]) as JoinData).Pts.Count; i++)
							{
								PointData pt = (((_registration.PcDatas[_destIndex]) as JoinData).Pts[i]) as PointData;
								double posx = 0;
								double posy = 0;
								double.TryParse(pt.X, out posx);
								double.TryParse(pt.Y, out posy);
								System.Drawing.Point pos = new System.Drawing.Point((int)posx, (int)posy);
								_dest.Pts.Add(pos);
							}

							// AddImage loads the bitmap, hands its stream back into _dest_fs and
							// docks the control in Panel1.
							AddImage(ref _registration, ref _dest, ref _dest_fs, _joinB_dest_ucon,_destIndex, ref bmpfile_ext, panelnum);
						}
						else if (_dest != null)
						{
							this.splitContainer1.Panel1.Controls.Remove(this._joinA_ucon);
							splitContainer1.Panel1Collapsed = false;
							this.splitContainer1.Panel1.Controls.Add(this._dest);
							this.splitContainer1.Panel1.Show();
							this.splitContainer1.Panel1.Refresh();
						}
					}

					if (((_registration.PcDatas[_originIndex]) as JoinData).Modelpath != null && ((_registration.PcDatas[_originIndex]) as JoinData).ModelName != null ||
						((_registration.PcDatas[_originIndex]) as JoinData).Modelpath != null && ((_registration.PcDatas[_originIndex]) as JoinData).ModelName != null)
					{
						if (_origin == null)
						{
							_origin = new UserControlImg(first_open);
							_origin.EventLeftButtonClick += new UserControlImg.LeftButtonClick(_origin_EventLeftButtonClick);
							_origin.DrawPoint = true;
							_origin.Dock = System.Windows.Forms.DockStyle.Fill;

							for (int i = 0; i < ((_registration.PcDatas[_originIndex]) as JoinData).Pts.Count; i++)
							{
								PointData pt = (((_registration.PcDatas[_originIndex]) as JoinData).Pts[i]) as PointData;
								double posx = 0;
								double posy = 0;
								double.TryParse(pt.X, out posx);
								double.TryParse(pt.Y, out posy);
								System.Drawing.Point pos = new System.Drawing.Point((int)posx, (int)posy);
								_origin.Pts.Add(pos);
							}

							panelnum = 2;

							AddImage(ref _registration, ref _origin, ref _origin_fs, _joinB_dest_ucon, _originIndex,ref bmpfile_ext, panelnum);
						}
						else if (_origin != null)
						{
							this.splitContainer1.Panel2.Controls.Remove(this._joinC_ucon);
							this.splitContainer1.Panel2Collapsed = false;
							this.splitContainer1.Panel2.Controls.Add(this._origin);
							this.splitContainer1.Panel2.Show();
						}
					}

					// The read-only boxes under the images show which model each side holds.
					this.textBox_dest.Text = ((_registration.PcDatas[_destIndex]) as JoinData).ModelName;
					this.textBox_source.Text = ((_registration.PcDatas[_originIndex]) as JoinData).ModelName;

					SetVisibleControls(true);
					_currentUControl = 2;

					this.button_next.Enabled = true;
					this.button_prev.Enabled = true;
					return;
				}
			}
			else if (_currentUControl == 2)
			{
				// Step 2 to step 3: a new UserControlJoinC is built from the registration, so it
				// sees every point picked so far.
				this.splitContainer1.Panel1.Controls.Remove(this._dest);
				this.splitContainer1.Panel2.Controls.Remove(this._origin);

				this._joinC_ucon = new UserControlJoinC(this._registration, this.toolStripTextBox_reg);

				this._joinC_ucon.Dock = System.Windows.Forms.DockStyle.Fill;
				this.splitContainer1.Panel1Collapsed = true;
				this.splitContainer1.Panel2.Controls.Add(this._joinC_ucon);
				this.splitContainer1.Panel2Collapsed = false;
				SetVisibleControls(false);
				_currentUControl = 3;

				this.button_next.Enabled = false;
				this.button_prev.Enabled = true;

				toolStripBut_save.Enabled = true;
				toolStripBut_saveas.Enabled = true;
			}
		}

		private void _dest_EventLeftButtonClick(object sender, MyEventArgs args)
		{
			// Clicks on an image that has no bitmap are ignored.
			if (_dest.Zfbmp == null)
				return;
			// The scan path is the model folder plus the model name, unless the folder path
			// already contains that name; the extension is added per format below.
			string fullpathname =((_registration.PcDatas[_destIndex]) as JoinData).Modelpath;
			if (((_registration.PcDatas[_destIndex]) as JoinData).Modelpath.IndexOf(((_registration.PcDatas[_destIndex]) as JoinData).ModelName, 0) < 0)
			{
				fullpathname = fullpathname + "\\" + ((_registration.PcDatas[_destIndex]) as JoinData).ModelName;
			}

			int MaxCol = 0;
			// For FLS scans the column count is read from the file, as the second value of
			// GetRowNumColNum, and the row/column mapping needs it; a zero result stops the pick.
			if (_format_type == FormatType.fls)
			{
				fullpathname += ".fls";
				PCFormat_Management.FaroManagerMgd faroMgr = new PCFormat_Management.FaroManagerMgd();
				string faroFunction = "GetRowNumColNum";
				int subscanIndex = 0;
				double[] faroOut = new double[6];
				if (faroMgr.GetGeneralData(faroFunction, fullpathname, subscanIndex, faroOut) == 0)
				{
					System.Windows.Forms.MessageBox.Show("Error in reading " + fullpathname);
					return;
				}
				MaxCol = (int)faroOut[1];
			}

			int RowSel = 0;
			int ColSel = 0;
			// Maps the click position on the image to a row and column of the scan, using the
			// format, the column count (0 for non-FLS scans) and the entry's IDizf.
			Util.FromImg2FileTbl(_format_type, args.XPos, args.YPos, MaxCol, ref RowSel, ref ColSel, ((_registration.PcDatas[_destIndex]) as JoinData)._idizf);

			int SubscanIndex = 0;
			int CopyBufMode = 2;
			int uopt = 0;
			double[] out3D = new double[3];
			// The ZFS extension is added only after the mapping, which does not use the path.
			if (_format_type == FormatType.zfs)
			{
				fullpathname += ".zfs";
			}

			PointCloudSetter.CSetter cpts = new PointCloudSetter.CSetter();
			// Reads the 3D point at that row and column. The entry's entity id goes by ref, so the
			// call can update the id stored in the entry.
			if (cpts.Get3PtFromScanFileMgd(RowSel, ColSel, fullpathname, ref ((_registration.PcDatas[_destIndex]) as JoinData)._pcloud_entId, CopyBufMode, SubscanIndex, uopt, out3D) == 0)
			{
				System.Windows.Forms.MessageBox.Show("Error in reading " + fullpathname);
			}

			PointData pt = new PointData();
			// Coordinates are stored as strings in the current culture's number format.
			pt.X = out3D[0].ToString();
			pt.Y = out3D[1].ToString();
			pt.Z = out3D[2].ToString();
			// The click is raised before the image stores its point, so the name index is the count
			// of points already on the image: the first is dest_pt0.
			int npoints = _dest.Pts.Count;
			pt.Name = "dest_pt" + npoints.ToString();

			((_registration.PcDatas[_destIndex]) as JoinData).Pts.Add(pt);

		}

		/// <summary>
		/// Same steps as the destination handler, applied to the origin entry and its image.
		/// </summary>
		private void _origin_EventLeftButtonClick(object sender, MyEventArgs args)
		{
			if (_origin.Zfbmp == null)
				return;
			string fullpathname = ((_registration.PcDatas[_originIndex]) as JoinData).Modelpath;
			if (((_registration.PcDatas[_originIndex]) as JoinData).Modelpath.IndexOf(((_registration.PcDatas[_originIndex]) as JoinData).ModelName, 0) < 0)
			{
				fullpathname = fullpathname + "\\" + ((_registration.PcDatas[_originIndex]) as JoinData).ModelName;
			}

			int MaxCol = 0;
			if (_format_type == FormatType.fls)
			{
				fullpathname += ".fls";
				PCFormat_Management.FaroManagerMgd faroMgr = new PCFormat_Management.FaroManagerMgd();
				string faroFunction = "GetRowNumColNum";
				int subscanIndex = 0;
				double[] faroOut = new double[6];
				if (faroMgr.GetGeneralData(faroFunction, fullpathname, subscanIndex, faroOut) == 0)
				{
					System.Windows.Forms.MessageBox.Show("Error in reading " + fullpathname);
					return;
				}
				MaxCol = (int)faroOut[1];
			}

			int RowSel = 0;
			int ColSel = 0;
			Util.FromImg2FileTbl(_format_type, args.XPos, args.YPos, MaxCol, ref RowSel, ref ColSel, ((_registration.PcDatas[_originIndex]) as JoinData)._idizf);

			int SubscanIndex = 0;
			int CopyBufMode = 2;
			int uopt = 0;
			double[] out3D = new double[3];
			if (_format_type == FormatType.zfs)
			{
				fullpathname += ".zfs";
			}

			PointCloudSetter.CSetter cpts = new PointCloudSetter.CSetter();
			if (cpts.Get3PtFromScanFileMgd(RowSel, ColSel, fullpathname, ref ((_registration.PcDatas[_originIndex]) as JoinData)._pcloud_entId, CopyBufMode, SubscanIndex, uopt, out3D) == 0)
			{
				System.Windows.Forms.MessageBox.Show("Error in reading " + fullpathname);
			}

			PointData pt = new PointData();
			pt.X = out3D[0].ToString();
			pt.Y = out3D[1].ToString();
			pt.Z = out3D[2].ToString();
			// With two points already on the origin image, the new one is named orig_pt2.
			int npoints = _origin.Pts.Count;
			pt.Name = "orig_pt" + npoints.ToString();

			((_registration.PcDatas[_originIndex]) as JoinData).Pts.Add(pt);
		}

		/// <summary>
		/// Clears the drawn points and the registration's points together so that the two lists
		/// match; nothing happens before the destination image exists.
		/// </summary>
		private void button_delptdest_Click(object sender, System.EventArgs e)
		{
			if (_dest != null)
			{
				_dest.Pts.Clear();
				_dest.Invalidate();
				((_registration.PcDatas[_destIndex]) as JoinData).Pts.Clear();
			}
		}

		private void button_delptorigin_Click(object sender, System.EventArgs e)
		{
			if (_origin != null)
			{
				_origin.Pts.Clear();
				_origin.Invalidate();
				((_registration.PcDatas[_originIndex]) as JoinData).Pts.Clear();
			}
		}

		/// <summary>
		/// Zoom runs from 0.1 to 10 in steps of 0.1, starting at 1, as set in InitializeComponent;
		/// the value reaches the image only once the image exists.
		/// </summary>
		private void numericUpDown_dest_ValueChanged(object sender, System.EventArgs e)
		{
			if (_dest != null)
			{
				_dest.ScalaDisegno = (float)this.numericUpDown_dest.Value;
			}
		}

		private void numericUpDown_orig_ValueChanged(object sender, System.EventArgs e)
		{
			if (_origin != null)
			{
				_origin.ScalaDisegno = (float)this.numericUpDown_orig.Value;
			}
		}

		private void translate()
		{
			// Each text is looked up with the text set in InitializeComponent as its key. Calling
			// translate a second time would look up texts that are already translated.
			this.Text = _diz.TrMsg(this.Text);
			this.button_delptdest.Text = _diz.TrMsg(this.button_delptdest.Text);
			this.button_delptorigin.Text = _diz.TrMsg(this.button_delptorigin.Text);
			this.label_dest.Text = _diz.TrMsg(this.label_dest.Text);
			this.label_orig.Text = _diz.TrMsg(this.label_orig.Text);
			this.label_pt.Text = _diz.TrMsg(this.label_pt.Text);

			toolStripBut_save.Text = _diz.TrMsg(toolStripBut_save.Text);
			toolStripBut_save.ToolTipText = _diz.TrMsg(toolStripBut_save.Text);

			toolStripBut_saveas.Text = _diz.TrMsg(toolStripBut_saveas.Text);
			toolStripBut_create.ToolTipText = _diz.TrMsg(toolStripBut_create.ToolTipText);
			toolStripBut_create.Text = _diz.TrMsg(toolStripBut_create.Text);
			toolStripButton_open.ToolTipText = _diz.TrMsg(toolStripButton_open.ToolTipText);
			toolStripButton_open.Text = _diz.TrMsg(toolStripButton_open.Text);

			toolStripLabel_reg.Text = _diz.TrMsg(toolStripLabel_reg.Text);
		}

		/// <summary>
		/// Builds the scan path the same way as the click handlers and asks uc_joinB for the
		/// preview image file. On success it loads that file into uc_img and docks uc_img in the
		/// panel given by panelNum. It returns false, and adds nothing, when getImage fails.
		/// </summary>
		private bool AddImage(ref Registration registration, ref UserControlImg uc_img, ref System.IO.FileStream fs, UserControlJoinB uc_joinB, int curIndex, ref string bmpfile_ext, int panelNum)
		{
			string fullpathname = ((registration.PcDatas[curIndex]) as JoinData).Modelpath;
			if (((registration.PcDatas[curIndex]) as JoinData).Modelpath.IndexOf(((registration.PcDatas[curIndex]) as JoinData).ModelName, 0) < 0)
			{
				fullpathname = fullpathname + "\\" + ((registration.PcDatas[curIndex]) as JoinData).ModelName;
			}

			bool ret = uc_joinB.getImage(fullpathname, ((registration.PcDatas[curIndex]) as JoinData).ModelName, ref bmpfile_ext, _format_type);
			string imgdirectory = fullpathname;
			if (_format_type == FormatType.zfs)
			{
				// For ZFS a new IDizf is stored in the entry; getMegaByte and the click handlers'
				// row/column mapping read it from there.
				Dizfs_namespaceMgd.IDizfFactoryMgd factory = Dizfs_namespaceMgd.IDizfFactoryMgd.getFactory();
				((registration.PcDatas[curIndex]) as JoinData)._idizf = factory.getDizf();
			}
			else if (_format_type == FormatType.fls)
				imgdirectory += ".fls";


			if (ret == true)
			{
				//Check memory
				int mb = getMegaByte(imgdirectory, ((_registration.PcDatas[curIndex]) as JoinData)._idizf);

				MemoryHog.MemoryConsumingApp app = new MemoryHog.MemoryConsumingApp();
				// A memory shortfall only shows a message; the image is still loaded.
				if (app.CanGetMemory(mb) == false)
				{
					System.Windows.Forms.MessageBox.Show("Insufficient memory to complete operation, MB: " + mb.ToString());
				}

				string file = fullpathname + bmpfile_ext;
				// An earlier bitmap in the control is released before the new one replaces it.
				if (uc_img.Zfbmp != null)
				{
					uc_img.Zfbmp.Dispose();
					uc_img.Zfbmp = null;
				}

				// The stream goes back to the caller's field by ref and stays open as long as the
				// bitmap; Dispose and DropImages close it.
				fs = new System.IO.FileStream(file, System.IO.FileMode.Open, System.IO.FileAccess.Read);
				uc_img.Zfbmp = System.Drawing.Image.FromStream(fs, true, false) as System.Drawing.Bitmap;

			}

			if (uc_img != null && ret == true)
			{
				if (panelNum == 1)
				{
					this.splitContainer1.Panel1Collapsed = false;
					this.splitContainer1.Panel1.Controls.Add(uc_img);
					this.splitContainer1.Panel1.Refresh();
				}
				else if (panelNum == 2)
				{
					this.splitContainer1.Panel2Collapsed = false;
					this.splitContainer1.Panel2.Controls.Add(uc_img);
					this.splitContainer1.Panel2.Refresh();
				}

				uc_img.Invalidate();

				return true;
			}
			return false;

		}

		/// <summary>
		/// Drops the image controls, with their bitmaps and streams, so that step 2 builds them
		/// again from the registration now loaded.
		/// </summary>
		private void DropImages()
		{
			// Bitmaps and streams go first, then the controls. The null-conditional calls make
			// this do nothing when step 2 was never shown.
			_dest?.Zfbmp?.Dispose();
			_dest_fs?.Dispose();
			_origin?.Zfbmp?.Dispose();
			_origin_fs?.Dispose();
			_dest?.Dispose();
			_origin?.Dispose();
			_dest = null;
			_origin = null;
		}

		/// <summary>
		/// Estimates memory in MB as rows × columns × 4 bytes / 1,000,000. For ZFS, 5000 × 10000
		/// gives 200, and one is added for 201. For FLS nothing is added, so 10000 × 20000 gives
		/// 800 and scans under 250,000 cells give 0. Other formats, a null IDizf or a failed FLS
		/// read give 1.
		/// </summary>
		private int getMegaByte(string fullpathname, Dizfs_namespaceMgd.IDizf idizf)
		{


			int ret = 1;

			if (_format_type == FormatType.zfs)
			{
				if (idizf != null)
				{
					int linenum = idizf.Getlinenum();//Row number
					int pixnum = idizf.Getpixnum();//Column number
					ret = linenum * pixnum * 4 / 1000000;
					ret++;
				}
			}
			else if (_format_type == FormatType.fls)
			{
				PCFormat_Management.FaroManagerMgd faroMgr = new PCFormat_Management.FaroManagerMgd();
				string faroFunction = "GetRowNumColNum";
				int subscanIndex = 0;
				double[] faroOut = new double[6];
				if (faroMgr.GetGeneralData(faroFunction, fullpathname, subscanIndex, faroOut) == 0)
				{
					System.Windows.Forms.MessageBox.Show("Error in reading " + fullpathname);
					return ret;
				}

				int MaxRow = (int)faroOut[0];
				int MaxCol = (int)faroOut[1];

				ret = MaxRow * MaxCol * 4 / 1000000;
			}

			return ret;
		}

		/// <summary>
		/// Shows or hides all step-2 controls at once: the side labels, the point hint, the clear
		/// buttons, the model boxes and the zoom boxes.
		/// </summary>
		private void SetVisibleControls(bool vis)
		{
			this.label_dest.Visible = vis;
			this.label_orig.Visible = vis;
			this.label_pt.Visible = vis;
			this.button_delptorigin.Visible = vis;
			this.button_delptdest.Visible = vis;
			this.textBox_dest.Visible = vis;
			this.textBox_source.Visible = vis;
			this.numericUpDown_dest.Visible = vis;
			this.numericUpDown_orig.Visible = vis;
			this.label_dest.Visible = vis;
			this.label_zoomdest.Visible = vis;
			this.label_zoomorig.Visible = vis;
		}

		/// <summary>
		/// Runs on each edit of the name box and copies the text into step 1's registration and
		/// into the top node of its tree.
		/// </summary>
		private void toolStripTextBox_reg_TextChanged(object sender, System.EventArgs e)
		{
			this._joinA_ucon.Reg.Register_name = this.toolStripTextBox_reg.Text;
			this._joinA_ucon.UpdateTreeViewTopNode(this.toolStripTextBox_reg.Text);
		}
		/// <summary>
		/// Reads points from a text file into pts. Returns false when the file is missing, a name
		/// field is too short or a line has fewer than four fields.
		/// </summary>
		public static bool ReadPointsFile(string fullPath, System.Collections.ArrayList pts)
		{
			bool ret = false;
			if (!System.IO.File.Exists(fullPath))
			{
				// A missing file writes to the console, shows no message box and returns false.
				System.Console.WriteLine("{0} does not exist.", fullPath);
				return ret;
			}

			using (System.IO.StreamReader sr = System.IO.File.OpenText(fullPath))
			{
				int line = 0;
				string s;
				// Any mix of these delimiters is accepted on one line, e.g. "P1\t10,20;30".
				char[] delimiterChars = { '\t', ';', ',', '*', '|' };
				ret = true;
				while ((s = sr.ReadLine()) != null)
				{
					// The first line is taken as a header and skipped, as is any line of three
					// characters or fewer.
					if (line == 0 || s.Length <= 3)
					{
						line++;
						continue;
					}

					PointData pt = new PointData();

					int pos = 0;
					pos = s.IndexOfAny(delimiterChars, pos);
					int n1 = pos;
					// A line with no delimiter ends the read and returns true with the points read
					// so far.
					if (n1 == -1)
						return ret;
					// n1 of 1 or less means a name of at most one character, so "A;1;2;3" is
					// rejected; points added from earlier lines stay in pts.
					if (n1 - 1 <= 0 || s.Split(delimiterChars).Length < 4)
					{
						System.Windows.Forms.MessageBox.Show("Error in reading file.");
						return false;
					}
					// The name runs to the first delimiter: "P1;10;20;30" gives Name "P1", X "10",
					// Y "20", Z "30".
					pt.Name = s.Substring(0, n1);
					pos = s.IndexOfAny(delimiterChars, pos + 1);
					string str = s.Substring(n1 + 1, pos - (n1 + 1));
					pt.X = str;
					n1 = pos;
					pos = s.IndexOfAny(delimiterChars, pos + 1);
					string str1 = s.Substring(n1 + 1, pos - (n1 + 1));
					pt.Y = str1;

					n1 = pos;
					pos = s.IndexOfAny(delimiterChars, pos + 1);
					string str2 = "";
					// Z runs to the next delimiter or to the end of the line; any fields after it
					// are ignored.
					if (pos == -1)
					{
						str2 = s.Substring(n1 + 1, s.Length - (n1 + 1));
					}
					else
					{
						str2 = s.Substring(n1 + 1, pos - (n1 + 1));
					}
					pt.Z = str2;
					pts.Add(pt);
					line++;
				}
			}
			return ret;
		}


	}
}
