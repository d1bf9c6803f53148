namespace WGATUtility
{
    /// <summary>
    /// One Horton element. Ordine and Lung apply to linear elements and Area to basin elements.
    /// Fields that are never set keep their default of zero.
    /// </summary>
    public class HortonElement
    {
        /// <summary>
        /// Ordine di Horton, usato negli elementi lineari
        /// </summary>
        int ordine;
        /// <summary>
        /// Lunghezza, usata negli elementi lineari
        /// </summary>
        double lung;
        /// <summary>
        /// Area, usata negli elementi a bacino
        /// </summary>
        double area;

        public int Ordine
        {
            get { return ordine; }
            set { ordine = value; }
        }

        public double Lung
        {
            get { return lung; }
            set { lung = value; }
        }

        public double Area
        {
            get { return area; }
            set { area = value; }
        }

    }
}
