using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Finestra di ingrandimento di un grafico: ripete in grande il grafico della form principale
    /// con gli stessi dati.
    /// </summary>
    public class FormGraphics : Form
    {
        readonly Graphic _graphic = new Graphic();
        bool _isOpen;

        /// <summary>Vero da quando la finestra è mostrata fino alla sua chiusura.</summary>
        public bool IsOpen { get { return _isOpen; } }

        public FormGraphics(GraphType type, List<float[]> serie, float maxY, float stepY, string[] approaches,
            string[] serieName, Color[] colors, int categories, float[] losRef, Font labelFont)
        {
            ClientSize = new Size(640, 480);
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            _graphic.Dock = DockStyle.Fill;
            _graphic.BackColor = Color.White;
            _graphic.HasGrid = true;
            _graphic.LabelFont = labelFont;
            _graphic.Serie = serie;
            _graphic.MaxY = maxY;
            _graphic.StepY = stepY;
            _graphic.Approaches = approaches;
            _graphic.SerieName = serieName;
            _graphic.Colors = colors;
            _graphic.LOSref = losRef;
            _graphic.TypeDraw = type;
            _graphic.Categories = categories;
            Controls.Add(_graphic);
            Shown += (s, e) => _isOpen = true;
            FormClosed += (s, e) => _isOpen = false;
        }
    }
}
