/*
 * Holds a few typed values and saves or loads a whole SerializerC through BinaryFormatter. Only
 * Intero is written by GetObjectData and read by the serialization constructor, so the other
 * fields keep their default values after a load. Serialize formats into a memory buffer and then
 * copies it into the file, reporting failure as false. DeSerialize reads through SimpleBinder,
 * which lists SerializerC among its types, and reports failure as null.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;


namespace PointCloudForm
{
    [Serializable()]
    public class SerializerC: ISerializable
    {
        int mIntero;
        string mTesto;
        DateTime mDataOra;
        decimal mDecimale;
        bool mBooleano;
        System.Drawing.Image mImmagine;
        [NonSerialized()] public DateTime Date = DateTime.MinValue;

        public int Intero
        {
            get { return this.mIntero; }
            set { this.mIntero = value; }
        }
        public string Testo
        {
            get { return this.mTesto; }
            set { this.mTesto = value; }
        }

        public DateTime DataOra
        {
            get { return this.mDataOra; }
            set { this.mDataOra = value; }
        }
        public decimal Decimale
        {
            get { return this.mDecimale; }
            set { this.mDecimale = value; }
        }
        public bool Booleano
        {
            get { return this.mBooleano; }
            set { this.mBooleano = value; }
        }
        public System.Drawing.Image Immagine
        {
            get { return this.mImmagine; }
            set { this.mImmagine = value; }
        }

    /// <summary>
    /// The key read here must match the one written in GetObjectData.
    /// </summary>
    public SerializerC(SerializationInfo info,
        StreamingContext ctxt)
    {
        // Deserialize the noneSerializable data here. 
        Intero = info.GetInt32("Intero");

    }
    // Implement this method to serialize data. The method is called 
    // on serialization. 
    public void GetObjectData(
        SerializationInfo info, StreamingContext ctxt)
    {

        info.AddValue("Intero", Intero);
    }
    /// <summary>
    /// Returns true when the bytes were written and false when formatting or writing threw.
    /// Exceptions from opening the file happen outside the try and reach the caller.
    /// </summary>
    public bool Serialize(SerializerC serData, string NomeFile)
        {
            bool res = true;
            // Formatting into memory first means the file receives bytes only after formatting has
            // succeeded.
            MemoryStream ms = new MemoryStream();
            BinaryFormatter bf1 = new BinaryFormatter();
            using (var fs = new FileStream(NomeFile, FileMode.OpenOrCreate))
            {
                try
                {
                    bf1.Serialize(ms, serData); //converto i dati
                    ms.WriteTo(fs);
                }
                catch (Exception e) //errore
                {
                    res = false;
                }
                finally
                {
                    fs.Close();
                }
            }
            return res;
        }
        public SerializerC DeSerialize(String NomeFile)
        {
            SerializerC res = null;
            // Opening happens outside the try, so a missing file throws to the caller instead of
            // returning null.
            using (FileStream fs = new FileStream(NomeFile, FileMode.Open))
            {
                BinaryFormatter bf1 = new BinaryFormatter();
                bf1.Binder = new SimpleBinder();
                try
                {
                    fs.Seek(0, SeekOrigin.Begin); //mi posiziono ad inizio file
                    // A type rejected by SimpleBinder or unreadable data throws here and is turned
                    // into a null result.
                    res = (SerializerC)bf1.Deserialize(fs);
                    return res;
                }
                catch
                {
                    return null;
                }
                finally
                {
                    fs.Close();
                }
            }
        }
     }
}
