/*
 * Pops up a dark-themed context menu for a CAD entity the user clicked, picking the menu by the
 * entity kind given at construction. Each choice either calls a CDCartManager method or sends a
 * command string to the CAD command line. ShowEntityMenu dispatches on the kind. Each ShowMenu_
 * method builds its items, wires them to the handlers below and shows the menu above the cursor.
 * The handlers share the kind, the id and the manager set by the constructors. Many of them first
 * call AttivaOggetto_Click to activate the clicked cartiglio, which also sends ESC, and only then
 * send their own command.
 */
namespace Quatania.CdinizMgd
{
    using Quatania.CADFactoryMgd;
    using Quatania.CADInterfaceMgd;
    using Quatania.CartManager;
    using Quatania.CdInizMgd;
    using Quatania.CDPlSez;
    using Quatania.PaletteCivil;
    using CdinizMgd.Properties;
    using System;
    using System.Windows.Forms;
    using System.Drawing;

    public class CdEntityMenu
    {
        /// <summary>
        /// Kind of the clicked entity; ShowEntityMenu has a menu for CDSE, CDRR, SEZ_PLAN and
        /// SEZ_PROF only, so NONE and CDPX show nothing.
        /// </summary>
        public enum TIPO_ENT
        {
            NONE,   // nessuno
            CDSE,   // cartiglio sezione
            CDRR,   // cartiglio profilo
            CDPX,   // cartiglio profilo ex
            /// <summary>
            /// Its menu's handlers read entId, so it goes with the IEntityIDMgd constructor.
            /// </summary>
            SEZ_PLAN,
            /// <summary>
            /// Its menu's edit handler reads blkId, so it goes with the IBlockRefIDMgd constructor.
            /// </summary>
            SEZ_PROF,
        }

        //-------------------------------------------------------------------------------------
        private TIPO_ENT tipo;
        /// <summary>
        /// Set only by the block-reference constructor and null otherwise; passed to every
        /// CDCartManager call and to CDPrSez1Command.
        /// </summary>
        private IBlockRefIDMgd blkId;
        /// <summary>
        /// Set only by the entity constructor and null otherwise; read by ModificaSezPlan_Click and
        /// CercaCartiglioSezione_Click.
        /// </summary>
        private IEntityIDMgd entId;
        /// <summary>
        /// Every visible label goes through its TrMsg before being shown.
        /// </summary>
        private TranslationManager diz;
        /// <summary>
        /// Each instance gets its own manager, created in both constructors.
        /// </summary>
        private CDCartManager cartManager;

        /// <summary>
        /// Use for block references (CDSE, CDRR, SEZ_PROF); entId stays null.
        /// </summary>
        public CdEntityMenu(TIPO_ENT tipo, IBlockRefIDMgd blk, TranslationManager _diz)
        {
            this.tipo = tipo;
            blkId = blk;
            diz = _diz;
            cartManager = new CDCartManager();
        }

        /// <summary>
        /// Use for plain entities (SEZ_PLAN); blkId stays null.
        /// </summary>
        public CdEntityMenu(TIPO_ENT tipo, IEntityIDMgd _id, TranslationManager _diz)
        {
            this.tipo = tipo;
            entId = _id;
            diz = _diz;
            cartManager = new CDCartManager();
        }

        // --------------------------------------
        public void ShowEntityMenu()
        {
            // Cartiglio sezione
            if (this.tipo == TIPO_ENT.CDSE)
            {
                ShowMenu_CDSE();
            }
            else if (this.tipo == TIPO_ENT.CDRR)
            {
                ShowMenu_CDRR();
            }
            else if (this.tipo == TIPO_ENT.SEZ_PLAN)
            {
                ShowMenu_SEZPLAN();
            }
            else if (this.tipo == TIPO_ENT.SEZ_PROF)
            {
                ShowMenu_SEZPROF();
            }
        }

        /// <summary>
        /// Gives the root menu a dark grey background with white text and hides the icon column, so
        /// buttons with an image still line up as text rows.
        /// </summary>
        void InitCms(ref ContextMenuStrip cms)
        {
            cms.ShowImageMargin = false;
            cms.BackColor = Color.FromArgb(64, 64, 64);
            cms.ForeColor = Color.White;
        }

