/*
 * Lets the user set up two sets of main contour curves, A and B: whether each is drawn and its
 * step, an integer count of contour intervals. The form also shows the metres each step spans,
 * which is step × _equidist. The constructors translate the labels, load the stored
 * Settings.Default values into the controls and enable or disable the inputs. The check-box
 * handlers keep the inputs enabled only when they apply, the text handlers recompute the metres as
 * the step is typed, and OK writes the choices back to Settings.Default.
 */
using System;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm;

public partial class PointCloud_CurvesForm : System.Windows.Forms.Form {
    /// <summary>
    /// Dictionary used by StringTraduction; it must be assigned before that call.
    /// </summary>
    Quatania.CDTranslatorMgd.IDizionarioMgd _diz;
    /// <summary>
    /// Contour spacing that each step is multiplied by to get metres, e.g. step 4 × 2.5 = 10. The
    /// parameterless constructor leaves it at 0, so the passo handlers then compute 0.
    /// </summary>
    double _equidist;

    public PointCloud_CurvesForm() {
        InitializeComponent();

        //Traduzione
        _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        // The designer's Italian texts serve as lookup keys, so translation must run after
        // InitializeComponent.
        StringTraduction();

        //Set dei parametri di default
        if (PointCloudForm.Properties.Settings.Default.draw_curveA == 1) {
            // Changing CheckState to Checked raises checkBox_curveA_CheckedChanged, which enables
            // the step boxes and the B check box. Setting Unchecked on the designer's unchecked
            // box raises no event.
            checkBox_curveA.CheckState = System.Windows.Forms.CheckState.Checked;
        } else {
            checkBox_curveA.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }

        if (PointCloudForm.Properties.Settings.Default.draw_curveB == 1) {
            checkBox_curveB.CheckState = System.Windows.Forms.CheckState.Checked;
        } else {
            checkBox_curveB.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }

        textBox_passoA.Text = PointCloudForm.Properties.Settings.Default.passo_curveA.ToString();
    }

    public PointCloud_CurvesForm ( double minelev, double equidist ) {
        InitializeComponent();

        //Traduzione    
        _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        StringTraduction();

        //Set dei parametri di default
        if (PointCloudForm.Properties.Settings.Default.draw_curveA == 1) {
            checkBox_curveA.CheckState = System.Windows.Forms.CheckState.Checked;
        } else {
            checkBox_curveA.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }
        // Sets the step A box directly, since the CheckedChanged handler does not fire when the
        // state is unchanged.
        if (checkBox_curveA.CheckState == System.Windows.Forms.CheckState.Checked) {
            textBox_passoA.Enabled = true;
        } else {
            textBox_passoA.Enabled = false;
        }
        if (PointCloudForm.Properties.Settings.Default.draw_curveB == 1) {
            checkBox_curveB.CheckState = System.Windows.Forms.CheckState.Checked;
        } else {
            checkBox_curveB.CheckState = System.Windows.Forms.CheckState.Unchecked;
        }
        // Runs after curve A's handler, which may have enabled textBox_passoB, so B's own state
        // decides last.
        if (checkBox_curveB.CheckState == System.Windows.Forms.CheckState.Checked) {
            textBox_passoB.Enabled = true;
        } else {
            textBox_passoB.Enabled = false;
        }

        // Must be set before the step texts below, because setting them fires the TextChanged
        // handlers that multiply by _equidist.
        _equidist = equidist;

        //CurveA
        textBox_passoA.Text = PointCloudForm.Properties.Settings.Default.passo_curveA.ToString();
        // Both sets start from the same elevation, shown with at most three decimals, e.g.
        // 12.34567 → "12.346".
        textBox_minelevA.Text = minelev.ToString("0.###");
        double d_A = PointCloudForm.Properties.Settings.Default.passo_curveA * equidist;
        // Replaces the unformatted value the TextChanged handler wrote when the step text was set.
        textBox_metersA.Text = d_A.ToString("0.###");

        //CurveB
        textBox_passoB.Text = PointCloudForm.Properties.Settings.Default.passo_curveB.ToString();
        textBox_minelevB.Text = minelev.ToString("0.###");
        double d_B = PointCloudForm.Properties.Settings.Default.passo_curveB * equidist;
        textBox_metersB.Text = d_B.ToString("0.###");
    }

    //------- Buttons  -------//
    private void button_cancel_Click ( object sender, EventArgs e ) {
        // Matches the DialogResult the designer already gives this button.
        this.DialogResult = DialogResult.Cancel;
    }

