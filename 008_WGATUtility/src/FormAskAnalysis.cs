/*
 * Dialog for picking one of two analysis modes; OK and Cancel close it through their DialogResult,
 * then GetAnalysisType reads the choice.
 */
using Quatania.CDTranslatorMgd;
using System.Windows.Forms;

namespace WGATUtility
{
    public partial class FormAskAnalysis : Form
    {
        private IDizionarioMgd diz;

        public FormAskAnalysis(IDizionarioMgd _diz)
        {
            InitializeComponent();
            diz = _diz;
            // Always opens on the first option.
            rb_perim.Checked = true;
            rb_no_perim.Checked = false;
        }

        public int GetAnalysisType()
        {
            if (rb_perim.Checked)
                return 0; // PERIMETRAZIONE
            return 1;      // ANALISI
        }
    }
}
