using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 在 using 内使用高质量插值绘制图像，释放时还原
    /// </summary>
    public class InterpolationModeGraphics : IDisposable
    {
        private readonly Graphics graphics;
        private readonly InterpolationMode oldMode;

        public InterpolationModeGraphics(Graphics graphics)
        {
            this.graphics = graphics;
            oldMode = graphics.InterpolationMode;
            graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
        }

        public void Dispose()
        {
            graphics.InterpolationMode = oldMode;
        }
    }
}
