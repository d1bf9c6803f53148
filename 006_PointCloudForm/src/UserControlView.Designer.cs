namespace PointCloudForm
{
    partial class UserControlView
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlView));
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.textBox_curprog = new System.Windows.Forms.TextBox();
            this.label_curprog = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.labelzoom = new System.Windows.Forms.Label();
            this.label_left = new System.Windows.Forms.Label();
            this.labelright = new System.Windows.Forms.Label();
            this.textBox_inichain = new System.Windows.Forms.TextBox();
            this.textBox_endchain = new System.Windows.Forms.TextBox();
            this.button_calc = new System.Windows.Forms.Button();
            this.label_iniprog = new System.Windows.Forms.Label();
            this.label_endprog = new System.Windows.Forms.Label();
            this.checkBox_sec3d = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.userControlCleImg1 = new UserControlCleImg();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.Location = new System.Drawing.Point(0, 225);
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Size = new System.Drawing.Size(468, 45);
            this.trackBar1.TabIndex = 3;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.trackBar1.Value = 1;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            this.trackBar1.Scroll += new System.EventHandler(this.trackBar1_Scroll);
            // 
            // textBox_curprog
            // 
            this.textBox_curprog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_curprog.Location = new System.Drawing.Point(150, 298);
            this.textBox_curprog.Name = "textBox_curprog";
            this.textBox_curprog.ReadOnly = true;
            this.textBox_curprog.Size = new System.Drawing.Size(70, 20);
            this.textBox_curprog.TabIndex = 5;
            // 
            // label_curprog
            // 
            this.label_curprog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_curprog.AutoSize = true;
            this.label_curprog.Location = new System.Drawing.Point(160, 278);
            this.label_curprog.Name = "label_curprog";
            this.label_curprog.Size = new System.Drawing.Size(56, 13);
            this.label_curprog.TabIndex = 6;
            this.label_curprog.Text = "Prog. corr.";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Location = new System.Drawing.Point(323, 277);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 20);
            this.numericUpDown1.TabIndex = 8;
            this.numericUpDown1.Value = new decimal(new int[] {
            10,
            0,
            0,
            65536});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // labelzoom
            // 
            this.labelzoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelzoom.AutoSize = true;
            this.labelzoom.Location = new System.Drawing.Point(279, 279);
            this.labelzoom.Name = "labelzoom";
            this.labelzoom.Size = new System.Drawing.Size(34, 13);
            this.labelzoom.TabIndex = 9;
            this.labelzoom.Text = "Zoom";
            // 
            // label_left
            // 
            this.label_left.AutoSize = true;
            this.label_left.Location = new System.Drawing.Point(7, 46);
            this.label_left.Name = "label_left";
            this.label_left.Size = new System.Drawing.Size(13, 13);
            this.label_left.TabIndex = 10;
            this.label_left.Text = "L";
            // 
            // labelright
            // 
            this.labelright.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelright.AutoSize = true;
            this.labelright.Location = new System.Drawing.Point(7, 149);
            this.labelright.Name = "labelright";
            this.labelright.Size = new System.Drawing.Size(15, 13);
            this.labelright.TabIndex = 11;
            this.labelright.Text = "R";
            // 
            // textBox_inichain
            // 
            this.textBox_inichain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_inichain.Location = new System.Drawing.Point(74, 276);
            this.textBox_inichain.Name = "textBox_inichain";
            this.textBox_inichain.Size = new System.Drawing.Size(70, 20);
            this.textBox_inichain.TabIndex = 12;
            this.textBox_inichain.TextChanged += new System.EventHandler(this.textBox_inichain_TextChanged);
            // 
            // textBox_endchain
            // 
            this.textBox_endchain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_endchain.Location = new System.Drawing.Point(74, 298);
            this.textBox_endchain.Name = "textBox_endchain";
            this.textBox_endchain.Size = new System.Drawing.Size(70, 20);
            this.textBox_endchain.TabIndex = 13;
            this.textBox_endchain.TextChanged += new System.EventHandler(this.textBox_endchain_TextChanged);
            // 
            // button_calc
            // 
            this.button_calc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_calc.Location = new System.Drawing.Point(393, 284);
            this.button_calc.Name = "button_calc";
            this.button_calc.Size = new System.Drawing.Size(61, 29);
            this.button_calc.TabIndex = 14;
            this.button_calc.Text = "Calcola";
            this.button_calc.UseVisualStyleBackColor = true;
            this.button_calc.Click += new System.EventHandler(this.button_calc_Click);
            // 
            // label_iniprog
            // 
            this.label_iniprog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_iniprog.AutoSize = true;
            this.label_iniprog.Location = new System.Drawing.Point(3, 278);
            this.label_iniprog.Name = "label_iniprog";
            this.label_iniprog.Size = new System.Drawing.Size(66, 13);
            this.label_iniprog.TabIndex = 15;
            this.label_iniprog.Text = "Prog. iniziale";
            // 
            // label_endprog
            // 
            this.label_endprog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_endprog.AutoSize = true;
            this.label_endprog.Location = new System.Drawing.Point(3, 298);
            this.label_endprog.Name = "label_endprog";
            this.label_endprog.Size = new System.Drawing.Size(60, 13);
            this.label_endprog.TabIndex = 16;
            this.label_endprog.Text = "Prog. finale";
            // 
            // checkBox_sec3d
            // 
            this.checkBox_sec3d.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_sec3d.AutoSize = true;
            this.checkBox_sec3d.Location = new System.Drawing.Point(282, 301);
            this.checkBox_sec3d.Name = "checkBox_sec3d";
            this.checkBox_sec3d.Size = new System.Drawing.Size(105, 17);
            this.checkBox_sec3d.TabIndex = 18;
            this.checkBox_sec3d.Text = "Salva sezioni 3D";
            this.checkBox_sec3d.UseVisualStyleBackColor = true;
            this.checkBox_sec3d.CheckedChanged += new System.EventHandler(this.checkBox_sec3d_CheckedChanged);
            // 
            // userControlCleImg1
            // 
            this.userControlCleImg1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlCleImg1.CurChainage = 0D;
            this.userControlCleImg1.Location = new System.Drawing.Point(0, 0);
            this.userControlCleImg1.Midline_distance = 0D;
            this.userControlCleImg1.Name = "userControlCleImg1";
            this.userControlCleImg1.PtDrawList = ((System.Collections.ArrayList)(resources.GetObject("userControlCleImg1.PtDrawList")));
            this.userControlCleImg1.SaveImage = false;
            this.userControlCleImg1.ScalaDisegno = 1F;
            this.userControlCleImg1.Scale_x = 1F;
            this.userControlCleImg1.Scale_y = 1F;
            this.userControlCleImg1.Size = new System.Drawing.Size(468, 213);
            this.userControlCleImg1.TabIndex = 17;
            this.userControlCleImg1.Theoric_sec_len = 1D;
            this.userControlCleImg1.TxtOnImg = "";
            this.userControlCleImg1.Load += new System.EventHandler(this.userControlCleImg1_Load);
            // 
            // UserControlView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkBox_sec3d);
            this.Controls.Add(this.userControlCleImg1);
            this.Controls.Add(this.label_endprog);
            this.Controls.Add(this.label_iniprog);
            this.Controls.Add(this.button_calc);
            this.Controls.Add(this.textBox_endchain);
            this.Controls.Add(this.textBox_inichain);
            this.Controls.Add(this.labelright);
            this.Controls.Add(this.label_left);
            this.Controls.Add(this.labelzoom);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.label_curprog);
            this.Controls.Add(this.textBox_curprog);
            this.Controls.Add(this.trackBar1);
            this.MinimumSize = new System.Drawing.Size(471, 300);
            this.Name = "UserControlView";
            this.Size = new System.Drawing.Size(471, 321);
            this.Load += new System.EventHandler(this.UserControlView_Load);
            this.Resize += new System.EventHandler(this.UserControlView_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.TextBox textBox_curprog;
        private System.Windows.Forms.Label label_curprog;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Label labelzoom;
        private System.Windows.Forms.Label label_left;
        private System.Windows.Forms.Label labelright;
        private System.Windows.Forms.TextBox textBox_inichain;
        private System.Windows.Forms.TextBox textBox_endchain;
        private System.Windows.Forms.Button button_calc;
        private System.Windows.Forms.Label label_iniprog;
        private System.Windows.Forms.Label label_endprog;
        private UserControlCleImg userControlCleImg1;
        private System.Windows.Forms.CheckBox checkBox_sec3d;
        private System.Windows.Forms.ToolTip toolTip1;
    }
}
