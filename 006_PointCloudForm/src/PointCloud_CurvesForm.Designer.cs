namespace PointCloudForm;

partial class PointCloud_CurvesForm {
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.Button button_ok;
    private System.Windows.Forms.Button button_cancel;
    private System.Windows.Forms.CheckBox checkBox_curveA;
    private System.Windows.Forms.CheckBox checkBox_curveB;
    private System.Windows.Forms.Label label_A1;
    private System.Windows.Forms.TextBox textBox_passoA;
    private System.Windows.Forms.Label label_A2;
    private System.Windows.Forms.Label label_A3;
    private System.Windows.Forms.TextBox textBox_minelevA;
    private System.Windows.Forms.Label label_A4;
    private System.Windows.Forms.TextBox textBox_metersA;
    private System.Windows.Forms.Label label_B1;
    private System.Windows.Forms.TextBox textBox_passoB;
    private System.Windows.Forms.Label label_B2;
    private System.Windows.Forms.Label label_B3;
    private System.Windows.Forms.TextBox textBox_minelevB;
    private System.Windows.Forms.Label label_B4;
    private System.Windows.Forms.TextBox textBox_metersB;

    protected override void Dispose ( bool disposing ) {
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent () {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_CurvesForm));
        button_ok = new System.Windows.Forms.Button();
        button_cancel = new System.Windows.Forms.Button();
        checkBox_curveA = new System.Windows.Forms.CheckBox();
        checkBox_curveB = new System.Windows.Forms.CheckBox();
        label_A1 = new System.Windows.Forms.Label();
        textBox_passoA = new System.Windows.Forms.TextBox();
        label_A2 = new System.Windows.Forms.Label();
        label_A3 = new System.Windows.Forms.Label();
        textBox_minelevA = new System.Windows.Forms.TextBox();
        label_A4 = new System.Windows.Forms.Label();
        textBox_metersA = new System.Windows.Forms.TextBox();
        label_B1 = new System.Windows.Forms.Label();
        textBox_passoB = new System.Windows.Forms.TextBox();
        label_B2 = new System.Windows.Forms.Label();
        label_B3 = new System.Windows.Forms.Label();
        textBox_minelevB = new System.Windows.Forms.TextBox();
        label_B4 = new System.Windows.Forms.Label();
        textBox_metersB = new System.Windows.Forms.TextBox();
        SuspendLayout();
        // 
        // button_ok
        // 
        button_ok.Location = new System.Drawing.Point(151, 198);
        button_ok.Name = "button_ok";
        button_ok.Size = new System.Drawing.Size(68, 27);
        button_ok.TabIndex = 0;
        button_ok.Text = "Ok";
        button_ok.UseVisualStyleBackColor = true;
        button_ok.Click += button_ok_Click;
        // 
        // button_cancel
        // 
        button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        button_cancel.Location = new System.Drawing.Point(225, 198);
        button_cancel.Name = "button_cancel";
        button_cancel.Size = new System.Drawing.Size(68, 27);
        button_cancel.TabIndex = 1;
        button_cancel.Text = "Annulla";
        button_cancel.UseVisualStyleBackColor = true;
        button_cancel.Click += button_cancel_Click;
        // 
        // checkBox_curveA
        // 
        checkBox_curveA.AutoSize = true;
        checkBox_curveA.Location = new System.Drawing.Point(27, 25);
        checkBox_curveA.Name = "checkBox_curveA";
        checkBox_curveA.Size = new System.Drawing.Size(108, 17);
        checkBox_curveA.TabIndex = 2;
        checkBox_curveA.Text = "Curve principali A";
        checkBox_curveA.UseVisualStyleBackColor = true;
        checkBox_curveA.CheckedChanged += checkBox_curveA_CheckedChanged;
        // 
        // checkBox_curveB
        // 
        checkBox_curveB.AutoSize = true;
        checkBox_curveB.Location = new System.Drawing.Point(27, 116);
        checkBox_curveB.Name = "checkBox_curveB";
        checkBox_curveB.Size = new System.Drawing.Size(108, 17);
        checkBox_curveB.TabIndex = 3;
        checkBox_curveB.Text = "Curve principali B";
        checkBox_curveB.UseVisualStyleBackColor = true;
        checkBox_curveB.CheckedChanged += checkBox_curveB_CheckedChanged;
        // 
        // label_A1
        // 
        label_A1.AutoSize = true;
        label_A1.Enabled = false;
        label_A1.Location = new System.Drawing.Point(165, 29);
        label_A1.Name = "label_A1";
        label_A1.Size = new System.Drawing.Size(27, 13);
        label_A1.TabIndex = 4;
        label_A1.Text = "ogni";
        // 
        // textBox_passoA
        // 
        textBox_passoA.Location = new System.Drawing.Point(202, 24);
        textBox_passoA.Name = "textBox_passoA";
        textBox_passoA.Size = new System.Drawing.Size(58, 20);
        textBox_passoA.TabIndex = 5;
        textBox_passoA.TextChanged += textBox_passoA_TextChanged;
        // 
        // label_A2
        // 
        label_A2.AutoSize = true;
        label_A2.Location = new System.Drawing.Point(269, 29);
        label_A2.Name = "label_A2";
        label_A2.Size = new System.Drawing.Size(74, 13);
        label_A2.TabIndex = 6;
        label_A2.Text = "curve di livello";
        // 
        // label_A3
        // 
        label_A3.AutoSize = true;
        label_A3.Location = new System.Drawing.Point(27, 65);
        label_A3.Name = "label_A3";
        label_A3.Size = new System.Drawing.Size(193, 13);
        label_A3.TabIndex = 7;
        label_A3.Text = "Verranno evidenziate curve a partire da";
        // 
        // textBox_minelevA
        // 
        textBox_minelevA.Enabled = false;
        textBox_minelevA.Location = new System.Drawing.Point(252, 60);
        textBox_minelevA.Name = "textBox_minelevA";
        textBox_minelevA.Size = new System.Drawing.Size(55, 20);
        textBox_minelevA.TabIndex = 8;
        // 
        // label_A4
        // 
        label_A4.AutoSize = true;
        label_A4.Location = new System.Drawing.Point(312, 65);
        label_A4.Name = "label_A4";
        label_A4.Size = new System.Drawing.Size(44, 13);
        label_A4.TabIndex = 9;
        label_A4.Text = "ogni [m]";
        // 
        // textBox_metersA
        // 
        textBox_metersA.Enabled = false;
        textBox_metersA.Location = new System.Drawing.Point(369, 60);
        textBox_metersA.Name = "textBox_metersA";
        textBox_metersA.Size = new System.Drawing.Size(55, 20);
        textBox_metersA.TabIndex = 10;
        // 
        // label_B1
        // 
        label_B1.AutoSize = true;
        label_B1.Location = new System.Drawing.Point(165, 120);
        label_B1.Name = "label_B1";
        label_B1.Size = new System.Drawing.Size(27, 13);
        label_B1.TabIndex = 11;
        label_B1.Text = "ogni";
        // 
        // textBox_passoB
        // 
        textBox_passoB.Location = new System.Drawing.Point(202, 115);
        textBox_passoB.Name = "textBox_passoB";
        textBox_passoB.Size = new System.Drawing.Size(58, 20);
        textBox_passoB.TabIndex = 12;
        textBox_passoB.TextChanged += textBox_passoB_TextChanged;
        // 
        // label_B2
        // 
        label_B2.AutoSize = true;
        label_B2.Location = new System.Drawing.Point(269, 120);
        label_B2.Name = "label_B2";
        label_B2.Size = new System.Drawing.Size(84, 13);
        label_B2.TabIndex = 13;
        label_B2.Text = "curve di livello A";
        // 
        // label_B3
        // 
        label_B3.AutoSize = true;
        label_B3.Location = new System.Drawing.Point(24, 158);
        label_B3.Name = "label_B3";
        label_B3.Size = new System.Drawing.Size(193, 13);
        label_B3.TabIndex = 14;
        label_B3.Text = "Verranno evidenziate curve a partire da";
        // 
        // textBox_minelevB
        // 
        textBox_minelevB.Enabled = false;
        textBox_minelevB.Location = new System.Drawing.Point(252, 153);
        textBox_minelevB.Name = "textBox_minelevB";
        textBox_minelevB.Size = new System.Drawing.Size(55, 20);
        textBox_minelevB.TabIndex = 15;
        // 
        // label_B4
        // 
        label_B4.AutoSize = true;
        label_B4.Location = new System.Drawing.Point(312, 158);
        label_B4.Name = "label_B4";
        label_B4.Size = new System.Drawing.Size(44, 13);
        label_B4.TabIndex = 16;
        label_B4.Text = "ogni [m]";
        // 
        // textBox_metersB
        // 
        textBox_metersB.Enabled = false;
        textBox_metersB.Location = new System.Drawing.Point(370, 153);
        textBox_metersB.Name = "textBox_metersB";
        textBox_metersB.Size = new System.Drawing.Size(53, 20);
        textBox_metersB.TabIndex = 17;
        // 
        // PointCloud_CurvesForm
        // 
        AcceptButton = button_ok;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        CancelButton = button_cancel;
        ClientSize = new System.Drawing.Size(445, 248);
        Controls.Add(textBox_metersB);
        Controls.Add(label_B4);
        Controls.Add(textBox_minelevB);
        Controls.Add(label_B3);
        Controls.Add(label_B2);
        Controls.Add(textBox_passoB);
        Controls.Add(label_B1);
        Controls.Add(textBox_metersA);
        Controls.Add(label_A4);
        Controls.Add(textBox_minelevA);
        Controls.Add(label_A3);
        Controls.Add(label_A2);
        Controls.Add(textBox_passoA);
        Controls.Add(label_A1);
        Controls.Add(checkBox_curveB);
        Controls.Add(checkBox_curveA);
        Controls.Add(button_cancel);
        Controls.Add(button_ok);
        Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
        Name = "PointCloud_CurvesForm";
        StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
        Text = "Impostazione curve principali";
        ResumeLayout(false);
        PerformLayout();
    }
}
