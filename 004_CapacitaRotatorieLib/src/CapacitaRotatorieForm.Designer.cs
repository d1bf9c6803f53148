using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Runtime.CompilerServices;
using System.Resources;
using Roundabout = SimulaRotatoria.Roundabout;
using Environment = SimulaRotatoria.Environment;
using Function = SimulaRotatoria.Function;
using SimulaRotatoria;

namespace CapacitaRotatorieLib
{
	public partial class CapacitaRotatorieForm : System.Windows.Forms.Form
	{
		#region variabili grafiche di form
		/// <summary>
		/// Designer variable used to keep track of non-visual components.
		/// </summary>
		private global::System.ComponentModel.IContainer components;
		private TabControl tabControl;
		private TabPage tabPageGeometry;
		private TabPage tabPageFlowDistr;
		private Label labelRing;
		private ComboBox comboBoxRing;
		/// <summary>
		/// Allowed range is 2 to 10 approaches, starting at 2, so the handlers never see a
		/// roundabout with fewer than two arms.
		/// </summary>
		private NumericUpDown numericUpDownApproachNum;
		private Label labelGeometry;
		/// <summary>
		/// Clipboard copy is disabled and users cannot add or delete rows, so the row count follows
		/// the approach count alone. Names are limited to 32 characters and angles to 5.
		/// </summary>
		private DataGridView dataGridViewGeometry;
		private DataGridViewTextBoxColumn Index;
		private DataGridViewTextBoxColumn AppName;
		private DataGridViewTextBoxColumn Angle;
		private Label labelFlowDiag;
		private Label labelInApproach;
		private LabelRot labelRotOut;
		private Label labelFlowMatrix;
		private Label labelApproaches;
		private DataGridView dataGridViewRingFlow;
		private DataGridView dataGridViewOutFlow;
		/// <summary>
		/// Shares the begin-edit, end-edit and selection handlers with the geometry and matrix
		/// grids, so any change to those handlers affects all three.
		/// </summary>
		private DataGridView dataGridViewInFlow;
		/// <summary>
		/// Uses its own context menu with copy and restore items, unlike the flow and result grids.
		/// Those grids share contextMenuStripCopy.
		/// </summary>
		private DataGridView dataGridViewFlowMatrix;
		private Label labelGraphicWait;
		private Label labelGraphicLmm;
		/// <summary>
		/// The chart series are loaded from the form resources. The approach and series-name arrays
		/// start with a single null entry until real data replaces them.
		/// </summary>
		private Graphic graphicWait;
		private Graphic graphicLmm;
		private Label labelGraphicCap;
		private Graphic graphicCap;
		private ComboBox comboBoxTypeGraphWait;
		private ComboBox comboBoxTypeGraphLmm;
		private ComboBox comboBoxTypeGraphCap;
		private FlowDiagram flowDiagramComp;
		private MenuStrip menuStripMain;
		private ToolStripMenuItem fileToolStripMenuItem;
		private ToolStripMenuItem nuovoToolStripMenuItem;
		private ToolStripMenuItem apriToolStripMenuItem;
		private ToolStripMenuItem salvaToolStripMenuItem;
		private ToolStripMenuItem salvaComeToolStripMenuItem;
		private ToolStripMenuItem esportaToolStripMenuItem;
		private ToolStripMenuItem wordToolStripMenuItem;
		private ToolStripMenuItem excelToolStripMenuItem;
		private ToolStripMenuItem hTMLToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem impostaPaginaToolStripMenuItem;
		private ToolStripMenuItem stampaToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripMenuItem esciToolStripMenuItem;
		private ToolStripMenuItem aiutoToolStripMenuItem;
		private ToolStripMenuItem guidaToolStripMenuItem;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem informazioniToolStripMenuItem;
		/// <summary>
		/// Ranges from 0.1 to 24 in steps of 0.25, starting at 0.25, with two decimal places.
		/// </summary>
		private NumericUpDown numericUpDownPeriod;
		private Label labelPeriod;
		private DataGridView dataGridViewGeomKimber;
		private TabControl tabControlMethodGeom;
		private TabPage tabPageGeomSetra;
		private TabPage tabPageGeomKimber;
		private PictureBox pictureBoxKimber;
		private PictureBox pictureBoxSetra;
		private DataGridView dataGridViewGeomSetra;
		private DataGridViewTextBoxColumn SEP;
		private DataGridViewTextBoxColumn ENT;
		/// <summary>
		/// Minimum 10 and starting value 30, with one decimal place. No maximum is set, so the
		/// NumericUpDown default of 100 applies.
		/// </summary>
		private NumericUpDown numericUpDownRaggio;
		/// <summary>
		/// Ranges from 0.5 to 50 in steps of 0.1, starting at 8. The minimum is written as
		/// {5,...,65536}, which is 0.5, not 5.
		/// </summary>
		private NumericUpDown numericUpDownRingWidth;
		private Label labelRingWidth;
		private Label labelRaggio;
		private TabPage tabPageKimber;
		private Label labelCtotKimber;
		private Label labelTotalCapacityDescKimber;
		private Label labelCtotDataKimber;
		private Label labelSimpleCapacityDescKimber;
		private Label labelInFlowCapTotDataKimber;
		private Label labelInFlowCapTotKimber;
		private Label labelDeltaMinValKimber;
		private Label labelDeltaMinKimber;
		private DataGridView dataGridViewCapacityKimber;
		private DataGridView dataGridViewServiceLevelKimber;
		private DataGridView dataGridViewTotCapKimber;
		private Label labelTotalCapKimber;
		private Label labelLOSKimber;
		private Label labelAppCapacityKimber;
		private DataGridViewTextBoxColumn NameKimber;
		private DataGridViewTextBoxColumn FKimber;
		private DataGridViewTextBoxColumn FcKimber;
		private DataGridViewTextBoxColumn KCalcKimber;
		private DataGridViewTextBoxColumn KKimber;
		private DataGridViewTextBoxColumn DeltaKimber;
		private DataGridViewTextBoxColumn K_sempliceKimber;
		private DataGridViewTextBoxColumn QekKimber;
		private DataGridViewTextBoxColumn DeltaKKimber;
		private DataGridViewTextBoxColumn AppNameKimber;
		private DataGridViewTextBoxColumn XKimber;
		private DataGridViewTextBoxColumn TmKimber;
		private DataGridViewTextBoxColumn LmKimber;
		private DataGridViewTextBoxColumn LmmKimber;
		private DataGridViewTextBoxColumn LMaxKimber;
		private DataGridViewTextBoxColumn LMaxmKimber;
		private DataGridViewTextBoxColumn LOSKimber;
		private DataGridViewTextBoxColumn QAstEKimber;
		private DataGridViewTextBoxColumn V;
		private DataGridViewTextBoxColumn E;
		private DataGridViewTextBoxColumn Lsv;
		private DataGridViewTextBoxColumn RadIng;
		private DataGridViewTextBoxColumn AngIng;
		private TabPage tabPageSetra;
		private Label labelCtotSetra;
		private Label labelCtotDataSetra;
		private DataGridView dataGridViewServiceLevelSetra;
		private DataGridView dataGridViewTotCapSetra;
		private Label labelTotalCapacityDescSetra;
		private Label labelSimpleCapacityDescSetra;
		private Label labelInFlowCapTotDataSetra;
		private Label labelDeltaMinSetra;
		private Label labelInFlowCapTotSetra;
		private Label labelDeltaMinValSetra;
		/// <summary>
		/// The result grids are read-only and copy to the clipboard with header text included.
		/// </summary>
		private DataGridView dataGridViewCapacitySetra;
		private Label labelTotalCapSetra;
		private Label labelLOSSetra;
		private Label labelAppCapacitySetra;
		private DataGridViewTextBoxColumn AppNameSetra;
		private DataGridViewTextBoxColumn XSetra;
		private DataGridViewTextBoxColumn TmSetra;
		private DataGridViewTextBoxColumn LmSetra;
		private DataGridViewTextBoxColumn LmmSetra;
		private DataGridViewTextBoxColumn LMaxSetra;
		private DataGridViewTextBoxColumn LMaxmSetra;
		private DataGridViewTextBoxColumn LOSSetra;
		private DataGridViewTextBoxColumn QAstESetra;
		private DataGridViewTextBoxColumn NameSetra;
		private DataGridViewTextBoxColumn QeSetra;
		private DataGridViewTextBoxColumn QuSetra;
		private DataGridViewTextBoxColumn QdSetra;
		private DataGridViewTextBoxColumn KSetra;
		private DataGridViewTextBoxColumn DeltaSetra;
		private DataGridViewTextBoxColumn K_sempliceSetra;
		private DataGridViewTextBoxColumn QekSetra;
		private DataGridViewTextBoxColumn DeltaKSetra;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn AppOut;
		private DataGridViewTextBoxColumn Column3;
		private Label labelLarge;
		private Label labelMedium;
		private Label labelSmall;
		/// <summary>
		/// Three positions, 1 to 3, starting at the middle one, to match the small, medium and
		/// large labels.
		/// </summary>
		private TrackBar trackBarDimWinReg;
		private Label labelDimWinReg;
		private Label labelAviFile;
		private Button buttonAviFile;
		private CheckBox checkBoxAvi;
		private GroupBox groupBoxReg;
		private Label labelMedio;
		/// <summary>
		/// Accepts whole values from 2 to 8, starting at 5.
		/// </summary>
		private NumericUpDown numericUpDownScala;
		private Label labelScala;
		private Button buttonRiproduci;
		private Label labelVelocita;
		private Label labelVeloce;
		private Label labelLento;
		/// <summary>
		/// Also ranges from 1 to 3 but starts at 1, and one large step moves across the whole
		/// range.
		/// </summary>
		private TrackBar trackBarVelocita;
		private GroupBox groupBoxPlay;
		private TabPage tabPageSimula;
		private ContextMenuStrip contextMenuStripCopy;
		private ToolStripMenuItem copiaToolStripMenuItem1;
		/// <summary>
		/// Its Name property is "Copia", not the field name, so any lookup by name must use
		/// "Copia".
		/// </summary>
		private ContextMenuStrip contextMenuStripFlowMatrix;
		private ToolStripMenuItem copiaToolStripMenuItem;
		private ToolStripSeparator toolStripMenuItem1;
		private ToolStripMenuItem ripristinaToolStripMenuItem;
		private PrintDocument printDocumentData;
		#endregion
		
