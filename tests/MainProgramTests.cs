using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The main program WelbenoChajian.exe, the launcher and the watchdog as real programs under mono, each run from a
    /// temporary copy of the output folder (the programs and the assemblies they load), with its own config folder.
    /// </summary>
    public class MainProgramTests : IDisposable
    {
        private readonly string dir = TestDirs.Create();

        [Fact]
        public void LauncherStartsTheNewestVersionFolderElseTheProgramBesideIt()
        {
            CopyProgram(dir, "SingleInstanceLauncher.exe");
            foreach (string version in new[] { "", "99", "105" })
                CopyProgram(Directory.CreateDirectory(Path.Combine(dir, version)).FullName, "WelbenoChajian.exe");

            Assert.True(Start("SingleInstanceLauncher.exe").WaitForExit(60000));
            Assert.True(Poll(() => Running(Path.Combine(dir, "105", "WelbenoChajian.exe")).Length == 1));
            Assert.Empty(Running(Path.Combine(dir, "99", "WelbenoChajian.exe")));
            Assert.Empty(Running(Path.Combine(dir, "WelbenoChajian.exe")));

            Dispose();
            Directory.Delete(Path.Combine(dir, "99"), true);
            Directory.Delete(Path.Combine(dir, "105"), true);
            Assert.True(Start("SingleInstanceLauncher.exe").WaitForExit(60000));
            Assert.True(Poll(() => Running(Path.Combine(dir, "WelbenoChajian.exe")).Length == 1));
        }

        [Fact]
        public void FirstRunCreatesTheStoreAndShowsTheMainWindowThoughTheLoadStops()
        {
            CopyProgram(dir, "WelbenoChajian.exe");
            Start("WelbenoChajian.exe");

            Assert.True(Poll(() => File.Exists(Path.Combine(dir, "config", "WelbenoChajian", "s876")) && Windows("^WelbenoChajian$") != ""));
            Assert.Contains("ArgumentException", string.Concat(Directory.GetFiles(Path.Combine(dir, "Log")).Select(File.ReadAllText)));
        }

        [Fact]
        public void WatchdogStartsTheEndedMainProgramAgain()
        {
            CopyProgram(dir, "WelbenoChajian.exe");
            CopyProgram(dir, "update.exe");
            Process main = Start("WelbenoChajian.exe");
            Assert.True(Poll(() => Running(Path.Combine(dir, "update.exe")).Length == 1));
            Assert.Equal(Path.Combine(dir, "WelbenoChajian.exe"), File.ReadAllText(Path.Combine(dir, "tem.log")));

            main.Kill();
            Assert.True(Poll(() => Running(Path.Combine(dir, "WelbenoChajian.exe")).Any(p => p.Id != main.Id)));
        }

        /// <summary>Copies the program and the assemblies of the output folder that the main program loads (the test loads none: the watchdog would see it).</summary>
        private static void CopyProgram(string to, string file)
        {
            foreach (string name in new[] { file, file + ".config", "GlobalParams.dll", "CommonHelper.dll", "LogFileHelper.dll", "M_Model.dll", "TeltaBex.dll",
                "System.Speech.dll", "CCWin.dll", "System.Resources.Extensions.dll", "System.Memory.dll", "System.Buffers.dll", "System.Runtime.CompilerServices.Unsafe.dll" })
                File.Copy(Path.Combine(TestDirs.Out, name), Path.Combine(to, name), true);
        }

        private Process Start(string file)
        {
            var info = new ProcessStartInfo("mono", "\"" + Path.Combine(dir, file) + "\"") { UseShellExecute = false, WorkingDirectory = dir };
            info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(dir, "config");
            return Process.Start(info);
        }

        /// <summary>Processes whose command line runs this file.</summary>
        private static Process[] Running(string file)
        {
            return Process.GetProcesses().Where(p =>
            {
                try { return File.ReadAllText("/proc/" + p.Id + "/cmdline").Split('\0').Contains(file); }
                catch { return false; }
            }).ToArray();
        }

        private static string Windows(string name)
        {
            using (Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "search --name \"" + name + "\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string found = xdotool.StandardOutput.ReadToEnd();
                xdotool.WaitForExit();
                return found.Trim();
            }
        }

        private static bool Poll(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Thread.Sleep(200);
            return done();
        }

        /// <summary>Ends every process that runs a program of the test's folder, by its id.</summary>
        public void Dispose()
        {
            foreach (Process p in Process.GetProcesses())
            {
                try
                {
                    if (File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(dir + Path.DirectorySeparatorChar))
                        p.Kill();
                }
                catch
                {
                }
            }
        }
    }
}
