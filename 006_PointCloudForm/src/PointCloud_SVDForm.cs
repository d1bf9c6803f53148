/*
 * Hosts a UserControlJoinC below a toolstrip. The control gets the registration and the name text
 * box, so it can use the name typed there. Save as is handled by the control; Close just closes
 * the form.
 */
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Registrazione di una scansione FARO sui tre punti della georeferenziazione: le coppie
    /// (target 1, laser, target 2) si correggono nella griglia (coordinate locali del target 2),
    /// poi si calcola e si applica la rototraslazione; la registrazione si puo' salvare.
    /// </summary>
    public class PointCloud_SVDForm : Form
    {
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        UserControlJoinC _joinC;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel_reg;
        private ToolStripTextBox toolStripTextBox_reg;
        private ToolStripButton toolStripBut_saveas;
        private ToolStripButton toolStripBut_close;

        public PointCloud_SVDForm(Registration reg)
        {
            InitializeComponent();
            Text = _diz.TrMsg(Text);
            toolStripLabel_reg.Text = _diz.TrMsg(toolStripLabel_reg.Text);
            toolStripBut_saveas.Text = _diz.TrMsg(toolStripBut_saveas.Text);
            toolStripBut_close.Text = _diz.TrMsg(toolStripBut_close.Text);
            // The name box starts with the registration's current name.
            toolStripTextBox_reg.Text = reg.Register_name;
            _joinC = new UserControlJoinC(reg, toolStripTextBox_reg);
            _joinC.Dock = DockStyle.Fill;
            Controls.Add(_joinC);
            // Docking runs in reverse z-order, so bringing the filling control to the front docks
            // it last. It then takes only the area the toolstrip leaves free.
            _joinC.BringToFront();
        }

        private void toolStripBut_saveas_Click(object sender, System.EventArgs e)
        {
            // Saving, including choosing the target, is left entirely to the control.
            _joinC.SaveAsRegistration();
        }

        private void toolStripBut_close_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            toolStrip1 = new ToolStrip();
            toolStripLabel_reg = new ToolStripLabel();
            toolStripTextBox_reg = new ToolStripTextBox();
            toolStripBut_saveas = new ToolStripButton();
            toolStripBut_close = new ToolStripButton();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            //
            // toolStrip1
            //
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripLabel_reg, toolStripTextBox_reg, toolStripBut_saveas, toolStripBut_close });
            toolStrip1.Name = "toolStrip1";
            toolStripLabel_reg.Text = "Registrazione:";
            toolStripTextBox_reg.Size = new Size(150, 25);
            toolStripBut_saveas.Text = "Salva come...";
            toolStripBut_saveas.Click += new System.EventHandler(toolStripBut_saveas_Click);
            toolStripBut_close.Text = "Chiudi";
            toolStripBut_close.Click += new System.EventHandler(toolStripBut_close_Click);
            //
            // PointCloud_SVDForm
            //
            ClientSize = new Size(1040, 330);
            Controls.Add(toolStrip1);
            Name = "PointCloud_SVDForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Registrazione FARO";
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
