/*
 * A mutable holder for one elevation point. Every field starts non-null, so the point's name and
 * its block name can be built without checks. The z of Pnt carries the elevation.
 */
using System;
using Quatania.GenericDatoMgd;

namespace CDPuntiMGD
{
    /// <summary>
    /// Dati del punto quotato corrente: nome, piano quotato, simbolo, codice, descrizione,
    /// prefisso e suffisso del nome, posizione (Pnt.z = quota).
    /// </summary>
    public class CDPunto
    {
        private String nome = "";
        private String nomePianoQuotato = "";
        /// <summary>
        /// Appended to the CDPQ_ prefix to name the block the point is drawn with, so a new
        /// instance draws CDPQ_1.
        /// </summary>
        private String simbolo = "1";
        private String codice = "";
        private String descrizione = "";
        private String prefisso = "";
        private String suffiso = "";
        /// <summary>
        /// Each instance gets its own point. DrawUtlity writes its z to the QUOTA attribute with
        /// two decimals.
        /// </summary>
        private Point3DMgd pnt = new Point3DMgd();

        public String Nome { get { return nome; } set { nome = value; } }
        public String NomePianoQuotato { get { return nomePianoQuotato; } set { nomePianoQuotato = value; } }
        public String Simbolo { get { return simbolo; } set { simbolo = value; } }
        public String Codice { get { return codice; } set { codice = value; } }
        public String Descrizione { get { return descrizione; } set { descrizione = value; } }
        public String Prefisso { get { return prefisso; } set { prefisso = value; } }
        /// <summary>
        /// Placed after the name or sequence number when points are named, with Prefisso before it.
        /// </summary>
        public String Suffiso { get { return suffiso; } set { suffiso = value; } }
        public Point3DMgd Pnt { get { return pnt; } set { pnt = value; } }
    }
}
