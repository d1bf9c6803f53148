using System.Windows.Forms;
using CadHost;
using Quatania.ge_exp;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    public class GeExpTests
    {
        /// <summary>
        /// cdge from the host: "..." fills the origin system and the elevation model from the
        /// choosers, OK keeps the choice and the altitude mode, and the next cdge shows them again;
        /// Annulla keeps the previous choice.
        /// </summary>
        [Fact]
        public void Cdge_ChoiceIsKeptForTheNextCall()
        {
            Suite.Start();
            string shown = null;
            using (Dialogs d = new Dialogs()
                .On("Sistema di origine", f => Dialogs.Click(f, "button_sist"))
                .On("Sistema cartografico", f =>
                {
                    Dialogs.Find<ListBox>(f, "lista").SelectedIndex = 2;
                    Dialogs.Click(f, "ok");
                })
                .On("Sistema di origine", f => Dialogs.Click(f, "button_geoid"))
                .On("Modello delle quote", f => Quote(f, 3))
                .On("Sistema di origine", f =>
                {
                    shown = Dialogs.Find<TextBox>(f, "textBox_cart_origin").Text;
                    Dialogs.Find<RadioButton>(f, "radioBut_2d3d").PerformClick();
                    Dialogs.Click(f, "button_ok");
                }))
            {
                Host.Commands.Submit("cdge\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("Monte Mario / Italy zone 2", shown);
            Assert.Equal("EPSG:3004", Main._originCartSystCode);

            bool mode2d3d = false;
            using (Dialogs d = new Dialogs().On("Sistema di origine", f =>
                {
                    shown = Dialogs.Find<TextBox>(f, "textBox_cart_origin").Text;
                    mode2d3d = Dialogs.Find<RadioButton>(f, "radioBut_2d3d").Checked;
                    Dialogs.Click(f, "button_geoid");
                })
                .On("Modello delle quote", f => Quote(f, 1))
                .On("Sistema di origine", f => Dialogs.Click(f, "button_cancel")))
            {
                Host.Commands.Submit("cdge\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("Monte Mario / Italy zone 2", shown);
            Assert.True(mode2d3d);
            // the elevation model chosen before Annulla is dropped
            Assert.Equal("ITALGEO2005", Main._originGeoidCode.ToString());
        }

        /// <summary>The elevation model chooser: pick a row, OK.</summary>
        static void Quote(Form f, int riga)
        {
            Dialogs.Find<ListBox>(f, "lista").SelectedIndex = riga;
            Dialogs.Click(f, "ok");
        }
    }
}
