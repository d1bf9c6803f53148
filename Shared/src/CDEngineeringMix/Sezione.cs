namespace Quatania.CDEngineeringMix.Sezione
{
    /// <summary>
    /// Motore delle sezioni (solo il tipo, per il campo della palette).
    /// </summary>
    public interface ISezioniMgd
    {
    }
}
