/*
 * Shows a dialog where the user enters the data of a point to insert (or, in edit mode, change):
 * name, symbol, code, description, prefix, suffix, elevation and target plan. Values are read from
 * and written back to `drawUtils.CDP`. The caller must set `DrawUtils`, then call
 * `InizializzaDati` to fill the controls, and only then show the form. Closing with OK runs
 * `impostaDatiDaForm` from `FormClosing`; if that validation fails, the close is cancelled and
 * nothing more is written. `IsInserimentoSingolo` and `Z_daDisegno` tell the caller whether the
 * insertion was single or continuous and whether the elevation comes from the drawing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using System.Runtime.InteropServices;
using System.Diagnostics;

namespace CDPuntiMGD
{
    public partial class FormInspnt: Form
    {
        
        
        /// <summary>
        /// These user32 imports act on the host window handle captured in `FormInspnt_Load`,
        /// through the three private helpers further down.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);
        [DllImport("user32.dll")]
        static extern IntPtr SetActiveWindow(IntPtr hwnd);
        [DllImport("user32.dll")]
        static extern IntPtr SetFocus(IntPtr hwnd);
        private DrawUtlity drawUtils;
        private bool isInserimentoSingolo;
        /// <summary>
        /// The dictionary for "CDPuntiMGD.dll" translates every visible string with `TrMsg`, so
        /// designer texts and message texts act as lookup keys.
        /// </summary>
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");
        /// <summary>
        /// This handle stays `IntPtr.Zero` until `Load` runs, so the window helpers only target the
        /// host window once the form has loaded.
        /// </summary>
        private IntPtr _CADWindowHandle;
        /// <summary>
        /// Starts true to match `ck_quota`, which `InizializzaDati` checks;
        /// `ck_quota_CheckedChanged` keeps the two in step.
        /// </summary>
        private Boolean z_daDisegno = true;
        private Boolean edit; //se l'utente vuole modificare le info del punto


        public Boolean Z_daDisegno
        {
            get { return z_daDisegno; }
            set { z_daDisegno = value; }
        }


        public Boolean IsInserimentoSingolo
        {
            get { return isInserimentoSingolo; }
            set { isInserimentoSingolo = value; }
        }

        public DrawUtlity DrawUtils
        {
            get { return drawUtils; }
            set { drawUtils = value; }
        }

        /// <summary>
        /// Exposes the raw elevation text with no parsing or rounding; numeric conversion happens
        /// only in `impostaDatiDaForm`.
        /// </summary>
        public String quota
        {
            get { return tb_quota.Text; }
            set { tb_quota.Text = value; }
        }


        /// <summary>
        /// Strings are translated straight after `InitializeComponent`, while the controls still
        /// hold their designer texts. The `edit` flag is only stored here, and the edit layout is
        /// applied later by `InizializzaDati`.
        /// </summary>
        public FormInspnt(Boolean _edit)
        {
            InitializeComponent();
            this.traduciStringhe();
            edit = _edit;
        }

        private void traduciStringhe()
        {
            this.Text = _diz.TrMsg(this.Text);
            b_annulla.Text = _diz.TrMsg(b_annulla.Text);
            b_help.Text = _diz.TrMsg(b_help.Text);
            b_nuovo.Text = _diz.TrMsg(b_nuovo.Text);
            b_OKcontinuo.Text = _diz.TrMsg(b_OKcontinuo.Text);
            b_OKsingolo.Text = _diz.TrMsg(b_OKsingolo.Text);
            ck_quota.Text = _diz.TrMsg(ck_quota.Text);
            gb_punto.Text = _diz.TrMsg(gb_punto.Text);
            labelCodice.Text = _diz.TrMsg(labelCodice.Text);
            labelDescrizione.Text = _diz.TrMsg(labelDescrizione.Text);
            labelNome.Text = _diz.TrMsg(labelNome.Text);
            labelPianoQuotato.Text = _diz.TrMsg(labelPianoQuotato.Text);
            labelPrefisso.Text = _diz.TrMsg(labelPrefisso.Text);
            labelQuota.Text = _diz.TrMsg(labelQuota.Text);
            labelSimbolo.Text = _diz.TrMsg(labelSimbolo.Text);
            labelSuffisso.Text = _diz.TrMsg(labelSuffisso.Text);
        }

        /// <summary>
        /// Must run after `DrawUtils` is set, because it reads `drawUtils.ElencoPianiQuotati` at
        /// once. Combo items are appended, not replaced, so each call adds the plan names again.
        /// `LastPointPianiQuotati` is read by the same index as `ElencoPianiQuotati`, so the two
        /// lists must stay parallel.
        /// </summary>
        public void InizializzaDati()
        {
            // The designer leaves the box unchecked, so checking it here fires
            // `ck_quota_CheckedChanged`, which also sets `z_daDisegno` to true.
            ck_quota.Checked = true;
            labelQuota.Enabled = false;
            tb_quota.Enabled = false;

            if (drawUtils.ElencoPianiQuotati != null)
            {
                foreach (String piano in drawUtils.ElencoPianiQuotati)
                {
                    cb_piani.Items.Add(piano);
                }
                // The proposed name is the plan's last point number plus one; for example, a
                // stored 7 shows as "8".
                if( drawUtils.ElencoPianiQuotati.Count != 0)
                {
                    if (drawUtils.CDP.NomePianoQuotato != "")
                    {
                        // Each non-matching index first fills the fields from plan 0, and a later
                        // match overwrites them and stops. With plans [A,B,C] and current plan B,
                        // i=0 fills from A, then i=1 fills from B and breaks. If no plan matches,
                        // the plan 0 values remain.
                        for( int i = 0; i < drawUtils.ElencoPianiQuotati.Count; i++ )
                        {
                            if( drawUtils.CDP.NomePianoQuotato == drawUtils.ElencoPianiQuotati[i])
                            {
                                cb_piani.SelectedItem = drawUtils.ElencoPianiQuotati[i];
                                tb_nome.Text = Convert.ToString(drawUtils.LastPointPianiQuotati[i] + 1);
                                tb_simbolo.Text = drawUtils.CDP.Simbolo;
                                b_simbolo.Image = FormSimboli.GetImageDaSimbolo(drawUtils.CDP.Simbolo);
                                tb_codice.Text = drawUtils.CDP.Codice;
                                tb_descrizione.Text = drawUtils.CDP.Descrizione;
                                tb_prefisso.Text = drawUtils.CDP.Prefisso;
                                tb_suffisso.Text = drawUtils.CDP.Suffiso;
                                break;
                            }
                            else
                            {
                                cb_piani.SelectedItem = drawUtils.ElencoPianiQuotati[0];
                                tb_nome.Text = Convert.ToString(drawUtils.LastPointPianiQuotati[0] + 1);
                                tb_simbolo.Text = drawUtils.CDP.Simbolo;
                                b_simbolo.Image = FormSimboli.GetImageDaSimbolo(drawUtils.CDP.Simbolo);
                                tb_codice.Text = drawUtils.CDP.Codice;
                                tb_descrizione.Text = drawUtils.CDP.Descrizione;
                                tb_prefisso.Text = drawUtils.CDP.Prefisso;
                                tb_suffisso.Text = drawUtils.CDP.Suffiso;
                            }
                        }
                    }
                    else
                    {
                        cb_piani.SelectedItem = drawUtils.ElencoPianiQuotati[0];
                        tb_nome.Text = Convert.ToString(drawUtils.LastPointPianiQuotati[0] + 1);
                        tb_simbolo.Text = drawUtils.CDP.Simbolo;
                        b_simbolo.Image = FormSimboli.GetImageDaSimbolo(drawUtils.CDP.Simbolo);
                        tb_codice.Text = drawUtils.CDP.Codice;
                        tb_descrizione.Text = drawUtils.CDP.Descrizione;
                        tb_prefisso.Text = drawUtils.CDP.Prefisso;
                        tb_suffisso.Text = drawUtils.CDP.Suffiso;
                    }
                }
                else
                {
                    // With no plans, nothing is selected in `cb_piani`, so outside edit mode
                    // validation refuses OK until a plan is created with "Nuovo...".
                    tb_nome.Text = "1";
                    tb_simbolo.Text = "1";
                    b_simbolo.Image = FormSimboli.GetImageDaSimbolo("1");
                    tb_codice.Text = drawUtils.CDP.Codice;
                    tb_descrizione.Text = drawUtils.CDP.Descrizione;
                    tb_prefisso.Text = drawUtils.CDP.Prefisso;
                    tb_suffisso.Text = drawUtils.CDP.Suffiso;
                }

                // The elevation is rounded to `GetDecimali()` digits, so z=12.3456 with 2 decimals
                // shows "12.35". Without a point, it shows 0; the text is formatted with the
                // current culture.
                if (DrawUtils.CDP.Pnt != null)
                {
                    double quotaRounded = Math.Round(DrawUtils.CDP.Pnt.z, drawUtils.GetDecimali());
                    tb_quota.Text = Convert.ToString(quotaRounded);
                }
                else
                {
                    double quotaRounded = Math.Round(0.0, drawUtils.GetDecimali());
                    tb_quota.Text = Convert.ToString(quotaRounded);
                }
            }
        
            // Edit mode hides plan choice, prefix/suffix, the elevation checkbox and continuous
            // insertion, and enables manual elevation entry. It moves `tb_nome` into the column of
            // `tb_codice` (X=295) and lets Enter trigger the OK button.
            if( edit )
            {
                labelPianoQuotato.Visible = true;
                labelPianoQuotato.Text = _diz.TrMsg("Piano quotato") + ": " + drawUtils.CDP.NomePianoQuotato;
                b_nuovo.Visible = false;
                cb_piani.Visible = false;
                labelPrefisso.Visible = false;
                labelSuffisso.Visible = false;
                tb_prefisso.Visible = false;
                tb_suffisso.Visible = false;
                ck_quota.Visible = false;
                b_OKcontinuo.Visible = false;
                b_OKsingolo.Text = "OK";
                b_annulla.Text = _diz.TrMsg("Annulla");
                tb_quota.Enabled = true;
                labelQuota.Enabled = true;
                tb_nome.Location = new Point(tb_codice.Location.X, tb_nome.Location.Y);
                Text = _diz.TrMsg("Modifica punto");
                tb_nome.Text = drawUtils.CDP.Nome;
                tb_simbolo.Text = drawUtils.CDP.Simbolo;
                b_simbolo.Image = FormSimboli.GetImageDaSimbolo(drawUtils.CDP.Simbolo);
                tb_codice.Text = drawUtils.CDP.Codice;
                tb_descrizione.Text = drawUtils.CDP.Descrizione;
                AcceptButton = b_OKsingolo;
            }
        }

        /// <summary>
        /// Opens the symbol picker preselected on the current symbol; only an OK copies back both
        /// the text and the button image, so cancelling leaves them unchanged.
        /// </summary>
        private void b_simbolo_Click(object sender, EventArgs e)
        {
            using FormSimboli formSimboli = new FormSimboli();
            formSimboli.setCellFromSimbolo(tb_simbolo.Text);
            if (formSimboli.ShowDialog() == DialogResult.OK)
            {
                tb_simbolo.Text = formSimboli.TextSimbolo;
                b_simbolo.Image = formSimboli.GetImageSimbolo();
            }
        }

        /// <summary>
        /// Only OK closes are validated, so Cancel or the title-bar close leave `CDP` untouched. On
        /// failure the warning has already been shown, and cancelling the close keeps the user's
        /// input on screen.
        /// </summary>
        private void FormInspnt_FormClosing(object sender, FormClosingEventArgs e)
        {

            if (DialogResult == DialogResult.OK)
            {
                if( impostaDatiDaForm() == 0 )
                {
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Returns 1 on success, or 0 after showing a translated warning. The checks run in this
        /// order: numeric name (continuous only), non-empty name, no '-' in name/prefix/suffix,
        /// then a chosen plan. `CDP.Nome` is assigned before the plan check, so a failed plan check
        /// still leaves the new name in `CDP`.
        /// </summary>
        private int impostaDatiDaForm()
        {
            double z;

            // `Int32.TryParse` accepts a sign, so "-5" passes here but is then rejected by the '-'
            // check. "P12" fails, and so does an empty name, which in continuous mode gets this
            // message instead of the empty-name one.
            if( !isInserimentoSingolo )
            {
                int dummyInt;
                if( !Int32.TryParse(tb_nome.Text, out dummyInt))
                {
                    System.Windows.Forms.MessageBox.Show(_diz.TrMsg("E' richiesto un nome numerico per l'inserimento continuo!"), _diz.TrMsg("Attenzione!"));
                    return 0;
                }
            }

            if (tb_nome.Text == "")
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Inserire un nome per il punto"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            if (tb_nome.Text.Contains("-"))
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Il carattere \"-\" non è consentito per il nome del piano quotato!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            if (tb_prefisso.Text.Contains("-"))
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Il carattere \"-\" non è consentito per il prefisso del piano quotato!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            if (tb_suffisso.Text.Contains("-"))
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Il carattere \"-\" non è consentito per il suffisso del piano quotato!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            DrawUtils.CDP.Nome = tb_nome.Text;

            // The first `else` binds to the inner `if`, and the `else if` binds to the outer one.
            // Outside edit mode this rejects both an empty selection text and no selection; in
            // edit mode the plan name in `CDP` is left as it was.
            if (cb_piani.SelectedItem != null && edit == false )
                if( cb_piani.SelectedItem.ToString() != "")
                    DrawUtils.CDP.NomePianoQuotato = cb_piani.SelectedItem.ToString();
                else
                {
                    System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Scegliere o digitare un nome per il piano quotato!"), _diz.TrMsg("Attenzione!"));
                    return 0;
                }
            else if (cb_piani.SelectedItem == null && edit == false)
            {
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Scegliere o digitare un nome per il piano quotato!"), _diz.TrMsg("Attenzione!"));
                return 0;
            }

            // An unparsable elevation is stored as 0, parsed with the current culture. The value
            // is taken from `tb_quota` even when the box is disabled because `ck_quota` is
            // checked, and `Z_daDisegno` reports that choice separately.
            z = 0;

            if( Double.TryParse(tb_quota.Text, out z))
                DrawUtils.CDP.Pnt.z = z;
            else
                DrawUtils.CDP.Pnt.z = 0;

            DrawUtils.CDP.Codice = tb_codice.Text;
            DrawUtils.CDP.Simbolo = tb_simbolo.Text;
            DrawUtils.CDP.Descrizione = tb_descrizione.Text;
            DrawUtils.CDP.Prefisso = tb_prefisso.Text;
            DrawUtils.CDP.Suffiso = tb_suffisso.Text;

            return 1;
        }

        /// <summary>
        /// A new plan is appended to the combo, the plan list and `LastPointPianiQuotati` (with 0)
        /// together, keeping the parallel lists aligned. Selecting it fires
        /// `cb_piani_SelectedIndexChanged`, which sets the name to 0+1="1".
        /// </summary>
        private void b_nuovo_Click(object sender, EventArgs e)
        {
            using FormNuovoPiano dialogo = new FormNuovoPiano();
            if (dialogo.ShowDialog() == DialogResult.OK)
            {
                cb_piani.Items.Add( dialogo.NomePianoQuotato );
                drawUtils.ElencoPianiQuotati.Add(dialogo.NomePianoQuotato);
                drawUtils.LastPointPianiQuotati.Add(0);
                cb_piani.SelectedItem = dialogo.NomePianoQuotato;
            }
        }

        /// <summary>
        /// Looks up the selected plan by name and proposes its next point number. Without a
        /// `break`, the last duplicate name wins, and an unknown name leaves `tb_nome` unchanged.
        /// </summary>
        private void cb_piani_SelectedIndexChanged(object sender, EventArgs e)
        {
            String localSelText = cb_piani.SelectedItem.ToString();

            for (int i = 0; i < drawUtils.ElencoPianiQuotati.Count; i++)
            {
                if (localSelText == drawUtils.ElencoPianiQuotati[i])
                {
                    tb_nome.Text =  Convert.ToString(drawUtils.LastPointPianiQuotati[i] + 1);
                }
            }

        }

        /// <summary>
        /// The flag is cleared first so validation applies the numeric-name rule, and restored on
        /// failure so a later single OK starts as single. `Close` with `DialogResult.OK` makes
        /// `FormClosing` validate a second time with the flag still false.
        /// </summary>
        private void b_OKcontinuo_Click(object sender, EventArgs e)
        {
            isInserimentoSingolo = false;
            if( impostaDatiDaForm() == 0 )
            {
                isInserimentoSingolo = true;
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Under Mono the DialogResult-driven close is validated before this handler runs, so the
        /// flag is already true then (b_OKcontinuo_Click puts it back when its check fails).
        /// </summary>
        private void b_OKsingolo_Click(object sender, EventArgs e)
        {
            isInserimentoSingolo = true;
        }

        /// <summary>
        /// This and the two helpers below apply the user32 calls to `_CADWindowHandle`, which is
        /// meaningful only after `Load`.
        /// </summary>
        private void _EnableMainWindow(bool enable)
        {
            EnableWindow(this._CADWindowHandle, enable);
        }

        private void _SetActiveMainWindow()
        {
            SetActiveWindow(this._CADWindowHandle);
        }

        private void _SetFocusMainWindow()
        {
            SetFocus(this._CADWindowHandle);
        }

        /// <summary>
        /// Captures the main window of the hosting process rather than this dialog's own handle.
        /// </summary>
        private void FormInspnt_Load(object sender, EventArgs e)
        {
            this._CADWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        }

        /// <summary>
        /// Checked means the elevation comes from the drawing, so manual entry is disabled;
        /// unchecked enables `tb_quota` and clears `z_daDisegno`.
        /// </summary>
        private void ck_quota_CheckedChanged(object sender, EventArgs e)
        {
            if (ck_quota.Checked == true)
            {
                labelQuota.Enabled = false;
                tb_quota.Enabled = false;
                z_daDisegno = true;
            }
            else
            {
                labelQuota.Enabled = true;
                tb_quota.Enabled = true;
                z_daDisegno = false;
            }
        }

        public event EventHandler ButtonContinuoClick;

        /// <summary>
        /// Runs `cdhelp.exe` from the CD path with one quoted "path|topic" argument. The path is
        /// concatenated directly, so it has to end with a separator. Any failure to start the help
        /// viewer is ignored silently.
        /// </summary>
        private void b_help_Click(object sender, EventArgs e)
        {
            string cdPath = CADFactory.GetGeneralUtils().GetCDPath();
            string order = "\"" + cdPath + "|Comando_Inserisci_Punto_i_Inspnt2_.htm\"";
            try
            {
                System.Diagnostics.Process.Start(cdPath + @"cdhelp.exe", order);
            }
            catch
            {
            }
        }
    
    }
}