        /// <summary>
        /// Themes a submenu, its dropdown and the items it holds at call time; items added
        /// afterwards keep the default colours.
        /// </summary>
        void InitSubMenu(ref ToolStripMenuItem subm)
        {
            (subm.DropDown as ToolStripDropDownMenu).ShowImageMargin = false;
            subm.BackColor = Color.FromArgb(64, 64, 64);
            subm.ForeColor = Color.White;
            subm.DropDown.BackColor = Color.FromArgb(64, 64, 64);
            subm.DropDown.ForeColor = Color.White;
            foreach (ToolStripItem ts in subm.DropDownItems)
            {
                ts.BackColor = Color.FromArgb(64, 64, 64);
                ts.ForeColor = Color.White;
            }
        }

        /// <summary>
        /// Menu for a section cartiglio: a yellow title, the "Disegno" and "Aree e Volumi"
        /// submenus, single actions, then the two activation items.
        /// </summary>
        private void ShowMenu_CDSE()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            InitCms(ref cms);
            ToolStripLabel lbl = new ToolStripLabel(diz.TrMsg("CIVIL Design - Sezione"));
            lbl.ForeColor = Color.Yellow;
            cms.Items.Add(lbl);
            cms.Items.Add(new ToolStripSeparator());

            ToolStripMenuItem subm = new ToolStripMenuItem(diz.TrMsg("Disegno"));
            subm.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Quota singola"), Resources.QS1, QuotaSingola_Click));
            subm.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Polilinea CD-SE"), Resources.CD_PLINE, PolilineaCDSE_Click));
            subm.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Bonifica"), null, Bonifica_Click));
            subm.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Gradonatura"), null, Gradonatura_Click));
            // Called after all four buttons are added, because InitSubMenu only recolours the
            // items already present.
            InitSubMenu(ref subm);
            cms.Items.Add(subm);

