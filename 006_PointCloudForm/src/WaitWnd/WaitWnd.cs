/*
 * Shows a message in a borderless, topmost, screen-centred window without blocking the caller.
 * Show closes any window it opened before, so each instance has at most one open. Close disposes
 * that window and clears the field, so Show can be called again.
 */
using System.Drawing;
using System.Windows.Forms;

namespace WaitWnd
{
    public enum GIF_TYPE { GIF_INFO }

    /// <summary>Finestra "attendere" non modale con un messaggio; si puo' mostrare di nuovo dopo Close.</summary>
    public class WaitWndFun
    {
        readonly string message;
        readonly Color back, fore;
        Form form;

        public WaitWndFun(string msg, GIF_TYPE type, Color backColor, Color foreColor)
        {
            message = msg;
            back = backColor;
            fore = foreColor;
        }

        public void Show()
        {
            // Closing first means a repeated Show replaces the earlier window instead of leaving
            // it open.
            Close();
            form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.CenterScreen,
                ShowInTaskbar = false,
                TopMost = true,
                BackColor = back,
                Size = new Size(260, 60),
                Text = message
            };
            form.Controls.Add(new Label { Text = message, ForeColor = fore, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            form.Show();
            // Refresh paints the label at once, even if the thread does not go back to the message
            // loop before its next task.
            form.Refresh();
        }

        public void Close()
        {
            // Close does nothing when no window is open, so it can be called any number of times.
            if (form == null)
                return;
            form.Close();
            form.Dispose();
            form = null;
        }
    }
}
