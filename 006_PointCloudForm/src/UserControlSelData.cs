/*
 * First step of the clearance, where the user picks the cloud, alignment, profile and template
 * section in the drawing. Each button hides the host form while the user picks, checks the chosen
 * entity, and stores it in the shared CleaData, showing a name or handle in a read-only box. init
 * loads the band and the colour flag into the controls, and Clearancedata reads them back into the
 * same object.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PointCloudModel;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Profilo;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Primo passo della clearance: la nuvola, il tracciato, il suo profilo e la sezione tipo
    /// (polilinea: vertici e bulge, questi nel dato 42 separati da spazi) scelti nel disegno, la
    /// banda di calcolo e l'uso dei colori della nuvola.
    /// </summary>
    public class UserControlSelData : UserControl
    {
        /// <summary>
        /// Dictionary used to translate the UI texts and messages.
        /// </summary>
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
        /// <summary>
        /// Placeholder until init; init stores the caller's object, so every pick writes directly
        /// into it.
        /// </summary>
        CleaData _data = new CleaData();

        private Label label_cloud, label_align, label_profile, label_section, label_band;
        private TextBox textBox_cloud, textBox_align, textBox_profile, textBox_section, textBox_band;
        private Button button_cloud, button_align, button_profile, button_section;
        private CheckBox checkBox_rgb;

        public UserControlSelData()
        {
            InitializeComponent();
            // Only labels and the checkbox are translated; the "..." buttons and the text boxes
            // are not.
            foreach (Control c in Controls)
                if (c is Label || c is CheckBox)
                    c.Text = _diz.TrMsg(c.Text);
        }

        public void init(CleaData data)
        {
            _data = data;
            // Written in the current culture, the same culture TryParse uses when reading it back.
            textBox_band.Text = data._band.ToString(CultureInfo.CurrentCulture);
            checkBox_rgb.Checked = data.PointsColor;
        }

        /// <summary>I dati scelti, con la banda e l'uso dei colori letti dai controlli.</summary>
        public CleaData Clearancedata
        {
            get
            {
                // Text that is not a number or is not positive (e.g. "abc" or "0") leaves the
                // previous band in place.
                if (double.TryParse(textBox_band.Text, out double band) && band > 0)
                    _data._band = band;
                // Colours are used only when the checkbox is enabled, which happens only after a
                // cloud with RGB data is chosen.
                _data.PointsColor = checkBox_rgb.Checked && checkBox_rgb.Enabled;
                return _data;
            }
        }

        /// <summary>Entita' indicata nel disegno (la form e' nascosta durante la scelta), null se annullato.</summary>
        IEntityIDMgd Pick()
        {
            // The form is hidden so the user can pick in the drawing, then shown again.
            Form f = FindForm();
            if (f != null) f.Visible = false;
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            // A positive result is taken as a selection, and only the first entity is used.
            int ok = CADFactory.GetEntityUtils().SSGetEntity(res, null, null, null, null);
            if (f != null) f.Visible = true;
            return ok > 0 ? res[0].GetEntityID() : null;
        }

        private void button_cloud_Click(object sender, EventArgs e)
        {
            Form f = FindForm();
            if (f != null) f.Visible = false;
            string name = new PointCloudSetter.CSetter().SelectEntityDataMgd();
            if (f != null) f.Visible = true;
            // A name not found in the model store leaves the data and the controls unchanged.
            CCloudModel m = CModelStore.Find(name);
            if (m == null)
                return;
            _data._modelName = name;
            _data._modelpath = m.Path;
            textBox_cloud.Text = name;
            checkBox_rgb.Enabled = m.Rgb != null;
        }

        private void button_align_Click(object sender, EventArgs e)
        {
            IEntityIDMgd id = Pick();
            if (id == null)
                return;
            // caricaDaId returns 0 when the entity cannot be loaded as an alignment; the stored
            // data is then left unchanged.
            ITracciato t = (ITracciato)ITracciatoFactoryMgd.getFactory(0).getTracciato(0);
            if (t.caricaDaId(id) == 0)
            {
                MessageBox.Show(_diz.TrMsg("L'entita' scelta non e' un tracciato."));
                return;
            }
            DatoMgd d = new DatoMgd();
            // The text of data item 22400 is what the box shows.
            t.getDato(22400, d);
            _data._tracciato = t;
            textBox_align.Text = d.stringa;
        }

        private void button_profile_Click(object sender, EventArgs e)
        {
            IEntityIDMgd id = Pick();
            if (id == null)
                return;
            IProfilo p = (IProfilo)IProfiloFactoryMgd.getFactory(0).getProfilo(0);
            if (p.caricaDaId(id) == 0)
            {
                MessageBox.Show(_diz.TrMsg("L'entita' scelta non e' un profilo."));
                return;
            }
            string h = "";
            id.GetAsciiHandle(ref h);
            _data._profile = p;
            textBox_profile.Text = h;
        }

        private void button_section_Click(object sender, EventArgs e)
        {
            IEntityIDMgd id = Pick();
            if (id == null)
                return;
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            // Requests the polyline vertices (10) and the space-separated bulge string (42) in one
            // call.
            d.Add(10);
            d.Add(42);
            id.GetDato(d);
            CADDatoArrayMgd vv = d[0].GetArray();
            // A section needs at least two vertices.
            if (vv == null || vv.GetCount() < 2)
            {
                MessageBox.Show(_diz.TrMsg("La sezione tipo deve essere una polilinea."));
                return;
            }
            ArrayList pts = new ArrayList(), bulges = new ArrayList();
            foreach (CADDatoArrayMgd.CADDato v in vv)
                pts.Add(v.GetPunto());
            // A null bulge value gives no entries. Missing bulges are padded with 0, meaning
            // straight segments, and extra ones are ignored; for example, 4 vertices with "0.5 0"
            // give 0.5, 0, 0, 0. double.Parse throws on a token that is not a number.
            string[] bb = Convert.ToString(d[1].Valore, CultureInfo.InvariantCulture)?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries) ?? new string[0];
            for (int i = 0; i < pts.Count; i++)
                bulges.Add(i < bb.Length ? double.Parse(bb[i], CultureInfo.InvariantCulture) : 0.0);
            string h = "";
            id.GetAsciiHandle(ref h);
            // Both lists are replaced together, so there is one bulge per vertex.
            _data._secpolylist = pts;
            _data._secpolyBulges = bulges;
            // Shows the handle followed by the vertex count in parentheses.
            textBox_section.Text = h + " (" + pts.Count + ")";
        }

        /// <summary>
        /// Builds four rows of label, box and button, 34 px apart, then the band and RGB controls;
        /// the RGB checkbox starts disabled until a cloud with colours is chosen.
        /// </summary>
        private void InitializeComponent()
        {
            label_cloud = new Label(); label_align = new Label(); label_profile = new Label(); label_section = new Label(); label_band = new Label();
            textBox_cloud = new TextBox(); textBox_align = new TextBox(); textBox_profile = new TextBox(); textBox_section = new TextBox(); textBox_band = new TextBox();
            button_cloud = new Button(); button_align = new Button(); button_profile = new Button(); button_section = new Button();
            checkBox_rgb = new CheckBox();
            SuspendLayout();
            Label[] labels = { label_cloud, label_align, label_profile, label_section };
            TextBox[] boxes = { textBox_cloud, textBox_align, textBox_profile, textBox_section };
            Button[] buttons = { button_cloud, button_align, button_profile, button_section };
            string[] texts = { "Nuvola punti", "Tracciato", "Profilo", "Sezione tipo" };
            string[] names = { "cloud", "align", "profile", "section" };
            for (int i = 0; i < 4; i++)
            {
                labels[i].AutoSize = true;
                labels[i].Location = new Point(16, 22 + 34 * i);
                labels[i].Name = "label_" + names[i];
                labels[i].Text = texts[i];
                boxes[i].Location = new Point(120, 19 + 34 * i);
                boxes[i].Name = "textBox_" + names[i];
                boxes[i].ReadOnly = true;
                boxes[i].Size = new Size(200, 20);
                buttons[i].Location = new Point(328, 17 + 34 * i);
                buttons[i].Name = "button_" + names[i];
                buttons[i].Size = new Size(40, 23);
                buttons[i].Text = "...";
                Controls.Add(labels[i]);
                Controls.Add(boxes[i]);
                Controls.Add(buttons[i]);
            }
            button_cloud.Click += new EventHandler(button_cloud_Click);
            button_align.Click += new EventHandler(button_align_Click);
            button_profile.Click += new EventHandler(button_profile_Click);
            button_section.Click += new EventHandler(button_section_Click);
            //
            // label_band
            //
            label_band.AutoSize = true;
            label_band.Location = new Point(16, 162);
            label_band.Name = "label_band";
            label_band.Text = "Banda [m]";
            //
            // textBox_band
            //
            textBox_band.Location = new Point(120, 159);
            textBox_band.Name = "textBox_band";
            textBox_band.Size = new Size(80, 20);
            //
            // checkBox_rgb
            //
            checkBox_rgb.AutoSize = true;
            checkBox_rgb.Enabled = false;
            checkBox_rgb.Location = new Point(120, 190);
            checkBox_rgb.Name = "checkBox_rgb";
            checkBox_rgb.Text = "Colori dei punti da file (RGB)";
            Controls.Add(label_band);
            Controls.Add(textBox_band);
            Controls.Add(checkBox_rgb);
            //
            // UserControlSelData
            //
            Name = "UserControlSelData";
            Size = new Size(400, 230);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
