/*
 * Saves and loads Settings as XML through XmlSerializer. Errors are shown in a message box rather
 * than thrown. Callers therefore get no failure signal from a write, and get null from a read.
 */
using Quatania.CADFactoryMgd;
using System;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WGATUtility
{
    public class SettingsSerializer
    {
        /// <summary>
        /// Overwrites the file at path; on any exception it shows the message and returns normally.
        /// </summary>
        public static void WriteXML(Settings settings, String path)
        {
            try
            {
                XmlSerializer mySerializer = new XmlSerializer(typeof(Settings));
                System.IO.TextWriter writer = new System.IO.StreamWriter(path);
                mySerializer.Serialize(writer, settings);
                writer.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, ex.Message, "CIVIL Design");
            }
        }

        /// <summary>
        /// Returns null both when the file does not exist, without a message, and after showing a
        /// message when reading or deserializing fails.
        /// </summary>
        public static Settings ReadXML(String path)
        {
            try
            {
                if (System.IO.File.Exists(path) == false) return null;
                Settings settings;
                XmlSerializer mySerializer = new XmlSerializer(typeof(Settings));
                using (System.IO.TextReader reader = new System.IO.StreamReader(path))
                {
                    settings = (Settings)mySerializer.Deserialize(reader);
                    reader.Close();
                }
                return settings;
            }
            catch (Exception ex)
            {
                MessageBox.Show(null, "Error in reading \"Settings\" file", ex.Message);
                return null;
            }
        }
    }
}
