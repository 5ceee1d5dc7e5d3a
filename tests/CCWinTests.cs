using System;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinClass;
using CCWin.SkinControl;
using M_Model;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class CCWinTests : UiFixture
    {
        private T Show<T>(T control) where T : Control
        {
            // The button takes the focus, so the control under test shows its unfocused look.
            Button focus = new Button { Location = new Point(200, 160) };
            form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), ClientSize = new Size(300, 200), BackColor = Color.White };
            form.Controls.Add(focus);
            form.Controls.Add(control);
            form.Show();
            focus.Focus();
            // A control whose painting needs user32 is left hidden by its failure.
            Pump(() => control.IsHandleCreated && (control.Visible || uiErrors.Count > 0));
            return control;
        }

        private static Bitmap Draw(Control control)
        {
            Bitmap bitmap = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(bitmap, new Rectangle(Point.Empty, control.Size));
            return bitmap;
        }

        private static Bitmap Screen(Control control)
        {
            Rectangle r = control.RectangleToScreen(control.ClientRectangle);
            Bitmap bitmap = new Bitmap(r.Width, r.Height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.CopyFromScreen(r.Location, Point.Empty, r.Size);
            }
            return bitmap;
        }

        private static int Count(Bitmap bitmap, Func<Color, bool> match)
        {
            int n = 0;
            for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (match(bitmap.GetPixel(x, y))) n++;
            return n;
        }

        private static bool Reddish(Color c) => c.R > 150 && c.G < 100 && c.B < 100;

        private static void Raise(Control control, string handler, EventArgs e) =>
            typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });

        [Fact]
        public void TextBoxShowsItsWaterTextOnlyWhileEmpty()
        {
            SkinTextBox box = Show(new SkinTextBox { Size = new Size(200, 28), WaterText = "Hint text", WaterColor = Color.Red });
            Pump(() => Count(Screen(box.SkinTxt), Reddish) > 0);
            Assert.True(Count(Screen(box.SkinTxt), Reddish) > 0);

            box.SkinTxt.Text = "abc";
            box.SkinTxt.Refresh();
            Pump(() => Count(Screen(box.SkinTxt), Reddish) == 0);
            Assert.Equal(0, Count(Screen(box.SkinTxt), Reddish));
        }

        [Fact]
        public void CheckBoxDrawsItsMarkInBaseColorAndAGlowingCaption()
        {
            SkinCheckBox box = new SkinCheckBox { Size = new Size(120, 24), Text = "Item", BaseColor = Color.Red, LightEffect = true, LightEffectBack = Color.Blue, LightEffectWidth = 3 };
            int border = Count(Draw(box), Reddish);

            box.Checked = true;
            Bitmap drawn = Draw(box);
            Assert.True(Count(drawn, Reddish) > border);
            Assert.True(Count(drawn, c => c.B > 150 && c.R < 100 && c.A > 0) > 0);
        }

        [Fact]
        public void ProgressBarIsShapedByItsRadiusAndPaintsThroughUser32()
        {
            SkinProgressBar bar = new SkinProgressBar { Size = new Size(200, 20), Value = 50 };
            Assert.False(bar.Region.IsVisible(0, 0));
            Assert.True(bar.Region.IsVisible(100, 10));

            Show(bar);
            Pump(() => uiErrors.Count > 0);
            Assert.Contains(uiErrors, e => e is DllNotFoundException || e is EntryPointNotFoundException);
        }

        private class UpDown : SkinNumericUpDown
        {
            public void PaintButtons(Graphics g, Rectangle r, bool over, bool press, bool up) => OnPaintUpDownButton(new UpDownButtonPaintEventArgs(g, r, over, press, up));
        }

        [Fact]
        public void NumericUpDownDrawsThePressedButtonDarker()
        {
            UpDown upDown = new UpDown { BaseColor = Color.FromArgb(166, 222, 255), ArrowColor = Color.Red };
            bool raised = false;
            upDown.PaintUpDownButton += (s, e) => raised = true;
            Bitmap bitmap = new Bitmap(17, 40);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                upDown.PaintButtons(g, new Rectangle(0, 0, 17, 40), true, true, true);
            }
            Assert.True(raised);
            Assert.True(bitmap.GetPixel(3, 14).GetBrightness() < bitmap.GetPixel(3, 33).GetBrightness());
            Assert.True(Count(bitmap, Reddish) > 0);

            // Shown, its handle asks uxtheme whether the application is themed.
            Show(upDown);
            Pump(() => uiErrors.Count > 0);
            Assert.Contains(uiErrors, e => e is DllNotFoundException && e.StackTrace.Contains("IsAppThemed"));
        }

        [Fact]
        public void PickingAColourRaisesTheChange()
        {
            SkinColorSelectPanel panel = new SkinColorSelectPanel { Size = new Size(360, 100) };
            int changes = 0;
            panel.SelectedColorChanged += (s, e) => changes++;
            Raise(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 120, 50, 0));
            Assert.Equal(1, changes);
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), panel.SelectedColor.ToArgb());
            Assert.True(Reddish(Draw(panel).GetPixel(3, 50)));

            ColorBox box = new ColorBox();
            Color picked = Color.Empty;
            box.ColorChanged += (s, e) => picked = e.Color;
            Raise(box, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 60, 10, 0));
            Raise(box, "OnClick", EventArgs.Empty);
            Assert.NotEqual(Color.Empty, picked);
            Assert.Equal(picked, box.SelectedColor);
        }

        [Fact]
        public void ToolTipOwnerDrawsUntilItReadsTheToolTipHandle()
        {
            Button target = Show(new Button { Size = new Size(80, 30) });
            SkinToolTip tip = new SkinToolTip();
            bool popup = false;
            tip.Popup += (s, e) => popup = true;
            tip.Show("Tip text", target, 0, 40);
            Pump(() => uiErrors.Count > 0);
            tip.Dispose();
            Assert.True(popup);
            // Mono's ToolTip has no internal Handle for the Draw handler to read.
            Assert.Contains(uiErrors, e => e is NullReferenceException && e.StackTrace.Contains("SkinToolTip.get_Handle"));
        }

        [Fact]
        public void PanelsDrawARoundedBorderAndKeepChildrenInside()
        {
            BorderPanel panel = new BorderPanel { Size = new Size(100, 60), BackColor = Color.Blue, Radius = 8 };
            panel.ColorTable.Border = Color.Red;
            Bitmap drawn = Draw(panel);
            Assert.True(Reddish(drawn.GetPixel(50, 0)));
            Assert.True(drawn.GetPixel(50, 30).B > 200);
            Assert.False(drawn.GetPixel(0, 0).B > 200 && drawn.GetPixel(0, 0).R < 50);
            Assert.Equal(new Rectangle(2, 2, 96, 56), panel.DisplayRectangle);

            NCPanel nc = Show(new NCPanel { Size = new Size(100, 60) });
            Pump(() => nc.ClientSize.Width != 100);
            Assert.Equal(new Size(96, 56), nc.ClientSize);
            // Its frame is painted into the window DC, which user32 gives.
            Pump(() => uiErrors.Count > 0);
            Assert.Contains(uiErrors, e => e is EntryPointNotFoundException && e.StackTrace.Contains("GetWindowDC"));
        }

        [Fact]
        public void AddItemStacksNewTransfersBelowOlderOnes()
        {
            SkinFileTansfersContainer container = new SkinFileTansfersContainer { Size = new Size(300, 400) };
            SkinFileTransfersItem first = container.AddItem("a", "Send", "a.txt", null, 1024, FileTransfersItemStyle.Send);
            SkinFileTransfersItem second = container.AddItem("b", "Receive", "b.txt", null, 2048, FileTransfersItemStyle.ReadyReceive);

            Assert.Same(second, container.Search("b"));
            Assert.Equal("b.txt", second.FileName);
            Assert.Equal(FileTransfersItemStyle.ReadyReceive, second.Style);
            Assert.Same(first.FileTransfersText, second.FileTransfersText);
            Assert.Equal("s6472", second.FileTransfersText.Save);
            Assert.True(second.Top > first.Top);
            container.RemoveItem("a");
            Assert.Null(container.Search("a"));
        }

        [Fact]
        public void GifBoxScalesItsImageAndAnimatorImgStepsThroughItsFrames()
        {
            Bitmap wide = new Bitmap(200, 50);
            using (Graphics g = Graphics.FromImage(wide)) g.Clear(Color.Red);
            Bitmap drawn = Draw(new GifBox { Size = new Size(100, 50), Image = wide });
            Assert.True(Reddish(drawn.GetPixel(50, 10)));
            Assert.False(Reddish(drawn.GetPixel(50, 40)));

            Bitmap strip = new Bitmap(40, 10);
            using (Graphics g = Graphics.FromImage(strip))
            {
                g.FillRectangle(Brushes.Red, 0, 0, 10, 10);
                g.FillRectangle(Brushes.Blue, 10, 0, 30, 10);
            }
            SkinAnimatorImg animator = Show(new SkinAnimatorImg { Size = new Size(10, 10), Image = strip, FrameRate = 50, StartTime = 50 });
            Assert.True(Reddish(Draw(animator).GetPixel(5, 5)));
            Pump(() => Draw(animator).GetPixel(5, 5).B > 150);
            Assert.True(Draw(animator).GetPixel(5, 5).B > 150);
            // Stopped, it shows the frame that is set.
            SkinAnimatorImg still = Show(new SkinAnimatorImg { Size = new Size(10, 10), Image = strip, AnimatorStart = false, OneFrame = 3 });
            Assert.True(Draw(still).GetPixel(5, 5).B > 150);
        }

        [Fact]
        public void HotKeyCreatesItsWindowAndRegistersThroughUser32()
        {
            SkinHotKey hotKey = new SkinHotKey { Enabled = true, KeyModifier = KeyModifiers.Control };
            Assert.Throws<EntryPointNotFoundException>(() => hotKey.Key = Keys.F5);
            Assert.NotEqual(IntPtr.Zero, hotKey.Handle);
            Assert.False(hotKey.IsRegistered);
            // Its Dispose unregisters through user32 too, which would throw on the finalizer thread.
            GC.SuppressFinalize(hotKey);
        }
    }
}
