/*
 * Runs the real host under mono on a temporary drawing and drives it from outside with xdotool, as
 * a user would. X runs one xdotool command and returns its output; Window polls for a window by
 * title; Click moves the pointer into a window and clicks; Type clicks the command line before
 * typing. The single test answers a block prompt while a dialog is hidden, then quits and checks
 * the exit code and the printed handle.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Quatania.Tests.Helpers;
using Xunit;

namespace Quatania.Tests
{
    /// <summary>
    /// The host program as the user runs it: bin/CadHost.exe on the tests' display, its windows
    /// clicked and typed in with xdotool.
    /// </summary>
    public class HostTests
    {
        static string X(string args)
        {
            ProcessStartInfo psi = new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process p = Process.Start(psi))
            {
                // Reading all of standard output before WaitForExit keeps a full pipe from
                // blocking xdotool.
                string o = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return o;
            }
        }

        /// <summary>The topmost shown window (or control) whose title matches; null when none shows within 20 s.</summary>
        static string Window(string title)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); DateTime.Now < end; Thread.Sleep(200))
            {
                // xdotool reads the name as a regular expression, so callers anchor titles with ^
                // and $; it prints one window id per line, and the last non-empty line is kept.
                string w = X("search --onlyvisible --name \"" + title + "\"").Split('\n').LastOrDefault(l => l != "");
                if (w != null)
                    return w;
            }
            return null;
        }

        static void Click(string window, int x = 6, int y = 6)
        {
            X("mousemove --window " + window + " " + x + " " + y + " click 1");
            Thread.Sleep(500);
        }

        /// <summary>Clicks the host's command line and types the line.</summary>
        static void Type(string host, string line)
        {
            Click(host, 400, 547);
            X("type --delay 20 " + line);
            X("key Return");
            Thread.Sleep(500);
        }

        [Fact]
        public void PickTypedWhileTheSuiteDialogIsHidden_AnswersThePrompt_QuitEndsWithZero()
        {
            Suite.NewCdPath();
            // A fresh Guid gives each run its own drawing file, holding block RIL and one insert
            // K1.
            string dwg = Path.Combine(Path.GetTempPath(), "dwg-" + Guid.NewGuid().ToString("N") + ".xml");
            File.WriteAllText(dwg, @"<drawing><block name='RIL' base='0,0'><attdef tag='NUM'/><attdef tag='Z'/></block>
  <entity type='INSERT' handle='K1' block='RIL'><pt>10,10,5</pt><att tag='NUM'>1</att><att tag='Z'>5.50</att></entity></drawing>");
            List<string> output = new List<string>();
            ProcessStartInfo psi = new ProcessStartInfo("mono", "CadHost.exe \"" + dwg + "\"")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process host = Process.Start(psi))
            {
                // Lines arrive on another thread, so the list is locked both here and where it is
                // read.
                host.OutputDataReceived += (s, e) => { lock (output) output.Add(e.Data); };
                host.BeginOutputReadLine();
                try
                {
                    string window = Window("^CadHost");
                    Thread.Sleep(1000);
                    Type(window, "PNTSOST2");
                    Click(Window("^Seleziona blocco"));
                    Type(window, "K1");
                    Assert.NotNull(Window("Blocco selezionato: RIL$"));
                    Click(Window("^Annulla$"));
                    Type(window, "QUIT");
                    Assert.True(host.WaitForExit(20000));
                    Assert.Equal(0, host.ExitCode);
                    // Contains on the list matches a whole output line, two spaces then the
                    // handle, not a substring.
                    lock (output)
                        Assert.Contains("  K1", output);
                }
                finally
                {
                    // If an assertion failed before the host exited, it is killed so no process
                    // stays on the display.
                    if (!host.HasExited)
                        host.Kill();
                }
            }
        }
    }
}
