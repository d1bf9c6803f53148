using System;
using System.Windows.Forms;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Comandi dei punti quotati: inserimento (INSPNT2), modifica di un punto, sostituzione di
    /// punti o blocchi (PNTSOST2). Ognuno apre la sua finestra e poi disegna.
    /// </summary>
    public static class CDPuntiCommand
    {
        static IDizionarioMgd _diz = IDizionarioFactoryMgd.getFactory().getDizionario("CDPuntiMGD.dll");

        /// <summary>Dati dell'ultimo inserimento (piano, simbolo, codice, ...), riproposti al successivo.</summary>
        static CDPunto ultimoPunto = new CDPunto();

        public static void Inspnt2()
        {
            DrawUtlity drawUtils = new DrawUtlity(ultimoPunto);
            drawUtils.LeggiPianiQuotati(false);
            using FormInspnt form = new FormInspnt(false);
            form.DrawUtils = drawUtils;
            form.InizializzaDati();
            // Mono chiude la finestra (e la convalida) appena il pulsante imposta DialogResult,
            // prima del suo Click: l'inserimento singolo va impostato prima
            form.IsInserimentoSingolo = true;
            if (form.ShowDialog() != DialogResult.OK)
                return;
            int n = drawUtils.InserisciPunti(form.IsInserimentoSingolo, form.Z_daDisegno);
            CADFactory.GetGeneralUtils().Prompt(_diz.TrMsg("Punti inseriti:") + " " + n);
        }

        public static void ModificaPunto()
        {
            DrawUtlity drawUtils = new DrawUtlity(new CDPunto());
            drawUtils.LeggiPianiQuotati(false);
            IBlockRefIDMgd id = drawUtils.ScegliPunto();
            if (id == null)
                return;
            using FormInspnt form = new FormInspnt(true);
            form.DrawUtils = drawUtils;
            form.InizializzaDati();
            form.IsInserimentoSingolo = true;
            if (form.ShowDialog() == DialogResult.OK)
                drawUtils.ModificaPunto(id);
        }

        public static void Pntsost2()
        {
            DrawUtlity drawUtils = new DrawUtlity(new CDPunto());
            drawUtils.LeggiPianiQuotati(true);
            using FormPntsost form = new FormPntsost();
            form.DrawUtils = drawUtils;
            form.InizializzaDati();
            if (form.ShowDialog() != DialogResult.OK)
                return;
            int n = drawUtils.SostituisciPunti();
            CADFactory.GetGeneralUtils().Prompt(_diz.TrMsg("Punti sostituiti:") + " " + n);
        }
    }
}
