using System;
using System.IO;

namespace Quatania.ProjectManager
{
    /// <summary>
    /// Cartella dati della suite (CD path) e stato di inizializzazione.
    /// La cartella viene dalla variabile d'ambiente CD_PATH; senza di essa, la cartella CD
    /// accanto al programma.
    /// </summary>
    public class CDProjectManager
    {
        public const string CD_PATH_SETTING = "CD_PATH";

        static readonly CDProjectManager utils = new CDProjectManager();
        static bool inizializzato = false;

        public static CDProjectManager Utils()
        {
            return utils;
        }

        /// <summary>
        /// Cartella della suite, sempre terminata dal separatore.
        /// </summary>
        public string GetCDPath()
        {
            string path = Environment.GetEnvironmentVariable(CD_PATH_SETTING);
            if (string.IsNullOrEmpty(path))
                path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CD");
            if (!path.EndsWith("/") && !path.EndsWith("\\"))
                path += Path.DirectorySeparatorChar;
            return path;
        }

        /// <summary>
        /// Chiamato dal modulo di avvio quando la suite si inizializza sul disegno.
        /// </summary>
        public static void Inizializza()
        {
            inizializzato = Directory.Exists(utils.GetCDPath());
        }

        public static bool IsCDInizializzato()
        {
            return inizializzato && Directory.Exists(utils.GetCDPath());
        }
    }
}
