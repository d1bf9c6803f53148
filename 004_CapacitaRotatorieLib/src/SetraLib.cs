using System;
using System.Linq;

namespace SetraLib
{
    /// <summary>
    /// Ripartizione dei flussi nella rotatoria. La matrice di distribuzione è percentuale: la
    /// colonna i (braccio di ingresso) dice come si ripartisce fra i bracci di uscita (righe j) il
    /// flusso che entra da i, e somma a 100. Gli angoli dei bracci sono in gradi, antiorari; la
    /// circolazione nell'anello è antioraria (traffico a destra), quindi nel verso degli angoli
    /// crescenti.
    /// </summary>
    public static class Flussi
    {
        /// <summary>Flusso q[i, j] (eph) dall'ingresso i all'uscita j.</summary>
        public static double[,] OrigineDestinazione(double[,] distr, double[] qe)
        {
            int n = qe.Length;
            double[,] q = new double[n, n];
            for (int i = 0; i < n; i++)
                for (int j = 0; j < n; j++)
                    q[i, j] = qe[i] * distr[j, i] / 100.0;
            return q;
        }

        /// <summary>Flussi uscenti Qu: per ogni uscita la somma dei flussi che vi sono diretti.</summary>
        public static double[] Uscenti(double[,] distr, double[] qe)
        {
            int n = qe.Length;
            double[,] q = OrigineDestinazione(distr, qe);
            double[] qu = new double[n];
            for (int j = 0; j < n; j++)
                for (int i = 0; i < n; i++)
                    qu[j] += q[i, j];
            return qu;
        }

        /// <summary>
        /// Posizione di ogni braccio nel verso di circolazione (0 = angolo minore), a parità di
        /// angolo nell'ordine dei bracci.
        /// </summary>
        public static int[] Ordine(double[] angoli)
        {
            int n = angoli.Length;
            int[] perAngolo = Enumerable.Range(0, n)
                .OrderBy(i => ((angoli[i] % 360) + 360) % 360).ThenBy(i => i).ToArray();
            int[] pos = new int[n];
            for (int k = 0; k < n; k++)
                pos[perAngolo[k]] = k;
            return pos;
        }

        /// <summary>
        /// Vero se chi entra da a ed esce da b passa davanti all'ingresso m: m viene dopo a e prima
        /// di b nel verso di circolazione (chi esce da m lascia l'anello prima del suo ingresso;
        /// chi inverte la marcia, a = b, passa davanti a tutti gli altri ingressi).
        /// </summary>
        public static bool Transita(int[] pos, int a, int b, int m)
        {
            int n = pos.Length;
            int dm = (pos[m] - pos[a] + n) % n;
            int db = a == b ? n : (pos[b] - pos[a] + n) % n;
            return dm > 0 && dm < db;
        }

        /// <summary>Flussi circolanti Qc davanti a ogni ingresso.</summary>
        public static double[] Circolanti(double[,] distr, double[] qe, double[] angoli)
        {
            int n = qe.Length;
            int[] pos = Ordine(angoli);
            double[,] q = OrigineDestinazione(distr, qe);
            double[] qc = new double[n];
            for (int m = 0; m < n; m++)
                for (int a = 0; a < n; a++)
                    for (int b = 0; b < n; b++)
                        if (Transita(pos, a, b, m))
                            qc[m] += q[a, b];
            return qc;
        }
    }

    /// <summary>
    /// Capacità di un ingresso nella forma lineare dei due metodi: C = max(0, A − B·Qc − G·Qu).
    /// </summary>
    public struct Capacita
    {
        public double A, B, G;

        public Capacita(double a, double b, double g)
        {
            A = a;
            B = b;
            G = g;
        }

        public double Calcola(double qc, double qu)
        {
            return Math.Max(0.0, A - B * qc - G * qu);
        }
    }

    /// <summary>
    /// Metodo SETRA: Q'u = Qu·(15 − SEP)/15 (0 con SEP ≥ 15); Qd = (Qc + 2/3·Q'u)·(1 − 0,085·(ANN − 8));
    /// C = (1330 − 0,7·Qd)·(1 + 0,1·(ENT − 3,5)) eph.
    /// </summary>
    public static class Setra
    {
        public static double QuEquivalente(double qu, double sep)
        {
            return sep >= 15 ? 0.0 : qu * (15 - sep) / 15.0;
        }

        public static double Disturbo(double qc, double qu, double sep, double ann)
        {
            return (qc + 2.0 / 3.0 * QuEquivalente(qu, sep)) * (1 - 0.085 * (ann - 8));
        }

