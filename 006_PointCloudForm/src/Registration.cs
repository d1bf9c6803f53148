/*
 * Holds a registration of scans as an object tree that ObjectXMLSerializer writes to and reads
 * from an XML file: a Registration holds JoinData scans, and each scan holds PointData homologous
 * points. Members marked XmlIgnore (UI controls, runtime handles, state flags) are never written
 * to the file, so after Load they must be set again by the caller. Browsable(false) hides members
 * from the PropertyGrid, and the Editor attributes attach the custom list editors used to edit the
 * two ArrayLists there.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using Dizfs_namespaceMgd;

namespace PointCloudForm
{
    /// <summary>
    /// Registrazione di due scansioni (file XML): le due nuvole (origine e destinazione) con i
    /// loro punti omologhi.
    /// </summary>
    public class Registration
    {
        /// <summary>
        /// Untyped list; the XmlArrayItem(typeof(JoinData)) on PcDatas is what declares its element
        /// type to the serializer, so only JoinData items belong here.
        /// </summary>
        ArrayList _pcDatas = new ArrayList();

        /// <summary>
        /// XmlSerializer needs this parameterless constructor to create the object in Load.
        /// </summary>
        public Registration()
        {
        }

        /// <summary>
        /// Used when building from the UI; the tree is runtime-only and is not saved.
        /// </summary>
        public Registration(TreeView tree)
        {
            Treeview = tree;
        }

        [Category("Registrazione"), Description("Nome della registrazione")]
        public string Register_name { get; set; } = "Nuova registrazione";

        [Category("Registrazione"), Description("File della registrazione"), ReadOnly(true)]
        public string Register_fullpath { get; set; }

        [Category("Registrazione"), Description("Nuvole della registrazione")]
        [Editor(typeof(UIListBoxEditor), typeof(UITypeEditor))]
        [XmlArrayItem(typeof(JoinData))]
        public ArrayList PcDatas
        {
            get { return _pcDatas; }
            set { _pcDatas = value; }
        }

        /// <summary>
        /// XmlIgnore keeps UI objects out of the file, and Browsable(false) keeps them out of the
        /// grid.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public PropertyGrid Jdata_propgrid { get; set; }

        [XmlIgnore, Browsable(false)]
        public PropertyGrid Ptdata_propgrid { get; set; }

        [XmlIgnore, Browsable(false)]
        public TreeView Treeview { get; set; }

        /// <summary>La registrazione e' stata creata o letta.</summary>
        [XmlIgnore, Browsable(false)]
        public bool HasValidData { get; set; }

        /// <summary>Salvata dopo l'ultima lettura.</summary>
        [XmlIgnore, Browsable(false)]
        public bool IsModified { get; set; }
    }

    /// <summary>Una scansione della registrazione: file (cartella, nome senza estensione, estensione) e punti.</summary>
    public class JoinData
    {
        ArrayList _pts = new ArrayList();
        /// <summary>
        /// Public fields would otherwise be serialized; these runtime handles stay in memory only
        /// and are unset after Load.
        /// </summary>
        [XmlIgnore]
        public IDizf _idizf;
        [XmlIgnore]
        public long _pcloud_entId;

        public JoinData()
        {
        }

        /// <summary>
        /// Defaults the scan folder to the registration file's folder; for example, regPath
        /// "C:\reg\a.xml" gives "C:\reg", while a null or empty regPath leaves Modelpath null.
        /// </summary>
        public JoinData(PropertyGrid ptGrid, string regPath)
        {
            Pointdata_propgrid = ptGrid;
            if (!string.IsNullOrEmpty(regPath))
                Modelpath = Path.GetDirectoryName(regPath);
        }

        /// <summary>1 = nuvola di destinazione, 0 = d'origine.</summary>
        [Category("Nuvola"), Description("1 = destinazione, 0 = origine")]
        public int IsDest { get; set; }

        [Category("Nuvola"), Description("Nome della scansione (file senza estensione) e del suo modello")]
        public string ModelName { get; set; }

        [Category("Nuvola"), Description("Cartella della scansione")]
        public string Modelpath { get; set; }

        /// <summary>
        /// Stored with the leading dot, the same form that Util.GetFormatTypeStr returns.
        /// </summary>
        [Category("Nuvola"), Description("Estensione della scansione (.zfs, .fls)")]
        public string Extension { get; set; } = ".zfs";

        [Browsable(false)]
        public string NodeName { get; set; } = "";

        [Category("Nuvola"), Description("Punti omologhi")]
        [Editor(typeof(PtUIListBoxEditor), typeof(UITypeEditor))]
        [XmlArrayItem(typeof(PointData))]
        public ArrayList Pts
        {
            get { return _pts; }
            set { _pts = value; }
        }

        [XmlIgnore, Browsable(false)]
        public PropertyGrid Pointdata_propgrid { get; set; }

        [XmlIgnore, Browsable(false)]
        public TreeView Treeview { get; set; }

        /// <summary>
        /// Display text: ModelName, or NodeName when ModelName is null or empty.
        /// </summary>
        public override string ToString()
        {
            return string.IsNullOrEmpty(ModelName) ? NodeName : ModelName;
        }
    }

    /// <summary>Punto omologo (coordinate nel sistema della sua scansione).</summary>
    public class PointData
    {
        public string Name { get; set; } = "";
        /// <summary>
        /// Coordinates are kept as strings, as Util.ReadPointsFile produces them in the current
        /// culture.
        /// </summary>
        public string X { get; set; }
        public string Y { get; set; }
        public string Z { get; set; }
        /// <summary>
        /// New points weigh 1 and take part in the roto-translation by default.
        /// </summary>
        public double Weight { get; set; } = 1;
        /// <summary>Usato nel calcolo della rototraslazione.</summary>
        public bool Useinrotra { get; set; } = true;

        public override string ToString()
        {
            return Name;
        }
    }

    /// <summary>Lettura e scrittura di un oggetto in un file XML.</summary>
    public static class ObjectXMLSerializer<T> where T : class
    {
        /// <summary>
        /// Exceptions from file access or XML parsing reach the caller, and the reader is closed
        /// either way.
        /// </summary>
        public static T Load(string path)
        {
            using (StreamReader reader = new StreamReader(path))
                return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }

        /// <summary>
        /// StreamWriter creates or overwrites the file at path.
        /// </summary>
        public static void Save(T obj, string path)
        {
            using (StreamWriter writer = new StreamWriter(path))
                new XmlSerializer(typeof(T)).Serialize(writer, obj);
        }
    }
}
