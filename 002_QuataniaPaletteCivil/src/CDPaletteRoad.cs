/*
 * Runs a docked AutoCAD palette for road or railway alignments. It scans the current drawing for
 * alignment entities, lists them in a combo box, and turns each tree-view choice into a command
 * panel plus an active plan, section or profile environment. Every command panel gets
 * SendCommandLine, and some also get zoom callbacks, so their buttons reach the drawing as queued
 * command strings. Alignments are cached per Document in tracciatiALL. The combo is filled by
 * enumerating the current dictionary, and its selected index is mapped back through ElementAt on
 * that same dictionary. Palette-set document events reload, free or drop cache entries as drawings
 * change or close.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.DatabaseServices;
using acadApp = Autodesk.AutoCAD.ApplicationServices.Application;

using acAppWin = Autodesk.AutoCAD.ApplicationServices.Core.Application;

using Quatania.ProjectManager;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDFoundationMix;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDPalette;
using Quatania.CDEngineeringMix.GestOggetto;

using Quatania.CDPlSez;

using Quatania.PaletteCivil;
using Quatania.CDEngineeringMix.Sezione;

namespace Quatania.PaletteCivil
{
	public partial class CDPaletteRoad : UserControl, ICDPaletteSet
	{
		/// <summary>
		/// Drawing the palette works on: SendCommandLine queues commands to it and LoadTracciati
		/// uses it as the cache key. It is replaced when another document becomes current.
		/// </summary>
		Document dwg;
		/// <summary>
		/// When false, LoadTracciati keeps every loaded alignment whatever its type, hides the
		/// combo and shows the last alignment's name in the label, and WriteCurTrIdentification
		/// writes nothing.
		/// </summary>
		bool isFull = true;

		/// <summary>
		/// Translator for every visible string, including the palette name and the tree-node
		/// labels.
		/// </summary>
		TranslationManager diz;
		string nomePalette = "";

		/// <summary>
		/// Assigned through the PaletteSet setter, which also subscribes the document events.
		/// </summary>
		CDPaletteSet _parent;

		/// <summary>
		/// Chooses between railway and road: the palette name, the analysis panel shown, and in
		/// full mode which alignment type is kept (0 with rail, 2 without).
		/// </summary>
		bool rail;
		/// <summary>
		/// Per-document cache of loaded alignments keyed by entity id. UpdatePalletteRoad,
		/// _parent_DwgToBeDestroyed and Close remove entries, and LoadTracciati reuses an entry
		/// instead of rescanning.
		/// </summary>
		Dictionary <Document,Dictionary<IEntityIDMgd,ITracciato>> tracciatiALL = new Dictionary<Document, Dictionary<IEntityIDMgd, ITracciato>>();		
		/// <summary>
		/// The current document's dictionary, the same object stored in tracciatiALL, so clearing
		/// it in LiberaTracciati also empties that cache entry.
		/// </summary>
		Dictionary<IEntityIDMgd, ITracciato> tracciati;
		
		/// <summary>
		/// Set together with currentTrID from the combo selection. While it is null, the
		/// plan-section list stays empty and section and profile activation do nothing.
		/// </summary>
		ITracciato currentTr = null;
		IEntityIDMgd currentTrID = null;
		ISezioniMgd currentSez = null;
		
		/// <summary>
		/// AttivaOggetto ignores a request for the environment already recorded here, unless it
		/// names a section. Choosing another alignment clears it.
		/// </summary>
		AMBIENTE currentAmbiente = AMBIENTE.NONE;
		/// <summary>
		/// Path of the file that WriteCurTrIdentification rewrites on each selection and
		/// LiberaTracciati deletes.
		/// </summary>
		string CurrentTrFile = "";

		/// <summary>
		/// Set by Close before the palette is removed. After that, document changes are ignored and
		/// LoadTracciati no longer clears or refills the combo.
		/// </summary>
		bool justClosed = false;
		
		/// <summary>
		/// Holds -9999 except while ZoomCurrentTr reloads and retries, with the combo selection
		/// saved before reloading.
		/// </summary>
		int indexPreZoom = -9999;

		#region DEFINIZIONE TREE VIEW GENERALE
		/// <summary>
		/// Root nodes of the four command groups. AfterSelect sets all of them to the normal font
		/// and then bolds the root of the chosen group.
		/// </summary>
		TreeNode tn_root_tr;
		
		TreeNode tn_generale;
		TreeNode tn_vestizione;
		TreeNode tn_analisi;
		TreeNode tn_sezpla;
		
		TreeNode tn_root_sez;
		
		TreeNode tn_sez_disegno;
		TreeNode tn_sez_vestizione;
		TreeNode tn_sez_aree_vol;
		TreeNode tn_sez_stampe;
		
		TreeNode tn_root_prof;
		
		TreeNode tn_prof_generale;
		TreeNode tn_prof_vestizione;
		
		TreeNode tn_root_bim;
		
		TreeNode tn_bim_generale;
		TreeNode tn_bim_ifc;
		TreeNode tn_bim_utilita;
		
		/// <summary>
		/// Built in the constructor before InitForm, because selecting the first node there raises
		/// AfterSelect, which uses both fonts.
		/// </summary>
		Font tv_normalFont;
		Font tv_boldFont;
		#endregion
		
		#region DEFINIZIONE USER CONTROL
		/// <summary>
		/// Each panel is created once and kept. AfterSelect empties sc_commands.Panel2 and adds
		/// only the chosen panel.
		/// </summary>
		uc_cmd_generale uc_generale;
		uc_cmd_vestizione uc_vestizone;
		uc_cmd_analisi uc_analisi;
		uc_cmd_analisiFerr uc_analisiFerr;
		
		uc_cmd_SezDisegno uc_SezDisegno;
		uc_cmd_SezVestizioni uc_SezVestizione;
		uc_cmd_SezAreeVolumi uc_SezAreeVolumi;
		uc_cmd_SezStampe uc_SezStampe;
		
		uc_cmd_ProfGenerale uc_ProfGenerale;
		uc_cmd_ProfVestizione uc_ProfVestizione;
		
		uc_cmd_BimGenerale uc_BimGenerale;
		uc_cmd_BimIfc uc_BimIfc;
		uc_cmd_BimUtilita uc_BimUtilita;

		#endregion

		#region COSTRUTTORE
		/// <summary>
		/// The order of steps matters. The designer controls must exist before the panels and
		/// handlers are attached, and CurrentTrFile and the fonts must be set before InitForm.
		/// InitForm loads alignments and selects the first one, which writes the file and raises
		/// AfterSelect.
		/// </summary>
		public CDPaletteRoad(TranslationManager _diz, Document _dwg, bool _isFull, bool _rail)
		{
			dwg = _dwg;
			diz = _diz;
			isFull = _isFull;
			rail = _rail;
			
			// The translated palette name becomes PaletteName, which Close also uses to ask the
			// parent to remove this palette.
			if (!rail)
			{
				nomePalette = diz.TrMsg("STRADE");
			}
			else
			{
				nomePalette = diz.TrMsg("FERROVIE");
			}
			InitializeComponent();

			// The general panel gets ZoomCurrentTr as well as SendCommandLine, so it can zoom to
			// the selected alignment.
			uc_generale = new uc_cmd_generale(rail, diz);
			uc_generale.Dock = DockStyle.Fill;
			uc_generale.LaunchCommandCallBack = new uc_cmd_generale.LaunchCommandDelegate(SendCommandLine);
			uc_generale.ZoomTrCallBack = new uc_cmd_generale.ZoomTrDelegate(ZoomCurrentTr);
			
			uc_vestizone = new uc_cmd_vestizione(diz);
			uc_vestizone.Dock = DockStyle.Fill;
			uc_vestizone.LaunchCommandCallBack = new uc_cmd_vestizione.LaunchCommandDelegate(SendCommandLine);
			
			uc_analisi = new uc_cmd_analisi(diz);
			uc_analisi.Dock = DockStyle.Fill;
			uc_analisi.LaunchCommandCallBack = new uc_cmd_analisi.LaunchCommandDelegate(SendCommandLine);
			
			uc_analisiFerr = new uc_cmd_analisiFerr(diz);
			uc_analisiFerr.Dock = DockStyle.Fill;
			uc_analisiFerr.LaunchCommandCallBack = new uc_cmd_analisiFerr.LaunchCommandDelegate(SendCommandLine);

			// The section-drawing panel gets ZoomCartiglioSezione, so it can zoom to a named
			// section's title block.
			uc_SezDisegno = new uc_cmd_SezDisegno(diz);
			uc_SezDisegno.Dock = DockStyle.Fill;
			uc_SezDisegno.LaunchCommandCallBack = new uc_cmd_SezDisegno.LaunchCommandDelegate(SendCommandLine);
			uc_SezDisegno.ZoomCartiglioCallBack = new uc_cmd_SezDisegno.ZoomCartiglioDelegate(ZoomCartiglioSezione);
			
			uc_SezVestizione = new uc_cmd_SezVestizioni(diz);
			uc_SezVestizione.Dock = DockStyle.Fill;
			uc_SezVestizione.LaunchCommandCallBack = new uc_cmd_SezVestizioni.LaunchCommandDelegate(SendCommandLine);
			
			uc_SezAreeVolumi = new uc_cmd_SezAreeVolumi(diz);
			uc_SezAreeVolumi.Dock = DockStyle.Fill;
			uc_SezAreeVolumi.LaunchCommandCallBack = new uc_cmd_SezAreeVolumi.LaunchCommandDelegate(SendCommandLine);
			
			uc_SezStampe = new uc_cmd_SezStampe(diz);
			uc_SezStampe.Dock = DockStyle.Fill;
			uc_SezStampe.LaunchCommandCallBack = new uc_cmd_SezStampe.LaunchCommandDelegate(SendCommandLine);
			
			uc_ProfGenerale = new uc_cmd_ProfGenerale(diz);
			uc_ProfGenerale.Dock = DockStyle.Fill;
			uc_ProfGenerale.LaunchCommandCallBack = new uc_cmd_ProfGenerale.LaunchCommandDelegate(SendCommandLine);

			uc_ProfVestizione = new uc_cmd_ProfVestizione(diz);
			uc_ProfVestizione.Dock = DockStyle.Fill;
			uc_ProfVestizione.LaunchCommandCallBack = new uc_cmd_ProfVestizione.LaunchCommandDelegate(SendCommandLine);
			
			uc_BimGenerale = new uc_cmd_BimGenerale(diz);
			uc_BimGenerale.Dock = DockStyle.Fill;
			uc_BimGenerale.LaunchCommandCallBack = new uc_cmd_BimGenerale.LaunchCommandDelegate(SendCommandLine);

			uc_BimIfc = new uc_cmd_BimIfc(diz);
			uc_BimIfc.Dock = DockStyle.Fill;
			uc_BimIfc.LaunchCommandCallBack = new uc_cmd_BimIfc.LaunchCommandDelegate(SendCommandLine);
			
			uc_BimUtilita = new uc_cmd_BimUtilita(diz);
			uc_BimUtilita.Dock = DockStyle.Fill;
			uc_BimUtilita.LaunchCommandCallBack = new uc_cmd_BimUtilita.LaunchCommandDelegate(SendCommandLine);

			
			
			// Colors are applied at paint time rather than here, so a change to the
			// CDPaletteCommand colors shows on the next repaint.
			Paint += new PaintEventHandler(CDPaletteRoad_Paint);

			tsb_cdgestdin.Click += new EventHandler(Tsb_cdgestdin_Click);
			tsb_setvarcd.Click += new EventHandler(Tsb_setvarcd_Click);
			tsb_exit.Click += new EventHandler(Tsb_exit_Click);
			// Fires every time LoadTracciati sets SelectedIndex, which is how a reload updates
			// currentTr.
			tscb_tracciati.SelectedIndexChanged += new EventHandler(Tscb_tracciati_SelectedIndexChanged);
			tsb_update.Click += new EventHandler(Tsb_update_Click);
			tsb_vistadef.Click += new EventHandler(Tsb_vistadef_Click);
			
			tv_commands.AfterSelect += new TreeViewEventHandler(Tv_commands_AfterSelect);
			
			cmsi_zoom.Click += new EventHandler(Cmsi_zoom_Click);
			cmsi_zoomCartiglio.Click += new EventHandler(Cmsi_zoomCartiglio_Click);
			cmsi_attivaSez.Click += new EventHandler(Cmsi_attivaSez_Click);
			cmsi_cdplsez1.Click += new EventHandler(Cmsi_cdplsez1_Click);

			// The file sits in the CD path returned by the project manager and is reused for every
			// alignment selection.
			CurrentTrFile = CDProjectManager.Utils().GetCDPath() + "CDPaletteCivil.trac";
			TraduciStringhe();
			
			tv_normalFont = new Font("Microsoft Sans Serif", 12, FontStyle.Regular, GraphicsUnit.Pixel);
			tv_boldFont = new Font("Microsoft Sans Serif", 12, FontStyle.Bold, GraphicsUnit.Pixel);
			
			InitForm();
		}
		#endregion

		#region PAINT MODULE
		/// <summary>
		/// Re-applies the shared theme colors to the containers, toolbar, combo, tree and list on
		/// every paint.
		/// </summary>
		private void CDPaletteRoad_Paint(Object sender, PaintEventArgs e)
		{
			sc_1.BackColor = CDPaletteCommand.BgColor;
			sc_1.ForeColor = CDPaletteCommand.FgColor;
			
			sc_main.BackColor = CDPaletteCommand.BgColor;
			sc_main.ForeColor = CDPaletteCommand.FgColor;
			
			sc_commands.BackColor = CDPaletteCommand.BgColor;
			sc_commands.ForeColor = CDPaletteCommand.FgColor;
			
			ts_up.BackColor = CDPaletteCommand.BgColor;
			ts_up.ForeColor = CDPaletteCommand.FgColor;
			
			tscb_tracciati.BackColor = CDPaletteCommand.BgColor;
			tscb_tracciati.ForeColor = CDPaletteCommand.FgColor;
			
			// The tree and the section list use the third background color, which sets them apart
			// from the surrounding panels.
			tv_commands.BackColor = CDPaletteCommand.BgColor3;
			tv_commands.ForeColor = CDPaletteCommand.FgColor;
			
			gb_sezplan.BackColor = CDPaletteCommand.BgColor;
			gb_sezplan.ForeColor = CDPaletteCommand.FgColor;
			
			lv_sez.BackColor = CDPaletteCommand.BgColor3;
			lv_sez.ForeColor = CDPaletteCommand.FgColor;
		}
		#endregion
		
		#region TRADUZIONE
		/// <summary>
		/// Translates the control tree first. Toolbar and context-menu items are ToolStripItems,
		/// not Controls, so those strips are translated separately, followed by the label, the
		/// tooltips and the group caption.
		/// </summary>
		private void TraduciStringhe()
		{
			TranslateForm.Translate(Controls, diz);
			TranslateForm.Translate(ts_up, diz);
			TranslateForm.Translate(cms_lv_sez, diz);
			
			toolStripLabel1.Text = diz.TrMsg(toolStripLabel1.Text);
			tsb_cdgestdin.ToolTipText = diz.TrMsg(tsb_cdgestdin.ToolTipText);
			tsb_exit.ToolTipText = diz.TrMsg(tsb_exit.ToolTipText);
			tsb_setvarcd.ToolTipText = diz.TrMsg(tsb_setvarcd.ToolTipText);
			tsb_update.ToolTipText = diz.TrMsg(tsb_update.ToolTipText);
			gb_sezplan.Text = diz.TrMsg(gb_sezplan.Text);
		}
		#endregion
		
		#region GESTIONE CALLBACK
		/// <summary>
		/// Metodo per gestionire lo zoom ell'ambiente del cartiglio della sezione
		/// </summary>
		private void ZoomCartiglioSezione(string nomeSez)
		{
			// Activates the plan environment before searching, then zooms to the title block whose
			// OBJ1 attribute matches the combo text and whose OBJ2 matches nomeSez, with a 10%
			// margin.
			AttivaOggetto(AMBIENTE.CD_PX);
			IEntityIDMgd id = GetFirstCartiglioSezione(nomeSez);
			if (id != null)
			{
				ZoomOggetto(id);
			}
		}
		#endregion

		#region ATTIVAZIONE COMANDI PALLETTE
		/// <summary>
		/// Hands the selected section line to the cdplsez1 command through the static
		/// LastSelectedId before the command is queued. The id is null when no line matches the
		/// selected section and the combo text.
		/// </summary>
		private void Cmsi_cdplsez1_Click(object sender, EventArgs e)
		{
			if (lv_sez.SelectedItems.Count == 0)
				return;
			CDPlSez1Command.LastSelectedId = FindSezPlanimetrica(lv_sez.SelectedItems[0].Text, tscb_tracciati.Text);
			SendCommandLine("cdplsez1\n");
		}

		private void Cmsi_zoomCartiglio_Click(object sender, EventArgs e)
		{
			if (lv_sez.SelectedItems.Count == 0)
				return;
			string nomeSez = lv_sez.SelectedItems[0].Text;
			ZoomCartiglioSezione(nomeSez);
		}
		
		/// <summary>
		/// Passing the section name forces AttivaOggetto to run even when the section environment
		/// is already recorded, so a different section can be activated.
		/// </summary>
		private void Cmsi_attivaSez_Click(object sender, EventArgs e)
		{
			if (lv_sez.SelectedItems.Count == 0)
				return;
			string nomeSez = lv_sez.SelectedItems[0].Text;
			AttivaOggetto(AMBIENTE.CD_SE, nomeSez);
		}
		
		void Tsb_vistadef_Click(object sender, EventArgs e)
		{
			SendCommandLine("vistadef\n");
		}

		/// <summary>
		/// The plan is activated even when no row is selected. Zooming uses the section line found
		/// by its name and the current combo text.
		/// </summary>
		private void Cmsi_zoom_Click(object sender, EventArgs e)
		{
			AttivaOggetto(AMBIENTE.CD_PX);
			if (lv_sez.SelectedItems.Count == 0)
				return;
			IEntityIDMgd sez1Mgd = FindSezPlanimetrica(lv_sez.SelectedItems[0].Text, tscb_tracciati.Text);
			if (sez1Mgd != null)
			{
				ZoomOggetto(sez1Mgd);
			}
		}

		private void Lv_sez_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				cms_lv_sez.Show(lv_sez, e.Location);
			}
		}

		/// <summary>
		/// Drops the current document's cache entry so LoadTracciati rescans the drawing, then
		/// reselects the alignment root and widens the panes. FirstOrDefault yields a null key when
		/// the document is absent, and nothing is removed in that case.
		/// </summary>
		public void UpdatePalletteRoad()
		{
			Document delete_dwg = tracciatiALL.FirstOrDefault(t => t.Key == dwg).Key;
			
			if(delete_dwg!=null)
			tracciatiALL.Remove(delete_dwg);
			
			LoadTracciati();
			tv_commands.SelectedNode = tn_root_tr;
			// Fixed splitter positions for the rescanned layout: 590 for the main split and 320
			// for the command tree.
			sc_main.SplitterDistance = 590;
			sc_commands.SplitterDistance = 320;
		}

		private void Tsb_update_Click(object sender, EventArgs e)
		{
			UpdatePalletteRoad();
		}

		/// <summary>
		/// Does nothing until the project is initialized. Otherwise it resets the layout: the
		/// command area is shown and the lower section list is collapsed.
		/// </summary>
		private void Tv_commands_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!IsInit())
				return;
				
			sc_commands.Panel2.Controls.Clear();
			gb_sezplan.Visible = false;
			sc_commands.Panel2Collapsed = false;
			sc_main.Panel2Collapsed = true;
			
			// The main splitter goes to the smaller of 700 and the control height. For example, a
			// 500-pixel palette gets 500 and a 900-pixel one gets 700.
			int MaxHeight = 700;
			if (this.Height < MaxHeight)
			{
				MaxHeight = this.Height;
			}
			sc_main.SplitterDistance = MaxHeight;
					
			tn_root_tr.NodeFont = tv_normalFont;
			tn_root_sez.NodeFont = tv_normalFont;
			tn_root_prof.NodeFont = tv_normalFont;
			tn_root_bim.NodeFont = tv_normalFont;
			
			// Each node maps to one panel and one environment. Alignment and BIM nodes use the
			// plan (CD_PX), section nodes CD_SE and profile nodes CD_RR. Root nodes show no panel.
			if (e.Node == tn_root_tr)
			{
				tn_root_tr.NodeFont = tv_boldFont;
				// Text is reassigned after the font change so the node is measured again at its
				// bold width.
				tn_root_tr.Text = tn_root_tr.Text;
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_generale)
			{
				tn_root_tr.NodeFont = tv_boldFont;
				tn_root_tr.Text = tn_root_tr.Text;
				sc_commands.Panel2.Controls.Add(uc_generale);
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_vestizione)
			{
				tn_root_tr.NodeFont = tv_boldFont;
				tn_root_tr.Text = tn_root_tr.Text;
				sc_commands.Panel2.Controls.Add(uc_vestizone);
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_analisi)
			{
				tn_root_tr.NodeFont = tv_boldFont;
				tn_root_tr.Text = tn_root_tr.Text;
				// Railway palettes show the railway analysis panel in place of the road one.
				if (!rail)
				{
					sc_commands.Panel2.Controls.Add(uc_analisi);
				}
				else
				{
					sc_commands.Panel2.Controls.Add(uc_analisiFerr);
				}
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_sezpla)
			{
				// Plan sections replace the command panel with the section list, which opens below
				// the tree at splitter distance 350.
				tn_root_tr.NodeFont = tv_boldFont;
				tn_root_tr.Text = tn_root_tr.Text;
				gb_sezplan.Visible = true;
				sc_commands.Panel2Collapsed = true;
				sc_main.Panel2Collapsed = false;
				sc_main.SplitterDistance = 350;
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_root_sez)
			{
				tn_root_sez.NodeFont = tv_boldFont;
				tn_root_sez.Text = tn_root_sez.Text;
				AttivaOggetto(AMBIENTE.CD_SE);
			}
			else if(e.Node == tn_sez_disegno)
			{
				tn_root_sez.NodeFont = tv_boldFont;
				tn_root_sez.Text = tn_root_sez.Text;
				// The drawing panel receives the current alignment name before it is shown.
				uc_SezDisegno.SetNomeTracciato(tscb_tracciati.Text);
				sc_commands.Panel2.Controls.Add(uc_SezDisegno);
				sc_main.Panel2Collapsed = true;
				AttivaOggetto(AMBIENTE.CD_SE);
			}
			else if(e.Node == tn_sez_vestizione)
			{
				tn_root_sez.NodeFont = tv_boldFont;
				tn_root_sez.Text = tn_root_sez.Text;
				sc_commands.Panel2.Controls.Add(uc_SezVestizione);
				AttivaOggetto(AMBIENTE.CD_SE);
			}
			else if(e.Node == tn_sez_aree_vol)
			{
				tn_root_sez.NodeFont = tv_boldFont;
				tn_root_sez.Text = tn_root_sez.Text;
				sc_commands.Panel2.Controls.Add(uc_SezAreeVolumi);
				AttivaOggetto(AMBIENTE.CD_SE);
			}
			else if(e.Node == tn_sez_stampe)
			{
				tn_root_sez.NodeFont = tv_boldFont;
				tn_root_sez.Text = tn_root_sez.Text;
				sc_commands.Panel2.Controls.Add(uc_SezStampe);
				AttivaOggetto(AMBIENTE.CD_SE);
			}
			else if(e.Node == tn_root_prof)
			{
				tn_root_prof.NodeFont = tv_boldFont;
				tn_root_prof.Text = tn_root_prof.Text;
				AttivaOggetto(AMBIENTE.CD_RR);
			}
			else if(e.Node == tn_prof_generale)
			{
				tn_root_prof.NodeFont = tv_boldFont;
				tn_root_prof.Text = tn_root_prof.Text;
				sc_commands.Panel2.Controls.Add(uc_ProfGenerale);
				AttivaOggetto(AMBIENTE.CD_RR);
			}
			else if(e.Node == tn_prof_vestizione)
			{
				tn_root_prof.NodeFont = tv_boldFont;
				tn_root_prof.Text = tn_root_prof.Text;
				sc_commands.Panel2.Controls.Add(uc_ProfVestizione);
				AttivaOggetto(AMBIENTE.CD_RR);
			}
			else if(e.Node == tn_root_bim)
			{
				tn_root_bim.NodeFont = tv_boldFont;
				tn_root_bim.Text = tn_root_bim.Text;
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_bim_generale)
			{
				tn_root_bim.NodeFont = tv_boldFont;
				tn_root_bim.Text = tn_root_bim.Text;
				sc_commands.Panel2.Controls.Add(uc_BimGenerale);
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_bim_ifc)
			{
				tn_root_bim.NodeFont = tv_boldFont;
				tn_root_bim.Text = tn_root_bim.Text;
				sc_commands.Panel2.Controls.Add(uc_BimIfc);
				AttivaOggetto(AMBIENTE.CD_PX);
			}
			else if(e.Node == tn_bim_utilita)
			{
				tn_root_bim.NodeFont = tv_boldFont;
				tn_root_bim.Text = tn_root_bim.Text;
				sc_commands.Panel2.Controls.Add(uc_BimUtilita);
				AttivaOggetto(AMBIENTE.CD_PX);
			}
		}
		
		/// <summary>
		/// Maps the combo index back to the dictionary entry of the same position. currentTr must
		/// be set before the section list is loaded and before the file is written, since both read
		/// it.
		/// </summary>
		private void Tscb_tracciati_SelectedIndexChanged(object sender, EventArgs e)
		{
			int index = tscb_tracciati.SelectedIndex;
			// Choosing another alignment clears the recorded environment, so its plan is activated
			// below; a reload starts with none current and activates only a different environment.
			if (currentTr != null)
				currentAmbiente = AMBIENTE.NONE;
			currentTr = tracciati.Values.ElementAt(index);
			currentTrID = tracciati.Keys.ElementAt(index);
				
			LoadSezioniPlanimetriche();
			WriteCurTrIdentification(currentTrID);
			
			AttivaOggetto(AMBIENTE.CD_PX);
		}
		
		/// <summary>
		/// Calls this class's Close, which frees every cached alignment and removes the palette
		/// from its set.
		/// </summary>
		private void Tsb_exit_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Like the other toolbar commands, it is queued only once the project is initialized.
		/// </summary>
		private void Tsb_setvarcd_Click(object sender, EventArgs e)
		{
			if (!IsInit())
				return;

			string nomeComando = "cdvar\n";
			SendCommandLine(nomeComando);
		}

		private void Tsb_cdgestdin_Click(object sender, EventArgs e)
		{
			if (!IsInit())
				return;

			string nomeComando = "cdgestdin\n";
			SendCommandLine(nomeComando);
		}
		#endregion
		
		#region GESTIONE PALETTE SET
		/// <summary>
		/// Translated "STRADE" or "FERROVIE", chosen by the rail flag in the constructor.
		/// </summary>
		public string PaletteName
		{
			get { return nomePalette; }
		}

		public CDPaletteSet PaletteSet
		{
			get { return _parent; }

			// Each assignment adds the three document handlers to the new parent.
			set
			{
				_parent = value;
				_parent.DwgBecameCurrent += new DocumentCollectionEventHandler(_parent_DwgBecameCurrent);
				_parent.DwgDestroyed += new DocumentDestroyedEventHandler(_parent_DwgDestroyed);
				_parent.DwgToBeDestroyed += new DocumentCollectionEventHandler(_parent_DwgToBeDestroyed);
			}
		}

		void _parent_StateChanged(object sender, PaletteSetStateEventArgs e)
		{
			if (_parent != null &&
			    _parent.Visible)
			{
			}
		}
		
		/// <summary>
		/// Ignores a repeat of the same document and any event after Close. A document with no
		/// database disables the palette. Otherwise the palette is shown and LoadTracciati reuses
		/// the cache entry or scans the drawing.
		/// </summary>
		void _parent_DwgBecameCurrent(object sender, DocumentCollectionEventArgs e)
		{
			if (dwg == e.Document)
				return;

			// if already closing stop it
			if (justClosed)
				return;
				
			dwg = e.Document;
			
			if (e.Document == null || e.Document.Database == null)
			{
				this.Enabled = false;
				return;
			}
			dwg = e.Document;
			
			if (_parent != null)
			{
				_parent.Visible = true;
				LoadTracciati();
			}
		}
		
		void _parent_DwgToBeDestroyed(object sender, DocumentCollectionEventArgs e)
		{
			// The closing document's alignments are freed and its cache entry dropped, so they are
			// not reused.
			Document del = null;
			// The key is found by reference comparison before its alignments are freed.
			foreach (Document docForeach in tracciatiALL.Keys)
			{
				if (docForeach == e.Document)
				{
					del = docForeach;
					break;
				}
			}
			if (del != null)
			{
				foreach (ITracciato tr in tracciatiALL[del].Values)
					tr.liberaPtr();
				tracciatiALL[del].Clear();
				tracciatiALL.Remove(del);
			}
		}
		
		/// <summary>
		/// Hides the palette when no document is left active.
		/// </summary>
		void _parent_DwgDestroyed(object sender, DocumentDestroyedEventArgs e)
		{
			if (_parent != null &&
				_parent.GetDwgManager().MdiActiveDocument ==  null)
			{
				_parent.Visible = false;
			}
			// The shown alignments are released, with the .trac file, only when they are no open
			// document's: a document that became current first keeps its own.
			if (!tracciatiALL.ContainsValue(tracciati))
				LiberaTracciati();
		}
		
		/// <summary>
		/// Frees the alignments of every cached document through LiberaTracciati, which also
		/// deletes the file on each pass. It then empties the cache and, if a parent exists, marks
		/// the palette closed before asking the parent to remove it by name.
		/// </summary>
		public void Close()
		{
			foreach (Document keyDoc in tracciatiALL.Keys)
			{
				if (tracciatiALL[keyDoc] != null)
				{
					tracciati = tracciatiALL[keyDoc];
					LiberaTracciati();
				}
			}
			tracciatiALL.Clear();
			
			
			if (_parent != null)
			{
				justClosed = true;
				_parent.RemovePalette(PaletteName);
			}
		}
		#endregion

		#region METODI PRIVATI
		/// <summary>
		/// Builds the tree with image indices into imgTree, where 0 is the group icon. The first
		/// node is selected before LoadTracciati, while no alignment is current, so that first plan
		/// activation does nothing.
		/// </summary>
		private void InitForm()
		{
			tscb_tracciati.Width = 110;

			tn_root_tr = tv_commands.Nodes.Add("root_tr", diz.TrMsg("Tracciato"), 0, 0);
			tn_generale = tn_root_tr.Nodes.Add("generale", diz.TrMsg("Generale"), 1, 1);
			tn_vestizione = tn_root_tr.Nodes.Add("vestizione", diz.TrMsg("Vestizione"), 2, 2);
			tn_analisi = tn_root_tr.Nodes.Add("analisi", diz.TrMsg("Analisi"), 3, 3);
			tn_sezpla = tn_root_tr.Nodes.Add("sezpla", diz.TrMsg("Sezioni planimetriche"), 4, 4);
			
			tn_root_prof = tv_commands.Nodes.Add("root_prof", diz.TrMsg("Profilo"), 0, 0);
			tn_prof_generale = tn_root_prof.Nodes.Add("generale_prof", diz.TrMsg("Generale"), 1, 1);
			tn_prof_vestizione = tn_root_prof.Nodes.Add("vestizione_prof", diz.TrMsg("Vestizione"), 2, 2);
			
			tn_root_sez = tv_commands.Nodes.Add("root_sez", diz.TrMsg("Sezioni"), 0, 0);
			tn_sez_disegno = tn_root_sez.Nodes.Add("disegno", diz.TrMsg("Disegno"), 4, 4);
			tn_sez_vestizione = tn_root_sez.Nodes.Add("sez_vest", diz.TrMsg("Vestizione"), 2, 2);
			tn_sez_aree_vol = tn_root_sez.Nodes.Add("areevol", diz.TrMsg("Aree/Volumi"), 5, 5);
			tn_sez_stampe = tn_root_sez.Nodes.Add("stampe", diz.TrMsg("Stampe"), 6, 6);
			
			tn_root_bim = tv_commands.Nodes.Add("root_bim", diz.TrMsg("BIM"), 0, 0);
			tn_bim_generale = tn_root_bim.Nodes.Add("bim_generale", diz.TrMsg("Generale"), 1, 1);
			// Indices 7 and 8 are the last two images registered for the tree.
			tn_bim_ifc = tn_root_bim.Nodes.Add("bim_ifc", diz.TrMsg("IFC"), 7, 7);
			tn_bim_utilita = tn_root_bim.Nodes.Add("bim_utilita", diz.TrMsg("Utilità"), 8, 8);
			
			tv_commands.SelectedNode = tn_root_tr;
			tv_commands.ExpandAll();
			
			sc_main.SplitterDistance = 600;
			sc_commands.SplitterDistance = 320;
			
			LoadTracciati();

			tv_commands.SelectedNode = tn_root_tr;

			gb_sezplan.Visible = false;

			sc_commands.FixedPanel = FixedPanel.Panel1;
			sc_commands.IsSplitterFixed = false;
			
			// The third column takes the width left after the two 100-pixel columns and 5 pixels.
			// For example, a 294-pixel list gives 294 - 200 - 5 = 89.
			lv_sez.Columns.Add("nome", diz.TrMsg("Nome"), 100, HorizontalAlignment.Center, 0);
			lv_sez.Columns.Add("prog", diz.TrMsg("Progressiva"), 100, HorizontalAlignment.Center, -1);
			lv_sez.Columns.Add("e_base", diz.TrMsg("Elemento base"), (lv_sez.Width - 200)-5, HorizontalAlignment.Center, -1);
		}
		
		/// <summary>
		/// Reuses the cache when the document already has an entry. Otherwise it scans the whole
		/// drawing, loads and filters the alignments, caches the result, fills the combo and
		/// selects an entry, which raises SelectedIndexChanged.
		/// </summary>
		private void LoadTracciati()
		{
			// The previous alignment and its sections are dropped; choosing an alignment below sets
			// them again, so a drawing with none of this palette's type keeps none.
			currentTr = null;
			currentTrID = null;
			LoadSezioniPlanimetriche();
			// Cached path: the combo is refilled from the stored dictionary and index 0 is
			// selected, which sets currentTr again.
			if (tracciatiALL.ContainsKey(dwg))
			{
				tracciati = tracciatiALL[dwg];
				if (tscb_tracciati != null && !justClosed)
					tscb_tracciati.Items.Clear();
					
				foreach (ITracciato tr in tracciati.Values)
				{
					DatoMgd d = new DatoMgd();
					// The string read with code 22400 is the same one written as the second line
					// of the file and used as the combo text.
					tr.getDato(22400, d);
					tscb_tracciati.Items.Add(d.stringa);
				}
				
				if (tscb_tracciati.Items.Count > 0)
					tscb_tracciati.SelectedIndex = 0;
				return;
			}
			
			// Once the palette is closed, the scan path returns without touching the drawing.
			if (tscb_tracciati != null && !justClosed)
				tscb_tracciati.Items.Clear();
			else
				return;

			IEntityIDMgd id;

			int ret;
			IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
			
			// A DXF-style filter built with -4 grouping codes. It matches polylines carrying xdata
			// of the CD-CIVIL_DESIGN-CD-PD application (code 1001), or any CDTRACCIATO entity.
			CADDatoArrayMgd filter = new CADDatoArrayMgd();
			filter.Add(-4, "<or");
			filter.Add(-4, "<and");
			filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
			filter.Add(DatoEnum.FILTER_ENTITY, "POLYLINE");
			filter.Add(-4, "and>");
			filter.Add(DatoEnum.FILTER_ENTITY, "CDTRACCIATO");
			filter.Add(-4, "or>");
			
			CADDatoArrayMgd hand = new CADDatoArrayMgd();

			// "_X" selects from the entire drawing. A return of 0 sends control to the branch that
			// clears the current alignment.
			ret = eu.SSGetEntity(hand, "_X", null, null, filter, 10000);
			if (ret != 0)
			{
				tracciati = new Dictionary<IEntityIDMgd, ITracciato>();
				ITracciatoFactoryMgd factoryTr = ITracciatoFactoryMgd.getFactory(0);
			
				this.Cursor = Cursors.WaitCursor;
				
				// In full mode the alignments are ordered by name; two with the same name are both
				// kept, in scan order.
				List<KeyValuePair<string, ITracciato>> tracSort = new List<KeyValuePair<string, ITracciato>>();
			
				foreach (CADDatoArrayMgd.CADDato d in hand)
				{
					id = d.GetEntityID();
					// The factory returns an empty alignment that caricaDaId fills from the
					// entity. When loading returns 0, the alignment is not added.
					ITracciato trac = (ITracciato)factoryTr.getTracciato(0);
					ret = trac.caricaDaId(id);
					
					DatoMgd d1 = new DatoMgd();
					trac.getDato(22400, d1);
					
					if (ret != 0 && isFull)
					{
						int Tipo = trac.getTipoTracciato();
						
						// In full mode only the type matching the palette is kept: 2 for roads, 0
						// for railways.
						if ((Tipo == 2 && !rail) ||
							(Tipo == 0 && rail))
						{
							tracSort.Add(new KeyValuePair<string, ITracciato>(d1.stringa, trac));
						}
					}
					else if (ret != 0 && !isFull)
					{
						// Outside full mode every loaded alignment is added in scan order, with no
						// type check.
						tracciati.Add(trac.getEntityID(), trac);
					}
				}
				
				foreach (KeyValuePair<string, ITracciato> val in tracSort.OrderBy(v => v.Key))
				{
					tracciati.Add(val.Value.getEntityID(), val.Value);
				}
				
				this.Cursor = Cursors.Default;
			
				// The result is cached even when no alignment passed the filters, so later loads
				// for this document skip the scan.
				tracciatiALL.Add(dwg, tracciati);
			
				foreach (ITracciato tr in tracciati.Values)
				{
					DatoMgd d = new DatoMgd();
					tr.getDato(22400, d);
					tscb_tracciati.Items.Add(d.stringa);
				}

				if (tscb_tracciati.Items.Count > 0)
				{
					tscb_tracciati.SelectedIndex = 0;
				}
				
				// Outside full mode the last alignment is selected. For example, with three loaded
				// the index becomes 2, and its name is shown in the label in place of the combo.
				if (!isFull)
				{
					tscb_tracciati.SelectedIndex = tracciati.Count-1;
					tscb_tracciati.Visible = false;
					toolStripLabel1.Text = diz.TrMsg("Tracciato: ") + tscb_tracciati.Text;
				}
			}
			else
			{
				if (!isFull)
				{
					tscb_tracciati.Visible = false;
					toolStripLabel1.Text = diz.TrMsg("Tracciato: ");
				}
				currentTr = null;
				currentTrID = null;
				LoadSezioniPlanimetriche();
			}
		}

		/// <summary>
		/// Releases each alignment and clears the shared dictionary, then deletes the file.
		/// File.Delete raises no error for a missing file, so other errors such as access failures
		/// are shown in a message box.
		/// </summary>
		private void LiberaTracciati()
		{
			if (tracciati == null)
				return;
			foreach (ITracciato tr in tracciati.Values)
			{
				tr.liberaPtr();
			}
			tracciati.Clear();
			
			try
			{
				File.Delete(CurrentTrFile);
			}
			catch (System.Exception ex)
			{
				MessageBox.Show(ex.Message, "CIVIL Design");
			}
		}
		
		private bool IsInit()
		{
			return CDProjectManager.IsCDInizializzato();
		}

		/// <summary>
		/// Queues the string on the palette's document, or drops it when there is none. Every
		/// caller ends its command with a newline so that it runs. The flags mean activate, do not
		/// wrap up an inactive document, and do not echo.
		/// </summary>
		private void SendCommandLine(string msg)
		{
			if (dwg != null)
				dwg.SendStringToExecute(msg, true, false, false);
		}
		
		/// <summary>
		/// Full mode only. The file is overwritten with three lines: the entity handle, the string
		/// for code 22400 and the string for code 22403.
		/// </summary>
		private void WriteCurTrIdentification(IEntityIDMgd currId)
		{
			if (!isFull)
				return;
			if (currentTr != null)
			{
				string handle = "";
				currId.GetAsciiHandle(ref handle);
				
				string nomeProg = "";
				string descProg = "";
				
				StreamWriter sw = new StreamWriter(CurrentTrFile);
				if (sw != null)
				{
					DatoMgd d = new DatoMgd();
					currentTr.getDato(22400, d);
					nomeProg = d.stringa;
						
					d = new DatoMgd();
					currentTr.getDato(22403, d);
					descProg = d.stringa;
						
					sw.WriteLine(handle);
					sw.WriteLine(nomeProg);
					sw.WriteLine(descProg);
						
					sw.Close();
				}
			
			}
			
			
		}
		
		/// <summary>
		/// Zooms to the alignment's raw extents with no margin, then selects it while the document
		/// is locked and refreshes the display. Coordinates use the invariant culture, so the
		/// command line always receives a period as the decimal separator, as in "1234.5,678.25".
		/// </summary>
		private void ZoomCurrentTr()
		{
			if (currentTr != null && currentTrID != null  && currentTrID.IsValid())
			{
				Point3DMgd p1 = new Point3DMgd();
				Point3DMgd p2 = new Point3DMgd();
				
				currentTrID.GetGeomExtents(out p1, out p2);
				// Zero extents are taken as a stale entity. The palette is reloaded once, the previous
				// selection is restored through indexPreZoom while it still exists, and the zoom is
				// retried; zero extents again end the zoom.
				if (p1.x == 0 && p1.y == 0 && p2.x == 0 && p2.y == 0)
				{
					if (indexPreZoom != -9999)
						return;
					// For example, index 3 is saved. After the reload it is restored only if at
					// least 4 items remain; otherwise the reload's own selection of index 0 stays.
					indexPreZoom = tscb_tracciati.SelectedIndex;
					UpdatePalletteRoad();
					if (indexPreZoom < tscb_tracciati.Items.Count)
						tscb_tracciati.SelectedIndex = indexPreZoom;
					// Shows the general panel, because the zoom is reached from that panel.
					tv_commands.SelectedNode = tn_generale;
					ZoomCurrentTr();
					indexPreZoom = -9999;
					return;
				}
				
				IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
				
				string cmd = "_zoom\n_w\n";
				cmd += p1.x.ToString(CultureInfo.InvariantCulture) + "," + p1.y.ToString(CultureInfo.InvariantCulture) + "\n";
				cmd += p2.x.ToString(CultureInfo.InvariantCulture) + "," + p2.y.ToString(CultureInfo.InvariantCulture) + "\n";
				
				gu.SendToExecute(cmd);
				gu.LockCurDoc(true);
				currentTrID.Select();
				gu.LockCurDoc(false);
				gu.UpdateDisplay();
			
			}
		}
		
		/// <summary>
		/// Records which environment was last activated so that repeated requests for it do
		/// nothing. A non-empty section name always proceeds.
		/// </summary>
		private void AttivaOggetto(AMBIENTE ambiente, string nomeSezione = "")
		{
			if (ambiente == currentAmbiente && nomeSezione == "")
				return;
		
			IGestioneOggettoMgd goPk = (IGestioneOggettoMgd)IGestioneOggettoFactoryMgd.getFactory(4).getGestioneOggetto(0);
			if (ambiente == AMBIENTE.CD_PX)
			{
				// Plan activation needs a valid current alignment id. It loads the alignment and
				// switches to the world coordinate system.
				if (currentTrID != null && currentTrID.IsValid())
				{
					goPk.caricaDaId(currentTrID);
					goPk.AttivaWCS();
					currentAmbiente = AMBIENTE.CD_PX;
					goPk.liberaPtr();
				}
			}
			else if (ambiente == AMBIENTE.CD_SE)
			{
				// With no section name, this is the first title block of the current alignment. With
				// none found, nothing is activated or recorded.
				IEntityIDMgd id = GetFirstCartiglioSezione(nomeSezione);
				if (id != null)
				{
					goPk.caricaDaId(id);
					goPk.Attiva();
					currentAmbiente = AMBIENTE.CD_SE;
				}
				goPk.liberaPtr();
			}
			else if (ambiente == AMBIENTE.CD_RR)
			{
				// The profile environment uses the current alignment's own profile title block.
				// CD_RR is recorded even when that block is not valid and so is not activated.
				if (currentTr != null)
				{
					IGestioneOggettoMgd goRR = currentTr.getCartiglioProfilo();
					if (goRR != null)
					{
						if (goRR.isValido())
							goRR.Attiva();
						currentAmbiente = AMBIENTE.CD_RR;
						goRR.liberaPtr();
					}
					else
					{
						// When no profile title block exists, nothing is activated and no
						// environment is recorded, so the next request activates its own.
						currentAmbiente = AMBIENTE.NONE;
					}
				}
			}
		}

		/// <summary>
		/// Searches INSERTs whose block name matches CD-SE* and walks the selection from the last
		/// entry to the first. It returns the first block whose OBJ1 attribute equals the combo
		/// text, and also whose OBJ2 equals nomeSez when a name is given. Otherwise it returns
		/// null.
		/// </summary>
		private IEntityIDMgd GetFirstCartiglioSezione(string nomeSez = "")
		{
			IEntityIDMgd retId = null;
			if (currentTr != null)
			{
				// The alignment is matched by the combo text, not by currentTr itself.
				string tracName = tscb_tracciati.Text;
				int ret;
				IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
				CADDatoArrayMgd filter = new CADDatoArrayMgd();
				filter.Add(-4, "<and");
				filter.Add(DatoEnum.FILTER_ENTITY, "INSERT");
				filter.Add(2, "CD-SE*");
				filter.Add(-4, "and>");
				
				CADDatoArrayMgd hand = new CADDatoArrayMgd();
				ret = eu.SSGetEntity(hand, "_X", null, null, filter, 10002);
				if (ret > 0)
				{
					for (int i = hand.GetCount()-1; i >= 0; i--)
					{
						retId = hand[i].GetEntityID();
						IBlockRefIDMgd blk = retId as IBlockRefIDMgd;
						CADDatoArrayMgd val = new CADDatoArrayMgd();
						val.Add(1);
						ret = blk.GetAttribute("OBJ1", val);
						string nomeTrac = val[0].GetStringa();
						if (ret > 0 && nomeSez == "")
						{
							if (nomeTrac == tracName)
								return retId;
						}
						else if (ret > 0 && nomeSez != "")
						{
							val = new CADDatoArrayMgd();
							val.Add(1);
							ret = blk.GetAttribute("OBJ2", val);
							if (ret > 0)
							{
								string attValSez = val[0].GetStringa();
								if (nomeTrac == tracName && attValSez == nomeSez)
									return retId;
							}
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Widens the extents by 10% of their size on each side before zooming. For example, x
		/// 0..100 and y 0..50 become x -10..110 and y -5..55. A zero-size extent gets no margin.
		/// </summary>
		private void ZoomOggetto(IEntityIDMgd id)
		{
			if (id != null && !id.IsNull() && id.IsValid())
			{
				Point3DMgd p1 = new Point3DMgd();
				Point3DMgd p2 = new Point3DMgd();
				id.GetGeomExtents(out p1, out p2);
				
				double dx = Math.Abs(p1.x - p2.x);
				double dy = Math.Abs(p1.y - p2.y);
				
				p1.x -= (0.1 * dx);
				p1.y -= (0.1 * dy);
				p2.x += (0.1 * dx);
				p2.y += (0.1 * dy);
				
				IGeneralUtilsMgd gu = CADFactory.GetGeneralUtils();
				
				string cmd = "_zoom\n_w\n";
				cmd += p1.x.ToString(CultureInfo.InvariantCulture) + "," + p1.y.ToString(CultureInfo.InvariantCulture) + "\n";
				cmd += p2.x.ToString(CultureInfo.InvariantCulture) + "," + p2.y.ToString(CultureInfo.InvariantCulture) + "\n";
				
				gu.SendToExecute(cmd);
			}
		}

		/// <summary>
		/// Fills the list with the plan sections of the current alignment: LINE entities whose
		/// CD-CIVIL_DESIGN-CD-PD xdata has item 1 = 200 and item 2 = the combo text; item 4 is the
		/// name, item 3 the chainage, item 5 the base element. Rows are sorted by chainage.
		/// </summary>
		private void LoadSezioniPlanimetriche()
		{
			// The list is cleared first, so with no current alignment or no matching lines it ends
			// up empty.
			lv_sez.Items.Clear();
			if (currentTr == null)
				return;

			IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
			CADDatoArrayMgd filter = new CADDatoArrayMgd();
			filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
			filter.Add(DatoEnum.FILTER_ENTITY, "LINE");

			CADDatoArrayMgd hand = new CADDatoArrayMgd();
			if (eu.SSGetEntity(hand, "_X", null, null, filter, 10000) <= 0)
				return;

			List<KeyValuePair<double, ListViewItem>> sezioni = new List<KeyValuePair<double, ListViewItem>>();
			foreach (CADDatoArrayMgd.CADDato d in hand)
			{
				CADDatoArrayMgd buf = new CADDatoArrayMgd();
				// The count check keeps indices 1 to 5 in range before they are read.
				if (d.GetEntityID().GetXData("CD-CIVIL_DESIGN-CD-PD", buf) > 0 && buf.GetCount() > 5 &&
					buf[1].GetIntero() == 200 && buf[2].GetStringa() == tscb_tracciati.Text)
				{
					double prog = buf[3].GetDouble();
					ListViewItem item = new ListViewItem(buf[4].GetStringa(), 0);
					// Chainage is shown with two decimals; for example, 125.456 appears as
					// "125.46".
					item.SubItems.Add(prog.ToString("0.00"));
					item.SubItems.Add(buf[5].GetStringa());
					sezioni.Add(new KeyValuePair<double, ListViewItem>(prog, item));
				}
			}
			foreach (KeyValuePair<double, ListViewItem> s in sezioni.OrderBy(s => s.Key))
				lv_sez.Items.Add(s.Value);
		}

		/// <summary>
		/// Runs the same scan as LoadSezioniPlanimetriche and returns the first LINE whose item 4
		/// equals the section name and whose item 2 equals the alignment name. It returns null when
		/// nothing matches.
		/// </summary>
		private IEntityIDMgd FindSezPlanimetrica(string _nomeSez, string _nomeTrac)
		{
			IEntityIDMgd retId = null;
			int ret = 0;

			IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
			// Setto il filtro
			CADDatoArrayMgd filter = new CADDatoArrayMgd();
			filter.Add(1001, "CD-CIVIL_DESIGN-CD-PD");
			filter.Add(DatoEnum.FILTER_ENTITY, "LINE");
			
			CADDatoArrayMgd hand = new CADDatoArrayMgd();

			ret = eu.SSGetEntity(hand, "_X", null, null, filter, 10000);
			if (ret > 0)
			{
				foreach (CADDatoArrayMgd.CADDato d in hand)
				{
					IEntityIDMgd sezId = d.GetEntityID();
					
					CADDatoArrayMgd buf = new CADDatoArrayMgd();
					if (sezId.GetXData("CD-CIVIL_DESIGN-CD-PD", buf) > 0)
					{
						if (buf.GetCount() > 5)
						{
							string nomeTrac = buf[2].GetStringa();
							string nomeSez = buf[4].GetStringa();
							if (buf[1].GetIntero() == 200 && nomeSez == _nomeSez  && nomeTrac == _nomeTrac)
							{
								return sezId;
							}
						}
					}
				}
			}
			
			return retId;
		}
		#endregion
	}
}
