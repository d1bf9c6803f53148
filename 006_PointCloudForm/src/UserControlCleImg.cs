using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections;

namespace PointCloudForm
{
	/// <summary>
	/// CleImg allows the display of a section picture.
	/// "ScalaDisegno" manages the zoom of the picture.
	/// </summary>
	[ToolboxBitmap(typeof(UserControlCleImg))]
	public class UserControlCleImg : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// define the picture scale
		/// </summary>
		private float _scalaDisegno=1.0f;
		/// <summary>
		/// define the horizontal picture scale
		/// </summary>
		private float _scale_x=1.0f;
		/// <summary>
		/// define the vertical picture scale
		/// </summary>
		private float _scale_y=1.0f;
		/// <summary>
		/// define the Theoric section length, with 2d is the std width of trunk
		/// </summary>
		private double _theoric_sec_len=1.0;
		/// <summary>
		/// define the distance of midline
		/// </summary>
		private double _midline_distance=1.0;
		/// <summary>
		/// define the current chainage
		/// </summary>
		private double curChainage=0.0;

		/// <summary>
		/// the Array of point used to fraw the section
		/// </summary>
		private ArrayList _ptDrawList = new ArrayList();

		/// <summary>
		/// the Bitmap where the the section is drawn
		/// </summary>
		private Bitmap _bitmap;
		private System.Drawing.Font _myFont_header = new System.Drawing.Font("Helvetica",15,FontStyle.Bold);
		private System.Drawing.Font _myFont = new System.Drawing.Font("Helvetica",10,FontStyle.Bold);
		/// <summary>
		/// used to draw the right side of section: make vertical text
		/// </summary>
		private System.Drawing.StringFormat _vertdrawFormat = new System.Drawing.StringFormat(StringFormatFlags.DirectionVertical);
		private System.Drawing.Brush _myBrush = new SolidBrush(Color.Black);
		private bool saveImage=false;
		/// <summary>
		/// Header text writing on over the graphical section
		/// </summary>
		private string _txtOnImg="";
    
		/// <summary>
		/// distance between first mark of left side to first mark of right
		/// </summary>
		private int _deltaBitmapX=0;
		private string _measure="[m]";
		/// <summary>
		/// reduced size of point used for better drawing in this case
		/// </summary>
		private float _ellipse_size=2;
		/// <summary>
		/// mesh or grid size used for determining horizontal/vertical line draw 
		/// </summary>
		private int _gridsize=2;
		/// <summary>
		/// y draw min position from client bottom, used to correct draw of line meter size start position
		/// </summary>
		private int _frombottom_space_y=14;
		/// <summary>
		/// left space position from bitmap left client start 
		/// </summary>
		private int _left_space_x=16;
		/// <summary>
		/// image to apply all work
		/// </summary>
		private System.Drawing.Graphics _g;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// define the picture SCALE IN USE
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public float ScalaDisegno
		{
			get
			{ return this._scalaDisegno; }
			set
			{
				// Painting only copies _bitmap, so the new scale shows after the next Calc.
				// Invalidate plus Update repaint at once.
				this._scalaDisegno = value;
				this.Invalidate();
				this.Update();
			}
		}

		/// <summary>
		/// define the horizontal picture scale
		/// </summary>
		public float Scale_x
		{
			get
			{ return this._scale_x; }
			set
			{
				// Read only in Calc and verticalGRID; setting it does not redraw until Calc runs
				// again.
				this._scale_x = value;
			}
		}

		/// <summary>
		/// define the vertical picture scale
		/// </summary>
		public float Scale_y
		{
			get
			{ return this._scale_y; }
			set
			{
				this._scale_y = value;
			}
		}
		/// <summary>
		/// define the Theoric section length, with 2d is the std width of trunk
		/// </summary>
		public double Theoric_sec_len
		{
			get
			{ return this._theoric_sec_len; }
			set
			{
				this._theoric_sec_len = value;
			}
		}

		/// <summary>
		/// define the distance of midline
		/// </summary>
		public double Midline_distance
		{
			get
			{ return this._midline_distance; }
			set
			{
				this._midline_distance = value;
			}
		}

		/// <summary>
		/// define the current chainage
		/// </summary>
		public double CurChainage
		{
			get
			{ return this.curChainage; }
			set
			{
				this.curChainage = value;
			}
		}
		/// <summary>
		/// the Array of point used to fraw the section
		/// </summary>
		public ArrayList PtDrawList
		{
			get
			{ return this._ptDrawList; }
			set
			{
				// Calc casts every element to DrawPt, so an element of any other type throws
				// there.
				this._ptDrawList = value;
			}
		}
		/// <summary>
		/// To save the bitmap: set it as true
		/// </summary>
		public bool SaveImage
		{
			get
			{ return saveImage; }
			set
			{
				saveImage = value;
			}
		}															
	
		/// <summary>
		/// Return the Bitmap  image to the caller to save it.
		/// </summary>
		/// <param name="bmp"></param>
		/// bitmap to save
		public void saveImg(ref Bitmap bmp)
		{
			// Hands out the control's own bitmap, not a copy, and the next Calc replaces it. bmp
			// stays unchanged if Calc has never run.
			if(_bitmap!=null)
				bmp = _bitmap;
		}