        public static double Capacita(double qd, double ent)
        {
            return Math.Max(0.0, (1330 - 0.7 * qd) * (1 + 0.1 * (ent - 3.5)));
        }

        public static Capacita Coefficienti(double sep, double ent, double ann)
        {
            double fe = 1 + 0.1 * (ent - 3.5);
            double fa = 1 - 0.085 * (ann - 8);
            double b = 0.7 * fe * fa;
            return new Capacita(1330 * fe, b, b * 2.0 / 3.0 * QuEquivalente(1.0, sep));
        }
    }

    /// <summary>
    /// Metodo Kimber (TRRL LR942): S = 1,6·(e − v)/l'; x2 = v + (e − v)/(1 + 2S); F = 303·x2;
    /// tD = 1 + 0,5/(1 + exp((D − 60)/10)); fc = 0,210·tD·(1 + 0,2·x2);
    /// k = 1 − 0,00347·(φ − 30) − 0,978·(1/r − 0,05); C = k·(F − fc·Qc) pcu/h.
    /// </summary>
    public static class Kimber
    {
        static double X2(double v, double e, double lsv)
        {
            // con l' nulla la svasatura non conta: x2 = v
            if (lsv <= 0)
                return v;
            double s = 1.6 * (e - v) / lsv;
            return v + (e - v) / (1 + 2 * s);
        }

        public static double F(double v, double e, double lsv)
        {
            return 303 * X2(v, e, lsv);
        }

        public static double Fc(double v, double e, double lsv, double d)
        {
            double td = 1 + 0.5 / (1 + Math.Exp((d - 60) / 10.0));
            return 0.210 * td * (1 + 0.2 * X2(v, e, lsv));
        }

        public static double K(double r, double phi)
        {
            return 1 - 0.00347 * (phi - 30) - 0.978 * (1 / r - 0.05);
        }

        public static Capacita Coefficienti(double v, double e, double lsv, double r, double phi, double d)
        {
            double k = K(r, phi);
            return new Capacita(k * F(v, e, lsv), k * Fc(v, e, lsv, d), 0.0);
        }
    }

    /// <summary>
    /// La rotatoria per un metodo: capacità degli ingressi ai flussi dati, capacità semplice
    /// (tutti i flussi entranti crescono in proporzione finché il primo ingresso si satura) e
    /// capacità totale (tutti gli ingressi saturi insieme), a ripartizione O/D costante.
    /// </summary>
    public class Rotatoria
    {
        readonly double[,] _distr;
        readonly double[] _angoli;
        readonly Capacita[] _ingressi;

        public Rotatoria(double[,] distr, double[] angoli, Capacita[] ingressi)
        {
            _distr = distr;
            _angoli = angoli;
            _ingressi = ingressi;
        }

        public double[] Qc(double[] qe) { return Flussi.Circolanti(_distr, qe, _angoli); }

        public double[] Qu(double[] qe) { return Flussi.Uscenti(_distr, qe); }

        public double[] CapacitaIngressi(double[] qe)
        {
            double[] qc = Qc(qe), qu = Qu(qe);
            return qc.Select((c, i) => _ingressi[i].Calcola(c, qu[i])).ToArray();
        }

        /// <summary>
        /// Fattore s per cui i flussi s·Qe portano il primo ingresso a saturazione: è il limite di
        /// Qe,k+1 = Qe,k·(1 + δmin,k). Con Qe tutti nulli non esiste: NaN.
        /// </summary>
        public double FattoreSemplice(double[] qe)
        {
            double[] qc = Qc(qe), qu = Qu(qe);
            double s = double.PositiveInfinity;
            for (int i = 0; i < qe.Length; i++)
            {
                if (qe[i] <= 0)
                    continue;
                double den = qe[i] + _ingressi[i].B * qc[i] + _ingressi[i].G * qu[i];
                s = Math.Min(s, Math.Max(0.0, _ingressi[i].A) / den);
            }
            return double.IsInfinity(s) ? double.NaN : s;
        }

