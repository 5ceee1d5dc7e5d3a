using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CCWin.SkinClass;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 滑块条基类：数值、方向、滑块和滑块条的位置，以及鼠标拖动
    /// </summary>
    [Designer(typeof(CustomControlDesigner))]
    public class TrackBarBase : Control
    {
        private int minimum;
        private int maximum = 10;
        private int value;
        private Orientation orientation = Orientation.Horizontal;
        private TickStyle tickStyle = TickStyle.BottomRight;
        private ControlState scrollState = ControlState.Normal;
        private bool dragging;
        /// <summary>
        /// 滑块的范围
        /// </summary>
        protected Rectangle _scrollRect;
        /// <summary>
        /// 滑块条的范围
        /// </summary>
        protected Rectangle _tackRect;

        public event EventHandler ValueChanged;

        public TrackBarBase()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected override Size DefaultSize
        {
            get { return new Size(104, 30); }
        }

        [DefaultValue(0)]
        public int Minimum
        {
            get { return minimum; }
            set
            {
                minimum = value;
                if (maximum < minimum) maximum = minimum;
                Value = this.value;
                Invalidate();
            }
        }

        [DefaultValue(10)]
        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                if (minimum > maximum) minimum = maximum;
                Value = this.value;
                Invalidate();
            }
        }

        [DefaultValue(0)]
        public int Value
        {
            get { return value; }
            set
            {
                int v = Math.Max(minimum, Math.Min(maximum, value));
                if (v != this.value)
                {
                    this.value = v;
                    Invalidate();
                    if (ValueChanged != null)
                        ValueChanged(this, EventArgs.Empty);
                }
            }
        }

        [DefaultValue(typeof(Orientation), "Horizontal")]
        public Orientation Orientation
        {
            get { return orientation; }
            set
            {
                if (orientation != value)
                {
                    orientation = value;
                    Invalidate();
                }
            }
        }

        public virtual TickStyle TickStyle
        {
            get { return tickStyle; }
            set
            {
                tickStyle = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 滑块的鼠标状态
        /// </summary>
        [Browsable(false)]
        public ControlState ScrollState
        {
            get { return scrollState; }
        }

        /// <summary>
        /// 按大小、方向和数值算出滑块条 _tackRect 和滑块 _scrollRect
        /// </summary>
        public void CalculateRect()
        {
            bool horizontal = orientation == Orientation.Horizontal;
            int length = horizontal ? Width : Height;
            int thickness = horizontal ? Height : Width;
            int thumbLength = 11;
            int thumbThickness = Math.Min(20, thickness);
            int trackThickness = Math.Min(8, thickness);
            int trackLength = Math.Max(0, length - thumbLength);
            int range = maximum - minimum;
            int offset = range > 0 ? (int)((long)(value - minimum) * trackLength / range) : 0;
            if (horizontal)
            {
                _tackRect = new Rectangle(thumbLength / 2, (thickness - trackThickness) / 2, trackLength, trackThickness);
                _scrollRect = new Rectangle(offset, (thickness - thumbThickness) / 2, thumbLength, thumbThickness);
            }
            else
            {
                // A vertical bar has its minimum at the bottom.
                _tackRect = new Rectangle((thickness - trackThickness) / 2, thumbLength / 2, trackThickness, trackLength);
                _scrollRect = new Rectangle((thickness - thumbThickness) / 2, trackLength - offset, thumbThickness, thumbLength);
            }
        }

        private int ValueFromPoint(Point p)
        {
            CalculateRect();
            int range = maximum - minimum;
            int trackLength = orientation == Orientation.Horizontal ? _tackRect.Width : _tackRect.Height;
            if (trackLength <= 0)
                return minimum;
            int offset = orientation == Orientation.Horizontal ? p.X - _tackRect.Left : _tackRect.Bottom - p.Y;
            return minimum + (int)Math.Round((double)offset * range / trackLength);
        }

        private void SetScrollState(ControlState state)
        {
            if (scrollState != state)
            {
                scrollState = state;
                Invalidate();
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left)
                return;
            CalculateRect();
            // A press off the thumb moves the value to the pressed point, then it drags from there.
            if (!_scrollRect.Contains(e.Location))
                Value = ValueFromPoint(e.Location);
            dragging = true;
            SetScrollState(ControlState.Pressed);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                Value = ValueFromPoint(e.Location);
                return;
            }
            CalculateRect();
            SetScrollState(_scrollRect.Contains(e.Location) ? ControlState.Hover : ControlState.Normal);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragging = false;
            CalculateRect();
            SetScrollState(_scrollRect.Contains(e.Location) ? ControlState.Hover : ControlState.Normal);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            if (!dragging)
                SetScrollState(ControlState.Normal);
        }
    }
}
