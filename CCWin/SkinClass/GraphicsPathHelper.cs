using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 圆角矩形和滑块的路径
    /// </summary>
    public static class GraphicsPathHelper
    {
        /// <summary>
        /// A rectangle whose corners named in style are rounded by radius. With correction the
        /// path is one pixel narrower and shorter, so a pen drawn along it stays inside rect.
        /// </summary>
        public static GraphicsPath CreatePath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            GraphicsPath path = new GraphicsPath();
            int fix = correction ? 1 : 0;
            int d = radius * 2;
            if (d > rect.Width) d = rect.Width;
            if (d > rect.Height) d = rect.Height;
            int right = rect.Right - fix;
            int bottom = rect.Bottom - fix;
            if (d <= 0 || style == RoundStyle.None)
            {
                path.AddRectangle(new Rectangle(rect.X, rect.Y, rect.Width - fix, rect.Height - fix));
                return path;
            }
            if ((style & RoundStyle.TopLeft) != 0)
                path.AddArc(rect.X, rect.Y, d, d, 180, 90);
            else
                path.AddLine(rect.X, rect.Y, rect.X, rect.Y);
            if ((style & RoundStyle.TopRight) != 0)
                path.AddArc(right - d, rect.Y, d, d, 270, 90);
            else
                path.AddLine(right, rect.Y, right, rect.Y);
            if ((style & RoundStyle.BottomRight) != 0)
                path.AddArc(right - d, bottom - d, d, d, 0, 90);
            else
                path.AddLine(right, bottom, right, bottom);
            if ((style & RoundStyle.BottomLeft) != 0)
                path.AddArc(rect.X, bottom - d, d, d, 90, 90);
            else
                path.AddLine(rect.X, bottom, rect.X, bottom);
            path.CloseFigure();
            return path;
        }

        /// <summary>
        /// A slider thumb: a rectangle whose sides named by arrowDirection end in a point.
        /// </summary>
        public static GraphicsPath CreateTrackBarThumbPath(Rectangle rect, ThumbArrowDirection arrowDirection)
        {
            int l = rect.X, t = rect.Y, r = rect.Right - 1, b = rect.Bottom - 1;
            int cx = l + rect.Width / 2, cy = t + rect.Height / 2;
            List<Point> points = new List<Point>();
            if (arrowDirection == ThumbArrowDirection.Up || arrowDirection == ThumbArrowDirection.Down || arrowDirection == ThumbArrowDirection.UpDown)
            {
                int tip = rect.Width / 2;
                bool up = arrowDirection != ThumbArrowDirection.Down, down = arrowDirection != ThumbArrowDirection.Up;
                points.AddRange(up ? new[] { new Point(l, t + tip), new Point(cx, t), new Point(r, t + tip) } : new[] { new Point(l, t), new Point(r, t) });
                points.AddRange(down ? new[] { new Point(r, b - tip), new Point(cx, b), new Point(l, b - tip) } : new[] { new Point(r, b), new Point(l, b) });
            }
            else
            {
                int tip = rect.Height / 2;
                bool left = arrowDirection == ThumbArrowDirection.Left || arrowDirection == ThumbArrowDirection.LeftRight;
                bool right = arrowDirection == ThumbArrowDirection.Right || arrowDirection == ThumbArrowDirection.LeftRight;
                points.AddRange(right ? new[] { new Point(r - tip, t), new Point(r, cy), new Point(r - tip, b) } : new[] { new Point(r, t), new Point(r, b) });
                points.AddRange(left ? new[] { new Point(l + tip, b), new Point(l, cy), new Point(l + tip, t) } : new[] { new Point(l, b), new Point(l, t) });
            }
            GraphicsPath path = new GraphicsPath();
            path.AddPolygon(points.ToArray());
            return path;
        }
    }
}
