// Stand-in for the CAD program's palette set (Autodesk.AutoCAD.Windows.PaletteSet): a tool
// window holding one tab per palette control.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Autodesk.AutoCAD.Windows
{
    public class PaletteSetStateEventArgs : EventArgs
    {
    }

    public class PaletteSet : Form
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };

        public PaletteSet(string name)
        {
            Name = name;
            Text = name;
            FormBorderStyle = FormBorderStyle.SizableToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Location = new Point(930, 0);
            Controls.Add(tabs);
            // closing the window hides the set, as the CAD program does
            FormClosing += (s, e) =>
            {
                if (e.CloseReason == CloseReason.UserClosing)
                {
                    e.Cancel = true;
                    Hide();
                }
            };
        }

        /// <summary>Adds a palette (the control fills its tab); the window grows to fit it.</summary>
        public void Add(string name, Control control)
        {
            Size need = new Size(control.Width + 8, control.Height + 26);
            TabPage page = new TabPage(name);
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
            ClientSize = new Size(Math.Max(ClientSize.Width, need.Width), Math.Max(ClientSize.Height, need.Height));
        }

        public void Activate(int index)
        {
            tabs.SelectedIndex = index;
        }

        public void Remove(int index)
        {
            TabPage page = tabs.TabPages[index];
            // the focus leaves the page first: Mono's TabControl throws when the page holding it goes
            if (page.Contains(ActiveControl))
                ActiveControl = tabs;
            tabs.TabPages.RemoveAt(index);
            // the removed palette is disposed: under Mono the finalizer of an undisposed ToolStrip combo ends the program
            page.Dispose();
        }
    }
}
