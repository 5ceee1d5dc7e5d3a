using System;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class CCWinPart2Tests : IDisposable
    {
        private Form form;

        public void Dispose()
        {
            Xdo("mousemove 0 0");
            form?.Dispose();
        }

        private T Show<T>(T control) where T : Control
        {
            Xdo("mousemove 0 0");
            form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(60, 60), ClientSize = new Size(300, 200), BackColor = Color.White };
            control.Location = new Point(20, 20);
            form.Controls.Add(control);
            form.Show();
            Pump(() => control.IsHandleCreated && control.Visible);
            return control;
        }

        private static void MoveTo(Control control, Point point)
        {
            Point p = control.PointToScreen(point);
            Xdo($"mousemove {p.X} {p.Y}");
        }

        private static Color ScreenPixel(Control control, Point point)
        {
            Point p = control.PointToScreen(point);
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    g.CopyFromScreen(p, Point.Empty, new Size(1, 1));
                }
                return bitmap.GetPixel(0, 0);
            }
        }

        private static Bitmap Solid(Color color, int width = 10, int height = 10)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(color);
            }
            return bitmap;
        }

        private static bool Same(Color a, Color b) => a.R == b.R && a.G == b.G && a.B == b.B;

        [Fact]
        public void ImageButtonDrawsItsImageForEachMouseStateAndClicks()
        {
            SkinButton button = Show(new SkinButton
            {
                Size = new Size(80, 40), DrawType = DrawStyle.Img, FadeGlow = false,
                NormlBack = Solid(Color.Red), MouseBack = Solid(Color.Lime), DownBack = Solid(Color.Blue)
            });
            int clicks = 0;
            button.Click += (s, e) => clicks++;
            Point middle = new Point(40, 20);
            Pump(() => Same(ScreenPixel(button, middle), Color.Red));
            Assert.True(Same(ScreenPixel(button, middle), Color.Red));

            MoveTo(button, middle);
            Pump(() => Same(ScreenPixel(button, middle), Color.Lime));
            Assert.True(Same(ScreenPixel(button, middle), Color.Lime));

            Xdo("mousedown 1");
            Pump(() => Same(ScreenPixel(button, middle), Color.Blue));
            Assert.True(Same(ScreenPixel(button, middle), Color.Blue));
            Assert.Equal(0, clicks);

            Xdo("mouseup 1");
            Pump(() => clicks == 1 && Same(ScreenPixel(button, middle), Color.Lime));
            Assert.Equal(1, clicks);
            Assert.True(Same(ScreenPixel(button, middle), Color.Lime));
        }

        [Fact]
        public void DrawnButtonFillsWithItsBaseColor()
        {
            SkinButton button = new SkinButton { Size = new Size(80, 30), BaseColor = Color.FromArgb(0, 128, 0) };
            using (Bitmap bitmap = new Bitmap(80, 30))
            {
                button.DrawToBitmap(bitmap, new Rectangle(0, 0, 80, 30));
                Assert.True(Same(bitmap.GetPixel(40, 15), Color.FromArgb(0, 128, 0)));
                Assert.True(Same(bitmap.GetPixel(10, 8), Color.FromArgb(0, 128, 0)));
            }
        }

        [Fact]
        public void ToolStripItemDrawsItsHoverColorUnderTheMouse()
        {
            SkinToolStrip strip = new SkinToolStrip
            {
                Dock = DockStyle.None, AutoSize = false, Size = new Size(200, 30), GripStyle = ToolStripGripStyle.Hidden,
                Base = Color.White, BaseItemHover = Color.Red, BaseItemAnamorphosis = false, BaseItemBorderShow = false
            };
            ToolStripButton item = new ToolStripButton { AutoSize = false, Size = new Size(60, 24), DisplayStyle = ToolStripItemDisplayStyle.None };
            strip.Items.Add(item);
            Show(strip);
            Point middle = new Point(item.Bounds.X + 30, item.Bounds.Y + 12);
            Pump(() => Same(ScreenPixel(strip, middle), Color.White));
            Assert.True(Same(ScreenPixel(strip, middle), Color.White));

            MoveTo(strip, middle);
            Pump(() => Same(ScreenPixel(strip, middle), Color.Red));
            Assert.True(item.Selected);
            Assert.True(Same(ScreenPixel(strip, middle), Color.Red));
        }

        [Fact]
        public void PanelDrawsItsBackImageInNinePatches()
        {
            // A 10×10 image with a 2-pixel blue frame round a red middle.
            Bitmap back = Solid(Color.Blue);
            using (Graphics g = Graphics.FromImage(back))
            {
                g.FillRectangle(Brushes.Red, 2, 2, 6, 6);
            }
            SkinPanel panel = new SkinPanel { Size = new Size(100, 60), NormlBack = back, BackRectangle = new Rectangle(3, 3, 3, 3), Palace = true };
            using (Bitmap bitmap = new Bitmap(100, 60))
            {
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 60));
                // The frame keeps its width at every edge; stretched it would be 20 pixels wide.
                Assert.True(Same(bitmap.GetPixel(0, 30), Color.Blue));
                Assert.True(Same(bitmap.GetPixel(99, 59), Color.Blue));
                Assert.True(Same(bitmap.GetPixel(10, 30), Color.Red));
                Assert.True(Same(bitmap.GetPixel(50, 10), Color.Red));

                panel.Palace = false;
                panel.DrawToBitmap(bitmap, new Rectangle(0, 0, 100, 60));
                Assert.True(Same(bitmap.GetPixel(10, 30), Color.Blue));
            }
        }
    }
}
