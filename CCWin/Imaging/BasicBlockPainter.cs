using System.Drawing;
using System.Drawing.Drawing2D;
using CCWin.SkinClass;

namespace CCWin.Imaging
{
    /// <summary>
    /// 块的背景和边框
    /// </summary>
    public static class BasicBlockPainter
    {
        public static void RenderLinearGradientBackground(Graphics g, Rectangle rect, Color color1, Color color2, float angle, int radius, RoundStyle style)
        {
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, color1, color2, angle))
            using (GraphicsPath path = GraphicsPathHelper.CreatePath(rect, radius, style, false))
            {
                g.FillPath(brush, path);
            }
        }

        public static void RenderFlatBackground(Graphics g, Rectangle rect, Color backColor, ButtonBorderType borderType, int radius, RoundStyle style)
        {
            using (SolidBrush brush = new SolidBrush(backColor))
            using (GraphicsPath path = CreateBlockPath(rect, borderType, radius, style, false))
            {
                g.FillPath(brush, path);
            }
        }

        public static void RenderBorder(Graphics g, Rectangle rect, Color borderColor, ButtonBorderType borderType, int radius, RoundStyle style)
        {
            using (Pen pen = new Pen(borderColor))
            using (GraphicsPath path = CreateBlockPath(rect, borderType, radius, style, true))
            {
                g.DrawPath(pen, path);
            }
        }

        private static GraphicsPath CreateBlockPath(Rectangle rect, ButtonBorderType borderType, int radius, RoundStyle style, bool correction)
        {
            if (borderType == ButtonBorderType.Rectangle)
            {
                return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
            }
            GraphicsPath path = new GraphicsPath();
            path.AddEllipse(rect.X, rect.Y, rect.Width - (correction ? 1 : 0), rect.Height - (correction ? 1 : 0));
            return path;
        }
    }
}
