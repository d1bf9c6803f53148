/*
 * A command palette for the host application. Each button click sends the host a command name
 * ending in '\n' through LaunchCommandCallBack, except the zoom button, which calls ZoomTrCallBack
 * instead. The isRail flag is fixed in the constructor and changes two buttons' commands, labels
 * and images to rail versions. It also shows or hides the row of turnout buttons. Both callbacks
 * are public fields that the host must assign before any click, because the handlers call them
 * directly.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
	public partial class uc_cmd_generale : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Receives the full command string, the name plus a trailing '\n', for the host to run.
        /// </summary>
        public delegate void LaunchCommandDelegate(string cmd);
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void ZoomTrDelegate();
        public ZoomTrDelegate ZoomTrCallBack;
        /// <summary>
        /// Set only in the constructor and read again by the click handlers, so the rail or road
        /// choice cannot change after construction.
        /// </summary>
        private bool isRail;
        public uc_cmd_generale(bool _isRail, TranslationManager diz)
		{
            // This call is required by the designer.
            InitializeComponent();
            isRail = _isRail;
			// Add any initialization after the InitializeComponent() call.
            this.b_cdsetroad.Click += B_cdsetroad_Click;
            this.b_3dsezaut.Click += B_3dsezaut_Click;
            this.b_calcrot.Click += B_calcrot_Click;
            this.b_cdplsez.Click += B_cdplsez_Click;
            this.b_cdplsez1.Click += B_cdplsez1_Click;
            this.b_calcprof.Click += B_calcprof_Click;
            this.b_calcsez.Click += B_calcsez_Click;
            this.b_cdmpoly.Click += B_cdmpoly_Click;
            this.b_trsel.Click += B_trsel_Click;
            this.b_trselpoly.Click += B_trselpoly_Click;
            this.b_zoom.Click += B_zoom_Click;
            this.b_cd3dsa.Click += B_cd3dsa_Click;
            this.b_turnout.Click += B_cdturnout_Click;
            this.b_turnout_edit.Click += B_cdturnoutedit_Click;
            // RowStyles[4] is a Percent row holding the two turnout buttons: a weight of 20 shows
            // them, and 0 collapses the row when not in rail mode.
            if (isRail)
            {
                b_calcrot.Text = diz.TrMsg("SOPRAELEVAZIONI");
                b_calcrot.Image = Properties.Resources.CALCELEV;
                b_cdsetroad.Image = Properties.Resources.NORMFFSS;
                tbl_cmd.RowStyles[4].Height = 20;
            }
            else
            {
                tbl_cmd.RowStyles[4].Height = 0;
            }
            // These labels start from the designer text, are translated and get a leading line
            // break. The loop below then passes every button's current text, these included,
            // through TrMsg once more.
            b_cdsetroad.Text = "\n" + diz.TrMsg(b_cdsetroad.Text);
            b_cdplsez.Text = "\n" + diz.TrMsg(b_cdplsez.Text);
            b_cdplsez1.Text = "\n" + diz.TrMsg(b_cdplsez1.Text);
            b_calcsez.Text = "\n" + diz.TrMsg(b_calcsez.Text);
            b_calcprof.Text = "\n" + diz.TrMsg(b_calcprof.Text);
            b_3dsezaut.Text = "\n" + diz.TrMsg(b_3dsezaut.Text);
            b_cd3dsa.Text = "\n" + diz.TrMsg(b_cd3dsa.Text);
            b_turnout.Text = "\n" + diz.TrMsg(b_turnout.Text);
            b_turnout_edit.Text = "\n" + diz.TrMsg(b_turnout_edit.Text);
            // Only the Button children of tbl_cmd are handled here. Each goes to
            // ButtonHelper.Define before its text is translated.
            foreach (Control ctrl in tbl_cmd.Controls)
            {
                if (ctrl is Button)
                {
                    ButtonHelper.Define(ctrl as Button);
                    ctrl.Text = diz.TrMsg(ctrl.Text);
                }
            }
        }

        private void B_cd3dsa_Click(object sender, EventArgs e)
        {
            // Every command handler follows this pattern: the name plus '\n' goes to the callback,
            // which is invoked without a null check.
            LaunchCommandCallBack("cd3dsa" + '\n');
        }

        private void B_zoom_Click(object sender, EventArgs e)
        {
            // Zoom uses its own callback with no arguments instead of a command string.
            ZoomTrCallBack();
        }

        private void B_trselpoly_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("trselpoly" + '\n');
        }

        private void B_trsel_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("trsel" + '\n');
        }

        private void B_cdmpoly_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdmpoly" + '\n');
        }

        private void B_calcsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdcalcsez" + '\n');
        }

        private void B_calcprof_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdcalcprof" + '\n');
        }

        private void B_plprog_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("plprog" + '\n');
        }

        private void B_cdplsez1_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdplsez1" + '\n');
        }
        private void B_cdplsez_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdplsez" + '\n');
        }

        private void B_calcrot_Click(object sender, EventArgs e)
        {
            // This must match the constructor: in rail mode the button shows the elevation label
            // and image, so it sends calcelev.
            if (!isRail)
                LaunchCommandCallBack("calcrot" + '\n');
            else
            {
                LaunchCommandCallBack("calcelev" + '\n');
            }
        }

        private void B_3dsezaut_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("3dsezaut" + '\n');
        }

        private void B_cdsetroad_Click(object sender, EventArgs e)
        {
            // Rail mode sends cdsetrail, matching the rail norms image set in the constructor.
            if (!isRail)
            {
                LaunchCommandCallBack("cdsetroad" + '\n');
            }
            else
            {
                LaunchCommandCallBack("cdsetrail" + '\n');
            }
        }

        private void B_cdturnout_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdturnout" + '\n');
        }

        private void B_cdturnoutedit_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdturnoutedit" + '\n');
        }
    }
}
