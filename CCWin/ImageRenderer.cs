using System.Drawing;
using System.Drawing.Imaging;

namespace CCWin
{
    /// <summary>
    /// 半透明绘图
    /// </summary>
    public static class ImageRenderer
    {
        public static void DrawImage(Graphics g, Image image, Rectangle rect, float opacity)
        {
            ColorMatrix matrix = new ColorMatrix();
            matrix.Matrix33 = opacity;
            using (ImageAttributes attributes = new ImageAttributes())
            {
                attributes.SetColorMatrix(matrix);
                g.DrawImage(image, rect, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
            }
        }
    }
}
