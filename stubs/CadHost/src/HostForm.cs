// Stand-in for the CAD program's window: the entity list of the drawing (double-click = the
// user double-clicks that entity), the command-line history and the command line.
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CadHost
{
    public class HostForm : Form
    {
        readonly ListView entities = new ListView();
        readonly TextBox history = new TextBox();
        readonly TextBox commandLine = new TextBox();
        readonly Label prompt = new Label();
        string typed;
        bool waiting;
        bool closed;

        public HostForm()
        {
            Text = "CadHost";
            ClientSize = new Size(900, 560);

            entities.View = View.Details;
            entities.FullRowSelect = true;
            entities.Dock = DockStyle.Left;
            entities.Width = 420;
            entities.Columns.Add("Handle", 60);
            entities.Columns.Add("Type", 90);
            entities.Columns.Add("Layer", 120);
            entities.Columns.Add("Block", 120);
            entities.DoubleClick += (s, e) =>
            {
                if (entities.SelectedItems.Count == 1 && !Host.Commands.IsRunning)
                {
                    Host.DoubleClick((Entity)entities.SelectedItems[0].Tag);
                    RefreshEntities();
                }
            };

            history.Multiline = true;
            history.ReadOnly = true;
            history.BackColor = Color.White;
            history.ForeColor = Color.Black;
            history.ScrollBars = ScrollBars.Vertical;
            history.Dock = DockStyle.Fill;
            history.Font = new Font(FontFamily.GenericMonospace, 9);

            Panel bottom = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            prompt.Text = "Command:";
            prompt.Dock = DockStyle.Left;
            prompt.Width = 80;
            commandLine.Dock = DockStyle.Fill;
            commandLine.KeyDown += CommandLine_KeyDown;
            bottom.Controls.Add(commandLine);
            bottom.Controls.Add(prompt);

            Controls.Add(history);
            Controls.Add(entities);
            Controls.Add(bottom);

            Host.Commands.Output += Write;
            Host.Commands.CommandEnded += name => RefreshEntities();
            Host.Commands.WaitInput = WaitInput;
            Host.Quit += () => BeginInvoke((Action)Close);
            FormClosed += (s, e) => closed = true;
            Shown += (s, e) =>
            {
                RefreshEntities();
                commandLine.Focus();
            };
        }

        void Write(string text)
        {
            foreach (string line in text.Replace("\r", "").Split('\n').Where(l => l != ""))
            {
                history.AppendText(line + Environment.NewLine);
                Console.WriteLine(line);
            }
        }

        public void RefreshEntities()
        {
            Drawing dwg = Host.Drawing;
            Text = "CadHost - " + (dwg?.FileName ?? "");
            entities.BeginUpdate();
            entities.Items.Clear();
            if (dwg != null)
                foreach (Entity e in dwg.Entities.Where(en => !en.Erased))
                    entities.Items.Add(new ListViewItem(new[] { e.Handle, e.Type, e.Layer, e.BlockName ?? "" }) { Tag = e });
            entities.EndUpdate();
        }

        void CommandLine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
                typed = CommandLine.ESC;
            else if (e.KeyCode == Keys.Enter)
                typed = commandLine.Text;
            else
                return;
            e.SuppressKeyPress = true;
            commandLine.Text = "";
            if (waiting)
                return;
            string line = typed;
            typed = null;
            Host.Commands.Submit(line + "\n");
            RefreshEntities();
        }

        /// <summary>A prompt with no queued input waits for the user's line.</summary>
        string WaitInput()
        {
            if (closed)
                return null;
            waiting = true;
            typed = null;
            prompt.Text = ">";
            // a prompt takes input even while a suite dialog (hidden for the pick) is modal: Mono's
            // ShowDialog clears Enabled of the other windows and its modal loop also disables them natively
            bool enabled = Enabled;
            Enabled = true;
            Type xplat = typeof(Form).Assembly.GetType("System.Windows.Forms.XplatUI");
            MethodInfo enable = xplat.GetMethod("EnableWindow", BindingFlags.NonPublic | BindingFlags.Static);
            object handle = Handle;
            object native = xplat.GetMethod("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new[] { handle });
            enable.Invoke(null, new[] { handle, true });
            commandLine.Focus();
            while (typed == null && !closed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(15);
            }
            waiting = false;
            enable.Invoke(null, new[] { handle, native });
            Enabled = enabled;
            prompt.Text = "Command:";
            string line = typed;
            typed = null;
            return line;
        }
    }
}
