using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;

namespace ReportVolumiViewer
{
    public partial class FormIntestazioni : Form
    {
        protected ManagerIntestazioni manager;
        public ManagerIntestazioni Manager
        {
            set { manager = value; }
            get { return manager; }
        }

        /// <summary>
        /// Rebuilds the grid from the manager's current dictionary, so any unsaved grid edits are
        /// discarded. The manager must be set first.
        /// </summary>
        public void init()
        {
            // The grid is filled unbound: under Mono a grid bound to a DataView ends the program
            // when the user adds a row.
            dataGridView1.Rows.Clear();
            if (dataGridView1.ColumnCount == 0)
            {
                dataGridView1.Columns.Add("column1", "Codice Intestazione");
                dataGridView1.Columns.Add("column2", "Intestazione CSV");
            }

            foreach (String key in this.manager.Properties.Keys)
            {
                dataGridView1.Rows.Add(key, manager.Properties[key]);
            }

            this.dataGridView1.AllowUserToResizeColumns = true;
            this.dataGridView1.AllowUserToResizeRows = true;
        }

        public FormIntestazioni()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Every edit enables the buttons, also after a save or a cancel.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            this.buttonConfirm.Enabled = true;
            this.buttonCancel.Enabled = true;
        }

        private void buttonConfirm_Click(object sender, EventArgs e)
        {
            if (this.manager == null)
            {
                return;
            }

            try
            {
                Dictionary<String, String> dict = new Dictionary<string, string>();

                foreach (DataGridViewRow row in dataGridView1.Rows)
                {
                    // Empty cells hold null or DBNull, which "as string" turns into null. Those
                    // rows (the new row too) are skipped, and if a key repeats, the last row wins.
                    string key = row.Cells[0].Value as string;
                    string value = row.Cells[1].Value as string;
                    if (key != null && value != null)
                    {
                        dict[key] = value;
                    }
                }

                this.manager.Properties = dict;
                this.manager.save();

                // Reloading rebinds a fresh table, so the saved state becomes the new baseline.
                this.init();
                this.buttonCancel.Enabled = false;
                this.buttonConfirm.Enabled = false;
            }
            catch (Exception e2)
            {
                MessageBox.Show("Si sono verificati dei problemi di acquisizione della tabella modificata.\nL'operazione è stata annullata.",
                    "Errore", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonFactoryPresets_Click(object sender, EventArgs e)
        {
            // This replaces only the in-memory values. The working file stays unchanged until
            // Confirm saves them, which is why Confirm is enabled here.
            manager.loadDefaults();
            init();
            this.buttonConfirm.Enabled = true;
            this.buttonCancel.Enabled = false;
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Rereads the working file, which also discards any factory defaults loaded but not
            // yet saved.
            this.manager.load();
            init();
            this.buttonCancel.Enabled = false;
        }

    }
}
