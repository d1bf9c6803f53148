/*
 * Drives the survey-point commands INSPNT2, cdmodpnt and PNTSOST2 through the host against a small
 * drawing fixture, answering each modal form with a Dialogs chain and then checking the resulting
 * entities. Each test starts a fresh drawing from Piani, registers form handlers in the order the
 * forms are expected to appear, submits a command script with its picks, and asserts that Pending
 * is zero. Punti reads the points of a plan, Att reads an attribute by tag, Testo fills a text
 * box, and Simbolo appends the symbol-picker answer to a chain. Values captured inside handlers
 * are asserted only after the using block has closed.
 */
using System.Linq;
using System.Windows.Forms;
using CadHost;
using CDPuntiMGD;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>Part 003: survey points (INSPNT2, cdmodpnt, PNTSOST2) run from the host.</summary>
    public class PuntiTests
    {
        /// <summary>
        /// In this fixture RILIEVO holds names 12 and 3 and STRADA holds P40a, so their numeric
        /// parts give last numbers 12 and 40. The three POINTs carry Z values 101.5 to 103.5. The
        /// two RIL blocks keep their elevation in a tag, B2 with a decimal comma. B3 is a block of
        /// another name and must survive the block replacement.
        /// </summary>
        const string Piani = @"<drawing>
  <block name='CDPQ_1'><attdef tag='NOME'/><attdef tag='QUOTA'/><attdef tag='CODICE'/><attdef tag='DESCRIZIONE'/></block>
  <entity type='INSERT' handle='A1' block='CDPQ_1' layer='CD-PQ-RILIEVO'><pt>0,0,10</pt>
    <att tag='NOME'>12</att><att tag='QUOTA'>10.00</att><att tag='CODICE'>CH</att><att tag='DESCRIZIONE'>chiusino</att></entity>
  <entity type='INSERT' handle='A2' block='CDPQ_1' layer='CD-PQ-RILIEVO'><pt>1,0,10</pt>
    <att tag='NOME'>3</att><att tag='QUOTA'>10.00</att><att tag='CODICE'></att><att tag='DESCRIZIONE'></att></entity>
  <entity type='INSERT' handle='A3' block='CDPQ_1' layer='CD-PQ-STRADA'><pt>5,0,11</pt>
    <att tag='NOME'>P40a</att><att tag='QUOTA'>11.00</att><att tag='CODICE'></att><att tag='DESCRIZIONE'></att></entity>
  <entity type='POINT' handle='C1'><pt>1,1,101.5</pt></entity>
  <entity type='POINT' handle='C2'><pt>2,2,102.5</pt></entity>
  <entity type='POINT' handle='C3'><pt>3,3,103.5</pt></entity>
  <entity type='INSERT' handle='B1' block='RIL'><pt>7,7,0</pt><att tag='NUM'>101</att><att tag='Z'>55.25</att><att tag='COD'>SP</att><att tag='DESC'>spigolo</att></entity>
  <entity type='INSERT' handle='B2' block='RIL'><pt>8,8,0</pt><att tag='NUM'>102</att><att tag='Z'>56,75</att><att tag='COD'>MU</att><att tag='DESC'>muro</att></entity>
  <entity type='INSERT' handle='B3' block='ALTRO'><pt>9,9,0</pt></entity>
</drawing>";

        /// <summary>
        /// The points of a plan are the live INSERTs on layer CD-PQ- plus the plan name, kept in
        /// drawing order. Skip(1) therefore drops the one pre-existing STRADA point, and Last()
        /// gives the newest insert.
        /// </summary>
        static Entity[] Punti(Drawing dwg, string piano)
        {
            return dwg.Entities.Where(e => !e.Erased && e.Type == "INSERT" && e.Layer == "CD-PQ-" + piano).ToArray();
        }

        static string Att(Entity e, string tag)
        {
            return e.GetAttribute(tag).Value;
        }

        static void Testo(Form f, string nome, string testo)
        {
            Dialogs.Find<TextBox>(f, nome).Text = testo;
        }

        /// <summary>The symbol picker opened by the button: choose the cell of the symbol, OK.</summary>
        static Dialogs Simbolo(Dialogs d, string codice)
        {
            // Adds the handler for the symbol picker after the handler of the form whose b_simbolo
            // click opens it.
            return d.On("Simbolo del punto", f =>
            {
                DataGridView g = Dialogs.Find<DataGridView>(f, "dgv_simboli");
                // The cell is found by its Tag across all rows and columns. First throws if no
                // cell carries that code, which fails the test.
                g.CurrentCell = g.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => (string)c.Tag == codice);
                Dialogs.Click(f, "b_OK");
            });
        }

        /// <summary>
        /// The proposed name is the highest numeric part in the plan plus one. RILIEVO holds 12 and
        /// 3, so it proposes 13; STRADA holds P40a, so it proposes 41. Switching plans in cb_piani
        /// refreshes tb_nome.
        /// </summary>
        [Fact]
        public void Inspnt2_ProposesThePlansNextNumber_InsertsAContinuousRunWithCodeSymbolAndElevation()
        {
            Drawing dwg = Suite.Start(Piani);
            string rilievo = null, strada = null;
            using (Dialogs d = Simbolo(new Dialogs().On("Inserisci punto/i", f =>
                {
                    ComboBox piani = Dialogs.Find<ComboBox>(f, "cb_piani");
                    piani.SelectedItem = "RILIEVO";
                    rilievo = Dialogs.Find<TextBox>(f, "tb_nome").Text;
                    piani.SelectedItem = "STRADA";
                    strada = Dialogs.Find<TextBox>(f, "tb_nome").Text;
                    Testo(f, "tb_prefisso", "");
                    Testo(f, "tb_suffisso", "");
                    Testo(f, "tb_codice", "CH");
                    Testo(f, "tb_descrizione", "");
                    Dialogs.Click(f, "b_simbolo");
                    // With ck_quota cleared, the typed elevation replaces the Z of each pick.
                    // ToString writes it with the current culture's decimal separator, as a user
                    // would type it.
                    Dialogs.Find<CheckBox>(f, "ck_quota").Checked = false;
                    Testo(f, "tb_quota", (123.456).ToString());
                    Dialogs.Click(f, "b_OKcontinuo");
                }), "B"))
            {
                // Two picks followed by an empty line that ends the run. The second pick has no Z
                // but still gets 123.456, and the two points are named 41 and 42.
                Host.Commands.Submit("INSPNT2\n10,20,5\n30,40\n\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("13", rilievo);
            Assert.Equal("41", strada);
            Entity[] nuovi = Punti(dwg, "STRADA").Skip(1).ToArray();
            Assert.Equal(new[] { "41", "42" }, nuovi.Select(e => Att(e, "NOME")));
            Assert.All(nuovi, e =>
            {
                Assert.Equal("CDPQ_B", e.BlockName);
                // The geometry keeps the full 123.456, while the QUOTA text is rounded to two
                // decimals, giving 123.46.
                Assert.Equal(123.456, e.Points[0].Z);
                Assert.Equal("123.46", Att(e, "QUOTA"));
                Assert.Equal("CH", Att(e, "CODICE"));
            });
            // The second point lies at the second pick, 30,40.
            Assert.Equal(30, nuovi[1].Points[0].X);
        }

        /// <summary>A continuous run needs a numeric name; a single point takes its elevation from the pick.</summary>
        [Fact]
        public void Inspnt2_NonNumericNameIsRefusedForTheRun_SinglePointTakesTheZOfThePick()
        {
            Drawing dwg = Suite.Start(Piani);
            bool aperto = false;
            int punti = 0;
            using (Dialogs d = new Dialogs().On("Inserisci punto/i", f =>
                {
                    // P41 is not numeric, so the continuous run is refused with the warning closed
                    // below. The form stays visible, and the plans still hold only the fixture's 3
                    // points.
                    Testo(f, "tb_nome", "P41");
                    Dialogs.Click(f, "b_OKcontinuo");
                    aperto = f.Visible;
                    punti = Punti(dwg, "RILIEVO").Length + Punti(dwg, "STRADA").Length;
                    // the refused run leaves the single insertion of the same name possible
                    Dialogs.Find<ComboBox>(f, "cb_piani").SelectedItem = "RILIEVO";
                    Testo(f, "tb_prefisso", "");
                    Testo(f, "tb_suffisso", "");
                    Testo(f, "tb_nome", "P41");
                    Dialogs.Click(f, "b_OKsingolo");
                }).On("Attenzione!", f => f.Close()))
            {
                // The single insertion needs one pick, and its Z of 9.5 becomes the elevation,
                // written as 9.50.
                Host.Commands.Submit("INSPNT2\n7,8,9.5\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.True(aperto);
            Assert.Equal(3, punti);
            Entity p = Punti(dwg, "RILIEVO").Last();
            Assert.Equal("P41", Att(p, "NOME"));
            Assert.Equal(9.5, p.Points[0].Z);
            Assert.Equal("9.50", Att(p, "QUOTA"));
        }

        [Fact]
        public void Cdmodpnt_ShowsThePickedPoint_ItsBlockAndAttributesChange()
        {
            Drawing dwg = Suite.Start(Piani);
            string nome = null, quota = null, piano = null;
            using (Dialogs d = Simbolo(new Dialogs().On("Modifica punto", f =>
                {
                    nome = Dialogs.Find<TextBox>(f, "tb_nome").Text;
                    quota = Dialogs.Find<TextBox>(f, "tb_quota").Text;
                    piano = Dialogs.Find<Label>(f, "labelPianoQuotato").Text;
                    // Name, code, elevation and symbol are changed, but the description is left
                    // alone and must carry over.
                    Testo(f, "tb_nome", "12bis");
                    Testo(f, "tb_codice", "PZ");
                    Testo(f, "tb_quota", (11.5).ToString());
                    Dialogs.Click(f, "b_simbolo");
                    Dialogs.Click(f, "b_OKsingolo");
                }), "C"))
            {
                // The point to modify is picked by its handle, A1.
                Host.Commands.Submit("cdmodpnt\nA1\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("12", nome);
            // The elevation is shown formatted in the current culture, so 10.0 is compared through
            // ToString.
            Assert.Equal((10.0).ToString(), quota);
            Assert.Equal("Piano quotato: RILIEVO", piano);
            // The point is replaced rather than edited: A1 disappears and a CDPQ_C insert takes
            // its place. The new insert keeps X and Y at 0,0 and takes Z 11.5. Its attribute
            // values come in the attdef order NOME, QUOTA, CODICE, DESCRIZIONE.
            Assert.Null(dwg.Find("A1"));
            Entity p = Punti(dwg, "RILIEVO").Last();
            Assert.Equal("CDPQ_C", p.BlockName);
            Assert.Equal("0,0,11.5", p.Points[0].ToString());
            Assert.Equal(new[] { "12bis", "11.50", "PZ", "chiusino" }, p.Attributes.Select(a => a.Value));
        }

        /// <summary>Plain POINTs become numbered suite points of a new plan, whose name must be typed.</summary>
        [Fact]
        public void Pntsost2_PointsBecomeNumberedPointsOfANewPlan()
        {
            Drawing dwg = Suite.Start(Piani);
            using (Dialogs d = new Dialogs().On("Sostituisci Punti", f =>
                {
                    // rb_pnt selects plain POINTs as the source, with numbering from 5 and prefix
                    // Q. The first OK comes before tb_nomepiano is filled and meets the warning
                    // handled below. The second OK goes through with the name NUOVO.
                    Dialogs.Find<RadioButton>(f, "rb_pnt").Checked = true;
                    Testo(f, "tbp_numini", "5");
                    Testo(f, "tbp_pref", "Q");
                    Testo(f, "tbp_codice", "PT");
                    Dialogs.Click(f, "b_OK");
                    Testo(f, "tb_nomepiano", "NUOVO");
                    Dialogs.Click(f, "b_OK");
                }).On("Attenzione!", f => f.Close()))
            {
                Host.Commands.Submit("PNTSOST2\n");
                Assert.Equal(0, d.Pending);
            }
            // The three POINTs, in drawing order, become Q5, Q6 and Q7. Each keeps its own Z, and
            // the command reports the count.
            Assert.DoesNotContain(dwg.Entities, e => !e.Erased && e.Type == "POINT");
            Entity[] nuovi = Punti(dwg, "NUOVO");
            Assert.Equal(new[] { "Q5", "Q6", "Q7" }, nuovi.Select(e => Att(e, "NOME")));
            Assert.Equal(new[] { 101.5, 102.5, 103.5 }, nuovi.Select(e => e.Points[0].Z));
            Assert.All(nuovi, e => Assert.Equal("PT", Att(e, "CODICE")));
            Assert.Contains("Punti sostituiti: 3", Suite.Output);
        }

        /// <summary>
        /// The picked block's tags fill the mapping lists; every instance of that block becomes a
        /// point of the chosen existing plan with the mapped name, elevation and code.
        /// </summary>
        [Fact]
        public void Pntsost2_BlocksWithAttributesAreMappedToPointsOfAnExistingPlan()
        {
            Drawing dwg = Suite.Start(Piani);
            string[] voci = null;
            using (Dialogs d = new Dialogs().On("Sostituisci Punti", f =>
                {
                    Dialogs.Find<ComboBox>(f, "cb_piani").SelectedItem = "STRADA";
                    Dialogs.Click(f, "b_OK");
                    Dialogs.Click(f, "b_blkselect");
                    // The mapping lists start with a Nessuna Corrispondenza entry, followed by the
                    // picked block's tags. Indices 1, 2 and 3 therefore map NUM, Z and COD, while
                    // DESC stays unmapped and DESCRIZIONE comes out empty.
                    voci = Dialogs.Find<ComboBox>(f, "cbb_nome").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                    Dialogs.Find<ComboBox>(f, "cbb_nome").SelectedIndex = 1;
                    Dialogs.Find<ComboBox>(f, "cbb_quota").SelectedIndex = 2;
                    Dialogs.Find<ComboBox>(f, "cbb_codice").SelectedIndex = 3;
                    Dialogs.Click(f, "b_OK");
                }).On("Attenzione!", f => f.Close()))
            {
                // B1 is the block pick. Each RIL insert is replaced, so B2 goes as well, while B3
                // of block ALTRO remains.
                Host.Commands.Submit("PNTSOST2\nB1\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal(new[] { "Nessuna Corrispondenza", "NUM", "Z", "COD", "DESC" }, voci);
            Assert.Null(dwg.Find("B1"));
            Assert.Null(dwg.Find("B2"));
            Assert.NotNull(dwg.Find("B3"));
            Entity[] nuovi = Punti(dwg, "STRADA").Skip(1).ToArray();
            Assert.Equal(new[] { "101", "102" }, nuovi.Select(e => Att(e, "NOME")));
            // The value 56,75, written with a decimal comma, is read as 56.75.
            Assert.Equal(new[] { 55.25, 56.75 }, nuovi.Select(e => e.Points[0].Z));
            Assert.Equal(new[] { "SP", "MU" }, nuovi.Select(e => Att(e, "CODICE")));
            Assert.Equal(new[] { "", "" }, nuovi.Select(e => Att(e, "DESCRIZIONE")));
        }

        [Fact]
        public void NuovoPiano_RefusesAnEmptyNameAndADash_AddsTheNewPlan()
        {
            Suite.Start(Piani);
            object scelto = null;
            string nome = null;
            DrawUtlity du = null;
            using (Dialogs d = new Dialogs().On("Inserisci punto/i", f =>
                {
                    // b_nuovo opens the new-plan form three times in this chain. An empty name and
                    // a-b each raise a warning, and NUOVO is accepted. b_annulla then closes the
                    // insert form without inserting anything.
                    Dialogs.Click(f, "b_nuovo");
                    scelto = Dialogs.Find<ComboBox>(f, "cb_piani").SelectedItem;
                    nome = Dialogs.Find<TextBox>(f, "tb_nome").Text;
                    du = ((FormInspnt)f).DrawUtils;
                    Dialogs.Click(f, "b_annulla");
                })
                .On("Nuovo Piano Quotato", f => Dialogs.Click(f, "b_OK"))
                .On("Attenzione!", f => f.Close())
                .On("Nuovo Piano Quotato", f => { Testo(f, "tb_nuovo", "a-b"); Dialogs.Click(f, "b_OK"); })
                .On("Attenzione!", f => f.Close())
                .On("Nuovo Piano Quotato", f => { Testo(f, "tb_nuovo", "NUOVO"); Dialogs.Click(f, "b_OK"); }))
            {
                Host.Commands.Submit("INSPNT2\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("NUOVO", scelto);
            // A new plan has a last number of 0, so the proposed name is 1.
            Assert.Equal("1", nome);
            Assert.Equal(new[] { "RILIEVO", "STRADA", "NUOVO" }, du.ElencoPianiQuotati);
            // The plan list grows by appending: the new plan's last number is 0, after 12 and 40
            // from the fixture.
            Assert.Equal(new[] { 12, 40, 0 }, du.LastPointPianiQuotati);
        }

        /// <summary>The help button starts &lt;CD&gt;cdhelp.exe; its absence is swallowed and the dialog stays usable.</summary>
        [Fact]
        public void Help_WithoutTheHelpProgram_TheDialogStaysOpen()
        {
            Drawing dwg = Suite.Start(Piani);
            bool aperto = false;
            using (Dialogs d = new Dialogs().On("Sostituisci Punti", f =>
                {
                    // After the help click, the form must still be visible and no output line may
                    // start with Error.
                    Dialogs.Click(f, "b_help");
                    aperto = f.Visible;
                    Dialogs.Click(f, "c_cancel");
                }))
            {
                Host.Commands.Submit("PNTSOST2\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.True(aperto);
            Assert.DoesNotContain(Suite.Output, l => l.StartsWith("Error"));
            // Cancelling leaves the three POINTs untouched.
            Assert.Equal(3, dwg.Entities.Count(e => !e.Erased && e.Type == "POINT"));
        }
    }
}
