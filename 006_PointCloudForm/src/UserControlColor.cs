#define auto_translate

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

using Quatania.CDTranslatorMgd;
namespace PointCloudForm
{
	/// <summary>
	/// Interface between User and the real colors needed in Class clsPointCloud so it'll create a list of lists with two different key
	/// </summary>
	[ToolboxBitmap(typeof(UserControlColor))]
	public class UserControlColor : System.Windows.Forms.UserControl
	{
		private IDizionarioMgd _diz;
		/// <summary>
		/// list of colors and relative interval defined from user
		/// </summary>
		private List<ColorData> _colors = new List<ColorData>();
		/// <summary>
		/// list of colors and relative interval defined from user
		/// </summary>
		public List<ColorData> Colors
		{
			get
			{ return this._colors; }
			set
			{
				this._colors = value;
			}
		}

		#region HARDCODED -to make serialized  file where get the dataset 
		private string _cdzfcleini="";
		#endregion

		private Serializer _serializer = new Serializer();
		private ObjectToSerialize _objectToSerialize = new ObjectToSerialize();
    
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.DataGridView dataGridView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ColorDialog colorDialog1;
		private DataGridViewTextBoxColumn from;
		private DataGridViewTextBoxColumn To;
		private DataGridViewTextBoxColumn color;
		private DataGridViewButtonColumn colorsel;
		private System.Windows.Forms.Label label2;

		public UserControlColor()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			//translate it
			_diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			// Runs after InitializeComponent because it reads and replaces the design-time texts
			// of the labels and columns.
			translate();
			#region HARDCODED -to make serialized  file where get the dataset
			_cdzfcleini = "cdzfcle.txt";
			#endregion
		}
		/// <summary>
		/// sets the member persist file name
		/// </summary>
		/// <param name="serialize_file"> file name serialized containing the info</param>
		public void SetSerializeFileName(string serialize_file)
		{
			// Appended to the assembly's directory at save and load, so pass a bare file name. It
			// applies from the next call.
			this._cdzfcleini=serialize_file;
		}
		public UserControlColor(string serialize_file)
		{
			this._cdzfcleini=serialize_file;
			

			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			//translate it
			_diz = IDizionarioFactoryMgd.getFactory().getDizionario("PointCloudInterface.dll");
			translate();

		}
		/// <summary>
		/// translate all the string using the cdtranslator manager
		/// </summary>
		private void translate()
		{
			// The current text is the lookup key, so calling translate again would look up the
			// already translated text.
			label1.Text = _diz.TrMsg(label1.Text);
			label2.Text = _diz.TrMsg(label2.Text	);

			color.HeaderText = _diz.TrMsg(color.HeaderText);
			colorsel.HeaderText	 = _diz.TrMsg(colorsel.HeaderText);
			from.HeaderText	= _diz.TrMsg(from.HeaderText);
			To.HeaderText = _diz.TrMsg(To.HeaderText);
		}

		public void translate1(string label1_txt)
		{
			label1.Text = _diz.TrMsg(label1_txt);
		}
		private int GetColorsFromUI()
		{
			if(_colors.Count>0)
			{
				_colors.Clear();
			}
			int colors_num = 0;
			//foreach cell in rows get value and color
			foreach (DataGridViewRow row in this.dataGridView1.Rows)
			{
				//if any row has no information means we are stopped
				if (row.IsNewRow ||                                   //empty row at bottom?
					row.Cells[0]==null || row.Cells[0].Value == null || row.Cells[0].Value.Equals("") || row.Cells[1]==null || row.Cells[1].Value==null || row.Cells[1].Value.Equals("")) //missing data input in particular cell
					continue;
					
				// Rows missing either bound were skipped above. A bound that does not parse
				// becomes 0, since TryParse yields 0 on failure; parsing uses the current culture.
				ColorData data = new ColorData();

				foreach (DataGridViewCell cell in row.Cells)
				{
					double tmp = 0;
					if(cell.ColumnIndex==0)
					{
						double.TryParse(cell.Value.ToString(), out tmp);
						data._from = tmp;
					}
					else if (cell.ColumnIndex==1)
					{
						double.TryParse(cell.Value.ToString(), out tmp);
						data._to = tmp;
					}
					else if(cell.ColumnIndex==2)
					{
						// The colour comes from the cell background set by the colour dialog or
						// RowsAdded, not from the cell text. The row is added only here, after
						// both bounds were read.
						data._col = cell.Style.BackColor;
						_colors.Add(data);
						colors_num++;
					}
				}
			}
			
			return colors_num;
		}

