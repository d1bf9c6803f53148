namespace Quatania.PaletteCivil
{
    partial class uc_cmd_SezVestizioni
    {
        /// <summary> 
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.tbl_cmd = new System.Windows.Forms.TableLayoutPanel();
            this.b_qs1 = new System.Windows.Forms.Button();
            this.b_cdpline = new System.Windows.Forms.Button();
            this.b_bonifica = new System.Windows.Forms.Button();
            this.b_gradonatura = new System.Windows.Forms.Button();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 2;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tbl_cmd.Controls.Add(this.b_qs1, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_cdpline, 0, 1);
            this.tbl_cmd.Controls.Add(this.b_bonifica, 0, 2);
            this.tbl_cmd.Controls.Add(this.b_gradonatura, 0, 3);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 4;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 251);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_qs1
            // 
            this.b_qs1.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_qs1, 2);
            this.b_qs1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_qs1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_qs1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_qs1.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_qs1.Location = new System.Drawing.Point(10, 10);
            this.b_qs1.Margin = new System.Windows.Forms.Padding(10);
            this.b_qs1.Name = "b_qs1";
            this.b_qs1.Size = new System.Drawing.Size(280, 42);
            this.b_qs1.TabIndex = 0;
            this.b_qs1.Text = "Quota singola";
            this.b_qs1.UseVisualStyleBackColor = false;
            // 
            // b_cdpline
            // 
            this.b_cdpline.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdpline, 2);
            this.b_cdpline.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdpline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdpline.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_cdpline.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_cdpline.Location = new System.Drawing.Point(10, 72);
            this.b_cdpline.Margin = new System.Windows.Forms.Padding(10);
            this.b_cdpline.Name = "b_cdpline";
            this.b_cdpline.Size = new System.Drawing.Size(280, 42);
            this.b_cdpline.TabIndex = 1;
            this.b_cdpline.Text = "Polilinea CD-SE";
            this.b_cdpline.UseVisualStyleBackColor = false;
            // 
            // b_bonifica
            // 
            this.b_bonifica.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_bonifica, 2);
            this.b_bonifica.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_bonifica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_bonifica.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_bonifica.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_bonifica.Location = new System.Drawing.Point(10, 134);
            this.b_bonifica.Margin = new System.Windows.Forms.Padding(10);
            this.b_bonifica.Name = "b_bonifica";
            this.b_bonifica.Size = new System.Drawing.Size(280, 42);
            this.b_bonifica.TabIndex = 2;
            this.b_bonifica.Text = "Bonifica";
            this.b_bonifica.UseVisualStyleBackColor = false;
            // 
            // b_gradonatura
            // 
            this.b_gradonatura.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_gradonatura, 2);
            this.b_gradonatura.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_gradonatura.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_gradonatura.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_gradonatura.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_gradonatura.Location = new System.Drawing.Point(10, 196);
            this.b_gradonatura.Margin = new System.Windows.Forms.Padding(10);
            this.b_gradonatura.Name = "b_gradonatura";
            this.b_gradonatura.Size = new System.Drawing.Size(280, 42);
            this.b_gradonatura.TabIndex = 3;
            this.b_gradonatura.Text = "Gradonatura";
            this.b_gradonatura.UseVisualStyleBackColor = false;
            // 
            // uc_cmd_SezVestizioni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_SezVestizioni";
            this.Size = new System.Drawing.Size(300, 251);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tbl_cmd;
        private System.Windows.Forms.Button b_qs1;
        private System.Windows.Forms.Button b_cdpline;
        private System.Windows.Forms.Button b_bonifica;
        private System.Windows.Forms.Button b_gradonatura;
    }
}
