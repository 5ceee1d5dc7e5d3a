/*
 * Keeps the child buttons in line with the theme and layout, moves the thumb during drags, and
 * paints the bar's background, border and thumb grip lines. Layout updates set the visibility and
 * bounds of the two arrow buttons and the thumb from the geometry methods, then resync the
 * value-to-pixel mapping. Dragging turns the thumb's pixel offset back into a value through the
 * presenter, and the Value setter may then snap the thumb into that value's pixel range.
 */
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using CCWin.SkinClass;
using CCWin.Imaging;


namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void Refresh()
        {
            //刷新布局
            middleButton.Visible = CanShowMiddleButton();
            // Unlike UpdateLayout, this also recomputes side-button visibility from the theme.
            leftArrowButton.Visible = ShouldShowSideButtons();
            rightArrowButton.Visible = ShouldShowSideButtons();
            leftArrowButton.Bounds = GetLeftArrowButtonBounds();
            rightArrowButton.Bounds = GetRightArrowButtonBounds();
            middleButton.Bounds = GetMiddleButtonBounds();
            InitValuePointPresenter();
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public void RefreshNew()
        {
            Refresh();
        }

        /// <summary>
        /// Recomputes thumb visibility and all button bounds, then resyncs the presenter. It runs
        /// on size, location and theme changes.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void UpdateLayout()
        {
            middleButton.Visible = CanShowMiddleButton();
            leftArrowButton.Bounds = GetLeftArrowButtonBounds();//布局改变
            rightArrowButton.Bounds = GetRightArrowButtonBounds();
            middleButton.Bounds = GetMiddleButtonBounds();
            InitValuePointPresenter();
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ApplyTheme()
        {
            // The buttons get the new look first, then layout is recomputed from the theme's
            // sizes, and finally the bar repaints.
            ApplyButtonThemes();
            UpdateLayout();
            Invalidate();
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void ApplyButtonThemes()
        {
            leftArrowButton.SetNewTheme(XTheme.SideButtonTheme);
            rightArrowButton.SetNewTheme(XTheme.SideButtonTheme);
            middleButton.SetNewTheme(XTheme.MdlButtonTheme);
            leftArrowButton.ForePathGetter = rightArrowButton.ForePathGetter = XTheme.SideButtonForePathGetter;
            leftArrowButton.ForePathSize = rightArrowButton.ForePathSize = XTheme.SideButtonForePathSize;
            leftArrowButton.HowForePathRender = rightArrowButton.HowForePathRender = XTheme.HowSideButtonForePathDraw;
            leftArrowButton.BorderType = rightArrowButton.BorderType = XTheme.SideButtonBorderType;
            leftArrowButton.Visible = rightArrowButton.Visible = XTheme.ShowSideButtons;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetButtonState(Point point, SkinButtonState state)
        {
            ScrollBarHitArea movedAtTheHotStyle;
            // All buttons return to Normal first, so only the part under the point shows the given
            // state. Track hits and None leave all three Normal.
            leftArrowButton.State = rightArrowButton.State = middleButton.State =
                SkinButtonState.Normal;

            movedAtTheHotStyle = HitTest(point);
            switch (movedAtTheHotStyle)
            {
                case ScrollBarHitArea.LeftArrow:
                    leftArrowButton.State = state;
                    break;
                case ScrollBarHitArea.RightArrow:
                    rightArrowButton.State = state;
                    break;
                case ScrollBarHitArea.MiddleButton:
                    middleButton.State = state;
                    break;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void MoveMiddleButton(int delta)
        {
            int deltaPointValue;
            int deltaExactValue = 0;

            // The setter clamps the new start, so the value is derived from the clamped position.
            // For example, a start of 18 moved to 30 gives pixel index 12.
            MiddleButtonCurrentPositionDot += delta;

            deltaPointValue = MiddleButtonCurrentPositionDot - GetApplyingPosition();
            // The presenter maps the pixel index to a value index, and adding Minimum turns it
            // into a value.
            pointValuePresenter.GetExactValueIndexFromPointIndex(deltaPointValue, out deltaExactValue);
            deltaExactValue += Minimum;
            // Setting Value may move the thumb again, into the value's pixel range.
            Value = deltaExactValue;


        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PaintScrollBarBackground(Graphics g)
        {
            BasicBlockPainter.RenderFlatBackground(g, Bounds,
                    XTheme.BackColor, ButtonBorderType.Rectangle, XTheme.BackgroundRadius, RoundStyle.All);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PaintScrollBarBorder(Graphics g)
        {
            BasicBlockPainter.RenderBorder(g, Bounds,
                        XTheme.BorderColor, ButtonBorderType.Rectangle, XTheme.BackgroundRadius, RoundStyle.All);
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PaintMiddleButtonLines(object sender, PaintEventArgs e)
        {
            // Grip lines need at least 8 pixels plus the outer space at both ends. For example, a
            // space of 3 requires a thumb length of 14.
            if (XTheme.DrawLinesInMiddleButton && MiddleButtonLength >= 8 + XTheme.MiddleBtnLineOutterSpace1 * 2)
            {
                Rectangle rect = e.ClipRectangle;
                int x, y, i2;
                if (BarOrientation == Orientation.Vertical)
                {
                    using (Pen pen = new Pen(XTheme.MiddleButtonLine1Color))
                    {
                        x = rect.Left + XTheme.MiddleBtnLineOutterSpace2;
                        y = rect.Top + (rect.Height - 8) / 2;

                        i2 = rect.Right - XTheme.MiddleBtnLineOutterSpace2 - 1;
                        for (int i = 0; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, x, y, i2, y);
                            y += 3;
                        }
                    }
                    using (Pen pen = new Pen(XTheme.MiddleButtonLine2Color))
                    {
                        // The second colour is drawn one pixel below each first line, giving a
                        // two-tone groove.
                        y = rect.Top + (rect.Height - 8) / 2 + 1;

                        for (int i = 0; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, x, y, i2, y);
                            y += 3;
                        }
                    }
                }
                else
                {
                    using (Pen pen = new Pen(XTheme.MiddleButtonLine1Color))
                    {
                        // Horizontal counterpart: three vertical lines centred in an 8-pixel band
                        // across the width.
                        x = rect.Left + (rect.Width - 8) / 2;
                        y = rect.Top + XTheme.MiddleBtnLineOutterSpace2;

                        i2 = rect.Bottom - XTheme.MiddleBtnLineOutterSpace2 - 1;

                        for (int i = 0; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, x, y, x, i2);
                            x += 3;
                        }
                    }
                    using (Pen pen = new Pen(XTheme.MiddleButtonLine2Color))
                    {
                        // The second colour sits one pixel to the right of each first line.
                        x = rect.Left + (rect.Width - 8) / 2 + 1;
                        for (int i = 0; i < 3; i++)
                        {
                            e.Graphics.DrawLine(pen, x, y, x, i2);
                            x += 3;
                        }
                    }
                }

            }
        }
    }
}
