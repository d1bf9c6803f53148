/*
 * Static commands that drive the WBT runner from the CD drawing. Each one loads the
 * WGATUtility.dll message dictionary, returns early unless the CD session is initialized, and
 * points WBT.Wm at the CD folder. It then runs one WBT calculation and, if WBT's import flags
 * allow it and the expected shapefiles exist, passes the results to a fresh WGATutility to import.
 * PointsToDem first exports the selected points or blocks to a temporary shapefile, then grids
 * them and deletes that shapefile.
 */
using Quatania.CADInterfaceMgd;
using Quatania.CADFactoryMgd;
using Quatania.CDTranslatorMgd;
using GdtShapeIO;
using Quatania.GenericDatoMgd;
using System;
using System.Windows.Forms;
using WBTManager;

namespace WGATUtility
{
    public class Program
    {
        /// <summary>
        /// Analysis type 0 runs the watershed calculation and may import its results; any other
        /// value runs the slope calculation and imports nothing.
        /// </summary>
        public static void cdbacwgat()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato()) return;
            using FormAskAnalysis formask = new FormAskAnalysis(dmgd);
            DialogResult res = formask.ShowDialog();

            // Only Cancel stops here; every other dialog result goes on to the analysis.
            if (res == DialogResult.Cancel) return;
            int anatype = formask.GetAnalysisType();

            string cdpath = CADFactory.GetGeneralUtils().GetCDPath();

