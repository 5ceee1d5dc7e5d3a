using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin
{
    /// <summary>
    /// 控件区域与发光文字
    /// </summary>
    public static class SkinTools
    {
        /// <summary>
        /// Shapes control to the pixels of bitmap whose alpha is at least alpha.
        /// </summary>
        public static void CreateControlRegion(Control control, Bitmap bitmap, int alpha)
        {
            Region region = new Region();
            region.MakeEmpty();
            using (FastBitmap fast = new FastBitmap((Bitmap)bitmap.Clone()))
            {
                fast.Lock();
                for (int y = 0; y < fast.Height; y++)
                {
                    int start = -1;
                    for (int x = 0; x <= fast.Width; x++)
                    {
                        bool opaque = x < fast.Width && fast.GetPixel(x, y).A >= alpha;
                        if (opaque && start < 0)
                        {
                            start = x;
                        }
                        else if (!opaque && start >= 0)
                        {
                            region.Union(new Rectangle(start, y, x - start, 1));
                            start = -1;
                        }
                    }
                }
                fast.Unlock();
            }
            control.Region = region;
        }

        /// <summary>
        /// Shapes control to rect with the corners named in style rounded by radius.
        /// </summary>
        public static void CreateRegion(Control control, Rectangle rect, int radius, RoundStyle style)
        {
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, radius, style, false))
            {
                control.Region = new Region(path);
            }
        }

        /// <summary>
        /// The text in color over a halo of effectBack that is effectWidth pixels wide.
        /// </summary>
        public static Image ImageLightEffect(string text, Font font, Color color, Color effectBack, int effectWidth)
        {
            Size size = TextRenderer.MeasureText(text, font);
            Bitmap bitmap = new Bitmap(size.Width + effectWidth * 2, size.Height + effectWidth * 2);
            using (Graphics g = Graphics.FromImage(bitmap))
            using (GraphicsPath path = new GraphicsPath())
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TextRenderingHint = TextRenderingHint.AntiAlias;
                path.AddString(text, font.FontFamily, (int)font.Style, g.DpiY * font.SizeInPoints / 72, new Point(effectWidth, effectWidth), StringFormat.GenericDefault);
                for (int i = effectWidth; i > 0; i--)
                {
                    using (Pen pen = new Pen(Color.FromArgb(effectBack.A * (effectWidth - i + 1) / (effectWidth + 1), effectBack), i * 2))
                    {
                        pen.LineJoin = LineJoin.Round;
                        g.DrawPath(pen, path);
                    }
                }
                using (Brush brush = new SolidBrush(color))
                {
                    g.FillPath(brush, path);
                }
            }
            return bitmap;
        }
    }
}