		/// <summary>
		/// Builds every control and sets its limits; the value ranges here are the only bounds
		/// enforced on user input before the event handlers run. Decimal literals use the fourth
		/// int as a scale: 65536 means one decimal place and 131072 means two, so {25,0,0,131072}
		/// is 0.25.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CapacitaRotatorieForm));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle9 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle14 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle15 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle16 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle17 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle18 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle19 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle20 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle21 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle22 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle23 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle24 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle25 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle26 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle27 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle28 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle29 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle30 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle31 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle32 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle33 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle34 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle35 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle36 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle37 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle38 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle39 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle40 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle41 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle42 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle43 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle44 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle45 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle46 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle47 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle48 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle49 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle50 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle51 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle52 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle53 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle54 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle55 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle56 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle57 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle58 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle59 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle60 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle61 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle62 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle63 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle64 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle65 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle66 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle67 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle68 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle69 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle70 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle71 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle72 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle73 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle74 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle75 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle76 = new System.Windows.Forms.DataGridViewCellStyle();
			this.labelRing = new System.Windows.Forms.Label();
			this.comboBoxRing = new System.Windows.Forms.ComboBox();
			this.numericUpDownApproachNum = new System.Windows.Forms.NumericUpDown();
			this.labelGeometry = new System.Windows.Forms.Label();
			this.dataGridViewGeometry = new System.Windows.Forms.DataGridView();
			this.Index = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AppName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Angle = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelFlowDiag = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageGeometry = new System.Windows.Forms.TabPage();
			this.tabControlMethodGeom = new System.Windows.Forms.TabControl();
			this.tabPageGeomSetra = new System.Windows.Forms.TabPage();
			this.pictureBoxSetra = new System.Windows.Forms.PictureBox();
			this.dataGridViewGeomSetra = new System.Windows.Forms.DataGridView();
			this.SEP = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.ENT = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.tabPageGeomKimber = new System.Windows.Forms.TabPage();
			this.pictureBoxKimber = new System.Windows.Forms.PictureBox();
			this.dataGridViewGeomKimber = new System.Windows.Forms.DataGridView();
			this.V = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.E = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Lsv = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.RadIng = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.AngIng = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.numericUpDownRaggio = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRingWidth = new System.Windows.Forms.NumericUpDown();
			this.labelRingWidth = new System.Windows.Forms.Label();
			this.labelRaggio = new System.Windows.Forms.Label();
			this.tabPageFlowDistr = new System.Windows.Forms.TabPage();
			this.labelFlowMatrix = new System.Windows.Forms.Label();
			this.numericUpDownPeriod = new System.Windows.Forms.NumericUpDown();
			this.labelInApproach = new System.Windows.Forms.Label();
			this.labelPeriod = new System.Windows.Forms.Label();
			this.dataGridViewRingFlow = new System.Windows.Forms.DataGridView();
			this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStripCopy = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copiaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.dataGridViewOutFlow = new System.Windows.Forms.DataGridView();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewInFlow = new System.Windows.Forms.DataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewFlowMatrix = new System.Windows.Forms.DataGridView();
			this.AppOut = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.contextMenuStripFlowMatrix = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.copiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
			this.ripristinaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelRotOut = new CapacitaRotatorieLib.LabelRot();
			this.tabPageSetra = new System.Windows.Forms.TabPage();
			this.labelCtotSetra = new System.Windows.Forms.Label();
			this.dataGridViewServiceLevelSetra = new System.Windows.Forms.DataGridView();
			this.AppNameSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.XSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TmSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LmSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LmmSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LMaxSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LMaxmSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LOSSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTotCapSetra = new System.Windows.Forms.DataGridView();
			this.QAstESetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelTotalCapacityDescSetra = new System.Windows.Forms.Label();
			this.labelSimpleCapacityDescSetra = new System.Windows.Forms.Label();
			this.labelInFlowCapTotDataSetra = new System.Windows.Forms.Label();
			this.labelDeltaMinSetra = new System.Windows.Forms.Label();
			this.labelInFlowCapTotSetra = new System.Windows.Forms.Label();
			this.labelDeltaMinValSetra = new System.Windows.Forms.Label();
			this.dataGridViewCapacitySetra = new System.Windows.Forms.DataGridView();
			this.NameSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QeSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QuSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QdSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeltaSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.K_sempliceSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QekSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeltaKSetra = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelTotalCapSetra = new System.Windows.Forms.Label();
			this.labelLOSSetra = new System.Windows.Forms.Label();
			this.labelAppCapacitySetra = new System.Windows.Forms.Label();
			this.labelCtotDataSetra = new System.Windows.Forms.Label();
			this.tabPageKimber = new System.Windows.Forms.TabPage();
			this.labelCtotKimber = new System.Windows.Forms.Label();
			this.labelTotalCapacityDescKimber = new System.Windows.Forms.Label();
			this.labelCtotDataKimber = new System.Windows.Forms.Label();
			this.labelSimpleCapacityDescKimber = new System.Windows.Forms.Label();
			this.labelInFlowCapTotDataKimber = new System.Windows.Forms.Label();
			this.labelInFlowCapTotKimber = new System.Windows.Forms.Label();
			this.labelDeltaMinValKimber = new System.Windows.Forms.Label();
			this.labelDeltaMinKimber = new System.Windows.Forms.Label();
			this.dataGridViewCapacityKimber = new System.Windows.Forms.DataGridView();
			this.NameKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.FcKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KCalcKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.KKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeltaKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.K_sempliceKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.QekKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.DeltaKKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewServiceLevelKimber = new System.Windows.Forms.DataGridView();
			this.AppNameKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.XKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.TmKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LmKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LmmKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LMaxKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LMaxmKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.LOSKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTotCapKimber = new System.Windows.Forms.DataGridView();
			this.QAstEKimber = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.labelTotalCapKimber = new System.Windows.Forms.Label();
			this.labelLOSKimber = new System.Windows.Forms.Label();
			this.labelAppCapacityKimber = new System.Windows.Forms.Label();
			this.tabPageSimula = new System.Windows.Forms.TabPage();
			this.groupBoxReg = new System.Windows.Forms.GroupBox();
			this.labelLarge = new System.Windows.Forms.Label();
			this.labelMedium = new System.Windows.Forms.Label();
			this.labelSmall = new System.Windows.Forms.Label();
			this.trackBarDimWinReg = new System.Windows.Forms.TrackBar();
			this.labelDimWinReg = new System.Windows.Forms.Label();
			this.labelAviFile = new System.Windows.Forms.Label();
			this.buttonAviFile = new System.Windows.Forms.Button();
			this.checkBoxAvi = new System.Windows.Forms.CheckBox();
			this.groupBoxPlay = new System.Windows.Forms.GroupBox();
			this.labelMedio = new System.Windows.Forms.Label();
			this.numericUpDownScala = new System.Windows.Forms.NumericUpDown();
			this.labelScala = new System.Windows.Forms.Label();
			this.buttonRiproduci = new System.Windows.Forms.Button();
			this.labelVelocita = new System.Windows.Forms.Label();
			this.labelVeloce = new System.Windows.Forms.Label();
			this.labelLento = new System.Windows.Forms.Label();
			this.trackBarVelocita = new System.Windows.Forms.TrackBar();
			this.printDocumentData = new System.Drawing.Printing.PrintDocument();
			this.labelApproaches = new System.Windows.Forms.Label();
			this.menuStripMain = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nuovoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.apriToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.salvaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.salvaComeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.esportaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.wordToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.excelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hTMLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.impostaPaginaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.stampaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.esciToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aiutoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.guidaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.informazioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.labelGraphicWait = new System.Windows.Forms.Label();
			this.labelGraphicLmm = new System.Windows.Forms.Label();
			this.labelGraphicCap = new System.Windows.Forms.Label();
			this.comboBoxTypeGraphWait = new System.Windows.Forms.ComboBox();
			this.comboBoxTypeGraphLmm = new System.Windows.Forms.ComboBox();
			this.comboBoxTypeGraphCap = new System.Windows.Forms.ComboBox();
			this.graphicCap = new CapacitaRotatorieLib.Graphic();
			this.graphicWait = new CapacitaRotatorieLib.Graphic();
			this.flowDiagramComp = new CapacitaRotatorieLib.FlowDiagram();
			this.graphicLmm = new CapacitaRotatorieLib.Graphic();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownApproachNum)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeometry)).BeginInit();
			this.tabControl.SuspendLayout();
			this.tabPageGeometry.SuspendLayout();
			this.tabControlMethodGeom.SuspendLayout();
			this.tabPageGeomSetra.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeomSetra)).BeginInit();
			this.tabPageGeomKimber.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxKimber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeomKimber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRaggio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRingWidth)).BeginInit();
			this.tabPageFlowDistr.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRingFlow)).BeginInit();
			this.contextMenuStripCopy.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOutFlow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewInFlow)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewFlowMatrix)).BeginInit();
			this.contextMenuStripFlowMatrix.SuspendLayout();
			this.tabPageSetra.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewServiceLevelSetra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTotCapSetra)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapacitySetra)).BeginInit();
			this.tabPageKimber.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapacityKimber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewServiceLevelKimber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTotCapKimber)).BeginInit();
			this.tabPageSimula.SuspendLayout();
			this.groupBoxReg.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarDimWinReg)).BeginInit();
			this.groupBoxPlay.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScala)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocita)).BeginInit();
			this.menuStripMain.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelRing
			// 
			resources.ApplyResources(this.labelRing, "labelRing");
			this.labelRing.Name = "labelRing";
			// 
			// comboBoxRing
			// 
			resources.ApplyResources(this.comboBoxRing, "comboBoxRing");
			this.comboBoxRing.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxRing.FormattingEnabled = true;
			this.comboBoxRing.Name = "comboBoxRing";
			this.comboBoxRing.SelectedIndexChanged += new System.EventHandler(this.comboBoxRing_SelectedIndexChanged);
			// 
			// numericUpDownApproachNum
			// 
			resources.ApplyResources(this.numericUpDownApproachNum, "numericUpDownApproachNum");
			this.numericUpDownApproachNum.Maximum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDownApproachNum.Minimum = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.numericUpDownApproachNum.Name = "numericUpDownApproachNum";
			this.numericUpDownApproachNum.Value = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.numericUpDownApproachNum.ValueChanged += new System.EventHandler(this.numericUpDownApproachNum_ValueChanged);
			// 
			// labelGeometry
			// 
			resources.ApplyResources(this.labelGeometry, "labelGeometry");
			this.labelGeometry.Name = "labelGeometry";
			// 
			// dataGridViewGeometry
			// 
			resources.ApplyResources(this.dataGridViewGeometry, "dataGridViewGeometry");
			this.dataGridViewGeometry.AllowUserToAddRows = false;
			this.dataGridViewGeometry.AllowUserToDeleteRows = false;
			this.dataGridViewGeometry.AllowUserToResizeColumns = false;
			this.dataGridViewGeometry.AllowUserToResizeRows = false;
			this.dataGridViewGeometry.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewGeometry.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.dataGridViewGeometry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewGeometry.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Index,
			this.AppName,
			this.Angle});
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewGeometry.DefaultCellStyle = dataGridViewCellStyle2;
			this.dataGridViewGeometry.MultiSelect = false;
			this.dataGridViewGeometry.Name = "dataGridViewGeometry";
			this.dataGridViewGeometry.RowHeadersVisible = false;
			this.dataGridViewGeometry.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewGeometry.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewGeometry.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.dataGridViewGeometry.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridViewGeometry.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridApproachName_CellValidated);
			this.dataGridViewGeometry.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
			// 
			// Index
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.Index.DefaultCellStyle = dataGridViewCellStyle3;
			this.Index.DividerWidth = 2;
			this.Index.Frozen = true;
			resources.ApplyResources(this.Index, "Index");
			this.Index.Name = "Index";
			this.Index.ReadOnly = true;
			this.Index.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AppName
			// 
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			this.AppName.DefaultCellStyle = dataGridViewCellStyle4;
			resources.ApplyResources(this.AppName, "AppName");
			this.AppName.MaxInputLength = 32;
			this.AppName.Name = "AppName";
			this.AppName.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Angle
			// 
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle5.Format = "N2";
			this.Angle.DefaultCellStyle = dataGridViewCellStyle5;
			resources.ApplyResources(this.Angle, "Angle");
			this.Angle.MaxInputLength = 5;
			this.Angle.Name = "Angle";
			this.Angle.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Angle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// labelFlowDiag
			// 
			resources.ApplyResources(this.labelFlowDiag, "labelFlowDiag");
			this.labelFlowDiag.Name = "labelFlowDiag";
			// 
			// tabControl
			// 
			resources.ApplyResources(this.tabControl, "tabControl");
			this.tabControl.Controls.Add(this.tabPageGeometry);
			this.tabControl.Controls.Add(this.tabPageFlowDistr);
			this.tabControl.Controls.Add(this.tabPageSetra);
			this.tabControl.Controls.Add(this.tabPageKimber);
			this.tabControl.Controls.Add(this.tabPageSimula);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			// 
			// tabPageGeometry
			// 
			resources.ApplyResources(this.tabPageGeometry, "tabPageGeometry");
			this.tabPageGeometry.BackColor = System.Drawing.Color.Transparent;
			this.tabPageGeometry.Controls.Add(this.tabControlMethodGeom);
			this.tabPageGeometry.Controls.Add(this.numericUpDownRaggio);
			this.tabPageGeometry.Controls.Add(this.numericUpDownRingWidth);
			this.tabPageGeometry.Controls.Add(this.labelRingWidth);
			this.tabPageGeometry.Controls.Add(this.dataGridViewGeometry);
			this.tabPageGeometry.Controls.Add(this.labelGeometry);
			this.tabPageGeometry.Controls.Add(this.labelRaggio);
			this.tabPageGeometry.Name = "tabPageGeometry";
			this.tabPageGeometry.UseVisualStyleBackColor = true;
			// 
			// tabControlMethodGeom
			// 
			resources.ApplyResources(this.tabControlMethodGeom, "tabControlMethodGeom");
			this.tabControlMethodGeom.Controls.Add(this.tabPageGeomSetra);
			this.tabControlMethodGeom.Controls.Add(this.tabPageGeomKimber);
			this.tabControlMethodGeom.Name = "tabControlMethodGeom";
			this.tabControlMethodGeom.SelectedIndex = 0;
			// 
			// tabPageGeomSetra
			// 
			resources.ApplyResources(this.tabPageGeomSetra, "tabPageGeomSetra");
			this.tabPageGeomSetra.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageGeomSetra.Controls.Add(this.pictureBoxSetra);
			this.tabPageGeomSetra.Controls.Add(this.dataGridViewGeomSetra);
			this.tabPageGeomSetra.Name = "tabPageGeomSetra";
			// 
			// pictureBoxSetra
			// 
			resources.ApplyResources(this.pictureBoxSetra, "pictureBoxSetra");
			this.pictureBoxSetra.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxSetra.Name = "pictureBoxSetra";
			this.pictureBoxSetra.TabStop = false;
			// 
			// dataGridViewGeomSetra
			// 
			resources.ApplyResources(this.dataGridViewGeomSetra, "dataGridViewGeomSetra");
			this.dataGridViewGeomSetra.AllowUserToAddRows = false;
			this.dataGridViewGeomSetra.AllowUserToDeleteRows = false;
			this.dataGridViewGeomSetra.AllowUserToResizeColumns = false;
			this.dataGridViewGeomSetra.AllowUserToResizeRows = false;
			this.dataGridViewGeomSetra.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle6.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewGeomSetra.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle6;
			this.dataGridViewGeomSetra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewGeomSetra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.SEP,
			this.ENT});
			dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle7.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle7.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle7.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle7.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle7.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewGeomSetra.DefaultCellStyle = dataGridViewCellStyle7;
			this.dataGridViewGeomSetra.MultiSelect = false;
			this.dataGridViewGeomSetra.Name = "dataGridViewGeomSetra";
			this.dataGridViewGeomSetra.RowHeadersVisible = false;
			this.dataGridViewGeomSetra.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewGeomSetra.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewGeomSetra.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewGeomSetra_CellValidated);
			// 
			// SEP
			// 
			dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle8.Format = "N2";
			this.SEP.DefaultCellStyle = dataGridViewCellStyle8;
			resources.ApplyResources(this.SEP, "SEP");
			this.SEP.MaxInputLength = 5;
			this.SEP.Name = "SEP";
			this.SEP.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.SEP.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// ENT
			// 
			dataGridViewCellStyle9.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle9.Format = "N2";
			this.ENT.DefaultCellStyle = dataGridViewCellStyle9;
			resources.ApplyResources(this.ENT, "ENT");
			this.ENT.MaxInputLength = 5;
			this.ENT.Name = "ENT";
			this.ENT.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.ENT.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// tabPageGeomKimber
			// 
			resources.ApplyResources(this.tabPageGeomKimber, "tabPageGeomKimber");
			this.tabPageGeomKimber.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageGeomKimber.Controls.Add(this.pictureBoxKimber);
			this.tabPageGeomKimber.Controls.Add(this.dataGridViewGeomKimber);
			this.tabPageGeomKimber.Name = "tabPageGeomKimber";
			// 
			// pictureBoxKimber
			// 
			resources.ApplyResources(this.pictureBoxKimber, "pictureBoxKimber");
			this.pictureBoxKimber.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.pictureBoxKimber.Name = "pictureBoxKimber";
			this.pictureBoxKimber.TabStop = false;
			// 
			// dataGridViewGeomKimber
			// 
			resources.ApplyResources(this.dataGridViewGeomKimber, "dataGridViewGeomKimber");
			this.dataGridViewGeomKimber.AllowUserToAddRows = false;
			this.dataGridViewGeomKimber.AllowUserToDeleteRows = false;
			this.dataGridViewGeomKimber.AllowUserToResizeColumns = false;
			this.dataGridViewGeomKimber.AllowUserToResizeRows = false;
			this.dataGridViewGeomKimber.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
			dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewGeomKimber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
			this.dataGridViewGeomKimber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewGeomKimber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.V,
			this.E,
			this.Lsv,
			this.RadIng,
			this.AngIng});
			dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle11.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle11.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewGeomKimber.DefaultCellStyle = dataGridViewCellStyle11;
			this.dataGridViewGeomKimber.MultiSelect = false;
			this.dataGridViewGeomKimber.Name = "dataGridViewGeomKimber";
			this.dataGridViewGeomKimber.RowHeadersVisible = false;
			this.dataGridViewGeomKimber.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewGeomKimber.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewGeomKimber.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewGeomKimber_CellValidated);
			// 
			// V
			// 
			dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle12.Format = "N2";
			this.V.DefaultCellStyle = dataGridViewCellStyle12;
			resources.ApplyResources(this.V, "V");
			this.V.MaxInputLength = 5;
			this.V.Name = "V";
			this.V.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.V.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// E
			// 
			dataGridViewCellStyle13.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle13.Format = "N2";
			this.E.DefaultCellStyle = dataGridViewCellStyle13;
			resources.ApplyResources(this.E, "E");
			this.E.MaxInputLength = 5;
			this.E.Name = "E";
			this.E.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.E.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// Lsv
			// 
			dataGridViewCellStyle14.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle14.Format = "N2";
			this.Lsv.DefaultCellStyle = dataGridViewCellStyle14;
			resources.ApplyResources(this.Lsv, "Lsv");
			this.Lsv.MaxInputLength = 5;
			this.Lsv.Name = "Lsv";
			this.Lsv.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Lsv.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// RadIng
			// 
			dataGridViewCellStyle15.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle15.Format = "N2";
			this.RadIng.DefaultCellStyle = dataGridViewCellStyle15;
			resources.ApplyResources(this.RadIng, "RadIng");
			this.RadIng.MaxInputLength = 5;
			this.RadIng.Name = "RadIng";
			this.RadIng.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.RadIng.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// AngIng
			// 
			dataGridViewCellStyle16.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle16.Format = "N2";
			this.AngIng.DefaultCellStyle = dataGridViewCellStyle16;
			resources.ApplyResources(this.AngIng, "AngIng");
			this.AngIng.MaxInputLength = 5;
			this.AngIng.Name = "AngIng";
			this.AngIng.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.AngIng.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// numericUpDownRaggio
			// 
			resources.ApplyResources(this.numericUpDownRaggio, "numericUpDownRaggio");
			this.numericUpDownRaggio.DecimalPlaces = 1;
			this.numericUpDownRaggio.Minimum = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.numericUpDownRaggio.Name = "numericUpDownRaggio";
			this.numericUpDownRaggio.Value = new decimal(new int[] {
			30,
			0,
			0,
			0});
			this.numericUpDownRaggio.ValueChanged += new System.EventHandler(this.numericUpDownRaggio_ValueChanged);
			// 
			// numericUpDownRingWidth
			// 
			resources.ApplyResources(this.numericUpDownRingWidth, "numericUpDownRingWidth");
			this.numericUpDownRingWidth.DecimalPlaces = 2;
			this.numericUpDownRingWidth.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDownRingWidth.Maximum = new decimal(new int[] {
			50,
			0,
			0,
			0});
			this.numericUpDownRingWidth.Minimum = new decimal(new int[] {
			5,
			0,
			0,
			65536});
			this.numericUpDownRingWidth.Name = "numericUpDownRingWidth";
			this.numericUpDownRingWidth.Value = new decimal(new int[] {
			8,
			0,
			0,
			0});
			this.numericUpDownRingWidth.ValueChanged += new System.EventHandler(this.numericUpDownRingWidth_ValueChanged);
			// 
			// labelRingWidth
			// 
			resources.ApplyResources(this.labelRingWidth, "labelRingWidth");
			this.labelRingWidth.Name = "labelRingWidth";
			// 
			// labelRaggio
			// 
			resources.ApplyResources(this.labelRaggio, "labelRaggio");
			this.labelRaggio.Name = "labelRaggio";
			// 
			// tabPageFlowDistr
			// 
			resources.ApplyResources(this.tabPageFlowDistr, "tabPageFlowDistr");
			this.tabPageFlowDistr.BackColor = System.Drawing.Color.Transparent;
			this.tabPageFlowDistr.Controls.Add(this.labelFlowMatrix);
			this.tabPageFlowDistr.Controls.Add(this.numericUpDownPeriod);
			this.tabPageFlowDistr.Controls.Add(this.labelInApproach);
			this.tabPageFlowDistr.Controls.Add(this.labelPeriod);
			this.tabPageFlowDistr.Controls.Add(this.dataGridViewRingFlow);
			this.tabPageFlowDistr.Controls.Add(this.dataGridViewOutFlow);
			this.tabPageFlowDistr.Controls.Add(this.dataGridViewInFlow);
			this.tabPageFlowDistr.Controls.Add(this.dataGridViewFlowMatrix);
			this.tabPageFlowDistr.Controls.Add(this.labelRotOut);
			this.tabPageFlowDistr.Name = "tabPageFlowDistr";
			this.tabPageFlowDistr.UseVisualStyleBackColor = true;
			// 
			// labelFlowMatrix
			// 
			resources.ApplyResources(this.labelFlowMatrix, "labelFlowMatrix");
			this.labelFlowMatrix.Name = "labelFlowMatrix";
			// 
			// numericUpDownPeriod
			// 
			resources.ApplyResources(this.numericUpDownPeriod, "numericUpDownPeriod");
			this.numericUpDownPeriod.DecimalPlaces = 2;
			this.numericUpDownPeriod.Increment = new decimal(new int[] {
			25,
			0,
			0,
			131072});
			this.numericUpDownPeriod.Maximum = new decimal(new int[] {
			24,
			0,
			0,
			0});
			this.numericUpDownPeriod.Minimum = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.numericUpDownPeriod.Name = "numericUpDownPeriod";
			this.numericUpDownPeriod.Value = new decimal(new int[] {
			25,
			0,
			0,
			131072});
			this.numericUpDownPeriod.ValueChanged += new System.EventHandler(this.numericUpDownPeriod_ValueChanged);
			// 
			// labelInApproach
			// 
			resources.ApplyResources(this.labelInApproach, "labelInApproach");
			this.labelInApproach.Name = "labelInApproach";
			// 
			// labelPeriod
			// 
			resources.ApplyResources(this.labelPeriod, "labelPeriod");
			this.labelPeriod.Name = "labelPeriod";
			// 
			// dataGridViewRingFlow
			// 
			resources.ApplyResources(this.dataGridViewRingFlow, "dataGridViewRingFlow");
			this.dataGridViewRingFlow.AllowUserToAddRows = false;
			this.dataGridViewRingFlow.AllowUserToDeleteRows = false;
			this.dataGridViewRingFlow.AllowUserToResizeColumns = false;
			this.dataGridViewRingFlow.AllowUserToResizeRows = false;
			this.dataGridViewRingFlow.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle17.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle17.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle17.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle17.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle17.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle17.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewRingFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle17;
			this.dataGridViewRingFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewRingFlow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column3});
			this.dataGridViewRingFlow.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle18.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle18.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle18.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle18.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle18.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle18.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewRingFlow.DefaultCellStyle = dataGridViewCellStyle18;
			this.dataGridViewRingFlow.Name = "dataGridViewRingFlow";
			this.dataGridViewRingFlow.ReadOnly = true;
			this.dataGridViewRingFlow.RowHeadersVisible = false;
			// 
			// Column3
			// 
			dataGridViewCellStyle19.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle19.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle19.Format = "N1";
			dataGridViewCellStyle19.NullValue = null;
			this.Column3.DefaultCellStyle = dataGridViewCellStyle19;
			resources.ApplyResources(this.Column3, "Column3");
			this.Column3.MaxInputLength = 7;
			this.Column3.Name = "Column3";
			this.Column3.ReadOnly = true;
			this.Column3.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// contextMenuStripCopy
			// 
			resources.ApplyResources(this.contextMenuStripCopy, "contextMenuStripCopy");
			this.contextMenuStripCopy.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStripCopy.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copiaToolStripMenuItem1});
			this.contextMenuStripCopy.Name = "contextMenuStripCopy";
			this.contextMenuStripCopy.MouseClick += new System.Windows.Forms.MouseEventHandler(this.contextMenuStripCopy_MouseClick);
			// 
			// copiaToolStripMenuItem1
			// 
			resources.ApplyResources(this.copiaToolStripMenuItem1, "copiaToolStripMenuItem1");
			this.copiaToolStripMenuItem1.Name = "copiaToolStripMenuItem1";
			// 
			// dataGridViewOutFlow
			// 
			resources.ApplyResources(this.dataGridViewOutFlow, "dataGridViewOutFlow");
			this.dataGridViewOutFlow.AllowUserToAddRows = false;
			this.dataGridViewOutFlow.AllowUserToDeleteRows = false;
			this.dataGridViewOutFlow.AllowUserToResizeColumns = false;
			this.dataGridViewOutFlow.AllowUserToResizeRows = false;
			dataGridViewCellStyle20.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewOutFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle20;
			this.dataGridViewOutFlow.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle21.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle21.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle21.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle21.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle21.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle21.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle21.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewOutFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle21;
			this.dataGridViewOutFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewOutFlow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column2});
			this.dataGridViewOutFlow.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle22.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle22.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle22.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle22.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle22.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle22.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle22.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewOutFlow.DefaultCellStyle = dataGridViewCellStyle22;
			this.dataGridViewOutFlow.Name = "dataGridViewOutFlow";
			this.dataGridViewOutFlow.ReadOnly = true;
			this.dataGridViewOutFlow.RowHeadersVisible = false;
			// 
			// Column2
			// 
			dataGridViewCellStyle23.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle23.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle23.Format = "N1";
			dataGridViewCellStyle23.NullValue = null;
			this.Column2.DefaultCellStyle = dataGridViewCellStyle23;
			resources.ApplyResources(this.Column2, "Column2");
			this.Column2.MaxInputLength = 7;
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewInFlow
			// 
			resources.ApplyResources(this.dataGridViewInFlow, "dataGridViewInFlow");
			this.dataGridViewInFlow.AllowUserToAddRows = false;
			this.dataGridViewInFlow.AllowUserToDeleteRows = false;
			this.dataGridViewInFlow.AllowUserToResizeColumns = false;
			this.dataGridViewInFlow.AllowUserToResizeRows = false;
			dataGridViewCellStyle24.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
			this.dataGridViewInFlow.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle24;
			this.dataGridViewInFlow.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle25.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle25.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle25.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle25.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle25.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle25.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle25.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewInFlow.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle25;
			this.dataGridViewInFlow.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewInFlow.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.Column1});
			this.dataGridViewInFlow.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle26.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle26.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle26.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle26.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle26.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle26.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewInFlow.DefaultCellStyle = dataGridViewCellStyle26;
			this.dataGridViewInFlow.Name = "dataGridViewInFlow";
			this.dataGridViewInFlow.RowHeadersVisible = false;
			this.dataGridViewInFlow.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewInFlow.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewInFlow.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.dataGridViewInFlow.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridViewInFlow.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewInFlow_CellValidated);
			this.dataGridViewInFlow.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
			// 
			// Column1
			// 
			dataGridViewCellStyle27.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle27.Format = "N1";
			dataGridViewCellStyle27.NullValue = null;
			this.Column1.DefaultCellStyle = dataGridViewCellStyle27;
			resources.ApplyResources(this.Column1, "Column1");
			this.Column1.MaxInputLength = 7;
			this.Column1.Name = "Column1";
			this.Column1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewFlowMatrix
			// 
			resources.ApplyResources(this.dataGridViewFlowMatrix, "dataGridViewFlowMatrix");
			this.dataGridViewFlowMatrix.AllowUserToAddRows = false;
			this.dataGridViewFlowMatrix.AllowUserToDeleteRows = false;
			this.dataGridViewFlowMatrix.AllowUserToResizeColumns = false;
			this.dataGridViewFlowMatrix.AllowUserToResizeRows = false;
			this.dataGridViewFlowMatrix.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle28.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle28.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle28.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle28.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle28.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle28.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle28.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewFlowMatrix.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle28;
			this.dataGridViewFlowMatrix.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewFlowMatrix.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.AppOut});
			this.dataGridViewFlowMatrix.ContextMenuStrip = this.contextMenuStripFlowMatrix;
			dataGridViewCellStyle29.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle29.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle29.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle29.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle29.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle29.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle29.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewFlowMatrix.DefaultCellStyle = dataGridViewCellStyle29;
			this.dataGridViewFlowMatrix.Name = "dataGridViewFlowMatrix";
			this.dataGridViewFlowMatrix.RowHeadersVisible = false;
			this.dataGridViewFlowMatrix.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dataGridViewFlowMatrix.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.dataGridViewFlowMatrix.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView_CellBeginEdit);
			this.dataGridViewFlowMatrix.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellEndEdit);
			this.dataGridViewFlowMatrix.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridViewFlowMatrix_CellValidated);
			this.dataGridViewFlowMatrix.SelectionChanged += new System.EventHandler(this.dataGridView_SelectionChanged);
			// 
			// AppOut
			// 
			dataGridViewCellStyle30.BackColor = System.Drawing.SystemColors.Control;
			this.AppOut.DefaultCellStyle = dataGridViewCellStyle30;
			this.AppOut.DividerWidth = 2;
			resources.ApplyResources(this.AppOut, "AppOut");
			this.AppOut.Name = "AppOut";
			this.AppOut.ReadOnly = true;
			this.AppOut.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.AppOut.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// contextMenuStripFlowMatrix
			// 
			resources.ApplyResources(this.contextMenuStripFlowMatrix, "contextMenuStripFlowMatrix");
			this.contextMenuStripFlowMatrix.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.contextMenuStripFlowMatrix.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.copiaToolStripMenuItem,
			this.toolStripMenuItem1,
			this.ripristinaToolStripMenuItem});
			this.contextMenuStripFlowMatrix.Name = "Copia";
			// 
			// copiaToolStripMenuItem
			// 
			resources.ApplyResources(this.copiaToolStripMenuItem, "copiaToolStripMenuItem");
			this.copiaToolStripMenuItem.Name = "copiaToolStripMenuItem";
			this.copiaToolStripMenuItem.Click += new System.EventHandler(this.copiaToolStripMenuItem_Click);
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// ripristinaToolStripMenuItem
			// 
			resources.ApplyResources(this.ripristinaToolStripMenuItem, "ripristinaToolStripMenuItem");
			this.ripristinaToolStripMenuItem.Name = "ripristinaToolStripMenuItem";
			this.ripristinaToolStripMenuItem.Click += new System.EventHandler(this.ripristinaToolStripMenuItem_Click);
			// 
			// labelRotOut
			// 
			resources.ApplyResources(this.labelRotOut, "labelRotOut");
			this.labelRotOut.Name = "labelRotOut";
			// 
			// tabPageSetra
			// 
			resources.ApplyResources(this.tabPageSetra, "tabPageSetra");
			this.tabPageSetra.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageSetra.Controls.Add(this.labelCtotSetra);
			this.tabPageSetra.Controls.Add(this.dataGridViewServiceLevelSetra);
			this.tabPageSetra.Controls.Add(this.dataGridViewTotCapSetra);
			this.tabPageSetra.Controls.Add(this.labelTotalCapacityDescSetra);
			this.tabPageSetra.Controls.Add(this.labelSimpleCapacityDescSetra);
			this.tabPageSetra.Controls.Add(this.labelInFlowCapTotDataSetra);
			this.tabPageSetra.Controls.Add(this.labelDeltaMinSetra);
			this.tabPageSetra.Controls.Add(this.labelInFlowCapTotSetra);
			this.tabPageSetra.Controls.Add(this.labelDeltaMinValSetra);
			this.tabPageSetra.Controls.Add(this.dataGridViewCapacitySetra);
			this.tabPageSetra.Controls.Add(this.labelTotalCapSetra);
			this.tabPageSetra.Controls.Add(this.labelLOSSetra);
			this.tabPageSetra.Controls.Add(this.labelAppCapacitySetra);
			this.tabPageSetra.Controls.Add(this.labelCtotDataSetra);
			this.tabPageSetra.Name = "tabPageSetra";
			// 
			// labelCtotSetra
			// 
			resources.ApplyResources(this.labelCtotSetra, "labelCtotSetra");
			this.labelCtotSetra.Name = "labelCtotSetra";
			// 
			// dataGridViewServiceLevelSetra
			// 
			resources.ApplyResources(this.dataGridViewServiceLevelSetra, "dataGridViewServiceLevelSetra");
			this.dataGridViewServiceLevelSetra.AllowUserToAddRows = false;
			this.dataGridViewServiceLevelSetra.AllowUserToDeleteRows = false;
			this.dataGridViewServiceLevelSetra.AllowUserToResizeColumns = false;
			this.dataGridViewServiceLevelSetra.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle31.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle31.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle31.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle31.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle31.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle31.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle31.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewServiceLevelSetra.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle31;
			this.dataGridViewServiceLevelSetra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewServiceLevelSetra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.AppNameSetra,
			this.XSetra,
			this.TmSetra,
			this.LmSetra,
			this.LmmSetra,
			this.LMaxSetra,
			this.LMaxmSetra,
			this.LOSSetra});
			this.dataGridViewServiceLevelSetra.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle32.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle32.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle32.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle32.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle32.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle32.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle32.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewServiceLevelSetra.DefaultCellStyle = dataGridViewCellStyle32;
			this.dataGridViewServiceLevelSetra.Name = "dataGridViewServiceLevelSetra";
			this.dataGridViewServiceLevelSetra.ReadOnly = true;
			this.dataGridViewServiceLevelSetra.RowHeadersVisible = false;
			// 
			// AppNameSetra
			// 
			resources.ApplyResources(this.AppNameSetra, "AppNameSetra");
			this.AppNameSetra.Name = "AppNameSetra";
			this.AppNameSetra.ReadOnly = true;
			// 
			// XSetra
			// 
			dataGridViewCellStyle33.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle33.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle33.Format = "N2";
			dataGridViewCellStyle33.NullValue = null;
			this.XSetra.DefaultCellStyle = dataGridViewCellStyle33;
			resources.ApplyResources(this.XSetra, "XSetra");
			this.XSetra.MaxInputLength = 10;
			this.XSetra.Name = "XSetra";
			this.XSetra.ReadOnly = true;
			this.XSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// TmSetra
			// 
			dataGridViewCellStyle34.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle34.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle34.Format = "N1";
			dataGridViewCellStyle34.NullValue = null;
			this.TmSetra.DefaultCellStyle = dataGridViewCellStyle34;
			resources.ApplyResources(this.TmSetra, "TmSetra");
			this.TmSetra.MaxInputLength = 10;
			this.TmSetra.Name = "TmSetra";
			this.TmSetra.ReadOnly = true;
			this.TmSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LmSetra
			// 
			dataGridViewCellStyle35.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle35.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle35.Format = "N1";
			dataGridViewCellStyle35.NullValue = null;
			this.LmSetra.DefaultCellStyle = dataGridViewCellStyle35;
			resources.ApplyResources(this.LmSetra, "LmSetra");
			this.LmSetra.MaxInputLength = 10;
			this.LmSetra.Name = "LmSetra";
			this.LmSetra.ReadOnly = true;
			this.LmSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LmmSetra
			// 
			dataGridViewCellStyle36.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle36.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle36.Format = "N1";
			dataGridViewCellStyle36.NullValue = null;
			this.LmmSetra.DefaultCellStyle = dataGridViewCellStyle36;
			resources.ApplyResources(this.LmmSetra, "LmmSetra");
			this.LmmSetra.MaxInputLength = 10;
			this.LmmSetra.Name = "LmmSetra";
			this.LmmSetra.ReadOnly = true;
			this.LmmSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LMaxSetra
			// 
			dataGridViewCellStyle37.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle37.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle37.Format = "N1";
			dataGridViewCellStyle37.NullValue = null;
			this.LMaxSetra.DefaultCellStyle = dataGridViewCellStyle37;
			resources.ApplyResources(this.LMaxSetra, "LMaxSetra");
			this.LMaxSetra.MaxInputLength = 10;
			this.LMaxSetra.Name = "LMaxSetra";
			this.LMaxSetra.ReadOnly = true;
			this.LMaxSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LMaxmSetra
			// 
			dataGridViewCellStyle38.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle38.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle38.Format = "N1";
			dataGridViewCellStyle38.NullValue = null;
			this.LMaxmSetra.DefaultCellStyle = dataGridViewCellStyle38;
			resources.ApplyResources(this.LMaxmSetra, "LMaxmSetra");
			this.LMaxmSetra.MaxInputLength = 10;
			this.LMaxmSetra.Name = "LMaxmSetra";
			this.LMaxmSetra.ReadOnly = true;
			this.LMaxmSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LOSSetra
			// 
			dataGridViewCellStyle39.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle39.BackColor = System.Drawing.SystemColors.Control;
			this.LOSSetra.DefaultCellStyle = dataGridViewCellStyle39;
			resources.ApplyResources(this.LOSSetra, "LOSSetra");
			this.LOSSetra.MaxInputLength = 1;
			this.LOSSetra.Name = "LOSSetra";
			this.LOSSetra.ReadOnly = true;
			this.LOSSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTotCapSetra
			// 
			resources.ApplyResources(this.dataGridViewTotCapSetra, "dataGridViewTotCapSetra");
			this.dataGridViewTotCapSetra.AllowUserToAddRows = false;
			this.dataGridViewTotCapSetra.AllowUserToDeleteRows = false;
			this.dataGridViewTotCapSetra.AllowUserToResizeColumns = false;
			this.dataGridViewTotCapSetra.AllowUserToResizeRows = false;
			this.dataGridViewTotCapSetra.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle40.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle40.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle40.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle40.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle40.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle40.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle40.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTotCapSetra.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle40;
			this.dataGridViewTotCapSetra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewTotCapSetra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.QAstESetra});
			this.dataGridViewTotCapSetra.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle41.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle41.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle41.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle41.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle41.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle41.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTotCapSetra.DefaultCellStyle = dataGridViewCellStyle41;
			this.dataGridViewTotCapSetra.Name = "dataGridViewTotCapSetra";
			this.dataGridViewTotCapSetra.ReadOnly = true;
			this.dataGridViewTotCapSetra.RowHeadersVisible = false;
			// 
			// QAstESetra
			// 
			dataGridViewCellStyle42.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle42.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle42.Format = "N1";
			dataGridViewCellStyle42.NullValue = null;
			this.QAstESetra.DefaultCellStyle = dataGridViewCellStyle42;
			resources.ApplyResources(this.QAstESetra, "QAstESetra");
			this.QAstESetra.MaxInputLength = 7;
			this.QAstESetra.Name = "QAstESetra";
			this.QAstESetra.ReadOnly = true;
			this.QAstESetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QAstESetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// labelTotalCapacityDescSetra
			// 
			resources.ApplyResources(this.labelTotalCapacityDescSetra, "labelTotalCapacityDescSetra");
			this.labelTotalCapacityDescSetra.Name = "labelTotalCapacityDescSetra";
			// 
			// labelSimpleCapacityDescSetra
			// 
			resources.ApplyResources(this.labelSimpleCapacityDescSetra, "labelSimpleCapacityDescSetra");
			this.labelSimpleCapacityDescSetra.Name = "labelSimpleCapacityDescSetra";
			// 
			// labelInFlowCapTotDataSetra
			// 
			resources.ApplyResources(this.labelInFlowCapTotDataSetra, "labelInFlowCapTotDataSetra");
			this.labelInFlowCapTotDataSetra.Name = "labelInFlowCapTotDataSetra";
			// 
			// labelDeltaMinSetra
			// 
			resources.ApplyResources(this.labelDeltaMinSetra, "labelDeltaMinSetra");
			this.labelDeltaMinSetra.Name = "labelDeltaMinSetra";
			// 
			// labelInFlowCapTotSetra
			// 
			resources.ApplyResources(this.labelInFlowCapTotSetra, "labelInFlowCapTotSetra");
			this.labelInFlowCapTotSetra.Name = "labelInFlowCapTotSetra";
			// 
			// labelDeltaMinValSetra
			// 
			resources.ApplyResources(this.labelDeltaMinValSetra, "labelDeltaMinValSetra");
			this.labelDeltaMinValSetra.Name = "labelDeltaMinValSetra";
			// 
			// dataGridViewCapacitySetra
			// 
			resources.ApplyResources(this.dataGridViewCapacitySetra, "dataGridViewCapacitySetra");
			this.dataGridViewCapacitySetra.AllowUserToAddRows = false;
			this.dataGridViewCapacitySetra.AllowUserToDeleteRows = false;
			this.dataGridViewCapacitySetra.AllowUserToResizeColumns = false;
			this.dataGridViewCapacitySetra.AllowUserToResizeRows = false;
			this.dataGridViewCapacitySetra.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle43.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle43.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle43.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle43.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle43.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle43.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCapacitySetra.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle43;
			this.dataGridViewCapacitySetra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewCapacitySetra.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.NameSetra,
			this.QeSetra,
			this.QuSetra,
			this.QdSetra,
			this.KSetra,
			this.DeltaSetra,
			this.K_sempliceSetra,
			this.QekSetra,
			this.DeltaKSetra});
			this.dataGridViewCapacitySetra.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle44.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle44.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle44.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle44.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle44.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle44.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewCapacitySetra.DefaultCellStyle = dataGridViewCellStyle44;
			this.dataGridViewCapacitySetra.Name = "dataGridViewCapacitySetra";
			this.dataGridViewCapacitySetra.ReadOnly = true;
			this.dataGridViewCapacitySetra.RowHeadersVisible = false;
			// 
			// NameSetra
			// 
			dataGridViewCellStyle45.BackColor = System.Drawing.SystemColors.Control;
			this.NameSetra.DefaultCellStyle = dataGridViewCellStyle45;
			this.NameSetra.DividerWidth = 2;
			resources.ApplyResources(this.NameSetra, "NameSetra");
			this.NameSetra.Name = "NameSetra";
			this.NameSetra.ReadOnly = true;
			this.NameSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// QeSetra
			// 
			dataGridViewCellStyle46.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle46.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle46.Format = "N1";
			dataGridViewCellStyle46.NullValue = null;
			this.QeSetra.DefaultCellStyle = dataGridViewCellStyle46;
			resources.ApplyResources(this.QeSetra, "QeSetra");
			this.QeSetra.MaxInputLength = 10;
			this.QeSetra.Name = "QeSetra";
			this.QeSetra.ReadOnly = true;
			this.QeSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QeSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// QuSetra
			// 
			dataGridViewCellStyle47.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle47.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle47.Format = "N1";
			dataGridViewCellStyle47.NullValue = null;
			this.QuSetra.DefaultCellStyle = dataGridViewCellStyle47;
			resources.ApplyResources(this.QuSetra, "QuSetra");
			this.QuSetra.MaxInputLength = 10;
			this.QuSetra.Name = "QuSetra";
			this.QuSetra.ReadOnly = true;
			this.QuSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// QdSetra
			// 
			dataGridViewCellStyle48.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle48.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle48.Format = "N1";
			dataGridViewCellStyle48.NullValue = null;
			this.QdSetra.DefaultCellStyle = dataGridViewCellStyle48;
			resources.ApplyResources(this.QdSetra, "QdSetra");
			this.QdSetra.MaxInputLength = 10;
			this.QdSetra.Name = "QdSetra";
			this.QdSetra.ReadOnly = true;
			this.QdSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QdSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// KSetra
			// 
			dataGridViewCellStyle49.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle49.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle49.Format = "N1";
			dataGridViewCellStyle49.NullValue = null;
			this.KSetra.DefaultCellStyle = dataGridViewCellStyle49;
			resources.ApplyResources(this.KSetra, "KSetra");
			this.KSetra.MaxInputLength = 10;
			this.KSetra.Name = "KSetra";
			this.KSetra.ReadOnly = true;
			this.KSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.KSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// DeltaSetra
			// 
			dataGridViewCellStyle50.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle50.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle50.Format = "N2";
			dataGridViewCellStyle50.NullValue = null;
			this.DeltaSetra.DefaultCellStyle = dataGridViewCellStyle50;
			resources.ApplyResources(this.DeltaSetra, "DeltaSetra");
			this.DeltaSetra.MaxInputLength = 10;
			this.DeltaSetra.Name = "DeltaSetra";
			this.DeltaSetra.ReadOnly = true;
			this.DeltaSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DeltaSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// K_sempliceSetra
			// 
			dataGridViewCellStyle51.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle51.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle51.Format = "N1";
			dataGridViewCellStyle51.NullValue = null;
			this.K_sempliceSetra.DefaultCellStyle = dataGridViewCellStyle51;
			resources.ApplyResources(this.K_sempliceSetra, "K_sempliceSetra");
			this.K_sempliceSetra.MaxInputLength = 10;
			this.K_sempliceSetra.Name = "K_sempliceSetra";
			this.K_sempliceSetra.ReadOnly = true;
			this.K_sempliceSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.K_sempliceSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// QekSetra
			// 
			dataGridViewCellStyle52.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle52.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle52.Format = "N1";
			dataGridViewCellStyle52.NullValue = null;
			this.QekSetra.DefaultCellStyle = dataGridViewCellStyle52;
			resources.ApplyResources(this.QekSetra, "QekSetra");
			this.QekSetra.MaxInputLength = 10;
			this.QekSetra.Name = "QekSetra";
			this.QekSetra.ReadOnly = true;
			this.QekSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QekSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// DeltaKSetra
			// 
			dataGridViewCellStyle53.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle53.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle53.Format = "N1";
			dataGridViewCellStyle53.NullValue = null;
			this.DeltaKSetra.DefaultCellStyle = dataGridViewCellStyle53;
			resources.ApplyResources(this.DeltaKSetra, "DeltaKSetra");
			this.DeltaKSetra.MaxInputLength = 10;
			this.DeltaKSetra.Name = "DeltaKSetra";
			this.DeltaKSetra.ReadOnly = true;
			this.DeltaKSetra.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DeltaKSetra.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// labelTotalCapSetra
			// 
			resources.ApplyResources(this.labelTotalCapSetra, "labelTotalCapSetra");
			this.labelTotalCapSetra.Name = "labelTotalCapSetra";
			// 
			// labelLOSSetra
			// 
			resources.ApplyResources(this.labelLOSSetra, "labelLOSSetra");
			this.labelLOSSetra.Name = "labelLOSSetra";
			// 
			// labelAppCapacitySetra
			// 
			resources.ApplyResources(this.labelAppCapacitySetra, "labelAppCapacitySetra");
			this.labelAppCapacitySetra.Name = "labelAppCapacitySetra";
			// 
			// labelCtotDataSetra
			// 
			resources.ApplyResources(this.labelCtotDataSetra, "labelCtotDataSetra");
			this.labelCtotDataSetra.Name = "labelCtotDataSetra";
			// 
			// tabPageKimber
			// 
			resources.ApplyResources(this.tabPageKimber, "tabPageKimber");
			this.tabPageKimber.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageKimber.Controls.Add(this.labelCtotKimber);
			this.tabPageKimber.Controls.Add(this.labelTotalCapacityDescKimber);
			this.tabPageKimber.Controls.Add(this.labelCtotDataKimber);
			this.tabPageKimber.Controls.Add(this.labelSimpleCapacityDescKimber);
			this.tabPageKimber.Controls.Add(this.labelInFlowCapTotDataKimber);
			this.tabPageKimber.Controls.Add(this.labelInFlowCapTotKimber);
			this.tabPageKimber.Controls.Add(this.labelDeltaMinValKimber);
			this.tabPageKimber.Controls.Add(this.labelDeltaMinKimber);
			this.tabPageKimber.Controls.Add(this.dataGridViewCapacityKimber);
			this.tabPageKimber.Controls.Add(this.dataGridViewServiceLevelKimber);
			this.tabPageKimber.Controls.Add(this.dataGridViewTotCapKimber);
			this.tabPageKimber.Controls.Add(this.labelTotalCapKimber);
			this.tabPageKimber.Controls.Add(this.labelLOSKimber);
			this.tabPageKimber.Controls.Add(this.labelAppCapacityKimber);
			this.tabPageKimber.Name = "tabPageKimber";
			// 
			// labelCtotKimber
			// 
			resources.ApplyResources(this.labelCtotKimber, "labelCtotKimber");
			this.labelCtotKimber.Name = "labelCtotKimber";
			// 
			// labelTotalCapacityDescKimber
			// 
			resources.ApplyResources(this.labelTotalCapacityDescKimber, "labelTotalCapacityDescKimber");
			this.labelTotalCapacityDescKimber.Name = "labelTotalCapacityDescKimber";
			// 
			// labelCtotDataKimber
			// 
			resources.ApplyResources(this.labelCtotDataKimber, "labelCtotDataKimber");
			this.labelCtotDataKimber.Name = "labelCtotDataKimber";
			// 
			// labelSimpleCapacityDescKimber
			// 
			resources.ApplyResources(this.labelSimpleCapacityDescKimber, "labelSimpleCapacityDescKimber");
			this.labelSimpleCapacityDescKimber.Name = "labelSimpleCapacityDescKimber";
			// 
			// labelInFlowCapTotDataKimber
			// 
			resources.ApplyResources(this.labelInFlowCapTotDataKimber, "labelInFlowCapTotDataKimber");
			this.labelInFlowCapTotDataKimber.Name = "labelInFlowCapTotDataKimber";
			// 
			// labelInFlowCapTotKimber
			// 
			resources.ApplyResources(this.labelInFlowCapTotKimber, "labelInFlowCapTotKimber");
			this.labelInFlowCapTotKimber.Name = "labelInFlowCapTotKimber";
			// 
			// labelDeltaMinValKimber
			// 
			resources.ApplyResources(this.labelDeltaMinValKimber, "labelDeltaMinValKimber");
			this.labelDeltaMinValKimber.Name = "labelDeltaMinValKimber";
			// 
			// labelDeltaMinKimber
			// 
			resources.ApplyResources(this.labelDeltaMinKimber, "labelDeltaMinKimber");
			this.labelDeltaMinKimber.Name = "labelDeltaMinKimber";
			// 
			// dataGridViewCapacityKimber
			// 
			resources.ApplyResources(this.dataGridViewCapacityKimber, "dataGridViewCapacityKimber");
			this.dataGridViewCapacityKimber.AllowUserToAddRows = false;
			this.dataGridViewCapacityKimber.AllowUserToDeleteRows = false;
			this.dataGridViewCapacityKimber.AllowUserToResizeColumns = false;
			this.dataGridViewCapacityKimber.AllowUserToResizeRows = false;
			this.dataGridViewCapacityKimber.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle54.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle54.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle54.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle54.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle54.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle54.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle54.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewCapacityKimber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle54;
			this.dataGridViewCapacityKimber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewCapacityKimber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.NameKimber,
			this.FKimber,
			this.FcKimber,
			this.KCalcKimber,
			this.KKimber,
			this.DeltaKimber,
			this.K_sempliceKimber,
			this.QekKimber,
			this.DeltaKKimber});
			this.dataGridViewCapacityKimber.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle55.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle55.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle55.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle55.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle55.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle55.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle55.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewCapacityKimber.DefaultCellStyle = dataGridViewCellStyle55;
			this.dataGridViewCapacityKimber.Name = "dataGridViewCapacityKimber";
			this.dataGridViewCapacityKimber.ReadOnly = true;
			this.dataGridViewCapacityKimber.RowHeadersVisible = false;
			// 
			// NameKimber
			// 
			dataGridViewCellStyle56.BackColor = System.Drawing.SystemColors.Control;
			this.NameKimber.DefaultCellStyle = dataGridViewCellStyle56;
			this.NameKimber.DividerWidth = 2;
			resources.ApplyResources(this.NameKimber, "NameKimber");
			this.NameKimber.Name = "NameKimber";
			this.NameKimber.ReadOnly = true;
			this.NameKimber.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.NameKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// FKimber
			// 
			dataGridViewCellStyle57.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle57.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle57.Format = "N2";
			this.FKimber.DefaultCellStyle = dataGridViewCellStyle57;
			resources.ApplyResources(this.FKimber, "FKimber");
			this.FKimber.MaxInputLength = 10;
			this.FKimber.Name = "FKimber";
			this.FKimber.ReadOnly = true;
			this.FKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// FcKimber
			// 
			dataGridViewCellStyle58.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle58.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle58.Format = "N2";
			this.FcKimber.DefaultCellStyle = dataGridViewCellStyle58;
			resources.ApplyResources(this.FcKimber, "FcKimber");
			this.FcKimber.MaxInputLength = 10;
			this.FcKimber.Name = "FcKimber";
			this.FcKimber.ReadOnly = true;
			this.FcKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// KCalcKimber
			// 
			dataGridViewCellStyle59.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle59.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle59.Format = "N2";
			this.KCalcKimber.DefaultCellStyle = dataGridViewCellStyle59;
			resources.ApplyResources(this.KCalcKimber, "KCalcKimber");
			this.KCalcKimber.MaxInputLength = 10;
			this.KCalcKimber.Name = "KCalcKimber";
			this.KCalcKimber.ReadOnly = true;
			this.KCalcKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// KKimber
			// 
			dataGridViewCellStyle60.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle60.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle60.Format = "N1";
			dataGridViewCellStyle60.NullValue = null;
			this.KKimber.DefaultCellStyle = dataGridViewCellStyle60;
			resources.ApplyResources(this.KKimber, "KKimber");
			this.KKimber.MaxInputLength = 10;
			this.KKimber.Name = "KKimber";
			this.KKimber.ReadOnly = true;
			this.KKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.KKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// DeltaKimber
			// 
			dataGridViewCellStyle61.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle61.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle61.Format = "N2";
			dataGridViewCellStyle61.NullValue = null;
			this.DeltaKimber.DefaultCellStyle = dataGridViewCellStyle61;
			resources.ApplyResources(this.DeltaKimber, "DeltaKimber");
			this.DeltaKimber.MaxInputLength = 10;
			this.DeltaKimber.Name = "DeltaKimber";
			this.DeltaKimber.ReadOnly = true;
			this.DeltaKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DeltaKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// K_sempliceKimber
			// 
			dataGridViewCellStyle62.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle62.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle62.Format = "N1";
			dataGridViewCellStyle62.NullValue = null;
			this.K_sempliceKimber.DefaultCellStyle = dataGridViewCellStyle62;
			resources.ApplyResources(this.K_sempliceKimber, "K_sempliceKimber");
			this.K_sempliceKimber.MaxInputLength = 10;
			this.K_sempliceKimber.Name = "K_sempliceKimber";
			this.K_sempliceKimber.ReadOnly = true;
			this.K_sempliceKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.K_sempliceKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// QekKimber
			// 
			dataGridViewCellStyle63.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle63.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle63.Format = "N1";
			dataGridViewCellStyle63.NullValue = null;
			this.QekKimber.DefaultCellStyle = dataGridViewCellStyle63;
			resources.ApplyResources(this.QekKimber, "QekKimber");
			this.QekKimber.MaxInputLength = 10;
			this.QekKimber.Name = "QekKimber";
			this.QekKimber.ReadOnly = true;
			this.QekKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QekKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// DeltaKKimber
			// 
			dataGridViewCellStyle64.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle64.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle64.Format = "N1";
			dataGridViewCellStyle64.NullValue = null;
			this.DeltaKKimber.DefaultCellStyle = dataGridViewCellStyle64;
			resources.ApplyResources(this.DeltaKKimber, "DeltaKKimber");
			this.DeltaKKimber.MaxInputLength = 10;
			this.DeltaKKimber.Name = "DeltaKKimber";
			this.DeltaKKimber.ReadOnly = true;
			this.DeltaKKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.DeltaKKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewServiceLevelKimber
			// 
			resources.ApplyResources(this.dataGridViewServiceLevelKimber, "dataGridViewServiceLevelKimber");
			this.dataGridViewServiceLevelKimber.AllowUserToAddRows = false;
			this.dataGridViewServiceLevelKimber.AllowUserToDeleteRows = false;
			this.dataGridViewServiceLevelKimber.AllowUserToResizeColumns = false;
			this.dataGridViewServiceLevelKimber.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle65.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle65.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle65.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle65.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle65.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle65.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle65.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewServiceLevelKimber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle65;
			this.dataGridViewServiceLevelKimber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewServiceLevelKimber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.AppNameKimber,
			this.XKimber,
			this.TmKimber,
			this.LmKimber,
			this.LmmKimber,
			this.LMaxKimber,
			this.LMaxmKimber,
			this.LOSKimber});
			this.dataGridViewServiceLevelKimber.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle66.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle66.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle66.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle66.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle66.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle66.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle66.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewServiceLevelKimber.DefaultCellStyle = dataGridViewCellStyle66;
			this.dataGridViewServiceLevelKimber.Name = "dataGridViewServiceLevelKimber";
			this.dataGridViewServiceLevelKimber.ReadOnly = true;
			this.dataGridViewServiceLevelKimber.RowHeadersVisible = false;
			// 
			// AppNameKimber
			// 
			resources.ApplyResources(this.AppNameKimber, "AppNameKimber");
			this.AppNameKimber.Name = "AppNameKimber";
			this.AppNameKimber.ReadOnly = true;
			// 
			// XKimber
			// 
			dataGridViewCellStyle67.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle67.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle67.Format = "N2";
			dataGridViewCellStyle67.NullValue = null;
			this.XKimber.DefaultCellStyle = dataGridViewCellStyle67;
			resources.ApplyResources(this.XKimber, "XKimber");
			this.XKimber.MaxInputLength = 10;
			this.XKimber.Name = "XKimber";
			this.XKimber.ReadOnly = true;
			this.XKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// TmKimber
			// 
			dataGridViewCellStyle68.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle68.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle68.Format = "N1";
			dataGridViewCellStyle68.NullValue = null;
			this.TmKimber.DefaultCellStyle = dataGridViewCellStyle68;
			resources.ApplyResources(this.TmKimber, "TmKimber");
			this.TmKimber.MaxInputLength = 10;
			this.TmKimber.Name = "TmKimber";
			this.TmKimber.ReadOnly = true;
			this.TmKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LmKimber
			// 
			dataGridViewCellStyle69.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle69.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle69.Format = "N1";
			dataGridViewCellStyle69.NullValue = null;
			this.LmKimber.DefaultCellStyle = dataGridViewCellStyle69;
			resources.ApplyResources(this.LmKimber, "LmKimber");
			this.LmKimber.MaxInputLength = 10;
			this.LmKimber.Name = "LmKimber";
			this.LmKimber.ReadOnly = true;
			this.LmKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LmmKimber
			// 
			dataGridViewCellStyle70.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle70.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle70.Format = "N1";
			dataGridViewCellStyle70.NullValue = null;
			this.LmmKimber.DefaultCellStyle = dataGridViewCellStyle70;
			resources.ApplyResources(this.LmmKimber, "LmmKimber");
			this.LmmKimber.MaxInputLength = 10;
			this.LmmKimber.Name = "LmmKimber";
			this.LmmKimber.ReadOnly = true;
			this.LmmKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LMaxKimber
			// 
			dataGridViewCellStyle71.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle71.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle71.Format = "N1";
			dataGridViewCellStyle71.NullValue = null;
			this.LMaxKimber.DefaultCellStyle = dataGridViewCellStyle71;
			resources.ApplyResources(this.LMaxKimber, "LMaxKimber");
			this.LMaxKimber.MaxInputLength = 10;
			this.LMaxKimber.Name = "LMaxKimber";
			this.LMaxKimber.ReadOnly = true;
			this.LMaxKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LMaxmKimber
			// 
			dataGridViewCellStyle72.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle72.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle72.Format = "N1";
			dataGridViewCellStyle72.NullValue = null;
			this.LMaxmKimber.DefaultCellStyle = dataGridViewCellStyle72;
			resources.ApplyResources(this.LMaxmKimber, "LMaxmKimber");
			this.LMaxmKimber.MaxInputLength = 10;
			this.LMaxmKimber.Name = "LMaxmKimber";
			this.LMaxmKimber.ReadOnly = true;
			this.LMaxmKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// LOSKimber
			// 
			dataGridViewCellStyle73.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle73.BackColor = System.Drawing.SystemColors.Control;
			this.LOSKimber.DefaultCellStyle = dataGridViewCellStyle73;
			resources.ApplyResources(this.LOSKimber, "LOSKimber");
			this.LOSKimber.MaxInputLength = 1;
			this.LOSKimber.Name = "LOSKimber";
			this.LOSKimber.ReadOnly = true;
			this.LOSKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// dataGridViewTotCapKimber
			// 
			resources.ApplyResources(this.dataGridViewTotCapKimber, "dataGridViewTotCapKimber");
			this.dataGridViewTotCapKimber.AllowUserToAddRows = false;
			this.dataGridViewTotCapKimber.AllowUserToDeleteRows = false;
			this.dataGridViewTotCapKimber.AllowUserToResizeColumns = false;
			this.dataGridViewTotCapKimber.AllowUserToResizeRows = false;
			this.dataGridViewTotCapKimber.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.EnableAlwaysIncludeHeaderText;
			dataGridViewCellStyle74.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle74.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle74.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle74.ForeColor = System.Drawing.SystemColors.WindowText;
			dataGridViewCellStyle74.SelectionBackColor = System.Drawing.SystemColors.Highlight;
			dataGridViewCellStyle74.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
			dataGridViewCellStyle74.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.dataGridViewTotCapKimber.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle74;
			this.dataGridViewTotCapKimber.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
			this.dataGridViewTotCapKimber.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.QAstEKimber});
			this.dataGridViewTotCapKimber.ContextMenuStrip = this.contextMenuStripCopy;
			dataGridViewCellStyle75.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle75.BackColor = System.Drawing.SystemColors.Window;
			dataGridViewCellStyle75.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle75.ForeColor = System.Drawing.SystemColors.ControlText;
			dataGridViewCellStyle75.SelectionBackColor = System.Drawing.Color.Cyan;
			dataGridViewCellStyle75.SelectionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			dataGridViewCellStyle75.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTotCapKimber.DefaultCellStyle = dataGridViewCellStyle75;
			this.dataGridViewTotCapKimber.Name = "dataGridViewTotCapKimber";
			this.dataGridViewTotCapKimber.ReadOnly = true;
			this.dataGridViewTotCapKimber.RowHeadersVisible = false;
			// 
			// QAstEKimber
			// 
			dataGridViewCellStyle76.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle76.BackColor = System.Drawing.SystemColors.Control;
			dataGridViewCellStyle76.Format = "N1";
			dataGridViewCellStyle76.NullValue = null;
			this.QAstEKimber.DefaultCellStyle = dataGridViewCellStyle76;
			resources.ApplyResources(this.QAstEKimber, "QAstEKimber");
			this.QAstEKimber.MaxInputLength = 7;
			this.QAstEKimber.Name = "QAstEKimber";
			this.QAstEKimber.ReadOnly = true;
			this.QAstEKimber.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.QAstEKimber.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// labelTotalCapKimber
			// 
			resources.ApplyResources(this.labelTotalCapKimber, "labelTotalCapKimber");
			this.labelTotalCapKimber.Name = "labelTotalCapKimber";
			// 
			// labelLOSKimber
			// 
			resources.ApplyResources(this.labelLOSKimber, "labelLOSKimber");
			this.labelLOSKimber.Name = "labelLOSKimber";
			// 
			// labelAppCapacityKimber
			// 
			resources.ApplyResources(this.labelAppCapacityKimber, "labelAppCapacityKimber");
			this.labelAppCapacityKimber.Name = "labelAppCapacityKimber";
			// 
			// tabPageSimula
			// 
			resources.ApplyResources(this.tabPageSimula, "tabPageSimula");
			this.tabPageSimula.BackColor = System.Drawing.SystemColors.Control;
			this.tabPageSimula.Controls.Add(this.groupBoxReg);
			this.tabPageSimula.Controls.Add(this.groupBoxPlay);
			this.tabPageSimula.Name = "tabPageSimula";
			// 
			// groupBoxReg
			// 
			resources.ApplyResources(this.groupBoxReg, "groupBoxReg");
			this.groupBoxReg.Controls.Add(this.labelLarge);
			this.groupBoxReg.Controls.Add(this.labelMedium);
			this.groupBoxReg.Controls.Add(this.labelSmall);
			this.groupBoxReg.Controls.Add(this.trackBarDimWinReg);
			this.groupBoxReg.Controls.Add(this.labelDimWinReg);
			this.groupBoxReg.Controls.Add(this.labelAviFile);
			this.groupBoxReg.Controls.Add(this.buttonAviFile);
			this.groupBoxReg.Controls.Add(this.checkBoxAvi);
			this.groupBoxReg.Name = "groupBoxReg";
			this.groupBoxReg.TabStop = false;
			// 
			// labelLarge
			// 
			resources.ApplyResources(this.labelLarge, "labelLarge");
			this.labelLarge.Name = "labelLarge";
			// 
			// labelMedium
			// 
			resources.ApplyResources(this.labelMedium, "labelMedium");
			this.labelMedium.Name = "labelMedium";
			// 
			// labelSmall
			// 
			resources.ApplyResources(this.labelSmall, "labelSmall");
			this.labelSmall.Name = "labelSmall";
			// 
			// trackBarDimWinReg
			// 
			resources.ApplyResources(this.trackBarDimWinReg, "trackBarDimWinReg");
			this.trackBarDimWinReg.LargeChange = 1;
			this.trackBarDimWinReg.Maximum = 3;
			this.trackBarDimWinReg.Minimum = 1;
			this.trackBarDimWinReg.Name = "trackBarDimWinReg";
			this.trackBarDimWinReg.Value = 2;
			// 
			// labelDimWinReg
			// 
			resources.ApplyResources(this.labelDimWinReg, "labelDimWinReg");
			this.labelDimWinReg.Name = "labelDimWinReg";
			// 
			// labelAviFile
			// 
			resources.ApplyResources(this.labelAviFile, "labelAviFile");
			this.labelAviFile.Name = "labelAviFile";
			// 
			// buttonAviFile
			// 
			resources.ApplyResources(this.buttonAviFile, "buttonAviFile");
			this.buttonAviFile.Name = "buttonAviFile";
			this.buttonAviFile.UseVisualStyleBackColor = true;
			this.buttonAviFile.Click += new System.EventHandler(this.buttonAviFile_Click);
			// 
			// checkBoxAvi
			// 
			resources.ApplyResources(this.checkBoxAvi, "checkBoxAvi");
			this.checkBoxAvi.Name = "checkBoxAvi";
			this.checkBoxAvi.UseVisualStyleBackColor = true;
			this.checkBoxAvi.CheckedChanged += new System.EventHandler(this.checkBoxAvi_CheckedChanged);
			// 
			// groupBoxPlay
			// 
			resources.ApplyResources(this.groupBoxPlay, "groupBoxPlay");
			this.groupBoxPlay.Controls.Add(this.labelMedio);
			this.groupBoxPlay.Controls.Add(this.numericUpDownScala);
			this.groupBoxPlay.Controls.Add(this.labelScala);
			this.groupBoxPlay.Controls.Add(this.buttonRiproduci);
			this.groupBoxPlay.Controls.Add(this.labelVelocita);
			this.groupBoxPlay.Controls.Add(this.labelVeloce);
			this.groupBoxPlay.Controls.Add(this.labelLento);
			this.groupBoxPlay.Controls.Add(this.trackBarVelocita);
			this.groupBoxPlay.Name = "groupBoxPlay";
			this.groupBoxPlay.TabStop = false;
			// 
			// labelMedio
			// 
			resources.ApplyResources(this.labelMedio, "labelMedio");
			this.labelMedio.Name = "labelMedio";
			// 
			// numericUpDownScala
			// 
			resources.ApplyResources(this.numericUpDownScala, "numericUpDownScala");
			this.numericUpDownScala.Maximum = new decimal(new int[] {
			8,
			0,
			0,
			0});
			this.numericUpDownScala.Minimum = new decimal(new int[] {
			2,
			0,
			0,
			0});
			this.numericUpDownScala.Name = "numericUpDownScala";
			this.numericUpDownScala.Value = new decimal(new int[] {
			5,
			0,
			0,
			0});
			// 
			// labelScala
			// 
			resources.ApplyResources(this.labelScala, "labelScala");
			this.labelScala.Name = "labelScala";
			// 
			// buttonRiproduci
			// 
			resources.ApplyResources(this.buttonRiproduci, "buttonRiproduci");
			this.buttonRiproduci.Name = "buttonRiproduci";
			this.buttonRiproduci.UseVisualStyleBackColor = true;
			this.buttonRiproduci.Click += new System.EventHandler(this.buttonRiproduci_Click);
			// 
			// labelVelocita
			// 
			resources.ApplyResources(this.labelVelocita, "labelVelocita");
			this.labelVelocita.Name = "labelVelocita";
			// 
			// labelVeloce
			// 
			resources.ApplyResources(this.labelVeloce, "labelVeloce");
			this.labelVeloce.Name = "labelVeloce";
			// 
			// labelLento
			// 
			resources.ApplyResources(this.labelLento, "labelLento");
			this.labelLento.Name = "labelLento";
			// 
			// trackBarVelocita
			// 
			resources.ApplyResources(this.trackBarVelocita, "trackBarVelocita");
			this.trackBarVelocita.LargeChange = 3;
			this.trackBarVelocita.Maximum = 3;
			this.trackBarVelocita.Minimum = 1;
			this.trackBarVelocita.Name = "trackBarVelocita";
			this.trackBarVelocita.Value = 1;
			// 
			// printDocumentData
			// 
			this.printDocumentData.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocumentData_PrintPage);
			// 
			// labelApproaches
			// 
			resources.ApplyResources(this.labelApproaches, "labelApproaches");
			this.labelApproaches.Name = "labelApproaches";
			// 
			// menuStripMain
			// 
			resources.ApplyResources(this.menuStripMain, "menuStripMain");
			this.menuStripMain.ImageScalingSize = new System.Drawing.Size(20, 20);
			this.menuStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.fileToolStripMenuItem,
			this.aiutoToolStripMenuItem});
			this.menuStripMain.Name = "menuStripMain";
			// 
			// fileToolStripMenuItem
			// 
			resources.ApplyResources(this.fileToolStripMenuItem, "fileToolStripMenuItem");
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.nuovoToolStripMenuItem,
			this.apriToolStripMenuItem,
			this.salvaToolStripMenuItem,
			this.salvaComeToolStripMenuItem,
			this.esportaToolStripMenuItem,
			this.toolStripSeparator1,
			this.impostaPaginaToolStripMenuItem,
			this.stampaToolStripMenuItem,
			this.toolStripSeparator2,
			this.esciToolStripMenuItem});
			this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
			// 
			// nuovoToolStripMenuItem
			// 
			resources.ApplyResources(this.nuovoToolStripMenuItem, "nuovoToolStripMenuItem");
			this.nuovoToolStripMenuItem.Name = "nuovoToolStripMenuItem";
			this.nuovoToolStripMenuItem.Click += new System.EventHandler(this.nuovoToolStripMenuItem_Click);
			// 
			// apriToolStripMenuItem
			// 
			resources.ApplyResources(this.apriToolStripMenuItem, "apriToolStripMenuItem");
			this.apriToolStripMenuItem.Name = "apriToolStripMenuItem";
			this.apriToolStripMenuItem.Click += new System.EventHandler(this.apriToolStripMenuItem_Click);
			// 
			// salvaToolStripMenuItem
			// 
			resources.ApplyResources(this.salvaToolStripMenuItem, "salvaToolStripMenuItem");
			this.salvaToolStripMenuItem.Name = "salvaToolStripMenuItem";
			this.salvaToolStripMenuItem.Click += new System.EventHandler(this.salvaToolStripMenuItem_Click);
			// 
			// salvaComeToolStripMenuItem
			// 
			resources.ApplyResources(this.salvaComeToolStripMenuItem, "salvaComeToolStripMenuItem");
			this.salvaComeToolStripMenuItem.Name = "salvaComeToolStripMenuItem";
			this.salvaComeToolStripMenuItem.Click += new System.EventHandler(this.salvaComeToolStripMenuItem_Click);
			// 
			// esportaToolStripMenuItem
			// 
			resources.ApplyResources(this.esportaToolStripMenuItem, "esportaToolStripMenuItem");
			this.esportaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.wordToolStripMenuItem,
			this.excelToolStripMenuItem,
			this.hTMLToolStripMenuItem});
			this.esportaToolStripMenuItem.Name = "esportaToolStripMenuItem";
			// 
			// wordToolStripMenuItem
			// 
			resources.ApplyResources(this.wordToolStripMenuItem, "wordToolStripMenuItem");
			this.wordToolStripMenuItem.Name = "wordToolStripMenuItem";
			this.wordToolStripMenuItem.Click += new System.EventHandler(this.wordToolStripMenuItem_Click);
			// 
			// excelToolStripMenuItem
			// 
			resources.ApplyResources(this.excelToolStripMenuItem, "excelToolStripMenuItem");
			this.excelToolStripMenuItem.Name = "excelToolStripMenuItem";
			this.excelToolStripMenuItem.Click += new System.EventHandler(this.excelToolStripMenuItem_Click);
			// 
			// hTMLToolStripMenuItem
			// 
			resources.ApplyResources(this.hTMLToolStripMenuItem, "hTMLToolStripMenuItem");
			this.hTMLToolStripMenuItem.Name = "hTMLToolStripMenuItem";
			this.hTMLToolStripMenuItem.Click += new System.EventHandler(this.hTMLToolStripMenuItem_Click);
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// impostaPaginaToolStripMenuItem
			// 
			resources.ApplyResources(this.impostaPaginaToolStripMenuItem, "impostaPaginaToolStripMenuItem");
			this.impostaPaginaToolStripMenuItem.Name = "impostaPaginaToolStripMenuItem";
			this.impostaPaginaToolStripMenuItem.Click += new System.EventHandler(this.impostaPaginaToolStripMenuItem_Click);
			// 
			// stampaToolStripMenuItem
			// 
			resources.ApplyResources(this.stampaToolStripMenuItem, "stampaToolStripMenuItem");
			this.stampaToolStripMenuItem.Name = "stampaToolStripMenuItem";
			this.stampaToolStripMenuItem.Click += new System.EventHandler(this.stampaToolStripMenuItem_Click);
			// 
			// toolStripSeparator2
			// 
			resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			// 
			// esciToolStripMenuItem
			// 
			resources.ApplyResources(this.esciToolStripMenuItem, "esciToolStripMenuItem");
			this.esciToolStripMenuItem.Name = "esciToolStripMenuItem";
			this.esciToolStripMenuItem.Click += new System.EventHandler(this.esciToolStripMenuItem_Click);
			// 
			// aiutoToolStripMenuItem
			// 
			resources.ApplyResources(this.aiutoToolStripMenuItem, "aiutoToolStripMenuItem");
			this.aiutoToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.guidaToolStripMenuItem,
			this.toolStripSeparator3,
			this.informazioniToolStripMenuItem});
			this.aiutoToolStripMenuItem.Name = "aiutoToolStripMenuItem";
			// 
			// guidaToolStripMenuItem
			// 
			resources.ApplyResources(this.guidaToolStripMenuItem, "guidaToolStripMenuItem");
			this.guidaToolStripMenuItem.Name = "guidaToolStripMenuItem";
			this.guidaToolStripMenuItem.Click += new System.EventHandler(this.guidaToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			// 
			// informazioniToolStripMenuItem
			// 
			resources.ApplyResources(this.informazioniToolStripMenuItem, "informazioniToolStripMenuItem");
			this.informazioniToolStripMenuItem.Name = "informazioniToolStripMenuItem";
			this.informazioniToolStripMenuItem.Click += new System.EventHandler(this.informazioniToolStripMenuItem_Click);
			// 
			// labelGraphicWait
			// 
			resources.ApplyResources(this.labelGraphicWait, "labelGraphicWait");
			this.labelGraphicWait.Name = "labelGraphicWait";
			// 
			// labelGraphicLmm
			// 
			resources.ApplyResources(this.labelGraphicLmm, "labelGraphicLmm");
			this.labelGraphicLmm.Name = "labelGraphicLmm";
			// 
			// labelGraphicCap
			// 
			resources.ApplyResources(this.labelGraphicCap, "labelGraphicCap");
			this.labelGraphicCap.Name = "labelGraphicCap";
			// 
			// comboBoxTypeGraphWait
			// 
			resources.ApplyResources(this.comboBoxTypeGraphWait, "comboBoxTypeGraphWait");
			this.comboBoxTypeGraphWait.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypeGraphWait.FormattingEnabled = true;
			this.comboBoxTypeGraphWait.Items.AddRange(new object[] {
			resources.GetString("comboBoxTypeGraphWait.Items"),
			resources.GetString("comboBoxTypeGraphWait.Items1")});
			this.comboBoxTypeGraphWait.Name = "comboBoxTypeGraphWait";
			this.comboBoxTypeGraphWait.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypeGraphWait_SelectedIndexChanged);
			// 
			// comboBoxTypeGraphLmm
			// 
			resources.ApplyResources(this.comboBoxTypeGraphLmm, "comboBoxTypeGraphLmm");
			this.comboBoxTypeGraphLmm.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypeGraphLmm.FormattingEnabled = true;
			this.comboBoxTypeGraphLmm.Items.AddRange(new object[] {
			resources.GetString("comboBoxTypeGraphLmm.Items"),
			resources.GetString("comboBoxTypeGraphLmm.Items1")});
			this.comboBoxTypeGraphLmm.Name = "comboBoxTypeGraphLmm";
			this.comboBoxTypeGraphLmm.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypeGraphLmm_SelectedIndexChanged);
			// 
			// comboBoxTypeGraphCap
			// 
			resources.ApplyResources(this.comboBoxTypeGraphCap, "comboBoxTypeGraphCap");
			this.comboBoxTypeGraphCap.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypeGraphCap.FormattingEnabled = true;
			this.comboBoxTypeGraphCap.Items.AddRange(new object[] {
			resources.GetString("comboBoxTypeGraphCap.Items"),
			resources.GetString("comboBoxTypeGraphCap.Items1")});
			this.comboBoxTypeGraphCap.Name = "comboBoxTypeGraphCap";
			this.comboBoxTypeGraphCap.SelectedIndexChanged += new System.EventHandler(this.comboBoxTypeGraphCap_SelectedIndexChanged);
			// 
			// graphicCap
			// 
			resources.ApplyResources(this.graphicCap, "graphicCap");
			this.graphicCap.Approaches = new string[] {
			null};
			this.graphicCap.BackColor = System.Drawing.Color.White;
			this.graphicCap.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.graphicCap.Categories = 1;
			this.graphicCap.Colors = new System.Drawing.Color[] {
			System.Drawing.Color.Empty};
			this.graphicCap.LabelFont = new System.Drawing.Font("Verdana", 6F);
			this.graphicCap.LOSref = null;
			this.graphicCap.MaxY = 10F;
			this.graphicCap.Name = "graphicCap";
			this.graphicCap.PrintColors = false;
			this.graphicCap.Serie = new System.Collections.Generic.List<float[]>();
			this.graphicCap.SerieName = new string[] {
			null};
			this.graphicCap.StepY = 1F;
			this.graphicCap.TypeDraw = CapacitaRotatorieLib.GraphType.Method;
			// 
			// graphicWait
			// 
			resources.ApplyResources(this.graphicWait, "graphicWait");
			this.graphicWait.Approaches = new string[] {
			null};
			this.graphicWait.BackColor = System.Drawing.Color.White;
			this.graphicWait.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.graphicWait.Categories = 1;
			this.graphicWait.Colors = new System.Drawing.Color[] {
			System.Drawing.Color.Empty};
			this.graphicWait.LabelFont = new System.Drawing.Font("Verdana", 6F);
			this.graphicWait.LOSref = null;
			this.graphicWait.MaxY = 10F;
			this.graphicWait.Name = "graphicWait";
			this.graphicWait.PrintColors = false;
			this.graphicWait.Serie = new System.Collections.Generic.List<float[]>();
			this.graphicWait.SerieName = new string[] {
			null};
			this.graphicWait.StepY = 1F;
			this.graphicWait.TypeDraw = CapacitaRotatorieLib.GraphType.Method;
			// 
			// flowDiagramComp
			// 
			resources.ApplyResources(this.flowDiagramComp, "flowDiagramComp");
			this.flowDiagramComp.BackColor = System.Drawing.Color.White;
			this.flowDiagramComp.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.flowDiagramComp.LocalFont = new System.Drawing.Font("Arial", 8F);
			this.flowDiagramComp.Name = "flowDiagramComp";
			this.flowDiagramComp.DoubleClick += new System.EventHandler(this.flowDiagramComp_DoubleClick);
			// 
			// graphicLmm
			// 
			resources.ApplyResources(this.graphicLmm, "graphicLmm");
			this.graphicLmm.Approaches = new string[] {
			null};
			this.graphicLmm.BackColor = System.Drawing.Color.White;
			this.graphicLmm.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.graphicLmm.Categories = 1;
			this.graphicLmm.Colors = new System.Drawing.Color[] {
			System.Drawing.Color.Empty};
			this.graphicLmm.LabelFont = new System.Drawing.Font("Verdana", 6F);
			this.graphicLmm.LOSref = null;
			this.graphicLmm.MaxY = 10F;
			this.graphicLmm.Name = "graphicLmm";
			this.graphicLmm.PrintColors = false;
			this.graphicLmm.Serie = new System.Collections.Generic.List<float[]>();
			this.graphicLmm.SerieName = new string[] {
			null};
			this.graphicLmm.StepY = 1F;
			this.graphicLmm.TypeDraw = CapacitaRotatorieLib.GraphType.Method;
			// 
			// CapacitaRotatorieForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.menuStripMain);
			this.Controls.Add(this.tabControl);
			this.Controls.Add(this.comboBoxTypeGraphCap);
			this.Controls.Add(this.comboBoxRing);
			this.Controls.Add(this.numericUpDownApproachNum);
			this.Controls.Add(this.graphicCap);
			this.Controls.Add(this.labelGraphicCap);
			this.Controls.Add(this.labelApproaches);
			this.Controls.Add(this.labelRing);
			this.Controls.Add(this.labelFlowDiag);
			this.Controls.Add(this.comboBoxTypeGraphLmm);
			this.Controls.Add(this.comboBoxTypeGraphWait);
			this.Controls.Add(this.graphicLmm);
			this.Controls.Add(this.graphicWait);
			this.Controls.Add(this.labelGraphicWait);
			this.Controls.Add(this.labelGraphicLmm);
			this.Controls.Add(this.flowDiagramComp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MainMenuStrip = this.menuStripMain;
			this.MaximizeBox = false;
			this.Name = "CapacitaRotatorieForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Load += new System.EventHandler(this.CapacitaRotatorieForm_Load);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownApproachNum)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeometry)).EndInit();
			this.tabControl.ResumeLayout(false);
			this.tabPageGeometry.ResumeLayout(false);
			this.tabPageGeometry.PerformLayout();
			this.tabControlMethodGeom.ResumeLayout(false);
			this.tabPageGeomSetra.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxSetra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeomSetra)).EndInit();
			this.tabPageGeomKimber.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxKimber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGeomKimber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRaggio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRingWidth)).EndInit();
			this.tabPageFlowDistr.ResumeLayout(false);
			this.tabPageFlowDistr.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewRingFlow)).EndInit();
			this.contextMenuStripCopy.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewOutFlow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewInFlow)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewFlowMatrix)).EndInit();
			this.contextMenuStripFlowMatrix.ResumeLayout(false);
			this.tabPageSetra.ResumeLayout(false);
			this.tabPageSetra.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewServiceLevelSetra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTotCapSetra)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapacitySetra)).EndInit();
			this.tabPageKimber.ResumeLayout(false);
			this.tabPageKimber.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewCapacityKimber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewServiceLevelKimber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewTotCapKimber)).EndInit();
			this.tabPageSimula.ResumeLayout(false);
			this.groupBoxReg.ResumeLayout(false);
			this.groupBoxReg.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarDimWinReg)).EndInit();
			this.groupBoxPlay.ResumeLayout(false);
			this.groupBoxPlay.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownScala)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarVelocita)).EndInit();
			this.menuStripMain.ResumeLayout(false);
			this.menuStripMain.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
