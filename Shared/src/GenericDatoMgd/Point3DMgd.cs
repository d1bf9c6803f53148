namespace Quatania.GenericDatoMgd
{
    /// <summary>
    /// Punto 3D scambiato con il livello CAD.
    /// </summary>
    public class Point3DMgd
    {
        public double x;
        public double y;
        public double z;

        public Point3DMgd()
        {
        }

        public Point3DMgd(double x, double y, double z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }
}
