using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace Quatania.PaletteCivil
{
  /// <summary>
  /// Classe statica per fornire all'oggetto la funzionalità di serializzazione verso file.
  /// </summary>
  public static class ObjectSerializer
  {
    /// <summary>
    /// Si utilizza il metodo di estensione per serializzare in file XML.
    /// </summary>
    public static void WriteXML(this object obj, string path)
    {
      // Any failure is shown in a message box and not rethrown, so the caller never sees an
      // exception and cannot tell whether the file was written.
      TextWriter writer = null;
      try
      {
        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        writer = new StreamWriter(path);
        serializer.Serialize(writer, obj);
        writer.Close();
      }
      catch (System.Exception ex)
      {
        if (writer != null)
          writer.Close();


        MessageBox.Show(ex.Message, "Attenzione!");
      }
    }


    /// <summary>
    /// Only the runtime type of obj is used, not its contents. The result is null when the file is
    /// missing or cannot be deserialized.
    /// </summary>
    public static object ReadXML(object obj, string path)
    {
      TextReader reader = null;
      try
      {
        if (!File.Exists(path))
          return null;

        XmlSerializer serializer = new XmlSerializer(obj.GetType());
        reader = new StreamReader(path);

        var res = serializer.Deserialize(reader);
        reader.Close();

        return res;
      }
      catch
      {
        if (reader != null)
          reader.Close();

        return null;
      }
    }
  }

}
