using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Quatania.Tests.Helpers
{
    /// <summary>
    /// Answers the dialogs that a job opens, as the user would: each step waits for a shown form
    /// whose title matches and acts on it. Past the deadline every open dialog is closed, so a
    /// test fails instead of hanging.
    /// </summary>
    public sealed class Dialogs : IDisposable
    {
        readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
        readonly Timer timer = new Timer { Interval = 100 };
        readonly DateTime deadline = DateTime.Now.AddSeconds(30);

        public Dialogs()
        {
            timer.Tick += Tick;
            timer.Start();
        }

        /// <summary>When a form titled <paramref name="title"/> is shown, do <paramref name="act"/>.</summary>
        public Dialogs On(string title, Action<Form> act)
        {
            steps.Enqueue(new KeyValuePair<string, Action<Form>>(title, act));
            return this;
        }

        public int Pending { get { return steps.Count; } }

        void Tick(object sender, EventArgs e)
        {
            if (DateTime.Now > deadline)
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                    f.Close();
                return;
            }
            if (steps.Count == 0)
                return;
            Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && f.Text == steps.Peek().Key);
            if (form == null)
                return;
            Action<Form> act = steps.Dequeue().Value;
            form.BeginInvoke((Action)(() => act(form)));
        }

        public static T Find<T>(Control root, string name) where T : Control
        {
            return root.Controls.Find(name, true).OfType<T>().First();
        }

        public static void Click(Control root, string name)
        {
            Find<Button>(root, name).PerformClick();
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }
}
