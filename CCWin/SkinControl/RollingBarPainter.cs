/*
 * Paints three kinds of busy indicator onto a caller-supplied Graphics: a ring of coloured spokes,
 * a 120-degree arc, and a ring with a dot on it. Each method first fills the whole rectangle with
 * the background colour, then centres its figure in that rectangle and draws it with
 * anti-aliasing. The animation angle is passed in as a parameter, and no state is kept between
 * calls.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using CCWin.SkinClass;


namespace CCWin.SkinControl
{
	public class RollingBarPainter
	{
		public static void RenderDefault(Graphics g, Rectangle rect, Color backColor, float startAngle, int radius1, int radius2, int spokeNum, float penWidth, Color[] colorArray)
		{
			// Both checks run before anything is painted. colorArray supplies one colour per
			// spoke, so it may be longer than spokeNum but not shorter.
			if (spokeNum < 1)
			{
				throw new ArgumentException((string)GetResourceString(7440), (string)GetResourceString(7498));
			}
			if (spokeNum > colorArray.Length)
			{
				throw new ArgumentException((string)GetResourceString(7518), (string)GetResourceString(7498));
			}
			using (SolidBrush solidBrush = new SolidBrush(backColor))
			{
				using (NewSmoothModeGraphics smoothGraph = new NewSmoothModeGraphics(g, SmoothingMode.HighSpeed))
				{
					g.FillRectangle(solidBrush, rect);
				}
			}
			Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
			PointF startPoint = new PointF(0f, 0f);
			PointF endPoint = startPoint;
			// Spokes are spaced evenly; with spokeNum 12, each step is 2π/12, which is 30 degrees.
			double angleStep = 2.0 * Math.PI / spokeNum;
			// startAngle arrives in degrees and is converted to radians for Math.Cos and Math.Sin,
			// so 90 becomes about 1.571.
			startAngle = (float)(startAngle * 2f * Math.PI / 360.0);
			using (NewSmoothModeGraphics smoothGraphics = new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
			{
				using (Pen pen = new Pen(Color.White, penWidth))
				{
					pen.StartCap = LineCap.Round;
					pen.EndCap = LineCap.Round;
					for (int i = 0; i < spokeNum; i++)
					{
						double angle = startAngle + angleStep * i;
						// radius1 and radius2 act as diameters and are halved by integer division,
						// so 15 gives 7. Screen Y grows downward, so a 90-degree spoke points
						// straight down.
						startPoint.X = center.X + (float)(radius1 / 2 * Math.Cos(angle));
						startPoint.Y = center.Y + (float)(radius1 / 2 * Math.Sin(angle));
						endPoint.X = center.X + (float)(radius2 / 2 * Math.Cos(angle));
						endPoint.Y = center.Y + (float)(radius2 / 2 * Math.Sin(angle));
						// Spoke i takes colorArray[i], which replaces the pen's initial white
						// colour.
						pen.Color = colorArray[i];
						g.DrawLine(pen, startPoint, endPoint);
					}
				}
			}
		}

		public static void RenderChromeOneQuarter(Graphics g, Rectangle rect, Color backColor, float startAngle, int radius, Color baseColor)
		{
			using (SolidBrush solidBrush = new SolidBrush(backColor))
			{
				using (NewSmoothModeGraphics smoothGraph = new NewSmoothModeGraphics(g, SmoothingMode.HighSpeed))
				{
					g.FillRectangle(solidBrush, rect);
				}
			}
			// This is a square of side radius centred in rect; for a 40x40 rect at the origin with
			// radius 20 it is (10,10,20,20).
			Rectangle arcRect = new Rectangle(rect.X + (rect.Width - radius) / 2, rect.Y + (rect.Height - radius) / 2, radius, radius);
			using (Pen pen = new Pen(baseColor, 3f))
			{
				pen.StartCap = LineCap.Round;
				pen.EndCap = LineCap.Round;
				using (NewSmoothModeGraphics smoothGraphics = new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
				{
					// DrawArc takes degrees directly, so no conversion is needed here.
					g.DrawArc(pen, arcRect, startAngle, 120f);
				}
			}
		}

		public static void RenderDiamondRing(Graphics g, Rectangle rect, Color backColor, float startAngle, int radius, Color baseColor, Color diamondColor)
		{
			using (SolidBrush brush = new SolidBrush(backColor))
			{
				using (NewSmoothModeGraphics smoothGraph = new NewSmoothModeGraphics(g, SmoothingMode.HighSpeed))
				{
					g.FillRectangle(brush, rect);
				}
			}
			Point center = new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2);
			startAngle = (float)(startAngle * 2f * Math.PI / 360.0);
			PointF point = PointF.Empty;
			// The dot's centre sits on the ring at startAngle; radius/2.0 is floating-point
			// division, so odd radii keep the half pixel.
			point.X = center.X + (float)(Math.Cos(startAngle) * radius / 2.0);
			point.Y = center.Y + (float)(Math.Sin(startAngle) * radius / 2.0);
			Rectangle ringRect = new Rectangle(rect.X + (rect.Width - radius) / 2, rect.Y + (rect.Height - radius) / 2, radius, radius);
			float diamondSize = 4f;
			// The dot is a 4-pixel circle filled after the ring outline, so it is drawn on top of
			// it.
			RectangleF diamondRect = new RectangleF(point.X - diamondSize / 2f, point.Y - diamondSize / 2f, diamondSize, diamondSize);
			using (NewSmoothModeGraphics newSmoothModeGraphics = new NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
			{
				using (Pen pen = new Pen(baseColor))
				{
					g.DrawEllipse(pen, ringRect);
				}
				using (SolidBrush diamondBrush = new SolidBrush(diamondColor))
				{
					g.FillEllipse(diamondBrush, diamondRect);
				}
			}
		}

		/// <summary>
		/// Returns object, so callers cast the result to string.
		/// </summary>
		internal static object GetResourceString(int id)
		{
			return Resources2.ResourceLookup.GetString(id);
		}
	}
}
