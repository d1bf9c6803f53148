/*
 * Drives the start module as a user would: the host starts on an XML drawing and an entity is
 * double-clicked. The menu that appears is found through Mono's internal tool strip list, and an
 * item is clicked by its text. Each test then checks the environment, handle and UCS origin left
 * on the drawing, the visible area, attributes changed through the host's input hook, and the
 * command text echoed to Suite.Output. Dispose resets the hook and closes open menus before the
 * next test.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CadHost;
using Quatania.CADInterfaceMgd;
using Quatania.CdinizMgd;
using Quatania.CDPlSez;
using Quatania.PaletteCivil;
using Quatania.ProjectManager;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>The start module, and the entity menu it shows on a double-click (part 001).</summary>
    public class StartModuleTests : IDisposable
    {
        /// <summary>
        /// B1 inserts CD-SE1, whose single line from 0,0 to 60,30 sets the block's extent. C1 and
        /// C2 are section lines whose xdata name ASSE1 with sections S1 and S9; only S1 has a title
        /// block, B1.
        /// </summary>
        const string Dwg = @"<drawing>
  <block name='CD-SE1' base='0,0'><entity type='LINE'><pt>0,0</pt><pt>60,30</pt></entity></block>
  <entity type='POLYLINE' handle='A1'><pt>0,0</pt><pt>100,0</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>1</i></xdata><data code='22400'>ASSE1</data><data code='22401'>2</data></entity>
  <entity type='INSERT' handle='B1' block='CD-SE1'><pt>500,500</pt>
    <att tag='OBJ1'>ASSE1</att><att tag='OBJ2'>S1</att><att tag='QRIF'>100</att><att tag='SCALAH'>100</att><att tag='SCALAV'>50</att></entity>
  <entity type='INSERT' handle='R1' block='CD-RR1'><pt>0,1000</pt><att tag='OBJ1'>ASSE1</att></entity>
  <entity type='INSERT' handle='P1' block='SEZPROF'><pt>50,1010</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>300</i><i code='1000'>ASSE1</i></xdata></entity>
  <entity type='LINE' handle='C1'><pt>10,-10</pt><pt>10,10</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>200</i><i code='1000'>ASSE1</i><i code='1040'>10</i><i code='1000'>S1</i><i code='1000'>E1</i></xdata></entity>
  <entity type='LINE' handle='C2'><pt>20,-10</pt><pt>20,10</pt>
    <xdata app='CD-CIVIL_DESIGN-CD-PD'><i code='1070'>200</i><i code='1000'>ASSE1</i><i code='1040'>20</i><i code='1000'>S9</i><i code='1000'>E1</i></xdata></entity>
</drawing>";

        /// <summary>The context menus on screen: Mono's ToolStripManager keeps every tool strip it made.</summary>
        static IEnumerable<ContextMenuStrip> ShownMenus()
        {
            // Entries whose target was collected yield null and are dropped by OfType. ToList
            // takes a snapshot, so Dispose can close menus while looping over the result.
            var strips = (List<WeakReference>)typeof(ToolStripManager).GetField("toolstrips", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            return strips.Select(w => w.Target).OfType<ContextMenuStrip>().Where(c => c.Visible).ToList();
        }

        static ContextMenuStrip ShownMenu()
        {
            // The last visible strip in the list is taken as the menu just shown, so the tests
            // close each menu before opening the next.
            return ShownMenus().LastOrDefault();
        }

        /// <summary>The user double-clicks the entity; returns the title of the menu shown, null when none.</summary>
        static string DoubleClick(Drawing dwg, string handle)
        {
            Host.DoubleClick(dwg.Find(handle));
            return ShownMenu()?.Items[0].Text;
        }

        /// <summary>Clicks the item of the shown menu (or of one of its submenus).</summary>
        static void Choose(string text)
        {
            ContextMenuStrip cms = ShownMenu();
            // Searches only the top level and one level of submenus; First throws when no item has
            // the text.
            ToolStripItem item = cms.Items.Cast<ToolStripItem>()
                .Concat(cms.Items.OfType<ToolStripMenuItem>().SelectMany(m => m.DropDownItems.Cast<ToolStripItem>()))
                .First(i => i.Text == text);
            item.PerformClick();
        }

        static string Commands()
        {
            // Strips the nine-character "Command: " prefix from each echoed line and joins the
            // commands in echo order.
            return string.Join(" ", Suite.Output.Where(l => l.StartsWith("Command: ")).Select(l => l.Substring(9)));
        }

        static string View(Drawing dwg)
        {
            return dwg.ViewMin + " " + dwg.ViewMax;
        }

        public void Dispose()
        {
            // xUnit disposes each test's instance afterwards, so a hook set by one test does not
            // answer prompts in the next.
            Host.Commands.WaitInput = null;
            foreach (ContextMenuStrip cms in ShownMenus())
                cms.Close();
        }

        /// <summary>The host loads the start module; a double-click shows the menu of the entity's kind.</summary>
        [Fact]
        public void DoubleClick_ShowsTheMenuOfTheEntitysKind()
        {
            Drawing dwg = Suite.Start(Dwg);
            Assert.True(CDProjectManager.IsCDInizializzato());
            Assert.True(Host.Commands.IsCommand("cdge"));

            Assert.Equal("CIVIL Design - Sezione", DoubleClick(dwg, "B1"));
            Assert.Equal(new[] { "Disegno", "Aree e Volumi" }, ShownMenu().Items.OfType<ToolStripMenuItem>().Select(m => m.Text));
            ShownMenu().Close();
            Assert.Equal("CIVIL Design - Profilo", DoubleClick(dwg, "R1"));
            ShownMenu().Close();
            Assert.Equal("Sezione planimetrica", DoubleClick(dwg, "C1"));
            ShownMenu().Close();
            Assert.Equal("Sezione profilo", DoubleClick(dwg, "P1"));
            ShownMenu().Close();
            Assert.Null(DoubleClick(dwg, "A1"));
        }

        [Fact]
        public void SectionTitleBlock_ItemsActivateItQueueCommandsChangeItsAttributesAndFindItsLine()
        {
            Drawing dwg = Suite.Start(Dwg);
            DoubleClick(dwg, "B1");
            Choose("Quota singola");
            // The item activates the section environment on B1, with B1's insertion point as
            // origin, before it queues qs1.
            Assert.Equal("CD_SE B1 (500,500,0)", dwg.Ambiente + " " + dwg.AmbienteHandle + " (" + dwg.UcsOrigin + ")");
            Assert.Equal("qs1", Commands());

            Host.Commands.WaitInput = () => "123.5";
            DoubleClick(dwg, "B1");
            Choose("Quota di riferimento");
            Assert.Equal("123.5", dwg.Find("B1").GetAttribute("QRIF").Value);

            Queue<string> answers = new Queue<string>(new[] { "250", "" });
            Host.Commands.WaitInput = () => answers.Dequeue();
            DoubleClick(dwg, "B1");
            Choose("Scale cartiglio");
            // The answer 250 sets SCALAH, and the empty second answer leaves SCALAV at 50.
            Assert.Equal("250 50", dwg.Find("B1").GetAttribute("SCALAH").Value + " " + dwg.Find("B1").GetAttribute("SCALAV").Value);

            DoubleClick(dwg, "B1");
            Choose("Cerca sezione planimetrica");
            Assert.Equal("CD_PX A1", dwg.Ambiente + " " + dwg.AmbienteHandle);
            // The view adds a tenth of each extent on both sides: C1 spans 20 in y, which gains 2
            // each way, and 0 in x, which gains nothing.
            Assert.Equal("10,-12,0 10,12,0", View(dwg));

            DoubleClick(dwg, "B1");
            Choose("Vista deformata");
            Assert.Equal("CD_SE", dwg.Ambiente);
            // By the same rule, B1's line from 500,500 to 560,530 is 60 wide and 30 high, so it
            // gains 6 and 3.
            Assert.Equal("494,497,0 566,533,0", View(dwg));

            // Clearing drops qs1, so only the command text of the next two items is compared.
            Suite.Output.Clear();
            DoubleClick(dwg, "B1");
            Choose("Ridimensiona cartiglio");
            DoubleClick(dwg, "B1");
            Choose("Definizione articoli");
            Assert.Equal("cdsesize _p dart", Commands());
        }

        [Fact]
        public void ProfileTitleBlock_ActivatesTheProfileBeforeItsCommands()
        {
            Drawing dwg = Suite.Start(Dwg);
            DoubleClick(dwg, "R1");
            Choose("Sezioni profilo");
            Assert.Equal("CD_RR R1", dwg.Ambiente + " " + dwg.AmbienteHandle);
            Assert.Equal("cdprsez", Commands());

            DoubleClick(dwg, "R1");
            Choose("Attiva Planimetria");
            Assert.Equal("CD_PX A1", dwg.Ambiente + " " + dwg.AmbienteHandle);
            // A1's 100-unit span in x gains 10 at each end.
            Assert.Equal("-10,0,0 110,0,0", View(dwg));
        }

        [Fact]
        public void SectionLines_EditFindTheirTitleBlockOrStartANewSection()
        {
            Drawing dwg = Suite.Start(Dwg);
            DoubleClick(dwg, "C1");
            Choose("Cerca cartiglio sezione");
            // C1's section S1 has B1 as its title block, so the view matches B1's deformed view.
            Assert.Equal("494,497,0 566,533,0", View(dwg));
            DoubleClick(dwg, "C1");
            Choose("Modifica sezione");
            string h = "";
            CDPlSez1Command.LastSelectedId.GetAsciiHandle(ref h);
            Assert.Equal("C1", h);
            DoubleClick(dwg, "C1");
            Choose("Nuova sezione");

            DoubleClick(dwg, "P1");
            Choose("Modifica sezione");
            CDPrSez1Command.LastSelectedId.GetAsciiHandle(ref h);
            Assert.Equal("P1", h);
            // The commands appear in the order the items were chosen: the zoom of the title-block
            // search, the edit and the new section on C1, then the edit on P1.
            Assert.Equal("_zoom cdplsez1 cdplsez1 cdprsez1", Commands());

            // a line whose title block is not in the drawing: a message, the view stays
            DoubleClick(dwg, "C2");
            Choose("Cerca cartiglio sezione");
            Assert.Contains("\nCartiglio della sezione S9 del tracciato ASSE1 non trovato.", Suite.Output);
            Assert.Equal("494,497,0 566,533,0", View(dwg));
        }

        [Fact]
        public void TitleBlockValues_CancelOrEmptyAnswerKeepsThem_MissingAttributeIsReported()
        {
            Drawing dwg = Suite.Start(Dwg);
            Host.Commands.WaitInput = () => null;
            DoubleClick(dwg, "B1");
            Choose("Quota di riferimento");
            Host.Commands.WaitInput = () => "";
            DoubleClick(dwg, "B1");
            Choose("Quota di riferimento");
            // A null answer and an empty one both leave the original 100.
            Assert.Equal("100", dwg.Find("B1").GetAttribute("QRIF").Value);

            DoubleClick(dwg, "R1");
            Choose("Modifica scale");
            // R1 has only OBJ1, so the scale change stops at SCALAH.
            Assert.Contains("\nIl cartiglio non ha l'attributo SCALAH.", Suite.Output);
        }

        /// <summary>Outside callers: the plan with no title block, and any command text.</summary>
        [Fact]
        public void OutsideCallers_ActivateThePlanWithoutATitleBlock_AndQueueCommands()
        {
            Drawing dwg = Suite.Start(Dwg);
            dwg.Ambiente = "CD_SE";
            TranslationManager diz = new TranslationManager();
            IEntityIDMgd line = CADFactoryMgd.CADFactory.GetEntityID(new Autodesk.AutoCAD.DatabaseServices.ObjectId(dwg.Find("C1")));
            // The menu is built directly for a plan section line, and its handlers are called with
            // a null sender; starting from CD_SE makes the switch to the plan visible.
            CdEntityMenu menu = new CdEntityMenu(CdEntityMenu.TIPO_ENT.SEZ_PLAN, line, diz);
            menu.CME_AttivaPlanimetria_Click(null, EventArgs.Empty);
            Assert.Equal("CD_PX", dwg.Ambiente);
            // No title block is involved, so the environment's handle stays empty.
            Assert.Equal("", dwg.AmbienteHandle);
            menu.CME_Command(null, EventArgs.Empty, "cdqtr");
            Assert.Equal("cdqtr", Commands());
        }
    }
}
