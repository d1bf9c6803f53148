using System;
using System.Collections;
using MathNet.Numerics.LinearAlgebra;

namespace PointCloudRotoTransla
{
    /// <summary>Coppia di punti omologhi: origine, destinazione, peso; i residui sono scritti dal calcolo.</summary>
    public class JoinPtData
    {
        public int _id;
        public double _weight = 1;
        public double _orx, _ory, _orz;
        public double _dex, _dey, _dez;
        /// <summary>Residui: punto d'origine trasformato meno punto di destinazione.</summary>
        public double _dix, _diy, _diz;
    }

    /// <summary>Moto rigido (rotazione + traslazione) ai minimi quadrati pesati tra punti omologhi.</summary>
    public class RotoTrasla
    {
        /// <summary>
        /// Moto rigido che porta i punti d'origine sui punti di destinazione: dim 3 rotazione
        /// qualsiasi (SVD della covarianza pesata), dim 2 rotazione attorno a z. La matrice 4x4
        /// va in <paramref name="matrix"/> come 16 double per righe ([R | t], ultima riga 0 0 0 1;
        /// per colonne con <paramref name="byteOrder"/>); i residui in ogni JoinPtData. 1 = OK, 0
        /// con meno di 3 punti, pesi non positivi o punti allineati.
        /// </summary>
        public int CalcolaMatriceRotoTraRigidMotion(int dim, ArrayList pts, ArrayList matrix, bool byteOrder)
        {
            if (pts == null || pts.Count < 3)
                return 0;
            double sw = 0;
            Vector<double> co = Vector<double>.Build.Dense(3), cd = Vector<double>.Build.Dense(3);
            foreach (JoinPtData p in pts)
            {
                if (p._weight <= 0)
                    return 0;
                sw += p._weight;
                co += p._weight * Orig(p);
                cd += p._weight * Dest(p);
            }
            co /= sw;
            cd /= sw;

            Matrix<double> r;
            if (dim == 2)
            {
                double sc = 0, ss = 0;
                foreach (JoinPtData p in pts)
                {
                    Vector<double> o = Orig(p) - co, d = Dest(p) - cd;
                    sc += p._weight * (o[0] * d[0] + o[1] * d[1]);
                    ss += p._weight * (o[0] * d[1] - o[1] * d[0]);
                }
                if (sc == 0 && ss == 0)
                    return 0;
                double a = Math.Atan2(ss, sc);
                r = Matrix<double>.Build.DenseOfArray(new double[,] { { Math.Cos(a), -Math.Sin(a), 0 }, { Math.Sin(a), Math.Cos(a), 0 }, { 0, 0, 1 } });
            }
            else
            {
                Matrix<double> h = Matrix<double>.Build.Dense(3, 3);
                foreach (JoinPtData p in pts)
                    h += p._weight * (Orig(p) - co).OuterProduct(Dest(p) - cd);
                var svd = h.Svd(true);
                if (svd.S[0] == 0 || svd.S[1] <= 1e-12 * svd.S[0])
                    return 0;
                Matrix<double> u = svd.U, v = svd.VT.Transpose();
                Matrix<double> fix = Matrix<double>.Build.DenseIdentity(3);
                fix[2, 2] = Math.Sign((v * u.Transpose()).Determinant());
                r = v * fix * u.Transpose();
            }
            Vector<double> t = cd - r * co;

            foreach (JoinPtData p in pts)
            {
                Vector<double> d = r * Orig(p) + t - Dest(p);
                p._dix = d[0];
                p._diy = d[1];
                p._diz = d[2];
            }

            matrix.Clear();
            double[,] m = new double[4, 4];
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                    m[i, j] = r[i, j];
                m[i, 3] = t[i];
            }
            m[3, 3] = 1;
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    matrix.Add(byteOrder ? m[j, i] : m[i, j]);
            return 1;
        }

        static Vector<double> Orig(JoinPtData p)
        {
            return Vector<double>.Build.DenseOfArray(new[] { p._orx, p._ory, p._orz });
        }

        static Vector<double> Dest(JoinPtData p)
        {
            return Vector<double>.Build.DenseOfArray(new[] { p._dex, p._dey, p._dez });
        }
    }
}

namespace MemoryHog
{
    /// <summary>Verifica che la memoria per un'immagine sia disponibile.</summary>
    public class MemoryConsumingApp
    {
        public bool CanGetMemory(int mb)
        {
            try
            {
                byte[] probe = new byte[Math.Max(1, mb) * 1024L * 1024L];
                return probe.Length > 0;
            }
            catch (OutOfMemoryException)
            {
                return false;
            }
        }
    }
}
