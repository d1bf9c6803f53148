namespace Quatania.CDTranslatorMgd
{
    /// <summary>
    /// Traduttore dei messaggi di una libreria della suite.
    /// </summary>
    public interface IDizionarioMgd
    {
        /// <summary>
        /// Traduzione della chiave italiana nella lingua corrente; la chiave stessa se manca.
        /// </summary>
        string TrMsg(string italianKey);
    }
}
