using System;
using System.Drawing;

namespace CCWin.Imaging
{
    /// <summary>
    /// RGB 与 HSL 的转换
    /// </summary>
    public static class ColorConverterEx
    {
        public static HSL ColorToHSL(Color color)
        {
            double r = color.R / 255.0, g = color.G / 255.0, b = color.B / 255.0;
            double max = Math.Max(r, Math.Max(g, b)), min = Math.Min(r, Math.Min(g, b));
            double l = (max + min) / 2, h = 0, s = 0, d = max - min;
            if (d > 0)
            {
                s = l > 0.5 ? d / (2 - max - min) : d / (max + min);
                if (max == r) h = (g - b) / d + (g < b ? 6 : 0);
                else if (max == g) h = (b - r) / d + 2;
                else h = (r - g) / d + 4;
                h *= 60;
            }
            return new HSL((int)Math.Round(h), s, l);
        }

        public static Color HSLToColor(HSL hsl)
        {
            double s = hsl.Saturation, l = hsl.Luminance, h = hsl.Hue % 360 / 360.0;
            if (s == 0)
            {
                int v = (int)Math.Round(l * 255);
                return Color.FromArgb(v, v, v);
            }
            double q = l < 0.5 ? l * (1 + s) : l + s - l * s, p = 2 * l - q;
            return Color.FromArgb(ToByte(p, q, h + 1 / 3.0), ToByte(p, q, h), ToByte(p, q, h - 1 / 3.0));
        }

        private static int ToByte(double p, double q, double t)
        {
            if (t < 0) t += 1;
            if (t > 1) t -= 1;
            double v = t < 1 / 6.0 ? p + (q - p) * 6 * t : t < 0.5 ? q : t < 2 / 3.0 ? p + (q - p) * (2 / 3.0 - t) * 6 : p;
            return (int)Math.Round(v * 255);
        }
    }
}
