using Quatania.ProjectManager;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Quatania.PaletteCivil
{
  public class TranslationManager
  {
    enum LANGUAGE { ITA, ENG };

    /// <summary>
    /// Per tradurre facilmente le stringhe in Inglese
    /// </summary>
    static private LANGUAGE lingua = LANGUAGE.ITA;

    /// <summary>
    /// Dizionario di traduzioni.
    /// Chiave: Lingua (intestazione di colonna del file)
    /// Valore: Elenco delle stringhe in quella lingua.
    /// </summary>
    static private Dictionary<string, List<string>> dizionario = new Dictionary<string, List<string>>();

    /// <summary>
    /// Quando il Dizionario non è ancora stato creato, viene creato il dizionario in base alla lingua TED.
    /// </summary>
    public void CreateDictionary()
    {
      // Both fields are static and shared by every instance. In Italian the dictionary stays
      // empty, so each call rereads the language file.
      if (dizionario.Count > 0)
        return;

      SetLanguage();

      if (lingua != LANGUAGE.ITA)
        ReadDictionary();
    }

    /// <summary>
    /// Imposta la lingua di TED
    /// </summary>
    void SetLanguage()
    {
      // Impostazione di default
      lingua = LANGUAGE.ITA;

      // Override nel caso di TED in inglese
      string fileTed = CDProjectManager.Utils().GetCDPath() + "Language.set";
      if (File.Exists(fileTed))
      {
        StreamReader sr = new StreamReader(fileTed);
        // Only a first line exactly equal to "ENG" selects English. A missing file or any other
        // text keeps Italian.
        if (sr.ReadLine() == "ENG")
          lingua = LANGUAGE.ENG;
        sr.Close();
      }
    }

    /// <summary>
    /// Legge il file .txt del dizionario incorporato nelle risorse ponendo i dati nel dizionario
    /// </summary>
    void ReadDictionary()
    {
      System.Reflection.Assembly aa = System.Reflection.Assembly.GetExecutingAssembly();

      string path = "Quatania.PaletteCivil.Dizionario.txt";

      var sr = new StreamReader(aa.GetManifestResourceStream(path));
      if (sr == null)
        return;

      // The first line holds '#'-separated column headers, and TrMsg needs "ITA" and "ENG" among
      // them. Row n of each column translates row n of the others.
      var cols = sr.ReadLine().Split(new string[] { "#" }, System.StringSplitOptions.None);
      for (int i = 0; i < cols.Length; i++)
        dizionario.Add(cols[i], new List<string>());

      string line;
      while (!sr.EndOfStream)
      {
        line = sr.ReadLine();
        // Rows whose field count differs from the header are skipped, which keeps all lists
        // aligned by index.
        var parole = line.Split(new string[] { "#" }, System.StringSplitOptions.None);
        
        // Se ho solo parole "multiple" si potrebbe evitare il controllo. Ma non si sa mai
        if (parole.Length != cols.Length)
          continue;

        for (int i = 0; i < parole.Length; i++)
        {
          dizionario[cols[i]].Add(parole[i]);
        }
      }
    }

    public string TrMsg(string val)
    {
      if (lingua == LANGUAGE.ITA)
        return val;

      if (lingua == LANGUAGE.ENG)
      {
        string res = val;
        if (dizionario.Keys.Contains("ITA") && dizionario.Keys.Contains("ENG"))
        {
          var v1 = dizionario["ITA"];
          var v2 = dizionario["ENG"];

          // The match is exact and case-sensitive. With duplicate Italian strings the first one
          // wins.
          var ind = v1.IndexOf(val);
          if (ind >= 0)
            res = v2[ind];
        }

        return res;
      }


      return val;
    }
  }
}
