using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using CadHost;
using Quatania.CdInizMgd;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Quatania.Tests.Helpers
{
    /// <summary>
    /// The suite as the CAD program runs it: a drawing open in the host, the start module
    /// loaded once, a fresh CD folder per test.
    /// </summary>
    public static class Suite
    {
        static bool loaded;
        public static readonly List<string> Output = new List<string>();

        static Suite()
        {
            Host.Commands.Output += t => Output.Add(t);
        }

        /// <summary>A new empty CD folder as the CD path setting; returns it with its separator.</summary>
        public static string NewCdPath()
        {
            string d = Path.Combine(Path.GetTempPath(), "cdtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(d);
            Environment.SetEnvironmentVariable("CD_PATH", d);
            return d + Path.DirectorySeparatorChar;
        }

        /// <summary>Opens the drawing (XML text, null = empty) and loads the start module.</summary>
        public static Drawing Start(string drawingXml = null)
        {
            NewCdPath();
            string file = null;
            if (drawingXml != null)
            {
                file = Path.Combine(Path.GetTempPath(), "dwg-" + Guid.NewGuid().ToString("N") + ".xml");
                File.WriteAllText(file, drawingXml);
            }
            Host.Open(file);
            if (!loaded)
                Host.LoadModule(typeof(CdInizApp).Assembly);
            loaded = true;
            Output.Clear();
            return Host.Drawing;
        }

        /// <summary>Runs the action under the Italian culture (decimal comma), then gives the thread its culture back.</summary>
        public static void InItalian(Action action)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                action();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
