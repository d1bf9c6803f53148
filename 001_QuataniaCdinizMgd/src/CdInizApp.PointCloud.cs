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

        /// <summary>Georeferenziazione di una scansione Z+F (o FARO) della nuvola scelta.</summary>
        [CommandMethod("cd_zfgeo")]
        public static void CdZfgeo()
        {
            using (CGeoref_zf form = new CGeoref_zf())
                form.ShowDialog();
        }

        /// <summary>Disegno di punti e polilinee 3D cliccando sull'immagine di una scansione.</summary>
        [CommandMethod("cd_zfpic")]
        public static void CdZfpic()
        {
            new CPointCloud_PickForm().Show();
        }

        /// <summary>Registrazione (unione) di due scansioni da punti omologhi.</summary>
        [CommandMethod("cd_zfpcj")]
        public static void CdZfpcj()
        {
            using (PointCloud_JoinForm form = new PointCloud_JoinForm())
                form.ShowDialog();
        }

        /// <summary>Clearance di una galleria lungo un tracciato (una sola finestra aperta).</summary>
        [CommandMethod("cd_cle")]
        public static void CdCle()
        {
            if (CRunningFormReference.cleaForm != null)
                CRunningFormReference.cleaForm.Activate();
            else
                new PointCloud_zfcleaForm().Show();
        }

        /// <summary>Selezione di punti con tre box (una sola finestra aperta).</summary>
        [CommandMethod("cd_pcls")]
        public static void CdPcls()
        {
            if (CSelectorForm.GetIfCreated() == 1)
                CRunningFormReference.selectorForm.Activate();
            else
                new CSelectorForm().Show();
        }

        /// <summary>Triangolazione delle selezioni e curve di livello (una sola finestra aperta).</summary>
        [CommandMethod("cd_pclt")]
        public static void CdPclt()
        {
            if (CTriangulatorForm.GetIfCreated() == 1)
                CRunningFormReference.triangulatorForm.Activate();
            else
                new CTriangulatorForm().Show();
        }

        /// <summary>Conversioni tra DTM o punti del disegno e nuvole di punti.</summary>
        [CommandMethod("cd_dtmpcl")]
        public static void CdDtmpcl()
        {
            using (DTMPCL_ConvertionForm form = new DTMPCL_ConvertionForm())
                form.ShowDialog();
        }
    }
}
