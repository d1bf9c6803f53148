using System.Collections.Generic;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

namespace Quatania.CDPalette
{
    /// <summary>
    /// Palette della suite ospitata in un CDPaletteSet.
    /// </summary>
    public interface ICDPaletteSet
    {
        string PaletteName { get; }

        /// <summary>
        /// Set che ospita la palette: assegnato dopo l'aggiunta, per gli eventi dei documenti.
        /// </summary>
        CDPaletteSet PaletteSet { get; set; }

        void Close();
    }

    /// <summary>
    /// Palette set della suite: trova le palette per nome e rilancia gli eventi dei documenti
    /// del CAD finché ospita qualche palette.
    /// </summary>
    public class CDPaletteSet : PaletteSet
    {
        readonly List<string> nomi = new List<string>();
        bool collegato;

        public event DocumentCollectionEventHandler DwgBecameCurrent;
        public event DocumentCollectionEventHandler DwgToBeDestroyed;
        public event DocumentDestroyedEventHandler DwgDestroyed;

        public CDPaletteSet(string name) : base(name)
        {
        }

        public DocumentCollection GetDwgManager()
        {
            return Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager;
        }

        public void AddPalette(string name, Control palette)
        {
            Add(name, palette);
            nomi.Add(name);
            Collega(true);
        }

        public void ActivatePalette(string name)
        {
            int i = nomi.IndexOf(name);
            if (i >= 0)
                Activate(i);
        }

        /// <summary>
        /// Toglie la palette; il set vuoto si nasconde e smette di rilanciare gli eventi.
        /// </summary>
        public void RemovePalette(string name)
        {
            int i = nomi.IndexOf(name);
            if (i < 0)
                return;
            Remove(i);
            nomi.RemoveAt(i);
            if (nomi.Count == 0)
            {
                Collega(false);
                Visible = false;
            }
        }

        void Collega(bool si)
        {
            if (si == collegato)
                return;
            DocumentCollection dm = GetDwgManager();
            if (si)
            {
                dm.DocumentBecameCurrent += Dm_DocumentBecameCurrent;
                dm.DocumentToBeDestroyed += Dm_DocumentToBeDestroyed;
                dm.DocumentDestroyed += Dm_DocumentDestroyed;
            }
            else
            {
                dm.DocumentBecameCurrent -= Dm_DocumentBecameCurrent;
                dm.DocumentToBeDestroyed -= Dm_DocumentToBeDestroyed;
                dm.DocumentDestroyed -= Dm_DocumentDestroyed;
            }
            collegato = si;
        }

        void Dm_DocumentBecameCurrent(object sender, DocumentCollectionEventArgs e)
        {
            DwgBecameCurrent?.Invoke(this, e);
        }

        void Dm_DocumentToBeDestroyed(object sender, DocumentCollectionEventArgs e)
        {
            DwgToBeDestroyed?.Invoke(this, e);
        }

        void Dm_DocumentDestroyed(object sender, DocumentDestroyedEventArgs e)
        {
            DwgDestroyed?.Invoke(this, e);
        }
    }

    public static class CDPaletteSetInitializer
    {
        /// <summary>
        /// Nuovo set "TOOLBOX &lt;nome&gt;" con la palette; la palette riceve il set.
        /// </summary>
        public static CDPaletteSet CreateCDPaletteSet(ICDPaletteSet palette)
        {
            CDPaletteSet set = new CDPaletteSet("TOOLBOX " + palette.PaletteName);
            set.AddPalette(palette.PaletteName, (Control)palette);
            palette.PaletteSet = set;
            return set;
        }
    }
}
