/*
 * Collects the world coordinates of two laser positions and a support point, typed into a
 * three-row grid or loaded from a text file, together with a prism elevation offset and a point
 * cloud entity chosen in the host, and uses them to georeference a zfs or fls scan. The OK handler
 * reads the scan header, calls LoadParam to fill _param from the grid, and then calls
 * ApplyRotoTransla. ApplyRotoTransla locates the support point in the scan image, lets the user
 * pick targets in an image form, and then either applies a rototranslation (zfs) or builds a
 * three-point Registration for an SVD form (fls). The methods share _fullpathname, _format_type,
 * _idizf, _param and _entitySetter, so LoadParam must run before ApplyRotoTransla. The form
 * registers itself in CRunningFormReference and as an observer in AddData, and undoes both in its
 * FormClosed handler.
 */
using Quatania.CDTranslatorMgd;
using Dizfs_namespaceMgd;
using PointCloudSetter;
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace PointCloudForm
{
    /// <summary>
    /// Implements IObserver so that CRunningFormReference.listViewSubject can call UpdateListView;
    /// AddData registers the instance and CGeorefForm_FormClosed removes it.
    /// </summary>
    public class CGeorefForm : Form, IObserver
    {
        //private form members
        private CSetter _entitySetter;
        /// <summary>
        /// Name of the chosen point cloud entity. It stays null until a selection returns a
        /// non-empty name, and both the OK handler and buttongeoref2_Click stop while it is null.
        /// </summary>
        private string _modelName;

        //property members
        public GeoParam _param;
        /// <summary>
        /// Translation dictionary set in the constructor before any control exists; every
        /// user-facing caption and most messages go through its TrMsg.
        /// </summary>
        private IDizionarioMgd _diz;

        /// <summary>
        /// Plain wrappers over the private fields below; the OK handler overwrites the backing
        /// fields while it splits the selected path into folder and file name.
        /// </summary>
        public string Pathname { get => _pathname; set => _pathname = value; }
        public string Fullpathname { get => _fullpathname; set => _fullpathname = value; }
        public string FileName { get => _fileName; set => _fileName = value; }
        public IDizf Idizf { get => _idizf; set => _idizf = value; }
        public FormatType Format_type { get => _format_type; set => _format_type = value; }

        /// <summary>
        /// Folder used as InitialDirectory by the open-file dialogs; each dialog handler strips the
        /// file name from the chosen path before storing it here.
        /// </summary>
        private string _lastOpenFilePath;
        private string _pathname;
        private string _fullpathname;
        private IDizf _idizf;
        private string _fileName;
        /// <summary>
        /// Set by Util.SelectFormat in the OK handler; it decides which of the zfs or fls branches
        /// run there and in ApplyRotoTransla.
        /// </summary>
        private FormatType _format_type;

        //designer members
        private IContainer components;
        /// <summary>
        /// Holds exactly three rows, Laser1, Laser2 and the support point, in that order. User row
        /// adding and deleting is off, and LoadParam and buttonselfile_Click address the rows by
        /// index 0, 1 and 2, with X, Y and Z in cells 1 to 3.
        /// </summary>
        private DataGridView dataGridViewgeo;
        private TextBox cloudtbox;
        private ToolStrip toolStrip1;
        private ToolStripButton toolStripOk;
        private ToolStripButton toolStripCancel;
        private ToolStripButton toolStriphelp;
        private Button button_SelectEntity;
        private Label selectlabel;
        private Label labelSelectfile;
        private TextBox textBoxptfile;
        private Button buttonselfile;
        private Label labelprysmquote;
        /// <summary>
        /// Prism elevation difference, in metres per its label; LoadParam subtracts it from both
        /// laser Z values.
        /// </summary>
        private TextBox textBoxprysmelev;
        private DataGridViewTextBoxColumn point;
        private DataGridViewTextBoxColumn x_coord;
        private DataGridViewTextBoxColumn y_coord;
        private DataGridViewTextBoxColumn z_coord;

        /// <summary>
        /// Order matters here: _diz must exist before translateStrings, the controls must exist
        /// before translateStrings and AddData, and AddData creates the _entitySetter that the
        /// selection call below uses.
        /// </summary>
        public CGeorefForm()
        {
            _lastOpenFilePath = "";
            _pathname = "";
            _fullpathname = "";
            _fileName = "";
            _diz = (IDizionarioMgd) IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
 
            InitializeComponent();
            translateStrings();
            AddData();
            //get entity name
            string entityname = _entitySetter.SelectUniqueEntityDataMgd();
            if (entityname != "") //se entityname == "" è stato premuto il cancel
            {
                long id = 0;
                _entitySetter.GetUniqueEntityDataId(ref id);
                _modelName = entityname;
                cloudtbox.Text = _modelName;
            }
        }

        /// <summary>
        /// Uses each designer caption as the lookup key for its translation, so it must run after
        /// InitializeComponent and only once; a second call would pass already translated text as
        /// the key.
        /// </summary>
        private void translateStrings()
        {
            //form
            Text = _diz.TrMsg(Text);

            //controls
            labelSelectfile.Text = _diz.TrMsg(labelSelectfile.Text);
            selectlabel.Text = _diz.TrMsg(selectlabel.Text);
            labelprysmquote.Text = _diz.TrMsg(labelprysmquote.Text);
            toolStripOk.Text = _diz.TrMsg(toolStripOk.Text);
            toolStripCancel.Text = _diz.TrMsg(toolStripCancel.Text);
            // Only the first column header is translated; the X, Y and Z headers keep their
            // designer text.
            point.HeaderText = _diz.TrMsg(point.HeaderText);
        }

        /// <summary>
        /// Runs the whole georeferencing: it checks the entity, reads the scan size and angles for
        /// the detected format, splits the path, loads _param from the grid and hands everything to
        /// ApplyRotoTransla. Each failure shows a message and returns, and the finally block still
        /// closes the dialog.
        /// </summary>
        private void toolStripOk_Click(object sender, EventArgs e)
        {
            // With ShowDialog, a non-None DialogResult ends the modal loop once this handler
            // returns, also on the early returns below. It is set last: Mono raises the close
            // events (which dispose the setter) as soon as it is set.
            try
            {
            if (_modelName == null)
            {
                MessageBox.Show(_diz.TrMsg("Nessuna nuvola punti selezionata!"));
                return;
            }

            // Stores the current offset in the settings; LoadParam reparses the text box and
            // stores it again.
            Properties.Settings.Default.zf_prysmelev = Util.Prysmelev;
            Cursor.Current = Cursors.WaitCursor;

            // For zfs files the four angle values stay zero, because ApplyRotoTransla then takes
            // its angles from _idizf instead of from these arguments.
            int height = 0;
            int width = 0;
            double horPerPixel = 0;
            double angLenPix = 0;
            double horFromAngle = 0;
            double vertAngRow = 0;
            string message = "";
            // Util.SelectFormat gets the path, message and format by reference and may set all
            // three; a false result stops before any file is opened.
            if (!Util.SelectFormat(ref _fullpathname, ref message, ref _format_type))
            {
                MessageBox.Show("File format not managed in rototranslation: " + _fullpathname);
                return;
            }

            // A new IDizf is taken from the factory on each run and kept in _idizf, which
            // ApplyRotoTransla reads later; GetGeneralData returning 0 counts as a read failure.
            if (_format_type == FormatType.zfs)
            {
                //get IDizf interface
                IDizfFactoryMgd factory = IDizfFactoryMgd.getFactory();
                _idizf = factory.getDizf();
                if (_idizf.GetGeneralData(_fullpathname) == 0)
                {
                    MessageBox.Show("Error in reading " + _fullpathname);
                    return;
                }

                //costanti
                width = _idizf.GetImgWidth();
                height = _idizf.GetImgHeight();
            }
            else if (_format_type == FormatType.fls)
            {
                PCFormat_Management.FaroManagerMgd faroManager = new PCFormat_Management.FaroManagerMgd();
                string faroMethod = "GetRowNumColNum";
                int override_resx = 0;
                // The same array is filled by GetGeneralData and read below by fixed index, so the
                // order in the comment must match the reader.
                double[] rz_parms = new double[6]; //rowNum,colNum,horFromAngle,horToAngle,vertFromAngle,vertToAngle
                if (faroManager.GetGeneralData(faroMethod, _fullpathname, override_resx, rz_parms) == 0)
                {
                    MessageBox.Show("Error in reading " + _fullpathname);
                    return;
                }

                //costanti
                height = (int)rz_parms[0];
                width = (int)rz_parms[1];
                horFromAngle = rz_parms[2];
                // The horizontal step always spreads a full turn over the columns, whatever
                // rz_parms[2] and rz_parms[3] hold: 10000 columns give 2π/10000 ≈ 0.000628 rad per
                // column.
                horPerPixel = 2*Math.PI/width;
                vertAngRow = rz_parms[4];
                angLenPix = rz_parms[5];
                // The vertical step is the absolute value of rz_parms[5] divided by the row count;
                // for example 2.6 over 4000 rows gives 0.00065 rad per row.
                angLenPix = Math.Abs(angLenPix / height);
            }

            // Needs a separator in the path and a three-character extension. Example:
            // "C:\scan\a.fls" gives _fileName "a" and _pathname "C:\scan\", with the trailing
            // separator kept.
            _fileName = _fullpathname.Substring(_fullpathname.LastIndexOf(Path.DirectorySeparatorChar));
            _fileName = _fileName.Remove(0, 1);
            _fileName = _fileName.Substring(0, _fileName.Length - 4); //rimuovo l'estensione
            _pathname = _fullpathname.Remove(_fullpathname.LastIndexOf(Path.DirectorySeparatorChar) + 1, _fileName.Length + 4);
            // Must come before ApplyRotoTransla, which reads the laser and target coordinates from
            // _param.
            LoadParam();

            // Filled in place by ApplyRotoTransla, which writes the local target coordinates into
            // this array.
            double[] local_contact = new double[3] { 0, 0, 0 };
            ApplyRotoTransla(horFromAngle, vertAngRow, horPerPixel, angLenPix, width, height, local_contact);

            Cursor.Current = Cursors.Default;
            }
            finally
            {
                DialogResult = DialogResult.OK; //chiudo il tool
            }
        }

        /// <summary>
        /// Finds where the support point falls in the scan image, shows that image so the user can
        /// pick the targets, reads their local coordinates, and then georeferences: zfs through
        /// SetPC_RotTranslaMgd3, fls through a Registration shown in an SVD form. local_target
        /// needs at least three elements and receives the local coordinates of the first target.
        /// </summary>
        public void ApplyRotoTransla(double hor_fromangle_rad, double vert_fromangle_rad, double hor_radperpixel,
            double vert_radperpixel, int numCols, int numRows, double[] local_target)
        {
            // Creates a setter when none exists, so the method can run even if AddData has not
            // been called.
            if (_entitySetter == null) _entitySetter = new CSetter();

            // Stay -1 unless the pixel lookup below writes a position.
            int target1x = -1;
            int target1y = -1;
            int xstart = 0;
            int ystart = 0;

            // These stay zero and are handed unchanged to the image form.
            int resultObjID = 0;
            int height = 0;
            int width = 0;
            int width_polling = 0;

            // All four stay zero for zfs; the fls path fills l1, l2 and t1 from _param and t2 once
            // the second target is known.
            double[] l1 = new double[3];
            double[] l2 = new double[3];
            double[] t1 = new double[3];
            double[] t2 = new double[3];

            if (_format_type == FormatType.zfs)
            {
                // The zfs lookup takes all its angles from _idizf and ignores the angle arguments
                // of this method.
                _entitySetter.GetPixFromWcsMgd2(_idizf.GetHorFromAngle(), _idizf.GetVertFromAnglerad(), _idizf.GetHorPerPixel(), _idizf.GetVertPerPixel(),
                    _param.getLaser1(), _param.getLaser2(), _param.getTarget(), numCols, numRows, ref target1x, ref target1y);

                width = _idizf.GetImgWidth();
                height = _idizf.GetImgHeight();
            }
            else if (_format_type == FormatType.fls)
            {
                l1 = _param.getLaser1();
                l2 = _param.getLaser2();
                t1 = _param.getTarget();

                // Laser2 is passed before Laser1 here, the reverse of the order in the zfs call
                // above.
                _entitySetter.GetFaroPixFromWcs3Pt(hor_fromangle_rad, vert_fromangle_rad, hor_radperpixel, vert_radperpixel,
                    l2, l1, t1, numCols, numRows, ref target1x, ref target1y);
                width = numCols;
                height = numRows;
            }

            // The using block disposes the image form once its dialog has closed.
            using (PointCloud_ImgForm ptCloudImgForm = new PointCloud_ImgForm(resultObjID, width, width_polling,
                height, _pathname, _fileName, xstart, ystart,
                target1x, target1y, _format_type))
            {

            ptCloudImgForm.Text += ": " + _fileName;
            // Only OK leads to reading local coordinates; on any other result local_target keeps
            // its incoming values, and the georeferencing step after this block still runs.
            if (ptCloudImgForm.ShowDialog() == DialogResult.OK)
            {
                int xtable = 0;
                int ytable = 0;
                // Converts the picked image pixel to table indices; only the zfs branch reads
                // xtable and ytable, while the fls branch passes the picked pixel straight to
                // ReadSinglePoint.
                Util.FromImg2FileTbl(_format_type, ptCloudImgForm.Xtarget, ptCloudImgForm.Ytarget,
                    numCols, ref xtable, ref ytable, _idizf);

                if (_format_type == FormatType.zfs)
                {
                    _entitySetter.GetLocalPtFromzfsMgd(xtable, ytable, _fullpathname, local_target);
                }
                else if (_format_type == FormatType.fls)
                {
                    int nscans = 0;
                    int scan = 0;
                    int tablex = 1;
                    int tabley = 2;
                    PCFormat_Management.FaroManagerMgd faroManager = new PCFormat_Management.FaroManagerMgd();
                    // Receives six values per read, of which the first three are copied as local
                    // X, Y and Z; the array is reused for the second target.
                    double[] dataPt = new double[6];
                    faroManager.ReadSinglePoint(_fullpathname, nscans, scan, ptCloudImgForm.Xtarget, ptCloudImgForm.Ytarget, tablex, tabley, dataPt);
                    local_target[0] = dataPt[0];
                    local_target[1] = dataPt[1];
                    local_target[2] = dataPt[2];

                    // Both coordinates at -1 mean the second target was not picked; t2 is then set
                    // to 2 on each axis after the message.
                    if (ptCloudImgForm.XTarget2 == -1 && ptCloudImgForm.YTarget2 == -1)
                    {
                        MessageBox.Show(_diz.TrMsg("Target 2 non selezionato, inserire coordinate locali in dialogo"));
                        t2[0] = 2;
                        t2[1] = 2;
                        t2[2] = 2;
                    }
                    else
                    {
                        faroManager.ReadSinglePoint(_fullpathname, nscans, scan, ptCloudImgForm.XTarget2, ptCloudImgForm.YTarget2, tablex, tabley, dataPt);
                        t2[0] = dataPt[0];
                        t2[1] = dataPt[1];
                        t2[2] = dataPt[2];
                    }
                }
            }
            }

            // Runs whatever the image dialog returned, using the local_target values as they are
            // at this point.
            if (_format_type == FormatType.zfs)
            {
                _entitySetter.SetPC_RotTranslaMgd3(_idizf.GetHorFromAngle(), _param.getLaser1(), _param.getLaser2(), _param.getTarget(), local_target);
            }
            else if (_format_type == FormatType.fls)
            {
                // The laser's local coordinates are the origin, which fits AddPtData: it measures
                // local target distances from the origin and world distances from the laser.
                double[] vt1 = new double[3] { 0, 0, 0 };
                Registration regi = null;
                AddPtData(ref regi, local_target, l1, vt1, l2, t2, t1);

                // The SVD form receives the filled registration and is disposed when its dialog
                // closes.
                using (PointCloud_SVDForm ptCloudFrm = new PointCloud_SVDForm(regi))
                    ptCloudFrm.ShowDialog();
            }
        }

        /// <summary>
        /// Builds a Registration holding two JoinData sets: the origin set (IsDest 0) with local
        /// coordinates and the destination set (IsDest 1) with world coordinates. Each set holds
        /// three points in the same order, target1, laser, target2, so they pair up by position.
        /// Both target local vectors are rescaled in place first, which also changes the caller's
        /// arrays. The method always returns true.
        /// </summary>
        private bool AddPtData(ref Registration registration,
            double[] target1_ucs, double[] target1_wcs,
            double[] laser_ucs, double[] laser_wcs,
            double[] target2_ucs, double[] target2_wcs)
        {
            registration = new Registration();

            JoinData data_orig = new JoinData();
            data_orig.IsDest = 0;
            data_orig.ModelName = _modelName;
            data_orig.Modelpath = Pathname;
            data_orig.Extension = ".fls";

            // The local target vector keeps its direction but gets the length of the world
            // distance from laser to target. Example: local (3,4,0) has length 5, and a world
            // distance of 10 gives a factor of 2 and (6,8,0). A zero local vector makes the
            // coordinates NaN.
            double module1 = Math.Sqrt(Math.Pow(target1_ucs[0], 2) + Math.Pow(target1_ucs[1], 2) + Math.Pow(target1_ucs[2], 2));
            double module10 = Math.Sqrt(Math.Pow(target1_wcs[0] - laser_wcs[0], 2) + Math.Pow(target1_wcs[1] - laser_wcs[1], 2) + Math.Pow(target1_wcs[2] - laser_wcs[2], 2));

            target1_ucs[0] *= module10 / module1;
            target1_ucs[1] *= module10 / module1;
            target1_ucs[2] *= module10 / module1;

            // Same scaling for the second target; the (2,2,2) fallback has length √12 ≈ 3.464.
            double module2 = Math.Sqrt((target2_ucs[0]) * (target2_ucs[0]) + (target2_ucs[1]) * (target2_ucs[1]) + (target2_ucs[2]) * (target2_ucs[2]));
            double module20 = Math.Sqrt(Math.Pow(target2_wcs[0] - laser_wcs[0], 2) + Math.Pow(target2_wcs[1] - laser_wcs[1], 2) + Math.Pow(target2_wcs[2] - laser_wcs[2], 2));

            target2_ucs[0] *= module20 / module2;
            target2_ucs[1] *= module20 / module2;
            target2_ucs[2] *= module20 / module2; 

            int idData = 1;
            PointData p1 = new PointData();       //1° punto
            // ToString formats with the current culture, so the decimal separator in the stored
            // text follows the thread culture.
            p1.X = target1_ucs[0].ToString();
            p1.Y = target1_ucs[1].ToString();
            p1.Z = target1_ucs[2].ToString();
            p1.Weight = 1;
            p1.Name = "orig_target1";
            data_orig.Pts.Add(p1);
            idData++;

            PointData p2 = new PointData();
            p2.X = laser_ucs[0].ToString();
            p2.Y = laser_ucs[1].ToString();
            p2.Z = laser_ucs[2].ToString();
            p2.Weight = 1;
            p2.Name = "orig_laser";
            data_orig.Pts.Add(p2);
            idData++;

            PointData p3 = new PointData();
            p3.X = target2_ucs[0].ToString();
            p3.Y = target2_ucs[1].ToString();
            p3.Z = target2_ucs[2].ToString();
            p3.Weight = 1;
            p3.Name = "orig_target2";
            data_orig.Pts.Add(p3);

            // The origin set goes in first and the destination set second.
            registration.PcDatas.Add(data_orig);

            JoinData data_dest = new JoinData();
            data_dest.IsDest = 1;
            data_dest.ModelName = _modelName;
            data_dest.Modelpath = Pathname;
            data_dest.Extension = ".fls";

            idData = 1;
            PointData p1d = new PointData();       //1° punto
            p1d.X = target1_wcs[0].ToString();
            p1d.Y = target1_wcs[1].ToString();
            p1d.Z = target1_wcs[2].ToString();
            p1d.Weight = 1;
            p1d.Name = "dest_target1";
            data_dest.Pts.Add(p1d);
            idData++;

            PointData p2d = new PointData();       //2° punto
            p2d.X = laser_wcs[0].ToString();
            p2d.Y = laser_wcs[1].ToString();
            p2d.Z = laser_wcs[2].ToString();
            p2d.Weight = 1;
            p2d.Name = "dest_laser";
            data_dest.Pts.Add(p2d);
            idData++;

            PointData p3d = new PointData();       //3° punto
            p3d.X = target2_wcs[0].ToString();
            p3d.Y = target2_wcs[1].ToString();
            p3d.Z = target2_wcs[2].ToString();
            p3d.Weight = 1;
            p3d.Name = "dest_target2";
            data_dest.Pts.Add(p3d);

            registration.PcDatas.Add(data_dest);
            return true;
        }

        /// <summary>
        /// Creates the setter, registers the form as the running instance and as an observer, fills
        /// the three grid rows with zeros, and loads the prism offset from the settings.
        /// </summary>
        private void AddData()
        {
            _entitySetter = new CSetter();
            // GetIfCreated reports the form as existing from here until CGeorefForm_FormClosed
            // clears the reference.
            CRunningFormReference.georefForm = this;
            CRunningFormReference.listViewSubject.RegisterObserver(this);

            cloudtbox.Text = _diz.TrMsg("Nessuna Entita' Selezionata");

            // LoadParam and buttonselfile_Click rely on this row order: Laser1 at 0, Laser2 at 1,
            // support point at 2.
            int newrow = dataGridViewgeo.Rows.Add(); //laser1
            DataGridViewRow row = dataGridViewgeo.Rows[newrow];
            row.Cells[0].Value = "Laser1";
            row.Cells[1].Value = 0.0;
            row.Cells[2].Value = 0.0;
            row.Cells[3].Value = 0.0;

            newrow = dataGridViewgeo.Rows.Add(); //laser2
            row = dataGridViewgeo.Rows[newrow];
            row.Cells[0].Value = "Laser2";
            row.Cells[1].Value = 0.0;
            row.Cells[2].Value = 0.0;
            row.Cells[3].Value = 0.0;

            newrow = dataGridViewgeo.Rows.Add(); //target
            row = dataGridViewgeo.Rows[newrow];
            row.Cells[0].Value = _diz.TrMsg("Punto di supporto"); ;
            row.Cells[1].Value = 0.0;
            row.Cells[2].Value = 0.0;
            row.Cells[3].Value = 0.0;

            // Setting the text raises TextChanged, wired in InitializeComponent, so Util.Prysmelev
            // takes the stored value at once.
            textBoxprysmelev.Text = Properties.Settings.Default.zf_prysmelev.ToString();
        }

        /// <summary>
        /// Parses each grid cell into _param. A null cell leaves the previous _param value, while
        /// text that does not parse becomes 0; for example "abc" sets that coordinate to 0. Parsing
        /// uses the current culture, so "1,5" and "1.5" may read differently. It always returns
        /// true.
        /// </summary>
        public bool LoadParam()
        {
            if (_param == null) _param = new GeoParam();

            double value;

            if (dataGridViewgeo.Rows[0].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[0].Cells[1].Value.ToString(), out value);
                _param.setLaser1X(value);
            }
            if (dataGridViewgeo.Rows[0].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[0].Cells[2].Value.ToString(), out value);
                _param.setLaser1Y(value);
            }
            if (dataGridViewgeo.Rows[0].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[0].Cells[3].Value.ToString(), out value);
                _param.setLaser1Z(value);
            }

            if (dataGridViewgeo.Rows[1].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[1].Cells[1].Value.ToString(), out value);
                _param.setLaser2X(value);
            }
            if (dataGridViewgeo.Rows[1].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[1].Cells[2].Value.ToString(), out value);
                _param.setLaser2Y(value);
            }
            if (dataGridViewgeo.Rows[1].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[1].Cells[3].Value.ToString(), out value);
                _param.setLaser2Z(value);
            }
            if (dataGridViewgeo.Rows[2].Cells[1].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[2].Cells[1].Value.ToString(), out value);
                _param.setTargetX(value);
            }
            if (dataGridViewgeo.Rows[2].Cells[2].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[2].Cells[2].Value.ToString(), out value);
                _param.setTargetY(value);
            }
            if (dataGridViewgeo.Rows[2].Cells[3].Value != null)
            {
                double.TryParse(dataGridViewgeo.Rows[2].Cells[3].Value.ToString(), out value);
                _param.setTargetZ(value);
            }

            double valuezf_prysmelev;
            // Reparses the text box so the offset used below matches what is shown, even if
            // TextChanged did not run.
            double.TryParse(textBoxprysmelev.Text, out valuezf_prysmelev);
            Util.Prysmelev = valuezf_prysmelev;

            // Example: Laser1 Z 102.50 and an offset of 1.50 give 101.00. Since Z is reread from
            // the grid first, repeated calls do not subtract twice while the Z cells hold values.
            _param.setLaser1Z(_param.getLaser1Z() - Util.Prysmelev);
            _param.setLaser2Z(_param.getLaser2Z() - Util.Prysmelev);

            Properties.Settings.Default.zf_prysmelev = valuezf_prysmelev;

            return true;
        }

        //IObserver members
        public void UpdateListView(string modelName, string[] pointsSelectionName, string[] pointsSelectedName)
        {
            // Notifications for other models are ignored by this name comparison.
            if (_modelName == modelName)
            {
                foreach (string pointName in pointsSelectionName)
                {
                    if (pointName == "") continue;
                }
            }
        }


        //CGeorefForm method
        public static int GetIfCreated()
        {
            //return 1 if the form already exists, 0 otherwise
            if (CRunningFormReference.georefForm == null) return 0;
            return 1;
        }

        /// <summary>
        /// Close raises FormClosed, which releases the setter and unregisters the form.
        /// </summary>
        private void toolStripCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.No;
            Close();
        }

        private void toolStriphelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up in a Help folder beside the executing assembly; the topic
            // name goes through TrMsg, so it can differ per language.
            string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            path += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, path, _diz.TrMsg("Georeferenziazione_Nuvola_Punti_cd_zfgeo_.htm"));
        }

        /// <summary>
        /// Hides the form while the host selection runs and shows it again afterwards, also when
        /// the selection is cancelled.
        /// </summary>
        private void button_SelectEntity_Click(object sender, EventArgs e)
        {
            Visible = false;
            string entityname = _entitySetter.SelectEntityDataMgd();
            if (entityname != "") //se entityname == "" è stato premuto il cancel
            {
                _modelName = entityname;
                cloudtbox.Text = _modelName;
            }
            Visible = true;
        }

        /// <summary>
        /// The setter is reset, refreshed and disposed here, so nothing may use _entitySetter after
        /// the form has closed.
        /// </summary>
        private void CGeorefForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            _entitySetter.ResetSelectionMgd();
            _entitySetter.RefreshMgd();
            _entitySetter.Dispose();

            CRunningFormReference.listViewSubject.RemoveObserver(this);
            CRunningFormReference.georefForm = null;
        }

        /// <summary>
        /// Lets the user pick a points file and writes its three coordinate triples into the grid
        /// as strings; LoadParam parses them later.
        /// </summary>
        private void buttonselfile_Click(object sender, EventArgs e)
        {
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Filter = "Binary Files (*.txt)|*.TXT|All files (*.*)|*.*";
            OpenDialog.CheckFileExists = true;
            OpenDialog.InitialDirectory = _lastOpenFilePath;
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                _lastOpenFilePath = OpenDialog.FileName;
                string strfile = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                strfile = strfile.Remove(0, 1);
                // Example: "C:\pts\a.txt" gives strfile "a.txt" and leaves "C:\pts", with no
                // trailing separator.
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), strfile.Length + 1);

                textBoxptfile.Text = OpenDialog.FileName;

                string[] sLaserPts = new string[3];
                string[] sLaser2Pts = new string[3];
                string[] stargetPts = new string[3];

                // If reading fails, the grid keeps its previous values and only the message is
                // shown.
                if (Util.ReadPointsFile(OpenDialog.FileName, ref sLaserPts, ref sLaser2Pts, ref stargetPts))
                {
                    int numrow = 0;
                    DataGridViewRow row = dataGridViewgeo.Rows[numrow];
                    row.Cells[1].Value = sLaserPts[0];
                    row.Cells[2].Value = sLaserPts[1];
                    row.Cells[3].Value = sLaserPts[2];

                    numrow++;
                    row = dataGridViewgeo.Rows[numrow];
                    row.Cells[1].Value = sLaser2Pts[0];
                    row.Cells[2].Value = sLaser2Pts[1];
                    row.Cells[3].Value = sLaser2Pts[2];

                    numrow++;
                    row = dataGridViewgeo.Rows[numrow];
                    row.Cells[1].Value = stargetPts[0];
                    row.Cells[2].Value = stargetPts[1];
                    row.Cells[3].Value = stargetPts[2];
                }
                else MessageBox.Show(_diz.TrMsg("Errore in lettura del file. Controllare i separatori"));
            }
        }

        /// <summary>
        /// Keeps Util.Prysmelev in step with each edit; text that does not parse sets it to 0.
        /// </summary>
        private void textBoxprysmelev_TextChanged(object sender, EventArgs e)
        {
            double value;

            double.TryParse(textBoxprysmelev.Text, out value);
            Util.Prysmelev = value;
        }

        /// <summary>
        /// Refines the georeference of the selected file from the support point alone, with the
        /// local contact at the origin, and closes the form on both branches.
        /// </summary>
        private void buttongeoref2_Click(object sender, EventArgs e)
        {
            if (_modelName == null)
            {
                MessageBox.Show(_diz.TrMsg("Nessuna nuvola punti selezionata!"));
                return;
            }

            LoadParam();
            double[] local_contact = new double[3] { 0, 0, 0 };
            // An empty _fullpathname means no data file has been chosen, so only the message is
            // shown.
            if (_fullpathname.Length > 0)
            {
                _entitySetter.SetGeoRefinement2(local_contact, _param.getTarget(), _fullpathname);
            }
            else MessageBox.Show(_diz.TrMsg("Selezionare prima il file zfs di dati."), "Civil Design");
            Close(); //chiudo il tool
        }

        /// <summary>
        /// Returns true only when the user confirms a zfs file, which becomes _fullpathname; the
        /// folder goes to _lastOpenFilePath. It splits on '\\' directly instead of
        /// Path.DirectorySeparatorChar.
        /// </summary>
        private bool Getzfs()
        {
            bool bOk = false;
            OpenFileDialog OpenDialog = new OpenFileDialog();
            OpenDialog.Filter = "Binary Files (*.zfs)|*.ZFS";
            OpenDialog.CheckFileExists = true;
            OpenDialog.InitialDirectory = _lastOpenFilePath;
            if (OpenDialog.ShowDialog() == DialogResult.OK)
            {
                _fullpathname = OpenDialog.FileName;
                _lastOpenFilePath = OpenDialog.FileName;
                string strfile = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf('\\'));
                strfile = strfile.Remove(0, 1);
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf('\\'), strfile.Length + 1);
                bOk = true;
            }

            return bOk;
        }

        /// <summary>
        /// Starts the program whose path is on the first line of pointcloudinterface.ini beside the
        /// assembly, passing the data file as a quoted argument when one is given. A failing start
        /// is shown with the program name, and any other exception is discarded without a message.
        /// </summary>
        private void Product_exe(string datafilefullpath)
        {
            string exefile = new System.Text.StringBuilder("pointcloudinterface.ini").ToString();

            try
            {
                string appPath = Assembly.GetExecutingAssembly().Location;
                int pos = appPath.LastIndexOf("\\");
                // Keeps the trailing backslash so the ini file name can be appended directly.
                appPath = appPath.Remove(pos + 1);

                System.Text.StringBuilder applicationPath = new System.Text.StringBuilder("");
                if (!readfromfile(appPath + exefile, ref applicationPath))
                {
                    MessageBox.Show("Error in reading file: " + appPath + exefile, "Civil Design Warning");
                    return;
                }

                if (!System.IO.File.Exists(applicationPath?.ToString()))
                {
                    MessageBox.Show("Not found file " + applicationPath?.ToString());
                    return;
                }

                // The quotes keep paths with spaces as a single program name and a single
                // argument.
                string sFileName = "\"" + applicationPath?.ToString() + "\"";
                string sArguments = "";
                if (datafilefullpath.Length > 0)
                {
                    sArguments = "\"" + datafilefullpath + "\"";
                }

                System.Diagnostics.ProcessStartInfo p = new ProcessStartInfo(sFileName);
                p.Arguments = sArguments;

                try
                {
                    System.Diagnostics.Process.Start(p);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message + " " + sFileName);
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Appends the trimmed first line of strFile to exefile and returns true. An empty file
        /// makes ReadLine return null; the Length access then throws, and the catch appends strFile
        /// and returns false.
        /// </summary>
        static private bool readfromfile(string strFile, ref System.Text.StringBuilder exefile)
        {
            try
            {
                if (!System.IO.File.Exists(strFile))
                {
                    MessageBox.Show("Not found ini file " + strFile);
                    return false;
                }

                StreamReader reader = new StreamReader(strFile);
                string sRead = reader.ReadLine();

                if (sRead.Length == 0)
                {
                    MessageBox.Show("Not found data in " + strFile);
                    return false;
                }
                sRead = sRead.Trim();

                exefile.Append(sRead);
            }
            catch (Exception)
            {
                exefile.Append(strFile);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Designer layout. Besides placing the controls it wires the click handlers, the
        /// TextChanged handler that AddData relies on, and the FormClosed cleanup.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CGeorefForm));
            dataGridViewgeo = new DataGridView();
            point = new DataGridViewTextBoxColumn();
            x_coord = new DataGridViewTextBoxColumn();
            y_coord = new DataGridViewTextBoxColumn();
            z_coord = new DataGridViewTextBoxColumn();
            cloudtbox = new TextBox();
            toolStrip1 = new ToolStrip();
            toolStripOk = new ToolStripButton();
            toolStripCancel = new ToolStripButton();
            toolStriphelp = new ToolStripButton();
            selectlabel = new Label();
            labelSelectfile = new Label();
            textBoxptfile = new TextBox();
            buttonselfile = new Button();
            labelprysmquote = new Label();
            textBoxprysmelev = new TextBox();
            button_SelectEntity = new Button();
            ((ISupportInitialize)dataGridViewgeo).BeginInit();
            toolStrip1.SuspendLayout();
            SuspendLayout();
            //
            // dataGridViewgeo
            //
            dataGridViewgeo.AllowUserToAddRows = false;
            dataGridViewgeo.AllowUserToDeleteRows = false;
            dataGridViewgeo.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dataGridViewgeo.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewgeo.Columns.AddRange(new DataGridViewColumn[] { point, x_coord, y_coord, z_coord });
            dataGridViewgeo.Location = new Point(24, 93);
            dataGridViewgeo.Name = "dataGridViewgeo";
            dataGridViewgeo.RowHeadersWidth = 30;
            dataGridViewgeo.Size = new Size(457, 90);
            dataGridViewgeo.TabIndex = 0;
            //
            // point
            //
            point.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            point.Frozen = true;
            point.HeaderText = "Punti";
            point.Name = "point";
            point.ReadOnly = true;
            point.SortMode = DataGridViewColumnSortMode.NotSortable;
            //
            // x_coord
            //
            x_coord.FillWeight = 150.7174F;
            x_coord.HeaderText = "X";
            x_coord.Name = "x_coord";
            x_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            x_coord.Width = 107;
            //
            // y_coord
            //
            y_coord.FillWeight = 4.39759F;
            y_coord.HeaderText = "Y";
            y_coord.Name = "y_coord";
            y_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            y_coord.Width = 107;
            //
            // z_coord
            //
            z_coord.FillWeight = 12.92625F;
            z_coord.HeaderText = "Z";
            z_coord.Name = "z_coord";
            z_coord.SortMode = DataGridViewColumnSortMode.NotSortable;
            z_coord.Width = 107;
            //
            // cloudtbox
            //
            cloudtbox.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            cloudtbox.Location = new Point(192, 237);
            cloudtbox.MinimumSize = new Size(300, 200);
            cloudtbox.Name = "cloudtbox";
            cloudtbox.Size = new Size(300, 20);
            cloudtbox.TabIndex = 2;
            //
            // toolStrip1
            //
            toolStrip1.Items.AddRange(new ToolStripItem[] { toolStripOk, toolStripCancel, toolStriphelp });
            toolStrip1.Location = new Point(0, 0);
            toolStrip1.Name = "toolStrip1";
            toolStrip1.Size = new Size(520, 25);
            toolStrip1.TabIndex = 3;
            toolStrip1.Text = "toolStrip1";
            //
            // toolStripOk
            //
            toolStripOk.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripOk.Image = (Image)resources.GetObject("toolStripOk.Image");
            toolStripOk.ImageTransparentColor = Color.Magenta;
            toolStripOk.Name = "toolStripOk";
            toolStripOk.Size = new Size(23, 22);
            toolStripOk.Text = "Georeferenzia";
            toolStripOk.Click += new EventHandler(toolStripOk_Click);
            //
            // toolStripCancel
            //
            toolStripCancel.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStripCancel.Image = (Image)resources.GetObject("toolStripCancel.Image");
            toolStripCancel.ImageTransparentColor = Color.Magenta;
            toolStripCancel.Name = "toolStripCancel";
            toolStripCancel.Size = new Size(23, 22);
            toolStripCancel.Text = "Cancel";
            toolStripCancel.Click += new EventHandler(toolStripCancel_Click);
            //
            // toolStriphelp
            //
            toolStriphelp.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolStriphelp.Image = (Image)resources.GetObject("toolStriphelp.Image");
            toolStriphelp.ImageTransparentColor = Color.Magenta;
            toolStriphelp.Name = "toolStriphelp";
            toolStriphelp.Size = new Size(23, 22);
            toolStriphelp.Text = "?";
            toolStriphelp.Click += new EventHandler(toolStriphelp_Click);
            //
            // selectlabel
            //
            selectlabel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            selectlabel.AutoSize = true;
            selectlabel.Location = new Point(22, 238);
            selectlabel.Name = "selectlabel";
            selectlabel.Size = new Size(93, 13);
            selectlabel.TabIndex = 5;
            selectlabel.Text = "Seleziona Nuvola:";
            //
            // labelSelectfile
            //
            labelSelectfile.AutoSize = true;
            labelSelectfile.Location = new Point(21, 53);
            labelSelectfile.Name = "labelSelectfile";
            labelSelectfile.Size = new Size(66, 13);
            labelSelectfile.TabIndex = 6;
            labelSelectfile.Text = "File dei punti";
            //
            // textBoxptfile
            //
            textBoxptfile.Location = new Point(107, 50);
            textBoxptfile.Name = "textBoxptfile";
            textBoxptfile.Size = new Size(320, 20);
            textBoxptfile.TabIndex = 7;
            //
            // buttonselfile
            //
            buttonselfile.Location = new Point(433, 49);
            buttonselfile.Name = "buttonselfile";
            buttonselfile.Size = new Size(52, 21);
            buttonselfile.TabIndex = 8;
            buttonselfile.Text = "...";
            buttonselfile.UseVisualStyleBackColor = true;
            buttonselfile.Click += new EventHandler(buttonselfile_Click);
            //
            // labelprysmquote
            //
            labelprysmquote.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            labelprysmquote.AutoSize = true;
            labelprysmquote.Location = new Point(22, 277);
            labelprysmquote.Name = "labelprysmquote";
            labelprysmquote.Size = new Size(106, 13);
            labelprysmquote.TabIndex = 9;
            labelprysmquote.Text = "Diff. quota prisma [m]";
            //
            // textBoxprysmelev
            //
            textBoxprysmelev.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            textBoxprysmelev.Location = new Point(191, 274);
            textBoxprysmelev.Name = "textBoxprysmelev";
            textBoxprysmelev.Size = new Size(176, 20);
            textBoxprysmelev.TabIndex = 10;
            textBoxprysmelev.TextChanged += new EventHandler(textBoxprysmelev_TextChanged);
            //
            // button_SelectEntity
            //
            button_SelectEntity.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            button_SelectEntity.Image = (Image)resources.GetObject("button_SelectEntity.Image");
            button_SelectEntity.Location = new Point(120, 222);
            button_SelectEntity.Name = "button_SelectEntity";
            button_SelectEntity.Size = new Size(53, 35);
            button_SelectEntity.TabIndex = 4;
            button_SelectEntity.UseVisualStyleBackColor = true;
            button_SelectEntity.Click += new EventHandler(button_SelectEntity_Click);
            //
            // CGeorefForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(520, 327);
            Controls.Add(textBoxprysmelev);
            Controls.Add(labelprysmquote);
            Controls.Add(buttonselfile);
            Controls.Add(textBoxptfile);
            Controls.Add(labelSelectfile);
            Controls.Add(selectlabel);
            Controls.Add(button_SelectEntity);
            Controls.Add(toolStrip1);
            Controls.Add(cloudtbox);
            Controls.Add(dataGridViewgeo);
            Icon = (Icon)resources.GetObject("$this.Icon");
            Name = "CGeorefForm";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Georeferenziazione Nuvola Punti";
            FormClosed += new FormClosedEventHandler(CGeorefForm_FormClosed);
            ((ISupportInitialize)dataGridViewgeo).EndInit();
            toolStrip1.ResumeLayout(false);
            toolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
