/*
 * A palette panel with four buttons, one per drawing command. Each click passes that command's
 * name, ended by one newline, to the LaunchCommandCallBack the host assigns. The constructor wires
 * the handlers, then styles each Button in tbl_cmd and replaces its caption with its translation.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    /// <summary>
    /// Vestizione delle sezioni: i comandi di disegno nel cartiglio della sezione.
    /// </summary>
    public partial class uc_cmd_SezVestizioni : UserControl
    {
        /// <summary>
        /// Invoked directly by every click handler, so the host has to assign it before the panel
        /// is used.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_SezVestizioni(TranslationManager diz)
        {
            InitializeComponent();

            b_qs1.Click += B_qs1_Click;
            b_cdpline.Click += B_cdpline_Click;
            b_bonifica.Click += B_bonifica_Click;
            b_gradonatura.Click += B_gradonatura_Click;

            // Captions set by InitializeComponent are the lookup keys for TrMsg. Each button is
            // translated once, here.
            foreach (Control c in tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }
            }
        }

        private void B_qs1_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("qs1\n");
        }

        private void B_cdpline_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd-pline\n");
        }

        private void B_bonifica_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("bonifica\n");
        }

        private void B_gradonatura_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("gradonatura\n");
        }
    }
}
