/*
 * Shows a bitmap centered in the control at a settable zoom, lets the middle button pan it, and
 * records left clicks as marker points or polylines drawn over it. Paint moves the origin to the
 * client center and scales by ScalaDisegno, so the image offset, the stored points and the
 * polyline vertices all live in that centered, scaled space. Left presses and mouse moves are
 * reported to subscribers in image pixel coordinates from GetImgCoords. Wheel turns only forward
 * the raw delta and leave zooming to the owner. A middle press snapshots the origin and all drawn
 * entities, and each middle-button move rebuilds positions from that snapshot plus the drag
 * offset.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace PointCloudForm
{
    [ToolboxBitmapAttribute(typeof(UserControlImg))]

    public class UserControlImg : UserControl
    {
        /// <summary>
        /// When drawEnt is true, left clicks add entities. When newline is true, the next polyline
        /// click starts a new polyline; only DeleteDraw or the Newline setter sets it back to true.
        /// </summary>
        bool drawEnt = true;
        bool newline = true;
        /// <summary>
        /// Last left-click position as offset from the client center divided by the zoom, which is
        /// the space the entities are drawn in.
        /// </summary>
        int mouseXPos, mouseYPos;
        bool _isPickpoint;
        bool _drawPoint;
        bool _deleteDraw;
        /// <summary>
        /// Points in drawing space. In pick mode every one is drawn; otherwise only the first and
        /// the last.
        /// </summary>
        List<Point> _pts = new List<Point>();

        public bool IsPickpoint
        {
            get { return _isPickpoint; }
            set { _isPickpoint = value; }
        }

        public bool DrawEnt
        {
            get { return drawEnt; }
            set { drawEnt = value; }
        }

        public bool DrawPoint
        {
            get { return _drawPoint; }
            set { _drawPoint = value; }
        }

        public bool Newline
        {
            get { return newline; }
            set { newline = value; }
        }

        public bool DeleteDraw
        {
            get { return _deleteDraw; }
            set
            {
                _deleteDraw = value;
                // Only assigning true clears the points and polylines and makes the next polyline
                // click open a new one. Assigning false just stores the flag.
                if (_deleteDraw)
                {
                    _pts.Clear();
                    _lines.Clear();
                    newline = true;
                    Invalidate();
                }
            }
        }
        public List<Point> Pts
        {
            get { return _pts; }
            set { _pts = value; }
        }
        /// <summary>
        /// Each element is an ArrayList of Point forming one polyline, and _linepts is the one
        /// currently receiving clicks. The two save lists hold copies taken at a middle press.
        /// </summary>
        ArrayList _lines = new ArrayList();
        ArrayList _linepts;
        ArrayList _lines_save = new ArrayList();
        List<Point> _pts_save = new List<Point>();
        int x_target = -1, y_target = -1;
        public int XTarget
        {
            get { return x_target; }
            set { x_target = value; }
        }

        public int YTarget
        {
            get { return y_target; }
            set { y_target = value; }
        }
        float _xOriginImg;
        float _yOriginImg;
        public float XOriginImg
        {
            get { return _xOriginImg; }
            // The setter stores the negation. Assigning 100 places the image's left edge 100
            // scaled pixels left of the client center, and the getter then returns -100.
            set { _xOriginImg = -value; }
        }
        public float YOriginImg
        {
            get { return _yOriginImg; }
            set { _yOriginImg = -value; }
        }

        /// <summary>
        /// Image origin at the last middle press. The drag offset in _deltaX/_deltaY is added to
        /// it, and _originalLocation is the press position.
        /// </summary>
        float _xOriginCur;
        float _yOriginCur;
        int _deltaX;
        int _deltaY;
        Point _originalLocation;

        System.Drawing.Bitmap _zfbmp;
        public Bitmap Zfbmp
        {
            get { return _zfbmp; }
            set
            {
                if (value != null)
                {
                    _zfbmp = value;
                    // Negating before the integer division centers the image on the client center;
                    // a width of 101 gives -101 / 2 = -50. A new bitmap discards earlier panning.
                    // Null is ignored and keeps the previous image.
                    _xOriginImg = -_zfbmp.Width / 2;
                    _yOriginImg = -_zfbmp.Height / 2;
                    _xOriginCur = -_zfbmp.Width / 2;  //save return position
                    _yOriginCur = -_zfbmp.Height / 2; //same
                }
            }
        }

        float _scalaDisegno = 1f;
        [Browsable(true)]
        public float ScalaDisegno
        {
            get { return _scalaDisegno; }
            // The setter repaints at once. Stored points are not rescaled, but they are drawn
            // inside the same scaled transform as the image, so they stay on the same image
            // pixels.
            set { _scalaDisegno = value; Invalidate(); }
        }

        Font _myFont = new System.Drawing.Font("Helvetica", 10, FontStyle.Italic);

        private IContainer components = null;

        public UserControlImg()
        {
            InitializeComponent();
            // Double buffering with all painting in WM_PAINT keeps the full redraw after each
            // Invalidate from flickering.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint |
                           ControlStyles.OptimizedDoubleBuffer, true);
            MouseWheel += new MouseEventHandler(UserControlImg_MouseWheel);
        }

        public delegate void LeftButtonClick(object sender, MyEventArgs args);
        public delegate void MouseImgWheel(object sender, MyEventArgs args);
        public delegate void MouseMoveimg(object sender, MyEventArgs args);

        [Browsable(true)]
        public event LeftButtonClick EventLeftButtonClick;
        [Browsable(true)]
        public event MouseMoveimg EventMouseMove;
        [Browsable(true)]
        public event MouseImgWheel EventMouseImgWheel;

        /// <summary>
        /// Chains to the parameterless constructor, so the setup above runs before the mode is set.
        /// </summary>
        public UserControlImg(bool pickPoint) : this()
        {
            IsPickpoint = pickPoint;
        }

        private void UserControlImg_MouseWheel(object? sender, MouseEventArgs e)
        {
            if (EventMouseImgWheel != null)
            {
                MyEventArgs args = new MyEventArgs();
                // Only the raw wheel delta is passed, as ImgScale. The control does not change its
                // own zoom, so a subscriber must set ScalaDisegno.
                args.ImgScale = e.Delta;
                EventMouseImgWheel(this, args);
            }
        }

        private void UserControlImg_Paint(object? sender, PaintEventArgs e)
        {
            // Until a bitmap is set, nothing is drawn, not even the overlays.
            if (_zfbmp == null)
                return;

            var gr = e.Graphics;
            // Nearest-neighbour sampling with no smoothing keeps zoomed pixels sharp and repaints
            // cheap.
            gr.CompositingMode = System.Drawing.Drawing2D.CompositingMode.SourceOver;
            gr.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighSpeed;
            gr.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighSpeed;
            gr.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            gr.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;

            gr.PageUnit = GraphicsUnit.Pixel;
            gr.ResetTransform();
            // Translate, then scale: a drawing-space x lands at W/2 + x·s on screen. With width
            // 800 and scale 2, an image origin of -320 lands at 400 - 640 = -240.
            gr.TranslateTransform((this.ClientRectangle.Width / 2), (this.ClientRectangle.Height / 2));
            gr.ScaleTransform(_scalaDisegno, _scalaDisegno);
            try
            {
                // Any exception from drawing the bitmap is discarded, so the overlays are still
                // drawn.
                gr.DrawImage(_zfbmp, _xOriginImg, _yOriginImg, _zfbmp.Width, _zfbmp.Height);
            }
            catch (Exception) { }
            // Outside pick mode polylines are not drawn. With at least two points, the last point
            // gets a green cross whose arms stop one pixel short of the center, and the first
            // point gets a solid red 40-pixel cross. A single point draws nothing.
            if (!_isPickpoint)
            {
                if (_pts.Count > 1)
                {
                    int i;
                    i = _pts.Count - 1;
                    gr.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X - 15, _pts[i].Y), new Point(_pts[i].X - 1, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X + 1, _pts[i].Y), new Point(_pts[i].X + 15, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X, _pts[i].Y - 15), new Point(_pts[i].X, _pts[i].Y - 1));
                    gr.DrawLine(new Pen(Color.Green, 1), new Point(_pts[i].X, _pts[i].Y + 1), new Point(_pts[i].X, _pts[i].Y + 15));

                    i = 0;
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X - 20, _pts[i].Y), new Point(_pts[i].X + 20, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X, _pts[i].Y - 20), new Point(_pts[i].X, _pts[i].Y + 20));
                }
            }
            else
            {
                // In pick mode every point gets a 10-pixel red cross, with its list index written
                // below and left of it.
                for (int i = 0; i < _pts.Count; i++)
                {
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X - 5, _pts[i].Y), new Point(_pts[i].X, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X, _pts[i].Y), new Point(_pts[i].X + 5, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X, _pts[i].Y - 5), new Point(_pts[i].X, _pts[i].Y));
                    gr.DrawLine(new Pen(Color.Red, 1), new Point(_pts[i].X, _pts[i].Y), new Point(_pts[i].X, _pts[i].Y + 5));
                    gr.DrawString(i.ToString(), _myFont, System.Drawing.Brushes.Red, _pts[i].X - 10, _pts[i].Y + 5, new StringFormat());
                }

                for (int i = 0; i < _lines.Count; i++)
                {
                    ArrayList ar = (ArrayList)_lines[i];
                    // Polylines with fewer than two vertices are skipped. The others are drawn as
                    // segments between consecutive vertices, and the j + 1 check stops at the last
                    // vertex.
                    if (ar.Count >= 2)
                    {
                        for (int j = 0; j < ar.Count; j++)
                        {
                            if (j + 1 < ar.Count)
                                gr.DrawLine(new Pen(Color.Red, 1), new Point(((Point)ar[j]).X, ((Point)ar[j]).Y), new Point(((Point)ar[j + 1]).X, ((Point)ar[j + 1]).Y));

                        }
                    }
                }
            }
        }

        private void UserControlImg_MouseDown(object? sender, MouseEventArgs e)
        {
            if (_zfbmp == null)
                return;

            // Nothing is recorded unless a left-click subscriber exists, because the whole branch
            // sits under that check.
            if (e.Button == MouseButtons.Left)
            {
                if (EventLeftButtonClick != null)
                {
                    MyEventArgs args = new MyEventArgs();
                    args.Mouse_button_type = 0;
                    float WorldX = 0, WorldY = 0;
                    // Subscribers get image pixel coordinates, but the stored entity uses the
                    // offset from the client center divided by the zoom. With width 800, scale 2
                    // and e.X 500, mouseXPos is (500 - 400) / 2 = 50.
                    GetImgCoords(e.Location.X, e.Location.Y, ref WorldX, ref WorldY);
                    args.XPos = (int)WorldX;
                    args.YPos = (int)WorldY;
                    int x = e.X - this.ClientRectangle.Width / 2;
                    mouseXPos = (int)(x / ScalaDisegno);
                    int y = e.Y - this.ClientRectangle.Height / 2;
                    mouseYPos = (int)(y / ScalaDisegno);
                    // The subscriber runs before the entity is added, so it can change DrawEnt,
                    // DrawPoint or Newline and affect this same click.
                    EventLeftButtonClick(this, args);
                    if (DrawEnt)
                    {
                        Point p = new Point(mouseXPos, mouseYPos);
                        if (_drawPoint) //draw points
                            _pts.Add(p);
                        else
                        {
                            // The first click after newline creates the polyline with one vertex,
                            // and later clicks append to it until newline is set again.
                            if (newline)    // draw lines
                            {
                                _linepts = new ArrayList();
                                _linepts.Add(p);
                                _lines.Add(_linepts);
                                newline = false;
                            }
                            else
                                _linepts.Add(p);
                        }
                    }
                    Invalidate();
                }
            }
            else if (e.Button == MouseButtons.Middle)
            {
                // Takes a snapshot for panning: the origin plus value copies of every point and
                // vertex. UpdateEntsPosition then recomputes positions from these on each move
                // instead of accumulating offsets.
                _originalLocation = e.Location;  //save mouse position
                _xOriginCur = _xOriginImg;
                _yOriginCur = _yOriginImg;

                _pts_save.Clear();
                foreach (Point pt in _pts)
                    _pts_save.Add(pt);
                _lines_save.Clear();
                for (int i = 0; i < _lines.Count; i++)
                {
                    ArrayList ar = new ArrayList();
                    foreach (Point pt in (ArrayList)_lines[i])
                        ar.Add(pt);
                    _lines_save.Add(ar);
                }
            }
        }

        private void UserControlImg_MouseMove(object? sender, MouseEventArgs e)
        {
            if (_zfbmp == null)
                return;

            if (EventMouseMove != null)
            {
                MyEventArgs args = new MyEventArgs();
                // Mouse_button_type is set only for the left button. For any other button it keeps
                // the value MyEventArgs starts with.
                if (e.Button == MouseButtons.Left)
                    args.Mouse_button_type = 0;
                float WorldX = 0, WorldY = 0;
                GetImgCoords(e.Location.X, e.Location.Y, ref WorldX, ref WorldY);
                args.XPos = (int)WorldX;
                args.YPos = (int)WorldY;
                EventMouseMove(this, args);
            }

            // Offsets are measured from the press position, not from the previous move. Pressing
            // at (100,100) and moving to (110,95) turns an origin of (-320,-240) into (-310,-245).
            if (e.Button == MouseButtons.Middle)
            {
                _deltaX = e.Location.X - _originalLocation.X;
                _deltaY = e.Location.Y - _originalLocation.Y;
                UpdateEntsPosition();
                _xOriginImg = _xOriginCur + _deltaX;
                _yOriginImg = _yOriginCur + _deltaY;
                Invalidate();
            }
        }

        private void UserControlImg_MouseUp(object? sender, MouseEventArgs e)
        {
        }

        private void UserControlImg_Leave(object? sender, EventArgs e)
        {
        }

        /// <summary>
        /// Needs the snapshot taken at the middle press to hold an entry for every point and
        /// polyline. A point moves with the image when it lies on it (0..Width-1, 0..Height-1 from
        /// the image's corner at the press); a point off the image keeps its last position.
        /// Polyline points move without that check.
        /// </summary>
        private void UpdateEntsPosition()
        {
            for (int i = 0; i < _pts.Count; i++)
            {
                if (_pts_save[i].X - _xOriginCur >= 0 && _pts_save[i].X - _xOriginCur < _zfbmp.Width)
                {
                    if (_pts_save[i].Y - _yOriginCur >= 0 && _pts_save[i].Y - _yOriginCur < _zfbmp.Height)
                    {
                        Point p = new Point(_pts_save[i].X + _deltaX, _pts_save[i].Y + _deltaY);
                        _pts[i] = p;
                    }
                }
            }
            for (int i = 0; i < _lines.Count; i++)
            {
                ArrayList ar = (ArrayList)_lines_save[i];
                for (int j = 0; j < ar.Count; j++)
                {
                    Point p = new Point(((Point)ar[j]).X + _deltaX, ((Point)ar[j]).Y + _deltaY);
                    ((ArrayList)_lines[i])[j] = p;
                }
            }
        }

        /// <summary>
        /// Converts a client position to image pixel coordinates. The W/2 terms cancel, leaving (x
        /// - W/2) / scale minus the image origin. For width 800, scale 2, x 500 and origin -320,
        /// the result is 50 + 320 = 370.
        /// </summary>
        private void GetImgCoords(int eLocationX, int eLocationY, ref float mouseX, ref float mouseY)
        {
            float Xwp = (this.ClientRectangle.Width / 2) - eLocationX;
            float Ywp = (this.ClientRectangle.Height / 2) - eLocationY;

            Xwp /= _scalaDisegno;
            Ywp /= _scalaDisegno;

            mouseX = -_xOriginImg - this.ClientRectangle.Width / 2 + (this.ClientRectangle.Width / 2) - Xwp;
            mouseY = -_yOriginImg - this.ClientRectangle.Height / 2 + (this.ClientRectangle.Height / 2) - Ywp;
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
        /// Wires the Paint, mouse and Leave handlers. The wheel handler is attached in the
        /// constructor instead.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.AutoSize = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Name = "UserControlImg";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.UserControlImg_Paint);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseMove);
            this.Leave += new System.EventHandler(this.UserControlImg_Leave);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseDown);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.UserControlImg_MouseUp);
            this.ResumeLayout(false);
        }
    }
}
