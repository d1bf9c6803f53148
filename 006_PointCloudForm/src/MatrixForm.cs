/*
 * Shows a 4x4 matrix in a read-only dialog: the constructor adds four headerless columns, then
 * four rows filled from a flat 16-value list read row by row.
 */
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace PointCloudForm
{
    /// <summary>La matrice 4x4 di rototraslazione (16 valori per righe), in sola lettura.</summary>
    public class MatrixForm : Form
    {
        private DataGridView dataGridView1;
        private Button button_ok;

        public MatrixForm(string caption, ArrayList matrix)
        {
            InitializeComponent();
            Text = caption;
            for (int c = 0; c < 4; c++)
                dataGridView1.Columns.Add("c" + c, "");
            for (int r = 0; r < 4; r++)
            {
                object[] row = new object[4];
                // Row r, column c reads index 4*r + c, so index 6 is row 1, column 2; each item
                // must unbox as a double.
                for (int c = 0; c < 4; c++)
                    row[c] = ((double)matrix[4 * r + c]).ToString("F6", CultureInfo.InvariantCulture);
                dataGridView1.Rows.Add(row);
            }
        }

        private void InitializeComponent()
        {
            dataGridView1 = new DataGridView();
            button_ok = new Button();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            SuspendLayout();
            //
            // dataGridView1
            //
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridView1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dataGridView1.ColumnHeadersVisible = false;
            dataGridView1.Location = new Point(8, 8);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.ReadOnly = true;
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Size = new Size(440, 96);
            //
            // button_ok
            //
            button_ok.DialogResult = DialogResult.OK;
            button_ok.Location = new Point(373, 112);
            button_ok.Name = "button_ok";
            button_ok.Size = new Size(75, 23);
            button_ok.Text = "OK";
            //
            // MatrixForm
            //
            AcceptButton = button_ok;
            ClientSize = new Size(456, 143);
            Controls.Add(dataGridView1);
            Controls.Add(button_ok);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "MatrixForm";
            StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            ResumeLayout(false);
        }
    }
}
