using System;
using System.Collections.Generic;
using System.IO;
using Dizfs_namespaceMgd;
using PCFormat_Management;
using PointCloudModel;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace PointCloudSetter
{
    /// <summary>Entita' da disegnare con un click sull'immagine della scansione.</summary>
    public enum CmdType { start, add, close, addpt, newPoly3D, entVertex }

    /// <summary>Sistema in cui portare i punti letti dalla scansione.</summary>
    public enum ApplyRoTraMatrix { noMatrix, useStaPoints, usePointcloud }

    /// <summary>
    /// Scansioni laser: georeferenziazione (stazione, punto di orientamento, target), lettura dei
    /// punti di una cella della scansione e disegno di punti e polilinee 3D cliccati sulla sua
    /// immagine. Nel sistema locale dello scanner l'angolo orizzontale e' atan2(y, x), misurato
    /// dalla direzione del punto di orientamento, quello verticale e' zenitale; la colonna c copre
    /// gli angoli da horFrom + c * horPerPix, la riga r da vertFrom + r * vertPerPix.
    /// </summary>
    public partial class CSetter
    {
        /// <summary>Modello dell'ultima entita' nuvola scelta (su di esso lavora il calcolo della clearance).</summary>
        public static string LastModel { get; private set; } = "";

        /// <summary>Matrice calcolata da CreateRoTransMatrixMgd (ApplyRoTraMatrix.useStaPoints).</summary>
        double[] staMatrix = CCloudModel.Identity();
        IPolylineIDMgd poly;
        readonly List<Point3DMgd> polyPts = new List<Point3DMgd>();

        static double Az(double[] from, double[] to)
        {
            return Math.Atan2(to[1] - from[1], to[0] - from[0]);
        }

        static void PixFromWcs(double horFrom, double vertFrom, double horPerPix, double vertPerPix, double[] station, double[] backsight,
            double[] target, int nCols, int nRows, ref int px, ref int py)
        {
            double h = Az(station, target) - Az(station, backsight) - horFrom;
            h -= 2 * Math.PI * Math.Floor(h / (2 * Math.PI));
            double dx = target[0] - station[0], dy = target[1] - station[1];
            double zen = Math.Atan2(Math.Sqrt(dx * dx + dy * dy), target[2] - station[2]);
            px = horPerPix > 0 ? (int)Math.Floor(h / horPerPix) : -1;
            py = vertPerPix > 0 ? (int)Math.Floor((zen - vertFrom) / vertPerPix) : -1;
            if (px < 0 || px >= nCols)
                px = -1;
            if (py < 0 || py >= nRows)
                py = -1;
        }

        /// <summary>Pixel atteso del target (Z+F), -1 fuori dall'immagine.</summary>
        public void GetPixFromWcsMgd2(double horFrom, double vertFrom, double horPerPix, double vertPerPix, double[] laser1, double[] laser2,
            double[] target, int nCols, int nRows, ref int px, ref int py)
        {
            PixFromWcs(horFrom, vertFrom, horPerPix, vertPerPix, laser1, laser2, target, nCols, nRows, ref px, ref py);
        }

        /// <summary>Pixel atteso del target (FARO): qui la stazione e' il primo dei due punti laser.</summary>
        public void GetFaroPixFromWcs3Pt(double horFrom, double vertFrom, double horPerPix, double vertPerPix, double[] station, double[] backsight,
            double[] target, int nCols, int nRows, ref int px, ref int py)
        {
            PixFromWcs(horFrom, vertFrom, horPerPix, vertPerPix, station, backsight, target, nCols, nRows, ref px, ref py);
        }

        /// <summary>Punto (sistema dello scanner) della cella di una scansione .zfs, .fls o .e57; false se la cella non ha ritorno.</summary>
        static bool ReadCell(string scanFile, int row, int col, double[] p)
        {
            string ext = Path.GetExtension(scanFile).ToLowerInvariant();
            if (ext == ".zfs")
            {
                IDizf dizf = IDizfFactoryMgd.getFactory().getDizf();
                return dizf.GetGeneralData(scanFile) != 0 && dizf.GetPoint(row, col, p) == 1;
            }
            double[] d = new double[6];
            if (new FaroManagerMgd().ReadSinglePoint(scanFile, 1, 0, col, row, 1, 2, d) == 0)
                return false;
            Array.Copy(d, p, 3);
            return true;
        }

        /// <summary>Punto locale della cella (riga, colonna) di una scansione Z+F.</summary>
        public void GetLocalPtFromzfsMgd(int row, int col, string zfsFile, double[] localPt)
        {
            ReadCell(zfsFile, row, col, localPt);
        }

        /// <summary>Punto locale della cella (riga, colonna) di una scansione; 0 se non letto.</summary>
        public int Get3PtFromScanFileMgd(int row, int col, string scanFile, ref long entId, int copyBufMode, int subscan, int uopt, double[] outPt)
        {
            return ReadCell(scanFile, row, col, outPt) ? 1 : 0;
        }

        /// <summary>
        /// Rotazione attorno a z che porta la direzione locale del target su quella nel disegno
        /// (dalla stazione laser1), traslazione = stazione.
        /// </summary>
        static double[] StationMatrix(double[] laser1, double[] target, double[] localTarget)
        {
            double a = Az(laser1, target) - Math.Atan2(localTarget[1], localTarget[0]);
            double c = Math.Cos(a), s = Math.Sin(a);
            return new double[] { c, -s, 0, laser1[0], s, c, 0, laser1[1], 0, 0, 1, laser1[2], 0, 0, 0, 1 };
        }

        int SetMatrix(double[] m)
        {
            if (model == null)
                return 0;
            double[][] r = new double[4][];
            for (int i = 0; i < 4; i++)
            {
                r[i] = new double[4];
                Array.Copy(m, 4 * i, r[i], 0, 4);
            }
            return SetRotTransMatrix(model.Name, r[0], r[1], r[2], r[3]);
        }

        /// <summary>Georeferenzia il modello scelto (Z+F) dal target cliccato.</summary>
        public void SetPC_RotTranslaMgd3(double horFrom, double[] laser1, double[] laser2, double[] target, double[] localTarget)
        {
            SetMatrix(StationMatrix(laser1, target, localTarget));
        }

        /// <summary>Trasla il modello scelto perche' il punto locale di contatto cada sul target.</summary>
        public void SetGeoRefinement2(double[] localContact, double[] target, string file)
        {
            if (model == null)
                return;
            double[] m = (double[])model.Matrix.Clone();
            for (int k = 0; k < 3; k++)
                m[4 * k + 3] += target[k] - (m[4 * k] * localContact[0] + m[4 * k + 1] * localContact[1] + m[4 * k + 2] * localContact[2] + m[4 * k + 3]);
            SetMatrix(m);
        }

        /// <summary>Matrice dei punti di stazione, usata da AddEnt2CadMgd con ApplyRoTraMatrix.useStaPoints.</summary>
        public void CreateRoTransMatrixMgd(double horFrom, double[] laser1, double[] laser2, int i, int j, double[] target, double[] targetLaserCenter)
        {
            staMatrix = StationMatrix(laser1, target, targetLaserCenter);
        }

        public void GetDistance3D_mgd(double[] p1, double[] p2, ref double dist)
        {
            dist = Math.Sqrt(Math.Pow(p2[0] - p1[0], 2) + Math.Pow(p2[1] - p1[1], 2) + Math.Pow(p2[2] - p1[2], 2));
        }

        /// <summary>
        /// Punto della cella (riga i, colonna j) nel sistema scelto, in outXYZ; poi un punto, o
        /// l'inizio / un vertice della polilinea 3D corrente; close la termina; entVertex aggiunge
        /// un vertice all'ultima polilinea disegnata. 0 se la cella non ha ritorno.
        /// </summary>
        public int AddEnt2CadMgd(int i, int j, string scanFile, int cmdType, int applyMatrix, int fv_i, int fv_j, double[] outXYZ)
        {
            CmdType cmd = (CmdType)cmdType;
            if (cmd == CmdType.close)
            {
                polyPts.Clear();
                return poly != null ? 1 : 0;
            }
            double[] p = new double[3];
            if (!ReadCell(scanFile, i, j, p))
                return 0;
            double[] m = (ApplyRoTraMatrix)applyMatrix == ApplyRoTraMatrix.useStaPoints ? staMatrix
                : (ApplyRoTraMatrix)applyMatrix == ApplyRoTraMatrix.usePointcloud && model != null ? model.Matrix : CCloudModel.Identity();
            for (int k = 0; k < 3; k++)
                outXYZ[k] = m[4 * k] * p[0] + m[4 * k + 1] * p[1] + m[4 * k + 2] * p[2] + m[4 * k + 3];
            Point3DMgd pt = new Point3DMgd(outXYZ[0], outXYZ[1], outXYZ[2]);
            IEntityUtilsMgd eu = CADFactory.GetEntityUtils();
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            if (cmd == CmdType.addpt || (cmd == CmdType.entVertex && (poly == null || !poly.IsValid())))
            {
                d.Add(10, pt);
                return eu.DrawEntity(out IEntityIDMgd id, 10029, d, null);
            }
            if (cmd == CmdType.start || cmd == CmdType.newPoly3D)
                polyPts.Clear();
            polyPts.Add(pt);
            CADDatoArrayMgd vv = new CADDatoArrayMgd();
            if (cmd == CmdType.entVertex)
            {
                d.Add(10);
                poly.GetDato(d);
                vv = d[0].GetArray();
                vv.Add(vv.GetCount(), pt);
            }
            else
                for (int k = 0; k < polyPts.Count; k++)
                    vv.Add(k, polyPts[k]);
            d = new CADDatoArrayMgd();
            d.Add(10, vv);
            if (polyPts.Count == 1 && cmd != CmdType.entVertex)
                return eu.DrawPolyline(out poly, 10022, d, null);
            return poly.SetDato(d);
        }
    }
}
