using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using CCWin;
using CCWin.SkinControl;
using Xunit;
using static Tests.Ui;

namespace Tests
{
    public class CCWinPart4Tests : UiFixture
    {
        private bool Pump(Func<bool> until) => Ui.Pump(until, uiErrors);

        private T Show<T>(T control) where T : Control
        {
            form = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(40, 40), ClientSize = new Size(300, 200) };
            form.Controls.Add(control);
            form.Show();
            Pump(() => control.IsHandleCreated && control.Visible);
            return control;
        }

        private void Click(Control control, int x, int y) => Ui.Click(control, new Point(x, y), uiErrors);

        [Fact]
        public void ScrollBarButtonsTrackAndThumbMoveItsValue()
        {
            SkinHScrollBar bar = Show(new SkinHScrollBar { Location = new Point(10, 10), Size = new Size(200, 18), SmallChange = 7 });
            int changes = 0;
            bar.ValueChanged += (s, e) => changes++;
            Click(bar, 195, 9);
            Assert.True(Pump(() => changes == 1));
            Assert.Equal(7, bar.Value);
            Click(bar, 4, 9);
            Assert.True(Pump(() => bar.Value == 0));

            // A press on the track beyond the thumb steps by LargeChange; the thumb dragged to the end gives Maximum.
            Click(bar, 150, 9);
            Assert.True(Pump(() => bar.Value == 10));
            Drag(bar, new Point(40, 9), new Point(170, 9));
            Assert.True(Pump(() => bar.Value == 100));
        }

        [Fact]
        public void TrackBarValueFollowsAClickOnItsTrack()
        {
            SkinTrackBar bar = Show(new SkinTrackBar { Location = new Point(10, 10), Size = new Size(211, 30), Maximum = 100, BarStyle = HSLTrackBarStyle.Opacity, BaseColor = Color.Blue });
            Click(bar, 105, 15);
            Assert.True(Pump(() => bar.Value != 0));
            Assert.Equal(50, bar.Value);

            // The opacity track fades from the base colour; the thumb sits over the value.
            Bitmap drawn = new Bitmap(bar.Width, bar.Height);
            bar.DrawToBitmap(drawn, new Rectangle(Point.Empty, bar.Size));
            Color start = drawn.GetPixel(12, 15);
            Assert.True(start.B > 150 && start.R < 100, start.ToString());
            Assert.NotEqual(drawn.GetPixel(60, 15), drawn.GetPixel(105, 15));
        }

        [Fact]
        public void SaturationTrackBarDrawsWithItsDefaultBaseColour()
        {
            SkinTrackBar bar = Show(new SkinTrackBar { Location = new Point(10, 10), Size = new Size(211, 30), BarStyle = HSLTrackBarStyle.Saturation });
            Bitmap drawn = new Bitmap(bar.Width, bar.Height);
            bar.DrawToBitmap(drawn, new Rectangle(Point.Empty, bar.Size));
            // The track runs from grey to the default base colour, red.
            Color start = drawn.GetPixel(12, 15), end = drawn.GetPixel(200, 15);
            Assert.True(Math.Abs(start.R - start.B) < 30 && end.R > 200 && end.B < 60, start + " " + end);
            Assert.Equal(1.0, bar.HSL.Saturation, 2);
            Assert.Empty(uiErrors);
        }

        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        private void Drag(Control control, Point from, Point to)
        {
            Point a = control.PointToScreen(from), b = control.PointToScreen(to);
            Xdo($"mousemove {a.X} {a.Y} mousedown 1");
            Pump(() => Control.MouseButtons == MouseButtons.Left);
            Xdo($"mousemove {(a.X + b.X) / 2} {(a.Y + b.Y) / 2}");
            Xdo($"mousemove {b.X} {b.Y}");
            Pump(() => control.PointToClient(Control.MousePosition) == to);
            Xdo("mouseup 1");
            Pump(() => Control.MouseButtons == MouseButtons.None);
        }

        [Fact]
        public void CaptureCoversTheScreenFromItsCorner()
        {
            FrmCapture capture = new FrmCapture();
            capture.Show();
            bool placed = Pump(() => capture.Visible && capture.PointToScreen(Point.Empty) == Point.Empty);
            // Mono ignores Close() on a form that is disabled, as the capture is till the first press; its mouse hook
            // would run on into later tests.
            Pump(() => !capture.Enabled);
            capture.Enabled = true;
            capture.Close();
            Assert.True(capture.IsDisposed);
            Assert.True(placed);
        }

