// Stand-in for DotSpatial.Data (package not served): the few members part 008 reads
// shapefiles with (FeatureSet.Open, ShapeIndices, FillAttributes, DataTable, ShapeRange,
// PartRange, Vertex), handing on to NetTopologySuite.IO.Esri.Shapefile.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using FeatureType = DotSpatial.Topology.FeatureType;

namespace DotSpatial.Data
{
    public interface IFeatureSet
    {
        /// <summary>One shape per record, in file order.</summary>
        List<ShapeRange> ShapeIndices { get; }
        /// <summary>Attribute table: one column per dbf field, one row per record (filled by FillAttributes).</summary>
        DataTable DataTable { get; }
        void FillAttributes();
    }

    public class FeatureSet : IFeatureSet
    {
        readonly string fileName;

        FeatureSet(string fileName)
        {
            this.fileName = fileName;
            ShapeIndices = new List<ShapeRange>();
            DataTable = new DataTable();
        }

        public List<ShapeRange> ShapeIndices { get; }

        public DataTable DataTable { get; }

        /// <summary>Reads the geometry of a shapefile (.shp with its .shx/.dbf).</summary>
        public static IFeatureSet Open(string fileName)
        {
            FeatureSet fs = new FeatureSet(fileName);
            foreach (Geometry g in Shapefile.ReadAllGeometries(fileName))
                fs.ShapeIndices.Add(new ShapeRange(g));
            return fs;
        }

        public void FillAttributes()
        {
            DataTable.Clear();
            DataTable.Columns.Clear();
            using (var reader = Shapefile.OpenRead(fileName))
            {
                foreach (var f in reader.Fields)
                    DataTable.Columns.Add(f.Name, typeof(object));
                while (reader.Read(out bool deleted))
                {
                    object[] row = new object[reader.Fields.Count];
                    for (int i = 0; i < row.Length; i++)
                        row[i] = reader.Fields[i].Value;
                    DataTable.Rows.Add(row);
                }
            }
        }
    }

    /// <summary>One shape: its type and its parts (lines, polygon rings, points).</summary>
    public class ShapeRange
    {
        public ShapeRange(Geometry g)
        {
            Parts = new List<PartRange>();
            for (int i = 0; i < g.NumGeometries; i++)
            {
                Geometry p = g.GetGeometryN(i);
                if (p is Polygon poly)
                {
                    Parts.Add(new PartRange(poly.ExteriorRing.Coordinates));
                    foreach (LineString hole in poly.InteriorRings)
                        Parts.Add(new PartRange(hole.Coordinates));
                }
                else if (!(p is Point) || Parts.Count == 0)
                    Parts.Add(new PartRange(p.Coordinates));
                else
                    Parts[0].Add(p.Coordinate);
            }
            if (g is Polygon || g is MultiPolygon)
                FeatureType = FeatureType.Polygon;
            else if (g is LineString || g is MultiLineString)
                FeatureType = FeatureType.Line;
            else if (g is MultiPoint)
                FeatureType = FeatureType.MultiPoint;
            else if (g is Point)
                FeatureType = FeatureType.Point;
        }

        public FeatureType FeatureType { get; }

        public List<PartRange> Parts { get; }
    }

    /// <summary>The vertices of one part.</summary>
    public class PartRange : IEnumerable<Vertex>
    {
        readonly List<Vertex> vertices = new List<Vertex>();

        internal PartRange(Coordinate[] coords)
        {
            foreach (Coordinate c in coords)
                Add(c);
        }

        internal void Add(Coordinate c)
        {
            vertices.Add(new Vertex(c.X, c.Y));
        }

        public IEnumerator<Vertex> GetEnumerator()
        {
            return vertices.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public struct Vertex
    {
        public double X;
        public double Y;

        public Vertex(double x, double y)
        {
            X = x;
            Y = y;
        }
    }
}

namespace DotSpatial.Topology
{
    public enum FeatureType
    {
        Unspecified,
        Point,
        Line,
        Polygon,
        MultiPoint
    }
}