		/// <summary>
		/// serialize and save colordata to file
		/// </summary>
		public void SerializeData()
		{
			// Reads the grid first so the file holds what the user sees.
			GetColorsFromUI();
			int _cdzfindex = 0;

			//current file assembly directory
			string slocalini = Assembly.GetExecutingAssembly().Location;
			//the directory where this code is holded
			_cdzfindex = slocalini.LastIndexOf(Path.DirectorySeparatorChar);
			// Keeps the trailing separator so the file name can be appended.
			slocalini = slocalini.Remove(_cdzfindex + 1);

			ObjectToSerialize obj = new ObjectToSerialize();
			obj.Colors = this._colors;

			Serializer sr = new Serializer();
			// Errors from writing are not caught here and reach the caller.
			sr.SerializeObject(slocalini + _cdzfcleini , obj);
		}
		/// <summary>
		/// Deserialize colordatalist
		/// </summary>
		public void DeserializeData()
		{

			int _cdzfindex = 0;
			//current file assembly directory
			string slocalini = Assembly.GetExecutingAssembly().Location;
			//the directory where this code is holded
			_cdzfindex = slocalini.LastIndexOf(Path.DirectorySeparatorChar);
			slocalini = slocalini.Remove(_cdzfindex + 1);
			//append file name
			slocalini += this._cdzfcleini;
			if(File.Exists(slocalini.ToString()))
			{
				// Cleared before reading, so if reading fails and DeSerializeObject returns null,
				// _colors stays empty, and a caller holding the old list sees it emptied. A
				// missing file leaves _colors unchanged.
				_colors.Clear();
				//deserialize 3dlinearr -local store ftr
				_objectToSerialize = _serializer.DeSerializeObject(slocalini);
				if (_objectToSerialize != null && _objectToSerialize.Colors != null)
					_colors = _objectToSerialize.Colors;
			}
		}
		public void InitData(bool deserialize)
		{
			// Rows.Add raises RowsAdded, which reads _colors by row index, so _colors must be
			// loaded and in row order before rows are added.
			dataGridView1.Rows.Clear();
			
			if(deserialize)
			{
				//get data
				DeserializeData();
			}
			
			int rownumber = 1;
			foreach(ColorData colDat in _colors)
			{
				//sets a color based on equivalent System.Drawing.Color class colors
				Color tmp;
				tmp = Color.FromArgb(colDat._col.A,colDat._col.R, colDat._col.G, colDat._col.B);
				this.dataGridView1.Rows.Add(new object[] {colDat._from,colDat._to, tmp});
				
				rownumber++;
			}
		}
		//gets current rows and color is a cell datagridview if so invoke colordialog,
		//save result in the datagridview cell-text and "colors"
		private void dataGridView1_CellContentClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// Column 3 is the button column; RowIndex -1 is the header.
			if (e.ColumnIndex == 3 && e.RowIndex >= 0)
			{
				if(colorDialog1.ShowDialog()== DialogResult.OK)
				{ 
					Color tmpCol = colorDialog1.Color;
					// Back and fore colour match so the name text is hidden. BackColor is what
					// GetColorsFromUI saves.
					this.dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor = tmpCol;
					this.dataGridView1.Rows[e.RowIndex].Cells[2].Style.ForeColor = tmpCol;
					this.dataGridView1.Rows[e.RowIndex].Cells[2].Value = tmpCol.Name;
				} 
			}
		}
		/// <summary>
		/// Remember the colors in memory if new rows are added
		/// </summary>
		private void dataGridView1_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			if(!dataGridView1.Rows[e.RowIndex].IsNewRow && _colors.Count>0 && _colors.Count>e.RowIndex)
			{
				// Copies the stored colour by row index, so rows and _colors must share their
				// order.
				this.dataGridView1.Rows[e.RowIndex].Cells[2].Style.BackColor = _colors[e.RowIndex]._col;
			}
		}
		/// <summary>
		/// validating data sets
		/// </summary>
		private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{

		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.from = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.To = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.color = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.colorsel = new System.Windows.Forms.DataGridViewButtonColumn();
			this.label1 = new System.Windows.Forms.Label();
			this.colorDialog1 = new System.Windows.Forms.ColorDialog();
			this.label2 = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridView1
			// 
			this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.from,
            this.To,
            this.color,
            this.colorsel});
			this.dataGridView1.Location = new System.Drawing.Point(18, 70);
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.Size = new System.Drawing.Size(407, 266);
			this.dataGridView1.TabIndex = 1;
			this.dataGridView1.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dataGridView1_CellValidating);
			this.dataGridView1.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridView1_RowsAdded);
			this.dataGridView1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellContentClick);
			// 
			// from
			// 
			dataGridViewCellStyle1.Format = "N4";
			dataGridViewCellStyle1.NullValue = "0";
			this.from.DefaultCellStyle = dataGridViewCellStyle1;
			this.from.HeaderText = "Da [m]";
			this.from.Name = "from";
			this.from.Width = 90;
			// 
			// To
			// 
			dataGridViewCellStyle2.Format = "N4";
			dataGridViewCellStyle2.NullValue = "0";
			this.To.DefaultCellStyle = dataGridViewCellStyle2;
			this.To.HeaderText = "A [m]";
			this.To.Name = "To";
			this.To.Width = 90;
			// 
			// color
			// 
			this.color.HeaderText = "Colore";
			this.color.Name = "color";
			this.color.Width = 110;
			// 
			// colorsel
			// 
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
			dataGridViewCellStyle3.NullValue = null;
			this.colorsel.DefaultCellStyle = dataGridViewCellStyle3;
			this.colorsel.HeaderText = "Seleziona";
			this.colorsel.Name = "colorsel";
			this.colorsel.ReadOnly = true;
			this.colorsel.Resizable = System.Windows.Forms.DataGridViewTriState.True;
			this.colorsel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
			this.colorsel.Width = 60;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(25, 41);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(412, 13);
			this.label1.TabIndex = 2;
			this.label1.Text = "Imposta intervalli di distanze da esterno (-[m]) verso interno (+[m]) della sezio" +
				"ne teorica:";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(26, 18);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(77, 13);
			this.label2.TabIndex = 3;
			this.label2.Text = "Imposta i colori";
			// 
			// UserControlColor
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dataGridView1);
			this.Name = "UserControlColor";
			this.Size = new System.Drawing.Size(473, 363);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
