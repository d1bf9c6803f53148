/*
 * Drives the road and rail toolbox through the command host and checks what it lists, writes to
 * the CD folder and activates in the drawing. Each test loads the shared drawing with Suite.Start,
 * opens a toolbox with Open, then works its controls, reaching private fields and handlers by
 * reflection through Field and Call. Results are read from the drawing, from files in the CD
 * folder, or from the command echo in Suite.Output. A Dialogs instance answers any message box an
 * action raises. Dispose closes any toolbox left visible, because the host, the translator and the
 * CD path are static and shared by every test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.AutoCAD.ApplicationServices;
using Application = System.Windows.Forms.Application;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.CDEngineeringMix.Tracciato;
using Quatania.CDPalette;
using Quatania.CDPlSez;
using Quatania.PaletteCivil;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 002: the road and rail toolbox, opened from the host through the start class.</summary>
    public class PaletteTests : IDisposable
    {
        /// <summary>
        /// The road alignments A1/ASSE1 and A2/ASSE2 carry 2 under code 22401 and the rail
        /// alignment F1/FERR1 carries 0; the tests show the road toolbox lists only the first kind
        /// and the rail toolbox only the second. C1 and C2 are section lines of ASSE1 at chainages
        /// 10 and 20. B1 and B2 are their section title blocks, matched through OBJ2. R1 is the
        /// profile title block, and the two hatches sit on the layers that the hatch test colours.
        /// </summary>
        public const string Drawing = @"<drawing>
  <layer name='CD-SA-A' color='1'/><layer name='CD-SA-B' color='1'/>
  <block name='CD-SE1' base='0,0'><attdef tag='OBJ1'/><attdef tag='OBJ2'/><attdef tag='QRIF' value='100'/><attdef tag='SCALAH' value='100'/><attdef tag='SCALAV' value='100'/>
    <entity type='LINE'><pt>0,0</pt><pt>60,30</pt></entity></block>
  <block name='CD-RR1' base='0,0'><attdef tag='OBJ1'/><entity type='LINE'><pt>0,0</pt><pt>200,50</pt></entity></block>
  <entity type='POLYLINE' handle='A2' layer='ASSI'><pt>0,100</pt><pt>100,100</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>1</i></xdata>
    <data code='22400'>ASSE2</data><data code='22403'>Strada secondaria</data><data code='22401'>2</data></entity>
  <entity type='POLYLINE' handle='A1' layer='ASSI'><pt>0,0</pt><pt>100,0</pt><pt>100,100</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>1</i></xdata>
    <data code='22400'>ASSE1</data><data code='22403'>Strada principale</data><data code='22401'>2</data></entity>
  <entity type='CDTRACCIATO' handle='F1' layer='ASSI'><pt>0,-50</pt><pt>300,-50</pt>
    <data code='22400'>FERR1</data><data code='22403'>Linea ferroviaria</data><data code='22401'>0</data></entity>
  <entity type='LINE' handle='C2'><pt>20,-10</pt><pt>20,10</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>200</i><i code='1000'>ASSE1</i><i code='1040'>20</i><i code='1000'>S2</i><i code='1000'>E1</i></xdata></entity>
  <entity type='LINE' handle='C1'><pt>10,-10</pt><pt>10,10</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>200</i><i code='1000'>ASSE1</i><i code='1040'>10</i><i code='1000'>S1</i><i code='1000'>E1</i></xdata></entity>
  <entity type='INSERT' handle='B1' block='CD-SE1'><pt>500,500</pt>
    <att tag='OBJ1'>ASSE1</att><att tag='OBJ2'>S1</att><att tag='QRIF'>100</att><att tag='SCALAH'>100</att><att tag='SCALAV'>100</att></entity>
  <entity type='INSERT' handle='B2' block='CD-SE1'><pt>600,500</pt>
    <att tag='OBJ1'>ASSE1</att><att tag='OBJ2'>S2</att><att tag='QRIF'>100</att><att tag='SCALAH'>100</att><att tag='SCALAV'>100</att></entity>
  <entity type='INSERT' handle='R1' block='CD-RR1'><pt>0,1000</pt><att tag='OBJ1'>ASSE1</att></entity>
  <entity type='HATCH' handle='H1' layer='CD-SA-A'><pt>0,0</pt><pt>1,0</pt><pt>1,1</pt><data code='2'>ANSI31</data></entity>
  <entity type='HATCH' handle='H2' layer='CD-SA-B'><pt>0,0</pt><pt>1,0</pt><pt>1,1</pt><data code='2'>ANSI31</data></entity>
</drawing>";

        /// <summary>Types the command and its activation answer; returns the toolbox shown.</summary>
        static CDPaletteRoad Open(string command, string activation = "")
        {
            // The second line answers the activation prompt. An empty answer opens the plain
            // toolbox, and "1" opens the floating one that lists every alignment.
            Host.Commands.Submit(command + "\n" + activation + "\n");
            // Last() with a visibility filter returns the set opened by this command even when an
            // earlier, now hidden set is still in OpenForms.
            CDPaletteSet set = Application.OpenForms.OfType<CDPaletteSet>().Last(f => f.Visible);
            return Dialogs.Find<CDPaletteRoad>(set, "CDPaletteRoad");
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field name fails here with a
        /// NullReferenceException rather than returning a default.
        /// </summary>
        static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// MethodInfo.Invoke wraps any exception thrown by the handler in a
        /// TargetInvocationException, so a failing handler shows up under that type.
        /// </summary>
        static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        static List<string> Combo(CDPaletteRoad p)
        {
            // The cast expects every combo item to be a string; any other item type makes ToList
            // throw InvalidCastException.
            return Field<ToolStripComboBox>(p, "tscb_tracciati").Items.Cast<string>().ToList();
        }

        /// <summary>Chooses a tree node; returns the page shown for it.</summary>
        static Control Node(CDPaletteRoad p, string key)
        {
            TreeView tv = Dialogs.Find<TreeView>(p, "tv_commands");
            // With searchAllChildren true, Find matches node names at any depth. The [0] throws
            // IndexOutOfRangeException when no node has the key.
            tv.SelectedNode = tv.Nodes.Find(key, true)[0];
            // Selecting the node makes the toolbox put that branch's page into Panel2, so its
            // first control is the page just shown. Null means the node has no page.
            Control.ControlCollection panel = Dialogs.Find<SplitContainer>(p, "sc_commands").Panel2.Controls;
            return panel.Count > 0 ? panel[0] : null;
        }

        static List<string> Commands()
        {
            // Only the echoed command lines count. Substring(9) drops the nine characters of
            // "Command: ", so "Command: cdplsez1" yields "cdplsez1".
            return Suite.Output.Where(l => l.StartsWith("Command: ")).Select(l => l.Substring(9)).ToList();
        }

        /// <summary>The user has clicked in the toolbox (it holds the focus), then closes it.</summary>
        static void Close(CDPaletteRoad p)
        {
            Dialogs.Find<TreeView>(p, "tv_commands").Select();
            Field<ToolStripButton>(p, "tsb_exit").PerformClick();
        }

        /// <summary>A test that stops midway leaves no toolbox open for the next one.</summary>
        public void Dispose()
        {
            // xUnit builds a new instance for each test and disposes it afterwards. Both lists are
            // copied with ToList first, so closing a toolbox does not change a collection while it
            // is being enumerated.
            foreach (CDPaletteSet set in Application.OpenForms.OfType<CDPaletteSet>().Where(f => f.Visible).ToList())
                foreach (CDPaletteRoad p in set.Controls.Find("CDPaletteRoad", true).OfType<CDPaletteRoad>().ToList())
                    p.Close();
        }

        /// <summary>
        /// The road toolbox lists ASSE1 before ASSE2 although A2 comes first in the drawing, so
        /// this list is sorted by name. The floating toolbox lists ASSE2, ASSE1, FERR1, which is
        /// drawing order, and mixes road and rail.
        /// </summary>
        [Fact]
        public void RoadAndRail_ListTheirAlignments_FloatingListsAllAndKeepsTheLast()
        {
            Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            Assert.Equal(new[] { "ASSE1", "ASSE2" }, Combo(road));
            Assert.Equal("STRADE", road.PaletteName);
            Close(road);
            // The exit button leaves the palette set hidden.
            Assert.False(road.PaletteSet.Visible);

            CDPaletteRoad rail = Open("cdpalrail");
            Assert.Equal(new[] { "FERR1" }, Combo(rail));
            Close(rail);

            CDPaletteRoad floating = Open("cdpalroad", "1");
            Assert.Equal(new[] { "ASSE2", "ASSE1", "FERR1" }, Combo(floating));
            // In the floating toolbox the combo stays hidden, and the label names the last listed
            // alignment instead.
            Assert.False(Field<ToolStripComboBox>(floating, "tscb_tracciati").Visible);
            Assert.Equal("Tracciato: FERR1", Field<ToolStripLabel>(floating, "toolStripLabel1").Text);
        }

        [Fact]
        public void ChangesInTheDrawing_RefreshTheToolbox_CdrotatClosesIt()
        {
            Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            // the rail toolbox, opened and closed beside it, leaves the road toolbox refreshing
            Close(Open("cdpalrail"));
            // commands of other modules of the suite, as they change the drawing
            Host.Commands.Register("cdtestasse", () => Host.Drawing.Add(new Entity
            {
                Type = "CDTRACCIATO",
                Data = { [22400] = "ASSE0", [22401] = 2 },
                Points = { new Pnt(0, 0), new Pnt(5, 5) },
            }));
            // cdrotat reports A1 as modified without changing it. The test expects this to close
            // the toolbox and to show a message box, which the Dialogs step closes.
            Host.Commands.Register("cdrotat", () => Host.Drawing.OnModified(Host.Drawing.Find("A1")));
            Host.Commands.Submit("cdtestasse\n");
            // The new ASSE0 joins the list through the drawing's change, and the sort puts it
            // first.
            Assert.Equal(new[] { "ASSE0", "ASSE1", "ASSE2" }, Combo(road));
            // The toolbox is given the focus before cdrotat, as after a user's click, as Close
            // does.
            Dialogs.Find<TreeView>(road, "tv_commands").Select();

            using (Dialogs d = new Dialogs().On("CIVIL Design", f => f.Close()))
            {
                Host.Commands.Submit("cdrotat\n");
                // A Pending value of 0 proves the message box titled "CIVIL Design" did appear and
                // was answered.
                Assert.Equal(0, d.Pending);
            }
            Assert.False(road.PaletteSet.Visible);

            CDPaletteRoad again = Open("cdpalroad");
            // Reopening after that close builds a new toolbox instance instead of showing the old
            // one again.
            Assert.NotSame(road, again);
            Assert.True(again.PaletteSet.Visible);
        }

        [Fact]
        public void ChoosingAnAlignment_WritesTracFile_ActivatesPlan_FollowsTheCurrentDrawing()
        {
            Drawing dwg = Suite.Start(Drawing);
            // Suite.NewCdPath sets CD_PATH without a trailing separator, so one is appended here.
            string cd = Environment.GetEnvironmentVariable("CD_PATH") + Path.DirectorySeparatorChar;
            CDPaletteRoad road = Open("cdpalroad");
            // The .trac file holds three lines for the current alignment: its handle, its name
            // (code 22400) and its description (code 22403). Opening writes the first listed
            // alignment.
            Assert.Equal(new[] { "A1", "ASSE1", "Strada principale" }, File.ReadAllLines(cd + "CDPaletteCivil.trac"));

            Node(road, "root_sez");
            Field<ToolStripComboBox>(road, "tscb_tracciati").SelectedIndex = 1;
            // Changing the combo rewrites the file for A2 and, as the next asserts show, activates
            // the plan environment CD_PX on A2, even while a section branch is shown.
            Assert.Equal(new[] { "A2", "ASSE2", "Strada secondaria" }, File.ReadAllLines(cd + "CDPaletteCivil.trac"));
            Assert.Equal("CD_PX", dwg.Ambiente);
            Assert.Equal("A2", dwg.AmbienteHandle);

            // another drawing becomes current: the toolbox lists its alignments
            string other = Path.Combine(Path.GetTempPath(), "dwg-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(other, @"<drawing><entity type='CDTRACCIATO' handle='T9'><pt>0,0</pt><pt>9,0</pt>
  <data code='22400'>VARIANTE</data><data code='22401'>2</data></entity></drawing>");
            // Host.Open makes another drawing current. The toolbox stays open and rebuilds its
            // list from the new drawing.
            Host.Open(other);
            Assert.True(road.PaletteSet.Visible);
            Assert.Equal(new[] { "VARIANTE" }, Combo(road));
            Close(road);
            // Closing the toolbox deletes the .trac file.
            Assert.False(File.Exists(cd + "CDPaletteCivil.trac"));
        }

        [Fact]
        public void OtherDrawings_OneWithNoRoadAlignmentKeepsNoneCurrent_TwoOfTheSameNameAreBothListed()
        {
            Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            Node(road, "sezpla");
            ListView lv = Dialogs.Find<ListView>(road, "lv_sez");
            // The section list of ASSE1 holds its two section lines, C1 and C2.
            Assert.Equal(2, lv.Items.Count);
            Func<string, string> file = xml =>
            {
                string f = Path.Combine(Path.GetTempPath(), "dwg-" + Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(f, "<drawing>" + xml + "</drawing>");
                return f;
            };

            Host.Open(file(@"<entity type='CDTRACCIATO' handle='F9'><pt>0,0</pt><pt>9,0</pt><data code='22400'>FERR9</data><data code='22401'>0</data></entity>"));
            // A drawing with only a rail alignment leaves the road combo and the section list
            // empty.
            Assert.Empty(Combo(road));
            Assert.Empty(lv.Items);
            Suite.Output.Clear();
            // With no alignment current, the zoom button sends nothing; Output was cleared just
            // before, so any command would show.
            Dialogs.Click(Node(road, "generale"), "b_zoom");
            Assert.Empty(Commands());

            Host.Open(file(@"<entity type='CDTRACCIATO' handle='T1'><pt>0,0</pt><pt>9,0</pt><data code='22400'>ASSE1</data><data code='22401'>2</data></entity>
  <entity type='CDTRACCIATO' handle='T2'><pt>0,5</pt><pt>9,5</pt><data code='22400'>ASSE1</data><data code='22401'>2</data></entity>
  <entity type='CDTRACCIATO' handle='T3'><pt>0,9</pt><pt>9,9</pt><data code='22400'>ASSE0</data><data code='22401'>2</data></entity>"));
            Assert.Equal(new[] { "ASSE0", "ASSE1", "ASSE1" }, Combo(road));
            // Index 2 is an ASSE1 entry. The zoom lands on 0,5 to 9,5, which are T2's extents, so
            // each entry is tied to its own entity and not looked up by name.
            Field<ToolStripComboBox>(road, "tscb_tracciati").SelectedIndex = 2;
            Dialogs.Click(Node(road, "generale"), "b_zoom");
            Assert.Equal("0,5,0 9,5,0", Host.Drawing.ViewMin + " " + Host.Drawing.ViewMax);
        }

        [Fact]
        public void DrawingClosedAfterAnotherBecameCurrent_ItsAlignmentsAreFreed_TheCurrentOnesKept()
        {
            Suite.Start(Drawing);
            string cd = Environment.GetEnvironmentVariable("CD_PATH") + Path.DirectorySeparatorChar;
            CDPaletteRoad road = Open("cdpalroad");
            // This keeps the alignment objects of the first drawing so the test can check them
            // after that drawing is destroyed.
            List<ITracciato> first = Field<Dictionary<IEntityIDMgd, ITracciato>>(road, "tracciati").Values.ToList();

            // as the CAD program does with two drawings open: the second becomes current, then the first is closed
            string other = Path.Combine(Path.GetTempPath(), "dwg-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(other, @"<drawing><block name='CD-RR1' base='0,0'><attdef tag='OBJ1'/></block>
  <entity type='CDTRACCIATO' handle='T9'><pt>0,0</pt><pt>9,0</pt><data code='22400'>VARIANTE</data><data code='22401'>2</data></entity>
  <entity type='INSERT' handle='R9' block='CD-RR1'><pt>0,500</pt><att tag='OBJ1'>VARIANTE</att></entity></drawing>");
            DocumentCollection dm = Autodesk.AutoCAD.ApplicationServices.Application.DocumentManager;
            Document closing = dm.MdiActiveDocument;
            // The Document constructor that wraps a loaded drawing is non-public, so Activator is
            // given the NonPublic binding flags.
            Document current = (Document)Activator.CreateInstance(typeof(Document), BindingFlags.NonPublic | BindingFlags.Instance,
                null, new object[] { CadHost.Drawing.Load(other) }, null);
            // The document events are invoked through their private delegate fields, because
            // events cannot be raised from outside the class.
            Action<string, EventArgs> raise = (name, e) =>
                ((Delegate)typeof(DocumentCollection).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dm)).DynamicInvoke(dm, e);
            // The active document is switched before any event fires, so handlers of
            // DocumentBecameCurrent already see the new drawing as current.
            typeof(DocumentCollection).GetProperty("MdiActiveDocument").SetValue(dm, current);
            raise("DocumentBecameCurrent", new DocumentCollectionEventArgs(current));
            raise("DocumentToBeDestroyed", new DocumentCollectionEventArgs(closing));
            raise("DocumentDestroyed", new DocumentDestroyedEventArgs(closing.Name));

            // After the first drawing is destroyed, every alignment taken from it has lost its
            // entity id.
            Assert.All(first, t => Assert.Null(t.getEntityID()));
            Assert.Equal(new[] { "VARIANTE" }, Combo(road));
            // The third line is empty because T9 has no description under code 22403.
            Assert.Equal(new[] { "T9", "VARIANTE", "" }, File.ReadAllLines(cd + "CDPaletteCivil.trac"));
            Node(road, "generale_prof");
            // The profile branch activates CD_RR on R9, the title block in the now current drawing
            // whose OBJ1 names VARIANTE.
            Assert.Equal("CD_RR R9", current.Database.Drawing.Ambiente + " " + current.Database.Drawing.AmbienteHandle);
        }

        [Fact]
        public void EveryButton_QueuesItsCommandOnTheCommandLine()
        {
            Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            Suite.Output.Clear();
            // These three buttons are left to their own tests below, where they zoom or open a
            // dialog or message box.
            string[] skip = { "b_zoom", "b_retini", "b_sezauterr" };
            foreach (string key in new[] { "generale", "vestizione", "analisi", "generale_prof", "vestizione_prof", "disegno",
                "sez_vest", "areevol", "stampe", "bim_generale", "bim_ifc", "bim_utilita" })
            {
                Control page = Node(road, key);
                // Find with false searches only the page's direct children. The [0] throws when a
                // page has no tbl_cmd table.
                foreach (Button b in page.Controls.Find("tbl_cmd", false)[0].Controls.OfType<Button>().Where(b => !skip.Contains(b.Name)))
                    b.PerformClick();
            }
            foreach (string b in new[] { "tsb_setvarcd", "tsb_cdgestdin", "tsb_vistadef" })
                Field<ToolStripButton>(road, b).PerformClick();
            string[] expected = {
                "cdsetroad", "trsel", "cdmpoly", "trselpoly", "cdplsez", "cdplsez1", "cdcalcsez", "cdcalcprof", "calcrot", "3dsezaut",
                "cd3dsa", "cdturnout", "cdturnoutedit", "cdqtr", "delquotatr", "ettotr", "delettotr", "cdnsez", "cdlabel", "creatav",
                "generalayout", "vertr", "cursc", "cdviewtr", "profs", "cdprsez", "cdprsez1", "cursc", "disprof", "quotapro", "propp",
                "sezaut", "aggsezaut", "selezobj", "cdsezpedit", "scotico", "infosezaut", "qs1", "cd-pline", "bonifica", "gradonatura",
                "dart", "areaglob", "areasez", "lineasez", "elsimid", "calcvol", "cdsesize", "_p", "creatav", "generalayout",
                "cdbimset", "cd3dobj", "cdbimmat", "cdbimclas", "cdbimspaces", "cdbimagg", "cddef3dobjs", "cddef3dobj", "cdbimpqman",
                "cdbimpqset", "cdsweepsez", "cdinsert3dobj", "cdbimvol", "cdbimsign", "cdifc", "cdimpifc", "cd3dftomesh", "cd3dftosolid",
                "cd3dftosolidthick", "cdloft", "cdvar", "cdgestdin", "vistadef" };
            // Both sides are sorted, so click order does not matter but counts do: cursc, creatav
            // and generalayout each appear twice.
            Assert.Equal(expected.OrderBy(s => s), Commands().OrderBy(s => s));
            // cdqtr is counted as queued even though the host does not know it, so the toolbox
            // sends it regardless.
            Assert.Contains("Unknown command \"CDQTR\".  Press F1 for help.", Suite.Output);
            Close(road);

            // the rail toolbox sends the rail variants and its own analyses; Pentametrazione sends nothing
            CDPaletteRoad rail = Open("cdpalrail");
            Suite.Output.Clear();
            foreach (string key in new[] { "generale", "analisi" })
                foreach (string b in new[] { "b_cdsetroad", "b_calcrot", "b_ancur", "b_corrtr", "b_cdrmconvert", "b_pentam" })
                    Node(rail, key).Controls.Find(b, true).OfType<Button>().FirstOrDefault()?.PerformClick();
            Assert.Equal(new[] { "cdsetrail", "calcelev", "ancur", "corrtr", "cdrmconvert" }, Commands());
        }

        [Fact]
        public void TreeBranches_ActivateTheirEnvironment_ZoomGoesToTheAlignment()
        {
            Drawing dwg = Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            Node(road, "root_sez");
            // The section branch activates CD_SE on title block B2 and moves the UCS origin to
            // B2's insertion point, 600,500.
            Assert.Equal("CD_SE B2 (600,500,0)", dwg.Ambiente + " " + dwg.AmbienteHandle + " (" + dwg.UcsOrigin + ")");
            Node(road, "generale_prof");
            Assert.Equal("CD_RR R1", dwg.Ambiente + " " + dwg.AmbienteHandle);
            Control generale = Node(road, "generale");
            Assert.Equal("CD_PX A1", dwg.Ambiente + " " + dwg.AmbienteHandle);

            Dialogs.Click(generale, "b_zoom");
            // The zoom fits A1's points, 0,0 to 100,100, and leaves A1 as the pick-first
            // selection.
            Assert.Equal("0,0,0 100,100,0", dwg.ViewMin + " " + dwg.ViewMax);
            Assert.Equal("A1", dwg.PickFirst.Single().Handle);

            // the profile title block erased (no refresh follows an erase): the profile activates nothing, the plan again after it
            dwg.Find("R1").Erased = true;
            Node(road, "root_sez");
            Node(road, "generale_prof");
            // With R1 erased, the profile branch activates nothing, so the CD_SE B2 set by the
            // section branch just before remains.
            Assert.Equal("CD_SE B2", dwg.Ambiente + " " + dwg.AmbienteHandle);
            Node(road, "generale");
            Assert.Equal("CD_PX A1", dwg.Ambiente + " " + dwg.AmbienteHandle);
            // another alignment chosen in the plan: its plan is activated; it has no section title block, so none is activated or recorded
            Field<ToolStripComboBox>(road, "tscb_tracciati").SelectedIndex = 1;
            // Picking A2 in the combo activates its plan at once, with no branch chosen.
            Assert.Equal("CD_PX A2", dwg.Ambiente + " " + dwg.AmbienteHandle);
            Node(road, "root_sez");
            Assert.Equal("CD_PX A2 CD_PX", dwg.Ambiente + " " + dwg.AmbienteHandle + " " + Field<object>(road, "currentAmbiente"));
        }

        [Fact]
        public void ZoomToAnAlignmentWithoutExtents_ReloadsOnceAndStops_AlsoWhenTheReloadFindsFewer()
        {
            Drawing dwg = Suite.Start(Drawing.Replace("</drawing>", @"<entity type='CDTRACCIATO' handle='A3'><pt>0,0</pt><pt>0,0</pt>
  <data code='22400'>ASSE3</data><data code='22401'>2</data></entity></drawing>"));
            CDPaletteRoad road = Open("cdpalroad");
            ToolStripComboBox cb = Field<ToolStripComboBox>(road, "tscb_tracciati");
            cb.SelectedIndex = 2;
            Control generale = Node(road, "generale");
            Suite.Output.Clear();
            Dialogs.Click(generale, "b_zoom");
            // The combo still shows ASSE3 after the reload.
            Assert.Equal("ASSE3", cb.Text);
            // The absence of "_zoom" shows that the reload was followed by no zoom and no second
            // reload.
            Assert.DoesNotContain("_zoom", Commands());

            // an alignment erased (no refresh follows an erase): the saved index is past the reloaded list
            cb.SelectedIndex = 2;
            dwg.Find("A1").Erased = true;
            Dialogs.Click(generale, "b_zoom");
            // After A1 is erased the reloaded list is shorter, so the saved index 2 no longer
            // fits. The toolbox ends on ASSE2 and zooms to A2's points, 0,100 to 100,100.
            Assert.Equal("ASSE2", cb.Text);
            Assert.Equal("0,100,0 100,100,0", dwg.ViewMin + " " + dwg.ViewMax);
        }

        [Fact]
        public void PlanSectionList_SortedByChainage_MenuZoomsActivatesAndEdits()
        {
            Drawing dwg = Suite.Start(Drawing);
            CDPaletteRoad road = Open("cdpalroad");
            Node(road, "sezpla");
            ListView lv = Dialogs.Find<ListView>(road, "lv_sez");
            // C2 comes before C1 in the drawing, yet the rows are ordered by chainage, 10 then 20.
            // The columns are the section name, the chainage with two decimals and the last xdata
            // string.
            Assert.Equal(new[] { "S1 10.00 E1", "S2 20.00 E1" },
                lv.Items.Cast<ListViewItem>().Select(i => string.Join(" ", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))));

            lv.Items[1].Selected = true;
            Field<ToolStripMenuItem>(road, "cmsi_zoom").PerformClick();
            // C2 runs from 20,-10 to 20,10, and the view adds 2 at each end in y, giving 20,-12 to
            // 20,12.
            Assert.Equal("20,-12,0 20,12,0", dwg.ViewMin + " " + dwg.ViewMax);
            Field<ToolStripMenuItem>(road, "cmsi_attivaSez").PerformClick();
            // Activating row S2 finds B2, the title block whose OBJ2 is S2.
            Assert.Equal("CD_SE B2", dwg.Ambiente + " " + dwg.AmbienteHandle);
            Field<ToolStripMenuItem>(road, "cmsi_cdplsez1").PerformClick();
            string handle = "";
            // GetAsciiHandle fills handle through its ref argument. C2 is the section line of the
            // selected row.
            CDPlSez1Command.LastSelectedId.GetAsciiHandle(ref handle);
            Assert.Equal("C2", handle);
            Assert.Equal("cdplsez1", Commands().Last());

            lv.Items[0].Selected = true;
            Field<ToolStripMenuItem>(road, "cmsi_zoomCartiglio").PerformClick();
            Assert.Equal("CD_PX", dwg.Ambiente);
            // B1 is inserted at 500,500 and its block line spans 60 by 30, so the block covers
            // 500..560 by 500..530. The view adds a tenth of each size at each side, 6 in x and 3
            // in y, giving 494,497 to 566,533.
            Assert.Equal("494,497,0 566,533,0", dwg.ViewMin + " " + dwg.ViewMax);

            // one section activated, then another: each is activated
            Field<ToolStripMenuItem>(road, "cmsi_attivaSez").PerformClick();
            lv.Items[1].Selected = true;
            Field<ToolStripMenuItem>(road, "cmsi_attivaSez").PerformClick();
            Assert.Equal("CD_SE B2", dwg.Ambiente + " " + dwg.AmbienteHandle);

            // a right click in the list opens the menu at the cursor
            ContextMenuStrip menu = Field<ContextMenuStrip>(road, "cms_lv_sez");
            // A right button press at client point 30,40 with one click and no wheel delta.
            Call(road, "Lv_sez_MouseDown", lv, new MouseEventArgs(MouseButtons.Right, 1, 30, 40, 0));
            // The menu's top-left corner is the click point converted from the list's client
            // coordinates to screen coordinates.
            Assert.Equal(lv.PointToScreen(new System.Drawing.Point(30, 40)), menu.Bounds.Location);
            menu.Close();
        }

        [Fact]
        public void SezautErrorReport_ListsTheCurrentAlignmentsErrors_DoubleClickZoomsTheTitleBlock()
        {
            Drawing dwg = Suite.Start(Drawing);
            // CD_PATH has no trailing separator, hence the leading slash.
            string file = Environment.GetEnvironmentVariable("CD_PATH") + "/LastSezAutErrors.txt";
            CDPaletteRoad road = Open("cdpalroad");
            Control page = Node(road, "disegno");
            ListBox lb = Dialogs.Find<ListBox>(page, "lb_err");

            // The report belongs to ASSE2 while ASSE1 is current, so the button only shows a
            // message box and the list stays empty.
            File.WriteAllText(file, "Tracciato ASSE2\nSezione n. S1: terreno mancante\n");
            using (Dialogs d = new Dialogs().On("CIVIL Design", f => f.Close()))
            {
                Dialogs.Click(page, "b_sezauterr");
                Assert.Equal(0, d.Pending);
            }
            Assert.Empty(lb.Items);

            File.WriteAllText(file, "Tracciato ASSE1\nSezione n. S1: terreno mancante\n");
            Dialogs.Click(page, "b_sezauterr");
            // The two items are a creation line followed by the report's section line.
            Assert.Equal(2, lb.Items.Count);
            Assert.StartsWith("Data di creazione: ", (string)lb.Items[0]);
            Assert.True(lb.Visible);
            lb.SelectedIndex = 1;
            Call(page, "Lb_err_DoubleClick", lb, EventArgs.Empty);
            // Double-clicking the S1 line zooms to B1, S1's title block, giving the same view as
            // the earlier B1 zoom.
            Assert.Equal("494,497,0 566,533,0", dwg.ViewMin + " " + dwg.ViewMax);

            // sezaut starts a new run: the old report is deleted
            Dialogs.Click(page, "b_sezaut");
            // Starting sezaut deletes the previous report.
            Assert.False(File.Exists(file));
        }

        [Fact]
        public void HatchStyles_OkSavesTheHtcFile_AppliesPatternsToPickedHatchesAndColoursToLayers()
        {
            Drawing dwg = Suite.Start(Drawing);
            string items = Environment.GetEnvironmentVariable("CD_PATH") + "/items/";
            Directory.CreateDirectory(items);
            // An .art file holds groups of three lines, a VOLUME tag, a code and a description, so
            // stradale defines A, B and C.
            File.WriteAllText(items + "stradale.art", "VOLUME\nA\nRilevato\nVOLUME\nB\nScotico\nVOLUME\nC\nPavimento\n");
            // an existing style keeps its rows, drops codes gone from the .art and adds new ones with the defaults
            File.WriteAllText(items + "stlt.art", "VOLUME\nA\nRilevato\nVOLUME\nN\nNuovo\n");
            // An .htc line is code;description;pattern;scale;angle;red;green;blue, as the
            // assertions below read it.
            File.WriteAllText(items + "stlt.htc", "Z;Vecchio;NET;1;0;1;2;3\nA;Rilevato;HEX;2;30;4;5;6\n");
            CDPaletteRoad road = Open("cdpalroad");
            Control page = Node(road, "areevol");

            List<string> stlt = null;
            List<bool> refused = new List<bool>();
            // WaitInput answers the hatch pick prompt with the handles H1 and H2. It is reset in
            // finally so later tests do not get this answer.
            Host.Commands.WaitInput = () => "H1 H2";
            try
            {
                using (Dialogs d = new Dialogs().On("Assegna retini Calcolo Aree", f =>
                {
                    ComboBox cb = Dialogs.Find<ComboBox>(f, "cb_art");
                    DataGridView dgv = Dialogs.Find<DataGridView>(f, "dgv");
                    cb.SelectedItem = "stlt";
                    // Columns 0, 2 and 5 are the code, the pattern and the scale. Z is dropped
                    // because stlt.art no longer lists it, and N is added with the DOTS 1
                    // defaults.
                    stlt = dgv.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[2].Value + " " + r.Cells[5].Value).ToList();
                    cb.SelectedItem = "stradale";
                    // Row 1 is code B.
                    dgv[2, 1].Value = "ANSI31";
                    // scale and angle are typed in the cell: a number is taken, other text keeps the user in the cell
                    foreach (string[] t in new[] { new[] { "5", "abc" }, new[] { "5", "0.5" }, new[] { "6", "90" } })
                    {
                        dgv.CurrentCell = dgv[int.Parse(t[0]), 1];
                        dgv.BeginEdit(true);
                        dgv.EditingControl.Text = t[1];
                        // EndEdit returns false when the typed text is refused. Here "abc" is
                        // refused, while 0.5 for the scale (column 5) and 90 for the angle (column
                        // 6) are taken.
                        refused.Add(!dgv.EndEdit());
                    }
                    Dialogs.Click(f, "b_ok");
                }))
                {
                    Dialogs.Click(page, "b_retini");
                    Assert.Equal(0, d.Pending);
                }
            }
            finally
            {
                Host.Commands.WaitInput = null;
            }
            Assert.Equal(new[] { "A HEX 2", "N DOTS 1" }, stlt);
            Assert.Equal(new[] { true, false, false }, refused);
            // Rows A and C keep their defaults. B carries the edits: ANSI31 at scale 0.5, angle 90
            // and colour 255,0,0.
            Assert.Equal(new[] { "A;Rilevato;GRAVEL;0.1;0;127;0;3", "B;Scotico;ANSI31;0.5;90;255;0;0", "C;Pavimento;SOLID;1;0;153;153;153" },
                File.ReadAllLines(items + "stradale.htc"));
            Entity h2 = dwg.Find("H2");
            // The angle is saved in degrees, but the hatch gets it in radians: 90° is π/2 under
            // code 52, with the scale 0.5 under code 41.
            Assert.Equal("ANSI31 0.5 " + Math.PI / 2, h2.Data[2] + " " + h2.Data[41] + " " + h2.Data[52]);
            // Each picked hatch takes the row of its own layer: H1 on CD-SA-A gets A's GRAVEL, H2
            // on CD-SA-B gets B's style, and layer CD-SA-B takes B's colour.
            Assert.Equal("GRAVEL", dwg.Find("H1").Data[2]);
            Assert.Equal("255,0,0", dwg.GetLayer("CD-SA-B").Rgb);
        }

        [Fact]
        public void EnglishLanguage_TranslatesTheToolbox()
        {
            Suite.Start(Drawing);
            // This language file is written before the toolbox opens, so the new toolbox is built
            // in English.
            File.WriteAllText(Environment.GetEnvironmentVariable("CD_PATH") + "/Language.set", "ENG\n");
            // The dictionary field is fetched before the try so the finally block can clear it
            // even if an assert fails.
            FieldInfo diz = typeof(TranslationManager).GetField("dizionario", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                CDPaletteRoad road = Open("cdpalroad");
                Assert.Equal("ROADS", road.PaletteName);
                TreeView tv = Dialogs.Find<TreeView>(road, "tv_commands");
                // The first root node, the fourth child of the first root and the fourth child of
                // the third root.
                Assert.Equal("Alignment Plan sections Printing", tv.Nodes[0].Text + " " + tv.Nodes[0].Nodes[3].Text + " " + tv.Nodes[2].Nodes[3].Text);
                Assert.Equal("Hatch management", Node(road, "areevol").Controls.Find("b_retini", true)[0].Text);
                // This button text starts with a line break.
                Assert.Equal("\nExport IFC model", Node(road, "bim_ifc").Controls.Find("b_cdifc", true)[0].Text);
            }
            finally
            {
                // the translator keeps its language for the session: back to Italian for the other tests
                ((System.Collections.IDictionary)diz.GetValue(null)).Clear();
                FieldInfo lingua = typeof(TranslationManager).GetField("lingua", BindingFlags.NonPublic | BindingFlags.Static);
                // Enum.ToObject builds the value 0 of the field's own enum type, which this file
                // does not reference by name.
                lingua.SetValue(null, Enum.ToObject(lingua.FieldType, 0));
            }
        }
    }
}
