// Stand-in for the suite's native export library esportstd.dll, which cannot be had: its two
// choosers (coordinate system of origin, elevation model) as a plain choice list that fills
// the caller's buffers. 0 = cancelled.
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Quatania.EsportStd
{
    public static class EsportStd
    {
        /// <summary>Code, description, projection of the systems offered.</summary>
        static readonly string[][] sistemi =
        {
            new[] { "EPSG:4326", "WGS 84", "LATLONG" },
            new[] { "EPSG:3003", "Monte Mario / Italy zone 1", "TM" },
            new[] { "EPSG:3004", "Monte Mario / Italy zone 2", "TM" },
            new[] { "EPSG:32632", "WGS 84 / UTM zone 32N", "UTM" },
            new[] { "EPSG:32633", "WGS 84 / UTM zone 33N", "UTM" },
            new[] { "EPSG:25832", "ETRS89 / UTM zone 32N", "UTM" },
            new[] { "EPSG:25833", "ETRS89 / UTM zone 33N", "UTM" },
            new[] { "EPSG:6707", "RDN2008 / UTM zone 32N", "UTM" },
            new[] { "EPSG:6708", "RDN2008 / UTM zone 33N", "UTM" },
        };

        /// <summary>Code, description, interpolation (0 none, 1 bilinear) of the elevation models offered.</summary>
        static readonly string[][] geoidi =
        {
            new[] { "ELL", "Quote ellissoidiche", "0" },
            new[] { "EGM96", "EGM96", "1" },
            new[] { "EGM2008", "EGM2008", "1" },
            new[] { "ITALGEO2005", "ITALGEO2005", "1" },
        };

        public static int InizializzaDesc(StringBuilder codice, StringBuilder desc, StringBuilder codProj)
        {
            int i = Scegli("Sistema cartografico", sistemi);
            if (i < 0)
                return 0;
            Set(codice, sistemi[i][0]);
            Set(desc, sistemi[i][1]);
            Set(codProj, sistemi[i][2]);
            return 1;
        }

        public static int gestioneQuote(StringBuilder geoidDesc, StringBuilder geoidCode, ref int unit, StringBuilder gridFullPath, ref int tipoInterp, StringBuilder geomis)
        {
            int i = Scegli("Modello delle quote", geoidi);
            if (i < 0)
                return 0;
            Set(geoidCode, geoidi[i][0]);
            Set(geoidDesc, geoidi[i][1]);
            Set(gridFullPath, "");
            Set(geomis, "m");
            unit = 0;
            tipoInterp = int.Parse(geoidi[i][2]);
            return 1;
        }

        static void Set(StringBuilder sb, string value)
        {
            sb.Clear();
            sb.Append(value);
        }

        /// <summary>Index of the row the user chose, -1 when cancelled.</summary>
        static int Scegli(string titolo, string[][] righe)
        {
            using (Form f = new Form())
            {
                f.Text = titolo;
                f.ClientSize = new Size(380, 260);
                f.FormBorderStyle = FormBorderStyle.FixedDialog;
                f.StartPosition = FormStartPosition.CenterParent;
                ListBox lista = new ListBox { Location = new Point(10, 10), Size = new Size(360, 200), Name = "lista" };
                foreach (string[] r in righe)
                    lista.Items.Add(r[0] + " - " + r[1]);
                Button ok = new Button { Text = "OK", Location = new Point(214, 225), DialogResult = DialogResult.OK, Name = "ok" };
                Button annulla = new Button { Text = "Annulla", Location = new Point(295, 225), DialogResult = DialogResult.Cancel, Name = "annulla" };
                f.Controls.AddRange(new Control[] { lista, ok, annulla });
                f.AcceptButton = ok;
                f.CancelButton = annulla;
                lista.DoubleClick += (s, e) => { if (lista.SelectedIndex >= 0) f.DialogResult = DialogResult.OK; };
                if (f.ShowDialog() != DialogResult.OK)
                    return -1;
                return lista.SelectedIndex;
            }
        }
    }
}
