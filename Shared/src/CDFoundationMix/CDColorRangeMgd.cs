namespace Quatania.CDFoundationMix
{
    /// <summary>
    /// Fascia di quote con il suo colore (da Min a Max).
    /// </summary>
    public class CDColorRangeMgd
    {
        public System.Drawing.Color Color;
        public double Min;
        public double Max;
    }
}
