/*
 * A command palette panel: its constructor hooks eight buttons to handlers, then styles each
 * button in the layout table and swaps its caption for the translation from diz. Each click hands
 * a fixed command string ending in a newline to LaunchCommandCallBack, leaving it to the host to
 * run the command.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_vestizione : UserControl
    {
        /// <summary>
        /// The host must assign this before any click, since the handlers invoke it with no null
        /// check.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_vestizione(TranslationManager diz)
        {
            InitializeComponent();

            b_quotatr.Click += B_quotatr_Click;
            b_creatav.Click += B_creatav_Click;
            b_cdnsez.Click += B_cdnsez_Click;
            b_ettotr.Click += B_ettotr_Click;
            b_generalayout.Click += B_generalayout_Click;
            b_cdlabel.Click += B_cdlabel_Click;
            b_delettotr.Click += B_delettotr_Click;
            b_delquotatr.Click += B_delquotatr_Click;

            // Only direct children of tbl_cmd are visited; all eight buttons sit there, so each is
            // styled and translated.
            foreach (Control c in tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }
            }
        }

        private void B_quotatr_Click(object sender, EventArgs e)
        {
            // The command text passed on includes the trailing newline.
            LaunchCommandCallBack("cdqtr\n");
        }

        private void B_creatav_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("creatav\n");
        }

        private void B_cdnsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdnsez\n");
        }

        private void B_ettotr_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("ettotr\n");
        }

        private void B_generalayout_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("generalayout\n");
        }
        private void B_cdlabel_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdlabel\n");
        }

        private void B_delettotr_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("delettotr\n");
        }

        private void B_delquotatr_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("delquotatr\n");
        }
    }    
}
