/*
 * Dialog that lets the user pick a point cloud model and build a selection set that covers its
 * bounding box. It lists the model's point selections with check boxes and runs triangulation or
 * contour-line generation on the checked ones. Load registers the form in CRunningFormReference
 * and as an observer of listViewSubject, so outside code can refill the list through
 * UpdateListView and switch controls through ControlAbilitation; Closed undoes both and disposes
 * the triangulator. _nameSelectionList holds the names of checked items, kept in step by the
 * ItemCheck handler, and both action buttons read it. CreateSelectionSet and UpdateListView depend
 * on _modelName being set first, because they query and filter by that name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Form for triangulation of PointCloud
    /// </summary>
    public class CTriangulatorForm : Form, IObserver
    {
        /// <summary>
        /// Created in Load and disposed in Closed; every handler that calls it relies on Load
        /// having run first.
        /// </summary>
        private PointCloudTriangulator.CTriangulator _triangulator;
        /// <summary>
        /// Null until an entity is picked. The triangulate and level-curves buttons test it for
        /// null, and UpdateListView only fills the list when the name it is given equals this one.
        /// </summary>
        private string _modelName;
        /// <summary>
        /// Names of the currently checked list items, added and removed by
        /// listView_Selection_ItemCheck and emptied at the start of every UpdateListView.
        /// </summary>
        private ArrayList _nameSelectionList;
        private PointCloudSetter.CSetter _entitySetter;
        /// <summary>
        /// Translator for this module; every user-visible string is passed through its TrMsg before
        /// display.
        /// </summary>
        private IDizionarioMgd _diz;
        private System.ComponentModel.IContainer components;
        private Button button_SelectEntity;
        private ListView listView_Selection;
        private ColumnHeader columnHeader1;
        private Button button_Help;
        private Button button_Cancel;
        private Button button_OK;
        private TextBox textBox_EntityName;
        private Button button_levelCurves;
        private ToolTip toolTip1;
        private Button button_Triangulate;

        /// <summary>
        /// Class Constructor.
        /// </summary>
        public CTriangulatorForm()
        {
            // Must be assigned before StringTraduction runs, since that method reads _diz.
            _diz = (IDizionarioMgd)IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
            InitializeComponent();
            // Runs after InitializeComponent because it overwrites texts the designer has just
            // set.
            StringTraduction();
        }

        ~CTriangulatorForm()
        {
        }

        /// <summary>
        /// Clean any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Forms Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CTriangulatorForm));
            this.button_SelectEntity = new System.Windows.Forms.Button();
            this.listView_Selection = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.button_Help = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Triangulate = new System.Windows.Forms.Button();
            this.textBox_EntityName = new System.Windows.Forms.TextBox();
            this.button_levelCurves = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            //
            // button_SelectEntity
            //
            this.button_SelectEntity.BackColor = System.Drawing.SystemColors.Control;
            this.button_SelectEntity.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_SelectEntity.Image = ((System.Drawing.Image)(resources.GetObject("button_SelectEntity.Image")));
            this.button_SelectEntity.Location = new System.Drawing.Point(12, 12);
            this.button_SelectEntity.Name = "button_SelectEntity";
            this.button_SelectEntity.Size = new System.Drawing.Size(28, 28);
            this.button_SelectEntity.TabIndex = 30;
            this.button_SelectEntity.UseVisualStyleBackColor = false;
            this.button_SelectEntity.Click += new System.EventHandler(this.button_SelectEntity_Click);
            //
            // listView_Selection
            //
            this.listView_Selection.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listView_Selection.BackColor = System.Drawing.SystemColors.Window;
            this.listView_Selection.CheckBoxes = true;
            this.listView_Selection.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.listView_Selection.FullRowSelect = true;
            this.listView_Selection.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView_Selection.Location = new System.Drawing.Point(12, 56);
            this.listView_Selection.Name = "listView_Selection";
            this.listView_Selection.Size = new System.Drawing.Size(244, 140);
            this.listView_Selection.TabIndex = 11;
            this.listView_Selection.UseCompatibleStateImageBehavior = false;
            this.listView_Selection.View = System.Windows.Forms.View.Details;
            this.listView_Selection.ItemCheck += new ItemCheckEventHandler(this.listView_Selection_ItemCheck);
            //
            // columnHeader1
            //
            this.columnHeader1.Text = "Lista di Selezioni di Punti";
            this.columnHeader1.Width = 240;
            //
            // button_Help
            //
            this.button_Help.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Help.BackColor = System.Drawing.SystemColors.Control;
            this.button_Help.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Help.Location = new System.Drawing.Point(180, 216);
            this.button_Help.Name = "button_Help";
            this.button_Help.Size = new System.Drawing.Size(75, 23);
            this.button_Help.TabIndex = 34;
            this.button_Help.Text = "?";
            this.button_Help.UseVisualStyleBackColor = false;
            this.button_Help.Click += new System.EventHandler(this.button_Help_Click);
            //
            // button_Cancel
            //
            this.button_Cancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_Cancel.BackColor = System.Drawing.SystemColors.Control;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_Cancel.Location = new System.Drawing.Point(96, 216);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 23);
            this.button_Cancel.TabIndex = 33;
            this.button_Cancel.Text = "Annulla";
            this.button_Cancel.UseVisualStyleBackColor = false;
            this.button_Cancel.Click += new System.EventHandler(this.button_Cancel_Click);
            //
            // button_OK
            //
            this.button_OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.button_OK.BackColor = System.Drawing.SystemColors.Control;
            this.button_OK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.button_OK.Location = new System.Drawing.Point(12, 216);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 23);
            this.button_OK.TabIndex = 32;
            this.button_OK.Text = "OK";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            //
            // button_Triangulate
            //
            this.button_Triangulate.BackColor = System.Drawing.SystemColors.Control;
            this.button_Triangulate.Image = ((System.Drawing.Image)(resources.GetObject("button_Triangulate.Image")));
            this.button_Triangulate.Location = new System.Drawing.Point(40, 12);
            this.button_Triangulate.Name = "button_Triangulate";
            this.button_Triangulate.Size = new System.Drawing.Size(28, 28);
            this.button_Triangulate.TabIndex = 35;
            this.button_Triangulate.UseVisualStyleBackColor = false;
            this.button_Triangulate.Click += new System.EventHandler(this.button_Triangulate_Click);
            //
            // textBox_EntityName
            //
            this.textBox_EntityName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_EntityName.BackColor = System.Drawing.SystemColors.Control;
            this.textBox_EntityName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textBox_EntityName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F);
            this.textBox_EntityName.ForeColor = System.Drawing.SystemColors.WindowText;
            this.textBox_EntityName.Location = new System.Drawing.Point(111, 12);
            this.textBox_EntityName.Name = "textBox_EntityName";
            this.textBox_EntityName.ReadOnly = true;
            this.textBox_EntityName.Size = new System.Drawing.Size(145, 13);
            this.textBox_EntityName.TabIndex = 31;
            //
            // button_levelCurves
            //
            this.button_levelCurves.Image = ((System.Drawing.Image)(resources.GetObject("button_levelCurves.Image")));
            this.button_levelCurves.Location = new System.Drawing.Point(68, 12);
            this.button_levelCurves.Name = "button_levelCurves";
            this.button_levelCurves.Size = new System.Drawing.Size(28, 28);
            this.button_levelCurves.TabIndex = 36;
            this.button_levelCurves.UseVisualStyleBackColor = true;
            this.button_levelCurves.Click += new System.EventHandler(this.button_levelCurves_Click);
            //
            // CTriangulatorForm
            //
            this.AcceptButton = this.button_OK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(268, 250);
            this.Controls.Add(this.button_levelCurves);
            this.Controls.Add(this.button_Triangulate);
            this.Controls.Add(this.button_Help);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_SelectEntity);
            this.Controls.Add(this.textBox_EntityName);
            this.Controls.Add(this.listView_Selection);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CTriangulatorForm";
            this.Text = "Superfici Nuvole Punti";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.CTriangulatorForm_Load);
            this.Closed += new System.EventHandler(this.CTriangulatorForm_Closed);
            this.Activated += new System.EventHandler(this.CTriangulatorForm_Activated);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Return 0 if Instance of class is null.
        /// </summary>
        /// <returns>Return 0 if Instance of class is null</returns>
        public static int GetIfCreated()
        {
            // The static reference is set in Load and cleared in Closed, so this returns 1 only
            // while a form is between those two events.
            if (CRunningFormReference.triangulatorForm == null)
                return 0;

            return 1;
        }

        /// <summary>
        /// Translate of String
        /// </summary>
        private void StringTraduction()
        {
            // The Italian source text is the lookup key; the result replaces the designer text.
            columnHeader1.Text = _diz.TrMsg("Lista di Selezioni di Punti");
            this.Text = _diz.TrMsg("Superfici Nuvole Punti");
            // Cancel uses its own designer text as the key, so changing that text in the designer
            // changes the lookup.
            button_Cancel.Text = _diz.TrMsg(button_Cancel.Text);
         }

        /// <summary>
        /// Loads the Triangulator Dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CTriangulatorForm_Load(object sender, EventArgs e)
        {
            _triangulator = new PointCloudTriangulator.CTriangulator();
            // Publishing the instance makes GetIfCreated return 1 and, with the next line, lets
            // listViewSubject notify this form.
            CRunningFormReference.triangulatorForm = this;
            CRunningFormReference.listViewSubject.RegisterObserver(this);

            // Must exist before any ItemCheck fires, and UpdateListView can raise ItemCheck by
            // checking items.
            _nameSelectionList = new ArrayList();

            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;

            toolTip1.SetToolTip(this.button_SelectEntity, _diz.TrMsg("Seleziona la nuvola dei punti e costruisci una selezione"));
            toolTip1.SetToolTip(this.button_Triangulate, _diz.TrMsg("Triangola i punti della selezione"));
            toolTip1.SetToolTip(this.button_levelCurves, _diz.TrMsg("Crea le curve di livello dopo la triangolazione"));
            toolTip1.SetToolTip(this.listView_Selection, _diz.TrMsg("Lista delle selezioni di punti"));

            _entitySetter = new PointCloudSetter.CSetter();
            // A non-empty name means an entity was found; otherwise the form opens with no model
            // and _modelName stays null.
            String entityName = _entitySetter.SelectUniqueEntityDataMgd();
            if (entityName != "")
            {
                _modelName = entityName;
                this.textBox_EntityName.Text = _modelName;

                Cursor cur = Cursor.Current;
                // The wait cursor covers the id lookup and the selection-set build, then the
                // previous cursor is restored.
                Cursor.Current = Cursors.WaitCursor;
                long entId = 0;
                // The id is filled through the ref argument; a positive value makes
                // CreateSelectionSet save the selection against that entity.
                _entitySetter.GetUniqueEntityDataId(ref entId);
                CreateSelectionSet(entId);
                Cursor.Current = cur; 

            }
            
        }

        /// <summary>
        /// When the user close the dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CTriangulatorForm_Closed(object sender, EventArgs e)
        {
            // Disposed here because Load created it; the observer and static reference are removed
            // so no notification reaches a closed form.
            _triangulator.Dispose();
            CRunningFormReference.listViewSubject.RemoveObserver(this);
            CRunningFormReference.triangulatorForm = null;          
        }

        #region IObserver Members

        /// <summary>
        /// Control the general ability
        /// </summary>
        /// <param name="abilitation">true: all ability, false: any ability</param>
        public void ControlAbilitation(bool abilitation)
        {
            // Both branches toggle the same four controls; the OK, Cancel, Help and level-curves
            // buttons are never touched.
            if (abilitation == false)
            {
                button_SelectEntity.Enabled = false;
                button_Triangulate.Enabled = false;
                textBox_EntityName.Enabled = false;
                listView_Selection.Enabled = false;
            }
            else
            {
                button_SelectEntity.Enabled = true;
                button_Triangulate.Enabled = true;
                textBox_EntityName.Enabled = true;
                listView_Selection.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Seleziona nuvola di punti da triangolare
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_SelectEntity_Click(object sender, EventArgs e)
        {
            // Hidden while the user picks in the drawing, and shown again at the end whether or
            // not a name came back.
            this.Visible = false;

            String _name = _triangulator.SelectEntityDataMgd();

            if (_name != "")
            {
                Cursor cur = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                _modelName = _name;
                this.textBox_EntityName.Text = _modelName;
                
                // Left at 0, so CreateSelectionSet takes the branch that calls
                // SaveSelectionMgd(true) without an entity id.
                long entId = 0;

                CreateSelectionSet(entId);
                Cursor.Current = cur; 
            }
            this.Visible = true;
        }

        /// <summary>
        /// Create Selection Set
        /// </summary>
        /// <param name="entId"></param>
        private void CreateSelectionSet(long entId)
        {
            // Default plane points, all at zero elevation, kept when the bounding-box query does
            // not return 1.
            double[] point3D1 = { 100, 0, 0 };
            double[] point3D2 = { 0, 100, 0 };
            double[] point3D3 = { 100, 100, 0 };
            double[] minValues = new double[2];
            double[] maxValues = new double[2];
            // Index 0 is used as the low elevation and index 1 as the high one; on failure both
            // stay 0.
            double[] rightElev = new double[2];

            // Only a return value of 1 counts as success; any other value keeps the defaults.
            if (_triangulator.Get3DBoundingBoxMgd(_modelName, minValues, maxValues, rightElev) == 1)
            {
                point3D1[0] = minValues[0];
                point3D1[1] = minValues[1];
                // All three points sit at the middle elevation, forming a horizontal plane. For
                // example, rightElev {10, 30} gives 10 + (30 - 10) / 2 = 20.
                point3D1[2] = rightElev[0] + (rightElev[1] - rightElev[0])/2;
                // The points are (minX, minY), (maxX, maxY) and (minX, maxY), so they span the
                // whole bounding box in plan.
                point3D2[0] = maxValues[0];
                point3D2[1] = maxValues[1];
                point3D2[2] = rightElev[0] + (rightElev[1] - rightElev[0]) / 2;
                point3D3[0] = minValues[0];
                point3D3[1] = maxValues[1];
                point3D3[2] = rightElev[0] + (rightElev[1] - rightElev[0]) / 2;
            }

            PointCloudSelector.CSelector _selector = new PointCloudSelector.CSelector();
            int selectionSetType = 0;
            // Elevation range plus 20; {10, 30} gives 40. If the query failed, rightElev is {0, 0}
            // and the thickness is 20.
            Double ThicknessOfROI = rightElev[1] - rightElev[0] + 20;

            _selector.Set3PointForPlaneMgd(selectionSetType, point3D1, point3D2, point3D3, ThicknessOfROI);

            // A positive id ties the saved selection to that entity; 0 or less saves it without an
            // id.
            if (entId > 0)
                _selector.SaveSelectionMgd(true, entId);
            else
                _selector.SaveSelectionMgd(true);

            // Get Selection Name List
            String[] pointsSelectionName;
            // Every selection name of the model, including the one just saved.
            pointsSelectionName = _triangulator.GetSelectionNameMgd(_modelName);

            // Get Selected Selection Name List
            String[] pointsSelectedName;
            // Only the names already marked as selected; UpdateListView checks the matching items.
            pointsSelectedName = _triangulator.GetSelectedSelectionNameMgdW(_modelName);

            //empty the ListView
            listView_Selection.Items.Clear();

            // Update ListView
            UpdateListView(_modelName, pointsSelectionName, pointsSelectedName);


        }

        /// <summary>
        /// List View  item was changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void listView_Selection_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            ListView.ListViewItemCollection items = listView_Selection.Items;

            // CurrentValue is the state before the click, so Unchecked means the item is being
            // checked now, and Checked means it is being unchecked.
            if (e.CurrentValue == CheckState.Unchecked)
            {
                // Select item
                foreach (ListViewItem item in items)
                {
                    // Finds the item whose Index matches the event index, then records its text.
                    if (item.Index == e.Index)
                    {
                        _nameSelectionList.Add(item.Text);

                        break;
                    }
                }
            }
            else if (e.CurrentValue == CheckState.Checked)
            {
                // Deselect item
                foreach (ListViewItem item in items)
                {
                    if (item.Index == e.Index)
                    {
                        // Removes the first occurrence only; a name that is not in the list is
                        // ignored.
                        Int32 index = _nameSelectionList.IndexOf(item.Text);

                        if (index < 0) break;

                        _nameSelectionList.RemoveAt(index);

                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Update the ListView
        /// </summary>
        /// <param name="modelName">Actual name of Model</param>
        /// <param name="pointsSelectionName">Points Selection List</param>
        /// <param name="pointsSelectedName">Points Selection Selected</param>
        public void UpdateListView(String modelName, String[] pointsSelectionName, String[] pointsSelectedName)
        {

            // Setting Checked further down raises ItemCheck, which adds each checked name back
            // into the list emptied here.
            _nameSelectionList.Clear();

            // A notification for another model changes no items, but _nameSelectionList has
            // already been emptied above.
            if (_modelName == modelName)
            {
                foreach (String name in pointsSelectionName)
                {
                    // Empty names are skipped, and the inner loop adds a name only if no item
                    // already has that text.
                    if (name != "")
                    {
                        Boolean Find = false;

                        foreach (var item in listView_Selection.Items)
                        {
                            if (((ListViewItem)item).Text == name)
                            {
                                Find = true;
                                break;
                            }
                        }
                        if (!Find)
                        {
                            listView_Selection.Items.Add(name);
                        }
                    }
                }

                // An item is checked for each name in pointsSelectedName that matches its text;
                // items already in the list keep their current check state otherwise.
                foreach (ListViewItem item in listView_Selection.Items)
                {
                    foreach (String name in pointsSelectedName)
                    {
                        if (item.Text == name)
                        {
                            item.Checked = true;
                            break;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Start the Triangulation Thread
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Triangulate_Click(object sender, EventArgs e)
        {
            if (_modelName != null)
            {
                // These prompts only cover checked items; the thread below is started from
                // _nameSelectionList.
                foreach (ListViewItem item in listView_Selection.Items)
                {
                    if (item.Checked == true)
                    {
                        // For a selection of the first kind, Yes moves on to the next item and No
                        // cancels the whole operation.
                        if (_triangulator.IsSelectionNameFromCad3DFACE(_modelName, item.Text) == true)
                        {

                            if (MessageBox.Show(null, _diz.TrMsg("La selezione \"" + item.Text + "\" e' gia triangolata e deriva da un DTM CAD. Triangolare comunque?"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo) != DialogResult.No)
                            {
                                continue;
                            }
                            else
                                return;
                        }
                        else if (_triangulator.IsSelectionNameFromASC(_modelName, item.Text) == true)
                        {

                            // For the second kind, No cancels everything and Yes falls through to
                            // the next item.
                            if (MessageBox.Show(null, _diz.TrMsg("La selezione \"" + item.Text + "\" e' gia triangolata. Triangolare comunque?"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.YesNo) == DialogResult.No)
                            {
                                return;
                            }
                        }
                    }
                }

                // With nothing checked, the user is told to enable a selection and nothing runs.
                if (_nameSelectionList.Count > 0)
                {
                    // The triangulation form is shown non-modally, owned by ParentForm, and this
                    // handler returns at once.
                    CTriangulatorThreadForm _thread = new CTriangulatorThreadForm(_modelName, _nameSelectionList);
                    _thread.Owner = ParentForm;
                    _thread.Show(); 
                    return;
                }
                else
                {
                    MessageBox.Show(null, _diz.TrMsg("Attiva prima una selezione per la triangolazione."), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK);
                    return; 
                }
            }
            else
            {

                string label = _diz.TrMsg("Triangolazione");
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Seleziona il modello della nuvola di punti."), label);
            }
        }

        /// <summary>
        /// Activate TopMost
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CTriangulatorForm_Activated(object sender, EventArgs e)
        {
            // Re-applied on each activation so the dialog stays above other windows.
            this.TopMost = true;
        }

        /// <summary>
        /// Button to close Dialog with OK
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_OK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Button to exit the Dialog with Cancel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Button to show the HELP
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_Help_Click(object sender, EventArgs e)
        {
            // The help file is looked up in a Help folder next to the running assembly; the topic
            // name is also passed through TrMsg.
            string fileLocation = System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
            fileLocation += "\\Help\\CDHelp.chm";
            Help.ShowHelp(this, fileLocation, _diz.TrMsg("Superfici_Nuvole_Punti_cd_pclt_.htm"));
        }

        /// <summary>
        /// Reads every record of the table type used here, matches the name exactly, and adds the
        /// record with the given color only when no match exists. It returns true whether the layer
        /// was found or created, and the callers in this form ignore the result.
        /// </summary>
        private bool createLayer(string layname, int colorNum)
        {
            bool bret = false;

            Quatania.CADInterfaceMgd.ITableUtilsMgd iTable = Quatania.CADFactoryMgd.CADFactory.GetTableUtils();
            Quatania.CADInterfaceMgd.CADDatoArrayMgd datoArray = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
            iTable.FindTableRecordsByNamePrefix(datoArray, 10051, "", null); // istanzio tutti i Layer

            Boolean Find = false;

            for (int i = 0; i < datoArray.GetCount(); i++)
            {
                if (datoArray[i].GetStringa() == layname)
                {
                    bret = Find = true;
                    break;
                }
            }

            Quatania.CADInterfaceMgd.ITableRecordIDMgd lay = null;
            if (!Find)
            {
                Quatania.CADInterfaceMgd.CADDatoArrayMgd arr = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                arr.Add(62, colorNum);
                iTable.AddTableRecord(out lay, 10051, layname, arr, null);
                bret = true;
            }

            return bret;
        }

        /// <summary>
        /// Linear, case-sensitive membership test over the list.
        /// </summary>
        private bool FoundString(System.Collections.Generic.List<string> names, string str)
        {
            bool find = false;
            foreach (string s in names)
            {
                if (s == str) { find = true; break; }
            }
            return find;
        }

        /// <summary>
        /// Checks that at most one selection is enabled and that it is triangulated. It then asks
        /// for contour options, creates the target layers and calls CreateIsoCurves while the
        /// document is locked.
        /// </summary>
        private void button_levelCurves_Click(object sender, EventArgs e)
        {
            if (_modelName != null)
            {
                int count = _nameSelectionList.Count;

                // More than one checked selection aborts; with none, the loop below is skipped and
                // the message at the end is shown.
                if (count > 1)
                {
                    MessageBox.Show(_diz.TrMsg("Abilitare una sola selezione per l'analisi altimetrica"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                for (int i = 0; i < count; i++)
                {
                    String _nameSelected = _nameSelectionList[i].ToString();

                    // Queried inside the loop, which runs at most once because count is 0 or 1
                    // here.
                    String[] _list_selection_names = _triangulator.GetSelectionNameMgd(_modelName);

                    System.Collections.Generic.List<string> selectList = new System.Collections.Generic.List<string>();
                    foreach (String name in _list_selection_names)
                    {
                        // FoundString makes sure a name repeated in the array is processed only
                        // once.
                        if (name == _nameSelected && !FoundString(selectList, name))
                        {
                            selectList.Add(name);

                            // Contours need a triangulated selection, so an untriangulated one
                            // stops the method here.
                            if (_triangulator.IsSelectionTriangulated(_modelName, name) == false)
                            {
                                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("La selezione non e' triangolata. Effettuare la trinagolazione prima dell'analisi altimetrica"), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }

                            Double[] minValues = new Double[2];
                            Double[] maxValues = new Double[2];
                            Double[] rightElev = new Double[2];

                            // Elevations from the bounding box seed the options form: the high
                            // value is passed first, then the low one. If the query does not
                            // return 1, no form is shown.
                            if (_triangulator.Get3DBoundingBoxMgd(_modelName, minValues, maxValues, rightElev) == 1)
                            {
                                // The default contour interval comes from user settings, not from
                                // the data.
                                Double equidistance = PointCloudForm.Properties.Settings.Default.equidist;

                                using PointCloud_IsoCurvesForm _form = new PointCloud_IsoCurvesForm(_modelName, name, rightElev[1], rightElev[0], equidistance);
                                _form.Owner = ParentForm;

                                // Only OK continues; cancelling skips the lock, the drawing and
                                // the zoom.
                                if (_form.ShowDialog() == DialogResult.OK)
                                {
                                    Quatania.CADInterfaceMgd.IGeneralUtilsMgd gen = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils();

                                    // locco documento in corso
                                    gen.LockCurDoc(true);
                                    // The finally block unlocks the document even if drawing
                                    // throws; the zoom and display update only run after
                                    // unlocking.
                                    try
                                    {

                                    // Stays at its default unless a color-range legend is
                                    // requested, in which case the user picks it below.
                                    Quatania.GenericDatoMgd.Point3DMgd pp = new Quatania.GenericDatoMgd.Point3DMgd();

                                    if (_form.Drawcurve || _form.Draw_rangecolor)
                                    {
                                        // An empty layer name skips all drawing without a message,
                                        // but the zoom and display update still run.
                                        if (_form.Layer.Length > 0)
                                        {
                                            if (_form.Draw_rangecolor)
                                            {
                                                String text1 = _diz.TrMsg("Seleziona il punto per il disegno della legenda:");
                                                gen.GetPoint(null, text1, out pp);
                                            }

                                            // The base layer and, when enabled in settings, the
                                            // layers suffixed A and B are each created with their
                                            // own color.
                                            int cn = (int)Quatania.CADInterfaceMgd.ECADDxfColors.IlDxfVerde;
                                            createLayer(_form.Layer, cn);

                                            // The A and B layers are only considered when the
                                            // isocurve_princ setting equals 1, and each is created
                                            // only when its own setting equals 1.
                                            if (PointCloudForm.Properties.Settings.Default.isocurve_princ == 1)
                                            {
                                                if (PointCloudForm.Properties.Settings.Default.draw_curveA == 1)
                                                {
                                                    string layerA = _form.Layer + "A";
                                                    cn = (int)Quatania.CADInterfaceMgd.ECADDxfColors.IlDxfGiallo;
                                                    createLayer(layerA, cn);
                                                }
 
                                                if (PointCloudForm.Properties.Settings.Default.draw_curveB == 1)
                                                {
                                                    string layerB = _form.Layer + "B";
                                                    cn = (int)Quatania.CADInterfaceMgd.ECADDxfColors.IlDxfRosso;
                                                    createLayer(layerB, cn);
                                                }                                     
                                            }

                                            // A progress form is shown, and Update paints it
                                            // before the CreateIsoCurves call below starts.
                                            CIsoThreadForm _thread = new CIsoThreadForm();
                                            _thread.ModelName = _modelName;
                                            _thread.Owner = ParentForm;
                                            _thread.UseWaitCursor = true;
                                            _thread.Show();
                                            _thread.Update();

                                            PointCloudIsocurveThread.CIsocurveThread isocurveThread = new PointCloudIsocurveThread.CIsocurveThread();

                                            List<Quatania.CDFoundationMix.CDColorRangeMgd> cdImageRanges = new List<Quatania.CDFoundationMix.CDColorRangeMgd>();
                                            // Each color range from the options form is copied
                                            // into the type that CreateIsoCurves expects, keeping
                                            // color, lower bound and upper bound.
                                            for (int j = 0; j < _form.Colors.Count; j++)
                                            {
                                                Quatania.CDFoundationMix.CDColorRangeMgd colorRangeMgd = new Quatania.CDFoundationMix.CDColorRangeMgd();
                                                colorRangeMgd.Color = _form.Colors[j]._col;
                                                colorRangeMgd.Max = _form.Colors[j]._to;
                                                colorRangeMgd.Min = _form.Colors[j]._from;
                                                cdImageRanges.Add(colorRangeMgd);
                                            }

                                            // Elevation limits come from the options form, while
                                            // the interval and the A/B curve settings are read
                                            // again from user settings.
                                            Boolean isocurveCreated = isocurveThread.CreateIsoCurves(_modelName,
                                                                                                    name,
                                                                                                    _form.Layer,
                                                                                                    _form.Minelev,
                                                                                                    _form.Maxelev,
                                                                                                    PointCloudForm.Properties.Settings.Default.equidist,
                                                                                                    PointCloudForm.Properties.Settings.Default.isocurve_princ,
                                                                                                    PointCloudForm.Properties.Settings.Default.draw_curveA,
                                                                                                    PointCloudForm.Properties.Settings.Default.passo_curveA,
                                                                                                    PointCloudForm.Properties.Settings.Default.draw_curveB,
                                                                                                    PointCloudForm.Properties.Settings.Default.passo_curveB,
                                                                                                    PointCloudForm.Properties.Settings.Default.isocolor_pts, 
                                                                                                    cdImageRanges, 
                                                                                                    pp);

                                            // The progress form is closed with the result of the
                                            // contour creation.
                                            _thread.CloseDialog(isocurveCreated);

                                        }

                                    }
                                    else
                                    {
                                        MessageBox.Show(_diz.TrMsg("Se vuoi disegnare, seleziona le opzioni."), "Civil Design");
                                    }
                                    }
                                    finally
                                    {
                                        // sblocco documento
                                        gen.LockCurDoc(false);
                                    }

                                    gen.Zoom(null, null, "_e");
                                    

                                    gen.UpdateDisplay();
                                }

                            }


                        }
                    }
                }

                // Reached only when nothing is checked, since a count above 1 has already
                // returned.
                if (count == 0)
                {
                     
                    MessageBox.Show(null, _diz.TrMsg("Attiva prima una selezione per le curve di livello."), _diz.TrMsg("CIVIL Design"), MessageBoxButtons.OK);
                    return;
                }


            }
            else
            {

                string label = _diz.TrMsg("Triangolazione");
                System.Windows.Forms.MessageBox.Show(_diz.TrMsg("Seleziona il modello della nuvola di punti."), label);
            }
        }

        /// <summary>
        /// Starts a timer that stops itself after the given delay.
        /// </summary>
        /// <param name="delay">Delay in Millisecond</param>
        public void Delayed(Int32 delay)
        {
            // Returns at once without waiting; after about delay milliseconds the first Tick only
            // stops the timer, and nothing else is triggered.
            System.Windows.Forms.Timer dtime = new System.Windows.Forms.Timer();
            dtime.Interval = delay;
            dtime.Tick += (s, e) =>
            {
                dtime.Stop();
            };

            dtime.Start();
        }
    }

}
