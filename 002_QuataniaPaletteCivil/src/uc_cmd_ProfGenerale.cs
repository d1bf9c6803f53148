/*
 * Turns clicks on four buttons into command strings such as "profs\n", handed to the host through
 * LaunchCommandCallBack, after translating each caption with the TranslationManager given to the
 * constructor.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_ProfGenerale : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Must be assigned before any button is clicked: each handler invokes it directly, so a
        /// null field throws NullReferenceException.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_ProfGenerale(TranslationManager diz)
        {
            InitializeComponent();

            // The leading newline starts each caption with an empty line; diz.TrMsg receives the
            // Italian text set in InitializeComponent, which must therefore run first.
            b_profs.Text = "\n" + diz.TrMsg(b_profs.Text);
            b_cdprsez1.Text = "\n" + diz.TrMsg(b_cdprsez1.Text);
            b_cdprsez.Text = "\n" + diz.TrMsg(b_cdprsez.Text);
            b_cursc.Text = "\n" + diz.TrMsg(b_cursc.Text);
            
            b_cdprsez1.Click += B_cdprsez1_Click;
            b_profs.Click += B_profs_Click;
            b_cdprsez.Click += B_cdprsez_Click;
            b_cursc.Click += B_cursc_Click;

            // Define help a tutti i bottoni
            foreach (Control B in tbl_cmd.Controls)
            {
                // All four buttons sit in tbl_cmd, so each caption passes through TrMsg a second
                // time, now with the newline already in front.
                if (B is Button)
                {
                    ButtonHelper.Define(B as Button);

                    B.Text = diz.TrMsg(B.Text);
                }
            }
        }
        private void B_cursc_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("cursc\n");
        }
        private void B_cdprsez_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("cdprsez\n");
        }
        private void B_profs_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("profs\n");
        }
        private void B_cdprsez1_Click(object sender, EventArgs e)
        {
            this.LaunchCommandCallBack("cdprsez1\n");
        }
    }
}
