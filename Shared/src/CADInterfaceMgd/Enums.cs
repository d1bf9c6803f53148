namespace Quatania.CADInterfaceMgd
{
    /// <summary>
    /// Codici dei dati tipizzati (usati come codici di gruppo nelle liste CADDatoArrayMgd).
    /// </summary>
    public enum DatoEnum
    {
        FILTER_ENTITY = 5020,
        HATCH_PATTERN = 2,
        HATCH_SCALE = 41,
        HATCH_ROTATION = 52,
        LAYER_COLOR_R = 10421,
        LAYER_COLOR_G = 10422,
        LAYER_COLOR_B = 10423,
    }

    /// <summary>
    /// Colori ACI.
    /// </summary>
    public enum ECADDxfColors
    {
        IlDxfRosso = 1,
        IlDxfGiallo = 2,
        IlDxfVerde = 3,
    }
}
