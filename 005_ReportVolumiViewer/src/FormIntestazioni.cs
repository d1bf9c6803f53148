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
        bool edited = false;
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
            DataTable table = new DataTable();

            DataColumn column1 = new DataColumn("Codice Intestazione");
            DataColumn column2 = new DataColumn("Intestazione CSV");
            table.Columns.Add(column1);
            table.Columns.Add(column2);

            foreach (String key in this.manager.Properties.Keys)
            {
                DataRow row = table.NewRow();
                object[] array = { key, manager.Properties[key] };
                row.ItemArray = array;

                table.Rows.Add(row);
            }

            DataView view = new DataView(table);
            view.AllowDelete = true;
            view.AllowEdit = true;
            view.AllowNew = true;

            dataGridView1.AutoGenerateColumns = true;
            this.dataGridView1.DataSource = view;
            this.dataGridView1.AllowUserToResizeColumns = true;
            this.dataGridView1.AllowUserToResizeRows = true;
        }

        public FormIntestazioni()
        {
            InitializeComponent();
        }


        /// <summary>
        /// Only the first edit enables the buttons. Later edits find the flag already set and
        /// change nothing.
        /// </summary>
        private void dataGridView1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (this.edited == true)
            {
                return;
            }
            else
            {
                this.edited = true;
                this.buttonConfirm.Enabled = true;
                this.buttonCancel.Enabled = true;
            }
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

                DataTable table = (dataGridView1.DataSource as DataView).Table;
                // Committing first drops rows the user deleted. Reading ItemArray on a row still
                // marked deleted would throw.
                table.AcceptChanges();

                foreach (DataRow row in table.Rows)
                {
                    // Empty cells hold DBNull, which "as string" turns into null. Those rows are
                    // skipped, and if a key repeats, the last row wins.
                    string key = row.ItemArray[0] as string;
                    string value = row.ItemArray[1] as string;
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
