/*
 * Implements a Windows Forms dialog for choosing a point-cloud scan file and a reference-system
 * source, building a bitmap of the scan, and then turning clicks on that image into points or 3D
 * polyline vertices sent through CSetter. The user first picks the scan file. The Create Image
 * button then resolves the matrix mode, reads the format header and loads or builds the bitmap.
 * Left clicks on the image are converted to file coordinates by Util.FromImg2FileTbl and passed to
 * AddEnt2CadMgd, and the returned coordinates and the distance from the previous pick are shown.
 * The field _inEditpoly tracks an open polyline, which must be sent a CmdType.close command before
 * the form exits or point mode resumes.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatania;
using PointCloudSetter;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
    public class CPointCloud_PickForm : Form
    {
        /// <summary>
        /// Every CAD-side call in this form goes through this one object, created in the
        /// constructor: entity selection, adding entities, building the matrix and 3D distance.
        /// </summary>
        CSetter _entitySetter;
        /// <summary>
        /// Holds the name returned by an entity selection; it is copied into cloudtbox, and
        /// GetRototranslationMatrix tests cloudtbox's text, not this field.
        /// </summary>
        private string _modelName;
        /// <summary>
        /// Laser and target coordinates read from the geo points file; the same instance is handed
        /// to CGeorefForm, so both forms see the same values.
        /// </summary>
        private GeoParam _param = new GeoParam();
        /// <summary>
        /// Assigned only in the zfs branches, after a successful header read; it is passed to
        /// Util.FromImg2FileTbl on every image click.
        /// </summary>
        private IDizf _idizf;
        /// <summary>
        /// After a scan file is chosen this holds its directory without a trailing separator;
        /// but_selgeofile_Click uses it as the start folder and then replaces it with the geo
        /// file's directory.
        /// </summary>
        private string _lastOpenFilePath = "";
        /// <summary>
        /// Directory of the scan file with a trailing separator, so the bitmap path is formed by
        /// simple concatenation.
        /// </summary>
        private string _pathname = "";
        /// <summary>
        /// Full scan-file path, passed to the format readers and to every AddEnt2CadMgd call.
        /// </summary>
        private string _fullpathname = "";
        /// <summary>
        /// Scan file name without directory or extension; it becomes the bitmap name, for example
        /// scan01 gives scan01.bmp.
        /// </summary>
        private string _fileName = "";
        private Quatania.CDTranslatorMgd.IDizionarioMgd _diz;
        // the point mode, checked by the designer before its CheckedChanged handler is wired
        private CmdType _entType = CmdType.addpt;
        /// <summary>
        /// Three-element buffer handed first to CGeorefForm.ApplyRotoTransla and then to
        /// CreateRoTransMatrixMgd, in that order.
        /// </summary>
        private double[] _target_lasercenter = new double[3];
        /// <summary>
        /// Matrix mode chosen by GetRototranslationMatrix and passed as an int in every
        /// AddEnt2CadMgd call.
        /// </summary>
        private ApplyRoTraMatrix _applymatrix;
        //riferimento iniziale per calcolare distanza
        private double[] _ini_dist_pt = new double[3];
        /// <summary>
        /// False until the first pick; nothing in this form sets it back to false, so every later
        /// pick is measured from the one before it.
        /// </summary>
        private bool _ini_valid;
        /// <summary>
        /// Written by Util.SelectFormat2 through a ref argument, both when a scan file is chosen
        /// and again when the image is created.
        /// </summary>
        private FormatType _format_type;
        /// <summary>
        /// Column count from an fls header, set only in the fls branch of buttonCreateBmp_Click.
        /// </summary>
        private int _faro_image_width;
        /// <summary>
        /// True between the CmdType.start command that opens a polyline and the CmdType.close
        /// command that ends it.
        /// </summary>
        private bool _inEditpoly;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button buttonselfile;
        private System.Windows.Forms.TextBox textBoxptfile;
        private System.Windows.Forms.Label labelSelectfile;
        private System.Windows.Forms.RadioButton radioBut_matrixfile;
        private System.Windows.Forms.RadioButton radioBut_selpc;
        private System.Windows.Forms.TextBox textBoxgeofile;
        private System.Windows.Forms.GroupBox groupBoxmatrix;
        private System.Windows.Forms.RadioButton radioButPoint;
        private System.Windows.Forms.RadioButton radioButLine;
        private System.Windows.Forms.Button buttonexit;
        private System.Windows.Forms.Button button_SelectEntity;
        private System.Windows.Forms.TextBox cloudtbox;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private UserControlImg userControlImg1;
        private System.Windows.Forms.Button buttonCreateBmp;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxprysmelev;
        private System.Windows.Forms.Label labelzoom;
        private System.Windows.Forms.NumericUpDown numericUpDown1;
        private System.Windows.Forms.Button buttonhelp;
        private System.Windows.Forms.RadioButton radioButvertex;
        private System.Windows.Forms.Button buttonclosepoly;
        private System.Windows.Forms.Button but_selgeofile;
        private System.Windows.Forms.TextBox textBox_ximg;
        private System.Windows.Forms.TextBox textBox_yimg;
        private System.Windows.Forms.Label label_pix;
        private System.Windows.Forms.Label label_line;
        private System.Windows.Forms.Label label_xyz;
        private System.Windows.Forms.TextBox textBox_xyz;
        private System.Windows.Forms.Button but_erasedraw;
        public System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TextBox textBox_dist;
        private System.Windows.Forms.Label label_dist;

        public CPointCloud_PickForm()
        {
            // The dictionary must exist before translate runs, because translate calls it for
            // every caption.
            _diz = Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            // InitializeComponent must run before translate, which reads the captions the designer
            // sets.
            this.InitializeComponent();
            this.translate();
            this.radioBut_matrixfile.Checked = false;
            this.textBoxgeofile.Enabled = false;
            this.textBoxprysmelev.Enabled = false;
            this.but_selgeofile.Enabled = false;
            // Checking this button makes the radio group uncheck radioBut_matrixfile; the explicit
            // Enabled values above and below match the state that the two CheckedChanged handlers
            // would produce.
            this.radioBut_selpc.Checked = true;
            this.cloudtbox.Enabled = true;
            this.button_SelectEntity.Enabled = true;
            // Because the point handler has not run yet, DrawPoint and buttonclosepoly are set
            // here to the values that handler applies in point mode.
            this.radioButPoint.Checked = true;
            this.userControlImg1.DrawPoint = true;
            this.userControlImg1.Newline = false;
            this.buttonclosepoly.Enabled = false;
            // Stays disabled until buttonselfile_Click has filled in the path fields that
            // buttonCreateBmp_Click depends on.
            this.buttonCreateBmp.Enabled = false;
            this._entitySetter = new CSetter();
            this.userControlImg1.IsPickpoint = true;
            // buttonCreateBmp_Click writes the edited value back to this setting.
            this.textBoxprysmelev.Text = Properties.Settings.Default.zf_prysmelev.ToString();
            // An empty return leaves cloudtbox empty, so GetRototranslationMatrix will fall back
            // to noMatrix in cloud-entity mode.
            string returnString = this._entitySetter.SelectUniqueEntityDataMgd();
            if (returnString != "")
            {
                this._modelName = returnString;
                this.cloudtbox.Text = this._modelName;
            }
        }

        /// <summary>
        /// Uses each designer caption as the lookup key and replaces it with TrMsg's result;
        /// controls not listed here keep their designer text.
        /// </summary>
        private void translate()
        {
            this.Text = this._diz.TrMsg(this.Text);
            this.but_erasedraw.Text = this._diz.TrMsg(this.but_erasedraw.Text);
            this.buttonclosepoly.Text = this._diz.TrMsg(this.buttonclosepoly.Text);
            this.buttonCreateBmp.Text = this._diz.TrMsg(this.buttonCreateBmp.Text);
            this.buttonexit.Text = this._diz.TrMsg(this.buttonexit.Text);
            this.groupBoxmatrix.Text = this._diz.TrMsg(this.groupBoxmatrix.Text);
            this.label_line.Text = this._diz.TrMsg(this.label_line.Text);
            this.label_pix.Text = this._diz.TrMsg(this.label_pix.Text);
            this.label_xyz.Text = this._diz.TrMsg(this.label_xyz.Text);
            this.label1.Text = this._diz.TrMsg(this.label1.Text);
            this.labelSelectfile.Text = this._diz.TrMsg(this.labelSelectfile.Text);
            this.labelzoom.Text = this._diz.TrMsg(this.labelzoom.Text);
            this.radioBut_matrixfile.Text = this._diz.TrMsg(this.radioBut_matrixfile.Text);
            this.radioBut_selpc.Text = this._diz.TrMsg(this.radioBut_selpc.Text);
            this.radioButLine.Text = this._diz.TrMsg(this.radioButLine.Text);
            this.radioButPoint.Text = this._diz.TrMsg(this.radioButPoint.Text);
            this.radioButvertex.Text = this._diz.TrMsg(this.radioButvertex.Text);
            this.tabPage1.Text = this._diz.TrMsg(this.tabPage1.Text);
            this.tabPage2.Text = this._diz.TrMsg(this.tabPage2.Text);
        }

        private void buttonselfile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = Util.Formatfilter;
            opendlg.CheckFileExists = true;
            opendlg.InitialDirectory = Properties.Settings.Default.last_folder;
            opendlg.FilterIndex = Properties.Settings.Default.pc_filetype;

            if (opendlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                string ext = "";
                // The return value is ignored here; buttonCreateBmp_Click calls SelectFormat2
                // again and reports formats it does not handle.
                Util.SelectFormat2(opendlg.FileName, ref ext, ref _format_type);
                _lastOpenFilePath = opendlg.FileName;
                // Splits the path in two steps. For C:\data\scan01.zfs, the substring from the
                // last separator is \scan01.zfs, and the next line drops the separator.
                _fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                _fileName = _fileName.Remove(0, 1);
                // Removes the separator plus the file name (11 characters in the example), leaving
                // C:\data.
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), _fileName.Length + 1);
                Properties.Settings.Default.last_folder = _lastOpenFilePath;
                Properties.Settings.Default.pc_filetype = opendlg.FilterIndex;
                // Persists the folder and the filter index so the next dialog opens in the same
                // place with the same file type.
                Properties.Settings.Default.Save();

                this.textBoxptfile.Text = opendlg.FileName;
                this._fullpathname = opendlg.FileName;
                this._pathname = _lastOpenFilePath;
                this._pathname += Path.DirectorySeparatorChar;
                // Removes exactly four characters starting at the last dot, so scan01.zfs becomes
                // scan01; this matches a three-letter extension.
                this._fileName = this._fileName.Remove(this._fileName.LastIndexOf('.'), 4);
                this.buttonCreateBmp.Enabled = true;
            }
        }

        private void buttonexit_Click(object sender, EventArgs e)
        {
            // Closes a polyline that is still open, so the CAD side is not left in mid-polyline
            // when the form closes.
            if (_inEditpoly == true)
            {
                _inEditpoly = false;
                int fileVal_i = 0;
                int fileVal_j = 0;
                double[] dummy = new double[3];
                // Only the command matters for a close, so fixed pixel arguments and an unused
                // coordinate buffer are passed.
                this._entitySetter.AddEnt2CadMgd(10, 10, _fullpathname, (int)CmdType.close, (int)_applymatrix, fileVal_i, fileVal_j, dummy);
            }
            // This handler also runs on Escape, because the designer makes buttonexit the
            // CancelButton.
            this.Close();
        }

        private void button_SelectEntity_Click(object sender, EventArgs e)
        {
            // The form is TopMost, so it is hidden while the CAD selection runs and shown again
            // afterwards, whatever the result.
            this.Visible = false;
            string returnString = this._entitySetter.SelectEntityDataMgd();
            if (returnString != "")
            {
                this._modelName = returnString;
                this.cloudtbox.Text = this._modelName;
            }
            this.Visible = true;
        }

        private void but_selgeofile_Click(object sender, EventArgs e)
        {
            OpenFileDialog opendlg = new OpenFileDialog();
            opendlg.Filter = "Binary Files (*.txt)|*.TXT|All files (*.*)|*.*";
            opendlg.CheckFileExists = true;
            opendlg.InitialDirectory = _lastOpenFilePath;
            if (opendlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                this._lastOpenFilePath = opendlg.FileName;
                // Same path split as in buttonselfile_Click; only the directory is kept in
                // _lastOpenFilePath.
                string fname = this._lastOpenFilePath.Substring(this._lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                fname = fname.Remove(0, 1);
                this._lastOpenFilePath = this._lastOpenFilePath.Remove(this._lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), fname.Length + 1);

                this.textBoxgeofile.Text = opendlg.FileName;

                // Starting with empty strings lets the later Length checks work even when
                // ReadPointsFile fails or leaves a slot unset.
                string[] vett_laser1 = new string[]{"","","" };
                string[] vett_laser2 = new string[] { "", "", "" };
                string[] vett_target = new string[] { "", "", "" };

                // Values are parsed only if the read succeeds; a failed TryParse sets val to 0, so
                // an unreadable coordinate becomes 0.
                if (Util.ReadPointsFile(opendlg.FileName, ref vett_laser1, ref vett_laser2, ref vett_target))
                {
                    double val;

                    double.TryParse(vett_laser1[0], out val);
                    this._param.setLaser1X(val);

                    double.TryParse(vett_laser1[1], out val);
                    this._param.setLaser1Y(val);

                    double.TryParse(vett_laser1[2], out val);
                    this._param.setLaser1Z(val);

                    double.TryParse(vett_laser2[0], out val);
                    this._param.setLaser2X(val);

                    double.TryParse(vett_laser2[1], out val);
                    this._param.setLaser2Y(val);

                    double.TryParse(vett_laser2[2], out val);
                    this._param.setLaser2Z(val);

                    double.TryParse(vett_target[0], out val);
                    this._param.setTargetX(val);

                    double.TryParse(vett_target[1], out val);
                    this._param.setTargetY(val);

                    double.TryParse(vett_target[2], out val);
                    this._param.setTargetZ(val);

                    double dval;
                    // The prism elevation is subtracted from both laser Z values but not from the
                    // target. For example, a laser Z of 102.5 with an elevation of 1.5 becomes
                    // 101.0.
                    double.TryParse(this.textBoxprysmelev.Text, out dval);
                    Util.Prysmelev = dval;
                    double z1;
                    double z2;
                    z1 = this._param.getLaser1Z() - Util.Prysmelev;
                    z2 = this._param.getLaser2Z() - Util.Prysmelev;
                    this._param.setLaser1Z(z1);
                    this._param.setLaser2Z(z2);
                }

                // Georeferencing goes ahead only when all three target coordinates were present as
                // text, even if ReadPointsFile returned false.
                if (vett_target[0].Length > 0 && vett_target[1].Length > 0 && vett_target[2].Length > 0)
                {

                    int ImageHeight = 0;
                    int ImageWidth = 0;
                    double passo_c = 0;
                    double passo_r = 0;
                    double modulo_r0 = 0;
                    double hor_from_angle = 0;  //angolo di inizio in gradi decimali

                    // Depends on _format_type and _fullpathname from buttonselfile_Click; without
                    // a chosen scan file, this falls through to the unmanaged-format message.
                    if (this._format_type == FormatType.zfs)
                    {
                        IDizfFactoryMgd factory = Dizfs_namespaceMgd.IDizfFactoryMgd.getFactory();
                        this._idizf = factory.getDizf();
                        int ret = this._idizf.GetGeneralData(this._fullpathname);
                        if(ret == 0)
                        {
                            MessageBox.Show("Error in reading " + this._fullpathname);
                            return;
                        }
                        // For zfs only the size and start angle are read, so passo_c, passo_r and
                        // modulo_r0 stay 0.
                        ImageWidth = this._idizf.GetImgWidth();
                        ImageHeight = this._idizf.GetImgHeight();
                        hor_from_angle = this._idizf.GetHorFromAngle();
                    }
                    else if (this._format_type == FormatType.fls)
                    {
                        PCFormat_Management.FaroManagerMgd fm = new PCFormat_Management.FaroManagerMgd();
                        string funz = "GetRowNumColNum";
                        int idpoint = 0;
                        double[] vvett = new double[6];
                        int ret = fm.GetGeneralData(funz, _fullpathname, idpoint, vvett);
                        if (ret == 0)
                        {
                            MessageBox.Show("Error in reading " + this._fullpathname);
                            return;
                        }
                        ImageHeight = (int)vvett[0]; //nRow
                        ImageWidth = (int)vvett[1];  //nColum
                        hor_from_angle = vvett[2];
                        // Divides one full turn by the column count; 8000 columns give about
                        // 0.000785 radians per column.
                        passo_c = (2 * Math.PI) / ImageWidth;   //Hor step in radians
                        modulo_r0 = vvett[4];
                        passo_r = vvett[5];
                        // Converts the header value to a positive per-row step; a value of -2.5
                        // over 5000 rows gives 0.0005.
                        passo_r = Math.Abs(passo_r / ImageHeight);

                    }
                    else
                    {
                        MessageBox.Show("File format not managed in rototranslation: " + _fullpathname);
                        return;
                    }
                    // The georeference form gets the shared _param and the header values.
                    // ApplyRotoTransla runs before the matrix is built from the same laser, target
                    // and _target_lasercenter values.
                    CGeorefForm gf = new CGeorefForm();
                    gf._param = this._param;
                    gf.Idizf = _idizf;
                    gf.Format_type = _format_type;
                    gf.FileName = _fileName;
                    gf.Pathname = Path.GetDirectoryName(_fullpathname);
                    gf.Fullpathname = this._fullpathname;
                    gf.ApplyRotoTransla(hor_from_angle, modulo_r0, passo_c, passo_r, ImageWidth, ImageHeight, _target_lasercenter);
                    this._entitySetter.CreateRoTransMatrixMgd(hor_from_angle, this._param.getLaser1(), this._param.getLaser2(), 0, 0,
                        this._param.getTarget(), _target_lasercenter);

                }

            }

        }

        /// <summary>
        /// Picks the matrix mode from the radio buttons and the text boxes. For example, geo-file
        /// mode with an empty geo path gives noMatrix, and cloud mode with a named cloud gives
        /// usePointcloud.
        /// </summary>
        private void GetRototranslationMatrix()
        {
            //Select the geometric transformation matrix
            if (this.radioBut_matrixfile.Checked)
            {
                if (this.textBoxgeofile.Text.Length > 0)
                {
                    this._applymatrix = ApplyRoTraMatrix.useStaPoints;
                }
                else
                {
                    this._applymatrix = ApplyRoTraMatrix.noMatrix;
                }
            }
            else //radioBut_selpc is checked: use the rototranslation matrix store in Autocad
            {
                if (this.cloudtbox.Text.Length > 0)
                {
                    this._applymatrix = ApplyRoTraMatrix.usePointcloud;
                }
                else
                {
                    this._applymatrix = ApplyRoTraMatrix.noMatrix;
                }
            }
        }

        private void buttonCreateBmp_Click(object sender, EventArgs e)
        {
            if (this.textBoxptfile.Text.Length > 0)
            {
                //Select the input rototranslation matrix for the cloud creation
                GetRototranslationMatrix();
                string ext="";
                if (Util.SelectFormat2(this._fullpathname, ref ext, ref this._format_type))
                {
                    if (this._format_type == FormatType.zfs)
                    {
                        IDizfFactoryMgd factory = Dizfs_namespaceMgd.IDizfFactoryMgd.getFactory();
                        this._idizf = factory.getDizf();
                        // A zero return means the header could not be read, and the image is not
                        // built.
                        int ret = this._idizf.GetGeneralData(this._fullpathname);
                        if (ret == 0)
                        {
                            MessageBox.Show("Error in reading " + this._fullpathname);
                            return;
                        }
                    }
                    else if (this._format_type == FormatType.fls)
                    {
                        PCFormat_Management.FaroManagerMgd fm = new PCFormat_Management.FaroManagerMgd();
                        string funz = "GetRowNumColNum";
                        int idpoint = 0;
                        double[] vvett = new double[6];
                        int ret = fm.GetGeneralData(funz, _fullpathname, idpoint, vvett);
                        if (ret == 0)
                        {
                            MessageBox.Show("Error in reading " + this._fullpathname);
                            return;
                        }
                        // Only the column count is kept from the fls header; the click handler
                        // passes it to the coordinate conversion.
                        _faro_image_width = (int)vvett[1];  //nColum
                    }

                    if (this.textBoxprysmelev.Text.Length > 0)
                    {
                        double dval = 0;
                        // An unparsable value stores 0 in the setting.
                        double.TryParse(this.textBoxprysmelev.Text.ToString(), out dval);
                        Properties.Settings.Default.zf_prysmelev = dval;
                    }
                    string _imgName = this._fileName + ".bmp";
                    UserControlJoinB img_joinB = new UserControlJoinB(this._format_type);

                    bool FileFind = true;
                    // An existing bitmap next to the scan is reused; only a missing one is
                    // produced by getImage, and a false result skips display.
                    if (!File.Exists(this._pathname + _imgName))
                    {
                        string _ext = "";
                        FileFind = img_joinB.getImage(this._pathname + this._fileName, this._fileName, ref _ext, this._format_type);
                    }
                    if (FileFind == true)
                    {
                        // The previous bitmap is disposed before it is replaced, so repeated image
                        // creation does not keep old bitmaps alive.
                        if (userControlImg1.Zfbmp != null)
                        {
                            userControlImg1.Zfbmp.Dispose();
                            userControlImg1.Zfbmp = null;
                        }
                        Bitmap bm = null;
                        img_joinB.assignImage(ref bm, this._pathname + _imgName);
                        userControlImg1.Zfbmp = bm;
                        // Index 1 is tabPage2, which holds the image control.
                        this.tabControl1.SelectTab(1);
                    }
                }
                else
                {
                    MessageBox.Show("File format not managed in rototranslation: " + _fullpathname);
                    return;
                }
            }
            else
            {
                MessageBox.Show(this._diz.TrMsg("Selezionare il file zfs nel controllo File zfs."));//select .zfs file 
            }

        }

        private void buttonhelp_Click(object sender, EventArgs e)
        {
            // The help file is looked up in a Help subfolder beside the running assembly; the
            // topic name also goes through the dictionary.
            string mypath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            mypath += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, mypath, this._diz.TrMsg("Disegno_Entit_da_Immagine_Nuvola_cd_zfpic_.htm"));
        }

        private void numericUpDown1_ValueChanged(object sender, EventArgs e)
        {
            // The designer limits this value to 0.1 through 10 in steps of 0.1.
            this.userControlImg1.ScalaDisegno = (float)this.numericUpDown1.Value;
        }

        private void userControlImg1_EventLeftButtonClick(object sender, MyEventArgs args)
        {
            // Clicks are ignored until buttonCreateBmp_Click has loaded a bitmap.
            if (this.userControlImg1.Zfbmp == null)
                return;
            int pt_i = 0;
            int pt_j = 0;
            int dummy = 0;
            // Converts the clicked image position to the two file indices passed as the first two
            // arguments of AddEnt2CadMgd; the conversion depends on the format, the fls width and
            // the zfs reader.
            Util.FromImg2FileTbl(this._format_type,args.XPos, args.YPos,_faro_image_width, ref pt_j, ref dummy,_idizf);
            int fileVal_i = 0;
            int fileVal_j = 0;
            // A new buffer is made for each click; after the call its contents are shown as xyz
            // and used for the distance.
            double[] zfpt= new double[3] { 0,0,0};
            if (this.radioButPoint.Checked==true||this.radioButvertex.Checked==true)
            {
                // A point or vertex click first closes any open polyline; that call's result is
                // overwritten by the point call that follows.
                if (_inEditpoly == true)
                {
                    _inEditpoly = false;
                    pt_i=this._entitySetter.AddEnt2CadMgd(10, 10, this._fullpathname, (int)CmdType.close, (int)_applymatrix, fileVal_i, fileVal_j, zfpt);
                }
                this.userControlImg1.DrawPoint = true;
                // _entType is read only here; line mode sends CmdType.start and CmdType.add
                // directly.
                pt_i = this._entitySetter.AddEnt2CadMgd(pt_j, dummy, this._fullpathname, (int)_entType, (int)_applymatrix, fileVal_i, fileVal_j,zfpt);
                this.textBox_xyz.Text = zfpt[0].ToString("N3") + "  " + zfpt[1].ToString("N3") + "  " +  zfpt[2].ToString("N3");
                ComputeDist(zfpt);
            }
            else if (this.radioButLine.Checked == true)
            {
                this.userControlImg1.DrawPoint = false;
                // The first line-mode click opens the polyline with start, and later clicks append
                // with add until a close.
                if (_inEditpoly == false)
                {
                    _inEditpoly = true;
                    pt_i = this._entitySetter.AddEnt2CadMgd(pt_j, dummy, this._fullpathname, (int)CmdType.start, (int)_applymatrix, fileVal_i, fileVal_j, zfpt);
                }
                else
                {
                    pt_i = this._entitySetter.AddEnt2CadMgd(pt_j, dummy, this._fullpathname, (int)CmdType.add, (int)_applymatrix, fileVal_i, fileVal_j, zfpt);
                }
                this.textBox_xyz.Text = zfpt[0].ToString("N3") + "  " + zfpt[1].ToString("N3") + "  " + zfpt[2].ToString("N3");
                ComputeDist(zfpt);
            }
            // A zero result from AddEnt2CadMgd tells the image control not to draw the entity.
            if (pt_i == 0)
                this.userControlImg1.DrawEnt = false;
            else
                this.userControlImg1.DrawEnt = true;
        }

        /// <summary>
        /// The first call only stores the reference point. Each later call shows the distance from
        /// the previous pick, then moves the reference to the current one; for example, picks at
        /// (0,0,0) then (3,4,0) show 5.000.
        /// </summary>
        private void ComputeDist(double[] zfpt)
        {
            if (this._ini_valid == false)
            {
                // The stored array is the click's own buffer; it is not shared, because each click
                // allocates a new one.
                this._ini_dist_pt = zfpt;
                this._ini_valid = true;
                return;
            }
            double dist=0;
            this._entitySetter.GetDistance3D_mgd(this._ini_dist_pt, zfpt, ref dist);
            this._ini_dist_pt = zfpt;
            this.textBox_dist.Text = dist.ToString("N3");
        }


        private void radioButPoint_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButPoint.Checked == true)
            {
                this.userControlImg1.DrawPoint = true;
                this.buttonclosepoly.Enabled = false;
                // This sets the command that the click handler sends in point mode.
                this._entType = CmdType.addpt;
            }
            else
            {
                this.userControlImg1.DrawPoint = false;
            }
        }

        private void radioButLine_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButLine.Checked == true)
            {
                this.userControlImg1.Newline = true;
                this.userControlImg1.DrawPoint = false;
                this.buttonclosepoly.Enabled = true;
                // Line-mode clicks do not read this value; they use start and add.
                this._entType = CmdType.newPoly3D;
            }
            else
            {
                this.buttonclosepoly.Enabled = false;
                this.userControlImg1.Newline = false;
            }
        }

        private void radioButvertex_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButvertex.Checked == true)
            {
                this.userControlImg1.DrawPoint = true;
                this.userControlImg1.Newline = false;
                this.buttonclosepoly.Enabled = false;
                // In vertex mode, clicks go through the same branch as points but send
                // CmdType.entVertex.
                this._entType = CmdType.entVertex;
            }
        }

        private void radioBut_matrixfile_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBut_matrixfile.Checked == true)
            {
                this.textBoxgeofile.Enabled = true;
                this.textBoxprysmelev.Enabled = true;
                this.but_selgeofile.Enabled = true;
            }
            else
            {
                this.textBoxgeofile.Enabled = false;
                this.textBoxprysmelev.Enabled = false;
                this.but_selgeofile.Enabled = false;
            }

        }

        private void radioBut_selpc_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioBut_selpc.Checked == true)
            {
                this.cloudtbox.Enabled = true;
                this.button_SelectEntity.Enabled = true;
            }
            else
            {
                this.cloudtbox.Enabled = false;
                this.button_SelectEntity.Enabled = false;
                // Also disables the geo-file button; the geo-file mode's own handler controls it
                // when that mode is chosen.
                this.but_selgeofile.Enabled = false;
            }
        }

        private void buttonclosepoly_Click(object sender, EventArgs e)
        {
            // Does nothing if no polyline is open; otherwise sends the close and sets Newline so
            // the image control starts a new line on the next click.
            if (_inEditpoly == true)
            {
                _inEditpoly = false;
                int fileVal_i = 0;
                int fileVal_j = 0;
                double[] dummy = new double[3];
                this._entitySetter.AddEnt2CadMgd(10, 10, _fullpathname, (int)CmdType.close, (int)_applymatrix, fileVal_i, fileVal_j, dummy);
                userControlImg1.Newline = true;
            }
        }

        private void userControlImg1_EventMouseMove(object sender, MyEventArgs args)
        {
            // Shows the raw image position under the cursor, before any conversion to file
            // indices.
            this.textBox_ximg.Text = args.XPos.ToString();
            this.textBox_yimg.Text = args.YPos.ToString();
        }

        private void but_erasedraw_Click(object sender, EventArgs e)
        {
            // The image control acts on this flag; this form does not clear it.
            userControlImg1.DeleteDraw = true;
        }

        private void userControlImg1_EventMouseImgWheel(object sender, MyEventArgs args)
        {
            // A positive wheel value zooms in and a negative one zooms out, each by one Increment
            // (0.1) and only while inside the control's limits; for example, 1.0 becomes 1.1.
            if (args.ImgScale != 0)
            {
                if (args.ImgScale > 0)
                {
                    if (this.numericUpDown1.Value < this.numericUpDown1.Maximum)
                    {
                        this.numericUpDown1.Value += this.numericUpDown1.Increment;
                        userControlImg1.ScalaDisegno = (float)this.numericUpDown1.Value;
                    }
                }
                else
                {
                    if (this.numericUpDown1.Value > this.numericUpDown1.Minimum)
                    {
                        this.numericUpDown1.Value -= this.numericUpDown1.Increment;
                        userControlImg1.ScalaDisegno = (float)this.numericUpDown1.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer container; the bitmap in userControlImg1 is disposed only when
        /// buttonCreateBmp_Click replaces it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. radioButPoint is checked here before its handler is attached, the form
        /// is TopMost and centred on its parent, and buttonexit is the CancelButton.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CPointCloud_PickForm));
            this.buttonselfile = new System.Windows.Forms.Button();
            this.textBoxptfile = new System.Windows.Forms.TextBox();
            this.labelSelectfile = new System.Windows.Forms.Label();
            this.radioBut_matrixfile = new System.Windows.Forms.RadioButton();
            this.radioBut_selpc = new System.Windows.Forms.RadioButton();
            this.textBoxgeofile = new System.Windows.Forms.TextBox();
            this.groupBoxmatrix = new System.Windows.Forms.GroupBox();
            this.but_selgeofile = new System.Windows.Forms.Button();
            this.textBoxprysmelev = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cloudtbox = new System.Windows.Forms.TextBox();
            this.button_SelectEntity = new System.Windows.Forms.Button();
            this.radioButPoint = new System.Windows.Forms.RadioButton();
            this.radioButLine = new System.Windows.Forms.RadioButton();
            this.buttonexit = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.buttonCreateBmp = new System.Windows.Forms.Button();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.userControlImg1 = new UserControlImg();
            this.labelzoom = new System.Windows.Forms.Label();
            this.numericUpDown1 = new System.Windows.Forms.NumericUpDown();
            this.buttonhelp = new System.Windows.Forms.Button();
            this.radioButvertex = new System.Windows.Forms.RadioButton();
            this.buttonclosepoly = new System.Windows.Forms.Button();
            this.textBox_ximg = new System.Windows.Forms.TextBox();
            this.textBox_yimg = new System.Windows.Forms.TextBox();
            this.label_pix = new System.Windows.Forms.Label();
            this.label_line = new System.Windows.Forms.Label();
            this.label_xyz = new System.Windows.Forms.Label();
            this.textBox_xyz = new System.Windows.Forms.TextBox();
            this.but_erasedraw = new System.Windows.Forms.Button();
            this.textBox_dist = new System.Windows.Forms.TextBox();
            this.label_dist = new System.Windows.Forms.Label();
            this.groupBoxmatrix.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonselfile
            // 
            this.buttonselfile.Location = new System.Drawing.Point(447, 22);
            this.buttonselfile.Name = "buttonselfile";
            this.buttonselfile.Size = new System.Drawing.Size(49, 21);
            this.buttonselfile.TabIndex = 11;
            this.buttonselfile.Text = "...";
            this.buttonselfile.UseVisualStyleBackColor = true;
            this.buttonselfile.Click += new System.EventHandler(this.buttonselfile_Click);
            // 
            // textBoxptfile
            // 
            this.textBoxptfile.Location = new System.Drawing.Point(121, 23);
            this.textBoxptfile.Name = "textBoxptfile";
            this.textBoxptfile.Size = new System.Drawing.Size(320, 20);
            this.textBoxptfile.TabIndex = 10;
            // 
            // labelSelectfile
            // 
            this.labelSelectfile.AutoSize = true;
            this.labelSelectfile.Location = new System.Drawing.Point(26, 26);
            this.labelSelectfile.Name = "labelSelectfile";
            this.labelSelectfile.Size = new System.Drawing.Size(83, 13);
            this.labelSelectfile.TabIndex = 9;
            this.labelSelectfile.Text = "File della nuvola";
            // 
            // radioBut_matrixfile
            // 
            this.radioBut_matrixfile.AutoSize = true;
            this.radioBut_matrixfile.Location = new System.Drawing.Point(5, 72);
            this.radioBut_matrixfile.Name = "radioBut_matrixfile";
            this.radioBut_matrixfile.Size = new System.Drawing.Size(88, 17);
            this.radioBut_matrixfile.TabIndex = 12;
            this.radioBut_matrixfile.TabStop = true;
            this.radioBut_matrixfile.Text = "File punti geo";
            this.radioBut_matrixfile.UseVisualStyleBackColor = true;
            this.radioBut_matrixfile.CheckedChanged += new System.EventHandler(this.radioBut_matrixfile_CheckedChanged);
            // 
            // radioBut_selpc
            // 
            this.radioBut_selpc.AutoSize = true;
            this.radioBut_selpc.Location = new System.Drawing.Point(5, 29);
            this.radioBut_selpc.Name = "radioBut_selpc";
            this.radioBut_selpc.Size = new System.Drawing.Size(78, 17);
            this.radioBut_selpc.TabIndex = 13;
            this.radioBut_selpc.TabStop = true;
            this.radioBut_selpc.Text = "Sel. nuvola";
            this.radioBut_selpc.UseVisualStyleBackColor = true;
            this.radioBut_selpc.CheckedChanged += new System.EventHandler(this.radioBut_selpc_CheckedChanged);
            // 
            // textBoxgeofile
            // 
            this.textBoxgeofile.Location = new System.Drawing.Point(103, 70);
            this.textBoxgeofile.Name = "textBoxgeofile";
            this.textBoxgeofile.Size = new System.Drawing.Size(270, 20);
            this.textBoxgeofile.TabIndex = 14;
            // 
            // groupBoxmatrix
            // 
            this.groupBoxmatrix.Controls.Add(this.but_selgeofile);
            this.groupBoxmatrix.Controls.Add(this.textBoxprysmelev);
            this.groupBoxmatrix.Controls.Add(this.label1);
            this.groupBoxmatrix.Controls.Add(this.cloudtbox);
            this.groupBoxmatrix.Controls.Add(this.button_SelectEntity);
            this.groupBoxmatrix.Controls.Add(this.textBoxgeofile);
            this.groupBoxmatrix.Controls.Add(this.radioBut_selpc);
            this.groupBoxmatrix.Controls.Add(this.radioBut_matrixfile);
            this.groupBoxmatrix.Location = new System.Drawing.Point(29, 60);
            this.groupBoxmatrix.Name = "groupBoxmatrix";
            this.groupBoxmatrix.Size = new System.Drawing.Size(464, 127);
            this.groupBoxmatrix.TabIndex = 16;
            this.groupBoxmatrix.TabStop = false;
            this.groupBoxmatrix.Text = "Sist. di riferimento";
            // 
            // but_selgeofile
            // 
            this.but_selgeofile.Location = new System.Drawing.Point(379, 68);
            this.but_selgeofile.Name = "but_selgeofile";
            this.but_selgeofile.Size = new System.Drawing.Size(49, 23);
            this.but_selgeofile.TabIndex = 22;
            this.but_selgeofile.Text = "...";
            this.but_selgeofile.UseVisualStyleBackColor = true;
            this.but_selgeofile.Click += new System.EventHandler(this.but_selgeofile_Click);
            // 
            // textBoxprysmelev
            // 
            this.textBoxprysmelev.Location = new System.Drawing.Point(164, 99);
            this.textBoxprysmelev.Name = "textBoxprysmelev";
            this.textBoxprysmelev.Size = new System.Drawing.Size(158, 20);
            this.textBoxprysmelev.TabIndex = 19;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(102, 102);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Diff. quota";
            // 
            // cloudtbox
            // 
            this.cloudtbox.Location = new System.Drawing.Point(103, 28);
            this.cloudtbox.Name = "cloudtbox";
            this.cloudtbox.Size = new System.Drawing.Size(270, 20);
            this.cloudtbox.TabIndex = 17;
            // 
            // button_SelectEntity
            // 
            this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
            this.button_SelectEntity.Location = new System.Drawing.Point(379, 27);
            this.button_SelectEntity.Name = "button_SelectEntity";
            this.button_SelectEntity.Size = new System.Drawing.Size(49, 23);
            this.button_SelectEntity.TabIndex = 16;
            this.button_SelectEntity.UseVisualStyleBackColor = true;
            this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
            // 
            // radioButPoint
            // 
            this.radioButPoint.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButPoint.AutoSize = true;
            this.radioButPoint.Checked = true;
            this.radioButPoint.Location = new System.Drawing.Point(492, 487);
            this.radioButPoint.Name = "radioButPoint";
            this.radioButPoint.Size = new System.Drawing.Size(49, 17);
            this.radioButPoint.TabIndex = 17;
            this.radioButPoint.TabStop = true;
            this.radioButPoint.Text = "Punti";
            this.radioButPoint.UseVisualStyleBackColor = true;
            this.radioButPoint.CheckedChanged += new System.EventHandler(this.radioButPoint_CheckedChanged);
            // 
            // radioButLine
            // 
            this.radioButLine.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButLine.AutoSize = true;
            this.radioButLine.Location = new System.Drawing.Point(491, 518);
            this.radioButLine.Name = "radioButLine";
            this.radioButLine.Size = new System.Drawing.Size(81, 17);
            this.radioButLine.TabIndex = 18;
            this.radioButLine.Text = "3D Polilinea";
            this.radioButLine.UseVisualStyleBackColor = true;
            this.radioButLine.CheckedChanged += new System.EventHandler(this.radioButLine_CheckedChanged);
            // 
            // buttonexit
            // 
            this.buttonexit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonexit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonexit.Location = new System.Drawing.Point(721, 512);
            this.buttonexit.Name = "buttonexit";
            this.buttonexit.Size = new System.Drawing.Size(72, 21);
            this.buttonexit.TabIndex = 21;
            this.buttonexit.Text = "Esci";
            this.buttonexit.UseVisualStyleBackColor = true;
            this.buttonexit.Click += new System.EventHandler(this.buttonexit_Click);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Location = new System.Drawing.Point(18, 23);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(779, 453);
            this.tabControl1.TabIndex = 22;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.buttonCreateBmp);
            this.tabPage1.Controls.Add(this.textBoxptfile);
            this.tabPage1.Controls.Add(this.labelSelectfile);
            this.tabPage1.Controls.Add(this.buttonselfile);
            this.tabPage1.Controls.Add(this.groupBoxmatrix);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(771, 427);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Impostazioni";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // buttonCreateBmp
            // 
            this.buttonCreateBmp.Location = new System.Drawing.Point(29, 226);
            this.buttonCreateBmp.Name = "buttonCreateBmp";
            this.buttonCreateBmp.Size = new System.Drawing.Size(135, 24);
            this.buttonCreateBmp.TabIndex = 21;
            this.buttonCreateBmp.Text = "Crea Immagine";
            this.buttonCreateBmp.UseVisualStyleBackColor = true;
            this.buttonCreateBmp.Click += new System.EventHandler(this.buttonCreateBmp_Click);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.userControlImg1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(771, 427);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Immagine";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // userControlImg1
            // 
            this.userControlImg1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlImg1.AutoScroll = true;
            this.userControlImg1.AutoScrollMinSize = new System.Drawing.Size(100, 100);
            this.userControlImg1.AutoSize = true;
            this.userControlImg1.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.userControlImg1.BackColor = System.Drawing.SystemColors.Control;
            this.userControlImg1.DeleteDraw = false;
            this.userControlImg1.DrawPoint = false;
            this.userControlImg1.IsPickpoint = false;
            this.userControlImg1.Location = new System.Drawing.Point(6, 6);
            this.userControlImg1.Name = "userControlImg1";
            this.userControlImg1.Newline = true;
            this.userControlImg1.Pts = ((System.Collections.Generic.List<System.Drawing.Point>)(resources.GetObject("userControlImg1.Pts")));
            this.userControlImg1.ScalaDisegno = 1F;
            this.userControlImg1.Size = new System.Drawing.Size(759, 411);
            this.userControlImg1.TabIndex = 0;
            this.userControlImg1.XOriginImg = 0F;
            this.userControlImg1.XTarget = -1;
            this.userControlImg1.YOriginImg = 0F;
            this.userControlImg1.YTarget = -1;
            this.userControlImg1.Zfbmp = null;
            this.userControlImg1.EventLeftButtonClick += new UserControlImg.LeftButtonClick(this.userControlImg1_EventLeftButtonClick);
            this.userControlImg1.EventMouseImgWheel += new UserControlImg.MouseImgWheel(this.userControlImg1_EventMouseImgWheel);
            this.userControlImg1.EventMouseMove += new UserControlImg.MouseMoveimg(this.userControlImg1_EventMouseMove);
            // 
            // labelzoom
            // 
            this.labelzoom.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.labelzoom.AutoSize = true;
            this.labelzoom.Location = new System.Drawing.Point(19, 505);
            this.labelzoom.Name = "labelzoom";
            this.labelzoom.Size = new System.Drawing.Size(34, 13);
            this.labelzoom.TabIndex = 24;
            this.labelzoom.Text = "Zoom";
            // 
            // numericUpDown1
            // 
            this.numericUpDown1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.numericUpDown1.DecimalPlaces = 1;
            this.numericUpDown1.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Location = new System.Drawing.Point(57, 502);
            this.numericUpDown1.Maximum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.numericUpDown1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.numericUpDown1.Name = "numericUpDown1";
            this.numericUpDown1.Size = new System.Drawing.Size(55, 20);
            this.numericUpDown1.TabIndex = 23;
            this.numericUpDown1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDown1.ValueChanged += new System.EventHandler(this.numericUpDown1_ValueChanged);
            // 
            // buttonhelp
            // 
            this.buttonhelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.buttonhelp.Location = new System.Drawing.Point(721, 486);
            this.buttonhelp.Name = "buttonhelp";
            this.buttonhelp.Size = new System.Drawing.Size(72, 21);
            this.buttonhelp.TabIndex = 25;
            this.buttonhelp.Text = "?";
            this.buttonhelp.UseVisualStyleBackColor = true;
            this.buttonhelp.Click += new System.EventHandler(this.buttonhelp_Click);
            // 
            // radioButvertex
            // 
            this.radioButvertex.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButvertex.AutoSize = true;
            this.radioButvertex.Location = new System.Drawing.Point(353, 487);
            this.radioButvertex.Name = "radioButvertex";
            this.radioButvertex.Size = new System.Drawing.Size(134, 17);
            this.radioButvertex.TabIndex = 26;
            this.radioButvertex.Text = "Continua da Autocad...";
            this.radioButvertex.UseVisualStyleBackColor = true;
            this.radioButvertex.CheckedChanged += new System.EventHandler(this.radioButvertex_CheckedChanged);
            // 
            // buttonclosepoly
            // 
            this.buttonclosepoly.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonclosepoly.Location = new System.Drawing.Point(576, 514);
            this.buttonclosepoly.Name = "buttonclosepoly";
            this.buttonclosepoly.Size = new System.Drawing.Size(101, 23);
            this.buttonclosepoly.TabIndex = 27;
            this.buttonclosepoly.Text = "Termina polilinea";
            this.buttonclosepoly.UseVisualStyleBackColor = true;
            this.buttonclosepoly.Click += new System.EventHandler(this.buttonclosepoly_Click);
            // 
            // textBox_ximg
            // 
            this.textBox_ximg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_ximg.Location = new System.Drawing.Point(158, 487);
            this.textBox_ximg.Name = "textBox_ximg";
            this.textBox_ximg.ReadOnly = true;
            this.textBox_ximg.Size = new System.Drawing.Size(65, 20);
            this.textBox_ximg.TabIndex = 28;
            // 
            // textBox_yimg
            // 
            this.textBox_yimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_yimg.Location = new System.Drawing.Point(261, 487);
            this.textBox_yimg.Name = "textBox_yimg";
            this.textBox_yimg.ReadOnly = true;
            this.textBox_yimg.Size = new System.Drawing.Size(65, 20);
            this.textBox_yimg.TabIndex = 29;
            // 
            // label_pix
            // 
            this.label_pix.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_pix.AutoSize = true;
            this.label_pix.Location = new System.Drawing.Point(131, 490);
            this.label_pix.Name = "label_pix";
            this.label_pix.Size = new System.Drawing.Size(22, 13);
            this.label_pix.TabIndex = 30;
            this.label_pix.Text = "Col";
            // 
            // label_line
            // 
            this.label_line.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_line.AutoSize = true;
            this.label_line.Location = new System.Drawing.Point(230, 490);
            this.label_line.Name = "label_line";
            this.label_line.Size = new System.Drawing.Size(29, 13);
            this.label_line.TabIndex = 31;
            this.label_line.Text = "Riga";
            // 
            // label_xyz
            // 
            this.label_xyz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_xyz.AutoSize = true;
            this.label_xyz.Location = new System.Drawing.Point(118, 519);
            this.label_xyz.Name = "label_xyz";
            this.label_xyz.Size = new System.Drawing.Size(39, 13);
            this.label_xyz.TabIndex = 32;
            this.label_xyz.Text = "xyz [m]";
            // 
            // textBox_xyz
            // 
            this.textBox_xyz.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_xyz.Location = new System.Drawing.Point(161, 513);
            this.textBox_xyz.Name = "textBox_xyz";
            this.textBox_xyz.ReadOnly = true;
            this.textBox_xyz.Size = new System.Drawing.Size(155, 20);
            this.textBox_xyz.TabIndex = 33;
            // 
            // but_erasedraw
            // 
            this.but_erasedraw.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.but_erasedraw.Location = new System.Drawing.Point(576, 487);
            this.but_erasedraw.Name = "but_erasedraw";
            this.but_erasedraw.Size = new System.Drawing.Size(129, 23);
            this.but_erasedraw.TabIndex = 34;
            this.but_erasedraw.Text = "Cancella entita su vista";
            this.but_erasedraw.UseVisualStyleBackColor = true;
            this.but_erasedraw.Click += new System.EventHandler(this.but_erasedraw_Click);
            // 
            // textBox_dist
            // 
            this.textBox_dist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.textBox_dist.Location = new System.Drawing.Point(387, 515);
            this.textBox_dist.Name = "textBox_dist";
            this.textBox_dist.ReadOnly = true;
            this.textBox_dist.Size = new System.Drawing.Size(89, 20);
            this.textBox_dist.TabIndex = 35;
            // 
            // label_dist
            // 
            this.label_dist.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.label_dist.AutoSize = true;
            this.label_dist.Location = new System.Drawing.Point(342, 518);
            this.label_dist.Name = "label_dist";
            this.label_dist.Size = new System.Drawing.Size(42, 13);
            this.label_dist.TabIndex = 36;
            this.label_dist.Text = "Dist.[m]";
            // 
            // CPointCloud_PickForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonexit;
            this.ClientSize = new System.Drawing.Size(828, 546);
            this.Controls.Add(this.label_dist);
            this.Controls.Add(this.textBox_dist);
            this.Controls.Add(this.but_erasedraw);
            this.Controls.Add(this.textBox_xyz);
            this.Controls.Add(this.label_xyz);
            this.Controls.Add(this.label_line);
            this.Controls.Add(this.label_pix);
            this.Controls.Add(this.radioButPoint);
            this.Controls.Add(this.textBox_yimg);
            this.Controls.Add(this.textBox_ximg);
            this.Controls.Add(this.buttonclosepoly);
            this.Controls.Add(this.radioButvertex);
            this.Controls.Add(this.buttonhelp);
            this.Controls.Add(this.labelzoom);
            this.Controls.Add(this.numericUpDown1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.radioButLine);
            this.Controls.Add(this.buttonexit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CPointCloud_PickForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Disegna Entita' da Immagine Nuvola";
            this.TopMost = true;
            this.groupBoxmatrix.ResumeLayout(false);
            this.groupBoxmatrix.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