        /// <summary>
        /// Flussi entranti Q*e con tutti gli ingressi saturi: Q*e,i = C_i(Q*e). Le capacità sono
        /// lineari nei flussi, quindi è un sistema lineare; un ingresso che vi risulta negativo non
        /// ha capacità (Q*e = 0) e il sistema si risolve di nuovo senza di lui.
        /// </summary>
        public double[] Totale()
        {
            int n = _ingressi.Length;
            int[] pos = Flussi.Ordine(_angoli);
            // quote di ogni flusso entrante che passano davanti all'ingresso m o escono da m
            double[,] wc = new double[n, n], wu = new double[n, n];
            for (int a = 0; a < n; a++)
                for (int m = 0; m < n; m++)
                {
                    wu[a, m] = _distr[m, a] / 100.0;
                    for (int b = 0; b < n; b++)
                        if (Flussi.Transita(pos, a, b, m))
                            wc[a, m] += _distr[b, a] / 100.0;
                }
            bool[] nullo = new bool[n];
            double[] x = new double[n];
            while (true)
            {
                double[,] m = new double[n, n + 1];
                for (int i = 0; i < n; i++)
                {
                    m[i, i] = 1;
                    if (nullo[i])
                        continue;
                    for (int a = 0; a < n; a++)
                        if (!nullo[a])
                            m[i, a] += _ingressi[i].B * wc[a, i] + _ingressi[i].G * wu[a, i];
                    m[i, n] = _ingressi[i].A;
                }
                x = Risolvi(m, n);
                int neg = -1;
                for (int i = 0; i < n; i++)
                    if (!nullo[i] && x[i] < 0 && (neg < 0 || x[i] < x[neg]))
                        neg = i;
                if (neg < 0)
                    return x;
                nullo[neg] = true;
            }
        }

        /// <summary>Eliminazione di Gauss con pivot parziale sulla matrice aumentata n × (n + 1).</summary>
        static double[] Risolvi(double[,] m, int n)
        {
            for (int c = 0; c < n; c++)
            {
                int p = c;
                for (int r = c + 1; r < n; r++)
                    if (Math.Abs(m[r, c]) > Math.Abs(m[p, c]))
                        p = r;
                for (int k = 0; k <= n; k++)
                {
                    double t = m[c, k]; m[c, k] = m[p, k]; m[p, k] = t;
                }
                for (int r = 0; r < n; r++)
                {
                    if (r == c || m[r, c] == 0)
                        continue;
                    double f = m[r, c] / m[c, c];
                    for (int k = c; k <= n; k++)
                        m[r, k] -= f * m[c, k];
                }
            }
            double[] x = new double[n];
            for (int i = 0; i < n; i++)
                x[i] = m[i, n] / m[i, i];
            return x;
        }
    }

    /// <summary>
    /// Indicatori di servizio di un ingresso nel periodo di analisi T (h): grado di saturazione
    /// X = Qe/C; tempo medio di attesa Tm = 3600/C + 900·T·[X − 1 + √((X − 1)² + 3600·X/(450·T·C))]
    /// + 5·min(X, 1) (s); coda media Lm = Qe·Tm/3600 e coda al 95° percentile
    /// Lmax = 900·T·[X − 1 + √((1 − X)² + 3600·X/(150·T·C))]·C/3600 (veicoli, e in metri con
    /// <see cref="LunghezzaVeicolo"/> a veicolo); livello di servizio dal tempo di attesa
    /// (A ≤ 10, B ≤ 15, C ≤ 25, D ≤ 35, E ≤ 50 s, altrimenti o con X > 1 F).
    /// </summary>
    public struct LivelloServizio
    {
        /// <summary>Spazio occupato in coda da un veicolo (m).</summary>
        public const double LunghezzaVeicolo = 6.0;

        /// <summary>Limiti superiori del tempo di attesa dei livelli A-E (s).</summary>
        public static readonly float[] LimitiLOS = { 10, 15, 25, 35, 50 };

        public double X, Tm, Lm, Lmax;
        public string LOS;

        public double Lmm { get { return Lm * LunghezzaVeicolo; } }
        public double Lmaxm { get { return Lmax * LunghezzaVeicolo; } }

        public static LivelloServizio Calcola(double qe, double c, double t)
        {
            // un ingresso senza capacità si valuta come uno di 1 eph/h: valori finiti, livello F
            c = Math.Max(c, 1.0);
            LivelloServizio l = new LivelloServizio();
            l.X = qe / c;
            l.Tm = 3600 / c + 900 * t * (l.X - 1 + Math.Sqrt((l.X - 1) * (l.X - 1) + 3600 / c * l.X / (450 * t)))
                   + 5 * Math.Min(l.X, 1);
            l.Lm = qe * l.Tm / 3600;
            l.Lmax = 900 * t * (l.X - 1 + Math.Sqrt((1 - l.X) * (1 - l.X) + 3600 / c * l.X / (150 * t))) * c / 3600;
            l.LOS = "F";
            if (l.X <= 1)
                for (int k = 0; k < LimitiLOS.Length; k++)
                    if (l.Tm <= LimitiLOS[k])
                    {
                        l.LOS = ((char)('A' + k)).ToString();
                        break;
                    }
            return l;
        }
    }
}
