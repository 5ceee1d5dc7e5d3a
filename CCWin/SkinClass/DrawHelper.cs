using System.Drawing;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 皮肤背景图的绘制
    /// </summary>
    public static class DrawHelper
    {
        /// <summary>
        /// Draws image over rect. With method the image is cut in nine, so its corners keep their
        /// size and only the edges and middle stretch; without it the whole image stretches.
        /// </summary>
        public static void RendererBackground(Graphics g, Rectangle rect, Image image, bool method)
        {
            if (!method)
            {
                g.DrawImage(image, rect);
                return;
            }
            int cut = System.Math.Min(5, System.Math.Min(image.Width, image.Height) / 3);
            ImageDrawRect.DrawRect(g, (Bitmap)image, rect, Rectangle.FromLTRB(cut, cut, cut, cut), 1, 1);
        }
    }
}
