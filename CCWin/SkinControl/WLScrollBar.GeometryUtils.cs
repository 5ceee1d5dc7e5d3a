/*
 * Computes the rectangles of the scroll bar's parts from the theme's padding, side-button and
 * spacing values and from the control's position and size. Every calculation branches on
 * BarOrientation and swaps width with height and left with top, so one layout serves both vertical
 * and horizontal bars. The side-button bounds feed the trailing track, and the thumb's start
 * coordinate, MiddleButtonCurrentPositionDot, splits the track into a leading part and a trailing
 * part. The same rectangles place the child buttons and drive mouse hit-testing, so they must stay
 * consistent with each other.
 */
using System.Windows.Forms;
using System.Drawing;
using CCWin.SkinClass;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;


namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {
        /// <summary>
        /// Returns the length along the scroll axis: the height for a vertical bar and the width
        /// otherwise.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetBarLength()
        {
            if (BarOrientation == Orientation.Vertical)
            {
                Size size = CtlSize;
                return size.Height;

            }
            else
            {
                return CtlSize.Width;
            }
        }
        /// <summary>
        /// 滚动条可用长度--中间位置从什么地方开始
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetApplyingPosition()
        {
            // The track starts after the first side button only when side buttons are shown.
            int interval = XTheme.ShowSideButtons ? XTheme.SideButtonLength : 0;

            // The result is an absolute start on the scroll axis. For example, a vertical bar with
            // CtlTop 0, padding 1, side button 16 and outer space 1 gives 0+1+16+1 = 18.
            int applyingPosition = BarOrientation == Orientation.Horizontal ? CtlLeft : CtlTop;

            return applyingPosition + XTheme.InnerPaddingWidth + interval + XTheme.MiddleButtonOutterSpace1;
        }
        /// <summary>
        /// 左边上面的按钮绘制范围
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetLeftArrowButtonBounds()
        {
            int width, height;
            if (XTheme.ShowSideButtons)
            {
                // This is the usable length between the two paddings. It is clamped to zero so
                // that a tiny bar never yields negative sizes.
                int siz = GetBarLength() - XTheme.InnerPaddingWidth * 2;
                if (siz < 0)
                {
                    siz = 0;
                }
                // When the bar is too short for two full side buttons, each button gets half of
                // the space. For example, siz 20 with SideButtonLength 16 gives two 10-pixel
                // buttons.
                int buttonLength = siz < XTheme.SideButtonLength * 2 ? siz / 2 : XTheme.SideButtonLength;
                if (BarOrientation == Orientation.Vertical)
                {
                    width = CtlSize.Width - XTheme.InnerPaddingWidth * 2;
                    height = buttonLength;
                }
                else
                {
                    width = buttonLength;
                    height = CtlSize.Height - XTheme.InnerPaddingWidth * 2;
                }
            }
            else
            {
                // Hidden side buttons get an empty size at the start corner, so their Contains
                // test never matches.
                width = height = 0;
            }
            return new Rectangle(CtlLeft + XTheme.InnerPaddingWidth, CtlTop + XTheme.InnerPaddingWidth, width, height);
        }

        /// <summary>
        /// 右边下面按钮的绘制范围
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetRightArrowButtonBounds()
        {
            // Mirrors the first button to the far end and reuses its size, so both buttons stay
            // equal. The far end is measured back from Bounds.Bottom, or Bounds.Right on a
            // horizontal bar, minus the padding.
            if (BarOrientation == Orientation.Vertical)
            {
                Rectangle rect = GetLeftArrowButtonBounds();
                return new Rectangle(CtlLeft + XTheme.InnerPaddingWidth,
                    Bounds.Bottom - XTheme.InnerPaddingWidth - rect.Height,
                    rect.Width, rect.Height);
            }
            else
            {
                Rectangle rect = GetLeftArrowButtonBounds();
                return new Rectangle(Bounds.Right - XTheme.InnerPaddingWidth - rect.Width,
                    CtlTop + XTheme.InnerPaddingWidth,
                   rect.Width, rect.Height);
            }
        }
        /// <summary>
        /// 中键拖动范围
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetMiddleButtonBounds()
        {
            // The thumb starts at MiddleButtonCurrentPositionDot along the scroll axis. On the
            // cross axis it is inset on both sides by the padding plus MiddleButtonOutterSpace2.
            if (BarOrientation == Orientation.Vertical)
            {
                return new Rectangle(CtlLeft + XTheme.InnerPaddingWidth + XTheme.MiddleButtonOutterSpace2,
                    MiddleButtonCurrentPositionDot,
                    CtlSize.Width - XTheme.InnerPaddingWidth * 2 - XTheme.MiddleButtonOutterSpace2 * 2,
                    MiddleButtonLength);
            }
            else
            {
                return new Rectangle(MiddleButtonCurrentPositionDot,
                     CtlTop + XTheme.InnerPaddingWidth + XTheme.MiddleButtonOutterSpace2,
                     MiddleButtonLength
                    , CtlSize.Height - XTheme.InnerPaddingWidth * 2 - XTheme.MiddleButtonOutterSpace2 * 2);
            }
        }
        /// <summary>
        /// 在中间区域绘制
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetLeadingTrackBounds()
        {
            // The leading track runs from the track start up to the thumb's start, so its length
            // is zero when the thumb sits at the start.
            if (BarOrientation == Orientation.Vertical)
            {

                return new Rectangle(CtlLeft + XTheme.InnerPaddingWidth,
                    GetApplyingPosition(),
                    CtlSize.Width - XTheme.InnerPaddingWidth * 2,
                    MiddleButtonCurrentPositionDot - GetApplyingPosition());
            }
            else
            {
                return new Rectangle(GetApplyingPosition(),
                    CtlTop + XTheme.InnerPaddingWidth,
                   MiddleButtonCurrentPositionDot - GetApplyingPosition(),
                    CtlSize.Height - XTheme.InnerPaddingWidth * 2);
            }
        }

        /// <summary>
        /// The trailing track runs from the thumb's end to the far side button and stops
        /// MiddleButtonOutterSpace1 short of it. It is derived from the other two rectangles, so it
        /// moves with the thumb.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetTrailingTrackBounds()
        {
            int x = 0;
            int y = 0;
            int width = 0;
            int height = 0;
            Rectangle middleBounds = GetMiddleButtonBounds();
            Rectangle rightBounds = GetRightArrowButtonBounds();
            if (BarOrientation == Orientation.Vertical)
            {
                x = CtlLeft + XTheme.InnerPaddingWidth;
                y = middleBounds.Bottom;
                width = CtlSize.Width - XTheme.InnerPaddingWidth * 2;
                height = rightBounds.Top - y - XTheme.MiddleButtonOutterSpace1;
            }
            else
            {
                y = CtlTop + XTheme.InnerPaddingWidth;
                x = middleBounds.Right;
                height = CtlSize.Height - XTheme.InnerPaddingWidth * 2;
                width = rightBounds.Left - x - XTheme.MiddleButtonOutterSpace1;
            }
            return new Rectangle(x, y, width, height);
        }

        /// <summary>
        /// The arrow on the first button points up on a vertical bar and left on a horizontal one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private ForePathRatoteDirection GetLeftArrowDirection()
        {
            if (BarOrientation == Orientation.Vertical)
            {
                return ForePathRatoteDirection.Up;
            }
            else
            {
                return ForePathRatoteDirection.Left;
            }
        }
        /// <summary>
        /// The arrow on the second button points down on a vertical bar and right on a horizontal
        /// one.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private ForePathRatoteDirection GetRightArrowDirection()
        {
            if (BarOrientation == Orientation.Vertical)
            {
                return ForePathRatoteDirection.Down;
            }
            else
            {
                return ForePathRatoteDirection.Right;
            }
        }
        /// <summary>
        /// Builds a thin decorative line centred on the cross axis that spans between the midpoints
        /// of the two side buttons. It is empty when side buttons are hidden.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private Rectangle GetExtraMiddleLineBounds()
        {
            int x = 0;
            int y = 0;
            int width;

            int height;
            if (BarOrientation == Orientation.Vertical)
            {
                if (!XTheme.ShowSideButtons)
                {
                    return Rectangle.Empty;
                }

                y = CtlTop + XTheme.InnerPaddingWidth + XTheme.SideButtonLength / 2;

                // Centres the line across the bar. For example, a width of 17 with a line length
                // of 3 gives an offset of (17-3)/2 = 7.
                x = CtlLeft + (CtlSize.Width - XTheme.ExtraMiddleLineLength) / 2;
                width = XTheme.ExtraMiddleLineLength;

                height = CtlSize.Height - XTheme.InnerPaddingWidth * 2 - XTheme.SideButtonLength;

            }
            else
            {
                if (!XTheme.ShowSideButtons)
                {
                    return Rectangle.Empty;
                }

                x = CtlLeft + XTheme.InnerPaddingWidth + XTheme.SideButtonLength / 2;
                width = CtlSize.Width - XTheme.InnerPaddingWidth * 2 - XTheme.SideButtonLength;
                y = CtlTop + (CtlSize.Height - XTheme.ExtraMiddleLineLength) / 2;


                height = XTheme.ExtraMiddleLineLength;
            }
            return new Rectangle(x, y, width, height);
        }
    }
}
