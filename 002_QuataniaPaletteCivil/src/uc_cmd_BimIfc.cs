/*
 * A palette panel whose two buttons, IFC export and import, send a command string to the host
 * through LaunchCommandCallBack. The constructor translates the labels, wires the clicks and
 * passes each button to ButtonHelper.Define.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_BimIfc : UserControl
    {
        //callback
        public LaunchCommandDelegate LaunchCommandCallBack;
        public delegate void LaunchCommandDelegate(string cmd);

        public uc_cmd_BimIfc(TranslationManager diz)
        {
            
            InitializeComponent();
            //spaziatura testo dai bordi
            this.b_cdifc .Text = "\n" + diz.TrMsg(this.b_cdifc.Text);
            this.b_cdimpifc .Text = "\n" + diz.TrMsg(this.b_cdimpifc.Text);

            this.b_cdimpifc.Click += new System.EventHandler(this.B_cdimpifc_Click);
            this.b_cdifc.Click += new System.EventHandler(this.B_cdifc_Click);

            //pulsanti
            foreach (System.Windows.Forms.Control c in tbl_cmd.Controls) { if (c is Button) { ButtonHelper.Define(c as Button); } }

        }

        void B_cdimpifc_Click(object sender, EventArgs e)
        {
            // Commands end in a newline, and LaunchCommandCallBack must be set before any click.
            LaunchCommandCallBack("cdimpifc\n");
        }
        void B_cdifc_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdifc\n");
        }
    }
}
