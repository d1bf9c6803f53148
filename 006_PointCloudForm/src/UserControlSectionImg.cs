/*
 * Renders a cross-section into an off-screen bitmap and copies it to the screen on each paint.
 * Draw densifies the template section with CClearance.Spezzata from its vertices and
 * SectionBulges, and takes the bounding box of that line and of the cloud points. It then fits the
 * box into the control with one scale for both axes and a 30 px margin, centres it, and flips Y so
 * that up is up. saveImg runs the same Draw and hands out the resulting bitmap.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using Quatania.GenericDatoMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Sezione alla progressiva corrente: la sezione tipo (SectionPolyList, vertici per
    /// scostamento dall'asse e altezza, con i bulge SectionBulges) e i punti della nuvola (PtDrawList, DrawPt nelle stesse
    /// coordinate) colorati per distanza, con il nome del tracciato e il testo dell'immagine.
    /// </summary>
    public class UserControlSectionImg : UserControl
    {
        /// <summary>
        /// The setters replace null with an empty list, so Draw never iterates null.
        /// </summary>
        ArrayList _sectionPolyList = new ArrayList();
        ArrayList _ptDrawList = new ArrayList();
        Bitmap _bitmap;
        Font _font = new Font("Helvetica", 10, FontStyle.Bold);

        public ArrayList SectionPolyList
        {
            get { return _sectionPolyList; }
            // Invalidate schedules a repaint; SectionBulges has no such setter, so bulges should
            // be set before the vertex list to appear in that repaint.
            set { _sectionPolyList = value ?? new ArrayList(); Invalidate(); }
        }

        public ArrayList PtDrawList
        {
            get { return _ptDrawList; }
            set { _ptDrawList = value ?? new ArrayList(); Invalidate(); }
        }

        /// <summary>Bulge dei tratti della sezione tipo (null = tratti rettilinei).</summary>
        public ArrayList SectionBulges { get; set; }

        public string Alignname { get; set; } = "";
        public string TxtOnImg { get; set; } = "";

        public UserControlSectionImg()
        {
            Name = "UserControlSectionImg";
            BackColor = Color.White;
            // Double-buffered, with a full redraw on resize.
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.ResizeRedraw, true);
        }

        /// <summary>L'immagine della sezione come e' disegnata ora (null se il controllo non ha dimensioni).</summary>
        public void saveImg(ref Bitmap bmp)
        {
            // Draw makes a new bitmap each time and never disposes the previous one, so the bitmap
            // handed out stays usable after later paints; bmp is left unchanged when the control
            // has no area.
            Draw();
            if (_bitmap != null)
                bmp = _bitmap;
        }

        void Draw()
        {
            // A zero-size control keeps the previous bitmap, if any.
            if (ClientSize.Width <= 0 || ClientSize.Height <= 0)
                return;
            _bitmap = new Bitmap(ClientSize.Width, ClientSize.Height);
            using (Graphics g = Graphics.FromImage(_bitmap))
            {
                g.Clear(Color.White);
                g.DrawString(Alignname + "  " + TxtOnImg, _font, Brushes.Black, 4, 4);
                // estensione della sezione tipo e dei punti, scala uguale sui due assi
                float minx = float.MaxValue, miny = float.MaxValue, maxx = float.MinValue, maxy = float.MinValue;
                foreach (double[] p in PointCloudClearance.CClearance.Spezzata(_sectionPolyList, SectionBulges))
                {
                    minx = System.Math.Min(minx, (float)p[0]); maxx = System.Math.Max(maxx, (float)p[0]);
                    miny = System.Math.Min(miny, (float)p[1]); maxy = System.Math.Max(maxy, (float)p[1]);
                }
                foreach (DrawPt d in _ptDrawList)
                {
                    minx = System.Math.Min(minx, d.Pt.X); maxx = System.Math.Max(maxx, d.Pt.X);
                    miny = System.Math.Min(miny, d.Pt.Y); maxy = System.Math.Max(maxy, d.Pt.Y);
                }
                // Happens only when there are neither section vertices nor points; the bitmap then
                // holds just the title text.
                if (minx > maxx)
                    return;
                float margin = 30;
                // Fitting example: a 400x300 client area with a 10 m by 5 m extent gives
                // min(340/10, 240/5) = 34 px per metre. The 0.001 floor avoids dividing by zero
                // when all x or all y values are equal.
                float scale = System.Math.Min((ClientSize.Width - 2 * margin) / System.Math.Max(maxx - minx, 0.001f),
                    (ClientSize.Height - 2 * margin) / System.Math.Max(maxy - miny, 0.001f));
                // Maps the centre of the extent to the centre of the control; Y is added here and
                // subtracted when drawing because screen Y grows downward. For example, minx -5
                // and maxx 5 on a 400 px width give ox = 200.
                float ox = ClientSize.Width / 2f - scale * (minx + maxx) / 2, oy = ClientSize.Height / 2f + scale * (miny + maxy) / 2;
                // asse
                g.DrawLine(Pens.Gray, ox, 20, ox, ClientSize.Height);
                System.Collections.Generic.List<double[]> sez = PointCloudClearance.CClearance.Spezzata(_sectionPolyList, SectionBulges);
                // Joins consecutive vertices; fewer than two draws nothing.
                for (int i = 0; i + 1 < sez.Count; i++)
                    g.DrawLine(Pens.Black, ox + scale * (float)sez[i][0], oy - scale * (float)sez[i][1], ox + scale * (float)sez[i + 1][0], oy - scale * (float)sez[i + 1][1]);
                // Each point is a 3x3 square centred on its position, using its own colour.
                foreach (DrawPt d in _ptDrawList)
                    using (SolidBrush br = new SolidBrush(d.Col))
                        g.FillRectangle(br, ox + scale * d.Pt.X - 1, oy - scale * d.Pt.Y - 1, 3, 3);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw();
            if (_bitmap != null)
                e.Graphics.DrawImage(_bitmap, 0, 0);
        }
    }
}
