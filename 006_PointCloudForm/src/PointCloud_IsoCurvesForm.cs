/*
 * Dialog that collects the settings for an elevation analysis of a selection: the elevation range,
 * the spacing between contour lines or bands, whether contour lines are drawn and on which layer,
 * whether principal curves are marked, and whether points are colored by band. The constructors
 * fill the controls from their arguments and from the application settings, then translate the
 * visible strings through the dictionary. The checkbox handlers enable or disable the related
 * buttons and group. OK validates the text boxes, copies them into the fields behind the public
 * properties, writes the choices to the settings and saves them, then closes with DialogResult.OK,
 * so callers should read the properties only after that result.
 */
using Quatania.CDTranslatorMgd;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using PointCloudForm.Properties;

namespace PointCloudForm
{
    public class PointCloud_IsoCurvesForm : System.Windows.Forms.Form
    {
        private string _modelName;
        private IDizionarioMgd _diz;
        /// <summary>
        /// Elevation range and spacing: set by the constructor, then overwritten from the text
        /// boxes by the OK handler; the color buttons compare the typed values against them.
        /// </summary>
        private double _maxelev;
        private double _minelev;
        private double _equidist;
        /// <summary>
        /// Results for the caller: whether contour lines and colored bands were chosen, set only by
        /// the OK handler.
        /// </summary>
        private bool _draw_curve;
        private bool _draw_rangecolor;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_ok;
        private System.Windows.Forms.Button button_cancel;
        private System.Windows.Forms.TextBox textBox_maxelev;
        private System.Windows.Forms.TextBox textBox_minelev;
        private System.Windows.Forms.TextBox textBox_equidist;
        private System.Windows.Forms.Label label_maxelev;
        private System.Windows.Forms.Label label_minelev;
        private System.Windows.Forms.Label label_equidist;
        private System.Windows.Forms.Label label_selname;
        private System.Windows.Forms.TextBox textBox_selname;
        private System.Windows.Forms.Label label_layer;
        private System.Windows.Forms.TextBox textBox_layer;
        private System.Windows.Forms.Button button_layer;
        private System.Windows.Forms.CheckBox checkBox_prin_curv;
        private System.Windows.Forms.Button button_prin_curv;
        private System.Windows.Forms.CheckBox checkBox_rangecolor;
        private System.Windows.Forms.Button button_color;
        private System.Windows.Forms.GroupBox groupBox_curve;
        private System.Windows.Forms.GroupBox groupBox_range;
        private System.Windows.Forms.CheckBox checkBox_curve;

        /// <summary>
        /// Each property returns what the OK handler stored; before OK they hold the constructor
        /// values or defaults.
        /// </summary>
        public double Maxelev { get => _maxelev; set => _maxelev = value; }
        public double Minelev { get => _minelev; set => _minelev = value; }
        public double Equidist { get => _equidist; set => _equidist = value; }
        public string Layer { get => _layer; set => _layer = value; }
        public System.Collections.Generic.List<ColorData> Colors { get => _colors; set => _colors = value; }
        public bool Drawcurve { get => _draw_curve; set => _draw_curve = value; }
        public bool Draw_rangecolor { get => _draw_rangecolor; set => _draw_rangecolor = value; }

        private string _selectionName = "";


        /// <summary>
        /// Contour line layer, loaded from settings by the constructors and replaced by the text
        /// box only when OK is pressed with contour lines checked.
        /// </summary>
        string _layer = "";
        /// <summary>
        /// Band colors; stays empty until the Colors dialog is confirmed, and the OK handler fills
        /// it only while it is still empty.
        /// </summary>
        System.Collections.Generic.List<ColorData> _colors = new System.Collections.Generic.List<ColorData>();


