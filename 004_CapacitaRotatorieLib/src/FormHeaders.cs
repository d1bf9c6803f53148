using System;
using System.Drawing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Composizione dell'intestazione di stampa: ente, progetto e data, una riga ciascuno.
    /// </summary>
    public class FormHeaders : Form
    {
        readonly TextBox _ente = new TextBox();
        readonly TextBox _progetto = new TextBox();
        readonly DateTimePicker _data = new DateTimePicker { Format = DateTimePickerFormat.Short };
        readonly CheckBox _conData = new CheckBox { Text = "Data", Checked = true, AutoSize = true };

        /// <summary>L'intestazione composta, righe non vuote separate da a capo.</summary>
        public string Header
        {
            get
            {
                string h = string.Join(Environment.NewLine,
                    new[] { _ente.Text.Trim(), _progetto.Text.Trim() }).Trim();
                if (_conData.Checked)
                    h = (h.Length > 0 ? h + Environment.NewLine : "") + _data.Value.ToShortDateString();
                return h;
            }
        }

        public FormHeaders()
        {
            Text = "Intestazione";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 150);
            Controls.Add(new Label { Text = "Ente", Location = new Point(10, 14), AutoSize = true });
            _ente.SetBounds(90, 10, 260, 20);
            Controls.Add(new Label { Text = "Progetto", Location = new Point(10, 44), AutoSize = true });
            _progetto.SetBounds(90, 40, 260, 20);
            _conData.Location = new Point(10, 72);
            _data.SetBounds(90, 70, 120, 20);
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(190, 112, 75, 25) };
            Button annulla = new Button { Text = "Annulla", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(275, 112, 75, 25) };
            Controls.AddRange(new Control[] { _ente, _progetto, _conData, _data, ok, annulla });
            AcceptButton = ok;
            CancelButton = annulla;
        }
    }
}
