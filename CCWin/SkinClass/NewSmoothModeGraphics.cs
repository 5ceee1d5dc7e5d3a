using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 在 using 内使用指定的平滑模式，释放时还原
    /// </summary>
    public class NewSmoothModeGraphics : IDisposable
    {
        private readonly Graphics graphics;
        private readonly SmoothingMode oldMode;

        public NewSmoothModeGraphics(Graphics graphics, SmoothingMode newMode)
        {
            this.graphics = graphics;
            oldMode = graphics.SmoothingMode;
            graphics.SmoothingMode = newMode;
        }

        public void Dispose()
        {
            graphics.SmoothingMode = oldMode;
        }
    }
}
