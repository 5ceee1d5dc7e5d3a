using System.Drawing;

namespace CCWin.SkinClass
{
    /// <summary>
    /// 颜色变亮、变暗
    /// </summary>
    public static class ColorHelper
    {
        /// <summary>
        /// Moves each channel percent per cent of the way to white.
        /// </summary>
        public static Color GetLighterColor(Color color, int percent)
        {
            return Color.FromArgb(color.A, color.R + (255 - color.R) * percent / 100, color.G + (255 - color.G) * percent / 100, color.B + (255 - color.B) * percent / 100);
        }

        /// <summary>
        /// Moves each channel percent per cent of the way to black.
        /// </summary>
        public static Color GetDarkerColor(Color color, int percent)
        {
            return Color.FromArgb(color.A, color.R - color.R * percent / 100, color.G - color.G * percent / 100, color.B - color.B * percent / 100);
        }
    }
}
