namespace CDPuntiMGD
{
    partial class FormNuovoPiano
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
            this.tb_nuovo = new System.Windows.Forms.TextBox();
            this.b_OK = new System.Windows.Forms.Button();
            this.b_annulla = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // tb_nuovo
            // 
            this.tb_nuovo.Location = new System.Drawing.Point(12, 12);
            this.tb_nuovo.Name = "tb_nuovo";
            this.tb_nuovo.Size = new System.Drawing.Size(260, 23);
            this.tb_nuovo.TabIndex = 0;
            // 
            // b_OK
            // 
            this.b_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OK.Location = new System.Drawing.Point(12, 52);
            this.b_OK.Name = "b_OK";
            this.b_OK.Size = new System.Drawing.Size(75, 25);
            this.b_OK.TabIndex = 1;
            this.b_OK.Text = "OK";
            this.b_OK.UseVisualStyleBackColor = true;
            // 
            // b_annulla
            // 
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point(197, 52);
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size(75, 25);
            this.b_annulla.TabIndex = 1;
            this.b_annulla.Text = "Annulla";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // FormNuovoPiano
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(292, 89);
            this.Controls.Add(this.b_annulla);
            this.Controls.Add(this.b_OK);
            this.Controls.Add(this.tb_nuovo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(290, 100);
            this.Name = "FormNuovoPiano";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Nuovo Piano Quotato";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormNuovoPiano_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox tb_nuovo;
        private System.Windows.Forms.Button b_OK;
        private System.Windows.Forms.Button b_annulla;
    }
}
