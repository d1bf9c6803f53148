namespace CDPuntiMGD
{
    partial class FormSimboli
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
            this.dgv_simboli = new System.Windows.Forms.DataGridView();
            this.b_OK = new System.Windows.Forms.Button();
            this.b_annulla = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_simboli)).BeginInit();
            this.SuspendLayout();
            // 
            // dgv_simboli
            // 
            this.dgv_simboli.AllowUserToAddRows = false;
            this.dgv_simboli.AllowUserToDeleteRows = false;
            this.dgv_simboli.AllowUserToResizeColumns = false;
            this.dgv_simboli.AllowUserToResizeRows = false;
            this.dgv_simboli.ColumnHeadersVisible = false;
            this.dgv_simboli.Location = new System.Drawing.Point(12, 12);
            this.dgv_simboli.MultiSelect = false;
            this.dgv_simboli.Name = "dgv_simboli";
            this.dgv_simboli.ReadOnly = true;
            this.dgv_simboli.RowHeadersVisible = false;
            this.dgv_simboli.RowTemplate.Height = 40;
            this.dgv_simboli.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_simboli.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgv_simboli.Size = new System.Drawing.Size(242, 82);
            this.dgv_simboli.TabIndex = 0;
            this.dgv_simboli.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgv_simboli_CellDoubleClick);
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(98, 104);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 25);
            this.b_OK.TabIndex = 1;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // b_annulla
            // 
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point(179, 104);
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size(75, 25);
            this.b_annulla.TabIndex = 2;
            this.b_annulla.Text = "Annulla";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // FormSimboli
            // 
            this.AcceptButton = this.b_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.b_annulla;
            this.ClientSize = new System.Drawing.Size(266, 141);
            this.Controls.Add(this.b_annulla);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.dgv_simboli);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormSimboli";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Simbolo del punto";
            this.Load += new System.EventHandler(this.FormSimboli_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_simboli)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.DataGridView dgv_simboli;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_annulla;
    }
}
