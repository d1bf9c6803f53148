/*
 * Converts a single-band raster read by scanlines into an ESRI ASCII grid. It first works out cell
 * size and the upper-left corner from GeoTIFF tags, then from a .tfw world file, and otherwise
 * from defaults. It then writes the six header lines and one text row per raster row, from the top
 * down. It returns false if the file cannot be opened, is tiled, or a scanline fails to read.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text;
using BitMiracle.LibTiff.Classic;

namespace PointCloudModel
{
    /// <summary>
    /// Converte un DEM TIF (una banda, interi o float, a strisce) in una griglia ESRI ASCII.
    /// Georeferenziazione dai tag GeoTIFF ModelPixelScale / ModelTiepoint, altrimenti dal file
    /// mondo .tfw, altrimenti celle di 1 con l'angolo in basso a sinistra in 0,0. NODATA dal tag
    /// GDAL_NODATA (-9999 se manca).
    /// </summary>
    public static class CTifToAsc
    {
        const TiffTag ModelPixelScale = (TiffTag)33550;
        const TiffTag ModelTiepoint = (TiffTag)33922;
        const TiffTag GdalNoData = (TiffTag)42113;

        public static bool Convert(string tif, string asc)
        {
            using (Tiff t = Tiff.Open(tif, "r"))
            {
                // Tiled files are rejected because the pixels are read only through ReadScanline.
                if (t == null || t.IsTiled())
                    return false;
                int w = t.GetField(TiffTag.IMAGEWIDTH)[0].ToInt();
                int h = t.GetField(TiffTag.IMAGELENGTH)[0].ToInt();
                int bits = t.GetFieldDefaulted(TiffTag.BITSPERSAMPLE)[0].ToInt();
                SampleFormat fmt = (SampleFormat)t.GetFieldDefaulted(TiffTag.SAMPLEFORMAT)[0].ToInt();
                int spp = t.GetFieldDefaulted(TiffTag.SAMPLESPERPIXEL)[0].ToInt();
                int bytes = bits / 8;

                // With these defaults, yllcorner becomes h - h * 1 = 0.
                double cell = 1, left = 0, top = h;
                FieldValue[] scale = t.GetField(ModelPixelScale), tie = t.GetField(ModelTiepoint);
                string tfw = Path.ChangeExtension(tif, ".tfw");
                if (scale != null && tie != null)
                {
                    // The value arrays sit at index 1 of the field. Tiepoint raster I,J is mapped
                    // to model X,Y. For example, I=0, J=0, X=500, Y=1000 and scale 2 give left 500
                    // and top 1000.
                    double[] s = scale[1].ToDoubleArray(), p = tie[1].ToDoubleArray();
                    cell = s[0];
                    left = p[3] - p[0] * s[0];
                    top = p[4] + p[1] * s[1];
                }
                else if (File.Exists(tfw))
                {
                    string[] l = File.ReadAllLines(tfw);
                    cell = double.Parse(l[0], CultureInfo.InvariantCulture);
                    left = double.Parse(l[4], CultureInfo.InvariantCulture) - cell / 2;
                    top = double.Parse(l[5], CultureInfo.InvariantCulture) + cell / 2;
                }
                double nodata = -9999;
                FieldValue[] nd = t.GetField(GdalNoData);
                // The tag holds text that may end in NUL characters, which are trimmed before
                // parsing.
                if (nd != null)
                    double.TryParse(nd[1].ToString().Trim('\0', ' '), NumberStyles.Float, CultureInfo.InvariantCulture, out nodata);

                byte[] line = new byte[t.ScanlineSize()];
                // Writing without a BOM keeps "ncols" as the first bytes of the file.
                using (StreamWriter sw = new StreamWriter(asc, false, new UTF8Encoding(false)))
                {
                    sw.WriteLine("ncols " + w);
                    sw.WriteLine("nrows " + h);
                    sw.WriteLine("xllcorner " + left.ToString("R", CultureInfo.InvariantCulture));
                    // For example, top 1000, h 100 and cell 2 give a yllcorner of 800.
                    sw.WriteLine("yllcorner " + (top - h * cell).ToString("R", CultureInfo.InvariantCulture));
                    sw.WriteLine("cellsize " + cell.ToString("R", CultureInfo.InvariantCulture));
                    sw.WriteLine("NODATA_value " + nodata.ToString("R", CultureInfo.InvariantCulture));
                    StringBuilder sb = new StringBuilder();
                    for (int r = 0; r < h; r++)
                    {
                        // Returning here leaves the rows already written in the output file.
                        if (!t.ReadScanline(line, r))
                            return false;
                        sb.Clear();
                        for (int c = 0; c < w; c++)
                        {
                            // Samples are interleaved per pixel and only the first band is read.
                            // For example, spp 3, 2 bytes and c 4 give offset 24.
                            int o = c * spp * bytes;
                            double v;
                            if (fmt == SampleFormat.IEEEFP)
                                v = bytes == 8 ? BitConverter.ToDouble(line, o) : BitConverter.ToSingle(line, o);
                            else if (fmt == SampleFormat.INT)
                                v = bytes == 1 ? (sbyte)line[o] : bytes == 2 ? BitConverter.ToInt16(line, o) : BitConverter.ToInt32(line, o);
                            else
                                v = bytes == 1 ? line[o] : bytes == 2 ? BitConverter.ToUInt16(line, o) : BitConverter.ToUInt32(line, o);
                            // NaN pixels are written as the NODATA value.
                            if (double.IsNaN(v))
                                v = nodata;
                            if (c > 0)
                                sb.Append(' ');
                            sb.Append(v.ToString("R", CultureInfo.InvariantCulture));
                        }
                        sw.WriteLine(sb.ToString());
                    }
                }
                return true;
            }
        }
    }
}
