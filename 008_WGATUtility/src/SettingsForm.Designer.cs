namespace WGATUtility
{
    partial class SettingsForm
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
            this.button1 = new System.Windows.Forms.Button();
            this.button2 = new System.Windows.Forms.Button();
            this.l_wgatpath = new System.Windows.Forms.Label();
            this.b_wgatpath = new System.Windows.Forms.Button();
            this.b_delete_tempfiles = new System.Windows.Forms.Button();
            this.b_getWGAT = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(215, 101);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 1;
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // button2
            // 
            this.button2.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button2.Location = new System.Drawing.Point(296, 101);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 2;
            this.button2.Text = "Annulla";
            this.button2.UseVisualStyleBackColor = true;
            // 
            // l_wgatpath
            // 
            this.l_wgatpath.AutoSize = true;
            this.l_wgatpath.Location = new System.Drawing.Point(4, 32);
            this.l_wgatpath.Name = "l_wgatpath";
            this.l_wgatpath.Size = new System.Drawing.Size(28, 13);
            this.l_wgatpath.TabIndex = 0;
            this.l_wgatpath.Text = "path";
            // 
            // b_wgatpath
            // 
            this.b_wgatpath.Location = new System.Drawing.Point(3, 6);
            this.b_wgatpath.Name = "b_wgatpath";
            this.b_wgatpath.Size = new System.Drawing.Size(368, 23);
            this.b_wgatpath.TabIndex = 3;
            this.b_wgatpath.Text = "Imposta file eseguibile per Whitebox GAT";
            this.b_wgatpath.UseVisualStyleBackColor = true;
            this.b_wgatpath.Click += new System.EventHandler(this.b_wgatpath_Click);
            // 
            // b_delete_tempfiles
            // 
            this.b_delete_tempfiles.Location = new System.Drawing.Point(3, 48);
            this.b_delete_tempfiles.Name = "b_delete_tempfiles";
            this.b_delete_tempfiles.Size = new System.Drawing.Size(368, 23);
            this.b_delete_tempfiles.TabIndex = 4;
            this.b_delete_tempfiles.Text = "Elimina file di analisi Whitebox GAT";
            this.b_delete_tempfiles.UseVisualStyleBackColor = true;
            this.b_delete_tempfiles.Click += new System.EventHandler(this.b_delete_tempfiles_Click);
            // 
            // b_getWGAT
            // 
            this.b_getWGAT.Location = new System.Drawing.Point(3, 101);
            this.b_getWGAT.Name = "b_getWGAT";
            this.b_getWGAT.Size = new System.Drawing.Size(146, 23);
            this.b_getWGAT.TabIndex = 5;
            this.b_getWGAT.Text = "Ottieni \"WhiteboxGAT\"...";
            this.b_getWGAT.UseVisualStyleBackColor = true;
            this.b_getWGAT.Click += new System.EventHandler(this.b_getWGAT_Click);
            // 
            // SettingsForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(377, 129);
            this.Controls.Add(this.b_getWGAT);
            this.Controls.Add(this.b_delete_tempfiles);
            this.Controls.Add(this.b_wgatpath);
            this.Controls.Add(this.button2);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.l_wgatpath);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Impostazioni";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.Label l_wgatpath;
        private System.Windows.Forms.Button b_wgatpath;
        private System.Windows.Forms.Button b_delete_tempfiles;
        private System.Windows.Forms.Button b_getWGAT;
    }
}
