/*
 * Runs hydrological and terrain calculations by starting the WhiteboxTools executable once per
 * step, then reports which vector results can be imported. Run shows FormWBT to collect the
 * parameters and clears earlier outputs from the work folder held by Wm. For a watershed it also
 * writes the outlet points. It then gets the ordered tool steps from Chain and runs each one
 * through Exec, stopping at the first tool error or missing output file. The static Import flags
 * are reset by every Run and set only when it succeeds, so callers read them after Run returns.
 * WbtSettings stores the executable path as XML in the suite folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Quatania.CDTranslatorMgd;

namespace WBTManager
{
    /// <summary>Calcoli che WBT.Run sa eseguire con WhiteboxTools.</summary>
    public enum WBT_CALC { WATERSHED, SLOPE, STRAHLER_ORDER, TINGRIDDING }

    /// <summary>
    /// File di lavoro di WhiteboxTools: tutti nella cartella &lt;CD&gt;Watersheds\temp\, con i nomi
    /// fissi che WGATutility legge.
    /// </summary>
    public class WbtFiles
    {
        /// <summary>
        /// Empty until SetMainFolder is called. The path properties below just prepend it, so they
        /// are only meaningful after that call.
        /// </summary>
        string folder = "";

        /// <summary>Imposta (e crea) la cartella di lavoro &lt;cdPath&gt;Watersheds\temp\.</summary>
        public void SetMainFolder(string cdPath)
        {
            // The trailing separator lets the properties append bare file names, e.g.
            // <CD>Watersheds\temp\ + "streams.shp".
            folder = Path.Combine(cdPath, "Watersheds", "temp") + Path.DirectorySeparatorChar;
            // Also creates missing parent folders, and does nothing if the folder already exists.
            Directory.CreateDirectory(folder);
        }

        public string Folder { get { return folder; } }
        public string StreamShp { get { return folder + "streams.shp"; } }
        public string WatershedShp { get { return folder + "basins.shp"; } }
        public string SubbasinsShp { get { return folder + "subbasins.shp"; } }
        public string StrahlerStreamsShp { get { return folder + "strahler_streams.shp"; } }
        public string StrahlerBasinsShp { get { return folder + "strahler_basins.shp"; } }
        public string OutletsShp { get { return folder + "outlets.shp"; } }
        public string OutletsSnapShp { get { return folder + "outlets_snap.shp"; } }

        /// <summary>Shapefile di punti (quota nel campo Z) da cui TINGRIDDING ricava il DEM.</summary>
        public string InputTinGridding { get; set; } = "";

        /// <summary>Nomi (senza estensione) di tutti i risultati, cancellati prima di ogni calcolo.</summary>
        internal static readonly string[] Outputs = { "dem_mosaic", "dem_breach", "d8_pntr", "d8_accum", "streams_raster", "streams",
            "subbasins_raster", "subbasins", "outlets", "outlets_snap", "basins_raster", "basins", "strahler_raster", "strahler_streams",
            "strahler_basins_raster", "strahler_basins" };
    }

    /// <summary>Impostazioni di WBTManager, in &lt;CD&gt;wbt_settings.xml.</summary>
    public class WbtSettings
    {
        /// <summary>Eseguibile di WhiteboxTools; di norma whitebox_tools.exe accanto al programma.</summary>
        public string WbtPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "whitebox_tools.exe");

        /// <summary>
        /// The settings file sits directly in the suite folder, whose path is concatenated with the
        /// file name.
        /// </summary>
        static string File_()
        {
            return Quatania.CADFactoryMgd.CADFactory.GetGeneralUtils().GetCDPath() + "wbt_settings.xml";
        }

        public static WbtSettings Load()
        {
            // Any failure to open or deserialize, such as a missing file on first use, falls back
            // to default settings instead of throwing.
            try
            {
                using (StreamReader r = new StreamReader(File_()))
                    return (WbtSettings)new System.Xml.Serialization.XmlSerializer(typeof(WbtSettings)).Deserialize(r);
            }
            catch (Exception)
            {
                return new WbtSettings();
            }
        }

        /// <summary>
        /// Overwrites the whole file. Unlike Load, I/O errors propagate to the caller.
        /// </summary>
        public void Save()
        {
            using (StreamWriter w = new StreamWriter(File_()))
                new System.Xml.Serialization.XmlSerializer(typeof(WbtSettings)).Serialize(w, this);
        }
    }

    /// <summary>
    /// Esegue con WhiteboxTools i calcoli idrologici: chiede i parametri, lancia la catena di
    /// strumenti (un processo per volta, in attesa della fine di ciascuno) e dice quali
    /// risultati importare.
    /// </summary>
    public static class WBT
    {
        /// <summary>
        /// Shared by every step: Chain builds all work paths from it, and Exec runs the tools
        /// inside its folder. SetMainFolder must have run before Run.
        /// </summary>
        public static WbtFiles Wm = new WbtFiles();

        /// <summary>
        /// Results of the last Run: each flag is true only if the user asked for that import and
        /// the shapefile exists.
        /// </summary>
        public static bool ImportStreams;
        public static bool ImportBasins;
        public static bool ImportSubbasins;

        /// <summary>
        /// A dictionary is fetched on every access; Run reads it once and hands the same instance
        /// to the form and the wait dialog.
        /// </summary>
        static IDizionarioMgd Diz
        {
            get { return IDizionarioFactoryMgd.getFactory().getDizionario("WBTManager.dll"); }
        }

        /// <summary>Chiede i parametri ed esegue il calcolo; false se annullato o fallito.</summary>
        public static bool Run(WBT_CALC calc)
        {
            // Reset before anything else, so a cancelled or failed run cannot leave flags from a
            // previous run set.
            ImportStreams = ImportBasins = ImportSubbasins = false;
            IDizionarioMgd diz = Diz;
            using FormWBT form = new FormWBT(calc, diz);
            // Cancelling returns before any file is deleted.
            if (form.ShowDialog() != DialogResult.OK)
                return false;

            // Deletes every file with an output base name, whatever its extension (shapefile
            // parts, rasters). Without this, the existence check after each step could be
            // satisfied by a stale file from an earlier run.
            foreach (string name in WbtFiles.Outputs)
                foreach (string f in Directory.GetFiles(Wm.Folder, name + ".*"))
                    File.Delete(f);
            // The user-chosen raster for SLOPE or TINGRIDDING is not among the fixed names, so it
            // is deleted separately. An empty string means no such output.
            if (form.Output != "" && File.Exists(form.Output))
                File.Delete(form.Output);

            // Only the watershed chain reads outlets.shp (in JensonSnapPourPoints), so it must
            // exist before the steps start.
            if (calc == WBT_CALC.WATERSHED)
                WriteOutlets(form.Outlets);

            List<string[]> steps = Chain(calc, form);
            // The progress bar has one step per tool, advanced only after a tool succeeds.
            WGATUtility.FormWait wait = new WGATUtility.FormWait(steps.Count, diz, "Elaborazione WhiteboxTools in corso...");
            wait.Show();
            wait.Refresh();
            // tool keeps the name of the last step reached, so the error message names the tool
            // that failed.
            string error = null, tool = null;
            try
            {
                foreach (string[] step in steps)
                {
                    error = Exec(form.WbtPath, step[0], step[1]);
                    // A zero exit code is not enough. The step also fails if the file it should
                    // produce is missing.
                    if (error == null && !File.Exists(step[2]))
                        error = diz.TrMsg("Il file non è stato creato:") + " " + step[2];
                    tool = step[0];
                    if (error != null)
                        break;
                    wait.PerformStep();
                }
            }
            finally
            {
                // Closes the wait dialog even when Exec or a file check throws.
                wait.Close();
            }
            if (error != null)
            {
                MessageBox.Show(diz.TrMsg("Errore di WhiteboxTools") + " (" + tool + "):\n" + error, "WhiteboxTools");
                return false;
            }

            // These calculations produce one raster at the user's path, and nothing is imported.
            if (calc == WBT_CALC.SLOPE || calc == WBT_CALC.TINGRIDDING)
            {
                MessageBox.Show(diz.TrMsg("Elaborazione completata:") + "\n" + form.Output, "WhiteboxTools");
                return true;
            }
            ImportStreams = form.ImportStreams && File.Exists(Wm.StreamShp);
            // For STRAHLER_ORDER this checks the Strahler streams shapefile; for WATERSHED it
            // checks basins.shp.
            ImportBasins = form.ImportBasins && File.Exists(calc == WBT_CALC.WATERSHED ? Wm.WatershedShp : Wm.StrahlerStreamsShp);
            // Subbasins are produced only by the watershed chain, and only when requested.
            ImportSubbasins = calc == WBT_CALC.WATERSHED && form.Subbasins && File.Exists(Wm.SubbasinsShp);
            return true;
        }

        /// <summary>Gli strumenti del calcolo, in ordine: { nome, argomenti, file prodotto }.</summary>
        static List<string[]> Chain(WBT_CALC calc, FormWBT form)
        {
            // Each entry is {tool, arguments, expected output}. Run executes them in list order,
            // so each step can read files written by earlier entries.
            List<string[]> steps = new List<string[]>();
            void Step(string tool, string args, string output)
            {
                steps.Add(new[] { tool, args, output });
            }
            // Quoting keeps a path containing spaces as one argument.
            string Q(string path)
            {
                return "\"" + path + "\"";
            }
            string N(double v)
            {
                // "R" with the invariant culture writes a round-trippable number with a decimal
                // point under any locale, e.g. 0.5 stays "0.5" rather than "0,5".
                return v.ToString("R", CultureInfo.InvariantCulture);
            }

            if (calc == WBT_CALC.TINGRIDDING)
            {
                // TIN gridding needs no DEM: it interpolates the Z field of the point shapefile at
                // the chosen resolution.
                Step("TINGridding", "-i=" + Q(Wm.InputTinGridding) + " --field=Z -o=" + Q(form.Output) + " --resolution=" + N(form.Resolution), form.Output);
                return steps;
            }

            // i raster intermedi hanno il formato del DEM
            string ext = Path.GetExtension(form.DemFiles[0]).ToLowerInvariant();
            // Builds a work-folder path with the DEM's lower-cased extension, e.g. first DEM
            // "a.TIF" gives "<folder>d8_pntr.tif". For these chains DemFiles must hold at least
            // one file.
            Func<string, string> R = name => Wm.Folder + name + ext;
            string dem = form.DemFiles[0];
            // With several DEMs, a nearest-neighbour mosaic built first replaces the first file as
            // input. The inputs go as one quoted argument separated by ';'.
            if (form.DemFiles.Count > 1)
            {
                dem = R("dem_mosaic");
                Step("Mosaic", "--inputs=" + Q(string.Join(";", form.DemFiles)) + " -o=" + Q(dem) + " --method=nn", dem);
            }
            if (calc == WBT_CALC.SLOPE)
            {
                Step("Slope", "--dem=" + Q(dem) + " -o=" + Q(form.Output) + " --units=degrees", form.Output);
                return steps;
            }

            // The hydrology core is strictly ordered. Depressions are breached first; the D8
            // pointer and the cell-count accumulation both read the breached DEM; streams come
            // from the accumulation and the threshold; then they are vectorized along the pointer.
            string pntr = R("d8_pntr"), streams = R("streams_raster");
            Step("BreachDepressions", "--dem=" + Q(dem) + " -o=" + Q(R("dem_breach")), R("dem_breach"));
            Step("D8Pointer", "--dem=" + Q(R("dem_breach")) + " -o=" + Q(pntr), pntr);
            Step("D8FlowAccumulation", "--input=" + Q(R("dem_breach")) + " -o=" + Q(R("d8_accum")) + " --out_type=cells", R("d8_accum"));
            // The threshold is compared with accumulation measured in cells, because the previous
            // step uses --out_type=cells.
            Step("ExtractStreams", "--flow_accum=" + Q(R("d8_accum")) + " -o=" + Q(streams) + " --threshold=" + N(form.Threshold), streams);
            Step("RasterStreamsToVector", "--streams=" + Q(streams) + " --d8_pntr=" + Q(pntr) + " -o=" + Q(Wm.StreamShp), Wm.StreamShp);

            // The Strahler chain orders the stream raster and its basins, vectorizes both, and
            // returns before the outlet steps, so it never needs outlets.shp.
            if (calc == WBT_CALC.STRAHLER_ORDER)
            {
                Step("StrahlerStreamOrder", "--d8_pntr=" + Q(pntr) + " --streams=" + Q(streams) + " -o=" + Q(R("strahler_raster")), R("strahler_raster"));
                Step("RasterStreamsToVector", "--streams=" + Q(R("strahler_raster")) + " --d8_pntr=" + Q(pntr) + " -o=" + Q(Wm.StrahlerStreamsShp), Wm.StrahlerStreamsShp);
                Step("StrahlerOrderBasins", "--d8_pntr=" + Q(pntr) + " --streams=" + Q(streams) + " -o=" + Q(R("strahler_basins_raster")), R("strahler_basins_raster"));
                Step("RasterToVectorPolygons", "-i=" + Q(R("strahler_basins_raster")) + " -o=" + Q(Wm.StrahlerBasinsShp), Wm.StrahlerBasinsShp);
                return steps;
            }

            // Subbasins are built from the same pointer and streams, before and independently of
            // the outlet-based watersheds.
            if (form.Subbasins)
            {
                Step("Subbasins", "--d8_pntr=" + Q(pntr) + " --streams=" + Q(streams) + " -o=" + Q(R("subbasins_raster")), R("subbasins_raster"));
                Step("RasterToVectorPolygons", "-i=" + Q(R("subbasins_raster")) + " -o=" + Q(Wm.SubbasinsShp), Wm.SubbasinsShp);
            }
            // Moves each outlet onto a stream cell within SnapDist, so that Watershed starts from
            // cells lying on the extracted streams.
            Step("JensonSnapPourPoints", "--pour_pts=" + Q(Wm.OutletsShp) + " --streams=" + Q(streams) + " -o=" + Q(Wm.OutletsSnapShp) + " --snap_dist=" + N(form.SnapDist), Wm.OutletsSnapShp);
            Step("Watershed", "--d8_pntr=" + Q(pntr) + " --pour_pts=" + Q(Wm.OutletsSnapShp) + " -o=" + Q(R("basins_raster")), R("basins_raster"));
            Step("RasterToVectorPolygons", "-i=" + Q(R("basins_raster")) + " -o=" + Q(Wm.WatershedShp), Wm.WatershedShp);
            return steps;
        }

        /// <summary>Sezioni di chiusura come shapefile di punti (campo FID = numero della sezione).</summary>
        static void WriteOutlets(List<Quatania.GenericDatoMgd.Point3DMgd> outlets)
        {
            // Point shapefile with one integer attribute, FID, written through NetTopologySuite.
            var options = new ShapefileWriterOptions(ShapeType.Point);
            options.Fields.AddNumericInt32Field("FID");
            // Disposing the writer completes the shapefile before the WhiteboxTools steps read it.
            using (ShapefileWriter w = Shapefile.OpenWrite(Wm.OutletsShp, options))
                for (int i = 0; i < outlets.Count; i++)
                {
                    w.Geometry = new Point(outlets[i].x, outlets[i].y);
                    // Numbering starts at 1: the first outlet in the list gets FID 1.
                    w.Fields["FID"].Value = i + 1;
                    w.Write();
                }
        }

        /// <summary>Esegue uno strumento e ne attende la fine; null se riuscito, altrimenti il messaggio d'errore.</summary>
        static string Exec(string exe, string tool, string args)
        {
            // --wd trims its trailing separator, because a backslash right before the closing
            // quote would escape that quote in Windows command-line parsing. The process working
            // directory is set to the same folder, and -v is added to every call.
            ProcessStartInfo psi = new ProcessStartInfo(exe, "--run=" + tool + " --wd=\"" + Wm.Folder.TrimEnd('\\', '/') + "\" " + args + " -v")
            {
                UseShellExecute = false,
                CreateNoWindow = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = Wm.Folder,
            };
            try
            {
                using (Process p = Process.Start(psi))
                {
                    // stdout is read asynchronously while stderr is read to the end. This way
                    // neither redirected pipe can fill up and block the tool before it exits.
                    var stdout = p.StandardOutput.ReadToEndAsync();
                    string stderr = p.StandardError.ReadToEnd();
                    p.WaitForExit();
                    if (p.ExitCode == 0)
                        return null;
                    // stderr is preferred; if it is blank, the tool's stdout becomes the error
                    // text.
                    return (stderr.Trim() != "" ? stderr : stdout.Result).Trim();
                }
            }
            catch (Exception ex)
            {
                // Launch failures, such as a missing executable, come back as a message prefixed
                // with the exe path, which Run shows like a tool error.
                return exe + ": " + ex.Message;
            }
        }
    }
}
