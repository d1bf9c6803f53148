using System.Drawing;
using System.Windows.Forms;

namespace WGATUtility
{
    partial class FormWait
    {
        private System.ComponentModel.IContainer components = null;
        private ProgressBar pBar;
        private Label l_info;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            pBar = new ProgressBar();
            l_info = new Label();
            this.SuspendLayout();

            this.pBar.Location = new Point(12, 31);
            this.pBar.Name = "pBar";
            this.pBar.Size = new Size(321, 23);
            this.pBar.TabIndex = 0;

            this.l_info.AutoSize = true;
            this.l_info.Location = new Point(9, 9);
            this.l_info.Name = "l_info";
            this.l_info.Size = new Size(81, 13);
            this.l_info.TabIndex = 1;
            this.l_info.Text = "Disegno punti...";

            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.BackColor = Color.White;
            this.ClientSize = new Size(345, 64);
            this.Controls.Add(this.l_info);
            this.Controls.Add(this.pBar);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWait";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Attendere...";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
