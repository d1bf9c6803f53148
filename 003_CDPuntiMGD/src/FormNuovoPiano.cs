/*
 * A dialog that collects a name in a text box, translating its title and messages through the
 * dictionary for "CDPuntiMGD.dll". When it closes with OK, an empty name or one containing "-"
 * shows a warning and cancels the close.
 */
using System;
using System.Windows.Forms;


using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
    public partial class FormNuovoPiano : Form
    {
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
        public FormNuovoPiano()
        {
            InitializeComponent();
            this.Text = _diz.TrMsg("Nuovo Piano Quotato");
        }
        public string NomePianoQuotato
        {
            // Callers read this after the dialog returns OK, when validation has passed.
            get { return this.tb_nuovo.Text; }
            set { this.tb_nuovo.Text = value; }
        }

        private void FormNuovoPiano_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel or the close box skip validation entirely.
            if (this.DialogResult == DialogResult.OK)
            {
                if (this.tb_nuovo.Text == "")
                {
                    MessageBox.Show(_diz.TrMsg("Inserire un nome per il piano quotato!"), _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                }
                // Both checks run separately, so an empty name gets only the first warning.
                if (this.tb_nuovo.Text.Contains("-"))
                {
                    MessageBox.Show(_diz.TrMsg("Il carattere \"-\" non è consentito per il nome del piano quotato!"), _diz.TrMsg("Attenzione!"));
                    e.Cancel = true;
                }
            }
        }

    }
}
