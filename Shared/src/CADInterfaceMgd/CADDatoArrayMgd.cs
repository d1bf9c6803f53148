/*
 * Holds an ordered list of entries, each pairing a group code with a boxed value, to pass to and
 * from the CAD layer. The typed Add overloads store a value, while Add(code) stores a null
 * placeholder for a later call to fill. Callers then read entries by position with the typed
 * getters, so the order of the Add calls decides the indexes they read (for example pos[0] after a
 * single Add(10)).
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    /// <summary>
    /// Lista di coppie (codice di gruppo, valore) scambiata con il livello CAD: filtri di
    /// selezione, dati da scrivere, richieste da riempire (Add(codice) riserva il posto).
    /// </summary>
    public class CADDatoArrayMgd : IEnumerable
    {
        /// <summary>
        /// Un elemento della lista.
        /// </summary>
        public class CADDato
        {
            /// <summary>
            /// Mutable through Valore and Set, so a placeholder can be filled in place while Codice
            /// stays fixed.
            /// </summary>
            object valore;

            public CADDato(int codice, object valore)
            {
                Codice = codice;
                this.valore = valore;
            }

            public int Codice { get; }

            /// <summary>
            /// Valore grezzo, per il livello CAD.
            /// </summary>
            public object Valore
            {
                get { return valore; }
                set { valore = value; }
            }

            /// <summary>
            /// Tipo fisico del valore: 0 nessuno, 1 intero, 2 reale, 3 stringa, 4 punto,
            /// 5 entità, 6 lista.
            /// </summary>
            public int TipoFisico
            {
                get
                {
                    // A null placeholder matches no pattern and reports 0; a number stored as a
                    // string reports 3 even though GetIntero can convert it.
                    switch (valore)
                    {
                        case int _: return 1;
                        case double _: return 2;
                        case string _: return 3;
                        case Point3DMgd _: return 4;
                        case IEntityIDMgd _: return 5;
                        case CADDatoArrayMgd _: return 6;
                        default: return 0;
                    }
                }
            }

            public string GetStringa()
            {
                // A string is returned as is; other values use invariant culture, so 1.5 gives
                // "1.5" in any locale, and null gives an empty string.
                return valore as string ?? Convert.ToString(valore, CultureInfo.InvariantCulture);
            }

            public int GetIntero()
            {
                // Null gives 0; a double is rounded by Convert to the nearest even (2.5 gives 2);
                // a non-numeric string throws, and so does a point.
                return valore == null ? 0 : Convert.ToInt32(valore, CultureInfo.InvariantCulture);
            }

            public double GetDouble()
            {
                // Strings are parsed with invariant culture, so the decimal separator must be a
                // point; null gives 0.0.
                return valore == null ? 0.0 : Convert.ToDouble(valore, CultureInfo.InvariantCulture);
            }

            public Point3DMgd GetPunto()
            {
                // The as-casts here and below return null for a placeholder or a value of another
                // type, so callers must test for null.
                return valore as Point3DMgd;
            }

            public IEntityIDMgd GetEntityID()
            {
                return valore as IEntityIDMgd;
            }

            public CADDatoArrayMgd GetArray()
            {
                return valore as CADDatoArrayMgd;
            }

            /// <summary>
            /// Stores only strings; other types go through the Valore setter.
            /// </summary>
            public void Set(string value)
            {
                valore = value;
            }
        }

        /// <summary>
        /// Keeps insertion order and allows repeated codes.
        /// </summary>
        readonly List<CADDato> dati = new List<CADDato>();

        public void Add(int code, string value) { dati.Add(new CADDato(code, value)); }
        public void Add(int code, int value) { dati.Add(new CADDato(code, value)); }
        public void Add(int code, double value) { dati.Add(new CADDato(code, value)); }
        public void Add(int code, Point3DMgd value) { dati.Add(new CADDato(code, value)); }
        public void Add(int code, CADDatoArrayMgd value) { dati.Add(new CADDato(code, value)); }
        public void Add(int code, IEntityIDMgd value) { dati.Add(new CADDato(code, value)); }

        /// <summary>
        /// Riserva il posto di un dato che una chiamata Get... riempie.
        /// </summary>
        public void Add(int code) { dati.Add(new CADDato(code, null)); }

        /// <summary>
        /// The enum overloads just cast to the numeric code, and exist only for int, double and
        /// string values.
        /// </summary>
        public void Add(DatoEnum code, int value) { Add((int)code, value); }
        public void Add(DatoEnum code, double value) { Add((int)code, value); }
        public void Add(DatoEnum code, string value) { Add((int)code, value); }

        public int GetCount()
        {
            return dati.Count;
        }

        /// <summary>
        /// Throws outside 0 to GetCount() - 1.
        /// </summary>
        public CADDato this[int i]
        {
            get { return dati[i]; }
        }

        /// <summary>
        /// Lista annidata registrata sotto il codice (es. 1 = valori degli attributi).
        /// </summary>
        public CADDatoArrayMgd GetArray(int code)
        {
            // Returns the first entry with this code that holds a nested list, skipping same-code
            // entries of other types; null if there is none.
            foreach (CADDato d in dati)
                if (d.Codice == code && d.Valore is CADDatoArrayMgd)
                    return (CADDatoArrayMgd)d.Valore;
            return null;
        }

        /// <summary>
        /// Non-generic, so foreach yields object and a loop variable declared as CADDato casts each
        /// item.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return dati.GetEnumerator();
        }
    }
}
