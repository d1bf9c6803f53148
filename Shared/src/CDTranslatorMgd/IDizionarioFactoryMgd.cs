/*
 * Builds a translator for a suite library by reading the language from Language.set and the
 * library's '#'-separated table. The translator maps each Italian message to its text in that
 * language. TrMsg falls back to the key itself whenever no table or row applies.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Quatania.ProjectManager;

namespace Quatania.CDTranslatorMgd
{
    /// <summary>
    /// Fornisce il dizionario di ogni libreria della suite. La lingua è la prima riga di
    /// &lt;CD&gt;Language.set (ITA se manca); la tabella di una libreria è il file
    /// &lt;CD&gt;Dizionari/&lt;nome dll in minuscolo senza estensione&gt;.txt, con la prima riga
    /// di intestazioni separate da '#' (ITA, ENG, ...) e una riga per messaggio.
    /// </summary>
    public class IDizionarioFactoryMgd
    {
        /// <summary>
        /// One shared factory, but each getDizionario call builds a new Dizionario and reads the
        /// files again.
        /// </summary>
        static readonly IDizionarioFactoryMgd factory = new IDizionarioFactoryMgd();

        public static IDizionarioFactoryMgd getFactory()
        {
            return factory;
        }

        public IDizionarioMgd getDizionario(string dllName)
        {
            string cd = CDProjectManager.Utils().GetCDPath();
            string lingua = "ITA";
            string fileLingua = cd + "Language.set";
            if (File.Exists(fileLingua))
            {
                string[] righe = File.ReadAllLines(fileLingua, Encoding.UTF8);
                // A blank first line keeps ITA; " eng " becomes "ENG".
                if (righe.Length > 0 && righe[0].Trim() != "")
                    lingua = righe[0].Trim().ToUpperInvariant();
            }

            // For example, "GdtShapeIO.dll" gives the file cd + "Dizionari" + "gdtshapeio.txt".
            string nome = Path.GetFileNameWithoutExtension(dllName).ToLowerInvariant();
            return new Dizionario(lingua, Path.Combine(cd + "Dizionari", nome + ".txt"));
        }

        class Dizionario : IDizionarioMgd
        {
            readonly Dictionary<string, string> traduzioni = new Dictionary<string, string>();

            public Dizionario(string lingua, string file)
            {
                // Italian keys are already the messages, so no table is loaded; a missing file
                // also leaves the map empty.
                if (lingua == "ITA" || !File.Exists(file))
                    return;

                string[] righe = File.ReadAllLines(file, Encoding.UTF8);
                if (righe.Length == 0)
                    return;
                string[] cols = righe[0].Split('#');
                // Headers must match exactly, case and spaces included, or nothing is loaded.
                int ita = Array.IndexOf(cols, "ITA");
                int col = Array.IndexOf(cols, lingua);
                if (ita < 0 || col < 0)
                    return;

                for (int i = 1; i < righe.Length; i++)
                {
                    string[] parole = righe[i].Split('#');
                    // Rows with a different column count are skipped, and for a repeated key the
                    // first row wins.
                    if (parole.Length != cols.Length || traduzioni.ContainsKey(parole[ita]))
                        continue;
                    traduzioni.Add(parole[ita], parole[col]);
                }
            }

            public string TrMsg(string italianKey)
            {
                string res;
                // A null key returns null.
                if (italianKey != null && traduzioni.TryGetValue(italianKey, out res))
                    return res;
                return italianKey;
            }
        }
    }
}
