using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using OskKeyboard;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    /// <summary>The on-screen keyboard, shown under Xvfb and driven by real clicks (xdotool).</summary>
    public class OskKeyboardTests
    {
        [Fact]
        public void PlacesItselfTopmostAtTheFootOfTheWorkingArea()
        {
            using (OskKeyboardForm form = Show())
            {
                Rectangle area = Screen.GetWorkingArea(form);
                Assert.Equal(area.Bottom, form.Bottom);
                Assert.Equal(area.Left + (area.Width - form.Width) / 2, form.Left);
                Assert.True(form.TopMost);
            }
        }

        [Fact]
        public void ShiftCapitalisesTheLettersUntilTheNextKey()
        {
            using (OskKeyboardForm form = Show())
            {
                Control shift = form.Controls["ShiftKey"], q = form.Controls["Q"], one = form.Controls["D1"];
                Assert.Equal("q", q.Text);

                Click(shift);
                Assert.True(Pump(() => q.Text == "Q"));
                Assert.True(IsChecked(shift));
                Assert.Equal("1", one.Text);

                // The next key goes out with shift through user32's SendInput (absent under mono,
                // so its failure is caught here) and lets shift go.
                ThreadExceptionEventHandler ignore = (s, e) => { };
                Application.ThreadException += ignore;
                try
                {
                    Click(q);
                    Assert.True(Pump(() => q.Text == "q"));
                }
                finally
                {
                    Application.ThreadException -= ignore;
                }
                Assert.False(IsChecked(shift));
            }
        }

        [Fact]
        public void DraggingTheTopStripMovesTheWindow()
        {
            using (OskKeyboardForm form = Show())
            {
                Point start = form.Location;
                Point grip = form.PointToScreen(new Point(form.ClientSize.Width / 2, 2));
                Xdo($"mousemove {grip.X} {grip.Y} mousedown 1 mousemove {grip.X - 100} {grip.Y - 50} mouseup 1");
                Assert.True(Pump(() => form.Location == new Point(start.X - 100, start.Y - 50)));
            }
        }

        private static OskKeyboardForm Show()
        {
            OskKeyboardForm form = new OskKeyboardForm();
            bool shown = false;
            form.Shown += (s, e) => shown = true;
            form.Show();
            Assert.True(Pump(() => shown));
            return form;
        }

        private static void Click(Control key) => Ui.Click(key, new Point(key.Width / 2, key.Height / 2));

        private static bool IsChecked(Control key)
        {
            return (bool)key.GetType().GetProperty("Checked").GetValue(key);
        }

    }
}