            ToolStripMenuItem subm1 = new ToolStripMenuItem(diz.TrMsg("Aree e Volumi"));
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Definizione articoli"), Resources.DART, Defart_Click));
            subm1.DropDownItems.Add(new ToolStripSeparator());
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Calcola Area singola"), Resources.AREASEZ, Areasez_Click));
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Calcola Linea singola"), Resources.LINEASEZ, Lineasez_Click));
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Calcola Aree e Lunghezze"), Resources.AREAGLOB, Areaglob_Click));
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Tabelle Aree su disegno"), Resources.ELSIMID, Elsimid_Click));
            subm1.DropDownItems.Add(new ToolStripSeparator());
            subm1.DropDownItems.Add(new ToolStripButton(diz.TrMsg("Calcola volumi"), Resources.CALCVOL, Calcvol_Click));
            // Same ordering rule as for the first submenu: separators and buttons must be in place
            // before theming.
            InitSubMenu(ref subm1);
            cms.Items.Add(subm1);

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Vista deformata"), Resources.VISTADEF, VistaDeformata_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Cerca sezione planimetrica"), Resources.CDPLSEZ1, CercaSezionePlanimetrica_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Ridimensiona cartiglio"), Resources.CDSESIZE, RidimensionaCDSE_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Scale cartiglio"), Resources.Scale, ModificaScale_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Quota di riferimento"), Resources.Qrif, ModificaQrif_Click));
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Attiva Planimetria"), Resources.SELEZOBJ, AttivaPlanimetria_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Attiva Sezione"), Resources.SELEZOBJ, AttivaOggetto_Click));

            // Shows the menu so that its bottom edge sits 50 pixels above the cursor: with the
            // cursor at Y 600 and a menu 300 high, the top goes to 600 - 300 - 50 = 250.
            // Afterwards the cursor is set back to the point read here.
            Point pos = Cursor.Position;
            cms.Show(new Point(Cursor.Position.X, Cursor.Position.Y - cms.Height - 50));
            Cursor.Position = pos;
            return;
        }

        /// <summary>
        /// Menu for a profile cartiglio. It uses the same title, separator and positioning pattern
        /// as the section menu, with profile commands and no submenus.
        /// </summary>
        private void ShowMenu_CDRR()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            InitCms(ref cms);
            ToolStripLabel lbl = new ToolStripLabel(diz.TrMsg("CIVIL Design - Profilo"));
            lbl.ForeColor = Color.Yellow;
            cms.Items.Add(lbl);
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Sezioni profilo"), Resources.cdprsez, SezioniProfilo_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Quota singola"), Resources.QS1, QuotaSingola_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Impagina profilo"), Resources.CDSESIZE, ImpaginaProfilo_Click));
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Vista deformata"), Resources.VISTADEF, VistaDeformata_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Quota di riferimento"), Resources.Qrif, ModificaQrif_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Modifica scale"), Resources.Scale, ModificaScale_Click));
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Attiva Planimetria"), Resources.SELEZOBJ, AttivaPlanimetria_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Attiva Profilo"), Resources.SELEZOBJ, AttivaOggetto_Click));

            Point pos = Cursor.Position;
            cms.Show(new Point(Cursor.Position.X, Cursor.Position.Y - cms.Height - 50));
            Cursor.Position = pos;
            return;
        }

        /// <summary>
        /// Menu for a planimetric section; both edit and search work from entId.
        /// </summary>
        private void ShowMenu_SEZPLAN()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            InitCms(ref cms);
            ToolStripLabel lbl = new ToolStripLabel(diz.TrMsg("Sezione planimetrica"));
            lbl.ForeColor = Color.Yellow;
            cms.Items.Add(lbl);
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Modifica sezione"), Resources.CDPLSEZ1, ModificaSezPlan_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Cerca cartiglio sezione"), Resources.Find, CercaCartiglioSezione_Click));
            cms.Items.Add(new ToolStripSeparator());
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Nuova sezione"), Resources.CDPLSEZ1_Add, NuovaSezionePlan_Click));

            Point pos = Cursor.Position;
            cms.Show(new Point(Cursor.Position.X, Cursor.Position.Y - cms.Height - 50));
            Cursor.Position = pos;
            return;
        }

        /// <summary>
        /// Menu for a profile section; edit works from blkId.
        /// </summary>
        private void ShowMenu_SEZPROF()
        {
            ContextMenuStrip cms = new ContextMenuStrip();
            InitCms(ref cms);
            ToolStripLabel lbl = new ToolStripLabel(diz.TrMsg("Sezione profilo"));
            lbl.ForeColor = Color.Yellow;
            cms.Items.Add(lbl);
            cms.Items.Add(new ToolStripSeparator());

            cms.Items.Add(new ToolStripButton(diz.TrMsg("Modifica sezione"), Resources.cdprsez, ModificaSezProf_Click));
            cms.Items.Add(new ToolStripButton(diz.TrMsg("Nuova sezione"), Resources.cdprsez_add, NuovaSezioneProf_Click));

            Point pos = Cursor.Position;
            cms.Show(new Point(Cursor.Position.X, Cursor.Position.Y - cms.Height - 50));
            Cursor.Position = pos;
            return;
        }


        // ----------------------- EVENTI --------------------------
        // ==========================================================
        private void PerformESC()
        {
            // Sends the escape character (0x1B) to the command line to cancel whatever command or
            // prompt is pending.
            CADFactory.GetGeneralUtils().SendToExecute("\x1B");
        }

        /// <summary>
        /// Maps the menu kind to the cartiglio type: CDSE becomes DASEZ, CDRR becomes PROF and any
        /// other kind keeps FROMAP. It activates the cartiglio for blkId, then sends ESC.
        /// VistaDeformata, ModificaQrif and ModificaScale repeat this mapping, and the command
        /// handlers below call this method first, so ESC is sent before their command string.
        /// </summary>
        private void AttivaOggetto_Click(object sender, EventArgs e)
        {
            CDCartManager.TIPOCARTIGLIO tipocart = CDCartManager.TIPOCARTIGLIO.FROMAP;
            if (this.tipo == TIPO_ENT.CDSE)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.DASEZ;
            }
            else if (this.tipo == TIPO_ENT.CDRR)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.PROF;
            }
            cartManager.AttivaCartiglio(tipocart, blkId);
            PerformESC();
        }

        /// <summary>
        /// Always uses FROMAP and calls VistaDefCartiglio, not AttivaCartiglio, on blkId, then
        /// sends ESC.
        /// </summary>
        private void AttivaPlanimetria_Click(object sender, EventArgs e)
        {
            CDCartManager.TIPOCARTIGLIO tipocart = CDCartManager.TIPOCARTIGLIO.FROMAP;
            cartManager.VistaDefCartiglio(tipocart, blkId);
            PerformESC();
        }

        private void RidimensionaCDSE_Click(object sender, EventArgs e)
        {
            // Runs cdsesize with "_p" and an empty line as scripted answers; it does not activate
            // the cartiglio or pass blkId.
            CADFactory.GetGeneralUtils().SendToExecute("cdsesize\n_p\n\n");
        }

        /// <summary>
        /// Same type mapping as AttivaOggetto_Click but it sends no ESC afterwards.
        /// </summary>
        private void VistaDeformata_Click(object sender, EventArgs e)
        {
            CDCartManager.TIPOCARTIGLIO tipocart = CDCartManager.TIPOCARTIGLIO.FROMAP;
            if (this.tipo == TIPO_ENT.CDSE)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.DASEZ;
            }
            else if (this.tipo == TIPO_ENT.CDRR)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.PROF;
            }
            cartManager.VistaDefCartiglio(tipocart, blkId);
            return;
        }

        /// <summary>
        /// Changes the reference elevation of the cartiglio for blkId using the mapped type, then
        /// sends ESC.
        /// </summary>
        private void ModificaQrif_Click(object obj, EventArgs e)
        {
            CDCartManager.TIPOCARTIGLIO tipocart = CDCartManager.TIPOCARTIGLIO.FROMAP;
            if (this.tipo == TIPO_ENT.CDSE)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.DASEZ;
            }
            else if (this.tipo == TIPO_ENT.CDRR)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.PROF;
            }
            cartManager.ModificaQuotaRiferimento(tipocart, blkId);
            PerformESC();
            return;
        }

        /// <summary>
        /// Edits the cartiglio scales for blkId using the mapped type, then sends ESC.
        /// </summary>
        private void ModificaScale_Click(object obj, EventArgs e)
        {
            CDCartManager.TIPOCARTIGLIO tipocart = CDCartManager.TIPOCARTIGLIO.FROMAP;
            if (this.tipo == TIPO_ENT.CDSE)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.DASEZ;
            }
            else if (this.tipo == TIPO_ENT.CDRR)
            {
                tipocart = CDCartManager.TIPOCARTIGLIO.PROF;
            }

            cartManager.ModificaScaleCartiglio(tipocart, blkId);
            PerformESC();
        }

        /// <summary>
        /// Does something only for CDSE: first switches to the FROMAP view of blkId, then searches
        /// the planimetric section for that cartiglio, in that order.
        /// </summary>
        private void CercaSezionePlanimetrica_Click(object sender, EventArgs e)
        {
            if (this.tipo == TIPO_ENT.CDSE)
            {
                cartManager.VistaDefCartiglio(CDCartManager.TIPOCARTIGLIO.FROMAP, this.blkId);
                cartManager.CercaSezionePlanimetricaCartSez(blkId);
            }
        }

        /// <summary>
        /// Activates the clicked cartiglio, then starts cdprsez on it.
        /// </summary>
        private void SezioniProfilo_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("cdprsez\n");
        }

        /// <summary>
        /// Shared by the section and profile menus; the activation step picks DASEZ or PROF from
        /// the kind before qs1 runs.
        /// </summary>
        private void QuotaSingola_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("qs1\n");
        }

        /// <summary>
        /// Sends its command without activating the cartiglio first, as Gradonatura, Defart and
        /// Calcvol do too.
        /// </summary>
        private void Bonifica_Click(object sender, EventArgs e)
        {
            CADFactory.GetGeneralUtils().SendToExecute("bonifica\n");
        }

        private void Gradonatura_Click(object sender, EventArgs e)
        {
            CADFactory.GetGeneralUtils().SendToExecute("gradonatura\n");
        }

        /// <summary>
        /// Activates the section cartiglio before starting cd-pline.
        /// </summary>
        private void PolilineaCDSE_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("cd-pline\n");
        }

        /// <summary>
        /// Activates the profile cartiglio before starting disprof.
        /// </summary>
        private void ImpaginaProfilo_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("disprof\n");
        }

        /// <summary>
        /// The area, line, global and table calculations each activate the cartiglio before sending
        /// their command.
        /// </summary>
        private void Areasez_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("areasez\n");
        }

        private void Lineasez_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("lineasez\n");
        }

        private void Areaglob_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("areaglob\n");
        }

        private void Elsimid_Click(object sender, EventArgs e)
        {
            AttivaOggetto_Click(sender, e);
            CADFactory.GetGeneralUtils().SendToExecute("elsimid\n");
        }


        /// <summary>
        /// Article definition runs with no activation and no ESC.
        /// </summary>
        private void Defart_Click(object sender, EventArgs e)
        {
            CADFactory.GetGeneralUtils().SendToExecute("dart\n");
        }

        private void Calcvol_Click(object sender, EventArgs e)
        {
            CADFactory.GetGeneralUtils().SendToExecute("calcvol\n");
        }
        
        /// <summary>
        /// Hands the clicked entity to CDPlSez1Command through its static LastSelectedId. This must
        /// happen before cdplsez1 is sent, and the value stays set after the call.
        /// </summary>
        private void ModificaSezPlan_Click(object sender, EventArgs e)
        {
            CDPlSez1Command.LastSelectedId = this.entId;
            CADFactory.GetGeneralUtils().SendToExecute("cdplsez1\n");
        }

        private void NuovaSezionePlan_Click(object sender, EventArgs e)
        {
            // Sends cdplsez1 and an ESC in one string, and leaves LastSelectedId as it was.
            CADFactory.GetGeneralUtils().SendToExecute("cdplsez1\n\x1B");
        }

        /// <summary>
        /// Reads the clicked entity's XData under the "CD-CIVIL_DESIGN-CD-PD" application name. It
        /// needs at least six values: index 2 is taken as the section number and index 4 as the
        /// cartiglio name, and both go to CercaCartiglioSezione. With five or fewer values nothing
        /// is searched.
        /// </summary>
        private void CercaCartiglioSezione_Click(object sender, EventArgs e)
        {
            IBlockRefIDMgd cartiglioSezione = null;

            CADDatoArrayMgd dati = new CADDatoArrayMgd();
            this.entId.GetXData("CD-CIVIL_DESIGN-CD-PD", dati);

            if (dati.GetCount() > 5)
            {
                string numeroSezione = dati[2].GetStringa();
                string nomeCartSez = dati[4].GetStringa();
                cartManager.CercaCartiglioSezione(numeroSezione, nomeCartSez, ref cartiglioSezione, true);
            }

            return;
        }

        /// <summary>
        /// Profile counterpart of ModificaSezPlan_Click; it passes blkId through
        /// CDPrSez1Command.LastSelectedId before sending cdprsez1.
        /// </summary>
        private void ModificaSezProf_Click(object sender, EventArgs e)
        {
            CDPrSez1Command.LastSelectedId = this.blkId;
            CADFactory.GetGeneralUtils().SendToExecute("cdprsez1\n");
        }

        /// <summary>
        /// Starts cdprsez1 followed at once by ESC, without setting LastSelectedId.
        /// </summary>
        private void NuovaSezioneProf_Click(object sender, EventArgs e)
        {
            CADFactory.GetGeneralUtils().SendToExecute("cdprsez1\n\x1B");
        }

        /// <summary>
        /// Public entry to the same FROMAP view switch and ESC as AttivaPlanimetria_Click.
        /// </summary>
        public void CME_AttivaPlanimetria_Click(object sender, EventArgs e)
        {
            AttivaPlanimetria_Click(sender, e);
        }

        /// <summary>
        /// Sends any command name given by the caller, adding the newline that submits it. No
        /// activation or ESC is done here.
        /// </summary>
        public void CME_Command(object sender, EventArgs e, string cmd)
        {
            CADFactory.GetGeneralUtils().SendToExecute(cmd + "\n");
        }
    }
}