        /// <summary>
        /// Leaves the elevation, spacing and selection boxes empty and the band option unchecked;
        /// only the layer and the principal curve state come from settings.
        /// </summary>
        public PointCloud_IsoCurvesForm()
        {
            InitializeComponent();

            #region TRADUZIONE STRINGHE CHE COMPAIONO SULLA FORM

            // The dictionary must exist before StringTraduction, which uses the designer texts as
            // lookup keys, so both follow InitializeComponent.
            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            StringTraduction();


            #endregion


            textBox_layer.Text = _layer = Properties.Settings.Default.isocurve_layer;



            // The CheckedChanged handler is already attached, so checking the box here also
            // enables button_prin_curv. Only the saved value 1 checks it; 2 and 0 leave it
            // unchecked.
            if (PointCloudForm.Properties.Settings.Default.isocurve_princ == 1)
            {
                checkBox_prin_curv.CheckState = CheckState.Checked;
            }
            else
            {
                checkBox_prin_curv.CheckState = CheckState.Unchecked;
            }

        }

        /// <summary>
        /// The spacing shown comes from the saved setting rather than from an argument.
        /// </summary>
        public PointCloud_IsoCurvesForm(string modelName, string selectionName, double maxelev, double minelev, double equidist)
        {
            InitializeComponent();

            #region TRADUZIONE STRINGHE CHE COMPAIONO SULLA FORM

            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            StringTraduction();


            #endregion

            _modelName = modelName;

            // imposta il massimo di quota del modello
            _maxelev = maxelev;
            // "0.###" keeps at most three decimals, e.g. 123.45678 shows as 123.457, and the OK
            // handler later reads this rounded text back into the field.
            textBox_maxelev.Text = _maxelev.ToString("0.###");

            // imposta il minimo di quota del modello
            _minelev = minelev;
            textBox_minelev.Text = _minelev.ToString("0.###");

            // imposta l'equidistanza
            _equidist =PointCloudForm.Properties.Settings.Default.equidist;
            textBox_equidist.Text = _equidist.ToString();


            _selectionName = selectionName;
            textBox_selname.Text = _selectionName;
            textBox_layer.Text = _layer = Settings.Default.isocurve_layer;

            if (PointCloudForm.Properties.Settings.Default.isocurve_princ == 1)
            {
                checkBox_prin_curv.CheckState = CheckState.Checked;
            }
            else
            {
                checkBox_prin_curv.CheckState = CheckState.Unchecked;
            }

            // A saved value of 1 restores the band option and enables the Colors button; any other
            // value disables the button.
            if (PointCloudForm.Properties.Settings.Default.isocolor_pts == 1)
            {
                button_color.Enabled = true;
                checkBox_rangecolor.CheckState = CheckState.Checked;
            }
            else
            {
                button_color.Enabled = false;
                checkBox_rangecolor.CheckState = CheckState.Unchecked;
            }

            // Contour lines always start checked here, even when the saved isocurve_princ is 0.
            checkBox_curve.CheckState = CheckState.Checked;
            groupBox_curve.Enabled = true;
        }

        /// <summary>
        /// Each control's designer text is passed to TrMsg as its key and replaced by the
        /// translation; the title uses a literal key. Controls not listed, such as the OK button,
        /// keep their designed text.
        /// </summary>
        private void StringTraduction()
        {

            #region TRADUZIONE STRINGHE CHE COMPAIONO SULLA FORM
            label_maxelev.Text = _diz.TrMsg(label_maxelev.Text);
            label_minelev.Text = _diz.TrMsg(label_minelev.Text);
            label_equidist.Text = _diz.TrMsg(label_equidist.Text);
            this.Text = _diz.TrMsg("Analisi altimetrica");
            button_cancel.Text = _diz.TrMsg(button_cancel.Text);
            label_selname.Text = _diz.TrMsg(label_selname.Text);
            label_layer.Text = _diz.TrMsg(label_layer.Text);
            checkBox_prin_curv.Text = _diz.TrMsg(checkBox_prin_curv.Text);
            button_prin_curv.Text = _diz.TrMsg(button_prin_curv.Text);
            button_layer.Text = _diz.TrMsg(button_layer.Text);
            checkBox_rangecolor.Text = _diz.TrMsg(checkBox_rangecolor.Text);
            button_color.Text = _diz.TrMsg(button_color.Text);
            checkBox_curve.Text = _diz.TrMsg(checkBox_curve.Text);
            button_cancel.Text = _diz.TrMsg(button_cancel.Text);

            this.groupBox_range.Text = _diz.TrMsg(this.groupBox_range.Text);
            #endregion
        }

