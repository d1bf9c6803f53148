/*
 * User control that draws a bar chart from caller-supplied series onto a label docked over it, and
 * raises ShowGraphWindowEv when that label is double-clicked. Paint places the origin at the
 * bottom-left margin, makes y grow upward from 0 to MaxY and gives each category 10 x units. Text
 * is drawn by undoing the scale around each string and restoring it afterwards. Set the properties
 * before painting: TypeDraw derives the category count from Approaches or SerieName when assigned,
 * and Colors needs an entry for every colour index a bar or legend uses.
 */
using System.Drawing;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;

namespace CapacitaRotatorieLib
{
    public class Graphic : UserControl
    {
        #region proprietà pubbliche
        /// <summary>
        /// Tipo di grafico per tipo di macro-ordinamento o per approccio
        /// </summary>
        public GraphType TypeDraw
        {
            get { return _typeDraw; }
            set 
            { 
                _typeDraw = value;
                // Assign Approaches and SerieName before TypeDraw, because this setter copies the
                // length of one of them into _categories. Example: four approaches in Method mode
                // give four sections, 40 x units wide.
                if (_typeDraw == GraphType.Method) _categories = _approaches.Length;
                else _categories = _serieName.Length;
            }
        }
        /// <summary>
        /// Each array is one series. In Method mode, element j is the bar in category j, and the
        /// array's position in the list picks the colour. In Approach mode, the list position picks
        /// the category and element j picks the colour.
        /// </summary>
        public List<float[]> Serie { get { return _serie; } set { _serie = value; } }
        public String[] Approaches { get { return _approaches; } set { _approaches = value; } }
        public String[] SerieName { get { return _serieName; } set { _serieName = value; } }
        public Color[] Colors { get { return _colors; } set { _colors = value; } }
        public float[] LOSref { get { return _LOSref; } set { _LOSref = value; } }
        public Font LabelFont { get { return _labelFont; } set {_labelFont = value;} }
        public bool PrintColors { get { return _printColors; } set { _printColors = value; } }
        public float MaxY { get { return _maxY; } set { _maxY = value; } }
        public float StepY { get { return _stepY; } set { _stepY = value; } }
        /// <summary>
        /// Replaces the count TypeDraw derived; it sets how many 10-unit sections and category
        /// labels Paint draws.
        /// </summary>
        public int Categories { get { return _categories; } set { _categories = value; } }
        public bool HasGrid { set { _hasGrid = value; } }
        #endregion
        #region Dati privati
                  // Lista dati per ogni serie, lista a totale aggregato
        private List<float[]>  _serie = new List<float[]>();

        private GraphType       _typeDraw;            // Tipo del grafico
        // Apporcci da gestire per asse x
        private string[]        _approaches = new string[1];
        // Nome della serie
        private string[]        _serieName = new string[1];
        // Colori della serie
        private Color[]         _colors = new Color[1];
       // Valori di riferimento
        private float[]         _LOSref;
        private bool            _printColors = false;
        // Font da usare nei testi
        private Font            _labelFont = new Font("Verdana", 6);
        // Valore massimo asse y
        private float           _maxY = 10.0f;
        // Val step asse y
        private float           _stepY = 1;
        private bool            _hasGrid;
        /// <summary>
        /// Minor grid step. It is 0 until a paint with the grid on computes it, and 0 means no
        /// minor lines.
        /// </summary>
        private float           _subStepY;
        // Nr. di sezioni nel grafico = nr. approcci o serie
        private int             _categories = 2;
        // Colori dei testi asse di riferimento
        private Color           _labelColor = Color.Gray;
        #endregion
        #region struttura controllo
        private System.ComponentModel.IContainer components;
        private Label labelChart;
        #endregion
        #region costruttore
        public Graphic()
        {
            InitializeComponent();
        }
        #endregion

        #region DESIGN VERSIONE CLASSE DERIVATA DA USERCONTROL
        /// <summary>
        /// Browsable lets the designer list the event. Double click raises it with the Graphic, not
        /// the label, as sender.
        /// </summary>
        [System.ComponentModel.Browsable(true)]
        public event ShowGraphWindow ShowGraphWindowEv;
        /// <summary>
        /// Delegato per evidenziare da W l'evento di doppio clic
        /// con rinvio di sender per il riconoscimento dell'elemento di origine
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public delegate void ShowGraphWindow(object sender, EventArgs e);
        #endregion

