/*
 * Shows a preview bitmap of one scan in a two-scan join, picking the destination or origin entry
 * from a list of JoinData. The second constructor picks the entry and builds its model path. It
 * then calls getImage to make sure a .bmp sits beside the model, loads that bitmap into the
 * embedded image control and repaints it. getImage reuses an existing .bmp; otherwise it makes one
 * by format: zfs through the external edizfs.exe run by getImageFromExe, fls through
 * FaroManagerMgd, and e57 through E57ManagerMgd. Most failures are reported with message boxes and
 * a false or 0 result.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

using Dizfs_namespaceMgd;
using Quatania.CDTranslatorMgd;
using PointCloudForm;
using System.Reflection;
using System.Diagnostics;

using PCFormat_Management;


namespace PointCloudForm
{
    public class UserControlJoinB : UserControl
    {       
        /// <summary>
        /// Entries are cast to JoinData; the constructor reads IsDest, Modelpath and ModelName from
        /// them.
        /// </summary>
        private System.Collections.ArrayList _pcData;
        /// <summary>
        /// With _fromOrig_index, these defaults of 0 and 1 stand when the list has fewer than two
        /// entries; otherwise the constructor sets both from the first entry's IsDest.
        /// </summary>
        private int _toDest_index = 0;

        /// <summary>
        /// Set only when the format is zfs.
        /// </summary>
        private IDizf _idizf;
        private IDizionarioMgd _diz;

        private Registration _reg;
        private FormatType _format_type;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_selpt;
        private UserControlImg userControlImgDest;

        private int _fromOrig_index = 1;
        public Registration Reg
        {
            set { _reg = value; }
            get { return _reg; }
        }

        /// <summary>
        /// The dictionary is loaded before translate(), which needs both _diz and the label created
        /// by InitializeComponent.
        /// </summary>
        public UserControlJoinB(FormatType format_type)
        {
            InitializeComponent();

            _diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            translate();

            _format_type = format_type;
            if (_format_type == FormatType.zfs)
            {
                IDizfFactoryMgd oFactoryDizf = IDizfFactoryMgd.getFactory();
                _idizf = oFactoryDizf.getDizf();
            }
        }

        /// <summary>
        /// Chains to the format constructor, so the image control and the dictionary exist before
        /// the image is loaded.
        /// </summary>
        public UserControlJoinB(System.Collections.ArrayList pcData, bool isTodest, FormatType format_type)
            :this(format_type)
        {
            _pcData = pcData;
            if ((_pcData != null) && (_pcData.Count > 1))
            {
                // IsDest 0 on the first entry marks it as the origin: for example [origin, dest]
                // gives _toDest_index 1 and _fromOrig_index 0, and any other value gives the
                // reverse.
                if (((JoinData)_pcData[0]).IsDest == 0)
                {
                    _toDest_index = 1;
                    _fromOrig_index = 0;
                }
                else
                {
                    _toDest_index = 0;
                    _fromOrig_index = 1;
                }
            }

            int index = 0;
            if (isTodest == true) { index = _toDest_index; }
            else { index = _fromOrig_index; }

            string bmpfile_ext = "";

            string modelPath = ((JoinData)_pcData[index]).Modelpath;
            // If ModelName does not occur in Modelpath, the path is taken as a folder and the name
            // is appended, so "C:\s" and "m1" become "C:\s\m1". The result carries no extension;
            // getImage and the bitmap load each add their own.
            int findpos = ((JoinData)_pcData[index]).Modelpath.IndexOf(((JoinData)_pcData[index]).ModelName, 0);
            if ((findpos < 0) || (findpos > ((JoinData)_pcData[index]).Modelpath.Length))
            {
                modelPath = modelPath + "\\" + ((JoinData)_pcData[index]).ModelName;
            }
            if (getImage(modelPath, ((JoinData)_pcData[index]).ModelName, ref bmpfile_ext, format_type) == true)
            {
                // The previous bitmap is disposed before the new one is loaded, so its GDI+
                // resources are released.
                if (userControlImgDest.Zfbmp != null)
                {
                    userControlImgDest.Zfbmp.Dispose();
                    userControlImgDest.Zfbmp = null;
                }
                GC.Collect();
                System.IO.FileStream fs = null;
                string fullpathname = "";
                try
                {
                    // getImage has set bmpfile_ext to ".bmp", so this opens the same file that
                    // getImage checked or produced.
                    fullpathname = modelPath + bmpfile_ext;
                    fs = new System.IO.FileStream(fullpathname, FileMode.Open, FileAccess.Read);
                    // Loads with embedded color management on and image-data validation off.
                    userControlImgDest.Zfbmp = (Bitmap)Image.FromStream(fs, true, false);
                }
                catch (System.Exception ext)
                {
                    // On failure the stream is closed and the control is left with no bitmap.
                    if (fs != null) { try { fs.Close(); } catch { } fs = null; }
                    if (userControlImgDest.Zfbmp != null)
                    {
                        userControlImgDest.Zfbmp.Dispose();
                        userControlImgDest.Zfbmp = null;
                    }
                    MessageBox.Show(ext.Message);
                }

                // Update repaints at once after Invalidate instead of waiting for the message
                // loop.
                userControlImgDest.DrawPoint = false;
                userControlImgDest.Invalidate();
                userControlImgDest.Update();
            }
            else
            {
                // Only the fixed prefix goes through the dictionary; the model name is appended
                // untranslated.
                MessageBox.Show(_diz.TrMsg("Impossibile creare l'immagine per il modello " ) + ((JoinData)_pcData[index]).ModelName);
            }
        }

        void translate()
        {
            // The designer's label text is the lookup key, so changing it in InitializeComponent
            // changes which translation is found.
            this.label_selpt.Text = _diz.TrMsg(this.label_selpt.Text);
        }

        /// <summary>
        /// Replaces the caller's bitmap through ref. The old one is disposed first; on failure bmp
        /// ends as null and the method returns false after showing the error.
        /// </summary>
        public bool assignImage(ref System.Drawing.Bitmap bmp, string fullpathname)
        {
            bool res = false;
            System.IO.FileStream fs = null;
                
            try
            {
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                GC.Collect();
                fs = new System.IO.FileStream(fullpathname, FileMode.Open, FileAccess.Read);
                bmp = (Bitmap)Image.FromStream(fs, true, false);
                res = true;
            }
            catch (System.Exception ext)
            {
                if (fs != null) { fs.Close(); fs = null; }
                if (bmp != null)
                {
                    bmp.Dispose();
                    bmp = null;
                }
                MessageBox.Show(ext.Message);
            }
            return res;
        }

        /// <summary>
        /// Returns true when a bitmap already exists at filepathname + ".bmp" or one was just
        /// produced. For zfs it fails early if GetGeneralData returns 0 for the file with the
        /// format extension.
        /// </summary>
        public bool getImage(string filepathname, string filename, ref string bmpfile_ext, FormatType formattype)
        {
            bool res = true;

            string fullfilename = filepathname + Util.GetFormatTypeStr(formattype);
            IDizf _oldIdizf = null;
            if (formattype == FormatType.zfs)
            {
                // This Dizf also supplies the image width and height used further down.
                _oldIdizf = IDizfFactoryMgd.getFactory().getDizf();
                if (_oldIdizf.GetGeneralData(fullfilename) == 0)
                {
                    string serr = "Error in zfs data reading.";
                    MessageBox.Show(serr);
                    return false;
                }
            }

            // Splits at the last separator ('\\' as the callers join, or the platform's): "C:\s\m1.ext"
            // gives bmpPath "\m1.ext" and filepath "C:\s".
            int sep = fullfilename.LastIndexOfAny(new[] { '\\', Path.DirectorySeparatorChar });
            string bmpPath = fullfilename.Substring(sep);
            string filepath = fullfilename.Remove(sep, bmpPath.Length);

            bmpfile_ext = ".bmp";
            // An existing bitmap is reused as is; nothing here checks whether it matches the
            // current model.
            if (System.IO.File.Exists(filepathname + bmpfile_ext) == false)
            {
                int applyFilter = 0;
                int createbmp_res = 0;
                if (formattype == FormatType.zfs)
                {
                    int nMinPixel = 0;
                    int nMaxPixel = _oldIdizf.GetImgWidth();
                    int nMinLine = 0;
                    int nMaxLine = _oldIdizf.GetImgHeight(); ;
                    createbmp_res = getImageFromExe(filepath, filename, 5, nMinLine, nMaxLine, nMinPixel, nMaxPixel, applyFilter);
                }
                else if (formattype == FormatType.fls)
                {
                    FaroManagerMgd pcformatManager = new FaroManagerMgd();
                    string boxType = "GetFaroBmpMix";
                    int serie_index = 0;
                    int valueType = 1;
                    int bmpSize = 2;
                    double[] point_ratio = new double[2];
                    // A return of 0 means failure; any other value counts as success.
                    if (pcformatManager.GetFaroBitmap(boxType, filepath, filename, filepath, serie_index, valueType, bmpSize, point_ratio) == 0)
                    {
                        string serror = "Error in reading ";
                        MessageBox.Show(serror + filepath + filename);
                        createbmp_res = 0;
                    }
                    else
                    {
                        createbmp_res = 1;
                    }
                }
                else
                {
                    if (formattype == FormatType.e57)
                    {
                        E57ManagerMgd E57manager = new E57ManagerMgd();
                        int index = 0;
                        int pointCloudRatio = 0;
                        // The E57 image is written to <folder>\<name>_img.pnt.
                        string imgPathFileName = filepath + "\\" + filename + @"_img.pnt";
                        double[] pointRatio = new double[2];
                        if (((IPCFormatMgd)E57manager).GetImage(filepath, filename, imgPathFileName, index, pointCloudRatio, pointRatio) == 0)
                        {
                            string serror = "Error in reading ";
                            MessageBox.Show(serror + filepath + filename);
                            createbmp_res = 0;
                        }
                        else
                        {
                            createbmp_res = 1;
                        }
                    }
                    else
                    {
                        // createbmp_res stays 0, so an unsupported format makes getImage return
                        // false.
                        MessageBox.Show("Not supported pointcloud format", "Warning");
                    }
                }
                res = (createbmp_res == 1);
            }

            return res;
        }

        /// <summary>
        /// Runs edizfs.exe from the folder of this assembly and returns its exit code. It returns 0
        /// when the exe is missing or cannot be started.
        /// </summary>
        public int getImageFromExe(string filepathname, string filename, int opentype, int minline, int maxline, int minpixel, int maxpixel, int applyfilter)
        {
            int ret = 0;

            string serr = "Not found the support file ";
            string appName = "edizfs.exe";
            string fullAppName;
            
            fullAppName = Assembly.GetExecutingAssembly().Location;
            int findpos = fullAppName.LastIndexOf(Path.DirectorySeparatorChar);
            // Remove(findpos + 1) keeps the trailing separator, so the exe name can be joined
            // directly.
            string sfile = fullAppName.Remove(findpos + 1) + appName;
            if (!System.IO.File.Exists(sfile))
            {
                serr = serr + sfile;
                System.Windows.Forms.MessageBox.Show(serr);
                return ret;
            }

            string arguments = " GetBmpFromRangePoint";

            // A trailing backslash is stripped because inside quotes it would escape the closing
            // quote on the Windows command line. For example, "C:\s\" and "m1" with height 480 and
            // width 640 give: GetBmpFromRangePoint "C:\s" "m1" 5 0 480 0 640 0.
            if (filepathname[filepathname.Length - 1] == '\\')
            {
                arguments = arguments + " \"" + filepathname.Substring(0, filepathname.Length - 1) + "\"";
            }
            else
            {
                arguments = arguments + " \"" + filepathname + "\"";
            }
            arguments = arguments + " \"" + filename + "\"";
            arguments = arguments + " " + opentype.ToString();
            arguments = arguments + " " + minline.ToString();
            arguments = arguments + " " + maxline.ToString();
            arguments = arguments + " " + minpixel.ToString();
            arguments = arguments + " " + maxpixel.ToString();
            arguments = arguments + " " + applyfilter.ToString();

            ProcessStartInfo startInfo = new ProcessStartInfo(sfile);
            startInfo.Arguments = arguments;
            startInfo.CreateNoWindow = true;
            startInfo.WindowStyle = ProcessWindowStyle.Hidden;

            // WaitForExit blocks the UI thread, so the wait cursor shows for the whole run and is
            // reset after both success and failure.
            System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
            try
            {
                using (System.Diagnostics.Process p = System.Diagnostics.Process.Start(startInfo))
                {
                    p.WaitForExit();
                    ret = p.ExitCode;
                }
            }
            catch (System.Exception e)
            {
                MessageBox.Show(e.Message + " " + sfile);
            }
            System.Windows.Forms.Cursor.Current = Cursors.Default;

            return ret;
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
        /// Designer layout: the label text doubles as the translation key, the image control's
        /// point list comes from the resource file, and XTarget and YTarget start at -1.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlJoinB));
            this.label_selpt = new System.Windows.Forms.Label();
            this.userControlImgDest = new UserControlImg();
            this.SuspendLayout();
            // 
            // label_selpt
            // 
            this.label_selpt.AutoSize = true;
            this.label_selpt.Location = new System.Drawing.Point(18, 21);
            this.label_selpt.Name = "label_selpt";
            this.label_selpt.Size = new System.Drawing.Size(136, 13);
            this.label_selpt.TabIndex = 0;
            this.label_selpt.Text = "Seleziona punti su immagini";
            // 
            // userControlImgDest
            // 
            this.userControlImgDest.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlImgDest.BackColor = System.Drawing.SystemColors.Control;
            this.userControlImgDest.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.userControlImgDest.DeleteDraw = false;
            this.userControlImgDest.DrawPoint = false;
            this.userControlImgDest.IsPickpoint = false;
            this.userControlImgDest.Location = new System.Drawing.Point(21, 54);
            this.userControlImgDest.Name = "userControlImgDest";
            this.userControlImgDest.Newline = true;
            this.userControlImgDest.Pts = ((System.Collections.Generic.List<System.Drawing.Point>)(resources.GetObject("userControlImgDest.Pts")));
            this.userControlImgDest.ScalaDisegno = 1F;
            this.userControlImgDest.Size = new System.Drawing.Size(268, 215);
            this.userControlImgDest.TabIndex = 5;
            this.userControlImgDest.XOriginImg = 0F;
            this.userControlImgDest.XTarget = -1;
            this.userControlImgDest.YOriginImg = 0F;
            this.userControlImgDest.YTarget = -1;
            this.userControlImgDest.Zfbmp = null;
            // 
            // UserControlJoinB
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlImgDest);
            this.Controls.Add(this.label_selpt);
            this.Name = "UserControlJoinB";
            this.Size = new System.Drawing.Size(316, 291);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
