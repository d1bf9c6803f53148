/*
 * Replaces control texts with their TranslationManager lookup, keeping any text with no match
 * unchanged.
 */
using System.Windows.Forms;

namespace Quatania.PaletteCivil
{
  public static class TranslateForm
  {
    public static void Translate(Control.ControlCollection controls, TranslationManager diz)
    {
      foreach (Control c in controls)
      {
        c.Text = diz.TrMsg(c.Text);
        // Recursing into each child collection reaches controls nested at any depth.
        Translate(c.Controls, diz);
      }
    }

    public static void Translate(ToolStrip cms, TranslationManager diz)
    {
      // Only the strip's direct items are visited.
      foreach (ToolStripItem c in cms.Items)
      {
        c.Text = diz.TrMsg(c.Text);
      }
    }
  }
}