        #region Gestione eventi label
        private void labelChart_Paint(object sender, PaintEventArgs e)
        {
            if (!DesignMode)
            {
                if (Serie.Count == 0)
                    return;
                // Calcola dimensione testi
                SizeF textSize;
                textSize = e.Graphics.MeasureString("00", _labelFont);
                // Margins come from the size of the text "00": 1.5 widths on the left for the y
                // labels and 3 heights below for the category labels and legend. The same margins
                // are kept at the right and top.
                float xTrasl = textSize.Width * 1.5f;
                float yTrasl = textSize.Height*2 * 1.5f;
                // Trasla il sistema di riferimento a sinistra di bottom di un valore proporzionale a yTrasi
                e.Graphics.TranslateTransform(xTrasl, this.ClientRectangle.Height - yTrasl);
                // Numero di step sull'asse x
                float steps = _categories * 10;
                // Ridimensiona in x
                float xFact = (this.ClientRectangle.Width - xTrasl*2) / steps;
                // Ridimensiona in y
                float yFact = (this.ClientRectangle.Height - yTrasl*2) / _maxY;
                // The negative y scale flips the axis so values grow upward. Example: a 197 by 182
                // client, a "00" of 10 by 10 and two categories give xTrasl 15, yTrasl 30, 20 x
                // steps and xFact (197 - 30) / 20 = 8.35. With MaxY 10, yFact is (182 - 60) / 10 =
                // 12.2 pixels per unit.
                e.Graphics.ScaleTransform(xFact, -yFact);
                // Calcola la divisione del'asse y
                if (_hasGrid)
                {
                    int  divisioni = 0;
                    Trace.WriteLine(yFact);
                    // The taller a y unit is on screen, the denser the minor grid: 10 divisions
                    // from 50 pixels per unit, 5 from 25, otherwise 2. Example: StepY 1 at yFact
                    // 30 gives 5 divisions, a minor line every 0.2.
                    if (yFact >= 50)
                    {
                        divisioni = 10;
                    }
                    else if (yFact >= 25)
                    {
                        divisioni = 5;
                    }
                    else
                        divisioni = 2;
                    _subStepY = _stepY / divisioni;
                }
                // Dichiara le pennne di stampa
                Pen blackPen = new Pen(Color.Gray);
                Pen gray1Pen = new Pen(Color.Gray);
                Pen gray2Pen = new Pen(Color.LightGray);
                Pen gray3Pen = new Pen(Color.LightGray);
                // Aggiorna le penne se è stata richiesta una stampa
                if (_printColors)
                {
                    blackPen.Color = Color.Black;
                    gray1Pen.Color = Color.Black;
                    gray2Pen.Color = Color.Black;
                    gray3Pen.Color = Color.Black;
                    _labelColor = Color.Black;
                }
                // Set pen point: one pixel wide in both directions, through the pen's own
                // transform (libgdiplus widens pens thinner than a world unit by the smaller scale)
                blackPen.Width = 1;
                blackPen.ScaleTransform(1 / xFact, 1 / yFact);
                gray1Pen.Width = 1;
                gray1Pen.ScaleTransform(1 / xFact, 1 / yFact);
                gray2Pen.Width = 1;
                gray2Pen.ScaleTransform(1 / xFact, 1 / yFact);
                // Dash Pattern
                float[] dashValues = {2/xFact,2/xFact};
                gray3Pen.Width = 1 / yFact;
                gray3Pen.DashPattern = dashValues;
                // Draw Y lines
                if (_subStepY != 0)
                {
                    for (int i = 1; i * _subStepY <= _maxY; i++)
                    {
                        e.Graphics.DrawLine(gray3Pen, new PointF(0, i * _subStepY), new PointF(steps * 1.01f, i * _subStepY));
                    }
                }
                // Labels get one decimal only when StepY has a non-zero tenth. A step of 0.5 gives
                // 5 % 10 = 5 and labels 0.5, 1.0; a step of 2 gives 20 % 10 = 0 and labels 2, 4.
                bool halfStep = ((int)(_stepY * 10) % 10 != 0);
                for (int i = 1; i * _stepY <= _maxY; i++)
                {
                    StringFormat format = new StringFormat();
                    format.Alignment = StringAlignment.Far;
                    e.Graphics.DrawLine(gray1Pen, new PointF(0, i * _stepY), new PointF(-2 / xFact, i * _stepY));
                    e.Graphics.DrawLine(gray2Pen, new PointF(0, i * _stepY), new PointF(steps * 1.01f, i * _stepY));
                    // Rotazione scrittura
                    e.Graphics.ScaleTransform(1 / xFact, 1 / -yFact);
                    
                    // With the scale undone, coordinates are pixels from the translated origin and
                    // pixel y grows downward, so -StepY * i * yFact lands on the grid line. Far
                    // alignment ends the text 1 pixel left of the axis.
                    if(halfStep)
                        e.Graphics.DrawString((_stepY*i).ToString("N1"), _labelFont, new SolidBrush(_labelColor),new PointF(-1, -_stepY*i*yFact), format);
                    else
                        e.Graphics.DrawString((_stepY*i).ToString("N0"), _labelFont, new SolidBrush(_labelColor),new PointF(-1, -_stepY*i*yFact), format);
                    // Each undo of the scale must be paired with this restore, or all later
                    // drawing would be in pixel units.
                    e.Graphics.ScaleTransform(xFact, -yFact);
                }
                // Draw Y division
                for (int i = 1; i <= _categories; i++)
                {
                    // Category boundaries fall every 10 x units, with a tick 2 pixels below the
                    // axis. Each category's label starts at the left edge of its section, half a
                    // text height below the axis.
                    e.Graphics.DrawLine(blackPen, new PointF(i * 10, 0), new PointF(i * 10, -2 / yFact));
                    e.Graphics.ScaleTransform(1 / xFact, 1 / -yFact);
                    String label = "";
                    if (_typeDraw == GraphType.Method)
                        label = _approaches[i - 1];
                    else
                        label = _serieName[i - 1];
                    e.Graphics.DrawString(label, _labelFont, new SolidBrush(_labelColor), new PointF((i - 1) * 10 * xFact, textSize.Height * .5f));
                    e.Graphics.ScaleTransform(xFact, -yFact);
                }
                // Draw reference LOS
                if (_LOSref != null)
                {
                    Pen pen = new Pen(Color.Orange);
                    pen.Width = 1;
                    pen.ScaleTransform(1 / xFact, 1 / yFact);
                    StringFormat format = new StringFormat();
                    format.LineAlignment = StringAlignment.Far;
                    format.Alignment = StringAlignment.Center;
                    // n counts every LOSref entry, and 65 + n gives A for the first, so the letter
                    // follows the array position. With LOSref {0, 5, 12} and MaxY 10: 0 gets A on
                    // the axis but no line, 5 gets a line and B, and 12 is skipped, so no C
                    // appears.
                    int n = 0;
                    foreach (float y in _LOSref)
                    {
                        if (y != 0)
                            if (y <= MaxY)
                                e.Graphics.DrawLine(pen, new PointF(0, y), new PointF(steps * 1.01f, y));
                        if (y <= MaxY)
                        {
                            e.Graphics.ScaleTransform(1 / xFact, 1 / -yFact);
                            String strLOS = new string((char)(65 + n), 1);
                            e.Graphics.DrawString(strLOS, _labelFont, Brushes.Orange, new PointF(steps * 1.01f / 2 * xFact, -y * yFact), format);
                            e.Graphics.ScaleTransform(xFact, -yFact);
                        }
                        n++;
                    }
                }
                // Draw Series Legend
                SizeF widthLegend = new SizeF();
                float pos = 0;
                int stepCat;
                // The legend lists the dimension the x axis does not: series names in Method mode,
                // approaches in Approach mode, each coloured by Colors[i].
                if(_typeDraw == GraphType.Method)
                    stepCat = _serieName.Length; 
                else
                    stepCat = _approaches.Length;
                for (int i = 0; i < stepCat; i++)
                {
                    float boxWidth = 10;
                    float boxHight = textSize.Height;
                    // pos advances by the previous label's width plus a 10-pixel box, starting at
                    // 10, so the first box spans pixels 10 to 20 and its label starts at 20.
                    pos += widthLegend.Width + boxWidth;
                    // Pixel sizes are divided by the scale to give world units. The box spans 1.4
                    // to 2.4 text heights below the x axis, beside its label drawn 1.5 heights
                    // down.
                    RectangleF rect = new RectangleF(pos / xFact,
                        -textSize.Height * 1.2f / yFact * 2,
                        boxWidth / xFact, boxHight / yFact);
                    e.Graphics.FillRectangle(new SolidBrush(_colors[i]), rect);
                    e.Graphics.ScaleTransform(1 / xFact, 1 / -yFact);
                    String label = "";
                    if(_typeDraw == GraphType.Method)
                        label = _serieName[i];
                    else
                        label = _approaches[i];
                    e.Graphics.DrawString(label, _labelFont,
                    new SolidBrush(_labelColor), new PointF(pos + boxWidth, textSize.Height * 1.5f));
                    // Measured before the chart's scale returns: measured under it, the font is sized
                    // by that scale too and, for a tall one (66 px a unit), breaks the next text drawn.
                    widthLegend = e.Graphics.MeasureString(label, _labelFont);
                    e.Graphics.ScaleTransform(xFact, -yFact);
                }
                // Draw Bar
                int yCounter = 0;
                foreach (float[] yValue in _serie)
                {
                    int j = 0;
                    foreach (float y in yValue)
                    {
                        if (_typeDraw == GraphType.Method)
                        {
                            // Each 10-unit category leaves 2 units clear on the left and splits 6
                            // units among the series. Example: three series give bars 2 units
                            // wide, and series 1 in category 0 fills x 4 to 6.
                            float barWidth = 6 / (float)_serie.Count;
                            RectangleF barRect = new RectangleF(j * 10 + 2 + barWidth * yCounter, 0, barWidth, y);
                            e.Graphics.FillRectangle(new SolidBrush(_colors[yCounter]), barRect);
                            j++;
                        }
                        else
                        {
                            // Roles are swapped here: the list position picks the category and the
                            // 6 units are split among the approaches, 1.5 each for four.
                            float barWidth = 6 / (float)_approaches.Length;
                            RectangleF barRect = new RectangleF(yCounter * 10 + 2 + barWidth * j, 0, barWidth, y);
                            e.Graphics.FillRectangle(new SolidBrush(_colors[j]), barRect);
                            j++;
                        }
                    }
                    yCounter++;
                }
                // Finishing draw Line axis
                e.Graphics.DrawLine(blackPen, new PointF(0, 0), new PointF(0, _maxY * 1.01f));
                // Axes are drawn last so they lie over the bars, and both stretch 1% past the data
                // range.
                e.Graphics.DrawLine(gray1Pen, new PointF(0, 0), new PointF(steps * 1.01f, 0));
            }
        }

        private void labelChart_DoubleClick(object sender, EventArgs e)
        {
            if(ShowGraphWindowEv != null)
                ShowGraphWindowEv(this, new EventArgs());
        }
        #endregion

        private void Graphic_Paint(object sender, PaintEventArgs e)
        {
            // Invalidate queues a repaint of the label, so the visible chart is redrawn whenever
            // the control repaints.
            labelChart.Invalidate();
            // The chart is also drawn on the control itself (the label covers it on screen): under
            // Mono, DrawToBitmap paints the control alone, without its child label.
            labelChart_Paint(labelChart, e);
        }

        #region Component
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelChart = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelChart
            // 
            this.labelChart.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelChart.Location = new System.Drawing.Point(0, 0);
            this.labelChart.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelChart.Name = "labelChart";
            this.labelChart.Size = new System.Drawing.Size(197, 182);
            this.labelChart.TabIndex = 0;
            this.labelChart.Paint += new System.Windows.Forms.PaintEventHandler(this.labelChart_Paint);
            this.labelChart.DoubleClick += new System.EventHandler(this.labelChart_DoubleClick);
            // 
            // Graphic
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.labelChart);
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Graphic";
            this.Size = new System.Drawing.Size(197, 182);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Graphic_Paint);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
