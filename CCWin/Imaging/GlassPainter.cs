/*
 * Paints a translucent "glass" highlight over a rectangle, either as a linear-gradient band along
 * one edge or as an elliptical radial gradient. The rectangle route works out the band's bounds
 * from the position and length factor, picks corner rounding that fits the owner's rounding, then
 * hands drawing to BasicBlockPainter.RenderLinearGradientBackground. The ellipse route builds an
 * ellipse path and a PathGradientBrush whose bright centre is moved toward the chosen edge. The
 * shorter overloads only fill in defaults and forward to the full versions. Those reject factors
 * outside the open range (0,1) and skip drawing when the area falls below one pixel.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace CCWin.Imaging
{
	/// <summary>玻璃化效果绘制</summary>
	public class GlassPainter
	{
		//原理1：利用GraphicsPath绘制一个矩形路径，用白色LinearGradientBrush渐变笔刷填充
		//原理2：或者利用GraphicsPath绘制一个椭圆路径，用白色PathGradientBrush渐变笔刷填充
		private static Rectangle GetRectGlassRect(Rectangle rect, SkinClass.GlassPosition position, float positionFactor)
		{
			// Fill, or any position without a case, matches nothing below, so the band keeps the
			// owner's full size and location.
			Point pt = rect.Location;
			int W = rect.Width, H = rect.Height;
			switch (position)
			{
				case SkinClass.GlassPosition.Left:
					// Left stays at the owner's location and only the width shrinks: width 100
					// with factor 0.3 gives W 30.
					W = (int)(rect.Width * positionFactor);
					H = rect.Height;
					break;
				case SkinClass.GlassPosition.Bottom:
					W = rect.Width;
					H = (int)(rect.Height * positionFactor);
					// Bottom moves the band down so its bottom edge meets the owner's: height 40
					// with factor 0.5 gives H 20 and an offset of 20.
					pt.Offset(0, rect.Height - H);
					break;
				case SkinClass.GlassPosition.Right:
					W = (int)(rect.Width * positionFactor);
					H = rect.Height;
					// Right moves the band across so its right edge meets the owner's: width 100
					// with factor 0.3 gives W 30 and an offset of 70.
					pt.Offset(rect.Width - W, 0);
					break;
				case SkinClass.GlassPosition.Top:
					W = rect.Width;
					H = (int)(rect.Height * positionFactor);
					break;
			}
			return new Rectangle(pt, new Size(W, H));
		}
		/// <summary>
		/// The band keeps rounding only on corners it shares with the owner. A Top band on an
		/// All-rounded owner gets Top. A Top band on a Left-rounded owner gets None, because its
		/// corners lie inside the owner.
		/// </summary>
		private static SkinClass.RoundStyle GetGlassRoundStyle(SkinClass.GlassPosition position, int ownerRadius, SkinClass.RoundStyle ownerRoundTye)
		{
			// A radius below 2 is treated as square corners, whatever rounding style the caller
			// passes.
			if (ownerRadius < 2) return SkinClass.RoundStyle.None;
			if (ownerRoundTye == SkinClass.RoundStyle.None) return SkinClass.RoundStyle.None;
			switch (position)
			{
				case SkinClass.GlassPosition.Left:
					if (ownerRoundTye == SkinClass.RoundStyle.All) return SkinClass.RoundStyle.Left;
					if (ownerRoundTye == SkinClass.RoundStyle.Left) return SkinClass.RoundStyle.Left;
					return SkinClass.RoundStyle.None;
				case SkinClass.GlassPosition.Bottom:
					if (ownerRoundTye == SkinClass.RoundStyle.All) return SkinClass.RoundStyle.Bottom;
					if (ownerRoundTye == SkinClass.RoundStyle.Bottom) return SkinClass.RoundStyle.Bottom;
					return SkinClass.RoundStyle.None;
				case SkinClass.GlassPosition.Right:
					if (ownerRoundTye == SkinClass.RoundStyle.All) return SkinClass.RoundStyle.Right;
					if (ownerRoundTye == SkinClass.RoundStyle.Right) return SkinClass.RoundStyle.Right;
					return SkinClass.RoundStyle.None;
				case SkinClass.GlassPosition.Top:
					if (ownerRoundTye == SkinClass.RoundStyle.All) return SkinClass.RoundStyle.Top;
					if (ownerRoundTye == SkinClass.RoundStyle.Top) return SkinClass.RoundStyle.Top;
					return SkinClass.RoundStyle.None;
				case SkinClass.GlassPosition.Fill:
					//四角圆角玻璃化效果
					return ownerRoundTye;
				default:
					return SkinClass.RoundStyle.None;
			}
		}

		/// <summary>
		/// 绘制矩形玻璃化效果
		/// </summary>
		/// <param name="g"></param>
		/// <param name="ownerRect"></param>
		/// <param name="ownerRadius">矩形假如有圆角，那么圆角半径是多少，这个参数用来绘制正确的玻璃化效果圆角半径</param>
		/// <param name="ownerRoundTye">矩形假如有圆角，那么是哪个边有圆角（比如四个角都有圆角，或者只是左上角和右上角有圆角）
		/// 这个参数的目的是让绘制的效果自然，矩形的不同圆角方式对应的在顶部绘制一个长窄形玻璃化效果时应该不同的圆角绘制方式</param>
		/// <param name="position">玻璃化效果的位置</param>
		/// <param name="angle">绘制效果的渐变方向</param>
		/// <param name="glassLengthFactor">玻璃化效果的长度比例 (0~1之间，不含0和1)</param>
		/// <param name="glassColor">玻璃片颜色</param>
		/// <param name="alpha1">玻璃片起始颜色alpha值</param>
		/// <param name="alpha2">玻璃片结束颜色alpha值</param>
		public static void RenderRectangleGlass(Graphics g, Rectangle ownerRect, int ownerRadius,
			SkinClass.RoundStyle ownerRoundTye, SkinClass.GlassPosition position, float angle,
			float glassLengthFactor, Color glassColor, int alpha1, int alpha2
		) {
			// The negated comparisons also reject NaN, because every comparison with NaN is false.
			if (!(glassLengthFactor > 0F) || !(glassLengthFactor < 1F)) throw new ArgumentException("如果使用这个方法，玻璃化效果的长度不能为0！", nameof(glassLengthFactor));
			Rectangle rect = GetRectGlassRect(ownerRect, position, glassLengthFactor);
			SkinClass.RoundStyle glassRoundStyle = GetGlassRoundStyle(position, ownerRadius, ownerRoundTye);
			// These checks come after sizing because truncation can leave nothing: height 3 with
			// factor 0.3 gives 0.9, cast to 0, so nothing is drawn.
			if (rect.Width < 1) return;
			if (rect.Height < 1) return;
			// ownerRadius is passed on unchanged even when the band's style came back as None.
			// Color.FromArgb throws if either alpha lies outside 0–255.
			BasicBlockPainter.RenderLinearGradientBackground(g, rect, Color.FromArgb(alpha1, glassColor), Color.FromArgb(alpha2, glassColor),
				angle, ownerRadius, glassRoundStyle);
		}

		/// <summary>
		/// 绘制矩形玻璃化效果，使用默认的角度绘制单片（以白色绘制）
		/// </summary>
		/// <param name="g"></param>
		/// <param name="ownerRect"></param>
		/// <param name="ownerRadius"></param>
		/// <param name="ownerRoundTye"></param>
		public static void RenderRectangleGlass(Graphics g, Rectangle ownerRect, int ownerRadius, SkinClass.RoundStyle ownerRoundTye)
		{
			// The default is a top band, angle 90, filled in by the overload below.
			RenderRectangleGlass(g, ownerRect, ownerRadius, ownerRoundTye, SkinClass.GlassPosition.Top, 90);
		}
		/// <summary>
		/// 绘制矩形玻璃化效果，单片（以白色绘制）
		/// </summary>
		/// <param name="g"></param>
		/// <param name="ownerRect"></param>
		/// <param name="ownerRadius"></param>
		/// <param name="ownerRoundTye"></param>
		/// <param name="position"></param>
		/// <param name="angle"></param>
		public static void RenderRectangleGlass(Graphics g, Rectangle ownerRect, int ownerRadius, SkinClass.RoundStyle ownerRoundTye, SkinClass.GlassPosition position, float angle)
		{
			// With factor 0.5 the band covers half the owner along the chosen edge.
			RenderRectangleGlass(g, ownerRect, ownerRadius, ownerRoundTye, position, angle, 0.5F);
		}
		/// <summary>
		/// 绘制矩形玻璃化效果，单片（以白色绘制）
		/// </summary>
		/// <param name="g"></param>
		/// <param name="ownerRect"></param>
		/// <param name="ownerRadius"></param>
		/// <param name="ownerRoundTye"></param>
		/// <param name="position"></param>
		/// <param name="angle"></param>
		/// <param name="glassLengthFactor"></param>
		public static void RenderRectangleGlass(Graphics g, Rectangle ownerRect, int ownerRadius, SkinClass.RoundStyle ownerRoundTye, SkinClass.GlassPosition position, float angle, float glassLengthFactor) {
			// White going from alpha 220 to 60 gives a bright start fading to faint along the
			// gradient angle.
			RenderRectangleGlass(g, ownerRect, ownerRadius, ownerRoundTye, position, angle, glassLengthFactor, Color.White, 220, 60);
		}

		/// <summary>
		/// 检索椭圆玻璃化效果绘制时绘制中心点
		/// </summary>
		/// <param name="rect"></param>
		/// <param name="position"></param>
		/// <param name="positionFactor"></param>
		/// <returns></returns>
		private static PointF GetEllipseCenterPoint(Rectangle rect, SkinClass.GlassPosition position, float positionFactor)
		{
			// For an edge position, the centre sits positionFactor of the way in from that edge
			// and midway along the other axis. A rect at X 0, width 100, Left, factor 0.25 gives a
			// centre X of 25. Bottom and Right measure from the far edge. Fill and any other value
			// give the exact middle.
			PointF pointF;
			switch (position)
			{
				case SkinClass.GlassPosition.Left:
					pointF = new PointF(rect.X + rect.Width * positionFactor, rect.Y + rect.Height * 0.5f);
					break;
				case SkinClass.GlassPosition.Bottom:
					pointF = new PointF(rect.X + rect.Width * 0.5f, rect.Bottom - rect.Height * positionFactor);
					break;
				case SkinClass.GlassPosition.Right:
					pointF = new PointF(rect.Right - rect.Width * positionFactor, rect.Y + rect.Height * 0.5f);
					break;
				case SkinClass.GlassPosition.Top:
					pointF = new PointF(rect.X + rect.Width * 0.5f, rect.Y + rect.Height * positionFactor);
					break;
				default:
					pointF = new PointF(rect.X + rect.Width * 0.5f, rect.Y + rect.Height * 0.5f);
					break;
			}
			return pointF;
		}

		/// <summary>
		/// 椭圆玻璃化效果绘制，使用PathGradientBrush笔刷
		/// </summary>
		/// <param name="g"></param>
		/// <param name="ownerRect"></param>
		/// <param name="position"></param>
		/// <param name="positionFactor"></param>
		/// <param name="glassColor"></param>
		/// <param name="alphaCenter"></param>
		/// <param name="alphaSurround"></param>
		public static void RenderEllipseGlass(Graphics g, Rectangle ownerRect, SkinClass.GlassPosition position, float positionFactor,
			Color glassColor, int alphaCenter, int alphaSurround)
		{
			// As in the rectangle version, NaN and values at or beyond 0 and 1 are rejected.
			if (!(positionFactor > 0F) || !(positionFactor < 1F)) throw new ArgumentException("如果使用这个方法，椭圆玻璃化效果的偏移值不能为0！", nameof(positionFactor));
			// The struct parameter is a copy, so this shrink does not reach the caller. It pulls
			// the ellipse's right and bottom edges one pixel inside the original bounds. A width
			// or height of 1 becomes 0 and returns below.
			ownerRect.Height -= 1;
			ownerRect.Width -= 1;
			if (ownerRect.Width < 1) return;
			if (ownerRect.Height < 1) return;
			using (GraphicsPath gp = new GraphicsPath())
			{
				gp.AddEllipse(ownerRect);
				// The brush takes the ellipse as its boundary and blends from the centre colour
				// out to the surround colour at the outline.
				using (PathGradientBrush br = new PathGradientBrush(gp))
				{
					// The centre point is computed from the shrunken rect, so it lines up with the
					// ellipse that is actually filled.
					br.CenterPoint = GetEllipseCenterPoint(ownerRect, position, positionFactor);
					br.CenterColor = Color.FromArgb(alphaCenter, glassColor);
					// A single surround colour is used for every point on the outline.
					br.SurroundColors = new Color[] { Color.FromArgb(alphaSurround, glassColor) };
					// The fill is issued inside the using scope of a NewSmoothModeGraphics set to
					// AntiAlias, so it is drawn while that object is alive.
					using (SkinClass.NewSmoothModeGraphics sg = new SkinClass.NewSmoothModeGraphics(g, SmoothingMode.AntiAlias))
					{
						g.FillPath(br, gp);
					}
				}
			}
		}

		/// <summary>
		/// 椭圆玻璃化效果绘制（偏白色），使用PathGradientBrush笔刷
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		/// <param name="position"></param>
		/// <param name="positionFactor"></param>
		public static void RenderEllipseGlass(Graphics g, Rectangle rect, SkinClass.GlassPosition position, float positionFactor)
		{
			// These defaults give a white glow, alpha 180 at the centre fading to 40 at the
			// outline.
			RenderEllipseGlass(g, rect, position, positionFactor, Color.White, 180, 40);
		}
		/// <summary>
		/// 椭圆玻璃化效果绘制（偏白色，从上到下渐变），使用PathGradientBrush笔刷
		/// </summary>
		/// <param name="g"></param>
		/// <param name="rect"></param>
		public static void RenderEllipseGlass(Graphics g, Rectangle rect)
		{
			// Top with factor 0.25 puts the bright centre a quarter of the way down and centred
			// across, so the glow fades from top to bottom.
			RenderEllipseGlass(g, rect, SkinClass.GlassPosition.Top, 0.25f);
		}
	}
}
