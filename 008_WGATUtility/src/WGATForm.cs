/*
 * Drives a two-step terrain workflow for a CAD host: the user picks a GeoTIFF or ASC model,
 * generates a Whitebox GAT script that is shown and copied to the clipboard, runs it in Whitebox
 * GAT, then imports the results into the drawing. The first tab handles the stream network or, in
 * Strahler mode, the Strahler ordering; the second tab, which exists only outside Strahler mode,
 * handles watershed delineation from outlet points. All workflow state lives in the shared
 * WGATutility instance: model files and type, threshold, snap radius, outlets and the subbasin
 * flag. Handlers that talk to the CAD host enable the host's main window first and disable it
 * again at the end. The watershed tab stays locked until the utility reports that stream results
 * exist.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;

namespace WGATUtility
{
    public partial class WGATForm : Form
    {
        //flag di selezione per Rete Idrografica o Ordinamento di Strahler.
        private bool isStrahler;

        /// <summary>
        /// Read from settings.xml in the CD folder or created with defaults, and handed by
        /// reference to SettingsForm, so edits made there are seen by LaunchWGAT.
        /// </summary>
        private Settings settings;

        /// <summary>
        /// Shared state between script generation and import; every button handler reads or writes
        /// it, so clearing the outlet list must clear both the ListView and its Outlets.
        /// </summary>
        private WGATutility WgatUti = new WGATutility();

        /// <summary>
        /// Message dictionary; also copied into WgatUti in the constructor, and used to translate
        /// the point prompt in b_inserisci_Click.
        /// </summary>
        private IDizionarioMgd diz;

        /// <summary>
        /// Handle of the host process's main window, taken once at construction and used by the
        /// user32 calls at the bottom of the class.
        /// </summary>
        private nint _CADWindowHandle;
        /// <summary>
        /// CD folder from the CAD general utilities; settings.xml and bloccoSezione.dwg are looked
        /// up directly inside it.
        /// </summary>
        private string pathCD = "";

        /// <summary>
        /// Builds the form, loads settings, sets up the outlet list, and switches to Strahler mode
        /// when _isStrahler is true.
        /// </summary>
        public WGATForm(IDizionarioMgd _diz, bool _isStrahler)
        {
            InitializeComponent();
          
            pathCD = CADFactory.GetGeneralUtils().GetCDPath();
            _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;

            diz = _diz;
            Text = "Rete idrografica e delimitazione bacini idrografici";

            // A missing or unreadable settings.xml gives default settings. The same instance is
            // later passed to SettingsForm.
            string fileXmlSettingsPath = pathCD + "\\settings.xml";
            if (File.Exists(fileXmlSettingsPath))
            {
                settings = SettingsSerializer.ReadXML(fileXmlSettingsPath) ?? new Settings();
            }
            else
            {
                settings = new Settings();
            }

    
            lw_outlet.GridLines = true;
            lw_outlet.FullRowSelect = true;
            lw_outlet.View = View.Details;
            lw_outlet.HeaderStyle = ColumnHeaderStyle.Nonclickable;

            // Splits the list width into three equal columns; with the designer width of 290 this
            // gives (int)96.67 - 2 = 94 pixels each.
            int size = (int)(lw_outlet.Width / 3.0) - 2;
            lw_outlet.Columns.Add("Id Sezione", size, HorizontalAlignment.Center);
            lw_outlet.Columns.Add("X", size, HorizontalAlignment.Center);
            lw_outlet.Columns.Add("Y", size, HorizontalAlignment.Center);

            tabControlWGAT.SelectedIndex = 0;
            tb_threshold.Text = "1000";
            tb_raggio.Text = "1000";
            //visuallizza il nome del modello se è stato già scelto
            string dtmPath = "";
            // Prefills the model box when the utility already knows a model, which also satisfies
            // checkModelSelection without a new pick.
            if (WgatUti.ExistDEPmodel(ref dtmPath)) toolStripTextBoxModel.Text = dtmPath;

            ck_strahler_bas.Visible = false;


            WgatUti.Diz = _diz;
            isStrahler = _isStrahler;
            if (isStrahler)
            {
                this.Text = "Ordinamento di Strahler: rete e sottobacini";
                //se è strahler si mostra la sola scheda dell'ordinamento di Strahler.
                tabControlWGAT.TabPages.RemoveAt(1);
                // After removing the basin tab only one page remains, so the SelectedIndexChanged
                // guard on index 1 can no longer trigger in this mode.
                tabControlWGAT.TabPages[0].Text = "Ordinamento di Strahler";
                ck_strahler_bas.Visible = true;
            }
        }

        #region Buttons
        private void toolStripButtonSettings_Click(object sender, EventArgs e)
        {
            using SettingsForm setForm = new SettingsForm(settings, WgatUti);
            setForm.ShowDialog();
        }

        /// <summary>
        /// Replaces any previous model with the chosen GeoTIFF files; the text box shows the path
        /// for one file or a count for several, e.g. "3 file GeoTIFF selezionati.".
        /// </summary>
        private void toolStripButtonTiff_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = "Seleziona modello GeoTIFF";
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = true;


            ofd.DefaultExt = "tif";
            ofd.Filter = "GeoTIFF files (*.tif)|*.tif";
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // Cleared before adding, so models from an earlier pick, of either type, never mix
                // with the new ones.
                WgatUti.ResetModels();

                if (ofd.FileNames.Count() == 1)
                {
                    toolStripTextBoxModel.Text = ofd.FileNames[0];
                }
                else
                {
                    toolStripTextBoxModel.Text = ofd.FileNames.Count().ToString() + " file GeoTIFF selezionati.";
                }

                foreach (var item in ofd.FileNames)
                {
                    WgatUti.ModelFiles.Add(item);
                }

                WgatUti.ModelType = WGATutility.MODEL_TYPE.GEOTIFF;
            }
        }

        /// <summary>
        /// Same flow as the GeoTIFF button but for ASC files and ModelType ASC.
        /// </summary>
        private void toolStripButtonASC_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = "Seleziona modello ASC";
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = true;

            ofd.DefaultExt = "asc";
            ofd.Filter = "ASC files (*.asc)|*.asc";
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                WgatUti.ResetModels();

                if (ofd.FileNames.Count() == 1)
                {
                    toolStripTextBoxModel.Text = ofd.FileNames[0];
                }
                else
                {
                    toolStripTextBoxModel.Text = ofd.FileNames.Count().ToString() + " file ASC selezionati.";
                }

                foreach (var item in ofd.FileNames)
                {
                    WgatUti.ModelFiles.Add(item);
                }

                WgatUti.ModelType = WGATutility.MODEL_TYPE.ASC;
            }
        }

        private void toolStripButtonHelp_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Validates the model and threshold, picks the script type for the current mode, then
        /// shows the generated script and puts it on the clipboard.
        /// </summary>
        private void b_script_Click(object sender, EventArgs e)
        {
            rtb_RIS.Text = "";

            if (!checkModelSelection()) return;


            double threshold = 0;
            // Text that does not parse aborts before any script is generated; a parsed value such
            // as "1000" is stored as the stream threshold.
            if (double.TryParse(tb_threshold.Text, out threshold))
            {
                WgatUti.Stream_thresholsd = threshold;
            }
            else
            {
                MessageBox.Show("Valore di accuratezza non valido!", "CIVIL Design");
                return;
            }


            string Location = "";
            // Outside Strahler mode the script is always STREAMS; in Strahler mode the
            // hidden-otherwise checkbox chooses between STRAHLER and STRAHLER_WITH_BAS.
            if (!isStrahler)
            {
                Location = WgatUti.GenerateScript(WGATutility.SCRIPT_TYPE.STREAMS);
            }
            else
            {
                //controllo se devo generare lo script per Strahler e Strahler bacini
                if (!ck_strahler_bas.Checked)
                    Location = WgatUti.GenerateScript(WGATutility.SCRIPT_TYPE.STRAHLER);
                else
                    Location = WgatUti.GenerateScript(WGATutility.SCRIPT_TYPE.STRAHLER_WITH_BAS);
            }

            rtb_RIS.Text = Location;
            Clipboard.SetText(rtb_RIS.Text); //manda lo script negli appunti

            MessageBox.Show("Script copiato negli appunti", "CIVIL Design");
        }

        private void b_wgat_Click(object sender, EventArgs e)
        {
            LaunchWGAT();

        }

        /// <summary>
        /// Imports the results matching the same mode and checkbox choice used when the script was
        /// generated; the two must agree for the right outputs to be read.
        /// </summary>
        private void b_import_Click(object sender, EventArgs e)
        {
            // The host window is enabled and focused so the display update and zoom act on it; it
            // is disabled again at the end of the handler.
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            _SetFocusMainWindow();
            IGeneralUtilsMgd util = CADFactory.GetGeneralUtils();

            int ret = 0;
            if (!isStrahler)
            {
                ret = WgatUti.ImportResults(WGATutility.SCRIPT_TYPE.STREAMS);
            }
            else
            {
                //controllo se devo generare lo script per Strahler e Strahler bacini
                if (!ck_strahler_bas.Checked)
                    ret = WgatUti.ImportResults(WGATutility.SCRIPT_TYPE.STRAHLER);
                else
                    ret = WgatUti.ImportResults(WGATutility.SCRIPT_TYPE.STRAHLER_WITH_BAS);
            }

            util.UpdateDisplay();
            util.Zoom(null, null, "_e");

            // An import count of zero is treated as failure; any other value reports success.
            if (ret == 0)
            {
                MessageBox.Show("Impossibile leggere i risultati", "CIVIL Design");
            }
            else
            {
                MessageBox.Show("Rete Idrografica importata!", "CIVIL Design");
            }

 
            _EnableMainWindow(false);
        }
        #endregion

        #region IO
        /// <summary>
        /// Loads outlets from a semicolon-separated file with X in the first field and Y in the
        /// second, numbering rows from 1.
        /// </summary>
        private void b_csv_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();

            ofd.Title = "Seleziona file CSV (separatore ;)";
            ofd.CheckFileExists = true;
            ofd.CheckPathExists = true;
            ofd.Multiselect = false;

            ofd.DefaultExt = "csv";
            ofd.Filter = "CSV files (*.csv)|*.csv";
            ofd.RestoreDirectory = true;

            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The old list is cleared before reading, so a file that fails partway leaves only
                // the rows read before the bad line.
                lw_outlet.Items.Clear();
                WgatUti.Outlets.Clear();

                using StreamReader sr = new StreamReader(ofd.FileName);

                if (sr != null)
                {
                    string[] tokens = new string[1] { ";" };//separatore

                    int index = 1;
                    ListViewItem lwi = null;
                    while (!sr.EndOfStream)
                    {
                        // Empty fields are dropped, so ";1000;;2500;x" yields "1000" and "2500" as
                        // X and Y; fields past the second are ignored.
                        string[] line = sr.ReadLine().Split(tokens, StringSplitOptions.RemoveEmptyEntries);

                        if (line.Length < 2)
                        {
                            MessageBox.Show("Formato file CSV non corretto!", "CIVIL Design");
                            return;
                        }
                        double x = 0;
                        double y = 0;

                        // Parsing uses the current culture, and a failure on either coordinate
                        // stops the whole import with a format message.
                        if (!double.TryParse(line[0], out x))
                        {
                            MessageBox.Show("Formato file CSV non corretto!", "CIVIL Design");
                            return;
                        }

                        if (!double.TryParse(line[1], out y))
                        {
                            MessageBox.Show("Formato file CSV non corretto!", "CIVIL Design");
                            return;
                        }

                        WgatUti.AddOutlet(x, y);

                        lwi = new ListViewItem(new string[] { index.ToString(),
                                                               line[0],
                                                               line[1]});

                        lw_outlet.Items.Add(lwi);
                        index++;
                    }

                    sr.Close();
                }
            }
        }

        /// <summary>
        /// Lets the user click section points in the drawing, inserting a numbered section block at
        /// each, then rebuilds the outlet list from those points.
        /// </summary>
        private void b_inserisci_Click(object sender, EventArgs e)
        {
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            // The form is hidden while the user picks in the drawing and is shown again on every
            // exit path below.
            this.Visible = false;

            List<Point3DMgd> insPoint = new List<Point3DMgd>();

            //loop inserimento sezioni
            bool stop = false;
            int z = 1;

            string fileBloccoSezione = pathCD + "\\bloccoSezione.dwg";
            // Without the block file no points are requested at all.
            if (!File.Exists(fileBloccoSezione))
            {
                MessageBox.Show("Blocco sezione non trovato", "CIVIL Design");
                this.Visible = true;
                _EnableMainWindow(false);
                return;
            }

            IEntityUtilsMgd util = CADFactory.GetEntityUtils();
            ITableUtilsMgd tabDb = CADFactory.GetTableUtils();
            IGeneralUtilsMgd GenDB = CADFactory.GetGeneralUtils();
            while (!stop)
            {
                Point3DMgd point;
                int ret = GenDB.GetPoint(null, diz.TrMsg("\nPunto di inserimento sezione...(INVIO o ESC per uscire)\n"), out point);
                // Any non-positive return, or exactly 5000, ends the picking loop; other returns
                // add the point and insert a block there.
                if (ret > 0 && ret != 5000)
                {
                    insPoint.Add(point);
                    //controllo se il blocco è presente nel database;
                    IBlockIDMgd block = null;

                    ITableRecordIDMgd trid;
                    // Looks up the block definition by name; it is loaded from bloccoSezione.dwg
                    // only the first time, then reused for later points.
                    ret = tabDb.FindTableRecord(out trid, 10053, "bloccoSezione", null);
                    if (trid == null)
                    {
                        //carico il blocco dall'esterno
                        IDatabaseMgd dxfDb = null;
                        GenDB.ReadDbFromFile(out dxfDb, fileBloccoSezione);

                        //inserisco il blocco nel database;
                        if (dxfDb != null) tabDb.Insert(out block, "bloccoSezione", dxfDb);
                    }
                    else
                    {
                        block = trid as IBlockIDMgd;
                    }

                    //inserisco il blocco nel disegno 
                    CADDatoArrayMgd bInsertData = new CADDatoArrayMgd();
                    // Group code 10 carries the insertion point of the block reference.
                    bInsertData.Add(10, point);

                    IBlockRefIDMgd bInsertId = null;
                    ret = util.DrawBlockRef(out bInsertId, block, bInsertData);

                    //uso l'indice come attributo ID
                    var attArr = new CADDatoArrayMgd();
                    attArr.Add(1);//codice info attributi
                    ret = bInsertId.GetAttributes(attArr);

                    // The first attribute gets z, which matches the list row number because z and
                    // the point list grow together for each accepted point.
                    attArr.GetArray(1)[0].Set(z.ToString());//inizializzo il valore di Cod
                    ret = bInsertId.SetAttributes(attArr);
                }
                else
                    stop = true;
                // Also runs on the final, exiting pass; z is not used after the loop, so this has
                // no effect on numbering.
                z++;
            }

            //controllo se ci sono punti
            if (insPoint.Count() == 0)
            {
                this.Visible = true;
                _EnableMainWindow(false);
                return;
            }

            lw_outlet.Items.Clear();
            WgatUti.Outlets.Clear();

            int index = 1;
            foreach (var p in insPoint)
            {
                WgatUti.Outlets.Add(p);
                var lwi = new ListViewItem(new string[] { index.ToString(),
                                                           p.x.ToString(),
                                                           p.y.ToString()});

                lw_outlet.Items.Add(lwi);
                index++;
            }

            this.Visible = true;
            _EnableMainWindow(false);
        }

        /// <summary>
        /// Rebuilds the outlet list from section blocks the user selects in the drawing, reading
        /// each block's insertion point.
        /// </summary>
        private void b_seleziona_Click(object sender, EventArgs e)
        {
            IEntityUtilsMgd util = CADFactory.GetEntityUtils();

            _EnableMainWindow(true);
            _SetActiveMainWindow();
            this.Visible = false;

            //seleziono i blocchi sezione 
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // The filter keeps only block references (INSERT) whose name, group code 2, is
            // bloccoSezione.
            filter.Add(DatoEnum.FILTER_ENTITY, "INSERT");
            filter.Add(2, "bloccoSezione");

            CADDatoArrayMgd mask = new CADDatoArrayMgd();

            int cmd = util.SSGetEntity(mask, null, null, null, filter, 10002);
            // A negative result means the selection ended without entities, and the current list
            // is kept.
            if (cmd < 0)
            {
                this.Visible = true;
                _EnableMainWindow(false);
                return;
            }


            lw_outlet.Items.Clear();
            WgatUti.Outlets.Clear();

            // Rows are numbered in selection order, not from the ID attribute written by
            // b_inserisci_Click, so the two numberings can differ.
            int z = 1;
            foreach (Object obj in mask)
            {
                IEntityIDMgd entityId = ((CADDatoArrayMgd.CADDato)obj).GetEntityID();

                if (entityId is IBlockRefIDMgd)
                {
                    CADDatoArrayMgd datiBlock = new CADDatoArrayMgd();

                    // Requests group code 10 only, so datiBlock[0] is the insertion point.
                    datiBlock.Add(10);
                    (entityId as IBlockRefIDMgd).GetDato(datiBlock);
                    Point3DMgd point = datiBlock[0].GetPunto();

                    WgatUti.AddOutlet(point.x, point.y);

                    var lwi = new ListViewItem(new string[] { z.ToString(),
                                                               point.x.ToString(),
                                                               point.y.ToString()});

                    lw_outlet.Items.Add(lwi);
                    z++;
                }
            }

            this.Visible = true;
            _EnableMainWindow(false);
        }
        #endregion

        #region Bacini
        /// <summary>
        /// Checks the model, stream results, search radius and outlets, writes the outlets, then
        /// generates the WATERSHED script and copies it to the clipboard.
        /// </summary>
        private void b_script2_Click(object sender, EventArgs e)
        {
            rtb_DBI.Text = "";

            if (!checkModelSelection()) return;


            //controllo che esistano i pixel corso d'acqua
            if (!WgatUti.CheckStreams())
            {
                MessageBox.Show("Rete idrografica non trovata! Eseguire nuovamente l'identificazione della rete!", "CIVIL Design");
                // Sends the user back to the stream tab, where the prerequisite results are
                // produced.
                tabControlWGAT.SelectedIndex = 0;
                return;
            }

            double raggio = 0;
            if (!double.TryParse(tb_raggio.Text, out raggio))
            {
                MessageBox.Show("Valore del raggio non valido!", Text);
                return;
            }
            WgatUti.Snap_dist = raggio;

            //controllo se fare il sottobacini della rete o meno
            WgatUti.FindSubbasinsFromStreamNet = ck_subbasins.Checked;

            //controllo la lista dell'outlet
            if (!WgatUti.HasOutlets() && !WgatUti.FindSubbasinsFromStreamNet)
            {
                MessageBox.Show("Definire le sezioni di chiusura dei bacini!", "CIVIL Design");
                return;
            }

            // Written before the script is generated, so the outlet file matches the list
            // currently shown.
            WgatUti.WriteOutlets();//scrive il file contenente gli outlets

            string Location = WgatUti.GenerateScript(WGATutility.SCRIPT_TYPE.WATERSHED);
            rtb_DBI.Text = Location;
            Clipboard.SetText(rtb_DBI.Text); //manda lo script negli appunti
            MessageBox.Show("Script copiato negli appunti", "CIVIL Design");

        }

        private void b_wgat2_Click(object sender, EventArgs e)
        {
            LaunchWGAT();
        }

        /// <summary>
        /// Imports watershed results and closes the form on success; on failure the form stays open
        /// for another attempt.
        /// </summary>
        private void b_import2_Click(object sender, EventArgs e)
        {
            _EnableMainWindow(true);
            _SetActiveMainWindow();
            _SetFocusMainWindow();
            IGeneralUtilsMgd util = CADFactory.GetGeneralUtils();

            // Re-read from the checkbox so the import follows the current choice, even if it
            // changed after the script was generated.
            WgatUti.FindSubbasinsFromStreamNet = ck_subbasins.Checked;

            int ret = WgatUti.ImportResults(WGATutility.SCRIPT_TYPE.WATERSHED);

            util.UpdateDisplay();
            util.Zoom(null, null, "_e");

            if (ret == 0)
            {
                MessageBox.Show("Impossibile leggere i risultati", "CIVIL Design");
            }
            else
            {
                MessageBox.Show("Bacini Idrografici importati!", "CIVIL Design");
                // Closing does not stop the handler; the host window is still disabled on the line
                // after.
                this.Close();
            }

            _EnableMainWindow(false);
        }

        /// <summary>
        /// The model is considered chosen when the read-only model box has text, which only the
        /// toolstrip buttons and the constructor set.
        /// </summary>
        private bool checkModelSelection()
        {
            if (toolStripTextBoxModel.Text == "")
            {
                MessageBox.Show("Scegliere un modello!", "CIVIL Design");
                return false;
            }
            return true;
        }
        #endregion

        /// <summary>
        /// Starts Whitebox GAT from the path in settings; if the start throws, it tells the user to
        /// start it by hand and opens the folder that contains it.
        /// </summary>
        private void LaunchWGAT()
        {
            // An empty path means it was never set through the settings dialog.
            if (settings.Wgat_path == "")
            {
                MessageBox.Show("Definire il percorso dell'applicazione Whitebox GAT tramite il pulsante \"Impostazioni\"!", "CIVIL Design");
                return;
            }

            try
            {
                Process.Start(new ProcessStartInfo
                {
                    FileName = settings.Wgat_path,
                    WindowStyle = ProcessWindowStyle.Normal
                });
            }
            catch
            {
                MessageBox.Show("Avviare manualmente l'applicazione Whitebox GAT!", "CIVIL Design");

                if (settings.Wgat_path != "")
                {
                    string wgatFolder = Path.GetDirectoryName(settings.Wgat_path);
                    // Explorer opens at the folder taken from the configured path.
                    Process.Start("explorer.exe", wgatFolder);//anche se non fa partire direttamente l'applicazione, apre la cartella
                }
            }
        }

        /// <summary>
        /// Clears the displayed list and the utility's outlets together so the two stay in step.
        /// </summary>
        private void eliminaListaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            lw_outlet.Items.Clear();
            WgatUti.Outlets.Clear();
        }

        /// <summary>
        /// Reports whether the form was built in Strahler mode.
        /// </summary>
        public bool IsStrahlher()
        {
            return isStrahler;
        }

        /// <summary>
        /// Blocks entry to the watershed tab until stream results exist, switching back to the
        /// first tab before showing the message.
        /// </summary>
        private void tabControlWGAT_SelectedIndexChanged(object sender, EventArgs e)
        {
            //controllo se sono stati fatti i pixel delle reti prima
            if (tabControlWGAT.SelectedIndex == 1 && !WgatUti.CheckStreams())
            {
                //riposta nel primo tab
                tabControlWGAT.SelectedIndex = 0;
                MessageBox.Show("Eseguire prima l'identificazione della rete idrografica!", "CIVIL Design");
            }
        }

        #region controllo focus finestra

        /// <summary>
        /// user32 EnableWindow; with false the host window stops taking mouse and keyboard input.
        /// </summary>
        [DllImport("user32.dll")]
        [return: MarshalAs(UnmanagedType.Bool)]
        public static extern bool EnableWindow(nint HWnd, bool Enabled);

        /// <summary>
        /// user32 SetActiveWindow, used to bring the host window forward before CAD interaction.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern nint SetActiveWindow(nint hwnd);
       
        /// <summary>
        /// user32 SetFocus, used before imports so keyboard focus is on the host window.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern nint SetFocus(nint hwnd);

         /// <summary>
         /// Every handler that enables the host window calls this again with false on each of its
         /// exit paths.
         /// </summary>
         private void _EnableMainWindow(bool enable)
        {
            EnableWindow(_CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow()
        {
            SetActiveWindow(_CADWindowHandle);
        }

        private void _SetFocusMainWindow()
        {
            SetFocus(_CADWindowHandle);
        }
        #endregion
    }
}
