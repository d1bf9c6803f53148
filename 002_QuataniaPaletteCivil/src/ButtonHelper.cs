/*
 * Gives WinForms buttons a flat, stretched-texture style with a hover effect. Define applies the
 * resting look and wires the two mouse handlers. The handlers switch between the hover and resting
 * textures, border widths and text colors, taking the border color and hover text color from
 * CDPaletteCommand.
 */
using System;
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
    public static class ButtonHelper
    {


        private static System.Drawing.Color foreColor = System.Drawing.Color.Black;
        public static void Define(System.Windows.Forms.Button button)
        {
            button.BackgroundImage = PaletteCivil.Properties.Resources.texture;
            button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            button.FlatAppearance.BorderColor = CDPaletteCommand.BgColor2;
            button.ForeColor = foreColor;
            // Each Define call adds the handlers again, so a button defined twice runs each
            // handler twice per event.
            button.MouseMove += Button_MouseMove;
            button.MouseLeave += Button_MouseLeave;
        }
        public static void Button_MouseMove(object sender, EventArgs e)
        {
            // The handlers expect a Button sender; any other control leaves b null before it is
            // dereferenced.
            Button? b = sender as Button;

            b!.FlatAppearance.BorderSize = 2;
            b.FlatAppearance.BorderColor = CDPaletteCommand.BgColor2;
            b.BackgroundImage = PaletteCivil.Properties.Resources.texture_hover;
            b.ForeColor = CDPaletteCommand.FgColor;
        }

        public static void Button_MouseLeave(object sender, EventArgs e)
        {
            Button? b = sender as Button;

            b!.FlatAppearance.BorderSize = 1;
            b.FlatAppearance.BorderColor = CDPaletteCommand.BgColor2;
            b.BackgroundImage = PaletteCivil.Properties.Resources.texture;
            b.ForeColor = foreColor;
        }
    }
}
