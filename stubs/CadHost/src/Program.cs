// Stand-in for the CAD program: mono CadHost.exe [drawing.xml] [script.scr]
// Opens the drawing, loads the suite's start module the way the CAD program loads an add-on,
// runs the script's lines as typed input, then waits for the user.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace CadHost
{
    static class Program
    {
        /// <summary>The suite's start module, loaded from beside the host.</summary>
        const string StartModule = "QuataniaCdinizMgd.dll";

        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Host.Open(args.Length > 0 && args[0] != "" ? Path.GetFullPath(args[0]) : null);
            HostForm form = new HostForm();
            form.Shown += (s, e) =>
            {
                string module = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, StartModule);
                if (File.Exists(module))
                    Host.LoadModule(Assembly.LoadFrom(module));
                if (args.Length > 1)
                    Host.Commands.Submit(File.ReadAllText(args[1]) + "\n");
                form.RefreshEntities();
            };
            Application.Run(form);
            Host.Terminate();
            // the windows left (palette sets) are disposed: under Mono their controls' finalizers end the program
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                f.Dispose();
        }
    }
}
