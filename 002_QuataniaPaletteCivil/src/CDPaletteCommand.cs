/*
 * Opens and refreshes two AutoCAD palette sets, one for roads and one for rails, each built around
 * a CDPaletteRoad whose last constructor flag marks the rail variant. Static fields keep each set
 * together with its palette, so a repeated start returns early while that set is visible.
 * UpdateRoad reads the road pair to close or refresh the palette after a command event. Thin
 * wrappers over user32 calls activate, enable or focus the process main window.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using Autodesk.AutoCAD.Windows;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.DatabaseServices;

using Quatania.CDPalette;
using Quatania.CADInterfaceMgd;

namespace Quatania.PaletteCivil
{
    public class CDPaletteCommand
    {

        /// <summary>
        /// ButtonHelper also uses these for button borders and hover text.
        /// </summary>
        public static System.Drawing.Color BgColor = System.Drawing.Color.FromArgb(59, 68, 83);// #3B4453
        public static System.Drawing.Color BgColor2 = System.Drawing.Color.FromArgb(46, 52, 64);// #2E3440
        public static System.Drawing.Color BgColor3 = System.Drawing.Color.FromArgb(140, 149, 164);// #8C95A4
        public static System.Drawing.Color FgColor = System.Drawing.Color.White;// FFFFFF
        // Variables for storing palette information
        static CDPaletteSet _pltSet = null;
        static CDPaletteSet _pltSetRail = null;
        static CDPaletteRoad _plt_Road = null;
        static CDPaletteRoad _plt_Rail = null;

        /// <summary>
        /// Main window handle of the current process, taken again on each start call.
        /// </summary>
        private static IntPtr _cadHwnd;

        [DllImport("user32.dll")]
        private static extern System.IntPtr SetActiveWindow(System.IntPtr hwnd);

        [DllImport("user32.dll")]
        public static extern bool EnableWindow(IntPtr HWnd, bool Enabled);

        [DllImport("user32.dll")]
        private static extern System.IntPtr SetFocus(System.IntPtr hwnd);

        /// <summary>
        /// An activationType of 0 or below docks the palette; any positive value, such as 1, opens
        /// it floating.
        /// </summary>
        public static void StartRoad(int activationType)
        {
            // Returns only when the road palette exists and its set is shown; a hidden set lets a
            // new palette set be created.
            if (_plt_Road != null && _pltSet.Visible) return;

            TranslationManager tm;
            Document doc;
            CDPaletteRoad? pltRoad;
            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;

            // A fresh translation dictionary is built on each start and handed to the new palette.
            tm = new TranslationManager();
            tm.CreateDictionary();
            doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            try
            {
                bool isDocked = true;
                if (activationType > 0)
                    isDocked = false;
                pltRoad = new CDPaletteRoad(tm, doc, isDocked, false);
                pltRoad.AutoScroll = true;

                _pltSet = CDPaletteSetInitializer.CreateCDPaletteSet(pltRoad);

                _pltSet.Visible = true;
                _pltSet.ActivatePalette(pltRoad.PaletteName);

                // Stored only after the set is shown and activated, so a failure above leaves the
                // previous palette reference in place and the error goes to the command line.
                _plt_Road = pltRoad;
            }
            catch (System.Exception e)
            {
                doc.Editor.WriteMessage($"\nError: {e.Message}");
            }
        }

        public static void StartRail(int activationType)
        {
            // The rail palette keeps its own set, so this check reads the visibility of the rail
            // set only.
            if (_plt_Rail != null && _pltSetRail.Visible) return;

            TranslationManager tm;
            Document doc;
            CDPaletteRoad? pltRoad;
            _cadHwnd = Process.GetCurrentProcess().MainWindowHandle;

            tm = new TranslationManager();
            tm.CreateDictionary();
            doc = Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument;
            try
            {
                bool isDocked = true;
                if (activationType > 0)
                    isDocked = false;
                // The final true builds the rail variant of the same palette class.
                pltRoad = new CDPaletteRoad(tm, doc, isDocked, true);
                pltRoad.AutoScroll = true;

                // Held apart from _pltSet, so the road set and the rail set are tracked
                // separately.
                _pltSetRail = CDPaletteSetInitializer.CreateCDPaletteSet(pltRoad);

                _pltSetRail.Visible = true;
                _pltSetRail.ActivatePalette(pltRoad.PaletteName);

                _plt_Rail = pltRoad;
            }
            catch (System.Exception e)
            {
                doc.Editor.WriteMessage($"\nError: {e.Message}");
            }
        }

        public static void UpdateRoad(IEntityIDMgd idMgd, int evento, string cmdStr)
        {
            // Does nothing until the road set exists, and nothing while it is hidden.
            if (_pltSet == null || _plt_Road == null) return;
            if (!_pltSet.Visible) return;

            // These two commands need the road toolbox closed, so the user is told and the palette
            // is closed before any refresh.
            if (cmdStr == "CDINTERSRASO" ||
                cmdStr == "CDROTAT")
            {
                MessageBox.Show("Per utilizzare questo comando la TOOLBOX STRADE deve essere chiusa!", "CIVIL Design", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                _plt_Road.Close();
                return;
            }

            // Refreshes only for a valid entity id and an evento of 0 or 1 (any value below 2); an
            // evento of 2 or above is ignored.
            if ((idMgd.IsValid()) && (evento < 2))
            {
                _plt_Road.UpdatePalletteRoad();
            }
        }

        /// <summary>
        /// Lets a raw window handle be passed where WinForms expects an IWin32Window, such as a
        /// dialog owner.
        /// </summary>
        public class WindowWrapper : IWin32Window
        {
            private IntPtr _hwnd;
            public WindowWrapper(IntPtr handle)
            {
                _hwnd = handle;
            }
            public IntPtr Handle
            {
                get { return _hwnd; }
            }
        }

        public static void SetActiveMainWindow()
        {
            var result = SetActiveWindow(Process.GetCurrentProcess().MainWindowHandle);
        }

        /// <summary>
        /// Passing false blocks mouse and keyboard input to the main window until this is called
        /// again with true.
        /// </summary>
        public static void EnableMainWindow(bool enable)
        {
            var result = EnableWindow(Process.GetCurrentProcess().MainWindowHandle, enable);
        }

        public static void SetFocusMainWindow()
        {
            var result = SetFocus(Process.GetCurrentProcess().MainWindowHandle);
        }

    }
}
