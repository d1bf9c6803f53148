/*
 * A palette panel of four stacked buttons for 3D-face conversions and loft; each click sends its
 * command name plus a newline to the host through LaunchCommandCallBack. The constructor wires the
 * clicks, translates each label from its designer text, then passes every button in the table to
 * ButtonHelper.Define.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_BimUtilita : UserControl
    {
        //callback
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_BimUtilita(TranslationManager diz)
        {
            
            // InitializeComponent must run first, as it creates the buttons and sets the Italian
            // texts that TrMsg takes as keys; here no leading newline is added.
            InitializeComponent();

            this.b_cd3dftosolidthick.Click += new System.EventHandler(this.B_cd3dftosolidthick_Click);
            this.b_cd3dftomesh.Click += new System.EventHandler(this.B_cd3dftomesh_Click);
            this.b_cd3dftosolid.Click += new System.EventHandler(this.B_cd3dftosolid_Click);
            this.b_cdloft.Click += new System.EventHandler(this.B_cdloft_Click);

            //translation
            b_cd3dftosolidthick.Text = diz.TrMsg(b_cd3dftosolidthick.Text);
            b_cd3dftomesh.Text = diz.TrMsg(b_cd3dftomesh.Text);
            b_cd3dftosolid.Text = diz.TrMsg(b_cd3dftosolid.Text);
            b_cdloft.Text = diz.TrMsg(b_cdloft.Text);

            //pulsanti
            foreach (System.Windows.Forms.Control c in tbl_cmd.Controls) { if (c is Button) { ButtonHelper.Define(c as Button); } }
        }

        void B_cd3dftomesh_Click(object sender, EventArgs e)
        {
            // The host must have assigned LaunchCommandCallBack before this runs.
            LaunchCommandCallBack("cd3dftomesh\n");
        }
        void B_cd3dftosolid_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dftosolid\n");
        }
        void B_cd3dftosolidthick_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cd3dftosolidthick\n");
        }
        void B_cdloft_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdloft\n");
        }
    }
}
