namespace Quatania.GenericDatoMgd
{
    /// <summary>
    /// Dato generico identificato dal codice tipo (es. 22400 nome tracciato, 22153 progressiva
    /// iniziale): il valore letto sta in stringa o reale.
    /// </summary>
    public class DatoMgd
    {
        public int tipo;
        public string stringa = "";
        public double reale;
    }
}
