/*
 * A command panel whose buttons each send a fixed command string to a host-supplied callback,
 * except the hatch button, which calls HatchSezioni.Manage itself. The constructor wires the click
 * handlers, translates captions through the shared TranslationManager, and then styles each button
 * in the table with ButtonHelper.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_SezAreeVolumi : UserControl
    {
        /// <summary>
        /// The host must assign this before any click, because each handler invokes it without a
        /// null check.
        /// </summary>
        public uc_cmd_SezAreeVolumi.LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        TranslationManager diz;

        public uc_cmd_SezAreeVolumi(TranslationManager _diz)
        {
            InitializeComponent();
            diz = _diz;
            b_areaglob.Click += B_areaglob_Click;
            b_calcvol.Click += B_calcvol_Click;
            b_dart.Click += B_dart_Click;
            b_elsimid.Click += B_elsimid_Click;
            b_areasez.Click += B_areasez_Click;
            b_lineasez.Click += B_lineasez_Click;
            b_retini.Click += B_retini_Click;

            // The control's own Controls holds only tbl_cmd, so this loop translates the table's
            // text, not the button captions.
            foreach (Control ctrl in Controls)
            {
                ctrl.Text = diz.TrMsg(ctrl.Text);
            }

            // Each button that has an image gets a leading newline before its caption; b_retini
            // has no image and is translated without one.
            b_areaglob.Text = "\n" + diz.TrMsg(b_areaglob.Text);
            b_calcvol.Text = "\n" + diz.TrMsg(b_calcvol.Text);
            b_dart.Text = "\n" + diz.TrMsg(b_dart.Text);
            b_elsimid.Text = "\n" + diz.TrMsg(b_elsimid.Text);
            b_areasez.Text = "\n" + diz.TrMsg(b_areasez.Text);
            b_lineasez.Text = "\n" + diz.TrMsg(b_lineasez.Text);
            b_retini.Text = diz.TrMsg(b_retini.Text);

            foreach (Control ctrl in tbl_cmd.Controls)
            {
                if (ctrl is Button)
                {
                    ButtonHelper.Define(ctrl as Button);
                }
            }
        }

        private void B_lineasez_Click(object sender, EventArgs e)
        {
            // The trailing newline is part of every command string passed to the callback.
            LaunchCommandCallBack("lineasez\n");
        }

        private void B_areasez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("areasez\n");
        }

        private void B_elsimid_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("elsimid\n");
        }

        private void B_dart_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("dart\n");
        }

        private void B_calcvol_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("calcvol\n");
        }

        private void B_areaglob_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("areaglob\n");
        }

        private void B_retini_Click(object sender, EventArgs e)
        {
            // This handler does not use the callback; it passes the same translator to
            // HatchSezioni.Manage.
            HatchSezioni.Manage(diz);
        }
    }
}
