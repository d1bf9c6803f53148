using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Scelta del simbolo di un punto quotato: una cella per simbolo, con la sua immagine.
    /// </summary>
    public partial class FormSimboli : Form
    {
        /// <summary>Codici dei simboli, riga per riga della griglia.</summary>
        static readonly String[][] CODICI = { new[] { "1", "2", "3", "4", "5", "6" }, new[] { "A", "B", "C", "D", "E", "F" } };

        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
        private String simbolo = "";

        public FormSimboli()
        {
            InitializeComponent();
            this.Text = _diz.TrMsg(this.Text);
            b_annulla.Text = _diz.TrMsg(b_annulla.Text);
            for (int c = 0; c < CODICI[0].Length; c++)
                dgv_simboli.Columns.Add(new DataGridViewImageColumn { Width = 40 });
            foreach (String[] codici in CODICI)
            {
                DataGridViewRow riga = dgv_simboli.Rows[dgv_simboli.Rows.Add()];
                for (int c = 0; c < codici.Length; c++)
                {
                    riga.Cells[c].Value = GetImageDaSimbolo(codici[c]);
                    riga.Cells[c].Tag = codici[c];
                    riga.Cells[c].ToolTipText = codici[c];
                }
            }
        }

        /// <summary>Codice del simbolo scelto.</summary>
        public String TextSimbolo
        {
            get { return dgv_simboli.CurrentCell == null ? simbolo : (String)dgv_simboli.CurrentCell.Tag; }
        }

        public Image GetImageSimbolo()
        {
            return GetImageDaSimbolo(TextSimbolo);
        }

        /// <summary>Seleziona la cella del simbolo.</summary>
        public void setCellFromSimbolo(String codice)
        {
            simbolo = codice;
            foreach (DataGridViewRow riga in dgv_simboli.Rows)
                foreach (DataGridViewCell cella in riga.Cells)
                    if ((String)cella.Tag == codice)
                        dgv_simboli.CurrentCell = cella;
        }

        /// <summary>Immagine del simbolo (risorsa Simboli.&lt;codice&gt;.png); null per un codice sconosciuto.</summary>
        public static Image GetImageDaSimbolo(String codice)
        {
            Stream s = typeof(FormSimboli).Assembly.GetManifestResourceStream("CDPuntiMGD.Simboli." + codice + ".png");
            return s == null ? null : Image.FromStream(s);
        }

        private void FormSimboli_Load(object sender, EventArgs e)
        {
            setCellFromSimbolo(simbolo);
        }

        private void dgv_simboli_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex >= 0)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
