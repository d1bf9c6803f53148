/*
 * Modal dialog that takes print choices from the caller through its properties, shows them on Load
 * in text boxes, check boxes, a combo box and a checkbox tree, and rebuilds the properties from
 * those controls when OK is clicked. The caller sets the properties before the form loads and
 * reads them back after an OK result, because only the OK handler writes them. The tree pushes a
 * parent's check state down to its children through AfterCheck. The _updateCheck field switches
 * that cascade off while Load restores a saved selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Form per la gestione di opzioni di ordine operativo per la stampa dei dati
    /// </summary>
    public class FormPrintData : System.Windows.Forms.Form
    {
        /// <summary>
        /// Graph type set by the caller through GType before the form loads, and rewritten from the
        /// combo box on OK.
        /// </summary>
        private GraphType          _gType;
        /// <summary>
        /// Flags for each printable section. Load turns each true flag into checked tree nodes, and
        /// OK rebuilds the flags from the tree.
        /// </summary>
        private PrintOptions       _printOptions;

        #region struttura form
        private System.ComponentModel.IContainer components;
        private Label                   labelHeader;
        private TextBox                 textBoxHeader;
        private Label                   labelFooter;
        /// <summary>
        /// Footer text box: Load fills it from PrintFooter and OK copies it back there.
        /// </summary>
        private TextBox                 textBoxNote;
        private Button                  buttonExit;
        private Button                  buttonOk;
        /// <summary>
        /// Checkbox tree with four roots: NodeGeomFlows; NodeSetra and NodeKimber, each holding a
        /// data node and a graph group of three diagrams; and NodeGeneralDiagrams with four
        /// children. Every handler looks nodes up by the Name strings assigned in
        /// InitializeComponent, so renaming a node means changing each of those strings.
        /// </summary>
        private TreeView                treeViewPrint;
        private Label                   labelPages;
        private CheckBox checkBoxPageNumber;
        private Label                   labelGraphType;
        /// <summary>
        /// Drop-down list of two resource items. OK reads index 0 as GraphType.Method and any other
        /// index as GraphType.Approach.
        /// </summary>
        private ComboBox                comboBoxGraphType;
        private Button buttonHeaders;
        private CheckBox checkBoxLegend;
        #endregion
        #region Gestione delle proprietà pubbliche
        /// <summary>
        /// Intestazione di stampa
        /// </summary>
        public string PrintHeader { get { return _printHeader; } set { _printHeader = value; } }

        /// <summary>
        /// Piè di pagina di stampa
        /// </summary>
        public string PrintFooter { get { return _printFooter; } set { _printFooter = value; } }
        /// <summary>
        /// Vero se richiesta la numerazione delle pagine
        /// </summary>
        public bool ShowNumber { get { return _showNumber; } set { _showNumber = value; } }

        /// <summary>
        /// Vero se le legende sono richieste
        /// </summary>
        public bool HasLegend { get { return _hasLegend; } set { _hasLegend = value; } }
        /// <summary>
        /// Tipo di grafici da stampare
        /// </summary>
        public GraphType GType { get { return _gType; } set { _gType = value; } }

        /// <summary>
        /// Opzioni di stampa risultati
        /// </summary>
        public PrintOptions PrintOptions { get { return _printOptions; } set { _printOptions = value; } }
        #endregion
        #region Dati privati
        /// <summary>
        /// Gate for the AfterCheck cascade. It is true except during Load, where it is turned off
        /// so that restoring a parent node does not also check children the caller did not select.
        /// </summary>
        private bool                _updateCheck = true;
        /// <summary>
        /// Defaults when the caller sets nothing: empty header and footer, with page numbers and
        /// legends on.
        /// </summary>
        private string              _printHeader = "";
        private string              _printFooter = "";
        private bool                _showNumber = true;
        private bool                _hasLegend = true;
        #endregion
        #region Costruttore
        /// <summary>
        /// Builds the controls only. Assign the properties after construction and before the form
        /// is shown, because Load copies them into the controls.
        /// </summary>
        public FormPrintData()
        {
            InitializeComponent();
        }
        #endregion
        #region Gestione eventi finestra
        /// <summary>
        /// Chiusura della finestra e ricezione dei comandi di stampa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            // Ricava opzioni di stampa
            _printOptions = default(PrintOptions);
            // The options were reset just above, and the tree walk below only ever sets flags to
            // true, so a flag ends true only if its node is checked now. The dialog closes with OK
            // after this handler returns. Cancel leaves every property as the caller set it.
            _printHeader = textBoxHeader.Text;
            _printFooter = textBoxNote.Text;
            _showNumber = checkBoxPageNumber.Checked;
            _hasLegend = checkBoxLegend.Checked;
            if (comboBoxGraphType.SelectedIndex == 0)
                _gType = GraphType.Method;
            else
                _gType = GraphType.Approach;

            // Walks the tree three levels deep and matches nodes by Name, not by position. At the
            // root only NodeGeomFlows and NodeGeneralDiagrams map to flags; NodeSetra and
            // NodeKimber set nothing of their own.
            foreach (TreeNode nodeLev0 in treeViewPrint.Nodes)
            {
                if (nodeLev0.Name == "NodeGeomFlows")
                {
                    if(nodeLev0.Checked)
                    _printOptions.GeometryFlows = true;
                }
                if (nodeLev0.Name == "NodeGeneralDiagrams")
                {
                    if (nodeLev0.Checked)
                        _printOptions.GenGraph = true;
                }
                // Second level: the two data nodes and the four general-diagram children set
                // flags. The NodeSetraGraph and NodeKimberGraph group nodes only hold diagram
                // nodes and set nothing themselves.
                foreach (TreeNode nodeLev1 in nodeLev0.Nodes)
                {
                    if (nodeLev1.Name == "NodeSetraData")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.SetraData = true;
                    }
                    if (nodeLev1.Name == "NodeKimberData")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.KimberData = true;
                    }
                    if (nodeLev1.Name == "NodeGraphFlow")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.GenGraphFlow = true;
                    }
                    if (nodeLev1.Name == "NodeGraphTime")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.GenGraphTime = true;
                    }
                    if (nodeLev1.Name == "NodeGraphLength")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.GenGraphLength = true;
                    }
                    if (nodeLev1.Name == "NodeGraphCap")
                    {
                        if (nodeLev1.Checked)
                            _printOptions.GenGraphCap = true;
                    }

                    // Third level holds the diagram nodes of the NodeSetra and NodeKimber graph
                    // groups.
                    foreach (TreeNode nodeLev2 in nodeLev1.Nodes)
                    {
                        if (nodeLev2.Name == "NodeSetraDiagTime")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.SetraGraphTime = true;
                        }
                        if (nodeLev2.Name == "NodeSetraDiagLength")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.SetraGraphLength = true;
                        }
                        if (nodeLev2.Name == "NodeSetraDiagCap")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.SetraGraphCap = true;
                        }
                        if (nodeLev2.Name == "NodeKimberDiagTime")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.KimberGraphTime = true;
                        }
                        if (nodeLev2.Name == "NodeKimberDiagLength")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.KimberGraphLength = true;
                        }
                        if (nodeLev2.Name == "NodeKimberDiagCap")
                        {
                            if (nodeLev2.Checked)
                                _printOptions.KimberGraphCap = true;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Copies the properties into the controls when the form loads. Each true flag checks its
        /// node and every ancestor on its path, so the tree shows which groups hold a selection.
        /// GenGraph is not read here; NodeGeneralDiagrams is checked only through its children's
        /// flags. A Nodes[...] lookup with a name absent from InitializeComponent returns null, and
        /// the .Checked access that follows then throws.
        /// </summary>
        private void FormPrintData_Load(object sender, System.EventArgs e)
        {
            // Attiva le opzioni di stampa in funzione di quelle ricevute
            textBoxHeader.Text = _printHeader;
            textBoxNote.Text = _printFooter;
            checkBoxPageNumber.Checked = _showNumber;
            checkBoxLegend.Checked = _hasLegend;
            // Turns the cascade off while restoring. With it on, a lone SetraGraphTime flag would
            // check NodeSetra, which would also check NodeSetraData. Checking NodeSetraGraph would
            // then check all three Setra diagrams, so the restored selection would grow.
            _updateCheck = false;
            if (_printOptions.GeometryFlows)
            {
                treeViewPrint.Nodes["NodeGeomFlows"].Checked = true;
            }
            if (_printOptions.SetraData)
            {
                // With the cascade off, parent and child can be checked in either order; the
                // blocks below use both orders.
                treeViewPrint.Nodes["NodeSetra"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraData"].Checked = true;
            }
            if (_printOptions.KimberData)
            {
                treeViewPrint.Nodes["NodeKimber"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberData"].Checked = true;
            }
            if (_printOptions.GenGraphFlow)
            {
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphFlow"].Checked = true;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Checked = true;
            }
            if (_printOptions.GenGraphTime)
            {
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphTime"].Checked = true;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Checked = true;
            }
            if (_printOptions.GenGraphLength)
            {
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphLength"].Checked = true;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Checked = true;
            }
            if (_printOptions.GenGraphCap)
            {
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphCap"].Checked = true;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Checked = true;
            }
            if (_printOptions.SetraGraphTime)
            {
                treeViewPrint.Nodes["NodeSetra"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagTime"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Checked = true;
            }
            if (_printOptions.SetraGraphLength)
            {
                treeViewPrint.Nodes["NodeSetra"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagLength"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Checked = true;
            }
            if (_printOptions.SetraGraphCap)
            {
                treeViewPrint.Nodes["NodeSetra"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagCap"].Checked = true;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Checked = true;
            }
            if (_printOptions.KimberGraphTime)
            {
                treeViewPrint.Nodes["NodeKimber"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagTime"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Checked = true;
            }
            if (_printOptions.KimberGraphLength)
            {
                treeViewPrint.Nodes["NodeKimber"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagLength"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Checked = true;
            }
            if (_printOptions.KimberGraphCap)
            {
                treeViewPrint.Nodes["NodeKimber"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagCap"].Checked = true;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Checked = true;
            }
            // Selects the combo item whose index equals the integer value of _gType.
            comboBoxGraphType.SelectedIndex = (int)_gType;
            // Cascade back on, so the user's clicks from now on reach the children.
            _updateCheck = true;
        }
        /// <summary>
        /// Gestione scelta voci di stampa
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewPrint_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // Filtro eventi
            if(!_updateCheck)
                return;
            // Analisi evento Check treeview
            if (e.Node.Name == "NodeGeneralDiagrams")
            {
                // Setting a child's Checked raises AfterCheck again for that child, so the cascade
                // recurses. Checking NodeSetra sets NodeSetraGraph, whose own event then sets its
                // three diagrams. Propagation only goes downward: checking or clearing a child
                // never changes its parent. Leaf nodes match no branch and fall through.
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphFlow"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphTime"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphLength"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeGeneralDiagrams"].Nodes["NodeGraphCap"].Checked =
                    e.Node.Checked;
                return;
            }
            // The Setra root copies its state to its data node and graph group; the group's own
            // event then reaches the diagrams.
            if (e.Node.Name == "NodeSetra")
            {
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraData"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Checked =
                    e.Node.Checked;
                return;
            }
            // Reached either by a user click on the group or recursively from the NodeSetra
            // branch.
            if (e.Node.Name == "NodeSetraGraph")
            {
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagTime"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagLength"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeSetra"].Nodes["NodeSetraGraph"].Nodes["NodeSetraDiagCap"].Checked =
                    e.Node.Checked;
                return;
            }
            // Same two-step cascade as the Setra branch, for the Kimber nodes.
            if (e.Node.Name == "NodeKimber")
            {
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberData"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Checked =
                    e.Node.Checked;
                return;
            }
            if (e.Node.Name == "NodeKimberGraph")
            {
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagTime"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagLength"].Checked =
                    e.Node.Checked;
                treeViewPrint.Nodes["NodeKimber"].Nodes["NodeKimberGraph"].Nodes["NodeKimberDiagCap"].Checked =
                    e.Node.Checked;
                return;
            }
        }
        /// <summary>
        /// Opens the header editor modally and, only on OK, replaces the header text box with its
        /// Header value. The editor is disposed when the using block ends. The new text reaches
        /// PrintHeader only if this dialog is then closed with OK.
        /// </summary>
        private void buttonHeaders_Click(object sender, EventArgs e)
        {
            using (FormHeaders frmHeader = new FormHeaders())
                if (frmHeader.ShowDialog() == DialogResult.OK)
                    textBoxHeader.Text = frmHeader.Header;
        }
        #endregion
        #region IComponent

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose; the base call runs
            // either way.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Codice generato da Progettazione Windows Form

        /// <summary> 
        /// Metodo richiesto per la Progettazione - Non modificare 
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPrintData));
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("Dati");
            System.Windows.Forms.TreeNode treeNode2 = new System.Windows.Forms.TreeNode("Tempo medio di attesa");
            System.Windows.Forms.TreeNode treeNode3 = new System.Windows.Forms.TreeNode("Lunghezza media della coda");
            System.Windows.Forms.TreeNode treeNode4 = new System.Windows.Forms.TreeNode("Capacità totale");
            System.Windows.Forms.TreeNode treeNode5 = new System.Windows.Forms.TreeNode("Grafici", new System.Windows.Forms.TreeNode[] {
            treeNode2,
            treeNode3,
            treeNode4});
            System.Windows.Forms.TreeNode treeNode6 = new System.Windows.Forms.TreeNode("Metodo Setra", new System.Windows.Forms.TreeNode[] {
            treeNode1,
            treeNode5});
            System.Windows.Forms.TreeNode treeNode7 = new System.Windows.Forms.TreeNode("Dati");
            System.Windows.Forms.TreeNode treeNode8 = new System.Windows.Forms.TreeNode("Tempo medio di attesa");
            System.Windows.Forms.TreeNode treeNode9 = new System.Windows.Forms.TreeNode("Lunghezza media della coda");
            System.Windows.Forms.TreeNode treeNode10 = new System.Windows.Forms.TreeNode("Capacità totale");
            System.Windows.Forms.TreeNode treeNode11 = new System.Windows.Forms.TreeNode("Grafici", new System.Windows.Forms.TreeNode[] {
            treeNode8,
            treeNode9,
            treeNode10});
            System.Windows.Forms.TreeNode treeNode12 = new System.Windows.Forms.TreeNode("Metodo Kimber", new System.Windows.Forms.TreeNode[] {
            treeNode7,
            treeNode11});
            System.Windows.Forms.TreeNode treeNode13 = new System.Windows.Forms.TreeNode("Diagramma dei flussi");
            System.Windows.Forms.TreeNode treeNode14 = new System.Windows.Forms.TreeNode("Tempo medio di attesa");
            System.Windows.Forms.TreeNode treeNode15 = new System.Windows.Forms.TreeNode("Lunghezza media della coda");
            System.Windows.Forms.TreeNode treeNode16 = new System.Windows.Forms.TreeNode("Capacità totale");
            System.Windows.Forms.TreeNode treeNode17 = new System.Windows.Forms.TreeNode("Grafici generali", new System.Windows.Forms.TreeNode[] {
            treeNode13,
            treeNode14,
            treeNode15,
            treeNode16});
            System.Windows.Forms.TreeNode treeNode18 = new System.Windows.Forms.TreeNode("Geometria e flussi");
            this.labelHeader = new System.Windows.Forms.Label();
            this.textBoxHeader = new System.Windows.Forms.TextBox();
            this.labelFooter = new System.Windows.Forms.Label();
            this.textBoxNote = new System.Windows.Forms.TextBox();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.treeViewPrint = new System.Windows.Forms.TreeView();
            this.labelPages = new System.Windows.Forms.Label();
            this.checkBoxPageNumber = new System.Windows.Forms.CheckBox();
            this.labelGraphType = new System.Windows.Forms.Label();
            this.comboBoxGraphType = new System.Windows.Forms.ComboBox();
            this.buttonHeaders = new System.Windows.Forms.Button();
            this.checkBoxLegend = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelHeader
            // 
            resources.ApplyResources(this.labelHeader, "labelHeader");
            this.labelHeader.Name = "labelHeader";
            // 
            // textBoxHeader
            // 
            this.textBoxHeader.AcceptsReturn = true;
            resources.ApplyResources(this.textBoxHeader, "textBoxHeader");
            this.textBoxHeader.Name = "textBoxHeader";
            // 
            // labelFooter
            // 
            resources.ApplyResources(this.labelFooter, "labelFooter");
            this.labelFooter.Name = "labelFooter";
            // 
            // textBoxNote
            // 
            resources.ApplyResources(this.textBoxNote, "textBoxNote");
            this.textBoxNote.Name = "textBoxNote";
            // 
            // buttonExit
            // 
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.UseVisualStyleBackColor = true;
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // treeViewPrint
            // 
            this.treeViewPrint.CheckBoxes = true;
            resources.ApplyResources(this.treeViewPrint, "treeViewPrint");
            this.treeViewPrint.Name = "treeViewPrint";
            treeNode1.Name = "NodeSetraData";
            treeNode1.Text = "Dati";
            treeNode2.Name = "NodeSetraDiagTime";
            treeNode2.Text = "Tempo medio di attesa";
            treeNode3.Name = "NodeSetraDiagLength";
            treeNode3.Text = "Lunghezza media della coda";
            treeNode4.Name = "NodeSetraDiagCap";
            treeNode4.Text = "Capacità totale";
            treeNode5.Name = "NodeSetraGraph";
            treeNode5.Text = "Grafici";
            treeNode6.Name = "NodeSetra";
            treeNode6.Text = "Metodo Setra";
            treeNode7.Name = "NodeKimberData";
            treeNode7.Text = "Dati";
            treeNode8.Name = "NodeKimberDiagTime";
            treeNode8.Text = "Tempo medio di attesa";
            treeNode9.Name = "NodeKimberDiagLength";
            treeNode9.Text = "Lunghezza media della coda";
            treeNode10.Name = "NodeKimberDiagCap";
            treeNode10.Text = "Capacità totale";
            treeNode11.Name = "NodeKimberGraph";
            treeNode11.Text = "Grafici";
            treeNode12.Name = "NodeKimber";
            treeNode12.Text = "Metodo Kimber";
            treeNode13.Name = "NodeGraphFlow";
            treeNode13.Text = "Diagramma dei flussi";
            treeNode14.Name = "NodeGraphTime";
            treeNode14.Text = "Tempo medio di attesa";
            treeNode15.Name = "NodeGraphLength";
            treeNode15.Text = "Lunghezza media della coda";
            treeNode16.Name = "NodeGraphCap";
            treeNode16.Text = "Capacità totale";
            treeNode17.Name = "NodeGeneralDiagrams";
            treeNode17.Text = "Grafici generali";
            treeNode18.Name = "NodeGeomFlows";
            treeNode18.Text = "Geometria e flussi";
            this.treeViewPrint.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode18,
            treeNode6,
            treeNode12,
            treeNode17});
            this.treeViewPrint.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(this.treeViewPrint_AfterCheck);
            // 
            // labelPages
            // 
            resources.ApplyResources(this.labelPages, "labelPages");
            this.labelPages.Name = "labelPages";
            // 
            // checkBoxPageNumber
            // 
            resources.ApplyResources(this.checkBoxPageNumber, "checkBoxPageNumber");
            this.checkBoxPageNumber.Name = "checkBoxPageNumber";
            this.checkBoxPageNumber.UseVisualStyleBackColor = true;
            // 
            // labelGraphType
            // 
            resources.ApplyResources(this.labelGraphType, "labelGraphType");
            this.labelGraphType.Name = "labelGraphType";
            // 
            // comboBoxGraphType
            // 
            this.comboBoxGraphType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGraphType.FormattingEnabled = true;
            this.comboBoxGraphType.Items.AddRange(new object[] {
            resources.GetString("comboBoxGraphType.Items"),
            resources.GetString("comboBoxGraphType.Items1")});
            resources.ApplyResources(this.comboBoxGraphType, "comboBoxGraphType");
            this.comboBoxGraphType.Name = "comboBoxGraphType";
            // 
            // buttonHeaders
            // 
            resources.ApplyResources(this.buttonHeaders, "buttonHeaders");
            this.buttonHeaders.Name = "buttonHeaders";
            this.buttonHeaders.UseVisualStyleBackColor = true;
            this.buttonHeaders.Click += new System.EventHandler(this.buttonHeaders_Click);
            // 
            // checkBoxLegend
            // 
            resources.ApplyResources(this.checkBoxLegend, "checkBoxLegend");
            this.checkBoxLegend.Name = "checkBoxLegend";
            this.checkBoxLegend.UseVisualStyleBackColor = true;
            // 
            // FormPrintData
            // 
            this.AcceptButton = this.buttonOk;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonExit;
            this.Controls.Add(this.checkBoxLegend);
            this.Controls.Add(this.buttonHeaders);
            this.Controls.Add(this.comboBoxGraphType);
            this.Controls.Add(this.labelGraphType);
            this.Controls.Add(this.checkBoxPageNumber);
            this.Controls.Add(this.treeViewPrint);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.textBoxNote);
            this.Controls.Add(this.labelFooter);
            this.Controls.Add(this.textBoxHeader);
            this.Controls.Add(this.labelHeader);
            this.Controls.Add(this.labelPages);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPrintData";
            this.Load += new System.EventHandler(this.FormPrintData_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
