/*
 * Builds and shows a dialog that holds a UserControlColor for choosing a color for each elevation
 * interval of a named selection, and hands the chosen list back through Colors. The constructor
 * translates the texts and checks for a saved color file beside the executing assembly. If that
 * file is used, no default intervals are built. Otherwise SetColorRanges splits min..max into
 * equal steps and colors them by blending nine anchor colors through getColor and interpolate. On
 * OK the control saves its data and Colors is read again; Cancel only sets the dialog result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;
using System.IO;
using System.Reflection;

namespace PointCloudForm
{
    public partial class PointCloud_ColorForm : Form
    {
        /// <summary>
        /// Created at field initialization, so the constructor can set its file name and fill its
        /// Colors list before InitData is called and before it is shown.
        /// </summary>
        private UserControlColor _colordata_ucon = new UserControlColor();
        private string _selectionName = "";
        private IDizionarioMgd _diz;
        /// <summary>
        /// Appended to the selection name to form the color file name, so each selection name maps
        /// to its own file; an empty selection name leaves the suffix alone as the name.
        /// </summary>
        private static string serialize_suffix = "_isocolor.txt";

        /// <summary>
        /// Read by the caller after the dialog closes; the constructor and the OK handler both
        /// overwrite it with the control's Colors.
        /// </summary>
        private List<ColorData> _colors=new List<ColorData>();
        public List<ColorData> Colors {get {return _colors;} set { _colors = value; } }
        public PointCloud_ColorForm(double minelev, double maxelev,double dist, string selectionName,bool usecolorfile)
        {
            InitializeComponent();

            _selectionName = selectionName;
            string serz_name = _selectionName + serialize_suffix;
            _colordata_ucon.SetSerializeFileName(serz_name);

            // _diz must be assigned before translation() runs, because every text there goes
            // through _diz.TrMsg.
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translation();

            _colordata_ucon.Location = new Point(5, 5);
            _colordata_ucon.AutoScroll = true;
            _colordata_ucon.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            this.Controls.Add(this._colordata_ucon);

            // The full path is only used for the existence check below; the control itself
            // receives just the bare file name.
            string currentpath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            currentpath += "\\" + serz_name;

            bool alreadyserialized = false;
            // When usecolorfile is false, default intervals are rebuilt even if a saved file
            // exists.
            if (usecolorfile && File.Exists(currentpath))
            {
                alreadyserialized = true;
            }
            else
            {
                // metodo che setta le intestazioni del form in base ai dati min e max
                SetColorRanges(minelev, maxelev, dist);
            }
            // Called after SetColorRanges, so the defaults are already in the control's Colors
            // list when it initializes; the flag tells it whether a saved file was found.
            _colordata_ucon.InitData(alreadyserialized);
            _colordata_ucon.translate1(_diz.TrMsg("Imposta colori e intervalli di elevazione"));
            _colordata_ucon.Show();

            Colors = _colordata_ucon.Colors;
            
        } // PointCloud_ColorForm


        private void translation()
        {
            // The designer's current text is the lookup key for each translation.
            button_ok.Text = _diz.TrMsg(button_ok.Text);
            button_cancel.Text = _diz.TrMsg(button_cancel.Text);

            this.Text = _diz.TrMsg(this.Text);
        } // translation

        private void button_ok_Click(object sender, EventArgs e)
        {
            // Sets OK here no matter what DialogResult the designer gave the button; on a modally
            // shown form this closes it once the handler returns.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;

            _colordata_ucon.SerializeData();
            Colors = _colordata_ucon.Colors; // dopo la serializzazione dei dati vengono aggiornati
        } // button_ok_Click

        private void button_cancel_Click(object sender, EventArgs e)
        {
            // Reports No rather than Cancel, so a caller that compares against OK treats Cancel
            // and closing the same way.
            this.DialogResult = System.Windows.Forms.DialogResult.No;
        } // button_cancel_Click

        private void PointCloud_ColorForm_Load(object sender, EventArgs e)
        {
        } // PointCloud_ColorForm_Load


        /// <summary>
        /// metodo che setta le intestazioni del form in base ai dati min e max
        /// </summary>
        /// <param name="min">elevazione minima</param>
        /// <param name="max">elevazione massima</param>
        /// <param name="equidist">equidistanza tra gli intervalli</param>
        private bool SetColorRanges(double min, double max, double equidist)
        {
            bool retvalue = false;

            // Guards the divisions below; with equidist of zero or less nothing is added and false
            // is returned, a value the constructor ignores.
            if (equidist > 0 )
            {
                retvalue = true;

                double delta_tot = max - min;
                // Rounds the step count up. Example: min 100, max 125, equidist 10 gives 25 / 10 =
                // 2.5, cast to 2; 20 < 25 so it becomes 3. If max is not above min the count is
                // zero or negative and no interval is added.
                int num_steps_pos = (int)(delta_tot / equidist);
                if (equidist * num_steps_pos < delta_tot)
                {
                    num_steps_pos++;
                }

                // Spreads the anchor colors every inc steps and gives the remainder to the last
                // span. Example: 20 steps gives inc 2 and inc9 4, so keys 0, 2, 4 … 14 and 20.
                int inc = num_steps_pos / 8; // tutti gli altri intervalli
                int inc9 = num_steps_pos - 8 * inc; // intervallo 9-esimo

                SortedDictionary<int, Color> colmap = new SortedDictionary<int, Color>();
                // inc is zero with fewer than eight steps; the fixed keys 0..8 then give interval
                // i exactly the i-th anchor color with no blending.
                if (inc == 0)
                {
                    colmap.Add(0, Color.Violet);
                    colmap.Add(1, Color.BlueViolet);
                    colmap.Add(2, Color.Blue);
                    colmap.Add(3, Color.Green);
                    colmap.Add(4, Color.GreenYellow);
                    colmap.Add(5, Color.Yellow);
                    colmap.Add(6, Color.OrangeRed);
                    colmap.Add(7, Color.Red);
                    colmap.Add(8, Color.DarkRed);
                }
                else
                {
                    colmap.Add(0, Color.Violet);
                    colmap.Add(inc, Color.BlueViolet);
                    colmap.Add(2 * inc, Color.Blue);
                    colmap.Add(3 * inc, Color.Green);
                    colmap.Add(4 * inc, Color.GreenYellow);
                    colmap.Add(5 * inc, Color.Yellow);
                    colmap.Add(6 * inc, Color.OrangeRed);
                    colmap.Add(7 * inc, Color.Red);
                    // This key always equals num_steps_pos, so every loop index stays below the
                    // last key and getColor never falls through to Black.
                    colmap.Add(8 * inc + inc9, Color.DarkRed);  
                }

                // Boundaries grow by adding equidist, so the last _to can go past max. Example:
                // 100..125 with step 10 gives 100–110, 110–120 and 120–130.
                double langeIndex = min;
                for (int i = 0; i < num_steps_pos; i++)
                {
                    ColorData pcc = new ColorData();

                    pcc._from = langeIndex;
                    pcc._to = langeIndex + equidist;

                    Color col = this.getColor(colmap, i);
                    pcc._col = col;

                    langeIndex += equidist;
                    // Appends to whatever the control's list already holds rather than replacing
                    // it.
                    _colordata_ucon.Colors.Add(pcc);
                }
            }
            return retvalue;
        } // SetColorRanges


        /// <summary>
        /// Walks the keys in ascending order and stops at the first key above v, blending that
        /// key's color with the previous one's. Example: keys 14 (Red) and 20 (DarkRed), v 15 gives
        /// par 1/6. A v at or above the largest key returns Black; the starting entry at key -1
        /// only matters for negative v.
        /// </summary>
        private Color getColor(SortedDictionary<int, Color> d, int v)
        {
            KeyValuePair<int, Color> prev = new KeyValuePair<int, Color>(-1, Color.Black);
            foreach (KeyValuePair<int, Color> p in d)
            {
                if (v < p.Key)
                {
                    // Always in the range 0 up to but not including 1, because prev.Key <= v <
                    // p.Key.
                    double par = ((double)(v - prev.Key) / (p.Key - prev.Key));
                    Color a = prev.Value;
                    Color b = p.Value;
                    Color ret = Color.FromArgb(
                        interpolate(a.R, b.R, par), interpolate(a.G, b.G, par), interpolate(a.B, b.B, par));

                    return ret;
                }
                prev = p;
            }
            return Color.Black;
        }// getColor


        byte interpolate(byte a, byte b, double p)
        {
            // The cast truncates toward zero. Example: a 200, b 100, p 0.5 gives 150; p 0.25 gives
            // 175.
            return (byte)(a * (1 - p) + b * p);
        }

        /// <summary>
        /// impostazione colori rosso-blu
        /// </summary>
        private void GetCurColorRed2Blu(int index, ref byte r, ref byte g, ref byte b)
        {
            // Writes a fixed RGB triple through the ref parameters for indexes 0 to 10; any other
            // index, negatives included, gives gray 192,192,192.
            switch (index)
            {
                case 0:
                    {
                        r = 255;
                        g = 63;
                        b = 0;
                        break;
                    }
                case 1:
                    {
                        r = 255;
                        g = 255;
                        b = 0;
                        break;
                    }
                case 2:
                    {
                        r = 255;
                        g = 191;
                        b = 0;
                        break;
                    }
                case 3:
                    {
                        r = 127;
                        g = 255;
                        b = 0;
                        break;
                    }
                case 4:
                    {
                        r = 0;
                        g = 255;
                        b = 0;
                        break;
                    }
                case 5:
                    {
                        r = 0;
                        g = 255;
                        b = 127;
                        break;
                    }
                case 6:
                    {
                        r = 0;
                        g = 191;
                        b = 255;
                        break;
                    }
                case 7:
                    {
                        r = 0;
                        g = 63;
                        b = 255;
                        break;
                    }
                case 8:
                    {
                        r = 63;
                        g = 0;
                        b = 255;
                        break;
                    }
                case 9:
                    {
                        r = 255;
                        g = 0;
                        b = 255;
                        break;
                    }
                case 10:
                    { // default rosso-blu
                        r = 255;
                        g = 120;
                        b = 255;
                        break;
                    }
                default:
                    { // grigio tutti gli altri
                        r = 192;
                        g = 192;
                        b = 192;
                        break;
                    }
            }

        } // GetCurColorRed2Blu

        /// <summary>
        /// impostazione colori blu-violetto
        /// </summary>
        private void GetCurColorBlu2Violet(int index, ref byte r, ref byte g, ref byte b)
        {
            // Writes a fixed RGB triple through the ref parameters for indexes 0 to 15; any other
            // index, negatives included, gives gray 192,192,192.
            switch (index)
            {
                case 0:
                    {
                        r = 58;
                        g = 0;
                        b = 234; //blue royal 2
                        break;
                    }
                case 1:
                    {
                        r = 123;
                        g = 79;
                        b = 255; //blue royal 4
                        break;
                    }
                case 2:
                    {
                        r = 0;
                        g = 191;
                        b = 255; //blue sky
                        break;
                    }
                case 3:
                    {
                        r = 0;
                        g = 255;
                        b = 127; //verde acqua
                        break;
                    }
                case 4:
                    {
                        r = 0;
                        g = 255;
                        b = 0; //verde
                        break;
                    }
                case 5:
                    {
                        r = 127;
                        g = 255;
                        b = 0; //verde prato
                        break;
                    }
                case 6:
                    {
                        r = 128;
                        g = 64;
                        b = 50; //mahogany
                        break;
                    }
                case 7:
                    {
                        r = 194;
                        g = 117;
                        b = 101;
                        break;
                    }
                case 8:
                    {
                        r = 255;
                        g = 191;
                        b = 0; //arancione 
                        break;
                    }
                case 9:
                    {
                        r = 221;
                        g = 166;
                        b = 0; //dark goldenrod
                        break;
                    }
                case 10:
                    {
                        r = 218;
                        g = 89;
                        b = 3;
                        break;
                    }
                case 11:
                    {
                        r = 255;
                        g = 255;
                        b = 0; 
                        break;
                    }
                case 12:
                    {
                        r = 226;
                        g = 221;
                        b = 29;
                        break;
                    }
                case 13:
                    {
                        r = 255;
                        g = 63;
                        b = 0; //arancio scuro
                        break;
                    }
                case 14:
                    { 
                        r = 255;
                        g = 0;
                        b = 255; //magenta
                        break;
                    }
                case 15:
                    { 
                        r = 255;
                        g = 120;
                        b = 255; //rosa
                        break;
                    }
                default:
                    { // grigio tutti gli altri
                        r = 192;
                        g = 192;
                        b = 192;
                        break;
                    }
            }

        } // GetCurColorBlu2Violet


    } // PointCloud_ColorForm
}
