using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 背景图和玻璃效果的绘制
    /// </summary>
    public static class ControlPaintEx
    {
        /// <summary>
        /// Fills clipRect with backColor, then draws the image into bounds by its layout, as a
        /// control's background.
        /// </summary>
        public static void DrawBackgroundImage(Graphics g, Image backgroundImage, Color backColor, ImageLayout backgroundImageLayout, Rectangle bounds, Rectangle clipRect)
        {
            using (Brush brush = new SolidBrush(backColor))
            {
                g.FillRectangle(brush, clipRect);
            }
            if (backgroundImage == null)
            {
                return;
            }
            if (backgroundImageLayout == ImageLayout.Tile)
            {
                using (TextureBrush brush = new TextureBrush(backgroundImage, WrapMode.Tile))
                {
                    brush.TranslateTransform(bounds.X, bounds.Y);
                    g.FillRectangle(brush, Rectangle.Intersect(bounds, clipRect));
                }
                return;
            }
            Rectangle dest = new Rectangle(bounds.Location, backgroundImage.Size);
            switch (backgroundImageLayout)
            {
                case ImageLayout.Stretch:
                    dest = bounds;
                    break;
                case ImageLayout.Center:
                    dest.Offset((bounds.Width - dest.Width) / 2, (bounds.Height - dest.Height) / 2);
                    break;
                case ImageLayout.Zoom:
                    float scale = System.Math.Min((float)bounds.Width / backgroundImage.Width, (float)bounds.Height / backgroundImage.Height);
                    dest.Size = new Size((int)(backgroundImage.Width * scale), (int)(backgroundImage.Height * scale));
                    dest.Offset((bounds.Width - dest.Width) / 2, (bounds.Height - dest.Height) / 2);
                    break;
            }
            Region old = g.Clip;
            g.SetClip(clipRect, CombineMode.Intersect);
            g.DrawImage(backgroundImage, dest);
            g.Clip = old;
        }

        /// <summary>
        /// A white elliptical highlight over glassRect, alphaCenter at its middle fading to
        /// alphaSurround at its edge.
        /// </summary>
        public static void DrawGlass(Graphics g, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            using (GraphicsPath path = new GraphicsPath())
            {
                path.AddEllipse(glassRect);
                using (PathGradientBrush brush = new PathGradientBrush(path))
                {
                    brush.CenterColor = Color.FromArgb(alphaCenter, Color.White);
                    brush.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, Color.White) };
                    brush.CenterPoint = new PointF(glassRect.X + glassRect.Width / 2, glassRect.Y + glassRect.Height / 2);
                    g.FillPath(brush, path);
                }
            }
        }
    }
}
