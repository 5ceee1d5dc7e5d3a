/*
 * Holds the scroll bar's state and the thumb geometry derived from it. The track length is the bar
 * length minus padding, outer spaces and any side buttons. The thumb length is a percentage of the
 * track with a 10-pixel floor, and the free length counts the start positions left for the thumb.
 * The thumb's start coordinate is clamped into that free range whenever it is set, and each change
 * moves the thumb button and repaints.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using CCWin.SkinClass;
using System.Runtime.CompilerServices;
using CCWin.Imaging;


namespace CCWin.SkinControl
{
    partial class WLScrollBar
    {
        /// <summary>
        /// 表示鼠标位于滚动条的哪个区域
        /// </summary>
        private enum ScrollBarHitArea { None = 0, LeftArrow = 1, RightArrow = 2, MiddleButton = 3, LeadingTrack = 4, TrailingTrack = 5 }

        #region private variables

        /// <summary>
        /// Maps between value indexes and free-track pixel indexes. It is used by
        /// InitValuePointPresenter, SetMiddleButtonDotFromValue and MoveMiddleButton.
        /// </summary>
        private CutePointAndValuePresenter pointValuePresenter;

        private bool middleButtonMouseDown = false;
        private bool sideButtonMouseDown = false;
        private ScrollBarHitArea pressedArea = ScrollBarHitArea.None;

        private Point lastMousePosition;
        private Point lastDragPosition;

        /// <summary>
        /// Repeats arrow and track actions while the left mouse button is held.
        /// </summary>
        private System.Windows.Forms.Timer autoActionTimer = new System.Windows.Forms.Timer();

        /// <summary>
        /// 左方/上方按钮
        /// </summary>
        private WLButton leftArrowButton;
        /// <summary>
        /// 右方/下方按钮
        /// </summary>
        private WLButton rightArrowButton;
        /// <summary>
        /// 中间的滑块按钮
        /// </summary>
        private WLButton middleButton;
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool CanShowMiddleButton()
        {
            // The thumb is shown and hit-tested only when the bar is enabled and has enough room.
            return HasEnoughSpace() && Enabled;
        }

        /// <summary>
        /// Key for the ValueChanged handlers in the Events list.
        /// </summary>
        private static readonly object ValueChangedKey = new object();

        private bool isDrawMiddleBorder = true;

        private int middleButtonCurrentPositionDot;
        #endregion

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private bool ShouldShowSideButtons()
        {
            return XTheme.ShowSideButtons;
        }

        private SkinScrollBarThemeBase xtheme;
        private int maximum;
        private int minimum;

        private int value;
        private int smallChange;

        private int largeChange;
        private int _middleButtonLengthPercentage;
        private System.Windows.Forms.Orientation barOrientation;






        #region private methods
        /// <summary>
        /// 滚动条显示位置的长度
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetTrackLength()
        {
            int downButtonLength = XTheme.ShowSideButtons ? XTheme.SideButtonLength * 2 : 0;
            // For example, bar 100, padding 1, buttons 16 and space 1 give 100-2-32-2 = 64.
            return GetBarLength() - XTheme.InnerPaddingWidth * 2 - downButtonLength - XTheme.MiddleButtonOutterSpace1 * 2;
        }
        /// <summary>
        /// 中间区域可用长度
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private int GetFreeSpaceLength()
        {
            // Counts start positions inclusively: a 64-pixel track with a 20-pixel thumb leaves 45
            // of them.
            return GetTrackLength() - MiddleButtonLength + 1;
        }
        /// <summary>
        /// 改变后的中键滑块的长度以像素为单位
        /// </summary>
        protected int MiddleButtonLength
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // For example, a 64-pixel track at 30% gives 19.
                int middleButtonLength = (int)((float)GetTrackLength() * MiddleButtonLengthPercentage / 100);

                // The thumb is shortened so that at least 10 pixels of track remain, and the thumb
                // itself is never shorter than 10.
                if (GetTrackLength() - middleButtonLength < 10)
                {
                    middleButtonLength = GetTrackLength() - 10;
                }
                return Math.Max(10, middleButtonLength);
            }
        }
        protected int MiddleButtonMaxPositionDot
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                // Returns the last valid thumb start: the track start plus the free positions
                // minus one, for example 18+45-1 = 62.
                return GetApplyingPosition() + GetFreeSpaceLength() - 1;
            }
        }
        /// <summary>
        /// 表示中键绘制开始的点的坐标
        /// </summary>
        protected int MiddleButtonCurrentPositionDot
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return middleButtonCurrentPositionDot;
            }
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            set
            {
                // Equal values return early. Any other value is clamped between the track start
                // and MiddleButtonMaxPositionDot before the thumb button is moved.
                if (middleButtonCurrentPositionDot != value)
                {
                    if (value > MiddleButtonMaxPositionDot)
                    {
                        middleButtonCurrentPositionDot = MiddleButtonMaxPositionDot;
                    }
                    else if (value < GetApplyingPosition())
                    {
                        middleButtonCurrentPositionDot = GetApplyingPosition();
                    }
                    else
                    {
                        middleButtonCurrentPositionDot = value;
                    }
                    middleButton.Bounds = GetMiddleButtonBounds();
                    Invalidate();
                }
            }
        }



        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        protected virtual void OnValueChanged(EventArgs e)
        {
            // Invokes the handlers added through the ValueChanged event.
            EventHandler handler = (EventHandler)this.Events[ValueChangedKey];
            if (handler != null) handler(this, e);
        }
        #endregion
    }
}
