/*
 * Paints skinned button faces: a fill that is either the solid base color or a four-stop gradient,
 * an optional glass glow with a white highlight, and optional outer and inner borders, on either a
 * rounded path or a plain rectangle. Calls run in a chain: DrawRoundedGradient fixes radius 8,
 * DrawGradient and DrawGlassGradient fix the split position at 0.45, and PaintGlassButtonCore
 * hands everything to PaintGlassButton. Graphics, brushes and paths travel as object and are cast
 * back in small helpers, so a wrong argument type fails with InvalidCastException at the cast. It
 * also draws small arrow triangles and clamps color channel offsets.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;
using CCWin.SkinControl;

namespace SkinPainting;

internal class SkinPainter
{
	/// <summary>
	/// Radius 8 is passed on, and DrawGlassGradient later adds the 0.45 split position.
	/// </summary>
	internal static void DrawRoundedGradient(object graphics, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, bool drawBorder, bool drawGlass, LinearGradientMode mode)
	{
		DrawGradient(graphics, rect, baseColor, borderColor, innerBorderColor, style, 8, drawBorder, drawGlass, mode);
	}

	/// <summary>
	/// A split at 0.45 yields gradient stops 0, 0.45, 0.5 and 1, so the plain base color sits at
	/// the midpoint of the gradient axis.
	/// </summary>
	internal static void DrawGlassGradient(object graphics, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, bool drawBorder, bool drawGlass, LinearGradientMode mode)
	{
		PaintGlassButtonCore(graphics, rect, baseColor, borderColor, innerBorderColor, style, radius, 0.45f, drawBorder, drawGlass, mode);
	}

	internal static void PaintGlassButtonCore(object graphics, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
	{
		PaintGlassButton(graphics, rect, baseColor, borderColor, innerBorderColor, style, radius, basePosition, drawBorder, drawGlass, mode);
	}

	/// <summary>
	/// basePosition is the fraction (0 to 1) along the gradient axis where the lightened band gives
	/// way to the base color. The glass and highlight areas are sized from it.
	/// </summary>
	internal static void PaintGlassButton(object graphics, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, float basePosition, bool drawBorder, bool drawGlass, LinearGradientMode mode)
	{
		// A 1-pixel pen outlines a rectangle along its right and bottom edges, so the shrink keeps
		// the border inside the requested area.
		if (drawBorder)
		{
			rect.Width--;
			rect.Height--;
		}
		// For example, a 1x1 area with a border becomes 0x0 and draws nothing. The
		// LinearGradientBrush constructor below rejects an empty rectangle.
		if (rect.Width < 1 || rect.Height < 1)
		{
			return;
		}
		// The two transparent end colors are placeholders, because InterpolationColors replaces
		// them before the brush is used.
		LinearGradientBrush gradientBrush = new LinearGradientBrush(rect, GetTransparentColor(), GetTransparentColor(), mode);
		try
		{
			Brush brush;
			// Example: base (100,150,200) gives stops (135,174,209), (113,158,203), (100,150,200)
			// and (135,174,209). The alpha offset of 0 leaves transparency unchanged.
			Color[] colors = new Color[4]
			{
				GetAdjustedColor(baseColor, 0, 35, 24, 9),
				GetAdjustedColor(baseColor, 0, 13, 8, 3),
				baseColor,
				GetAdjustedColor(baseColor, 0, 35, 24, 9)
			};
			ColorBlend blend = new ColorBlend();
			// positions[0] keeps its default of 0. ColorBlend needs four positions to match the
			// four colors, running from 0 to 1, so basePosition must leave basePosition + 0.05 no
			// greater than 1.
			float[] positions = new float[4];
			positions[1] = basePosition;
			positions[2] = basePosition + 0.05f;
			positions[3] = 1f;
			SetBlendPositions(blend, positions);
			SetBlendColors(blend, colors);
			SetInterpolationColors(gradientBrush, blend);
			// With glass off, the shape gets a flat base-color fill instead of the gradient.
			SolidBrush solidBrush = new SolidBrush(baseColor);
			if (!drawGlass)
			{
				brush = solidBrush;
			}
			else
			{
				brush = gradientBrush;
			}
			if (style != RoundStyle.None)
			{
				GraphicsPath fillPath = (GraphicsPath)CreateRoundedPath(rect, radius, style, false);
				try
				{
					FillPathWithBrush(graphics, brush, fillPath);
				}
				finally
				{
					if (fillPath != null)
					{
						DisposeObject(fillPath);
					}
				}
				if (drawGlass)
				{
					// The glass area starts at the split and extends twice the remaining length,
					// so its center lands on the far edge. For example, Y=0, Height=40 and 0.45
					// give Y=18 and Height=44, centered at 40.
					RectangleF glassRect = ToRectangleF(rect);
					if (mode == LinearGradientMode.Vertical)
					{
						glassRect.Y = (float)rect.Y + (float)rect.Height * basePosition;
						glassRect.Height = ((float)rect.Height - (float)rect.Height * basePosition) * 2f;
					}
					else
					{
						glassRect.X = (float)rect.X + (float)rect.Width * basePosition;
						glassRect.Width = ((float)rect.Width - (float)rect.Width * basePosition) * 2f;
					}
					DrawGlassEffect(graphics, glassRect, 170, 0);
					// A half-transparent white highlight covers the part before the split and is
					// rounded only at the top corners, including in horizontal mode. It is skipped
					// when the base color is fully transparent.
					if (baseColor.A > 0)
					{
						Rectangle highlightRect = rect;
						if (mode == LinearGradientMode.Vertical)
						{
							// The result is truncated toward zero, so 40 * 0.45 gives 18.
							highlightRect.Height = (int)((float)highlightRect.Height * basePosition);
						}
						else
						{
							highlightRect.Width = (int)((float)rect.Width * basePosition);
						}
						GraphicsPath highlightPath = (GraphicsPath)CreateRoundedPath(highlightRect, radius, RoundStyle.Top, false);
						try
						{
							SolidBrush highlightBrush = new SolidBrush(MakeColor(128, 255, 255, 255));
							try
							{
								FillPathWithBrush(graphics, highlightBrush, highlightPath);
							}
							finally
							{
								if (highlightBrush != null)
								{
									DisposeObject(highlightBrush);
								}
							}
						}
						finally
						{
							if (highlightPath != null)
							{
								DisposeObject(highlightPath);
							}
						}
					}
				}
				// The outer border traces the same rounded outline as the fill, and the inner
				// border is drawn one pixel further in with the same radius.
				if (drawBorder)
				{
					GraphicsPath borderPath = (GraphicsPath)CreateRoundedPath(rect, radius, style, false);
					try
					{
						Pen borderPen = new Pen(borderColor);
						try
						{
							DrawPathWithPen(graphics, borderPen, borderPath);
						}
						finally
						{
							if (borderPen != null)
							{
								DisposeObject(borderPen);
							}
						}
					}
					finally
					{
						if (borderPath != null)
						{
							DisposeObject(borderPath);
						}
					}
					// Inflate(-1,-1) shrinks each side by one pixel, so (0,0,39,39) becomes
					// (1,1,37,37). Rectangle is a struct, so the caller's value is not affected.
					rect.Inflate(-1, -1);
					GraphicsPath innerBorderPath = (GraphicsPath)CreateRoundedPath(rect, radius, style, false);
					try
					{
						Pen innerBorderPen = new Pen(innerBorderColor);
						try
						{
							DrawPathWithPen(graphics, innerBorderPen, innerBorderPath);
						}
						finally
						{
							if (innerBorderPen != null)
							{
								DisposeObject(innerBorderPen);
							}
						}
					}
					finally
					{
						if (innerBorderPath != null)
						{
							DisposeObject(innerBorderPath);
						}
					}
				}
			}
			else
			{
				// This square-corner branch follows the rounded branch, but the glass center alpha
				// is 200 and the highlight appears only when the base alpha is above 80.
				FillRectangleWithBrush(graphics, brush, rect);
				if (drawGlass)
				{
					RectangleF glassRect2 = ToRectangleF(rect);
					if (mode == LinearGradientMode.Vertical)
					{
						glassRect2.Y = (float)rect.Y + (float)rect.Height * basePosition;
						glassRect2.Height = ((float)rect.Height - (float)rect.Height * basePosition) * 2f;
					}
					else
					{
						glassRect2.X = (float)rect.X + (float)rect.Width * basePosition;
						glassRect2.Width = ((float)rect.Width - (float)rect.Width * basePosition) * 2f;
					}
					DrawGlassEffect(graphics, glassRect2, 200, 0);
					if (baseColor.A > 80)
					{
						Rectangle highlightRect2 = rect;
						if (mode == LinearGradientMode.Vertical)
						{
							highlightRect2.Height = (int)((float)highlightRect2.Height * basePosition);
						}
						else
						{
							highlightRect2.Width = (int)((float)rect.Width * basePosition);
						}
						SolidBrush highlightBrush2 = new SolidBrush(MakeColor(128, 255, 255, 255));
						try
						{
							FillRectangleWithBrush(graphics, highlightBrush2, highlightRect2);
						}
						finally
						{
							if (highlightBrush2 != null)
							{
								DisposeObject(highlightBrush2);
							}
						}
					}
				}
				if (drawBorder)
				{
					Pen borderPen2 = new Pen(borderColor);
					try
					{
						DrawRectangleWithPen(graphics, borderPen2, rect);
					}
					finally
					{
						if (borderPen2 != null)
						{
							DisposeObject(borderPen2);
						}
					}
					rect.Inflate(-1, -1);
					Pen innerBorderPen2 = new Pen(innerBorderColor);
					try
					{
						DrawRectangleWithPen(graphics, innerBorderPen2, rect);
					}
					finally
					{
						if (innerBorderPen2 != null)
						{
							DisposeObject(innerBorderPen2);
						}
					}
				}
			}
		}
		finally
		{
			if (gradientBrush != null)
			{
				DisposeObject(gradientBrush);
			}
		}
	}

	/// <summary>
	/// Builds a small triangle around the rectangle's integer center, and any direction other than
	/// Left, Up or Right draws a downward arrow. Example: for (0,0,20,20) the center is (10,10),
	/// and Up yields (7,12), (13,12) and (10,8).
	/// </summary>
	internal static void DrawArrow(object graphics, Rectangle rect, ArrowDirection direction, object brush)
	{
		Point center = new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
		Point[] points = null;
		switch (direction)
		{
		case ArrowDirection.Left:
			points = new Point[3];
			points[0] = new Point(center.X + 2, center.Y - 3);
			points[1] = new Point(center.X + 2, center.Y + 3);
			points[2] = new Point(center.X - 1, center.Y);
			break;
		case ArrowDirection.Up:
			points = new Point[3];
			points[0] = new Point(center.X - 3, center.Y + 2);
			points[1] = new Point(center.X + 3, center.Y + 2);
			points[2] = new Point(center.X, center.Y - 2);
			break;
		case ArrowDirection.Right:
			points = new Point[3];
			points[0] = new Point(center.X - 2, center.Y - 3);
			points[1] = new Point(center.X - 2, center.Y + 3);
			points[2] = new Point(center.X + 1, center.Y);
			break;
		default:
			points = new Point[3];
			points[0] = new Point(center.X - 3, center.Y - 1);
			points[1] = new Point(center.X + 3, center.Y - 1);
			points[2] = new Point(center.X, center.Y + 2);
			break;
		}
		FillPolygonWithBrush(graphics, brush, points);
	}

	/// <summary>
	/// Adds a signed offset to each ARGB channel and clamps the result to 0..255. Examples: R=240
	/// with +35 gives 255, and G=30 with -50 gives 0.
	/// </summary>
	internal static Color AdjustColor(Color color, int alpha, int red, int green, int blue)
	{
		int a = color.A;
		int r = color.R;
		int g = color.G;
		int b = color.B;
		alpha = (alpha + a > 255) ? 255 : Maximum(0, alpha + a);
		red = (red + r > 255) ? 255 : Maximum(0, red + r);
		green = (green + g > 255) ? 255 : Maximum(0, green + g);
		blue = (blue + b > 255) ? 255 : Maximum(0, blue + b);
		return MakeColor(alpha, red, green, blue);
	}

	internal static void DrawGradient(object graphics, Rectangle rect, Color baseColor, Color borderColor, Color innerBorderColor, RoundStyle style, int radius, bool drawBorder, bool drawGlass, LinearGradientMode mode)
	{
		DrawGlassGradient(graphics, rect, baseColor, borderColor, innerBorderColor, style, radius, drawBorder, drawGlass, mode);
	}

	internal static Color GetTransparentColor()
	{
		return Color.Transparent;
	}

	internal static Color GetAdjustedColor(Color color, int alpha, int red, int green, int blue)
	{
		return AdjustColor(color, alpha, red, green, blue);
	}

	internal static void SetBlendColors(object a, object b)
	{
		((ColorBlend)a).Colors = (Color[])b;
	}

	internal static void SetBlendPositions(object a, object b)
	{
		((ColorBlend)a).Positions = (float[])b;
	}

	internal static void SetInterpolationColors(object a, object b)
	{
		((LinearGradientBrush)a).InterpolationColors = (ColorBlend)b;
	}

	/// <summary>
	/// The correction flag is passed through unchanged to GraphicsPathHelper.CreatePath, and every
	/// call in this class passes false.
	/// </summary>
	internal static object CreateRoundedPath(Rectangle rect, int radius, RoundStyle style, bool correction)
	{
		return GraphicsPathHelper.CreatePath(rect, radius, style, correction);
	}

	/// <summary>
	/// Like the other object-typed helpers, this casts its arguments back to GDI+ types before
	/// making the drawing call.
	/// </summary>
	internal static void FillPathWithBrush(object a, object b, object c)
	{
		((Graphics)a).FillPath((Brush)b, (GraphicsPath)c);
	}

	internal static void DisposeObject(object a)
	{
		((IDisposable)a).Dispose();
	}

	/// <summary>
	/// Uses the implicit conversion from integer Rectangle to RectangleF, so coordinates can later
	/// take fractional values.
	/// </summary>
	internal static RectangleF ToRectangleF(Rectangle a)
	{
		return a;
	}

	/// <summary>
	/// Center and surround alpha are forwarded to ControlPaintEx.DrawGlass. Callers here pass 170
	/// or 200 for the center and 0 for the surround.
	/// </summary>
	internal static void DrawGlassEffect(object a, RectangleF glassRect, int alphaCenter, int alphaSurround)
	{
		ControlPaintEx.DrawGlass((Graphics)a, glassRect, alphaCenter, alphaSurround);
	}

	internal static Color MakeColor(int a, int b, int c, int e)
	{
		return Color.FromArgb(a, b, c, e);
	}

	internal static void DrawPathWithPen(object a, object b, object c)
	{
		((Graphics)a).DrawPath((Pen)b, (GraphicsPath)c);
	}

	internal static void FillRectangleWithBrush(object a, object b, Rectangle c)
	{
		((Graphics)a).FillRectangle((Brush)b, c);
	}

	internal static void DrawRectangleWithPen(object a, object b, Rectangle c)
	{
		((Graphics)a).DrawRectangle((Pen)b, c);
	}

	internal static void FillPolygonWithBrush(object a, object b, object c)
	{
		((Graphics)a).FillPolygon((Brush)b, (Point[])c);
	}

	/// <summary>
	/// Used as the lower clamp at 0 in AdjustColor.
	/// </summary>
	internal static int Maximum(int a, int b)
	{
		return Math.Max(a, b);
	}
}