        /// <summary>
        /// Pulsante Annulla
        /// </summary>
        /// <param name="sender"></param>
        private void button_cancel_Click(object sender, EventArgs e)
        {
          // The button also carries DialogResult.Cancel in the designer and is the form's
          // CancelButton, so Escape closes the dialog the same way.
          this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Pulsante Ok
        /// </summary>
        /// <param name="sender"></param>
        private void button_ok_Click(object sender, EventArgs e)
        {
            // Text that does not parse is refused as a minimum above the maximum is.
            bool parsed = double.TryParse(textBox_maxelev.Text.ToString(), out _maxelev);
            // &= does not short-circuit, so the minimum is parsed even when the maximum fails; a
            // failed parse leaves 0 in its field. Equal minimum and maximum pass.
            parsed &= double.TryParse(textBox_minelev.Text.ToString(), out _minelev);
            if (!parsed || _minelev > _maxelev)
            {
                MessageBox.Show(_diz.TrMsg("Le quote inserite non sono corrette."));
                // Returning without a DialogResult keeps the dialog open for correction; the
                // fields already hold the parsed values.
                return;
            }

            if (checkBox_curve.CheckState == CheckState.Checked)
            {
                _draw_curve = true;

                // When contour lines are off, the layer setting and field keep their previous
                // value.
                Settings.Default.isocurve_layer = textBox_layer.Text;
                _layer = textBox_layer.Text;

                if (checkBox_prin_curv.CheckState == CheckState.Checked)
                {
                    // isocurve_princ holds three states: 1 principal curves on, 2 off, 0 contour
                    // lines not drawn.
                    Settings.Default.isocurve_princ = 1;
                }
                else
                {
                    Settings.Default.isocurve_princ = 2;
                }
            }
            else
            {
                _draw_curve = false;
                Settings.Default.isocurve_princ = 0;
            }


            if (checkBox_rangecolor.CheckState == CheckState.Checked)
            {
                _draw_rangecolor = true;

                // se, impostando le colorazioni delle fasce dai dati campionari NON sono state acquisite
                // prima di cliccare OK, l'utente se sta attento le acquisisce qui
                // (in effetti, un po' anti-intuitivo: la colorazione, nel caso delle fasce/livelli, potrebbe
                // comparire solo avendo premuto OK senza aver toccato la colorazione...)
                if (Colors.Count() == 0)
                {
                    // These Parse calls cannot throw, because the same text was just parsed by
                    // TryParse above.
                    double inf = double.Parse(textBox_minelev.Text);
                    // A spacing that does not parse gives 0 here and is refused below.
                    _ = double.TryParse(textBox_equidist.Text, out double passo);
                    double sup = double.Parse(textBox_maxelev.Text);

                    bool userData = true;

                    // inf and sup come from the boxes just copied into _minelev and _maxelev, so
                    // here only a spacing that differs from _equidist, still the earlier value,
                    // makes userData false.
                    if (inf != _minelev ||
                        sup != _maxelev ||
                        passo != _equidist)
                    {
                        userData = false;
                    }

                    // The color form is built but not shown; its Colors are read right after
                    // construction.
                    PointCloud_ColorForm ColForm =
                    new PointCloud_ColorForm(inf, sup, passo, _selectionName, userData);

                    Colors = ColForm.Colors;
                }

                // Settings assigned above are held in memory and written only by Save below, which
                // the spacing check can skip.
                Settings.Default.isocolor_pts = 1;
            }
            else
            {
                _draw_rangecolor = false;
                Settings.Default.isocolor_pts = 0;
            }


            _ = double.TryParse(textBox_equidist.Text.ToString(), out _equidist);
            // A zero, negative or unparsable spacing, which TryParse leaves as 0, keeps the dialog
            // open.
            if (_equidist <= 0)
            {
                MessageBox.Show(_diz.TrMsg("La distanza tra isoipse deve essere > 0"));
                return;
            }
            // Parse cannot fail here, because the same text parsed to a positive value above.
            Settings.Default.equidist = double.Parse(textBox_equidist.Text);
            Properties.Settings.Default.Save();

            // Setting DialogResult on a modal form closes it and returns OK from ShowDialog.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        /// <summary>
        /// Pulsante "Seleziona..." nella finestra di dialogo Isoipse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_layer_Click(object sender, EventArgs e)
        {
            using PointCloud_LayerForm LayerForm = new PointCloud_LayerForm();
            // The layer box changes only when the layer dialog returns OK; the _layer field waits
            // for the main OK.
            LayerForm.Owner = this.ParentForm;
            if (LayerForm.ShowDialog() == DialogResult.OK)
            {
                textBox_layer.Text = LayerForm.Selected_layer;
            }
        }

        /// <summary>
        /// Quando viene premuto il checkbox curve principali
        /// 
        /// Il bottone si abilita/disabilita
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_prin_curv_CheckedChanged(object sender, EventArgs e)
        {
            // Also runs when a constructor sets the saved state, since the handler is attached
            // first.
            if (checkBox_prin_curv.CheckState == CheckState.Checked)
            {
                button_prin_curv.Enabled = true;
            }
            else
            {
                button_prin_curv.Enabled = false;
            }

        }

        /// <summary>
        /// Se premo "proprietà curve princ."
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_prin_curv_Click(object sender, EventArgs e)
        {
            // Text that does not parse gives 0; the curves form only shows these values.
            _ = double.TryParse(textBox_minelev.Text, out double inf);
            _ = double.TryParse(textBox_equidist.Text, out double passo);

            using PointCloud_CurvesForm CurveForm = new PointCloud_CurvesForm(inf, passo);
            // The result of this dialog is not read, and nothing on this form changes after it.
            CurveForm.Owner = this.ParentForm;
            CurveForm.ShowDialog();
        }

        /// <summary>
        /// Quando viene premuto il checkbox impostazioni colore
        /// 
        /// Il bottone si abilita/disabilita
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_color_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_rangecolor.CheckState == CheckState.Checked)
            {
                button_color.Enabled = true;
            }
            else
            {
                button_color.Enabled = false;
            }
        }

