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
        /// cdge from the host: "..." fills the origin system from the chooser, OK keeps the
        /// choice and the altitude mode, and the next cdge shows them again.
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
                    Dialogs.Click(f, "button_cancel");
                }))
            {
                Host.Commands.Submit("cdge\n");
                Assert.Equal(0, d.Pending);
            }
            Assert.Equal("Monte Mario / Italy zone 2", shown);
            Assert.True(mode2d3d);
        }
    }
}
