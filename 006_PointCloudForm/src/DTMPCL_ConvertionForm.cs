/*
 * Offers five conversions between CAD data and point-cloud .bpc files, collects the input and
 * output paths and an optional grid step, and runs the chosen conversion as the dialog closes. The
 * mode radio buttons call radioButtonAction, which sets which file groups, filter options and OK
 * label apply. The browse buttons fill the read-only path boxes and remember the paths in static
 * fields. Pressing OK sets DialogResult.OK, and DTMPCL_FormClosing then checks the inputs and
 * either cancels the close or hides the form and calls CSelector with a mode code taken from the
 * radio and checkbox states.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
//
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;
using PointCloudSelector;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using PointCloudLoader;
using PointCloudModel;
using PointCloudForm.Properties;

namespace PointCloudForm
{
  public partial class DTMPCL_ConvertionForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Static, so it survives between openings of the dialog in the same process; it is reloaded
    /// from application settings in MyIntialize and passed to every DTM_to_PointCloud_Model call.
    /// </summary>
    static private bool checkSaveRamDTMPCL = true;
    /// <summary>
    /// The last chosen paths, copied back into the path boxes when a new instance is built.
    /// </summary>
    static private string lastPathIN = "";
    static private string lastPathOUT = "";

    /// <summary>
    /// Main window of the host process, captured on Load and used as the target of the user32
    /// wrappers.
    /// </summary>
    private IntPtr _CADWindowHandle;
    /// <summary>
    /// Runs every conversion; created once per dialog in MyIntialize.
    /// </summary>
    private CSelector selector;
    //
    IDizionarioMgd diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");

    public DTMPCL_ConvertionForm()
    {
      InitializeComponent();
      MyIntialize();
    }

    private void MyIntialize()
    {
      selector = new CSelector();
      // Setting Checked already raises CheckedChanged and so radioButtonAction; the explicit call
      // below repeats it, which only reassigns the same properties.
      PCL2POINT_Import.Checked = true;
      radioButtonAction();
      buttonOK.Enabled = true;
      // With the grid off, the step box starts disabled, matching what ck_grid_CheckedChanged
      // would set.
      ck_grid.Checked = false;
      tb_grid.Enabled = false;
      //
      checkSaveRamDTMPCL = Settings.Default.checkSaveRamDTMPCL;
      textBoxPathImport.Text = lastPathIN;
      textBoxPathExport.Text = lastPathOUT;
      //
      TraduciStringhe();
      //
      this.TopMost = true;
    }

    /// <summary>
    /// Passes each designer text through the dictionary, using the text itself as the key; it runs
    /// after radioButtonAction, so the group titles it sees are the ones that method set.
    /// </summary>
    private void TraduciStringhe()
    {
      this.Text = diz.TrMsg(this.Text);
      DTM2PCL_Export.Text = diz.TrMsg(DTM2PCL_Export.Text);
      PCL2DTM_Import.Text = diz.TrMsg(PCL2DTM_Import.Text);
      PCL2POINT_Import.Text = diz.TrMsg(PCL2POINT_Import.Text);
      PCL2PCL.Text = diz.TrMsg(PCL2PCL.Text);
      POINT2PCL_Export.Text = diz.TrMsg(POINT2PCL_Export.Text);
      buttonSfogliaFileIN.Text = diz.TrMsg(buttonSfogliaFileIN.Text);
      buttonSfogliaFileOUT.Text = diz.TrMsg(buttonSfogliaFileOUT.Text);
      buttonAnnulla.Text = diz.TrMsg(buttonAnnulla.Text);
      groupBox2.Text = diz.TrMsg(groupBox2.Text);
      gb_filtro.Text = diz.TrMsg(gb_filtro.Text);
      ck_grid.Text = diz.TrMsg(ck_grid.Text);
      groupBoxFileIN.Text = diz.TrMsg(groupBoxFileIN.Text);
    }

    /// <summary>
    /// Maps the checked mode to the controls it needs: the two exports use only the output file,
    /// PCL2DTM only the input file, PCL2POINT the input file plus filter options, and PCL2PCL both
    /// files plus filters. CheckedChanged fires both for the radio being cleared and for the one
    /// being set, so this runs twice per switch and must only assign properties.
    /// </summary>
    private void radioButtonAction()
    {
      // The only-points option applies to PCL2PCL with the grid off, matching the mod 4/6 choice
      // in DTMPCL_FormClosing; the grid branch does not read it.
      onlyPointsCheckBox.Enabled = PCL2PCL.Checked && !ck_grid.Checked;
      if (DTM2PCL_Export.Checked)
      {
        groupBoxFileIN.Enabled = false;
        gb_filtro.Text = "";
        groupBoxFileIN.Text = "";
        groupBoxFileOUT.Enabled = true;
        groupBoxFileOUT.Text = diz.TrMsg("Scegliere un file per l'esportazione del DTM");
        buttonOK.Text = diz.TrMsg("Seleziona DTM...");
        gb_filtro.Enabled = false;
      }
      else if(POINT2PCL_Export.Checked)
      {
        groupBoxFileIN.Enabled = false;
        gb_filtro.Text = "";
        groupBoxFileIN.Text = "";
        groupBoxFileOUT.Enabled = true;
        groupBoxFileOUT.Text = diz.TrMsg("Scegliere un file per l'esportazione dei PUNTI");
        buttonOK.Text = diz.TrMsg("Seleziona PUNTI...");
        gb_filtro.Enabled = false;
      }
      else if(PCL2DTM_Import.Checked)
      {
        groupBoxFileOUT.Enabled = false;
        groupBoxFileOUT.Text = "";
        groupBoxFileIN.Enabled = true;
        groupBoxFileIN.Text = diz.TrMsg("Scegliere un file per l'importazione del DTM");
        buttonOK.Text = diz.TrMsg("Importa DTM interno a polilinea");
        gb_filtro.Enabled = false;
      }
      else if(PCL2POINT_Import.Checked)
      {
        groupBoxFileIN.Enabled = true;
        groupBoxFileOUT.Enabled = false;
        groupBoxFileOUT.Text = "";
        gb_filtro.Text = diz.TrMsg("Opzioni di importazione");
        groupBoxFileIN.Text = diz.TrMsg("Scegliere un file per l'importazione dei PUNTI");
        buttonOK.Text = diz.TrMsg("Importa PUNTI interni a polilinea");
        // Only this mode and PCL2PCL enable the filter group.
        gb_filtro.Enabled = true;
      }
      else if(PCL2PCL.Checked)
      {
        groupBoxFileIN.Enabled = true;
        groupBoxFileOUT.Enabled = true;
        gb_filtro.Enabled = true;
        gb_filtro.Text = "";
        groupBoxFileIN.Text = diz.TrMsg("Scegliere un file per l'importazione dei PUNTI");
        groupBoxFileOUT.Text = diz.TrMsg("Scegliere un file per l'esportazione dei PUNTI");
        buttonOK.Text = diz.TrMsg("Esporta PUNTI interni a polilinea");
      }
        }

    /// <summary>
    /// The designer wires both DTM2PCL_Export and POINT2PCL_Export to this handler.
    /// </summary>
    private void DTM2PCL_Import_CheckedChanged(object sender, System.EventArgs e)
    {
      radioButtonAction();
    }

    private void POINT2PCL_Export_CheckedChanged(object sender, System.EventArgs e)
    {
      radioButtonAction();
    }
        

    private void PCL2DTM_Import_CheckedChanged(object sender, System.EventArgs e)
    {
      radioButtonAction();
    }

    private void PCL2POINT_Import_CheckedChanged(object sender, System.EventArgs e)
    {
      radioButtonAction();
    }

    private void PCL2PCL_IO_CheckedChanged(object sender, System.EventArgs e)
    {
      radioButtonAction();
    }

    private void buttonSfogliaFileIN_Click(object sender, System.EventArgs e)
    {
      // Same modes that enable groupBoxFileIN, so the dialog opens only when an input file is
      // used.
      if (PCL2DTM_Import.Checked || PCL2POINT_Import.Checked || PCL2PCL.Checked)
      { // apro file di importazione

        OpenFileDialog openFileDialog = new OpenFileDialog();
        openFileDialog.Title = diz.TrMsg("Apri file bpc");
        openFileDialog.Filter = "bpc file (*.bpc)|*.bpc";
        openFileDialog.RestoreDirectory = true;
        if (openFileDialog.ShowDialog() == DialogResult.OK)
        {
          textBoxPathImport.Text = openFileDialog.FileName;
          buttonOK.Enabled = true;
          lastPathIN = openFileDialog.FileName;
        }
      }
    }

    private void buttonSfogliaFileOUT_Click(object sender, System.EventArgs e)
    {
      if (DTM2PCL_Export.Checked || POINT2PCL_Export.Checked || PCL2PCL.Checked)
      { // apro file di esportazione
        SaveFileDialog saveFileDialog = new SaveFileDialog();
        saveFileDialog.Title = diz.TrMsg("Salva DTM su file");
        // The output name keeps whichever extension is chosen, and pathOUT_name passes it on when
        // the model is reloaded.
        saveFileDialog.Filter = "Binary Files (*.bpc)|*.bpc|Compressed Binary Files (*.bpcz)|*.bpcz";
        saveFileDialog.RestoreDirectory = true;
        if (saveFileDialog.ShowDialog() == DialogResult.OK)
        {
          textBoxPathExport.Text = saveFileDialog.FileName;
          buttonOK.Enabled = true;
          lastPathOUT = saveFileDialog.FileName;
        }
      }
    }

    /// <summary>
    /// Runs the conversion when the dialog closes as confirmed. It either cancels the close (grid
    /// step not a number, missing file) so the user can correct the form, or hides the form, runs
    /// the selected CSelector call and reports the result, letting the close finish.
    /// </summary>
    private void DTMPCL_FormClosing(object sender, FormClosingEventArgs e)
    {
      // Stays -1.0 when the step box is empty or disabled; with ck_grid checked and an empty box,
      // -1.0 reaches the selector as the grid step.
      double grid_step = -1.0;

      //
      if (this.DialogResult == DialogResult.Cancel || this.DialogResult == DialogResult.None) return;
      //
      if (tb_grid.Enabled && tb_grid.Text != "" && !Double.TryParse(tb_grid.Text, out grid_step))
      {
        // A value that doesn't parse keeps the dialog open with no message. tb_grid.Enabled reads
        // false while gb_filtro is disabled, so the number is checked only in PCL2POINT and
        // PCL2PCL with the grid on.
        e.Cancel = true;
        return;
      }
      //
      if ((((DTM2PCL_Export.Checked || POINT2PCL_Export.Checked) && textBoxPathExport.Text == "") ||
          ((PCL2DTM_Import.Checked || PCL2POINT_Import.Checked) && textBoxPathImport.Text == "") ||
          ((PCL2PCL.Checked && (textBoxPathExport.Text == "" || textBoxPathImport.Text == "")))))
        {
        // Each mode needs the boxes it enabled: exports need the output, imports the input,
        // PCL2PCL both.
        MessageBox.Show(diz.TrMsg("Selezionare un file!"), "CIVIL Design");
        e.Cancel = true;
        return;
      }
      //
      int res = 1;
      string pathIN_full = string.Empty; // nome del file di input senza estensione
      string pathIN = string.Empty; // cartella del file di input
      string pathOUT_full = string.Empty; // path del file di ouput
      string pathOUT_name = string.Empty; // nome del file di output
      string pathOUT_name_without_ext = string.Empty; // nome del file di output senza estensione
      string pathOUT_dir = string.Empty;

      if (textBoxPathImport.Text.Length > 0)
      {
        // Example: C:\data\survey.bpc gives survey; the last four characters are dropped whatever
        // they are, which fits the .bpc filter of the open dialog.
        pathIN_full = Path.GetFileName(textBoxPathImport.Text);
        pathIN_full = pathIN_full.Substring(0, pathIN_full.Length - 4); // remove ".bpc"
        // The folder is cut at the last separator, without a trailing one, so the example gives
        // "C:\data".
        int idx_pathIN = textBoxPathImport.Text.LastIndexOf(Path.DirectorySeparatorChar);
        pathIN = textBoxPathImport.Text.Substring(0, idx_pathIN);
      }

      if (textBoxPathExport.Text.Length > 0)
      {
        // Example: C:\out\model.bpcz gives name model.bpcz, name without extension model and
        // folder C:\out.
        pathOUT_full = Path.GetFullPath(textBoxPathExport.Text);
        pathOUT_name = Path.GetFileName(textBoxPathExport.Text);
        pathOUT_name_without_ext = Path.GetFileNameWithoutExtension(textBoxPathExport.Text);
        pathOUT_dir = Path.GetDirectoryName(textBoxPathExport.Text);
      }

      if (PCL2PCL.Checked)
      {
        // From here on e.Cancel stays false, so the form closes after the reports whatever the
        // result.
        Hide();
        if (ck_grid.Checked)
        {
          // Grid filtering uses mode 5 with the parsed step as the sixth argument.
          res = selector.PointCloudBounded_2_PointCloudModel(pathIN_full,
                                                   pathIN,
                                                   pathOUT_full,
                                                   pathOUT_dir,
                                                   5,
                                                   grid_step,
                                                   0,0,0);
        }
        else
        {
          // Without the grid, ticking only-points picks mode 6 instead of 4.
          int mod = !onlyPointsCheckBox.Checked ? 4 : 6;
          //
          res = selector.PointCloudBounded_2_PointCloudModel(pathIN_full,
                                                    pathIN,
                                                    pathOUT_full,
                                                    pathOUT_dir,
                                                    mod,
                                                    0,0,0,0);
        }
        if (res == 1)
        {
          string msg = diz.TrMsg("Esportazione terminata. Si vuole caricare il modello?");
          string title = diz.TrMsg("Manager Modelli");
          MessageBoxButtons buttons = MessageBoxButtons.YesNo;
          if (MessageBox.Show(msg, title, buttons, MessageBoxIcon.Question) == DialogResult.Yes)
          {
            // Becomes false only if the user refuses to overwrite an in-memory model of the same
            // name, which skips loading.
            bool eliminaDaLoad = true;
            CLoader loader = new CLoader();
            ArrayList ass = loader.GetModelsInMemoryMgd();
            if(ass != null)
            {
              foreach(CManagedModel mm in ass)
              {
                // Models are matched on the output name without extension, so model.bpc and
                // model.bpcz both match a loaded model named model; the loop stops at the first
                // match.
                if(mm.Name == pathOUT_name_without_ext)
                {
                  msg = diz.TrMsg("Il modello verra' sovrascritto! Continuare?");
                  title = diz.TrMsg("Manager Modelli");
                  buttons = MessageBoxButtons.YesNo;
                  if (MessageBox.Show(msg, title, buttons, MessageBoxIcon.Warning) == DialogResult.Yes)
                  {
                    // The old model is destroyed before InsertModelFromBinaryMgd loads the new
                    // file under the same name.
                    loader.DestroyModelByNameMgd(mm.Name);
                    break;
                  }
                  else
                  {
                    eliminaDaLoad = false;
                    break;
                  }
                }
              }
            }
            //
            if (eliminaDaLoad && loader.InsertModelFromBinaryMgd(pathOUT_name, pathOUT_dir, false) == 1)
            {
              // Shown only when loading returns 1; a failed load, or a No to either question, ends
              // with no further message.
              string[] msgs = {
                diz.TrMsg("Modello caricato."),
                diz.TrMsg("Per disegnarlo, eseguire il comando CD_PCL"),
                diz.TrMsg("Selezionare il modello qui generato"),
                diz.TrMsg("e premere il pulsante disegna.")
              };
              title = diz.TrMsg("Manager Modelli");
              buttons = MessageBoxButtons.OK;
              //
              MessageBox.Show(string.Join(Environment.NewLine, msgs), title, buttons, MessageBoxIcon.Information);
              return;
            }
          }
        }
       else
       {
        MessageBox.Show(diz.TrMsg("Esportazione non riuscita!"), "CIVIL Design");
        return;
       }
      }
      else if (DTM2PCL_Export.Checked || POINT2PCL_Export.Checked)
        {
        // Both exports share DTM_to_PointCloud_Model with the output paths, 0 for the DTM and -1
        // for points; the imports below pass 1, 2 or 3 with the input paths.
        int tipo = 0;

        if (POINT2PCL_Export.Checked) { tipo = -1; }
        Hide();

        res = selector.DTM_to_PointCloud_Model(pathOUT_full,
                                               pathOUT_dir,
                                               checkSaveRamDTMPCL,
                                               tipo, 0, 0, 0, 0, false);
        if (res == 1)
        {
          MessageBox.Show(diz.TrMsg("Esportazione terminata!"), "CIVIL Design");
          return;
        }
        else
        {
          MessageBox.Show(diz.TrMsg("Esportazione non riuscita!"), "CIVIL Design");
          return;
        }
      }
      else
      {
        // The corner values stay zero and usePolyline is true in every import call.
        double x1 = 0.0;
        double y1 = 0.0;
        double x2 = 0.0;
        double y2 = 0.0;
        bool usePolyline = true;
        Hide();
        //
        Cursor = Cursors.WaitCursor;
        // PCL2DTM is tested before ck_grid, so a grid box left checked in another mode has no
        // effect on a DTM import.
        if (PCL2DTM_Import.Checked)
        {
          res = selector.DTM_to_PointCloud_Model(pathIN_full,
                                 pathIN,
                                 checkSaveRamDTMPCL,
                                 1, x1, y1, x2, y2, usePolyline);
        }
        else if (ck_grid.Checked)
        {
          // In grid mode the step travels in the x1 slot.
          res = selector.DTM_to_PointCloud_Model(pathIN_full,
                             pathIN,
                             checkSaveRamDTMPCL,
                             3, grid_step, 0, 0, 0, usePolyline);
        }
        else
        {
          res = selector.DTM_to_PointCloud_Model(pathIN_full,
                             pathIN,
                             checkSaveRamDTMPCL,
                             2, x1, y1, x2, y2, usePolyline);
        }
        Cursor = Cursors.Default;
        //
        if (res == 1)
        {
          MessageBox.Show(diz.TrMsg("Importazione terminata!"), "CIVIL Design");
          return;
        }
        else if (res == 0)
        {
          // Only res == 0 gets a message here, read as no triangles for a DTM import and as a read
          // problem for points; other values other than 1 close with no message.
          if (PCL2DTM_Import.Checked)
          {
            MessageBox.Show(diz.TrMsg("Il file bpc non contiene triangoli!"), "CIVIL Design");
            return;
          }
          MessageBox.Show(diz.TrMsg("Problemi nella lettura del file bpc!"), "CIVIL Design");
        }
      }
    }    
    
    /// <summary>
    /// buttonAnnulla carries DialogResult.Cancel, so the closing handler returns at once and no
    /// conversion runs.
    /// </summary>
    private void buttonAnnulla_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }

    /// <summary>
    /// These three wrappers call user32 on _CADWindowHandle, which is set in the Load handler.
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

    private void DTMPCL_ConvertionForm_Load(object sender, EventArgs e)
    {
      _CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
      // The form opened topmost from the designer and MyIntialize; clearing it here lets other
      // windows cover it once it has appeared.
      this.TopMost = false;
    }      

    [DllImport("user32.dll")]
    public static extern bool EnableWindow(System.IntPtr HWnd, bool Enabled);
    [DllImport("user32.dll")]
    static extern IntPtr SetActiveWindow(IntPtr hwnd);
    [DllImport("user32.dll")]
    static extern IntPtr SetFocus(IntPtr hwnd);

    /// <summary>
    /// Hides the dialog while the CAD prompt waits for a pick, with the CAD window activated and
    /// focused so the pick goes there; the form shows again once GetPoint returns, whatever ret
    /// holds.
    /// </summary>
    private void bt_p1_Click(object sender, EventArgs e)
    {
      IGeneralUtilsMgd utils = CADFactory.GetGeneralUtils();
      Point3DMgd p1 = null;

      _SetActiveMainWindow();
      this.Visible = false;
      _SetFocusMainWindow();
      int ret = utils.GetPoint(p1, diz.TrMsg("\nSeleziona punto in alto a sinistra: "), out p1);
      this.Visible = true;      
    }

    /// <summary>
    /// Same sequence as bt_p1_Click, prompting for the lower-right point.
    /// </summary>
    private void bt_p2_Click(object sender, EventArgs e)
    {
      IGeneralUtilsMgd utils = CADFactory.GetGeneralUtils();
      Point3DMgd p2 = null;

      _SetActiveMainWindow();
      this.Visible = false;
      _SetFocusMainWindow();
      int ret = utils.GetPoint(p2, diz.TrMsg("\nSeleziona punto in basso a destra: "), out p2);
      this.Visible = true;
    }
    
    private void buttonHelp_Click(object sender, System.EventArgs e)
    {
      // The help file is looked up in a Help folder beside this assembly, and the topic name goes
      // through the dictionary like the other strings.
      string path = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
      path += @"\Help\" + "CDHelp.chm";
      Help.ShowHelp(this, path, diz.TrMsg("CAD_lt_gt_Nuvola_Punti_cd_dtmpcl_.htm"));              
    }

    private void buttonOK_Click(object sender, System.EventArgs e)
    {
      // buttonOK carries DialogResult.OK, which closes the dialog through DTMPCL_FormClosing as a
      // confirmed run. A Close() here would still close it after a refusal: e.Cancel resets
      // DialogResult to None, and the closing handler lets a close with None go.
    }
    
    /// <summary>
    /// In PCL2PCL, turning the grid on disables and ticks only-points, and turning it off enables
    /// it again and clears it, so mod 4 is back as the default.
    /// </summary>
    private void ck_grid_CheckedChanged(object sender, EventArgs e)
    {
      tb_grid.Enabled = this.ck_grid.Checked;
      if (PCL2PCL.Checked)
      {
        onlyPointsCheckBox.Enabled = !ck_grid.Checked;
        onlyPointsCheckBox.Checked = ck_grid.Checked;
      }
    }
  }
}
