/*
 * Reads and writes point clouds in text XYZ, PLY, LAS and ESRI ASCII grid files. The readers
 * append to the caller's lists, so they only ever add points, and return a point count or -1. The
 * writers take a CCloudModel, take each point from WorldPoint, and return false on I/O or access
 * errors. PLY reading goes through PlySize, PlyValue and AddPly. All text parsing and formatting
 * uses the invariant culture, so the decimal separator is '.' on every machine.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;

namespace PointCloudModel
{
    /// <summary>
    /// Lettura e scrittura dei formati di scambio delle nuvole: testo XYZ, PLY (ASCII e binario),
    /// LAS 1.0-1.4 (formati punto 0-10; scrittura LAS 1.2), griglia ESRI ASCII (.asc).
    /// I lettori aggiungono x, y, z a <c>xyz</c> e r, g, b a <c>rgb</c> (solo se il file ha colori);
    /// restituiscono il numero di punti letti, -1 se il file non e' leggibile.
    /// </summary>
    public static class CCloudFiles
    {
        /// <summary>
        /// The comma is also a field separator in XyzSep, so a decimal comma would split a number
        /// in two; invariant parsing avoids that on machines with such a locale.
        /// </summary>
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        /// <summary>
        /// With RemoveEmptyEntries, runs such as ", " or several spaces count as a single
        /// separator.
        /// </summary>
        static readonly char[] XyzSep = { ' ', '\t', ',', ';' };

        #region XYZ

        /// <summary>Una riga per punto: x y z, poi r g b (6 campi) o intensita' e r g b (7 campi); le righe non numeriche sono saltate.</summary>
        public static int ReadXyz(string file, List<double> xyz, List<byte> rgb)
        {
            // n counts accepted points. colored stays true only while every accepted line has
            // colors. col buffers the colors so that rgb ends with either 3*n entries or none at
            // all. v is reused for each line.
            int n = 0;
            bool colored = true;
            List<byte> col = new List<byte>();
            double[] v = new double[7];
            foreach (string line in File.ReadLines(file))
            {
                string[] f = line.Split(XyzSep, StringSplitOptions.RemoveEmptyEntries);
                // Lines with fewer than three fields are skipped even before parsing.
                if (f.Length < 3)
                    continue;
                int k;
                // k ends as the number of leading numeric fields, capped at 7: "1 2 3 abc" gives k
                // = 3, and a heading line "x y z" gives k = 0.
                for (k = 0; k < f.Length && k < 7; k++)
                    if (!double.TryParse(f[k], NumberStyles.Float, Inv, out v[k]))
                        break;
                // A line is accepted only if its first three fields parse as numbers.
                if (k < 3)
                    continue;
                xyz.Add(v[0]); xyz.Add(v[1]); xyz.Add(v[2]);
                // c is the position of the first color value. With 7 numbers the intensity is at 3
                // and the colors at 4..6. With exactly 6, the colors are at 3..5. Lines with 3, 4
                // or 5 numbers have no color. For example, "1 2 3 0.5 200 100 50" gives c = 4.
                int c = k >= 7 ? 4 : k == 6 ? 3 : -1;
                // After the first line without colors, colored stays false and no more colors are
                // buffered.
                if (c < 0)
                    colored = false;
                else if (colored)
                    for (int j = 0; j < 3; j++)
                        col.Add((byte)Math.Max(0, Math.Min(255, v[c + j])));
                n++;
            }
            // An empty or unreadable-as-numbers file returns 0, not -1. There is no try block
            // here, so I/O errors from File.ReadLines reach the caller.
            if (colored && n > 0)
                rgb.AddRange(col);
            return n;
        }

        /// <summary>x y z [r g b] per riga, coordinate nel disegno (con la matrice del modello).</summary>
        public static bool WriteXyz(CCloudModel m, string file, IList<int> indices = null)
        {
            try
            {
                double[] p = new double[3];
                using (StreamWriter w = new StreamWriter(file))
                {
                    // With indices, only those points are written, in that order. Otherwise every
                    // point from 0 to Count - 1 is written.
                    int count = indices?.Count ?? m.Count;
                    for (int k = 0; k < count; k++)
                    {
                        int i = indices != null ? indices[k] : k;
                        m.WorldPoint(i, p);
                        // The format keeps up to 8 decimals and drops trailing zeros, so 1.5 is
                        // written as "1.5".
                        w.Write(string.Format(Inv, "{0:0.########} {1:0.########} {2:0.########}", p[0], p[1], p[2]));
                        // Colors are read from the model's Rgb bytes at 3*i, the same layout the
                        // readers produce.
                        if (m.Rgb != null)
                            w.Write(string.Format(Inv, " {0} {1} {2}", m.Rgb[3 * i], m.Rgb[3 * i + 1], m.Rgb[3 * i + 2]));
                        w.WriteLine();
                    }
                }
                return true;
            }
            catch (IOException)
            {
                return false;
            }
            catch (UnauthorizedAccessException)
            {
                return false;
            }
        }

        #endregion

        #region PLY

        /// <summary>
        /// For list properties, Type holds "countType itemType" joined by a space, for example
        /// "uchar int". The binary skip loop splits it again.
        /// </summary>
        class PlyProp
        {
            public string Name, Type;
            public bool IsList;
        }

        /// <summary>
        /// Byte size of a scalar PLY type; unknown names give 0.
        /// </summary>
        static int PlySize(string type)
        {
            switch (type)
            {
                case "char": case "uchar": case "int8": case "uint8": return 1;
                case "short": case "ushort": case "int16": case "uint16": return 2;
                case "int": case "uint": case "int32": case "uint32": case "float": case "float32": return 4;
                case "double": case "float64": return 8;
            }
            return 0;
        }

        static double PlyValue(BinaryReader r, string type, bool bigEndian)
        {
            int size = PlySize(type);
            byte[] b = r.ReadBytes(size);
            // A short read throws EndOfStreamException, an IOException, which ReadPly turns into
            // -1.
            if (b.Length != size)
                throw new EndOfStreamException();
            // The bytes are reversed when the file's byte order differs from the machine's. On a
            // little-endian machine, !IsLittleEndian is false, so only big-endian files are
            // reversed.
            if (bigEndian != !BitConverter.IsLittleEndian)
                Array.Reverse(b);
            switch (type)
            {
                case "char": case "int8": return (sbyte)b[0];
                case "uchar": case "uint8": return b[0];
                case "short": case "int16": return BitConverter.ToInt16(b, 0);
                case "ushort": case "uint16": return BitConverter.ToUInt16(b, 0);
                case "int": case "int32": return BitConverter.ToInt32(b, 0);
                case "uint": case "uint32": return BitConverter.ToUInt32(b, 0);
                case "float": case "float32": return BitConverter.ToSingle(b, 0);
                // The default branch covers "double" and "float64".
                default: return BitConverter.ToDouble(b, 0);
            }
        }

        /// <summary>Elemento "vertex" (x, y, z, red/green/blue) di un PLY ASCII, binario little o big endian.</summary>
        public static int ReadPly(string file, List<double> xyz, List<byte> rgb)
        {
            try
            {
                // The header is read byte by byte from the FileStream itself. A StreamReader would
                // buffer past "end_header", so the binary data would no longer start at the stream
                // position.
                using (FileStream fs = File.OpenRead(file))
                {
                    // intestazione: righe di testo fino a "end_header"
                    List<string> header = new List<string>();
                    StringBuilder sb = new StringBuilder();
                    int c;
                    while ((c = fs.ReadByte()) >= 0)
                    {
                        // Lines end at '\n'; Trim removes the '\r' of CRLF headers.
                        if (c == '\n')
                        {
                            string l = sb.ToString().Trim();
                            sb.Clear();
                            header.Add(l);
                            if (l == "end_header")
                                break;
                        }
                        else
                            sb.Append((char)c);
                    }
                    // If the file ends before "end_header", the last stored line is something
                    // else, so the file is rejected here.
                    if (header.Count == 0 || header[0] != "ply" || header[header.Count - 1] != "end_header")
                        return -1;
                    string format = "";
                    List<KeyValuePair<string, int>> elements = new List<KeyValuePair<string, int>>();
                    List<List<PlyProp>> props = new List<List<PlyProp>>();
                    // Elements are kept in header order with their counts. Each property belongs
                    // to the most recent element, and properties before any element are ignored.
                    foreach (string l in header)
                    {
                        string[] f = l.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                        if (f.Length == 0)
                            continue;
                        if (f[0] == "format")
                            format = f[1];
                        else if (f[0] == "element")
                        {
                            elements.Add(new KeyValuePair<string, int>(f[1], int.Parse(f[2], Inv)));
                            props.Add(new List<PlyProp>());
                        }
                        else if (f[0] == "property" && props.Count > 0)
                            props[props.Count - 1].Add(f[1] == "list"
                                ? new PlyProp { IsList = true, Type = f[2] + " " + f[3], Name = f[4] }
                                : new PlyProp { Type = f[1], Name = f[2] });
                    }
                    // ev is the position of "vertex" among the elements. All records of the
                    // elements declared before it must be skipped before the vertices can be read.
                    int ev = elements.FindIndex(e => e.Key == "vertex");
                    if (ev < 0)
                        return -1;
                    List<PlyProp> vp = props[ev];
                    int ix = vp.FindIndex(p => p.Name == "x"), iy = vp.FindIndex(p => p.Name == "y"), iz = vp.FindIndex(p => p.Name == "z");
                    // Each color channel is accepted under three names, and colors are used only
                    // if all three channels are found.
                    int ir = vp.FindIndex(p => p.Name == "red" || p.Name == "r" || p.Name == "diffuse_red");
                    int ig = vp.FindIndex(p => p.Name == "green" || p.Name == "g" || p.Name == "diffuse_green");
                    int ib = vp.FindIndex(p => p.Name == "blue" || p.Name == "b" || p.Name == "diffuse_blue");
                    bool colored = ir >= 0 && ig >= 0 && ib >= 0;
                    if (ix < 0 || iy < 0 || iz < 0)
                        return -1;
                    // v holds one vertex's values in property order; ix, iy, iz and the color
                    // indices point into it.
                    double[] v = new double[vp.Count];
                    int count = elements[ev].Value;

                    // In ASCII files each element record is one line, so skipping earlier elements
                    // means skipping one line per record.
                    if (format == "ascii")
                    {
                        using (StreamReader sr = new StreamReader(fs))
                        {
                            // le righe degli elementi prima dei vertici (una per elemento)
                            for (int e = 0; e < ev; e++)
                                for (int k = 0; k < elements[e].Value; k++)
                                    sr.ReadLine();
                            for (int k = 0; k < count; k++)
                            {
                                // At end of file, ReadLine gives null, which becomes an empty line
                                // with too few fields, so the result is -1.
                                string[] f = (sr.ReadLine() ?? "").Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                                if (f.Length < vp.Count)
                                    return -1;
                                // A non-numeric field throws FormatException, which is caught and
                                // gives -1. Vertices added before the failing line stay in xyz and
                                // rgb.
                                for (int j = 0; j < vp.Count; j++)
                                    v[j] = double.Parse(f[j], NumberStyles.Float, Inv);
                                AddPly(v, ix, iy, iz, colored ? new[] { ir, ig, ib } : null, vp, xyz, rgb);
                            }
                        }
                        // The result is the count declared in the header, which is also the number
                        // of vertex lines read.
                        return count;
                    }
                    if (format != "binary_little_endian" && format != "binary_big_endian")
                        return -1;
                    bool big = format == "binary_big_endian";
                    using (BinaryReader r = new BinaryReader(new BufferedStream(fs)))
                    {
                        // Binary records of earlier elements are read and discarded property by
                        // property. A list reads its count, then that many items: a face with
                        // "uchar int" and count 3 takes 1 + 3*4 = 13 bytes.
                        for (int e = 0; e < ev; e++)
                            for (int k = 0; k < elements[e].Value; k++)
                                foreach (PlyProp p in props[e])
                                {
                                    if (!p.IsList)
                                    {
                                        PlyValue(r, p.Type, big);
                                        continue;
                                    }
                                    string[] t = p.Type.Split(' ');
                                    int len = (int)PlyValue(r, t[0], big);
                                    for (int j = 0; j < len; j++)
                                        PlyValue(r, t[1], big);
                                }
                        // Vertex properties are read in declaration order, so extra properties
                        // such as normals are consumed and ignored.
                        for (int k = 0; k < count; k++)
                        {
                            for (int j = 0; j < vp.Count; j++)
                                v[j] = PlyValue(r, vp[j].Type, big);
                            AddPly(v, ix, iy, iz, colored ? new[] { ir, ig, ib } : null, vp, xyz, rgb);
                        }
                    }
                    return count;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is OverflowException)
            {
                return -1;
            }
        }

        /// <summary>
        /// ic gives the positions of the red, green and blue properties, in that order, or is null
        /// when the file has no colors.
        /// </summary>
        static void AddPly(double[] v, int ix, int iy, int iz, int[] ic, List<PlyProp> vp, List<double> xyz, List<byte> rgb)
        {
            xyz.Add(v[ix]); xyz.Add(v[iy]); xyz.Add(v[iz]);
            if (ic == null)
                return;
            foreach (int i in ic)
            {
                // colori float in [0, 1], interi in [0, 255]
                double c = vp[i].Type.StartsWith("float") || vp[i].Type == "double" ? v[i] * 255 : v[i];
                rgb.Add((byte)Math.Max(0, Math.Min(255, Math.Round(c))));
            }
        }

        /// <summary>PLY ASCII (coordinate con <paramref name="precision"/> decimali) o binario little endian.</summary>
        public static bool WritePly(CCloudModel m, string file, bool binary, bool compliant, int precision)
        {
            try
            {
                // With compliant set, coordinates are stored as 32-bit float, which keeps only
                // about 7 significant digits. Otherwise they are stored as double.
                string coord = compliant ? "float" : "double";
                StringBuilder h = new StringBuilder();
                h.Append("ply\n");
                h.Append(binary ? "format binary_little_endian 1.0\n" : "format ascii 1.0\n");
                // The vertex count in the header comes from m.Count, and exactly m.Count records
                // follow it.
                h.Append("element vertex " + m.Count.ToString(Inv) + "\n");
                h.Append("property " + coord + " x\nproperty " + coord + " y\nproperty " + coord + " z\n");
                if (m.Rgb != null)
                    h.Append("property uchar red\nproperty uchar green\nproperty uchar blue\n");
                h.Append("end_header\n");
                double[] p = new double[3];
                using (FileStream fs = File.Create(file))
                {
                    // The header is written straight to fs before any writer wraps the stream, so
                    // the vertex data starts right after "end_header\n".
                    byte[] hb = Encoding.ASCII.GetBytes(h.ToString());
                    fs.Write(hb, 0, hb.Length);
                    if (binary)
                    {
                        // BinaryWriter always writes little endian, which matches the format
                        // declared in the header. Disposing it also flushes and closes the
                        // buffered stream and fs.
                        using (BinaryWriter w = new BinaryWriter(new BufferedStream(fs)))
                            for (int i = 0; i < m.Count; i++)
                            {
                                m.WorldPoint(i, p);
                                for (int k = 0; k < 3; k++)
                                {
                                    if (compliant)
                                        w.Write((float)p[k]);
                                    else
                                        w.Write(p[k]);
                                }
                                if (m.Rgb != null)
                                    w.Write(m.Rgb, 3 * i, 3);
                            }
                    }
                    else
                    {
                        // The precision is clamped to 0..15. With precision 3, "F3" writes 1.23456
                        // as "1.235"; a value of 20 becomes F15 and -2 becomes F0.
                        string f = "F" + Math.Max(0, Math.Min(15, precision)).ToString(Inv);
                        // UTF-8 without a BOM, so no bytes are inserted before the vertex data.
                        // The "\n" newlines match the header.
                        using (StreamWriter w = new StreamWriter(fs, new UTF8Encoding(false)) { NewLine = "\n" })
                            for (int i = 0; i < m.Count; i++)
                            {
                                m.WorldPoint(i, p);
                                w.Write(p[0].ToString(f, Inv) + " " + p[1].ToString(f, Inv) + " " + p[2].ToString(f, Inv));
                                if (m.Rgb != null)
                                    w.Write(string.Format(Inv, " {0} {1} {2}", m.Rgb[3 * i], m.Rgb[3 * i + 1], m.Rgb[3 * i + 2]));
                                w.WriteLine();
                            }
                    }
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        #endregion

        #region LAS

        /// <summary>Posizione dei colori nel record di ogni formato punto (0-10), -1 = senza colore.</summary>
        static readonly int[] LasRgbOffset = { -1, -1, 20, 28, -1, 28, -1, 30, 30, -1, 30 };

        /// <summary>LAS 1.0-1.4, formati punto 0-10 (non compressi).</summary>
        public static int ReadLas(string file, List<double> xyz, List<byte> rgb)
        {
            try
            {
                using (BinaryReader r = new BinaryReader(File.OpenRead(file)))
                {
                    // Up to 375 bytes are read because LAS 1.4 headers are that long. Older
                    // headers are 227 bytes, so 227 is the minimum accepted. Reading past the
                    // header does no harm, because the position is set to the point offset later.
                    byte[] h = r.ReadBytes(375);
                    if (h.Length < 227 || Encoding.ASCII.GetString(h, 0, 4) != "LASF")
                        return -1;
                    // Fixed header positions: version minor at 25, point data offset at 96, point
                    // format at 104, record length at 105, and the legacy 32-bit point count at
                    // 107.
                    int minor = h[25];
                    uint offset = BitConverter.ToUInt32(h, 96);
                    int format = h[104];
                    int length = BitConverter.ToUInt16(h, 105);
                    long count = BitConverter.ToUInt32(h, 107);
                    // In LAS 1.4 the legacy count may be 0; the 64-bit count at 247 is then used.
                    // The h.Length check ensures all 8 of its bytes were read.
                    if (minor >= 4 && h.Length >= 255 && count == 0)
                        count = (long)BitConverter.ToUInt64(h, 247);
                    // Limiting the format to 10 also keeps the LasRgbOffset lookup in range.
                    // Records shorter than 12 bytes cannot hold the three int32 coordinates.
                    if (format > 10 || length < 12)
                        return -1;
                    // Each coordinate is the stored integer times the scale plus the offset. For
                    // example, X = 12345 with scale 0.001 and offset 1000 gives 1012.345.
                    double sx = BitConverter.ToDouble(h, 131), sy = BitConverter.ToDouble(h, 139), sz = BitConverter.ToDouble(h, 147);
                    double ox = BitConverter.ToDouble(h, 155), oy = BitConverter.ToDouble(h, 163), oz = BitConverter.ToDouble(h, 171);
                    int ro = LasRgbOffset[format];
                    // The reader jumps straight to the point data, skipping any variable-length
                    // records between the header and the points.
                    r.BaseStream.Position = offset;
                    List<ushort> col = new List<ushort>();
                    ushort maxc = 0;
                    for (long k = 0; k < count; k++)
                    {
                        // Each record is read whole. A short record returns -1, but the points
                        // already added stay in xyz.
                        byte[] p = r.ReadBytes(length);
                        if (p.Length < length)
                            return -1;
                        xyz.Add(BitConverter.ToInt32(p, 0) * sx + ox);
                        xyz.Add(BitConverter.ToInt32(p, 4) * sy + oy);
                        xyz.Add(BitConverter.ToInt32(p, 8) * sz + oz);
                        // Colors are read only when the format has them and the record is long
                        // enough to hold all three ushorts.
                        if (ro >= 0 && ro + 6 <= length)
                            for (int j = 0; j < 3; j++)
                            {
                                ushort c = BitConverter.ToUInt16(p, ro + 2 * j);
                                col.Add(c);
                                maxc = Math.Max(maxc, c);
                            }
                    }
                    // colori a 16 bit (come vuole lo standard) o a 8 bit (file di alcuni programmi)
                    foreach (ushort c in col)
                        rgb.Add((byte)(maxc > 255 ? c >> 8 : c));
                    // The long count is cast to int for the return value.
                    return (int)count;
                }
            }
            catch (IOException)
            {
                return -1;
            }
        }

        /// <summary>LAS 1.2, formato punto 0 (2 con i colori), scala 1 mm, coordinate nel disegno.</summary>
        public static bool WriteLas(CCloudModel m, string file)
        {
            try
            {
                double[] min = new double[3], max = new double[3], p = new double[3];
                m.Bounds(true, min, max);
                // Each integer step is 0.001 drawing units. The offsets are the floored minimum,
                // so stored values start near zero. For example, with a minimum x of 1012.3456 the
                // offset is 1012, and that point is stored as round(345.6) = 346.
                double scale = 0.001;
                double[] off = { Math.Floor(min[0]), Math.Floor(min[1]), Math.Floor(min[2]) };
                int format = m.Rgb != null ? 2 : 0;
                // The record is 20 bytes for format 0; format 2 adds three ushort colors, making
                // 26.
                int length = m.Rgb != null ? 26 : 20;
                using (BinaryWriter w = new BinaryWriter(new BufferedStream(File.Create(file))))
                {
                    w.Write(Encoding.ASCII.GetBytes("LASF"));
                    w.Write((ushort)0);              // file source id
                    w.Write((ushort)0);              // global encoding
                    w.Write(new byte[16]);           // GUID
                    // Version major 1, minor 2.
                    w.Write((byte)1); w.Write((byte)2);
                    w.Write(Fixed("", 32));          // system identifier
                    w.Write(Fixed("PointCloudForm", 32));
                    // The creation day of year and year come from the local clock.
                    w.Write((ushort)DateTime.Now.DayOfYear);
                    w.Write((ushort)DateTime.Now.Year);
                    // The fields above and below add up to 227 bytes, and there are no
                    // variable-length records, so points start at byte 227. Any header change must
                    // keep both values in step.
                    w.Write((ushort)227);            // header size
                    w.Write((uint)227);              // offset to point data
                    w.Write((uint)0);                // variable length records
                    w.Write((byte)format);
                    w.Write((ushort)length);
                    w.Write((uint)m.Count);
                    // The points-by-return table has five entries: all points in the first, zeros
                    // in the other four.
                    w.Write((uint)m.Count);          // points by return: all first returns
                    for (int i = 0; i < 4; i++)
                        w.Write((uint)0);
                    for (int i = 0; i < 3; i++)
                        w.Write(scale);
                    foreach (double o in off)
                        w.Write(o);
                    // Per axis, the maximum is written before the minimum, as x max, x min, y max,
                    // y min, z max, z min.
                    for (int i = 0; i < 3; i++)
                    {
                        w.Write(max[i]);
                        w.Write(min[i]);
                    }
                    for (int i = 0; i < m.Count; i++)
                    {
                        m.WorldPoint(i, p);
                        for (int k = 0; k < 3; k++)
                            w.Write((int)Math.Round((p[k] - off[k]) / scale));
                        w.Write((ushort)0);          // intensity
                        // 9 is return number 1 in the low three bits plus number of returns 1
                        // shifted left by 3, that is 1 + 8.
                        w.Write((byte)9);            // return 1 of 1
                        w.Write((byte)1);            // classification: unclassified
                        w.Write((sbyte)0);           // scan angle
                        w.Write((byte)0);            // user data
                        w.Write((ushort)0);          // point source id
                        if (m.Rgb != null)
                            for (int k = 0; k < 3; k++)
                                w.Write((ushort)(m.Rgb[3 * i + k] * 257));
                    }
                }
                return true;
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return false;
            }
        }

        /// <summary>
        /// Returns exactly n bytes of ASCII text, truncated if longer and zero-padded otherwise.
        /// "PointCloudForm" fills 14 bytes followed by 18 zeros.
        /// </summary>
        static byte[] Fixed(string s, int n)
        {
            byte[] b = new byte[n];
            Encoding.ASCII.GetBytes(s, 0, Math.Min(s.Length, n), b, 0);
            return b;
        }

        #endregion

        #region ASC

        /// <summary>
        /// Griglia ESRI ASCII: un punto al centro di ogni cella con valore (NODATA saltate), due
        /// triangoli per ogni quadrato di 4 centri validi (indici dei punti in <paramref name="tin"/>).
        /// </summary>
        public static int ReadAsc(string file, List<double> xyz, List<int> tin)
        {
            try
            {
                // Header keys are matched case-insensitively, so "NCOLS" and "ncols" are the same
                // key.
                Dictionary<string, double> head = new Dictionary<string, double>(StringComparer.OrdinalIgnoreCase);
                bool center = false;
                using (StreamReader sr = new StreamReader(file))
                {
                    List<string> values = new List<string>();
                    string line;
                    while ((line = sr.ReadLine()) != null)
                    {
                        string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                        if (f.Length == 0)
                            continue;
                        // A line counts as a header line only before the first value and only if
                        // it has two fields starting with a letter. center records whether the
                        // grid is positioned by cell centers.
                        if (values.Count == 0 && f.Length == 2 && char.IsLetter(f[0][0]))
                        {
                            head[f[0]] = double.Parse(f[1], NumberStyles.Float, Inv);
                            center |= f[0].Equals("xllcenter", StringComparison.OrdinalIgnoreCase);
                            continue;
                        }
                        // Values are collected row by row regardless of how the file breaks its
                        // lines.
                        values.AddRange(f);
                    }
                    // A missing ncols, nrows, cellsize or origin key throws KeyNotFoundException,
                    // giving -1.
                    int nc = (int)head["ncols"], nr = (int)head["nrows"];
                    double cs = head["cellsize"];
                    // Corner origins are moved to the first cell center: xllcorner 100 with
                    // cellsize 2 gives x0 = 101.
                    double x0 = center ? head["xllcenter"] : head["xllcorner"] + cs / 2;
                    double y0 = center ? head["yllcenter"] : head["yllcorner"] + cs / 2;
                    // NODATA is optional and compared by exact equality with each parsed value.
                    bool hasNoData = head.TryGetValue("nodata_value", out double nodata);
                    if (values.Count < nc * nr)
                        return -1;
                    // index maps each cell to its point number, or -1 for a NODATA cell, so the
                    // triangles can refer to points.
                    int[] index = new int[nc * nr];
                    int n = 0;
                    for (int r = 0; r < nr; r++)
                        for (int c = 0; c < nc; c++)
                        {
                            double z = double.Parse(values[r * nc + c], NumberStyles.Float, Inv);
                            if (hasNoData && z == nodata)
                            {
                                index[r * nc + c] = -1;
                                continue;
                            }
                            index[r * nc + c] = n++;
                            xyz.Add(x0 + c * cs);
                            // Row 0 is the top of the grid: with nr = 3, r = 0 gives y0 + 2*cs and
                            // the last row gives y0.
                            xyz.Add(y0 + (nr - 1 - r) * cs);
                            xyz.Add(z);
                        }
                    for (int r = 0; r + 1 < nr; r++)
                        for (int c = 0; c + 1 < nc; c++)
                        {
                            // a is top-left, b top-right, d bottom-left and e bottom-right of a
                            // 2x2 block of cells. A block with any NODATA corner gets no
                            // triangles.
                            int a = index[r * nc + c], b = index[r * nc + c + 1], d = index[(r + 1) * nc + c], e = index[(r + 1) * nc + c + 1];
                            if (a < 0 || b < 0 || d < 0 || e < 0)
                                continue;
                            // in senso antiorario visti dall'alto (la riga r e' sopra la r + 1)
                            tin.AddRange(new[] { d, e, a, a, e, b });
                        }
                    // The tin indices count from 0 for the first point added by this call,
                    // whatever xyz held before.
                    return n;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is FormatException || ex is KeyNotFoundException || ex is OverflowException)
            {
                return -1;
            }
        }

        #endregion
    }
}