		/// <summary>
		/// Header text writing on over the graphical section
		/// </summary>
		public string TxtOnImg
		{
			get
			{ return this._txtOnImg; }
			set
			{
					this._txtOnImg = value;
			}
		}
		public UserControlCleImg()
		{
			//
			// Required for Windows.Forms Class Composition Designer support
			//
			InitializeComponent();

			// Painting only in WM_PAINT with a double buffer keeps the bitmap copy in Paint from
			// flickering.
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true); // Double Buffering helps
		}

		/// <summary>
		/// function used to calc the right distance of all elements
		/// </summary>
		public void Calc()
		{
			
			////create new bitmap
			this._bitmap = new Bitmap(this.ClientRectangle.Width, this.ClientRectangle.Height);

			//get graphics object for bitmap
			_g = Graphics.FromImage(_bitmap);

			_g.ResetClip();
			// Translate then scale: with the default prepend order points are scaled first and
			// then shifted, so x = 0 lands at the horizontal centre. Example: width 400,
			// ScalaDisegno 2, x = 10 draws at pixel 220.
			_g.TranslateTransform(this.ClientRectangle.Width/2,0);
			_g.ScaleTransform(ScalaDisegno, ScalaDisegno);
				
			// The rectangle is in drawing units, so with ScalaDisegno below 1 it covers only part
			// of the bitmap and the rest stays transparent.
			_g.FillRectangle(Brushes.White, -this.ClientRectangle.Width/2, 0, this.ClientRectangle.Width, this.ClientRectangle.Height);
				
			foreach (DrawPt drawpt in _ptDrawList)
			{	//paint the current sel year
				// DrawEllipse takes the top-left corner, so each point's circle sits below and to
				// the right of its position.
				_g.DrawEllipse(new Pen(drawpt.Col,1), (float)(drawpt.Pt.X*Scale_x + _deltaBitmapX), (float)(drawpt.Pt.Y*Scale_y), _ellipse_size, _ellipse_size);
			}

			// Midline y in drawing units, e.g. Midline_distance 5 and Scale_y 20 give 100. Grid
			// and side labels are drawn only when this is positive.
			double tosubtractprogressive = _midline_distance * Scale_y;

			Pen blackDashedPen = new Pen(Color.Black, 1f);
			blackDashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.DashDotDot;

			//draw midline parallel to x axis
			// distance between first mark of left side to first mark of right
			_g.DrawLine(blackDashedPen, new PointF((0 - this.ClientRectangle.Width/2 + _deltaBitmapX) , (float)(tosubtractprogressive)), new PointF( (this.ClientRectangle.Width/2 + _deltaBitmapX) , (float)(tosubtractprogressive) ) );

			//write horizontal line
			if(tosubtractprogressive>0)
			{
				horizontalGRID(ref _g, Scale_y, -(this.ClientRectangle.Width/2) + _deltaBitmapX, (this.ClientRectangle.Width/2) + _deltaBitmapX, (float)tosubtractprogressive);
			}

			// CurChainage is added to _deltaBitmapX as drawing units, without Scale_x.
			_g.DrawLine(new Pen(Color.Black, 1f), new PointF((float)(CurChainage + _deltaBitmapX), 0) , new PointF( (float)(CurChainage + _deltaBitmapX) , this.ClientRectangle.Height ) );
			//write vertical line
			if(tosubtractprogressive>0)
			{
				verticalGRID(ref _g, Scale_x, _deltaBitmapX); 
			}

			//Here the customized IMAGE TXT			
			if(_txtOnImg.Length>0)
				_g.DrawString(_txtOnImg,_myFont_header, _myBrush, ( -(float)(this.ClientRectangle.Width/2f) + 40f), 0f);
			//and left or right line
			if(tosubtractprogressive>0)
			{
				_g.DrawString("0 "+ _measure, _myFont, Brushes.Black,  (0 - this.ClientRectangle.Width/2 + _deltaBitmapX + _left_space_x), (float)tosubtractprogressive, new StringFormat()); 
				_g.DrawString("Left", _myFont, _myBrush, (-this.ClientRectangle.Width/2 + _deltaBitmapX), 30, _vertdrawFormat);
				_g.DrawString("Right", _myFont, _myBrush, (-this.ClientRectangle.Width/2 + _deltaBitmapX), (float)(tosubtractprogressive+30),_vertdrawFormat);
			}
      
		}

		private void UserControlCleImg_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None ;
			// Nothing is drawn until Calc has built the bitmap.
			if(_bitmap != null)
				e.Graphics.DrawImage(_bitmap, 0f, 0f, _bitmap.Width, _bitmap.Height);
		}
		
		private void UserControlCleImg_SizeChanged(object sender, System.EventArgs e)
		{
			// Only repaints the existing bitmap; the picture is rebuilt by Calc, as
			// UserControlCleImg_Resize does.
			this.Invalidate();
		}

		/// <summary>
		/// function to calc horizontal meas line position
		/// </summary>
		/// <param name="g"> graphics to apply all functions using the base client</param>
		/// <param name="scale_y">y sccale is the final point result</param>
		/// <param name="init_x"> start x position only for the left drawing</param>
		/// <param name="end_x"> end x position only for the right drawing</param>
		/// <param name="midline_y"> draw over the middle of section y coordinate </param>
		private void horizontalGRID(ref Graphics g, double scale_y, float init_x, float end_x, float midline_y)
		{			
			System.Drawing.Pen drawPen = new System.Drawing.Pen(Color.Black,1f);
			drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			//Draw from midline dowtoup
			float pos_y = 0;
			int cycle = 1;
			// Steps up from the midline until a line reaches y <= 0, so the last line falls at or
			// above the top. scale_y must be positive or the loop never ends. Example: midline
			// 100, _gridsize 2, scale_y 20 give lines at 60, 20 and -20, labelled -2, -4 and -6.
			for(double tmp = 1; tmp>0;)
			{
				pos_y = cycle * _gridsize;
				g.DrawLine(drawPen, new PointF(init_x, midline_y - (pos_y*(float)scale_y)), new PointF(end_x, midline_y - (pos_y*(float)scale_y)));
				g.DrawString((-pos_y).ToString(), _myFont, Brushes.Black,  (float)(init_x + _left_space_x), (float)(midline_y - (pos_y*(float)scale_y)), new StringFormat());
				cycle++;
				tmp = midline_y - (pos_y*(float)scale_y);
			}
			//from midline upto bottom
			cycle = 1;
			// Steps down until a line reaches the client height, compared in drawing units. Labels
			// here are positive.
			for(double tmp = 0; tmp<this.ClientRectangle.Height;)
			{
				pos_y = cycle * _gridsize;
				g.DrawLine(drawPen, new PointF(init_x, midline_y + (pos_y*(float)scale_y)), new PointF(end_x, midline_y + (pos_y*(float)scale_y)));
				g.DrawString((+pos_y).ToString(), _myFont, Brushes.Black,  (float)(init_x + _left_space_x), (float)(midline_y + (pos_y*(float)scale_y)), new StringFormat());
				cycle++;
				tmp = midline_y + (pos_y*(float)scale_y);
			}
		}

		/// <summary>
		/// function to calc vertical meas line position
		/// </summary>
		/// <param name="g"> graphics to apply all functions using the base client</param>
		/// <param name="scale_x">X scale is the final point result/// </param>
		/// <param name="deltaBitmapX">The drawing distance between two sides</param>
		private void verticalGRID(ref Graphics g, double scale_x, float deltaBitmapX)
		{
			System.Drawing.Pen drawPen = new System.Drawing.Pen(Color.Black,1f);
			drawPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			//unit for measure 
			string unit="";

			double cycle_space = this._gridsize*scale_x;  // grid size per scale: 4 meter per scale_x
			// Number of lines that fit the width, truncated. The first line starts half of them
			// (integer division) left of the centre.
			int cycle_num = (int)(this.ClientRectangle.Width/cycle_space); //num of cycles from left to right 
			int item = 0;                                    //count of cycle
			double pos_x = -(cycle_num/2) * cycle_space;         //from length/2 to - length/2 the correct space width
			// Labels start at the x measure of the first line, so each label matches its line.
			// Example: width 400, _gridsize 2, scale_x 20 give spacing 40 and 10 lines from
			// -200, labelled -10 to 8, with "0 [m]" on the line at 0.
			int meascurx =  -(cycle_num/2)*_gridsize;        //measure of x of the first line with increasing of grid size
			for(item=0; item < cycle_num; item++)
			{
				// Only the zero label carries the unit.
				if(meascurx==0)
					unit = " " + _measure;
				else
					unit = "";
				g.DrawLine(drawPen, new PointF((float)(pos_x + deltaBitmapX) , 0) , new PointF( (float)(pos_x + deltaBitmapX) , this.ClientRectangle.Height ) );
				g.DrawString(meascurx.ToString() + unit, _myFont, Brushes.Black,  (float)(pos_x + deltaBitmapX), (this.ClientRectangle.Height - _frombottom_space_y), new StringFormat()); 
				pos_x = pos_x + cycle_space;
				meascurx = meascurx +  _gridsize;
			}
		}

		/// <summary>
		/// when resizing do all work to set the section
		/// </summary>
		/// <param name="sender"> oject resized</param>
		/// <param name="e"> event subscription</param>
		public void UserControlCleImg_Resize(object sender, System.EventArgs e)
		{
			// Rebuilds the bitmap for the new size; Update then paints it at once instead of
			// waiting for the message queue.
			Calc(); 
			this.Invalidate();
			this.Update();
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
			this.SuspendLayout();
			// 
			// UserControlCleImg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UserControlCleImg";
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlCleImg_Paint);
			this.SizeChanged += new System.EventHandler(this.UserControlCleImg_SizeChanged);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
