/*
 * A dialog that edits the stored executable path and can clear the analysis work files. The label
 * shows the current path, and a picked file only changes that label. On an OK close, the label
 * text is copied into the shared Settings object, which is written to settings.xml in the CD
 * folder. Deleting work files is delegated to the WGATutility passed in.
 */
using System;
using System.Windows.Forms;

namespace WGATUtility
{
    public partial class SettingsForm : Form
    {
        Settings settings;
        WGATutility wgatuti;

        public SettingsForm(Settings _settings, WGATutility _wgatuti)
        {
            InitializeComponent();
            settings = _settings;
            wgatuti = _wgatuti;
            LoadForm();
        }

        private void LoadForm()
        {
            l_wgatpath.Text = settings.Wgat_path;
        }

        /// <summary>
        /// Only the label changes here, and Cancel leaves it untouched, so nothing is saved until
        /// the form closes with OK.
        /// </summary>
        private void b_wgatpath_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "File eseguibile di Whitebox GAT...";
            ofd.Filter = "Java application (*.jar)|*.jar";
            ofd.RestoreDirectory = true;
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                l_wgatpath.Text = ofd.FileName;
            }
        }

        /// <summary>
        /// Closes with Cancel or the window button skip saving, and any path chosen in the file
        /// dialog is dropped.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                settings.Wgat_path = l_wgatpath.Text;
                SettingsSerializer.WriteXML(settings, Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCDPath() + @"\settings.xml");
            }
        }

        private void b_delete_tempfiles_Click(object sender, EventArgs e)
        {
            // A nonzero return from DeleteWorkFolderFiles is reported as success, and zero as
            // failure.
            if (wgatuti.DeleteWorkFolderFiles() != 0)
            {
                MessageBox.Show(null, "File di analisi eliminati!", "CIVIL Design");
            }
            else
            {
                MessageBox.Show(null, "Impossibile eliminare i file di analisi!", "CIVIL Design");
            }

        }

        /// <summary>
        /// Opens the page through the shell; if that raises Win32Exception, it starts IExplore.exe
        /// with the same address instead.
        /// </summary>
        private void b_getWGAT_Click(object sender, EventArgs e)
        {
            try
            {
                System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("http://www.uoguelph.ca/~hydrogeo/Whitebox/") { UseShellExecute = true });
            }
            catch (System.ComponentModel.Win32Exception)
            {
                System.Diagnostics.Process.Start("IExplore.exe", "http://www.uoguelph.ca/~hydrogeo/Whitebox/");
            }
        }
    }
}
