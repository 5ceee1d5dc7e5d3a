/*
 * Turns mouse input into value changes. Hit-testing maps a point to a part of the bar. A press
 * either starts a thumb drag or applies an arrow or track step and starts the repeat timer, and
 * each timer tick repeats the step while the pointer stays over the pressed part. The file also
 * keeps the value-to-pixel presenter sized to the current range and free track length, and places
 * the thumb inside the pixel range that maps to the current value. Press state lives in fields
 * shared with the mouse handlers, which clear them on release.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using CCWin.SkinClass;


namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {

        /// <summary>
        /// Tests the parts in a fixed order, arrows first. The thumb counts only when it can be
        /// shown; otherwise a point over it falls through to the track tests.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private ScrollBarHitArea HitTest(Point point)
        {
            if (GetLeftArrowButtonBounds().Contains(point))
            {
                return ScrollBarHitArea.LeftArrow;
            }
            else if (GetRightArrowButtonBounds().Contains(point))
            {
                return ScrollBarHitArea.RightArrow;
            }
            else if (GetMiddleButtonBounds().Contains(point) && CanShowMiddleButton())
            {
                return ScrollBarHitArea.MiddleButton;
            }
            else if (GetLeadingTrackBounds().Contains(point))
            {
                return ScrollBarHitArea.LeadingTrack;
            }
            else if (GetTrailingTrackBounds().Contains(point))
            {
                return ScrollBarHitArea.TrailingTrack;
            }
            else
            {
                return ScrollBarHitArea.None;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void HandleMouseDown(Point point)
        {
            ScrollBarHitArea pressedStyle = HitTest(point);
            // A thumb press only records the drag origin. Any other hit acts once immediately and
            // then enables the repeat timer.
            if (pressedStyle == ScrollBarHitArea.MiddleButton)
            {
                middleButtonMouseDown = true;
                lastDragPosition = point;
            }
            else if (pressedStyle != ScrollBarHitArea.None)
            {
                sideButtonMouseDown = true;
                pressedArea = pressedStyle;
                lastMousePosition = point;
                PerformAction(pressedStyle);
                autoActionTimer.Enabled = true;
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void PerformAction(ScrollBarHitArea area)
        {
            // Arrows step by SmallChange and tracks by LargeChange, negative towards the start.
            // The thumb and None produce no change.
            int amount;

            switch (area)
            {
                case ScrollBarHitArea.LeftArrow:
                    amount = -SmallChange;
                    break;
                case ScrollBarHitArea.RightArrow:
                    amount = SmallChange;
                    break;
                case ScrollBarHitArea.MiddleButton:
                    amount = 0;
                    break;
                case ScrollBarHitArea.LeadingTrack:
                    amount = -LargeChange;
                    break;
                case ScrollBarHitArea.TrailingTrack:
                    amount = LargeChange;
                    break;
                default:
                    amount = 0;
                    break;
            }


            if (amount != 0)
            {
                ValueAdd(amount);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void UpdateMousePosition(Point point)
        {
            lastMousePosition = point;
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void DragMiddleButton(Point point)
        {
            // Ignores pointer positions before the track start or beyond the thumb's farthest end.
            // lastDragPosition advances only when a move is applied, so each delta is measured
            // from the last applied point.
            if (BarOrientation == Orientation.Vertical)
            {
                if (point.Y < GetApplyingPosition())
                {
                    return;
                }

                // The limit is the farthest thumb start plus the thumb length, which is the end of
                // the track.
                if (point.Y > MiddleButtonMaxPositionDot + MiddleButtonLength)
                {
                    return;
                }
                int delta = point.Y - lastDragPosition.Y;
                if (delta == 0)
                {
                    return;
                }
                lastDragPosition = point;
                MoveMiddleButton(delta);
            }
            else
            {
                if (point.X < GetApplyingPosition())
                {
                    return;
                }

                if (point.X > MiddleButtonMaxPositionDot + MiddleButtonLength)
                {
                    return;
                }
                int delta = point.X - lastDragPosition.X;
                if (delta == 0)
                {
                    return;
                }
                lastDragPosition = point;
                MoveMiddleButton(delta);
            }
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void OnAutoActionTimerTick(object sender, EventArgs e)
        {
            // The first tick after a press switches to a 50 ms repeat rate. The release handler
            // puts the interval back to 400.
            if (autoActionTimer.Interval != 50)
            {
                autoActionTimer.Interval = 50;
            }
            // Repeats only while the pointer is still over the pressed part. Moving off an arrow
            // pauses repetition, and moving back resumes it.
            if (pressedArea == HitTest(lastMousePosition))
            {
                PerformAction(pressedArea);
            }
        }




        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void InitValuePointPresenter()
        {
            int pointCount, valueCount;

            // Does nothing until the presenter exists.
            if (pointValuePresenter == null)
            {
                return;
            }
            // Values are counted inclusively, so 0..100 gives 101. Pixels are the free start
            // positions of the thumb.
            valueCount = Maximum - Minimum + 1;
            pointCount = GetFreeSpaceLength();
            // The presenter is reset and the thumb repositioned only when either count has
            // changed.
            if (valueCount != pointValuePresenter.ValueCount || pointCount != pointValuePresenter.PointCount)
            {
                pointValuePresenter.SetPointAndValueCount(pointCount, valueCount);
                SetMiddleButtonDotFromValue();
                Invalidate();
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void SetMiddleButtonDotFromValue()
        {
            int applyingPosition;
            int min, max;

            applyingPosition = GetApplyingPosition();
            // The presenter returns a pixel range, relative to the track start, for the value's
            // offset from Minimum.
            pointValuePresenter.GetPointIndexFromValueIndex(Value - Minimum, out min, out max);
            min += applyingPosition;
            max += applyingPosition;

            // The thumb moves only when it lies outside that range, so a dragged position inside
            // the range stays put.
            if (MiddleButtonCurrentPositionDot < min || MiddleButtonCurrentPositionDot > max)
            {
                // At Maximum the thumb snaps to the end of the range so it can reach the far end
                // of the track.
                if (Value != Maximum)
                {
                    MiddleButtonCurrentPositionDot = min;
                }
                else
                {
                    MiddleButtonCurrentPositionDot = max;
                }
                Invalidate();
            }
        }

        /// <summary>
        /// The space left after padding, outer spaces and any side buttons must exceed 10 pixels.
        /// For example, bar 60, padding 1, space 1 and buttons 16 give 60-4-32 = 24.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool HasEnoughSpace()
        {
            int needSpace = GetBarLength();
            needSpace -= XTheme.InnerPaddingWidth * 2 + XTheme.MiddleButtonOutterSpace1 * 2;
            if (XTheme.ShowSideButtons)
            {
                needSpace -= XTheme.SideButtonLength * 2;
            }
            return needSpace > 10;
        }
    }
}