    private void button_ok_Click ( object sender, EventArgs e ) {
        // Curve B is stored as drawn only when curve A is also checked. int.Parse (the step of
        // curve B) throws on empty or non-integer text.
        if (checkBox_curveA.CheckState == System.Windows.Forms.CheckState.Checked) { //curve A
            int passoA;
            // On a non-integer step, no setting is changed and the dialog stays open.
            if (!int.TryParse(textBox_passoA.Text, out passoA)) {
                return;
            }
            PointCloudForm.Properties.Settings.Default.draw_curveA = 1;
            PointCloudForm.Properties.Settings.Default.passo_curveA = passoA;

            //passo curveB
            if (checkBox_curveB.CheckState == System.Windows.Forms.CheckState.Checked) { //curveB
                PointCloudForm.Properties.Settings.Default.draw_curveB = 1;
                PointCloudForm.Properties.Settings.Default.passo_curveB = int.Parse(textBox_passoB.Text);
            } else {
                PointCloudForm.Properties.Settings.Default.draw_curveB = 0;
            }
        } else {
            // With A unchecked, both draw flags are cleared, step A is not stored, and step B is
            // kept only if it parses.
            PointCloudForm.Properties.Settings.Default.draw_curveA = 0;
            PointCloudForm.Properties.Settings.Default.draw_curveB = 0;
            int passoB;
            if (int.TryParse(textBox_passoB.Text, out passoB)) {
                PointCloudForm.Properties.Settings.Default.passo_curveB = passoB;
            }
        }

        // On a modal dialog this closes the form once the handler returns. It is set last: Mono
        // closes the form as soon as it is set, so a step of curve A that is not an integer keeps
        // it open.
        this.DialogResult = DialogResult.OK;
    }

    //------- Traduzione  -------//
    private void StringTraduction () {
        //Translation
        checkBox_curveA.Text = _diz.TrMsg(checkBox_curveA.Text);
        checkBox_curveB.Text = _diz.TrMsg(checkBox_curveB.Text);
        label_A1.Text = _diz.TrMsg(label_A1.Text);
        label_B1.Text = _diz.TrMsg(label_B1.Text);
        label_A2.Text = _diz.TrMsg(label_A2.Text);
        label_B2.Text = _diz.TrMsg(label_B2.Text);
        // The title is translated from the literal that the designer also assigns, not from
        // this.Text.
        this.Text = _diz.TrMsg("Impostazione curve principali");
        button_cancel.Text = _diz.TrMsg(button_cancel.Text);
        label_A3.Text = _diz.TrMsg(label_A3.Text);
        label_B3.Text = _diz.TrMsg(label_B3.Text);
        label_A4.Text = _diz.TrMsg(label_A4.Text);
        label_B4.Text = _diz.TrMsg(label_B4.Text);
    }

    /// <summary>
    /// Curve A governs B: unchecking A disables B's check box and both step boxes but leaves B's
    /// checked state as it was.
    /// </summary>
    private void checkBox_curveA_CheckedChanged ( object sender, EventArgs e ) {
        if (checkBox_curveA.CheckState == System.Windows.Forms.CheckState.Checked) {
            checkBox_curveB.Enabled = true;
            textBox_passoB.Enabled = true;
            textBox_passoA.Enabled = true;
        } else {
            checkBox_curveB.Enabled = false;
            textBox_passoB.Enabled = false;
            textBox_passoA.Enabled = false;
        }
    }

    private void checkBox_curveB_CheckedChanged ( object sender, EventArgs e ) {
        if (checkBox_curveB.CheckState == System.Windows.Forms.CheckState.Checked) {
            textBox_passoB.Enabled = true;
        } else {
            textBox_passoB.Enabled = false;
        }
    }

    private void textBox_passoA_TextChanged ( object sender, EventArgs e ) {
        int passo;
        // Non-integer text leaves the metres box showing its last value.
        if (!int.TryParse(this.textBox_passoA.Text, out passo)) return;
        double val = passo * this._equidist;
        this.textBox_metersA.Text = val.ToString();
    }

    private void textBox_passoB_TextChanged ( object sender, EventArgs e ) {
        int passo;
        if (!int.TryParse(this.textBox_passoB.Text, out passo)) return;
        double val = passo * this._equidist;
        this.textBox_metersB.Text = val.ToString();
    }
}
