/*
 * Lets the user assign a hatch pattern, colour, scale and angle to each article code of a chosen
 * style, then writes those settings to disk and applies them to drawing hatches and layers.
 * HatchSezioni.Manage drives the sequence: a HatchManager loads one list of HatchSez per .art file
 * into Hs, merging any saved .htc settings or per-style defaults, and FormHatchSez then shows one
 * style at a time in a grid. Grid edits are copied back into the shared HatchSez objects whenever
 * the style changes and when the dialog closes with OK, which also sets selectedHs. Only after OK
 * does Manage save every style's .htc file and push the selected style onto picked hatches and
 * CD-SA- layers.
 */
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public partial class FormHatchSez : Form
    {
        TranslationManager diz;
        private HatchManager hm;
        /// <summary>
        /// Static, so the last style shown survives between openings of the dialog and is
        /// reselected by the constructor; empty means no style has been chosen yet.
        /// </summary>
        private static string curArt = "";
        /// <summary>
        /// Pattern name to preview bitmap; its keys are the pattern choices offered in the grid,
        /// filled once by InitPatterns.
        /// </summary>
        Dictionary<string,Bitmap> patterns = new Dictionary<string,Bitmap>();

        public FormHatchSez(TranslationManager _diz, HatchManager _hm)
        {
            InitializeComponent();
            diz = _diz;
            hm = _hm;

            foreach (string s in hm.Hs.Keys)
                cb_art.Items.Add(s);
            // With no .art styles loaded the combo stays empty and InitGrid returns before adding
            // any rows.
            if (cb_art.Items.Count > 0)
            {
                if (curArt == "")
                {
                    cb_art.SelectedIndex = 0;
                    curArt = cb_art.Text;
                } else
                {
                    // Setting Text on a combo selects the item with that text, restoring the style
                    // used last time.
                    cb_art.Text = curArt;
                }                    
            }                
            InitPatterns();
            InitGrid();
        
            // Handlers are attached only after the first InitGrid, so filling the grid and setting
            // the initial selection neither fire Dgv_CellValueChanged nor trigger a SaveGrid on a
            // grid with no rows yet.
            FormClosing += new FormClosingEventHandler(FormHatchSez_FormClosing);
            dgv.CellValueChanged += Dgv_CellValueChanged;
            dgv.CellValidating += Dgv_CellValidating;        
            dgv.CellClick += Dgv_CellClick;
            cb_art.SelectedIndexChanged += Cb_art_SelectedIndexChanged;
        }

        private void Dgv_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 4 is the Colore button column and RowIndex -1 is the header, so header clicks
            // are ignored; the chosen colour is kept only as the cell's BackColor, which SaveGrid
            // reads back.
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                ColorDialog o = new ColorDialog { SolidColorOnly=true};
                if (o.ShowDialog()==DialogResult.OK)
                {
                    dgv[e.ColumnIndex, e.RowIndex].Style.BackColor = o.Color;
                }
            }
        }

        private void Dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Columns 5 and 6 are Scala and Angolo; cancelling keeps the user in the cell until
            // the text parses as a double in the current culture, so SaveGrid's casts find
            // doubles.
            if (e.ColumnIndex>=5)
            {
                double x;
                if (!double.TryParse(Convert.ToString(e.FormattedValue), out x))
                    e.Cancel = true;
            }
        }

        private void FormHatchSez_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Only an OK close commits: the visible style's grid is copied into its HatchSez list,
            // and that list becomes selectedHs for SelectHatches and SetLayers; on Cancel nothing
            // is copied here.
            if (DialogResult==DialogResult.OK)
            {
                if (curArt!="")
                {
                    hm.selectedHs = hm.Hs[curArt];
                    SaveGrid();
                }                    
            }
        }

        private void Dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // Column 2 is the pattern combo; a pattern without a bundled preview leaves the
            // previous image in column 3.
            if (e.ColumnIndex==2)
            {
                string patt = dgv[e.ColumnIndex, e.RowIndex].Value as string;
                if (patterns.ContainsKey(patt))
                    dgv[3, e.RowIndex].Value = patterns[patt];
                // Repaints the grid so the new preview shows at once.
                dgv.Invalidate();
            }
        }

        private void InitPatterns()
        {
            // Dictionary.Add throws on a duplicate key, so each of these 17 names must stay
            // unique; the constructor calls this once per form.
            patterns.Add("ANSI31", Properties.Resources.ansi31);
            patterns.Add("ANSI37", Properties.Resources.ansi37);
            patterns.Add("AR-CONC", Properties.Resources.ar_conc);
            patterns.Add("AR-PARQ1", Properties.Resources.ar_parq1);
            patterns.Add("CLAY", Properties.Resources.clay);
            patterns.Add("DOTS", Properties.Resources.dots);
            patterns.Add("EARTH", Properties.Resources.earth);
            patterns.Add("GOST_GROUND", Properties.Resources.gost_ground);
            patterns.Add("GRASS", Properties.Resources.grass);
            patterns.Add("GRAVEL", Properties.Resources.gravel);
            patterns.Add("HEX", Properties.Resources.hex);
            patterns.Add("JIS_STN_1E", Properties.Resources.jis_stn_1e);
            patterns.Add("NET", Properties.Resources.net);
            patterns.Add("NET3", Properties.Resources.net3);
            patterns.Add("SOLID", Properties.Resources.solid);
            patterns.Add("STEEL", Properties.Resources.steel);
            patterns.Add("TRIANG", Properties.Resources.triang);            
        }

        /// <summary>
        /// One row per article of the current style: code, article, pattern (combo of the known
        /// patterns plus the style's own), preview, colour (cell BackColor), scale, angle.
        /// </summary>
        private void InitGrid()
        {
            // Called again on every style change, so rows are cleared and the pattern list rebuilt
            // each time; header texts are passed through TrMsg on each call.
            dgv.Rows.Clear();
            foreach (DataGridViewColumn c in dgv.Columns)
                c.HeaderText = diz.TrMsg(c.HeaderText);
            Column5.Items.Clear();
            Column5.Items.AddRange(patterns.Keys.ToArray());
            // Typed as double so edited Scala and Angolo values are stored as doubles, matching
            // the casts in SaveGrid.
            Column3.ValueType = typeof(double);
            Column4.ValueType = typeof(double);
            // With curArt empty or not a known style, the grid is left without rows.
            if (!hm.Hs.ContainsKey(curArt))
                return;
            foreach (HatchSez h in hm.Hs[curArt])
            {
                // A combo cell's value must be among its column's items, so a pattern read from a
                // .htc file but missing from patterns is added here.
                if (!Column5.Items.Contains(h.Pattern))
                    Column5.Items.Add(h.Pattern);
                Bitmap preview = patterns.ContainsKey(h.Pattern) ? patterns[h.Pattern] : null;
                // Values follow the column order Codice, Articolo, Nome Retino, preview, Colore,
                // Scala, Angolo; the colour cell gets empty text and shows its colour through
                // BackColor.
                int r = dgv.Rows.Add(h.Code, h.Desc, h.Pattern, preview, "", h.Scale, h.Angle);
                dgv[4, r].Style.BackColor = Color.FromArgb(h.R, h.G, h.B);
            }
        }

        private void SaveGrid()
        {
            //salvataggio
            List<HatchSez> curList = hm.Hs[curArt];
            // Row i matches list item i because InitGrid added rows in list order and users cannot
            // add or delete rows.
            for (int i = 0; i < curList.Count; i++)
            {
                curList[i].Pattern = (string)dgv[2, i].Value;
                curList[i].Scale = (double)dgv[5, i].Value;
                curList[i].Angle = (double)dgv[6, i].Value;
                // The colour comes back from the button cell's BackColor; only its red, green and
                // blue parts are kept.
                curList[i].R = dgv[4, i].Style.BackColor.R;
                curList[i].G = dgv[4, i].Style.BackColor.G;
                curList[i].B = dgv[4, i].Style.BackColor.B;
            }
        }

        private void Cb_art_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SaveGrid writes into the list named by curArt, so the outgoing style is saved before
            // curArt moves on; otherwise edits made before switching would be lost.
            if (curArt!="")
            {
                SaveGrid();
            }
            curArt = cb_art.Text;
            InitGrid();
            
        }
    }

    public static class HatchSezioni
    {
        /// <summary>
        /// Each call builds a fresh HatchManager, so edits live only in memory until OK leads to
        /// SaveHatchData; after OK the order is .htc files for all styles, then properties of
        /// picked hatches, then layer colours.
        /// </summary>
        static public void Manage(TranslationManager diz)
        {
            HatchManager hm = new HatchManager(diz);
            hm.LoadHatchData();
            using FormHatchSez f = new FormHatchSez(diz, hm);
            if (f.ShowDialog()==System.Windows.Forms.DialogResult.OK)
            {
                hm.SaveHatchData();
                hm.SelectHatches();
                hm.SetLayers();
            }
        }
    }

    public class HatchManager
    {
        /// <summary>
        /// Style name (the .art file name without extension) to its rows; the form edits these
        /// HatchSez objects in place.
        /// </summary>
        public Dictionary<string, List<HatchSez>> Hs { get; set; } =
            new Dictionary<string, List<HatchSez>>();

        /// <summary>
        /// Set only by the form on an OK close; while null, SelectHatches and SetLayers return
        /// without doing anything.
        /// </summary>
        public List<HatchSez> selectedHs { get; set; }

        TranslationManager diz;
        string cdpath = "";

        public HatchManager(TranslationManager _diz)
        {
            diz = _diz;
            // Folder paths are built by appending "items" straight onto this value, so it is
            // expected to end with a path separator.
            cdpath = ProjectManager.CDProjectManager.Utils().GetCDPath();
        }

        #region caricamento dati e caricamento configurazioni default
        public void LoadHatchData()
        {
            // Each .art file in the items folder becomes one style; a file that ReadHatchFile
            // rejects with null is left out of Hs.
            List<string> lf = Directory.GetFiles(cdpath + "items", "*.art").ToList();
            foreach (string f in lf)
            {
                List<HatchSez> l = ReadHatchFile(f);
                if (l == null)
                    continue;
                Hs.Add(Path.GetFileNameWithoutExtension(f), l);
            }
        }

        /// <summary>
        /// Builds the rows for one .art file: first its codes and descriptions, then settings from
        /// the matching .htc file or from built-in defaults.
        /// </summary>
        List<HatchSez> ReadHatchFile(string art)
        {
            List<HatchSez> hcArt = new List<HatchSez>();
            StreamReader sa = new StreamReader(art);
            try
            {
                while (!sa.EndOfStream)
                {
                    string word = sa.ReadLine();
                    // Each code block starts with a line that is exactly VOLUME, followed by the
                    // code line and then the description line; every other line is skipped.
                    if (word!="VOLUME")
                        continue;
                    HatchSez hc = new HatchSez();
                    hc.Code = sa.ReadLine();
                    hc.Desc = sa.ReadLine();
                    hcArt.Add(hc);
                }
                sa.Close();
            } catch(Exception)
            {
                if (sa != null)
                    sa.Close();
                // Any read error in the .art file drops the whole style instead of loading it
                // partially.
                return null;
            }

            //caricamento dati htc
            List<HatchSez> listHtc = new List<HatchSez>();
            string htcFile = cdpath + @"items\" + Path.GetFileNameWithoutExtension(art)+".htc";
            // With no saved .htc file, the rows get per-style defaults chosen from the .art file
            // name.
            if (!File.Exists(htcFile))
            {
                DefaultPattern(hcArt, art);
                return hcArt;
            }

            StreamReader sr = new StreamReader(htcFile);
            while (!sr.EndOfStream)
            {
                string line = sr.ReadLine();
                string[] values = line.Split(';');
                // A .htc line holds Code;Desc;Pattern;Scale;Angle;R;G;B, the format SaveHatchData
                // writes; lines with another field count are ignored, and numbers are parsed in
                // the current culture, as they are written.
                if (values.Length!=8)
                    continue;
                HatchSez hc = new HatchSez();
                hc.Code = values[0];
                hc.Desc = values[1];
                hc.Pattern = values[2];
                hc.Scale = Convert.ToDouble(values[3]);
                hc.Angle = Convert.ToDouble(values[4]);
                hc.R = Convert.ToInt32(values[5]);
                hc.G = Convert.ToInt32(values[6]);
                hc.B = Convert.ToInt32(values[7]);
                listHtc.Add(hc);
            }
            sr.Close();

            // Merge example: .art codes A,B,C and .htc rows A,D give A,D,B,C after appending, then
            // A,B,C once D is dropped; A keeps its saved settings and saved description. The
            // removal runs over a ToList snapshot, so listHtc is not changed while being
            // enumerated.
            List<string> curCodes = listHtc.Select(t => t.Code).ToList();

            //aggiunto da art a htc
            List<string> artCodes = hcArt.Select(t => t.Code).ToList();
            foreach (HatchSez hc in hcArt)
            {
                // Codes found in the .art but not in the .htc are appended with HatchSez's own
                // defaults.
                if (!(curCodes.Contains(hc.Code)))
                {
                    listHtc.Add(hc);
                }
            }

            //sottratto da htc a art
            listHtc.Where(t => !artCodes.Contains(t.Code)).ToList().ForEach(t => { listHtc.Remove(t); });            

            return listHtc;
        }

        /// <summary>
        /// Picks a default set by file-name suffix, compared in lower case; codes not listed, and
        /// files matching no suffix, keep HatchSez's own defaults. Example: code A of a file ending
        /// in stradale.art gets GRAVEL, RGB 127,0,3, scale 0.1, angle 0.
        /// </summary>
        void DefaultPattern(List<HatchSez> list, string art)
        {
            if (art.ToLower().EndsWith("stradale.art"))
            {
                foreach (HatchSez t in list)
                {
                    if (t.Code == "A")
                        t.SetDefaults("GRAVEL", 127, 0, 3, 0.1);
                    else if (t.Code == "B")
                        t.SetDefaults("GOST_GROUND", 255, 0, 0, 0.01);
                    else if (t.Code == "C" || t.Code == "D")
                        t.SetDefaults("SOLID", 153, 153, 153);
                    else if (t.Code == "E")
                        t.SetDefaults("NET3", 0, 124, 165, 0.025);
                    else if (t.Code == "F")
                        t.SetDefaults("STEEL", 0, 0, 255, 0.1);
                    else if (t.Code == "H")
                        t.SetDefaults("AR-CONC", 128, 128, 128);
                }
            }
            else if (art.ToLower().EndsWith("default.art"))
            {
                foreach (HatchSez t in list)
                {
                    if (t.Code == "A")
                        t.SetDefaults("GRAVEL", 127, 0, 3, 0.1);
                    else if (t.Code == "B")
                        t.SetDefaults("GOST_GROUND", 255, 0, 0, 0.01);
                    else if (t.Code == "F" || t.Code == "G")
                        t.SetDefaults("SOLID", 153, 153, 153);
                    else if (t.Code == "C")
                        t.SetDefaults("NET3", 0, 124, 165, 0.025);
                    else if (t.Code == "D")
                        t.SetDefaults("STEEL", 0, 0, 255, 0.1);
                    else if (t.Code == "E")
                        t.SetDefaults("TRIANG", 255, 191, 0, 0.01);
                }
            }
            else if (art.ToLower().EndsWith("stlt.art"))
            {
                foreach (HatchSez t in list)
                {
                    if (t.Code == "A")
                        t.SetDefaults("NET", 0, 124, 165, 0.025);
                    else if (t.Code == "B")
                        t.SetDefaults("GRAVEL", 127, 0, 3, 0.1);
                    else if (t.Code == "C")
                        t.SetDefaults("SOLID", 153, 153, 153);
                    else if (t.Code == "D")
                        t.SetDefaults("STEEL", 0, 0, 255, 0.1);
                    else if (t.Code == "F")
                        t.SetDefaults("JIS_STN_1E", 255, 128, 64, 0.1);
                    else if (t.Code == "G")
                        t.SetDefaults("GOST_GROUND", 255, 0, 0, 0.01);
                    else if (t.Code == "H")
                        t.SetDefaults("AR-PARQ1", 0, 64, 0, 0.1);
                    else if (t.Code == "I")
                        t.SetDefaults("DOTS", 128, 0, 0, 0.1);
                    else if (t.Code == "L")
                        t.SetDefaults("SOLID", 128, 128, 128, 0.1);
                    else if (t.Code == "M")
                        t.SetDefaults("TRIANG", 255, 191, 0, 0.01);
                }
            }
            else if (art.ToLower().EndsWith("surf.art"))
            {
                foreach (HatchSez t in list)
                {
                    if (t.Code == "A")
                        t.SetDefaults("ANSI31", 255, 255, 0);
                    else if (t.Code == "B")
                        t.SetDefaults("ANSI37", 255, 0, 0);
                }
            }
        }
        #endregion

        /// <summary>
        /// Overwrites one .htc file per style, in the eight-field format ReadHatchFile parses,
        /// covering every style in Hs and not only the one shown last.
        /// </summary>
        public void SaveHatchData()
        {
            string path = cdpath + @"items\";
            foreach (var el in Hs)
            {
                StreamWriter sw = new StreamWriter(path + el.Key + ".htc");
                el.Value.ForEach(t =>
                {
                    sw.WriteLine(t.Code + ";" + t.Desc + ";" + t.Pattern + ";" + t.Scale.ToString() + ";" + t.Angle.ToString() + ";" + t.R.ToString() + ";" + t.G.ToString() + ";" + t.B.ToString());
                });
                sw.Close();
            }
        }

        /// <summary>
        /// Colours each layer whose name starts with CD-SA- using the first row of the selected
        /// style whose code ends the layer name, so layer CD-SA-B takes row B's RGB; the current
        /// document is locked while the layers change.
        /// </summary>
        public void SetLayers()
        {
            if (selectedHs == null)
                return;

            ITableUtilsMgd tableUtils = CADFactory.GetTableUtils();

            CADDatoArrayMgd layers = new CADDatoArrayMgd();
            tableUtils.FindLayerNamesByNamePrefix("CD-SA-", layers, null);
            CADFactory.GetGeneralUtils().LockCurDoc(true);
            foreach (CADDatoArrayMgd.CADDato layer in layers)
            {
                HatchSez curH = selectedHs.FirstOrDefault(t => layer.GetStringa().EndsWith(t.Code));
                if (curH!=null)
                {
                    ILayerIDMgd id = null;
                    tableUtils.FindLayerByName(out id, layer.GetStringa());
                    if (id != null)
                    {
                        //colore layer
                        CADDatoArrayMgd cadDato = new CADDatoArrayMgd();
                        cadDato.Add(DatoEnum.LAYER_COLOR_R, curH.R);
                        cadDato.Add(DatoEnum.LAYER_COLOR_G, curH.G);
                        cadDato.Add(DatoEnum.LAYER_COLOR_B, curH.B);
                        id.SetDato(cadDato);
                    }
                }
            }
            CADFactory.GetGeneralUtils().LockCurDoc(false);
        }

        /// <summary>
        /// Asks the user to pick hatches and sets pattern, scale and rotation on each one whose
        /// layer starts with CD-SA- (in any case) and whose upper-cased layer name ends with a code
        /// of the selected style. Returns 0 when there is no selected style or the selection is
        /// empty, otherwise 1, even if no hatch matched.
        /// </summary>
        public int SelectHatches()
        {
            if (selectedHs == null)
                return 0;

            IEntityUtilsMgd entityUtils = CADFactory.GetEntityUtils();
            IGeneralUtilsMgd generalUtils = CADFactory.GetGeneralUtils();

            CADDatoArrayMgd ssets = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            filter.Add(DatoEnum.FILTER_ENTITY, "HATCH");            
            generalUtils.Prompt("\n" + diz.TrMsg("Selezionare i retini dei cartigli sezioni..."));
            if (entityUtils.SSGetEntity(ssets, null,null,null,filter) <= 0)
                return 0;
            generalUtils.LockCurDoc(true);
            foreach (CADDatoArrayMgd.CADDato data in ssets)
            {
                IEntityIDMgd id = data.GetEntityID();
                string lay = "";
                id.GetLayer(ref lay);
                if (lay.ToUpper().StartsWith("CD-SA-"))
                {
                    HatchSez curH = selectedHs.FirstOrDefault(t => lay.ToUpper().EndsWith(t.Code));
                    if (curH != null)
                    {
                        CADDatoArrayMgd cadDato = new CADDatoArrayMgd();
                        cadDato.Add(DatoEnum.HATCH_SCALE, curH.Scale);
                        // Angles are kept in degrees but set on the entity in radians: 90 becomes
                        // π/2, about 1.5708.
                        cadDato.Add(DatoEnum.HATCH_ROTATION, curH.Angle * Math.PI / 180);
                        cadDato.Add(DatoEnum.HATCH_PATTERN, curH.Pattern);
                        id.SetDato(cadDato);
                    }
                }
            }
            generalUtils.LockCurDoc(false);
            return 1;
        }
    }

    /// <summary>
    /// One article code of a style with the hatch settings it gets; the initialisers (DOTS, white,
    /// scale 1, angle 0) remain for codes that have neither saved nor default settings.
    /// </summary>
    public class HatchSez
    {
        public string Code { get; set;  }
        public string Desc { get; set;  }

        public string Pattern { get; set; } = "DOTS";
        public double Scale { get; set; } = 1;
        public int R { get; set; } = 255;
        public int G { get; set; } = 255;
        public int B { get; set; } = 255;
        public double Angle { get; set; }
        /// <summary>
        /// Omitted arguments fall back to white, scale 1 and angle 0, so SetDefaults("SOLID", 153,
        /// 153, 153) gives grey at scale 1 and angle 0.
        /// </summary>
        public void SetDefaults(string pattern, int r = 255, int g = 255, int b = 255,
            double scale = 1, double angle = 0)
        {
            Pattern = pattern;
            R = r; G = g; B = b;
            Scale = scale;
            Angle = angle;
        }
    }
}
