using System.Windows.Forms;

namespace Quatania.ge_exp {
    /// <summary>
    /// Numbering starts at 1, so default(AcadEntType), which is 0, names no entity kind.
    /// </summary>
    public enum AcadEntType {
        acadEntPunto = 1,   //Indice degli oggetti ammessi da esportazione in kmz
        acadEntLinee = 2,   //utilizzato per la struttura di ritorni da Cad
        acadEntP2d = 3,
        acadEntPLw = 4,
        acadEntP3d = 5,
        acadEnt3dFace = 6,
        acadEntText = 7,
        acadEntMText = 8,
        acadEntBlockRef = 9,
        acadEntHatch = 10
    }//End enum

}//End namespace