        /// <summary>
        /// userData is true only when all three boxes equal the fields set at construction or by
        /// the last OK. E.g. a maximum of 123.45678 is shown as 123.457, so sup differs from
        /// _maxelev and userData is false even when the box was not edited.
        /// </summary>
        private void button_color_Click(object sender, EventArgs e)
        {
            // Text that is not a number in the current culture gives 0; a spacing of 0 builds
            // no bands.
            _ = double.TryParse(textBox_minelev.Text, out double inf);
            _ = double.TryParse(textBox_equidist.Text, out double passo);
            _ = double.TryParse(textBox_maxelev.Text, out double sup);

            bool userData = true;

            if (inf != _minelev ||
                sup != _maxelev ||
                passo != _equidist)
            {
                userData = false;
            }

            using PointCloud_ColorForm ColForm =
            new PointCloud_ColorForm(inf, sup, passo, _selectionName, userData);
            if (ColForm.ShowDialog() == DialogResult.OK)
            {
                // Colors is replaced only on OK here, and a non-empty list stops the OK handler
                // from building its own.
                Colors = ColForm.Colors;
            }
        }

        /// <summary>
        /// Quando viene premuto il checkbox isoipse
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void checkBox_curve_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling the group box also disables the layer box, its Select button and the
            // principal curve controls inside it; their values are kept.
            if (checkBox_curve.Checked)
            {
                groupBox_curve.Enabled = true;
            }
            else
            {
                groupBox_curve.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK is the AcceptButton, so Enter runs the OK handler; button_prin_curv starts disabled
        /// until its checkbox is checked.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_IsoCurvesForm));
            this.button_ok = new System.Windows.Forms.Button();
            this.button_cancel = new System.Windows.Forms.Button();
            this.textBox_maxelev = new System.Windows.Forms.TextBox();
            this.textBox_minelev = new System.Windows.Forms.TextBox();
            this.textBox_equidist = new System.Windows.Forms.TextBox();
            this.label_maxelev = new System.Windows.Forms.Label();
            this.label_minelev = new System.Windows.Forms.Label();
            this.label_equidist = new System.Windows.Forms.Label();
            this.label_selname = new System.Windows.Forms.Label();
            this.textBox_selname = new System.Windows.Forms.TextBox();
            this.label_layer = new System.Windows.Forms.Label();
            this.textBox_layer = new System.Windows.Forms.TextBox();
            this.button_layer = new System.Windows.Forms.Button();
            this.checkBox_prin_curv = new System.Windows.Forms.CheckBox();
            this.button_prin_curv = new System.Windows.Forms.Button();
            this.checkBox_rangecolor = new System.Windows.Forms.CheckBox();
            this.button_color = new System.Windows.Forms.Button();
            this.groupBox_curve = new System.Windows.Forms.GroupBox();
            this.groupBox_range = new System.Windows.Forms.GroupBox();
            this.checkBox_curve = new System.Windows.Forms.CheckBox();
            this.groupBox_curve.SuspendLayout();
            this.groupBox_range.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_ok
            // 
            this.button_ok.Location = new System.Drawing.Point(127, 356);
            this.button_ok.Name = "button_ok";
            this.button_ok.Size = new System.Drawing.Size(60, 25);
            this.button_ok.TabIndex = 0;
            this.button_ok.Text = "OK";
            this.button_ok.UseVisualStyleBackColor = true;
            this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
            // 
            // button_cancel
            // 
            this.button_cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_cancel.Location = new System.Drawing.Point(193, 356);
            this.button_cancel.Name = "button_cancel";
            this.button_cancel.Size = new System.Drawing.Size(60, 25);
            this.button_cancel.TabIndex = 1;
            this.button_cancel.Text = "Annulla";
            this.button_cancel.UseVisualStyleBackColor = true;
            this.button_cancel.Click += new System.EventHandler(this.button_cancel_Click);
            // 
            // textBox_maxelev
            // 
            this.textBox_maxelev.Location = new System.Drawing.Point(276, 49);
            this.textBox_maxelev.Name = "textBox_maxelev";
            this.textBox_maxelev.Size = new System.Drawing.Size(82, 20);
            this.textBox_maxelev.TabIndex = 2;
            // 
            // textBox_minelev
            // 
            this.textBox_minelev.Location = new System.Drawing.Point(276, 74);
            this.textBox_minelev.Name = "textBox_minelev";
            this.textBox_minelev.Size = new System.Drawing.Size(82, 20);
            this.textBox_minelev.TabIndex = 3;
            // 
            // textBox_equidist
            // 
            this.textBox_equidist.Location = new System.Drawing.Point(276, 99);
            this.textBox_equidist.Name = "textBox_equidist";
            this.textBox_equidist.Size = new System.Drawing.Size(82, 20);
            this.textBox_equidist.TabIndex = 4;
            // 
            // label_maxelev
            // 
            this.label_maxelev.AutoSize = true;
            this.label_maxelev.Location = new System.Drawing.Point(18, 54);
            this.label_maxelev.Name = "label_maxelev";
            this.label_maxelev.Size = new System.Drawing.Size(96, 13);
            this.label_maxelev.TabIndex = 5;
            this.label_maxelev.Text = "Quota massima [m]";
            // 
            // label_minelev
            // 
            this.label_minelev.AutoSize = true;
            this.label_minelev.Location = new System.Drawing.Point(18, 78);
            this.label_minelev.Name = "label_minelev";
            this.label_minelev.Size = new System.Drawing.Size(88, 13);
            this.label_minelev.TabIndex = 6;
            this.label_minelev.Text = "Quota minima [m]";
            // 
            // label_equidist
            // 
            this.label_equidist.AutoSize = true;
            this.label_equidist.Location = new System.Drawing.Point(18, 102);
            this.label_equidist.Name = "label_equidist";
            this.label_equidist.Size = new System.Drawing.Size(207, 13);
            this.label_equidist.TabIndex = 7;
            this.label_equidist.Text = "Equidistanza tra curve di livello o fasce [m]";
            // 
            // label_selname
            // 
            this.label_selname.AutoSize = true;
            this.label_selname.Location = new System.Drawing.Point(18, 20);
            this.label_selname.Name = "label_selname";
            this.label_selname.Size = new System.Drawing.Size(53, 13);
            this.label_selname.TabIndex = 8;
            this.label_selname.Text = "Selezione";
            // 
            // textBox_selname
            // 
            this.textBox_selname.Location = new System.Drawing.Point(160, 17);
            this.textBox_selname.Name = "textBox_selname";
            this.textBox_selname.ReadOnly = true;
            this.textBox_selname.Size = new System.Drawing.Size(198, 20);
            this.textBox_selname.TabIndex = 9;
            // 
            // label_layer
            // 
            this.label_layer.AutoSize = true;
            this.label_layer.Location = new System.Drawing.Point(6, 23);
            this.label_layer.Name = "label_layer";
            this.label_layer.Size = new System.Drawing.Size(103, 13);
            this.label_layer.TabIndex = 10;
            this.label_layer.Text = "Layer curve di livello";
            // 
            // textBox_layer
            // 
            this.textBox_layer.Location = new System.Drawing.Point(115, 19);
            this.textBox_layer.Name = "textBox_layer";
            this.textBox_layer.Size = new System.Drawing.Size(139, 20);
            this.textBox_layer.TabIndex = 11;
            // 
            // button_layer
            // 
            this.button_layer.Location = new System.Drawing.Point(255, 19);
            this.button_layer.Name = "button_layer";
            this.button_layer.Size = new System.Drawing.Size(77, 23);
            this.button_layer.TabIndex = 12;
            this.button_layer.Text = "Seleziona...";
            this.button_layer.UseVisualStyleBackColor = true;
            this.button_layer.Click += new System.EventHandler(this.button_layer_Click);
            // 
            // checkBox_prin_curv
            // 
            this.checkBox_prin_curv.AutoSize = true;
            this.checkBox_prin_curv.Location = new System.Drawing.Point(11, 57);
            this.checkBox_prin_curv.Name = "checkBox_prin_curv";
            this.checkBox_prin_curv.Size = new System.Drawing.Size(98, 17);
            this.checkBox_prin_curv.TabIndex = 13;
            this.checkBox_prin_curv.Text = "Curve principali";
            this.checkBox_prin_curv.UseVisualStyleBackColor = true;
            this.checkBox_prin_curv.CheckedChanged += new System.EventHandler(this.checkBox_prin_curv_CheckedChanged);
            // 
            // button_prin_curv
            // 
            this.button_prin_curv.Enabled = false;
            this.button_prin_curv.Location = new System.Drawing.Point(254, 57);
            this.button_prin_curv.Name = "button_prin_curv";
            this.button_prin_curv.Size = new System.Drawing.Size(77, 23);
            this.button_prin_curv.TabIndex = 14;
            this.button_prin_curv.Text = "Imposta ...";
            this.button_prin_curv.UseVisualStyleBackColor = true;
            this.button_prin_curv.Click += new System.EventHandler(this.button_prin_curv_Click);
            // 
            // checkBox_rangecolor
            // 
            this.checkBox_rangecolor.AutoSize = true;
            this.checkBox_rangecolor.Location = new System.Drawing.Point(8, 23);
            this.checkBox_rangecolor.Name = "checkBox_rangecolor";
            this.checkBox_rangecolor.Size = new System.Drawing.Size(141, 17);
            this.checkBox_rangecolor.TabIndex = 15;
            this.checkBox_rangecolor.Text = "Colora i punti nelle fasce";
            this.checkBox_rangecolor.UseVisualStyleBackColor = true;
            this.checkBox_rangecolor.CheckedChanged += new System.EventHandler(this.checkBox_color_CheckedChanged);
            // 
            // button_color
            // 
            this.button_color.Location = new System.Drawing.Point(252, 19);
            this.button_color.Name = "button_color";
            this.button_color.Size = new System.Drawing.Size(77, 23);
            this.button_color.TabIndex = 16;
            this.button_color.Text = "Colori...";
            this.button_color.UseVisualStyleBackColor = true;
            this.button_color.Click += new System.EventHandler(this.button_color_Click);
            // 
            // groupBox_curve
            // 
            this.groupBox_curve.Controls.Add(this.label_layer);
            this.groupBox_curve.Controls.Add(this.textBox_layer);
            this.groupBox_curve.Controls.Add(this.button_layer);
            this.groupBox_curve.Controls.Add(this.button_prin_curv);
            this.groupBox_curve.Controls.Add(this.checkBox_prin_curv);
            this.groupBox_curve.Location = new System.Drawing.Point(21, 156);
            this.groupBox_curve.Name = "groupBox_curve";
            this.groupBox_curve.Size = new System.Drawing.Size(337, 97);
            this.groupBox_curve.TabIndex = 17;
            this.groupBox_curve.TabStop = false;
            // 
            // groupBox_range
            // 
            this.groupBox_range.Controls.Add(this.button_color);
            this.groupBox_range.Controls.Add(this.checkBox_rangecolor);
            this.groupBox_range.Location = new System.Drawing.Point(24, 274);
            this.groupBox_range.Name = "groupBox_range";
            this.groupBox_range.Size = new System.Drawing.Size(334, 57);
            this.groupBox_range.TabIndex = 18;
            this.groupBox_range.TabStop = false;
            this.groupBox_range.Text = "Fasce";
            // 
            // checkBox_curve
            // 
            this.checkBox_curve.AutoSize = true;
            this.checkBox_curve.Location = new System.Drawing.Point(21, 136);
            this.checkBox_curve.Name = "checkBox_curve";
            this.checkBox_curve.Size = new System.Drawing.Size(94, 17);
            this.checkBox_curve.TabIndex = 19;
            this.checkBox_curve.Text = "Curve di livello";
            this.checkBox_curve.UseVisualStyleBackColor = true;
            this.checkBox_curve.CheckedChanged += new System.EventHandler(this.checkBox_curve_CheckedChanged);
            // 
            // PointCloud_IsoCurvesForm
            // 
            this.AcceptButton = this.button_ok;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_cancel;
            this.ClientSize = new System.Drawing.Size(381, 398);
            this.Controls.Add(this.checkBox_curve);
            this.Controls.Add(this.groupBox_range);
            this.Controls.Add(this.groupBox_curve);
            this.Controls.Add(this.textBox_selname);
            this.Controls.Add(this.label_selname);
            this.Controls.Add(this.label_equidist);
            this.Controls.Add(this.label_minelev);
            this.Controls.Add(this.label_maxelev);
            this.Controls.Add(this.textBox_equidist);
            this.Controls.Add(this.textBox_minelev);
            this.Controls.Add(this.textBox_maxelev);
            this.Controls.Add(this.button_cancel);
            this.Controls.Add(this.button_ok);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PointCloud_IsoCurvesForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Analisi altimetrica";
            this.groupBox_curve.ResumeLayout(false);
            this.groupBox_curve.PerformLayout();
            this.groupBox_range.ResumeLayout(false);
            this.groupBox_range.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
