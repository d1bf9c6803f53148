/*
 * Collects the inputs for one WhiteboxTools calculation kind, which is fixed in the constructor.
 * The constructor shows only the rows that kind uses, translates the labels, and sizes the dialog
 * to fit them. The browse buttons fill the text boxes, and the drawing pick gathers outlet points.
 * b_ok_Click then checks the inputs in a fixed order and fills the public fields. It saves the
 * executable path and closes with OK only when every check passes. Callers should read the fields
 * and properties after DialogResult.OK.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace WBTManager
{
    /// <summary>
    /// Parametri di un calcolo di WhiteboxTools: DEM, soglia della rete, sezioni di chiusura
    /// (file CSV x;y e/o punti e blocchi del disegno), distanza di aggancio, risultati da
    /// importare, raster di uscita, eseguibile. Mostra solo ciò che il calcolo usa.
    /// </summary>
    public partial class FormWBT : Form
    {
        /// <summary>
        /// The kind decides which panels are visible and which checks b_ok_Click runs.
        /// </summary>
        readonly WBT_CALC calc;
        readonly IDizionarioMgd diz;
        /// <summary>
        /// Loaded at construction to prefill the executable path; it is saved again only after a
        /// successful OK.
        /// </summary>
        readonly WbtSettings settings = WbtSettings.Load();
        /// <summary>
        /// Points from the last drawing selection; they are added to Outlets when OK is pressed.
        /// </summary>
        readonly List<Point3DMgd> picked = new List<Point3DMgd>();

        public List<string> DemFiles = new List<string>();
        public List<Point3DMgd> Outlets = new List<Point3DMgd>();
        /// <summary>
        /// Each value is set only for its kinds: Threshold for WATERSHED and STRAHLER_ORDER,
        /// SnapDist for WATERSHED, and Resolution for TINGRIDDING.
        /// </summary>
        public double Threshold, SnapDist, Resolution;
        public string Output = "";

        public bool Subbasins { get { return ck_subbasins.Checked; } }
        public bool ImportStreams { get { return ck_streams.Checked; } }
        public bool ImportBasins { get { return ck_basins.Checked; } }
        public string WbtPath { get { return tb_wbt.Text.Trim(); } }

        public FormWBT(WBT_CALC _calc, IDizionarioMgd _diz)
        {
            InitializeComponent();
            calc = _calc;
            diz = _diz;

            // The two network kinds get the threshold and import rows and no output raster row.
            bool net = calc == WBT_CALC.WATERSHED || calc == WBT_CALC.STRAHLER_ORDER;
            // For example, WATERSHED shows p_wbt, p_dem, p_threshold, p_import and p_outlets,
            // while TINGRIDDING shows p_wbt, p_resolution and p_output.
            List<Control> shown = new List<Control> { p_wbt };
            if (calc != WBT_CALC.TINGRIDDING)
                shown.Add(p_dem);
            if (net)
                shown.AddRange(new Control[] { p_threshold, p_import });
            if (calc == WBT_CALC.WATERSHED)
                shown.Add(p_outlets);
            if (calc == WBT_CALC.TINGRIDDING)
                shown.Add(p_resolution);
            if (!net)
                shown.Add(p_output);
            // Hidden panels take no space in the flow panel, so the visible rows close up.
            foreach (Control p in flow.Controls)
                p.Visible = shown.Contains(p);
            if (calc == WBT_CALC.STRAHLER_ORDER)
                ck_basins.Text = "Importa l'ordinamento di Strahler (rete e bacini)";
            if (calc == WBT_CALC.TINGRIDDING)
                tb_output.Text = Path.Combine(Path.GetDirectoryName(WBT.Wm.Folder.TrimEnd('\\', '/')), "dem_tin.asc");
            tb_wbt.Text = settings.WbtPath;

            Text = diz.TrMsg("Parametri WhiteboxTools");
            // Covers the form's direct controls and the controls one level inside each panel. Text
            // boxes are skipped so that defaults such as 1000 and paths stay as they are.
            foreach (Control c in Controls.Cast<Control>().Concat(flow.Controls.Cast<Control>().SelectMany(p => p.Controls.Cast<Control>())))
                if (!(c is TextBox))
                    c.Text = diz.TrMsg(c.Text);

            // the dialog is as tall as the rows it shows
            int h = shown.Sum(p => p.Height + p.Margin.Vertical);
            // The buttons sit 8 px below the shown rows. OK spans from centre−80 to centre−5 and
            // Cancel starts at centre+5, which leaves a 10 px gap.
            b_ok.Location = new System.Drawing.Point(ClientSize.Width / 2 - 80, flow.Top + h + 8);
            b_cancel.Location = new System.Drawing.Point(ClientSize.Width / 2 + 5, flow.Top + h + 8);
            ClientSize = new System.Drawing.Size(ClientSize.Width, b_ok.Bottom + 8);
        }

        private void Msg(string text)
        {
            MessageBox.Show(diz.TrMsg(text), Text);
        }

        /// <summary>Numero nella cultura corrente o con il punto decimale.</summary>
        private static bool Num(string text, out double v)
        {
            // The current culture is tried first. Under an Italian culture "2,5" parses at once,
            // while "2.5" fails there (Float allows no group separators) and then parses with the
            // invariant culture.
            return double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out v)
                || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        private void b_dem_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = diz.TrMsg("Seleziona modello");
            // Several DEMs can be chosen; they are joined with ";", which b_ok_Click splits again.
            ofd.Multiselect = true;
            ofd.Filter = "DEM (*.tif;*.asc)|*.tif;*.asc";
            if (ofd.ShowDialog() == DialogResult.OK)
                tb_dem.Text = string.Join(";", ofd.FileNames);
        }

        private void b_csv_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = diz.TrMsg("Seleziona file CSV (separatore ;)");
            ofd.Filter = "CSV files (*.csv)|*.csv";
            if (ofd.ShowDialog() == DialogResult.OK)
                tb_csv.Text = ofd.FileName;
        }

        private void b_output_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "ESRI ASCII grid (*.asc)|*.asc|GeoTIFF (*.tif)|*.tif";
            if (sfd.ShowDialog() == DialogResult.OK)
                tb_output.Text = sfd.FileName;
        }

        private void b_wbt_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = diz.TrMsg("Eseguibile di WhiteboxTools");
            ofd.Filter = "WhiteboxTools (whitebox_tools*)|whitebox_tools*|*.*|*.*";
            if (ofd.ShowDialog() == DialogResult.OK)
                tb_wbt.Text = ofd.FileName;
        }

        /// <summary>Sezioni di chiusura scelte nel disegno: punti e blocchi (punto di inserimento).</summary>
        private void b_points_Click(object sender, EventArgs e)
        {
            // The dialog is hidden while the user picks in the drawing and shown again whatever
            // the outcome.
            Visible = false;
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // The -4 pair groups the two entity tests, so either a POINT or an INSERT matches.
            filter.Add(-4, "<or");
            filter.Add(DatoEnum.FILTER_ENTITY, "POINT");
            filter.Add(DatoEnum.FILTER_ENTITY, "INSERT");
            filter.Add(-4, "or>");
            CADDatoArrayMgd sel = new CADDatoArrayMgd();
            CADFactory.GetGeneralUtils().Prompt("\n" + diz.TrMsg("Selezionare punti/blocchi delle sezioni di chiusura..."));
            if (CADFactory.GetEntityUtils().SSGetEntity(sel, null, null, null, filter, 10003) > 0)
            {
                // The earlier points are replaced only when the selection returns entities; an
                // empty or cancelled pick keeps them.
                picked.Clear();
                foreach (CADDatoArrayMgd.CADDato d in sel)
                {
                    CADDatoArrayMgd pos = new CADDatoArrayMgd();
                    // Each entity is asked for its code-10 point, and entities that yield none are
                    // skipped.
                    pos.Add(10);
                    if (d.GetEntityID() != null && d.GetEntityID().GetDato(pos) != 0 && pos[0].GetPunto() != null)
                        picked.Add(pos[0].GetPunto());
                }
            }
            l_points.Text = picked.Count.ToString();
            Visible = true;
        }

        private void b_ok_Click(object sender, EventArgs e)
        {
            // Checks run in order: executable, DEM, threshold, snap distance and outlets,
            // resolution, output. The first failure shows a message and leaves the dialog open.
            if (!File.Exists(WbtPath))
            {
                Msg("Eseguibile di WhiteboxTools non trovato!");
                return;
            }
            if (calc != WBT_CALC.TINGRIDDING)
            {
                // For example, "a.tif; ;b.asc" becomes [a.tif, b.asc]; every file must exist.
                DemFiles = tb_dem.Text.Split(';').Select(s => s.Trim()).Where(s => s != "").ToList();
                if (DemFiles.Count == 0 || DemFiles.Any(f => !File.Exists(f)))
                {
                    Msg("Scegliere un modello!");
                    return;
                }
            }
            // A threshold of zero is accepted and negatives are rejected.
            if ((calc == WBT_CALC.WATERSHED || calc == WBT_CALC.STRAHLER_ORDER) && (!Num(tb_threshold.Text, out Threshold) || Threshold < 0))
            {
                Msg("Valore di soglia non valido!");
                return;
            }
            if (calc == WBT_CALC.WATERSHED)
            {
                if (!Num(tb_snap.Text, out SnapDist) || SnapDist < 0)
                {
                    Msg("Distanza di aggancio non valida!");
                    return;
                }
                // Outlets is rebuilt on each press so retries do not duplicate points. CSV points
                // come first, then the drawing picks.
                Outlets = new List<Point3DMgd>();
                if (tb_csv.Text.Trim() != "" && !ReadCsv(tb_csv.Text.Trim()))
                {
                    Msg("Formato file CSV non corretto!");
                    return;
                }
                Outlets.AddRange(picked);
                if (Outlets.Count == 0)
                {
                    Msg("Definire le sezioni di chiusura dei bacini!");
                    return;
                }
            }
            // The cell size must be strictly positive.
            if (calc == WBT_CALC.TINGRIDDING && (!Num(tb_resolution.Text, out Resolution) || Resolution <= 0))
            {
                Msg("Risoluzione non valida!");
                return;
            }
            Output = tb_output.Text.Trim();
            // DemFiles[0] exists here because the DEM check ran for SLOPE. For example, a first
            // DEM named x.tif gives Folder + "slope.tif".
            if (calc == WBT_CALC.SLOPE && Output == "")
                Output = WBT.Wm.Folder + "slope" + Path.GetExtension(DemFiles[0]);
            // Network kinds import their results and need no path; every other kind needs a
            // non-empty one.
            if (calc != WBT_CALC.WATERSHED && calc != WBT_CALC.STRAHLER_ORDER && Output == "")
            {
                Msg("Indicare il raster di uscita!");
                return;
            }

            // The executable path is stored only once every check has passed.
            settings.WbtPath = WbtPath;
            settings.Save();
            DialogResult = DialogResult.OK;
        }

        /// <summary>Righe "x;y" (senza intestazione), numeri nella cultura corrente.</summary>
        private bool ReadCsv(string file)
        {
            // A missing file counts as a bad format.
            if (!File.Exists(file))
                return false;
            foreach (string line in File.ReadAllLines(file).Where(l => l.Trim() != ""))
            {
                // Empty fields are dropped, so "5;;7" reads as x=5, y=7, and extra columns are
                // ignored. A short or non-numeric line, such as a header, fails the whole file.
                // Each point gets z = 0.
                string[] v = line.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (v.Length < 2 || !Num(v[0].Trim(), out double x) || !Num(v[1].Trim(), out double y))
                    return false;
                Outlets.Add(new Point3DMgd(x, y, 0));
            }
            return true;
        }
    }
}
