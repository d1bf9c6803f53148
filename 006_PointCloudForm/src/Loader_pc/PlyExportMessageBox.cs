/*
 * Modal dialog that collects PLY export options; the caller reads IsBinary, IsPixyCompliant and
 * CoordinatePrecision after OK. Texts are translated after the layout is built, so the
 * translations replace the designer's default labels.
 */
using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm.Loader_pc
{
    /// <summary>Opzioni dell'esportazione PLY: ASCII o binario, variante compatibile, decimali delle coordinate.</summary>
    public class PlyExportMessageBox : Form
    {
        private RadioButton radioButton_Ascii;
        private RadioButton radioButton_Binary;
        private CheckBox checkBox_Compliant;
        private Label label_Precision;
        private NumericUpDown numericUpDown_Precision;
        private Button button_Ok;
        private Button button_Cancel;

        public bool IsBinary { get { return radioButton_Binary.Checked; } }
        /// <summary>Coordinate float e colori uchar, leggibili da ogni programma PLY.</summary>
        public bool IsPixyCompliant { get { return checkBox_Compliant.Checked; } }
        /// <summary>
        /// The control allows 0 to 15 and starts at 4; the decimal value is cast to int.
        /// </summary>
        public int CoordinatePrecision { get { return (int)numericUpDown_Precision.Value; } }

        public PlyExportMessageBox()
        {
            InitializeComponent();
            IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            Text = diz.TrMsg("Esportazione PLY");
            radioButton_Binary.Text = diz.TrMsg("Binario");
            checkBox_Compliant.Text = diz.TrMsg("Compatibile (coordinate float)");
            label_Precision.Text = diz.TrMsg("Decimali coordinate");
            button_Cancel.Text = diz.TrMsg("Annulla");
        }

        /// <summary>
        /// The precision editor is enabled only for ASCII. Choosing Binary unchecks ASCII in the
        /// same container, so this handler also runs then and disables the editor.
        /// </summary>
        private void radioButton_Ascii_CheckedChanged(object sender, EventArgs e)
        {
            numericUpDown_Precision.Enabled = radioButton_Ascii.Checked;
        }

        private void InitializeComponent()
        {
            this.radioButton_Ascii = new System.Windows.Forms.RadioButton();
            this.radioButton_Binary = new System.Windows.Forms.RadioButton();
            this.checkBox_Compliant = new System.Windows.Forms.CheckBox();
            this.label_Precision = new System.Windows.Forms.Label();
            this.numericUpDown_Precision = new System.Windows.Forms.NumericUpDown();
            this.button_Ok = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Precision)).BeginInit();
            this.SuspendLayout();
            // 
            // radioButton_Ascii
            // 
            this.radioButton_Ascii.Checked = true;
            this.radioButton_Ascii.Location = new System.Drawing.Point(12, 12);
            this.radioButton_Ascii.Name = "radioButton_Ascii";
            this.radioButton_Ascii.Size = new System.Drawing.Size(100, 20);
            this.radioButton_Ascii.TabIndex = 0;
            this.radioButton_Ascii.TabStop = true;
            this.radioButton_Ascii.Text = "ASCII";
            this.radioButton_Ascii.CheckedChanged += new System.EventHandler(this.radioButton_Ascii_CheckedChanged);
            // 
            // radioButton_Binary
            // 
            this.radioButton_Binary.Location = new System.Drawing.Point(120, 12);
            this.radioButton_Binary.Name = "radioButton_Binary";
            this.radioButton_Binary.Size = new System.Drawing.Size(120, 20);
            this.radioButton_Binary.TabIndex = 1;
            this.radioButton_Binary.Text = "Binario";
            // 
            // checkBox_Compliant
            // 
            this.checkBox_Compliant.Location = new System.Drawing.Point(12, 40);
            this.checkBox_Compliant.Name = "checkBox_Compliant";
            this.checkBox_Compliant.Size = new System.Drawing.Size(240, 20);
            this.checkBox_Compliant.TabIndex = 2;
            this.checkBox_Compliant.Text = "Compatibile (coordinate float)";
            // 
            // label_Precision
            // 
            this.label_Precision.Location = new System.Drawing.Point(12, 70);
            this.label_Precision.Name = "label_Precision";
            this.label_Precision.Size = new System.Drawing.Size(150, 20);
            this.label_Precision.TabIndex = 3;
            this.label_Precision.Text = "Decimali coordinate";
            // 
            // numericUpDown_Precision
            // 
            this.numericUpDown_Precision.Location = new System.Drawing.Point(170, 68);
            this.numericUpDown_Precision.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numericUpDown_Precision.Name = "numericUpDown_Precision";
            this.numericUpDown_Precision.Size = new System.Drawing.Size(60, 20);
            this.numericUpDown_Precision.TabIndex = 4;
            this.numericUpDown_Precision.Value = new decimal(new int[] { 4, 0, 0, 0 });
            // 
            // button_Ok
            // 
            this.button_Ok.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Ok.Location = new System.Drawing.Point(40, 104);
            this.button_Ok.Name = "button_Ok";
            this.button_Ok.Size = new System.Drawing.Size(80, 26);
            this.button_Ok.TabIndex = 5;
            this.button_Ok.Text = "OK";
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(130, 104);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(80, 26);
            this.button_Cancel.TabIndex = 6;
            this.button_Cancel.Text = "Annulla";
            // 
            // PlyExportMessageBox
            // 
            this.AcceptButton = this.button_Ok;
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(256, 142);
            this.Controls.Add(this.radioButton_Ascii);
            this.Controls.Add(this.radioButton_Binary);
            this.Controls.Add(this.checkBox_Compliant);
            this.Controls.Add(this.label_Precision);
            this.Controls.Add(this.numericUpDown_Precision);
            this.Controls.Add(this.button_Ok);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PlyExportMessageBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Esportazione PLY";
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Precision)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
