/*
 * Shows the drawing's layers in a grid and lets the user pick one. The constructor translates the
 * labels, reads every layer name returned by the table lookup, fills one row per name with its
 * state, colour and linetype, and preselects the first row. OK copies the current row's name into
 * Selected_layer and sets DialogResult to OK; Cancel sets it to Cancel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

using Quatania.CDTranslatorMgd;
using Quatania.CADFactoryMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Summary description for LayerDialog
    /// </summary>
    public class PointCloud_LayerForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Dizionario per traduzione stringhe form.
        /// </summary>
        private IDizionarioMgd _diz;

        #region declaration
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        private DataGridView dataGridView_layer;
        private DataGridViewTextBoxColumn col_name;
        private DataGridViewTextBoxColumn col_state;
        private DataGridViewTextBoxColumn col_color;
        private DataGridViewTextBoxColumn col_linetype;
        #endregion
        /// <summary>
        /// Layer selezionato.
        /// </summary>
        public string Selected_layer
        {
            get { return _selected_layer; }
            set { _selected_layer = value; }
        }
        private string _selected_layer = "";
        /// <summary>
        /// Constructor
        /// </summary>
        public PointCloud_LayerForm()
        {
            // Runs before translation because the designer sets the Italian header and button
            // texts that are then passed to TrMsg as lookup keys.
            InitializeComponent();
            
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll"); 

            foreach (DataGridViewColumn col in dataGridView_layer.Columns)
            {
                col.HeaderText = _diz.TrMsg(col.HeaderText);
            }

            this.button_cancel.Text = _diz.TrMsg(this.button_cancel.Text);

            CADFactory.GetGeneralUtils();
            ITableUtilsMgd p = CADFactory.GetTableUtils();
            CADDatoArrayMgd v = new CADDatoArrayMgd();
            // Fills v with the matching layer records; each name is read back with GetStringa.
            p.FindTableRecordsByNamePrefix(v, 10051 /*LAYER*/ , "", null);

            // visible
            // color
            // linetype


            CADDatoArrayMgd w = new CADDatoArrayMgd();

            // The three codes are requested for each layer through GetDato, and the answers are
            // read back by position: w[0] as the state integer, w[1] as the colour number, w[2] as
            // the linetype name.
            w.Add(10207 /*-3*/);
            w.Add(62);
            w.Add(6);

            for (int i = 0; i < v.GetCount(); i++)
            {
                ILayerIDMgd _layerId = null;
                p.FindLayerByName(out _layerId, v[i].GetStringa(), null);

                // A row is added for every name even when FindLayerByName finds nothing or GetDato
                // does not return 1, so such rows keep empty cells.
                int n = this.dataGridView_layer.Rows.Add();

                DataGridViewRow row = dataGridView_layer.Rows[n];

                if (_layerId != null)
                {
                    row.Cells[0].Value = v[i].GetStringa();
                    int j;
                    if (_layerId.GetDato(w) == 1)
                    {
                        j = w[0].GetIntero();
                        string state = "";
                        // 0 is shown as "On"; any other value, such as 1, is shown as "Off".
                        if (j == 0)
                            state = "On"; else
                            state = "Off";
                        row.Cells[1].Value = state;
                        row.Cells[2].Value = w[1].GetIntero().ToString();
                        row.Cells[3].Value = w[2].GetStringa();
                    }
                }
            }
            if (dataGridView_layer.RowCount > 0)
            {
                dataGridView_layer.Rows[0].Selected = true;
            }
            
        }

        private void button_ok_Click(object sender, System.EventArgs e)
        {
            // Returns without setting DialogResult, so the form stays open when there is no
            // current row or the row has no name.
            if (dataGridView_layer.CurrentRow == null || dataGridView_layer.CurrentRow.Cells[0].Value == null)
                return;

            // Setting DialogResult on a modal form closes it once the handler returns, so
            // Selected_layer is already set when the caller reads it.
            this.DialogResult = DialogResult.OK;

            string s1=dataGridView_layer.Rows[dataGridView_layer.CurrentRow.Index].Cells[0].Value.ToString();

            _selected_layer = s1;
        }

        private void button_cancel_Click(object sender, System.EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_LayerForm));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.dataGridView_layer = new System.Windows.Forms.DataGridView();
            this.col_name = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_state = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_color = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.col_linetype = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_layer)).BeginInit();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(109, 220);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(66, 23);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(189, 220);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(66, 23);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Annulla";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // dataGridView_layer
            // 
            this.dataGridView_layer.AllowUserToAddRows = false;
            this.dataGridView_layer.AllowUserToDeleteRows = false;
            this.dataGridView_layer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_layer.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.col_name,
            this.col_state,
            this.col_color,
            this.col_linetype});
            this.dataGridView_layer.Location = new System.Drawing.Point(18, 29);
            this.dataGridView_layer.Name = "dataGridView_layer";
            this.dataGridView_layer.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_layer.Size = new System.Drawing.Size(322, 173);
            this.dataGridView_layer.TabIndex = 3;
            // 
            // col_name
            // 
            this.col_name.HeaderText = "Nome";
            this.col_name.Name = "col_name";
            this.col_name.ReadOnly = true;
            this.col_name.Width = 120;
            // 
            // col_state
            // 
            this.col_state.HeaderText = "Stato";
            this.col_state.Name = "col_state";
            this.col_state.ReadOnly = true;
            this.col_state.Width = 40;
            // 
            // col_color
            // 
            this.col_color.HeaderText = "Colore";
            this.col_color.Name = "col_color";
            this.col_color.ReadOnly = true;
            this.col_color.Width = 40;
            // 
            // col_linetype
            // 
            this.col_linetype.HeaderText = "Tipo linea";
            this.col_linetype.Name = "col_linetype";
            this.col_linetype.ReadOnly = true;
            this.col_linetype.Width = 80;
            // 
            // PointCloud_LayerForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(365, 266);
            this.Controls.Add(this.dataGridView_layer);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_LayerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Layer";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView_layer)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
