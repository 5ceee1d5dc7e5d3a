/*
 * Paints skinned control surfaces with GDI+: a four-stop gradient fill with an optional white
 * highlight, glass overlay and double border, a small filled arrow triangle, and an image drawn
 * with reduced opacity and one keyed colour made transparent. The fill entry points form a chain
 * (DrawRoundedGradient, DrawRoundedGlass, DrawGlassGradient, DrawGlassGradientWithAlpha,
 * PaintGlassGradient) that fixes the radius at 8 and the base position at 0.45 on the way down.
 * Most remaining members are thin wrappers that take object arguments and cast them to Graphics,
 * Brush, Pen, ColorBlend or ImageAttributes. The class keeps no fields, and the caller owns the
 * Graphics while every brush, pen and path created here is disposed here.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;

namespace Skinning
{
    internal class SkinPainter
    {
        /// <summary>
        /// Each new instance runs RunInitialization; the static constructor below has already run
        /// by then, since the runtime runs it once before the type is first used.
        /// </summary>
        public SkinPainter()
        {
            SkinPainter.RunInitialization();
        }

        static SkinPainter()
        {
            SkinPainter.RunStaticInitialization();
        }

        /// <summary>
        /// Enters the fill chain with radius 8; the chain then adds a base position of 0.45 before
        /// PaintGlassGradient does the drawing.
        /// </summary>
        internal static void DrawRoundedGradient(object g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            SkinPainter.DrawRoundedGlass(g, rect, baseColor, borderColor, innerBorderColor, style, 8, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// Passes radius 8 and base position 0.45 to DrawGlassGradientWithAlpha, whatever radius
        /// argument it is given.
        /// </summary>
        internal static void DrawGlassGradient(object g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            SkinPainter.DrawGlassGradientWithAlpha(g, rect, baseColor, borderColor, innerBorderColor, style, 8, 0.45f, drawBorder, drawGlass, mode);
        }

        /// <summary>
        /// Fills rect with a gradient whose colours are derived from baseColor, then optionally
        /// adds the highlight, glass overlay and borders. The rounded branch fills and outlines
        /// paths from CreateRoundPath, and the square branch (style None) uses FillRectangle and
        /// DrawRectangle. The two branches differ only in that and in the centre alpha passed to
        /// the glass effect: 170 when rounded, 200 when square.
        /// </summary>
        internal static void PaintGlassGradient(object g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            // A one-pixel pen outline covers one pixel beyond the rectangle's width and height, so
            // shrinking by one keeps the border inside the area the caller passed.
            if (drawBorder)
            {
                rect.Width -= 1;
                rect.Height -= 1;
            }
            // Stops on a zero or negative size, which can happen after the border shrink, so no
            // gradient brush is built over an empty rectangle.
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            // Both constructor colours are placeholders; the InterpolationColors set below replace
            // them.
            using (LinearGradientBrush brush = new LinearGradientBrush(rect, SkinPainter.GetTransparentColor(), SkinPainter.GetTransparentColor(), mode))
            {
                // Each stop is produced by BrightenColor. For baseColor (255, 100, 200, 250), the
                // first and last stops become (255, 135, 224, 255), with blue clamped, and the
                // second becomes (255, 113, 208, 253).
                Color[] colors = new Color[]
                {
                    SkinPainter.GetAdjustedColor(baseColor, 0, 35, 24, 9),
                    SkinPainter.GetAdjustedColor(baseColor, 0, 13, 8, 3),
                    baseColor,
                    SkinPainter.GetAdjustedColor(baseColor, 0, 35, 24, 9)
                };
                ColorBlend colorBlend = new ColorBlend();
                // With the default basePosition of 0.45 the stops sit at 0, 0.45, 0.5 and 1, so
                // the colour changes sharply from the second stop to baseColor in the middle. The
                // positions stay ascending from 0 to 1 only while basePosition is between 0 and
                // 0.95.
                SkinPainter.SetBlendPositions(colorBlend, new float[]
                {
                    0f,
                    basePosition,
                    basePosition + 0.05f,
                    1f
                });
                SkinPainter.SetBlendColors(colorBlend, colors);
                SkinPainter.SetInterpolationColors(brush, colorBlend);
                if (style != RoundStyle.None)
                {
                    using (GraphicsPath path = (GraphicsPath)SkinPainter.CreateRoundPath(rect, radius, style, false))
                    {
                        SkinPainter.FillPath3(g, brush, path);
                    }
                    if (drawGlass)
                    {
                        // The white highlight is drawn only on fills whose alpha is above 80.
                        if (baseColor.A > 80)
                        {
                            Rectangle highlightRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                // The cast truncates: a height of 30 at 0.45 gives 13.5, which
                                // becomes a 13-pixel highlight. The highlight path always uses
                                // RoundStyle.Top, even in horizontal mode.
                                highlightRect.Height = (int)(highlightRect.Height * basePosition);
                            }
                            else
                            {
                                highlightRect.Width = (int)(rect.Width * basePosition);
                            }
                            using (GraphicsPath highlightPath = (GraphicsPath)SkinPainter.CreateRoundPath(highlightRect, radius, RoundStyle.Top, false))
                            {
                                using (SolidBrush highlightBrush = new SolidBrush(SkinPainter.MakeColor(128, 255, 255, 255)))
                                {
                                    SkinPainter.FillPath3(g, highlightBrush, highlightPath);
                                }
                            }
                        }
                        // The glass area starts at the base position and is twice as long as the
                        // remainder. For Y 0, height 30 and 0.45, it starts at 13.5 with height
                        // 33, reaching 46.5, past the rectangle's bottom edge at 30.
                        RectangleF glassRect = SkinPainter.ToRectangleF(rect);
                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2f;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2f;
                        }
                        SkinPainter.DrawGlassEffect(g, glassRect, 170, 0);
                    }
                    if (drawBorder)
                    {
                        // The outer border path is rebuilt from the same rect that was filled, so
                        // the outline follows the filled shape.
                        using (GraphicsPath borderPath = (GraphicsPath)SkinPainter.CreateRoundPath(rect, radius, style, false))
                        {
                            using (Pen borderPen = new Pen(borderColor))
                            {
                                SkinPainter.DrawPathOutline(g, borderPen, borderPath);
                            }
                        }
                        // Shrinking by one on each side moves the edges in by one and the size
                        // down by two, so the inner border lies one pixel inside the outer one.
                        rect.Inflate(-1, -1);
                        using (GraphicsPath innerBorderPath = (GraphicsPath)SkinPainter.CreateRoundPath(rect, radius, style, false))
                        {
                            using (Pen innerBorderPen = new Pen(innerBorderColor))
                            {
                                SkinPainter.DrawPathOutline(g, innerBorderPen, innerBorderPath);
                            }
                        }
                    }
                }
                else
                {
                    // The square branch follows the same steps as the rounded one, using
                    // rectangles in place of paths.
                    SkinPainter.FillRect(g, brush, rect);
                    if (drawGlass)
                    {
                        if (baseColor.A > 80)
                        {
                            Rectangle highlightRect = rect;
                            if (mode == LinearGradientMode.Vertical)
                            {
                                highlightRect.Height = (int)(highlightRect.Height * basePosition);
                            }
                            else
                            {
                                highlightRect.Width = (int)(rect.Width * basePosition);
                            }
                            using (SolidBrush highlightBrush = new SolidBrush(SkinPainter.MakeColor(128, 255, 255, 255)))
                            {
                                SkinPainter.FillRect(g, highlightBrush, highlightRect);
                            }
                        }
                        RectangleF glassRect = SkinPainter.ToRectangleF(rect);
                        if (mode == LinearGradientMode.Vertical)
                        {
                            glassRect.Y = rect.Y + rect.Height * basePosition;
                            glassRect.Height = (rect.Height - rect.Height * basePosition) * 2f;
                        }
                        else
                        {
                            glassRect.X = rect.X + rect.Width * basePosition;
                            glassRect.Width = (rect.Width - rect.Width * basePosition) * 2f;
                        }
                        SkinPainter.DrawGlassEffect(g, glassRect, 200, 0);
                    }
                    if (drawBorder)
                    {
                        using (Pen borderPen = new Pen(borderColor))
                        {
                            SkinPainter.DrawRect(g, borderPen, rect);
                        }
                        rect.Inflate(-1, -1);
                        using (Pen innerBorderPen = new Pen(innerBorderColor))
                        {
                            SkinPainter.DrawRect(g, innerBorderPen, rect);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Fills a small triangle centred in rect, pointing in the given direction; Down and any
        /// other value fall to the default case, which points down.
        /// </summary>
        internal static void DrawArrow(object g, Rectangle rect, ArrowDirection direction, object brush)
        {
            // Integer division rounds the centre down. For a rect at (0, 0) sized 15 by 10 the
            // centre is (7, 5).
            Point point = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
            Point[] points = null;
            switch (direction)
            {
                case ArrowDirection.Left:
                    // A left arrow has its base on the vertical line X+1, from Y-4 to Y+4, and its
                    // tip at X-2. The other cases rotate the same three-by-eight shape.
                    points = new Point[]
                    {
                        new Point(point.X + 1, point.Y - 4),
                        new Point(point.X + 1, point.Y + 4),
                        new Point(point.X - 2, point.Y)
                    };
                    break;
                case ArrowDirection.Up:
                    points = new Point[]
                    {
                        new Point(point.X - 4, point.Y + 1),
                        new Point(point.X + 4, point.Y + 1),
                        new Point(point.X, point.Y - 2)
                    };
                    break;
                case ArrowDirection.Right:
                    points = new Point[]
                    {
                        new Point(point.X - 2, point.Y - 4),
                        new Point(point.X - 2, point.Y + 4),
                        new Point(point.X + 1, point.Y)
                    };
                    break;
                default:
                    points = new Point[]
                    {
                        new Point(point.X - 4, point.Y - 1),
                        new Point(point.X + 4, point.Y - 1),
                        new Point(point.X, point.Y + 2)
                    };
                    break;
            }
            SkinPainter.FillPolygon2(g, brush, points);
        }

        /// <summary>
        /// Draws the whole image scaled into rect, with fully opaque pure green made transparent
        /// and every other pixel's alpha multiplied by opacity.
        /// </summary>
        internal static void DrawFadedImage(object g, object image, Rectangle rect, float opacity)
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            try
            {
                ColorMap colorMap = new ColorMap();
                // ColorMap replaces only exact colour matches, so only (A 255, R 0, G 255, B 0)
                // pixels become fully transparent black.
                SkinPainter.SetOldColor(colorMap, SkinPainter.MakeColor(255, 0, 255, 0));
                SkinPainter.SetNewColor(colorMap, SkinPainter.MakeColor(0, 0, 0, 0));
                ColorMap[] map = new ColorMap[]
                {
                    colorMap
                };
                SkinPainter.SetRemapTable2(imageAttributes, map, ColorAdjustType.Bitmap);
                // This is an identity colour matrix except for the alpha diagonal. An opacity of
                // 0.5 halves each pixel's alpha, and 1 leaves it unchanged.
                float[][] matrix = new float[][]
                {
                    new float[] { 1f, 0f, 0f, 0f, 0f },
                    new float[] { 0f, 1f, 0f, 0f, 0f },
                    new float[] { 0f, 0f, 1f, 0f, 0f },
                    new float[] { 0f, 0f, 0f, opacity, 0f },
                    new float[] { 0f, 0f, 0f, 0f, 1f }
                };
                ColorMatrix colorMatrix = new ColorMatrix(matrix);
                SkinPainter.SetColorMatrix2(imageAttributes, colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
                // The source region is the full image in pixels, so the image is stretched or
                // shrunk to fit rect.
                SkinPainter.DrawImageRegion(g, image, rect, 0, 0, SkinPainter.GetImageWidth(image), SkinPainter.GetImageHeight(image), GraphicsUnit.Pixel, imageAttributes);
            }
            finally
            {
                // The attributes are disposed even if drawing throws.
                if (imageAttributes != null)
                {
                    SkinPainter.DisposeObject(imageAttributes);
                }
            }
        }

        /// <summary>
        /// Adds each delta to the matching channel and clamps the sum to 0..255. A negative delta
        /// darkens, for example red 20 with delta -35 gives 0.
        /// </summary>
        internal static Color BrightenColor(Color color, int alpha, int red, int green, int blue)
        {
            int baseAlpha = color.A;
            int baseRed = color.R;
            int baseGreen = color.G;
            int baseBlue = color.B;
            // The upper bound is checked first, and MaxInt then raises any negative sum to 0.
            alpha = alpha + baseAlpha > 255 ? 255 : SkinPainter.MaxInt(0, alpha + baseAlpha);
            red = red + baseRed > 255 ? 255 : SkinPainter.MaxInt(0, red + baseRed);
            green = green + baseGreen > 255 ? 255 : SkinPainter.MaxInt(0, green + baseGreen);
            blue = blue + baseBlue > 255 ? 255 : SkinPainter.MaxInt(0, blue + baseBlue);
            return SkinPainter.MakeColor(alpha, red, green, blue);
        }

        /// <summary>
        /// Forwards to DrawGlassGradient.
        /// </summary>
        internal static void DrawRoundedGlass(object g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            SkinPainter.DrawGlassGradient(g, rect, baseColor, borderColor, innerBorderColor, style, radius, drawBorder, drawGlass, mode);
        }

        internal static bool IsTrue()
        {
            return true;
        }

        internal static bool IsFalse()
        {
            return false;
        }

        /// <summary>
        /// Forwards all arguments unchanged to PaintGlassGradient.
        /// </summary>
        internal static void DrawGlassGradientWithAlpha(object g, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
        {
            SkinPainter.PaintGlassGradient(g, rect, baseColor, borderColor, innerBorderColor, style, radius, basePosition, drawBorder, drawGlass, mode);
        }

        internal static Color GetTransparentColor()
        {
            return Color.Transparent;
        }

        /// <summary>
        /// Argument order matches BrightenColor: alpha, red, green and blue deltas.
        /// </summary>
        internal static Color GetAdjustedColor(Color a, int b, int c, int e, int f)
        {
            return SkinPainter.BrightenColor(a, b, c, e, f);
        }

        /// <summary>
        /// The wrappers from here on cast their object arguments, so passing the wrong type throws
        /// InvalidCastException at the cast.
        /// </summary>
        internal static void SetBlendPositions(object a, object b)
        {
            ((ColorBlend)a).Positions = (float[])b;
        }

        internal static void SetBlendColors(object a, object b)
        {
            ((ColorBlend)a).Colors = (Color[])b;
        }

        internal static void SetInterpolationColors(object a, object b)
        {
            ((LinearGradientBrush)a).InterpolationColors = (ColorBlend)b;
        }

        /// <summary>
        /// The returned object is cast to GraphicsPath and disposed by PaintGlassGradient.
        /// </summary>
        internal static object CreateRoundPath(Rectangle rect, int radius, RoundStyle style, bool correction)
        {
            return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
        }

        internal static void FillPath3(object a, object b, object c)
        {
            ((Graphics)a).FillPath((Brush)b, (GraphicsPath)c);
        }

        internal static void DisposeObject(object a)
        {
            ((IDisposable)a).Dispose();
        }

        internal static Color MakeColor(int a, int b, int c, int e)
        {
            return Color.FromArgb(a, b, c, e);
        }

        /// <summary>
        /// Uses the implicit Rectangle to RectangleF conversion, so the glass calculations can hold
        /// fractional coordinates.
        /// </summary>
        internal static RectangleF ToRectangleF(Rectangle a)
        {
            return a;
        }

        /// <summary>
        /// The alphas passed through are the only link between the branches of PaintGlassGradient
        /// and the glass drawing.
        /// </summary>
        internal static void DrawGlassEffect(object a, RectangleF glassRect, int alphaCenter, int alphaSurround)
        {
            ControlPaintEx.DrawGlass((Graphics)a, glassRect, alphaCenter, alphaSurround);
        }

        internal static void DrawPathOutline(object a, object b, object c)
        {
            ((Graphics)a).DrawPath((Pen)b, (GraphicsPath)c);
        }

        internal static void FillRect(object a, object b, Rectangle c)
        {
            ((Graphics)a).FillRectangle((Brush)b, c);
        }

        internal static void DrawRect(object a, object b, Rectangle c)
        {
            ((Graphics)a).DrawRectangle((Pen)b, c);
        }

        internal static void FillPolygon2(object a, object b, object c)
        {
            ((Graphics)a).FillPolygon((Brush)b, (Point[])c);
        }

        internal static void SetOldColor(object a, Color b)
        {
            ((ColorMap)a).OldColor = b;
        }

        internal static void SetNewColor(object a, Color b)
        {
            ((ColorMap)a).NewColor = b;
        }

        internal static void SetRemapTable2(object a, object b, ColorAdjustType c)
        {
            ((ImageAttributes)a).SetRemapTable((ColorMap[])b, c);
        }

        internal static void SetColorMatrix2(object a, object b, ColorMatrixFlag c, ColorAdjustType e)
        {
            ((ImageAttributes)a).SetColorMatrix((ColorMatrix)b, c, e);
        }

        internal static int GetImageWidth(object a)
        {
            return ((Image)a).Width;
        }

        internal static int GetImageHeight(object a)
        {
            return ((Image)a).Height;
        }

        /// <summary>
        /// The arguments map to DrawImage's destination rect, source x, y, width and height, unit
        /// and attributes.
        /// </summary>
        internal static void DrawImageRegion(object a, object b, Rectangle c, int e, int f, int g, int h, GraphicsUnit i, object m)
        {
            ((Graphics)a).DrawImage((Image)b, c, e, f, g, h, i, (ImageAttributes)m);
        }

        /// <summary>
        /// Used as the lower clamp in BrightenColor.
        /// </summary>
        internal static int MaxInt(int a, int b)
        {
            return Math.Max(a, b);
        }

        /// <summary>
        /// Called from the instance constructor on every construction.
        /// </summary>
        internal static void RunInitialization()
        {
            Startup.StartupHelper.Run();
        }

        /// <summary>
        /// Called once from the static constructor.
        /// </summary>
        internal static void RunStaticInitialization()
        {
            Bootstrap.StaticInitializer.Initialize();
        }
    }
}
