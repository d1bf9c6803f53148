using Autodesk.AutoCAD.Runtime;
using PointCloudForm;

namespace Quatania.CdInizMgd
{
    /// <summary>
    /// Comandi delle nuvole di punti (parte 006, PointCloudForm).
    /// </summary>
    public partial class CdInizApp
    {
        /// <summary>Gestione dei modelli di nuvole di punti in memoria.</summary>
        [CommandMethod("cd_pcl")]
        public static void CdPcl()
        {
            using (CLoaderForm form = new CLoaderForm())
                form.ShowDialog();
        }

        /// <summary>Impostazioni dell'entita' nuvola scelta (una sola finestra aperta).</summary>
        [CommandMethod("cd_pcle")]
        public static void CdPcle()
        {
            if (CSetterForm.GetIfCreated() == 1)
                CRunningFormReference.setterForm.Activate();
            else
                new CSetterForm().Show();
        }
    }
}