        [Fact]
        public void CaptureSelectsADraggedPartOfTheScreenDrawsOnItAndFinishes()
        {
            Bitmap noise = new Bitmap(400, 300);
            Random random = new Random(5);
            for (int y = 0; y < 300; y++)
                for (int x = 0; x < 400; x++)
                    noise.SetPixel(x, y, Color.FromArgb(random.Next(256), random.Next(256), random.Next(256)));
            form = new Form { FormBorderStyle = FormBorderStyle.None, StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(0, 0, 400, 300), BackgroundImage = noise };
            form.Show();
            Rectangle selection = new Rectangle(60, 50, 120, 80);
            Bitmap screen = new Bitmap(selection.Width, selection.Height);
            Pump(() =>
            {
                using (Graphics g = Graphics.FromImage(screen))
                    g.CopyFromScreen(selection.Location, Point.Empty, selection.Size);
                return screen.GetPixel(0, 0) == noise.GetPixel(selection.X, selection.Y);
            });

            RichTextBox note = new RichTextBox();
            FrmCapture capture = new FrmCapture(note);
            capture.Show();
            // It waits, disabled, for the first press, which its mouse hook sees.
            Pump(() => !capture.Enabled);
            Point start = selection.Location, end = new Point(selection.Right, selection.Bottom);
            // A press at the start point would make a double click with the drag's press.
            Point a = capture.PointToScreen(new Point(end.X + 40, end.Y + 40));
            Xdo($"mousemove {a.X} {a.Y} mousedown 1");
            Assert.True(Pump(() => capture.Enabled));
            Xdo("mouseup 1");
            Pump(() => Control.MouseButtons == MouseButtons.None);

            ImageProcessBox box = Field<ImageProcessBox>(capture, "ImageBox");
            Drag(box, start, end);
            Assert.True(Pump(() => box.IsDrawed));
            Assert.Equal(selection, box.SelectedRectangle);
            Bitmap result = capture.BmpLayerCurrent;
            Assert.Equal(selection.Size, result.Size);
            for (int y = 0; y < result.Height; y += 3)
                for (int x = 0; x < result.Width; x += 3)
                    Assert.Equal(screen.GetPixel(x, y).ToArgb(), result.GetPixel(x, y).ToArgb());

            // The rectangle tool draws in the colour box's colour (red).
            ToolButton rectangleTool = Field<ToolButton>(capture, "UndoButton");
            Click(rectangleTool, 10, 10);
            Assert.True(Pump(() => rectangleTool.IsSelected));
            Drag(box, new Point(start.X + 10, start.Y + 10), new Point(start.X + 50, start.Y + 40));
            Assert.True(Pump(() => capture.BmpLayerCurrent.GetPixel(10, 25).ToArgb() == Color.Red.ToArgb()));
            Assert.Equal(Color.Red.ToArgb(), capture.BmpLayerCurrent.GetPixel(30, 40).ToArgb());
            Assert.Equal(selection, box.SelectedRectangle);
            Assert.Equal(screen.GetPixel(30, 30).ToArgb(), capture.BmpLayerCurrent.GetPixel(30, 30).ToArgb());
            // Undo takes the drawing back.
            Click(Field<ToolButton>(capture, "toolUndo"), 10, 10);
            Assert.True(Pump(() => capture.BmpLayerCurrent.GetPixel(10, 25) == screen.GetPixel(10, 25)));
            Drag(box, new Point(start.X + 10, start.Y + 10), new Point(start.X + 50, start.Y + 40));

            // Its output button shows the picture in an output window and closes the capture.
            Click(Field<ToolButton>(capture, "toolCancel"), 10, 10);
            Assert.True(Pump(() => capture.IsDisposed));
            FrmOut output = Application.OpenForms.OfType<FrmOut>().Single();
            Bitmap shown = output.SourceImage;
            Assert.Equal(selection.Size, shown.Size);
            Assert.Equal(Color.Red.ToArgb(), shown.GetPixel(10, 25).ToArgb());
            Assert.Equal(screen.GetPixel(30, 30).ToArgb(), shown.GetPixel(30, 30).ToArgb());
            output.Close();
            // Snapping the selection to the window under the mouse asks user32, which isn't here.
            Assert.Contains(uiErrors, e => e is EntryPointNotFoundException && e.StackTrace.Contains("FindWindowUnderCursor"));
        }

        private static int ScreenPixel(Control control, Point point)
        {
            using (Bitmap bitmap = new Bitmap(1, 1))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                    g.CopyFromScreen(control.PointToScreen(point), Point.Empty, bitmap.Size);
                return bitmap.GetPixel(0, 0).ToArgb();
            }
        }

        private static Bitmap Solid(Color color)
        {
            // Larger than the viewer's minimum size, which Mono doesn't hold when the picture sets the size.
            Bitmap bitmap = new Bitmap(700, 450);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }

        [Fact]
        public void ViewerStepsThroughItsImagesAndZoomsOnTheWheel()
        {
            Bitmap red = Solid(Color.Red), blue = Solid(Color.Blue);
            FrmPrintscreen viewer = new FrmPrintscreen(new List<Image> { red, blue }, 0);
            form = viewer;
            viewer.Show();
            Pump(() => ScreenPixel(viewer, new Point(350, 300)) == Color.Red.ToArgb());
            Assert.Same(red, viewer.BackgroundImage);

            // The next button shows while the mouse is near the right edge.
            SkinButton next = Field<SkinButton>(viewer, "myButton1");
            Point near = viewer.PointToScreen(new Point(next.Left - 10, next.Top));
            Xdo($"mousemove {near.X} {near.Y}");
            Assert.True(Pump(() => next.Visible));
            Click(next, 24, 24);
            Assert.True(Pump(() => viewer.BackgroundImage == blue));
            Assert.Equal(1, viewer.Index);
            Click(next, 24, 24);
            Assert.True(Pump(() => viewer.BackgroundImage == red));

            Point p = viewer.PointToScreen(new Point(viewer.Width / 2, viewer.Height / 2));
            Xdo($"mousemove {p.X} {p.Y} click 4");
            Assert.True(Pump(() => viewer.BackgroundImage.Width == 770));
            Assert.Equal("110%", Field<SkinButton>(viewer, "btnClosePage").Text);

            // A viewer given no list shows the image it is given and closes.
            FrmPrintscreen single = new FrmPrintscreen(null, 0) { BackgroundImage = blue };
            single.Show();
            single.Close();
            Assert.True(single.IsDisposed);
            Assert.Empty(uiErrors);
        }
    }
}
