namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Sezioni del resoconto scelte nella finestra di impostazione della stampa; valgono per la
    /// stampa e per le esportazioni HTML, Word ed Excel.
    /// </summary>
    public struct PrintOptions
    {
        public bool GeometryFlows;
        public bool SetraData;
        public bool SetraGraphCap;
        public bool SetraGraphLength;
        public bool SetraGraphTime;
        public bool KimberData;
        public bool KimberGraphCap;
        public bool KimberGraphLength;
        public bool KimberGraphTime;
        public bool GenGraph;
        public bool GenGraphFlow;
        public bool GenGraphTime;
        public bool GenGraphLength;
        public bool GenGraphCap;
    }

    /// <summary>
    /// Pagine della stampa, nell'ordine in cui sono accodate: geometria e flussi, dati e grafici
    /// Setra, dati e grafici Kimber, grafici generali.
    /// </summary>
    public enum PrintPages
    {
        General,
        Setra,
        SetraGraph,
        Kimber,
        KimberGraph,
        Graph
    }
}
