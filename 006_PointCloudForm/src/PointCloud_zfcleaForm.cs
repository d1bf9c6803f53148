/*
 * A three-step WinForms wizard that gathers input in a selection control, optionally edits colors,
 * then shows the view control and the section control side by side and can export both as one
 * JPEG. The constructor loads the band and the last folder from application settings into a shared
 * CleaData object, which the selection control fills and the later steps read. _currentUControl
 * records the step, and the Next and Back handlers swap user controls between the two
 * split-container panels to match it. While open, the form registers itself in
 * CRunningFormReference and as an observer of the list-view subject, which reaches it through
 * UpdateListView; on closing it saves the settings, then resets and disposes the setter and
 * unregisters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Quatania.CDTranslatorMgd;
using Point = System.Drawing.Point;
namespace PointCloudForm
{
    public class PointCloud_zfcleaForm : Form, IObserver
    {
        /// <summary>
        /// Oggetto per settare e resettare gli oggetti in editing
        /// </summary>
        private PointCloudSetter.CSetter _entitySetter;

        /// <summary>
        /// Model name copied from the selection control's data when leaving step 1; UpdateListView
        /// ignores notifications for any other model name.
        /// </summary>
        string _modelName = "";

        // List View tunnel selection
        public ListView _listView_Selection;

        /// <summary>
        /// Holds a directory, not a file: it seeds the save dialog's start folder, is loaded from
        /// and saved to the zfcle_folder setting, and is cut back to its directory after each save.
        /// </summary>
        string _lastOpenFilePath = "";


        //****************** dati user control colori
        UserControlColor _colordata_ucon = new UserControlColor();

        public PointCloud_zfcleaForm()
        {
            // Must run first, because translation reads and rewrites the captions of the buttons
            // created here.
            InitializeComponent();

            this._listView_Selection = new ListView();

            _diz = (Quatania.CDTranslatorMgd.IDizionarioMgd)Quatania.CDTranslatorMgd.IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            // Button captions are translated through the dictionary loaded on the line above, so
            // the order of these two lines matters.
            translation();

            // _cleadata already exists here because field initializers run before the constructor
            // body; the band setting is converted to double here and read again in the Shown
            // handler.
            _cleadata._band = System.Convert.ToDouble(PointCloudForm.Properties.Settings.Default.zfcle_band);
            _lastOpenFilePath = PointCloudForm.Properties.Settings.Default.zfcle_folder;

            // The selection control is step 1: it fills Panel1 and receives the shared CleaData
            // through init, while the colors control waits in Panel2, which stays collapsed until
            // step 2.
            _seldata_ucon = new UserControlSelData();

            this._seldata_ucon.Dock = DockStyle.Fill;
            button_saveimg.Enabled = false;
            this.splitContainer1.Panel1.Controls.Add(_seldata_ucon);
            this._seldata_ucon.init(_cleadata);
            _currentUControl = 1;
            this.splitContainer1.Panel1Collapsed = false;

            this._colordata_ucon.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom;
            this.splitContainer1.Panel2.Controls.Add(_colordata_ucon);
            this.splitContainer1.Panel2Collapsed = true;

            // Hands the section control to the view control; the two are placed side by side in
            // step 3.
            _view_ucon.Sectionview = this._sectionview_ucon;
        }


        private CleaData _cleadata = new CleaData();
        /// <summary>
        /// Wizard step: 1 selection, 2 colors, 3 view and section. Next and Back branch on it, and
        /// with any other value they do nothing.
        /// </summary>
        private int _currentUControl;

        private Quatania.CDTranslatorMgd.IDizionarioMgd _diz;

        /// <summary>
        /// Replaces each of the exit, save image, back and next captions with the text the
        /// dictionary returns for the current caption; the help button keeps its "?".
        /// </summary>
        private void translation()
        {
            button_exit.Text = _diz.TrMsg(button_exit.Text);
            button_saveimg.Text = _diz.TrMsg(button_saveimg.Text);
            button_back.Text = _diz.TrMsg(button_back.Text);
            button_next.Text = _diz.TrMsg(button_next.Text);

        }


        /// <summary>
        /// Esco
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_exit_Click(object sender, EventArgs e)
        {
            // Colors are serialized before closing; since this button is the form's CancelButton,
            // pressing Esc runs this handler too.
            this._colordata_ucon.SerializeData();

            this.Close();
        }


        // *********************************************** parte data user controls ************************************
        UserControlSelData _seldata_ucon;


        // dati user control sezione
        UserControlSectionImg _sectionview_ucon = new UserControlSectionImg();

        // dati user controll view
        UserControlView _view_ucon = new UserControlView();

        /// <summary>
        /// Salvo i dati dei colori nella classe
        /// </summary>
        /// <returns></returns>
        private bool save_colordata()
        {
            bool flag = false;


            // Assigns the list returned by the colors control's Colors property to the shared
            // data.
            this._cleadata._colors = this._colordata_ucon.Colors;



            return flag;
        }


        private void button_next_Click(object sender, EventArgs e)
        {
            // Leaving step 1: the selection control's data replaces _cleadata and sets _modelName.
            // When PointsColor is true the colors step is skipped and step 3 is shown directly;
            // otherwise the colors control is shown alone as step 2.
            if (this._currentUControl == 1)
            {
                this._colordata_ucon.InitData(true);
                splitContainer1.Panel1Collapsed = true;
                this._cleadata = this._seldata_ucon.Clearancedata;
                this._modelName = this._cleadata._modelName;

                if (_seldata_ucon.Clearancedata.PointsColor == true)
                {
                    // leggo dati 
                    this.splitContainer1.Panel1.Controls.Remove(this._seldata_ucon);
                    this.splitContainer1.Panel2.Controls.Remove(this._colordata_ucon);

                    // Cleadata is assigned before DataInitialize is called, and the section
                    // control gets its polyline list and bulges from the same data object.
                    this._view_ucon.Cleadata = _cleadata;

                    this._view_ucon.Dock = DockStyle.Fill;
                    _view_ucon.DataInitialize();
                    this.splitContainer1.Panel1.Controls.Add(this._view_ucon);

                    this._sectionview_ucon.SectionPolyList = _cleadata._secpolylist;
                this._sectionview_ucon.SectionBulges = _cleadata._secpolyBulges;


                    this._sectionview_ucon.Dock = DockStyle.Fill;

                    this.splitContainer1.Panel2.Controls.Add(this._sectionview_ucon);


                    this.splitContainer1.Panel1Collapsed = false;
                    splitContainer1.Panel2Collapsed = false;

                    // In step 3 Next is hidden, saving an image becomes possible and the minimum
                    // size grows from 700x400 to 900x400 to fit both panels.
                    _currentUControl = 3;
                    this.button_next.Visible = false;
                    this.button_saveimg.Enabled = true;
                    this.button_back.Enabled = true;
                    this.MinimumSize = new System.Drawing.Size(900, 400);
                }
                else
                {
                    splitContainer1.Panel1Collapsed = true;
                    this.splitContainer1.Panel2.Controls.Add(this._colordata_ucon);
                    splitContainer1.Panel2Collapsed = false;

                    this.button_next.Visible = true;
                    this.button_back.Enabled = true;
                    _currentUControl = 2;
                }

            }
            else if (this._currentUControl == 2)
            {
                // Leaving step 2: colors are serialized and copied into _cleadata only when the
                // list has entries, so an empty list leaves the earlier colors in place. _cleadata
                // is then taken again from the selection control before the view is initialized.
                this._colordata_ucon.SerializeData();

                if (this._colordata_ucon.Colors.Count > 0)
                {
                    this._cleadata._colors = this._colordata_ucon.Colors;
                }
                _cleadata = this._seldata_ucon.Clearancedata;
                this._view_ucon.Cleadata = _cleadata;
                this._view_ucon.DataInitialize();
                splitContainer1.Panel1.Controls.Remove(_seldata_ucon);
                this.splitContainer1.Panel2.Controls.Remove(this._colordata_ucon);


                this._view_ucon.Dock = DockStyle.Fill;
                this.splitContainer1.Panel1.Controls.Add(this._view_ucon);

                this._sectionview_ucon.SectionPolyList = _cleadata._secpolylist;
                this._sectionview_ucon.SectionBulges = _cleadata._secpolyBulges;

                this._sectionview_ucon.Dock = DockStyle.Fill;

                this.splitContainer1.Panel2.Controls.Add(this._sectionview_ucon);


                this.splitContainer1.Panel1Collapsed = false;
                splitContainer1.Panel2Collapsed = false;

                _currentUControl = 3;
                this.button_next.Visible = false;
                this.button_saveimg.Enabled = true;
                this.MinimumSize = new System.Drawing.Size(900, 400);
            }
        }




        /// <summary>
        /// Button back
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_back_Click(object sender, EventArgs e)
        {
            // Back from step 3 returns to the step Next came from: step 1 when PointsColor skipped
            // the colors, otherwise step 2 with the colors control and the 700x400 minimum size.
            if (this._currentUControl == 3)
            {
                this.splitContainer1.Panel1.Controls.Remove(this._view_ucon);
                this.splitContainer1.Panel2.Controls.Remove(this._sectionview_ucon);

                if (this._cleadata.PointsColor == true)
                {
                    this.splitContainer1.Panel1.Controls.Add(this._seldata_ucon);
                    this.splitContainer1.Panel1Collapsed = false;
                    this.splitContainer1.Panel2Collapsed = true;
                    this._currentUControl = 1;
                    this.button_back.Enabled = false;
                    this.button_next.Visible = true;
                    this.button_saveimg.Enabled = false;

                }
                else
                {
                    this.splitContainer1.Panel2.Controls.Add(this._colordata_ucon);
                    this.splitContainer1.Panel1Collapsed = true;
                    this.splitContainer1.Panel2Collapsed = false;
                    this._currentUControl = 2;
                    this.button_back.Enabled = true;
                    this.button_next.Visible = true;
                    this.button_saveimg.Enabled = false;
                    this.MinimumSize = new System.Drawing.Size(700, 400);
                }

            }
            else if (this._currentUControl == 2)
            {
                // Colors are saved as in the Next handler, then the selection control is restored
                // and Back is disabled because step 1 is the first step.
                this._colordata_ucon.SerializeData();

                if (this._colordata_ucon.Colors.Count > 0)
                {
                    this._cleadata._colors = this._colordata_ucon.Colors;
                }


                this.splitContainer1.Panel1.Controls.Add(this._seldata_ucon);
                this.splitContainer1.Panel1Collapsed = false;
                this.splitContainer1.Panel2Collapsed = true;
                this._currentUControl = 1;
                this.button_back.Enabled = false;
            }
        }

        /// <summary>
        /// Soft Exiting
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointCloud_zfclearance_FormClosing(object sender, FormClosingEventArgs e)
        {
            // FormClosing fires before FormClosed, so band and folder are persisted before the
            // setter is reset and disposed.
            PointCloudForm.Properties.Settings.Default.zfcle_band = this._cleadata._band;

            PointCloudForm.Properties.Settings.Default.zfcle_folder = _lastOpenFilePath;

            PointCloudForm.Properties.Settings.Default.Save();
        }

        private void PointCloud_zfcleaForm_Shown(object sender, EventArgs e)
        {
            // Reloads the band from settings when the form is first shown, replacing the value the
            // constructor set.
            this._cleadata._band  = PointCloudForm.Properties.Settings.Default.zfcle_band;
        }

        /// <summary>
        /// Salvo l'immagine della sezione e del dato in formato .jpg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_saveimg_Click(object sender, EventArgs e)
        {
            saveFileDialog1.Filter = "Jpg Files (*.jpg)|*.JPG|All files (*.*)|*.*";
            saveFileDialog1.CheckFileExists = false;
            saveFileDialog1.InitialDirectory = _lastOpenFilePath;



            // Default file name is model name, underscore, current chainage text with dots turned
            // into underscores: model "M1" and chainage "120.50" give "M1_120_50".
            string name = this._view_ucon.getCurChainageStr();
            name = name.Replace('.', '_');


            saveFileDialog1.FileName = this._cleadata._modelName + "_" + name;


            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                _lastOpenFilePath = saveFileDialog1.FileName;
                // Strips the file name to keep only the folder: "C:\imgs\a.jpg" gives buff
                // "\a.jpg", then "a.jpg" (5 chars), and removing 6 chars from the last separator
                // at index 7 leaves "C:\imgs".
                string buff = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar));
                buff = buff.Remove(0, 1);
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(Path.DirectorySeparatorChar), buff.Length + 1);



                // Both controls fill their bitmap through a ref parameter; the view image goes on
                // the left of the merged picture and the section image on the right.
                System.Drawing.Bitmap clienvelopeBmp = null;
                this._view_ucon.saveCleImage(ref clienvelopeBmp);


                System.Drawing.Bitmap sectionBmp = null;
                this._sectionview_ucon.saveImg(ref sectionBmp);

                System.Drawing.Image img = MergeImages(clienvelopeBmp, sectionBmp);


                if (img != null)
                    img.Save(saveFileDialog1.FileName, System.Drawing.Imaging.ImageFormat.Jpeg);
            }

        }

        /// <summary>
        /// Places image1 and image2 side by side in a new bitmap as wide as both and as tall as
        /// image2, copying pixel by pixel. Example: 300x200 and 400x250 give 700x250, with rows 200
        /// to 249 of the left 300 columns painted white. If image1 is taller than image2, its rows
        /// from image2.Height down are cut off.
        /// </summary>
        public System.Drawing.Image MergeImages(System.Drawing.Bitmap image1, System.Drawing.Bitmap image2)
        {
            //Get the total width and the height of the second image
            int outputImageWidth = image1.Width + image2.Width;

            int outputImageHeight = image2.Height;


            var finalImage = new System.Drawing.Bitmap(outputImageWidth, outputImageHeight); 


            for (int x = 0; x < image1.Width; x++)
            {
                for (int y = 0; y < image2.Height; y++)
                {
                    // Rows below the bottom of image1 are filled white so the left part has no
                    // empty pixels.
                    if (y < image1.Height)
                        finalImage.SetPixel(x, y, image1.GetPixel(x, y));
                    else
                        finalImage.SetPixel(x, y, System.Drawing.Color.White);
                }
            }

            for (int x = 0; x < image2.Width; x++)
            {
                for (int y = 0; y < image2.Height; y++)
                {
                    // The second image starts at column image1.Width, right after the first one.
                    finalImage.SetPixel(x + image1.Width, y, image2.GetPixel(x, y));
                }
            }


            return finalImage;
        }


        /// <summary>
        /// At form loading
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointCloud_zfcleaForm_Load(object sender, EventArgs e)
        {

            //Init
            this._entitySetter = new PointCloudSetter.CSetter();
            // Publishes this form as the running instance and subscribes it to list-view
            // notifications; FormClosed undoes both.
            CRunningFormReference.cleaForm = this;

            //FormRegister
            CRunningFormReference.listViewSubject.RegisterObserver(this);
        }

        /// <summary>
        /// Form Closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PointCloud_zfcleaForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            //Clean
            this._entitySetter.ResetSelectionMgd();
            // Clears the selection and refreshes through the setter before disposing it, so the
            // setter is not used after Dispose.
            this._entitySetter.RefreshMgd();
            this._entitySetter.Dispose();

            //UnRegister
            CRunningFormReference.listViewSubject.RemoveObserver(this);


            // Clears the running reference after unregistering, so it is null once the form has
            // closed.
            CRunningFormReference.cleaForm = null;
        }


        /// <summary>
        /// Adds each non-empty name from pointsSelectionName that is not already an item text, only
        /// when modelName equals this form's model. A linear scan checks items added earlier in the
        /// same loop, so ["A", "", "A", "B"] on an empty list adds just A and B.
        /// </summary>
        public void UpdateListView(string modelName, string[] pointsSelectionName, string[] pointsSelectedName)
        {


            if (this._modelName == modelName)
            {

                foreach (string str in pointsSelectionName)
                {

                    if (str != "")
                    {
                        bool flag = false;
                        foreach (ListViewItem item_listview in this._listView_Selection.Items)
                        {
                            if (item_listview.Text == str)
                            {
                                flag = true;
                                break;
                            }
                        }
                        if (!flag)
                            this._listView_Selection.Items.Add(str);
                    }

                }

            }
        }



        //**************************************** parte grafici * ******************************************
        #region help feature

        private void button1_help_Click(object sender, EventArgs e)
        {
            // Help file path is the executing assembly's folder plus Help\CDHelp.chm; the topic
            // name passed to ShowHelp is itself run through the dictionary.
            string help_path = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            help_path += @"\Help\CDHelp.chm";

            Help.ShowHelp(this, help_path, this._diz.TrMsg("Clearance_Galleria_cd_cle_.htm"));
        }


        #endregion

        #region designer

        private System.ComponentModel.IContainer components = null;
        private Button button_exit;
        private ColorDialog colorDialog1;
        private Panel panel1;
        private Button button_next;
        private Button button_back;
        private SplitContainer splitContainer1;
        private Button button_saveimg;
        private Button button1_help;
        private SaveFileDialog saveFileDialog1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split container fills panel1, which is anchored on all sides, while the buttons are
        /// anchored to the bottom so they follow resizing; Load, Shown, FormClosing and FormClosed
        /// are wired to the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PointCloud_zfcleaForm));
            this.button_exit = new System.Windows.Forms.Button();
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            this.panel1 = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.button_next = new System.Windows.Forms.Button();
            this.button_back = new System.Windows.Forms.Button();
            this.button_saveimg = new System.Windows.Forms.Button();
            this.button1_help = new System.Windows.Forms.Button();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_exit
            // 
            this.button_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_exit.Location = new System.Drawing.Point(35, 403);
            this.button_exit.Name = "button_exit";
            this.button_exit.Size = new System.Drawing.Size(75, 23);
            this.button_exit.TabIndex = 1;
            this.button_exit.Text = "Esci";
            this.button_exit.UseVisualStyleBackColor = true;
            this.button_exit.Click += new System.EventHandler(this.button_exit_Click);
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.Controls.Add(this.splitContainer1);
            this.panel1.Location = new System.Drawing.Point(32, 26);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(619, 355);
            this.panel1.TabIndex = 2;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel2MinSize = 30;
            this.splitContainer1.Size = new System.Drawing.Size(619, 355);
            this.splitContainer1.SplitterDistance = 341;
            this.splitContainer1.TabIndex = 0;
            // 
            // button_next
            // 
            this.button_next.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_next.Location = new System.Drawing.Point(584, 403);
            this.button_next.Name = "button_next";
            this.button_next.Size = new System.Drawing.Size(66, 23);
            this.button_next.TabIndex = 3;
            this.button_next.Text = "Avanti >";
            this.button_next.UseVisualStyleBackColor = true;
            this.button_next.Click += new System.EventHandler(this.button_next_Click);
            // 
            // button_back
            // 
            this.button_back.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_back.Location = new System.Drawing.Point(514, 403);
            this.button_back.Name = "button_back";
            this.button_back.Size = new System.Drawing.Size(66, 23);
            this.button_back.TabIndex = 4;
            this.button_back.Text = "< Indietro";
            this.button_back.UseVisualStyleBackColor = true;
            this.button_back.Click += new System.EventHandler(this.button_back_Click);
            // 
            // button_saveimg
            // 
            this.button_saveimg.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_saveimg.Location = new System.Drawing.Point(402, 403);
            this.button_saveimg.Name = "button_saveimg";
            this.button_saveimg.Size = new System.Drawing.Size(106, 23);
            this.button_saveimg.TabIndex = 5;
            this.button_saveimg.Text = "Salva Immagine";
            this.button_saveimg.UseVisualStyleBackColor = true;
            this.button_saveimg.Click += new System.EventHandler(this.button_saveimg_Click);
            // 
            // button1_help
            // 
            this.button1_help.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button1_help.Location = new System.Drawing.Point(118, 403);
            this.button1_help.Name = "button1_help";
            this.button1_help.Size = new System.Drawing.Size(63, 23);
            this.button1_help.TabIndex = 6;
            this.button1_help.Text = "?";
            this.button1_help.UseVisualStyleBackColor = true;
            this.button1_help.Click += new System.EventHandler(this.button1_help_Click);
            // 
            // PointCloud_zfcleaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.button_exit;
            this.ClientSize = new System.Drawing.Size(692, 448);
            this.Controls.Add(this.button1_help);
            this.Controls.Add(this.button_saveimg);
            this.Controls.Add(this.button_back);
            this.Controls.Add(this.button_next);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.button_exit);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimumSize = new System.Drawing.Size(700, 400);
            this.Name = "PointCloud_zfcleaForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tunnel Clearance";
            this.Load += new System.EventHandler(this.PointCloud_zfcleaForm_Load);
            this.Shown += new System.EventHandler(this.PointCloud_zfcleaForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PointCloud_zfcleaForm_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PointCloud_zfclearance_FormClosing);
            this.panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }

    /// <summary>
    /// Shared state of the wizard: the selection control produces it, the colors step adds colors,
    /// and the view and section controls read it.
    /// </summary>
    public class CleaData
    {
        public Quatania.CDEngineeringMix.Tracciato.ITracciato _tracciato = null;
        // dati calcolo tunnel clearance_section
        public double _init_prog = 0;
        public double _end_prog = 0;


        public Quatania.CDEngineeringMix.Profilo.IProfilo _profile = null; // profilo centrale

        /// <summary>
        /// Section polylines and their bulges stay null until something assigns them; they are
        /// passed as they are to the section control.
        /// </summary>
        public System.Collections.ArrayList _secpolylist;
        public System.Collections.ArrayList _secpolyBulges;


        public string _modelName = "";
        public string _modelpath = "";
        // dati colori

        private bool _pointsColor = false; // dati dei colori disponibili

        public bool PointsColor
        {
            get { return _pointsColor; }
            set { _pointsColor = value; }
        }

        public List<ColorData> _colors = null;
        /// <summary>
        /// Band starts at 1, but the form constructor and Shown handler overwrite it with the saved
        /// setting.
        /// </summary>
        public double _band = 1;

        public CleaData()
        {

            // The field initializer sets _colors to null, so this check always passes and every
            // new CleaData starts with an empty, non-null list.
            if (this._colors == null)
                this._colors = new List<ColorData>();
        }
    }
}
