/*
 * Progress window with a bar from 0 to max; each PerformStep call adds one, so max calls fill it.
 */
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;

namespace WGATUtility
{
    public partial class FormWait : Form
    {
        public FormWait(int max, IDizionarioMgd _diz, string info)
        {
            InitializeComponent();
            l_info.Text = info;
            pBar.Minimum = 0;
            pBar.Maximum = max;
            pBar.Value = 0;
            pBar.Step = 1;

            // Translates the caller's info text, which has already replaced the designer default.
            this.l_info.Text = _diz.TrMsg(this.l_info.Text);
            this.Text = _diz.TrMsg(this.Text);
        }

        public void PerformStep()
        {
            pBar.PerformStep();
        }
    }
}
