/*
 * A WinForms user control shows buttons for the automatic section commands, and each click passes
 * a command name ending in a newline to LaunchCommandCallBack, which the host supplies. The report
 * button reloads an error file from the CD path into lb_err, but only if the file's first line
 * contains the route name given to SetNomeTracciato. It then opens or closes the list by resizing
 * table row 2 and switching Dock. Double-clicking an entry sends the section name found before ':'
 * to ZoomCartiglioCallBack. Both callbacks are called directly, so the host must assign them
 * before the buttons or the list are used.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Quatania.ProjectManager;

namespace Quatania.PaletteCivil
{
    public partial class uc_cmd_SezDisegno : UserControl
    {
        //Delegate che interpreta il click nel tooltip per lanciare il giusto comando
        //----------------------------------------------------------------------------------------
        public delegate void LaunchCommandDelegate(string cmd);
        /// <summary>
        /// Set by the host, which receives strings such as "sezaut\n" and runs them.
        /// </summary>
        public LaunchCommandDelegate LaunchCommandCallBack;

        //Delegate che esegue lo zoom sul cartiglio della sezione indicata
        //----------------------------------------------------------------------------------------
        public delegate void ZoomCartiglioDelegate(string nomeSez);
        /// <summary>
        /// Receives only the text before the first ':' of the clicked entry, with the section
        /// prefix removed.
        /// </summary>
        public ZoomCartiglioDelegate ZoomCartiglioCallBack;

        //Dichiarazione variabili interne
        //--------------------------------
        TranslationManager diz;
        /// <summary>
        /// True while the error list is collapsed. The report button flips it, and sezaut or
        /// aggsezaut reset it to true.
        /// </summary>
        bool errClose = true;
        /// <summary>
        /// Compared with the first line of the error file; if that line does not contain it, no
        /// errors are listed.
        /// </summary>
        string nome_tra = "";
        string fileSezautErr = "";
        //--------------------------------


        public uc_cmd_SezDisegno(TranslationManager _diz)
        {
            InitializeComponent();

            diz = _diz;

            // Row 2 holds lb_err. Its style is a percent, so a value of 1 squeezes the list to
            // almost nothing while the other rows keep 25, 10, 25 and 25.
            tbl_cmd.RowStyles[2].Height = 1;

            Dock = DockStyle.Top;
            lb_err.Visible = false;
            //Click delegates
            b_aggsezaut.Click += B_aggsezaut_Click;
            b_cdsezpedit.Click += B_cdsezpedit_Click;
            b_infosezut.Click += B_infosezut_Click;
            b_scotico.Click += B_scotico_Click;
            b_sezaut.Click += B_sezaut_Click;
            b_selezobj.Click += B_selezobj_Click;
            b_sezauterr.Click += B_sezauterr_Click;

            //Traduzione dei testi
            foreach (Control ctrl in Controls)
            {
                // Per InitializeComponent, only tbl_cmd is a direct child here, so the buttons
                // inside it are reached by the loop further down.
                ctrl.Text = diz.TrMsg(ctrl.Text);
            }
            // These four buttons draw the image above the text, and the leading newline adds a
            // blank line between image and label.
            b_sezaut.Text = "\n" + diz.TrMsg(b_sezaut.Text);
            b_aggsezaut.Text = "\n" + diz.TrMsg(b_aggsezaut.Text);
            b_cdsezpedit.Text = "\n" + diz.TrMsg(b_cdsezpedit.Text);
            b_selezobj.Text = "\n" + diz.TrMsg(b_selezobj.Text);

            //Doppio click su un errore: zoom sul cartiglio della sezione
            lb_err.DoubleClick += Lb_err_DoubleClick;

            //Ottiene il path del file degli errori
            fileSezautErr = CDProjectManager.Utils().GetCDPath() + "LastSezAutErrors.txt";

            foreach (Control ctrl in tbl_cmd.Controls)
            {
                if (ctrl is Button)
                {
                    ButtonHelper.Define(ctrl as Button);
                    ctrl.Text = diz.TrMsg(ctrl.Text);
                }
            }
        }

        //Apre il cartiglio della sezione selezionata
        private void Lb_err_DoubleClick(object sender, EventArgs e)
        {
            if (lb_err.Items.Count == 0)
                return;

            int sel = lb_err.SelectedIndex;
            // Index 0 is the creation-date line added by LoadSezAutErr, and -1 means nothing is
            // selected, so both are ignored.
            if (sel <= 0)
                return;

            //Recupero il nome della sezione
            string nomeSez = lb_err.Items[sel].ToString().Replace(diz.TrMsg("Sezione n.") + " ", "");
            // Example: "Sezione n. 12: ..." becomes "12: ...", ':' is found at 2, and "12" is
            // sent. A ':' at index 0 or no ':' at all sends nothing.
            int indexPuntoDue = nomeSez.IndexOf(':');
            if (indexPuntoDue > 0)
            {
                //Splitto a partire dal ":"
                string result = nomeSez.Substring(0, indexPuntoDue);
                ZoomCartiglioCallBack(result);
            }

        }

        /// <summary>
        /// Must be called before the report is loaded, because LoadSezAutErr filters on this name.
        /// </summary>
        public void SetNomeTracciato(string _nome_tra)
        {
            nome_tra = _nome_tra;
        }

        private void B_sezauterr_Click(object sender, EventArgs e)
        {
            // The list is reloaded on every click, so it always reflects the current file.
            LoadSezAutErr();
            if (lb_err.Items.Count == 0)
            {
                tbl_cmd.RowStyles[2].Height = 1;
                lb_err.Visible = false;

                Dock = DockStyle.Top;

                System.Windows.Forms.MessageBox.Show(null, diz.TrMsg("Nessun errore trovato!"), "CIVIL Design");
            }
            else
            {
                if (errClose)
                {
                    // With 80 percent the list row gets 80 of 165 total, about 48 percent of the
                    // height, and Dock Fill lets the control grow.
                    tbl_cmd.RowStyles[2].Height = 80;
                    lb_err.Visible = true;
                    errClose = false;
                    Dock = DockStyle.Fill;
                }
                else
                {
                    tbl_cmd.RowStyles[2].Height = 1;
                    lb_err.Visible = false;
                    errClose = true;
                    Dock = DockStyle.Top;
                }
            }
        }

        //----------------------------------------------------------------------------------------
        //EVENTI DEI PULSANTI
        //----------------------------------------------------------------------------------------

        private void B_selezobj_Click(object sender, EventArgs e)
        {
            // Each handler only forwards a command name ending in a newline.
            LaunchCommandCallBack("selezobj\n");
        }
        /// <summary>
        /// Deleting the old error file means a later report lists only errors from this run. The
        /// list is also collapsed so it shows no stale entries.
        /// </summary>
        private void B_sezaut_Click(object sender, EventArgs e)
        {
            //Cancella lo stato dell'ultima sezione automatica se il file già esiste
            if (File.Exists(fileSezautErr))
                File.Delete(fileSezautErr);

            tbl_cmd.RowStyles[2].Height = 1;
            lb_err.Visible = false;
            Dock = DockStyle.Top;
            errClose = true;
            LaunchCommandCallBack("sezaut\n");
        }
        private void B_scotico_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("scotico\n");
        }
        private void B_infosezut_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("infosezaut\n");
        }
        private void B_cdsezpedit_Click(object sender, EventArgs e)
        {
            LaunchCommandCallBack("cdsezpedit\n");
        }
        /// <summary>
        /// Same reset as sezaut before launching the update command.
        /// </summary>
        private void B_aggsezaut_Click(object sender, EventArgs e)
        {
            //Cancella lo stato dell'ultima sezione automatica se il file già esiste
            if (File.Exists(fileSezautErr))
                File.Delete(fileSezautErr);

            tbl_cmd.RowStyles[2].Height = 1;
            lb_err.Visible = false;
            Dock = DockStyle.Top;
            errClose = true;

            LaunchCommandCallBack("aggsezaut\n");
        }


        //Carica il log degli errori contenenti nelle sezioni automatiche
        private void LoadSezAutErr()
        {
            // The first line is only a header. If it matches, a creation-date entry comes first
            // and every later line follows; otherwise the early return leaves the list empty, and
            // the caller reports no errors.
            lb_err.Items.Clear();
            if (File.Exists(fileSezautErr))
            {
                using (StreamReader file = new StreamReader(fileSezautErr))
                {
                    int id = 0;
                    if (file != null)
                    {
                        while (!file.EndOfStream)
                        {
                            if (id == 0)
                            {
                                id++;
                                if (file.ReadLine().Contains(nome_tra))
                                {
                                    // Uses the file's creation time in the local short date and
                                    // time formats.
                                    string data_creazione = diz.TrMsg("Data di creazione: ") + File.GetCreationTime(fileSezautErr).ToShortDateString() + " " + File.GetCreationTime(fileSezautErr).ToShortTimeString();
                                    lb_err.Items.Add(data_creazione);
                                }
                                else
                                    return;

                            }
                            else
                                lb_err.Items.Add(file.ReadLine());

                        }
                        file.Close();
                    }
                }

            }
        }
    }
}
