/*
 * Builds clearance cross-sections from a point cloud over a chainage range the user picks.
 * DataInitialize reads the alignment's chainage bounds, and button_calc_Click runs
 * calculateAllSections, which takes one chainage per band step from prepareSectionChains. For each
 * chainage, get_align_3DPt sets the shared _planeCenterPt and azimuth, getPlaneData turns them
 * into a vertical plane, and getPointsInPCBand, getProjectedPtInPlane and getDistancePtInPlane
 * collect, project and measure the nearby cloud points. Every section's points go into one
 * overview drawn by userControlCleImg1, and each section's own points are kept as a group that
 * trackBar1_ValueChanged hands to the external section view. Cleadata must be set before
 * DataInitialize, and Sectionview before Calcola or any trackbar movement.
 */
using Quatania.GenericDatoMgd;
using Quatania.CDTranslatorMgd;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System;

namespace PointCloudForm
{
    [System.Drawing.ToolboxBitmap(typeof(UserControlView))]
    public partial class UserControlView : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Links one trackbar position to the index of the section group shown at that position,
        /// because trackbar values are offsets from the range start, not chainages.
        /// </summary>
        public class TrackbarIndex
        {
            public Int32 trackbarIndex = 0;
            public Int32 planeptGroupIndex = 0;

            public TrackbarIndex() { }
        }

        /// <summary>
        /// Translator for every caption, tooltip and message shown by this control; the Italian
        /// strings in the code serve as lookup keys.
        /// </summary>
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");
        /// <summary>
        /// Holds the alignment, profile, section polyline with bulges, band step, colour bands and
        /// model name that every calculation reads.
        /// </summary>
        private CleaData _cleadata;

        //valori di tracciato e profilo letti da dwg
        private double _inichain_align = 0;
        private double _endchain_align = 0;
        //valori di progressiva impostati dall'utente
        private double _inichain_range = 0;
        /// <summary>
        /// Set only by the two chainage text boxes; while both range values are still 0,
        /// DataInitialize is allowed to size the trackbar to the whole alignment.
        /// </summary>
        private double _endchain_range = 0;
        /// <summary>
        /// Must be assigned before DataInitialize or Calcola, since both read its members directly.
        /// </summary>
        public CleaData Cleadata
        {
            get { return _cleadata; }
            set { _cleadata = value; }
        }
        /// <summary>
        /// Native helper that computes polyline distances, queries cloud points near a segment and
        /// writes the .dwg section files.
        /// </summary>
        PointCloudClearance.CClearance _clea = new PointCloudClearance.CClearance();

        /// <summary>
        /// Alignment name read after each calculation and copied to the section view every time the
        /// trackbar moves.
        /// </summary>
        string _alignname = "";

        //roba di calc
        private System.Collections.ArrayList _sectionchains = new System.Collections.ArrayList();
        /// <summary>
        /// Centre of the current section plane, shared state: get_align_3DPt rewrites it for each
        /// chainage, and getPlaneData, getPointsInPCBand and getDistancePtInPlane must run after it
        /// for that same chainage.
        /// </summary>
        Point3DMgd _planeCenterPt = null;
        /// <summary>
        /// Filled by GetDistanceFromZeroMgd: [0] becomes the theoretical section length and the
        /// vertical scale divisor, and [1] the midline distance.
        /// </summary>
        double[] _len_e_distanza_asse = new double[2] { 1, 0 };

        /// <summary>
        /// Half length of the section line, in drawing units, on each side of the plane centre.
        /// </summary>
        double _gamma = 15;
        /// <summary>
        /// Multiplier on the band step; it sets both the chainage spacing and the horizontal shift
        /// between sections in the overview.
        /// </summary>
        double _bandwider = 1;

        /// <summary>
        /// Points of every section for the overview image, with x shifted per section by curband.
        /// </summary>
        System.Collections.ArrayList _ptDrawList = new System.Collections.ArrayList();
        /// <summary>
        /// One PtDataGroup per computed chainage, in the same order as _sectionchains, so the
        /// trackbar mapping can index it directly.
        /// </summary>
        System.Collections.ArrayList _planePtGroups = new System.Collections.ArrayList();

        /// <summary>
        /// External view of a single section; calculateAllSections and trackBar1_ValueChanged write
        /// to it, so it must be assigned first.
        /// </summary>
        UserControlSectionImg _sectionview;


        private float _scalaDisegno = 1;

        /// <summary>
        /// Setting this pushes the zoom to the overview and repaints it at once through Invalidate
        /// followed by Update.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public float ScalaDisegno
        {
            get
            {
                return _scalaDisegno;
            }
            set
            {
                _scalaDisegno = value;
                userControlCleImg1.ScalaDisegno = value;
                userControlCleImg1.Invalidate();
                userControlCleImg1.Update();
            }
        }

