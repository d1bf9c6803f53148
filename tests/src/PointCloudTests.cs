using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 006: point-cloud models (cd_pcl) and the display settings of their entities (cd_pcle).</summary>
    public class PointCloudTests
    {
        const string Loader = "Carica Nuvole Punti", Manager = "Manager Modelli";

        /// <summary>A 10 x 10 grid of 1 m, z = 0.1 x + 0.2 y, shifted by dx.</summary>
        static string Grid(string dir, string name, double dx = 0)
        {
            string f = Path.Combine(dir, name);
            File.WriteAllLines(f, from y in Enumerable.Range(0, 10) from x in Enumerable.Range(0, 10)
                                  select string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x + dx, y, 0.1 * x + 0.2 * y));
            return f;
        }

        static List<Control> All(Control root)
        {
            List<Control> all = new List<Control>();
            foreach (Control c in root.Controls)
            {
                all.Add(c);
                all.AddRange(All(c));
            }
            return all;
        }

        /// <summary>Answers the file dialog: the file name, and the file type when given (1-based, as FilterIndex).</summary>
        static Action<Form> File_(string file, int filterIndex = 0)
        {
            return f =>
            {
                List<Control> all = All(f);
                if (filterIndex > 0)
                    all.OfType<ComboBox>().First(c => c.TabIndex != 1).SelectedIndex = filterIndex - 1;
                all.First(c => c.GetType() == typeof(ComboBox) && c.TabIndex == 1).Text = file;
                all.OfType<Button>().First(b => b.TabIndex == 4).PerformClick();
            };
        }

        /// <summary>Answers a message box with the button of that text, keeping its message.</summary>
        static Action<Form> Answer(string button, List<string> messages = null)
        {
            return f =>
            {
                messages?.Add((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(f));
                All(f).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
        }

        static Action<Form> Click(string name)
        {
            return f => Dialogs.Click(f, name);
        }

        /// <summary>Rows of the model list: name, points, entity, BPC, min Z, max Z, path.</summary>
        static string[][] Rows(Form loader)
        {
            return Dialogs.Find<ListView>(loader, "listView_Models").Items.Cast<ListViewItem>()
                .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        }

        static void Select(Form loader, params string[] models)
        {
            foreach (ListViewItem i in Dialogs.Find<ListView>(loader, "listView_Models").Items)
                i.Selected = models.Contains(i.Text);
        }

        /// <summary>Runs cd_pcl; the steps act on its dialogs, the last one closes the loader.</summary>
        static void CdPcl(Dialogs d)
        {
            d.On(Loader, Click("button_Ok"));
            Host.Commands.Submit("cd_pcl\n");
            Assert.Equal(0, d.Pending);
        }

        /// <summary>Steps that import a file through "Importa Modello Da File" and the background import.</summary>
        static Dialogs Import(Dialogs d, string file)
        {
            return d.On(Loader, Click("button_LoadAsciiFile")).On("Open", File_(file)).On(Manager, Answer("OK"));
        }

        /// <summary>
        /// cd_pcl: a grid made as XYZ imports in the background and lists 100 points with its
        /// elevations; its BPC is written beside it. Unloaded and loaded again from the BPC it
        /// lists the same; loading it once more asks before replacing the model.
        /// </summary>
        [Fact]
        public void CdPcl_ImportsXyz_SavesLoadsAndReplacesTheBpc()
        {
            Suite.Start();
            string dir = Suite.NewCdPath();
            string xyz = Grid(dir, "grid.xyz"), bpc = Path.Combine(dir, "grid.bpc");
            string[][] imported = null, reloaded = null, replaced = null;
            List<string> asked = new List<string>();
            using (Dialogs d = new Dialogs())
            {
                Import(d, xyz).On(Loader, f => imported = Rows(f))
                    .On(Loader, f => { Select(f, "grid"); Dialogs.Click(f, "button_DeleteModel"); }).On(Manager, Answer("OK"))
                    .On(Loader, Click("button_LoadBinaryFile")).On("Open", File_(bpc)).On(Loader, f => reloaded = Rows(f))
                    .On(Loader, Click("button_LoadBinaryFile")).On("Open", File_(bpc)).On(Manager, Answer("OK", asked))
                    .On(Loader, f => replaced = Rows(f));
                CdPcl(d);
            }
            Assert.Equal(new[] { new[] { "grid", "100", "No", "Si", "0.000", "2.700", bpc } }, imported);
            Assert.True(File.Exists(bpc));
            Assert.Equal(imported, reloaded);
            Assert.Contains("sovrascritto", Assert.Single(asked));
            Assert.Equal(imported, replaced);
        }
    }
}
