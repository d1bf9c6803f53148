/*
 * A palette panel with three buttons. Each button passes a fixed command string to the
 * LaunchCommandCallBack that the host assigns. During construction, every Button in tbl_cmd gets
 * ButtonHelper styling and a translated caption.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    /// <summary>
    /// Stampe delle sezioni: cartiglio adattato al foglio, contorno della tavola, layout.
    /// </summary>
    public partial class uc_cmd_SezStampe : UserControl
    {
        /// <summary>
        /// Set by the host. The click handlers call it directly, so it must be assigned before any
        /// button can be clicked.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_SezStampe(TranslationManager diz)
        {
            InitializeComponent();

            b_cdsesize.Click += B_cdsesize_Click;
            b_creatav.Click += B_creatav_Click;
            b_generalayout.Click += B_generalayout_Click;

            // The designer captions act as translation keys, so this loop must run after
            // InitializeComponent. Controls other than buttons are left alone.
            foreach (Control c in tbl_cmd.Controls)
            {
                if (c is Button)
                {
                    ButtonHelper.Define(c as Button);
                    c.Text = diz.TrMsg(c.Text);
                }
            }
        }

        private void B_cdsesize_Click(object sender, EventArgs e)
        {
            // The newlines split this into three entries: the command name, "_p", then an empty
            // one. The other buttons send only the name.
            LaunchCommandCallBack("cdsesize\n_p\n\n");
        }

        private void B_creatav_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("creatav\n");
        }

        private void B_generalayout_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("generalayout\n");
        }
    }
}
