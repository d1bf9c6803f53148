/*
 * Converts between the drawing and BPC point-cloud files. DTM_to_PointCloud_Model either builds a
 * BPC from drawing entities through FromDrawing, or reads a BPC and draws its triangles or points.
 * PointCloudBounded_2_PointCloudModel writes a cropped copy of a BPC, renumbering points and
 * selections. Both commands can use a contour from PickPolyline, tested in plan by InsideOf, and
 * thin points with the grid keys from Cell. Positions are always taken through WorldPoint, so they
 * match what the drawing shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PointCloudModel;
using Quatania.CADFactoryMgd;
using Quatania.CADInterfaceMgd;
using Quatania.GenericDatoMgd;

namespace PointCloudSelector
{
    /// <summary>
    /// Conversioni tra il disegno e i BPC: DTM di 3DFACE o punti del disegno in un BPC; i
    /// triangoli o i punti di un BPC nel disegno, dentro una polilinea indicata; un BPC
    /// ritagliato da una polilinea in un altro BPC. Le posizioni sono quelle nel disegno (con la
    /// matrice del modello); il contorno e' la polilinea in pianta (X, Y).
    /// </summary>
    public partial class CSelector
    {
        /// <summary>
        /// mode 0: 3DFACE del disegno -> BPC (con la selezione "modello_DTM" triangolata);
        /// -1: punti e blocchi del disegno -> BPC; 1: triangoli del BPC -> 3DFACE; 2: punti del
        /// BPC -> punti del disegno; 3: come 2 con un punto per cella di lato x1. Per 0 e -1
        /// name e' il file da scrivere (il modello resta in memoria se !saveRam), per gli altri
        /// il nome del BPC senza estensione nella cartella dir. 1 = OK, 0 = niente da fare o
        /// file non letto, -1 = annullato.
        /// </summary>
        public int DTM_to_PointCloud_Model(string name, string dir, bool saveRam, int mode, double x1, double y1, double x2, double y2, bool usePolyline)
        {
            // Modes 0 and -1 ignore the coordinate arguments and usePolyline; here dir is the
            // output folder, not the folder of an existing BPC.
            if (mode <= 0)
                return FromDrawing(name, dir, saveRam, mode == 0);
            CCloudModel m = CBpcFile.Read(Path.Combine(dir, name + ".bpc"), name);
            // In mode 1, a model with no triangulated selection returns 0 before the user is asked
            // for a polyline.
            if (m == null || (mode == 1 && !m.Selections.Any(s => s.Triangles != null && s.Triangles.Length > 0)))
                return 0;
            List<double[]> contour = null;
            // Without usePolyline the contour stays null, and InsideOf then marks every point as
            // inside; cancelling the pick returns -1.
            if (usePolyline && (contour = PickPolyline()) == null)
                return -1;
            bool[] inside = InsideOf(m, contour);
            IEntityUtilsMgd ents = CADFactory.GetEntityUtils();
            double[] p = new double[3];
            if (mode == 1)
            {
                // Faces are keyed by their sorted vertex triple, so (5,2,9) in one selection and
                // (9,5,2) in another both become (2,5,9) and are drawn only once.
                HashSet<Tuple<int, int, int>> faces = new HashSet<Tuple<int, int, int>>();
                foreach (CSelection s in m.Selections.Where(s => s.Triangles != null))
                    for (int t = 0; t + 2 < s.Triangles.Length; t += 3)
                    {
                        int[] v = { s.Triangles[t], s.Triangles[t + 1], s.Triangles[t + 2] };
                        int[] k = v.OrderBy(i => i).ToArray();
                        // A triangle is drawn only when all three of its vertices lie inside the
                        // contour.
                        if (v.All(i => inside[i]) && faces.Add(Tuple.Create(k[0], k[1], k[2])))
                        {
                            CADDatoArrayMgd corners = new CADDatoArrayMgd();
                            // The third corner is repeated, because a triangular 3DFACE still has
                            // four corners with the last equal to the third.
                            foreach (int i in new[] { v[0], v[1], v[2], v[2] })
                            {
                                m.WorldPoint(i, p);
                                corners.Add(10, new Point3DMgd(p[0], p[1], p[2]));
                            }
                            CADDatoArrayMgd d = new CADDatoArrayMgd();
                            d.Add(0, "3DFACE");
                            d.Add(10, corners);
                            ents.DrawEntity(out IEntityIDMgd id, 10000, d, null);
                        }
                    }
            }
            else
            {
                HashSet<long> cells = new HashSet<long>();
                for (int i = 0; i < m.Count; i++)
                {
                    m.WorldPoint(i, p);
                    // In mode 3 only the first point met in each x1-sized plan cell is drawn; an
                    // x1 of zero or less turns this thinning off.
                    if (!inside[i] || (mode == 3 && x1 > 0 && !cells.Add(Cell(p, x1))))
                        continue;
                    CADDatoArrayMgd d = new CADDatoArrayMgd();
                    d.Add(10, new Point3DMgd(p[0], p[1], p[2]));
                    ents.DrawEntity(out IEntityIDMgd id, 10029, d, null);
                }
            }
            // The display is refreshed once, after all entities have been added.
            Gen.UpdateDisplay();
            return 1;
        }

        /// <summary>
        /// Ritaglia il BPC inDir/inName.bpc con una polilinea indicata e scrive outFull: mode 4
        /// tutto (selezioni e loro triangoli interni), 6 solo i punti, 5 solo i punti, uno per
        /// cella di lato gridStep. 1 = OK.
        /// </summary>
        public int PointCloudBounded_2_PointCloudModel(string inName, string inDir, string outFull, string outDir, int mode, double gridStep, double a, double b, double c)
        {
            CCloudModel m = CBpcFile.Read(Path.Combine(inDir, inName + ".bpc"), inName);
            List<double[]> contour = m != null ? PickPolyline() : null;
            if (contour == null)
                return 0;
            bool[] inside = InsideOf(m, contour);
            HashSet<long> cells = new HashSet<long>();
            // Maps each old index to its new one, or -1 if dropped; for points 0, 1 and 2 with
            // point 1 outside, the map is {0, -1, 1}.
            int[] newIndex = new int[m.Count];
            List<double> xyz = new List<double>();
            List<byte> rgb = m.Rgb != null ? new List<byte>() : null;
            double[] p = new double[3];
            for (int i = 0; i < m.Count; i++)
            {
                newIndex[i] = -1;
                m.WorldPoint(i, p);
                if (!inside[i] || (mode == 5 && gridStep > 0 && !cells.Add(Cell(p, gridStep))))
                    continue;
                // xyz.Count / 3 is the number of points kept so far, so the new indices run 0, 1,
                // 2… in the original order.
                newIndex[i] = xyz.Count / 3;
                for (int k = 0; k < 3; k++)
                {
                    // Raw model coordinates are copied, not world points; the source matrix set on
                    // the output model keeps them in the same drawing position.
                    xyz.Add(m.Xyz[3 * i + k]);
                    rgb?.Add(m.Rgb[3 * i + k]);
                }
            }
            CCloudModel outModel = new CCloudModel(Path.GetFileNameWithoutExtension(outFull), xyz, rgb) { Matrix = m.Matrix };
            // Only mode 4 carries selections across; modes 5 and 6 write points alone.
            if (mode == 4)
                foreach (CSelection s in m.Selections)
                {
                    CSelection ns = new CSelection { Name = s.Name, Active = s.Active, FromAsc = s.FromAsc, From3DFace = s.From3DFace };
                    // Indices of dropped points are removed and the rest are renumbered through
                    // newIndex.
                    ns.Indices = s.Indices.Where(i => newIndex[i] >= 0).Select(i => newIndex[i]).ToArray();
                    if (s.Triangles != null)
                    {
                        List<int> tri = new List<int>();
                        // A triangle survives only when all three of its vertices were kept.
                        for (int t = 0; t + 2 < s.Triangles.Length; t += 3)
                            if (newIndex[s.Triangles[t]] >= 0 && newIndex[s.Triangles[t + 1]] >= 0 && newIndex[s.Triangles[t + 2]] >= 0)
                                tri.AddRange(new[] { newIndex[s.Triangles[t]], newIndex[s.Triangles[t + 1]], newIndex[s.Triangles[t + 2]] });
                        ns.Triangles = tri.ToArray();
                    }
                    outModel.Selections.Add(ns);
                }
            try
            {
                // I/O and access errors return 0; any other exception is passed to the caller.
                CBpcFile.Write(outModel, outFull);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 0;
            }
            return 1;
        }

        /// <summary>3DFACE (o punti e blocchi) scelti nel disegno in un BPC.</summary>
        static int FromDrawing(string file, string dir, bool saveRam, bool faces)
        {
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            if (faces)
                filter.Add(0, "3DFACE");
            // Without the 3DFACE filter, any selected entity is accepted; a cancelled or empty
            // selection returns 0.
            if (CADFactory.GetEntityUtils().SSGetEntity(res, null, null, null, filter, faces ? 10000 : 10003) <= 0)
                return 0;
            List<double> xyz = new List<double>();
            List<int> tri = new List<int>();
            Dictionary<Tuple<double, double, double>, int> vertex = new Dictionary<Tuple<double, double, double>, int>();
            foreach (CADDatoArrayMgd.CADDato e in res)
            {
                CADDatoArrayMgd d = new CADDatoArrayMgd();
                d.Add(10);
                if (e.GetEntityID().GetDato(d) != 1)
                    continue;
                // Group 10 holds either a single point or an array of corners, as on a 3DFACE.
                List<Point3DMgd> pts = d[0].GetPunto() != null ? new List<Point3DMgd> { d[0].GetPunto() }
                    : d[0].GetArray().Cast<CADDatoArrayMgd.CADDato>().Select(v => v.GetPunto()).ToList();
                List<int> ids = new List<int>();
                foreach (Point3DMgd q in pts)
                {
                    Tuple<double, double, double> key = Tuple.Create(q.x, q.y, q.z);
                    // With faces, equal coordinates reuse one vertex so that adjacent faces share
                    // points; in point mode every point gets a new index, even if it is a
                    // duplicate.
                    if (!faces || !vertex.TryGetValue(key, out int i))
                    {
                        i = xyz.Count / 3;
                        xyz.AddRange(new[] { q.x, q.y, q.z });
                        vertex[key] = i;
                    }
                    // Dropping repeated ids turns a 3DFACE whose fourth corner equals its third
                    // into three ids, and so into exactly one triangle.
                    if (!ids.Contains(i))
                        ids.Add(i);
                }
                // Fan triangulation from the first corner: four ids give (0,1,2) and (0,2,3);
                // fewer than three ids give no triangle.
                for (int k = 2; faces && k < ids.Count; k++)
                    tri.AddRange(new[] { ids[0], ids[k - 1], ids[k] });
            }
            CCloudModel m = new CCloudModel(Path.GetFileNameWithoutExtension(file), xyz, null) { Path = file, BpcSaved = true };
            if (faces)
                m.Selections.Add(new CSelection { Name = m.Name + "_DTM", Indices = Enumerable.Range(0, m.Count).ToArray(), From3DFace = true, Triangles = tri.ToArray() });
            try
            {
                // The file is written under dir using only the file name of `file`, while the
                // model's Path keeps `file` as given.
                CBpcFile.Write(m, Path.Combine(dir, Path.GetFileName(file)));
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException)
            {
                return 0;
            }
            // The model is put in memory only when saveRam is false.
            if (!saveRam)
                CModelStore.Put(m);
            return 1;
        }

        static long Cell(double[] p, double step)
        {
            // The X cell index goes into the high 32 bits and the Y cell index into the low 32
            // bits through uint, so a negative Y does not sign-extend. For p = (2.5, -0.5) and
            // step 1 the key is (2 << 32) ^ 0xFFFFFFFF.
            return ((long)Math.Floor(p[0] / step) << 32) ^ (uint)(int)Math.Floor(p[1] / step);
        }

        /// <summary>Vertici (X, Y) della polilinea indicata; null se annullato.</summary>
        static List<double[]> PickPolyline()
        {
            CADDatoArrayMgd res = new CADDatoArrayMgd();
            CADDatoArrayMgd filter = new CADDatoArrayMgd();
            // Both polyline entity types are accepted.
            filter.Add(0, "POLYLINE,LWPOLYLINE");
            Gen.Prompt("\nSeleziona la polilinea di contorno: ");
            if (CADFactory.GetEntityUtils().SSGetEntity(res, null, null, null, filter) <= 0)
                return null;
            CADDatoArrayMgd d = new CADDatoArrayMgd();
            d.Add(10);
            // Only the first selected entity is used; a missing vertex array counts as a cancel.
            if (res[0].GetEntityID().GetDato(d) != 1 || d[0].GetArray() == null)
                return null;
            // Z is dropped, so the contour works in plan only.
            return d[0].GetArray().Cast<CADDatoArrayMgd.CADDato>().Select(v => new[] { v.GetPunto().x, v.GetPunto().y }).ToList();
        }

        /// <summary>Punti del modello dentro il contorno (tutti senza contorno), per pari-dispari.</summary>
        static bool[] InsideOf(CCloudModel m, List<double[]> contour)
        {
            bool[] inside = new bool[m.Count];
            double[] p = new double[3];
            for (int i = 0; i < m.Count; i++)
            {
                if (contour == null)
                {
                    inside[i] = true;
                    continue;
                }
                m.WorldPoint(i, p);
                // k trails j by one vertex, so every edge is visited, including the closing edge
                // from the last vertex back to the first.
                for (int j = 0, k = contour.Count - 1; j < contour.Count; k = j++)
                {
                    double[] a = contour[j], b = contour[k];
                    // The parity flips when the edge straddles the point's Y and crosses to the
                    // right of it. The straddle check guarantees b[1] != a[1], so the division is
                    // defined. For the square (0,0)-(10,10), the point (5,5) crosses only the edge
                    // at x = 10 and is inside.
                    if ((a[1] > p[1]) != (b[1] > p[1]) && p[0] < (b[0] - a[0]) * (p[1] - a[1]) / (b[1] - a[1]) + a[0])
                        inside[i] = !inside[i];
                }
            }
            return inside;
        }
    }
}
