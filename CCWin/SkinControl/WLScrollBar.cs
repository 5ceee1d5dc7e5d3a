/*
 * Defines the public surface of a themed scroll bar drawn as a container with three child buttons.
 * Value, Minimum and Maximum are kept in range, and each value change moves the thumb to match
 * before ValueChanged is raised. Changes to the range or the thumb size resync the value-to-pixel
 * mapping. The paint overrides draw the background, an optional centre line and the border from
 * the theme. The mouse overrides feed presses, moves and releases into the hit-test, drag and
 * auto-repeat logic. Size, location and enabled changes trigger layout or visibility updates.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using CCWin.SkinClass;
using System.Runtime.CompilerServices;
using CCWin.Imaging;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 表示一个滚动（自适应）条
    /// </summary>
    public partial class WLScrollBar : WLContainerBase
    {
        /// <summary>
        /// Handlers are stored in the Events list under ValueChangedKey and are invoked by
        /// OnValueChanged.
        /// </summary>
        public event EventHandler ValueChanged
        {
            add { this.Events.AddHandler(ValueChangedKey, value); }
            remove { this.Events.RemoveHandler(ValueChangedKey, value); }
        }

        /// <summary>
        /// Defaults to a vertical bar.
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        public WLScrollBar(Control owner) : this(owner, System.Windows.Forms.Orientation.Vertical)
        {
        }

        #region public method

        /// <summary>
        /// 滚动条的主题颜色对象
        /// </summary>
        public SkinScrollBarThemeBase XTheme
        {
            get
            {
                // Created lazily with default settings on first access, and applied to the buttons
                // at once.
                if (xtheme == null)
                {
                    xtheme = new SkinScrollBarThemeBase();
                    ApplyTheme();
                }
                return xtheme;
            }
        }
        /// <summary>
        /// 滚动条所绘制的方向
        /// </summary>
        public Orientation BarOrientation
        {
            // Has only a getter; all geometry branches on this value.
            get { return barOrientation; }
        }

        /// <summary>
        /// 滚动条所指代的数值
        /// </summary>
        public int Value
        {
            get { return value; }
            set
            {
                if (value == this.value)
                    return;

                // Out-of-range values are clamped, so 150 with Maximum 100 stores 100.
                if (value < Minimum)
                {
                    value = Minimum;
                }
                if (value > Maximum)
                {
                    value = Maximum;
                }
                this.value = value;
                // The thumb is repositioned before ValueChanged fires, so handlers see the updated
                // thumb.
                SetMiddleButtonDotFromValue();
                OnValueChanged(EventArgs.Empty);
            }
        }
        /// <summary>
        /// 滚动条所能反映数值的最小值
        /// </summary>
        public int Minimum
        {
            get { return minimum; }
            set
            {
                if (minimum == value)
                    return;

                // Raising Minimum above Maximum pulls Maximum up with it, and the current value is
                // raised to the new minimum.
                if (value > maximum)
                {
                    maximum = value;
                }
                if (Value < value)
                {
                    Value = value;
                }
                minimum = value;
                // The value count has changed, so the mapping and the thumb are resynced.
                InitValuePointPresenter();
            }
        }
        /// <summary>
        /// 滚动条所能反映数值的最大值
        /// </summary>
        public int Maximum
        {
            get { return maximum; }
            set
            {
                if (maximum == value)
                    return;

                // Lowering Maximum below Minimum pulls Minimum down with it, and the current value
                // is lowered to the new maximum.
                if (value < minimum)
                {
                    minimum = value;
                }
                if (Value > value)
                {
                    Value = value;
                }
                maximum = value;
                InitValuePointPresenter();
            }
        }

        /// <summary>
        /// 小幅度改变的量
        /// </summary>
        public int SmallChange
        {
            get { return smallChange; }
            // Steps below 1 are raised to 1.
            set { smallChange = (value < 1) ? 1 : value; }
        }

        /// <summary>
        /// 大幅度改变的量
        /// </summary>
        public int LargeChange
        {
            get { return largeChange; }
            // Steps below 1 are raised to 1.
            set { largeChange = (value < 1) ? 1 : value; }
        }
        /// <summary>
        /// 中键长度占滚动条长度的百分比
        /// </summary>
        public int MiddleButtonLengthPercentage
        {
            get { return _middleButtonLengthPercentage; }
            set
            {

                if (_middleButtonLengthPercentage == value)
                    return;
                // Clamped to 1..99, so 0 becomes 1 and 120 becomes 99.
                if (value >= 99)
                {
                    _middleButtonLengthPercentage = 99;
                }
                else
                    if (value <= 0)
                    {
                        _middleButtonLengthPercentage = 1;
                    }
                    else
                    {
                        _middleButtonLengthPercentage = value;
                    }
                // The free length depends on the thumb length, so the presenter is resynced before
                // the thumb is moved.
                InitValuePointPresenter();
                middleButton.Bounds = GetMiddleButtonBounds();
            }
        }

        /// <summary>
        /// 使用该方法来令滚动条应用新的皮肤主题
        /// </summary>
        /// <param name="xtheme"></param>
        public void SetNewTheme(SkinScrollBarThemeBase xtheme)
        {
            // Rejects null, then applies the theme to the buttons and the layout.
            if (xtheme == null)
                throw new ArgumentNullException("xtheme");
            this.xtheme = xtheme;
            ApplyTheme();
            Invalidate();
        }
        /// <summary>
        /// 将滚动条的值加上指定的量，如果最终的值超过滚动条极限，则同样会被板正到相应的极限值
        /// </summary>
        /// <param name="amount"></param>
        public void ValueAdd(int amount)
        {
            int v = Value;
            v += amount;
            // Clamps before assigning, so large steps stop at the limits. For example, Value 95
            // plus 10 with Maximum 100 gives 100.
            if (v < Minimum)
            {
                v = Minimum;
            }
            if (v > Maximum)
            {
                v = Maximum;
            }
            Value = v;
        }
        /// <summary>
        /// 滚动条的值增加SmallChange
        /// </summary>
        public void SmallAdd()
        {
            ValueAdd(SmallChange);
        }

        /// <summary>
        /// 滚动条的值减小SmallChange
        /// </summary>
        public void SmallSub()
        {
            ValueAdd(-SmallChange);
        }
        /// <summary>
        /// 滚动条的值增加LargeChange
        /// </summary>
        public void LargeAdd()
        {
            ValueAdd(LargeChange);
        }

        /// <summary>
        /// 滚动条的值减小LargeChange
        /// </summary>
        public void LargeSub()
        {
            ValueAdd(-LargeChange);
        }
        #endregion

        protected override void OnPaintBackground(Graphics g, Rectangle clipRect)
        {
            base.OnPaintBackground(g, clipRect);
            // The background is painted first, then the optional centre line inside a high-speed
            // smoothing scope.
            if (XTheme.DrawBackground)
                PaintScrollBarBackground(g);
            if (XTheme.DrawExtraMiddleLine)
            {
                using (NewSmoothModeGraphics sm = new NewSmoothModeGraphics(g, SmoothingMode.HighSpeed))
                {
                    using (SolidBrush brush = new SolidBrush(XTheme.ExtraMiddleLineColor))
                    {
                        g.FillRectangle(brush, GetExtraMiddleLineBounds());
                    }
                }
            }
        }

        protected override void OnPaintBorder(Graphics g, Rectangle clipRect)
        {
            base.OnPaintBorder(g, clipRect);
            if (XTheme.DrawBorder)
            {
                PaintScrollBarBorder(g);
            }
        }

        protected override void OnPaintContent(Graphics g, Rectangle clipRect)
        {
            base.OnPaintContent(g, clipRect);
        }

        /// <summary>
        /// 在滚动条上按下左键时，处理按下的区域
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Only the left button starts drags or repeating actions.
            if (e.Button == MouseButtons.Left)
            {
                HandleMouseDown(e.Location);
            }
        }

        /// <summary>
        /// 拖动结束
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Left)
            {
                // Release clears both press flags and the pressed part, stops the timer, and
                // restores the 400 ms delay before repeats start on the next press.
                middleButtonMouseDown = false;
                sideButtonMouseDown = false;
                pressedArea = ScrollBarHitArea.None;
                autoActionTimer.Enabled = false;
                autoActionTimer.Interval = 400;
            }
        }

        /// <summary>
        /// 按下并移动鼠标时滑块跟随
        /// </summary>
        /// <param name="e"></param>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            // While an arrow or track is held, only the pointer position is tracked, so timer
            // ticks can check whether the pointer is still over that part.
            if (sideButtonMouseDown)
            {
                UpdateMousePosition(e.Location);
            }
            // While the thumb is held, each move drags it by the distance from the last applied
            // point.
            if (middleButtonMouseDown)
            {
                DragMiddleButton(e.Location);
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            UpdateLayout();//更新布局
        }


        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            UpdateLayout();//更新布局
        }


        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Skipped until the child buttons exist. The thumb's visibility depends on Enabled
            // through CanShowMiddleButton.
            if (leftArrowButton != null)
            {
                rightArrowButton.Enabled = Enabled;
                leftArrowButton.Enabled = Enabled;
                middleButton.Visible = CanShowMiddleButton();
                Invalidate();
            }
        }
    }
}
