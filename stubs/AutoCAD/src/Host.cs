// Stand-in for the CAD program itself: the open drawing, the command line with its own
// commands (LIST, ZOOM, SAVE, SCRIPT, DBLCLICK, QUIT), and the loading of add-on modules.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Runtime;

namespace CadHost
{
    public static class Host
    {
        public static readonly CommandLine Commands = new CommandLine();
        static readonly List<IExtensionApplication> modules = new List<IExtensionApplication>();

        /// <summary>Raised by QUIT.</summary>
        public static event Action Quit;

        static Host()
        {
            Commands.Register("LIST", () => Commands.Write(Drawing.ListText()));
            Commands.Register("ZOOM", Zoom);
            Commands.Register("SAVE", Save);
            Commands.Register("SCRIPT", () =>
            {
                string f = Commands.Prompt("Enter script file name:");
                if (f != null)
                    Commands.Submit(File.ReadAllText(f.Trim().Trim('"')) + "\n");
            });
            Commands.Register("DBLCLICK", () =>
            {
                string h = Commands.Prompt("Select entity (handle):");
                Entity e = h == null ? null : Drawing.Find(h.Trim());
                // the double-click runs once this command has ended
                if (e != null)
                    pendingDoubleClick = e;
                else if (h != null)
                    Commands.Write("No entity " + h.Trim() + ".");
            });
            Commands.Register("QUIT", () => Quit?.Invoke());
            Commands.CommandEnded += name =>
            {
                Entity e = pendingDoubleClick;
                pendingDoubleClick = null;
                if (e != null)
                    DoubleClick(e);
            };
        }

        static Entity pendingDoubleClick;

        /// <summary>The current drawing.</summary>
        public static Drawing Drawing
        {
            get { return Application.DocumentManager.MdiActiveDocument?.Database.Drawing; }
        }

        /// <summary>Opens a drawing file (null = a new empty drawing) as the current document.</summary>
        public static Document Open(string path)
        {
            Drawing dwg = path == null ? new Drawing() : Drawing.Load(path);
            return Application.DocumentManager.Open(dwg);
        }

        /// <summary>Loads an add-on: initialises its extension applications and registers its commands.</summary>
        public static void LoadModule(Assembly asm)
        {
            foreach (Type t in asm.GetTypes().Where(t => t.IsClass && !t.IsAbstract))
            {
                object instance = null;
                if (typeof(IExtensionApplication).IsAssignableFrom(t))
                {
                    instance = Activator.CreateInstance(t);
                    modules.Add((IExtensionApplication)instance);
                }
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance))
                {
                    CommandMethodAttribute cm = m.GetCustomAttribute<CommandMethodAttribute>();
                    if (cm == null)
                        continue;
                    MethodInfo method = m;
                    Type type = t;
                    // Only the attribute's global name is registered; its group, local name and
                    // command flags are ignored, while AutoCAD applies them when it defines the
                    // command.
                    Commands.Register(cm.GlobalName, () =>
                    {
                        // Instance methods of one class share a single object here, created on
                        // first use; AutoCAD instead creates an instance of the command class for
                        // each document.
                        object target = method.IsStatic ? null : (instance ?? (instance = Activator.CreateInstance(type)));
                        method.Invoke(target, null);
                    });
                }
            }
            foreach (IExtensionApplication app in modules.ToList())
                app.Initialize();
        }

        public static void Terminate()
        {
            foreach (IExtensionApplication app in modules)
                app.Terminate();
            modules.Clear();
        }

        /// <summary>The user double-clicks an entity: it becomes the implied selection and the event is raised.</summary>
        public static void DoubleClick(Entity e)
        {
            Drawing.PickFirst.Clear();
            Drawing.PickFirst.Add(e);
            Application.OnBeginDoubleClick();
        }

        static void Zoom()
        {
            Drawing dwg = Drawing;
            string opt = Commands.Prompt("Specify corner of window or [Extents/Window]:");
            if (opt == null)
                return;
            opt = opt.Trim().TrimStart('_').ToUpperInvariant();
            Pnt? p1 = null;
            if (opt == "E" || opt == "EXTENTS")
            {
                var ext = dwg.Entities.Where(e => !e.Erased).SelectMany(e => e.Points).ToList();
                if (ext.Count > 0)
                {
                    dwg.ViewMin = new Pnt(ext.Min(p => p.X), ext.Min(p => p.Y));
                    dwg.ViewMax = new Pnt(ext.Max(p => p.X), ext.Max(p => p.Y));
                }
            }
            else
            {
                if (Pnt.TryParse(opt, out Pnt corner))
                    p1 = corner;
                else if (opt == "W" || opt == "WINDOW")
                    p1 = Commands.GetPoint("Specify first corner:");
                // Only Extents, Window and a typed first corner are handled here; other ZOOM
                // options that AutoCAD offers, such as All, Previous or Scale, end the command at
                // this return with the view unchanged.
                if (p1 == null)
                    return;
                Pnt? p2 = Commands.GetPoint("Specify opposite corner:");
                if (p2 == null)
                    return;
                dwg.ViewMin = p1.Value;
                dwg.ViewMax = p2.Value;
            }
            Commands.Write("View: (" + dwg.ViewMin + ") - (" + dwg.ViewMax + ")");
        }

        static void Save()
        {
            Drawing dwg = Drawing;
            string f = Commands.Prompt("Save drawing as <" + dwg.FileName + ">:");
            if (f == null)
                return;
            f = f.Trim().Trim('"');
            dwg.Save(f == "" ? dwg.FileName : f);
            Commands.Write("Saved " + dwg.FileName);
        }
    }
}
