using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>The UI tests' helpers under Xvfb: the message loop pumped until a condition holds, and real X input through xdotool.</summary>
    internal static class Ui
    {
        private static readonly Stopwatch sincePress = new Stopwatch();

        /// <summary>Pumps the message loop until the condition holds or 15 s pass; returns the condition.</summary>
        public static bool Pump(Func<bool> until, ICollection<Exception> errors = null)
        {
            Stopwatch watch = Stopwatch.StartNew();
            do
            {
                DoEvents(errors);
                Thread.Sleep(20);
            }
            while (!until() && watch.ElapsedMilliseconds < 15000);
            return until();
        }

        /// <summary>Mono's DoEvents lets a timer's exception out, where Application.Run would report it: it goes to errors, if given.</summary>
        public static void DoEvents(ICollection<Exception> errors = null)
        {
            try { Application.DoEvents(); } catch (Exception e) when (errors != null) { errors.Add(e); }
        }

        /// <summary>
        /// Runs xdotool. Mono pairs two presses at the same client point within the double-click time into a double click,
        /// whichever windows they hit, so a press first waits out that time since the last press (of this or an earlier test).
        /// </summary>
        public static void Xdo(string args)
        {
            bool press = args.Contains("click") || args.Contains("mousedown");
            while (press && sincePress.IsRunning && sincePress.ElapsedMilliseconds <= SystemInformation.DoubleClickTime + 100)
                Thread.Sleep(20);
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false }))
            {
                if (!p.WaitForExit(30000))
                    p.Kill();
            }
            if (press)
                sincePress.Restart();
        }

        /// <summary>Moves the pointer to a point of the control, waits until the program sees it there, and clicks.</summary>
        public static void Click(Control control, Point point, ICollection<Exception> errors = null)
        {
            Point p = control.PointToScreen(point);
            Xdo($"mousemove {p.X} {p.Y}");
            Pump(() => Control.MousePosition == p, errors);
            Xdo("click 1");
        }
    }

    /// <summary>A UI test's form, disposed after the test, and the errors the message loop reported while it ran.</summary>
    public abstract class UiFixture : IDisposable
    {
        protected readonly List<Exception> uiErrors = new List<Exception>();
        protected Form form;

        protected UiFixture()
        {
            Application.ThreadException += OnThreadException;
        }

        public void Dispose()
        {
            form?.Dispose();
            Application.ThreadException -= OnThreadException;
        }

        private void OnThreadException(object sender, ThreadExceptionEventArgs e) => uiErrors.Add(e.Exception);
    }
}
