namespace Quatania.ge_exp {
    /// <summary>
    /// Modalità delle quote nel KML (salvata come intero in Settings.altmode).
    /// </summary>
    public enum altitudeModeEnum {
        ground = 0,
        absolute = 1,
        two_d_three_d = 2
    }//End enum

}//End namespace
