using System.Drawing;

namespace CCWin
{
    /// <summary>
    /// 九宫格绘图
    /// </summary>
    public static class ImageDrawRect
    {
        /// <summary>
        /// Draws frame index (from 1) of a strip of totalIndex frames side by side into r, cut in
        /// nine: lr.Left, lr.Top, lr.Right and lr.Bottom are the corner sizes, which keep their
        /// size while the edges and middle stretch.
        /// </summary>
        public static void DrawRect(Graphics g, Bitmap img, Rectangle r, Rectangle lr, int index, int totalIndex)
        {
            if (img == null)
            {
                return;
            }
            int w = img.Width / totalIndex;
            Rectangle src = new Rectangle((index - 1) * w, 0, w, img.Height);
            int[] sx = { src.X, src.X + lr.Left, src.Right - lr.Right, src.Right };
            int[] sy = { src.Y, src.Y + lr.Top, src.Bottom - lr.Bottom, src.Bottom };
            int[] dx = { r.X, r.X + lr.Left, r.Right - lr.Right, r.Right };
            int[] dy = { r.Y, r.Y + lr.Top, r.Bottom - lr.Bottom, r.Bottom };
            for (int i = 0; i < 3; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    Rectangle s = Rectangle.FromLTRB(sx[i], sy[j], sx[i + 1], sy[j + 1]);
                    Rectangle d = Rectangle.FromLTRB(dx[i], dy[j], dx[i + 1], dy[j + 1]);
                    if (s.Width > 0 && s.Height > 0 && d.Width > 0 && d.Height > 0)
                    {
                        // By corner points: libgdiplus draws nothing for a rectangle stretched in one direction only.
                        g.DrawImage(img, new Point[] { d.Location, new Point(d.Right, d.Y), new Point(d.X, d.Bottom) }, s, GraphicsUnit.Pixel);
                    }
                }
            }
        }
    }
}
