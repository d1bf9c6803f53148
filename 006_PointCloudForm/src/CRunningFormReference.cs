using System.Collections.Generic;

namespace PointCloudForm
{
    /// <summary>Le form del modulo aperte (una per tipo) e chi avvisa dei cambi di selezioni.</summary>
    public static class CRunningFormReference
    {
        public static CLoaderForm loaderForm;
        public static CLoaderThreadForm loaderThreadForm;
        public static CSetterForm setterForm;
        public static CGeorefForm georefForm;
        public static PointCloud_zfcleaForm cleaForm;
        public static CSelectorForm selectorForm;
        public static CTriangulatorForm triangulatorForm;
        public static CTriangulatorThreadForm triangulatorThreadForm;
        public static CIsoThreadForm isocurveThreadForm;
        public static ListViewSubject listViewSubject = new ListViewSubject();
    }

    /// <summary>Form che mostra le selezioni di punti di un modello.</summary>
    public interface IObserver
    {
        void UpdateListView(string model, string[] selNames, string[] selectedNames);
    }

    /// <summary>Avvisa le form registrate quando cambiano le selezioni di un modello.</summary>
    public class ListViewSubject
    {
        readonly List<IObserver> observers = new List<IObserver>();

        public void RegisterObserver(IObserver o)
        {
            if (!observers.Contains(o))
                observers.Add(o);
        }

        public void RemoveObserver(IObserver o)
        {
            observers.Remove(o);
        }

        /// <summary>Ogni form riceve tutte le selezioni del modello e quelle attive.</summary>
        public void UpdateModelSelections(string model, string[] selNames)
        {
            string[] active = new PointCloudSetter.CSetter().GetSelectedSelectionNameMgd(model);
            foreach (IObserver o in observers.ToArray())
                o.UpdateListView(model, selNames, active);
        }
    }

    /// <summary>Formati dei file di nuvole.</summary>
    public enum FormatType { none, xyz, ply, zfs, las, laz, fls, e57, asc, tif, bpc }
}
