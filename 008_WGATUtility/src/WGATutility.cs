/*
 * Builds terrain-analysis scripts for an external plugin host and then draws the shapefiles those
 * scripts produce as entities in the drawing through DotSpatial and the CAD factory utilities. One
 * instance keeps model file paths, outlet points, thresholds and a working folder. GenerateScript
 * writes steps that read and write fixed file names in that folder, and ImportResults later opens
 * the resulting shapefiles and passes each shape to DrawShape. The expected sequence is a STREAMS
 * or STRAHLER script, run by the host, then imported; then a WATERSHED script using outlets
 * written by WriteOutlets, run and imported with the same SCRIPT_TYPE. The folder's files are
 * state shared between runs: an existing dem_breach.dep makes later scripts skip the model import,
 * while ResetModels, and a STREAMS run without that file, empty the folder.
 */
using DotSpatial.Data;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using FeatureType = DotSpatial.Topology.FeatureType;

namespace WGATUtility
{

    /// <summary>
    /// Every path is built by appending a fixed file name to workfolder, so all methods rely on it
    /// ending in a backslash, as the constructor and SetWBT_TempFolder both ensure.
    /// </summary>
    public class WGATutility
    {
       
        /// <summary>
        /// STREAMS, STRAHLER and STRAHLER_WITH_BAS share one script branch that builds the stream
        /// network, and the Strahler values add ordering steps. WATERSHED falls to the default
        /// branch, which works on an existing network. ImportResults must get the same value so it
        /// opens the matching shapefiles.
        /// </summary>
        public enum SCRIPT_TYPE { STREAMS=0,WATERSHED=1,STRAHLER=2,STRAHLER_WITH_BAS=3};

        /// <summary>
        /// Only the import plugin name depends on this: GEOTIFF picks the GeoTIFF importer, and any
        /// other value picks the ASCII grid importer.
        /// </summary>
        public enum MODEL_TYPE {GEOTIFF=0, ASC=1 };

        /// <summary>
        /// Full paths of the elevation model files. GenerateScript copies each one into the work
        /// folder and from then on refers to it by file name only.
        /// </summary>
        private List<string> modelFiles = new List<string>();
        public List<string> ModelFiles
        {
            get { return modelFiles; }
            set { modelFiles = value; }
        }

        /// <summary>
        /// Outlet points in drawing coordinates. Only x and y are used. WriteOutlets writes them to
        /// outlets.csv, and their count decides whether the WATERSHED script goes past the optional
        /// subbasin step.
        /// </summary>
        private List<Quatania.GenericDatoMgd.Point3DMgd> outlets = new List<Quatania.GenericDatoMgd.Point3DMgd>();

        /// <summary>
        /// Passed as the channel threshold to stream extraction and written with the current
        /// culture's ToString, so the default 1000 becomes "1000".
        /// </summary>
        private double stream_thresholsd = 1000;
        public double Stream_thresholsd
        {
            get { return stream_thresholsd; }
            set { stream_thresholsd = value; }
        }

        /// <summary>
        /// Search distance for snapping outlets onto the stream raster; GenerateScript formats it
        /// with the invariant culture.
        /// </summary>
        private double snap_dist = 1000;
        public double Snap_dist
        {
            get { return snap_dist; }
            set { snap_dist = value; }
        }

        /// <summary>
        /// When true, the WATERSHED script also derives subbasins from the stream network, and
        /// ImportResults draws subbasins.shp; both calls must see the same value.
        /// </summary>
        private bool findSubbasinsFromStreamNet = false;
        public bool FindSubbasinsFromStreamNet
        {
            get { return findSubbasinsFromStreamNet; }
            set { findSubbasinsFromStreamNet = value; }
        }

        /// <summary>
        /// Read only when the import lines are written. It has no initializer, so it starts as
        /// GEOTIFF, the enum's zero value.
        /// </summary>
        private MODEL_TYPE modelType;
        public MODEL_TYPE ModelType
        {
            get { return modelType; }
            set { modelType = value; }
        }

        public List<Quatania.GenericDatoMgd.Point3DMgd> Outlets
        {
            get { return outlets; }
            set { outlets = value; }
        }

        /// <summary>
        /// Folder that every script step, CSV write and import uses; the constructor sets it and
        /// SetWBT_TempFolder extends it.
        /// </summary>
        private string workfolder = "";

        /// <summary>
        /// Passed unchanged to each FormWait; this class never reads it itself.
        /// </summary>
        private Quatania.CDTranslatorMgd.IDizionarioMgd diz = null;
        public Quatania.CDTranslatorMgd.IDizionarioMgd Diz
        {
            get { return diz; }
            set { diz = value; }
        }

