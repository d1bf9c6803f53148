using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    partial class uc_cmd_SezDisegno
    {
        /// <summary>

        /// Variabile di progettazione necessaria.

        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>

        /// Libera le risorse in uso.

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
            this.b_sezaut = new System.Windows.Forms.Button();
            this.b_aggsezaut = new System.Windows.Forms.Button();
            this.b_cdsezpedit = new System.Windows.Forms.Button();
            this.b_scotico = new System.Windows.Forms.Button();
            this.b_infosezut = new System.Windows.Forms.Button();
            this.b_selezobj = new System.Windows.Forms.Button();
            this.b_sezauterr = new System.Windows.Forms.Button();
            this.lb_err = new System.Windows.Forms.ListBox();
            this.tbl_cmd.SuspendLayout();
            this.SuspendLayout();
            // 
            // tbl_cmd
            // 
            this.tbl_cmd.ColumnCount = 3;
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33332F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tbl_cmd.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33334F));
            this.tbl_cmd.Controls.Add(this.b_sezaut, 0, 0);
            this.tbl_cmd.Controls.Add(this.b_aggsezaut, 2, 0);
            this.tbl_cmd.Controls.Add(this.b_cdsezpedit, 1, 3);
            this.tbl_cmd.Controls.Add(this.b_scotico, 0, 4);
            this.tbl_cmd.Controls.Add(this.b_infosezut, 1, 4);
            this.tbl_cmd.Controls.Add(this.b_selezobj, 0, 3);
            this.tbl_cmd.Controls.Add(this.b_sezauterr, 0, 1);
            this.tbl_cmd.Controls.Add(this.lb_err, 0, 2);
            this.tbl_cmd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tbl_cmd.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbl_cmd.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tbl_cmd.Location = new System.Drawing.Point(0, 0);
            this.tbl_cmd.Name = "tbl_cmd";
            this.tbl_cmd.RowCount = 5;
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 10F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tbl_cmd.Size = new System.Drawing.Size(300, 300);
            this.tbl_cmd.TabIndex = 0;
            // 
            // b_sezaut
            // 
            this.b_sezaut.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_sezaut, 2);
            this.b_sezaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_sezaut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_sezaut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_sezaut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_sezaut.Image = global::Quatania.PaletteCivil.Properties.Resources.SEZAUT;
            this.b_sezaut.Location = new System.Drawing.Point(10, 10);
            this.b_sezaut.Margin = new System.Windows.Forms.Padding(10);
            this.b_sezaut.Name = "b_sezaut";
            this.b_sezaut.Size = new System.Drawing.Size(179, 55);
            this.b_sezaut.TabIndex = 0;
            this.b_sezaut.Text = "Sezioni automatiche";
            this.b_sezaut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_sezaut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_sezaut.UseVisualStyleBackColor = false;
            // 
            // b_aggsezaut
            // 
            this.b_aggsezaut.BackColor = System.Drawing.Color.White;
            this.b_aggsezaut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_aggsezaut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_aggsezaut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_aggsezaut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_aggsezaut.Image = global::Quatania.PaletteCivil.Properties.Resources.AGGSEZAUT;
            this.b_aggsezaut.Location = new System.Drawing.Point(209, 10);
            this.b_aggsezaut.Margin = new System.Windows.Forms.Padding(10);
            this.b_aggsezaut.Name = "b_aggsezaut";
            this.b_aggsezaut.Size = new System.Drawing.Size(81, 55);
            this.b_aggsezaut.TabIndex = 1;
            this.b_aggsezaut.Text = "Aggiorna";
            this.b_aggsezaut.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_aggsezaut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_aggsezaut.UseVisualStyleBackColor = false;
            // 
            // b_cdsezpedit
            // 
            this.b_cdsezpedit.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_cdsezpedit, 2);
            this.b_cdsezpedit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_cdsezpedit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_cdsezpedit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_cdsezpedit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_cdsezpedit.Image = global::Quatania.PaletteCivil.Properties.Resources.cdsezpedit;
            this.b_cdsezpedit.Location = new System.Drawing.Point(109, 160);
            this.b_cdsezpedit.Margin = new System.Windows.Forms.Padding(10);
            this.b_cdsezpedit.Name = "b_cdsezpedit";
            this.b_cdsezpedit.Size = new System.Drawing.Size(181, 55);
            this.b_cdsezpedit.TabIndex = 2;
            this.b_cdsezpedit.Text = "Edita blocco sezioni tipo";
            this.b_cdsezpedit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_cdsezpedit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_cdsezpedit.UseVisualStyleBackColor = false;
            // 
            // b_scotico
            // 
            this.b_scotico.BackColor = System.Drawing.Color.White;
            this.b_scotico.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_scotico.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_scotico.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_scotico.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_scotico.Location = new System.Drawing.Point(10, 235);
            this.b_scotico.Margin = new System.Windows.Forms.Padding(10);
            this.b_scotico.Name = "b_scotico";
            this.b_scotico.Size = new System.Drawing.Size(79, 55);
            this.b_scotico.TabIndex = 3;
            this.b_scotico.Text = "Scotico";
            this.b_scotico.UseVisualStyleBackColor = false;
            // 
            // b_infosezut
            // 
            this.b_infosezut.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_infosezut, 2);
            this.b_infosezut.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_infosezut.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_infosezut.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_infosezut.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_infosezut.Location = new System.Drawing.Point(109, 235);
            this.b_infosezut.Margin = new System.Windows.Forms.Padding(10);
            this.b_infosezut.Name = "b_infosezut";
            this.b_infosezut.Size = new System.Drawing.Size(181, 55);
            this.b_infosezut.TabIndex = 4;
            this.b_infosezut.Text = "Informazioni sezioni tipo";
            this.b_infosezut.UseVisualStyleBackColor = false;
            // 
            // b_selezobj
            // 
            this.b_selezobj.BackColor = System.Drawing.Color.White;
            this.b_selezobj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_selezobj.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_selezobj.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_selezobj.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_selezobj.Image = global::Quatania.PaletteCivil.Properties.Resources.SELEZOBJ;
            this.b_selezobj.Location = new System.Drawing.Point(10, 160);
            this.b_selezobj.Margin = new System.Windows.Forms.Padding(10);
            this.b_selezobj.Name = "b_selezobj";
            this.b_selezobj.Size = new System.Drawing.Size(79, 55);
            this.b_selezobj.TabIndex = 5;
            this.b_selezobj.Text = "Attiva sezione";
            this.b_selezobj.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.b_selezobj.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.b_selezobj.UseVisualStyleBackColor = false;
            // 
            // b_sezauterr
            // 
            this.b_sezauterr.BackColor = System.Drawing.Color.White;
            this.tbl_cmd.SetColumnSpan(this.b_sezauterr, 3);
            this.b_sezauterr.Dock = System.Windows.Forms.DockStyle.Fill;
            this.b_sezauterr.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.b_sezauterr.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.b_sezauterr.ForeColor = System.Drawing.SystemColors.WindowText;
            this.b_sezauterr.Location = new System.Drawing.Point(10, 78);
            this.b_sezauterr.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.b_sezauterr.Name = "b_sezauterr";
            this.b_sezauterr.Size = new System.Drawing.Size(280, 24);
            this.b_sezauterr.TabIndex = 6;
            this.b_sezauterr.Text = "Report errori sezioni automatiche";
            this.b_sezauterr.UseVisualStyleBackColor = false;
            // 
            // lb_err
            // 
            this.tbl_cmd.SetColumnSpan(this.lb_err, 3);
            this.lb_err.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lb_err.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lb_err.ForeColor = System.Drawing.SystemColors.WindowText;
            this.lb_err.FormattingEnabled = true;
            this.lb_err.ItemHeight = 15;
            this.lb_err.Location = new System.Drawing.Point(10, 115);
            this.lb_err.Margin = new System.Windows.Forms.Padding(10);
            this.lb_err.Name = "lb_err";
            this.lb_err.Size = new System.Drawing.Size(280, 25);
            this.lb_err.TabIndex = 7;
            // 
            // uc_cmd_SezDisegno
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tbl_cmd);
            this.Name = "uc_cmd_SezDisegno";
            this.Size = new System.Drawing.Size(300, 300);
            this.tbl_cmd.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        private TableLayoutPanel tbl_cmd;
        private Button b_sezaut;
        private Button b_aggsezaut;
        private Button b_cdsezpedit;
        private Button b_scotico;
        private Button b_infosezut;
        private Button b_selezobj;
        private Button b_sezauterr;
        private ListBox lb_err;
    }
}
