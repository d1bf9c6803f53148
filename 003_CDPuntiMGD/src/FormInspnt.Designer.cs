namespace CDPuntiMGD
{
    partial class FormInspnt
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormInspnt));
            this.b_OKsingolo = new System.Windows.Forms.Button();
            this.b_annulla = new System.Windows.Forms.Button();
            this.b_help = new System.Windows.Forms.Button();
            this.cb_piani = new System.Windows.Forms.ComboBox();
            this.labelPianoQuotato = new System.Windows.Forms.Label();
            this.gb_punto = new System.Windows.Forms.GroupBox();
            this.ck_quota = new System.Windows.Forms.CheckBox();
            this.b_simbolo = new System.Windows.Forms.Button();
            this.tb_quota = new System.Windows.Forms.TextBox();
            this.tb_descrizione = new System.Windows.Forms.TextBox();
            this.tb_codice = new System.Windows.Forms.TextBox();
            this.tb_simbolo = new System.Windows.Forms.TextBox();
            this.tb_suffisso = new System.Windows.Forms.TextBox();
            this.tb_prefisso = new System.Windows.Forms.TextBox();
            this.tb_nome = new System.Windows.Forms.TextBox();
            this.labelQuota = new System.Windows.Forms.Label();
            this.labelDescrizione = new System.Windows.Forms.Label();
            this.labelCodice = new System.Windows.Forms.Label();
            this.labelSimbolo = new System.Windows.Forms.Label();
            this.labelPrefisso = new System.Windows.Forms.Label();
            this.labelSuffisso = new System.Windows.Forms.Label();
            this.labelNome = new System.Windows.Forms.Label();
            this.b_nuovo = new System.Windows.Forms.Button();
            this.b_OKcontinuo = new System.Windows.Forms.Button();
            this.gb_punto.SuspendLayout();
            this.SuspendLayout();
            // 
            // b_OKsingolo
            // 
            this.b_OKsingolo.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.b_OKsingolo.Location = new System.Drawing.Point(7, 289);
            this.b_OKsingolo.Name = "b_OKsingolo";
            this.b_OKsingolo.Size = new System.Drawing.Size(151, 34);
            this.b_OKsingolo.TabIndex = 2;
            this.b_OKsingolo.Text = "Inserimento Singolo";
            this.b_OKsingolo.UseVisualStyleBackColor = true;
            this.b_OKsingolo.Click += new System.EventHandler(this.b_OKsingolo_Click);
            // 
            // b_annulla
            // 
            this.b_annulla.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.b_annulla.Location = new System.Drawing.Point(357, 289);
            this.b_annulla.Name = "b_annulla";
            this.b_annulla.Size = new System.Drawing.Size(75, 34);
            this.b_annulla.TabIndex = 4;
            this.b_annulla.Text = "OK";
            this.b_annulla.UseVisualStyleBackColor = true;
            // 
            // b_help
            // 
            this.b_help.Location = new System.Drawing.Point(442, 289);
            this.b_help.Name = "b_help";
            this.b_help.Size = new System.Drawing.Size(44, 34);
            this.b_help.TabIndex = 5;
            this.b_help.Text = "?";
            this.b_help.UseVisualStyleBackColor = true;
            this.b_help.Click += new System.EventHandler(this.b_help_Click);
            // 
            // cb_piani
            // 
            this.cb_piani.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_piani.FormattingEnabled = true;
            this.cb_piani.Location = new System.Drawing.Point(274, 13);
            this.cb_piani.Name = "cb_piani";
            this.cb_piani.Size = new System.Drawing.Size(212, 21);
            this.cb_piani.TabIndex = 1;
            this.cb_piani.SelectedIndexChanged += new System.EventHandler(this.cb_piani_SelectedIndexChanged);
            // 
            // labelPianoQuotato
            // 
            this.labelPianoQuotato.AutoSize = true;
            this.labelPianoQuotato.Location = new System.Drawing.Point(9, 15);
            this.labelPianoQuotato.Name = "labelPianoQuotato";
            this.labelPianoQuotato.Size = new System.Drawing.Size(73, 13);
            this.labelPianoQuotato.TabIndex = 5;
            this.labelPianoQuotato.Text = "Piano quotato";
            // 
            // gb_punto
            // 
            this.gb_punto.Controls.Add(this.ck_quota);
            this.gb_punto.Controls.Add(this.b_simbolo);
            this.gb_punto.Controls.Add(this.tb_quota);
            this.gb_punto.Controls.Add(this.tb_descrizione);
            this.gb_punto.Controls.Add(this.tb_codice);
            this.gb_punto.Controls.Add(this.tb_simbolo);
            this.gb_punto.Controls.Add(this.tb_suffisso);
            this.gb_punto.Controls.Add(this.tb_prefisso);
            this.gb_punto.Controls.Add(this.tb_nome);
            this.gb_punto.Controls.Add(this.labelQuota);
            this.gb_punto.Controls.Add(this.labelDescrizione);
            this.gb_punto.Controls.Add(this.labelCodice);
            this.gb_punto.Controls.Add(this.labelSimbolo);
            this.gb_punto.Controls.Add(this.labelPrefisso);
            this.gb_punto.Controls.Add(this.labelSuffisso);
            this.gb_punto.Controls.Add(this.labelNome);
            this.gb_punto.Location = new System.Drawing.Point(7, 44);
            this.gb_punto.Name = "gb_punto";
            this.gb_punto.Size = new System.Drawing.Size(479, 224);
            this.gb_punto.TabIndex = 6;
            this.gb_punto.TabStop = false;
            this.gb_punto.Text = "Dati del Punto";
            // 
            // ck_quota
            // 
            this.ck_quota.AutoSize = true;
            this.ck_quota.Location = new System.Drawing.Point(146, 184);
            this.ck_quota.Name = "ck_quota";
            this.ck_quota.Size = new System.Drawing.Size(78, 17);
            this.ck_quota.TabIndex = 3;
            this.ck_quota.Text = "da disegno";
            this.ck_quota.UseVisualStyleBackColor = true;
            this.ck_quota.CheckedChanged += new System.EventHandler(this.ck_quota_CheckedChanged);
            // 
            // b_simbolo
            // 
            this.b_simbolo.Location = new System.Drawing.Point(295, 79);
            this.b_simbolo.Name = "b_simbolo";
            this.b_simbolo.Size = new System.Drawing.Size(34, 34);
            this.b_simbolo.TabIndex = 3;
            this.b_simbolo.UseVisualStyleBackColor = true;
            this.b_simbolo.Click += new System.EventHandler(this.b_simbolo_Click);
            // 
            // tb_quota
            // 
            this.tb_quota.Location = new System.Drawing.Point(295, 182);
            this.tb_quota.Name = "tb_quota";
            this.tb_quota.Size = new System.Drawing.Size(168, 20);
            this.tb_quota.TabIndex = 6;
            this.tb_quota.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_descrizione
            // 
            this.tb_descrizione.Location = new System.Drawing.Point(295, 152);
            this.tb_descrizione.Name = "tb_descrizione";
            this.tb_descrizione.Size = new System.Drawing.Size(168, 20);
            this.tb_descrizione.TabIndex = 5;
            this.tb_descrizione.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_codice
            // 
            this.tb_codice.Location = new System.Drawing.Point(295, 122);
            this.tb_codice.Name = "tb_codice";
            this.tb_codice.Size = new System.Drawing.Size(168, 20);
            this.tb_codice.TabIndex = 4;
            this.tb_codice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_simbolo
            // 
            this.tb_simbolo.Enabled = false;
            this.tb_simbolo.Location = new System.Drawing.Point(342, 85);
            this.tb_simbolo.Name = "tb_simbolo";
            this.tb_simbolo.Size = new System.Drawing.Size(121, 20);
            this.tb_simbolo.TabIndex = 1;
            this.tb_simbolo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_suffisso
            // 
            this.tb_suffisso.Location = new System.Drawing.Point(379, 45);
            this.tb_suffisso.Name = "tb_suffisso";
            this.tb_suffisso.Size = new System.Drawing.Size(84, 20);
            this.tb_suffisso.TabIndex = 2;
            this.tb_suffisso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_prefisso
            // 
            this.tb_prefisso.Location = new System.Drawing.Point(379, 17);
            this.tb_prefisso.Name = "tb_prefisso";
            this.tb_prefisso.Size = new System.Drawing.Size(84, 20);
            this.tb_prefisso.TabIndex = 0;
            this.tb_prefisso.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // tb_nome
            // 
            this.tb_nome.Location = new System.Drawing.Point(78, 32);
            this.tb_nome.Name = "tb_nome";
            this.tb_nome.Size = new System.Drawing.Size(168, 20);
            this.tb_nome.TabIndex = 1;
            this.tb_nome.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labelQuota
            // 
            this.labelQuota.AutoSize = true;
            this.labelQuota.Location = new System.Drawing.Point(12, 185);
            this.labelQuota.Name = "labelQuota";
            this.labelQuota.Size = new System.Drawing.Size(36, 13);
            this.labelQuota.TabIndex = 0;
            this.labelQuota.Text = "Quota";
            // 
            // labelDescrizione
            // 
            this.labelDescrizione.AutoSize = true;
            this.labelDescrizione.Location = new System.Drawing.Point(10, 155);
            this.labelDescrizione.Name = "labelDescrizione";
            this.labelDescrizione.Size = new System.Drawing.Size(62, 13);
            this.labelDescrizione.TabIndex = 0;
            this.labelDescrizione.Text = "Descrizione";
            // 
            // labelCodice
            // 
            this.labelCodice.AutoSize = true;
            this.labelCodice.Location = new System.Drawing.Point(10, 125);
            this.labelCodice.Name = "labelCodice";
            this.labelCodice.Size = new System.Drawing.Size(40, 13);
            this.labelCodice.TabIndex = 0;
            this.labelCodice.Text = "Codice";
            // 
            // labelSimbolo
            // 
            this.labelSimbolo.AutoSize = true;
            this.labelSimbolo.Location = new System.Drawing.Point(10, 88);
            this.labelSimbolo.Name = "labelSimbolo";
            this.labelSimbolo.Size = new System.Drawing.Size(44, 13);
            this.labelSimbolo.TabIndex = 0;
            this.labelSimbolo.Text = "Simbolo";
            // 
            // labelPrefisso
            // 
            this.labelPrefisso.AutoSize = true;
            this.labelPrefisso.Location = new System.Drawing.Point(289, 17);
            this.labelPrefisso.Name = "labelPrefisso";
            this.labelPrefisso.Size = new System.Drawing.Size(44, 13);
            this.labelPrefisso.TabIndex = 0;
            this.labelPrefisso.Text = "Prefisso";
            // 
            // labelSuffisso
            // 
            this.labelSuffisso.AutoSize = true;
            this.labelSuffisso.Location = new System.Drawing.Point(290, 48);
            this.labelSuffisso.Name = "labelSuffisso";
            this.labelSuffisso.Size = new System.Drawing.Size(44, 13);
            this.labelSuffisso.TabIndex = 0;
            this.labelSuffisso.Text = "Suffisso";
            // 
            // labelNome
            // 
            this.labelNome.AutoSize = true;
            this.labelNome.Location = new System.Drawing.Point(12, 35);
            this.labelNome.Name = "labelNome";
            this.labelNome.Size = new System.Drawing.Size(35, 13);
            this.labelNome.TabIndex = 0;
            this.labelNome.Text = "Nome";
            // 
            // b_nuovo
            // 
            this.b_nuovo.Location = new System.Drawing.Point(159, 12);
            this.b_nuovo.Name = "b_nuovo";
            this.b_nuovo.Size = new System.Drawing.Size(94, 26);
            this.b_nuovo.TabIndex = 0;
            this.b_nuovo.Text = "Nuovo...";
            this.b_nuovo.UseVisualStyleBackColor = true;
            this.b_nuovo.Click += new System.EventHandler(this.b_nuovo_Click);
            // 
            // b_OKcontinuo
            // 
            this.b_OKcontinuo.Location = new System.Drawing.Point(164, 289);
            this.b_OKcontinuo.Name = "b_OKcontinuo";
            this.b_OKcontinuo.Size = new System.Drawing.Size(178, 34);
            this.b_OKcontinuo.TabIndex = 3;
            this.b_OKcontinuo.Text = "Inserimento Continuo";
            this.b_OKcontinuo.UseVisualStyleBackColor = true;
            this.b_OKcontinuo.Click += new System.EventHandler(this.b_OKcontinuo_Click);
            // 
            // FormInspnt
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(496, 332);
            this.Controls.Add(this.b_nuovo);
            this.Controls.Add(this.gb_punto);
            this.Controls.Add(this.labelPianoQuotato);
            this.Controls.Add(this.cb_piani);
            this.Controls.Add(this.b_help);
            this.Controls.Add(this.b_annulla);
            this.Controls.Add(this.b_OKcontinuo);
            this.Controls.Add(this.b_OKsingolo);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormInspnt";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Inserisci punto/i";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormInspnt_FormClosing);
            this.Load += new System.EventHandler(this.FormInspnt_Load);
            this.gb_punto.ResumeLayout(false);
            this.gb_punto.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.Button b_OKsingolo;
        private System.Windows.Forms.Button b_annulla;
        private System.Windows.Forms.Button b_help;
        private System.Windows.Forms.ComboBox cb_piani;
        private System.Windows.Forms.Label labelPianoQuotato;
        private System.Windows.Forms.GroupBox gb_punto;
        private System.Windows.Forms.Label labelNome;
        public System.Windows.Forms.TextBox tb_quota;
        private System.Windows.Forms.TextBox tb_descrizione;
        private System.Windows.Forms.TextBox tb_codice;
        private System.Windows.Forms.TextBox tb_simbolo;
        public System.Windows.Forms.TextBox tb_nome;
        private System.Windows.Forms.Label labelQuota;
        private System.Windows.Forms.Label labelDescrizione;
        private System.Windows.Forms.Label labelCodice;
        private System.Windows.Forms.Label labelSimbolo;
        private System.Windows.Forms.Button b_simbolo;
        private System.Windows.Forms.Button b_nuovo;
        private System.Windows.Forms.TextBox tb_suffisso;
        private System.Windows.Forms.TextBox tb_prefisso;
        private System.Windows.Forms.Label labelPrefisso;
        private System.Windows.Forms.Label labelSuffisso;
        public System.Windows.Forms.Button b_OKcontinuo;
        private System.Windows.Forms.CheckBox ck_quota;

    }
}