        public UserControlSectionImg Sectionview
        {
            get { return _sectionview; }
            set { _sectionview = value; }
        }

        bool _exportsection3D = false;
        public bool Exportsection3D
        {
            get { return _exportsection3D; }
            set { _exportsection3D = value; }
        }

        /// <summary>
        /// Subfolder under the last used folder where per-section .dwg files are written when
        /// export is on.
        /// </summary>
        string _section3d_folder = "Section3D";
        //aggiunto per posizionare la barra dello scorrimento
        //per tutte le progressivi di calcolo
        System.Collections.ArrayList _trackbarIndexes = new System.Collections.ArrayList();

        /// <summary>
        /// Set at calculation start and on each scroll to the current trackbar value.
        /// </summary>
        public int Trackbar_prevVal
        {
            get { return _trackbar_prevVal; }
            set { _trackbar_prevVal = value; }
        }
        private double _trackbar_pos = 0;

        /// <summary>
        /// Chainage of the section now shown; getCurChainageInDraw turns it into the overview
        /// marker position.
        /// </summary>
        public double Trackbar_pos
        {
            get { return _trackbar_pos; }
            set { _trackbar_pos = value; }
        }
        private int _trackbar_prevVal = 0;

        /// <summary>
        /// Reads the alignment start and end chainages; getDato returns flags, and bit 0 tells
        /// whether the value was found. The end is queried only after the start succeeds, and the
        /// trackbar is sized to the whole alignment only while the user range is still unset.
        /// </summary>
        public void DataInitialize()
        {

            if (_cleadata != null && _cleadata._tracciato != null)
            {

                DatoMgd dato = new DatoMgd();
                dato.tipo = 22153;

                if ((_cleadata._tracciato.getDato(dato) & 1) == 1)
                {
                    _inichain_align = dato.reale;

                    dato.tipo = 22154;
                    if ((_cleadata._tracciato.getDato(dato) & 1) == 1)
                    {
                        _endchain_align = dato.reale;

                        if (_inichain_range == 0 && _endchain_range == 0)
                        {
                            // Cast truncates toward zero, e.g. an alignment from 12.7 to 845.3
                            // gives a trackbar from 12 to 845.
                            trackBar1.Minimum = (int)_inichain_align;
                            trackBar1.Maximum = (int)_endchain_align;
                            textBox_curprog.Text = _inichain_align.ToString();
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Each caption is replaced by its translation, using the designer text as the key, so this
        /// must run after InitializeComponent and only once.
        /// </summary>
        private void translate()
        {
            button_calc.Text = _diz.TrMsg(button_calc.Text);
            checkBox_sec3d.Text = _diz.TrMsg(checkBox_sec3d.Text);
            label_curprog.Text = _diz.TrMsg(label_curprog.Text);
            label_endprog.Text = _diz.TrMsg(label_endprog.Text);
            label_iniprog.Text = _diz.TrMsg(label_iniprog.Text);
            label_left.Text = _diz.TrMsg(label_left.Text);
            labelright.Text = _diz.TrMsg(labelright.Text);
            labelzoom.Text = _diz.TrMsg(labelzoom.Text);
        }


        /// <summary>
        /// translate depends on the controls that InitializeComponent creates, so the order of
        /// these two calls matters.
        /// </summary>
        public UserControlView()
        {
            InitializeComponent();
            translate();
        }

        /// <summary>
        /// Result is always true; the bitmap comes from the overview control.
        /// </summary>
        public bool saveCleImage(ref System.Drawing.Bitmap bmp)
        {
            userControlCleImg1.saveImg(ref bmp);
            return true;
        }
        /// <summary>
        /// Leaves range unchanged when the start box is empty; otherwise it joins the raw texts,
        /// e.g. "100-200".
        /// </summary>
        public void getChainRange(ref string range)
        {
            if (textBox_inichain.Text.ToString().Length > 0)
            {
                range = textBox_inichain.Text;
                range += "-";
                range += textBox_endchain.Text;
            }
        }
        public string getCurChainageStr()
        {
            return textBox_curprog.Text;
        }

        /// <summary>
        /// Maps Trackbar_pos to an x offset in the overview, where the middle of the range is 0.
        /// Example: range 100 to 200, position 150 gives (-50 + 50) * Scale_x = 0, and position 100
        /// gives -50 * Scale_x.
        /// </summary>
        private double getCurChainageInDraw()
        {
            return (-(_endchain_range - _inichain_range) / 2 + (Trackbar_pos - _inichain_range)) * (userControlCleImg1.Scale_x);
        }

        /// <summary>
        /// Same mapping as getCurChainageInDraw, but for a chainage passed in instead of
        /// Trackbar_pos.
        /// </summary>
        private double getCurChainageInDraw2(double curchainage)
        {
            return (-(_endchain_range - _inichain_range) / 2 + (curchainage - _inichain_range)) * (userControlCleImg1.Scale_x);
        }

        //chiamata alla sub minisectioncode
        bool calculateAllSections()
        {
            // Builds every section in the range, fills the overview and the per-section groups,
            // then resets scales, trackbar size and captions. Returns false, after a message box,
            // when data is missing or the range is rejected.
            bool successRes = false;
            //disegno delle sezioni
            string sec_fol = "";

            // Export state is read only here, so the checkbox must be set before pressing Calcola.
            if (_exportsection3D)
            {
                sec_fol = PointCloudForm.Properties.Settings.Default.last_folder;
                // An empty folder setting leaves the sections' folder relative to the current one.
                if (sec_fol.Length > 0 && sec_fol[sec_fol.Length - 1] != '\\')
                    sec_fol += "\\";
                // Folder is created if missing, then a trailing backslash is added so file names
                // can be appended directly.
                sec_fol += _section3d_folder;
                if (!Directory.Exists(sec_fol))
                { Directory.CreateDirectory(sec_fol); }
                sec_fol += "\\";
            }

            // All three inputs are needed: alignment for position and azimuth, profile for
            // elevation, polyline for distances.
            if (_cleadata._tracciato != null && _cleadata._profile != null
                && _cleadata._secpolylist != null)
            {
                // Results of an earlier run are discarded before the new range is computed.
                _ptDrawList.Clear();
                _planePtGroups.Clear();
                Trackbar_pos = _inichain_range;

                int step = 1;

                // The trackbar counts sections 1 by 1 from the truncated range start. Example:
                // start 100.7 with 5 sections gives Minimum 100 and Maximum 104.
                if (prepareSectionChains())
                {
                    //_sectionchains conetine gia la lista di numeri da 0.x intervalli di _band
                    // quindi imposta solo i valori del contatore di 1 alla volta
                    trackBar1.Minimum = (int)_inichain_range;
                    trackBar1.Maximum = trackBar1.Minimum + _sectionchains.Count - 1;

                    Trackbar_prevVal = (int)Trackbar_pos;

                    trackBar1.SmallChange = step;
                    // Roughly a third of the span per page step, e.g. span 4 gives 4/3 + 1 = 2 in
                    // integer arithmetic.
                    trackBar1.LargeChange = ((trackBar1.Maximum - trackBar1.Minimum) / 3) + 1;

                    // This may raise ValueChanged; the groups were cleared above, so that handler
                    // only redraws the marker at this point.
                    trackBar1.Value = trackBar1.Minimum;
                    trackBar1.TickFrequency = step;
                    _trackbarIndexes.Clear();
                    for (int u = 0; u < _sectionchains.Count; u++)
                    {
                        TrackbarIndex trbarIndex = new TrackbarIndex();
                        // Trackbar value Minimum+u shows group u, e.g. value 102 with Minimum 100
                        // shows the third section.
                        trbarIndex.trackbarIndex = trackBar1.Minimum + (u * step);
                        trbarIndex.planeptGroupIndex = u;
                        _trackbarIndexes.Add(trbarIndex);
                    }

                    // This cursor is reset only after the whole loop, so the UI shows busy for the
                    // entire calculation.
                    this.Cursor = Cursors.WaitCursor;

                    // Starts the horizontal shift at minus half the range so that the sections
                    // spread symmetrically around 0 in the overview, matching
                    // getCurChainageInDraw.
                    double curband = -(_endchain_range - _inichain_range) / 2;

                    //calcolo distanze dal poligono ...
                    _clea.GetDistanceFromZeroMgd(_cleadata._secpolylist,
                       _cleadata._secpolyBulges,
                        _len_e_distanza_asse);

                    // A midline distance of 0 is replaced by 1 before it reaches the overview
                    // control.
                    if (_len_e_distanza_asse[1] == 0)
                        _len_e_distanza_asse[1] = 1;

                    bool firstImg = true;

                    // The chainages are processed in ascending order, so group index u matches
                    // _sectionchains[u].
                    foreach (double curChain in _sectionchains)
                    {
                        System.Collections.ArrayList curdrawpoint = new System.Collections.ArrayList();
                        //calcolo dell'azimuth su tracciato a progressiva e coordinate (x,y) corrente
                        double azimuth = 0;
                        // Must run first: it sets _planeCenterPt, which the plane, band and
                        // distance steps all use.
                        get_align_3DPt(curChain, ref azimuth);

                        //andata a buon fine
                        double coef_a = 0, coef_b = 0, coef_d = 0, modulo_vet = 0;

                        getPlaneData(azimuth, ref coef_a, ref coef_b, ref coef_d, ref modulo_vet);

                        System.Collections.ArrayList planePtlist = new System.Collections.ArrayList();
                        //trova punti in banda
                        int ptnum = getPointsInPCBand(coef_a, coef_b, modulo_vet, ref planePtlist);
                        //  SO DI CHE PIANO SONO
                        if (ptnum > 0)
                        {
                            // Sections with no points nearby write no file.
                            if (_exportsection3D)
                            {
                                string sec_fname = sec_fol;
                                sec_fname += _cleadata._modelName + "_";
                                // Example: model "M1" at chainage 101.5 gives "M1_101_5.dwg".
                                sec_fname += curChain.ToString().Replace('.', '_') + ".dwg";

                                _clea.SavePtInBandAsdwg(planePtlist, sec_fname, Cleadata.PointsColor);
                            }
                            // ptnum is the number of points found; getProjectedPtInPlane uses it
                            // to step through planePtlist.
                            System.Collections.ArrayList projectedPtList = new System.Collections.ArrayList();
                            //andata a buon fine
                            getProjectedPtInPlane(ptnum, planePtlist, coef_a, coef_b, coef_d, ref projectedPtList);

                            planePtlist.Clear();

                            System.Collections.ArrayList ptInSecDistList = new System.Collections.ArrayList();
                            System.Collections.ArrayList planePtDraw = new System.Collections.ArrayList();
                            System.Collections.ArrayList ptList = new System.Collections.ArrayList();

                            // Output lists hold three values per point, and planePtDraw follows
                            // the same layout, of which only the first two are read below.
                            getDistancePtInPlane(projectedPtList, ref ptList, coef_a, coef_b, modulo_vet, ref ptInSecDistList, ref planePtDraw);

                            projectedPtList.Clear();

                            if (ptInSecDistList.Count > 0)
                            {
                                //fai il conto per ogni punto
                                Color retColor = new Color();
                                int k = 0;

                                // k grows by 2 per point, so i1 + k walks a stride of 3: point 0
                                // uses 0,1,2 and point 1 uses 3,4,5.
                                for (int i1 = 0; i1 < ptInSecDistList.Count / 3; i1++)
                                {
                                    double xpos = (double)ptInSecDistList[i1 + k] + curband;
                                    double dimpolyxpos = (double)planePtDraw[i1 + k];
                                    k++;
                                    double zpos = (double)ptInSecDistList[i1 + k];
                                    double dimpolyzpos = (double)planePtDraw[i1 + k];
                                    k++;
                                    double zdizpos = (double)ptInSecDistList[i1 + k];

                                    DrawPt d1, d2;
                                    // Without cloud colours, the colour comes from the third value
                                    // of the triple via the colour bands; otherwise ptList[i1]
                                    // must line up one-to-one with the triples.
                                    if (!Cleadata.PointsColor)
                                    {
                                        getColorFromDistance(zdizpos, _cleadata._colors, out retColor);
                                    }
                                    else
                                    {
                                        //aggiuntaad ogni punto aggiunti anche i colori corrispondenti
                                        PtData rpdata = (PtData)ptList[i1];

                                        retColor = Color.FromArgb(255, rpdata._color[0], rpdata._color[1], rpdata._color[2]);
                                    }
                                    // Overview point: x includes this section's shift, so sections
                                    // appear side by side.
                                    d1 = new DrawPt((float)xpos, (float)zpos, retColor);
                                    _ptDrawList.Add(d1);
                                    //
                                    d2 = new DrawPt((float)dimpolyxpos, (float)dimpolyzpos, retColor);
                                    // Section-view point: raw offset and height, with no
                                    // per-section shift.
                                    curdrawpoint.Add(d2);
                                }
                            }
                            ptInSecDistList.Clear();
                            ptList.Clear();
                        }
                        // A group is added even when nothing was found, so the group indexes stay
                        // aligned with the trackbar indexes.
                        PtDataGroup ptd = new PtDataGroup(curChain, curdrawpoint);
                        _planePtGroups.Add(ptd);

                        // Shows the first section in the section view as soon as it exists.
                        if (firstImg)
                        {
                            PtDataGroup gr = (PtDataGroup)_planePtGroups[0];
                            _sectionview.PtDrawList = gr.PtList;
                            firstImg = false;
                        }

                        // Advances by the same step prepareSectionChains used, so each shift
                        // matches its chainage offset from the range centre.
                        curband += _cleadata._band * _bandwider;
                    }

                    this.Cursor = Cursors.Default;
                    successRes = true;
                }

                else
                {
                    System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Intervallo di calcolo non corretto. Calcolo non eseguito."));
                }

                if (successRes)
                {
                    // Scales the theoretical section length to fill the overview height, and x
                    // uses the same scale to keep proportions, e.g. 213 px over length 10 gives
                    // 21.3 px per unit.
                    userControlCleImg1.Scale_y = (float)(userControlCleImg1.ClientRectangle.Height / _len_e_distanza_asse[0]);
                    userControlCleImg1.Scale_x = userControlCleImg1.Scale_y;
                    userControlCleImg1.CurChainage = getCurChainageInDraw();
                    //Found trackbar length
                    double trbarw = this.ClientRectangle.Width / 3 * 2;

                    // Width / 3 * 2 is integer arithmetic, e.g. 471 gives 314, and the trackbar is
                    // then centred horizontally.
                    if (trbarw > this.ClientRectangle.Width)
                        trbarw = this.ClientRectangle.Width;

                    trackBar1.Width = (int)trbarw;
                    trackBar1.Location = new System.Drawing.Point(
                        (int)((this.ClientRectangle.Width / 2.00) - (trbarw / 2.00)),
                        trackBar1.Location.Y);

                    userControlCleImg1.Theoric_sec_len = _len_e_distanza_asse[0];
                    userControlCleImg1.Midline_distance = _len_e_distanza_asse[1];
                    string thechain = "";
                    getChainRange(ref thechain);
                    // Caption shows the typed range text, not the rounded trackbar bounds.
                    userControlCleImg1.TxtOnImg = _diz.TrMsg("Prog. [m]: ") + "(" + thechain + ")";

                    userControlCleImg1.PtDrawList = _ptDrawList;

                    // Calc runs after the scales, lengths and point list are set, since it reads
                    // them.
                    userControlCleImg1.Calc();

                    userControlCleImg1.Invalidate();
                    userControlCleImg1.Update();

                    // The alignment name is queried with its own code and stored in _alignname for
                    // later trackbar changes.
                    if (_cleadata._tracciato != null)
                    {
                        DatoMgd dd = new DatoMgd();
                        dd.tipo = 22400;
                        _cleadata._tracciato.getDato(dd);

                        _alignname = dd.stringa;

                        _sectionview.Alignname = _alignname;
                    }

                    // Shows the text box chainage, which button_calc_Click set to the range start.
                    _sectionview.TxtOnImg = _diz.TrMsg("Prog. [m]: ") + getCurChainageStr();

                    _sectionview.Invalidate();
                    _sectionview.Update();
                }
            }
            else
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("E' necessario selezionare un tracciato, un profilo e una sezione tipo."));
            }

            return successRes;
        }

        /// <summary>
        /// Builds, for each projected point, a triple of offset along the section line, height
        /// above the plane centre and the point's fourth stored value, then passes the triples to
        /// the native helper. That helper fills ptInDistList, planePtDraw and ptList.
        /// </summary>
        private void getDistancePtInPlane(System.Collections.ArrayList projectedPtList, ref System.Collections.ArrayList ptList, double coef_a, double coef_b, double modulo_vet, ref System.Collections.ArrayList ptInDistList, ref System.Collections.ArrayList planePtDraw)
        {
            //trasform
            double[] draw_pt = new double[projectedPtList.Count * 3];
            // Same stride-3 trick as the caller: index i + pt_k reaches 3i, 3i+1, 3i+2.
            int pt_k = 0;

            for (int i = 0; i < projectedPtList.Count; i++)
            {
                PtData pdata = (PtData)projectedPtList[i];

                // Offset of the projected point along the section line, positive to the right of
                // the alignment (also for an alignment along x, where coef_b is 0).
                double dimpolypt = ((pdata._pt[0] - _planeCenterPt.x) * coef_b - (pdata._pt[1] - _planeCenterPt.y) * coef_a) / modulo_vet;
                // Height is relative to the profile elevation set in get_align_3DPt, so 0 is the
                // alignment's level.
                double zdizpos = pdata._pt[2] - _planeCenterPt.z;

                // Example with azimuth 0 (a = 1, b = 0): a point 2 units above the centre in y
                // gives offset -2.
                draw_pt[i + pt_k] = dimpolypt;
                pt_k++;

                draw_pt[i + pt_k] = zdizpos;            //mm senza quote
                pt_k++;

                draw_pt[i + pt_k] = pdata._pt[3];       //dist punto in pc da dimpoly
            }

            //calcolo delle distanze dalla polyline e dal centro
            _clea.GetPointInDistanceFromPolyMgd(draw_pt,
                            projectedPtList.Count, _cleadata._secpolyBulges,
                            _cleadata._secpolylist, ptInDistList,
                            planePtDraw, projectedPtList, ptList);
        }



        /// <summary>
        /// Projects each band point onto the section plane. Input stride is 3 values (x, y,
        /// distance) without colour, or 6 with three colour channels.
        /// </summary>
        private void getProjectedPtInPlane(
            double pointNum,
            System.Collections.ArrayList ptInPCBandlist,
            double coef_a, double coef_b, double coef_d,
            ref System.Collections.ArrayList projectedPtList)
        {
            //nessun dato di colore
            if (!Cleadata.PointsColor)
            {

                // k grows by 2 per point, so reads start at 3i.
                int k = 0;
                for (int i = 0; i < pointNum; i++)
                {
                    double x = (double)ptInPCBandlist[i + k];
                    k++;
                    double y = (double)ptInPCBandlist[i + k];
                    k++;
                    // Standard projection onto a x + b y + d = 0; with a² + b² = 1, as
                    // getPlaneData always gives, the divisor is 1.
                    double x_new = (x - coef_a * (coef_a * x + coef_b * y + coef_d))
                                              / (Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    double y_new = (y - coef_b * (coef_a * x + coef_b * y + coef_d))
                                              / (Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    double distPt = (double)ptInPCBandlist[i + k];
                    // Signed distance from the plane; its sign tells which side of the section the
                    // point lies on.
                    double distPl = (coef_a * x + coef_b * y + coef_d) /
                                               Math.Sqrt(Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    PtData pdata = new PtData(x_new, y_new, distPt, distPl);
                    projectedPtList.Add(pdata);
                }
            }
            else
            {
                int k = 0;
                for (int i = 0; i < pointNum; i++)
                {
                    double x = (double)ptInPCBandlist[i + k];
                    k++;
                    double y = (double)ptInPCBandlist[i + k];
                    k++;
                    double x_new = (x - coef_a * (coef_a * x + coef_b * y + coef_d))
                                              / (Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    double y_new = (y - coef_b * (coef_a * x + coef_b * y + coef_d))
                                              / (Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    double distPt = (double)ptInPCBandlist[i + k];
                    double distPl = (coef_a * x + coef_b * y + coef_d) /
                                               Math.Sqrt(Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
                    // k grows by 5 per point, so each colour record starts at 6i, e.g. point 1
                    // reads indexes 6 to 11.
                    k++;


                    // Colour entries are unboxed as ushort, so the list must hold boxed ushort
                    // values there.
                    int col1 = (ushort)ptInPCBandlist[i + k];
                    k++;
                    int col2 = (ushort)ptInPCBandlist[i + k];
                    k++;
                    int col3 = (ushort)ptInPCBandlist[i + k];


                    PtData pdata = new PtData(x_new, y_new, distPt, distPl, col1, col2, col3);
                    projectedPtList.Add(pdata);
                }
            }
        }

        //ricalcola
        private void get_align_3DPt(double curChain, ref double azimuth)
        {

            // Created lazily once and then overwritten for each chainage, so the other steps
            // always see the last chainage processed.
            if (_planeCenterPt == null)
                _planeCenterPt = new Point3DMgd();
            //
            azimuth = 0;
            double radius = 0;

            Point3DMgd ptref = new Point3DMgd();
            // Fills the horizontal position and azimuth at curChain; the tangent point and radius
            // are not used here.
            _cleadata._tracciato.getDatiAProg(curChain, _planeCenterPt, ref azimuth, ptref, ref radius);

            DatoMgd dat = new DatoMgd();
            dat.tipo = 3148;
            //getDato mi da' il valore di elevazione nella corrente curChain
            // profile , accede da una classe generica IElementoGrafico e fa dei casting
            _cleadata._profile.getDato(curChain, dat);
            // Elevation from the profile at the same chainage completes the 3D centre.
            _planeCenterPt.z = dat.reale;
        }

        /// <summary>
        /// Vertical plane through the centre with horizontal normal (cos azimuth, sin azimuth);
        /// modulo_vet is therefore always 1.
        /// </summary>
        private void getPlaneData(double azimuth, ref double coef_a, ref double coef_b, ref double coef_d, ref double modulo_vet)
        {
            coef_a = coef_b = coef_d = 0;

            coef_a = Math.Cos(azimuth);
            coef_b = Math.Sin(azimuth);
            coef_d = -coef_a * _planeCenterPt.x - coef_b * _planeCenterPt.y;
            modulo_vet = Math.Sqrt(Math.Pow(coef_a, 2) + Math.Pow(coef_b, 2));
        }

        /// <summary>
        /// Takes a segment of length 2·_gamma through the centre along (-b, a), which lies in the
        /// plane, and its axis-aligned bounding box, then asks the helper for cloud points near it.
        /// </summary>
        private int getPointsInPCBand(double coef_a, double coef_b, double modulo_vet, ref System.Collections.ArrayList ptInPCBandlist)
        {
            double[] pt_start_m = new double[3];
            // Example: azimuth 0 with _gamma 15 gives ends (cx, cy+15) and (cx, cy-15).
            pt_start_m[0] = _planeCenterPt.x + _gamma * (-coef_b / modulo_vet);
            pt_start_m[1] = _planeCenterPt.y + _gamma * (coef_a / modulo_vet);

            double[] pt_start_p = new double[3];
            pt_start_p[0] = _planeCenterPt.x - _gamma * (-coef_b / modulo_vet);
            pt_start_p[1] = _planeCenterPt.y - _gamma * (coef_a / modulo_vet);

            // Min and max are taken per axis, so the box is correct for any azimuth sign.
            double[] min_start_pt = new double[3];
            if (pt_start_m[0] <= pt_start_p[0])
            {
                min_start_pt[0] = pt_start_m[0];
            }
            else
            {
                min_start_pt[0] = pt_start_p[0];
            }

            if (pt_start_m[1] <= pt_start_p[1])
            {
                min_start_pt[1] = pt_start_m[1];
            }
            else
            {
                min_start_pt[1] = pt_start_p[1];
            }


            double[] max_start_pt = new double[3];
            if (pt_start_m[0] >= pt_start_p[0])
            {
                max_start_pt[0] = pt_start_m[0];
            }
            else
            {
                max_start_pt[0] = pt_start_p[0];
            }

            if (pt_start_m[1] >= pt_start_p[1])
            {
                max_start_pt[1] = pt_start_m[1];
            }
            else
            {
                max_start_pt[1] = pt_start_p[1];
            }

            // Search width is 1.5 times the band step.
            double newbandwidth = _cleadata._band * 1.5;

            return _clea.GetModelPointNearPolyMgd(min_start_pt, max_start_pt, newbandwidth, pt_start_m, pt_start_p, ptInPCBandlist, Cleadata.PointsColor);

        }

        /// <summary>
        /// The first band whose range holds dist wins, with a closed lower and open upper bound,
        /// e.g. bands [0,1) and [1,2) put 1.0 in the second; no match gives black.
        /// </summary>
        private void getColorFromDistance(double dist, List<ColorData> colors, out Color col)
        {
            col = System.Drawing.Color.Black;

            for (int i = 0; i < colors.Count; i++)
            {
                if (dist >= colors[i]._from && dist < colors[i]._to)
                {
                    col = colors[i]._col;
                    break;
                }
            }
        }

        /// <summary>
        /// The spinner value becomes the overview zoom, which is redrawn at once.
        /// </summary>
        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            //altspin
            ScalaDisegno = (float)numericUpDown1.Value;
        }

        //method to prepare the incremental interval to calc
        private bool prepareSectionChains()
        {
            // Each chainage from the start is added while it is at most end + 0.01, so float drift
            // still keeps the end. Example: 100 to 102 with step 0.5 gives 5 chainages.
            bool success = false;
            _sectionchains.Clear();

            // Both ends must lie within the alignment bounds and start must be below end; with
            // both bounds still 0 nothing passes.
            if (_inichain_range >= _inichain_align && _inichain_range <= _endchain_align)
            {
                if (_endchain_range >= _inichain_align && _endchain_range <= _endchain_align)
                {
                    if (_inichain_range < _endchain_range)
                    {
                        double curend = _inichain_range;
                        while (curend <= _endchain_range + 0.01)
                        {
                            _sectionchains.Add(curend);
                            curend += _cleadata._band * _bandwider;
                            success = true;
                        }
                    }
                }
            }
            return success;

        }

        /// <summary>
        /// Only records and clamps; the section change itself happens in ValueChanged.
        /// </summary>
        private void trackBar1_Scroll(object sender, EventArgs e)
        {
            //solo registra il valore dello scorrimento
            //l'effettiva lista in _trackbarIndexes non è un intevallo continuo
            Trackbar_prevVal = trackBar1.Value;
            if (trackBar1.Value < trackBar1.Minimum)
            {
                trackBar1.Value = trackBar1.Minimum;
                return;
            }

            if (trackBar1.Value > trackBar1.Maximum)
            {
                trackBar1.Value = trackBar1.Maximum;
            }

        }

        /// <summary>
        /// Finds the mapping entry for the new value, shows its group and chainage, then moves the
        /// overview marker and refreshes the section view.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, EventArgs e)
        {
            //caso generale di scroll in allineamento con tutte le progressive
            this.Cursor = Cursors.WaitCursor;
            foreach (TrackbarIndex ind in _trackbarIndexes)
            {
                if (ind.trackbarIndex <= trackBar1.Maximum && ind.trackbarIndex >= trackBar1.Minimum)
                {
                    if (ind.trackbarIndex == trackBar1.Value)
                    {
                        // Before any calculation the group list is empty, so only the redraw below
                        // happens.
                        if (_planePtGroups.Count > 0)
                        {
                            PtDataGroup git = (PtDataGroup)_planePtGroups[ind.planeptGroupIndex];
                            _sectionview.PtDrawList = git.PtList;
                            Trackbar_pos = git.Chainage;
                            textBox_curprog.Text = git.Chainage.ToString();
                            textBox_curprog.Update();
                        }
                        break;
                    }
                }
            }
            // Uses Trackbar_pos, updated just above when a group was found.
            userControlCleImg1.CurChainage = getCurChainageInDraw();
            userControlCleImg1.Calc();
            //
            userControlCleImg1.Invalidate();
            userControlCleImg1.Update();

            _sectionview.Alignname = _alignname;
            _sectionview.TxtOnImg = _diz.TrMsg("Prog. [m]: ") + textBox_curprog.Text;
            _sectionview.Invalidate();
            _sectionview.Update();

            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Text that doesn't parse leaves the previous range value in place, so the range can
        /// differ from what the box shows.
        /// </summary>
        private void textBox_inichain_TextChanged(object sender, EventArgs e)
        {
            double curv = 0;
            if (double.TryParse(textBox_inichain.Text.ToString(), out curv))
            {
                _inichain_range = curv;
            }

        }

        private void textBox_endchain_TextChanged(object sender, EventArgs e)
        {
            double curv = 0;
            if (double.TryParse(textBox_endchain.Text.ToString(), out curv))
            {
                _endchain_range = curv;
            }
        }

        /// <summary>
        /// Shows the range start first, since the first computed section is at that chainage.
        /// </summary>
        private void button_calc_Click(object sender, EventArgs e)
        {
            this.Cursor = Cursors.WaitCursor;
            textBox_curprog.Text = _inichain_range.ToString();
            textBox_curprog.Update();

            calculateAllSections();
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Forwards resizes so the overview can recompute its layout.
        /// </summary>
        private void UserControlView_Resize(object sender, EventArgs e)
        {
            userControlCleImg1.UserControlCleImg_Resize(sender, e);
        }

        private void userControlCleImg1_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Only mirrors the checkbox; calculateAllSections reads the flag once per run.
        /// </summary>
        private void checkBox_sec3d_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox_sec3d.Checked)
                Exportsection3D = true;
            else
                Exportsection3D = false;
        }


        private void UserControlView_Load(object sender, EventArgs e)
        {
            // Tooltip timings in milliseconds: shown for 5 s, after 1 s, with 0.5 s between
            // controls.
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(numericUpDown1, _diz.TrMsg("Zoom dei punti, imposta prima di Calcola"));
            toolTip1.SetToolTip(labelzoom, _diz.TrMsg("Zoom dei punti, imposta prima di Calcola"));
            toolTip1.SetToolTip(checkBox_sec3d, _diz.TrMsg("Salva punti 3D, imposta  prima di Calcola"));
            toolTip1.SetToolTip(button_calc, _diz.TrMsg("Calcola punti dell'intervallo scelto"));
            toolTip1.SetToolTip(textBox_inichain, _diz.TrMsg("Definisci inizio intervallo di calcolo"));
            toolTip1.SetToolTip(textBox_endchain, _diz.TrMsg("Definisci fine intervallo di calcolo"));
            toolTip1.SetToolTip(textBox_curprog, _diz.TrMsg("Progressiva corrente su intervallo calcolato"));
            toolTip1.SetToolTip(label_curprog, _diz.TrMsg("Progressiva corrente su intervallo calcolato"));
            toolTip1.SetToolTip(trackBar1, _diz.TrMsg("Modifica progr. corrente con freccia sinistra o destra"));

        }
    }
}