            // The shapefile paths tested after the run are read back from WBT.Wm, so the folder is
            // set first.
            WBT.Wm.SetMainFolder(cdpath);
            if (anatype == 0)
            {
                WBT.Run(WBT_CALC.WATERSHED);
                if (WBT.ImportStreams || WBT.ImportBasins)
                {
                    // The subbasin flag and dictionary are copied in, and SetWBT_TempFolder is
                    // called, before any ImportResults call.
                    WGATutility wgatuti = new WGATutility();
                    wgatuti.FindSubbasinsFromStreamNet = WBT.ImportSubbasins;
                    wgatuti.Diz = dmgd;
                    wgatuti.SetWBT_TempFolder();
                    // Each import needs both its shapefile on disk and its WBT flag; if the file
                    // is missing, that import is skipped without a message.
                    if (System.IO.File.Exists(WBT.Wm.StreamShp) && WBT.ImportStreams)
                    {
                        wgatuti.ImportResults(WGATutility.SCRIPT_TYPE.STREAMS);
                    }
                    if (System.IO.File.Exists(WBT.Wm.WatershedShp) && WBT.ImportBasins)
                    {
                        wgatuti.ImportResults(WGATutility.SCRIPT_TYPE.WATERSHED);
                    }
                }
            }
            else
            {
                WBT.Run(WBT_CALC.SLOPE);
                
            }
        }

        /// <summary>
        /// Opens WGATForm with false here and true in cdstrahlerwgatOLD; the dialog does all the
        /// work.
        /// </summary>
        public static void cdbacwgatOLD()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato()) return;
            using (WGATForm form = new WGATForm(dmgd, false)) form.ShowDialog();
        }

        /// <summary>
        /// Same flow as the watershed branch of cdbacwgat, but with no dialog, and it runs the
        /// Strahler order calculation.
        /// </summary>
        public static void cdstrahlerwgat()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato()) return;
            string cdpath = CADFactory.GetGeneralUtils().GetCDPath();
            WBT.Wm.SetMainFolder(cdpath);
            WBT.Run(WBT_CALC.STRAHLER_ORDER);
            if (WBT.ImportStreams || WBT.ImportBasins)
            {
                WGATutility wgatuti = new WGATutility();
                wgatuti.FindSubbasinsFromStreamNet = WBT.ImportSubbasins;
                wgatuti.Diz = dmgd;
                wgatuti.SetWBT_TempFolder();
                if (System.IO.File.Exists(WBT.Wm.StreamShp) && WBT.ImportStreams)
                {
                    wgatuti.ImportResults(WGATutility.SCRIPT_TYPE.STREAMS);
                }
                // With ImportBasins set, both Strahler shapefiles present gives STRAHLER_WITH_BAS.
                // If the basins file is missing but the streams file exists, it falls back to
                // STRAHLER, and if neither exists, nothing is imported.
                if ((System.IO.File.Exists(WBT.Wm.StrahlerBasinsShp)) && (System.IO.File.Exists(WBT.Wm.StrahlerStreamsShp)) && WBT.ImportBasins)
                {
                    wgatuti.ImportResults(WGATutility.SCRIPT_TYPE.STRAHLER_WITH_BAS);
                }
                else
                {
                    if ((System.IO.File.Exists(WBT.Wm.StrahlerStreamsShp)) && WBT.ImportBasins)
                    {
                        wgatuti.ImportResults(WGATutility.SCRIPT_TYPE.STRAHLER);
                    }
                }
            }
        }

        public static void cdstrahlerwgatOLD()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            if (!CADFactory.GetGeneralUtils().IsCDInizializzato()) return;
            using (WGATForm form = new WGATForm(dmgd, true)) form.ShowDialog();
        }

        public static void cdhorton()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            using ParametriHorton formz = new ParametriHorton(dmgd);
            formz.ShowDialog();
        }

        public static void PointsToDem()
        {
            IDizionarioMgd dmgd = IDizionarioFactoryMgd.getFactory().getDizionario("WGATUtility.dll");
            // The second dictionary, from geimp.dll, is handed to ShapeIO for its own messages.
            IDizionarioMgd dmgdIO = IDizionarioFactoryMgd.getFactory().getDizionario("geimp.dll");

            if (!CADFactory.GetGeneralUtils().IsCDInizializzato()) return;

            IEntityUtilsMgd entut = Quatania.CADFactoryMgd.CADFactory.GetEntityUtils();
            IGeneralUtilsMgd gentut = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils();

            string cdpath = CADFactory.GetGeneralUtils().GetCDPath();
            WBT.Wm.SetMainFolder(cdpath);
            // The temporary shapefile goes under Watersheds\temp in the CD folder, where it is
            // deleted after gridding.
            string outshp = cdpath + @"\Watersheds\temp" + @"\tingriddingpnts.shp";
            //create the SHP
            ShapeIO io = new ShapeIO(dmgdIO);
            io.Tipo = TIPO_SHAPE.SHP_POINTS;
            io.Shp_filename = outshp;
            io.Point2D = true;

            //create the entity selection array
            String prompt = dmgd.TrMsg("\nSelezionare punti/blocchi...");
            // The -4 "<or" and "or>" entries bracket the two entity filters, so the selection
            // accepts either POINT or INSERT entities.
            CADDatoArrayMgd vettinp = new CADDatoArrayMgd();
            vettinp.Add(-4, "<or");
            vettinp.Add(DatoEnum.FILTER_ENTITY, "POINT");
            vettinp.Add(DatoEnum.FILTER_ENTITY, "INSERT");
            vettinp.Add(-4, "or>");

            gentut.Prompt(prompt);
            // The selected entity IDs go straight into io.EntIDarray for the export; a result of 0
            // ends the command.
            int res = entut.SSGetEntity(io.EntIDarray, null, null, null, vettinp, 10003);
            if (res == 0) return;

            // Gridding runs only when ExportSHP returns 1; for any other value the temp files are
            // left in place.
            if (io.ExportSHP() == 1)
            {
                WBT.Wm.InputTinGridding = outshp;
                WBT.Run(WBT_CALC.TINGRIDDING);

                //remove temp shp files
                string[] files = System.IO.Directory.GetFiles(cdpath + @"\Watersheds\temp" + @"\", "tingriddingpnts" + "*.*");
                // The tingriddingpnts*.* pattern deletes the .shp along with its companion files
                // that share the base name.
                for (int i = 0; i < files.Length; ++i)
                    System.IO.File.Delete(files[i]);
            }
        }
    }
}
