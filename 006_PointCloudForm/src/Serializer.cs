/*
 * Writes an ObjectToSerialize to a file and reads it back with BinaryFormatter, passing
 * SimpleBinder so that reading resolves only the listed color types. Saving lets errors reach the
 * caller, while loading shows them in a message box and returns null.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace PointCloudForm
{
    public class Serializer
    {
        #region Public functions
        public Serializer()
        {

        }

        public void SerializeObject(string filename, ObjectToSerialize objectToSerialize)
        {
            if (objectToSerialize == null)
                throw new ArgumentNullException("objectToSerialize cannot be null");

            Stream stream = null;

            try
            {
                // FileMode.Create replaces any existing file, so each save overwrites the previous
                // contents.
                stream = File.Open(filename, FileMode.Create);
                SimpleBinder binder = new SimpleBinder();
                BinaryFormatter bFormatter = new BinaryFormatter();
                bFormatter.Binder = binder;
                bFormatter.Serialize(stream, objectToSerialize);

            }
            finally
            {
                if (stream != null)
                    stream.Close();
            }
        }       


      public ObjectToSerialize DeSerializeObject(string filename)
        {
            ObjectToSerialize objectToSerialize = null;
            Stream stream = null;

            try
            {
                stream = File.Open(filename, FileMode.Open);
                SimpleBinder binder = new SimpleBinder();
                // Any failure lands in the catch and leaves the result null, whether the file is
                // missing, SimpleBinder rejects a type or the root object is not an
                // ObjectToSerialize.
                objectToSerialize = (ObjectToSerialize)(new BinaryFormatter() { Binder = binder }).Deserialize(stream);

            }

            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("The application failed: " + ex.Message);
            }

            finally
            {
                if (stream != null)
                    stream.Close();
            }

            return objectToSerialize;
        }
        #endregion
    }
}
