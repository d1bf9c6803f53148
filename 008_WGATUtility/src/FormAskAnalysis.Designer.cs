using System.Windows.Forms;
using System.Drawing;

namespace WGATUtility
{
    partial class FormAskAnalysis
    {
        private System.ComponentModel.IContainer components = null;
        private RadioButton rb_perim;
        private RadioButton rb_no_perim;
        private Button button1;
        private Button button2;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            rb_perim = new RadioButton();
            rb_no_perim = new RadioButton();
            button1 = new Button();
            button2 = new Button();

            SuspendLayout();

            rb_perim.AutoSize = true;
            rb_perim.Checked = true;
            rb_perim.Location = new Point(12, 12);
            rb_perim.Name = "rb_perim";
            rb_perim.Size = new Size(136, 17);
            rb_perim.TabIndex = 0;
            rb_perim.TabStop = true;
            rb_perim.Text = "Perimetrazione + Analisi";
            rb_perim.UseVisualStyleBackColor = true;

            rb_no_perim.AutoSize = true;
            rb_no_perim.Location = new Point(181, 12);
            rb_no_perim.Name = "rb_no_perim";
            rb_no_perim.Size = new Size(79, 17);
            rb_no_perim.TabIndex = 1;
            rb_no_perim.TabStop = true;
            rb_no_perim.Text = "Solo Analisi";
            rb_no_perim.UseVisualStyleBackColor = true;

            button1.DialogResult = DialogResult.Cancel;
            button1.Location = new Point(142, 55);
            button1.Name = "button1";
            button1.Size = new Size(75, 23);
            button1.TabIndex = 3;
            button1.Text = "Annulla";
            button1.UseVisualStyleBackColor = true;

            button2.DialogResult = DialogResult.OK;
            button2.Location = new Point(61, 55);
            button2.Name = "button2";
            button2.Size = new Size(75, 23);
            button2.TabIndex = 2;
            button2.Text = "OK";
            button2.UseVisualStyleBackColor = true;

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(278, 90);
            Controls.Add(button2);
            Controls.Add(button1);
            Controls.Add(rb_no_perim);
            Controls.Add(rb_perim);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAskAnalysis";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Analisi Bacino - DEM";

            ResumeLayout(false);
            PerformLayout();
        }
    }
}
