using System;
using System.Windows.Forms;

namespace CCWin.SkinControl
{
    /// <summary>
    /// 滚动条控件：在自身上绘制一个占满客户区的 WLScrollBar，方向由子类给出
    /// </summary>
    public abstract class SkinScrollBarBase : Control
    {
        private readonly WLScrollBar scrollBar;

        public SkinScrollBarBase()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            scrollBar = new WLScrollBar(this, BarOrientation);
        }

        protected abstract Orientation BarOrientation { get; }

        public event EventHandler ValueChanged
        {
            add { scrollBar.ValueChanged += value; }
            remove { scrollBar.ValueChanged -= value; }
        }

        public int Value
        {
            get { return scrollBar.Value; }
            set { scrollBar.Value = value; }
        }

        public int Minimum
        {
            get { return scrollBar.Minimum; }
            set { scrollBar.Minimum = value; }
        }

        public int Maximum
        {
            get { return scrollBar.Maximum; }
            set { scrollBar.Maximum = value; }
        }

        public int SmallChange
        {
            get { return scrollBar.SmallChange; }
            set { scrollBar.SmallChange = value; }
        }

        public int LargeChange
        {
            get { return scrollBar.LargeChange; }
            set { scrollBar.LargeChange = value; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The base constructor may size the control before the bar exists.
            if (scrollBar != null)
                scrollBar.Bounds = ClientRectangle;
        }
    }
}
