using Quatania.GenericDatoMgd;

namespace Quatania.CADInterfaceMgd
{
    /// <summary>
    /// Entità del disegno.
    /// </summary>
    public interface IEntityIDMgd
    {
        bool IsValid();
        bool IsNull();
        void GetGeomExtents(out Point3DMgd min, out Point3DMgd max);
        int GetAsciiHandle(ref string handle);
        int Select();
        /// <summary>Xdata dell'applicazione: [0] nome applicazione, poi i valori; &gt; 0 = trovati.</summary>
        int GetXData(string regApp, CADDatoArrayMgd outData);
        /// <summary>Tutti gli xdata, ciascun gruppo aperto dal nome applicazione (1001); 1 = ok.</summary>
        int GetXData(CADDatoArrayMgd outData);
        int GetLayer(ref string layer);
        /// <summary>Riempie i posti richiesti (0 tipo, 2 nome blocco, 8 layer, 10 punto/vertici, 43 area, 44 lunghezza, 62 colore, codici della suite); ≠ 0 = ok.</summary>
        int GetDato(CADDatoArrayMgd data);
        /// <summary>Scrive proprietà dell'entità; -3 = gruppo xdata.</summary>
        int SetDato(CADDatoArrayMgd data);
        /// <summary>Xdata: lista aperta dal nome applicazione (1001).</summary>
        int SetXData(CADDatoArrayMgd xdata);
        /// <summary>Cancella l'entità dal disegno; 1 = ok.</summary>
        int Erase();
    }

    /// <summary>
    /// Riferimento di blocco.
    /// </summary>
    public interface IBlockRefIDMgd : IEntityIDMgd
    {
        /// <summary>Valore dell'attributo tag in val[0] (posto riservato con Add(1)); &gt; 0 = ok.</summary>
        int GetAttribute(string tag, CADDatoArrayMgd val);
        /// <summary>Valori di tutti gli attributi, come lista annidata sotto il codice 1.</summary>
        int GetAttributes(CADDatoArrayMgd data);
        int SetAttributes(CADDatoArrayMgd data);
    }

    /// <summary>
    /// Polilinea.
    /// </summary>
    public interface IPolylineIDMgd : IEntityIDMgd
    {
    }

    /// <summary>
    /// Record di una tabella dei simboli.
    /// </summary>
    public interface ITableRecordIDMgd
    {
    }

    public interface ILayerIDMgd : ITableRecordIDMgd
    {
        int SetDato(CADDatoArrayMgd data);
        int GetDato(CADDatoArrayMgd data);
    }

    public interface IBlockIDMgd : ITableRecordIDMgd
    {
    }

    /// <summary>
    /// Database di un disegno letto da file.
    /// </summary>
    public interface IDatabaseMgd
    {
    }

    /// <summary>
    /// Utilità generali del documento corrente.
    /// </summary>
    public interface IGeneralUtilsMgd
    {
        /// <summary>Accoda testo sulla riga di comando; "\x1B" = ESC.</summary>
        void SendToExecute(string script);
        void LockCurDoc(bool lockDoc);
        void UpdateDisplay();
        void Prompt(string text);
        /// <summary>Punto indicato dall'utente: &gt; 0 e ≠ 5000 = punto dato.</summary>
        int GetPoint(Point3DMgd basePt, string prompt, out Point3DMgd pt);
        /// <summary>Valore reale indicato dall'utente: 1 = dato, 0 = risposta vuota, &lt; 0 = annullato.</summary>
        int GetReal(string prompt, out double value);
        void Zoom(Point3DMgd p1, Point3DMgd p2, string mode);
        int ReadDbFromFile(out IDatabaseMgd db, string dwgPath);
        bool IsCDInizializzato();
        /// <summary>Cartella della suite, terminata dal separatore.</summary>
        string GetCDPath();
        /// <summary>Ambiente corrente del disegno (CD_PX, CD_SE, CD_RR), il suo oggetto e l'origine dell'UCS.</summary>
        void SetAmbiente(string ambiente, IEntityIDMgd oggetto, Point3DMgd origine);
    }

    /// <summary>
    /// Selezione e creazione di entità.
    /// </summary>
    public interface IEntityUtilsMgd
    {
        /// <summary>
        /// Seleziona entità: mode "_X" = tutto il disegno, "_I" = selezione implicita, null =
        /// scelta dell'utente. Restituisce il numero di entità (&lt; 0 = annullato).
        /// idKind 10000 entità, 10002 riferimenti di blocco, 10003 punti o blocchi.
        /// </summary>
        int SSGetEntity(CADDatoArrayMgd result, string mode, Point3DMgd p1, Point3DMgd p2, CADDatoArrayMgd filter, int idKind = 10000);
        /// <summary>kind 10029 = punto.</summary>
        int DrawEntity(out IEntityIDMgd id, int kind, CADDatoArrayMgd data, IDatabaseMgd db);
        /// <summary>kind 10022; dati 10 = lista dei vertici, 8 = layer.</summary>
        int DrawPolyline(out IPolylineIDMgd id, int kind, CADDatoArrayMgd data, IDatabaseMgd db);
        int DrawBlockRef(out IBlockRefIDMgd id, IBlockIDMgd block, CADDatoArrayMgd data);
    }

    /// <summary>
    /// Tabelle dei simboli (10051 layer, 10053 blocchi).
    /// </summary>
    public interface ITableUtilsMgd
    {
        int FindLayerNamesByNamePrefix(string prefix, CADDatoArrayMgd names, IDatabaseMgd db);
        int FindLayerByName(out ILayerIDMgd id, string name, IDatabaseMgd db = null);
        int FindTableRecordsByNamePrefix(CADDatoArrayMgd names, int table, string prefix, IDatabaseMgd db);
        /// <summary>Nuovo record; per un blocco nuovo (10053) gli elementi 2 dei dati sono i tag delle definizioni di attributo.</summary>
        int AddTableRecord(out ITableRecordIDMgd id, int table, string name, CADDatoArrayMgd data, IDatabaseMgd db);
        int AddLayer(out ILayerIDMgd id, string name, CADDatoArrayMgd data, IDatabaseMgd db);
        int FindTableRecord(out ITableRecordIDMgd id, int table, string name, IDatabaseMgd db);
        int Insert(out IBlockIDMgd block, string blockName, IDatabaseMgd source);
    }
}
