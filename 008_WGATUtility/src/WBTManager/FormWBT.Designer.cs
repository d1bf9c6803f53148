namespace WBTManager
{
    partial class FormWBT
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.flow = new System.Windows.Forms.FlowLayoutPanel();
            this.p_dem = new System.Windows.Forms.Panel();
            this.l_dem = new System.Windows.Forms.Label();
            this.tb_dem = new System.Windows.Forms.TextBox();
            this.b_dem = new System.Windows.Forms.Button();
            this.p_threshold = new System.Windows.Forms.Panel();
            this.l_threshold = new System.Windows.Forms.Label();
            this.tb_threshold = new System.Windows.Forms.TextBox();
            this.p_outlets = new System.Windows.Forms.Panel();
            this.l_csv = new System.Windows.Forms.Label();
            this.tb_csv = new System.Windows.Forms.TextBox();
            this.b_csv = new System.Windows.Forms.Button();
            this.b_points = new System.Windows.Forms.Button();
            this.l_points = new System.Windows.Forms.Label();
            this.l_snap = new System.Windows.Forms.Label();
            this.tb_snap = new System.Windows.Forms.TextBox();
            this.ck_subbasins = new System.Windows.Forms.CheckBox();
            this.p_import = new System.Windows.Forms.Panel();
            this.ck_streams = new System.Windows.Forms.CheckBox();
            this.ck_basins = new System.Windows.Forms.CheckBox();
            this.p_resolution = new System.Windows.Forms.Panel();
            this.l_resolution = new System.Windows.Forms.Label();
            this.tb_resolution = new System.Windows.Forms.TextBox();
            this.p_output = new System.Windows.Forms.Panel();
            this.l_output = new System.Windows.Forms.Label();
            this.tb_output = new System.Windows.Forms.TextBox();
            this.b_output = new System.Windows.Forms.Button();
            this.p_wbt = new System.Windows.Forms.Panel();
            this.l_wbt = new System.Windows.Forms.Label();
            this.tb_wbt = new System.Windows.Forms.TextBox();
            this.b_wbt = new System.Windows.Forms.Button();
            this.b_ok = new System.Windows.Forms.Button();
            this.b_cancel = new System.Windows.Forms.Button();
            this.flow.SuspendLayout();
            this.SuspendLayout();
            //
            // flow
            //
            this.flow.AutoSize = true;
            this.flow.Controls.Add(this.p_dem);
            this.flow.Controls.Add(this.p_threshold);
            this.flow.Controls.Add(this.p_outlets);
            this.flow.Controls.Add(this.p_resolution);
            this.flow.Controls.Add(this.p_output);
            this.flow.Controls.Add(this.p_import);
            this.flow.Controls.Add(this.p_wbt);
            this.flow.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flow.Location = new System.Drawing.Point(6, 6);
            this.flow.Name = "flow";
            this.flow.WrapContents = false;
            //
            // p_dem
            //
            this.p_dem.Controls.Add(this.l_dem);
            this.p_dem.Controls.Add(this.tb_dem);
            this.p_dem.Controls.Add(this.b_dem);
            this.p_dem.Name = "p_dem";
            this.p_dem.Size = new System.Drawing.Size(440, 46);
            this.l_dem.AutoSize = true;
            this.l_dem.Location = new System.Drawing.Point(3, 3);
            this.l_dem.Name = "l_dem";
            this.l_dem.Text = "Modello digitale del terreno (*.tif, *.asc; più file separati da ;)";
            this.tb_dem.Location = new System.Drawing.Point(6, 20);
            this.tb_dem.Name = "tb_dem";
            this.tb_dem.Size = new System.Drawing.Size(390, 20);
            this.b_dem.Location = new System.Drawing.Point(402, 18);
            this.b_dem.Name = "b_dem";
            this.b_dem.Size = new System.Drawing.Size(30, 23);
            this.b_dem.Text = "...";
            this.b_dem.Click += new System.EventHandler(this.b_dem_Click);
            //
            // p_threshold
            //
            this.p_threshold.Controls.Add(this.l_threshold);
            this.p_threshold.Controls.Add(this.tb_threshold);
            this.p_threshold.Name = "p_threshold";
            this.p_threshold.Size = new System.Drawing.Size(440, 28);
            this.l_threshold.AutoSize = true;
            this.l_threshold.Location = new System.Drawing.Point(3, 6);
            this.l_threshold.Name = "l_threshold";
            this.l_threshold.Text = "Soglia di accumulo per la rete (celle):";
            this.tb_threshold.Location = new System.Drawing.Point(300, 3);
            this.tb_threshold.Name = "tb_threshold";
            this.tb_threshold.Size = new System.Drawing.Size(132, 20);
            this.tb_threshold.Text = "1000";
            //
            // p_outlets
            //
            this.p_outlets.Controls.Add(this.l_csv);
            this.p_outlets.Controls.Add(this.tb_csv);
            this.p_outlets.Controls.Add(this.b_csv);
            this.p_outlets.Controls.Add(this.b_points);
            this.p_outlets.Controls.Add(this.l_points);
            this.p_outlets.Controls.Add(this.l_snap);
            this.p_outlets.Controls.Add(this.tb_snap);
            this.p_outlets.Controls.Add(this.ck_subbasins);
            this.p_outlets.Name = "p_outlets";
            this.p_outlets.Size = new System.Drawing.Size(440, 128);
            this.l_csv.AutoSize = true;
            this.l_csv.Location = new System.Drawing.Point(3, 3);
            this.l_csv.Name = "l_csv";
            this.l_csv.Text = "Sezioni di chiusura da file CSV (x;y):";
            this.tb_csv.Location = new System.Drawing.Point(6, 20);
            this.tb_csv.Name = "tb_csv";
            this.tb_csv.Size = new System.Drawing.Size(390, 20);
            this.b_csv.Location = new System.Drawing.Point(402, 18);
            this.b_csv.Name = "b_csv";
            this.b_csv.Size = new System.Drawing.Size(30, 23);
            this.b_csv.Text = "...";
            this.b_csv.Click += new System.EventHandler(this.b_csv_Click);
            this.b_points.Location = new System.Drawing.Point(6, 46);
            this.b_points.Name = "b_points";
            this.b_points.Size = new System.Drawing.Size(160, 23);
            this.b_points.Text = "Sezioni da disegno...";
            this.b_points.Click += new System.EventHandler(this.b_points_Click);
            this.l_points.AutoSize = true;
            this.l_points.Location = new System.Drawing.Point(172, 51);
            this.l_points.Name = "l_points";
            this.l_points.Text = "0";
            this.l_snap.AutoSize = true;
            this.l_snap.Location = new System.Drawing.Point(3, 80);
            this.l_snap.Name = "l_snap";
            this.l_snap.Text = "Distanza di aggancio delle sezioni alla rete:";
            this.tb_snap.Location = new System.Drawing.Point(300, 77);
            this.tb_snap.Name = "tb_snap";
            this.tb_snap.Size = new System.Drawing.Size(132, 20);
            this.tb_snap.Text = "1000";
            this.ck_subbasins.AutoSize = true;
            this.ck_subbasins.Location = new System.Drawing.Point(6, 104);
            this.ck_subbasins.Name = "ck_subbasins";
            this.ck_subbasins.Text = "Sottobacini della rete";
            //
            // p_resolution
            //
            this.p_resolution.Controls.Add(this.l_resolution);
            this.p_resolution.Controls.Add(this.tb_resolution);
            this.p_resolution.Name = "p_resolution";
            this.p_resolution.Size = new System.Drawing.Size(440, 28);
            this.l_resolution.AutoSize = true;
            this.l_resolution.Location = new System.Drawing.Point(3, 6);
            this.l_resolution.Name = "l_resolution";
            this.l_resolution.Text = "Risoluzione del DEM (dimensione della cella):";
            this.tb_resolution.Location = new System.Drawing.Point(300, 3);
            this.tb_resolution.Name = "tb_resolution";
            this.tb_resolution.Size = new System.Drawing.Size(132, 20);
            this.tb_resolution.Text = "1";
            //
            // p_output
            //
            this.p_output.Controls.Add(this.l_output);
            this.p_output.Controls.Add(this.tb_output);
            this.p_output.Controls.Add(this.b_output);
            this.p_output.Name = "p_output";
            this.p_output.Size = new System.Drawing.Size(440, 46);
            this.l_output.AutoSize = true;
            this.l_output.Location = new System.Drawing.Point(3, 3);
            this.l_output.Name = "l_output";
            this.l_output.Text = "Raster di uscita:";
            this.tb_output.Location = new System.Drawing.Point(6, 20);
            this.tb_output.Name = "tb_output";
            this.tb_output.Size = new System.Drawing.Size(390, 20);
            this.b_output.Location = new System.Drawing.Point(402, 18);
            this.b_output.Name = "b_output";
            this.b_output.Size = new System.Drawing.Size(30, 23);
            this.b_output.Text = "...";
            this.b_output.Click += new System.EventHandler(this.b_output_Click);
            //
            // p_import
            //
            this.p_import.Controls.Add(this.ck_streams);
            this.p_import.Controls.Add(this.ck_basins);
            this.p_import.Name = "p_import";
            this.p_import.Size = new System.Drawing.Size(440, 50);
            this.ck_streams.AutoSize = true;
            this.ck_streams.Checked = true;
            this.ck_streams.Location = new System.Drawing.Point(6, 3);
            this.ck_streams.Name = "ck_streams";
            this.ck_streams.Text = "Importa la rete idrografica";
            this.ck_basins.AutoSize = true;
            this.ck_basins.Checked = true;
            this.ck_basins.Location = new System.Drawing.Point(6, 26);
            this.ck_basins.Name = "ck_basins";
            this.ck_basins.Text = "Importa i bacini";
            //
            // p_wbt
            //
            this.p_wbt.Controls.Add(this.l_wbt);
            this.p_wbt.Controls.Add(this.tb_wbt);
            this.p_wbt.Controls.Add(this.b_wbt);
            this.p_wbt.Name = "p_wbt";
            this.p_wbt.Size = new System.Drawing.Size(440, 46);
            this.l_wbt.AutoSize = true;
            this.l_wbt.Location = new System.Drawing.Point(3, 3);
            this.l_wbt.Name = "l_wbt";
            this.l_wbt.Text = "Eseguibile di WhiteboxTools:";
            this.tb_wbt.Location = new System.Drawing.Point(6, 20);
            this.tb_wbt.Name = "tb_wbt";
            this.tb_wbt.Size = new System.Drawing.Size(390, 20);
            this.b_wbt.Location = new System.Drawing.Point(402, 18);
            this.b_wbt.Name = "b_wbt";
            this.b_wbt.Size = new System.Drawing.Size(30, 23);
            this.b_wbt.Text = "...";
            this.b_wbt.Click += new System.EventHandler(this.b_wbt_Click);
            //
            // b_ok
            //
            this.b_ok.Name = "b_ok";
            this.b_ok.Size = new System.Drawing.Size(75, 23);
            this.b_ok.Text = "OK";
            this.b_ok.Click += new System.EventHandler(this.b_ok_Click);
            //
            // b_cancel
            //
            this.b_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_cancel.Name = "b_cancel";
            this.b_cancel.Size = new System.Drawing.Size(75, 23);
            this.b_cancel.Text = "Annulla";
            //
            // FormWBT
            //
            this.AcceptButton = this.b_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.b_cancel;
            this.ClientSize = new System.Drawing.Size(460, 400);
            this.Controls.Add(this.flow);
            this.Controls.Add(this.b_ok);
            this.Controls.Add(this.b_cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormWBT";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "WhiteboxTools";
            this.flow.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flow;
        private System.Windows.Forms.Panel p_dem;
        private System.Windows.Forms.Label l_dem;
        private System.Windows.Forms.TextBox tb_dem;
        private System.Windows.Forms.Button b_dem;
        private System.Windows.Forms.Panel p_threshold;
        private System.Windows.Forms.Label l_threshold;
        private System.Windows.Forms.TextBox tb_threshold;
        private System.Windows.Forms.Panel p_outlets;
        private System.Windows.Forms.Label l_csv;
        private System.Windows.Forms.TextBox tb_csv;
        private System.Windows.Forms.Button b_csv;
        private System.Windows.Forms.Button b_points;
        private System.Windows.Forms.Label l_points;
        private System.Windows.Forms.Label l_snap;
        private System.Windows.Forms.TextBox tb_snap;
        private System.Windows.Forms.CheckBox ck_subbasins;
        private System.Windows.Forms.Panel p_import;
        private System.Windows.Forms.CheckBox ck_streams;
        private System.Windows.Forms.CheckBox ck_basins;
        private System.Windows.Forms.Panel p_resolution;
        private System.Windows.Forms.Label l_resolution;
        private System.Windows.Forms.TextBox tb_resolution;
        private System.Windows.Forms.Panel p_output;
        private System.Windows.Forms.Label l_output;
        private System.Windows.Forms.TextBox tb_output;
        private System.Windows.Forms.Button b_output;
        private System.Windows.Forms.Panel p_wbt;
        private System.Windows.Forms.Label l_wbt;
        private System.Windows.Forms.TextBox tb_wbt;
        private System.Windows.Forms.Button b_wbt;
        private System.Windows.Forms.Button b_ok;
        private System.Windows.Forms.Button b_cancel;
    }
}
