/*
 * Translates three button captions with the given TranslationManager and, on a click, sends
 * "disprof\n", "quotapro\n" or "propp\n" to the host through LaunchCommandCallBack.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_ProfVestizione : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// The host must set this before any click, because the handlers call it without a null
        /// check.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_ProfVestizione(TranslationManager diz)
        {
            InitializeComponent();

            b_disprof.Text = "\n" + diz.TrMsg(b_disprof.Text);
            b_quotapro.Text = "\n" + diz.TrMsg(b_quotapro.Text);
            // b_propp gets no leading newline, and unlike the other two buttons it is given no
            // image in InitializeComponent.
            b_propp.Text = diz.TrMsg(b_propp.Text);

            b_quotapro.Click += B_quotapro_Click;
            b_disprof.Click += B_disprof_Click;
            b_propp.Click += B_propp_Click;
            
            // Define help a tutti i bottoni
            foreach (Control B in tbl_cmd.Controls)
            {
                // Every button here is in tbl_cmd, so each caption is passed to TrMsg once more.
                if (B is Button)
                {
                    ButtonHelper.Define(B as Button);

                    B.Text = diz.TrMsg(B.Text);
                }
            }
        }

        private void B_propp_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("propp\n");
        }
        private void B_quotapro_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("quotapro\n");
        }
        private void B_disprof_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("disprof\n");
        }
    }
}
