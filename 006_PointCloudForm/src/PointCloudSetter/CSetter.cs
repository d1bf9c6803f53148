/*
 * Keeps one chosen point-cloud model and its drawing entity as shared state. Use, reached through
 * the two selection methods, sets model, entity and the static LastModel. The display and
 * selection setters then work on that model and do nothing, or return 0, false or empty, while
 * none is chosen. Each display change goes through Changed, which re-sends the model to its entity
 * together with the active selection names when showSelections is on. The matrix methods instead
 * look models up by name: SetRotTransMatrix pushes the old matrix onto MatrixUndo, and
 * UndoRotTransMatrix pops it back.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using PointCloudModel;
using Quatania.CADInterfaceMgd;

namespace PointCloudSetter
{
    /// <summary>
    /// Impostazioni dell'entita' nuvola scelta nel disegno (visualizzazione, selezioni di punti)
    /// e matrice di rototraslazione dei modelli disegnati. Le impostazioni stanno nel modello e
    /// sono riportate sulla sua entita'.
    /// </summary>
    public partial class CSetter : IDisposable
    {
        /// <summary>
        /// Chosen model: null until Use finds one, and again after Dispose. The Scan part of this
        /// class reads it too, in SetMatrix and AddEnt2CadMgd.
        /// </summary>
        CCloudModel model;
        /// <summary>
        /// Entity of the chosen model; here it is read only to get its handle.
        /// </summary>
        IEntityIDMgd entity;
        /// <summary>Le selezioni attive sono evidenziate sull'entita'.</summary>
        bool showSelections;

        /// <summary>
        /// Maps the entity to a model name, then to the stored model. If the store has no such
        /// model it returns "" and keeps the earlier model, entity and LastModel, so a failed pick
        /// does not clear the previous choice.
        /// </summary>
        string Use(IEntityIDMgd id)
        {
            string name = CCloudEntity.ModelOf(id);
            CCloudModel m = CModelStore.Find(name);
            if (m == null)
                return "";
            model = m;
            entity = id;
            LastModel = name;
            return name;
        }

        /// <summary>Modello dell'unica entita' nuvola preselezionata, "" se non ce n'e' una sola.</summary>
        public string SelectUniqueEntityDataMgd()
        {
            // Picks only when exactly one entity is preselected. With none or several it returns
            // "" and the previous choice stays.
            List<IEntityIDMgd> ids = CCloudEntity.Select("_I");
            return ids != null && ids.Count == 1 ? Use(ids[0]) : "";
        }

        /// <summary>Id (handle) dell'entita' scelta; 1 = OK.</summary>
        public int GetUniqueEntityDataId(ref long id)
        {
            string handle = "";
            // The handle arrives as a hexadecimal string and is parsed as hex, so "2A" gives id
            // 42.
            if (entity == null || entity.GetAsciiHandle(ref handle) != 1)
                return 0;
            id = long.Parse(handle, NumberStyles.HexNumber, CultureInfo.InvariantCulture);
            return 1;
        }

        /// <summary>Chiede di indicare un'entita' nuvola; "" se annullato.</summary>
        public string SelectEntityDataMgd()
        {
            // A null list means the prompt was cancelled; otherwise the first returned entity is
            // used.
            List<IEntityIDMgd> ids = CCloudEntity.Select(null);
            return ids != null ? Use(ids[0]) : "";
        }

        /// <summary>
        /// Only clears the flag, without redrawing. The next refresh sends the entity with no
        /// selection highlights.
        /// </summary>
        public void ResetSelectionMgd()
        {
            showSelections = false;
        }

        /// <summary>
        /// Active selection names are joined with ';', for example "A;B". When showSelections is
        /// off, "" is sent instead.
        /// </summary>
        public void RefreshMgd()
        {
            if (model != null)
                CCloudEntity.Update(model, showSelections ? string.Join(";", GetSelectedSelectionNameMgd(model.Name)) : "");
        }

        public void Dispose()
        {
            model = null;
            entity = null;
        }

        /// <summary>
        /// Shared tail of every display setter, so each change is redrawn at once.
        /// </summary>
        void Changed()
        {
            if (model != null)
                RefreshMgd();
        }

        public void SetDynamicZoomMgd(bool on)
        {
            if (model == null) return;
            model.Display.DynamicZoom = on;
            Changed();
        }

        public bool GetDynamicZoomMgd()
        {
            return model != null && model.Display.DynamicZoom;
        }

        public void SetPointTriModeMgd(int mode)
        {
            if (model == null) return;
            model.Display.PointTriMode = mode;
            Changed();
        }

        public int GetPointTriModeMgd()
        {
            // With no chosen model the getters return 0, or false for dynamic zoom.
            return model?.Display.PointTriMode ?? 0;
        }

        public void SetPointColorMgd(int color)
        {
            if (model == null) return;
            model.Display.PointColor = color;
            Changed();
        }

        public int GetPointColorMgd()
        {
            return model?.Display.PointColor ?? 0;
        }

        public void SetTriangleColorMgd(int color)
        {
            if (model == null) return;
            model.Display.TriangleColor = color;
            Changed();
        }

        public int GetTriangleColorMgd()
        {
            return model?.Display.TriangleColor ?? 0;
        }

        public void SetMaxNumPointsInsideVport2DMgd(uint n)
        {
            if (model == null) return;
            model.Display.MaxPoints2D = n;
            Changed();
        }

        public uint GetMaxNumPointsInsideVport2DMgd()
        {
            return model?.Display.MaxPoints2D ?? 0;
        }

        public void SetMaxNumPointsInsideVport3DMgd(uint n)
        {
            if (model == null) return;
            model.Display.MaxPoints3D = n;
            Changed();
        }

        public uint GetMaxNumPointsInsideVport3DMgd()
        {
            return model?.Display.MaxPoints3D ?? 0;
        }

        public void SetDimPointsInsideVportMgd(double size)
        {
            if (model == null) return;
            model.Display.PointSize = size;
            Changed();
        }

        public double GetDimPointsInsideVportMgd()
        {
            return model?.Display.PointSize ?? 0;
        }

        /// <summary>
        /// Works by model name, not on the chosen model; gives an empty array when the name is not
        /// in the store.
        /// </summary>
        public string[] GetSelectionNameMgd(string modelName)
        {
            CCloudModel m = CModelStore.Find(modelName);
            return m == null ? new string[0] : m.Selections.Select(s => s.Name).ToArray();
        }

        public string[] GetSelectedSelectionNameMgd(string modelName)
        {
            CCloudModel m = CModelStore.Find(modelName);
            return m == null ? new string[0] : m.Selections.Where(s => s.Active).Select(s => s.Name).ToArray();
        }

        /// <summary>Disattiva tutte le selezioni del modello scelto.</summary>
        public void SetNullSelectionMgd()
        {
            if (model == null) return;
            // Sets showSelections without calling Changed. The entity therefore keeps its old
            // highlights until RefreshMgd runs.
            model.Selections.ForEach(s => s.Active = false);
            showSelections = true;
        }

        public void ActivateSelectionMgd(string name)
        {
            // Adds one selection to the active set without deactivating the others; like
            // SetNullSelectionMgd, it does not redraw.
            CSelection s = model?.FindSelection(name);
            if (s == null) return;
            s.Active = true;
            showSelections = true;
        }

        /// <summary>Rinomina una selezione; 0 se non c'e', o il nuovo nome e' vuoto o gia' usato.</summary>
        public int ModifySelectionNameMgd(string oldName, string newName)
        {
            CSelection s = model?.FindSelection(oldName);
            // The new name must be unused, and that includes the old name itself: renaming "A" to
            // "A" returns 0.
            if (s == null || string.IsNullOrWhiteSpace(newName) || model.FindSelection(newName) != null)
                return 0;
            s.Name = newName;
            Changed();
            return 1;
        }

        public void EraseSelectionMgd(string name)
        {
            if (model == null) return;
            // Removes every selection with that name. If none matches, the entity is still
            // refreshed.
            model.Selections.RemoveAll(s => s.Name == name);
            Changed();
        }

        /// <summary>I punti delle selezioni attive (una volta ciascuno), nel disegno, in un file XYZ.</summary>
        public void WriteASCIISelectionMgd(string file)
        {
            if (model == null) return;
            // The SortedSet merges the active selections without duplicates and in ascending
            // order: {3,1} and {1,5} are written as 1, 3, 5.
            SortedSet<int> pts = new SortedSet<int>();
            foreach (CSelection s in model.Selections.Where(s => s.Active))
                pts.UnionWith(s.Indices);
            CCloudFiles.WriteXyz(model, file, pts.ToList());
        }

        /// <summary>Matrice del modello disegnato (righe r1..r4); 0 se il modello non e' in memoria o non e' disegnato.</summary>
        public int GetRotTransMatrix(string modelName, double[] r1, double[] r2, double[] r3, double[] r4)
        {
            CCloudModel m = CModelStore.Find(modelName);
            // The model must be both in the store and drawn as an entity.
            if (m == null || CCloudEntity.Find(modelName) == null)
                return 0;
            double[][] rows = { r1, r2, r3, r4 };
            // The matrix is row-major. Index i goes to row i/4, column i%4, so i = 7 fills r2[3],
            // the Y translation that the Scan code reads as m[4*k+3].
            for (int i = 0; i < 16; i++)
                rows[i / 4][i % 4] = m.Matrix[i];
            return 1;
        }

        /// <summary>Porta il modello disegnato nella posizione della matrice (la precedente resta per l'annullamento); 0 se non trovato.</summary>
        public int SetRotTransMatrix(string modelName, double[] r1, double[] r2, double[] r3, double[] r4)
        {
            CCloudModel m = CModelStore.Find(modelName);
            if (m == null || CCloudEntity.Find(modelName) == null)
                return 0;
            // The current matrix is saved for undo before the four rows are joined, in order, into
            // the new 16-value matrix.
            m.MatrixUndo.Push(m.Matrix);
            m.Matrix = r1.Concat(r2).Concat(r3).Concat(r4).ToArray();
            // Redrawn with "" whatever showSelections is, so selection highlights are dropped
            // until the next refresh.
            CCloudEntity.Update(m, "");
            return 1;
        }

        /// <summary>Torna alla matrice precedente (al piu' l'identita').</summary>
        public void UndoRotTransMatrix(string modelName)
        {
            CCloudModel m = CModelStore.Find(modelName);
            if (m == null)
                return;
            // Each call steps back one level. With an empty stack it falls back to identity.
            // Unlike SetRotTransMatrix, it does not require the model to be drawn.
            m.Matrix = m.MatrixUndo.Count > 0 ? m.MatrixUndo.Pop() : CCloudModel.Identity();
            CCloudEntity.Update(m, "");
        }
    }
}