        /// <summary>
        /// Registering the code-page provider makes legacy code-page encodings available to
        /// Encoding in this process; on .NET Core and later they are absent without it. The work
        /// folder is the application path plus Watersheds\ and is created if missing; nothing in it
        /// is deleted here.
        /// </summary>
        public WGATutility()
        {
            Encoding.RegisterProvider(CodePagesEncodingProvider.Instance);

            workfolder = Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCDPath() + "Watersheds\\";

            if (!Directory.Exists(workfolder))
            {
                Directory.CreateDirectory(workfolder);
            }
        }

        /// <summary>
        /// Returns the script text, or an empty string once an exception has been shown in a
        /// message box, for example from a failing copy or an empty modelFiles. Only STREAMS can
        /// clear the work folder first, and only when dem_breach.dep is absent. A STREAMS run on a
        /// folder that already holds a breached model keeps it and skips re-importing.
        /// </summary>
        public string GenerateScript(SCRIPT_TYPE type)
        {
            string depmodel = "";

            if (type == SCRIPT_TYPE.STREAMS)//se nn è riapertura del tool
            {
                if (!ExistDEPmodel(ref depmodel))//se non esiste il modello dep cancella tutte le info
                {
                    DeleteWorkFolderFiles(); 
                }
            }

            StringBuilder script = new StringBuilder();

            switch (type)
            {
                case SCRIPT_TYPE.STREAMS:
                case SCRIPT_TYPE.STRAHLER:
                case SCRIPT_TYPE.STRAHLER_WITH_BAS:
                    {
                        try
                        {
                            // DoubleBar doubles the backslashes so the path survives inside the
                            // script's quoted string literal; wd then prefixes every file name
                            // below.
                            script.AppendLine("wd = \"" + DoubleBar(workfolder) + "\"");

                            // A dem_breach.dep left from an earlier run means import and mosaic
                            // were already done, so the script starts at the breach step.
                            if (!ExistDEPmodel(ref depmodel))//se non esiste il modello dep
                            {
                                //import model (only for the first time)
                                script.AppendLine("#Import model");
                                script.AppendLine("# You may have multiple input files but they must");
                                script.AppendLine("# be separated by semicolons in the string.");
                                string inputFiles = "inputFiles = ";//muliple sources must be separated with semicolons
                                int cont = 1;
                                // For C:\a.tif and C:\b.tif this builds inputFiles = wd + "a.tif;"
                                // + wd + "b.tif;". After the first file cont is 1, which differs
                                // from Count 2, so " + " is appended; at the second file cont
                                // equals 2 and nothing follows. Each file is also copied into the
                                // work folder, overwriting any file of the same name.
                                foreach (string sfile in modelFiles)
                                {
                                    inputFiles += "wd + \"" + Path.GetFileName(sfile) + ";\"";

                                    //copy the model file
                                    File.Copy(sfile, workfolder + Path.GetFileName(sfile), true);

                                    if (cont != modelFiles.Count())
                                    {
                                        inputFiles += " + ";
                                    }
                                    cont++;
                                }
                                script.AppendLine(inputFiles);
                                script.AppendLine("args = [inputFiles]");

                                if (ModelType == MODEL_TYPE.GEOTIFF)
                                {
                                    // The later steps read <base name>.dep for each copied file,
                                    // so they rely on this import step leaving a grid under that
                                    // name.
                                    script.AppendLine("pluginHost.runPlugin(\"ImportGeoTiff\", args, False)");
                                }
                                else
                                {
                                    script.AppendLine("pluginHost.runPlugin(\"ImportArcAsciiGrid\", args, False)");
                                }

                                script.AppendLine("#Mosaic for more than one model file");

                                // With more than one model, the per-file grids a.dep, b.dep and so
                                // on are listed with the same separator rule as above and merged
                                // into dem.dep by nearest-neighbour resampling.
                                if (modelFiles.Count() != 1)//mosaic operation
                                {
                                    //Mosaic of multiple layers
                                    inputFiles = "inputFiles = ";
                                    cont = 1;
                                    foreach (string sfile in modelFiles)
                                    {
                                        inputFiles += "wd + \"" + Path.GetFileNameWithoutExtension(sfile) + ".dep;\"";
                                        if (cont != modelFiles.Count())
                                        {
                                            inputFiles += " + ";
                                        }
                                        cont++;
                                    }
                                    script.AppendLine(inputFiles);

                                    script.AppendLine("outputFile = wd + \"dem.dep\"");
                                    script.AppendLine("resampling = \"nearest neighbour\"");
                                    script.AppendLine("args = [inputFiles, outputFile, resampling]");
                                    script.AppendLine("pluginHost.runPlugin(\"Mosaic\", args, False)");
                                }
                            }

                            script.AppendLine("#breach depression");
                            // The breach input has to match what the import produced: dem.dep for
                            // several files, otherwise the single file's base name plus .dep. With
                            // modelFiles empty, modelFiles[0] throws; the catch shows the message
                            // and the method returns an empty string.
                            if (this.ModelFiles.Count > 1)
                            {
                                script.AppendLine("inputFile = wd + \"dem.dep\"");
                            }
                            else
                            {
                                script.AppendLine("inputFile = wd + \"" + Path.GetFileNameWithoutExtension(modelFiles[0]) + ".dep\"");
                            }
                            script.AppendLine("outputFile = wd + \"dem_breach.dep\"");
                            script.AppendLine("maxBreachLength = \"not specified\"");
                            script.AppendLine("outputPointer = \"true\"");
                            // Asking for the pointer and the flow accumulation is what provides
                            // dem_breach_flow_pntr.dep and dem_breach_flow_accum.dep. Those are
                            // the names that stream extraction, the Strahler steps, the WATERSHED
                            // script and CheckStreams read.
                            script.AppendLine("performFlowAccumulation = \"true\"");
                            script.AppendLine("args = [inputFile, outputFile, maxBreachLength, outputPointer, performFlowAccumulation]");
                            script.AppendLine("pluginHost.runPlugin(\"FastBreachDepressions\", args, False)");

                            script.AppendLine("#extrac streams");
                            script.AppendLine("caFile = wd + \"dem_breach_flow_accum.dep\"");
                            script.AppendLine("outputFile = wd + \"streams.dep\"");
                            script.AppendLine("channelThreshold = \"" + stream_thresholsd.ToString() + "\"");
                            script.AppendLine("backValue = \"NoData\"");
                            script.AppendLine("args = [caFile, outputFile, channelThreshold, backValue]");
                            script.AppendLine("pluginHost.runPlugin(\"ExtractStreams\", args, False)");

                            // Both Strahler types rank streams.dep into strahler_streams.dep using
                            // the flow pointer; only STRAHLER_WITH_BAS also builds
                            // strahler_basins.dep by order.
                            if (type == SCRIPT_TYPE.STRAHLER || type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                            {
                                //strahler order
                                script.AppendLine("#strahler order");
                                script.AppendLine("streamsFile = wd + \"streams.dep\"");
                                script.AppendLine("pointerFile = wd + \"dem_breach_flow_pntr.dep\"");
                                script.AppendLine("outputFile = wd + \"strahler_streams.dep\"");
                                script.AppendLine("args = [streamsFile, pointerFile, outputFile]");
                                script.AppendLine("pluginHost.runPlugin(\"StreamOrder\", args, False)");
                            }

                            if (type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                            {
                                //watershed strahler order
                                script.AppendLine("#strahler basin order");
                                script.AppendLine("streamsFile = wd + \"streams.dep\"");
                                script.AppendLine("pointerFile = wd + \"dem_breach_flow_pntr.dep\"");
                                script.AppendLine("outputFile = wd + \"strahler_basins.dep\"");
                                script.AppendLine("args = [streamsFile, pointerFile, outputFile]");
                                script.AppendLine("pluginHost.runPlugin(\"StrahlerOrderBasins\", args, False)");
                            }

                            script.AppendLine("#CREATE SHP FILE FOR AUTOCAD IMPORT");
                            //streams
                            script.AppendLine("#streams");

                            // The vector export reads the ordered raster for the Strahler types
                            // and the plain one for STREAMS, and names the output to match,
                            // because ImportResults opens strahler_streams.shp or streams.shp
                            // accordingly.
                            if (type == SCRIPT_TYPE.STRAHLER || type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                            {
                                script.AppendLine("streamsFile = wd + \"strahler_streams.dep\"");
                            }
                            else
                            {
                                script.AppendLine("streamsFile = wd + \"streams.dep\"");
                            }
                            script.AppendLine("pointerFile = wd + \"dem_breach_flow_pntr.dep\"");
                            if (type == SCRIPT_TYPE.STRAHLER || type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                            {
                                script.AppendLine("outputFile = wd + \"strahler_streams.shp\"");
                            }
                            else { script.AppendLine("outputFile = wd + \"streams.shp\""); }
                            script.AppendLine("args = [streamsFile, pointerFile, outputFile]");
                            script.AppendLine("pluginHost.runPlugin(\"RasterStreamsToVector\", args, False)");

                            // Only the basin raster needs polygon vectorising; the result
                            // strahler_basins.shp is what ImportResults reads for
                            // STRAHLER_WITH_BAS.
                            if (type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                            {
                                script.AppendLine("# strahler basin order");
                                script.AppendLine("inputFile = wd + \"strahler_basins.dep\"");
                                script.AppendLine("outputFile = wd + \"strahler_basins.shp\"");
                                script.AppendLine("args = [inputFile, outputFile]");
                                script.AppendLine("pluginHost.runPlugin(\"RasterToVectorPolygons\", args, False)");
                            }

                            // The feedback line is the last step of every successful script, so
                            // the host tells the user when the results are ready to import.
                            script.AppendLine("pluginHost.showFeedback(\"Operazione completata! Tornare in CIVIL Design e importare i risultati.\")");
                        }
                        catch (Exception ex)
                        {
                            // Any exception stops the whole script. Model files already copied
                            // before the failure stay in the work folder.
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                            return "";
                        }
                        break;
                    }
                // Reached by WATERSHED. It writes no import or breach steps and relies on
                // streams.dep and dem_breach_flow_pntr.dep from an earlier STREAMS-type script,
                // which are exactly the two files CheckStreams tests for.
                default:
                    {
                        try
                        {
                            script.AppendLine("wd = \"" + DoubleBar(workfolder) + "\"");
                            // Subbasins are derived only from the stream raster and the flow
                            // pointer, then vectorised to subbasins.shp, which ImportResults opens
                            // when the same flag is set.
                            if (findSubbasinsFromStreamNet)
                            {
                                //setta il nome streems file dalla rete fiumi
                                script.AppendLine("#subbasins");
                                script.AppendLine("streamsFile = wd + \"streams.dep\"");
                                script.AppendLine("pointerFile = wd + \"dem_breach_flow_pntr.dep\"");
                                script.AppendLine("outputFile = wd + \"subbasins.dep\"");
                                script.AppendLine("args = [streamsFile, pointerFile, outputFile]");
                                script.AppendLine("pluginHost.runPlugin(\"Subbasins\", args, False)");

                                script.AppendLine("inputFile = wd + \"subbasins.dep\"");
                                script.AppendLine("outputFile = wd + \"subbasins.shp\"");
                                script.AppendLine("args = [inputFile, outputFile]");
                                script.AppendLine("pluginHost.runPlugin(\"RasterToVectorPolygons\", args, False)");
                            }

                            // File.Delete raises no error when the file is already absent, so this
                            // works on a first run as well. Only the .shp file is removed.
                            if (outlets.Count == 0)
                            {
                                script.AppendLine("pluginHost.showFeedback(\"Operazione completata! Tornare in CIVIL Design e importare i risultati.\")");
                                File.Delete(workfolder + "basins.shp");//bacini di un'analisi precedente
                              
                                return script.ToString();
                            }
                            
                            //import csv file
                            script.AppendLine("#Import outlets csv file");
                            // The script reads outlets.csv, which only WriteOutlets creates, so
                            // WriteOutlets must run before the host runs the script. The columns
                            // map to x then y with no third or fourth column, matching its x;y
                            // lines.
                            script.AppendLine("inputFiles = wd + \"outlets.csv\"");
                            script.AppendLine("firstCol = \"x\"");
                            script.AppendLine("secondCol = \"y\"");
                            script.AppendLine("thirdCol = \"not present\"");
                            script.AppendLine("fourthCol = \"not present\"");
                            script.AppendLine("args = [inputFiles, firstCol, secondCol, thirdCol, fourthCol]");
                            script.AppendLine("pluginHost.runPlugin(\"ImportCSV\", args, False)");

                            //snap pour point
                            script.AppendLine("#JensonSnapPourPoints");
                            // The snap step reads outlets.shp, the name the script expects the CSV
                            // import to produce, and writes the moved points to outletsOK.shp.
                            script.AppendLine("outletsFile = wd + \"outlets.shp\"");
                            script.AppendLine("streamsFile = wd + \"streams.dep\"");
                            script.AppendLine("outputFile = wd + \"outletsOK.shp\"");
                            // The snap distance is the one given in the form (tb_raggio).
                            script.AppendLine("snapDist = \"" + snap_dist.ToString("0.0###", System.Globalization.CultureInfo.InvariantCulture) + "\"");
                            script.AppendLine("args = [outletsFile, streamsFile, outputFile, snapDist]");
                            script.AppendLine("pluginHost.runPlugin(\"JensonSnapPourPoints\", args, False)");

                            //watershed
                            script.AppendLine("#determine watershed");
                            // Basins are computed from the flow pointer and the snapped outlets in
                            // outletsOK.shp, not the raw ones, and the next step vectorises them
                            // to basins.shp for ImportResults.
                            script.AppendLine("pointerFile = wd + \"dem_breach_flow_pntr.dep\"");
                            script.AppendLine("outletsFile = wd + \"outletsOK.shp\"");
                            script.AppendLine("outputFile = wd + \"basins.dep\"");
                            script.AppendLine("args = [pointerFile, outletsFile, outputFile]");
                            script.AppendLine("pluginHost.runPlugin(\"Watershed\", args, False)");

                            script.AppendLine("#CREATE SHP FILE FOR AUTOCAD IMPORT");

                            //watersheds
                            script.AppendLine("#watersheds");
                            script.AppendLine("inputFile = wd + \"basins.dep\"");
                            script.AppendLine("outputFile = wd + \"basins.shp\"");
                            script.AppendLine("args = [inputFile, outputFile]");
                            script.AppendLine("pluginHost.runPlugin(\"RasterToVectorPolygons\", args, False)");

                            script.AppendLine("pluginHost.showFeedback(\"Operazione completata! Tornare in CIVIL Design e importare i risultati.\")");
                        }
                        catch (Exception ex)
                        {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                            return "";
                        }
                        break;
                    }

            }


            // The stream branches and WATERSHED with outlets end here with the full script;
            // WATERSHED without outlets has already returned.
            return script.ToString();
        }

        /// <summary>
        /// Returns 1 with nothing written when there are no outlets. Otherwise it replaces
        /// outlets.csv with one x;y line per outlet and no header, using each double's default
        /// ToString. For example, (512300.5, 4601200) gives 512300.5;4601200 under a culture with a
        /// dot decimal separator.
        /// </summary>
        internal int WriteOutlets()
        {
            if (outlets.Count == 0)
            {
                return 1;
            }
            StreamWriter stream = new StreamWriter(workfolder + "outlets.csv");

            if (stream == null)
            {
                return 0;
            }

            foreach (Quatania.GenericDatoMgd.Point3DMgd pt in outlets)
            {
                stream.WriteLine(pt.x + ";" + pt.y);
            }

            stream.Close();

            return 1;
        }

        /// <summary>
        /// True when at least one outlet has been added; GenerateScript and WriteOutlets make the
        /// same count test on their own.
        /// </summary>
        internal bool HasOutlets()
        {
            if (outlets.Count() == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clearing the folder also removes dem_breach.dep, so the next STREAMS script imports
        /// again whatever model files are added after this. If a file cannot be deleted, the wipe
        /// stops after a message.
        /// </summary>
        internal void ResetModels()
        {
            modelFiles.Clear();
            DeleteWorkFolderFiles();
        }

        /// <summary>
        /// Each backslash becomes two, so C:\Data\ is written as C:\\Data\\ and reads back as the
        /// original path inside the script's double-quoted string.
        /// </summary>
        private string DoubleBar(string stringa)
        {
            return stringa.Replace("\\", "\\\\");
        }

        /// <summary>
        /// Deletes only files directly in the work folder, not subfolders. The first file that
        /// fails to delete shows a message and returns 0, leaving it and any files not yet reached.
        /// A result of 1 means every file was removed or the folder was already empty.
        /// </summary>
        internal int DeleteWorkFolderFiles()
        {
            foreach (string sfile in Directory.GetFiles(workfolder))
            {
                try
                {
                    File.Delete(sfile);
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return 0;
                }
            }

            return 1;
        }

        /// <summary>
        /// True only when both the stream raster and the flow pointer exist, the two inputs read by
        /// the WATERSHED script's subbasin, snap and watershed steps. The accumulation grid and the
        /// shapefiles are not checked.
        /// </summary>
        internal bool CheckStreams()
        {
            //se ci sono già streams legge i vari files
            string streamfile = workfolder + "streams.dep";
            string pntrfile = workfolder + "dem_breach_flow_pntr.dep";

            if (!File.Exists(streamfile))
            {
                return false;
            }

            if (!File.Exists(pntrfile))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Stores the point with z set to 0. Duplicates are kept, so a point added twice is written
        /// to the CSV and processed twice.
        /// </summary>
        internal void AddOutlet(double x, double y)
        {
            Quatania.GenericDatoMgd.Point3DMgd pt = 
                new Quatania.GenericDatoMgd.Point3DMgd(x, y, 0);

            outlets.Add(pt);
        }

        /// <summary>
        /// Opens the shapefiles the matching script wrote and draws every shape through DrawShape,
        /// with a FormWait that advances once per shape. Returns 1 on success and 0 on failure. The
        /// stream and Strahler branches show the error first, while the watershed branch returns 0
        /// with no message.
        /// </summary>
        internal int ImportResults(SCRIPT_TYPE type)
        {
            if (type == SCRIPT_TYPE.STREAMS)//importa la rete fiumi
            {
                try
                {
                    IFeatureSet ifeatStream = FeatureSet.Open(workfolder + "streams.shp");


                    // The wait form is sized by the shape count, so the last PerformStep call
                    // fills it.
                    FormWait wait = new FormWait(ifeatStream.ShapeIndices.Count, Diz, "Importazione rete idrografica...");
                    wait.Show();
                    wait.Refresh();

                    foreach (ShapeRange shape in ifeatStream.ShapeIndices)
                    {
                        // DrawShape turns the CD-STREAMS context into a CD-STREAMS-POLYLINE layer
                        // with a fixed value, not an order.
                        DrawShape(shape, "CD-STREAMS");
                        wait.PerformStep();
                    }
                    wait.Close();
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return 0;
                }
            }
            else if (type == SCRIPT_TYPE.STRAHLER || type == SCRIPT_TYPE.STRAHLER_WITH_BAS)//importa la rete fiumi
            {
                try
                {
                    IFeatureSet ifeatStreams = FeatureSet.Open(workfolder + "strahler_streams.shp");
                    // FillAttributes loads the attribute table so that row i can be read alongside
                    // shape i. The loop assumes the rows match the shapes in order and count.
                    ifeatStreams.FillAttributes();

                    DataTable red = ifeatStreams.DataTable;

                    FormWait wait = new FormWait(ifeatStreams.ShapeIndices.Count, Diz, "Importazione rete secondo ordinamento di Strahler...");
                    wait.Show();
                    wait.Refresh();

                    for (int i = 0; i < ifeatStreams.ShapeIndices.Count; i++)
                    {
                        ShapeRange shape = ifeatStreams.ShapeIndices[i];
                        // The order comes from the second column of the row, whatever its name.
                        // Texts such as 3 or 3.0 parse, and a fractional value is truncated toward
                        // zero, so 2.7 gives 2.
                        string orderstring = red.Rows[i].ItemArray.GetValue(1).ToString();

                        float nf = 0.0f;
                        double nd = 0.0f;
                        int order = 0;
                        if (float.TryParse(orderstring, out nf))//leggibile in float?
                        {
                            order = (int)(nf);
                        }
                        else if(double.TryParse(orderstring,out nd))//leggibile in double?
                        {
                            order = (int)nd;
                        }

                        // Each order gets its own layer: order 4 draws on CD-STRAHLER-NET-4. If
                        // neither parse succeeds, order stays 0 and the shape goes to
                        // CD-STRAHLER-NET-0. The order is also passed on so DrawShape can store
                        // it.
                        DrawShape(shape, "CD-STRAHLER-NET-" + order.ToString(),order);

                        wait.PerformStep();
                    }
                    wait.Close();

                    if (type == SCRIPT_TYPE.STRAHLER_WITH_BAS)
                    {
                        //elimina eventuale prj
                        string shpstrahlerbasins = workfolder + "strahler_basins.shp";
                        // The .prj beside strahler_basins.shp is removed before the set is opened;
                        // the strahler_streams.shp opened above is read with its .prj left in
                        // place.
                        string prjfile = shpstrahlerbasins.Replace(".shp", ".prj");
                        if (File.Exists(prjfile))
                        {
                            File.Delete(prjfile);
                        }

                        // Same variables and the same order parsing as the stream loop, but each
                        // shape is drawn on CD-STRAHLER-BAS-<order>, a prefix DrawShape uses to
                        // recognise Strahler basins.
                        ifeatStreams = FeatureSet.Open(shpstrahlerbasins);
                        ifeatStreams.FillAttributes();

                        red = ifeatStreams.DataTable;

                        wait = new FormWait(ifeatStreams.ShapeIndices.Count, Diz, "Importazione sottobacini secondo ordinamento di Strahler...");
                        wait.Show();
                        wait.Refresh();

                        for (int i = 0; i < ifeatStreams.ShapeIndices.Count; i++)
                        {
                            ShapeRange shape = ifeatStreams.ShapeIndices[i];
                            string orderstring = red.Rows[i].ItemArray.GetValue(1).ToString();

                            float nf = 0.0f;
                            double nd = 0.0f;
                            int order = 0;
                            if (float.TryParse(orderstring, out nf))//leggibile in float?
                            {
                                order = (int)(nf);
                            }
                            else if (double.TryParse(orderstring, out nd))//leggibile in double?
                            {
                                order = (int)nd;
                            }

                            DrawShape(shape, "CD-STRAHLER-BAS-" + order.ToString(),order);

                            wait.PerformStep();
                        }
                        wait.Close();
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                    return 0;
                }
            }
            else//bacini e sottobacini
            {
                try
                {
                    FormWait formWait;

                    // Subbasins are drawn only when the flag has the value it had when the
                    // WATERSHED script was generated. If subbasins.shp cannot be opened, the
                    // branch returns 0.
                    if (findSubbasinsFromStreamNet)
                    {
                        //subbacini se sono stati generati
                        if (File.Exists(workfolder + "subbasins.prj"))
                        {
                            File.Delete(workfolder + "subbasins.prj");
                        }

                        IFeatureSet ifeatSubbaySet = FeatureSet.Open(workfolder + "subbasins.shp");

                        FormWait subbasinsWait =
                            new FormWait(ifeatSubbaySet.ShapeIndices.Count, Diz, "Importazione sottobacini della rete...");
                        subbasinsWait.Show();
                        subbasinsWait.Refresh();
                        foreach (ShapeRange shape in ifeatSubbaySet.ShapeIndices)
                        {
                            DrawShape(shape, "CD-SUBBASINS");
                            subbasinsWait.PerformStep();
                        }
                        subbasinsWait.Close();
                    }

                    // With no outlets the script makes no basins and GenerateScript removed those of an
                    // older run, so only the subbasins are drawn.
                    if (outlets.Count == 0 && !File.Exists(workfolder + "basins.shp"))
                    {
                        return 1;
                    }

                    // As with subbasins, any basins.prj is removed before opening. basins.shp must
                    // exist here, either from this run or left over when there are no outlets and
                    // GenerateScript was not called to remove it.
                    if (File.Exists(workfolder + "basins.prj"))
                    {
                        File.Delete(workfolder + "basins.prj");
                    }

                    IFeatureSet ifeatWaterSet = FeatureSet.Open(workfolder + "basins.shp");
                    //bacini idrografici
                    formWait =
                       new FormWait(ifeatWaterSet.ShapeIndices.Count, Diz, "Importazione bacini idrografici...");
                    formWait.Show();
                    formWait.Refresh();
                    foreach (ShapeRange shape in ifeatWaterSet.ShapeIndices)
                    {
                        DrawShape(shape, "CD-WATERSHEDS");
                        formWait.PerformStep();
                    }
                    formWait.Close();

                    return 1;
                }
                catch (Exception )
                {
                    return 0;
                }
            }

            // Reached by the stream and Strahler branches once they finish without an exception.
            return 1;
        }

        /// <summary>
        /// Adds a layer for the context, then draws one entity per vertex for points, or one
        /// polyline per part for lines and polygons. CD-STREAMS and CD-SUBBASINS layers get a
        /// -POLYLINE or -POLYGON suffix, and other polygon contexts get -POLYGON. Any other line
        /// context, and polygon contexts containing CD-STRAHLER-BAS-, keep their own name. Always
        /// returns 1; feature types other than point, multipoint, line and polygon draw nothing.
        /// </summary>
        private int DrawShape(ShapeRange shape, string contesto, int order = 0)
        {
            Quatania.CADInterfaceMgd.IEntityUtilsMgd entityUtils = Quatania.CADFactoryMgd.CADFactory.GetEntityUtils();
            Quatania.CADInterfaceMgd.ITableUtilsMgd tableUtils = Quatania.CADFactoryMgd.CADFactory.GetTableUtils();

            FeatureType featureType = shape.FeatureType;
            switch (featureType)
            {
                case FeatureType.MultiPoint:
                case FeatureType.Point:
                    {
                        Quatania.CADInterfaceMgd.CADDatoArrayMgd dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();

                        // The layer is added on every call with the same name, so it is added once
                        // per shape; points use the value 7 under code 62.
                        dati.Add(62, 7);
                        Quatania.CADInterfaceMgd.ILayerIDMgd ilay;
                        tableUtils.AddLayer(out ilay, contesto + "-POINT", dati, null);

                        //per ciascun point nella shape
                        foreach (PartRange part in shape.Parts)
                        {
                            foreach (Vertex v in part)
                            {
                                //aggiunta vertice nel db
                                dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                // Each vertex of each part becomes a separate entity at that
                                // vertex with z set to 0, and the layer name goes under code 8.
                                dati.Add(10, new Quatania.GenericDatoMgd.Point3DMgd(v.X, v.Y, 0));

                                dati.Add(8, contesto + "-POINT");
                                //inserito il vertice
                                Quatania.CADInterfaceMgd.IEntityIDMgd iDati;
                                entityUtils.DrawEntity(out iDati, 10029, dati, null);
                            }
                        }

                        break;
                    }
                case FeatureType.Line:
                    {
                        Quatania.CADInterfaceMgd.CADDatoArrayMgd dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();

                        Quatania.CADInterfaceMgd.ILayerIDMgd layIdCD;
                        if (contesto == "CD-STREAMS")
                        {
                            // CD-STREAMS gets the fixed value 4 under code 62. Any other line
                            // context gets its order, so CD-STRAHLER-NET-3 gets 3.
                            dati.Add(62, 4);

                            tableUtils.AddLayer(out layIdCD, contesto + "-POLYLINE", dati, null);
                        }
                        else
                        {
                            dati.Add(62, order);
  
                            tableUtils.AddLayer(out layIdCD,contesto , dati, null);
                        }

                        foreach (PartRange part in shape.Parts)
                        {
                            dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                            Quatania.CADInterfaceMgd.IPolylineIDMgd ilayer;

                            Quatania.CADInterfaceMgd.CADDatoArrayMgd vettore =
                                new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                            int idx = 0;
                            // Vertices are stored under consecutive integer keys starting at 0 in
                            // part order, and the whole list goes under code 10; a part with three
                            // vertices gives keys 0, 1 and 2.
                            foreach (Vertex v in part)
                            {
                                vettore.Add(idx,
                                                new Quatania.GenericDatoMgd.Point3DMgd(v.X, v.Y, 0)
                                                );
                                idx++;
                            }
                            dati.Add(10, vettore);

                            if (contesto == "CD-STREAMS")
                            {
                                dati.Add(8, contesto + "-POLYLINE");

                                entityUtils.DrawPolyline(out ilayer, 10022, dati, null);
                            }
                            else
                            {
                                dati.Add(8, contesto);

                                entityUtils.DrawPolyline(out ilayer, 10022, dati, null);

                                //setta quota al centro
                                Quatania.CADInterfaceMgd.CADDatoArrayMgd datiget = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                datiget.Add(44);

                                // Datum 44 is read back from the new polyline, and elab stays 0
                                // when GetDato returns 0. It is then stored in xdata under
                                // CD-C_STRAHLER as order, that value, then 0.0, wrapped under -3
                                // and applied with SetDato.
                                int respget = ilayer.GetDato(datiget);

                                double elab = 0;

                                if (respget != 0)
                                {
                                    elab = datiget[0].GetDouble();
                                }

                                Quatania.CADInterfaceMgd.CADDatoArrayMgd dati_xData = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                dati_xData.Add(1001, "CD-C_STRAHLER");
                                dati_xData.Add(1070, order);
                                dati_xData.Add(1040, elab);//quota
                                dati_xData.Add(1040, 0.0);

                                Quatania.CADInterfaceMgd.CADDatoArrayMgd dx = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                dx.Add(-3, dati_xData);
                                 ilayer.SetDato(dx);
                            }
                        }
                        break;
                    }
                case FeatureType.Polygon:
                    {
                        Quatania.CADInterfaceMgd.CADDatoArrayMgd dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();

                        Quatania.CADInterfaceMgd.ILayerIDMgd layIdCD;
                        // Under code 62, subbasins get 30, Strahler basins get their order, and
                        // every other polygon, such as CD-WATERSHEDS, gets 2. The entity layer
                        // chosen below follows the same suffix rule as the layer added here.
                        if (contesto == "CD-SUBBASINS")
                        {
                            dati.Add(62, 30);

                            tableUtils.AddLayer(out layIdCD, contesto + "-POLYGON", dati, null);
                        }
                        else if (contesto.Contains("CD-STRAHLER-BAS-"))//eventuale basin di strahler
                        {
                            dati.Add(62, order);
                            tableUtils.AddLayer(out layIdCD, contesto , dati, null);
                        }
                        else
                        {
                            dati.Add(62, 2);

                            tableUtils.AddLayer(out layIdCD, contesto + "-POLYGON", dati, null);
                        }

                        foreach (PartRange part in shape.Parts)
                        {
                            dati = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                            Quatania.CADInterfaceMgd.IPolylineIDMgd idati;

                            Quatania.CADInterfaceMgd.CADDatoArrayMgd vettore =
                                new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                            int idx = 0;
                            foreach (Vertex v in part)
                            {
                                vettore.Add(idx,
                                                new Quatania.GenericDatoMgd.Point3DMgd(v.X, v.Y, 0)
                                                );
                                idx++;
                            }
                            dati.Add(10, vettore);
                            if (contesto.Contains("CD-STRAHLER-BAS-"))//eventuale basin di strahler
                            {
                                dati.Add(8, contesto);
                            }else
                            {
                                dati.Add(8, contesto + "-POLYGON");
                            }

                            // Polygon parts are drawn as polylines from their vertices exactly as
                            // stored; no closing vertex is added here.
                            entityUtils.DrawPolyline(out idati, 10022, dati, null);

                            if (contesto.Contains("CD-STRAHLER-BAS-"))//eventuale basin di strahler
                            {
                                //aggiunge xdata per stabilire la quota punto più a valle
                                Quatania.CADInterfaceMgd.CADDatoArrayMgd datiget = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                // Strahler basins read datum 43 instead of 44. The xdata holds
                                // order, 0.0, then that value, the reverse of the line case, and
                                // is applied with SetXData without a -3 wrapper.
                                datiget.Add(43);

                                int respget = idati.GetDato(datiget);

                                double elab = 0;

                                if (respget != 0)
                                {
                                    elab = datiget[0].GetDouble();
                                }

                                Quatania.CADInterfaceMgd.CADDatoArrayMgd dati_xData = new Quatania.CADInterfaceMgd.CADDatoArrayMgd();
                                dati_xData.Add(1001, "CD-C_STRAHLER");
                                dati_xData.Add(1070, order);
                                dati_xData.Add(1040, 0.0);
                                dati_xData.Add(1040, elab);//quota

                                idati.SetXData(dati_xData);                            
                            }
                        }
                        break;
                    }
                default:
                    break;
            }
            return 1;
        }

        /// <summary>
        /// Appends temp\ to the current work folder and creates it. Each call appends again, so two
        /// calls give Watersheds\temp\temp\. Later scripts, CSV writes and imports all use the new
        /// folder, and files in the old one are neither moved nor deleted.
        /// </summary>
        public void SetWBT_TempFolder()
        {
            workfolder += "temp\\";

            if (!Directory.Exists(workfolder))
            {
                Directory.CreateDirectory(workfolder);
            }
        }

        /// <summary>
        /// True when dem_breach.dep exists in the current work folder, and then depfile receives
        /// its full path; otherwise depfile keeps the value passed in. GenerateScript uses the
        /// result to decide whether to empty the folder and whether to write the import steps.
        /// </summary>
        internal bool ExistDEPmodel(ref string depfile)
        {
            string filedep = workfolder + "dem_breach.dep";

            if (File.Exists(filedep))
            {
                depfile = filedep;
                return true;
            }

            return false;
        }
    }
}
