/*
 * Edits a point-cloud registration through a tree on the left and three property grids on the
 * right. The root node is the registration, its children are JoinData clouds, and their children
 * are PointData points. Creating or opening a registration fills the tree through
 * InitRegistration, which first calls Reset, and then uncollapses the grid panel. Selecting a node
 * shows the grid for that level. The Registration and its clouds receive references to the tree
 * and grids, and the name goes to the ToolStripTextBox given to the second constructor.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using PointCloudSetter;
using PointCloudForm.Properties;
using Quatania.CDTranslatorMgd;

namespace PointCloudForm
{
    public class UserControlJoinA : UserControl
    {
        private ToolStripTextBox _txtbox;

        private IContainer components = null;
        private OpenFileDialog openFileDlg1;
        private PropertyGrid propertyGridReg;
        private PropertyGrid propertyGridJoinData2;
        private PropertyGrid propertyGridPointData;
        private TreeView treeViewRegs;
        private SplitContainer splitContainerReg;

        /// <summary>
        /// Supplies translated texts, through TrMsg, for the fixed labels used below.
        /// </summary>
        IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("pointcloudinterface.dll");

        Registration _reg;
        public Registration Reg
        {
            get { return _reg; }
            set { _reg = value; }
        }

        CSetter _entitySetter = new CSetter();

        /// <summary>
        /// After an open, _lastOpenFilePath holds the folder of the chosen file and _fileName its
        /// bare name.
        /// </summary>
        string _lastOpenFilePath = "";
        string _fileName = "";

        /// <summary>
        /// Leaves _reg and _txtbox null. OpenRegistration and CreateRegistration write to _txtbox,
        /// so they need the other constructor.
        /// </summary>
        public UserControlJoinA()
        {
            InitializeComponent();
            treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
            splitContainerReg.Panel2Collapsed = true;
        }

        public UserControlJoinA(ToolStripTextBox txtbox)
        {
            InitializeComponent();
           
            treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
            _txtbox = txtbox;
            // Builds a placeholder registration with two clouds that have neither IsDest nor
            // NodeName set. They are not added to the tree, which keeps only its root until
            // InitRegistration runs.
            _reg = new Registration(treeViewRegs);
            _reg.Jdata_propgrid = propertyGridJoinData2;
            _reg.Ptdata_propgrid = propertyGridPointData;

            JoinData jdata0 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
            jdata0.Treeview = treeViewRegs;
            JoinData jdata1 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
            jdata1.Treeview = treeViewRegs;

            _reg.PcDatas.Add(jdata0);
            _reg.PcDatas.Add(jdata1);

            splitContainerReg.Panel2Collapsed = true;
        }

        void UpdateControls(Registration reg)
        {
            // This is the only place the registration grid gets its object; a root selection just
            // makes the grid visible.
            propertyGridReg.SelectedObject = reg;
            this.Invalidate();
        }

        public void UpdateTreeViewTopNode(string name)
        {
            // TopNode is the first fully visible node, so this renames the root only while the
            // tree is scrolled to the top.
            if (treeViewRegs.Nodes.Count > 0)
            {
                treeViewRegs.TopNode.Text = name;
                treeViewRegs.Update();
            }
        }

        public void InitRegistration(Registration reg)
        {
            // Reset leaves exactly one root node, so Nodes[0] below is always that root.
            Reset();

            _reg = reg;

            propertyGridReg.Visible = true;
            propertyGridReg.Dock = DockStyle.Fill;
            propertyGridJoinData2.Visible = false;
            propertyGridPointData.Visible = false;

            treeViewRegs.Nodes[0].Text = reg.Register_name;
            foreach (JoinData joindata in _reg.PcDatas)
            {
                TreeNode node = treeViewRegs.Nodes[0].Nodes.Add(joindata.NodeName);
                // Tags link nodes to their objects, which the selection handler casts back to
                // JoinData or PointData by tree level.
                node.Tag = joindata;
                node.ImageIndex = 2;
                string ptDefname = "";
                if (joindata.IsDest == 1)
                    ptDefname = "dest_pt";
                else
                    ptDefname = "orig_pt";
                // j counts every point of the cloud, named or not, so an unnamed third point in a
                // destination cloud becomes dest_pt3. The default name is written back into the
                // PointData itself.
                int j = 1;
                foreach (PointData pt in joindata.Pts)
                {
                    if (pt.Name.Length == 0)
                        pt.Name = ptDefname + j.ToString();
                    TreeNode nodept = node.Nodes.Add(pt.Name);
                    nodept.Tag = pt;
                    nodept.ImageIndex = 3;
                    j++;
                }
                treeViewRegs.ExpandAll();
            }
        }

        public void Reset()
        {
            treeViewRegs.Nodes.Clear();
            treeViewRegs.Nodes.Add(_diz.TrMsg("Nuova registrazione"));
            propertyGridReg.SelectedObject = null;
            propertyGridJoinData2.SelectedObject = null;
            propertyGridPointData.SelectedObject = null;
        }

        public bool ReOpenRegistration(Registration reg)
        {
            return true;
        }

        public bool OpenRegistration()
        {
            bool ok = false;
            openFileDlg1.Filter = "XML Files (*.xml)|*.XML";
            openFileDlg1.CheckFileExists = true;
            openFileDlg1.FileName = "";
            openFileDlg1.InitialDirectory = Settings.Default.last_folder;
            if (openFileDlg1.ShowDialog() == DialogResult.OK)
            {
                _lastOpenFilePath = openFileDlg1.FileName;
                // Splits the chosen path at its last separator. For C:\data\reg.xml the substring
                // is \reg.xml, trimmed to reg.xml; removing 8 characters from index 7 then leaves
                // C:\data, which is saved as the next starting folder.
                _fileName = _lastOpenFilePath.Substring(_lastOpenFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar)); //nome file
                _fileName = _fileName.Remove(0, 1);
                _lastOpenFilePath = _lastOpenFilePath.Remove(_lastOpenFilePath.LastIndexOf(System.IO.Path.DirectorySeparatorChar), _fileName.Length + 1);
                Settings.Default.last_folder = _lastOpenFilePath;
                Settings.Default.Save();

                propertyGridJoinData2.SelectedObject = null;
                propertyGridPointData.SelectedObject = null;
                propertyGridReg.SelectedObject = null;

                // The loaded registration gets this control's tree here. After InitRegistration it
                // gets the grids, and the loop gives each cloud the point grid and the tree.
                _reg = ObjectXMLSerializer<Registration>.Load(openFileDlg1.FileName);
                _reg.Treeview = treeViewRegs;
                _reg.HasValidData = true;

                _txtbox.Text = _reg.Register_name;
                _reg.Register_fullpath = openFileDlg1.FileName;
                InitRegistration(_reg);

                splitContainerReg.Panel2Collapsed = false;
                _reg.Jdata_propgrid = propertyGridJoinData2;
                _reg.Ptdata_propgrid = propertyGridPointData;
                for (int i = 0; i < _reg.PcDatas.Count; i++)
                {
                    ((JoinData)_reg.PcDatas[i]).Pointdata_propgrid = propertyGridPointData;
                    ((JoinData)_reg.PcDatas[i]).Treeview = treeViewRegs;
                }
                UpdateControls(_reg);
                ok = true;
            }
            // False means the dialog was cancelled and nothing was changed.
            return ok;
        }

        public bool CreateRegistration()
        {
            // Cloud 0 is the origin (IsDest 0) and cloud 1 the destination (IsDest 1).
            // InitRegistration uses IsDest to choose orig_pt or dest_pt default names. Always
            // returns true.
            _reg = new Registration(treeViewRegs);
            _reg.HasValidData = true;

            JoinData jdata0 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
            jdata0.IsDest = 0;
            jdata0.NodeName = _diz.TrMsg("Nuvola Punti ORIGINE");
            jdata0.Treeview = treeViewRegs;
            JoinData jdata1 = new JoinData(propertyGridPointData, _reg.Register_fullpath);
            jdata1.IsDest = 1;
            jdata1.NodeName = _diz.TrMsg("Nuvola Punti DESTINAZIONE");
            jdata1.Treeview = treeViewRegs;
            _reg.PcDatas.Add(jdata0);
            _reg.PcDatas.Add(jdata1);

            propertyGridJoinData2.SelectedObject = null;
            propertyGridPointData.SelectedObject = null;
            propertyGridReg.SelectedObject = null;

            _reg.Jdata_propgrid = propertyGridJoinData2;
            _reg.Ptdata_propgrid = propertyGridPointData;
            _txtbox.Text = _reg.Register_name;

            InitRegistration(_reg);
            splitContainerReg.Panel2Collapsed = false;
            UpdateControls(_reg);
            return true;
        }

        private void treeViewRegs_AfterSelect(object? sender, TreeViewEventArgs e)
        {
            // The tree level selects the grid: 0 for the registration, 1 for a cloud, 2 for a
            // point. The shown grid is docked to fill the panel and the other two are hidden. A
            // node without a Tag leaves the grid showing its previous object.
            if (e.Node.Level == 0)
            {
                propertyGridReg.Visible = true;
                propertyGridReg.Dock = DockStyle.Fill;
                propertyGridJoinData2.Visible = false;
                propertyGridPointData.Visible = false;
            }
            else
            if (e.Node.Level == 1)
            {
                propertyGridReg.Visible = false;
                propertyGridJoinData2.Visible = true;
                propertyGridJoinData2.Dock = DockStyle.Fill;
                propertyGridPointData.Visible = false;
                e.Node.SelectedImageIndex = 2;
                JoinData j = (JoinData)e.Node.Tag;
                if (j != null)
                    propertyGridJoinData2.SelectedObject = j;
            }
            else
            if (e.Node.Level == 2)
            {
                e.Node.SelectedImageIndex = 3;
                propertyGridReg.Visible = false;
                propertyGridPointData.Visible = true;
                propertyGridPointData.Dock = DockStyle.Fill; 
                propertyGridJoinData2.Visible = false;
                PointData p = (PointData)e.Node.Tag;
                if (p != null)
                    propertyGridPointData.SelectedObject = p;
            }
        }

        private void propertyGridReg_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
        }

        private void propertyGridPointData_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            // Only a change to Name on a PointData touches the tree. It renames the selected node,
            // which is the node whose Tag the grid is showing.
            if (propertyGridPointData.SelectedObject is PointData)
                if (e.ChangedItem.PropertyDescriptor.Name == "Name")
                    treeViewRegs.SelectedNode.Text = e.ChangedItem.Value.ToString();
        }

        private void propertyGridJoinData2_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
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
        /// Panel1 holds the tree; Panel2 stacks the three grids, whose visibility and docking the
        /// selection handler switches.
        /// </summary>
        private void InitializeComponent()
        {
            this.openFileDlg1 = new System.Windows.Forms.OpenFileDialog();
            this.propertyGridReg = new System.Windows.Forms.PropertyGrid();
            this.propertyGridJoinData2 = new System.Windows.Forms.PropertyGrid();
            this.propertyGridPointData = new System.Windows.Forms.PropertyGrid();
            this.treeViewRegs = new System.Windows.Forms.TreeView();
            this.splitContainerReg = new System.Windows.Forms.SplitContainer();
            this.splitContainerReg.Panel1.SuspendLayout();
            this.splitContainerReg.Panel2.SuspendLayout();
            this.splitContainerReg.SuspendLayout();
            this.SuspendLayout();
            // 
            // openFileDlg1
            // 
            this.openFileDlg1.AddExtension = false;
            this.openFileDlg1.FileName = "openFileDialog1";
            // 
            // propertyGridReg
            // 
            this.propertyGridReg.Location = new System.Drawing.Point(12, 15);
            this.propertyGridReg.Name = "propertyGridReg";
            this.propertyGridReg.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridReg.Size = new System.Drawing.Size(202, 147);
            this.propertyGridReg.TabIndex = 20;
            this.propertyGridReg.ToolbarVisible = false;
            this.propertyGridReg.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridReg_PropertyValueChanged);
            // 
            // propertyGridJoinData2
            // 
            this.propertyGridJoinData2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridJoinData2.Location = new System.Drawing.Point(247, 17);
            this.propertyGridJoinData2.Name = "propertyGridJoinData2";
            this.propertyGridJoinData2.Size = new System.Drawing.Size(160, 111);
            this.propertyGridJoinData2.TabIndex = 21;
            this.propertyGridJoinData2.ToolbarVisible = false;
            this.propertyGridJoinData2.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridJoinData2_PropertyValueChanged);
            // 
            // propertyGridPointData
            // 
            this.propertyGridPointData.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.propertyGridPointData.Location = new System.Drawing.Point(234, 134);
            this.propertyGridPointData.Name = "propertyGridPointData";
            this.propertyGridPointData.Size = new System.Drawing.Size(173, 128);
            this.propertyGridPointData.TabIndex = 22;
            this.propertyGridPointData.ToolbarVisible = false;
            this.propertyGridPointData.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGridPointData_PropertyValueChanged);
            // 
            // treeViewRegs
            // 
            this.treeViewRegs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeViewRegs.HideSelection = false;
            this.treeViewRegs.Location = new System.Drawing.Point(0, 0);
            this.treeViewRegs.Name = "treeViewRegs";
            this.treeViewRegs.Size = new System.Drawing.Size(171, 279);
            this.treeViewRegs.TabIndex = 27;
            this.treeViewRegs.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeViewRegs_AfterSelect);
            // 
            // splitContainerReg
            // 
            this.splitContainerReg.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitContainerReg.Location = new System.Drawing.Point(14, 17);
            this.splitContainerReg.Name = "splitContainerReg";
            // 
            // splitContainerReg.Panel1
            // 
            this.splitContainerReg.Panel1.Controls.Add(this.treeViewRegs);
            // 
            // splitContainerReg.Panel2
            // 
            this.splitContainerReg.Panel2.Controls.Add(this.propertyGridReg);
            this.splitContainerReg.Panel2.Controls.Add(this.propertyGridJoinData2);
            this.splitContainerReg.Panel2.Controls.Add(this.propertyGridPointData);
            this.splitContainerReg.Size = new System.Drawing.Size(620, 279);
            this.splitContainerReg.SplitterDistance = 171;
            this.splitContainerReg.TabIndex = 28;
            // 
            // UserControlJoinA
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainerReg);
            this.Name = "UserControlJoinA";
            this.Size = new System.Drawing.Size(649, 366);
            this.splitContainerReg.Panel1.ResumeLayout(false);
            this.splitContainerReg.Panel2.ResumeLayout(false);
            this.splitContainerReg.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
