using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace PointCloudModel
{
    /// <summary>
    /// Formato binario della suite per un modello (.bpc; .bpcz = lo stesso contenuto compresso
    /// GZip). Little endian:
    ///   "BPC1", int32 versione (1), int32 flag (1 = colori RGB), int32 numero punti n,
    ///   16 double matrice (r1..r4, vedi CCloudModel),
    ///   n x (double x, y, z), poi se flag 1: n x (byte r, g, b),
    ///   int32 numero selezioni, per ciascuna: nome (stringa BinaryWriter, UTF-8), int32 flag
    ///   (1 attiva, 2 da ASC, 4 da 3DFACE), int32 numero indici, gli indici int32, int32 numero
    ///   triangoli (-1 = non triangolata), 3 indici int32 per triangolo.
    /// In lettura un file che inizia con la firma GZip e' decompresso qualunque sia l'estensione.
    /// </summary>
    public static class CBpcFile
    {
        static readonly byte[] Magic = Encoding.ASCII.GetBytes("BPC1");

        public static bool IsCompressedName(string file)
        {
            return string.Equals(System.IO.Path.GetExtension(file), ".bpcz", StringComparison.OrdinalIgnoreCase);
        }

        public static void Write(CCloudModel m, string file)
        {
            using (FileStream fs = File.Create(file))
            using (Stream s = IsCompressedName(file) ? (Stream)new GZipStream(fs, CompressionMode.Compress) : fs)
            using (BinaryWriter w = new BinaryWriter(new BufferedStream(s), Encoding.UTF8))
            {
                w.Write(Magic);
                w.Write(1);
                w.Write(m.Rgb != null ? 1 : 0);
                w.Write(m.Count);
                foreach (double v in m.Matrix)
                    w.Write(v);
                foreach (double v in m.Xyz)
                    w.Write(v);
                if (m.Rgb != null)
                    w.Write(m.Rgb);
                w.Write(m.Selections.Count);
                foreach (CSelection sel in m.Selections)
                {
                    w.Write(sel.Name);
                    w.Write((sel.Active ? 1 : 0) | (sel.FromAsc ? 2 : 0) | (sel.From3DFace ? 4 : 0));
                    w.Write(sel.Indices.Length);
                    foreach (int i in sel.Indices)
                        w.Write(i);
                    w.Write(sel.Triangles == null ? -1 : sel.Triangles.Length / 3);
                    if (sel.Triangles != null)
                        foreach (int i in sel.Triangles)
                            w.Write(i);
                }
            }
        }

        /// <summary>Legge il modello; null se il file non e' un BPC valido.</summary>
        public static CCloudModel Read(string file, string name)
        {
            try
            {
                using (FileStream fs = File.OpenRead(file))
                {
                    int b0 = fs.ReadByte(), b1 = fs.ReadByte();
                    fs.Position = 0;
                    using (Stream s = b0 == 0x1F && b1 == 0x8B ? (Stream)new GZipStream(fs, CompressionMode.Decompress) : fs)
                    using (BinaryReader r = new BinaryReader(new BufferedStream(s), Encoding.UTF8))
                    {
                        byte[] magic = r.ReadBytes(4);
                        if (magic.Length != 4 || Encoding.ASCII.GetString(magic) != "BPC1" || r.ReadInt32() != 1)
                            return null;
                        bool rgb = (r.ReadInt32() & 1) != 0;
                        int n = r.ReadInt32();
                        double[] matrix = new double[16];
                        for (int i = 0; i < 16; i++)
                            matrix[i] = r.ReadDouble();
                        List<double> xyz = new List<double>(3 * n);
                        for (int i = 0; i < 3 * n; i++)
                            xyz.Add(r.ReadDouble());
                        List<byte> col = rgb ? new List<byte>(r.ReadBytes(3 * n)) : null;
                        CCloudModel m = new CCloudModel(name, xyz, col) { Matrix = matrix };
                        int nsel = r.ReadInt32();
                        for (int k = 0; k < nsel; k++)
                        {
                            CSelection sel = new CSelection { Name = r.ReadString() };
                            int flags = r.ReadInt32();
                            sel.Active = (flags & 1) != 0;
                            sel.FromAsc = (flags & 2) != 0;
                            sel.From3DFace = (flags & 4) != 0;
                            sel.Indices = new int[r.ReadInt32()];
                            for (int i = 0; i < sel.Indices.Length; i++)
                                sel.Indices[i] = r.ReadInt32();
                            int nt = r.ReadInt32();
                            if (nt >= 0)
                            {
                                sel.Triangles = new int[3 * nt];
                                for (int i = 0; i < sel.Triangles.Length; i++)
                                    sel.Triangles[i] = r.ReadInt32();
                            }
                            m.Selections.Add(sel);
                        }
                        return m;
                    }
                }
            }
            catch (Exception ex) when (ex is IOException || ex is InvalidDataException || ex is UnauthorizedAccessException)
            {
                return null;
            }
        }
    }
}
