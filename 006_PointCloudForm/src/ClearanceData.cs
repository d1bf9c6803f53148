using System;
using System.Collections;
using System.Drawing;

namespace PointCloudForm
{
    /// <summary>Punto da disegnare in un'immagine della clearance, con il suo colore.</summary>
    [Serializable]
    public class DrawPt
    {
        public PointF Pt;
        public Color Col;

        public DrawPt(float x, float y, Color col)
        {
            Pt = new PointF(x, y);
            Col = col;
        }
    }

    /// <summary>Punto della nuvola: _pt = x, y, z, distanza; _color = r, g, b (se letti).</summary>
    public class PtData
    {
        public double[] _pt = new double[4];
        public int[] _color = new int[3];

        public PtData(double x, double y, double z, double dist)
        {
            _pt[0] = x;
            _pt[1] = y;
            _pt[2] = z;
            _pt[3] = dist;
        }

        public PtData(double x, double y, double z, double dist, int r, int g, int b)
            : this(x, y, z, dist)
        {
            _color[0] = r;
            _color[1] = g;
            _color[2] = b;
        }
    }

    /// <summary>I punti (DrawPt) della sezione a una progressiva.</summary>
    public class PtDataGroup
    {
        public double Chainage;
        public ArrayList PtList;

        public PtDataGroup(double chainage, ArrayList pts)
        {
            Chainage = chainage;
            PtList = pts;
        }
    }
}
