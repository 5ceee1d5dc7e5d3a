using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>The real update.exe of the output folder under mono; it watches a second copy of update.exe named in tem.log.</summary>
    public class WatchdogTests : IDisposable
    {
        private readonly string temLog = Path.Combine(TestDirs.Out, "tem.log");
        private readonly string log = Path.Combine(TestDirs.Out, "update.log");
        private readonly string sysTem = Path.Combine(TestDirs.Out, "sys.tem");
        private string watched = "";
        private Process watchdog;

        public WatchdogTests()
        {
            File.Delete(temLog);
            File.Delete(log);
        }

        [Fact]
        public void WatchedProgramIsStartedAfterThreeMissesAndNotAgainWhileItRuns()
        {
            StartWatching();
            Assert.True(Poll(() => Log().Contains("慢病启动-完成") && Running().Length == 1));
            Assert.Matches("检测次数：1次.*\n.*检测次数：2次.*\n.*检测次数：3次.*\n.*慢病启动-完成", Log());

            Thread.Sleep(5000);
            Assert.Single(Running());
            Assert.Single(Regex.Matches(Log(), "慢病启动-完成"));
        }

        [Fact]
        public void PssTxtEndsWatchedProgramAndWatchdog()
        {
            StartWatching();
            Assert.True(Poll(() => Running().Length == 1));

            File.WriteAllText(Path.Combine(Path.GetDirectoryName(watched), "s220", "pss.txt"), "1");
            Assert.True(Poll(() => watchdog.HasExited && Running().Length == 0));
        }

        [Fact]
        public void WatchedSysTemIsStartedOnceAndSeenRunning()
        {
            watched = sysTem;
            File.Copy(Path.Combine(TestDirs.Out, "OskKeyboard.exe"), watched, true);
            watchdog = Start();
            Assert.True(Poll(() => Log().Contains("慢病启动-完成") && Running().Length == 1));
            Thread.Sleep(5000);
            Assert.Single(Running());
        }

        [Fact]
        public void WithoutSysTemOrTemLogItStartsNothing()
        {
            watchdog = Start();
            Assert.True(Poll(() => Log().Contains("tem.log为空")));
            Thread.Sleep(3000);
            Assert.DoesNotContain("慢病", Log());
            Assert.False(watchdog.HasExited);
        }

        private void StartWatching()
        {
            watched = Path.Combine(TestDirs.Create(), "watched" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".exe");
            File.Copy(Path.Combine(TestDirs.Out, "update.exe"), watched);
            File.WriteAllText(temLog, watched);
            watchdog = Start();
        }

        private static Process Start()
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(TestDirs.Out, "update.exe") + "\"") { UseShellExecute = false });
        }

        private string Log()
        {
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        /// <summary>Processes whose command line runs the watched copy.</summary>
        private Process[] Running()
        {
            return Process.GetProcesses().Where(p =>
            {
                try { return watched != "" && File.ReadAllText("/proc/" + p.Id + "/cmdline").Contains(watched); }
                catch { return false; }
            }).ToArray();
        }

        private static bool Poll(Func<bool> done)
        {
            for (int i = 0; i < 300 && !done(); i++)
                Thread.Sleep(200);
            return done();
        }

        public void Dispose()
        {
            if (watchdog != null && !watchdog.HasExited)
                watchdog.Kill();
            foreach (Process p in Running())
                p.Kill();
            File.Delete(temLog);
            File.Delete(sysTem);
        }
    }
}
