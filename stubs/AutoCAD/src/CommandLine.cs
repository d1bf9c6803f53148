// Stand-in for the CAD program's command line: registered commands, typed or scripted input
// lines that answer prompts, and the queue of text sent with SendStringToExecute.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace CadHost
{
    public class CommandLine
    {
        readonly Dictionary<string, Action> commands = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase);
        readonly LinkedList<string> input = new LinkedList<string>();
        readonly List<string> sent = new List<string>();

        public const string ESC = "\x1B";

        /// <summary>Text written on the command line (history).</summary>
        public event Action<string> Output;

        /// <summary>Raised when a top-level command has ended.</summary>
        public event Action<string> CommandEnded;

        /// <summary>
        /// Asked for a line when a prompt finds no queued input (the window waits for the user);
        /// null = no more input, the prompt is cancelled.
        /// </summary>
        public Func<string> WaitInput;

        public bool IsRunning { get { return CurrentCommand != null; } }

        /// <summary>Name of the command that is running (as typed), null when none.</summary>
        public string CurrentCommand { get; private set; }

        public void Register(string name, Action action)
        {
            commands[name] = action;
        }

        public bool IsCommand(string name)
        {
            return commands.ContainsKey(name);
        }

        public void Write(string text)
        {
            Output?.Invoke(text);
        }

        static IEnumerable<string> Lines(string text)
        {
            string[] lines = text.Replace("\r", "").Split('\n');
            // text ending in "\n" leaves an empty tail that is no input
            int n = text.EndsWith("\n") ? lines.Length - 1 : lines.Length;
            for (int i = 0; i < n; i++)
            {
                // an ESC inside a line cancels what precedes it on that line
                string l = lines[i];
                int esc = l.LastIndexOf(ESC, StringComparison.Ordinal);
                if (esc >= 0)
                {
                    if (esc > 0) yield return l.Substring(0, esc);
                    yield return ESC;
                    l = l.Substring(esc + 1);
                    if (l == "") continue;
                }
                yield return l;
            }
        }

        /// <summary>Typed or scripted text: its lines join the input and run.</summary>
        public void Submit(string text)
        {
            foreach (string l in Lines(text))
                input.AddLast(l);
            Pump();
        }

        /// <summary>Text queued by code (SendStringToExecute): it runs as soon as the current command ends.</summary>
        public void Send(string text)
        {
            sent.AddRange(Lines(text));
            if (!IsRunning)
                Pump();
        }

        /// <summary>Runs queued lines as commands until the input is empty.</summary>
        public void Pump()
        {
            if (IsRunning)
                return;
            TakeSent();
            while (input.Count > 0 && !IsRunning)
            {
                string line = input.First.Value;
                input.RemoveFirst();
                Execute(line);
                TakeSent();
            }
        }

        void TakeSent()
        {
            for (int i = sent.Count - 1; i >= 0; i--)
                input.AddFirst(sent[i]);
            sent.Clear();
        }

        void Execute(string line)
        {
            string name = line.Trim().TrimStart('_', '.', '-', '\'');
            if (name == "" || line == ESC)
                return;
            Write("Command: " + line.Trim());
            if (!commands.TryGetValue(name, out Action action))
            {
                Write("Unknown command \"" + name.ToUpperInvariant() + "\".  Press F1 for help.");
                return;
            }
            CurrentCommand = name;
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Exception inner = ex is System.Reflection.TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Write("Error: " + inner.Message);
                Console.Error.WriteLine(inner);
            }
            finally
            {
                CurrentCommand = null;
            }
            CommandEnded?.Invoke(name);
        }

        /// <summary>Next input line for a prompt; null when the prompt is cancelled (ESC or no input).</summary>
        public string Prompt(string message)
        {
            Write(message);
            string line;
            if (input.Count > 0)
            {
                line = input.First.Value;
                input.RemoveFirst();
            }
            else
                line = WaitInput?.Invoke();
            if (line == null || line == ESC)
            {
                Write("*Cancel*");
                return null;
            }
            Write("  " + line);
            return line;
        }

        /// <summary>Point typed as "x,y[,z]"; null on cancel or empty answer.</summary>
        public Pnt? GetPoint(string message)
        {
            while (true)
            {
                string line = Prompt(message);
                if (line == null || line.Trim() == "")
                    return null;
                if (Pnt.TryParse(line, out Pnt p))
                    return p;
                Write("Invalid point.");
            }
        }

        public double? GetReal(string message)
        {
            while (true)
            {
                string line = Prompt(message);
                if (line == null || line.Trim() == "")
                    return null;
                if (double.TryParse(line, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
                    return d;
                Write("Requires a number.");
            }
        }
    }
}
