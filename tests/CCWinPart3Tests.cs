using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    // The skinned form, its caption buttons and the message box, driven by the real mouse and keyboard (xdotool) under Xvfb.
    public class CCWinPart3Tests : IDisposable
    {
        private TalteNiaMain form;

        public void Dispose() => form?.Dispose();

        private static Bitmap Solid(Color color)
        {
            Bitmap bitmap = new Bitmap(8, 8);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        private static Bitmap Screen(Rectangle r)
        {
            Bitmap bitmap = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.CopyFromScreen(r.Location, Point.Empty, r.Size);
            return bitmap;
        }

        private static int Count(Bitmap bitmap, Rectangle r, Func<Color, bool> match)
        {
            int n = 0;
            for (int y = r.Top; y < r.Bottom; y++)
                for (int x = r.Left; x < r.Right; x++)
                    if (match(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        private static bool Near(Color a, Color b) => Math.Abs(a.R - b.R) < 30 && Math.Abs(a.G - b.G) < 30 && Math.Abs(a.B - b.B) < 30;

        private T Show<T>(T skinned) where T : TalteNiaMain
        {
            form = skinned;
            form.StartPosition = FormStartPosition.Manual;
            form.Bounds = new Rectangle(100, 100, 400, 300);
            form.Text = "Caption";
            form.Show();
            Pump(() => form.Visible && form.IsHandleCreated);
            return skinned;
        }

        // The close box, counted from the right edge by ControlBoxOffset, in form coordinates.
        private static Rectangle CloseBox(TalteNiaMain f) =>
            new Rectangle(new Point(f.Width - f.ControlBoxOffset.X - f.CloseBoxSize.Width, f.ControlBoxOffset.Y), f.CloseBoxSize);

        // Aimed where the X server has the window: Mono's Location can stay at the frame's first place when a window manager takes the window.
        private static string Click(Form f, Rectangle r)
        {
            Point p = f.PointToScreen(new Point(r.X + r.Width / 2, r.Y + r.Height / 2));
            return $"mousemove {p.X} {p.Y} click 1";
        }

        [Fact]
        public void PresetsDrawTheirCaptionTitleControlBoxAndBorder()
        {
            foreach (TalteNiaMain preset in new TalteNiaMain[] { new Skin_Metro(), new Skin_DevExpress() })
            {
                TalteNiaMain f = Show(preset);
                f.CloseNormlBack = Solid(Color.Red);
                Rectangle close = CloseBox(f);
                Pump(() => Near(Screen(f.Bounds).GetPixel(close.X + close.Width / 2, close.Y + close.Height / 2), Color.Red));

                Bitmap shot = Screen(f.Bounds);
                Assert.True(Near(shot.GetPixel(close.X + close.Width / 2, close.Y + close.Height / 2), Color.Red));
                // The centred title, in the title colour, in the middle of the caption bar.
                Assert.True(Count(shot, new Rectangle(f.Width / 4, 0, f.Width / 2, f.CaptionHeight), c => Near(c, f.TitleColor)) > 10);
                Assert.True(Near(shot.GetPixel(f.Width / 2, f.Height - 1), f.BorderColor));
                f.Dispose();
            }
        }

        [Fact]
        public void MetroDrawsItsInnerFrameAndBack()
        {
            Skin_Metro f = Show(new Skin_Metro());
            // A white frame at 100 of 255 over the form's back colour, round a light grey back.
            Color frame = Color.FromArgb(185, 187, 218), back = Color.FromArgb(240, 240, 240);
            Bitmap shot = null;
            Pump(() => Near((shot = Screen(f.Bounds)).GetPixel(7, 150), frame));
            Assert.True(Near(shot.GetPixel(7, 150), frame), shot.GetPixel(7, 150).ToString());
            Assert.True(Near(shot.GetPixel(200, 150), back), shot.GetPixel(200, 150).ToString());
        }

        [Fact]
        public void CaptionDragMovesTheFormAndTheCloseBoxClosesIt()
        {
            Skin_DevExpress f = Show(new Skin_DevExpress());
            bool down = false, closed = false;
            f.MouseDown += (s, e) => down = true;
            f.FormClosed += (s, e) => closed = true;

            Xdo("mousemove 300 110 mousedown 1");
            Pump(() => down);
            Xdo("mousemove 400 170");
            Pump(() => f.Location == new Point(200, 160));
            Xdo("mouseup 1");
            Assert.Equal(new Point(200, 160), f.Location);

            Xdo(Click(f, CloseBox(f)));
            Pump(() => closed);
            Assert.True(closed);
        }

        [Fact]
        public void MaximiseBoxMaximisesTheForm()
        {
            // Maximising is the window manager's work: a window manager runs for this test.
            string ready = Path.Combine(TestDirs.Create(), "ready");
            using (Process wm = Process.Start(new ProcessStartInfo("openbox", $"--sm-disable --startup \"touch {ready}\"") { UseShellExecute = false }))
            {
                try
                {
                    Pump(() => File.Exists(ready));
                    Skin_Metro f = Show(new Skin_Metro());
                    Rectangle max = CloseBox(f);
                    max.Offset(-f.ControlBoxSpace - f.MaxSize.Width, 0);
                    max.Size = f.MaxSize;

                    Xdo(Click(f, max));
                    Pump(() => f.Bounds == System.Windows.Forms.Screen.PrimaryScreen.WorkingArea);
                    Assert.Equal(System.Windows.Forms.Screen.PrimaryScreen.WorkingArea, f.Bounds);
                }
                finally
                {
                    // Gone before the next test's windows show.
                    wm.Kill();
                    wm.WaitForExit();
                }
            }
        }

        [Fact]
        public void ExtraCaptionButtonIsDrawnBesideTheControlBoxAndRaisesSysBottomClick()
        {
            Skin_Metro f = Show(new Skin_Metro());
            CmSysButton button = new CmSysButton { Size = new Size(24, 20), NormlBack = Solid(Color.Blue) };
            f.SysButtonItems.Add(button);
            SysButtonEventArgs clicked = null;
            f.SysBottomClick += (s, e) => clicked = e;
            // Right to left: close, maximise, minimise, then the extra button.
            Rectangle r = new Rectangle(f.Width - f.AllButtonWidth(true), f.ControlBoxOffset.Y, 24, 20);
            Pump(() => Near(Screen(f.Bounds).GetPixel(r.X + 12, r.Y + 10), Color.Blue));
            Assert.True(Near(Screen(f.Bounds).GetPixel(r.X + 12, r.Y + 10), Color.Blue));

            Xdo(Click(f, r));
            Pump(() => clicked != null);
            Assert.Same(button, clicked.SysButton);
            Assert.Same(f, button.OwnerForm);
        }

        [Fact]
        public void MessageBoxShowsTextAndButtonsCopiesOnCtrlCAndReturnsTheClickedResult()
        {
            MessageBoxForm box = new MessageBoxForm();
            SkinButton[] buttons = null;
            int textPixels = 0;
            string copied = null;
            Clipboard.SetText("before");
            Stopwatch watch = Stopwatch.StartNew();
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                if (watch.ElapsedMilliseconds > 30000)
                    box.Close();
                else if (buttons == null && box.Visible)
                {
                    buttons = box.Controls.OfType<SkinButton>().OrderBy(b => b.Left).ToArray();
                    Bitmap shot = Screen(box.Bounds);
                    textPixels = Count(shot, new Rectangle(0, box.CaptionHeight + 4, box.Width, box.Height - box.CaptionHeight - 40), c => c.R < 80 && c.G < 80 && c.B < 80);
                    Xdo($"mousemove {box.Left + box.Width / 2} {box.Top + box.Height / 2} key ctrl+c");
                }
                else if (buttons != null && copied == null && Clipboard.GetText() != "before")
                {
                    copied = Clipboard.GetText();
                    Xdo(Click(box, buttons[1].Bounds));
                }
            };
            timer.Start();
            DialogResult result = box.ShowMessageBoxDialog(new MessageBoxArgs(null, "Hello box", "Title", MessageBoxButtons.YesNoCancel, null, MessageBoxDefaultButton.Button2));
            timer.Dispose();

            Assert.Equal(new[] { "s3596", "sNo", "s3558" }, buttons.Select(b => b.Text).ToArray());
            Assert.Equal(new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel }, buttons.Select(b => b.DialogResult).ToArray());
            Assert.Same(buttons[1], box.AcceptButton);
            Assert.True(textPixels > 20);
            Assert.Equal("Title" + Environment.NewLine + Environment.NewLine + "Hello box", copied);
            Assert.Equal(DialogResult.No, result);
        }
    }
}
