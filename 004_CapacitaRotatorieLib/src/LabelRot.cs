using System.Drawing;
using System.Windows.Forms;

namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Classe per la gestione dell'etichetta di testo ruotata
    /// </summary>
    class LabelRot:Label
    {
         /// <summary>
        /// Gestione evento disegno alterato con creazione dell'etichetta
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Calcolo della dimensione del testo
            SizeF stringSize = e.Graphics.MeasureString(this.Text, this.Font);
            // Trasla l'origine
            e.Graphics.TranslateTransform(0, this.ClientRectangle.Height / 2f + stringSize.Width / 2);
            // Ruota la scritta
            e.Graphics.RotateTransform(270);
            Brush brush = new SolidBrush(this.ForeColor);
            // Disegna la scritta
            e.Graphics.DrawString(this.Text, this.Font, brush, new Point(0, 0));
            brush.Dispose();
        }
    }
}
