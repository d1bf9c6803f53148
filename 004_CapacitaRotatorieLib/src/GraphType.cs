namespace CapacitaRotatorieLib
{
    /// <summary>
    /// Vista dei grafici a barre: per metodo (gruppi per braccio, una serie per metodo) o per
    /// approccio (gruppi per metodo, una barra per braccio). I valori seguono l'ordine delle voci
    /// delle combo dei grafici e della finestra di stampa.
    /// </summary>
    public enum GraphType
    {
        Method = 0,
        Approach = 1
    }
}
