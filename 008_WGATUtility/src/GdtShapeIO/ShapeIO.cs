using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using NetTopologySuite.Geometries;
using NetTopologySuite.IO.Esri;
using NetTopologySuite.IO.Esri.Dbf.Fields;
using NetTopologySuite.IO.Esri.Shapefiles.Writers;
using Quatania.CADInterfaceMgd;
using Quatania.CDTranslatorMgd;
using Quatania.GenericDatoMgd;

namespace GdtShapeIO
{
    /// <summary>Tipo di shapefile scritto da ShapeIO.</summary>
    public enum TIPO_SHAPE { SHP_POINTS }

    /// <summary>
    /// Esporta entità del disegno in uno shapefile ESRI (.shp, .shx, .dbf): per i punti la
    /// posizione (punto di un POINT, punto di inserimento di un INSERT) e la quota nel campo Z.
    /// </summary>
    public class ShapeIO
    {
        readonly IDizionarioMgd diz;

        public ShapeIO(IDizionarioMgd _diz)
        {
            diz = _diz;
        }

        public TIPO_SHAPE Tipo { get; set; } = TIPO_SHAPE.SHP_POINTS;

        public string Shp_filename { get; set; } = "";

        /// <summary>true: geometrie 2D (la quota resta solo nel campo Z); false: punti con Z.</summary>
        public bool Point2D { get; set; }

        /// <summary>Entità da esportare (riempita dalla selezione).</summary>
        public CADDatoArrayMgd EntIDarray { get; } = new CADDatoArrayMgd();

        /// <summary>Scrive lo shapefile; 1 = riuscito, 0 = niente da scrivere o errore (già mostrato).</summary>
        public int ExportSHP()
        {
            List<Point3DMgd> pts = new List<Point3DMgd>();
            foreach (CADDatoArrayMgd.CADDato d in EntIDarray)
            {
                IEntityIDMgd id = d.GetEntityID();
                CADDatoArrayMgd pos = new CADDatoArrayMgd();
                pos.Add(10);
                if (id != null && id.GetDato(pos) != 0 && pos[0].GetPunto() != null)
                    pts.Add(pos[0].GetPunto());
            }
            if (pts.Count == 0)
            {
                MessageBox.Show(diz.TrMsg("Nessun punto da esportare!"), diz.TrMsg("Esportazione shapefile"));
                return 0;
            }

            try
            {
                var options = new ShapefileWriterOptions(Point2D ? ShapeType.Point : ShapeType.PointZM);
                options.Fields.AddNumericDoubleField("Z");
                using (ShapefileWriter w = Shapefile.OpenWrite(Shp_filename, options))
                    foreach (Point3DMgd p in pts)
                    {
                        w.Geometry = Point2D ? new Point(p.x, p.y) : new Point(new CoordinateZ(p.x, p.y, p.z));
                        w.Fields["Z"].Value = p.z;
                        w.Write();
                    }
                return 1;
            }
            catch (Exception ex)
            {
                MessageBox.Show(diz.TrMsg("Impossibile scrivere lo shapefile") + " " + Shp_filename + ":\n" + ex.Message, diz.TrMsg("Esportazione shapefile"));
                return 0;
            }
        }
    }
}
